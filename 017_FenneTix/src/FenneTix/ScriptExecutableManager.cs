using System;
using System.Data.SqlClient;
using System.IO;

namespace FenneTix
{
    /// <summary>
    /// Runs an arbitrary executable; a [a,b] block in its arguments is written to a temporary
    /// script file as one line per item, and its path replaces the block.
    /// </summary>
    public class ScriptExecutableManager : ExecutableManager
    {
        private string _scriptFilePath;

        /// <summary>
        /// Set _commandLineParams to execute <Command><Parameter>.
        /// If input parameter contains "[]", redirect the variables to a tmp file.
        /// </summary>
        /// <param name="Parameter"></param>
        protected override void setupCommandLine(string Parameter)
        {
            // : Parameter: <exefile "parameter list">
            //parameter can be space delimited or surround with "" or [].

            //Find exe file name.
            Parameter = Parameter.Trim();
            // Expands variables a second time; Create has already applied ExpandDirPath.
            Parameter = System.Environment.ExpandEnvironmentVariables(Parameter);

            // Find first space, and comma previous to that
            int spacePos = -1;
            // The executable name ends at the first space whose preceding text names an existing
            // file, or at the first space when the first word holds no backslash (a program on
            // the path); otherwise, when there is a backslash, at the first space after the last
            // backslash, so spaces in the directory part stay in the path.
            int slashLastPos = Parameter.LastIndexOf("\\");
            int exeEndPos = findExistingExecutableEnd(Parameter);
            if (exeEndPos < 0 && Parameter.IndexOf(' ') > 0 && Parameter.IndexOf(' ') < Parameter.IndexOf('\\'))
            {
                exeEndPos = Parameter.IndexOf(' ');
            }
            if (exeEndPos > 0)
            {
                slashLastPos = Parameter.LastIndexOf('\\', exeEndPos - 1);
            }

            if (slashLastPos > 0)
            {
                spacePos = exeEndPos > 0 ? exeEndPos : Parameter.IndexOf(' ', slashLastPos);

                if (spacePos > 0)
                {
                    _exeutableName = Parameter.Substring(0, spacePos + 1);
                    _exeutableName = _exeutableName.Trim();

                    _exeutableFileNameFound = File.Exists(_exeutableName);

                    // The arguments keep everything after that space, including any later
                    // backslashes.
                    _commandLineParams = Parameter.Substring(spacePos, Parameter.Length - spacePos);
                    _commandLineParams = _commandLineParams.Trim();
                }
                else
                {
                    // With no space after the last backslash, the whole parameter is the
                    // executable and there are no arguments.
                    _exeutableName = Parameter;
                }
            }
            else
            {
                spacePos = Parameter.IndexOf(" ");
                if (spacePos > 0)
                {
                    _exeutableName = Parameter.Substring(0, spacePos + 1);
                    _commandLineParams = Parameter.Substring(spacePos, Parameter.Length - spacePos);
                    _commandLineParams = _commandLineParams.Trim();
                }
                else
                {
                    _exeutableName = Parameter;
                }
            }
            _exeutableName = _exeutableName.Trim();


            //Create temp script file for sqlcmd input.
            if (!String.IsNullOrEmpty(_commandLineParams))
            {
                int idxSquareStart = _commandLineParams.IndexOf("[");
                int idxSquareEnd = _commandLineParams.IndexOf("]");

                if (idxSquareStart >=0 && idxSquareEnd >=0) // a [] detected
                {
                    // Only the first "[" and first "]" are used; commas inside become line breaks
                    // in the script file.
                    string sqlcmd = _commandLineParams.Substring(idxSquareStart + 1, idxSquareEnd - idxSquareStart - 1);
                    string sqlcmdLine = sqlcmd.Replace(',', '\n');

                    //append out file paths.
                    _scriptFilePath = System.IO.Path.Combine(_diagnosticConfiguration.SourceDirectoryName, System.IO.Path.GetFileName(_exeutableName) + "-script.txt");

                    //Write sqlcmdline as contents to script file.
                    using (StreamWriter inputfile = File.CreateText(_scriptFilePath))
                    {
                        inputfile.WriteLine(sqlcmdLine);
                    }
                    // The bracketed text is replaced with the quoted script path, e.g. sqlcmd -i
                    // [select 1,go] becomes sqlcmd -i "<dir>\sqlcmd-script.txt".
                    _commandLineParams = _commandLineParams.Replace("[" + sqlcmd + "]", DiagnosticConfiguration.QuotePath(_scriptFilePath));
                }
            } // end of if paramters exist

        } // end of setupCommandLine()

        private static int findExistingExecutableEnd(string parameter)
        {
            int pos = parameter.IndexOf(' ');
            while (pos > 0)
            {
                if (File.Exists(parameter.Substring(0, pos)))
                {
                    return pos;
                }
                pos = parameter.IndexOf(' ', pos + 1);
            }
            return -1;
        }

        /// <summary>
        /// Remove the temporary script file.
        /// </summary>
        protected override void postExecute()
        {
            if (_scriptFilePath != null)
            {
                System.IO.File.Delete(_scriptFilePath);
            }
        }

        /// <summary>
        /// Run an external executable that simply expects the command line to specify stuff.
        ///
        /// No parameter checking - just trust the parameters are already verified
        /// </summary>
        /// <param name="diagnosticConfiguration">The current diagnostic configuration used for this run.</param>
        /// <param name="Parameter">exe name followed by its command line.</param>
        public static void Create(DiagnosticConfiguration diagnosticConfiguration, string Parameter)
        {
            // Because Parameter may contains input var like %COMPUTERNAME%, and we need to create script file using this var.
            Parameter = diagnosticConfiguration.ExpandDirPath(Parameter);

            // HARDCODED timeout for now
            ScriptExecutableManager eScript = new ScriptExecutableManager();
            const int METHOD_EXECUTION_TIMEOUT = 0;
            // The value is in milliseconds.
            int iActualExecutionTimeoutInMilliseconds = diagnosticConfiguration.MaxExecutableWaitTimeMinutes * Consts.CustomMaxExecutableWaitTimeMinutes.SecondsInMinute * Consts.CustomMaxExecutableWaitTimeMinutes.MillisecondsInSecond;
            eScript.Execute(diagnosticConfiguration, Parameter, false, METHOD_EXECUTION_TIMEOUT, iActualExecutionTimeoutInMilliseconds);
        }
    }
}
