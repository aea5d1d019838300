using System;
using System.IO;

namespace FenneTix
{
	public static class ConfigurationSupport
    {
        #region "Shared File Names"
		// Shared file names
		public const string _filenamePrefix = "FenneTix";
        public const string _supportErrorFilename = "FenneTixError.log";
        public const string _supportInfoFilename = "FenneTixInfo.log";
        public const string _PeltaNoInfoFileName = "PeltaNo.txt";
        #endregion
        /// <summary>
        /// The folder name has millisecond resolution, for example "FenneTix20240101023015123".
        /// "hh" is a 12-hour clock, so 02:30 and 14:30 give the same name, and an existing folder
        /// is reused.
        /// </summary>
        private static string PrepareDestination()
        {
            string outputDir = System.IO.Path.GetTempPath();

            // Create temp folder for us
            outputDir = System.IO.Path.Combine(outputDir, _filenamePrefix + DateTime.Now.ToString("yyyyMMddhhmmssfff"));
            if (!Directory.Exists(outputDir))
            {
                Directory.CreateDirectory(outputDir);
            }
            return outputDir;
        }
	}
}
