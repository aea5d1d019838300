/*
 * Refreshes and reports the main window's iSCSI state. It finds a target by name in the
 * discovered-target list and keeps target-portal initiator labels and the Includes/Excludes IP
 * lists in step with the initiator port dictionaries. It reloads configuration and reports the
 * result as an Action Status entry, and runs portal discovery on a BackgroundWorker whose
 * completion handler re-enables the refresh button. It checks the PeltaNo service and invokes a
 * WMI method on the DSM, and it saves the excluded IP list. Shared collections are guarded by
 * locking the collection objects, and UI updates go through Dispatcher.Invoke.
 */
using Bonjour;
using Alvivia.Common.Configuration;
using Alvivia.Common.Exceptions;
using Alvivia.Common.iSCSI;
using static Alvivia.Common.iSCSI.WindowsBridge;
using Alvivia.Common.Logging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Security;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Alvivia.ConnectionManager
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Scans every entry, counting those whose name sorts before tgt (case-insensitive), so
        /// indexOfNextHigher is the position where tgt would be inserted. On a match, indexTarget
        /// gets that position and the scan stops; the second loop then steps past entries whose
        /// name equals tgt exactly (case-sensitive). Example: names A, C, E and tgt "C" give
        /// indexTarget 1, indexOfNextHigher 2, and the C entry. Tgt "D" gives null, indexTarget -1
        /// and indexOfNextHigher 2. An empty list gives null, -1 and 0.
        /// </summary>
        private IscsiTarget FindIscsiTargetInList(string tgt, out int indexTarget, out int indexOfNextHigher)
        {
            IscsiTarget tgtInList = null;
            int z;
            indexTarget = -1;
            indexOfNextHigher = 0;
            try
            {
                // Locking the list object keeps the foreach and the indexed loop on the same
                // contents, as long as other threads also lock it before changing it.
                lock (_discoveredIscsiTargetList)
                {
                    foreach (IscsiTarget chkTgt in _discoveredIscsiTargetList)
                    {
                        z = string.Compare(chkTgt.FullName, tgt, true);
                        if (z == 0)
                        {
                            indexTarget = indexOfNextHigher;
                            tgtInList = chkTgt;
                            break;
                        }
                        else if (z < 0)
                            ++indexOfNextHigher;
                    }

                    for (; indexOfNextHigher < _discoveredIscsiTargetList.Count; ++indexOfNextHigher)
                    {
                        if (string.Compare(_discoveredIscsiTargetList[indexOfNextHigher].FullName, tgt) != 0)
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the out values and the result are whatever the loops had
                // reached, not a reset state.
                Log.Error(ex);
            }
            return tgtInList;
        }

        /// <summary>
        /// Update the Target Portal to Initiator port mappings
        /// </summary>
        public void UpdateTargetPortalInitiators()
        {
            // Recomputes the initiator label and tooltip of each send-target portal from the
            // current initiator ports.
            string text;
            string toolTipText;
            string[] parts;

            try
            {
                // Only _initiatorPorts is locked here; _sendTargetPortalsList is enumerated
                // without its own lock.
                lock (_initiatorPorts)
                {
                    foreach (TargetPortal tp in _sendTargetPortalsList)
                    {
                        text = "Unknown";
                        toolTipText = "The iSCSI initiator service will connect to Discovery IP {0}";
                        // uint.MaxValue marks a portal with no fixed initiator port, shown as
                        // "Default".
                        if (tp.InitiatorPort == uint.MaxValue)
                        {
                            text = "Default";
                            toolTipText = "The iSCSI initiator service will automatically choose which initiator\nto connect to Discovery IP {0}";
                        }
                        else
                        {
                            // Linear search by port number; the first port that matches wins. With
                            // no match the label stays "Unknown" with the generic tooltip.
                            foreach (KeyValuePair<string, InitiatorPort> ip in _initiatorPorts)
                            {
                                if (ip.Value.Port == tp.InitiatorPort)
                                {
                                    text = ip.Value.IpV4Address.ToString();
                                    toolTipText = "The iSCSI initiator service will connect to Discovery IP Address {0}\nfrom Initiator IP Address {1}";
                                    break;
                                }
                            }
                        }
                        // Properties are set and change notifications raised only when the label
                        // actually differs, so unchanged portals cause no UI refresh.
                        if (text != tp.InitiatorAddressAsText)
                        {
                            parts = tp.IPAddress.Split(':');
                            tp.InitiatorAddressAsText = text;
                            // The "Unknown" and "Default" templates use only {0}; string.Format
                            // ignores the extra argument.
                            tp.TooltipText = string.Format(toolTipText, (parts.Length > 0 ? parts[0] : null), text);
                            tp.NotifyPropertyChanged("InitiatorAddressAsText");
                            tp.NotifyPropertyChanged("TooltipText");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Synchronize the list of available Initiator ports and those on the Includes/Excludes tab.
        /// </summary>
        public void AddItemToIncludedIpList()
        {
            // Locks _initiatorPorts before _usableInitiatorPorts; any other path holding both
            // needs the same order to avoid a deadlock.
            lock (_initiatorPorts)
            {
                lock(_usableInitiatorPorts)
                {
                    InitiatorPort dummy;

                    //
                    // Update the Included list
                    //
                    for (int i=0; i<_usableInitiatorPorts.Count; ++i)
                    {
                        KeyValuePair<string, InitiatorPort> ip = _usableInitiatorPorts.ElementAt(i);
                        // Adds each usable port that is not yet on the Included list, keyed by its
                        // IP address string; existing entries are left as they are.
                        if (IncludeExcludeIp.Contains(_includedIpAddressList, ip.Key) == false)
                        {
                            _includedIpAddressList.Add(new IncludeExcludeIp {IPAddress=ip.Key, Speed=ip.Value.SpeedAsString});
                        }
                    }

                    // Walks backwards so RemoveAt does not shift entries that are still to be
                    // checked; drops included addresses that are no longer usable.
                    for (int i = _includedIpAddressList.Count - 1; i >= 0 ; --i)
                    {
                        if (_usableInitiatorPorts.TryGetValue(_includedIpAddressList[i].IPAddress, out dummy) == false)
                        {
                            _includedIpAddressList.RemoveAt(i);
                        }
                    }

                    //
                    // Update the Excluded list
                    //
                    foreach (KeyValuePair<string, InitiatorPort> ip in _initiatorPorts)
                    {
                        // An address is excluded when it is a known initiator port but not a
                        // usable one. It is added only if it is not already listed.
                        if ((_usableInitiatorPorts.TryGetValue(ip.Key, out dummy) == false) && 
                            (IncludeExcludeIp.Contains(_excludedIpAddressList, ip.Key) == false))
                        {
                            _excludedIpAddressList.Add(new IncludeExcludeIp { IPAddress = ip.Key, Speed = ip.Value.SpeedAsString });
                        }
                    }

                    // Drops excluded addresses that no longer exist among the initiator ports at
                    // all, again walking backwards for safe removal.
                    for (int i = _excludedIpAddressList.Count - 1; i >= 0; --i)
                    {
                        if (_initiatorPorts.TryGetValue(_excludedIpAddressList[i].IPAddress, out dummy) == false)
                        {
                            _excludedIpAddressList.RemoveAt(i);
                        }
                    }
                }
            }

            //
            // Update the iSCSI Initiator name
            //
            _iscsiItorName.Text = _initiatorName;
        }

        #region UI helpers


        /// <summary>
        /// Diagnostic handler that only logs the property name. The cast throws if it is attached
        /// to a sender that is not an IscsiTarget.
        /// </summary>
        private void newTarget_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IscsiTarget tgt = (IscsiTarget)sender;
            Log.Information("___PropertyChanged, {0}, Property: {1}", tgt.FriendlyName, e.PropertyName);
        }

        /// <summary>
        /// Logs each disk's key, then lets the device log its own details. An exception stops the
        /// listing partway and is logged.
        /// </summary>
        private void LogDiskDevices(Dictionary<string, DiskDevice> diskDevices)
        {
            Log.Information("Physical Disk Devices");
            try
            {
                foreach (KeyValuePair<string, DiskDevice> pair in diskDevices)
                {
                    Log.Information("  Key={0}", pair.Key);
                    pair.Value.LogDetails();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Log Target Sessions
        /// </summary>
        /// <param name="tgtSessions">Target Sessions</param>
        private void LogTargetSessions(List<TargetSession> tgtSessions)
        {
            // Writes one line per session, then one indented line per connection with both
            // endpoints.
            Log.Information("Target Sessions");
            try
            {
                foreach (TargetSession tgtSess in tgtSessions)
                {
                    Log.Information("  TargetName-{0}", tgtSess.TargetNodeName);
                    foreach (Connection conn in tgtSess.Connections)
                    {
                        Log.Information("    HostAddress={0}, HostSocket={1}, TargetAddress={2}, TargetSocket={3}", conn.InitiatorAddr, conn.InitiatorSocket, conn.TargetAddr, conn.TargetSocket);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// Load the application configuration data and the usable initiator ports,
        /// and report them in the Action Status list
        /// </summary>
        private void RefreshApplicationConfigData()
        {
            Log.Information("Entering: RefreshConfigData");
            // errCode stays 0 unless loading throws. The same actionStatus object is passed to the
            // list view at the start and again at the end, once its fields are filled.
            uint errCode = 0;
            ActionStatusCore actionStatus = new ActionStatusCore("Get Configuration Data");
            StringBuilder sbDetails = new StringBuilder();
            StringBuilder sbDetails1 = new StringBuilder();

            // Add the action to the top of the Action Status List
            Dispatcher.Invoke(new UpdateActionStatusDelegate(this.UpdateActionStatusListView), actionStatus);
            try
            {
                // Replaces the settings object on each refresh; ThrowAnError has every data issue
                // reported while loading.
                _applicationData = new ApplicationData(ApplicationData.DataIssues.ThrowAnError);
                Log.Information(_applicationData.ToString());
                // Retrieve the current Usable Initiator (IP) Ports
                UpdateHostInitiatorPorts();
                // Runs on the UI thread and blocks until done. If loading or the port update
                // throws, the completion event set next is never signaled.
                Dispatcher.Invoke(new UpdateDefaultDigestPolicyDelegate(this.UpdateDefaultDigestPolicyUI));

                // Celebrate the completion of this task
                _refreshConfigDataComplete.Set();

                //
                // Report all of the current Configuration settings
                // - WaitIntervalInMilliseconds
                // - MinConnectionCount
                // - MaxConnectionCountGST
                // - MaxConnectionCountVST
                // - UsableInitiatorPorts
                //
                sbDetails.AppendFormat("Wait interval in seconds={0}, usable initiator ports={1}", _applicationData.WaitIntervalInMilliseconds / _defaultSleepDelay, _usableInitiatorPorts.Count);
                // The lock keeps the port listing consistent while it is enumerated; the port
                // count on the line above was read outside it.
                lock (_usableInitiatorPorts)
                {
                    sbDetails1.AppendLine(string.Format("MinConnectionsPerTarget={0}", _applicationData.MinConnectionCount));
                    sbDetails1.AppendLine(string.Format("MaxConnectionsPerTarget={0} (Volume Scoped Target)", _applicationData.MaxConnectionCountVST));
                    sbDetails1.AppendLine(string.Format("MaxConnectionsPerTarget={0} (Group Scoped Target)", _applicationData.MaxConnectionCountGST));
                    sbDetails1.AppendLine();
                    foreach (var ip in _usableInitiatorPorts)
                    {
                        sbDetails1.AppendLine(string.Format("IP Address={0}, Port={1}", ip.Key, ip.Value.Port));
                    }
                }
                // Succeeded is reached only when loading, the port update and the report all
                // completed.
                actionStatus.Status = ActionStatus.ActionStatusEnum.Succeeded;
            }
            catch (Exception ex)
            {
                sbDetails.AppendFormat(" Exception");
                sbDetails1.AppendLine(ex.Message);
                // This code, the Exception status and the exception object mark the entry as
                // failed for the list view; the same code is used by the PeltaNo check.
                errCode = 0xEEEEEEEE;
                actionStatus.Status = ActionStatus.ActionStatusEnum.Exception;
                actionStatus.Ex = ex;
                Log.Error(ex);
            }
            // Details, error code and the stopped timer are filled on both paths before the entry
            // is posted again.
            actionStatus.Details = sbDetails.ToString();
            actionStatus.Details1 = sbDetails1.ToString();
            actionStatus.ErrCode = errCode;
            actionStatus.StopWatch.Stop();
            Dispatcher.Invoke(new UpdateActionStatusDelegate(this.UpdateActionStatusListView), actionStatus);
            Log.Information("ActionStatus={0}, Details={1}", actionStatus.Status, actionStatus.Details);
            Log.Information("Exit: RefreshConfigData");
        }

        /// <summary>
        /// Use .NET 4.0 BackgroundWorker to perform time consuming task so as not to stall the UI.
        /// Complete the Refresh
        /// </summary>
        private void RefreshTargetPortalsThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // BackgroundWorker raises this on the thread that called RunWorkerAsync, so when that
            // is the UI thread the button can be touched directly.
            Log.Information("Entering: RefreshTargetPortalsThread_RunWorkerCompleted");

            // An error is only logged. DoWork catches its own exceptions, so normally nothing
            // arrives here.
            if (e.Error != null)
            {
                Log.Error(e.Error);
            }

            //
            // Enable Zero Configuration
            //
            if (_groupEventManager == null && !_isWindowClosing)
            {
                SetupGroupBrowser();
            }

            // Re-enables the refresh button that the caller turned off while the worker ran.
            _RefreshPortal.IsEnabled = true;
            Log.Information("Exiting: RefreshTargetPortalsThread_RunWorkerCompleted");
        }

        /// <summary>
        /// Use .NET 4.0 BackgroundWorker to perform time consuming task so as not to stall the UI.
        /// Background thread to refresh the Target Portal IP Combo and the Initiator Combo.
        /// </summary>
        private void RefreshTargetPortalsThread_DoWork(object sender, DoWorkEventArgs e)
        {
            Log.Information("Entering: RefreshTargetPortalsThread_DoWork");
            try
            {
                // Check if Alvivia's Device-Specific Module(DSM) is running. If not, log status.
                checkIfPeltaNoIsRunning(true);
                GetDiscoveryPortalIpAddresses();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            Log.Information("Exit: RefreshTargetPortalsThread_DoWork");
        }

        /// <summary>
        /// Check if Alvivia's Device-Specific Module(DSM) is running.
        /// </summary>
        /// <returns>bool</returns>
        private bool checkIfPeltaNoIsRunning(bool bLogStatus)
        {
            // Stays false on every path except a successful lookup that reports the service as
            // running.
            bool fRunning = false;

            // With no format arguments, string.Format returns the text unchanged.
            string strFailureDetail = string.Format("PeltaNo.sys kernel driver is not running. Please make sure that proper version is installed and Windows is rebooted.");
            try
            {
                // Asked through WMI (Win32_Service). A missing service gives null and throws here;
                // that is logged and treated as not running.
                Alvivia.Common.DataType.Win32ServiceInfo ctlr = new Alvivia.Common.Helpers.WMIWinServiceHelper(
                    new Alvivia.Common.Helpers.WMIHost((Alvivia.Common.Helpers.WMIWindowsNodeAddress)null)).Get("PeltaNo");
                if (ctlr.IsRunning)
                {
                    fRunning = true;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

            // Lookup errors and a stopped service both end here and are reported the same way.
            if (!fRunning)
            {
                if (bLogStatus)
                {
                    ActionStatusCore actionStatus = new ActionStatusCore("Check PeltaNo");
                    actionStatus.Status = ActionStatus.ActionStatusEnum.Failed;
                    actionStatus.Details = strFailureDetail;
                    actionStatus.Details1 = string.Empty;
                    actionStatus.ErrCode = 0xEEEEEEEE;
                    actionStatus.StopWatch.Stop();
                    // Synchronous Invoke; a background caller waits until the UI thread has taken
                    // the entry.
                    Dispatcher.Invoke(new UpdateActionStatusDelegate(this.UpdateActionStatusListView), actionStatus);
                }
            }
            return fRunning;
        }

        /// <summary>
        /// Timeout is passed unchanged as the WMI method's Timeout input and is logged; its unit is
        /// whatever the WMI method expects.
        /// </summary>
        private void ForceSynchronizeDsmWithArray(uint Timeout = 10000)
        {
            try
            {
                NameValueCollection appSettings = ConfigurationManager.AppSettings;
                // A missing setting means enabled, "0" disables it and any other number enables
                // it. A non-numeric value throws here and is caught below, so no method is
                // invoked.
                bool bEnabled = (appSettings["SynchronizeDsmWithArray"] != null) ? uint.Parse(appSettings["SynchronizeDsmWithArray"]) != 0 : true;
                if (!bEnabled)
                {
                    Log.Information("{0} disabled!", "SynchronizeDsmWithArray");
                }
                else
                {
                    Log.Information("{0} Enter, Timeout={1}", "SynchronizeDsmWithArray", Timeout);
                    using (ManagementClass dsm = new ManagementClass(new ManagementScope("root\\WMI"), new ManagementPath("PELTANO_WMI_GLOBAL_METHODS"), null))
                    {
                        Stopwatch stopwatch = new Stopwatch();
                        // The method is invoked once per instance of the class; with no instances
                        // nothing is sent and nothing is logged after "Enter".
                        foreach (ManagementObject wmiInterface in dsm.GetInstances())
                        {
                            // Input parameters are taken from the class method definition on every
                            // pass, and only Timeout is set.
                            ManagementBaseObject inParameters = dsm.Methods["SynchronizeDsmWithArray"].InParameters;
                            inParameters["Timeout"] = Timeout;
                            // Reset and Start time each call on its own, so the logged time is per
                            // instance.
                            stopwatch.Reset();
                            stopwatch.Start();
                            ManagementBaseObject outParameters = wmiInterface.InvokeMethod("SynchronizeDsmWithArray", inParameters, null); // wmiInterface is ManagementObject scoped to root\WMI and class PELTANO_WMI_GLOBAL_METHODS
                            stopwatch.Stop();
                            // The returned status is written as eight hex digits.
                            Log.Information("{0} Submitted, ElapsedMilliseconds={1}, status={2:X8}h", "SynchronizeDsmWithArray", stopwatch.ElapsedMilliseconds, outParameters["status"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }


        private void RefreshDiscoveredIscsiTargets()
        {
            // _actionLock keeps this refresh from overlapping other actions that take the same
            // lock.
            lock (_actionLock)
            {
                try
                {
                    // If GetIscsiTargets throws, the cursor reset, the delay reset and the button
                    // update are all skipped; only the error is logged.
                    _waitCursorTimeout.Start();
                    GetIscsiTargets(_refresh, true);
                    Dispatcher.Invoke(new ResetCursorDelegate(this.ResetCursorToArrow));
                    _sleepDelay = 0;
                    Application.Current.Dispatcher.Invoke(() => { UpdateTargetButtons(); }); // Update while locked to avoid disconnect cache mismatch
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            }
        }

        private void ApplySettings()
        {
            //
            // Write out Initiator IP Addresses configured in "Includes/Excludes Tab"
            //
            if (_includeExcludeChanged)
            {
                // Only NWTException is caught here; any other exception from saving leaves this
                // method before the flags below are cleared.
                try
                {
                    // UseDefaultDataIfMissing suppresses data-issue reports while writing. Only the excluded list
                    // is saved; the included set follows from the usable ports.
                    ApplicationDataAdmin appDataAdmin = new ApplicationDataAdmin(ApplicationData.DataIssues.UseDefaultDataIfMissing);
                    appDataAdmin.SetExcludedIps(IncludeExcludeIp.GetIPAddressList(_excludedIpAddressList));
                }
                catch (NWTException ex)
                {
                    Log.Error(ex);
                }
            }

            // Both flags are cleared even when the save failed, so it is not retried until the
            // list changes again. _targetPortalsChanged is cleared without anything being written
            // for it here.
            _includeExcludeChanged = false;
            _targetPortalsChanged = false;
        }
    }
}
