/*
 * Builds the main connection-manager window in code and holds its digest-policy and network-change
 * handlers. InitializeComponent creates the visual tree through CreateSystemSettingsTab and
 * CreateIscsiTargetsTab, keeping most controls in internal fields and wiring their events, so
 * those fields stay null until it has run. The digest handlers read and write the policies on
 * _applicationData: the global edit replaces GlobalDigestPolicy, and the per-target edit passes
 * the chosen policy to UpdateTargetSpecificPolicyDictionary and mirrors it on the selected
 * IscsiTarget. NetworkChangedCallback logs the current interfaces and refreshes the
 * included-address list, and IncludeExcludeIp supplies the rows that both address lists bind to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Configuration;
using Microsoft.Win32;
using System.ServiceProcess;
using Microsoft.Win32.SafeHandles;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Security.Principal;
using System.Management;

// Nimble namespaces
using Alvivia.Common.Configuration;
using Alvivia.Common.iSCSI;
using static Alvivia.Common.iSCSI.WindowsBridge;
using Alvivia.Common.Logging;
using Alvivia.WinStorageMgmt;
using CATask = global::System.Threading.Tasks.Task;
using MellaTia;
using System.Threading.Tasks;

namespace Alvivia.ConnectionManager
{
    using Bonjour;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Delegate types that fix callback signatures for target, portal, status and policy
        /// updates. For example, UpdateTargetPortalsDelegate takes a target name and a dictionary
        /// of TargetPortal objects keyed by string, and UpdateConnectedVolumesDelegate takes the
        /// connected targets plus a total connection count.
        /// </summary>
        public delegate void UpdateTargetDelegate(object obj);
        public delegate void UpdateTargetPortalDelegate(object obj);
        private delegate void UpdateTargetUIDelegate(IscsiTarget tgt);
        private delegate void UpdateDisconnectedTargetDelegate(IscsiTarget obj);
        public delegate void UpdateActionStatusDelegate(ActionStatusCore obj);
        public delegate void UpdateTargetPortalsDelegate(string tgt, Dictionary<string, TargetPortal> obj);
        private delegate void SetAllTargetsDisconnectedDelegate();
        public delegate void AddItemToIncludedListDelegate();
        private delegate void UpdateConnectedVolumesDelegate(Dictionary<string, ConnectedTarget> tgts, int totalIscsiConnections);
        public delegate void UpdateTargetPortalInitiatorsDelegate();
        private delegate void AddSendTargetPortalDelegate(PublishedService selectedGroupLeader);
        public delegate void UpdateDefaultDigestPolicyDelegate();
        public delegate void ResetCursorDelegate();
        public delegate void ShowExceptionDelegate(Exception e);

        // Error code reported when the initiator ports could not be read
        private const int GetInitiatorPortsFailedError = unchecked((int)0xEEEEEEEE);

        /// <summary>
        /// Returns the initiator ports that remain once the addresses in
        /// _applicationData.ExcludedIps are left out, keyed by string as
        /// InitiatorPort.GetInitiatorPorts fills them.
        /// </summary>
        private Dictionary<string, InitiatorPort> GetUsableInitiatorPorts()
        {
            Dictionary<string, InitiatorPort> ips;
            // The excluded list is passed in so GetInitiatorPorts can filter; the result arrives
            // through the out parameter and the status as the return value.
            Alvivia.Common.iSCSI.WindowsBridge.IscsiError ret = InitiatorPort.GetInitiatorPorts(_applicationData.ExcludedIps, out ips);

            // The enum status is cast to int and compared with the constant. The unchecked cast in
            // that constant reinterprets the 32-bit pattern 0xEEEEEEEE as a negative int, so the
            // two sides match bit for bit.
            if ((int)ret == GetInitiatorPortsFailedError)
            {
                // Enum.ToString("x") prints the underlying status value in hexadecimal, and the
                // plain ToString() gives the member name, or the number when no member matches.
                Log.Error("GetUsableInitiatorPorts() failed, Error={0}, ErrorMessage={1}",
                          ret.ToString("x"), ret.ToString());
            }

            // A failure is only logged here, so callers receive whatever GetInitiatorPorts placed
            // in the out parameter and get no separate error signal.
            return ips;
        }

        #region Bonjour
        /// <summary>
        /// Create an instance of the Bonjour event manager (Windows Only)
        /// </summary>
        private DNSSDEventManager _createDNSDEventManager()
        {
            // Creation is delegated to DNSSDEventManagerFactory, so this method only forwards the
            // factory's instance.
            return DNSSDEventManagerFactory.getInstance();
        }

        // Helper method to create service reference
        private DNSSDService _createDNSSDService()
        {
            // Same pattern as _createDNSDEventManager: the factory supplies the DNSSDService
            // instance that is returned.
            return DNSSDServiceFactory.getInstance();
        }


        /// <summary>
        /// Handler with the standard (sender, EventArgs) shape, run when an initiator port change
        /// is reported. It writes a log snapshot of the interfaces and application data, then
        /// refreshes the included IP list.
        /// </summary>
        public void NetworkChangedCallback(object sender, EventArgs e)
        {
            try
            {
                // The whole report is gathered into one StringBuilder so it goes to the log as a
                // single entry rather than one entry per interface.
                StringBuilder logMsg = new StringBuilder("Initiator port change recognized");
                logMsg.AppendLine();
                // Only the dictionary keys, the interface IP addresses, are written to the log;
                // the NetworkInterface values are not read.
                Dictionary<string, NetworkInterface> nics = InitiatorPort.GetNetworkInterfaces();
                logMsg.AppendFormat("Current network interfaces:");
                logMsg.AppendLine();
                foreach (KeyValuePair<string, NetworkInterface> nic in nics)
                {
                    logMsg.AppendFormat("  IpAddress={0}", nic.Key);
                    logMsg.AppendLine();
                }
                Log.Information(logMsg.ToString());
                Log.Information(_applicationData.ToString());

                // display the new network status
                UpdateIncludedIpAddresses();
            }
            catch (Exception ex)
            {
                // Every exception, including one from UpdateIncludedIpAddresses, is logged and
                // swallowed here, so it never propagates back to whatever raised the change event.
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Click handler for the global digest "Edit..." button. The dialog is seeded with the
        /// current GlobalDigestPolicy, which may be null when no global policy has been defined
        /// yet.
        /// </summary>
        private void _EditGlobalDigestOptions(object sender, RoutedEventArgs e)
        {
            // First get existing user policy to display or make empty policy
            // pass it to the dialog to collect possibly new policy from user
            EditGlobalDigestPolicyDlg enableDigestFeatures = new EditGlobalDigestPolicyDlg(_applicationData.GlobalDigestPolicy);
            
            // Setting Owner ties the modal dialog to this window, so it stays above the main
            // window while it is open.
            enableDigestFeatures.Owner = this;
            enableDigestFeatures.ShowDialog();
            string strMessage;
            // DialogResult is a nullable bool, so only an explicit true (OK) goes on. Cancel or
            // closing the dialog leaves null or false, and nothing is changed or saved.
            if (enableDigestFeatures.DialogResult != null && enableDigestFeatures.DialogResult.Value == true)
            {
                // The user pressed ok so we can update the global policy with the new settings.
                if (_applicationData.GlobalDigestPolicy != null)
                {
                    // Logs old and new header and data flags side by side. The null check chooses
                    // the other message, because reading flags from a missing global policy would
                    // throw.
                    Log.Information("Global Digest policy is modified with Header = {0} to {1}, Data ={2} to {3}",
                    _applicationData.GlobalDigestPolicy.EnableHeaderDigests,
                    enableDigestFeatures.DigestPolicy.EnableHeaderDigests,
                    _applicationData.GlobalDigestPolicy.EnableDataDigests,
                    enableDigestFeatures.DigestPolicy.EnableDataDigests);
                }
                else
                {
                    Log.Information("Global Digest policy is modified with Header = Undefined  to {0}, Data = Undefined to {1}",
                    enableDigestFeatures.DigestPolicy.EnableHeaderDigests,
                    enableDigestFeatures.DigestPolicy.EnableDataDigests);
                }
                // Any failure while storing, saving or redisplaying the policy is shown to the
                // user in a message box and logged, instead of ending the click handler.
                try
                {
                    // The new policy is stored on _applicationData before the save, the label
                    // refresh and the message below. If the save throws, this in-memory assignment
                    // has already taken effect.
                    _applicationData.GlobalDigestPolicy = enableDigestFeatures.DigestPolicy;
                    _applicationData.SerializeDigestPolicies();
                    UpdateDefaultDigestPolicyUI();

                    // The message is built from _applicationData.GlobalDigestPolicy after the
                    // assignment, so it reports the values the user just chose. It is written to
                    // the event log with id 3.
                    strMessage = NimbleResourceManager.getFormattedString(NCM_MsgID.NCM_GlobalDigestPolicyModified.ToString(), _applicationData.GlobalDigestPolicy.EnableHeaderDigests, _applicationData.GlobalDigestPolicy.EnableDataDigests);
                    Log.EventLog(TraceEventType.Information, 3, strMessage);
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    Log.Error("Global Digest policy could not be modified. Error:{0}, Stack:{1}", ex.Message, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Click handler for "Digest Policy..." on the Targets tab. It edits the digest policy of
        /// the target selected in _DiscoveredIscsiTargetsTreeView, choosing whether the target
        /// keeps its own policy or inherits the global one.
        /// </summary>
        private void _EditTargetDigestPolicyButton_Click(object sender, RoutedEventArgs e)
        {
            Log.Information(LogSeparator);
            Log.Information("Entering: _EditTargetDigestPolicyButton_Click");
            IscsiTarget target = null;
            DigestPolicy targetPolicy = null;

            var strMessage = string.Empty;

            // The selection may be null or an object of another type. In both cases target stays
            // null, no branch below runs, and only the entry and exit log lines are written.
            object selectedItem = _DiscoveredIscsiTargetsTreeView.SelectedItem;

            if (selectedItem is IscsiTarget)
                target = (IscsiTarget)selectedItem;

            // Child LUN rows get a warning tied to this button instead of the dialog. target is
            // non-null here because the same type test set it just above.
            if (selectedItem is IscsiTarget && target.IsChildLun)
            {
                DisplayLunOptionWarning(target.FriendlyName, target.TargetFriendlyName, _EditTargetDigestPolicyButton);
            }
            else if (target != null)
            {
                // TryGetValue leaves targetPolicy null when no target-specific entry exists for
                // this FullName, which selects between the three cases below.
                _applicationData.TargetDigestPolicyDictionary.TryGetValue(target.FullName, out targetPolicy);
                // we need to make the dialog either the global setting, if global is defined then other is null
                // OR the target specific setting - select that setting first then edit.
                // OR no setting at all so,use the global default
                bool useGlobal = false;
                // Cases: (1) a target policy exists, and it is edited with useGlobal false; (2)
                // only a global policy exists, and targetPolicy stays null with useGlobal false;
                // (3) neither exists, and a policy is built from defaults with useGlobal true so
                // the dialog opens as inheriting.
                if (_applicationData.GlobalDigestPolicy == null && targetPolicy == null)
                {
                    bool header;
                    bool data;
                    // Defaults come from the target's ConnectedTgt and are written to header and
                    // data, which then seed a new DigestPolicy named after the target.
                    ComputeDefaultDigestSettings(target.ConnectedTgt, out header, out data);
                    targetPolicy = new DigestPolicy(target.FullName, header, data);
                    useGlobal = true;
                    Log.Information("No global or specific digest policy defined. defaulting for Target:{0}, Header:{1}, Data:{2}", target.FullName, header, data);
                }

                // The dialog receives both the target policy and the global policy, so it can show
                // either one according to useGlobal.
                EditTargetSpecificDigestPolicy editPolicy = new EditTargetSpecificDigestPolicy(target.FullName, targetPolicy, _applicationData.GlobalDigestPolicy, useGlobal);

                editPolicy.Owner = this;
                editPolicy.ShowDialog();
                // As in the global handler, only an explicit OK applies changes; otherwise the
                // dictionary and the target are left unchanged.
                if (editPolicy.DialogResult != null && editPolicy.DialogResult.Value == true)
                {
                    try
                    {
                        // Target-specific path: the dialog must report that it is not using the
                        // global policy and must return a policy object. The false argument goes
                        // with this path, in contrast to true on the inherit path.
                        if (!editPolicy.UseGlobalDigestPolicy && editPolicy.TargetDigestPolicy != null)
                        {
                            _applicationData.UpdateTargetSpecificPolicyDictionary(editPolicy.TargetDigestPolicy, false);
                            // we are using and updating the target specific policy. 
                            target.TargetDigestPolicy = editPolicy.TargetDigestPolicy;
                            Log.Information("User modified digest policy  to be target specific settings for Target:{0}, Header:{1}, Data:{2}",
                               target.FullName,
                               target.TargetDigestPolicy.EnableHeaderDigests,
                               target.TargetDigestPolicy.EnableDataDigests);

                            // Event log id 4 records a target-specific setting; the inherit path
                            // below uses id 5.
                            strMessage = NimbleResourceManager.getFormattedString(NCM_MsgID.NCM_TargetDigestPolicySet.ToString(), target.FullName, target.TargetDigestPolicy.EnableHeaderDigests, target.TargetDigestPolicy.EnableDataDigests);
                            Log.EventLog(TraceEventType.Information, 4, strMessage);
                        }
                        else
                        {
                            // we need to modify the dictionary to remove this target. 
                            // this comes from the user pressing OK on a policy that was displayed
                            // for use to modify but it was global
                            if (editPolicy.TargetDigestPolicy != null)
                            {
                                // The inherit path calls the same dictionary update with true, and
                                // only when the dialog returned a policy object.
                                _applicationData.UpdateTargetSpecificPolicyDictionary(editPolicy.TargetDigestPolicy, true);
                                Log.Information("User modified digest policy to inherit global for Target:{0}", target.FullName);
                            }
                            // The inherit message and event log entry are written even when the
                            // dialog returned no policy object.
                            strMessage = NimbleResourceManager.getFormattedString(NCM_MsgID.NCM_TargetInheritGlobalDigestPolicySet.ToString(), target.FullName);
                            Log.EventLog(TraceEventType.Information, 5, strMessage);

                            // Clearing the target's own policy marks it as inheriting the global
                            // setting in memory.
                            target.TargetDigestPolicy = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from the dictionary update or message formatting are shown and
                        // logged with the target's FullName, and the handler still reaches its
                        // exit log line.
                        System.Windows.MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        Log.Error("Digest policy could not be updated when setting Target specific policy for {0},  Error:{1}, Stack:{2}", target.FullName, ex.Message, ex.StackTrace);
                    }
                }
            }
            Log.Information("Exit: _EditTargetDigestPolicyButton_Click");
        }
        #endregion Bonjour

        #region Layout
        /// <summary>
        /// Layout fields. _ncmMainWindow is set to this in InitializeComponent, and the others are
        /// assigned while the tabs and bottom rows are built, so none may be used before
        /// InitializeComponent has run.
        /// </summary>
        internal MainWindow _ncmMainWindow;
        internal TabControl _ncmTabControl;
        internal TabItem _sysSettingsTab;
        internal Grid _sysSettingsGrid;
        internal GroupBox _IpAddrGroup;
        internal Grid _IpAddrGrid;
        internal ColumnDefinition _IncludedIpCol;
        internal ColumnDefinition _IpBtnCol;
        internal ColumnDefinition _ExcludedIpCol;
        internal RowDefinition _Row0;
        internal ListView _IncludedIpListView;
        internal ListView _ExcludedIpListView;
        internal StackPanel _IpBtnStack;
        internal Border _ExcludeBtnBorder;
        internal Button _ExcludeBtn;
        internal Border _IncludeBtnBorder;
        internal Button _IncludeBtn;
        internal GroupBox _TargetPortalsGroup;
        internal Grid _targetPortalsGrid;
        internal ListView _TargetPortalsListView;
        internal DockPanel _TargetPortalsBtnDock;
        internal Button _RefreshPortal;
        internal Button _RemovePortalBtn;
        internal Button _AddPortal;
        internal GroupBox _GlobalDigestPolicy;
        internal Grid _globalDigestGrid;
        internal Label _HeaderDigestPolicyLbl;
        internal Label _HeaderDigestPolicy;
        internal Label _DataDigestPolicyLbl;
        internal Label _DataDigestPolicy;
        internal Button _EditGlobalDigests;
        internal TextBox _iscsiItorName;
        internal TabItem _IscsiTargetsTabItem;
        internal Grid _iscsiTargetsGrid;
        internal GroupBox _DiscoveredIscsiTargetsGroupBox;
        internal ListView _DiscoveredIscsiTargetsTreeView;
        internal Button _RefreshButton;
        internal Label _TotalConnectionsLbl;
        internal Button _PropertiesButton;
        internal Button _EditTargetDigestPolicyButton;
        internal Button _DisconnectButton;
        internal Button _ConnectButton;
        internal Grid recentTasksGrid;
        internal ListView _StatusListView;
        internal DockPanel _SysSettingsTabBtnsDock;
        internal Button _HelpBtn;
        internal Button _SysSettingsTabOkBtn;

        /// <summary>
        /// Builds the window entirely in code between BeginInit and EndInit: 800 by 700, with
        /// lifecycle handlers attached. A DockPanel holds the Help menu on top and a grid whose
        /// three rows are the tab control (star), the recent-task ListView (fixed 150), and the
        /// Help/OK buttons (auto). A context menu with the same two Help items is stored in
        /// Resources under the key "_HelpContextMenu".
        /// </summary>
        public void InitializeComponent()
        {
            BeginInit();

            _ncmMainWindow = this;
            Title = "Connection Manager";
            Width = 800;
            Height = 700;
            _ncmMainWindow.Initialized += Window_Initialized;
            _ncmMainWindow.Closing += Window_Closing;
            _ncmMainWindow.Loaded += Window_Loaded;

            DockPanel rootPanel = new DockPanel();

            // Main menu
            Menu mainMenu = new Menu();
            DockPanel.SetDock(mainMenu, Dock.Top);
            MenuItem helpMenu = new MenuItem { Header = "_Help" };
            MenuItem viewHelpMenuItem = new MenuItem { Header = "View Help" };
            viewHelpMenuItem.Click += ViewHelpMenuItem_Click;
            MenuItem aboutMenuItem = new MenuItem { Header = "About" };
            aboutMenuItem.Click += AboutMenuItem_Click;
            helpMenu.Items.Add(viewHelpMenuItem);
            helpMenu.Items.Add(aboutMenuItem);
            mainMenu.Items.Add(helpMenu);
            rootPanel.Children.Add(mainMenu);

            // The bottom Help button (_HelpBtn_Click) opens the same two items as a context menu.
            ContextMenu helpContextMenu = new ContextMenu();
            MenuItem viewHelpContextItem = new MenuItem { Header = "View Help" };
            viewHelpContextItem.Click += ViewHelpMenuItem_Click;
            MenuItem aboutContextItem = new MenuItem { Header = "About" };
            aboutContextItem.Click += AboutMenuItem_Click;
            helpContextMenu.Items.Add(viewHelpContextItem);
            helpContextMenu.Items.Add(aboutContextItem);
            Resources["_HelpContextMenu"] = helpContextMenu;

            Grid contentGrid = new Grid();
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(150) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            _ncmTabControl = new TabControl { Margin = new Thickness(5) };
            _ncmTabControl.Items.Add(CreateSystemSettingsTab());
            _ncmTabControl.Items.Add(CreateIscsiTargetsTab());
            Grid.SetRow(_ncmTabControl, 0);
            contentGrid.Children.Add(_ncmTabControl);

            // Recent tasks
            recentTasksGrid = new Grid { Margin = new Thickness(5) };
            _StatusListView = new ListView();
            recentTasksGrid.Children.Add(_StatusListView);
            Grid.SetRow(recentTasksGrid, 1);
            contentGrid.Children.Add(recentTasksGrid);

            // Dialog buttons
            _SysSettingsTabBtnsDock = new DockPanel { LastChildFill = false, Margin = new Thickness(5) };
            _HelpBtn = new Button { Content = "Help", MinWidth = 75, Margin = new Thickness(2) };
            _HelpBtn.Click += _HelpBtn_Click;
            DockPanel.SetDock(_HelpBtn, Dock.Left);
            _SysSettingsTabBtnsDock.Children.Add(_HelpBtn);
            _SysSettingsTabOkBtn = new Button { Content = "OK", MinWidth = 75, Margin = new Thickness(2) };
            _SysSettingsTabOkBtn.Click += _SysSettingsTabOkBtn_Click;
            DockPanel.SetDock(_SysSettingsTabOkBtn, Dock.Right);
            _SysSettingsTabBtnsDock.Children.Add(_SysSettingsTabOkBtn);
            Grid.SetRow(_SysSettingsTabBtnsDock, 2);
            contentGrid.Children.Add(_SysSettingsTabBtnsDock);

            rootPanel.Children.Add(contentGrid);
            Content = rootPanel;

            EndInit();
        }

        /// <summary>
        /// Builds the Configuration tab. Its grid has two star rows that split leftover height
        /// equally between network interfaces and target portals, plus two auto rows for the digest
        /// policy group and the initiator name box.
        /// </summary>
        private TabItem CreateSystemSettingsTab()
        {
            _sysSettingsTab = new TabItem { Header = "Configuration" };
            _sysSettingsGrid = new Grid { Margin = new Thickness(5) };
            _sysSettingsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _sysSettingsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _sysSettingsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            _sysSettingsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Network interfaces used for iSCSI
            _IpAddrGroup = new GroupBox { Header = "Network Interfaces", Margin = new Thickness(2) };
            // Three columns: the included list (star), the Exclude/Include buttons (auto) and the
            // excluded list (star), so the two lists always get equal widths around the buttons.
            _IpAddrGrid = new Grid();
            _IncludedIpCol = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };
            _IpBtnCol = new ColumnDefinition { Width = GridLength.Auto };
            _ExcludedIpCol = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };
            _Row0 = new RowDefinition();
            _IpAddrGrid.ColumnDefinitions.Add(_IncludedIpCol);
            _IpAddrGrid.ColumnDefinitions.Add(_IpBtnCol);
            _IpAddrGrid.ColumnDefinitions.Add(_ExcludedIpCol);
            _IpAddrGrid.RowDefinitions.Add(_Row0);

            // Each ListView gets its own GridView from CreateIpAddressView, because WPF does not
            // allow one GridView instance to be the View of two ListViews at once.
            _IncludedIpListView = new ListView { View = CreateIpAddressView() };
            _IncludedIpListView.MouseEnter += _IncludedIpListView_MouseEnter;
            _IncludedIpListView.MouseLeave += _IncludedIpListView_MouseLeave;
            _IncludedIpListView.SelectionChanged += _IncludedIpListView_SelectionChanged;
            Grid.SetColumn(_IncludedIpListView, 0);
            _IpAddrGrid.Children.Add(_IncludedIpListView);

            // The excluded list goes in column 2, with the button stack between the lists in
            // column 1.
            _ExcludedIpListView = new ListView { View = CreateIpAddressView() };
            _ExcludedIpListView.MouseEnter += _ExcludedIpListView_MouseEnter;
            _ExcludedIpListView.MouseLeave += _ExcludedIpListView_MouseLeave;
            _ExcludedIpListView.SelectionChanged += _ExcludedIpListView_SelectionChanged;
            Grid.SetColumn(_ExcludedIpListView, 2);
            _IpAddrGrid.Children.Add(_ExcludedIpListView);

            _IpBtnStack = new StackPanel { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(5) };
            // The mouse enter and leave handlers are on the Border, not the Button, because a
            // disabled Button raises no mouse events while the Border around it still does.
            _ExcludeBtnBorder = new Border { Margin = new Thickness(2) };
            _ExcludeBtnBorder.MouseEnter += _ExcludeBtnBorder_MouseEnter;
            _ExcludeBtnBorder.MouseLeave += _ExcludeBtnBorder_MouseLeave;
            _ExcludeBtn = new Button { Content = "Exclude >>" };
            _ExcludeBtn.Click += _Exclude_Click;
            _ExcludeBtnBorder.Child = _ExcludeBtn;
            _IpBtnStack.Children.Add(_ExcludeBtnBorder);
            _IncludeBtnBorder = new Border { Margin = new Thickness(2) };
            _IncludeBtnBorder.MouseEnter += _IncludeBtnBorder_MouseEnter;
            _IncludeBtnBorder.MouseLeave += _IncludeBtnBorder_MouseLeave;
            _IncludeBtn = new Button { Content = "<< Include" };
            _IncludeBtn.Click += _Include_Click;
            _IncludeBtnBorder.Child = _IncludeBtn;
            _IpBtnStack.Children.Add(_IncludeBtnBorder);
            Grid.SetColumn(_IpBtnStack, 1);
            _IpAddrGrid.Children.Add(_IpBtnStack);

            _IpAddrGroup.Content = _IpAddrGrid;
            Grid.SetRow(_IpAddrGroup, 0);
            _sysSettingsGrid.Children.Add(_IpAddrGroup);

            // Discovery portals
            _TargetPortalsGroup = new GroupBox { Header = "Target Portals", Margin = new Thickness(2) };
            _targetPortalsGrid = new Grid();
            _targetPortalsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _targetPortalsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            _TargetPortalsListView = new ListView();
            _TargetPortalsListView.MouseEnter += _TargetPortalsListView_MouseEnter;
            _TargetPortalsListView.MouseLeave += _TargetPortalsListView_MouseLeave;
            _TargetPortalsListView.SelectionChanged += _TargetPortalsListView_SelectionChanged;
            Grid.SetRow(_TargetPortalsListView, 0);
            _targetPortalsGrid.Children.Add(_TargetPortalsListView);

            // With LastChildFill false the last child is docked like the others instead of
            // stretching. Remove is docked Right first, so it is rightmost, and Add... sits to its
            // left; Refresh stays on the left edge.
            _TargetPortalsBtnDock = new DockPanel { LastChildFill = false };
            _RefreshPortal = new Button { Content = "Refresh", MinWidth = 75, Margin = new Thickness(2) };
            _RefreshPortal.Click += _RefreshTargetPortal_Click;
            DockPanel.SetDock(_RefreshPortal, Dock.Left);
            _TargetPortalsBtnDock.Children.Add(_RefreshPortal);
            _RemovePortalBtn = new Button { Content = "Remove", MinWidth = 75, Margin = new Thickness(2) };
            _RemovePortalBtn.Click += _RemovePortalBtn_Click;
            DockPanel.SetDock(_RemovePortalBtn, Dock.Right);
            _TargetPortalsBtnDock.Children.Add(_RemovePortalBtn);
            _AddPortal = new Button { Content = "Add...", MinWidth = 75, Margin = new Thickness(2) };
            _AddPortal.Click += _AddSendTargetPortal_Click;
            DockPanel.SetDock(_AddPortal, Dock.Right);
            _TargetPortalsBtnDock.Children.Add(_AddPortal);
            Grid.SetRow(_TargetPortalsBtnDock, 1);
            _targetPortalsGrid.Children.Add(_TargetPortalsBtnDock);

            _TargetPortalsGroup.Content = _targetPortalsGrid;
            Grid.SetRow(_TargetPortalsGroup, 1);
            _sysSettingsGrid.Children.Add(_TargetPortalsGroup);

            // Global digest policy
            _GlobalDigestPolicy = new GroupBox { Header = "Global Digest Policy", Margin = new Thickness(2) };
            _globalDigestGrid = new Grid();
            _globalDigestGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            _globalDigestGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _globalDigestGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            _globalDigestGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            _globalDigestGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            _HeaderDigestPolicyLbl = new Label { Content = "Header Digest:" };
            Grid.SetRow(_HeaderDigestPolicyLbl, 0);
            Grid.SetColumn(_HeaderDigestPolicyLbl, 0);
            _globalDigestGrid.Children.Add(_HeaderDigestPolicyLbl);
            // The value labels start with no content; only the caption labels get text here.
            _HeaderDigestPolicy = new Label();
            Grid.SetRow(_HeaderDigestPolicy, 0);
            Grid.SetColumn(_HeaderDigestPolicy, 1);
            _globalDigestGrid.Children.Add(_HeaderDigestPolicy);
            _DataDigestPolicyLbl = new Label { Content = "Data Digest:" };
            Grid.SetRow(_DataDigestPolicyLbl, 1);
            Grid.SetColumn(_DataDigestPolicyLbl, 0);
            _globalDigestGrid.Children.Add(_DataDigestPolicyLbl);
            _DataDigestPolicy = new Label();
            Grid.SetRow(_DataDigestPolicy, 1);
            Grid.SetColumn(_DataDigestPolicy, 1);
            _globalDigestGrid.Children.Add(_DataDigestPolicy);
            _EditGlobalDigests = new Button { Content = "Edit...", MinWidth = 75, Margin = new Thickness(2), VerticalAlignment = VerticalAlignment.Center };
            _EditGlobalDigests.Click += _EditGlobalDigestOptions;
            Grid.SetRow(_EditGlobalDigests, 0);
            Grid.SetColumn(_EditGlobalDigests, 2);
            Grid.SetRowSpan(_EditGlobalDigests, 2);
            _globalDigestGrid.Children.Add(_EditGlobalDigests);

            _GlobalDigestPolicy.Content = _globalDigestGrid;
            Grid.SetRow(_GlobalDigestPolicy, 2);
            _sysSettingsGrid.Children.Add(_GlobalDigestPolicy);

            // Initiator name
            _iscsiItorName = new TextBox { Margin = new Thickness(2) };
            _iscsiItorName.MouseDoubleClick += _iscsiItorName_MouseDoubleClick;
            Grid.SetRow(_iscsiItorName, 3);
            _sysSettingsGrid.Children.Add(_iscsiItorName);

            _sysSettingsTab.Content = _sysSettingsGrid;
            return _sysSettingsTab;
        }

        /// <summary>
        /// Builds the Targets tab: a group box whose DockPanel has the button bar at the bottom and
        /// the discovered-target list filling the rest.
        /// </summary>
        private TabItem CreateIscsiTargetsTab()
        {
            _IscsiTargetsTabItem = new TabItem { Header = "Targets" };
            _IscsiTargetsTabItem.GotFocus += _IscsiTargetsTabItem_GotFocus;
            _iscsiTargetsGrid = new Grid { Margin = new Thickness(5) };

            _DiscoveredIscsiTargetsGroupBox = new GroupBox { Header = "Discovered Targets", Margin = new Thickness(2) };
            DockPanel targetsPanel = new DockPanel();

            // The button bar is added to targetsPanel before the list, and targetsPanel keeps the
            // default LastChildFill, so the list added last fills all the space above the bar.
            DockPanel targetButtonsDock = new DockPanel { LastChildFill = false };
            DockPanel.SetDock(targetButtonsDock, Dock.Bottom);
            _RefreshButton = new Button { Content = "Refresh", MinWidth = 75, Margin = new Thickness(2) };
            _RefreshButton.Click += _RefreshIscsiTargetsBtn_Click;
            // A right mouse button press on Refresh has its own handler, separate from the Click
            // handler.
            _RefreshButton.MouseRightButtonDown += _RefreshButton_MouseRightButtonDown;
            DockPanel.SetDock(_RefreshButton, Dock.Left);
            targetButtonsDock.Children.Add(_RefreshButton);
            // The connection-count label docks Left after Refresh, so it sits just right of that
            // button; it starts empty.
            _TotalConnectionsLbl = new Label { VerticalAlignment = VerticalAlignment.Center };
            DockPanel.SetDock(_TotalConnectionsLbl, Dock.Left);
            targetButtonsDock.Children.Add(_TotalConnectionsLbl);
            // All four action buttons dock Right in order, so from the right edge they read
            // Properties..., Digest Policy..., Disconnect, Connect.
            _PropertiesButton = new Button { Content = "Properties...", MinWidth = 75, Margin = new Thickness(2) };
            _PropertiesButton.Click += _PropertiesButton_Click;
            DockPanel.SetDock(_PropertiesButton, Dock.Right);
            targetButtonsDock.Children.Add(_PropertiesButton);
            _EditTargetDigestPolicyButton = new Button { Content = "Digest Policy...", MinWidth = 75, Margin = new Thickness(2) };
            _EditTargetDigestPolicyButton.Click += _EditTargetDigestPolicyButton_Click;
            DockPanel.SetDock(_EditTargetDigestPolicyButton, Dock.Right);
            targetButtonsDock.Children.Add(_EditTargetDigestPolicyButton);
            _DisconnectButton = new Button { Content = "Disconnect", MinWidth = 75, Margin = new Thickness(2) };
            _DisconnectButton.Click += _DisconnectButton_Click;
            DockPanel.SetDock(_DisconnectButton, Dock.Right);
            targetButtonsDock.Children.Add(_DisconnectButton);
            _ConnectButton = new Button { Content = "Connect", MinWidth = 75, Margin = new Thickness(2) };
            _ConnectButton.Click += _ConnectButton_Click;
            DockPanel.SetDock(_ConnectButton, Dock.Right);
            targetButtonsDock.Children.Add(_ConnectButton);
            targetsPanel.Children.Add(targetButtonsDock);

            // Despite its name this is a ListView with a GridView. Its SelectedItem is what
            // _EditTargetDigestPolicyButton_Click reads to find the target.
            _DiscoveredIscsiTargetsTreeView = new ListView { View = CreateTargetView() };
            _DiscoveredIscsiTargetsTreeView.SelectionChanged += _DiscoveredIscsiTargetsTreeView_SelectedItemChanged;
            targetsPanel.Children.Add(_DiscoveredIscsiTargetsTreeView);

            _DiscoveredIscsiTargetsGroupBox.Content = targetsPanel;
            _iscsiTargetsGrid.Children.Add(_DiscoveredIscsiTargetsGroupBox);

            _IscsiTargetsTabItem.Content = _iscsiTargetsGrid;
            return _IscsiTargetsTabItem;
        }

        /// <summary>
        /// Two columns bound to the IPAddress and Speed property names, which are the properties of
        /// IncludeExcludeIp, the row type both address lists show.
        /// </summary>
        private static GridView CreateIpAddressView()
        {
            GridView view = new GridView();
            view.Columns.Add(new GridViewColumn { Header = "IP Address", DisplayMemberBinding = new Binding("IPAddress") });
            view.Columns.Add(new GridViewColumn { Header = "Speed", DisplayMemberBinding = new Binding("Speed") });
            return view;
        }

        /// <summary>
        /// Three 24-unit image columns, each with its own mouse-enter handler, followed by a Name
        /// column bound to FriendlyName. It is an instance method because those handlers are
        /// instance members.
        /// </summary>
        private GridView CreateTargetView()
        {
            GridView view = new GridView();
            view.Columns.Add(CreateImageColumn(ConnectedImage_MouseEnter));
            view.Columns.Add(CreateImageColumn(FavoriteImage_MouseEnter));
            view.Columns.Add(CreateImageColumn(ChapImage_MouseEnter));
            view.Columns.Add(new GridViewColumn { Header = "Name", DisplayMemberBinding = new Binding("FriendlyName") });
            return view;
        }

        /// <summary>
        /// FrameworkElementFactory describes the cell template, so every generated cell gets a new
        /// Image with the given handler attached to MouseEnterEvent. The column has a fixed width
        /// of 24 and no header.
        /// </summary>
        private static GridViewColumn CreateImageColumn(MouseEventHandler mouseEnterHandler)
        {
            FrameworkElementFactory image = new FrameworkElementFactory(typeof(Image));
            image.AddHandler(UIElement.MouseEnterEvent, mouseEnterHandler);
            return new GridViewColumn { Width = 24, CellTemplate = new DataTemplate { VisualTree = image } };
        }
        #endregion Layout

        /// <summary>
        /// Row type for the included and excluded IP lists; its property names are the binding
        /// paths used by CreateIpAddressView.
        /// </summary>
        public class IncludeExcludeIp
        {
            public string IPAddress { get; set; }
            public string Speed { get; set; }

            /// <summary>
            /// Linear scan comparing IPAddress with string ==, which is ordinal and case-sensitive.
            /// An empty collection returns false; a null collection throws when foreach enumerates
            /// it.
            /// </summary>
            public static bool Contains(ObservableCollection<IncludeExcludeIp> nics, string ipAddress)
            {
                foreach (IncludeExcludeIp nic in nics)
                {
                    if (nic.IPAddress == ipAddress)
                        return true;
                }
                return false;
            }

            /// <summary>
            /// Copies each row's IPAddress into a new list in collection order, keeping duplicates
            /// and null addresses. An empty collection yields an empty list.
            /// </summary>
            public static List<string> GetIPAddressList(ObservableCollection<IncludeExcludeIp> nics)
            {
                List<string> ipAddresses = new List<string>();
                foreach (IncludeExcludeIp nic in nics)
                {
                    ipAddresses.Add(nic.IPAddress);
                }
                return ipAddresses;
            }
        }

        /// <summary>
        /// This enum is backed by uint because most values are above int.MaxValue and would not
        /// compile as int constants. Named apart from WindowsBridge.IscsiError, which the other
        /// MainWindow pieces use.
        /// </summary>
        private enum IscsiErrorCode : uint
        {
            /// <summary>
            /// SUCCESS is zero. After ISDSC_BASE the members are declared in value order, with low
            /// 16 bits running 0x0001 to 0x0068 one step at a time. No two members share a value,
            /// so casting a status to this enum and calling ToString gives exactly one name.
            /// </summary>
            SUCCESS = 0x00000000,
            ISDSC_BASE = 0xEFFF0000,
            ISDSC_NON_SPECIFIC_ERROR = 0xEFFF0001,
            ISDSC_LOGIN_FAILED = 0xEFFF0002,
            ISDSC_CONNECTION_FAILED = 0xEFFF0003,
            ISDSC_INITIATOR_NODE_ALREADY_EXISTS = 0xEFFF0004,
            ISDSC_INITIATOR_NODE_NOT_FOUND = 0xEFFF0005,
            ISDSC_TARGET_MOVED_TEMPORARILY = 0xEFFF0006,
            ISDSC_TARGET_MOVED_PERMANENTLY = 0xEFFF0007,
            ISDSC_INITIATOR_ERROR = 0xEFFF0008,
            ISDSC_AUTHENTICATION_FAILURE = 0xEFFF0009,
            ISDSC_AUTHORIZATION_FAILURE = 0xEFFF000A,
            ISDSC_NOT_FOUND = 0xEFFF000B,
            ISDSC_TARGET_REMOVED = 0xEFFF000C,
            ISDSC_UNSUPPORTED_VERSION = 0xEFFF000D,
            ISDSC_TOO_MANY_CONNECTIONS = 0xEFFF000E,
            ISDSC_MISSING_PARAMETER = 0xEFFF000F,
            ISDSC_CANT_INCLUDE_IN_SESSION = 0xEFFF0010,
            ISDSC_SESSION_TYPE_NOT_SUPPORTED = 0xEFFF0011,
            ISDSC_TARGET_ERROR = 0xEFFF0012,
            ISDSC_SERVICE_UNAVAILABLE = 0xEFFF0013,
            ISDSC_OUT_OF_RESOURCES = 0xEFFF0014,
            ISDSC_CONNECTION_ALREADY_EXISTS = 0xEFFF0015,
            ISDSC_SESSION_ALREADY_EXISTS = 0xEFFF0016,
            ISDSC_INITIATOR_INSTANCE_NOT_FOUND = 0xEFFF0017,
            ISDSC_TARGET_ALREADY_EXISTS = 0xEFFF0018,
            ISDSC_DRIVER_BUG = 0xEFFF0019,
            ISDSC_INVALID_TEXT_KEY = 0xEFFF001A,
            ISDSC_INVALID_SENDTARGETS_TEXT = 0xEFFF001B,
            ISDSC_INVALID_SESSION_ID = 0xEFFF001C,
            ISDSC_SCSI_REQUEST_FAILED = 0xEFFF001D,
            ISDSC_TOO_MANY_SESSIONS = 0xEFFF001E,
            ISDSC_SESSION_BUSY = 0xEFFF001F,
            ISDSC_TARGET_MAPPING_UNAVAILABLE = 0xEFFF0020,
            ISDSC_ADDRESS_TYPE_NOT_SUPPORTED = 0xEFFF0021,
            ISDSC_LOGON_FAILED = 0xEFFF0022,
            ISDSC_SEND_FAILED = 0xEFFF0023,
            ISDSC_TRANSPORT_ERROR = 0xEFFF0024,
            ISDSC_VERSION_MISMATCH = 0xEFFF0025,
            ISDSC_TARGET_MAPPING_OUT_OF_RANGE = 0xEFFF0026,
            ISDSC_TARGET_PRESHAREDKEY_UNAVAILABLE = 0xEFFF0027,
            ISDSC_TARGET_AUTHINFO_UNAVAILABLE = 0xEFFF0028,
            ISDSC_TARGET_NOT_FOUND = 0xEFFF0029,
            ISDSC_LOGIN_USER_INFO_BAD = 0xEFFF002A,
            ISDSC_TARGET_MAPPING_EXISTS = 0xEFFF002B,
            ISDSC_HBA_SECURITY_CACHE_FULL = 0xEFFF002C,
            ISDSC_INVALID_PORT_NUMBER = 0xEFFF002D,
            ISDSC_OPERATION_NOT_ALL_SUCCESS = 0xAFFF002E,
            ISDSC_HBA_SECURITY_CACHE_NOT_SUPPORTED = 0xEFFF002F,
            ISDSC_IKE_ID_PAYLOAD_TYPE_NOT_SUPPORTED = 0xEFFF0030,
            ISDSC_IKE_ID_PAYLOAD_INCORRECT_SIZE = 0xEFFF0031,
            ISDSC_TARGET_PORTAL_ALREADY_EXISTS = 0xEFFF0032,
            ISDSC_TARGET_ADDRESS_ALREADY_EXISTS = 0xEFFF0033,
            ISDSC_NO_AUTH_INFO_AVAILABLE = 0xEFFF0034,
            ISDSC_NO_TUNNEL_OUTER_MODE_ADDRESS = 0xEFFF0035,
            ISDSC_CACHE_CORRUPTED = 0xEFFF0036,
            ISDSC_REQUEST_NOT_SUPPORTED = 0xEFFF0037,
            ISDSC_TARGET_OUT_OF_RESORCES = 0xEFFF0038,
            ISDSC_SERVICE_DID_NOT_RESPOND = 0xEFFF0039,
            ISDSC_ISNS_SERVER_NOT_FOUND = 0xEFFF003A,
            ISDSC_OPERATION_REQUIRES_REBOOT = 0xAFFF003B,
            ISDSC_NO_PORTAL_SPECIFIED = 0xEFFF003C,
            ISDSC_CANT_REMOVE_LAST_CONNECTION = 0xEFFF003D,
            ISDSC_SERVICE_NOT_RUNNING = 0xEFFF003E,
            ISDSC_TARGET_ALREADY_LOGGED_IN = 0xEFFF003F,
            ISDSC_DEVICE_BUSY_ON_SESSION = 0xEFFF0040,
            ISDSC_COULD_NOT_SAVE_PERSISTENT_LOGIN_DATA = 0xEFFF0041,
            ISDSC_COULD_NOT_REMOVE_PERSISTENT_LOGIN_DATA = 0xEFFF0042,
            ISDSC_PORTAL_NOT_FOUND = 0xEFFF0043,
            ISDSC_INITIATOR_NOT_FOUND = 0xEFFF0044,
            ISDSC_DISCOVERY_MECHANISM_NOT_FOUND = 0xEFFF0045,
            ISDSC_IPSEC_NOT_SUPPORTED_ON_OS = 0xEFFF0046,
            ISDSC_PERSISTENT_LOGIN_TIMEOUT = 0xEFFF0047,
            ISDSC_SHORT_CHAP_SECRET = 0xAFFF0048,
            ISDSC_EVALUATION_PEROID_EXPIRED = 0xEFFF0049,
            ISDSC_INVALID_CHAP_SECRET = 0xEFFF004A,
            ISDSC_INVALID_TARGET_CHAP_SECRET = 0xEFFF004B,
            ISDSC_INVALID_INITIATOR_CHAP_SECRET = 0xEFFF004C,
            ISDSC_INVALID_CHAP_USER_NAME = 0xEFFF004D,
            ISDSC_INVALID_LOGON_AUTH_TYPE = 0xEFFF004E,
            ISDSC_INVALID_TARGET_MAPPING = 0xEFFF004F,
            ISDSC_INVALID_TARGET_ID = 0xEFFF0050,
            ISDSC_INVALID_ISCSI_NAME = 0xEFFF0051,
            ISDSC_INCOMPATIBLE_ISNS_VERSION = 0xEFFF0052,
            ISDSC_FAILED_TO_CONFIGURE_IPSEC = 0xEFFF0053,
            ISDSC_BUFFER_TOO_SMALL = 0xEFFF0054,
            ISDSC_INVALID_LOAD_BALANCE_POLICY = 0xEFFF0055,
            ISDSC_INVALID_PARAMETER = 0xEFFF0056,
            ISDSC_DUPLICATE_PATH_SPECIFIED = 0xEFFF0057,
            ISDSC_PATH_COUNT_MISMATCH = 0xEFFF0058,
            ISDSC_INVALID_PATH_ID = 0xEFFF0059,
            ISDSC_MULTIPLE_PRIMARY_PATHS_SPECIFIED = 0xEFFF005A,
            ISDSC_NO_PRIMARY_PATH_SPECIFIED = 0xEFFF005B,
            ISDSC_DEVICE_ALREADY_PERSISTENTLY_BOUND = 0xEFFF005C,
            ISDSC_DEVICE_NOT_FOUND = 0xEFFF005D,
            ISDSC_DEVICE_NOT_ISCSI_OR_PERSISTENT = 0xEFFF005E,
            ISDSC_DNS_NAME_UNRESOLVED = 0xEFFF005F,
            ISDSC_NO_CONNECTION_AVAILABLE = 0xEFFF0060,
            ISDSC_LB_POLICY_NOT_SUPPORTED = 0xEFFF0061,
            ISDSC_REMOVE_CONNECTION_IN_PROGRESS = 0xEFFF0062,
            ISDSC_INVALID_CONNECTION_ID = 0xEFFF0063,
            ISDSC_CANNOT_REMOVE_LEADING_CONNECTION = 0xEFFF0064,
            ISDSC_RESTRICTED_BY_GROUP_POLICY = 0xEFFF0065,
            ISDSC_ISNS_FIREWALL_BLOCKED = 0xEFFF0066,
            ISDSC_FAILURE_TO_PERSIST_LB_POLICY = 0xEFFF0067,
            /// <summary>
            /// Last member; a value beyond the listed ones has no name, so ToString on it prints
            /// the number instead.
            /// </summary>
            ISDSC_INVALID_HOST = 0xEFFF0068,
        }
    }
}
