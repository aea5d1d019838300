/*
 * Sets up and tears down process-wide Enterprise Library logging for the cmdlets. Init resolves
 * the log file path, reads the level from the registry through GetLogLevel, builds a rolling flat
 * file listener and installs it as the current container. Release disposes the writer and resets
 * the logger. Both hold psLock and share logInitialized, and cmdlets call Init when they start and
 * Release when they finish.
 */
using System;
using System.Diagnostics;
using System.Management.Automation;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;
using Alvivia.Common.Configuration;
using Alvivia.Common.Logging;
using Alvivia.Powershell.Helper;
using Logger = Microsoft.Practices.EnterpriseLibrary.Logging.Logger;
using Alvivia.Powershell.PSException;
using MellaTia;

namespace Alvivia.Powershell.PSLogger
{
    public class NimblePSLogger
    {
        private static Object psLock = new Object();
        private static bool logInitialized = false;
        private const string LogFileName = "NimblePowerShell.log";
        private const string TextFormatter = "Text Formatter";

        /// <summary>
        /// Each entry is one tab-separated line: local timestamp (date pattern plus time to
        /// milliseconds), process id, thread id, severity, message and title.
        /// </summary>
        private const string TextFormatterTemplate = ("{timestamp(local:" + TimeStampPattern + " HH:mm:ss.fff)}" + "\t"
                                           + "{localProcessId}" + "\t"
                                           + "{win32ThreadId}" + "\t"
                                           + "{severity}" + "\t"
                                           + "{message}" + "\t"
                                           + "{title}");
        /// <summary>
        /// Used in the entry timestamp and also passed to UseTimeStampPattern for the rolling
        /// listener.
        /// </summary>
        private const string TimeStampPattern = ("MM-dd-yyyy");

        private const string LogCategory = ("General");
        private const string TraceListener = ("Rolling Flat File Trace Listener");
        private const string defaultLogPath = @"C:\ProgramData\PelreRix\Logs\NimblePowerShell.log";

        /// <summary>
        /// Initializes this logging framework.
        /// </summary>
        public static void Init(string givenLogFileNmae = LogFileName)
        {
            string PSlogPath = null;
            try
            {
                // GetLogPath may throw; the exception is swallowed, and the path stays null, which
                // leads to defaultLogPath.
                PSlogPath = ApplicationData.GetLogPath();
            }
            catch (Exception)
            {
                //just suppress here as it might fail to get log path if no firmware installed. We can just fall back to default path
            }
           
            // A null or empty given file name falls back to LogFileName.
            if(!string.IsNullOrEmpty(PSlogPath))
            {
                // The file name is joined to the log folder, with or without its trailing separator.
                if(string.IsNullOrEmpty(givenLogFileNmae))
                    PSlogPath = System.IO.Path.Combine(PSlogPath, LogFileName);
                else
                    PSlogPath = System.IO.Path.Combine(PSlogPath, givenLogFileNmae);
            }
            else
            {
                // The default path already names its own file, so givenLogFileNmae is ignored
                // here.
                PSlogPath = defaultLogPath;
            }

            // Code Tip: Caution, This code is failed to initialize logger 
            // when multiple powershell commands are executing, always ensure code 
            // is thread safe.

            try
            {
                // Rebuilding the container swaps global state, so it is serialized with Release on
                // the same lock.
                lock (psLock)
                {
                    // The chain rolls the file after size 5000 or at midnight, increments the name
                    // when a rolled file exists, cleans up archives beyond 20 and filters by the
                    // registry level.
                    var builder = new ConfigurationSourceBuilder();
                    var loglevelGiven = GetLogLevel();
                    //Code Tip: give significant difference for rolling file size and roll interval setting, otherwise
                    //we receive regular System.Argument exception due to control flow in the method of
                    //the logger framework itself.
                    builder.ConfigureLogging()
                    .WithOptions.DoNotRevertImpersonation()
                    .LogToCategoryNamed(LogCategory)
                        .WithOptions.SetAsDefaultCategory()
                    .SendTo
                    .RollingFile(TraceListener)
                    .RollAfterSize(5000)
                    .RollEvery(RollInterval.Midnight)
                    .WhenRollFileExists(RollFileExistsBehavior.Increment)
                    .CleanUpArchivedFilesWhenMoreThan(20)
                    .Filter(loglevelGiven)
                    .UseTimeStampPattern(TimeStampPattern)
                    .WithFooter("")
                        .WithHeader("")
                        .FormatWith(new FormatterBuilder().TextFormatterNamed(TextFormatter).UsingTemplate(TextFormatterTemplate))
                    .ToFile(PSlogPath);

                    // Settings go into an in-memory dictionary source, and the container built
                    // from it replaces EnterpriseLibraryContainer.Current, so static Logger calls
                    // write to the new file.
                    var configSource = new Microsoft.Practices.EnterpriseLibrary.Common.Configuration.DictionaryConfigurationSource();
                    builder.UpdateConfigurationWithReplace(configSource);
                    EnterpriseLibraryContainer.Current = EnterpriseLibraryContainer.CreateDefaultContainer(configSource);
                    // Set only after the container is installed; Release checks it before
                    // disposing.
                    logInitialized = true;
                }
                // Runs outside the lock and reads the registry a second time; a failure here is
                // also wrapped by the catch below.
                Log.Information("Logging at Level '{0}'", GetLogLevel());
            }catch(Exception e)
            {
                throw new NimblePSException(MsgID.FAILED_TO_INIT_PS_LOG, e);
            }
        }

        /// <summary>
        /// Maps the PSLoglevel registry string to a filter: 1 is Warning, 2 is Information, 3 or
        /// more is Verbose; a missing key or value gives Information.
        /// </summary>
        public static SourceLevels GetLogLevel()
        {
            var loglevelGiven = SourceLevels.Information;
            int logLevel = 0;
            using (Microsoft.Win32.RegistryKey NWTRegKey = NWTConfigHelper.GetNWTRegistryKeys(@"SOFTWARE\PelreRix\Configuration", false, true))
            {
                if (NWTRegKey != null)
                {
                    string logValue = (string)NWTRegKey.GetValue("PSLoglevel", "2");
                    if (logValue == null)
                    {
                        return loglevelGiven;
                    }

                    // A failed parse leaves 0, so "abc" or "0" keeps Information, while "7" gives
                    // Verbose.
                    Int32.TryParse(logValue, out logLevel);
                    if (logLevel == 1)
                    {
                        loglevelGiven = SourceLevels.Warning;
                    }
                    else if (logLevel == 2)
                    {
                        loglevelGiven = SourceLevels.Information;
                    }
                    else if (logLevel >= 3)
                    {
                        loglevelGiven = SourceLevels.Verbose;
                    }

                }
            }
            return loglevelGiven;
        }

        /// <summary>
        /// Releases this logging framework.
        /// </summary>
        public static void Release()
        {
            lock (psLock)
            {
                try
                {
                    // A repeated Release finds the flag false and does nothing.
                    if (logInitialized)
                    {
                        // The writer is disposed before Logger.Reset clears the static logger, and
                        // the flag is cleared so a later Init starts afresh.
                        Logger.Writer.Dispose();
                        Logger.Reset();
                        logInitialized = false;
                    }
                }
                catch (Exception e)
                {
                    // Failures are rethrown with an empty message and the cause as inner
                    // exception.
                    throw new NimblePSException(String.Empty, e);
                }
            }
        }
    }
}
