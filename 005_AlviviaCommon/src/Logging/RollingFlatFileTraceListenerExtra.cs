/*
 * Provides an Enterprise Library rolling flat-file trace listener whose log file always goes in
 * the application's log directory. The data class is the configuration element, and the
 * ConfigurationElementType attribute on the listener links the listener to it. Both listener
 * constructors pass the configured file name through MakeLogFilename before calling the base
 * RollingFlatFileTraceListener, so any directory part of the configured name is dropped. Header,
 * footer, formatter, roll size, roll interval and archive limits go to the base class unchanged.
 */
using System;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;
using System.ComponentModel;
using Alvivia.Common.Logging;
using Alvivia.Common.Configuration;
using System.IO;

namespace Alvivia.Common.Logging
{
    /// <summary>
    /// Represents the configuration for a custom rolling flat file trace listener data.
    /// </summary>
    [DisplayName("Custom rolling flat file listener extra data")]
    [Description("Custom rolling flat file listener extra data")]
    public class RollingFlatFileTraceListenerExtraData : RollingFlatFileTraceListenerData
    {
        /// <summary>
        /// Initialize a new instance of the <see cref="RollingFlatFileTraceListenerExtraData"/> class.
        /// </summary>
        public RollingFlatFileTraceListenerExtraData()
            : base()
        {
            
            // Sets ListenerDataType to this derived class so the configuration element reports
            // this type rather than the base data type. The two constructors below make the same
            // assignment after their base calls.
            this.ListenerDataType = typeof(RollingFlatFileTraceListenerExtraData);
        }

        public RollingFlatFileTraceListenerExtraData(string name,
            string fileName,
            string header,
            string footer,
            int rollSizeKB,
            string timeStampPattern,
            RollFileExistsBehavior rollFileExistsBehavior,
            RollInterval rollInterval,
            TraceOptions traceOutputOptions,
            string formatter,
            SourceLevels filter)
            : base(name,
            fileName,
            header,
            footer,
            rollSizeKB,
            timeStampPattern,
            rollFileExistsBehavior,
            rollInterval,
            traceOutputOptions,
            formatter,
            filter)
        {
            this.ListenerDataType = typeof(RollingFlatFileTraceListenerExtraData);
        }

        public RollingFlatFileTraceListenerExtraData(string name,
            string fileName,
            string header,
            string footer,
            int rollSizeKB,
            string timeStampPattern,
            RollFileExistsBehavior rollFileExistsBehavior,
            RollInterval rollInterval,
            TraceOptions traceOutputOptions,
            string formatter)
            : base(name,
            fileName,
            header,
            footer,
            rollSizeKB,
            timeStampPattern,
            rollFileExistsBehavior,
            rollInterval,
            traceOutputOptions,
            formatter)
        {
            this.ListenerDataType = typeof(RollingFlatFileTraceListenerExtraData);
        }
    }

    /// <summary>
    /// Links this listener to RollingFlatFileTraceListenerExtraData, so configuration entries of
    /// that element type describe this listener.
    /// </summary>
    [ConfigurationElementType(typeof(RollingFlatFileTraceListenerExtraData))]

    public class RollingFlatFileTraceListenerExtra : RollingFlatFileTraceListener
    {
        public RollingFlatFileTraceListenerExtra(string fileName,
            string header,
            string footer,
            ILogFormatter formatter,
            int rollSizeKB,
            string timeStampPattern,
            RollFileExistsBehavior rollFileExistsBehavior,
            RollInterval rollInterval)
            : base(MakeLogFilename(fileName), header, footer, formatter, rollSizeKB, timeStampPattern, rollFileExistsBehavior, rollInterval)
        {
        }

        /// <summary>
        /// Same as the constructor above, plus maxArchivedFiles, which is passed straight to the
        /// base listener.
        /// </summary>
        public RollingFlatFileTraceListenerExtra(string fileName,
            string header,
            string footer,
            ILogFormatter formatter,
            int rollSizeKB,
            string timeStampPattern,
            RollFileExistsBehavior rollFileExistsBehavior,
            RollInterval rollInterval,
            int maxArchivedFiles)
            : base(MakeLogFilename(fileName), header, footer, formatter, rollSizeKB, timeStampPattern, rollFileExistsBehavior, rollInterval, maxArchivedFiles)
        {
        }

        /// <summary>
        /// Keeps only the file-name part of the configured name and joins it to the log directory.
        /// For example, "C:\temp\app.log" becomes "app.log", which is then combined with the result
        /// of ApplicationData.GetLogPath(). Any exception from GetLogPath switches to
        /// GetDefaultLogPath. An exception thrown by GetDefaultLogPath is not caught and leaves the
        /// listener constructor.
        /// </summary>
        static string MakeLogFilename(string originalFilename)
        {
            // Prevent a full path name from being passed in and overwriting the path.
            string filename = System.IO.Path.GetFileName(originalFilename);
            string logDir;
            try
            {
                logDir = ApplicationData.GetLogPath();
            }
            catch (Exception)
            {
                logDir = ApplicationData.GetDefaultLogPath();
            }
            return System.IO.Path.Combine(logDir, filename);
        }
    }
}
