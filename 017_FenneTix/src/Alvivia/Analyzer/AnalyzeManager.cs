/*
 * Runs two analyses over one input folder, in order. First, each system event log file found
 * directly in the folder is analyzed by an MPIOSystemEventLog. Then each PeltaNo operational log
 * in the folder's CustomEventLog subfolder is analyzed by a PeltaNoStateAnalyzer, using the
 * caller's options. If either step finds no files, it prints a message and returns. Directory
 * errors are printed and rethrown, so an error in the first step stops the second.
 */
using Alvivia.Common;
using System;
using System.IO;

namespace Alvivia.Analyzer
{
    /// <summary>
    /// Entry point for the analysis pass over one folder of exported event logs. Runs the MPIO
    /// check and then the PeltaNo state check against the same input folder.
    /// </summary>
    public class AnalyzeManager
    {

        private static void MPIOAnalysis(string InputDir)
        {
            FileInfo [] fileInfo = null;
            DirectoryInfo dirInfo = null;
            try
            {
                dirInfo = new DirectoryInfo(InputDir);
                // Searches only the top level of InputDir; files in subfolders such as
                // CustomEventLog are not matched.
                fileInfo = dirInfo.GetFiles("EventLog-System*.*");
                if (fileInfo.Length == 0)
                {
                    Console.WriteLine("GetFiles Directory No System Event Log files for {0}", InputDir);
                    // Returning instead of throwing lets Create still run the PeltaNo step.
                    return;
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("Error MPIOAnalysis GetFiles Directory failed for {0}. Exception:{1}", InputDir, exception.Message);
                throw;
            }

            MPIOSystemEventLog mpioSystemEventLog;
            foreach (FileInfo fileInfoItem in fileInfo)
            {
                // Only the bare file name is passed here, with the folder given separately; the
                // PeltaNo loop passes a full path instead.
                mpioSystemEventLog = new MPIOSystemEventLog(InputDir, fileInfoItem.Name);
                mpioSystemEventLog.Analyze();
            }
        }

        // Alvivia DSM State Analyser.
        private static void PeltaNoStateAnalyzer(string InputDir, uint analyzeNdsmOptions)
        {
            FileInfo[] peltaNoEventLogs = null;
            DirectoryInfo dirInfo = null;
            try
            {
                dirInfo = new DirectoryInfo(Path.Combine(InputDir, "CustomEventLog"));
                // When the subfolder is absent, the array stays null, and the null check below
                // handles that case.
                if(dirInfo.Exists)
                {
                    peltaNoEventLogs = dirInfo.GetFiles("EventLog-Alvivia-Storage-Windows-Toolkit-PeltaNo-Operational*.log");
                }
                if (peltaNoEventLogs == null || peltaNoEventLogs.Length == 0)
                {
                    Console.WriteLine("No NDSM Log files at {0}", dirInfo.FullName);
                    return; // return without throwing exception so MPIO log analysis is not interrupted.
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("PeltaNoStateAnalyzer GetFiles error {0}. Exception:{1}", InputDir, exception.Message);
                throw;
            }

            PeltaNoStateAnalyzer ndsmAnalyzer;
            foreach (FileInfo ndsmEventLogItem in peltaNoEventLogs)
            {
                ndsmAnalyzer = new PeltaNoStateAnalyzer(InputDir, ndsmEventLogItem.FullName, analyzeNdsmOptions);
                ndsmAnalyzer.Analyze();
            }
        }

        public static void Create(string InputDir, uint analyzeNdsmOptions)
        {
            //MPIO Data analysis
            MPIOAnalysis(InputDir);
            // Reached only if MPIOAnalysis returned normally.
            PeltaNoStateAnalyzer(InputDir, analyzeNdsmOptions);
        }
    }
}
