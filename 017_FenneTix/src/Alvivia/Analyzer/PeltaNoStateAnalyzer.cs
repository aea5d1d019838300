/*
 * Turns a tab-separated event log export into a CSV with one column for each event data name.
 * Analyze works in two passes. The first pass reads every line, parses it into an entry, and drops
 * entries the ID mask rejects. It also gathers the union of trimmed data names in the order they
 * first appear. The second pass writes the fixed columns plus those names as a header, then one
 * row per kept entry. Every kept entry is held in memory until writing starts. The constructor
 * fixes the output path and creates the output folder, so Analyze can run right after it.
 */
namespace Alvivia.Analyzer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using Alvivia.Common.CSV;

    /// <summary>
    /// Class to analyze the PeltaNo (Alvivia DSM) Operational event log export: each event's
    /// "Name:value" event data is spread into one column per name, so the DSM state the events
    /// report reads as a spreadsheet.
    /// </summary>
    public class PeltaNoStateAnalyzer
    {
        #region Member Variables
        private string _EventLogFilePath;
        private DirectoryInfo _OutDirectory;
        private string _OutputFilePath;
        /// <summary>
        /// Event ID mask from /AnalyzeNdsmOptions: bit n selects event ID n (IDs above 31 use
        /// their low five bits). 0 selects every event.
        /// </summary>
        private uint _Options;
        #endregion

        #region Constructor

        /// <summary>
        /// Only the last extension is dropped from the output name, so "a.b.txt" becomes
        /// "a.b-out.csv". CreateDirectory also succeeds when the folder already exists.
        /// </summary>
        public PeltaNoStateAnalyzer(string InputDir, string EventLogFilePath, uint Options)
        {
            _EventLogFilePath = EventLogFilePath;
            _Options = Options;
            // Same output folder and naming as MPIOSystemEventLog: <InputDir>\out\<name>-out.csv.
            _OutDirectory = Directory.CreateDirectory(InputDir + "\\out");
            string outfilename = Path.GetFileNameWithoutExtension(EventLogFilePath);
            _OutputFilePath = Path.Combine(_OutDirectory.FullName, outfilename + "-out.csv");
        }
        #endregion

        public void Analyze()
        {
            List<EventLogEntry> entries = new List<EventLogEntry>();
            List<string> dataNames = new List<string>();
            // Header stays null until the first line is read. That first line is taken as the
            // header whatever it holds, even if it is blank.
            CsvRow header = null;

            // The export is UTF-16 with a BOM; the reader detects it as MPIOSystemEventLog's does.
            using (StreamReader reader = new StreamReader(new FileStream(_EventLogFilePath, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete), Encoding.UTF8, true))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (header == null)
                    {
                        // First line is the export's column header.
                        header = new CsvRow();
                        CsvFileReader.ReadRow(header, line, '\t');
                        continue;
                    }
                    if (line.Trim().Length == 0)
                    {
                        continue;
                    }

                    EventLogEntry entry = new EventLogEntry();
                    // A line that FromCsv rejects is reported and skipped, so one bad line does
                    // not stop the run.
                    try
                    {
                        entry.FromCsv(line);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Error processing line \"{0}\" of {1}. Message {2}", line, _EventLogFilePath, ex.Message);
                        continue;
                    }

                    // With Options 0x22, bits 1 and 5 are set, so IDs 1, 5, 33 and 37 are kept,
                    // because 33 & 0x1F is 1 and 37 & 0x1F is 5.
                    if (_Options != 0 && (_Options & (1u << (entry.Id & 0x1F))) == 0)
                    {
                        continue;
                    }

                    // Names that differ only in surrounding spaces share one column. First-seen
                    // order fixes the column order.
                    foreach (string name in entry.EventDataTable.Keys)
                    {
                        string trimmedName = name.Trim();
                        if (!dataNames.Contains(trimmedName))
                        {
                            dataNames.Add(trimmedName);
                        }
                    }
                    entries.Add(entry);
                }
            }

            // Writing starts only after the whole file is read, so the header already holds every
            // name any row can use.
            using (CsvFileWriter writer = new CsvFileWriter(_OutputFilePath))
            {
                CsvRow row = new CsvRow();
                row.AddRange(new string[] { "Level", "Date and Time", "Source", "Event ID", "Task", "Description", "EventBinaryData" });
                row.AddRange(dataNames);
                writer.WriteRow(row);

                foreach (EventLogEntry entry in entries)
                {
                    row = new CsvRow();
                    row.AddRange(new string[] { entry.LevelDisplayName ?? "", entry.TimeCreated.ToString(), entry.ProviderName ?? "", entry.Id.ToString(), entry.TaskDisplayName ?? "", entry.Description ?? "", entry.EventDataBinary ?? "" });
                    // If two keys of one entry trim to the same name, the later value overwrites
                    // the earlier one.
                    Dictionary<string, string> values = new Dictionary<string, string>();
                    foreach (KeyValuePair<string, string> pair in entry.EventDataTable)
                    {
                        values[pair.Key.Trim()] = pair.Value.Trim();
                    }
                    foreach (string name in dataNames)
                    {
                        string value;
                        // A name this entry lacks gets an empty cell, so every row has as many
                        // cells as the header.
                        row.Add(values.TryGetValue(name, out value) ? value : "");
                    }
                    writer.WriteRow(row);
                }
            }

            // The count covers only kept entries, not blank, unparsable or filtered lines.
            Console.WriteLine("PeltaNo event log {0}: {1} events written to {2}", _EventLogFilePath, entries.Count, _OutputFilePath);
        }
    }
}
