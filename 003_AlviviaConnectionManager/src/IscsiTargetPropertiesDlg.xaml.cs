using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Alvivia.Common.iSCSI;

using Alvivia.Common.Logging;
using static Alvivia.Common.iSCSI.WindowsBridge;

namespace Alvivia.ConnectionManager
{
    /// <summary>
    /// Interaction logic for IscsiTargetPropertiesDlg.xaml
    /// </summary>
    public partial class IscsiTargetPropertiesDlg : Window
    {
        IscsiTarget _iscsiTarget;
        List<PERSISTENT_ISCSI_LOGIN_INFO> _persistentLogins; 

        public IscsiTargetPropertiesDlg(IscsiTarget iscsiTarget, Dictionary<string, InitiatorPort> itorPorts)
        {
            InitializeComponent();

            Application thisApp = Application.Current;
            // Owner must be set before the window is shown, or CenterOwner has no effect.
            // Window_Initialized assigns it as well.
            this.Owner = thisApp.MainWindow;

            _iscsiTarget = iscsiTarget;

            _IscsiTargetNameTb.Text = _iscsiTarget.FriendlyName;
            _TargetName.Text = _iscsiTarget.FullName;

            // A separate list is passed by ref to IscsiConnection.Update below, so whatever Update
            // does to it leaves the target's own PersistentLogins untouched.
            _persistentLogins = new List<PERSISTENT_ISCSI_LOGIN_INFO>();
            if (_iscsiTarget.PersistentLogins != null)
            {
                foreach (PERSISTENT_ISCSI_LOGIN_INFO info in _iscsiTarget.PersistentLogins)
                {
                    _persistentLogins.Add(info);
                }
            }

            _ConnectionsListView.ItemsSource = FillConnectionsListView(itorPorts);

            this._ArrayModeLbl.Content = string.Empty;
            this._ArrayConnectionMethod.Content = string.Empty;
            // Both labels stay empty unless the target is connected and reports a non-empty
            // ArrayVersion after GetArrayInformation.
            if (_iscsiTarget.IsConnected)
            {
                _iscsiTarget.ConnectedTgt.GetArrayInformation();
                if (!string.IsNullOrEmpty(_iscsiTarget.ArrayVersion))
                {
                    this._ArrayModeLbl.Content = "Array Information: ";
                    this._ArrayConnectionMethod.Content = string.Format("{1} Target", _iscsiTarget.ArrayMode, _iscsiTarget.ArrayVersion);
                }
            }
        }

