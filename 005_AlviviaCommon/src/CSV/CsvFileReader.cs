using System;
using System.IO;
using System.Text;

namespace Alvivia.Common.CSV
{
    /// <summary>
    /// Reads a CSV file
    /// </summary>
    public class CsvFileReader : StreamReader
    {
        private const char DEFAULT_DELIMITER = ',';         // default CSV delimiter ...

        /// <summary>
        /// Track the delimiter
        /// </summary>
        private char _delimiter = DEFAULT_DELIMITER;            // ... set CSV delimiter

        /// <summary>
        /// Construct the reader with the stream and CSV delimiter
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="delimiter"></param>
        public CsvFileReader(Stream stream, char delimiter = DEFAULT_DELIMITER)
            : base(stream)
        {
            _delimiter = delimiter;
        }

        /// <summary>
        /// Construct the reader with the filename and CSV delimiter
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="delimiter"></param>
        public CsvFileReader(string filename, char delimiter = DEFAULT_DELIMITER)
            : base(filename)
        {
            _delimiter = delimiter;
        }

        /// <summary>
        /// Constuct the reader with the stream, encoding and CSV delimiter
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="encoding"></param>
        /// <param name="delimiter"></param>
        public CsvFileReader(Stream stream, Encoding encoding, char delimiter = DEFAULT_DELIMITER)
            : base(stream, encoding)
        {
            _delimiter = delimiter;
        }

        /// <summary>
        /// Construct the reader with the filename, encoding and CSV delimiter
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="encoding"></param>
        /// <param name="delimiter"></param>
        public CsvFileReader(string filename, Encoding encoding, char delimiter = DEFAULT_DELIMITER)
            : base(filename, encoding)
        {
            _delimiter = delimiter;
        }

        /// <summary>
        /// Read a row from the currently selected CSV file, honoring the selected delimiter.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public bool ReadRow(CsvRow row)
        {
            // ReadLine returns null at end of stream, so this returns false there.
            return ReadRow(row, this.ReadLine(), _delimiter);
        }

        /// <summary>
        /// Read input to a row from a given string, 
        /// only the currently selected CSV delimiter is supported
        /// </summary>
        /// <param name="row"></param>
        /// <param name="LineText"></param>
        /// <returns></returns>
        public bool ReadRow(CsvRow row, string LineText)
        {
            return ReadRow(row, LineText, _delimiter);
        }

        /// <summary>
        /// Read input to a row from a given string, tools a measured delimiter
        /// </summary>
        /// <param name="row"></param>
        /// <param name="LineText"></param>
        /// <param name="delimiter"></param>
        /// <returns></returns>
        public static bool ReadRow(CsvRow row, string LineText, char delimiter)
        {
            // LineText is set even when the input is null or empty. In that case the method
            // returns false and the row's existing items are left untouched.
            row.LineText = LineText;
            if (String.IsNullOrEmpty(row.LineText))
                return false;

            // Despite its name, rows counts columns. Existing items are overwritten in place and
            // the extras are removed at the end, so one CsvRow can be reused across lines.
            int pos = 0;
            int rows = 0;

            while (pos < row.LineText.Length)
            {
                string value;

                // Special handling for quoted field
                if (row.LineText[pos] == '"')
                {
                    // Skip initial quote
                    pos++;

                    // Parse quoted value
                    int start = pos;
                    while (pos < row.LineText.Length)
                    {
                        // Test for quote character
                        if (row.LineText[pos] == '"')
                        {
                            // Found one
                            pos++;

                            // If two quotes together, keep one
                            // Otherwise, indicates end of value
                            if (pos >= row.LineText.Length || row.LineText[pos] != '"')
                            {
                                // Steps back onto the closing quote so the Substring below
                                // excludes it.
                                pos--;
                                break;
                            }
                        }
                        pos++;
                    }
                    // A quote that is never closed takes the rest of the line. For example,
                    // "a""b",c parses to a"b and c.
                    value = row.LineText.Substring(start, pos - start);
                    value = value.Replace("\"\"", "\"");
                }
                else
                {
                    // Parse unquoted value
                    int start = pos;
                    while (pos < row.LineText.Length && row.LineText[pos] != delimiter)
                        pos++;
                    value = row.LineText.Substring(start, pos - start);
                }

                // Add field to list
                if (rows < row.Count)
                    row[rows] = value;
                else
                    row.Add(value);
                rows++;

                // Eat up to and including next comma
                while (pos < row.LineText.Length && row.LineText[pos] != delimiter)
                    pos++;
                // Skips the delimiter itself. A trailing delimiter does not produce an empty last
                // column: "a," gives one column. Text between a closing quote and the next
                // delimiter is dropped: "a"x,b gives a and b.
                if (pos < row.LineText.Length)
                    pos++;
            }
            // Delete any unused items
            while (row.Count > rows)
                row.RemoveAt(rows);

            // Return true if any columns read
            return (row.Count > 0);
        }
    }
}
