using System;
using System.Collections.Generic;
using System.IO;


namespace FenneTix
{
    /// <summary>
    /// Writes a typeperf config file from the given lines and runs typeperf with it, with no time
    /// limit.
    /// </summary>
    public class TypePerfExecutableManager : ExecutableManager
    {
        /// <summary>
        /// The typeperf configuration file that we will create.
        /// </summary>
        private string _configFilePath;

        protected TypePerfExecutableManager(DiagnosticConfiguration diagnosticConfiguration)
        {
            _diagnosticConfiguration = diagnosticConfiguration;
        }

        /// <summary>
        /// Set up the typeperf configuration file.
        /// </summary>
        /// <param name="TypePerfCfgLines">key-value pairs for definitions and counters to be collected by typeperf.</param>
        protected void Initialize(List<KeyValuePair<string, string>> TypePerfCfgLines)
        {
            // We will create a directory path that is
            // %COMPUTERNAME%_Diag_MMDDYYYY\<diag_instance_id>_DiagLocal\SourceDirectory\typeperf_config.cfg
            _configFilePath = System.IO.Path.Combine(_diagnosticConfiguration.SourceDirectoryName, "typeperf_config.cfg");

            // File.CreateText overwrites any earlier typeperf_config.cfg, so each run writes a
            // fresh config file.
            using (StreamWriter typePerfConfigWriter = File.CreateText(_configFilePath))
            {
                for (int lineIndex = 0; lineIndex < TypePerfCfgLines.Count; lineIndex++)
                {
                    //Expand parameters.
                    string cfgLine = _diagnosticConfiguration.ExpandDirPath(TypePerfCfgLines[lineIndex].Value);

                    // These placeholders are substituted after directory expansion; only the Value
                    // of each pair is written, and the Key is ignored.
                    cfgLine = cfgLine.Replace("##TypePerfSampleCount##", _diagnosticConfiguration.TypePerfSampleCount.ToString());
                    cfgLine = cfgLine.Replace("##TypePerfSampleIntervalSec##", _diagnosticConfiguration.TypePerfSampleIntervalSec.ToString());
                    typePerfConfigWriter.WriteLine(cfgLine);
                }
            }

        }  //end of Initialize()

        protected override void setupCommandLine(string Parameter)
        {
            _exeutableName = "typeperf";

             // Execute type perf with the typeperf_config.cfg file.
            _commandLineParams = "-config \"" + _configFilePath + "\"";
        } // end of setupCommandLine()

        protected override void postExecute()
        {
            // The captured console output of typeperf is discarded; only files that the config
            // itself names are kept.
            System.IO.File.Delete(_stdoutFilename);
            System.IO.File.Delete(_stderrFilename);

        }  // end of postExecute()

        /// <summary>
        /// Prepare the typeperf configuration file and run typeperf.
        /// 
        /// No parameter checking - just trust the parameters are already verified
        /// </summary>
        /// <param name="diagnosticConfiguration"></param>
        /// <param name="TypePerfCfgLines">key-value pairs for definitions and counters to be collected by typeperf.</param>
        public static void Create(DiagnosticConfiguration diagnosticConfiguration, List<KeyValuePair<string, string>> TypePerfCfgLines)
        {
            var eTypePerf = new TypePerfExecutableManager(diagnosticConfiguration);

            //These typeperf-specific steps are condensed enough to get away with not folding them into the Execute or setupCommandLine methods.

            // Initialize and configure the typeperf configuration file.
            eTypePerf.Initialize(TypePerfCfgLines);

            // Hardcode max wait time for typeperf -> infinite wait.
            const int METHOD_EXECUTION_TIMEOUT = 0;
            // int.MaxValue ms is about 24.8 days, which in practice means no limit.
            const int ACTUAL_TIMEOUT = int.MaxValue;

            // Execute Typeperf.exe
            eTypePerf.Execute(null, null, false, METHOD_EXECUTION_TIMEOUT, ACTUAL_TIMEOUT);
        } // end of Create()
    }  //end of class TypePerfExecutableManager
}
