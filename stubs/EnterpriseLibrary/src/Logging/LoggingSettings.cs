// Stand-in for Microsoft.Practices.EnterpriseLibrary.Logging.Configuration (Enterprise Library 5.0):
// the loggingConfiguration section as a program's config file holds it (listeners, formatters,
// categorySources, specialSources), readable and savable through System.Configuration.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    public class LoggingSettings : ConfigurationSection
    {
        public const string SectionName = "loggingConfiguration";

        [ConfigurationProperty("name", DefaultValue = "")]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        [ConfigurationProperty("tracingEnabled", DefaultValue = true)]
        public bool TracingEnabled
        {
            get { return (bool)this["tracingEnabled"]; }
            set { this["tracingEnabled"] = value; }
        }

        [ConfigurationProperty("defaultCategory", DefaultValue = "")]
        public string DefaultCategory
        {
            get { return (string)this["defaultCategory"]; }
            set { this["defaultCategory"] = value; }
        }

        [ConfigurationProperty("revertImpersonation", DefaultValue = true)]
        public bool RevertImpersonation
        {
            get { return (bool)this["revertImpersonation"]; }
            set { this["revertImpersonation"] = value; }
        }

        [ConfigurationProperty("listeners")]
        public NamedElementCollection<RollingFlatFileTraceListenerData> TraceListeners
        {
            // Every element under listeners is read as rolling flat file listener data. Enterprise
            // Library's listener collection instead reads each element as the listener data class
            // its listenerDataType attribute names.
            get { return (NamedElementCollection<RollingFlatFileTraceListenerData>)this["listeners"]; }
        }

        [ConfigurationProperty("formatters")]
        public NamedElementCollection<FormatterData> Formatters
        {
            // Formatters are read only as FormatterData here. In Enterprise Library, each
            // formatter element is read as the formatter data class its type attribute selects.
            get { return (NamedElementCollection<FormatterData>)this["formatters"]; }
        }

        [ConfigurationProperty("categorySources")]
        public NamedElementCollection<TraceSourceData> TraceSources
        {
            get { return (NamedElementCollection<TraceSourceData>)this["categorySources"]; }
        }

        [ConfigurationProperty("specialSources")]
        public SpecialTraceSourcesData SpecialTraceSources
        {
            get { return (SpecialTraceSourcesData)this["specialSources"]; }
        }

        /// <summary>
        /// The whole section is written when the file is saved (Mono would write only the changed
        /// elements and drop the listeners and formatters).
        /// </summary>
        protected override string SerializeSection(ConfigurationElement parentElement, string name, ConfigurationSaveMode saveMode)
        {
            return base.SerializeSection(parentElement, name, ConfigurationSaveMode.Full);
        }
    }

    /// <summary>
    /// A category: its level and the listeners its entries go to.
    /// </summary>
    public class TraceSourceData : NamedConfigurationElement
    {
        public TraceSourceData()
        {
        }

        public TraceSourceData(string name, SourceLevels defaultLevel, bool autoFlush)
        {
            Name = name;
            DefaultLevel = defaultLevel;
            AutoFlush = autoFlush;
        }

        [ConfigurationProperty("switchValue", DefaultValue = SourceLevels.All)]
        public SourceLevels DefaultLevel
        {
            get { return (SourceLevels)this["switchValue"]; }
            set { this["switchValue"] = value; }
        }

        [ConfigurationProperty("autoFlush", DefaultValue = true)]
        public bool AutoFlush
        {
            get { return (bool)this["autoFlush"]; }
            set { this["autoFlush"] = value; }
        }

        [ConfigurationProperty("listeners")]
        public NamedElementCollection<TraceListenerReferenceData> TraceListeners
        {
            get { return (NamedElementCollection<TraceListenerReferenceData>)this["listeners"]; }
        }
    }

    /// <summary>
    /// A category's reference to a listener, by the listener's name.
    /// </summary>
    public class TraceListenerReferenceData : NamedConfigurationElement
    {
        public TraceListenerReferenceData()
        {
        }

        public TraceListenerReferenceData(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// allEvents gets every entry, notProcessed the entries of categories no source names, errors
    /// the failures of the listeners. A special source without a name is not configured.
    /// </summary>
    public class SpecialTraceSourcesData : ConfigurationElement
    {
        [ConfigurationProperty("allEvents")]
        public TraceSourceData AllEventsTraceSource
        {
            get { return (TraceSourceData)this["allEvents"]; }
        }

        [ConfigurationProperty("notProcessed")]
        public TraceSourceData NotProcessedTraceSource
        {
            get { return (TraceSourceData)this["notProcessed"]; }
        }

        [ConfigurationProperty("errors")]
        public TraceSourceData ErrorsTraceSource
        {
            get { return (TraceSourceData)this["errors"]; }
        }
    }

    /// <summary>
    /// A rolling flat file listener: type names the listener class (RollingFlatFileTraceListener
    /// when empty), which is built with the file, header, footer, formatter and roll settings.
    /// </summary>
    public class RollingFlatFileTraceListenerData : NamedConfigurationElement
    {
        public RollingFlatFileTraceListenerData()
        {
            Type = typeof(RollingFlatFileTraceListener).AssemblyQualifiedName;
            ListenerDataType = typeof(RollingFlatFileTraceListenerData);
        }

        public RollingFlatFileTraceListenerData(string name, string fileName, string header, string footer, int rollSizeKB,
            string timeStampPattern, RollFileExistsBehavior rollFileExistsBehavior, RollInterval rollInterval,
            TraceOptions traceOutputOptions, string formatter)
            : this(name, fileName, header, footer, rollSizeKB, timeStampPattern, rollFileExistsBehavior, rollInterval,
                traceOutputOptions, formatter, SourceLevels.All)
        {
        }

        public RollingFlatFileTraceListenerData(string name, string fileName, string header, string footer, int rollSizeKB,
            string timeStampPattern, RollFileExistsBehavior rollFileExistsBehavior, RollInterval rollInterval,
            TraceOptions traceOutputOptions, string formatter, SourceLevels filter)
            : this()
        {
            Name = name;
            FileName = fileName;
            Header = header;
            Footer = footer;
            RollSizeKB = rollSizeKB;
            TimeStampPattern = timeStampPattern;
            RollFileExistsBehavior = rollFileExistsBehavior;
            RollInterval = rollInterval;
            TraceOutputOptions = traceOutputOptions;
            Formatter = formatter;
            Filter = filter;
        }

        [ConfigurationProperty("type", DefaultValue = "")]
        public string Type
        {
            get { return (string)this["type"]; }
            set { this["type"] = value; }
        }

        [ConfigurationProperty("listenerDataType", DefaultValue = "")]
        public string ListenerDataTypeName
        {
            get { return (string)this["listenerDataType"]; }
            set { this["listenerDataType"] = value; }
        }

        public Type ListenerDataType
        {
            get { return System.Type.GetType(ListenerDataTypeName); }
            set { ListenerDataTypeName = value.AssemblyQualifiedName; }
        }

        [ConfigurationProperty("fileName", DefaultValue = "rolling.log")]
        public string FileName
        {
            get { return (string)this["fileName"]; }
            set { this["fileName"] = value; }
        }

        /// <summary>
        /// The header and footer default to empty here, so no line is written around an entry
        /// unless one is set. Enterprise Library's rolling flat file listener data defaults both to
        /// a line of dashes.
        /// </summary>
        [ConfigurationProperty("header", DefaultValue = "")]
        public string Header
        {
            get { return (string)this["header"]; }
            set { this["header"] = value; }
        }

        [ConfigurationProperty("footer", DefaultValue = "")]
        public string Footer
        {
            get { return (string)this["footer"]; }
            set { this["footer"] = value; }
        }

        [ConfigurationProperty("formatter", DefaultValue = "")]
        public string Formatter
        {
            get { return (string)this["formatter"]; }
            set { this["formatter"] = value; }
        }

        [ConfigurationProperty("rollSizeKB", DefaultValue = 0)]
        public int RollSizeKB
        {
            get { return (int)this["rollSizeKB"]; }
            set { this["rollSizeKB"] = value; }
        }

        [ConfigurationProperty("timeStampPattern", DefaultValue = "yyyy-MM-dd")]
        public string TimeStampPattern
        {
            get { return (string)this["timeStampPattern"]; }
            set { this["timeStampPattern"] = value; }
        }

        [ConfigurationProperty("rollFileExistsBehavior", DefaultValue = RollFileExistsBehavior.Overwrite)]
        public RollFileExistsBehavior RollFileExistsBehavior
        {
            get { return (RollFileExistsBehavior)this["rollFileExistsBehavior"]; }
            set { this["rollFileExistsBehavior"] = value; }
        }

        [ConfigurationProperty("rollInterval", DefaultValue = RollInterval.None)]
        public RollInterval RollInterval
        {
            get { return (RollInterval)this["rollInterval"]; }
            set { this["rollInterval"] = value; }
        }

        [ConfigurationProperty("maxArchivedFiles", DefaultValue = 0)]
        public int MaxArchivedFiles
        {
            get { return (int)this["maxArchivedFiles"]; }
            set { this["maxArchivedFiles"] = value; }
        }

        [ConfigurationProperty("traceOutputOptions", DefaultValue = TraceOptions.None)]
        public TraceOptions TraceOutputOptions
        {
            get { return (TraceOptions)this["traceOutputOptions"]; }
            set { this["traceOutputOptions"] = value; }
        }

        [ConfigurationProperty("filter", DefaultValue = SourceLevels.All)]
        public SourceLevels Filter
        {
            get { return (SourceLevels)this["filter"]; }
            set { this["filter"] = value; }
        }

        /// <summary>
        /// Builds the listener the type attribute names, through its constructor taking the file,
        /// header, footer, formatter, roll size, time stamp pattern, roll behaviour, interval and
        /// archive count.
        /// </summary>
        public TraceListener BuildListener(ILogFormatter formatter)
        {
            Type listenerType = string.IsNullOrEmpty(Type) ? typeof(RollingFlatFileTraceListener) : System.Type.GetType(Type, true);
            var listener = (TraceListener)Activator.CreateInstance(listenerType, FileName, Header, Footer, formatter, RollSizeKB,
                TimeStampPattern, RollFileExistsBehavior, RollInterval, MaxArchivedFiles);
            listener.Name = Name;
            listener.TraceOutputOptions = TraceOutputOptions;
            listener.Filter = new EventTypeFilter(Filter);
            return listener;
        }
    }

    /// <summary>
    /// A formatter: type names the class and template its text. A TextFormatter is built from the
    /// template; any other class from all the element's attributes (a custom formatter).
    /// </summary>
    public class FormatterData : NamedConfigurationElement
    {
        readonly NameValueCollection _attributes = new NameValueCollection();

        [ConfigurationProperty("type", DefaultValue = "")]
        public string Type
        {
            get { return (string)this["type"]; }
            set { this["type"] = value; }
        }

        [ConfigurationProperty("template", DefaultValue = "")]
        public string Template
        {
            get { return (string)this["template"]; }
            set { this["template"] = value; }
        }

        public NameValueCollection Attributes
        {
            get { return _attributes; }
        }

        /// <summary>
        /// Unknown attributes are kept for every formatter element here. In Enterprise Library only
        /// custom formatter data collects them, and a formatter element given an attribute it does
        /// not declare fails to load.
        /// </summary>
        protected override bool OnDeserializeUnrecognizedAttribute(string name, string value)
        {
            _attributes[name] = value;
            return true;
        }

        public ILogFormatter BuildFormatter()
        {
            Type formatterType = string.IsNullOrEmpty(Type) ? typeof(TextFormatter) : System.Type.GetType(Type, true);
            if (formatterType == typeof(TextFormatter))
            {
                return new TextFormatter(Template);
            }
            var attributes = new NameValueCollection(_attributes);
            attributes["template"] = Template;
            return (ILogFormatter)Activator.CreateInstance(formatterType, attributes);
        }
    }

    /// <summary>
    /// A formatter of the project's own class, configured by its attributes.
    /// </summary>
    public class CustomFormatterData : FormatterData
    {
    }
}