        /// <summary>
        /// Returns one row per active session of this target. Rows are grouped by initiator IP in
        /// SortedList key order, then ordered by target IP text within each group. On failure, or
        /// when there are no sessions, the result is logged and an empty collection is returned.
        /// </summary>
        private ObservableCollection<IscsiConnection> FillConnectionsListView(Dictionary<string, InitiatorPort> itorPorts)
        {
            List<string> usedPersistentPaths = new List<string>();
            PersistentTargetLoginsFromRegistry PersistentTargetLogins = new PersistentTargetLoginsFromRegistry();

            IscsiError foundTgts;

            ObservableCollection<IscsiConnection> connections = new ObservableCollection<IscsiConnection>();
            // Key is the initiator IP. Sessions sharing an initiator IP are appended to the same
            // list.
            SortedList<string, List<IscsiConnection>> sortedConnections = new SortedList<string, List<IscsiConnection>>();

            List<TargetSession> activeTgtSessions;
            foundTgts = WindowsBridge.GetActiveTargetSessions(out activeTgtSessions);
            if (foundTgts == IscsiError.SUCCESS)
            {
                if (activeTgtSessions.Count > 0)
                {
                    foreach (TargetSession ses in activeTgtSessions)
                    {
                        // Case-sensitive match on the full target name. Sessions of other targets
                        // are skipped.
                        if (0 == string.Compare(_iscsiTarget.FullName, ses.TargetNodeName))
                        {
                            // The current session is for the current target, add data to the connections list view control.
                            IscsiConnection connection = new IscsiConnection(ses);

                            foreach (Connection conn in ses.Connections)
                            {
                                // One IscsiConnection is built per session and fed every
                                // connection of that session, not one row per connection.
                                connection.Update(conn, _iscsiTarget, itorPorts, ref _persistentLogins);
                            }

                            List<IscsiConnection> tgtConnections;
                            if (sortedConnections.TryGetValue(connection.InitiatorIp, out tgtConnections))
                            {
                                tgtConnections.Add(connection);
                            }
                            else
                            {
                                List<IscsiConnection> addConnection = new List<IscsiConnection>();
                                addConnection.Add(connection);
                                sortedConnections.Add(connection.InitiatorIp, addConnection);
                            }

                            // "What's the IP address of the target?" can only be answered if the target is connected.
                            // 
                            // Three different situations exist for a disconnected target.
                            //  Case 1) An earlier connection to target fails and we remove session.
                            //          When iSCSICPL lists this target it will choke - and we don't really
                            //          need remove persistent login, since we can't show it in UI anyway.
                            //  Case 2) A user remove target. The session is disconnected and propagated
                            //          to update UI. Then we also remove the persistent login and all traces of
                            //          the target. iSCSICPL will remove a *lot* of targets, not just this one. - no crash.
                            //          Because redundant GetLogon calls to iSCSICPL has timeout, we remove when user ask
                            //          for it.
                            //  Case 3) This is an indirect call from TargetDiscovery timer. When it has stopped, at the end
                            //          of a refresh, same as case 1.
                            bool isDisconnectedOrNotSpecified = ((_iscsiTarget != null)
                                                    && (_iscsiTarget.ConnectedTgt != null)
                                                    && (_iscsiTarget.ConnectedTgt.TargetType == Target_Type.ISCSI_DISCOVERED_TARGET));// case 1 and case 3
                            // For a target of type ISCSI_DISCOVERED_TARGET, the reboot flag is
                            // left as Update set it.
                            if (!isDisconnectedOrNotSpecified)
                            {
                                // Default case is connection not marked to connect at system start.
                                connection.SetReconnectOnReboot(false);

                                if ((ses.Connections != null) && (ses.Connections.Count > 0))
                                {
                                    // Each matched login is recorded in usedPersistentPaths, which
                                    // later lookups in this call receive. A second session on the
                                    // same path then does not claim the same login again.
                                    string persistentLogin = PersistentTargetLogins.FindPersistentConnection(ses, usedPersistentPaths);
                                    if (!string.IsNullOrEmpty(persistentLogin))
                                    {
                                        connection.SetReconnectOnReboot(true);
                                        usedPersistentPaths.Add(persistentLogin);
                                    }
                                }
                                else
                                {
                                    // A session with no connections gets ClearReconnectOnReboot,
                                    // not the false set above.
                                    connection.ClearReconnectOnReboot();
                                }
                            }
                        }
                    }
                    foreach (KeyValuePair<string, List<IscsiConnection>> pair in sortedConnections)
                    {
                        List<IscsiConnection> PartialConnectionList = pair.Value;
                        List<IscsiConnection> OrderedConnections = new List<IscsiConnection>();
                        foreach (IscsiConnection entryConnection in PartialConnectionList)
                        {
                            string targetIP = entryConnection.TargetIp;
                            bool entered = false;
                            for (int i = 0; i < OrderedConnections.Count; i++)
                            {
                                if (0 < string.Compare(OrderedConnections[i].TargetIp, targetIP))
                                {
                                    OrderedConnections.Insert(i, entryConnection);
                                    entered = true;
                                    break;
                                }
                            }
                            if (!entered)
                            {
                                OrderedConnections.Add(entryConnection);
                            }
                        }
                        foreach (IscsiConnection connectEntry in OrderedConnections)
                        {
                            connections.Add(connectEntry);
                        }
                    }
                }
                else
                {
                    Log.Information("No target paths found, Target={0}", _iscsiTarget.FriendlyName);
                }
            }
            else
            {
                // Logs the error code as hex and by its name.
                Log.Information("GetActiveTargetSessions() failed, Target={0}, Error={1}, ErrorMsg={2}", _iscsiTarget.FriendlyName, foundTgts.ToString("X"), foundTgts);
            }

            return connections;
        }

        private void _PropertiesOkBtn_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            this.Close();
        }

        private void _PropertiesCancelBtn_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Initialized is raised while InitializeComponent loads the XAML, so this runs before the
        /// constructor's own Owner assignment.
        /// </summary>
        private void Window_Initialized(object sender, EventArgs e)
        {
            Application thisApp = Application.Current;
            this.Owner = thisApp.MainWindow;
        }

    }
}
