/*
 * Connects an iSCSI target for the connection manager window, saves or clears CHAP credentials
 * after each login, removes a target's persistent logins, reloads configuration and host initiator
 * ports, and shows each action's progress in a status list. ConnectIscsiTarget and
 * RemoveTargetFromFavorites run under _actionLock, and the connect also resets a cross-process
 * event for its whole run. A connect first makes one session through MakeOneNewGoodConnection,
 * then adds sessions toward a computed optimal path count, waits for disks to mount, and builds a
 * summary. Each action creates an ActionStatusCore and posts it through the Dispatcher to
 * UpdateActionStatusListView at start and end, where it is matched by ID and either updated or
 * inserted at the top.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using Alvivia.Common.Configuration;
using Alvivia.Common.CHAP;
using Alvivia.Common.CrossProcess;
using Alvivia.Common.Logging;
using Alvivia.Common.iSCSI;
using static Alvivia.Common.iSCSI.WindowsBridge;
using MellaTia;

namespace Alvivia.ConnectionManager
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Takes an object and casts it to ConnectTargetParameter before the try block, so an
        /// argument of any other type throws out of the method rather than being reported as an
        /// Exception status. The lock is released either way.
        /// </summary>
        private void ConnectIscsiTarget(Object obj)
        {
            // Ensure atomic access
            lock (_actionLock)
            {
                // Both counts come from UpdateTargetSessions: the first is this target's
                // connection count, the second the overall iSCSI connection count. The first is
                // passed by ref into MakeOneNewGoodConnection, so the callee, not this method,
                // moves it toward optimalPathCount.
                int targetConnectionsBeforeConnectedCount = 0;
                int iscsiConnectionsBeforeCount = 0;

                // Records whether the target already had connections before this call, so
                // _connectedTargets is raised only when a target goes from zero connections to at
                // least one.
                bool gotAtLeastOneConnection = false;

                int goodConnectionCounter = 0;

                // MSGGRP: NCM_MsgID
                TraceEventType level = TraceEventType.Information;
                // Raised inside MakeOneNewGoodConnection once per failed AddNewSession call,
                // across every attempt made by this connect.
                int unsuccessfulAttempsCounter = 0;
                // Msg becomes the one-line summary (Details), and Msg1 becomes the diagnostic text
                // (Details1): per-login lines, NIC and portal listings, or the exception message.
                StringBuilder Msg = new StringBuilder(), Msg1 = new StringBuilder();

                ConnectTargetParameter parm = (ConnectTargetParameter)obj;
                IscsiTarget iscsiTarget = parm._iscsiTarget;
                bool includeInAutoConnect = parm._isPersistent;

                // errorResult holds the result of the latest attempt, and prevFailError holds the
                // first failure of the extra-connection loop. Once prevFailError is not NO_ERROR,
                // the loop stops, the disk-mount wait is skipped and the status becomes Failed.
                WindowsBridge.IscsiError errorResult = 0;
                WindowsBridge.IscsiError prevFailError = 0;

                String statusMessageCaption = String.Format("Connect Target={0}", iscsiTarget.FriendlyName);
                Log.Information(statusMessageCaption);

                ActionStatusCore actionStatus = new ActionStatusCore(statusMessageCaption);

                ConnectedTarget connectedTarget = iscsiTarget.ConnectedTgt;

                CrossProcessWaitEvent waitEvent = null;

                try
                {
                    // Posts the action's starting state to the UI list before any work begins.
                    // Invoke blocks until the UI thread has run UpdateActionStatusListView.
                    this.Dispatcher.Invoke(new UpdateActionStatusDelegate(UpdateActionStatusListView), actionStatus);

                    // Only one process is permitted to connect at a time.
                    waitEvent = new CrossProcessWaitEvent(CrossProcessWaitEvent.NcmNcsEventName, true);
                    // Reset and Set in finally bracket the whole connect for other processes. If
                    // the constructor throws, waitEvent stays null and finally skips Set and
                    // Dispose.
                    waitEvent.Reset();

                    // NOTE: Only detects active iSCSI connections from active nic, would not detect from deactivated nic that used to have a connection.
                    Dictionary<string, InitiatorPort> iniPortsWithTgtPortalAccess = connectedTarget.GetItorPortsWithAccessToTargetPortals(_usableInitiatorPorts);

                    // An empty dictionary means no usable initiator port can reach any target
                    // portal, which leads to the warning branch that lists host NICs against
                    // target portals.
                    if (iniPortsWithTgtPortalAccess.Count > 0)
                    {
                        // INFO: Update Application Data to use the latest user settings.
                        ulong refreshStart = WindowsBridge.GetTickCount64();
                        // Reloaded here because MaxWorkingIscsiConnections, the digest settings
                        // read in MakeOneNewGoodConnection and the limits in
                        // CalculateConnectionLimits all read this field later in the connect.
                        _applicationData = new ApplicationData(ApplicationData.DataIssues.UseDefaultDataIfMissing);
                        Log.Information("Application data refreshed, execution time = {0} msec", WindowsBridge.GetTickCount64() - refreshStart);

                        if (iscsiTarget.ConnectedTgt == null)
                        {
                            connectedTarget = new ConnectedTarget(iscsiTarget.FullName);
                            iscsiTarget.ConnectedTgt = connectedTarget;
                        }
                        else
                        {
                            connectedTarget = iscsiTarget.ConnectedTgt;
                        }

                        // Counts the connections that already exist, so a reconnect of a partly
                        // connected target only adds the missing ones.
                        targetConnectionsBeforeConnectedCount = connectedTarget.UpdateTargetSessions(out iscsiConnectionsBeforeCount);

                        gotAtLeastOneConnection = (targetConnectionsBeforeConnectedCount != 0);

                        // A new connection is tried only while the target has fewer than 32
                        // connections and the overall iSCSI count is below
                        // MaxWorkingIscsiConnections. Otherwise the else branch reports the limit
                        // as a Warning.
                        if (targetConnectionsBeforeConnectedCount < 32 && iscsiConnectionsBeforeCount < _applicationData.MaxWorkingIscsiConnections)
                        {
                            // Attempt connection to all valid Initiator Portals with a Target Portal.
                            Log.Information(String.Format("Attempting to make one connections for target {0}", connectedTarget.TargetName));

                            // t0 to t3 split the timing log into the first connection, the work
                            // between the first and the extra connections, and the extra
                            // connections.
                            ulong t0 = WindowsBridge.GetTickCount64();
                            // The first attempt passes no preferred path, so AddNewSession may use
                            // any initiator port and target portal pair.
                            errorResult = MakeOneNewGoodConnection(iscsiTarget, iniPortsWithTgtPortalAccess, ref targetConnectionsBeforeConnectedCount, out TargetSession session, ref parm, ref Msg1, ref unsuccessfulAttempsCounter);
                            if (errorResult == WindowsBridge.IscsiError.NO_ERROR)
                            {
                                ulong t1 = WindowsBridge.GetTickCount64();

                                goodConnectionCounter++;

                                iscsiConnectionsBeforeCount++;

                                // On success LastChapError is set to NO_ERROR, which replaces any
                                // failure recorded on the target by an earlier connect.
                                iscsiTarget.LastChapError = errorResult;

                                actionStatus.Status = ActionStatus.ActionStatusEnum.Succeeded;
                                Msg.Append("Connection succeeded");

                                Log.Information("Target {0}, TargetTypeEx={1}", connectedTarget.TargetName, connectedTarget.TargetTypeEx);

                                if (connectedTarget.IsLikelyVST)
                                {
                                    // Polls up to five times: the first wait is
                                    // _defaultSleepDelay, each later one 2000 ms. The loop ends
                                    // early once ValidDiskDevice is true or RefreshDiskDevice
                                    // returns true. The worst case is therefore _defaultSleepDelay
                                    // plus 8000 ms.
                                    for (int x = 0; connectedTarget.ValidDiskDevice == false && x < 5; x++)
                                    {
                                        Thread.Sleep(x == 0 ? _defaultSleepDelay : 2000);
                                        // Refresh disk device on first connection for this target to shorten overall connection time for volume.
                                        if (connectedTarget.RefreshDiskDevice() == true)
                                        {
                                            connectedTarget.GetArrayInformation();
                                            break;
                                        }
                                    }

                                    // Uses "?" when no disk device has been found yet, because
                                    // there is no element 0 to read ArrayCount from.
                                    String ArrayCountString = (connectedTarget._DiskDevices.Count <= 0) ? "?" : (connectedTarget._DiskDevices[0].ArrayCount).ToString();
                                    Log.Information("Target {0}, TargetTypeEx={1}, ArrayCount={2}", connectedTarget.TargetName, connectedTarget.TargetTypeEx, ArrayCountString);
                                }

                                // Refreshes only the overall iSCSI count (the out value). The
                                // target connection count stays whatever MakeOneNewGoodConnection
                                // left in it through the ref argument.
                                connectedTarget.UpdateTargetSessions(out iscsiConnectionsBeforeCount);

                                // The string is passed unchanged to CalculateConnectionLimits. The
                                // returned value is the target the extra-connection loop below
                                // works toward.
                                string desiredConnections = "m*a";
                                int optimalPathCount = connectedTarget.CalculateConnectionLimits(iniPortsWithTgtPortalAccess, _applicationData, desiredConnections);

                                OptimalPathMgr optimalPathMgr = null;
                                // Only non-VST targets get a path manager. For VST targets
                                // preferredPath stays null on every pass, so each extra connection
                                // may use any path.
                                if (connectedTarget.IsLikelyVST == false)
                                {
                                    optimalPathMgr = connectedTarget.GetOptimalPathManager(_applicationData, iniPortsWithTgtPortalAccess, optimalPathCount);
                                }

                                connectedTarget.CategorizeCurrentConnections(iniPortsWithTgtPortalAccess, optimalPathMgr);

                                ulong t2 = WindowsBridge.GetTickCount64();
                                // The loop ends when the target count reaches optimalPathCount,
                                // when the overall count reaches the maximum, or after the first
                                // failed attempt. For example, with an optimal count of 4 and 1
                                // connection, it makes at most 3 more attempts, and one failure
                                // ends it.
                                while (targetConnectionsBeforeConnectedCount < optimalPathCount && iscsiConnectionsBeforeCount < _applicationData.MaxWorkingIscsiConnections && prevFailError == WindowsBridge.IscsiError.NO_ERROR)
                                {
                                    String preferredPath = null;
                                    if (optimalPathMgr != null)
                                    {
                                        // Connections are re-categorized on every pass so that the
                                        // path taken by the previous connection is accounted for.
                                        // The first path from GetUnmarkedPaths becomes the
                                        // preference. An empty list leaves it null, which the log
                                        // shows as "any".
                                        connectedTarget.CategorizeCurrentConnections(iniPortsWithTgtPortalAccess, optimalPathMgr);
                                        List<String> unMarkedPaths = optimalPathMgr.GetUnmarkedPaths();
                                        if (unMarkedPaths.Count != 0)
                                        {
                                            preferredPath = unMarkedPaths[0];
                                        }
                                    }

                                    Log.Information(String.Format("Current Path Count={0}, Optimal Path Count={1}, Preferred Path={2}, Attempting to make {3} additional connections", targetConnectionsBeforeConnectedCount, optimalPathCount, (preferredPath==null ? "any" : preferredPath), optimalPathCount - targetConnectionsBeforeConnectedCount));
                                    errorResult = MakeOneNewGoodConnection(iscsiTarget, iniPortsWithTgtPortalAccess, ref targetConnectionsBeforeConnectedCount, out session, ref parm, ref Msg1, ref unsuccessfulAttempsCounter, preferredPath);

                                    if (errorResult == WindowsBridge.IscsiError.NO_ERROR)
                                    {
                                        goodConnectionCounter++;
                                        iscsiConnectionsBeforeCount++;
                                        iscsiTarget.LastChapError = errorResult;
                                    }
                                    else
                                    {
                                        prevFailError = errorResult;
                                    }
                                }

                                ulong t3 = WindowsBridge.GetTickCount64();
                                // t2 - t1 covers the VST disk poll, the limit calculation and the
                                // categorization done between the first connection and the extra
                                // connections.
                                Log.Information("ConnectIscsiTarget Timing: First connection = {0} ms, End first to start second = {1} ms, Remaining connections = {2} ms, Total = {3} ms", t1-t0, t2 - t1, t3 - t2, t3-t0);

                                // The disk-mount wait runs only when no extra connection failed.
                                // After a failure the method goes straight to the summary with a
                                // Failed status.
                                if (prevFailError == WindowsBridge.IscsiError.NO_ERROR)
                                {
                                    ulong t4 = WindowsBridge.GetTickCount64();

                                    // t0 is reused here as the start of the mount wait, and
                                    // secondsElapsed is measured from it. t4 feeds only the timing
                                    // log.
                                    t0 = WindowsBridge.GetTickCount64();
                                    int deviceOnSessions = 0, deviceMounted = 0;
                                    bool diskMinusOneDetected = false;
                                    while (true)
                                    {
                                        // An Unknown target type whose disk device is already
                                        // refreshed has nothing left to wait for, so the loop ends
                                        // at once.
                                        if(connectedTarget.TargetTypeEx == ConnectedTarget.Target_Type.Unknown && connectedTarget.IsDiskDeviceRefreshed == true)
                                        {
                                            break;
                                        }

                                        Boolean diskRefreshed = connectedTarget.RefreshDiskDevice(true, out deviceOnSessions, out deviceMounted, out diskMinusOneDetected);
                                        double secondsElapsed = (WindowsBridge.GetTickCount64() - t0) / 1000.0;

                                        Log.Information("Waiting on disk mount, RefreshDiskDevice={0}, TargetTypeEx={1}, DevicesOnSessions={2}, DevicesMounted={3}, SecondsElapsed={4:0.#}", diskRefreshed, connectedTarget.TargetTypeEx, deviceOnSessions, deviceMounted, secondsElapsed);
                                        // Counts as mounted only when the refresh worked, at least
                                        // one device is on the sessions, and every such device is
                                        // mounted. For example, 2 on sessions with 2 mounted
                                        // exits, and 2 with 1 mounted keeps waiting.
                                        if (diskRefreshed && deviceOnSessions > 0 && deviceOnSessions == deviceMounted)
                                        {
                                            Log.Information("Waiting on disk mount, exit with {0} devices mounted", deviceMounted);
                                            break;
                                        }

                                        // Worked example with _WaitDiskMountVst 30 and
                                        // _WaitDiskMountGst 120: a VST target with no disk minus
                                        // one detected stops at 30 s. A target with no device on
                                        // its sessions also stops at 30 s. A GST target that has
                                        // devices, or any target with disk minus one detected,
                                        // waits until 120 s, the larger of the two.
                                        if (
                                            ((secondsElapsed >= _WaitDiskMountVst) && (diskMinusOneDetected == false) && ((connectedTarget.IsLikelyVST) || (deviceOnSessions == 0)))
                                            || (secondsElapsed >= Math.Max(_WaitDiskMountVst,_WaitDiskMountGst)))
                                        {
                                            // NOTE: Expected wait cases:
                                            // 1) GST - Only exit if greater than the max wait time ... allow for volumes to be created on array
                                            // 2) VST - No disk minus ones detected and volume has been seen once already
                                            // 3) VST or GST - Only exit if timeout is reached
                                            Log.Information("Waiting on disk mount, disk not mounted yet, exiting routine, SecondsElapsed={0:0.#}, WaitDiskMountVst={1}, WaitDiskMountGst={2}", secondsElapsed, _WaitDiskMountVst, _WaitDiskMountGst);
                                            break;
                                        }
                                        // Polls every 2 s, so an exit is checked at most about 2 s
                                        // after its condition becomes true, plus the time
                                        // RefreshDiskDevice takes.
                                        Thread.Sleep(2000);
                                    }
                                    Log.Information("ConnectIscsiTarget Timing: Waiting disk mount = {0} ms", WindowsBridge.GetTickCount64() - t4);
                                }

                                // The connection count in the summary is ValidPaths.Count after
                                // all attempts, not the local counters.
                                Msg.AppendFormat(", initiator ports={0}, optimal path count={1}, connection count={2}, failed attempts={3}", iniPortsWithTgtPortalAccess.Count, optimalPathCount, connectedTarget.ValidPaths.Count, unsuccessfulAttempsCounter);
                                // Status precedence: a failed extra connection gives Failed,
                                // otherwise reaching the working-connection maximum gives Warning,
                                // and only then Succeeded.
                                if (prevFailError != WindowsBridge.IscsiError.NO_ERROR)
                                {
                                    actionStatus.Status = ActionStatus.ActionStatusEnum.Failed;
                                    Msg.AppendFormat(", error message={0}", prevFailError.ToString());
                                }
                                else if (iscsiConnectionsBeforeCount >= _applicationData.MaxWorkingIscsiConnections)
                                {
                                    // The message quotes 32 as the connection maximum, but this
                                    // branch is reached only through the overall iSCSI count
                                    // check.
                                    actionStatus.Status = ActionStatus.ActionStatusEnum.Warning;
                                    Msg.AppendFormat(", Maximum connections ({0}) or maximum working iSCSI connections ({1}) reached.", 32, _applicationData.MaxWorkingIscsiConnections);
                                }
                                else
                                {
                                    actionStatus.Status = ActionStatus.ActionStatusEnum.Succeeded;
                                }
                            }
                            else
                            {
                                // MSGGRP: NCM_MsgID, Error code 'NoWorkingConnection'-'VST Error InitiatorLoginFailed No Working Connection'
                                String failureFormat;
                                // Only the exact code 0xEFFF0007 gets the hint to click Refresh.
                                // Every other code gets the detailed format with hex code, name
                                // and failed-attempt count.
                                switch (errorResult)
                                {
                                    case unchecked((WindowsBridge.IscsiError)0xEFFF0007):
                                        failureFormat = "Unable to make connection to target. Is target offline? Try clicking the \"Refresh\" button.";
                                        break;
                                    default:
                                        failureFormat = "Unable to make connection from any initiator port to any target portal, Error={0}, ErrorMsg={1}, failed attempts={2}";
                                        break;
                                }
                                // Both formats receive the same three arguments. String.Format
                                // ignores arguments that have no placeholder, so the hint text is
                                // printed as is.
                                Msg.AppendFormat(failureFormat, errorResult.ToString("X"), errorResult, unsuccessfulAttempsCounter);

                                prevFailError = errorResult;
                                // The failure is stored on the target, in contrast to the NO_ERROR
                                // stored after a success.
                                iscsiTarget.LastChapError = errorResult;

                                actionStatus.Status = ActionStatus.ActionStatusEnum.Failed;
                            }

                            // Raised only when the target had no connection at the start and this
                            // call made at least one, so a reconnect of a connected target is not
                            // counted twice.
                            if (!gotAtLeastOneConnection && goodConnectionCounter > 0)
                            {
                                _connectedTargets++;
                            }
                            // Runs whether or not the first connection succeeded, and passes the
                            // shared total by ref so the target can update it.
                            iscsiTarget.UpdateTargetProperties(ref _totalIscsiConnections, iniPortsWithTgtPortalAccess);
                        }
                        else
                        {
                            Msg.AppendFormat("Maximum connections ({0}) or maximum working iSCSI connections ({1}) reached.", 32, _applicationData.MaxWorkingIscsiConnections);
                            actionStatus.Status = ActionStatus.ActionStatusEnum.Warning;
                            // The same error code as the no-portal-access branch below, with the
                            // status set to Warning instead of Failed.
                            actionStatus.ErrCode = 0xEFFF0003;
                        }
                    }
                    else
                    {
                        // Raises the log level, so the summary and details below are written with
                        // Log.Warning.
                        level = TraceEventType.Warning;

                        // Tells apart two cases: the target reports portals but no host NIC can
                        // reach them, or the target reports no portals at all.
                        if (connectedTarget.TargetPortals.Count > 0)
                        {
                            Msg.AppendFormat("No host NICs in volume's data subnet(s)");
                        }
                        else
                        {
                            Msg.AppendFormat("No target portal IPs reported for target");
                        }
                        actionStatus.Status = ActionStatus.ActionStatusEnum.Failed;
                        actionStatus.ErrCode = 0xEFFF0003;

                        // Lists the host NICs and the target portals in Details1 so they can be
                        // compared side by side, each with a count header.
                        Msg1.AppendLine(iscsiTarget.FriendlyName);
                        Msg1.AppendLine(String.Format("Host NICs, Count={0}", _usableInitiatorPorts.Count));
                        foreach (var usableInitiatorPort in _usableInitiatorPorts)
                        {
                            Msg1.AppendLine(String.Format("  {0}", usableInitiatorPort.Key));
                        }

                        Msg1.AppendLine(String.Format("Volume's data NICs, Count={0}", connectedTarget.TargetPortals.Count));
                        foreach (var targetPortal in connectedTarget.TargetPortals)
                        {
                            Msg1.AppendLine(String.Format("  {0}", targetPortal.Key));
                        }
                    }
                }
                catch (Exception exc)
                {
                    {
                        // Any exception in the connect becomes an Exception status with ErrCode
                        // 0xEEEEEEEE, the same value the other actions in this class use. The
                        // exception message goes into the details.
                        level = TraceEventType.Error;
                        Log.Error(exc);
                        actionStatus.ErrCode = 0xEEEEEEEE;
                        actionStatus.Status = ActionStatus.ActionStatusEnum.Exception;
                        Msg.AppendFormat(" Exception");
                        if (exc.Message != null)
                        {
                            Msg1.Append(exc.Message);
                        }
                    }
                }
                finally
                {
                    // Signals the event again on every exit from the try, including exceptions.
                    // Both calls are skipped when the constructor threw and waitEvent is still
                    // null.
                    waitEvent?.Set();
                    waitEvent?.Dispose();
                }

                // These details can still be replaced by the final disk check below, which may
                // rewrite Details and lower the status.
                actionStatus.Details1 = Msg1.ToString();
                actionStatus.Details = Msg.ToString();
                // The level chosen earlier (Information, Warning or Error) decides which log call
                // receives both message texts.
                if (level == TraceEventType.Error)
                {
                    Log.Error(Msg.ToString());
                    Log.Error(Msg1.ToString());
                }
                else if (level == TraceEventType.Warning)
                {
                    Log.Warning(Msg.ToString());
                    Log.Warning(Msg1.ToString());
                }
                else
                {
                    Log.Information(Msg.ToString());
                    Log.Information(Msg1.ToString());
                }

                // Runs after the cross-process event has been set, so the volume refresh is not
                // covered by it.
                RefreshAndUpdateConnectedVolumes(connectedTarget);

                try
                {
                    ulong t0 = WindowsBridge.GetTickCount64();
                    int deviceOnSessions = 0, deviceMounted = 0;
                    bool diskMinusOneDetected = false;
                    // A final mount check after the connect. Its counts decide whether a follow-up
                    // hint is added to the summary.
                    connectedTarget.RefreshDiskDevice(true, out deviceOnSessions, out deviceMounted, out diskMinusOneDetected);
                    Log.Information("Completed target connect, DevicesOnSessions={0}, DevicesMounted={1}, DiskMinusOneDetected={2}", deviceOnSessions, deviceMounted, diskMinusOneDetected);
                    string counterMessage = null;
                    // A GST target with nothing mounted gets the hint to configure volumes.
                    // Otherwise, a disk minus one or fewer mounted than on sessions gets the wait
                    // hint. For example, 3 on sessions and 2 mounted gives the second message.
                    if (deviceMounted == 0 && connectedTarget.IsLikelyGST)
                    {
                        counterMessage = ", no volumes detected, configure volumes at the array and click 'Refresh' to try again";
                    }
                    else if (diskMinusOneDetected || (deviceOnSessions > 0 && deviceOnSessions > deviceMounted))
                    {
                        counterMessage = String.Format(", unable to get disk for target, wait until disk is available and click 'Refresh' to try again");
                    }

                    if (counterMessage != null)
                    {
                        // A Succeeded or Pending summary is replaced outright with "Succeeded"
                        // plus the hint, which drops the port and path counts added earlier. Other
                        // statuses keep their text and have the hint appended.
                        if (actionStatus.Status == ActionStatus.ActionStatusEnum.Succeeded || actionStatus.Status == ActionStatus.ActionStatusEnum.Pending)
                        {
                            Msg = new StringBuilder(String.Format("Succeeded{0}", counterMessage));
                        }
                        else
                        { 
                            Msg.AppendFormat(counterMessage);
                        }

                        actionStatus.Details = Msg.ToString();

                        // If no error has occurred, then set status to a warning to convey that attention should be paid.
                        if(actionStatus.Status != ActionStatus.ActionStatusEnum.Failed && actionStatus.Status != ActionStatus.ActionStatusEnum.Exception)
                        {
                            actionStatus.Status = ActionStatus.ActionStatusEnum.Warning;
                        }
                    }

                    ulong t1 = WindowsBridge.GetTickCount64();
                    Log.Information("ConnectIscsiTarget Timing: Final disk count check = {0} ms", t1 - t0);
                }
                catch (Exception exc)
                {
                    Log.Error(exc);
                }
                // Stops the action's stopwatch before the final post, so UpdateElapsedTime in the
                // list view sees the finished duration.
                actionStatus.StopWatch.Stop();
                this.Dispatcher.Invoke(new UpdateActionStatusDelegate(UpdateActionStatusListView), actionStatus);

                // Refreshes the target's row in the UI after the status entry, whatever the
                // outcome.
                this.Dispatcher.Invoke(new UpdateTargetUIDelegate(UpdateTargetUI), iscsiTarget);
            }

        }

        /// <summary>
        /// Makes at most one new session. It calls AddNewSession up to once per entry in the port
        /// dictionary and passes the whole dictionary each time, so AddNewSession picks the port to
        /// try. It stops at the first success and returns the last result.
        /// </summary>
        private WindowsBridge.IscsiError MakeOneNewGoodConnection(IscsiTarget tgt, Dictionary<string, InitiatorPort> itorPortsWithAccessToTargetPortals, ref Int32 tgtConnectionCount, out TargetSession tgtSession, ref ConnectTargetParameter parm, ref StringBuilder msg1, ref Int32 unsuccessfulAttempts, String PreferredPath = null)
        {
            // This value is returned unchanged only when the dictionary is empty and the loop
            // never runs. In that case tgtSession stays the empty session created next.
            WindowsBridge.IscsiError result = unchecked((WindowsBridge.IscsiError)0xEEEEEEEE);
            tgtSession = new TargetSession();

            // One credential object built from parm is reused for every attempt in the loop.
            ChapLoginInfo li = new ChapLoginInfo(parm._userName, parm._passwd);

            bool preferredHeaderDigest = false;
            bool preferredDataDigest = false;
            // A setting stored for this target's full name takes priority. When none is found,
            // ComputeDefaultDigestSettings derives both flags from the connected target.
            bool digestSettingFound = _applicationData.GetDigestSettings(tgt.FullName, out preferredHeaderDigest, out preferredDataDigest);
            if (digestSettingFound == false)
            {
                // NOTE: no digest setting specifically defined for this volume, use global setting.
                ComputeDefaultDigestSettings(tgt.ConnectedTgt, out preferredHeaderDigest, out preferredDataDigest);
                Log.Information("No global or specific digest policy defined. defaulting for Target:{0}, Header:{1}, Data:{2}", tgt.FullName, preferredHeaderDigest, preferredDataDigest);
            }

            for (int x = 0; x < itorPortsWithAccessToTargetPortals.Count; x++)
            {
                // Persistence, CHAP requirement, digest flags and the optional preferred path come
                // straight from the caller. tgtConnectionCount is passed by ref, so the caller
                // sees any change AddNewSession makes.
                result = tgt.ConnectedTgt.AddNewSession(itorPortsWithAccessToTargetPortals, ref tgtConnectionCount, _applicationData.MaxWorkingIscsiConnections, out tgtSession, parm._isPersistent, parm._isChapRequired, li, preferredHeaderDigest, preferredDataDigest, PreferredPath);

                if (result == WindowsBridge.IscsiError.NO_ERROR)
                {
                    // The two formats differ only in whether the CHAP user name is included. The
                    // password is never written to msg1 in either branch.
                    if (String.IsNullOrEmpty(parm._userName))
                    {
                        // The log reads the first connection of the new session for the host and
                        // target addresses, and prints the session ID parts in lowercase hex.
                        msg1.AppendLine(String.Format("LoginTarget() Succeeded, HostAddr={0}, TargetAddr={1}, ChapRequired={2}, SessionId={3}:{4}, HeaderDigest={5}, DataDigest={6}",
                            tgtSession.Connections[0].InitiatorAddr, tgtSession.Connections[0].TargetAddr, parm._isChapRequired, tgtSession.SessionId.AdapterUnique.ToString("x"), tgtSession.SessionId.AdapterSpecific.ToString("x"), preferredHeaderDigest, preferredDataDigest));
                    }
                    else
                    {
                        msg1.AppendLine(String.Format("LoginTarget() Succeeded, HostAddr={0}, TargetAddr={1}, ChapRequired={2}, ChapUser='{3}', SessionId={4}:{5}, HeaderDigest={6}, DataDigest={7}",
                            tgtSession.Connections[0].InitiatorAddr, tgtSession.Connections[0].TargetAddr, parm._isChapRequired, parm._userName, tgtSession.SessionId.AdapterUnique.ToString("x"), tgtSession.SessionId.AdapterSpecific.ToString("x"), preferredHeaderDigest, preferredDataDigest));
                    }

                    // After every successful login, the stored CHAP credential for the target is
                    // cleared when CHAP is not required and rewritten when it is. A connect that
                    // makes several sessions therefore writes it several times.
                    if (!parm._isChapRequired)
                    {
                        RemoveChapCredential(parm);
                    }
                    else
                    {
                        SetChapCredential(parm);
                    }

                    // INFO: For some reason if the connection loop is performed too fast we end up with only 1 connection. Also, if the LoginPersistentTarget is done much after this we sometimes get duplicate connection issues.
                    Thread.Sleep(10);
                    // Only the first success is kept. The caller decides whether another session
                    // is wanted.
                    break;
                }
                else
                {
                    // Every failed attempt is counted in the caller's counter and logged with the
                    // CHAP user name, shown as '' when empty, and the digest flags.
                    unsuccessfulAttempts++;
                    msg1.AppendLine(String.Format("LoginTarget() Failed, ErrorMsg={0}, ChapRequired={1}, ChapUser='{2}', HeaderDigest={3}, DataDigest={4}",
                        result, parm._isChapRequired, parm._userName, preferredHeaderDigest, preferredDataDigest));
                }

            }
            return result;
        }

        /// <summary>
        /// Writes only when a credential is already stored for the target. It overwrites user and
        /// password with empty strings and records an event log entry, so nothing is logged when
        /// nothing was stored.
        /// </summary>
        private void RemoveChapCredential(ConnectTargetParameter parm)
        {
            ICHAPManager chapMgr = CHAPManagerFactory.Get();

            string targetName = parm._iscsiTarget.FullName;
            if (chapMgr.Read(targetName, out String existingUsername, out String existingPassword))
            {
                // Blank out user/password
                chapMgr.Write(targetName, String.Empty, String.Empty);

                // MSGGRP: NCM_MsgID, Error code 'ChapCredentialRemoved'-'VST Chap Credential Removed'
                String mesg = NimbleResourceManager.getFormattedString(NCM_MsgID.NCM_ChapRemovedForTarget.ToString(), targetName);
                Log.EventLog(TraceEventType.Information, (int)NCM_MsgID.NCM_ChapRemovedForTarget, mesg);
            }
        }

        /// <summary>
        /// Writes the user name and password for the target on every call, with no check of what
        /// was stored before, and records an event log entry.
        /// </summary>
        private void SetChapCredential(ConnectTargetParameter parm)
        {
            ICHAPManager chapMgr = CHAPManagerFactory.Get();

            string targetName = parm._iscsiTarget.FullName;
            chapMgr.Write(targetName, parm._userName, parm._passwd);

            // MSGGRP: NCM_MsgID, Error code 'ChapCredentialSaved'-'VST Chap Credential Saved'
            String mesg = NimbleResourceManager.getFormattedString(NCM_MsgID.NCM_ChapSetForTarget.ToString(), targetName);
            Log.EventLog(TraceEventType.Information, (int)NCM_MsgID.NCM_ChapSetForTarget, mesg);
        }

        /// <summary>
        /// Removes every persistent login of the target, one target portal at a time, under
        /// _actionLock. It reports how many were removed and the last error code, if any.
        /// </summary>
        private void RemoveTargetFromFavorites(IscsiTarget iscsiTarget)
        {
            // latestError keeps the most recent failure and is not cleared by later successes.
            // Error holds the result of the latest removal call.
            WindowsBridge.IscsiError latestError = 0;
            WindowsBridge.IscsiError Error = WindowsBridge.IscsiError.NO_ERROR;
            StringBuilder successMesg = new StringBuilder();
            StringBuilder errorMesg = new StringBuilder();
            int removedCount = 0;
            // Ensure atomic access
            lock (_actionLock)
            {
                ActionStatusCore actionStatus = new ActionStatusCore("Remove from 'Favorites'");

                try
                {
                    this.Dispatcher.Invoke(new UpdateActionStatusDelegate(UpdateActionStatusListView), actionStatus);

                    int count;
                    // Persistent logins come back grouped by target full name. Only this target's
                    // list is used.
                    Dictionary<string, List<PERSISTENT_ISCSI_LOGIN_INFO>> logins = WindowsBridge.GetPersistentLogins(out count);

                    List<PERSISTENT_ISCSI_LOGIN_INFO> tgtPortals;
                    // A target with no persistent logins skips the loop and is reported as
                    // Succeeded with removed=0.
                    if (logins.TryGetValue(iscsiTarget.FullName, out tgtPortals))
                    {
                        foreach (PERSISTENT_ISCSI_LOGIN_INFO tgtPortal in tgtPortals)
                        {
                            WindowsBridge.TargetPortal portal = new WindowsBridge.TargetPortal(tgtPortal.TgtPortal);

                            Error = WindowsBridge.RemovePersistentTarget(tgtPortal.InitiatorInstance, tgtPortal.InitiatorPortNumber, iscsiTarget.FullName, portal);

                            if (Error != WindowsBridge.IscsiError.NO_ERROR)
                            {
                                latestError = Error;
                                // errorMesg collects a line for every portal, failed or removed,
                                // and becomes Details1.
                                errorMesg.AppendFormat("Failed to remove from favorites, InitiatorPort={0}, TargetAddr={1}, Error={2}, ErrorMsg={3}{4}", tgtPortal.InitiatorPortNumber, portal.Address, Error.ToString("X"), Error, Environment.NewLine);
                            }
                            else
                            {
                                errorMesg.AppendFormat("Removed InitiatorPort={0}, TargetAddr={1}{2}", tgtPortal.InitiatorPortNumber, portal.Address, Environment.NewLine);
                                removedCount++;
                            }

                            // Waits 100 ms between removals.
                            Thread.Sleep(100);
                        }
                    }
                    // The target's local list is emptied even when some removals failed.
                    iscsiTarget.PersistentLogins = new List<PERSISTENT_ISCSI_LOGIN_INFO>();

                    if (latestError == WindowsBridge.IscsiError.NO_ERROR)
                    {
                        successMesg.AppendFormat("Succeeded, removed={0}, target={1}", removedCount, iscsiTarget.FriendlyName);
                        actionStatus.ErrCode = (uint)latestError;
                        actionStatus.Status = ActionStatus.ActionStatusEnum.Succeeded;
                    }
                    else
                    {
                        successMesg.AppendFormat("Failed, removed={0}, error={1}, reason={2}, target={3}", removedCount, latestError.ToString("X"), latestError.ToString(), iscsiTarget.FriendlyName);
                        actionStatus.ErrCode = (uint)Error;
                        actionStatus.Status = ActionStatus.ActionStatusEnum.Failed;
                    }

                }
                catch (Exception exc)
                {
                    actionStatus.Status = ActionStatus.ActionStatusEnum.Exception;
                    actionStatus.ErrCode = 0xEEEEEEEE;
                    successMesg.AppendFormat(" Exception, removed={0}, target={1}", removedCount, iscsiTarget.FriendlyName);
                    errorMesg.Append(exc.Message);
                    Log.Error(exc);
                }
                // Runs after both the normal path and the catch, so the flag is cleared whatever
                // the outcome.
                iscsiTarget.RemoveFavorites = false;
                Log.Information(successMesg.ToString());
                Log.Information(errorMesg.ToString());
                actionStatus.Details = successMesg.ToString();
                actionStatus.Details1 = errorMesg.ToString();
                actionStatus.StopWatch.Stop();

                this.Dispatcher.Invoke(new UpdateActionStatusDelegate(UpdateActionStatusListView), actionStatus);
            }
        }
        /// <summary>
        /// Reloads application data and the host initiator ports, then reports the counts of
        /// included and excluded ports. Unlike the connect and remove actions, it does not take
        /// _actionLock.
        /// </summary>
        public void UpdateIncludedIpAddresses()
        {
            // MSGGRP: NCM_MsgID
            uint errorCode = 0;
            String msgCaption = string.Empty;
            StringBuilder successMesg = new StringBuilder();
            StringBuilder errorMesg = new StringBuilder();
            ActionStatusCore actionStatus = new ActionStatusCore("Get Configuration Data");

            {
                try
                {
                    this.Dispatcher.Invoke(new UpdateActionStatusDelegate(UpdateActionStatusListView), actionStatus);

                    // Reloads the data before UpdateHostInitiatorPorts runs, so the port update
                    // can use the current excluded-address list.
                    _applicationData = new ApplicationData(ApplicationData.DataIssues.UseDefaultDataIfMissing);

                    UpdateHostInitiatorPorts();

                    actionStatus.Status = ActionStatus.ActionStatusEnum.Succeeded;
                    successMesg.Append("Succeeded");

                    // The included count is _usableInitiatorPorts after the update. The excluded
                    // count is the number of entries in ExcludedIps.
                    errorMesg.AppendLine(String.Format("Included initiator port count={0}, Excluded initiator port count={1}", _usableInitiatorPorts.Count, _applicationData.ExcludedIps.Count()));
                }
                catch (Exception exc)
                {
                    actionStatus.Status = ActionStatus.ActionStatusEnum.Exception;
                    errorCode = 0xEEEEEEEE;
                    successMesg.AppendFormat(" Exception");
                    errorMesg.AppendLine(exc.Message);
                    Log.Error(exc);
                }


                Log.Information(successMesg.ToString());
                Log.Information(errorMesg.ToString());
                actionStatus.Details = successMesg.ToString();
                actionStatus.Details1 = errorMesg.ToString();
                // ErrCode stays 0 on success and is set to 0xEEEEEEEE only by the catch.
                actionStatus.ErrCode = errorCode;
                actionStatus.StopWatch.Stop();
                this.Dispatcher.Invoke(new UpdateActionStatusDelegate(UpdateActionStatusListView), actionStatus);
            }
        }

        private void UpdateDisconnectedTarget(IscsiTarget tgt)
        {
            // Detaches the connected-target state from the target object.
            tgt.RemoveConnectedTarget();
        }

        /// <summary>
        /// Runs on the UI thread through Dispatcher.Invoke. It finds an existing entry by ID with a
        /// linear search and copies the core's fields into it, or builds a new entry and puts it at
        /// the top of the list.
        /// </summary>
        private void UpdateActionStatusListView(ActionStatusCore actionStatusCore)
        {
            try
            {
                var existingActionStatus = (ActionStatus)null;
                for (int i = 0; i < _actionStatus.Count; i++)
                {
                    ActionStatus actionStatus = _actionStatus[i];
                    if (actionStatus.ID == actionStatusCore.ID)
                    {
                        existingActionStatus = actionStatus;
                        break;
                    }
                }

                if (existingActionStatus != null)
                {
                    existingActionStatus.Details1 = actionStatusCore.Details1;
                    existingActionStatus.Details = actionStatusCore.Details;
                    // Elapsed time is refreshed on every post, so the final post, made after
                    // StopWatch.Stop, shows the finished duration.
                    existingActionStatus.UpdateElapsedTime();
                    existingActionStatus.Status = actionStatusCore.Status;
                    existingActionStatus.ErrCode = actionStatusCore.ErrCode;
                    // ErrCodeHex is uppercase hex with no prefix; for example, 0xEFFF0003 shows as
                    // "EFFF0003".
                    existingActionStatus.ErrCodeHex = actionStatusCore.ErrCode.ToString("X");
                }
                else
                {
                    // The new entry is built from the core, and the same fields are then copied as
                    // in the update branch, so both paths end in the same state.
                    existingActionStatus = new ActionStatus(actionStatusCore);
                    existingActionStatus.Details1 = actionStatusCore.Details1;
                    existingActionStatus.Details = actionStatusCore.Details;
                    existingActionStatus.UpdateElapsedTime();
                    existingActionStatus.Status = actionStatusCore.Status;
                    existingActionStatus.ErrCode = actionStatusCore.ErrCode;
                    existingActionStatus.ErrCodeHex = actionStatusCore.ErrCode.ToString("X");

                    lock (_actionStatus)
                    {
                        // Once the list has more than 10 entries, the last (oldest) entry is
                        // dropped before the new one goes to index 0, so the newest action always
                        // appears first.
                        if (_actionStatus.Count > 10)
                        {
                            _actionStatus.RemoveAt(_actionStatus.Count - 1);
                            _actionStatus.Insert(0, existingActionStatus);
                        }
                        else
                        {
                            _actionStatus.Insert(0, existingActionStatus);
                        }
                    }
                }

                // Only Pending and Succeeded go to the information log. Warning, Failed and
                // Exception are logged as errors.
                if (existingActionStatus.Status == ActionStatus.ActionStatusEnum.Pending || existingActionStatus.Status == ActionStatus.ActionStatusEnum.Succeeded)
                {
                    Log.Information(existingActionStatus.ToString());
                }
                else
                {
                    Log.Error(existingActionStatus.ToString());
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged and not rethrown, so a failure here does not reach the
                // caller waiting in Dispatcher.Invoke.
                Log.Error(exception);
            }
        }
    }
}
