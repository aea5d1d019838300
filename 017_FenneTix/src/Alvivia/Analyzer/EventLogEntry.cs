using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alvivia.Common.CSV;

namespace Alvivia.Analyzer
{
    /// <summary>
    /// One event log row, with its event data also split into key/value pairs.
    /// </summary>
    public class EventLogEntry
    {

        public long RecordId
        {
            get; set;
        }
        public string LevelDisplayName
        {
            get; set;
        }

        public DateTime TimeCreated
        {
            get; set;
        }

        public string ProviderName
        {
            get; set;
        }

        public Int32 Id
        {
            get; set;
        }

        public string TaskDisplayName
        {
            get; set;
        }

        public string Description
        {
            get; set;
        }

        public string EventDataText
        {
            get; set;
        }

        public Dictionary<string, string> EventDataTable
        {
            get; set;
        }

        public string EventDataBinary
        {
            get; set;
        }

        public string BinaryDataValue1
        {
            get; set;
        }

        public string BinaryDataValue2
        {
            get; set;
        }

        public string BinaryDataValue3
        {
            get; set;
        }

        public string BinaryDataValue4
        {
            get; set;
        }

        /// <summary>
        /// Puts every field back to its default and gives EventDataTable a fresh empty dictionary.
        /// FromCsv calls this first so that a short row leaves no values from the previous parse.
        /// </summary>
        protected void Reset()
        {
            RecordId = 0;
            LevelDisplayName = null;
            TimeCreated = new DateTime();
            ProviderName = null;
            Id = 0;
            TaskDisplayName = null;
            Description = null;
            EventDataText = null;
            EventDataTable = new Dictionary<string, string>();
            EventDataBinary = null;
            BinaryDataValue1 = null;
            BinaryDataValue2 = null;
            BinaryDataValue3 = null;
            BinaryDataValue4 = null;
        }

        /// <summary>
        ///  * Property	Description
        ///- Level.DisplayName	                    - The event level
        ///- Log Name	                            - The log or channel name for the event entry
        ///- Id	                                    - The unique ID of the event entry
        ///- Opcode.DisplayName	                    - Custom text that an event provider defines for use as an activity identifier
        ///- Keywords / Keywords Value                    -  Keywords determine if the event can be sent to a log or channel.
        ///- Pid	                                    a- The process identifier for the process that logged the event entry
        ///- ProcessId	                            - The process identifier for the process that logged the event entry.
        ///- ThreadId	                            - The thread identifier for the thread that logged the event entry.
        ///- User Name	                            - The user security context for the thread that logged the event entry
        ///- Source File Line	                            - The source file and line number where the event was logged.  
        ///- Source File Name                           -  The Source File Name shows the full path to the source file where the event was logged.  
        ///-timecreated DateTime	                    b- The date and time that the event entry was logged
        ///-RecordId	                    b- A location-independent unique identifier assigned to the event entry.
        ///-ActivityId                  -	The unique identifier that associates multiple related event entries.
        ///-RelatedActivityId                   - The unique identifier that associates events entries across activity / thread boundaries.
        ///- ProviderId	                            - The event provider's unique identifier.
        ///- ProviderName	                            - The event provider name for the event entry.
        ///- QualifiedName	                            - A fully qualified type name that an event provider defines for the event entry
        ///- Task	                                    - An event provider defined value for categorizing the semantics of the event.
        ///- Message	                                    - The event description.
        ///- Properties[] .Value	                    c- The RAW values associated with a specific event identifier
        ///</summary>
        /// <param name="csv"></param>
        public void FromCsv(string csv)
        {
            /* Field order based on Get-WinEvent
             * LevelDisplayName , TimeCreated , ProviderName , Id , TaskDisplayName , Message , EventData , Binary
              */
            Reset();
            CsvRow values = new CsvRow();
            CsvFileReader.ReadRow(values, csv, '\t');
            // The tab-separated row carries no record id, so the value stays 0.
            RecordId = 0;
            LevelDisplayName = values.Count > 0 ? values[0] : null;
            // Convert.ToDateTime and Int32.Parse throw FormatException on malformed text. Both
            // parse with the current culture, so the row has to come from a machine with matching
            // formats.
            TimeCreated = values.Count > 1 ? Convert.ToDateTime(values[1]) : new DateTime();   // WinEvent.TimeCreated.ToString()
            ProviderName = values.Count > 2 ? values[2] : null;                          // winEvent.ProviderName
            Id = values.Count > 3 ? Int32.Parse(values[3]) : 0;
            TaskDisplayName = values.Count > 4 ? values[4] : null;                              // winEvent.TaskDisplayName
            Description = values.Count > 5 ?  values[5] : null;
            EventDataText = values.Count > 6 ? values[6] : null;                                // d.Properties[i].Value.ToString()
            EventDataBinary = values.Count > 7 ? values[7] : null;
            // Must run after EventDataText is set, because the table is built from it.
            EventDataTextToDictionary();
        }

        /// <summary>
        /// Output is comma-separated, but the input FromCsv reads is tab-separated. Only
        /// Description gets quoted, and Description must not be null here. Any other field that
        /// contains a comma shifts the columns.
        /// </summary>
        public string ToCsv()
        {
            string description = Description;
            // Embedded quotes are doubled and the whole value is wrapped in quotes. For example,
            // a"b becomes "a""b". A value with commas but no quotes is only wrapped.
            if (description.Contains('"'))
            {
                description = description.Replace("\"", "\"\"");
                description = '"' + description + '"';
            }
            else if (description.Contains(','))
            {
                description = '"' + Description + '"';
            }

            string csv = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11}",
                LevelDisplayName, TimeCreated.ToString(), ProviderName, Id, TaskDisplayName, description, EventDataText,
                EventDataBinary, BinaryDataValue1, BinaryDataValue2, BinaryDataValue3, BinaryDataValue4);
            // Drops the separators left by trailing null or empty fields, such as unset
            // BinaryDataValue fields. An empty field in the middle still keeps its comma.
            csv = csv.TrimEnd(new char[] { ',' });
            return csv;
        }

        /// <summary>
        /// Fills EventDataTable from EventDataText by splitting on ';' into pairs and taking the
        /// text before the first ':' as the key. For example, "A:1; B:x:y" gives "A" = "1" and " B"
        /// = "x:y". The space after ';' stays in the key.
        /// </summary>
        protected void EventDataTextToDictionary()
        {
            EventDataTable.Clear();
            if (EventDataText == null)
            {
                return;
            }
            // Format for Event Data Text
            // "EventType:PrinterStopped; DriverName:ugdi.dll; PrinterName:ZDesigner GK420d - 200dpi; UserName:NT AUTHORITY\SYSTEM; SdlPrintStatusCode:258; IsSdlJob:0; StatusSeverity:3; StatusFacility:1; StatusMapping:258; PageCountFromDevice:0; "
            // returned by FromCsv as an EventDataText
            string[] pairs = EventDataText.Split(';');
            int colonIdx;
            foreach (string pair in pairs)
            {
                colonIdx = pair.IndexOf(':');
                // Skips pieces that have no colon or an empty key, such as the empty piece after a
                // trailing ';'. A repeated key keeps its last value.
                if (colonIdx > 0)
                {
                    EventDataTable[pair.Substring(0, colonIdx)] = pair.Substring(colonIdx + 1);
                }
            }
        }
    }
}
