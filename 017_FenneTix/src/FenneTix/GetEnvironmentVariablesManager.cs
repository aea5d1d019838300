using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace FenneTix
{
    public class GetEnvironmentVariablesManager
    {
        /// <summary>
        /// Set out and error file names and then create output files in diagnostic output directory.
        /// </summary>
        public static void Create(DiagnosticConfiguration diagnosticConfiguration, string Parameter)
        {
            // The expanded parameter is never used afterwards; the output always holds every
            // environment variable of this process.
            if (Parameter != null)
            {
                Parameter = diagnosticConfiguration.ExpandDirPath(Parameter);
            }
            // Output goes to the stdout path for the base name ENVVARS, with the same overwrite
            // flag as the registry export.
            string[] outPath = diagnosticConfiguration.assembleOutFilePaths("ENVVARS", true, null);

            using (StreamWriter envVarWriter = File.CreateText(outPath[0])) // out file path on index 0.
            {
                IDictionary envVars = Environment.GetEnvironmentVariables();
                foreach (DictionaryEntry obj in envVars)
                {
                    envVarWriter.WriteLine(obj.Key + "=" + obj.Value);
                }
            }
        }

    }
}
