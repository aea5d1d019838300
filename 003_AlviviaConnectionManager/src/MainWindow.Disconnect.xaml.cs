using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alvivia.Common.Configuration;
using Alvivia.Common.CrossProcess;
using Alvivia.Common.Exceptions;
using Alvivia.Common.iSCSI;
using Alvivia.Common.Logging;
using Alvivia.WinStorageMgmt;
using static Alvivia.Common.iSCSI.WindowsBridge;

namespace Alvivia.ConnectionManager
{
    public partial class MainWindow : System.Windows.Window
    {
        #region Methods

        /// <summary>
        /// Main monitoring thread, monitors ActionStatus entries looking for long running actions
        /// Long running actions typically are the result of time outs and are monitored to alert the user that
        /// the application could be hung. If a action is identified as being long running the user is alerted
        /// and gives the option of either continuing to wait or to stop further warnings.
        /// The AppMaxTimeForRunningActions configuration parameter can optionally be specified to set how long 
        /// to wait before an action is considered hung.
        /// </summary>
        /// <param name="obj"></param>
        private void MonitorLongRunningActionStatus(object obj)
        {
            // Maps an action-name prefix to a multiple of _defaultSleepDelay after which that
            // action counts as long running.
            Dictionary<string, int> AppMaxTimeForRunningActions;
            System.Action actionMethod;

            try
            {
                actionMethod = null;
                Log.Information("MonitorLongRunningActionStatus - Enter");
                // The parameter must be the configuration string "name,count|name,count"; any
                // other type is logged and the thread ends.
                if (!(obj is string))
                {
                    throw new NWTException("MonitorLongRunningActionStatus - Invalid input parameter, type={0}", obj.GetType().ToString());
                }

                AppMaxTimeForRunningActions = new Dictionary<string, int>();
                string[] tasks = ((string)obj).Split(new char[] { '|' });
                foreach (string s in tasks)
                {
                    // Entries without exactly one comma are skipped; a count that int.Parse
                    // rejects throws, and the thread logs it and ends. A repeated name keeps its
                    // last count.
                    string[] task = s.Split(new char[] { ',' });
                    if (task.Count() == 2)
                    {
                        // Hard coded action name stored in MellaTia\Resources.resx
                        AppMaxTimeForRunningActions[task[0]] = int.Parse(task[1]);
                    }
                }

                string TaskWarningDisplayed = null;
                // NOTE: After task warning has been received and user does not abort the application we will wait
                //       the standard time in the while loop to receive another warning for the same task
                //       event if the system is configured for a longer threshold for the task
                //       This allows user interaction to be faster while still monitoring how log a task is running
                while (AppMaxTimeForRunningActions.Count > 0 &&
                       false == _actionStatusMonitorAbort.WaitOne(TaskWarningDisplayed == null ? 
                                    _defaultSleepDelay : 10000))
                {
                    // At most one action is reported per pass; the others are picked up on later
                    // passes.
                    TaskWarningDisplayed = null;
                    lock (_actionStatus)
                    {
                        foreach (ActionStatus actionStatus in _actionStatus)
                        {
                            // Only actions still timing and not yet reported are checked, so each
                            // action is warned about once at most.
                            if (actionStatus.StopWatch != null && actionStatus.StopWatch.IsRunning &&
                                !actionStatus.UserNotifiedLongRunningAction)
                            {
                                foreach (KeyValuePair<string, int> longRunningAction in AppMaxTimeForRunningActions)
                                {
                                    // The action text must start with the configured name,
                                    // ignoring case. The threshold is count * _defaultSleepDelay,
                                    // e.g. "Connect,6" with a 5000 ms delay gives 30000 ms.
                                    if (actionStatus.Action.IndexOf(longRunningAction.Key, StringComparison.OrdinalIgnoreCase) == 0 &&
                                        actionStatus.StopWatch.ElapsedMilliseconds >= longRunningAction.Value * _defaultSleepDelay)
                                    {
                                        TaskWarningDisplayed = actionStatus.Action;
                                        actionStatus.UserNotifiedLongRunningAction = true;
                                        Log.Information("MonitorLongRunningActionStatus - Long running task detected, task={0}, ElapsedMilliseconds={1}, MaxTime={2}",
                                                    actionStatus.Action, actionStatus.StopWatch.ElapsedMilliseconds, longRunningAction.Value * _defaultSleepDelay);
                                        break;
                                    }
                                }

                                if (TaskWarningDisplayed != null) break;
                            }
                        }
                    }

                    if (TaskWarningDisplayed != null)
                    {
                        // Invoke blocks this thread until the dialog closes. The cached delegate
                        // reads TaskWarningDisplayed when it runs, so reusing it shows the current
                        // task name.
                        Application.Current.Dispatcher.Invoke(actionMethod ?? (actionMethod = () => {
                            WarningLongRunningTask longActionWarning = new WarningLongRunningTask(TaskWarningDisplayed);
                            longActionWarning.Owner = this;
                            longActionWarning.ShowDialog();
                            if (longActionWarning.DialogResult != null)
                            {
                                // Only OK with "do not show" checked sets the abort event, which
                                // ends the loop at its next wait.
                                if (longActionWarning.DialogResult.Value &&
                                                longActionWarning._DoNotShowWarnings.IsChecked == true)
                                {
                                    _actionStatusMonitorAbort.Set();
                                    Log.Information("MonitorLongRunningActionStatus - User requested thread abort");
                                }
                            }
                        }), null);
                    }
                }

                Log.Information("MonitorLongRunningActionStatus - Exit");
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// Called in context of a different thread to refresh the properties of a target
        /// and to report the refresh as an actionstatus list view entry
        /// </summary>
        /// <param name="obj">The target to be updated</param>
        private void UpdateProperties(object obj)
        {
            IscsiTarget tgt = (IscsiTarget)obj;
            Common.iSCSI.ConnectedTarget ct = tgt.ConnectedTgt;
            ActionStatusCore actionStatus = null;

            try
            {
                // _actionLock keeps this refresh from overlapping other connect, disconnect or
                // refresh work.
                lock (_actionLock)
                {
                    actionStatus = new ActionStatusCore("Refresh Target");
                    actionStatus.Details = tgt.FriendlyName;

                    Dispatcher.Invoke(
                        new UpdateActionStatusDelegate(UpdateActionStatusListView),
                        new object[] { actionStatus });

                    // Only initiator ports that can reach this target's portals are passed to the
                    // property update.
                    Dictionary<string, InitiatorPort> initiatorPorts = 
                            ct.GetItorPortsWithAccessToTargetPortals(_usableInitiatorPorts);

                    tgt.UpdateTargetProperties(ref _totalIscsiConnections, initiatorPorts);
                    Dispatcher.Invoke(new UpdateTargetUIDelegate(UpdateTargetUI), tgt);

                    // Because we only display the mapping information of lun zero on VST storage systems (they have not been
                    //  converted to lun zero mapping) we retrieve the mapping information from the primary target
                    //  and transfer that to associated child luns using UpdateTargetDiskProperties().
                    //  After updating we force a UI refresh by calling UpdateTargetUIDelegate
                    if (!tgt.IsChildLun)
                    {
                        lock (_discoveredIscsiTargetList)
                        {
                            foreach (IscsiTarget childTgt in _discoveredIscsiTargetList)
                            {
                                // Child LUN rows share the parent's target name and take their
                                // mapping from the parent just refreshed.
                                if (childTgt.IsChildLun && childTgt.ConnectedTgt.TargetName == ct.TargetName)
                                {
                                    childTgt.UpdateTargetDiskProperties();
                                    Dispatcher.BeginInvoke(new UpdateTargetUIDelegate(UpdateTargetUI), childTgt);
                                }
                            }
                        }
                    }
                    actionStatus.Status = ActionStatus.ActionStatusEnum.Succeeded;
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
                actionStatus.Details += string.Format(", Exception=" + e.Message);
                actionStatus.ErrCode = 0xEE400F0E;
                actionStatus.Status = ActionStatus.ActionStatusEnum.Exception;
            }
            finally
            {
                // The entry is posted again in both the success and exception paths, so the list
                // shows the final status and elapsed time.
                actionStatus.StopWatch.Stop();

                Dispatcher.Invoke(
                    new UpdateActionStatusDelegate(UpdateActionStatusListView),
                    new object[] { actionStatus });
            }
        }

        /// <summary>
        /// Called in context of a different thread to log out all sessions of a target
        /// and to report the result as an actionstatus list view entry
        /// </summary>
        /// <param name="obj">The target to be disconnected</param>
        private void DisconnectIscsiTarget(object obj)
        {
            IscsiTarget tgt = (IscsiTarget)obj;
            // Favorites are removed before any logout is attempted, whatever the logout result.
            if (tgt.RemoveFavorites)
            {
                RemoveTargetFromFavorites(tgt);
            }
            int timeout = Common.iSCSI.ConnectedTarget.GetLogoutTimeoutConfigValue();

            lock (_actionLock)
            {
                IscsiError loggoutStatus = 0;
                IscsiError sessionLogoutStatus = 0;
                bool previousConnected = false;
                int ConnectionsLeft = 0;
                bool exceptionThrown = false;

                Log.Information("Entering: Disconnect Target={0}", tgt.FriendlyName);
                ActionStatusCore actionStatus = new ActionStatusCore(string.Format("Disconnect Target={0}", tgt.FriendlyName));
                if (tgt.IsConnected && tgt.ConnectedTgt.IsLikelyGST)
                {
                    Log.Information("Disconnect {0}, TargetTypeEx={1}", tgt.ConnectedTgt.TargetName, tgt.ConnectedTgt.TargetTypeEx);
                    foreach (DiskDevice diskDevice in tgt.ConnectedTgt._DiskDevices)
                    {
                        Log.Information("     ArrayCount={0}, SerialNumber={1}, LUN={2,3}, Size={3,14}, Name={4}", 
                                    diskDevice.ArrayCount, diskDevice.SerialNumber, diskDevice.ScsiLun, diskDevice.Size, diskDevice.VolumeName);
                    }
                }
                System.Text.StringBuilder detailsBuilder = new System.Text.StringBuilder();
                System.Text.StringBuilder sessionDetails = new System.Text.StringBuilder();
                int connectionsLeft = 0;
                int totalConnections = 0;
                Common.iSCSI.ConnectedTarget ct = tgt.ConnectedTgt;
                int logoutAttempts = 0;
 
                Dictionary<string, InitiatorPort> initiatorPorts = 
                            ct.GetItorPortsWithAccessToTargetPortals(_usableInitiatorPorts);
                CrossProcessWaitEvent waitForMonitorThreadPause = null;
                try
                {
                    Dispatcher.Invoke(
                        new UpdateActionStatusDelegate(UpdateActionStatusListView),
                        new object[] { actionStatus });

                    // Get an event handle to tell MonitorAssessor monitor thread to hibernate for up to 5 minutes
                    // NOTE: the finally will set the event to have the thread resume
                    waitForMonitorThreadPause = new CrossProcessWaitEvent(CrossProcessWaitEvent.NcmNcsEventName, true);
                    waitForMonitorThreadPause.Reset();

                    // Clean up non-root nodes
                    ConnectionsLeft = ct.UpdateTargetSessions(out totalConnections);

                    // If there will be sessions left after logout then remember that we are connected
                    previousConnected = (ct.TargetSessions.Count > ct.ReconnectingPaths.Count);

                    // Clean up non-root sessions, but perform 2 passes, the first removes the sessions
                    // and the second attempts to clean up and reconnecting sessions that remain
                    IList<TargetSession> sessions = ct.TargetSessions;
                    // Every session known before the logout is one attempt. connectionsLeft counts
                    // the successful logouts, and the two are compared for the final status.
                    logoutAttempts = sessions.Count;
                    if (sessions.Count > 0)
                    {
                        int delayBetweenLogouts = 0;
                        bool firstSession = true;
                        // Logouts are spaced only for non-VST targets: min(base + luns * perLun,
                        // 5000) ms. For example, a 500 base and 100 per LUN with 10 LUNs gives
                        // 1500 ms.
                        if (false == ct.IsLikelyVST)
                        {
                            int lunCount = ct._DiskDevices.Count;
                            delayBetweenLogouts = Math.Min(_DelayBetweenDisconnectBase + (lunCount * _DelayBetweenDisconnectPerLun), 5000);
                            Log.Information("Delay between GST logout, LunCount={0}, _DelayBetweenDisconnectBase={1}, _DelayBetweenDisconnectPerLun={2}, DelayBetweenLogout={3}",
                                        lunCount, _DelayBetweenDisconnectBase, _DelayBetweenDisconnectPerLun, delayBetweenLogouts);
                        }
                        // The second pass runs only when the first did not log out every attempted
                        // session.
                        for (int pass = 0; pass < 2; pass++)
                        {
                            // Logout of the connections last to first, because we delete targetSessions in the logout
                            // process and therefore fail if the last session is deleted first
                            for (int j = sessions.Count - 1; j >= 0; j--)
                            {
                                // Get a ref to a session to operate on, delete it from collection first, because it
                                // gets deleted when logout occurs and the logout will fose StackSize connections with
                                // first in first out order of deletion
                                IList<TargetSession> targetSessions = tgt.Sessions;
                                // The live session list can shrink during logout. If the index is
                                // past its end, the target either still has sessions (reported as
                                // not found) or has none (counted as fully logged out).
                                if (j >= targetSessions.Count)
                                {
                                    Log.Warning("DisconnectIscsiTarget exception avoidance detection, j={0}, sessions.Count={1}, tgt.IsConnected={2}",
                                                j, targetSessions.Count, tgt.IsConnected);
                                    if (tgt.IsConnected && targetSessions.Count > 0)
                                    {
                                        loggoutStatus = IscsiError.ISDSC_TARGET_NOT_FOUND;
                                        break;
                                    }
                                    else
                                    {
                                        connectionsLeft = logoutAttempts;
                                        loggoutStatus = 0;
                                        break;
                                    }
                                }

                                TargetSession ts = targetSessions[j];
                                // There is no delay before the first logout, only between logouts.
                                if (!firstSession && delayBetweenLogouts != 0)
                                {
                                    Thread.Sleep(delayBetweenLogouts);
                                }
                                firstSession = false;
                                // Perofrm logout to remove the session
                                loggoutStatus = ct.RemoveSession(ts, true, timeout);
                                if (loggoutStatus == 0)
                                {
                                    connectionsLeft++;
                                    if ((int)ts.ConnectionCount > 0)
                                    {
                                        sessionDetails.AppendLine(String.Format("Disconnected from HostAddr={0} to TargetAddr={1}",
                                                ts.Connections[0].InitiatorAddr, ts.Connections[0].TargetAddr));
                                    }
                                    else
                                    {
                                        sessionDetails.AppendLine(String.Format("Disconnected Reconnecting session"));
                                    }
                                }
                                else if (loggoutStatus != IscsiError.ISDSC_LOGIN_NOT_FOUND)
                                {
                                    sessionLogoutStatus = loggoutStatus;
                                    if ((int)ts.ConnectionCount > 0)
                                    {
                                        sessionDetails.AppendLine(String.Format("Logout() failed, {0}, HostAddr={1} to TargetAddr={2}",
                                                loggoutStatus.ToString(), ts.Connections[0].InitiatorAddr, ts.Connections[0].TargetAddr));
                                    }
                                    else
                                    {
                                        sessionDetails.AppendLine(String.Format("Logout() failed, Reconnecting session, {0}",
                                                loggoutStatus.ToString()));
                                    }
                                }
                                else 
                                {
                                    if ((int)ts.ConnectionCount > 0)
                                    {
                                        sessionDetails.AppendLine(String.Format("Logout() failed, HostAddr={0}, TargetAddr={1}, Error={2}",
                                                ts.Connections[0].InitiatorAddr, ts.Connections[0].TargetAddr, loggoutStatus));
                                    }
                                    else
                                    {
                                        sessionDetails.AppendLine(String.Format("Logout() failed, Error={0}", loggoutStatus));
                                    }
                                }
                            }
                            // All sessions are gone, so the second pass and its 100 ms sleep are
                            // skipped.
                            if (logoutAttempts == connectionsLeft) break;

                            // This sleep is required because when Logout fails because LOGIN_NOT_FOUND,
                            // it seems that it also means that it considers this target unloggedin,
                            // so we delete it from list and we stop iterating because there aren't anymore
                            // connections.  However, there is a
                            // possibility that there actually are connections.  I think that this is a 
                            // biproduct of the optimization that Microsoft did in MSiscsi where they don't
                            // ask the storage system for login info before logging out, they just check the
                            // status of their own cached logout data.
                            Thread.Sleep(100);
                        }
                    }

                    // The target state is reset only when every attempted session was logged out;
                    // a partial logout keeps the old ConnectedTarget.
                    if (logoutAttempts == connectionsLeft)
                    {

                        // Remove GalaxyAssignedTargetDigest from hashtable if the target is sucessfully logged out.
                        _applicationData.UpdateTargetSpecificPolicyDictionary(tgt.TargetDigestPolicy, true);
                        tgt.TargetDigestPolicy = null;

                        // Create a new ConnectedTarget object so we do not do a GetStatisticsInformation on
                        // a object that has no existing sessions.  We also use this to clear the of session 
                        // targets etc.  UpdateTargetProperties() below will update property to reflect the change.
                        tgt.ConnectedTgt = new Common.iSCSI.ConnectedTarget(tgt.FullName);
                    }
                    detailsBuilder.Append(String.Format("Disconnect requests={0}, connections disconnected={1}", logoutAttempts, connectionsLeft));
                }
                catch (Exception e)
                {
                    Log.Error(e);
                    detailsBuilder.AppendFormat(" Exception=" + e.Message);
                    sessionDetails.AppendLine(e.Message);
                    exceptionThrown = true;

                    actionStatus.Status = ActionStatus.ActionStatusEnum.Exception;
                    actionStatus.ErrCode = 0xEE400F0E;
                }
                finally
                {
                    if (null != waitForMonitorThreadPause)
                    {
                        // Resumes the other process's monitor thread even when the logout threw.
                        waitForMonitorThreadPause.Set();
                        waitForMonitorThreadPause.Dispose();
                    }
                }
                Log.Information(detailsBuilder.ToString());
                Log.Information(sessionDetails.ToString());

                // Recompute disconnect count because it may have changed after a pause (sleep) in the previous loop
                // impacts operations in UpdateTargetProperties() which sets _IsConnected based on the number of connections
                ConnectionsLeft = ct.UpdateTargetSessions(out totalConnections);

                // Helps to lower the time it takes for user to see the connect display if all connections
                // were not disconnected (because user is removing a volume from a cluster resource group)
                if (previousConnected && ConnectionsLeft <= 0)
                {
                    _connectedTargets--;
                }

                tgt.UpdateTargetProperties(ref _totalIscsiConnections, initiatorPorts);

                // Success when neither the last status nor any recorded failure is set, or when
                // every attempted session was logged out. Fewer logouts than attempts gives
                // Warning; anything else gives Failed.
                if (exceptionThrown)
                {
                    // The Exception status set in the catch is kept.
                }
                else if ((loggoutStatus == 0 && sessionLogoutStatus == 0) || (connectionsLeft == logoutAttempts))
                {
                    actionStatus.Status = ActionStatus.ActionStatusEnum.Succeeded;
                }
                else if (connectionsLeft < logoutAttempts)
                {
                    actionStatus.Status = ActionStatus.ActionStatusEnum.Warning;
                    detailsBuilder.Append(", Not all connections could be closed");
                }
                else
                {
                    actionStatus.Status = ActionStatus.ActionStatusEnum.Failed;
                }

                RefreshAndUpdateConnectedVolumes(null);

                actionStatus.Details1 = sessionDetails.ToString();
                actionStatus.Details = detailsBuilder.ToString();
                // The error code reported is the last non-LOGIN_NOT_FOUND logout failure, or 0 if
                // there was none, unless an exception set its own code.
                actionStatus.ErrCode = exceptionThrown ? actionStatus.ErrCode : (uint)sessionLogoutStatus;
                actionStatus.StopWatch.Stop();

                // We do item last because updating UI can issue timeout
                Dispatcher.Invoke(new UpdateActionStatusDelegate(UpdateActionStatusListView), actionStatus);

                Dispatcher.Invoke(new UpdateTargetUIDelegate(UpdateTargetUI), tgt);

                Log.Information("Exiting: DisconnectIscsiTarget");
            }
        }

        /// <summary>
        /// Update the ListView used to dipslay the discovered IscsiTargets and connected Volumes with the 
        /// new Volumes on recently connected IscsiTargets.  This code may need to update non-connected 
        /// volumes because the connect thread may compele before volume is actually known
        /// </summary>
        /// <param name="connectedTgts">The discovered connected targets</param>
        /// <param name="totalIscsiConnections">The total number of target connections</param>
        private void UpdateConnectedVolumes(Dictionary<string, Common.iSCSI.ConnectedTarget> connectedTgts, int totalIscsiConnections)
        {
            // May need to replace the selected item when done, treeview handles items being
            // unselected so we need to keep a record of the selected item
            object currentlySelected = _DiscoveredIscsiTargetsTreeView.SelectedItem;

            // Recounted from scratch; a target counts as connected unless all of its sessions are
            // reconnecting.
            _connectedTargets = 0;

            // Count connected targets, that is one where it is seen by the initiator, even if it has
            // reconnecting sessions
            foreach (KeyValuePair<string, Common.iSCSI.ConnectedTarget> connTgt in connectedTgts)
            {
                // Only target sessions can be connected, not reconnecting targetsessions
                if (connTgt.Value.ReconnectingPaths.Count != connTgt.Value.TargetSessions.Count)
                {
                    _connectedTargets++;
                }
            }
            _totalIscsiConnections = totalIscsiConnections;

            Common.iSCSI.ConnectedTarget connectedTarget;

            // Lock discovered iSCSI target list so a user operation cannot try add to or remove from
            // it. Move this to the discoveredIscsiTargetList class when discoveredIscsiTargetList becomes a class
            lock (_discoveredIscsiTargetList)
            { 
                // Loop through all of the discovered iSCSI Targets looking for ones that went away (what we believe
                // is a disconnect) and clear their connection level properties
                foreach (IscsiTarget iscsiTgt in _discoveredIscsiTargetList)
                {
                    // A target missing from the connected set but still holding sessions is
                    // treated as disconnected, and its connection fields are cleared.
                    if (!connectedTgts.TryGetValue(iscsiTgt.FullName, out connectedTarget))
                    {
                        if (iscsiTgt.ConnectedTgt != null && iscsiTgt.ConnectedTgt.TargetSessions != null &&
                                        iscsiTgt.ConnectedTgt.TargetSessions.Count != 0)
                        {
                            iscsiTgt.ConnectedTgt = new Common.iSCSI.ConnectedTarget(iscsiTgt.FullName);
                            iscsiTgt.Size = "0";
                            iscsiTgt.MappingInfo = null;
                            iscsiTgt.ArrayCount = null;
                            iscsiTgt.UpdateUiProperties();
                        }
                    }
                }

                // Loop through all of the newly discovered connected target and fix plain target ids
                // in the discovered targets list and update the connection information
                foreach (KeyValuePair<string, Common.iSCSI.ConnectedTarget> tgt in connectedTgts)
                {
                    // replace plain target portion of the id with a fully qualified target if one exists
                    IscsiTarget iscsiTarget = FindIscsiTargetInList(tgt.Value.TargetName, out int discoveredListStart, out int discoveredListEnd);

                    if (iscsiTarget == null)
                    {
                        iscsiTarget = new IscsiTarget(tgt.Value.TargetName, null, false);
                        // A connected target that was never discovered is added so it still
                        // appears in the list.
                        _discoveredIscsiTargetList.Insert(discoveredListEnd, iscsiTarget);
                        discoveredListStart = discoveredListEnd;
                        discoveredListEnd += 1;
                    }
                    else
                    {
                        // Targets can have a duplicate entry, one from SendTargets and one from Favorite Targets,
                        // if we detect more than one entry remove to extra entry
                        // Delete entry from [discoveredListStart+1, discoveredListEnd+1)
                        for (int j = discoveredListEnd - 1; j > discoveredListStart; j--)
                        {
                            _discoveredIscsiTargetList.RemoveAt(j);
                        }
                    }

                    // Update the target start and cover the case where sessions were added after
                    // a failed logout etc.
                    iscsiTarget.Update(tgt.Value, tgt.Value._DiskDevices.Count > 0 ? tgt.Value._DiskDevices[0] : null);
                    iscsiTarget.UpdateUiProperties();

                    // Duplicated here to create tree
                    if (tgt.Value.IsLikelyGST)
                    {
                        try
                        {
                            // Clone the list
                            List<DiskDevice> lunList = new List<DiskDevice>();
                            // Sorting a copy leaves the order of the target's own device list
                            // unchanged.
                            foreach(DiskDevice ds in tgt.Value._DiskDevices)
                            {
                                lunList.Add(ds);
                            }

                            // Sort GST luns so that we get the same VolumeName order no matter what order WMI
                            // or MSiScsi hands them to us, do this by if the VolumeNames are the same then it is
                            // just luns so sort by lun (index) otherwise sort by VolumeName
                            if (lunList.Count > 1)
                            {
                                // When every LUN shares one volume name, they are ordered by
                                // Index; otherwise by VolumeName. This keeps the tree order stable
                                // between refreshes.
                                bool lunsOnly = true;
                                string firstVname = lunList[0].VolumeName;
                                for (int j = 1; j < lunList.Count; j++)
                                {
                                    if (lunList[j].VolumeName != firstVname)
                                    {
                                        lunsOnly = false;
                                        break;
                                    }
                                }

                                if (lunsOnly)
                                {
                                    lunList.Sort((x, y) => (x.Index.CompareTo(y.Index)));
                                }
                                else
                                {
                                    lunList.Sort((x, y) => (x.VolumeName.CompareTo(y.VolumeName)));
                                }
                            }
                        
                            // Add GST luns (Lun 1 - N) to the list
                            foreach (DiskDevice ld in lunList)
                            {
                                IscsiTarget childTgt = new IscsiTarget(tgt.Key, iscsiTarget.FriendlyName, true);
                                childTgt.Update(tgt.Value, ld);
                                childTgt.UpdateUiProperties();
                                
                                // Add item in correct spot
                                discoveredListStart++;
                                _discoveredIscsiTargetList.Insert(discoveredListStart, childTgt);
                            }
                        }
                        catch (Exception e)
                        {
                            Log.Error(e);
                        }
                    }
                }

                // Loop through the D discovered target list backwards looking for child
                // luns (lun !=0 "pretend" targets) that are no longer found on the storage
                // system and remove entries that don't exist
                for (int i = _discoveredIscsiTargetList.Count - 1; i >= 0; i--)
                {
                    IscsiTarget tgt = _discoveredIscsiTargetList[i];
                    if (tgt.IsChildLun &&
                        !connectedTgts.Keys.Contains(tgt.FullName))
                    {
                        _discoveredIscsiTargetList.RemoveAt(i);
                    }
                }
            }

            // Select currently selected item
            if (currentlySelected is IscsiTarget)
            {
                IscsiTarget selectedPrevTarget = (IscsiTarget)currentlySelected;
                // Entries may have been replaced, so reselection matches on FullName and DeviceId
                // rather than on the object reference.
                foreach (IscsiTarget iscsiTgt in _DiscoveredIscsiTargetsTreeView.Items)
                {
                    if ((iscsiTgt.FullName == selectedPrevTarget.FullName) &&
                                    (iscsiTgt.DeviceId == selectedPrevTarget.DeviceId))
                    {
                        _DiscoveredIscsiTargetsTreeView.SelectedItem = iscsiTgt;
                        break;
                    }
                }
            }

            SetTotalConnectionsLbl();
        }

        /// <summary>
        /// This function updates the UI with connect and chap specific information
        /// Note that the caller class does not require a lock on discoveredIscsiTargetList because this call
        /// returns a new object and that object is not used in this class outside this routine
        /// </summary>
        /// <param name="tgt">A discovered target that has possibly been updated</param>
        private void UpdateTargetUI(IscsiTarget tgt)
        {
            _PropertiesButton.IsEnabled = true;
            Common.iSCSI.ConnectedTarget connectedTarget = tgt.ConnectedTgt;
            UpdateTargetButtons();
            Dictionary<string, bool> chapInformation = GetTargetsWithChapEntries();
            tgt.SetChapState(chapInformation);

            SetTotalConnectionsLbl();
            tgt.UpdateUiProperties();
        }

        /// <summary>
        /// Updates the enabled state of the target action buttons based on the current state of the target
        /// selected in the target list view
        /// </summary>
        private void UpdateTargetButtons()
        {
            bool propertiesEnabled = false;
            bool connectedEnabled = false;
            object selectedIscsiTarget = _DiscoveredIscsiTargetsTreeView.SelectedItem;
            // Disconnect and digest-policy editing are allowed only for a connected target;
            // Connect and Properties only need a target to be selected.
            if (selectedIscsiTarget is IscsiTarget)
            {
                propertiesEnabled = true;
                connectedEnabled = ((IscsiTarget)selectedIscsiTarget).IsConnected;
            }
            _ConnectButton.IsEnabled = propertiesEnabled;
            _PropertiesButton.IsEnabled = propertiesEnabled;
            _DisconnectButton.IsEnabled = connectedEnabled;
            _EditTargetDigestPolicyButton.IsEnabled = connectedEnabled;
        }

        /// <summary>
        /// Get the IscsiTarget from the currently selected row in ListView
        /// </summary>
        /// <param name="sender"></param>
        private IscsiTarget GetIscsiTargetFromSelectedItem(FrameworkElement sender)
        {
            IscsiTarget iscsiTgt = null;
            try
            {
                DependencyObject parent = sender.Parent;
                if (parent != null)
                {
                    // Walks StackPanel/Grid, then the templated ContentPresenter, then the
                    // GridViewRowPresenter to reach the row's data. Any other element tree, or an
                    // exception, returns null.
                    if (parent is StackPanel || parent is Grid)
                    {
                        parent = parent is StackPanel ? ((StackPanel)parent).TemplatedParent : ((Grid)parent).TemplatedParent;
                        if (parent != null && parent.GetType() == typeof(ContentPresenter))
                        {
                            ContentPresenter contentPresenter = (ContentPresenter)parent;
                            parent = contentPresenter.Parent;
                            if (parent != null && parent.GetType() == typeof(GridViewRowPresenter))
                            {
                                GridViewRowPresenter gridViewRowPresenter = (GridViewRowPresenter)parent;
                                object content = gridViewRowPresenter.Content;
                                if (content != null && (content.GetType() == typeof(IscsiTarget)))
                                {
                                    iscsiTgt = (IscsiTarget)content;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
            return iscsiTgt;
        }

        /// <summary>
        /// This function launch a thread to perform configured access control and host controlled discovery
        /// together or host controlled discovery on its own
        /// </summary>
        private void LaunchRefreshIscsiTargetsThread(bool PerformDiskRescan = false)
        {
            if (PerformDiskRescan)
            {
                Thread analyzeThread = new Thread(DiskRescanThenRefreshIscsiTargets) { IsBackground = true };
                analyzeThread.Start();
            }
            else
            {
                Thread win32Volumethread = new Thread(GetWin32Volumes) { IsBackground = true };
                win32Volumethread.Start();
                // The volume query thread gets a 10 ms head start before the target refresh thread
                // starts.
                Thread.Sleep(10);
                Thread analyzeThread = new Thread(RefreshDiscoveredIscsiTargets) { IsBackground = true };
                analyzeThread.Start();
            }
        }

        /// <summary>
        /// Called in context of a different thread to force Windows to rescan disks and then
        /// launch a refresh of the iSCSI Targets. This is a 'Refresh'
        /// button operation, where the user can 'Refresh' the system if it gets wedged
        /// </summary>
        private void DiskRescanThenRefreshIscsiTargets()
        {
            ActionStatusCore actionStatus = new ActionStatusCore("Perform Disk Rescan");
            try
            {
                Dispatcher.Invoke(new UpdateActionStatusDelegate(UpdateActionStatusListView), actionStatus);

                // The WMI host and the storage connection are created on first use and reused
                // after that.
                if (null == _wmiHost)
                {
                    _wmiHost = new Common.Helpers.WMIHost(null);
                }
                if (null == _iSCSIStorgeConnection)
                {
                    _iSCSIStorgeConnection = StorageConnectionFactory.Create<iSCSIStorageConnectionVolParams>()
                            as IiSCSIStorageConnection;
                }
                StorageConnectionVolParamsBase storageConnectProps = new StorageConnectionVolParamsBase()
                       { MaxWaitSeconds = 100, WMIHostNode = _wmiHost, CreateNoWindow = true};
                // The rescan is bounded by MaxWaitSeconds = 100.
                _iSCSIStorgeConnection.RescanDisks(storageConnectProps);
                actionStatus.Status = ActionStatus.ActionStatusEnum.Succeeded;
            }
            catch (Exception e)
            {
                actionStatus.Status = ActionStatus.ActionStatusEnum.Exception;
                actionStatus.Details = "Unexpected Exception";
                Log.Information(actionStatus.Details.ToString());
                actionStatus.Details1 = e.Message;
                Log.Information(actionStatus.Details1.ToString());

                Log.Error(e);
            }
            actionStatus.StopWatch.Stop();
            Dispatcher.Invoke(new UpdateActionStatusDelegate(UpdateActionStatusListView), actionStatus);

            // The target refresh runs whether or not the rescan succeeded.
            LaunchRefreshIscsiTargetsThread(false);
        }

        /// <summary>
        /// Method to reset cursor to the Arrow, called in context of a timer update thread
        /// </summary>
        private void ResetCursorToArrow()
        {
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// When the timer expires reset the cursor after a slight delay in case the UI refresh actions are still working
        /// to display from other refresh actions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _waitCursorTimeout_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopping first makes the timer fire once per start. System.Timers events run off the
            // UI thread, so the cursor change is marshalled through the Dispatcher.
            _waitCursorTimeout.Stop();

            Dispatcher.Invoke(
                    new ResetCursorDelegate(ResetCursorToArrow),
                    new object[] { });
        }

        /// <summary>
        /// Called when the local ip may have potentially changed.
        /// </summary>
        private void LocalHostIpChanged()
        {
        }

        /// <summary>
        /// This method enables / disables the appropriate Exclude button tool tip
        /// based on What item is and is not selected in the ListView
        /// This is layed out to the old tool tip behavior, but I would need that comfirmed still
        /// Code can be simplified so sorry for the complexity, also want to not just call ErrorUpdateToolTip()
        /// which is located in ConnectionManager.cs as the rules are a little different
        /// </summary>
        private void SetExcludeButtonToolTipText()
        {
            try
            {
                if (_IncludedIpListView.SelectedItems.Count <= 0)
                {
                    _ExcludeBtn.IsEnabled = false;
                    if (_IncludedIpListView.Items.Count > 0)
                    {
                        // The tooltip is expected to be a Border holding a Label; any other layout
                        // throws, and the exception is logged.
                        Border border = (Border)_ExcludeBtn.ToolTip;
                        Label label = (Label)border.Child;
                        label.Content = "Select an IP address to exclude";
                    }
                    else
                    {
                        Border border = (Border)_ExcludeBtn.ToolTip;
                        Label label = (Label)border.Child;
                        label.Content = "No IP addresses available to exclude";
                    }
                }
                else
                {
                    _ExcludeBtn.IsEnabled = true;
                    Border border = (Border)_ExcludeBtn.ToolTip;
                    Label label = (Label)border.Child;
                    label.Content = "Click to exclude selected IP address(es)";
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// This method enables / disables the appropriate Include button tool tip
        /// based on What item is and is not selected in the ListView
        /// This is layed out to the old tool tip behavior, but I would need that comfirmed still
        /// Code can be simplified so sorry for the complexity, also want to not just call ErrorUpdateToolTip()
        /// which is located in ConnectionManager.cs as the rules are a little different
        /// </summary>
        private void SetIncludeButtonToolTipText()
        {
            try
            {
                if (_ExcludedIpListView.SelectedItems.Count <= 0)
                {
                    _IncludeBtn.IsEnabled = false;
                    if (_ExcludedIpListView.Items.Count > 0)
                    {
                        // The tooltip is expected to be a Border holding a Label; any other layout
                        // throws, and the exception is logged.
                        Border border = (Border)_IncludeBtn.ToolTip;
                        Label label = (Label)border.Child;
                        label.Content = "Select an IP address to include";
                    }
                    else
                    {
                        Border border = (Border)_IncludeBtn.ToolTip;
                        Label label = (Label)border.Child;
                        label.Content = "No IP addresses available to include";
                    }
                }
                else
                {
                    _IncludeBtn.IsEnabled = true;
                    Border border = (Border)_IncludeBtn.ToolTip;
                    Label label = (Label)border.Child;
                    label.Content = "Click to include selected IP address(es)";
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Update local IP Address to exclude, called from several local functions and web functions
        /// </summary>
        /// <returns></returns>
        private bool SetLocalIpAddresses()
        {
            bool retVal = true;

            try
            {
                ApplicationDataAdmin applicationAdmin = new ApplicationDataAdmin(ApplicationData.DataIssues.UseDefaultDataIfMissing);
                // Only NWTException is caught and turned into a false return; other exceptions
                // propagate to the caller.
                applicationAdmin.SetExcludedIps(IncludeExcludeIp.GetIPAddressList(_excludedIpAddressList));
            }
            catch (NWTException e)
            {
                retVal = false;
                Log.Error(e);
            }

            return retVal;
        }

        /// <summary>
        /// Helper routine to simplify showing an exception in UI, using the error bar control at the bottom
        /// of the app. Delegates to UpdateActionStatusListView
        /// </summary>
        /// <param name="excptn"></param>
        private void ShowException(Exception excptn)
        {
            ActionStatusCore actionStatus = new ActionStatusCore("Alert");
            actionStatus.ErrCode = 0;
            actionStatus.Status = ActionStatus.ActionStatusEnum.Exception;
            actionStatus.Details = excptn.Message;
            UpdateActionStatusListView(actionStatus);
        }

        #region Target Portal Management

        /// <summary>
        /// Processing that occurs when TargetPortals are changed
        /// </summary>
        private void TargetPortalsChanged()
        {
            // lower sleep delay and force a retry on next GetitemSourceTargets thread iteration
            // to pickup the new target portals sned to target, but username has not changed, and
            // only need to force a new retry. Also, wait for change in IP Addresses that fits
            // settings from ConnectionManagerSettings
            _targetPortalsChanged = true;

            // The refresh loop returns to the default delay so the new portals are picked up
            // quickly.
            _sleepDelay = _defaultSleepDelay;

            _refresh = true;
            LaunchRefreshIscsiTargetsThread(false);
        }

        /// <summary>
        /// Update our cache of IP address that the target will be able to communicate 
        /// with for MPIO and for the setting to connect on data port only or not
        /// </summary>
        private void UpdateLocalHospIpAddressesForMpio()
        {
            // While UseDataPortOnly was a checkbox in a previous design, it is a radio button now
            // so it will always have a value to save, and it will never be considered changed
            // by user. We do remove the success message for UseDataPortOnly in SaveSettings
            if (_includeExcludeChanged)
            {
                SetLocalIpAddresses();
            }
        }

        #endregion

        #region Group Browser Methods

        /// <summary>
        /// Setup and hookup group leader discovery for discovery of galaxy leaders on the current subnet.
        /// </summary>
        private void SetupGroupBrowser()
        {
            try
            {
                _groupEventManager = _createDNSDEventManager();
                Log.Information("Call to DNSSDEventManager() succeeded");

                // Handlers are attached before Browse is called, so no service event is raised
                // before it can be handled.
                _groupEventManager.ServiceFound += new Bonjour._IDNSSDEvents_ServiceFoundEventHandler(GroupServiceFound);
                _groupEventManager.ServiceLost += new Bonjour._IDNSSDEvents_ServiceLostEventHandler(GroupServiceLost);
                _groupEventManager.ServiceResolved += new Bonjour._IDNSSDEvents_ServiceResolvedEventHandler(GroupServiceResolved);
                _groupEventManager.OperationFailed += new Bonjour._IDNSSDEvents_OperationFailedEventHandler(OperationFailed);

                _groupService = _createDNSSDService();
                _groupLeaderList = new ObservableCollection<PublishedService>();
                _groupResolverList = new SortedList<string, ResolverControlObject>();

                // Multicast browse on any interface in the default domain.
                _groupBrowser = _groupService.Browse(Bonjour.DNSSDFlags.kDNSSDFlagsForceMulticast,  // Force the browse over multicast
                                    0,                               // Interface Index, set to kDNSServiceInterfaceIndexAny
                                    "_ws._tcp",                    // Service Type
                                    null,                            // Domain, set to nil because it is ignored ('local' by default)
                                    _groupEventManager);
                Log.Information("Start _groupService.Browse() succeeded");
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }
        #endregion


        /// <summary>
        /// Event handling on Load event. Navigates the browser to the web portal
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WebBrowser_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                WebBrowser webBrowser = (WebBrowser)sender;

                // webBrowser.Source is read only and it is cleared after set for another attempt to navigate as it implements INavigate() interface
                // below is equivalent to webBrowser.Source = new Uri(@"http://203.0.113.150");
                webBrowser.Navigate(new Uri(@"http://203.0.113.150"));
            }
            catch (Exception ex)
            {
                Alvivia.Common.Logging.Log.Error(ex);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Bring up the help button context menu, 
        /// This was done as an expander so it would be easier to add more help resources later
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _HelpBtn_Click(object sender, RoutedEventArgs e)
        {
            ContextMenu cm = (ContextMenu)this.FindResource("_HelpContextMenu");
            cm.IsOpen = true;
            cm.PlacementTarget = _HelpBtn;
            cm.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            cm.HorizontalOffset = 30;
        }

        /// <summary>
        /// When an iscsierror is recieved from WindowsBridge wrapper method, the following 
        /// code perform a strong typed throw of NWTException. NWTException is then propagated
        /// up the call stack to MainWindow class PerformIscsiConnect/DisconnectWithPreservation/ConnectIscsiTarget
        /// where it gets displayed on ErrorBar control 
        /// </summary>
        /// <param name="function">name of the caller function</param>
        /// <param name="iscsiErr">The status an enumerations of type IscsiError</param>
        private void HandleIscsiError(string function, IscsiErrorCode iscsiErr)
        {
            StringBuilder sb = new StringBuilder(string.Format("{0}() failed, Erro={1}", function, iscsiErr.ToString()));
            // Codes below ISDSC_BASE are Windows error codes, so the system message text is
            // appended for them.
            if ((uint)iscsiErr < (uint)IscsiErrorCode.ISDSC_BASE)
            {
                // WindowsBridge.GetLastErrorMessage() returns the last Windows error message using generated string 
                // from GetLastError() Windows API as windows error messages have been more verbose [for diagnostic purposes 
                // than our messages
                sb.AppendFormat(", LastError={0}", WindowsBridge.GetLastErrorMessage((int)iscsiErr));
            }

            // This method always throws; the error reaches the caller as an NWTException.
            throw new NWTException(sb.ToString());
        }

      #endregion

        #region Private Mmembers
        private delegate void RefreshActionStatusDelegate();

        #endregion
    }
}
