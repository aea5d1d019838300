using Microsoft.Win32;
using System;
using System.IO;

namespace FenneTix
{
    /// <summary>
    /// Runs REG QUERY against one key and writes its output under the registry subdirectory, naming
    /// the file from the last two path segments of the key.
    /// </summary>
    public class RegistryExportManager : ExecutableManager
    {
        private string _OutputRegFilePath;
        private string _baseFileName;

        /// <summary>
        /// Set _commandLineParams to execute "REG.exe <command> <Parameter>".
        /// </summary>
        /// <param name="Parameter"></param>
        protected override void setupCommandLine(string Parameter)
        {
            _exeutableName = "REG";
            //if regpath not exist, need check the key which not starts with [HKEY_LOCAL_MACHINE].
            string validateregpath = _findActualKeyPath(Parameter);
            // The file name is built from the resolved path, so a bracketed parameter yields the
            // name of the key where the value was found.
            _baseFileName = formatRegOutputFile(validateregpath);
            string outFileFullName = _baseFileName + ".txt";
            _OutputRegFilePath = System.IO.Path.Combine(_diagnosticConfiguration.SourceRegistryDirectoryName, outFileFullName);
            // add /s just in case
            _commandLineParams = "QUERY \"" + validateregpath + "\" /z /s /se , /reg:64";
        }

        /// <summary>
        /// Set the out and error file names of the executable.
        /// </summary>
        protected override void setupOutFileNames()
        {
            // Store the reg info as a .txt file
            // It is to avoid a strange occurrence that requires the user to
            // hit the enter key (yet another hang) to display the exec prompt to update the
            // zip file for this executable
            string[] aOutFilenames = _diagnosticConfiguration.assembleOutFilePaths(_baseFileName, true, null);
            // Stdout goes to the registry subdirectory rather than to the path
            // assembleOutFilePaths builds; only the stderr path from it is used.
            _stdoutFilename = DiagnosticConfiguration.QuotePath(_OutputRegFilePath);
            _stderrFilename = aOutFilenames[1];
        }

