// Stand-in for Microsoft.Practices.EnterpriseLibrary.Logging (Enterprise Library 5.0): Logger, the
// LogWriter built from the loggingConfiguration section, its category sources and the LogEntry.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// Writes entries through the process's LogWriter. The writer is built from the container's
    /// configuration source when EnterpriseLibraryContainer.Current is set, else from the
    /// loggingConfiguration section of the running program's config file; it is built again when
    /// that file changes, so a level saved to the file takes effect in the running program.
    /// </summary>
    public static class Logger
    {
        static readonly object _lock = new object();
        static LogWriter _writer;
        static object _writerOrigin;
        static DateTime _configFileStamp;

        public static LogWriter Writer
        {
            get
            {
                lock (_lock)
                {
                    EnterpriseLibraryContainer container = EnterpriseLibraryContainer.Current;
                    if (container != null)
                    {
                        if (_writer == null || _writerOrigin != container)
                        {
                            Replace(LogWriter.Create(container.ConfigurationSource.GetSection(LoggingSettings.SectionName) as LoggingSettings), container);
                        }
                        return _writer;
                    }

                    string configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
                    DateTime stamp = File.Exists(configFile) ? File.GetLastWriteTimeUtc(configFile) : DateTime.MinValue;
                    if (_writer == null || !configFile.Equals(_writerOrigin) || stamp != _configFileStamp)
                    {
                        _configFileStamp = stamp;
                        Replace(LogWriter.Create(ReadSettings(configFile)), configFile);
                    }
                    return _writer;
                }
            }
        }

        static void Replace(LogWriter writer, object origin)
        {
            if (_writer != null)
            {
                _writer.Dispose();
            }
            _writer = writer;
            _writerOrigin = origin;
        }

        static LoggingSettings ReadSettings(string configFile)
        {
            if (!File.Exists(configFile))
            {
                return null;
            }
            var map = new ExeConfigurationFileMap { ExeConfigFilename = configFile };
            System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            return config.GetSection(LoggingSettings.SectionName) as LoggingSettings;
        }

        public static void Write(object message, string category, int priority, int eventId, TraceEventType severity)
        {
            var entry = new LogEntry
            {
                Message = message == null ? string.Empty : message.ToString(),
                Categories = new List<string> { category },
                Priority = priority,
                EventId = eventId,
                Severity = severity,
            };
            Writer.Write(entry);
        }

        /// <summary>
        /// Drops the current writer; the next use builds a new one.
        /// </summary>
        public static void Reset()
        {
            lock (_lock)
            {
                Replace(null, null);
            }
        }
    }

    /// <summary>
    /// Hands each entry to the listeners of its categories' sources.
    /// </summary>
    public class LogWriter : IDisposable
    {
        readonly object _lock = new object();
        readonly List<TraceListener> _listeners = new List<TraceListener>();

        LogWriter()
        {
            TraceSources = new Dictionary<string, LogSource>();
        }

        public IDictionary<string, LogSource> TraceSources { get; private set; }

        public LogSource AllEventsSource { get; private set; }

        public LogSource NotProcessedSource { get; private set; }

        public LogSource ErrorsSource { get; private set; }

        /// <summary>
        /// With no settings the writer has no sources and writes nothing.
        /// </summary>
        internal static LogWriter Create(LoggingSettings settings)
        {
            // With no loggingConfiguration section the library cannot build a writer and fails,
            // but here an empty writer is returned and every Write is silently dropped.
            var writer = new LogWriter();
            if (settings == null)
            {
                return writer;
            }

            var formatters = new Dictionary<string, ILogFormatter>();
            foreach (FormatterData formatterData in settings.Formatters)
            {
                formatters[formatterData.Name] = formatterData.BuildFormatter();
            }
            var listeners = new Dictionary<string, TraceListener>();
            Func<string, TraceListener> getListener = name =>
            {
                TraceListener listener;
                if (!listeners.TryGetValue(name, out listener))
                {
                    // Every listener is built from rolling flat file data, while the library
                    // builds whichever listener type the configuration names.
                    RollingFlatFileTraceListenerData data = settings.TraceListeners.Get(name);
                    if (data == null)
                    {
                        throw new ConfigurationErrorsException(string.Format("Trace listener '{0}' is not defined.", name));
                    }
                    ILogFormatter formatter = null;
                    if (!string.IsNullOrEmpty(data.Formatter) && !formatters.TryGetValue(data.Formatter, out formatter))
                    {
                        throw new ConfigurationErrorsException(string.Format("Formatter '{0}' is not defined.", data.Formatter));
                    }
                    listener = data.BuildListener(formatter);
                    listeners[name] = listener;
                    writer._listeners.Add(listener);
                }
                return listener;
            };
            Func<TraceSourceData, LogSource> makeSource = data => string.IsNullOrEmpty(data.Name) ? null :
                new LogSource(data.Name, data.TraceListeners.Select(r => getListener(r.Name)).ToList(), data.DefaultLevel, data.AutoFlush);

            foreach (TraceSourceData sourceData in settings.TraceSources)
            {
                writer.TraceSources[sourceData.Name] = makeSource(sourceData);
            }
            writer.AllEventsSource = makeSource(settings.SpecialTraceSources.AllEventsTraceSource);
            writer.NotProcessedSource = makeSource(settings.SpecialTraceSources.NotProcessedTraceSource);
            writer.ErrorsSource = makeSource(settings.SpecialTraceSources.ErrorsTraceSource);
            return writer;
        }

        /// <summary>
        /// An entry whose categories no source names goes to the notProcessed source. A listener
        /// failure is written to the errors source.
        /// </summary>
        public void Write(LogEntry entry)
        {
            lock (_lock)
            {
                var sources = new List<LogSource>();
                foreach (string category in entry.Categories)
                {
                    LogSource source;
                    if (TraceSources.TryGetValue(category, out source))
                    {
                        sources.Add(source);
                    }
                }
                if (sources.Count == 0 && NotProcessedSource != null)
                {
                    sources.Add(NotProcessedSource);
                }
                if (AllEventsSource != null)
                {
                    sources.Add(AllEventsSource);
                }

                foreach (LogSource source in sources)
                {
                    try
                    {
                        source.TraceData(entry);
                    }
                    catch (Exception ex)
                    {
                        if (ErrorsSource == null || source == ErrorsSource)
                        {
                            throw;
                        }
                        ErrorsSource.TraceData(new LogEntry
                        {
                            Message = string.Format("Logging to source '{0}' failed: {1}. Entry: {2}", source.Name, ex, entry.Message),
                            Categories = new List<string> { ErrorsSource.Name },
                            Severity = TraceEventType.Error,
                        });
                    }
                }
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                foreach (TraceListener listener in _listeners)
                {
                    listener.Dispose();
                }
                _listeners.Clear();
            }
        }
    }

    /// <summary>
    /// A category source: entries at or above its level go to its listeners.
    /// </summary>
    public class LogSource
    {
        public LogSource(string name, IEnumerable<TraceListener> listeners, SourceLevels level, bool autoFlush)
        {
            Name = name;
            Listeners = listeners.ToList();
            Level = level;
            AutoFlush = autoFlush;
        }

        public string Name { get; private set; }

        public IEnumerable<TraceListener> Listeners { get; private set; }

        public SourceLevels Level { get; private set; }

        public bool AutoFlush { get; private set; }

        public void TraceData(LogEntry entry)
        {
            if (!new SourceSwitch(Name) { Level = Level }.ShouldTrace(entry.Severity))
            {
                return;
            }
            var cache = new TraceEventCache();
            foreach (TraceListener listener in Listeners)
            {
                if (listener.Filter == null || listener.Filter.ShouldTrace(cache, Name, entry.Severity, entry.EventId, null, null, entry, null))
                {
                    listener.TraceData(cache, Name, entry.Severity, entry.EventId, entry);
                    if (AutoFlush)
                    {
                        listener.Flush();
                    }
                }
            }
        }
    }

    /// <summary>
    /// One log message and the facts about where it was written.
    /// </summary>
    public class LogEntry
    {
        /// <summary>
        /// Priority starts at 0 here, while the library's LogEntry starts it at -1.
        /// </summary>
        public LogEntry()
        {
            Message = string.Empty;
            Title = string.Empty;
            Categories = new List<string>();
            Severity = TraceEventType.Information;
            TimeStamp = DateTime.UtcNow;
            MachineName = Environment.MachineName;
            AppDomainName = AppDomain.CurrentDomain.FriendlyName;
            Process process = Process.GetCurrentProcess();
            ProcessId = process.Id.ToString();
            ProcessName = process.ProcessName;
            ManagedThreadName = Thread.CurrentThread.Name;
            // This records the managed thread id, not the operating system thread id that the
            // library's LogEntry records under this name.
            Win32ThreadId = Thread.CurrentThread.ManagedThreadId.ToString();
        }

        public string Message { get; set; }
        public string Title { get; set; }
        public ICollection<string> Categories { get; set; }
        public int Priority { get; set; }
        public int EventId { get; set; }
        public TraceEventType Severity { get; set; }
        public DateTime TimeStamp { get; set; }
        public string MachineName { get; set; }
        public string AppDomainName { get; set; }
        public string ProcessId { get; set; }
        public string ProcessName { get; set; }
        public string ManagedThreadName { get; set; }
        public string Win32ThreadId { get; set; }
    }
}
