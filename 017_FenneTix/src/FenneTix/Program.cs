/*
 * Runs a console tool that, by its switches, shows help, changes logging or runs the PeltaNo or
 * iSCSI timeout commands in advanced mode, analyzes a folder of collected files, reports hotfix
 * status, or gathers diagnostics into a zip package. In the gathering path, Main builds the shared
 * DiagnosticConfiguration, PromptInput fills in any choices not given on the command line, and
 * GenerateSupportInformation runs each gathering step through TrapError. FinalizeDestination then
 * zips the results and uploads or copies the package. The two static configuration objects are
 * shared by all these methods, so PromptInput must run before gathering. Any exception that nobody
 * handles ends in UnhandledExceptionTrapper, which prints one message and exits with code 1.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Alvivia.Common;
using Alvivia.Common.Logging;
using Alvivia.Common.iSCSI;
using Alvivia.Analyzer;
using Alvivia.CheckHotfixes;
using FenneTix;
using FenneTix.Configuration;
using PeltaNoDiagnose = Alvivia.DiagnosePeltaNo.DiagnosePeltaNo;
using Alvivia.UpdateConfiguration;

namespace FenneTix
{
    class Program
    {
        /// <summary>
        /// Set when Program's statics are initialized, near the start of the run.
        /// FinalizeDestination records its timing from this moment, so that entry spans the whole
        /// collection.
        /// </summary>
        private static DateTime _start = System.DateTime.Now;
        /// <summary>
        /// Stays null until Main reaches the data-collection branch. UnhandledExceptionTrapper
        /// checks for null because a failure can happen before then.
        /// </summary>
        private static DiagnosticConfiguration _diagnosticConfiguration = null;
        /// <summary>
        /// Built from the command-line arguments at the start of Main. PromptInput writes the
        /// user's answers back into it, and later steps and FinalizeDestination read it.
        /// </summary>
        private static UserConfiguration _userConfiguration = null;

        /// <summary>
        /// Picks exactly one mode in this order: help, Advanced, Analyze, CheckHotfixes set, and
        /// otherwise full collection. Only the collection path can return a nonzero code, taken
        /// from GenerateSupportInformation. The help, advanced, analyze and hotfix-only modes all
        /// return 0.
        /// </summary>
        static int Main(string[] args)
        {
            // Registered before anything else so that failures during argument parsing and
            // prompting also get the short console message and exit code 1.
            AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionTrapper;

            string reportInformation = String.Empty;
            int rc = 0;
            try
            {
                string info = string.Format("Nimble Diagnostics tool to collect and upload diagnostics information\r\nVersion {0}\r\nOS Version {1}",
                    Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                    Environment.OSVersion.ToString()
                    );
                Console.WriteLine(info);

                _userConfiguration = new UserConfiguration(args);

                if (_userConfiguration.IsHelp)
                {
                    Console.WriteLine(@"
Run without any parameters to interactively prompt for PelreRix case
number, diagnostics contents to include, and whether or not to upload package
to PelreRix FTP site.

FenneTix [/CaseNo=<5 to 8 digits>] [/SystemInfo=<True|False>]
           [/PerformanceInfo=<True|False>] [/Upload=<True/False>]

FenneTix [/CheckHotFixes=<True|False>]

/CaseNo=        Specify the 5 to 8 digit case number provided by Nimble
                Storage support.  The correct case number ensures the
                collected data gets routed properly.
/SystemInfo=    When True is specified, collects additional system information
                to troubleshoot iSCSI/FC connectivity issues, VSS, and more.
                When False is specified, only collects PelreRix log
                files and event logs.
/Performance=   When True is specified, collects system performance counters
                for a few minutes to troubleshoot performance issues.  When
                False is specified, performance counters are not collected.
                Default value is False.
/Upload=        When True is specified, uploads the file to PelreRix's
                FTP site. Outgoing FTP firewall should be allowed.  When
                False is specified, file is available in system's temp folder.
/CheckHotFixes= When True is specified, checks for Windows storage hotfixes
                and update rollups recommended by PelreRix.

Example 1:
    FenneTix /CaseNo=9999999 /SystemInfo=True /PerformanceInfo=False
      /Upload=True

Example 2:
    FenneTix /CheckHotFixes=True");
                    // Returns before Log.Initialize, so asking for help sets up no logging.
                    return rc;
                }

                // Initialized here, after the help check, because every later mode, including the
                // hex-option error below, may write to the log.
                Log.Initialize();

                if (_userConfiguration.Advanced)
                {
                    Console.WriteLine("Running in Advanced diagnostics mode. No diagnostics information will be collected/uploaded");

                    if (!String.IsNullOrEmpty(_userConfiguration.DefaultLogging))
                    {
                        // The same application paths are used for both logging commands, and
                        // default logging wins if both options are given.
                        var applicationPaths = _userConfiguration.GetApplicationPathsForLoggingCommand();
                        Program.HandleDefaultLogging(applicationPaths);
                    }
                    else if (!String.IsNullOrEmpty(_userConfiguration.VerboseLogging))
                    {
                        var applicationPaths = _userConfiguration.GetApplicationPathsForLoggingCommand();
                        Program.HandleVerboseLogging(applicationPaths);
                    }
                    else if (PeltaNoDiagnose.ProcessIfOption(_userConfiguration))
                    {
                        // if not already handled, call to process the command to diagnose PeltaNo feature
                        // Do nothing here.
                    }
                    else if (iSCSITimeOutValues.ProcessIfOption(_userConfiguration))
                    {
                        // if not already handled, call to process the command to update ISCSI protocol TimeOut values
                        // Do nothing here.
                    }
                }
                else if (_userConfiguration.Analyze)
                {
                    // Stays 0 when no option text is given or when parsing fails, so the analyzer
                    // then runs with no option bits set.
                    uint ndsmOptionsMask = 0;

                    if (!String.IsNullOrEmpty(_userConfiguration.AnalyzeNdsmOptions))
                    {
                        // Accepts hex written as 0x1F, &H1F, 1Fh or plain 1F. Trailing h/H
                        // characters are trimmed first and then a 0x or &H prefix is cut. For
                        // example "0x10" becomes "10", which parses to 16, and "1Fh" becomes "1F",
                        // which parses to 31.
                        string optionsValueText = _userConfiguration.AnalyzeNdsmOptions.TrimEnd('h', 'H');

                        if (optionsValueText.StartsWith("0x", StringComparison.CurrentCultureIgnoreCase)
                            || optionsValueText.StartsWith("&H", StringComparison.CurrentCultureIgnoreCase))
                        {
                            optionsValueText = optionsValueText.Substring(2);
                        }

                        // HexNumber takes only hex digits, with no sign or prefix. That is why the
                        // prefix had to be removed above. Text such as "zz" fails here, and the
                        // value falls back to 0.
                        if (!UInt32.TryParse(optionsValueText,
                                             System.Globalization.NumberStyles.HexNumber,
                                             System.Globalization.CultureInfo.CurrentCulture,
                                             out ndsmOptionsMask)
                            )
                        {
                            ndsmOptionsMask = 0;
                            Log.Error("Invalid AnalyzeNdsmOptions option, {0}", _userConfiguration.AnalyzeNdsmOptions);
                        }
                    }

                    Console.WriteLine("Running Analysis of collected files from directory {0}", _userConfiguration.AnalyzeInputDir);
                    AnalyzeManager.Create(_userConfiguration.AnalyzeInputDir, ndsmOptionsMask);
                }
                else if (_userConfiguration.CheckHotfixes != null)
                {
                    // A value of False reaches this branch and does nothing at all, so
                    // /CheckHotFixes=False neither collects data nor prints a report.
                    if (_userConfiguration.CheckHotfixes == true)
                    {
                        CheckHotfixes.ReportHotfixStatus(out reportInformation);
                        Console.WriteLine();
                        Console.WriteLine(reportInformation);
                    }
                }
                else
                {
                    // Start the regular data collection process. 
                    if (string.IsNullOrEmpty(_userConfiguration.ZipFileName) || string.IsNullOrEmpty(_userConfiguration.DestinationDirInput))
                    {
                        // Without both a zip name and a destination directory, the configuration
                        // is built from the tool name alone. Only when both are given does the
                        // caller choose where the files go.
                        _diagnosticConfiguration = new DiagnosticConfiguration("FenneTix");
                    }
                    else
                    {
                        _diagnosticConfiguration = new DiagnosticConfiguration(_userConfiguration.DestinationDirInput, _userConfiguration.ZipFileName);
                    }

                    // Must run before gathering, because it fixes the case number, the source
                    // directory and the system-info, performance and upload choices that the later
                    // steps read.
                    PromptInput();

                    // The hotfix report is always written to the log in collection mode. The
                    // console copy below depends on the CheckHotfixes setting.
                    CheckHotfixes.ReportHotfixStatus(out reportInformation);
                    Log.Information(reportInformation);

                    rc = GenerateSupportInformation();

                    // Only reached with CheckHotfixes null, so this test passes unless a step in
                    // between has set it.
                    if (_userConfiguration.CheckHotfixes == null || _userConfiguration.CheckHotfixes == true)
                    {
                        Console.WriteLine();
                        Console.WriteLine(reportInformation);
                    }
                }
            }
            catch (Exception)
            {
                // Rethrown unchanged. An exception leaving Main is unhandled, so
                // UnhandledExceptionTrapper reports it and exits with 1.
                throw;
            }

            return rc;
        }

        /// <summary>
        /// Holds the last message printed by UnhandledExceptionTrapper, so that several threads
        /// failing with the same text print it only once.
        /// </summary>
        private static string _lastUnhandledExceptionError = null;
        private static readonly Object _lastUnhandledExceptionMutex = new Object();

        /// <summary>
        /// Builds a short message for two known cases and otherwise falls back to the full
        /// exception text. It prints the message under a lock and then ends the process with exit
        /// code 1 on every path.
        /// </summary>
        static void UnhandledExceptionTrapper(Object sender, UnhandledExceptionEventArgs e)
        {
            String customMessage = null;

            if (e.ExceptionObject is System.IO.IOException)
            {
                var ioException = (System.IO.IOException)e.ExceptionObject;

                // These two HResult values, named for disk-full conditions, get a two-line message
                // naming the folder being written. Other IOExceptions fall through to the full
                // exception text.
                var errorCodeHandleDiskFull = unchecked((int)0x80070027);
                var errorCodeDiskFull = unchecked((int)0x80070070);

                if (ioException.HResult == errorCodeHandleDiskFull || ioException.HResult == errorCodeDiskFull)
                {
                    // Points at the source directory when one is known. Otherwise it uses the temp
                    // path, since the failure may come before the configuration exists.
                    var folder = (_diagnosticConfiguration == null || String.IsNullOrEmpty(_diagnosticConfiguration.SourceDirectoryName))
                        ? System.IO.Path.GetTempPath()
                        : _diagnosticConfiguration.SourceDirectoryName;

                    customMessage = String.Format("\nError:  {0}\nFolder: {1}",
                                                  ioException.Message.Trim(),
                                                  folder);
                }
            }
            else if (e.ExceptionObject is NimbleHiddenConsoleException)
            {
                // Thrown by the PromptInput loops when the console window is hidden, because those
                // loops cannot read keys. It ends here as a readable hint instead of a stack
                // trace.
                customMessage = @"
Error: FenneTix was launched with a hidden console window.  This typically
       occurs when FenneTix is launched from Windows PowerShell ISE.  Please
       launch FenneTix from a standard PowerShell console or from a Windows
       Command Prompt.";
            }

            bool lockTaken = false;
            try
            {
                // Monitor.Enter with lockTaken ensures Exit in the finally is called only if the
                // lock was really taken.
                System.Threading.Monitor.Enter(_lastUnhandledExceptionMutex, ref lockTaken);

                if ( String.IsNullOrEmpty(customMessage) )
                {
                    customMessage = e.ExceptionObject.ToString();
                }

                // Compared with the last printed text, so a second thread failing the same way
                // before Exit takes effect adds no duplicate line.
                if (customMessage != Program._lastUnhandledExceptionError)
                {
                    Program._lastUnhandledExceptionError = customMessage;
                    Console.WriteLine(customMessage);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(_lastUnhandledExceptionMutex);
                }
            }

            // Called outside the lock on every path. The process therefore always ends here, even
            // when the message was skipped as a duplicate.
            System.Environment.Exit(1);
        }

        /// <summary>
        /// Reads appSettings and gathers either a short set (fixed log file plus System,
        /// Application and CustomEventLog event logs) or, with system info, every configured
        /// Execute, ScriptExecute, PowerShellExecute, Registry, FileVersion, IncludeFile,
        /// AlwaysIncludeFile, EventLog and TypePerfCfgLine entry. It then calls FinalizeDestination
        /// to package the results. Individual steps are wrapped in TrapError, so one failing step
        /// is recorded and the rest still run. It returns 1 when the case number is invalid, when
        /// an exception escapes the steps, or when the configuration still reports an error at the
        /// end.
        /// </summary>
        private static int GenerateSupportInformation()
        {
            int rc = 0;

            // iSteps is the total shown as [n/total] on the console. iProcessedSteps counts
            // individual actions and only appears in the configuration-error message, to show how
            // far the run got.
            int iTotalSteps = 0;
            int iSteps = iTotalSteps;
            int iProcessedSteps = 0;

            try
            {
                Console.WriteLine();
                Console.WriteLine(DateTime.Now + " Initializing...");
                // Rereads appSettings from the config file on disk instead of any cached copy, so
                // the values loaded here match the file as it is now.
                ConfigurationManager.RefreshSection("appSettings");
                var appSettings = ConfigurationManager.AppSettings;
                _diagnosticConfiguration.UpdateConfigFromAppSettings(appSettings);

                var ExecutableInfo = new List<KeyValuePair<string, string>>();
                var ScriptExecutableInfo = new List<KeyValuePair<string, string>>();
                var PowerShellExecutableInfo = new List<KeyValuePair<string, string>>();
                var RegistryInfo = new List<KeyValuePair<string, string>>();
                var FileVersionsInfo = new List<KeyValuePair<string, string>>();
                var EventLogInfo = new List<KeyValuePair<string, string>>();
                var IncludeFileInfo = new List<KeyValuePair<string, string>>();
                var AlwaysIncludeFileInfo = new List<KeyValuePair<string, string>>();
                var TypePerfCfgLineInfo = new List<KeyValuePair<string, string>>();

                string strExecute = "Execute";
                string strScriptExecute = "ScriptExecute";
                string strPowerShellExecute = "PowerShellExecute";
                string strRegistry = "Registry";
                string strFileVersion = "FileVersion";
                string strEventlog = "EventLog";
                string strIncludeFile = "IncludeFile";
                string strAlwaysIncludeFile = "AlwaysIncludeFile";
                string strTypePerfCfgLine = "TypePerfCfgLine";

                int step = 0;

                if (!_diagnosticConfiguration.IncludeSystemInfo)
                {
                    Console.WriteLine(DateTime.Now + " Collecting Nimble Logs and Windows Event logs...");
                    // The true flag matches the one used for AlwaysIncludeFile entries in the
                    // system-info path.
                    _diagnosticConfiguration.AddFileToPackage(@"%SystemDrive%\wit_install.log", true);
                    EventLogInfo.Add(new KeyValuePair<string, string>("EventLog1", "System"));
                    EventLogInfo.Add(new KeyValuePair<string, string>("EventLog2", "Application"));
                    EventLogInfo.Add(new KeyValuePair<string, string>("EventLog3", "CustomEventLog"));

                    for (int i = 0; i < EventLogInfo.Count; i++)
                    {
                        iProcessedSteps++;
                        TrapError(EventLogExportManager.Create, null, EventLogInfo[i].Value);
                    }

                    TrapError(FinalizeDestination, null);
                }
                else // Use system diagnostics information
                {
                    // A case number given on the command line is checked only on this path. An
                    // invalid one returns 1 at once, before the cleanup and error report at the
                    // end of this method.
                    if (!String.IsNullOrEmpty(_userConfiguration.CaseNo))
                    {
                        // User passed in the parameter
                        if (!validateCaseNo(_userConfiguration.CaseNo))
                        {
                            Console.WriteLine("Invalid Nimble Case Number. Case number is 5 to 8 digits");
                            return 1;
                        }

                    }
                    // Sorts every appSettings key into the first list whose prefix it starts with,
                    // tested in the order below, keeping the original key order within each list.
                    // A key matching none of the prefixes is ignored. For example "Execute1" and
                    // "Execute2" both go to ExecutableInfo, and "EventLog1" goes to EventLogInfo.
                    for (int i = 0; i < appSettings.Count; i++)
                    {
                        if (appSettings.GetKey(i).StartsWith(strExecute))
                        {
                            ExecutableInfo.Add(new KeyValuePair<string, string>(appSettings.GetKey(i), appSettings[i]));
                        }
                        else if (appSettings.GetKey(i).StartsWith(strScriptExecute))
                        {
                            ScriptExecutableInfo.Add(new KeyValuePair<string, string>(appSettings.GetKey(i), appSettings[i]));
                        }
                        else if (appSettings.GetKey(i).StartsWith(strPowerShellExecute))
                        {
                            PowerShellExecutableInfo.Add(new KeyValuePair<string, string>(appSettings.GetKey(i), appSettings[i]));
                        }
                        else if (appSettings.GetKey(i).StartsWith(strRegistry))
                        {
                            RegistryInfo.Add(new KeyValuePair<string, string>(appSettings.GetKey(i), appSettings[i]));
                        }
                        else if (appSettings.GetKey(i).StartsWith(strFileVersion))
                        {
                            FileVersionsInfo.Add(new KeyValuePair<string, string>(appSettings.GetKey(i), appSettings[i]));
                        }
                        else if (appSettings.GetKey(i).StartsWith(strEventlog))
                        {
                            EventLogInfo.Add(new KeyValuePair<string, string>(appSettings.GetKey(i), appSettings[i]));
                        }
                        else if (appSettings.GetKey(i).StartsWith(strIncludeFile))
                        {
                            IncludeFileInfo.Add(new KeyValuePair<string, string>(appSettings.GetKey(i), appSettings[i]));
                        }
                        else if (appSettings.GetKey(i).StartsWith(strAlwaysIncludeFile))
                        {
                            AlwaysIncludeFileInfo.Add(new KeyValuePair<string, string>(appSettings.GetKey(i), appSettings[i]));
                        }
                        else if (appSettings.GetKey(i).StartsWith(strTypePerfCfgLine))
                        {
                            TypePerfCfgLineInfo.Add(new KeyValuePair<string, string>(appSettings.GetKey(i), appSettings[i]));
                        }
                    }

                    // Seven numbered steps: performance, system information, VSS and disk, MPIO,
                    // registry, file versions and event logs. Without performance data the total
                    // drops to 6 and numbering starts at system information.
                    iSteps += 7;
                    if (_diagnosticConfiguration.IncludePerformanceInfo == true)
                    {
                        // The shown duration is interval times count. For example, a 5-second
                        // interval with 36 samples prints 180 seconds. This step runs first and
                        // takes that long before anything else is gathered.
                        Console.WriteLine(DateTime.Now + " Collecting performance data for {0} seconds. Step [{1}/{2}]...", (_diagnosticConfiguration.TypePerfSampleIntervalSec * _diagnosticConfiguration.TypePerfSampleCount),
                            ++step,
                            iSteps);
                        TrapErrorWithConfig(TypePerfExecutableManager.Create, null, TypePerfCfgLineInfo);
                        iProcessedSteps++;
                    }
                    else
                    {
                        iSteps--;
                    }

                    Console.WriteLine(DateTime.Now + " Getting System Information. Step [{0}/{1}]...", ++step, iSteps);
                    TrapError(GetEnvironmentVariablesManager.Create, null, null);
                    iProcessedSteps++;

                    // Execute entries are counted under the "System Information" step, so they add
                    // no step number of their own.
                    for (int i = 0; i < ExecutableInfo.Count; i++)
                    {
                        iProcessedSteps++;
                        TrapError(ExecutableManager.Create, null, ExecutableInfo[i].Value);
                    }

                    Console.WriteLine(DateTime.Now + " Getting VSS and Disk Information. Step [{0}/{1}]...", ++step, iSteps);
                    for (int i = 0; i < ScriptExecutableInfo.Count; i++)
                    {
                        iProcessedSteps++;
                        TrapError(ScriptExecutableManager.Create, null, ScriptExecutableInfo[i].Value);
                    }
                    for (int i = 0; i < PowerShellExecutableInfo.Count; i++)
                    {
                        iProcessedSteps++;
                        TrapError(PowerShellExecutableManager.Create, null, PowerShellExecutableInfo[i].Value);
                    }
                    iProcessedSteps++;
                    Console.WriteLine(DateTime.Now + " Getting MPIO Disk Information. Step [{0}/{1}]...", ++step, iSteps);
                    // Runs once with no parameter, so its timing entry carries just the method
                    // name.
                    TrapError(MPCLAIMExecutableManager.Create, null, null);


                    Console.WriteLine(DateTime.Now + " Getting relevant Registry keys. Step [{0}/{1}]...", ++step, iSteps);
                    for (int i = 0; i < RegistryInfo.Count; i++)
                    {
                        iProcessedSteps++;
                        TrapError(RegistryExportManager.Create, null, RegistryInfo[i].Value);
                    }

                    Console.WriteLine(DateTime.Now + " Getting relevant file versions. Step [{0}/{1}]...", ++step, iSteps);
                    for (int i = 0; i < FileVersionsInfo.Count; i++)
                    {
                        iProcessedSteps++;
                        TrapError(GetFileVersionManager.Create, null, FileVersionsInfo[i].Value);
                    }

                    // IncludeFile entries pass false and AlwaysIncludeFile entries pass true as
                    // the second AddFileToPackage argument. These calls are not wrapped in
                    // TrapError, so an exception here skips straight to the catch blocks and no
                    // package is made.
                    for (int i = 0; i < IncludeFileInfo.Count; i++)
                    {
                        iProcessedSteps++;
                        _diagnosticConfiguration.AddFileToPackage(IncludeFileInfo[i].Value, false);
                    }

                    for (int i = 0; i < AlwaysIncludeFileInfo.Count; i++)
                    {
                        iProcessedSteps++;
                        _diagnosticConfiguration.AddFileToPackage(AlwaysIncludeFileInfo[i].Value, true);
                    }

                    Console.WriteLine(DateTime.Now + " Getting Event Log Information. Step [{0}/{1}]...", ++step, iSteps);
                    for (int i = 0; i < EventLogInfo.Count; i++)
                    {
                        iProcessedSteps++;
                        TrapError(EventLogExportManager.Create, null, EventLogInfo[i].Value);
                    }

                    // Called directly, after the event logs and before packaging, so anything it
                    // adds is in place before the zip is built.
                    _diagnosticConfiguration.CheckAndAddKernelMemoryDump();

                    iProcessedSteps++;

                    // List All detailed information - Partial or complete
                    iProcessedSteps++;

                    // Forces the PeltaNo diagnosis into full list-all mode and points its output
                    // into the source directory, so its text file is zipped with the rest.
                    _userConfiguration.IsNDSM = _userConfiguration.IsNDSMListAllInfo = true;
                    _userConfiguration.NDSMInfoCollectionPath = Path.Combine(_diagnosticConfiguration.SourceDirectoryName, "PeltaNo.txt");
                    // Not wrapped in TrapError, so an exception from the PeltaNo diagnosis reaches
                    // the catch blocks below and FinalizeDestination is never called.
                    PeltaNoDiagnose.ProcessIfOption(_userConfiguration);

                    iProcessedSteps++;
                    // Packaging is the last step. Because it runs through TrapError, a failure
                    // while zipping or uploading is recorded rather than thrown, and shows up
                    // through IsError below.
                    TrapError(FinalizeDestination, null);
                }
            }
            catch (ConfigurationErrorsException cEx)
            {
                _diagnosticConfiguration.AppendError(cEx);
                // Line is the line in the config file where parsing failed, and Step is the
                // iProcessedSteps count reached so far.
                Console.WriteLine("Nimble Support ConfigurationErrorsException: {0}, Line:{1}, Step:{2}", cEx.Message, cEx.Line, iProcessedSteps);
                rc = 1;
            }
            catch (Exception ex)
            {
                _diagnosticConfiguration.AppendError(ex);
                rc = 1;
            }

            // Runs after success or any caught exception. Only the early invalid-case-number
            // return skips it.
            _diagnosticConfiguration.CleanupSourceDirectory();

            // Errors recorded by steps or by TrapError decide the final code even when no
            // exception escaped. FinalizeDestination ends by calling ClearError, so what remains
            // here depends on what was appended after that call.
            if (_diagnosticConfiguration.IsError)
            {
                Console.WriteLine(_diagnosticConfiguration.ErrorText);
                rc = 1;
            }

            return rc;
        }

        /// <summary>
        /// With a null event list, runs the step on this thread and records its duration under
        /// "Type.Method" or "Type.Method(parameter)", for example
        /// "EventLogExportManager.Create(System)". With a list, it queues the step on the thread
        /// pool and adds an event for the caller to wait on. Any exception is recorded on the
        /// configuration and not rethrown, so the caller moves on to the next step.
        /// </summary>
        private static void TrapError(GatherInformation gatherInformation, List<ManualResetEvent> events, string Parameter)
        {
            try
            {
                if (events == null)
                {
                    DateTime executeStart = System.DateTime.Now;
                    // The name is taken from the delegate's target method, so timing entries
                    // follow the real method and type names.
                    string MethodName = gatherInformation.Method.DeclaringType.Name + "." + gatherInformation.Method.Name;
                    gatherInformation(_diagnosticConfiguration, Parameter);
                    if (Parameter != null)
                    {
                        _diagnosticConfiguration.AppendTimingInfo(MethodName + "(" + Parameter + ")", executeStart);
                    }
                    else
                    {
                        _diagnosticConfiguration.AppendTimingInfo(MethodName, executeStart);
                    }
                }
                else
                {
                    ManualResetEvent evt = new ManualResetEvent(false);
                    // RunInBackground later calls this method again with a null list, so the step
                    // itself runs through the synchronous branch on a pool thread.
                    ThreadPool.QueueUserWorkItem(RunInBackground, new BackgroundInformation(gatherInformation, evt));
                    events.Add(evt);
                }
            }
            catch (Exception ex)
            {
                if (Parameter != null)
                {
                    // The failing parameter is recorded before the exception, so the error text
                    // shows which configured command or log failed.
                    _diagnosticConfiguration.AppendError("Error Executing:" + Parameter);
                }
                _diagnosticConfiguration.AppendError(ex);
            }
        }

        /// <summary>
        /// Shorthand for the synchronous form, used where no background event list is involved.
        /// </summary>
        private static void TrapError(GatherInformation gatherInformation, string parameter)
        {
            TrapError(gatherInformation, null, parameter);
        }

        /// <summary>
        /// Same pattern as TrapError for steps that take the whole list of configuration lines. The
        /// timing entry carries only the method name, because the lines are not included in it.
        /// </summary>
        private static void TrapErrorWithConfig(GatherInformationWithConfig gatherInformation, List<ManualResetEvent> events, List<KeyValuePair<string, string>> CfgLines)
        {
            try
            {
                if (events == null)
                {
                    DateTime executeStart = System.DateTime.Now;
                    string MethodName = gatherInformation.Method.DeclaringType.Name + "." + gatherInformation.Method.Name;
                    gatherInformation(_diagnosticConfiguration, CfgLines);
                    _diagnosticConfiguration.AppendTimingInfo(MethodName, executeStart);
                }
                else
                {
                    throw new Exception("TrapErrorWithConfig with ManualResetEvent Not Implemented. ");
                }
            }
            catch (Exception ex)
            {
                _diagnosticConfiguration.AppendError(ex);
            }
        }

        /// <summary>
        /// Builds the zip from the explicitly added files, the whole source directory and, if
        /// present, the log directory. It saves the zip and then uploads it, copies it or tells the
        /// user to send it. It gets its DiagnosticConfiguration through the TrapError parameter,
        /// and every call shown passes the shared static configuration, so the static and parameter
        /// names refer to one object.
        /// </summary>
        private static void FinalizeDestination(DiagnosticConfiguration diagnosticConfiguration, string Parameter)
        {
            // Timed from _start, not from when this method begins, so the recorded value is the
            // time since the program started.
            diagnosticConfiguration.AppendTimingInfo(@"Program.FinalizeDestination", _start);

            // Takes only the last folder name of the source directory path, for use in the default
            // zip name.
            string sourceDirectoryName = Path.GetFileName(diagnosticConfiguration.SourceDirectoryName);

            string zipFileName;
            if (!string.IsNullOrEmpty(_userConfiguration.ZipFileName) && !string.IsNullOrEmpty(_userConfiguration.DestinationDirInput))
            {
                zipFileName = _userConfiguration.ZipFileName + ".zip";
                // The zip goes in the parent of the given destination directory. For example
                // "D:\logs\host1" with name "pkg" gives "D:\logs\pkg.zip". With a trailing
                // separator, as in "D:\logs\host1\", Directory.GetParent returns "D:\logs\host1"
                // itself.
                diagnosticConfiguration.DestinationZipFilePath =
                    System.IO.Path.Combine(System.IO.Directory.GetParent(_userConfiguration.DestinationDirInput).FullName,
                                           zipFileName
                                           );
            }
            else
            {
                // Default name is case number, "-NWT-", then the source folder name, for example
                // "12345-NWT-FenneTix_x.zip", placed beside the source folder.
                zipFileName = diagnosticConfiguration.NimbleCaseNumber + "-NWT-" + sourceDirectoryName + ".zip";
                diagnosticConfiguration.DestinationZipFilePath = Path.Combine(Directory.GetParent(diagnosticConfiguration.SourceDirectoryName).FullName, zipFileName);
            }

            var logPath = diagnosticConfiguration.GetLogDirPath();

            // A missing or nonexistent log directory is reported and skipped, so packaging goes
            // ahead without the log files instead of failing.
            if (!String.IsNullOrEmpty(logPath))
            {
                if (!Directory.Exists(logPath))
                {
                    Console.WriteLine(DateTime.Now + " Nimble Log Directory:{0} does not exist. Ignoring...", logPath);
                    logPath = null;
                }
            }
            else
            {
                Console.WriteLine(DateTime.Now + " Nimble Log Directory not found...");
                logPath = null;
            }

            Console.WriteLine(DateTime.Now + " Creating package:" + zipFileName + "...");
            // Called before the zip is built, so whatever the configuration closes is finished
            // before the source directory is read into the package.
            _diagnosticConfiguration.Close();

            using (var zip = new Ionic.Zip.ZipFile())
            {
                foreach (string filePath in diagnosticConfiguration.GetAddedFilesToPackage())
                {
                    zip.AddFile(filePath);
                }

                // Adds the whole source directory, which holds every gathered output, including
                // the PeltaNo text file and timing data.
                zip.AddDirectory(diagnosticConfiguration.SourceDirectoryName);

                if (!String.IsNullOrEmpty(logPath))
                {
                    // Every file under the log directory that passes the configuration's filter is
                    // added one by one, next to the gathered outputs.
                    var filesWithLogs = diagnosticConfiguration.GetFilteredFilesFromDirectory(logPath, "*.*", true, false);
                    foreach (var filePath in filesWithLogs)
                    {
                        zip.AddFile(filePath);
                    }
                }

                zip.Save(diagnosticConfiguration.DestinationZipFilePath);
            }

            // Upload is nullable. Only an explicit true sends the file. Null or false leave the
            // zip in place and print its path.
            if (diagnosticConfiguration.UploadFileToNimbleFTP != null && diagnosticConfiguration.UploadFileToNimbleFTP.Value)
            {
                if (string.IsNullOrEmpty(diagnosticConfiguration.UploadToCustomDir))
                {
                    // With no custom directory set, the zip goes to the configured FTP site and
                    // folder using the configured user and password. Otherwise it is copied to the
                    // custom directory along with the case number.
                    FTPHelper.FTPUpload(diagnosticConfiguration, diagnosticConfiguration.NimbleFTPSite, diagnosticConfiguration.NimbleFTPFolder, diagnosticConfiguration.DestinationZipFilePath, diagnosticConfiguration.NimbleFTPUser, diagnosticConfiguration.NimbleFTPPassword, false);
                }
                else
                {
                    FTPHelper.CopyFile(diagnosticConfiguration, diagnosticConfiguration.DestinationZipFilePath, diagnosticConfiguration.UploadToCustomDir, diagnosticConfiguration.NimbleCaseNumber);
                }
            }
            else
            {
                Console.WriteLine(DateTime.Now + @" Please send the file:'{0}' manually to Nimble Support.", diagnosticConfiguration.DestinationZipFilePath);
            }

            // Cleans the source directory once the zip exists. GenerateSupportInformation calls
            // the same cleanup again after this step returns.
            _diagnosticConfiguration.CleanupSourceDirectory();
            diagnosticConfiguration.ClearError();
        }

        /// <summary>
        /// Pool-thread entry point for TrapError's background mode. The BackgroundInformation
        /// object is disposed once the step finishes, whether it succeeds or fails.
        /// </summary>
        private static void RunInBackground(Object data)
        {
            using (BackgroundInformation info = (BackgroundInformation)data)
            {
                TrapError(info.GatherInformation, null, null);
            }
        }

        /// <summary>
        /// Asks for each choice not given on the command line, in this order: case number,
        /// destination path, system info, performance counters and upload. It copies the answers
        /// into both configuration objects. Every prompt loop first checks for a hidden console and
        /// throws NimbleHiddenConsoleException, which none of these loops catch, so the process
        /// ends through UnhandledExceptionTrapper. flag ensures the Ctrl+C hint is printed at most
        /// once.
        /// </summary>
        private static void PromptInput()
        {
            bool flag = false;
            // The case number is prompted for only when neither a destination directory nor a case
            // number was given. A custom destination directory means no case number is asked for.
            if (string.IsNullOrEmpty(_userConfiguration.DestinationDirInput) && string.IsNullOrEmpty(_userConfiguration.CaseNo))
            {
                bool blnValidCaseNumber = false;
                // Irrespective of whether this run has arguments or not, for options where there were no arguments passed by user,
                // we prompt the user for input. So always prompt the user for case number
                string strCaseNumber = String.Empty;
                while (!blnValidCaseNumber)
                {
                    try
                    {
                        if (!flag)
                        {
                            Console.WriteLine("Press <Ctrl+C> to stop the Nimble Diagnostics Tool");
                            Console.WriteLine();
                            flag = true;
                        }

                        if (WindowsBridge.IsHiddenConsoleWindow() == true)
                        {
                            throw new NimbleHiddenConsoleException();
                        }

                        Console.Write("Enter Nimble Case Number (5 to 8 digits):");
                        // If input has ended, ReadLine returns null and the foreach below throws.
                        // That is not an ArgumentException, so it leaves this loop.
                        strCaseNumber = Console.ReadLine();
                        bool flagCaseNumber = true;
                        foreach (char c in strCaseNumber)
                        {
                            // char.IsDigit also accepts Unicode decimal digits from other scripts.
                            // An empty line passes this check and is then rejected by the length
                            // test.
                            if (!char.IsDigit(c))
                            {
                                flagCaseNumber = false;
                                break;
                            }
                        }
                        if (flagCaseNumber == false)
                        {
                            Console.WriteLine("Invalid Nimble Case Number. Case number is 5 to 8 digits");
                            continue;
                        }
                        else
                        {
                            // Accepts 5 to 8 digits. For example "12345" and "12345678" pass,
                            // while "1234" and "123456789" are asked for again.
                            if (strCaseNumber.Length < 5 || strCaseNumber.Length > 8)
                            {
                                Console.WriteLine("Invalid Nimble Case Number. Case number length should be between 5 and 8 digits");
                                continue;
                            }
                            else
                            {
                                blnValidCaseNumber = true;
                            }
                        }

                    }
                    catch (ArgumentException ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
                _diagnosticConfiguration.NimbleCaseNumber = strCaseNumber;
                _userConfiguration.CaseNo = strCaseNumber;
            }
            else if (!String.IsNullOrEmpty(_userConfiguration.CaseNo) && string.IsNullOrEmpty(_userConfiguration.DestinationDirInput))
            {
                // Copied without checking here. GenerateSupportInformation checks it later, and
                // only when system info is included.
                _diagnosticConfiguration.NimbleCaseNumber = _userConfiguration.CaseNo;
            }

            if (_userConfiguration.DestinationDirInput != null && !_userConfiguration.DestinationDirInput.Equals(""))
            {
                bool blnValidDestPath = false;
                string strDestPath = _userConfiguration.DestinationDirInput;
                while (!blnValidDestPath)
                {
                    try
                    {
                        if (WindowsBridge.IsHiddenConsoleWindow() == true)
                        {
                            throw new NimbleHiddenConsoleException();
                        }

                        // Asks again until IsValidPath accepts the text. The starting value comes
                        // from the command line, so a valid argument needs no prompt.
                        bool isPathValid = IsValidPath(strDestPath);
                        if (!isPathValid)
                        {
                            Console.WriteLine("Invalid Path");
                            Console.Write("Enter directory path for Host Logs collection :");
                            strDestPath = Console.ReadLine();
                            Console.Write("Value enter by user for Host Log dir {0}:", strDestPath);
                            continue;
                        }
                        else
                        {
                            blnValidDestPath = true;
                        }
                    }
                    catch (ArgumentException ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                    // Runs on every pass of the loop, so with a destination directory the
                    // configuration's case number always ends up null.
                    _diagnosticConfiguration.NimbleCaseNumber = null;
                }
                // The destination becomes the source directory, so gathering writes into it and
                // FinalizeDestination zips it.
                _diagnosticConfiguration.SourceDirectoryName = strDestPath;
                _userConfiguration.DestinationDirInput = strDestPath;
            }

            if (_userConfiguration.SystemInfo == null)
            {
                if (!flag)
                {
                    Console.WriteLine("Press <Ctrl+C> to stop the Nimble Diagnostics Tool");
                    Console.WriteLine();
                    flag = true;
                }
                // input is null so prompt user for input.
                bool systemInformation = false;
                while (!systemInformation)
                {
                    try
                    {
                        if (WindowsBridge.IsHiddenConsoleWindow() == true)
                        {
                            throw new NimbleHiddenConsoleException();
                        }

                        Console.Write("Do you want to include System information? [Press <Enter> key for Yes] (Y/N):");
                        ConsoleKeyInfo cki = Console.ReadKey();
                        // Enter or Y/y means yes and N/n means no. Any other key leaves the flag
                        // false and the question is asked again.
                        if (cki.KeyChar == 'Y' || cki.KeyChar == 'y' || cki.Key == ConsoleKey.Enter)
                        {
                            _diagnosticConfiguration.IncludeSystemInfo = true;
                            systemInformation = true;
                        }
                        if (cki.KeyChar == 'N' || cki.KeyChar == 'n')
                        {
                            _diagnosticConfiguration.IncludeSystemInfo = false;
                            systemInformation = true;
                        }
                    }
                    catch (ArgumentException ex)
                    {
                        Console.WriteLine(ex.Message);
                        continue;
                    }
                }
                _userConfiguration.SystemInfo = _diagnosticConfiguration.IncludeSystemInfo;
                Console.WriteLine();
            }
            else
            {
                _diagnosticConfiguration.IncludeSystemInfo = _userConfiguration.SystemInfo ?? true;
            }

            // Performance counters are offered only when system info is included. Otherwise the
            // else branch sets them to false, unless they were given as true on the command line.
            if (_userConfiguration.PerformanceInfo == null && (_diagnosticConfiguration.IncludeSystemInfo == true))
            {
                if (!flag)
                {
                    Console.WriteLine("Press <Ctrl+C> to stop the Nimble Diagnostics Tool");
                    Console.WriteLine();
                    flag = true;
                }

                bool perfomanceInformation = false;
                // input is null so prompt user for input.
                while (!perfomanceInformation)
                {
                    try
                    {
                        if (WindowsBridge.IsHiddenConsoleWindow() == true)
                        {
                            throw new NimbleHiddenConsoleException();
                        }

                        Console.Write("Do you want to include Performance counter information? [Press <Enter> key for No] (Y/N):");
                        ConsoleKeyInfo cki = Console.ReadKey();
                        if (cki.KeyChar == 'Y' || cki.KeyChar == 'y')
                        {
                            _diagnosticConfiguration.IncludePerformanceInfo = true;
                            perfomanceInformation = true;
                        }
                        // Here Enter means no, unlike the system-info and upload prompts, where
                        // Enter means yes.
                        if (cki.KeyChar == 'N' || cki.KeyChar == 'n' || cki.Key == ConsoleKey.Enter)
                        {
                            _diagnosticConfiguration.IncludePerformanceInfo = false;
                            perfomanceInformation = true;
                        }
                    }
                    catch (ArgumentException ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
                _userConfiguration.PerformanceInfo = _diagnosticConfiguration.IncludePerformanceInfo;
                Console.WriteLine();
            }
            else
            {
                _diagnosticConfiguration.IncludePerformanceInfo = _userConfiguration.PerformanceInfo ?? false;
            }

            if (_userConfiguration.Upload == null)
            {
                if (!flag)
                {
                    Console.WriteLine("Press <Ctrl+C> to stop the Nimble Diagnostics Tool");
                    Console.WriteLine();
                    flag = true;
                }
                // input is null so prompt user for input.
                bool upload = false;
                while (!upload)
                {
                    try
                    {
                        if (Alvivia.Common.iSCSI.WindowsBridge.IsHiddenConsoleWindow() == true)
                        {
                            throw new NimbleHiddenConsoleException();
                        }

                        Console.Write("Upload the ZIP package to Nimble website? [Press <Enter> key for Yes] (Y/N):");
                        ConsoleKeyInfo cki = Console.ReadKey();
                        // Enter defaults to yes. The answer is stored only on the diagnostic
                        // configuration, which is what FinalizeDestination reads.
                        if (cki.KeyChar == 'Y' || cki.KeyChar == 'y' || cki.Key == ConsoleKey.Enter)
                        {
                            _diagnosticConfiguration.UploadFileToNimbleFTP = true;
                            upload = true;
                        }
                        if (cki.KeyChar == 'N' || cki.KeyChar == 'n')
                        {
                            _diagnosticConfiguration.UploadFileToNimbleFTP = false;
                            upload = true;
                        }
                    }
                    catch (ArgumentException ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
                Console.WriteLine();
            }
            else
            {
                _diagnosticConfiguration.UploadFileToNimbleFTP = _userConfiguration.Upload ?? true;
            }

            if (!string.IsNullOrEmpty(_userConfiguration.UploadToCustomDir))
            {
                _diagnosticConfiguration.UploadToCustomDir = _userConfiguration.UploadToCustomDir;
            }

            // CollectDays is copied only when given, so otherwise the configuration keeps its own
            // value.
            if (_userConfiguration.CollectDays != null)
            {
                _diagnosticConfiguration.CollectDays = _userConfiguration.CollectDays.Value;
            }
        }

        /// <summary>
        /// Checks that the case number holds only digits and is 5 to 8 digits long.
        /// </summary>
        /// <param name="caseNo">case number to check</param>
        /// <returns></returns>
        private static bool validateCaseNo(string caseNo)
        {
            // Both conditions must hold. For example "12345" is valid, "12a45" fails the digit
            // test, and "1234" fails the length test.
            bool isValid = true;
            foreach (char c in caseNo)
            {
                if (!char.IsDigit(c))
                {
                    isValid = false;
                    break;
                }
            }
            if (isValid)
            {
                if (caseNo.Length < 5 || caseNo.Length > 8)
                {
                    isValid = false;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Enable verbose logging and handle errors accordingly.
        /// </summary>
        /// <param name="paths">list of application paths</param>
        private static void HandleVerboseLogging(string[] paths)
        {
            // Each path is handled in the order given, with no check for duplicates.
            foreach (var path in paths)
            {
                Alvivia.Common.Logging.Configuration.SetLogVerbose(path);
            }
        }

        /// <summary>
        /// reset to default logging config for write access, if verbose enabled or not.
        /// </summary>
        /// <param name="paths"></param>
        private static void HandleDefaultLogging(string[] paths)
        {
            foreach (var path in paths)
            {
                // Each path is handled in the order given.
                Alvivia.Common.Logging.Configuration.SetLogDefault(path);
            }
        }

        /// <summary>
        /// Validate the Windows path to see if the given path is valid
        /// or not.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="exactPath">test the path as exact path or for partial path if this vaue is false</param>
        /// <returns></returns>
        private static bool IsValidPath(string path, bool exactPath = true)
        {
            bool isValid = true;

            try
            {
                // Used only to see whether it throws. Invalid characters, a null path or a badly
                // formed path all land in the catch and return false.
                Path.GetFullPath(path);

                if (exactPath)
                {
                    string root = Path.GetPathRoot(path);
                    // Requires a drive or UNC root. "C:\logs" has root "C:\", which trims to "C:"
                    // and is valid. "\logs" trims to an empty root and a relative "logs" has none,
                    // so both are invalid. "\\server\share\x" keeps "server\share" and is valid.
                    isValid = !string.IsNullOrEmpty(root.Trim(new[] { '\\', '/' }));
                }
                else
                {
                    // The looser check accepts any rooted path, including "\logs" with no drive.
                    isValid = Path.IsPathRooted(path);
                }
            }
            catch (Exception)
            {
                isValid = false;
            }

            return isValid;
        }
    }
}
