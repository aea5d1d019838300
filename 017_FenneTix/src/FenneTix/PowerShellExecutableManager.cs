using System;
using System.Data.SqlClient;
using System.IO;


namespace FenneTix
{
    //Parameters in commands.txt must be exactly in the format: <out-file-name-without-extension> = <powershell.exe args>
    public class PowerShellExecutableManager : ExecutableManager
    {
        /// <summary>
        /// Fallback name used when the full path does not exist, leaving the lookup to the process
        /// search path.
        /// </summary>
        private const string PowerShellExe = "powershell.exe";

        private const string PowerShellExecPath = "%WINDIR%\\System32\\WindowsPowerShell\\v1.0\\powershell.exe";

        private string _outputFileBaseName = "powershell";

        protected override void setupCommandLine(string Parameter)
        {
            _exeutableName = System.Environment.ExpandEnvironmentVariables(PowerShellExecPath);
            _exeutableFileNameFound = File.Exists(_exeutableName);

            if (!_exeutableFileNameFound)
            {
                _exeutableName = PowerShellExe;
                _exeutableFileNameFound = true;
            }

            Parameter = Parameter.Trim();
            Parameter = System.Environment.ExpandEnvironmentVariables(Parameter);

            int beforeEqual = 0;
            int equal = Parameter.IndexOf("=");
            if (equal >= 0)
            {
                // Substring(0, equal) takes the text before the first "=" as the output base name;
                // without an "=", the default "powershell" is kept.
                _outputFileBaseName = Parameter.Substring(beforeEqual, equal).Trim();
            }

            // When equal is -1 this takes the whole trimmed parameter as the arguments.
            _commandLineParams = Parameter.Substring(equal + 1, Parameter.Length - equal - 1).Trim();
        }

        /// <summary>
        /// Set the out and error file names of the executable.
        /// </summary>
        protected override void setupOutFileNames()
        {
            // Arbitrarily appending the output of an EXE to an earlier captured .txt
            // file of a different exe output is not a good idea. It makes a big hodge podge
            // of unrelated and otherwise difficult to locate data.
            // In theory whoever authored the EXE wannabe management exec
            // should know the date and command that surfaced the otherwise-uncaptured data
            string[] aOutFilenames = _diagnosticConfiguration.assembleOutFilePaths(_outputFileBaseName, !_appendToOutputFile, null);
            // Whether earlier output is kept or overwritten depends on _appendToOutputFile, which
            // is passed negated.
            _stdoutFilename = aOutFilenames[0];
            _stderrFilename = aOutFilenames[1];
        }

        /// <summary>
        /// Run PowerShell command and collect the powershell.exe output in a file.
        /// 
        /// No parameter checking - just trust the parameters are already verified
        /// </summary>
        /// <param name="diagnosticConfiguration">The current diagnostic configuration used for this run.</param>
        /// <param name="Parameter">The PowerShell.exe commands.</param>
        public static void Create(DiagnosticConfiguration diagnosticConfiguration, string Parameter)
        {
            PowerShellExecutableManager ePowerShell = new PowerShellExecutableManager();

            const int METHOD_EXECUTION_TIMEOUT = 0; // Not used -- set to 0 to disable use
            // The value is in milliseconds, the same as the other managers.
            int iActualExecutionTimeoutInMilliseconds = diagnosticConfiguration.MaxExecutableWaitTimeMinutes * Consts.CustomMaxExecutableWaitTimeMinutes.SecondsInMinute * Consts.CustomMaxExecutableWaitTimeMinutes.MillisecondsInSecond;
            ePowerShell.Execute(diagnosticConfiguration, Parameter, false, METHOD_EXECUTION_TIMEOUT, iActualExecutionTimeoutInMilliseconds);
        }

    } //end of class PowerShellExecutableManager
}
