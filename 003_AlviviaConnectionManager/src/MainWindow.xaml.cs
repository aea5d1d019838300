/*
 * Tracks the host's iSCSI initiator ports and the discovery (send-target) portals for the main
 * window, and adds and removes those portals through WindowsBridge while keeping the list, buttons
 * and action-status rows in step. Each add or remove runs on its own new thread and takes
 * _actionLock, so bridge calls don't overlap. Each worker posts the same ActionStatusCore to
 * UpdateActionStatusListView when it starts and when it ends. _addingTargetPortal counts adds in
 * flight: AddSendTargetPortal raises it and disables the portal buttons, and AddTargetPortal
 * lowers it and enables them again once it reaches zero. _sendTargetPortalsList and
 * _groupLeaderList are shared by UI handlers and background work, and several updates are guarded
 * by the monitor of _groupLeaderList.
 */
using Alvivia.Common.Configuration;
using Alvivia.Common.iSCSI;
using Alvivia.Common.Logging;
using Alvivia.WinStorageMgmt;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static Alvivia.Common.iSCSI.WindowsBridge;
using System.Threading;
using System.ComponentModel;
using System.Configuration;
using System.Net;
using Microsoft.Win32;
using System.Windows.Threading;

namespace Alvivia.ConnectionManager
{
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Reads the initiator node name and the host's initiator-port table, then swaps in new
        /// port tables and refreshes two UI views. It calls the UI through Dispatcher.Invoke, so it
        /// can run on a worker thread; each Invoke blocks until the UI thread has finished.
        /// </summary>
        private void UpdateHostInitiatorPorts()
        {
            IscsiError ret;
            try
            {
                // A failure here is only logged. Port enumeration still goes ahead, and
                // _initiatorName keeps whatever the call left in it.
                ret = WindowsBridge.GetInitiatorNodeName(ref _initiatorName);

                if (ret != IscsiError.NONE)
                {
                    // ToString("X") prints the error value in hexadecimal. The second argument
                    // prints the enum name, or the plain number if the value isn't a named member.
                    Log.Error("GetInitiatorNodeName() Failed, Error={0}, ErrorMsg={1}", ret.ToString("X"), ret);
                }

                Dictionary<string, Alvivia.Common.iSCSI.InitiatorPort> initiatorPortDictionary = null;
                Dictionary<string, Alvivia.Common.iSCSI.InitiatorPort> usableInitiatorPorts = null;

                // The call is retried only while it returns ERROR_INVALID_PARAMETER. Any other
                // result, success or a different error, ends the loop at once. For example, if the
                // third call returns NONE, the loop stops after two sleeps of _defaultSleepDelay.
                // If all 30 calls return ERROR_INVALID_PARAMETER, ret still holds that value and
                // the else branch below runs.
                for (int i = 30; i > 0; i--)
                {
                    ret = Alvivia.Common.iSCSI.InitiatorPort.GetInitiatorPorts(null, out initiatorPortDictionary);
                    if (ret != IscsiError.ERROR_INVALID_PARAMETER)
                        break;
                    Thread.Sleep(_defaultSleepDelay);
                }

                if (ret == IscsiError.NONE)
                {
                    // The usable subset comes from GetUsableInitiatorPorts, not from the
                    // dictionary just fetched. It is logged at Information level before it
                    // replaces the shared table.
                    usableInitiatorPorts = GetUsableInitiatorPorts();
                    LogInitiatorPorts(usableInitiatorPorts);

                    // Both tables are replaced while both monitors are held, taken in the order
                    // _initiatorPorts then _usableInitiatorPorts. Any other code that takes both
                    // monitors needs the same order, or the two threads can deadlock.
                    lock (_initiatorPorts)
                    {
                        lock (_usableInitiatorPorts)
                        {
                            _initiatorPorts = initiatorPortDictionary;
                            _usableInitiatorPorts = usableInitiatorPorts;

                            // The verbose dump is guarded, so the two loops over the tables run
                            // only when verbose logging is on.
                            if (Log.IsSeverityVerbose)
                            {
                                Log.Verbose("GetInitiatorNodeName(), Succeeded, InitiatorName={0}", _initiatorName);
                                Log.Verbose("Initiator Ports, Count={0}", _initiatorPorts.Count);
                                foreach (var kvpair in _initiatorPorts)
                                {
                                    var initiatorPort = kvpair.Value;
                                    Log.Verbose("  Address={0}, Port={1}, Index={2}, Type={3}, Protocol={4}",
                                        kvpair.Key, initiatorPort.Port, initiatorPort.Index, initiatorPort.PortalType, initiatorPort.Protocol);
                                }

                                Log.Verbose("Usable Initiator Ports, Count={0}", _usableInitiatorPorts.Count);
                                foreach (var kvpair in _usableInitiatorPorts)
                                {
                                    var initiatorPort = kvpair.Value;
                                    Log.Verbose("  Address={0}, Port={1}, Index={2}, Type={3}, Protocol={4}",
                                        kvpair.Key, initiatorPort.Port, initiatorPort.Index, initiatorPort.PortalType, initiatorPort.Protocol);
                                }
                            }
                        }
                    }

                    // These run after the swap, so the included-IP list and the portal-initiator
                    // data are built from the new tables. They run one after the other on the UI
                    // thread.
                    this.Dispatcher.Invoke(new AddItemToIncludedListDelegate(AddItemToIncludedIpList));
                    this.Dispatcher.Invoke(new UpdateTargetPortalInitiatorsDelegate(UpdateTargetPortalInitiators));
                }
                else
                {
                    Log.Error("Could not enumerate Initiator Ports after 30 attempts.");
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed. If it happens before the swap, the old
                // tables stay in place.
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Shows the global digest policy in two labels. A null policy shows "None" in both, which
        /// tells "no policy" apart from a policy whose digests are disabled.
        /// </summary>
        private void UpdateDefaultDigestPolicyUI()
        {
            if (_applicationData.GlobalDigestPolicy != null)
            {
                _HeaderDigestPolicy.Content = _applicationData.GlobalDigestPolicy.EnableHeaderDigests ? "Enabled" : "Disabled";
                _DataDigestPolicy.Content = _applicationData.GlobalDigestPolicy.EnableDataDigests ? "Enabled" : "Disabled";
            }
            else
            {
                _HeaderDigestPolicy.Content = "None";
                _DataDigestPolicy.Content = "None";
            }
        }

        /// <summary>
        /// Derives the default digest flags for a target from its sessions: a flag becomes true if
        /// any session uses CRC32C for that digest. For example, sessions (header CRC32C, data
        /// none) and (header none, data CRC32C) give true and true. A target with no sessions
        /// leaves both flags false.
        /// </summary>
        private void ComputeDefaultDigestSettings(ConnectedTarget tgt, out bool enableHeaderDigests, out bool enableDataDigests)
        {
            enableHeaderDigests = enableDataDigests = false;

            foreach (TargetSession session in tgt.TargetSessions)
            {
                if (session.HeaderDigest == ISCSI_DIGEST_TYPES.ISCSI_DIGEST_TYPE_CRC32C)
                {
                    enableHeaderDigests = true;
                }

                if (session.DataDigest == ISCSI_DIGEST_TYPES.ISCSI_DIGEST_TYPE_CRC32C)
                {
                    enableDataDigests = true;
                }

                // Once both flags are true no later session can change them, so the scan stops
                // early.
                if (enableHeaderDigests && enableDataDigests)
                {
                    break;
                }
            }
        }


        /// <summary>
        /// Builds one multi-line entry listing each usable port's IPv4 address, port number and
        /// subnet mask. The whole list then lands in the log as a single Information record.
        /// </summary>
        private void LogInitiatorPorts(Dictionary<string, Alvivia.Common.iSCSI.InitiatorPort> usableInitiatorPorts)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(
                string.Format("Available Initiator Ports, Count={0}", usableInitiatorPorts.Count));

            foreach (var kvpair in usableInitiatorPorts)
            {
                sb.AppendLine(
                    string.Format("   {0}, Port={1},Subnet={2}",
                    kvpair.Value.IpV4Address.ToString(),
                    kvpair.Value.Port,
                    kvpair.Value.SubnetMask.ToString())
                    );
            }
            Log.Information(sb.ToString());
        }

        /// <summary>
        /// Clears the portal list and starts the refresh thread. The Refresh button is disabled
        /// first so the user can't start a second refresh meanwhile.
        /// </summary>
        private void _RefreshTargetPortal_Click(object sender, RoutedEventArgs e)
        {
            Log.Information("Entering: _RefreshTargetPortal_Click");
            try
            {
                _RefreshPortal.IsEnabled = false;

                // The clear is done under the monitor of _groupLeaderList. UpdateTargetPortalList
                // holds the same monitor while it adds, so a clear and an add can't interleave.
                lock (_groupLeaderList)
                {
                    _sendTargetPortalsList.Clear();
                }

                SetupAndLaunchRefreshTargetPortalsThread();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            Log.Information("Exiting: _RefreshTargetPortal_Click");
        }

        private void _AddSendTargetPortal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Runs before the group list is filtered and before the dialog opens.
                UpdateLocalHospIpAddressesForMpio();

                /// When this method is invoked, we want to have the latest information about
                /// all the target portal groups before displaying the dialog.
                lock (_groupLeaderList)
                {
                    // Walking backwards lets RemoveAt(i) drop an entry without skipping the next
                    // one. Only entries whose Role equals "Leader" (case-insensitive) and that
                    // have a non-empty DiscoveryIp survive. For example, a "Member" entry, or a
                    // leader with an empty DiscoveryIp, is removed from the shared list itself,
                    // not just from this dialog.
                    for (int i = _groupLeaderList.Count - 1; i >= 0; i--)
                    {
                        PublishedService groupLeader = _groupLeaderList[i];
                        if (String.Compare("Leader", groupLeader.Role, true) != 0)
                        {
                            _groupLeaderList.RemoveAt(i);
                            continue;
                        }

                        if (String.IsNullOrEmpty(groupLeader.DiscoveryIp))
                        {
                            _groupLeaderList.RemoveAt(i);
                            Log.Information(
                                "Removing fibre channel array from list, no discovery IP, {0}, GroupIp={1}",
                                groupLeader.GroupName, groupLeader.GroupIp);
                            continue;
                        }
                    }
                }

                // This sorted copy, ordered by GroupName, is built after the lock is released. It
                // holds the same PublishedService objects as _groupLeaderList.
                ObservableCollection<PublishedService> groupLeaders =
                    new ObservableCollection<PublishedService>(_groupLeaderList.OrderBy(g => g.GroupName));

                // Each leader in the copy recomputes its accessible discovery IPs from the current
                // initiator-port table before the dialog shows it.
                UpdateGroupLeaderAccessibleDiscoveryIps(groupLeaders, _initiatorPorts);

                // RefreshSection makes the next AppSettings read come from the configuration file
                // on disk, not from the cached section. A changed dialog setting therefore takes
                // effect without a restart.
                System.Configuration.ConfigurationManager.RefreshSection(XmlAppSettings);
                NameValueCollection settings = System.Configuration.ConfigurationManager.AppSettings;
                // A missing key means true. A present value is parsed as uint: 0 means false and
                // any other number means true. For example, "0" selects NewDiscoveryPortalDlg,
                // while "1", "7" or no key select NewDiscoveryPortalDlg2. A non-numeric value
                // throws, the catch below logs it, and no dialog is shown.
                bool useNewDiscoveryPortalDlg2 = settings.Get("UseNewDiscoveryPortalDlg2") == null ? true : uint.Parse(settings.Get("UseNewDiscoveryPortalDlg2")) == 0 ? false : true;
                Log.Information("UseNewDiscoveryPortalDlg2 = {0}", useNewDiscoveryPortalDlg2);
                if (!useNewDiscoveryPortalDlg2)
                {
                    NewDiscoveryPortalDlg newDialog = new NewDiscoveryPortalDlg(groupLeaders, _initiatorPorts);
                    newDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    newDialog.Owner = this;

                    // ShowDialog blocks until the dialog closes. Only a true result with a
                    // selected leader leads to an add.
                    bool? dialogResult = newDialog.ShowDialog();

                    if (dialogResult.HasValue)
                    {
                        if (dialogResult.Value && newDialog.SelectedGroupLeader != null)
                        {
                            string ipAddr = newDialog.SelectedGroupLeader.DiscoveryIp;

                            // The dialog's selection is resolved against _groupLeaderList through
                            // GetGroupLeaderFromIP before it is added.
                            PublishedService groupLeader =
                                PublishedService.GetGroupLeaderFromIP(_groupLeaderList, newDialog.SelectedGroupLeader);

                            // No preferred IP or initiator port is passed, so the defaults apply:
                            // null and uint.MaxValue.
                            AddSendTargetPortal(groupLeader);

                            /// When adding a Target Portal, the _sendTargetPortalsList is updated
                            /// putting in the default CHAP value. We need to requery the Windows 
                            /// Bridge interface to retrieve the current setting of Target Portals.
                            _bHasGetIscsiTargetsBeenCalled = false;
                        }
                    }
                }
                else
                {
                    NewDiscoveryPortalDlg2 newDialog = new NewDiscoveryPortalDlg2(groupLeaders, _initiatorPorts);
                    newDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    newDialog.Owner = this;

                    bool? dialogResult = newDialog.ShowDialog();

                    if (dialogResult.HasValue)
                    {
                        if (dialogResult.Value && dialogResult != null)
                        {
                            // uint.MaxValue is the same default AddSendTargetPortal uses for "no
                            // initiator port given". Only other values are checked against the
                            // host.
                            if (newDialog.InitiatorPort != uint.MaxValue)
                            {
                                // Check whether the selected initiator port is valid
                                bool foundInitiatorPort = false;
                                // The chosen port number is matched against _initiatorPorts as it
                                // stands now. A port that disappeared while the dialog was open is
                                // therefore caught here.
                                foreach (KeyValuePair<string, Alvivia.Common.iSCSI.InitiatorPort> p in _initiatorPorts)
                                {
                                    if (p.Value.Port == newDialog.InitiatorPort)
                                    {
                                        foundInitiatorPort = true;
                                        break;
                                    }
                                }

                                if (!foundInitiatorPort)
                                {
                                    string Message = string.Format("The initiator IP address selected is no longer available on this host.");

                                    var msgBoxResult = MessageBox.Show(
                                        this,
                                        Message,
                                        MessageBoxCaption,
                                        MessageBoxButton.OK,
                                        MessageBoxImage.Error
                                        );

                                    // Returning here drops every selected discovery IP, not just
                                    // one, so nothing is added.
                                    return;
                                }
                            }

                            // Each selected discovery IP is handled on its own. The key is the IP
                            // and the value is its group leader, so a "No" answer below skips only
                            // that entry.
                            foreach (KeyValuePair<string, PublishedService> target in newDialog.SelectedGroupLeaders)
                            {
                                // Warn the user if they are adding more than one discovery IP address for the same group

                                string ipAddr = target.Key;

                                bool IpSet, GroupSet;
                                PublishedService GroupMatch;

                                // Finds out whether this exact IP is already listed, and whether
                                // another IP of the same group is.
                                IsSendTargetPortalSet(ipAddr, out IpSet, out GroupSet, out GroupMatch);

                                // The user is asked only when the IP itself is new but its group
                                // already has a listed discovery IP. An IP that is already listed
                                // gets no prompt; AddSendTargetPortal replaces the existing entry
                                // instead.
                                if (!IpSet)
                                {
                                    if (GroupSet && GroupMatch != null)
                                    {
                                        string Message = string.Format("The Group Name \"{0}\" is already in the list of Discovery IPs.\n\nAre you sure you want to add IP address {1} to the list?",
                                            GroupMatch.GroupName, target.Key);

                                        var msgBoxResult = MessageBox.Show(
                                            this,
                                            Message,
                                            MessageBoxCaption,
                                            MessageBoxButton.YesNo,
                                            MessageBoxImage.Question,
                                            MessageBoxResult.No
                                            );

                                        if (msgBoxResult == MessageBoxResult.No)
                                            continue;
                                    }
                                }

                                // Add the Discovery IP

                                PublishedService groupLeader = target.Value;

                                // Passing the IP and the chosen initiator port lets the duplicate
                                // check in AddSendTargetPortal match on both.
                                AddSendTargetPortal(groupLeader, target.Key, newDialog.InitiatorPort);

                                /// When adding a Target Portal, the _sendTargetPortalsList is updated
                                /// putting in the default CHAP value. We need to requery the Windows 
                                /// Bridge interface to retrieve the current setting of Target Portals.
                                _bHasGetIscsiTargetsBeenCalled = false;
                            }

                        } //if (dialogResult.Value ...
                    }//if (dialogResult.HasValue)

                } //if (!useNewDiscoveryPortalDlg2)
            }
            catch (Exception ex)
            {
                // Logged and swallowed. Adds already started on their threads carry on.
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Sets three outputs for ipAddr. GroupMatch is the first leader whose DiscoveryIps
        /// contains ipAddr. IpSet tells whether a listed portal's address, taken before the first
        /// ':', equals ipAddr. GroupSet tells whether the full IPAddress string of any listed
        /// portal is among GroupMatch's DiscoveryIps. When no leader holds ipAddr, GroupMatch stays
        /// null and GroupSet stays false.
        /// </summary>
        private void IsSendTargetPortalSet(string ipAddr, out bool IpSet, out bool GroupSet, out PublishedService GroupMatch)
        {
            GroupSet = IpSet = false;
            GroupMatch = null;

            // The first leader found wins; later leaders holding the same IP are not considered.
            foreach (var p in _groupLeaderList)
            {
                if (p.DiscoveryIps.Contains(ipAddr))
                {
                    GroupMatch = p;
                    break;
                }
            }

            foreach (TargetPortal tp in _sendTargetPortalsList)
            {
                // Split always returns at least one element, so parts[0] is the address part. For
                // "A:p" it is "A". A string with no ':' gives the whole string.
                String[] parts = tp.IPAddress.Split(':');
                if (parts.Length > 0 && parts[0] == ipAddr)
                    IpSet = true;
                if (GroupMatch != null)
                {
                    if (GroupMatch.DiscoveryIps.Contains(tp.IPAddress))
                        GroupSet = true;
                }

            }
        }

        /// <summary>
        /// This function first updates the UI shared item(s), then kicks off the background thread
        /// to actually add the Target Portal.
        /// </summary>
        private void AddSendTargetPortal(
            PublishedService selectedGroupLeader,
            string PreferredDiscoveryIp = null,
            uint InitiatorPort = uint.MaxValue)
        {
            // First remove any duplicates (same group, same discovery IP)

            for (int i = _sendTargetPortalsList.Count - 1; i >= 0; --i)
            {
                // Looks for an existing portal that this add would duplicate. With a preferred IP,
                // only portals whose address part equals it are considered; with null, every
                // portal is. A portal that belongs to the leader's discovery IPs and has the same
                // initiator port gets the leader's TargetPortalPort and leader. It is then removed
                // from the bridge on a background thread and dropped from the list. Only the first
                // match found from the end is handled.
                TargetPortal tp = _sendTargetPortalsList.ElementAt(i);
                string[] parts = tp.IPAddress.Split(':');
                if (parts.Length > 0)
                {
                    if (PreferredDiscoveryIp != null && PreferredDiscoveryIp != parts[0])
                        continue;

                    TargetPortal portal = _sendTargetPortalsList[i];
                    if (selectedGroupLeader.IsGroupLeaderDiscoveryIp(portal) && tp.InitiatorPort == InitiatorPort)
                    {
                        // The Target Portal currently exists as a discovery IP. Change the port
                        // number to match the consensus port number within the array group and
                        // perform the operation. This elides the need to run configuration again
                        // after removing and adding the portal back
                        portal.IpAddress.Port = (ushort)selectedGroupLeader.TargetPortalPort;
                        portal.GroupLeader = selectedGroupLeader;
                        // Tells bound UI elements to read Port again after the in-place change.
                        portal.NotifyPropertyChanged("Port");

                        // Both this removal thread and the add thread started below take
                        // _actionLock, so their bridge calls don't overlap. The order in which the
                        // threads are started doesn't by itself decide which one gets the lock
                        // first.
                        ParameterizedThreadStart RemoveTargetPortalRef = new ParameterizedThreadStart(RemoveSelectedPortal);
                        Thread threadRemove = new Thread(RemoveTargetPortalRef);
                        threadRemove.IsBackground = true;
                        threadRemove.Start(portal);

                        // The entry is dropped straight away, without waiting for the removal
                        // result.
                        _sendTargetPortalsList.RemoveAt(i);
                        //allow only one removal
                        break;
                    }
                }
            }
            // The count is raised before the add thread starts, so that thread's decrement always
            // pairs with this increment. While any add is in flight the count stays above zero,
            // and the selection handler won't enable Remove.
            Interlocked.Increment(ref _addingTargetPortal);

            // Set the UI elements to disabled to indicate something is happening within the adapter
            this._RefreshPortal.IsEnabled =
            this._AddPortal.IsEnabled =
            this._RemovePortalBtn.IsEnabled = false;

            // The same object goes to the worker and into the list, so the worker updates the very
            // entry the user sees.
            TargetPortal targetPortal = new TargetPortal(selectedGroupLeader, PreferredDiscoveryIp, InitiatorPort);

            ParameterizedThreadStart AddTargetPortalRef = new ParameterizedThreadStart(AddTargetPortal);
            Thread thread = new Thread(AddTargetPortalRef);
            thread.IsBackground = true;
            thread.Start(targetPortal);

            // The portal is listed before the bridge call has finished. A failure shows only in
            // the action-status list.
            _sendTargetPortalsList.Add(targetPortal);

            // Keeps the list ordered by group name after the append.
            PublishedServiceSort.DoSort(_sendTargetPortalsList, i => i.GroupName);

            // This method runs on the UI thread here, so the Invoke runs
            // UpdateTargetPortalInitiators directly and in order.
            this.Dispatcher.Invoke(new UpdateTargetPortalInitiatorsDelegate(UpdateTargetPortalInitiators));
        }

        /// <summary>
        /// The parameter _initiatorPorts hides the field of the same name. The loop uses the passed
        /// table.
        /// </summary>
        private void UpdateGroupLeaderAccessibleDiscoveryIps(ObservableCollection<PublishedService> groupLeaderList,
            Dictionary<string, Alvivia.Common.iSCSI.InitiatorPort> _initiatorPorts)
        {
            foreach (PublishedService groupLeader in groupLeaderList)
            {
                // Each leader recomputes its accessible discovery IPs from the given port table.
                groupLeader.UpdateAccessibleDiscoveryIps(_initiatorPorts);
            }
        }

        private void _RemovePortalBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UpdateLocalHospIpAddressesForMpio();

                if (_TargetPortalsListView.SelectedItems.Count > 0)
                {
                    // Walking the selection from the end keeps the remaining indices valid if
                    // removing an item from the list also drops it from SelectedItems.
                    for (int i = _TargetPortalsListView.SelectedItems.Count - 1; i >= 0; i--)
                    {
                        TargetPortal portal = (TargetPortal)_TargetPortalsListView.SelectedItems[i];

                        ParameterizedThreadStart RemoveTargetPortalRef = new ParameterizedThreadStart(RemoveSelectedPortal);
                        Thread thread = new Thread(RemoveTargetPortalRef);
                        // One thread per selected portal. The threads serialize on _actionLock
                        // inside RemoveSelectedPortal.
                        thread.Start(portal);

                        // The list entry goes at once, whatever the bridge result turns out to be.
                        _sendTargetPortalsList.Remove(portal);
                    }
                    _TargetPortalsListView.UnselectAll();

                    _RemovePortalBtn.IsEnabled = false;
                    // Records that the set of portals has changed.
                    _targetPortalsChanged = true;

                    /// When removing a Target Portal, the _sendTargetPortalsList is updated
                    /// putting in the default CHAP value. We need to requery the Windows 
                    /// Bridge interface to retrieve the current setting of Target Portals.
                    _bHasGetIscsiTargetsBeenCalled = false;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }


        private void _iscsiItorName_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click selects the whole initiator name, and the event is marked handled so it
            // goes no further.
            _iscsiItorName.SelectAll();
            e.Handled = true;
        }

        /// <summary>
        /// Every key is swallowed except Back, End, Home and Next (Page Down). The empty branch
        /// lets those keys through.
        /// </summary>
        private void _iscsiItorName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Back || e.Key == Key.End || e.Key == Key.Home || e.Key == Key.Next)
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        private void _iscsiItorName_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown tunnels before KeyDown, so Delete, Back, Space and Ctrl+V are stopped
            // before the KeyDown handler sees them. Together the two handlers let the name be
            // navigated and selected but not edited.
            if (e.Key == Key.Delete || e.Key == Key.Back || e.Key == Key.Space ||
                ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && e.Key == Key.V)
                )
            {
                e.Handled = true;
            }
        }

        private void _iscsiItorName_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Marks the right-button release handled, so it routes no further.
            e.Handled = true;
        }


        /// <summary>
        /// Reads the discovery portals known to the bridge and links each valid one to a group
        /// leader. Each portal is handed to the UI thread to be listed, and the initiator data is
        /// refreshed afterwards. One ActionStatusCore shows progress: it is posted at the start and
        /// posted again with the outcome at the end.
        /// </summary>
        private void GetDiscoveryPortalIpAddresses()
        {
            IscsiError ret = IscsiError.NONE;
            StringBuilder sbDetails = new StringBuilder();
            StringBuilder sbDetails1 = new StringBuilder();

            ActionStatusCore aCore = new ActionStatusCore("Get Discovery Target Portals");

            try
            {
                this.Dispatcher.Invoke(new UpdateActionStatusDelegate(UpdateActionStatusListView), aCore);

                List<ISCSI_TARGET_PORTAL_INFO> portals;
                ret = WindowsBridge.ReportSendTargetPortals(out portals);

                if (ret == IscsiError.NONE)
                {
                    foreach (var portalInfo in portals)
                    {
                        var tp = new TargetPortal(portalInfo);

                        // Portals with an invalid address are skipped, and nothing is logged for
                        // them.
                        if (!tp.IpAddress.IsValid)
                        {
                            continue;
                        }

                        sbDetails1.AppendLine(
                           string.Format("DiscoveryPortalAddr={0}", tp.IPAddress)
                        );

                        // Create a match with the DiscoveryIp to get the GroupName
                        PublishedService groupLeader = new PublishedService(tp.IpAddress, false);
                        // A placeholder leader built from the portal's own address is used unless
                        // a known leader claims this IP. UpdateTargetPortalList then adds that
                        // placeholder to _groupLeaderList if it isn't already there.
                        tp.GroupLeader = groupLeader;

                        lock (_groupLeaderList)
                        {
                            foreach (PublishedService groupLeader1 in _groupLeaderList)
                            {
                                if (groupLeader1.IsGroupLeaderDiscoveryIp(tp))
                                {
                                    tp.GroupLeader = groupLeader1;
                                    break;
                                }
                            }
                        }
                        // Portals are handed to the UI thread one at a time and in order, and each
                        // Invoke waits until the portal has been listed.
                        this.Dispatcher.Invoke(new UpdateTargetPortalDelegate(UpdateTargetPortalList), tp);
                    }

                    // The Add Target Portal Dialog relies on the Target Portal port being filled in
                    // and the initiator port number being filled in. The above MUST be complete
                    this.Dispatcher.Invoke(new UpdateTargetPortalInitiatorsDelegate(UpdateTargetPortalInitiators));

                    aCore.ErrCode = (uint)ret;
                    aCore.Status = ActionStatus.ActionStatusEnum.Succeeded;
                    // Counts the whole _sendTargetPortalsList after the adds, not only the portals
                    // returned by this call.
                    sbDetails.AppendFormat("Discovery target portals found={0}", _sendTargetPortalsList.Count);
                }
                else
                {
                    aCore.ErrCode = (uint)ret;
                    aCore.Status = ActionStatus.ActionStatusEnum.Failed;
                    sbDetails.AppendFormat("Error={0}, ErrMsg={1}", ((int)ret).ToString("X"), ret.ToString());
                }
            }
            catch (System.Exception ex)
            {
                // An exception is reported with ERROR_INVALID_PARAMETER as its code.
                ret = IscsiError.ERROR_INVALID_PARAMETER;
                aCore.Status = ActionStatus.ActionStatusEnum.Exception;
                sbDetails.AppendFormat(" Exception");
                sbDetails1.AppendLine(ex.Message);
                Log.Error(ex);
            }

            // The details are logged and stored even on the failure and exception paths. ErrCode
            // is set from ret once more here, so it matches whichever path ran.
            Log.Information(sbDetails.ToString());
            Log.Information(sbDetails1.ToString());
            aCore.Details1 = sbDetails1.ToString();
            aCore.Details = sbDetails.ToString();
            aCore.ErrCode = (uint)ret;
            aCore.StopWatch.Stop();

            // The final post sends the same aCore object that was posted at the start, now
            // carrying the outcome.
            this.Dispatcher.Invoke(new UpdateActionStatusDelegate(UpdateActionStatusListView), aCore);
        }

        /// <summary>
        /// Runs on the UI thread through the dispatcher. A portal that Contains reports as already
        /// listed is ignored.
        /// </summary>
        void UpdateTargetPortalList(object obj)
        {
            TargetPortal targetPortal = (TargetPortal)obj;
            if (!_sendTargetPortalsList.Contains(targetPortal))
            {
                bool bLockTaken = false;
                try
                {
                    // With Monitor.Enter(obj, ref taken), taken becomes true only if the lock was
                    // acquired, so the finally block releases the lock only when it is held.
                    Monitor.Enter(_groupLeaderList, ref bLockTaken);

                    _sendTargetPortalsList.Add(targetPortal);
                    // Keeps the portal's leader, including a placeholder, in _groupLeaderList so
                    // later lookups and the add dialog find it.
                    if (!_groupLeaderList.Contains(targetPortal.GroupLeader))
                    {
                        _groupLeaderList.Add(targetPortal.GroupLeader);
                    }
                }
                finally
                {
                    if (bLockTaken)
                        Monitor.Exit(_groupLeaderList);
                }
            }
        }

        /// <summary>
        /// Worker for one add: logs it, calls WindowsBridge.AddSendTargetPortal under _actionLock,
        /// and posts the status at the start and at the end.
        /// </summary>
        private void AddTargetPortal(object targetPortalObj)
        {
            TargetPortal portal = targetPortalObj as TargetPortal;
            if (portal != null)
            {
                lock (_actionLock)
                {
                    string Description = string.Format("Add Discovery IP {0}", portal.IpAddress.ToString());
                    Log.Information(Description);
                    StringBuilder sb = new StringBuilder();
                    StringBuilder sbDetails = new StringBuilder();

                    sb.AppendFormat("Attempt to add discovery IP");
                    sbDetails.AppendFormat("GroupName={0}, Discovery IP Address={1}, Initiator IP Port={2}",
                        portal.GroupName, portal.IPAddress.ToString(), (int)portal.InitiatorPort);

                    ActionStatusCore aCore = new ActionStatusCore(Description);
                    try
                    {
                        this.Dispatcher.Invoke(new UpdateActionStatusDelegate(UpdateActionStatusListView), aCore);

                        // Uses the portal's initiator name, address and initiator port;
                        // uint.MaxValue is passed through unchanged when no port was chosen.
                        IscsiError ret = WindowsBridge.AddSendTargetPortal(portal.InitiatorName, portal.IPAddress, portal.InitiatorPort);

                        if (ret == IscsiError.NONE)
                        {
                            aCore.Status = ActionStatus.ActionStatusEnum.Succeeded;
                        }
                        else
                        {
                            aCore.ErrCode = (uint)ret;
                            aCore.Status = ActionStatus.ActionStatusEnum.Failed;
                            sb.AppendFormat(", failed,  error={0}, reason={1}", ((int)ret).ToString("X"), ret.ToString());
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // An exception is recorded with ERROR_INVALID_PARAMETER as its code.
                        aCore.ErrCode = (uint)IscsiError.ERROR_INVALID_PARAMETER;
                        aCore.Status = ActionStatus.ActionStatusEnum.Exception;
                        sbDetails.AppendLine(ex.Message);
                        Log.Error(ex);
                    }

                    Log.Information(sb.ToString());
                    Log.Information(sbDetails.ToString());
                    aCore.Details = sb.ToString();
                    aCore.Details1 = sbDetails.ToString();
                    aCore.StopWatch.Stop();
                    this.Dispatcher.Invoke(new UpdateActionStatusDelegate(UpdateActionStatusListView), aCore);
                }
            }

            // The decrement runs whatever happened above, including a non-portal argument or a
            // failed add, so the count matches the increments. Only the last add to finish enables
            // the buttons again.
            if (Interlocked.Decrement(ref _addingTargetPortal) == 0)
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    this._RefreshPortal.IsEnabled =
                    this._AddPortal.IsEnabled = true;

                    // Remove is enabled only when a row is still selected.
                    this._RemovePortalBtn.IsEnabled = (this._TargetPortalsListView.SelectedIndex == -1) ? false : true;
                });
            }
        }

        /// <summary>
        /// Worker for one removal: builds the portal info from the portal's port, address and
        /// initiator port, and calls the bridge under _actionLock.
        /// </summary>
        private void RemoveSelectedPortal(object targetPortalObj)
        {
            IscsiError ret = IscsiError.NONE;
            TargetPortal portal = targetPortalObj as TargetPortal;
            if (portal != null)
            {
                lock (_actionLock)
                {
                    string Description = string.Format("Remove Discovery IP {0}", portal.IpAddress);

                    Log.Information(Description);

                    StringBuilder sb = new StringBuilder();
                    StringBuilder sb1 = new StringBuilder();
                    ActionStatusCore aCore = new ActionStatusCore(Description);

                    try
                    {
                        this.Dispatcher.Invoke(new UpdateActionStatusDelegate(UpdateActionStatusListView), aCore);
                        ISCSI_TARGET_PORTAL_INFO targetPortalInfo = new ISCSI_TARGET_PORTAL_INFO()
                        {
                            Socket = portal.Port,
                            Address = portal.IpAddress.ToString(),
                            InitiatorPortNumber = portal.InitiatorPort,
                        };

                        ret = WindowsBridge.RemoveSendTargetPortal(targetPortalInfo, portal.InitiatorName, portal.InitiatorPort);

                        // A portal that no longer exists ends in the same state as a removed one,
                        // so it counts as success. ret is reset to NONE, so ErrCode records NONE.
                        if (ret == IscsiError.NONE || ret == IscsiError.ERROR_OBJECT_NO_LONGER_EXISTS)
                        {
                            sb1.AppendLine(string.Format("Group={0}, Discovery IP Address={1}, Initiator IP Port={2}, Removed",
                                portal.GroupName, portal.IPAddress.ToString(), (int)portal.InitiatorPort));
                            aCore.Status = ActionStatus.ActionStatusEnum.Succeeded;
                            sb.AppendFormat("Removed target portal");
                            ret = IscsiError.NONE;
                        }
                        else
                        {
                            sb1.AppendLine(string.Format("Remove {0} Failed! ErrMsg={1}, Group={2}, Discovery IP Address={3}",
                                portal.IPAddress, ret.ToString(), portal.GroupName, portal.IPAddress.ToString()));

                            aCore.Status = ActionStatus.ActionStatusEnum.Failed;
                            sb.AppendFormat("Failed, reason={0}", ret.ToString());
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // An exception is recorded with ERROR_INVALID_PARAMETER as its code, and
                        // the exception itself is kept on aCore.
                        ret = IscsiError.ERROR_INVALID_PARAMETER;
                        aCore.Status = ActionStatus.ActionStatusEnum.Exception;
                        aCore.Ex = ex;
                        sb.AppendFormat("Failed, exception, message={0}", ex.Message);
                        string ErrMsg = string.Format("Group={0}, IP Address={1}", portal.GroupName, portal.IPAddress.ToString());
                        Log.Warning("Attempt to remove Discovery Portal failed, {0}", ErrMsg);
                        sb1.Append(ErrMsg);
                        Log.Error(ex);
                    }

                    aCore.Details = sb.ToString();
                    Log.Information(sb.ToString());

                    aCore.Details1 = sb1.ToString();
                    Log.Information(sb1.ToString());

                    aCore.ErrCode = (uint)ret;
                    aCore.StopWatch.Stop();
                    this.Dispatcher.Invoke(new UpdateActionStatusDelegate(UpdateActionStatusListView), aCore);
                }
            }
        }

        private void _TargetPortalsListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Remove is enabled only while rows are selected and no add is in flight. This handler
            // never disables the button; the remove click and AddTargetPortal set it otherwise.
            if (_TargetPortalsListView.SelectedItems.Count > 0 && _addingTargetPortal == 0)
            {
                _RemovePortalBtn.IsEnabled = true;
            }
        }

        private void _TargetPortalsListView_MouseEnter(object sender, MouseEventArgs e)
        {
            // The tooltip appears only when the list has entries.
            if (_sendTargetPortalsList.Count > 0)
            {
                _TargetPortalsListView.ToolTip = _TargetPortalListViewToolTip;
            }
            else
            {
                _TargetPortalsListView.ToolTip = null;
            }
        }

        private void _TargetPortalsListView_MouseLeave(object sender, MouseEventArgs e)
        {
            // Clears any visual effect on the list when the pointer leaves it.
            _TargetPortalsListView.Effect = null;
        }

        private void ChapImage_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // This is an exact type test, so only a plain Image passes; a subclass of Image
                // would not.
                if (sender.GetType() == typeof(System.Windows.Controls.Image))
                {
                    System.Windows.Controls.Image image = (System.Windows.Controls.Image)sender;
                    GetIscsiTargetFromSelectedItem(image);
                }
            }
            catch (System.Exception ex)
            {
                Log.Error(ex);
            }
        }
    }
}
