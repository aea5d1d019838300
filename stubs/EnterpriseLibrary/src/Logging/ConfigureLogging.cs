// Stand-in for the Enterprise Library 5.0 fluent logging configuration
// (ConfigurationSourceBuilder.ConfigureLogging() ... ToFile(), FormatterBuilder): the steps 007's
// logger set-up calls, building the same loggingConfiguration section a config file holds.
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    public partial class ConfigurationSourceBuilder
    {
        public LoggingConfigurationBuilder ConfigureLogging()
        {
            var settings = new LoggingSettings();
            AddSection(LoggingSettings.SectionName, settings);
            return new LoggingConfigurationBuilder(settings);
        }
    }

    /// <summary>
    /// Each step returns the builder: category steps act on the last category named, listener
    /// steps on the last rolling file named (which is sent to from that category).
    /// </summary>
    public class LoggingConfigurationBuilder
    {
        readonly LoggingSettings _settings;
        TraceSourceData _category;
        RollingFlatFileTraceListenerData _listener;

        internal LoggingConfigurationBuilder(LoggingSettings settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// WithOptions and SendTo return this same builder, so any step can follow any other. In
        /// the library each returns a narrower step interface that offers only the steps allowed
        /// there. Here a category step before LogToCategoryNamed, or a listener step before
        /// RollingFile, fails on a null field.
        /// </summary>
        public LoggingConfigurationBuilder WithOptions
        {
            get { return this; }
        }

        public LoggingConfigurationBuilder SendTo
        {
            get { return this; }
        }

        public LoggingConfigurationBuilder DoNotRevertImpersonation()
        {
            _settings.RevertImpersonation = false;
            return this;
        }

        public LoggingConfigurationBuilder LogToCategoryNamed(string categoryName)
        {
            _category = new TraceSourceData(categoryName, SourceLevels.All, true);
            _settings.TraceSources.Add(_category);
            return this;
        }

        public LoggingConfigurationBuilder SetAsDefaultCategory()
        {
            _settings.DefaultCategory = _category.Name;
            return this;
        }

        public LoggingConfigurationBuilder RollingFile(string listenerName)
        {
            _listener = new RollingFlatFileTraceListenerData { Name = listenerName };
            _settings.TraceListeners.Add(_listener);
            _category.TraceListeners.Add(new TraceListenerReferenceData(listenerName));
            return this;
        }

        public LoggingConfigurationBuilder RollAfterSize(int rollSizeInKB)
        {
            _listener.RollSizeKB = rollSizeInKB;
            return this;
        }

        public LoggingConfigurationBuilder RollEvery(RollInterval interval)
        {
            _listener.RollInterval = interval;
            return this;
        }

        public LoggingConfigurationBuilder WhenRollFileExists(RollFileExistsBehavior behavior)
        {
            _listener.RollFileExistsBehavior = behavior;
            return this;
        }

        public LoggingConfigurationBuilder CleanUpArchivedFilesWhenMoreThan(int maximumArchivedFiles)
        {
            _listener.MaxArchivedFiles = maximumArchivedFiles;
            return this;
        }

        public LoggingConfigurationBuilder Filter(SourceLevels sourceLevel)
        {
            _listener.Filter = sourceLevel;
            return this;
        }

        public LoggingConfigurationBuilder UseTimeStampPattern(string timeStampPattern)
        {
            _listener.TimeStampPattern = timeStampPattern;
            return this;
        }

        public LoggingConfigurationBuilder WithHeader(string header)
        {
            _listener.Header = header;
            return this;
        }

        public LoggingConfigurationBuilder WithFooter(string footer)
        {
            _listener.Footer = footer;
            return this;
        }

        public LoggingConfigurationBuilder FormatWith(FormatterBuilder formatter)
        {
            var data = new FormatterData { Name = formatter.Name, Type = typeof(TextFormatter).AssemblyQualifiedName, Template = formatter.Template };
            _settings.Formatters.Add(data);
            _listener.Formatter = data.Name;
            return this;
        }

        public LoggingConfigurationBuilder ToFile(string fileName)
        {
            _listener.FileName = fileName;
            return this;
        }
    }

    /// <summary>
    /// A text formatter's name and template.
    /// </summary>
    public class FormatterBuilder
    {
        public string Name { get; private set; }

        public string Template { get; private set; }

        public FormatterBuilder TextFormatterNamed(string name)
        {
            Name = name;
            return this;
        }

        public FormatterBuilder UsingTemplate(string template)
        {
            Template = template;
            return this;
        }
    }
}
