/*
 * Runs the iSCSI targets tab of the main window: tooltips on each listed target's status icons,
 * the Connect, Disconnect, Properties and Refresh buttons, and the refresh path that rebuilds the
 * target list. A refresh gets target IQNs from WindowsBridge, filters them, and passes them
 * through the dispatcher to UpdateTargetList, which merges them into _discoveredIscsiTargetList.
 * It then rebuilds the connected-target data and passes that to UpdateConnectedVolumes.
 * Connecting, disconnecting and property updates run on background threads once their modal
 * dialogs close, and UI changes made from work code go through Dispatcher.Invoke. The shared
 * fields _refresh, _sleepDelay, _targetPortalsChanged and _bHasGetIscsiTargetsBeenCalled decide
 * whether and how the next refresh runs.
 */
using Alvivia.Common;
using Alvivia.Common.Configuration;
using Alvivia.Common.iSCSI;
using Alvivia.Common.Logging;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Security.Principal;
using Alvivia.WinStorageMgmt;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using System.Resources;
using Alvivia.Common.CrossProcess;
using Alvivia.Common.CHAP;
using System.Runtime.CompilerServices;
using System.Dynamic;

namespace Alvivia.ConnectionManager
{
    using System.Linq;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Event handlers

        /// <summary>
        /// Builds the warning tooltip for the connected icon from how many of the target's sessions
        /// are in the reconnecting state. Child LUN rows and rows with no target get no tooltip.
        /// </summary>
        private void ConnectedImage_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // The exact type check means a sender of any other type, including a subclass of
                // Image, is ignored.
                if (sender.GetType() == typeof(Image))
                {
                    Image img = (Image)sender;
                    // The icon's row is resolved back to its IscsiTarget so the tooltip reflects
                    // that row rather than the tree view's current selection.
                    IscsiTarget lIscsiTgt = GetIscsiTargetFromSelectedItem(img);
                    if (lIscsiTgt != null && lIscsiTgt.IsChildLun == false)
                    {
                        ToolTip t = new ToolTip();
                        // Every session reconnecting is treated as the worst case: with 2 sessions
                        // and 2 reconnecting paths this branch shows the "All connections" text,
                        // while 3 sessions with 1 reconnecting path falls through to the "One or
                        // more" branch below.
                        if (lIscsiTgt.ConnectedTgt.TargetSessions.Count > 0 && lIscsiTgt.ConnectedTgt.TargetSessions.Count == lIscsiTgt.ConnectedTgt.ReconnectingPaths.Count)
                        {
                            TextBlock txtBlk = new TextBlock();

                            // A fixed width lets the bold red prefix and the message sit together
                            // in a compact tooltip.
                            txtBlk.Width = 300;
                            Bold strong = new Bold(new Run("Warning!"));
                            strong.Foreground = Brushes.Red;
                            txtBlk.Inlines.Add(strong);

                            Run restOfMessage = new Run(" All connections are in the 'reconnecting' state.");
                            txtBlk.Inlines.Add(restOfMessage);

                            t.Content = txtBlk;

                            img.ToolTip = t;
                        }
                        else if (lIscsiTgt.ConnectedTgt.ReconnectingPaths.Count > 0)
                        {
                            TextBlock txtBlk = new TextBlock();

                            txtBlk.Width = 300;
                            Bold strong = new Bold(new Run("Warning!"));
                            strong.Foreground = Brushes.Red;
                            txtBlk.Inlines.Add(strong);

                            Run restOfMessage = new Run(" One or more connections are in the 'reconnecting' state.");
                            txtBlk.Inlines.Add(restOfMessage);

                            // Wrapping is set here so the longer message breaks inside the
                            // 300-unit width instead of being clipped.
                            txtBlk.TextWrapping = TextWrapping.Wrap;

                            t.Content = txtBlk;

                            img.ToolTip = t;

                        }


                    }
                    else
                    {
                        img.ToolTip = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the tooltip, including a missing ConnectedTgt, is
                // only logged so that a hover never breaks the UI.
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Shows a CHAP tooltip only for parent targets with CHAP enabled. When the CHAP
        /// credentials stored for the target are inconsistent, the tooltip becomes a red warning
        /// instead of the plain note.
        /// </summary>
        private void ChapImage_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (sender.GetType() == typeof(Image))
                {
                    Image img = (Image)sender;
                    IscsiTarget lIscsiTgt = GetIscsiTargetFromSelectedItem(img);
                    if (lIscsiTgt != null)
                    {
                        // Child LUNs and targets without CHAP lose any previous tooltip so stale
                        // text is not shown after a state change.
                        if (lIscsiTgt.IsChildLun == false && lIscsiTgt.IsChapEnabled == true)
                        {
                            ToolTip t = new ToolTip();
                            // ConsistentChapCreds true means the Favorites CHAP setting agrees
                            // with the connection service, so a plain one-line note is enough.
                            if (lIscsiTgt.ConsistentChapCreds == true)
                            {
                                t.Content = "CHAP credentials required.";
                            }
                            else
                            {
                                TextBlock txtBlk = new TextBlock();
                                Bold strong = new Bold(new Run("Warning!"));
                                strong.Foreground = Brushes.Red;
                                txtBlk.Inlines.Add(strong);

                                Run restOfMessage =
                                    new Run("'Enable CHAP login' for target's 'Favorites' does not match Alvivia Connection Services.");
                                txtBlk.Inlines.Add(restOfMessage);

                                txtBlk.Width = 300;
                                txtBlk.TextWrapping = TextWrapping.Wrap;

                                t.Content = txtBlk;
                            }
                            img.ToolTip = t;
                        }
                        else
                        {
                            img.ToolTip = null;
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
        /// Tooltip for the favorite icon. It is only set when the target has at least one
        /// persistent login, and it warns when those logins disagree on their CHAP setting.
        /// </summary>
        private void FavoriteImage_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (sender.GetType() == typeof(Image))
                {
                    Image img = (Image)sender;
                    IscsiTarget lIscsiTgt = GetIscsiTargetFromSelectedItem(img);
                    // A null or empty PersistentLogins list leaves the tooltip untouched, because
                    // there is nothing to reconnect on reboot.
                    if (lIscsiTgt != null && lIscsiTgt.IsChildLun == false && lIscsiTgt.PersistentLogins != null &&
                        lIscsiTgt.PersistentLogins.Count > 0)
                    {
                        ToolTip t = new ToolTip();
                        // ArePersistentLoginsConsistent decides between the warning, which says
                        // some logins will not come back after a reboot, and the plain "Reconnect
                        // on reboot" note.
                        if (lIscsiTgt.ArePersistentLoginsConsistent() == false)
                        {
                            TextBlock txtBlk = new TextBlock();
                            Bold strong = new Bold(new Run("Warning!"));
                            strong.Foreground = Brushes.Red;
                            txtBlk.Inlines.Add(strong);

                            Run restOfMessage =
                                new Run(
                                    " 'CHAP setting inconsistent for 'Favorites'. Some connections will not be re-established on reboot.");
                            txtBlk.Inlines.Add(restOfMessage);

                            txtBlk.Width = 300;
                            txtBlk.TextWrapping = TextWrapping.Wrap;

                            t.Content = txtBlk;
                        }
                        else
                        {
                            t.Content = "Reconnect on reboot.";
                        }
                        img.ToolTip = t;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Tells the user that a target-level button was pressed while a child LUN row was
        /// selected. The button's own caption is reused in the text so one helper serves Connect,
        /// Disconnect and Properties.
        /// </summary>
        private void DisplayLunOptionWarning(string LunName, string TargetName, System.Windows.Controls.Button type)
        {
            string btnContent = type.Content.ToString();
            // Strips the access-key underscore and any trailing dots from the caption, so
            // "_Properties..." becomes "Properties" in the message.
            string btnName = btnContent.Replace("_", "").TrimEnd('.');
            // LunName is trimmed because volume friendly names can carry padding that would
            // otherwise show up inside the quotes.
            string msg = string.Format("The selected volume \"{0}\" is connected to this parent target:\n\n{1}\n\n" +
                                       "The \"{2}\" button is only applicable to iSCSI targets.  Select the parent target and try again.",
                                       LunName.Trim(), TargetName, btnName);
            MessageBox.Show(msg, MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// Connects the selected parent target. If sessions already exist, the user first confirms
        /// that another connection is wanted. ConnectDlg then collects persistence, CHAP and digest
        /// settings, and the login itself runs on a background thread.
        /// </summary>
        private void _ConnectButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Information(LogSeparator);
            Log.Information("Entering: _ConnectButton_Click");
            bool connect = true;
            // The button stays disabled while the modal dialogs are open and is enabled again at
            // the end, even after an exception, because the catch block does not return.
            _ConnectButton.IsEnabled = false;

            try
            {
                int totalNumConns;
                object selTgt = _DiscoveredIscsiTargetsTreeView.SelectedItem;
                if (selTgt is IscsiTarget && ((IscsiTarget)selTgt).IsChildLun == true)
                {
                    IscsiTarget lIscsiTgt = (IscsiTarget)selTgt;
                    DisplayLunOptionWarning(lIscsiTgt.FriendlyName, lIscsiTgt.TargetFriendlyName, _ConnectButton);
                }
                else if (selTgt is IscsiTarget)
                {
                    IscsiTarget iscsiTgt = (IscsiTarget)selTgt;
                    ConnectedTarget connectedTgt = iscsiTgt.ConnectedTgt;
                    // UpdateTargetSessions refreshes the session data and returns a count; only a
                    // positive count triggers the "connect another?" confirmation.
                    if (connectedTgt != null && connectedTgt.UpdateTargetSessions(out totalNumConns) > 0)
                    {
                        ConnectAreYouSureDlg confirmConnectAnother = new ConnectAreYouSureDlg(iscsiTgt.Sessions.Count, iscsiTgt);
                        confirmConnectAnother.ShowDialog();
                        // A dialog closed without a result counts as a yes, so connect stays true
                        // and ConnectDlg still opens.
                        connect = confirmConnectAnother.DialogResult.HasValue ? confirmConnectAnother.DialogResult.Value : true;
                    }

                    if (connect == true)
                    {
                        ConnectDlg connectTgtDlog = new ConnectDlg(_applicationData.GlobalDigestPolicy, iscsiTgt);
                        connectTgtDlog.ShowDialog();
                        // Only an explicit OK from ConnectDlg moves on. Cancel or close leaves the
                        // target untouched.
                        if (connectTgtDlog.DialogResult.HasValue && connectTgtDlog.DialogResult.Value)
                        {
                            if (connectTgtDlog.DigestPolicyChanged == true)
                            {
                                try
                                {
                                    // When the user chooses the global policy,
                                    // UpdateTargetSpecificPolicyDictionary is called with the
                                    // target's existing policy and true, and the target's own
                                    // policy is then cleared so the global one applies.
                                    if (connectTgtDlog.UseGlobalDigestPolicy == true)
                                    {
                                        _applicationData.UpdateTargetSpecificPolicyDictionary(iscsiTgt.TargetDigestPolicy, true);
                                        iscsiTgt.TargetDigestPolicy = null;
                                        Log.Information("User selected to inherit global at connect for Target:{0}", iscsiTgt.FullName);
                                    }
                                    else if (connectTgtDlog.NewTargetDigestPolicy != null)
                                    {
                                        // A new target-specific policy is stored in the
                                        // application data first and then set on the target, so
                                        // both hold the same object.
                                        _applicationData.UpdateTargetSpecificPolicyDictionary(connectTgtDlog.NewTargetDigestPolicy, false);
                                        iscsiTgt.TargetDigestPolicy = connectTgtDlog.NewTargetDigestPolicy;
                                        Log.Information("User selected target specific digest policy at connect for :{0}, Header:{1}, Data:{2}", iscsiTgt.FullName, iscsiTgt.TargetDigestPolicy.EnableHeaderDigests, iscsiTgt.TargetDigestPolicy.EnableDataDigests);
                                    }
                                }
                                catch (Exception ep)
                                {
                                    MessageBox.Show(ep.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                                    Log.Error("Target Digest policy could not be modified. Error:{0}, Stack:{1}", ep.Message, ep.StackTrace);
                                    // Rethrowing after the message box lets the outer catch log it
                                    // and skips the connection thread, so no login is attempted
                                    // with a half-applied digest policy.
                                    throw;
                                }
                            }
                            // Everything the worker needs is packed into one
                            // ConnectTargetParameter, because Thread.Start passes a single object
                            // to ConnectIscsiTarget.
                            ConnectTargetParameter ctp = new ConnectTargetParameter(iscsiTgt, connectTgtDlog.IsPersistent,
                                                                                    connectTgtDlog.IsChapRequired,
                                                                                    connectTgtDlog.UserName, connectTgtDlog.PassWd);
                            // IsBackground keeps a login that is still running from holding the
                            // process open when the window closes.
                            Thread connectionThread = new Thread(ConnectIscsiTarget) { IsBackground = true };
                            connectionThread.Start(ctp);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            _ConnectButton.IsEnabled = true;

            Log.Information("Exiting: _ConnectButton_Click");
        }

        /// <summary>
        /// Logs out of the selected parent target after confirmation. The disconnect runs on a
        /// background thread so the UI stays responsive.
        /// </summary>
        private void _DisconnectButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Information(LogSeparator);
            Log.Information("Entering: _DisconnectButton_Click");

            try
            {
                object selTgt = _DiscoveredIscsiTargetsTreeView.SelectedItem;
                if (selTgt is IscsiTarget && ((IscsiTarget)selTgt).IsChildLun == true)
                {
                    IscsiTarget lIscsiTgt = (IscsiTarget)selTgt;
                    DisplayLunOptionWarning(lIscsiTgt.FriendlyName, lIscsiTgt.TargetFriendlyName, _DisconnectButton);
                }
                else if (selTgt is IscsiTarget)
                {
                    IscsiTarget iscsiTgt = (IscsiTarget)selTgt;
                    // Any earlier CHAP error recorded on the target is cleared before the
                    // disconnect starts.
                    iscsiTgt.LastChapError = WindowsBridge.IscsiError.None;
                    // We will be electing to log out of a target
                    if (iscsiTgt.IsConnected == true)
                    {
                        int totalNumConns;
                        if (iscsiTgt.ConnectedTgt != null)
                        {
                            // Sessions are refreshed first so the target's session data is current
                            // when the confirmation dialog is built from it.
                            iscsiTgt.ConnectedTgt.UpdateTargetSessions(out totalNumConns);
                        }
                        // The dialog gets the whole discovered list as well as the target.
                        DisconnectAreYouSure confirmDisconnect = new DisconnectAreYouSure(_discoveredIscsiTargetList, iscsiTgt);
                        confirmDisconnect.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        confirmDisconnect.ShowDialog();

                        // Comparing the nullable DialogResult with true treats a closed dialog the
                        // same as No.
                        if (confirmDisconnect.DialogResult == true)
                        {
                            Thread diconnectionThread = new Thread(DisconnectIscsiTarget) { IsBackground = true };
                            diconnectionThread.Start(iscsiTgt);

                            // The buttons are switched at once, before the background disconnect
                            // finishes: Connect is enabled again and digest-policy editing is
                            // disabled.
                            this._ConnectButton.IsEnabled = true;
                            this._EditTargetDigestPolicyButton.IsEnabled = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            Log.Information("Exiting: _DisconnectButton_Click");
        }

        private void _DiscoveredIscsiTargetsTreeView_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void _DiscoveredIscsiTargetsTreeView_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Despite the handler's name, the sender is checked for ListView. The button states are
        /// refreshed on every selection change, and the last selected target is kept in
        /// _previouslySelectedItem.
        /// </summary>
        private void _DiscoveredIscsiTargetsTreeView_SelectedItemChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (sender is ListView)
                {
                    //set Connect and Disconnect button      
                    UpdateTargetButtons();


                    ListView view = (ListView)sender;
                    // The exact-type check skips rows that are not IscsiTarget, so a null
                    // selection or another item type leaves _previouslySelectedItem unchanged.
                    if (view.SelectedItem != null && view.SelectedItem.GetType() == typeof(IscsiTarget))
                    {
                        if ((IscsiTarget)view.SelectedItem != null)
                        {
                            IscsiTarget iscsiTgt = (IscsiTarget)view.SelectedItem;
                            _previouslySelectedItem = iscsiTgt;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void FavoritesImage_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (sender.GetType() == typeof(Image))
            {
                Image img = (Image)sender;
                IscsiTarget iscsiTgt = GetIscsiTargetFromSelectedItem(img);
            }
        }

        /// <summary>
        /// Shows "Reconnect on boot" only for targets marked as favorites and clears the tooltip
        /// for the others. A hover over a row with no target leaves the tooltip unchanged.
        /// </summary>
        private void FavoritesImage_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (sender.GetType() == typeof(Image))
                {
                    Image img = (Image)sender;
                    IscsiTarget iscsiTgt = GetIscsiTargetFromSelectedItem(img);
                    if (iscsiTgt != null)
                    {
                        if (iscsiTgt.IsFavorite)
                        {
                            ToolTip t = new ToolTip();
                            t.Content = "Reconnect on boot";
                            img.ToolTip = t;
                        }
                        else
                        {
                            img.ToolTip = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void FriendlyName_MouseEnter(object sender, MouseEventArgs e)
        {
            if (sender.GetType() == typeof(TextBlock))
            {
                TextBlock block = (TextBlock)sender;
                IscsiTarget iscsiTgt = GetIscsiTargetFromSelectedItem(block);
            }
        }

        /// <summary>
        /// Loads the target list the first time the tab gets focus, and again after the target
        /// portals change. Later focus changes do not rebuild the list, so it does not reset each
        /// time the user comes back to the tab.
        /// </summary>
        private void _IscsiTargetsTabItem_GotFocus(object sender, RoutedEventArgs e)
        {
            // Ensure only one thread is executing this critical code at a time.
            try
            {
                // Only the caller whose increment brings the counter from 0 to 1 does the work. A
                // nested focus event arriving while the first is still inside sees 2 and skips,
                // and the decrement in finally brings the counter back to 0 in every case.
                int i = Interlocked.Increment(ref _IscsiTargetsFocusCount);

                // Check to see if this function was already called, i.e.,
                // 1. the tab was gained focus and function called already.
                // 2. switche between tabs and this function was called already.
                if (_bHasGetIscsiTargetsBeenCalled == false || _targetPortalsChanged == true)
                {
                    if (i == 1)
                    {
                        // The list is emptied before the refresh thread starts so the old targets
                        // are not shown while the new ones load.
                        _discoveredIscsiTargetList.Clear();
                        _bHasGetIscsiTargetsBeenCalled = true;
                        // _refresh copies _targetPortalsChanged here, so a first load after a
                        // portal change asks for a fresh report while a plain first load does not.
                        _refresh = _targetPortalsChanged;
                        // A zero delay makes the first refresh start at once. GetIscsiTargets sets
                        // the delay back to the default when it finishes.
                        _sleepDelay = 0;
                        LaunchRefreshIscsiTargetsThread(false);
                        UpdateLocalHospIpAddressesForMpio();
                        // Both change flags are cleared after the refresh is launched, so the next
                        // focus event does nothing unless the portals change again.
                        _targetPortalsChanged = false;
                        _includeExcludeChanged = false;
                    }
                }
            }
            catch (Exception except)
            {
                Log.Error(except);
            }
            finally
            {
                Interlocked.Decrement(ref _IscsiTargetsFocusCount);
            }
        }

        private void OnlineImage_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (sender.GetType() == typeof(Image))
            {
                Image img = (Image)sender;
                IscsiTarget iscsiTgt = GetIscsiTargetFromSelectedItem(img);
            }
        }

        /// <summary>
        /// The online icon gets the "take volume offline" tooltip only while the target reports
        /// IsOnline. Otherwise any tooltip is removed.
        /// </summary>
        private void OnlineImage_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (sender.GetType() == typeof(Image))
                {
                    Image img = (Image)sender;
                    IscsiTarget iscsiTgt = GetIscsiTargetFromSelectedItem(img);

                    if (iscsiTgt != null && iscsiTgt.IsOnline)
                    {
                        ToolTip t = new ToolTip();
                        t.Content = "Click to take volume offline";
                        img.ToolTip = t;
                    }
                    else
                    {
                        img.ToolTip = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Opens the properties dialog for the selected parent target. When the dialog closes,
        /// whatever the result, UpdateProperties runs on a background thread to pick up any
        /// changes.
        /// </summary>
        private void _PropertiesButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Information(LogSeparator);
            Log.Information("Entering: _PropertiesButton_Click");

            try
            {
                object selTgt = _DiscoveredIscsiTargetsTreeView.SelectedItem;
                if (selTgt is IscsiTarget && ((IscsiTarget)selTgt).IsChildLun == true)
                {
                    IscsiTarget lIscsiTgt = (IscsiTarget)selTgt;
                    DisplayLunOptionWarning(lIscsiTgt.FriendlyName, lIscsiTgt.TargetFriendlyName, _PropertiesButton);
                }
                else if (selTgt is IscsiTarget)
                {
                    IscsiTarget iscsiTgt = (IscsiTarget)selTgt;
                    // ShowDialog blocks until the user closes the dialog, so the update thread
                    // below only starts after the properties window is gone.
                    new IscsiTargetPropertiesDlg(iscsiTgt, _initiatorPorts) { WindowStartupLocation = WindowStartupLocation.CenterOwner }.ShowDialog();
                    Thread updatePropertiesThread = new Thread(UpdateProperties) { IsBackground = true };
                    updatePropertiesThread.Start(iscsiTgt);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

            Log.Information("Exit: _PropertiesButton_Click");
        }

        /// <summary>
        /// A left-click refresh asks for a fresh report (_refresh true) with no delay before it
        /// starts.
        /// </summary>
        private void _RefreshIscsiTargetsBtn_Click(object sender, RoutedEventArgs e)
        {
            Log.Information(LogSeparator);
            Log.Information("Entering: _RefreshIscsiTargetsBtn_Click");
            _refresh = true;
            // No need to sleep when a manual refresh is called
            _sleepDelay = 0;
            LaunchRefreshIscsiTargetsThread(true);
            Log.Information("Exiting: _RefreshIscsiTargetsBtn_Click");
        }
        /// <summary>
        /// A right-click on the refresh button runs the same refresh with _refresh set to false and
        /// false passed to LaunchRefreshIscsiTargetsThread.
        /// </summary>
        private void _RefreshButton_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            Log.Information("Entering: _RefreshButton_MouseRightButtonDown");
            _refresh = false;
            _sleepDelay = 0;
            LaunchRefreshIscsiTargetsThread(false);
            Log.Information("Exiting: _RefreshButton_MouseRightButtonDown");
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Worker for a target refresh. It reports an action status, optionally syncs with the
        /// array, waits for the config-data refresh to finish, gets and filters target IQNs,
        /// updates the UI list and then the connected volumes. The same ActionStatusCore is sent to
        /// the status list at the start and again with its final state at the end.
        /// </summary>
        private void GetIscsiTargets(bool refresh, bool SynchronizeDsmWithArray = true)
        {
            WindowsBridge.IscsiError iscsiErr = WindowsBridge.IscsiError.None;
            ActionStatusCore actStat = new ActionStatusCore("Get iSCSI Targets");
            // Dispatcher.Invoke runs UpdateActionStatusListView synchronously on the window's
            // thread, so the status row exists before any slow work starts.
            this.Dispatcher.Invoke(new UpdateActionStatusDelegate(UpdateActionStatusListView), new object[] { actStat });

            // This call synchronizes the local persistent iscsi database with that of what is stored on the array.
            if (SynchronizeDsmWithArray)
            {
                ForceSynchronizeDsmWithArray(10000u);
            }

            StringBuilder sb = new StringBuilder();
            StringBuilder sb1 = new StringBuilder();
            // _sleepDelay is 0 for first loads and manual refreshes and is set to
            // _defaultSleepDelay at the end of this method, so only later automatic refreshes
            // pause here.
            Thread.Sleep(_sleepDelay);
            List<string> targetNameList;
            CrossProcessWaitEvent eventConfigListSet = null;

            try
            {
                // Blocks until the config-data refresh signals completion, logging once each time
                // a wait of _defaultSleepDelay times out. Without this, targets could be reported
                // while that data is still being rebuilt.
                while (_refreshConfigDataComplete.WaitOne(_defaultSleepDelay) == false)
                {
                    Log.Information("Waiting on _refreshConfigDataComplete signal");
                };

                // The named cross-process event is reset while the target list is built and set
                // again in finally, so anything waiting on it is released even when an exception
                // is thrown.
                eventConfigListSet =
                    new CrossProcessWaitEvent(
                        CrossProcessWaitEvent.NcmNcsEventName, true);
                eventConfigListSet.Reset();

                //..    ReportTargetIqns() reports all discovered targets, i.e. merged
                //..    discovered targets in static target list and auto-discovered targets.
                //..    This list, combined static and auto-discovered targets, may include
                //..    targets belongs to different arrays.
                iscsiErr = WindowsBridge.ReportTargetIqns(refresh, out targetNameList);
                if (iscsiErr == WindowsBridge.IscsiError.None)
                {
                    Log.Information("  iscsiErr=0x{0}", iscsiErr.ToString("X"));
                    // Walks backwards so RemoveAt(i) does not shift the indices still to be
                    // visited; control, snapshot and non-Alvivia targets are dropped before the
                    // list reaches the UI.
                    for (int i = targetNameList.Count - 1; i >= 0; i--)
                    {
                        if (ConnectedTarget.IsNimbleTarget(targetNameList[i]) == false ||
                            ConnectedTarget.IsControlTarget(targetNameList[i]) == true ||
                            ConnectedTarget.IsSnapshot(targetNameList[i]) == true)
                        {
                            {
                                targetNameList.RemoveAt(i);
                            }
                        }
                    }

                    // UpdateTargetList runs on the UI thread because it changes
                    // _discoveredIscsiTargetList, which the window displays.
                    this.Dispatcher.Invoke(new UpdateTargetDelegate(UpdateTargetList), new object[] { targetNameList });
                    sb.AppendFormat("Total targets discovered={0}", targetNameList.Count);
                    sb1.AppendLine("From Discovery Portals");
                    // Details1 lists each send-targets portal address, so the status entry shows
                    // where discovery was attempted.
                    foreach (TargetPortal tp in _sendTargetPortalsList)
                    {
                        sb1.AppendLine(tp.PortalInfo.Address);
                    }

                    if (Log.IsSeverityVerbose)
                    {
                        Log.Verbose("ReportTargetIqns() succeeded, TargetCount={0}", targetNameList.Count);
                        foreach (string tgt in targetNameList)
                        {
                            Log.Verbose("  {0}", tgt);
                        }
                    }

                    actStat.Status = ActionStatus.ActionStatusEnum.Succeeded;
                    actStat.Details = string.Format("Targets Found={0}", targetNameList.Count);
                    // Zero targets with at least one discovery portal becomes a Warning with a
                    // connectivity hint. With no portals at all, an empty result is still a
                    // success.
                    if (targetNameList.Count == 0 && _sendTargetPortalsList.Count != 0)
                    {
                        actStat.Status = ActionStatus.ActionStatusEnum.Warning;
                        sb1.AppendLine("\nUnable to detect iSCSI targets.  Check host connectivity with Alvivia\nDiscovery IP(s) and that volumes are configured.");
                    }
                }
                else
                {
                    actStat.Status = ActionStatus.ActionStatusEnum.Failed;
                    // On failure the details show the error both as a hex number and as its enum
                    // name.
                    actStat.Details = string.Format("Error={0}, ErrMsg={1}", ((int)iscsiErr).ToString("X"), iscsiErr.ToString());
                }

                // Update connected volumes when GetIscsiTargets is called
                RefreshAndUpdateConnectedVolumes();
            }
            catch (Exception ex)
            {
                // An exception records ExceptionThrown as the error code and adds the message to
                // Details1 before the final status update below.
                iscsiErr = WindowsBridge.IscsiError.ExceptionThrown;
                actStat.Status = ActionStatus.ActionStatusEnum.Exception;
                sb.AppendFormat(" Exception");
                sb1.AppendLine(ex.Message);
                actStat.Ex = ex;
                Log.Error(ex);
            }
            finally
            {
                if (eventConfigListSet != null)
                {
                    eventConfigListSet.Set();
                    eventConfigListSet.Dispose();
                }
            }

            // sb and sb1 hold the summary and the detail lines; they are copied into the status
            // only now, after every branch has added to them.
            actStat.Details = sb.ToString();
            actStat.Details1 = sb1.ToString();
            // ErrCode holds the numeric value of the final bridge error, None on success.
            actStat.ErrCode = (uint)iscsiErr;
            actStat.StopWatch.Stop();
            this.Dispatcher.Invoke(new UpdateActionStatusDelegate(UpdateActionStatusListView), new object[] { actStat });

            // Once targets start getting refreshed in the background,
            // we don't want the target list to disappear or reset when focus is switched
            // to another part of the ConnMgr, so set refresh bool to false.
            _sleepDelay = _defaultSleepDelay;
            refresh = false;
        }

        /// <summary>
        /// Rebuilds the connected-target data, fills in disk and volume details, and sends it to
        /// UpdateConnectedVolumes on the UI thread. When updatedTgtDeviceList is given, its disk
        /// list replaces that of the matching connected target, and only that target's disks are
        /// logged.
        /// </summary>
        private void RefreshAndUpdateConnectedVolumes(ConnectedTarget updatedTgtDeviceList = null)
        {
            try
            {
                // The tick counts around each phase feed the timing line at the end. tc3 - tc2
                // measures GetWin32Volumes and tc5 - tc4 measures the per-target loop.
                ulong tc0 = WindowsBridge.GetTickCount64();
                int totalNumConns = 0;
                Dictionary<string, ConnectedTarget> connectedTgtList = new Dictionary<string, ConnectedTarget>();
                connectedTgtList = ConnectedTarget.BuildConnectedTargetList(out totalNumConns);
                ulong tc1 = WindowsBridge.GetTickCount64();

                // Remove non-alvivia targets from the list as early as possible
                for (int i = connectedTgtList.Count - 1; i >= 0; i--)
                {
                    // The loop walks back by index with ElementAt, so removing the current key
                    // does not change the position of entries not yet visited.
                    var target = connectedTgtList.ElementAt(i);
                    if (ConnectedTarget.IsNimbleTarget(target.Key) == false ||
                        ConnectedTarget.IsControlTarget(target.Key) == true ||
                        ConnectedTarget.IsSnapshot(target.Key) == true)
                    {
                        connectedTgtList.Remove(target.Key);
                    }
                    else
                    {
                        if (updatedTgtDeviceList != null && updatedTgtDeviceList.TargetName == target.Value.TargetName)
                        {
                            // For updating volume names when disks are brought on / offline
                            target.Value._DiskDevices = updatedTgtDeviceList._DiskDevices;
                        }
                    }
                }
                ulong tc2 = WindowsBridge.GetTickCount64();

                // Query Win32 Volumes once for all Alvivia Devices
                GetWin32Volumes();
                ulong tc3 = WindowsBridge.GetTickCount64();

                ulong tc4 = WindowsBridge.GetTickCount64();
                // get Itor Ports with Access to Target Portals
                foreach (KeyValuePair<string, ConnectedTarget> kvp in connectedTgtList)
                {
                    ConnectedTarget connectedTgt = kvp.Value;
                    // Each call overwrites totalNumConns, so the value passed to
                    // UpdateConnectedVolumes is whatever the last call wrote, or the
                    // BuildConnectedTargetList value when no target is left.
                    connectedTgt.UpdateTargetSessions(out totalNumConns);
                    // Only initiator ports in _usableInitiatorPorts that can reach this target's
                    // portals are used to categorize its current connections.
                    Dictionary<string, InitiatorPort> itorPortsForTgt = connectedTgt.GetItorPortsWithAccessToTargetPortals(_usableInitiatorPorts);
                    connectedTgt.CategorizeCurrentConnections(itorPortsForTgt);
                    // The shared volume collection is locked while the target reads from it, so
                    // another thread that takes the same lock cannot change it during the read.
                    lock (_win32Volumes)
                    {
                        connectedTgt.GetWin32Volume(_win32Volumes);
                    }

                    // Volume names are refreshed per disk only for targets flagged IsLikelyGST.
                    // The time this takes is logged for each such target.
                    if (connectedTgt.IsLikelyGST)
                    {
                        ulong tcRv0 = WindowsBridge.GetTickCount64();
                        foreach (DiskDevice diskDevice in connectedTgt._DiskDevices)
                        {
                            // Override VolumeName if volume is either on or off - We need to set this before displaying.
                            diskDevice.UpdateVolumeName();
                        }
                        Log.Information("Refresh volumes names for {0} volume(s), execution time = {1} msec", connectedTgt._DiskDevices.Count, WindowsBridge.GetTickCount64() - tcRv0);
                    }

                    string tgtName = connectedTgt.TargetName;
                    // With no updatedTgtDeviceList every target's disks are logged. With one, only
                    // the matching target is logged, which keeps per-disk refreshes from flooding
                    // the log.
                    if (updatedTgtDeviceList == null || updatedTgtDeviceList.TargetName == tgtName)
                    {
                        Log.Information("Connected {0}, TargetTypeEx={1}", tgtName, connectedTgt.TargetTypeEx);
                        foreach (DiskDevice diskDevice in connectedTgt._DiskDevices)
                        {
                            Log.Information("     ArrayCount={0}, SerialNumber={1}, LUN={2,3}, Size={3,14}, Name={4}",
                                diskDevice.ArrayCount, diskDevice.SerialNumber, diskDevice.ScsiLun, diskDevice.Size, diskDevice.VolumeName);
                        }
                    }
                }
                ulong tc5 = WindowsBridge.GetTickCount64();

                ulong tcu0 = WindowsBridge.GetTickCount64();
                // Both arguments go to UpdateConnectedVolumes in one synchronous dispatcher call.
                this.Dispatcher.Invoke(new UpdateConnectedVolumesDelegate(UpdateConnectedVolumes), new object[] { connectedTgtList, totalNumConns });
                ulong tcu1 = WindowsBridge.GetTickCount64();
                Log.Information("RefreshAndUpdateConnectedVolumes Timing: BuildConnectedTargetList = {0} ms, GetWin32Volumes = {1} ms, Refresh Target Display = {2} ms, UpdateConnectedVolumes = {3} ms",
                    tc1 - tc0, tc3 - tc2, tc5 - tc4, tcu1 - tcu0);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Asks the CHAP manager which targets have stored CHAP entries. Any exception is swallowed
        /// and an empty dictionary is returned, so every target's CHAP state is then set from an
        /// empty map.
        /// </summary>
        private Dictionary<string, bool> GetTargetsWithChapEntries()
        {
            Dictionary<string, bool> chapEntries = new Dictionary<string, bool>();
            try
            {
                ICHAPManager _chapManager = CHAPManagerFactory.Get();
                chapEntries = _chapManager.GetTargetsWithChapEntries();
            }
            catch (System.Exception)
            {
            }
            return chapEntries;
        }

        /// <summary>
        /// Calls RemoveConnectedTarget on each discovered target that is still connected. Targets
        /// that are not connected are left as they are.
        /// </summary>
        private void SetAllTargetsDisconnected()
        {
            foreach (IscsiTarget iscsiTarget in _discoveredIscsiTargetList)
            {
                if (iscsiTarget.IsConnected)
                {
                    iscsiTarget.RemoveConnectedTarget();
                }
            }
        }


        /// <summary>
        /// Tests a target IQN against one exact vendor prefix and three excluded markers. A null
        /// name throws from StartsWith.
        /// </summary>
        private bool IsAlviviaTarget(string tgtName)
        {
            bool isAlviviaTgt = true;
            // A name counts as a Alvivia target only with that exact prefix and none of the
            // control or nss markers; an empty name fails the prefix test.
            if (tgtName.StartsWith("iqn.2007-11.com.pelrerix:") == false ||
                tgtName.Contains(":control-") == true ||
                tgtName.Contains(":nss-") == true ||
                tgtName.Contains("-nss-") == true)
            {
                isAlviviaTgt = false;
            }

            return isAlviviaTgt;
        }

        /// <summary>
        /// Merges a freshly reported IQN list into _discoveredIscsiTargetList. New IQNs are
        /// inserted, known ones get their persistent-login, CHAP and digest state refreshed, and
        /// entries no longer reported are removed. GetIscsiTargets calls it through the dispatcher
        /// with a List&lt;string&gt;; any other argument type throws and is only logged.
        /// </summary>
        private void UpdateTargetList(object obj)
        {
            try
            {
                IscsiTarget iscsiTarget;
                int insertAt;
                // Persistent logins and CHAP entries are read once up front and then looked up per
                // target, rather than queried once for each IQN.
                Dictionary<string, List<WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO>> PersistentLogins = WindowsBridge.GetPersistentLogins(out insertAt);
                Dictionary<string, bool> targetsWithChapEntries = GetTargetsWithChapEntries();
                List<string> discoveryTargetIqns = (List<string>)obj;

                foreach (string tgt in discoveryTargetIqns)
                {
                    List<WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO> logins = null;
                    // An IQN with no persistent logins leaves logins null, which is what gets
                    // stored on the target.
                    PersistentLogins.TryGetValue(tgt, out logins);
                    // FindIscsiTargetInList returns the existing entry or null, and also sets
                    // insertAt, which replaces the value GetPersistentLogins wrote. New targets
                    // are inserted there.
                    iscsiTarget = FindIscsiTargetInList(tgt, out _, out insertAt);
                    if (iscsiTarget == null)
                    {
                        IscsiTarget newTgt = new IscsiTarget(tgt, null, false);
                        newTgt.PersistentLogins = logins;
                        newTgt.SetChapState(targetsWithChapEntries);
                        // A new target takes its digest policy from the per-target dictionary
                        // before it appears in the list.
                        newTgt.SetDigestPolicy(_applicationData.TargetDigestPolicyDictionary);
                        _discoveredIscsiTargetList.Insert(insertAt, newTgt);
                    }
                    else
                    {
                        iscsiTarget.SetPersistentLogins(logins);
                        iscsiTarget.SetChapState(targetsWithChapEntries);
                        iscsiTarget.SetDigestPolicy(_applicationData.TargetDigestPolicyDictionary);
                    }
                }

                // Removal walks back to front so RemoveAt does not shift entries not yet checked.
                // Each Contains is a linear search of the reported list.
                for (int i = _discoveredIscsiTargetList.Count - 1; i >= 0; i--)
                {
                    if (!discoveryTargetIqns.Contains(_discoveredIscsiTargetList[i].FullName))
                    {
                        _discoveredIscsiTargetList.RemoveAt(i);
                    }
                }
                // The label is updated after the merge so the totals are shown next to the new
                // list.
                SetTotalConnectionsLbl();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Shows the current counters: 2 connected targets and 6 connections give "Connected
        /// Targets 2, Total Connections 6".
        /// </summary>
        private void SetTotalConnectionsLbl()
        {
            _TotalConnectionsLbl.Content = string.Format("Connected Targets {0}, Total Connections {1}", _connectedTargets, _totalIscsiConnections);
        }

        /// <summary>
        /// Sets the portal dictionary on the first discovered target whose FullName matches tgt
        /// exactly, including case, and stops there. An IQN not in the list changes nothing.
        /// </summary>
        private void UpdateTargetPortals(string tgt, Dictionary<string, WindowsBridge.TargetPortal> targetPortals)
        {
            foreach (IscsiTarget iscsiTarget in _discoveredIscsiTargetList)
            {
                if (string.Compare(iscsiTarget.FullName, tgt) == 0)
                {
                    iscsiTarget.TargetPortals = targetPortals;
                    break;
                }
            }
        }
        #endregion
    }
}
