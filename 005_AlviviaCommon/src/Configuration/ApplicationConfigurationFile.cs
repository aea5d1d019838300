using System;
using System.Configuration;

namespace Alvivia.Common.Configuration
{
    /// <summary>
    /// The running program's configuration file (name.exe.config) and the configuration files of
    /// other programs, opened for reading and saving.
    /// </summary>
    public static class ApplicationConfigurationFile
    {
        /// <summary>
        /// The full name of the running program's configuration file.
        /// </summary>
        public static string Filename
        {
            get { return AppDomain.CurrentDomain.SetupInformation.ConfigurationFile; }
        }

        /// <summary>
        /// The running program's configuration, freshly read from its file.
        /// </summary>
        public static System.Configuration.Configuration Instance
        {
            get { return GetConfiguration(Filename); }
        }

        public static System.Configuration.Configuration GetConfiguration(string configurationFilename)
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = configurationFilename };
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// The configuration file name of an executable, e.g. C:\x\app.exe gives C:\x\app.exe.config.
        /// </summary>
        public static string ExecutableToAppConfigName(string executablePath)
        {
            return executablePath + ".config";
        }
    }
}
