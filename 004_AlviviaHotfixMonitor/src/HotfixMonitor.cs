/*
 * Runs the hotfix check on a background thread that loops until asked to stop. Start reloads the
 * settings, clears the stop signal and launches the worker. Stop sets the signal and waits for the
 * worker to end. Shutdown does the same as Stop. The worker checks, chooses the next interval from
 * whether that check ran, then waits on the stop signal for that long. The signal is the only
 * state the service thread and the worker share. Its wait is where the worker notices a stop, so a
 * check that is already running always finishes first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using Alvivia.Common.Logging;
using Alvivia.HotfixChecker;
using MellaTia;

namespace Alvivia.HotfixMonitor
{
    /// <summary>
    /// The service's worker: checks the host for missing hotfixes (hotfix.xml, read by the hotfix
    /// checker) when it starts and again after each refresh interval of AppSettings
    /// (AutoRefreshOnSuccess after a check that ran, AutoRefreshOnFailure after one that failed),
    /// and reports what it finds as HFMON events.
    /// </summary>
    public class HotfixMonitor : IHotfixMonitor
    {
        /// <summary>
        /// Null before Start and after Stop has joined the worker; GetWorkerThread hands out this
        /// same reference.
        /// </summary>
        private Thread _workerThread;
        /// <summary>
        /// A manual-reset event stays set once Stop signals it, so a worker that reaches its wait
        /// after the signal still sees it and exits.
        /// </summary>
        private ManualResetEvent _stopEvent = new ManualResetEvent(false);

        public HotfixMonitorRtnCode Start()
        {
            using (new LogEntryExit())
            {
                LogEntryExit.InsertSectionHeader("Alvivia Hotfix Monitor");
                // The settings are reloaded before the worker starts, so its first interval uses
                // the current AutoRefresh values.
                AppSettings.Instance.Refresh();

                // Must come before the thread starts: a signal left over from an earlier Stop
                // would otherwise end the new worker right after its first check.
                _stopEvent.Reset();
                _workerThread = new Thread(WorkerThreadEntryPoint);
                // A background thread does not keep the process alive if the service ends without
                // Stop being called.
                _workerThread.IsBackground = true;
                _workerThread.Start();

                Log.EventLog(TraceEventType.Information, (int)HFMON_EvtID.HFMON_ServiceStarted, NimbleResourceManager.getFormattedString(HFMON_EvtID.HFMON_ServiceStarted.ToString()));
                return HotfixMonitorRtnCode.Success;
            }
        }

        public HotfixMonitorRtnCode Stop()
        {
            using (new LogEntryExit())
            {
                Log.EventLog(TraceEventType.Information, (int)HFMON_EvtID.HFMON_ServiceStopping, NimbleResourceManager.getFormattedString(HFMON_EvtID.HFMON_ServiceStopping.ToString()));
                // Setting the signal before Join wakes a worker that is waiting; a worker in the
                // middle of a check finishes it, and Join waits for that.
                _stopEvent.Set();
                // Null when Start never ran or an earlier Stop already joined the worker; a second
                // Stop then only sets the event again.
                if (_workerThread != null)
                {
                    _workerThread.Join();
                    _workerThread = null;
                }
                return HotfixMonitorRtnCode.Success;
            }
        }

        public HotfixMonitorRtnCode Shutdown()
        {
            return Stop();
        }

        public bool CanShutdown()
        {
            return true;
        }

        public bool CanStop()
        {
            return true;
        }

        public Thread GetWorkerThread()
        {
            return _workerThread;
        }

        /// <summary>
        /// Checks, then sleeps for the refresh interval the result calls for, until Stop.
        /// </summary>
        private void WorkerThreadEntryPoint()
        {
            // The try wraps the whole loop, so an exception that escapes a check ends the worker;
            // after it is logged no further checks run until the service starts again.
            try
            {
                do
                {
                    bool checkedHotfixes = CheckForMissingHotfixes();
                    // A check that ran (true) waits AutoRefreshOnSuccess, and one that failed
                    // waits AutoRefreshOnFailure; for example 3,600,000 ms is logged as 01:00:00.
                    uint refreshMs = checkedHotfixes ? AppSettings.Instance.AutoRefreshOnSuccess : AppSettings.Instance.AutoRefreshOnFailure;
                    Log.Information("Next hotfix check in {0}", TimeSpan.FromMilliseconds(refreshMs));
                    // WaitOne takes at most int.MaxValue milliseconds.
                    if (_stopEvent.WaitOne((int)Math.Min(refreshMs, (uint)int.MaxValue)))
                    {
                        // WaitOne returns true only when Stop set the event; on a timeout it
                        // returns false and the loop checks again. An interval of 0 times out at
                        // once, so the next check starts straight away.
                        break;
                    }
                }
                while (true);
            }
            catch (Exception ex)
            {
                Log.EventLog(TraceEventType.Error, (int)HFMON_EvtID.HFMON_WorkerThreadEntryPointException, NimbleResourceManager.getFormattedString(HFMON_EvtID.HFMON_WorkerThreadEntryPointException.ToString()) + Environment.NewLine + ex.ToString());
            }
        }

        /// <summary>
        /// Runs the hotfix checker once. Missing hotfixes are reported with HFMON_MissingHotfixes
        /// (their summary and details follow the event's text). Returns false when the check itself
        /// failed.
        /// </summary>
        public bool CheckForMissingHotfixes()
        {
            using (new LogEntryExit())
            {
                try
                {
                    // An empty name makes the checker use hotfix.xml from the working or the program
                    // folder.
                    ProcessHotfixInput processHotfixInput = new ProcessHotfixInput(string.Empty);
                    MissingHotfixData missingHotfixData = null;
                    // The checker's constructor can already record a failure, such as an
                    // unreadable hotfix.xml; the report is only asked for when it did not.
                    if (processHotfixInput.LastException == null)
                    {
                        missingHotfixData = processHotfixInput.ReportMissingHotfixes();
                    }
                    // This second test catches a failure from either the constructor or
                    // ReportMissingHotfixes, and sends the worker onto the failure interval.
                    if (processHotfixInput.LastException != null)
                    {
                        Log.EventLog(TraceEventType.Error, (int)HFMON_EvtID.HFMON_LastExceptionMessage, NimbleResourceManager.getFormattedString(HFMON_EvtID.HFMON_LastExceptionMessage.ToString()) + Environment.NewLine + processHotfixInput.LastException.Message);
                        return false;
                    }

                    // Counts missing hotfixes over all components; only a total of zero leads to
                    // the "no missing hotfixes" message.
                    int missingCount = 0;
                    StringBuilder report = new StringBuilder();
                    foreach (KeyValuePair<string, Dictionary<string, Hotfix>> component in missingHotfixData.MissingHotfixes)
                    {
                        // A component whose dictionary is null or empty is neither counted nor put
                        // in the report.
                        if (component.Value != null && component.Value.Count > 0)
                        {
                            missingCount += component.Value.Count;
                            string text;
                            // The summary is appended without a line break and the details end
                            // one. A component with summary "S" and details "D" therefore adds the
                            // line "SD", and each further component adds a line of its own.
                            if (missingHotfixData.Summary.TryGetValue(component.Key, out text))
                            {
                                report.Append(text);
                            }
                            if (missingHotfixData.Details.TryGetValue(component.Key, out text))
                            {
                                report.AppendLine(text);
                            }
                        }
                    }

                    if (missingCount > 0)
                    {
                        Log.EventLog(TraceEventType.Warning, (int)HFMON_EvtID.HFMON_MissingHotfixes, NimbleResourceManager.getFormattedString(HFMON_EvtID.HFMON_MissingHotfixes.ToString()) + Environment.NewLine + report.ToString());
                    }
                    else
                    {
                        // Goes to the trace log only; no event log entry is written when nothing
                        // is missing.
                        Log.Information("No missing hotfixes found, hotfix.xml version {0}", processHotfixInput.Version);
                    }
                    // True even when hotfixes are missing, because the check itself ran; that
                    // keeps the worker on the success interval.
                    return true;
                }
                catch (Exception ex)
                {
                    // Any exception counts as a failed check: it is logged as an event and false
                    // selects AutoRefreshOnFailure.
                    Log.EventLog(TraceEventType.Error, (int)HFMON_EvtID.HFMON_CheckForMissingHotfixesException, NimbleResourceManager.getFormattedString(HFMON_EvtID.HFMON_CheckForMissingHotfixesException.ToString()) + Environment.NewLine + ex.ToString());
                    return false;
                }
            }
        }
    }
}
