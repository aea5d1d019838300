/*
 * Locates the program's own executable and its sibling executables: fixed file names are combined
 * with the configured bin path, and entry-assembly details give the current process's location and
 * file version.
 */
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Alvivia.Common.Configuration
{
    public static class ApplicationInformation
    {
        public const string VssProvider        = @"Nimble.VssProvider.exe";
        public const string VssRequestor       = @"Nimble.VssRequestor.exe";
        public const string ConnectionManager  = @"Nimble.ConnectionManager.exe";
        public const string Connectionservice  = @"Nimble.Connectionservice.exe";
        public const string SetupManager       = @"Nimble.SetupManager.exe";

        public static string GetFullExecutablePath(string executableName)
        {
            // Configuration is read again on every call, and ThrowAnError means missing data
            // raises an exception instead of producing a path.
            var configurationData = new ApplicationData(ApplicationData.DataIssues.ThrowAnError);
            return Path.Combine(configurationData.BinPath(), executableName);
        }

        public static string FileVersion
        {
            get 
            { 
                FileVersionInfo executableFileInfo = FileVersionInfo.GetVersionInfo(ProcessExecutable.Location);
                return executableFileInfo.FileVersion;
            }
        }
        public static string ProcessDirectory
        {
            get { return Path.GetDirectoryName(ProcessFilename); }
        }
        public static string ProcessFilename
        {
            get { return ProcessExecutable.Location; }
        }
        public static Assembly ProcessExecutable
        {
            // GetEntryAssembly can return null when the process was not started from managed code,
            // and the members that depend on it would then fail.
            get { return Assembly.GetEntryAssembly(); }
        }
        /// <summary>
        /// Only file names are compared, ignoring case and directories. A second try also accepts
        /// the hosting-process form, where App.exe becomes APP.VSHOST.EXE.
        /// </summary>
        public static bool IsProcessFilename(string candidateFilename)
        {
            var currentExecutable = Path.GetFileName(ProcessFilename);
            candidateFilename = Path.GetFileName(candidateFilename);
            if (string.Compare(candidateFilename, currentExecutable, true) == 0)
                return true;    // file match

            currentExecutable = currentExecutable.ToUpper();
            currentExecutable = currentExecutable.Replace(".EXE", ".VSHOST.EXE");
            return string.Compare(candidateFilename, currentExecutable, true) == 0;
        }

    }
}
