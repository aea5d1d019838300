using System.IO;
using System.Text;

namespace Alvivia.Common.CSV
{
    /// <summary>
    /// Write a CSV file
    /// </summary>
    public class CsvFileWriter : StreamWriter
    {
        /// <summary>
        /// Construct object with input stream destination
        /// </summary>
        /// <param name="stream"></param>
        public CsvFileWriter(Stream stream)
            : base(stream)
        {
        }

        /// <summary>
        /// Construct object for input filename
        /// </summary>
        /// <param name="filename"></param>
        public CsvFileWriter(string filename)
            : base(filename)
        {
        }

        /// <summary>
        /// Construct object for input filename with additional way to append output
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="append"></param>
        public CsvFileWriter(string filename, bool append)
            : base(filename, append)
        {
        }

        /// <summary>
        /// Write a row to the currently selected CSV file.
        /// </summary>
        /// <param name="row"></param>
        public void WriteRow(CsvRow row)
        {
            // Values containing a comma or a double quote are enclosed in quotes with inner quotes
            // doubled, so a"b,c is written as "a""b,c". Line breaks are not quoted. A null value
            // throws at IndexOfAny.
            StringBuilder builder = new StringBuilder();
            bool firstColumn = true;
            foreach (string value in row)
            {
                // Add separator if this isn't the first value
                if (!firstColumn)
                    builder.Append(',');
                // Implement special handling for values that contain comma or quote
                // Enclose in quotes and double up any double quotes
                if (value.IndexOfAny(new char[] { '"', ',' }) != -1)
                    builder.AppendFormat("\"{0}\"", value.Replace("\"", "\"\""));
                else
                    builder.Append(value);
                firstColumn = false;
            }
            // Stores the written text on the row, matching what ReadRow records.
            row.LineText = builder.ToString();

            this.WriteLine(row.LineText);
        }
    }
}