        /// <summary>
        /// Find reg key value <searchValue> inside all subkey under root.
        /// Will return the Key that has searched value.
        /// </summary>
        /// <param name="root"></param>
        /// <param name="searchValue"></param>
        public static string SearchValue(RegistryKey root, string searchValue)
        {
            // Depth-first search that returns the full name of the first subkey holding a value
            // named searchValue, or null if none does.
            string retKeyFullName = null;
            if (root == null)
            {
                return retKeyFullName;
            }
            foreach (var subkey in root.GetSubKeyNames())// Saerch in subkeys
            {
                try
                {
                    using (RegistryKey subkeyByName = root.OpenSubKey(subkey))
                    {
                        foreach (var name in subkeyByName.GetValueNames())
                        {
                            // The match is ordinal and case-sensitive, though registry value names
                            // are not.
                            if (name.Equals(searchValue))
                            {
                                retKeyFullName = subkeyByName.Name;
                                break;
                            }
                        }
                        // Recursion only happens when this subkey itself had no match, so the
                        // first hit found wins.
                        if ((retKeyFullName == null) && (retKeyFullName = SearchValue(subkeyByName, searchValue)) != null)
                        {
                            // Unreadable subkeys, including a null from OpenSubKey, throw inside
                            // the try and are skipped, so the result is null rather than an
                            // exception.
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    // just skip the exception because this is only use to help find key;
                }
            }
            return retKeyFullName;
        }

        /// <summary>
        /// Reg export may be failed because the reg path not exist. It could be a key over Wow64Node.
        /// </summary>
        /// <param name="regpath"></param>
        private string _findActualKeyPath(string regpath)
        {
            string validatePath = null;
            // A bracketed tail such as HKEY_LOCAL_MACHINE\SOFTWARE\X\[Name] means "find the subkey
            // under SOFTWARE\X that has a value called Name".
            int completeKeyStart = regpath.IndexOf("[");
            int completeKeyEnd = regpath.IndexOf("]");
            if (completeKeyStart >= 0 && completeKeyEnd >= 0)
            {
                string leftpath = regpath.Substring(0, completeKeyStart).Trim();
                // complete key name. e.g HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\[Microsoft SQL Server Management Studio - 1]
                string completeKeyName = regpath.Substring(completeKeyStart + 1, completeKeyEnd - completeKeyStart - 1).Trim();

                // Only these three hives are searched; any other prefix, or a failed search, falls
                // back to the trimmed input text.
                if (regpath.StartsWith("HKEY_LOCAL_MACHINE"))
                {
                    using (RegistryKey root = Registry.LocalMachine)
                    {
                        string keyrest = leftpath.Replace("HKEY_LOCAL_MACHINE\\", "");
                        using (RegistryKey lastkey = root.OpenSubKey(keyrest))
                        {
                            validatePath = SearchValue(lastkey, completeKeyName);
                        }
                    }
                }
                if (validatePath == null && regpath.StartsWith("HKEY_CLASSES_ROOT"))
                {
                    using (RegistryKey root = Registry.ClassesRoot)
                    {
                        string keyrest = leftpath.Replace("HKEY_CLASSES_ROOT\\", "");
                        using (RegistryKey lastkey = root.OpenSubKey(keyrest))
                        {
                            validatePath = SearchValue(lastkey, completeKeyName);
                        }
                    }
                }
                if (validatePath == null && regpath.StartsWith("HKEY_CURRENT_USER"))
                {
                    using (RegistryKey root = Registry.CurrentUser)
                    {
                        string keyrest = leftpath.Replace("HKEY_CURRENT_USER\\", "");
                        using (RegistryKey lastkey = root.OpenSubKey(keyrest))
                        {
                            validatePath = SearchValue(lastkey, completeKeyName);
                        }
                    }
                }
            }

            // This is also reached when brackets were present but no key matched, so REG gets the
            // bracketed text as it stands.
            if (validatePath == null)// which means parameter doesnt contains bracket.
            {
                validatePath = regpath.Trim();
            }
            return validatePath;
        }
        /// <summary>
        /// Format reg output file name.
        /// except for special characters, the base file name must not contain special characters including '_', '/', '-', '{', '}', '(' ,')', '#', '.' , '<', '>'.
        /// if special characters occur in the base file name, file name will lost (to other filename).
        /// </summary>
        /// <param name="regpath"></param>
        /// <returns></returns>
        private string formatRegOutputFile(string regPath)
        {
            // The formatted file name (instead of the input param) should be used to generate output file name.
            int backslashCount = 0; // How many '\' charactors to find
            // Keeps the text after the second-to-last backslash, e.g.
            // HKEY_LOCAL_MACHINE\SOFTWARE\Foo\Bar gives Foo\Bar, then strips characters that are
            // invalid in file names.
            int idxStart = 2; // Start idx to find '\' charactors backword.
            int idxBackSlash = 0; // Begin by finding '\' backword

            idxBackSlash = regPath.Length - 1;
            for (; idxBackSlash >= 0; idxBackSlash--)
            {
                if (regPath[idxBackSlash] == '\\')
                {
                    backslashCount++;
                }
                if (backslashCount == idxStart)
                {
                    break;
                }
            }

            string newOutFile;
            // Give a shorter path.
            if (backslashCount != idxStart)
            {
                // A path with fewer than two backslashes is used whole.
                newOutFile = regPath;
            }
            else
            {
                newOutFile = regPath.Substring(idxBackSlash + 1);
            }
            newOutFile = DiagnosticConfiguration.stripInvalidFileNameChars(newOutFile);
            return newOutFile;
        }

        /// <summary>
        /// Remove the error file. And remove the stdout file of it is empty.
        /// </summary>
        protected override void postExecute()
        {
            // Deletes an empty stdout so a key that returned nothing leaves no file behind.
            if ((System.IO.File.Exists(_stdoutFilename)) && (new System.IO.FileInfo(_stdoutFilename).Length == 0))
            {
                System.IO.File.Delete(_stdoutFilename);
            }
            // This file will keep 0KB always
            System.IO.File.Delete(_stderrFilename);
        }

        /// <summary>
        /// Export the registry for the specified key path.
        ///
        /// No parameter checking - just trust the parameters are already verified
        /// </summary>
        /// <param name="diagnosticConfiguration">The Diagnostic Configuration to be used for this run.</param>
        /// <param name="Parameter">Registry Key path</param>
        public static void Create(DiagnosticConfiguration diagnosticConfiguration, string Parameter)
        {
            // Although this creates the directory regardless of if it is required it is safer since it will create any needed path and is protected by atexits and exceptions.
            diagnosticConfiguration.CreateRegistryExportSubDir();

            // Expand directory path for reg export, e.g. reg export "%TEMP%\abc.reg".
            Parameter = diagnosticConfiguration.ExpandDirPath(Parameter);

            // HARDCODED timeout for now
            RegistryExportManager eRegistryExport = new RegistryExportManager();
            const int METHOD_EXECUTION_TIMEOUT = 100;
            // Minutes times 60 times 1000.
            int iActualExecutionTimeoutInMilliseconds = diagnosticConfiguration.MaxExecutableWaitTimeMinutes * Consts.CustomMaxExecutableWaitTimeMinutes.SecondsInMinute * Consts.CustomMaxExecutableWaitTimeMinutes.MillisecondsInSecond;
            eRegistryExport.Execute(diagnosticConfiguration, Parameter, false, METHOD_EXECUTION_TIMEOUT, iActualExecutionTimeoutInMilliseconds);
        }
    } //end of class RegistryExportManager
}
