// Stand-in for Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners (Enterprise Library
// 5.0): the trace listener that writes formatted entries to a flat file and rolls it over by size
// or by time into archive files.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
    /// <summary>
    /// What a roll does when the archive file name is already taken.
    /// </summary>
    public enum RollFileExistsBehavior
    {
        Overwrite,
        Increment,
    }

    public enum RollInterval
    {
        None,
        Minute,
        Hour,
        Day,
        Week,
        Month,
        Year,
        Midnight,
    }

    /// <summary>
    /// Each entry is written through the formatter, between the header and footer lines. Before a
    /// write the file is rolled when it has reached rollSizeKB, or when the roll interval has
    /// passed since its last write: it is renamed to name.timestamp.ext (name.timestamp.N.ext with
    /// Increment) and, with maxArchivedFiles, the oldest archives beyond that count are deleted.
    /// </summary>
    public class RollingFlatFileTraceListener : TraceListener
    {
        readonly object _lock = new object();
        readonly string _fileName;
        readonly string _header;
        readonly string _footer;
        readonly int _rollSizeKB;
        readonly string _timeStampPattern;
        readonly RollFileExistsBehavior _rollFileExistsBehavior;
        readonly RollInterval _rollInterval;
        readonly int _maxArchivedFiles;
        DateTime? _nextRoll;

        public RollingFlatFileTraceListener(string fileName, string header, string footer, ILogFormatter formatter,
            int rollSizeKB, string timeStampPattern, RollFileExistsBehavior rollFileExistsBehavior, RollInterval rollInterval)
            : this(fileName, header, footer, formatter, rollSizeKB, timeStampPattern, rollFileExistsBehavior, rollInterval, 0)
        {
        }

        public RollingFlatFileTraceListener(string fileName, string header, string footer, ILogFormatter formatter,
            int rollSizeKB, string timeStampPattern, RollFileExistsBehavior rollFileExistsBehavior, RollInterval rollInterval,
            int maxArchivedFiles)
        {
            // A relative file name is resolved against the process's current directory here.
            // Enterprise Library's flat file listeners root a relative name at the application
            // domain's base directory.
            _fileName = Path.GetFullPath(fileName);
            _header = header;
            _footer = footer;
            Formatter = formatter;
            _rollSizeKB = rollSizeKB;
            _timeStampPattern = timeStampPattern;
            _rollFileExistsBehavior = rollFileExistsBehavior;
            _rollInterval = rollInterval;
            _maxArchivedFiles = maxArchivedFiles;
        }

        public ILogFormatter Formatter { get; private set; }

        public string FileName
        {
            get { return _fileName; }
        }

        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
        {
            if (Filter != null && !Filter.ShouldTrace(eventCache, source, eventType, id, null, null, data, null))
            {
                return;
            }
            var entry = data as LogEntry;
            string text = (entry != null && Formatter != null) ? Formatter.Format(entry) : Convert.ToString(data, CultureInfo.InvariantCulture);
            lock (_lock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_fileName));
                RollIfDue();
                // The file is opened and closed again for each entry, so another process can read
                // or move it between writes. Enterprise Library's listener keeps one writer open.
                using (var writer = new StreamWriter(_fileName, true))
                {
                    if (!string.IsNullOrEmpty(_header))
                    {
                        writer.WriteLine(_header);
                    }
                    writer.WriteLine(text);
                    if (!string.IsNullOrEmpty(_footer))
                    {
                        writer.WriteLine(_footer);
                    }
                }
            }
        }

        public override void Write(string message)
        {
            lock (_lock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_fileName));
                File.AppendAllText(_fileName, message);
            }
        }

        public override void WriteLine(string message)
        {
            Write(message + Environment.NewLine);
        }

        void RollIfDue()
        {
            if (!File.Exists(_fileName))
            {
                _nextRoll = null;
                return;
            }
            if (_nextRoll == null)
            {
                // The time roll is counted from the file's last write here. Enterprise Library
                // counts it from the file's creation time, so a file written often can go longer
                // before a roll.
                _nextRoll = NextRollAfter(File.GetLastWriteTime(_fileName));
            }
            bool bySize = _rollSizeKB > 0 && new FileInfo(_fileName).Length >= _rollSizeKB * 1024L;
            bool byTime = _nextRoll.Value != DateTime.MaxValue && DateTime.Now >= _nextRoll.Value;
            if (bySize || byTime)
            {
                Roll();
                _nextRoll = null;
            }
        }

        DateTime NextRollAfter(DateTime time)
        {
            switch (_rollInterval)
            {
                case RollInterval.Minute: return time.AddMinutes(1);
                case RollInterval.Hour: return time.AddHours(1);
                case RollInterval.Day: return time.AddDays(1);
                case RollInterval.Week: return time.AddDays(7);
                case RollInterval.Month: return time.AddMonths(1);
                case RollInterval.Year: return time.AddYears(1);
                case RollInterval.Midnight: return time.Date.AddDays(1);
                default: return DateTime.MaxValue;
            }
        }

        void Roll()
        {
            string directory = Path.GetDirectoryName(_fileName);
            string baseName = Path.GetFileNameWithoutExtension(_fileName);
            string extension = Path.GetExtension(_fileName);
            string stamp = string.IsNullOrEmpty(_timeStampPattern) ? string.Empty : "." + DateTime.Now.ToString(_timeStampPattern, CultureInfo.InvariantCulture);
            string archive = Path.Combine(directory, baseName + stamp + extension);
            if (_rollFileExistsBehavior == RollFileExistsBehavior.Increment)
            {
                for (int sequence = 1; File.Exists(archive); sequence++)
                {
                    archive = Path.Combine(directory, baseName + stamp + "." + sequence + extension);
                }
            }
            else if (File.Exists(archive))
            {
                File.Delete(archive);
            }
            File.Move(_fileName, archive);

            if (_maxArchivedFiles > 0)
            {
                var archives = Directory.GetFiles(directory, baseName + ".*" + extension)
                    .Where(f => !string.Equals(f, _fileName, StringComparison.Ordinal))
                    .OrderByDescending(File.GetLastWriteTimeUtc).ThenByDescending(f => f, StringComparer.Ordinal)
                    .Skip(_maxArchivedFiles);
                foreach (string old in archives)
                {
                    File.Delete(old);
                }
            }
        }
    }
}
