/*
 * Builds a plain-text hotfix report for the local machine and says whether any hotfix is missing.
 * A header with machine name and OS version comes first. A ProcessHotfixInput then supplies the
 * file version and a MissingHotfixData whose Summary, MissingHotfixes and Details dictionaries
 * share component keys. Failures never leave the method: those signalled through LastException and
 * those thrown into the catch both become lines of the report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using Alvivia.HotfixChecker;

namespace Alvivia.CheckHotfixes
{
	/// <summary>
	/// Wrapper for calling the hotfix checker.
	/// </summary>
    public class CheckHotfixes
    {
        /// <summary>
        /// The result counts only missing hotfixes, so every error path also returns false; only
        /// the text tells "nothing missing" apart from "could not check".
        /// </summary>
        public static bool ReportHotfixStatus(out string missingHotfixText)
        {
            missingHotfixText = string.Empty;
            StringBuilder messages = new StringBuilder();
            messages.AppendLine(string.Format("NWT Hotfix Report for {0}, OS Version {1}.{2}.{3}", Environment.MachineName, Environment.OSVersion.Version.Major, Environment.OSVersion.Version.Minor, Environment.OSVersion.Version.Build));
            int NumMissingHotfixes = 0;
            // Raised to Warning when a component has missing hotfixes and set to Error on failure;
            // its name is written only into the error lines below.
            EventLogEntryType LogEntryType = EventLogEntryType.Information;
            try
            {
                ProcessHotfixInput processHotfixInput = new ProcessHotfixInput(string.Empty);
                // LastException is tested after construction and again after
                // ReportMissingHotfixes, so each step reports its own failure message.
                if (processHotfixInput.LastException == null)
                {
                    messages.AppendLine(string.Format("hotfix.xml file version {0}", processHotfixInput.Version));
                    MissingHotfixData missingHotfixData = processHotfixInput.ReportMissingHotfixes();
                    if (processHotfixInput.LastException == null)
                    {
                        Dictionary<string, Hotfix> OneComponentMissingHotfixes;
                        // Every Summary entry adds its text, but only a component with missing
                        // hotfixes adds to the count and its Details line; two components missing
                        // 2 and 1 give a total of 3.
                        foreach (KeyValuePair<string, string> kvp in missingHotfixData.Summary)
                        {
                            // When the key is absent from MissingHotfixes, TryGetValue leaves
                            // OneComponentMissingHotfixes null, and the Details check below then
                            // skips that component's Details text.
                            if (missingHotfixData.MissingHotfixes.TryGetValue(kvp.Key, out OneComponentMissingHotfixes))
                            {
                                if (OneComponentMissingHotfixes.Count > 0)
                                {
                                    NumMissingHotfixes += OneComponentMissingHotfixes.Count;
                                    LogEntryType = EventLogEntryType.Warning;
                                }
                            }
                            messages.Append(kvp.Value);
                            string OneComponentMissing;
                            // If Details lacks the key, OneComponentMissing stays null and the
                            // format below writes an empty line.
                            missingHotfixData.Details.TryGetValue(kvp.Key, out OneComponentMissing);
                            if (OneComponentMissingHotfixes != null && OneComponentMissingHotfixes.Count > 0)
                                messages.AppendLine(string.Format("{0}", OneComponentMissing));
                        }
                    }
                    else
                    {
                        LogEntryType = EventLogEntryType.Error;
                        messages.AppendLine(string.Format("{0}: {1}", LogEntryType.ToString(), processHotfixInput.LastException.Message));
                    }
                }
                else
                {
                    LogEntryType = EventLogEntryType.Error;
                    messages.AppendLine(processHotfixInput.LastException.Message);
                }

            }
            catch (Exception ex)
            {
                LogEntryType = EventLogEntryType.Error;
                messages.AppendLine(string.Format("ReportHotfixStatus, {0}, {1}", LogEntryType.ToString(), ex.Message));

            }
            missingHotfixText = messages.ToString();
            // A nonzero count is the only way to get true.
            if (NumMissingHotfixes > 0)
                return true;
            else
                return false;
        }
    }
}
