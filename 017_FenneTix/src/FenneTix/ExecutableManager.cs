/*
 * Runs an external command line as a child process and copies its standard output and error into
 * files, logging progress and failures to a DiagnosticConfiguration. Execute records the settings,
 * runs ExecuteInternal on a ProcessExecutorThread and waits up to the exit timeout, killing the
 * process if that wait reports a timeout. ExecuteInternal parses the command, chooses output
 * paths, starts the process and one Read thread per redirected stream, waits for exit, joins the
 * readers and always calls postExecute. The three virtual steps can be overridden, and _process
 * and the parsed fields are shared across these threads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace FenneTix
{
    public class ExecutableManager
    {
        protected string _passedCommandLineParamater;        
        protected string _exeutableName;
        protected string _commandTextStdout;
        protected string _commandTextStderr;
        /// <summary>
        /// Both redirect flags default to true. ExecuteInternal creates a Read thread only for a
        /// stream whose flag is true.
        /// </summary>
        protected bool _RedirectStandardOutput = true;
        protected bool _RedirectStandardError = true;
        /// <summary>
        /// Stays true unless setupCommandLine sees a path separator in the executable name and the
        /// file does not exist. In that case ExecuteInternal logs the miss and returns without
        /// starting anything.
        /// </summary>
        protected bool _exeutableFileNameFound = true;
        protected DiagnosticConfiguration _diagnosticConfiguration;
        /// <summary>
        /// Set by ExecuteInternal and read by the Read threads and by the timeout kill in Execute,
        /// so it is shared across threads. It stays null until the process object is created.
        /// </summary>
        protected Process _process;
        protected string _stdoutFilename;
        protected string _stderrFilename;        
        protected string _commandLineParams;
        /// <summary>
        /// Chooses the loop Read uses. Above zero, Read sleeps this many milliseconds and then
        /// reads to end of stream. At zero or less, it polls until the stream ends and the process
        /// has exited.
        /// </summary>
        protected int _waitMsForOutput;
        protected bool _appendToOutputFile;
        /// <summary>
        /// Used twice: as the executor thread wait in Execute and as the process exit wait in
        /// ExecuteInternal. At zero or less, ExecuteInternal waits without a limit.
        /// </summary>
        protected int _waitMsForProcessExit;        
        private ProcessExecutorThread _processExecutorThread;

        /// <summary>
        /// Runs on the executor's worker thread. Win32 error code 2 is what Process.Start reports
        /// when the file cannot be found, so that case is logged as information rather than as an
        /// error.
        /// </summary>
        private void DoWorkCallBack(Object sender, DoWorkEventArgs e)
        {
            try
            {
                ExecuteInternal();                            
            }
            catch (System.Exception exp)
            {
                // For the log text, uses the raw command line and falls back to the parsed
                // executable name.
                string Full_Command = _passedCommandLineParamater != null ? _passedCommandLineParamater : _exeutableName; 
                if (exp.GetType() == typeof(Win32Exception) && (((Win32Exception)exp).NativeErrorCode == 2))
                {                     
                    _diagnosticConfiguration.AppendInfo("Executing:'" + Full_Command+ "' - " + exp.Message);                    
                }
                else
                {
                    _diagnosticConfiguration.AppendError("DoWorkCallBack:" + Full_Command);
                    _diagnosticConfiguration.AppendError("DoWorkCallBack:" + exp);                    
                }
            }
        }
        private void RunworkerCompletedCallBack(Object sender, RunWorkerCompletedEventArgs e)        
        {
            try
            {
                // Reports only cancellation or an error surfaced by the worker. A normal
                // completion logs nothing.
                if (e.Cancelled)
                {
                    _diagnosticConfiguration.AppendInfo(_passedCommandLineParamater + "' is cancelled");
                }
                else if (e.Error != null)
                {
                    _diagnosticConfiguration.AppendError(_passedCommandLineParamater +" errored:" + e.Error);
                }            
            }
            catch (System.Exception exp)
            {
                _diagnosticConfiguration.AppendError(exp);                
            }
        }
        /// <summary>
        /// Thread entry point for one redirected stream. The boolean arrives boxed as an object
        /// because ParameterizedThreadStart passes a single object argument. True selects stdout
        /// and its file, and false selects stderr and its file.
        /// </summary>
        protected void Read(object isStdOutOpaque)
        {  
            try
            {
                bool isStdOut = (bool)isStdOutOpaque;
                string filename;
                StreamReader reader;

                long fileLen = 0;

                if (isStdOut) 
                {
                    filename = _stdoutFilename;
                    reader = _process.StandardOutput;
                }
                else
                {
                    filename = _stderrFilename;                    
                    reader = _process.StandardError;
                }

                // Append mode keeps earlier content, as in the repeated per-disk runs. Otherwise
                // the file is recreated.
                using (StreamWriter writer = (_appendToOutputFile == true) ? File.AppendText(filename) : File.CreateText(filename))
                {
                    if (isStdOut)
                    {
                        // Only the stdout file gets this header line with the executable name and
                        // its parameters, for example "mpclaim.exe -s -d".
                        writer.WriteLine(_exeutableName + " " + (_commandLineParams != null ? _commandLineParams : ""));
                        writer.Flush();
                    }
 
                    if (_waitMsForOutput > 0)
                    {
                        // After this fixed delay, ReadLine blocks until it gets a line or reaches
                        // end of stream. The loop stops at end of stream or on a pending
                        // cancellation.
                        Thread.Sleep(_waitMsForOutput);
                        string nextLine;
                        while ((nextLine = reader.ReadLine()) != null)
                        {
                            writer.WriteLine(nextLine);
                            writer.Flush();

                            if (_processExecutorThread.CancellationPending())
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        string nextLine;
                        // Keeps looping while the last read returned a line or the process is
                        // still running, and stops once cancellation is pending. Flushing after
                        // every line keeps the file current if the process is later killed.
                        do
                        {
                            if ((nextLine = reader.ReadLine()) != null)
                            {
                                writer.WriteLine(nextLine);
                                writer.Flush();

                                if (_processExecutorThread.CancellationPending())
                                {
                                    break;
                                }
                            }
                        }
                        while (((nextLine != null) || (_process.HasExited == false)) && (_processExecutorThread.CancellationPending() == false));
                    }
                    writer.Flush();
                    // The length is taken while the writer is still open and after the final
                    // flush, so it counts everything written.
                    fileLen = writer.BaseStream.Length;
                }
                // An empty stderr file is removed, so only a stderr stream that produced output
                // leaves a file. Stdout always has at least its header line, so it is kept.
                if (isStdOut == false && fileLen == 0)
                {
                    File.Delete(filename);
                }
            }
            catch (System.Exception exp)
            {                
                _diagnosticConfiguration.AppendError(exp);                
            }
        }
        /// <summary>
        /// Splits the trimmed, environment-expanded command into _exeutableName and
        /// _commandLineParams. Example: "C:\tools\das.exe -a -s" finds ".exe" at index 12, so the
        /// name is the first 16 characters, "C:\tools\das.exe", and the parameters are "-a -s".
        /// Without ".exe" (or with it at index 0), the first space splits the string: "ping -n 1"
        /// gives "ping" and "-n 1". With no space, the whole string becomes the name and the
        /// parameters keep their previous value.
        /// </summary>
        protected virtual void setupCommandLine(string Parameter)
        {
            Parameter = Parameter.Trim();
            Parameter = Environment.ExpandEnvironmentVariables(Parameter);
            int FindLastCharIdx = -1;
            string FindExeds = ".exe";
            int FindIdx = Parameter.IndexOf(FindExeds, StringComparison.CurrentCultureIgnoreCase);

            if (FindIdx > 0)
            {
                // das.exe -a -s
                _exeutableName = Parameter.Substring(0, FindExeds.Length + FindIdx);
                _exeutableName = _exeutableName.Trim();

                FindLastCharIdx = FindExeds.Length + FindIdx;

                // Existence is checked only for names with a separator after the first character.
                // A bare name is left to Process.Start, whose not-found failure DoWorkCallBack
                // logs as information.
                if ((_exeutableName.IndexOf("\\") > 0) ||
                    (_exeutableName.IndexOf("/") > 0))
                {
                    _exeutableFileNameFound = File.Exists(_exeutableName);
                }

                _commandLineParams = Parameter.Substring(FindLastCharIdx, Parameter.Length - FindLastCharIdx);
                _commandLineParams = _commandLineParams.Trim();                
                
            }
            else
            {
                FindLastCharIdx = Parameter.IndexOf(" ");
                if (FindLastCharIdx > 0)
                {
                    _exeutableName = Parameter.Substring(0, FindLastCharIdx + 1);
                    // The parameters start at the space itself, which the Trim below removes.
                    _commandLineParams = Parameter.Substring(FindLastCharIdx, Parameter.Length - FindLastCharIdx);

                    _commandLineParams = _commandLineParams.Trim();
                }
                else
                {
                    _exeutableName = Parameter;                    
                }
            }
            _exeutableName = _exeutableName.Trim();            
        }       
        protected virtual void setupOutFileNames()
        {
            // Index 0 is used as the stdout path and index 1 as the stderr path. The second
            // argument is true when output is not being appended.
            string[] rslt = _diagnosticConfiguration.assembleOutFilePaths(_exeutableName, (_appendToOutputFile == false), null);
            _stdoutFilename = rslt[0];
            _stderrFilename = rslt[1];
        }

        /// <summary>
        /// A hook that ExecuteInternal always runs from its finally block, whether the process ran,
        /// was skipped or threw. It is empty here.
        /// </summary>
        protected virtual void postExecute()
        {            
        }

        private void ExecuteInternal()
        {
            try
            {
                setupCommandLine(_passedCommandLineParamater);
                setupOutFileNames();

                _diagnosticConfiguration.AppendInfo("Executing:'" + (_passedCommandLineParamater != null ? _passedCommandLineParamater : _exeutableName) + "'");                
                // This early return still passes through the finally block, so postExecute runs.
                if (_exeutableFileNameFound == false)
                {
                    _diagnosticConfiguration.AppendInfo("Executable File:'" + _exeutableName + "' not found. Ignoring this");
                    return;                 
                }

                Thread stdoutThread = null, stderrThread = null;                
                ProcessStartInfo startInfo;
                if (String.IsNullOrEmpty(_commandLineParams))
                {
                    startInfo = new ProcessStartInfo(_exeutableName);
                }
                else
                {
                    startInfo = new ProcessStartInfo(_exeutableName, _commandLineParams);
                }
                // Redirecting the standard streams requires UseShellExecute to be false.
                startInfo.UseShellExecute = false;                
                startInfo.RedirectStandardOutput = _RedirectStandardOutput;
                startInfo.RedirectStandardError = _RedirectStandardError;                

                using (_process = new Process())
                {
                    _process.StartInfo = startInfo;

                    // The threads are created before Start but started only after it, because
                    // StandardOutput and StandardError are available only once the process has
                    // started.
                    if (_RedirectStandardOutput == true)
                        stdoutThread = new Thread(new ParameterizedThreadStart(Read));                    

                    if (_RedirectStandardError == true)
                        stderrThread = new Thread(new ParameterizedThreadStart(Read));                    
                    
                    _process.Start();

                    if (_RedirectStandardOutput == true) 
                        stdoutThread.Start(true);                    

                    if (_RedirectStandardError == true)
                        stderrThread.Start(false);                    

                    if (_waitMsForProcessExit > 0)
                    {
                        // WaitForExit returns false when the time runs out, and the process is
                        // then killed.
                        bool isTimedOut = _process.WaitForExit(_waitMsForProcessExit);
                        if (isTimedOut == false)
                        {
                            _diagnosticConfiguration.AppendError("Executable File:'" + _exeutableName + " with commandline:" + _commandLineParams + " timed out. killing the process");
                            _process.Kill();
                        }

                    }
                    else
                    {
                        _process.WaitForExit();
                    }

                    // Joining ensures both output files are complete and closed before the process
                    // object is disposed and postExecute runs.
                    if (_RedirectStandardOutput == true) 
                        stdoutThread.Join();

                    if (_RedirectStandardError == true)
                        stderrThread.Join();
                    
                }
            }
            finally
            {
                postExecute();
            }
        }
        
        protected void Execute(DiagnosticConfiguration diagnosticConfiguration, string Parameter, bool appendToOutputFile, int waitMsForOutput, int waitMsForProcessExit)
        {
            // Only the first call on an instance records the command line and the configuration. A
            // reused instance therefore keeps its first command, so each command needs a new
            // instance.
            if (_passedCommandLineParamater == null)
            {
                _passedCommandLineParamater = Parameter;
            }
            _appendToOutputFile = appendToOutputFile;
            _waitMsForOutput = waitMsForOutput;
            _waitMsForProcessExit = waitMsForProcessExit;

            if (_diagnosticConfiguration == null)
            {
                _diagnosticConfiguration = diagnosticConfiguration;
            }
            _processExecutorThread = new ProcessExecutorThread(this.DoWorkCallBack, this.RunworkerCompletedCallBack);
            _processExecutorThread.Run();
            
            // A true result is treated as the worker overrunning the timeout. The process is then
            // killed from this thread and given one second to terminate.
            bool isTimedOut = _processExecutorThread.Wait(_waitMsForProcessExit);
            if (isTimedOut == true)
            {
                _diagnosticConfiguration.AppendError("Executable File:'" + _exeutableName + " with commandline:" + _commandLineParams + " timed out. attempting to kill the process");
                try
                {
                    if (_process != null)
                    {
                        _process.Kill();
                        Thread.Sleep(1000);
                    }
                }
                catch (System.Exception exp)
                {
                    _diagnosticConfiguration.AppendError("Executable File:'" + _exeutableName + " with commandline:" + _commandLineParams + " process kill failed " + exp);
                }
            }
            _processExecutorThread.Close();
        }

        public static void Create(DiagnosticConfiguration diagnosticConfiguration, string Parameter)
        {            
            // Directory tokens in the command line are expanded by the configuration before the
            // command is parsed.
            Parameter = diagnosticConfiguration.ExpandDirPath(Parameter);            

            ExecutableManager execManager = new ExecutableManager();                
            
            // Runs in overwrite mode with no output delay, so Read polls until the process exits.
            // The wait limit is the configured minutes multiplied by the two unit constants to
            // give milliseconds.
            execManager.Execute(diagnosticConfiguration, Parameter, false, 0, diagnosticConfiguration.MaxExecutableWaitTimeMinutes * Consts.CustomMaxExecutableWaitTimeMinutes.SecondsInMinute * Consts.CustomMaxExecutableWaitTimeMinutes.MillisecondsInSecond);            
        }        
        public static void Create(DiagnosticConfiguration diagnosticConfiguration, List<KeyValuePair<String, string>> TypePerfCfgLines)
        {
            throw new System.Exception("Not Implemented. Derived Classes must implement this");          
        }
    }
}
