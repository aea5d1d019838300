namespace Alvivia.ConnectionManager
{
    #region NamespacesImports

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Configuration;
    using System.Diagnostics;
    using System.Linq;
    using System.Management;
    using System.Net;
    using System.Net.Configuration;
    using System.Net.Sockets;
    using System.Net.NetworkInformation;
    using System.Reflection;
    using System.Security;
    using System.Security.Principal;
    using System.ServiceProcess;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Timers;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Interop;

    using Bonjour;
    using Alvivia.Common.Configuration;
    using Alvivia.Common.CrossProcess;
    using Alvivia.Common.Exceptions;
    using Alvivia.Common.Helpers;
    using Alvivia.Common.iSCSI;
    using Alvivia.Common.Logging;
    using Alvivia.ConnectionManager;
    using MellaTia;
    using Alvivia.WinStorageMgmt;

    #endregion

    public partial class MainWindow : Window
    {
        #region Constants
        // output for the Log! Info
        public const string LogSeparator = "=======================================================================================================================";
        
        // App.Config XML string
        public const string XmlAppSettings = "appSettings";

        // default sleep delay is 1 second
        private const int _defaultSleepDelay = 1000;
        #endregion

        #region public Properties

        /// <summary>
        /// AlviviaConfigurationRegistryKeyPath
        /// </summary>
        public String AlviviaConfigurationRegistryKeyPath
        {
            /*lint -e{551}*/
            get
            {
                // Produces HKEY_LOCAL_MACHINE\SOFTWARE\Alvivia Storage\Configuration. Reading and
                // writing under HKEY_LOCAL_MACHINE usually needs administrative rights, so a
                // failure here lands in the callers' catch blocks.
                return String.Format ("HKEY_LOCAL_MACHINE\\{0}\\{1}", "SOFTWARE\\Alvivia Storage", "Configuration");
            }
        }

        /// <summary>
        /// StartupLocationRegistryKey
        /// </summary>
        public string NcmStartupPlacement
        {
            /*lint -e{551}*/
            get
            {
                // This is the registry value name that holds the window placement string.
                // OnSourceInitialized reads it and Window_Closing writes it, so both must use the
                // same name.
                return "NcmStartupPlacement";
            }
        }
        #endregion

        #region Synchronization Object declarations

        // set when the window is closing
        private bool _isWindowClosing;

        // Bonjour discovery of the group leaders
        private DNSSDEventManager _groupEventManager;
        /// <summary>
        /// _groupService issues the Resolve calls and _groupBrowser delivers ServiceFound and
        /// ServiceLost. Window_Closing stops both before it unhooks the event manager.
        /// </summary>
        private DNSSDService _groupService;
        private DNSSDService _groupBrowser;

        // resolvers started for the discovered services, keyed by service name
        private SortedList<String, ResolverControlObject> _groupResolverList;

        /// <summary>
        /// This is replaced by a fresh instance after every include or exclude change, so no caller
        /// should keep its own reference to an older instance.
        /// </summary>
        private ApplicationData _applicationData;

        // List of publishers received from a BonJour Browser event harness
        private ObservableCollection<PublishedService> _groupLeaderList = new ObservableCollection<PublishedService>();

        // The callback is launching a thread for each address, event though we only launch 3 per invocation.
        // By the time the first three are done and we try to figure out what was learned, some of the other threads are not for
        // we need to be able to pause one set of threads during evaluation and cleanup 
        // We don't want to disconnect and then re-discover a gateway when it did not move
        // The only well, well behaved data is created in the BonJour callback, but we need something to ensure only one thread
        // is updating data in the callback and for the one thread that else where assigns TargetPortal.GroupLeader
        private object _actionLock = new object();

        // set the name property on the initiator node
        private String _initiatorName = String.Empty;

        // Ports (IP addresses and NICs) used to connect to iSCSI Targets
        private Dictionary<String, InitiatorPort> _initiatorPorts = new Dictionary<String, InitiatorPort>();

        // Ports that should be used to connect to iSCSI Targets
        // This is a subset of InitiatorPorts - remove the ports that are excluded
        private Dictionary<String, InitiatorPort> _usableInitiatorPorts = new Dictionary<String, InitiatorPort>();

        // during startup, the main tread waits for the ConfigData refresh to happen because it is an initialization requirement
        // Start by marking the ManualResetEvent in the non-signalled state.
        private ManualResetEvent _refreshConfigDataComplete = new ManualResetEvent(false);

        /// <summary>
        /// These two lists are disjoint. The include and exclude handlers move an item from one to
        /// the other and never copy it.
        /// </summary>
        private ObservableCollection<IncludeExcludeIp> _includedIpAddressList = new ObservableCollection<IncludeExcludeIp>();
        private ObservableCollection<IncludeExcludeIp> _excludedIpAddressList = new ObservableCollection<IncludeExcludeIp>();

        // Target Portal IP addresses or DNS names
        private ObservableCollection<TargetPortal> _sendTargetPortalsList = new ObservableCollection<TargetPortal>();

        private ObservableCollection<IscsiTarget> _discoveredIscsiTargetList = new ObservableCollection<IscsiTarget>();

        private ObservableCollection<ActionStatus> _actionStatus = new ObservableCollection<ActionStatus>();

        /// <summary>
        /// Window_Closing sets this event to ask MonitorLongRunningActionStatus to stop before the
        /// window goes away.
        /// </summary>
        private System.Threading.AutoResetEvent _actionStatusMonitorAbort = new AutoResetEvent(false);

        // List of Win32_Volume retrieved from the backgroud for the fileSystem info for each device.
        private List<Win32_Volume> _win32Volumes = new List<Win32_Volume>();
        #endregion

        #region Variable Declarations

        // Event Logs
        private System.Diagnostics.EventLog evtLog = new System.Diagnostics.EventLog("NCMlog");

        // customizable sleep delay
        private int _sleepDelay = _defaultSleepDelay;

        // number of times to retry removing LUNs
        private int _disconnectRetries = 5;
        /// <summary>
        /// This stays null unless App.Config has a WarnLongRunningTasks entry. Window_Closing
        /// checks for null before it calls Join.
        /// </summary>
        private Thread _actionStatusMonitor;

        // Volume Mount timeouts, configurable in App.Config
        private UInt32 _WaitDiskMountVst = 10;
        private UInt32 _WaitDiskMountGst = 60;
        /// <summary>
        /// The disconnect delay is made up of a base delay plus a delay per LUN. With the defaults,
        /// 10 LUNs would give 100 + 10 * 2 = 120 ms.
        /// </summary>
        private int _DelayBetweenDisconnectBase = 100; // in milliseconds
        private int _DelayBetweenDisconnectPerLun = 2; // in milliseconds

        private bool _includeExcludeChanged = false;

        private bool _targetPortalsChanged = false;

        // these tooltips are defined in the XAML and are restored
        // when the mouse enters the list views
        private ToolTip _IncludeListViewToolTip;
        private ToolTip _ExcludeListViewToolTip;
        private ToolTip _TargetPortalListViewToolTip;

        // indicate that at least one thread is adding iSCSI Target Portals
        private int _addingTargetPortal = 0;

        // WMI 
        private WMIHost _wmiHost = null;
        private IiSCSIStorageConnection _iSCSIStorgeConnection = null;

        private bool _refresh;

        // remember which item is selected so when we are editing connection settings
        // we can know whether we need to create a new task or update an old one when
        // OK is pressed on ConnectionSettings
        private IscsiTarget _previouslySelectedItem = null;

        // set this flag to true when getting iSCSI targets the first time
        // so we can delay generating support bundles until all the iSCSI
        // targets have at least been discovered
        private bool _bHasGetIscsiTargetsBeenCalled = false;

        // prevent the Cursor from flickering when a series of disconnect tasks
        // are to be performed
        private System.Timers.Timer _waitCursorTimeout;

        // StatusBar messages
        private int _connectedTargets = 0;
        private int _totalIscsiConnections = 0;

        // give the message box a distinct caption
        private string MessageBoxCaption;

        // IscsiTargetsFocusCount - when the iSCSI Targets window is left, applyButton is diabled
        // when the window is entered again, applyButton is adabled.
        private int _IscsiTargetsFocusCount = 0;

        #endregion

        #region NCM Main Window/Methods

        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
            try
            {
                MessageBoxCaption = this.Title;

                //Make sure that no more than one instance the DRARORO Storage Connection Manager is running
                string exeName = Assembly.GetExecutingAssembly().Location;
                // IsAlreadyRunning is keyed on the full path of the executable. Close() does not
                // end this method, so the setup below still runs for the instance that is closing.
                if (SingleApplication.IsAlreadyRunning(exeName))
                {
                    MessageBox.Show("There is already an instance of DRARORO Storage Connection Manager running. \nMultiple instances are not allowed", MessageBoxCaption);
                    this.Close();
                }

                // The XAML tooltips must be captured before anything else touches the list views,
                // because this call clears them from the views.
                ConfigureToolTips();

                // ordering of invocation is signficant
                InitializeLists();
                InitializeInitiatorNodeName();

                SetupForNetworkChangedEvents();

                // start a thread to refresh the application configuration data
                SetupAndLaunchRefreshApplicationConfigDataThread();
                SetupAndLaunchRefreshTargetPortalsThread();

                InitializeWaitCursor();

                // initialize the _refresh flag
                _refresh = false;
                // This must run before any IscsiTarget is shown in the tree view.
                IscsiTarget.InitializeStaticBimtmapImages();

                Title = String.Format("{0} ({1})", Title, ProductVersion);

                SetupAndLaunchGetWin32VolumesThread();

                // Get App.Config settings
                NameValueCollection nameValueCollection = ConfigurationManager.AppSettings;

                // The monitor thread is started only when the key is present. Its value is passed
                // through unparsed as the thread argument.
                if (nameValueCollection["WarnLongRunningTasks"] != null)
                {
                    _actionStatusMonitor = new System.Threading.Thread(this.MonitorLongRunningActionStatus);
                    _actionStatusMonitor.IsBackground = true;
                    _actionStatusMonitor.Start(nameValueCollection["WarnLongRunningTasks"]);
                }


                if (nameValueCollection["WaitDiskMountVst"] != null)
                {
                    // Parse throws on a missing number, a negative number or a value that
                    // overflows. The outer catch then logs the error, and every setting after this
                    // one keeps its default.
                    _WaitDiskMountVst = UInt32.Parse(nameValueCollection["WaitDiskMountVst"]);
                }

                if (nameValueCollection["WaitDiskMountGst"] != null)
                {
                    _WaitDiskMountGst = UInt32.Parse(nameValueCollection["WaitDiskMountGst"]);
                }

                Log.Information("_WaitDiskMountVst={0}, _WaitDiskMountGst={1}", _WaitDiskMountVst, _WaitDiskMountGst);


                if (nameValueCollection["DelayBetweenDisconnectBase"] != null)
                {
                    _DelayBetweenDisconnectBase = Int32.Parse(nameValueCollection["DelayBetweenDisconnectBase"]);
                }

                if (nameValueCollection["DelayBetweenDisconnectPerLun"] != null)
                {
                    _DelayBetweenDisconnectPerLun = Int32.Parse(nameValueCollection["DelayBetweenDisconnectPerLun"]);
                }

                Log.Information("_DelayBetweenDisconnectBase={0}, _DelayBetweenDisconnectPerLun={1}", _DelayBetweenDisconnectBase, _DelayBetweenDisconnectPerLun);

                if (nameValueCollection["DisableNcsCustomNotify"] != null)
                {
                    // Any integer other than 0 turns custom notify off. A value that is not an
                    // integer throws into the outer catch.
                    CrossProcessWaitEvent._disableNcsCustomNotify = (int.Parse(nameValueCollection["DisableNcsCustomNotify"]) == 0) ? false : true;
                }
                Log.Information("CrossProcessWaitEvent._disableNcsCustomNotify={0}", CrossProcessWaitEvent._disableNcsCustomNotify);
            }
            catch (Exception exception)
            {
                Log.Error(exception);
            }
        }

        private void SetupAndLaunchGetWin32VolumesThread()
        {
            // This is a background thread, so a WMI query that is still running does not keep the
            // process alive on exit.
            var worker = new Thread(GetWin32Volumes) { IsBackground = true };
            worker.Start();
        }

        private void GetWin32Volumes()
        {
            // we are only interested in the FileSystem information
            List<Win32_Volume> localVolumes;
            Win32_Volume.GetWin32Volumes(out localVolumes);

            // An empty or failed query keeps the previously collected volumes instead of wiping
            // them.
            if ((localVolumes != null) && (localVolumes.Count > 0))
            {
                lock (_win32Volumes)
                {
                    // The list is swapped as a whole reference and never changed in place.
                    _win32Volumes = localVolumes;
                }
            }
        }

        private void ConfigureToolTips()
        {
            // Each ToolTip is stored and then removed from its view. The MouseEnter handlers put
            // it back only when the list has items, so an empty list shows no tooltip.
            _IncludeListViewToolTip = (ToolTip)_IncludedIpListView.ToolTip;
            _IncludedIpListView.ToolTip = null;

            _ExcludeListViewToolTip = (ToolTip)_ExcludedIpListView.ToolTip;
            _ExcludedIpListView.ToolTip = null;

            _TargetPortalListViewToolTip = (ToolTip)_TargetPortalsListView.ToolTip;
            _TargetPortalsListView.ToolTip = null;
        }

        private void InitializeLists()
        {
            // Items must be cleared before ItemsSource is set. WPF throws if ItemsSource is
            // assigned while Items still holds entries from XAML.
            _IncludedIpListView.Items.Clear();
            _ExcludedIpListView.Items.Clear();
            _TargetPortalsListView.Items.Clear();
            _DiscoveredIscsiTargetsTreeView.Items.Clear();

            _IncludedIpListView.ItemsSource = _includedIpAddressList;
            _ExcludedIpListView.ItemsSource = _excludedIpAddressList;
            _TargetPortalsListView.ItemsSource = _sendTargetPortalsList;
            _DiscoveredIscsiTargetsTreeView.ItemsSource = _discoveredIscsiTargetList;
            _StatusListView.ItemsSource = _actionStatus;
        }

        private void InitializeInitiatorNodeName()
        {
            // When this fails, _initiatorName stays String.Empty and the text box shows nothing.
            WindowsBridge.IscsiError error = WindowsBridge.GetInitiatorNodeName(ref _initiatorName);
            if (error != WindowsBridge.IscsiError.NoError)
            {
                Log.Error("GetInitiatorNodeName() Failed, Error={0}, ErrorMsg={1}", error.ToString("X"), error);
            }

            _iscsiItorName.Text = _initiatorName;
        }

        private void SetupForNetworkChangedEvents()
        {
            // Both events fire on thread-pool threads, not on the UI thread, so
            // NetworkChangedCallback must not touch controls directly.
            System.Net.NetworkInformation.NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(NetworkChangedCallback);
            System.Net.NetworkInformation.NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkChangedCallback);
        }

        private void SetupAndLaunchRefreshApplicationConfigDataThread()
        {
            var thread = new Thread(RefreshApplicationConfigData) { IsBackground = true };
            thread.Start();
        }

        private void SetupAndLaunchRefreshTargetPortalsThread()
        {
            BackgroundWorker refreshTargetPortalsThread = new BackgroundWorker();
            refreshTargetPortalsThread.DoWork += new DoWorkEventHandler(RefreshTargetPortalsThread_DoWork);
            refreshTargetPortalsThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RefreshTargetPortalsThread_RunWorkerCompleted);
            // RunWorkerCompleted is raised on the thread that called RunWorkerAsync. Here that is
            // the UI thread, because this runs from Window_Initialized.
            refreshTargetPortalsThread.RunWorkerAsync();
        }

        private void InitializeWaitCursor()
        {
            _waitCursorTimeout = new System.Timers.Timer();
            // The timer is created with a 1 second interval but is not started here. The Elapsed
            // event runs on a thread-pool thread.
            _waitCursorTimeout.Interval = _defaultSleepDelay;
            _waitCursorTimeout.Elapsed += new ElapsedEventHandler(_waitCursorTimeout_Elapsed);
        }

        #endregion
        #region MainWindow Properties

        private string ProductVersion
        {
            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
        #endregion

        #region MainWindow Overrides

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            try
            {
                // The window handle exists only after OnSourceInitialized, so the placement cannot
                // be restored any earlier. Only a string value is applied, and other registry
                // value kinds are ignored.
                object placement = Microsoft.Win32.Registry.GetValue(this.AlviviaConfigurationRegistryKeyPath, this.NcmStartupPlacement, null);
                if (placement != null && placement.GetType() == typeof(string))
                    WindowPlacement.SetPlacement(new WindowInteropHelper(this).Handle, (string)placement);
            }
            catch (Exception exception)
            {
                Log.Error(exception);
            }
        }
        #endregion

        #region WindowClosing/Closed

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // The monitor is signalled first and then given up to 2000 ms to exit. If it is
                // still running, the close is cancelled and nothing below is torn down.
                _actionStatusMonitorAbort.Set();
                if ((_actionStatusMonitor!=null) && (!_actionStatusMonitor.Join(2000)))
                {
                    Log.Warning("MonitorLongRunningActionStatus still active, aborting close request");
                    e.Cancel = true;
                    return;
                }
                _isWindowClosing = true;

                // The Bonjour operations are stopped before the handlers are unhooked. This way no
                // ServiceFound or ServiceResolved callback arrives after the lists have stopped
                // being maintained.
                if (_groupBrowser != null)
                {
                    _groupBrowser.Stop();
                }

                if (_groupService != null)
                {
                    _groupService.Stop();
                }

                if (_groupEventManager != null)
                {
                    _groupEventManager.ServiceFound -= new _IDNSSDEvents_ServiceFoundEventHandler(GroupServiceFound);
                    _groupEventManager.ServiceLost -= new _IDNSSDEvents_ServiceLostEventHandler(GroupServiceLost);
                    _groupEventManager.ServiceResolved -= new _IDNSSDEvents_ServiceResolvedEventHandler(GroupServiceResolved);
                    _groupEventManager.OperationFailed -= new _IDNSSDEvents_OperationFailedEventHandler(OperationFailed);
                }

                // _applicationData can still be null if the configuration refresh has not yet
                // produced it. In that case the digest policies are not saved.
                if (null != _applicationData)
                {
                    _applicationData.SerializeDigestPolicies();
                }

                // The placement is taken while the handle is still valid. The next
                // OnSourceInitialized reads it back from the same registry value.
                string placement = WindowPlacement.GetPlacement(new WindowInteropHelper(this).Handle);

                Microsoft.Win32.Registry.SetValue(this.AlviviaConfigurationRegistryKeyPath, this.NcmStartupPlacement, placement);
            }
            catch (Exception exception)
            {
                Log.Error(exception);
            }
        }
        #endregion

        #region Discovery Service and Bonjour

        ///
        /// Event handler for a service being registered/changed (which should only happen to the group leader).
        /// Finds the groupLeader's  ip and port #, then configures a PublishService object to add
        /// to the ListOfGroupLeaders.
        /// 
        /// <param name="sref"> A reference to the DNSSDService object, created by DNSSDService.Register()</param>
        /// <param name="flags">Possible values are kDNSSDFlagsAdd and kDNSSDFlagsDefault. DefaultFlag changes values</param>
        /// <param name="ifIndex">The interface on which the service is advertised.</param>
        /// <param name="serviceName">Name of the service</param>
        /// <param name="regType"> The type of service registered </param>
        /// <param name="domain"> The domain the service was registered. </param>
        public void GroupServiceFound(DNSSDService sref, DNSSDFlags flags, uint ifIndex,
            String serviceName, String regType, String domain)
        {
            // Only services whose name contains "Alvivia Array" are tracked. All other DNS-SD
            // services that are found are ignored.
            if (serviceName.Contains("Alvivia Array"))
            {
                PublishedService publishedSvc = new PublishedService(ifIndex, serviceName, regType, domain);

                try
                {
                    // The list is kept sorted by name with String.Compare, which is
                    // culture-sensitive. A service with the same name replaces the entry at the
                    // same index, so the order holds and no duplicate names appear.
                    lock (_groupLeaderList)
                    {
                        bool machineInserted = false;
                        for (int i = 0; i < _groupLeaderList.Count; i++)
                        {
                            PublishedService element = _groupLeaderList[i];
                            if (String.Compare(publishedSvc.Name, element.Name) == 0)
                            {
                                // could be an idenitical group leader, but it could also be a super group leader switch due to internal
                                // alvivia group leader transitions
                                _groupLeaderList.Remove(element);
                                // The old entry is removed and the new one is inserted at the same
                                // index i, because the new object carries fresh interface and
                                // domain data.
                                _groupLeaderList.Insert(i, publishedSvc);
                                machineInserted = true;
                                break;
                            }
                            else
                                if (String.Compare(element.Name, publishedSvc.Name) > 0)
                                {
                                    _groupLeaderList.Insert(i, publishedSvc);
                                    machineInserted = true;
                                    break;
                                }
                        }

                        if (!machineInserted)
                        {
                            _groupLeaderList.Add(publishedSvc);
                        }
                    }

                    // we need to start a new PublishResolver so know the IP address
                    DNSSDService resolverSref = _groupService.Resolve(0, ifIndex,
                        serviceName, regType, domain, _groupEventManager);

                    if (Log.IsSeverityVerbose)
                        Log.Verbose("Start _groupService.Resolve() succeeded for {0}", serviceName);

                    // create a structure that holds the resolver and the PublishedService objects
                    ResolverControlObject controlObj = new ResolverControlObject(resolverSref, publishedSvc);

                    lock (_groupResolverList)
                    {
                        // if there already was a Resolver for the service, remove it end of lifetime
                        ResolverControlObject existingObj;
                        // Only one resolver is kept per service name. The older resolver is
                        // stopped before its entry is dropped, so it cannot resolve into a stale
                        // PublishedService.
                        if (_groupResolverList.TryGetValue(publishedSvc.Name, out existingObj))
                        {
                            existingObj.Resolver.Stop();
                            // remove the existing item
                            _groupResolverList.Remove(publishedSvc.Name);
                        }

                        // add the control object to the list so when the service is resolved
                        // we find the matching publishedService
                        _groupResolverList.Add(publishedSvc.Name, controlObj);
                    }
                }
                catch (Exception exception)
                {
                    Log.Error(exception);
                }
            }
        }

        ///
        /// Event handler for a PublishedService being removed.  Alvivia should never remove the group Leader record,
        /// but it could be removed if the machine with a PublishedService went down or was rebooted
        /// if it is remove from the group before the group leader can be discovered, it will be taken
        /// off of the list.  
        /// 
        /// Removing it from the list does not affect the discovery event handling.
        /// 
        /// <param name="sref"> A reference to the DNSSDService object, created by DNSSDService.Register()</param>
        /// <param name="flags">Possible values are kDNSSDFlagsAdd and kDNSSDFlagsDefault. DefaultFlag changes values</param>
        /// <param name="ifIndex">The interface on which the service is advertised.</param>
        /// <param name="serviceName">Name of the service</param>
        /// <param name="regType"> The type of service registered </param>
        /// <param name="domain"> The domain the service was registered. </param>
        public void GroupServiceLost(DNSSDService sref, DNSSDFlags flags, uint ifIndex,
            String serviceName, String regType, String domain)
        {
            try
            {
                lock (_groupLeaderList)
                {
                    for (int i = 0; i < _groupLeaderList.Count; i++)
                    {
                        PublishedService element = _groupLeaderList[i];
                        // The match is by the whole service name: the first entry with that
                        // name is removed, and only that one. Any resolver for that service
                        // stays in _groupResolverList.
                        if (String.Compare(serviceName, element.ServiceName) == 0)
                        {
                            _groupLeaderList.Remove(element);
                            break;
                        }
                    }
                }

            }
            catch (Exception exception)
            {
                Log.Error(exception);
            }

        }

        ///
        /// When a published Group Leader has been resolved, retrieve its details (Ip address)
        /// If the resolved service is a group leader, assign it to the TargetPortals
        /// whose discovery IP belongs to that group leader
        /// 
        public void GroupServiceResolved(DNSSDService sref, DNSSDFlags flags,
            uint ifIndex, string fullName, string hostName, ushort port, TXTRecord txtRecord)
        {
            ResolverControlObject controlObj = null;
            PublishedService publishedSvc = null;
            string key = string.Empty;

            try
            {
                // Lock order here is _groupResolverList and then _groupLeaderList.
                // GroupServiceFound takes the two locks separately and never nests them, so the
                // shown code cannot deadlock on these locks.
                lock (_groupResolverList)
                {
                    // find and stop the resolver
                    foreach (String k in _groupResolverList.Keys)
                    {
                        // The keys are tested in sorted order and the first key contained in
                        // fullName wins. A name that is a substring of another name can therefore
                        // match the wrong entry.
                        if (fullName.Contains(k))
                        {
                            controlObj = _groupResolverList[k];
                            controlObj.Resolver.Stop();
                            publishedSvc = controlObj.PublishedSvc;
                            ResolveData resolveData = new ResolveData(ifIndex, fullName, hostName, port, txtRecord);
                            publishedSvc.SetResolveData(resolveData);
                            // Setting key marks that a resolver was found. An empty key means the
                            // resolution matched no known service and nothing is removed.
                            key = k;
                            break;
                        }
                    }
                    // the service is resolved, remove its resolver from the list
                    if (!String.IsNullOrEmpty(key))
                    {
                        _groupResolverList.Remove(key);
                    }

                    lock (_groupLeaderList)
                    {
                        if (publishedSvc != null)
                        {
                            // we can remove it from the list if the role is not a Leader
                            if ((String.Compare("Leader", publishedSvc.Role, true) != 0) && (_groupLeaderList.Contains(publishedSvc)))
                            {
                                _groupLeaderList.Remove(publishedSvc);
                            }
                            else
                            {
                                foreach (TargetPortal tp in _sendTargetPortalsList)
                                {
                                    if (publishedSvc.IsGroupLeaderDiscoveryIp(tp))
                                    {
                                        // This assignment is made under _groupLeaderList, which
                                        // _actionLock's comment describes as the only other place
                                        // where a GroupLeader is assigned.
                                        tp.GroupLeader = publishedSvc;

                                        // notify the bindings that the TargetPortal.GroupName has changed
                                        tp.NotifyPropertyChanged("GroupName");
                                    }
                                }
                            }


                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Error(exception);
            }
        }

        public void OperationFailed(DNSSDService sref, DNSSDError error)
        {
            Log.Error("Operation failed: {0}", error);
        }

        #endregion

        #region Wnd Menu Handlers
        private void AboutMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Window dialog = new Window();
                Alvivia.ConnectionManager.Help.NcmMgrAbout aboutNcm = new Alvivia.ConnectionManager.Help.NcmMgrAbout();
                dialog.Content = aboutNcm;
                dialog.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                dialog.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;

                dialog.ShowDialog();
            }
            catch (Exception exception)
            {
                Log.Error(exception);
            }
        }

        private void ViewHelpMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Alvivia.ConnectionManager.Help.NcmMgrHelp ncmHelp = new Alvivia.ConnectionManager.Help.NcmMgrHelp();
                ncmHelp.Owner = this;
                ncmHelp.Show();
            }
            catch (Exception exception)
            {
                Log.Error(exception);
            }
        }
        #endregion


        private void _SysSettingsTabOkBtn_Click(object sender, RoutedEventArgs e)
        {
            UpdateLocalHospIpAddressesForMpio();
            this.Close();
        }

        private void _SysSettingsTabCancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void _SysSettingsTabApplyBtn_Click(object sender, RoutedEventArgs e)
        {
            UpdateLocalHospIpAddressesForMpio();
        }

        #region Exclude Include IP addresses
        private void _ExcludeBtnBorder_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void _ExcludeBtnBorder_MouseLeave(object sender, MouseEventArgs e)
        {
            _IncludedIpListView.Effect = null;
        }

        private void _IncludeBtnBorder_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void _IncludeBtnBorder_MouseLeave(object sender, MouseEventArgs e)
        {
            _ExcludedIpListView.Effect = null;
        }

        private void _Exclude_Click(object sender, RoutedEventArgs e)
        {
            Log.Information("Entering: _Exclude_Click");
            try
            {
                if (_IncludedIpListView.SelectedItems.Count > 0)
                {
                    // The loop always takes SelectedItems[0], because removing an item from the
                    // bound source also removes it from SelectedItems. Iterating with foreach
                    // would change the collection while it is being walked.
                    while (_IncludedIpListView.SelectedItems.Count > 0)
                    {
                        IncludeExcludeIp ies = (IncludeExcludeIp)_IncludedIpListView.SelectedItems[0];
                        _includedIpAddressList.Remove(ies);
                        _excludedIpAddressList.Add(ies);
                    }
                }

                // The full excluded list is persisted, not just the difference. ApplicationData is
                // then rebuilt so that it picks up the new exclusions.
                ApplicationDataAdmin appDataAdmin = new ApplicationDataAdmin(ApplicationData.DataIssues.FixDataIfMissing);
                appDataAdmin.SetExcludedIps(IncludeExcludeIp.GetIPAddressList(_excludedIpAddressList));
                _applicationData = new ApplicationData(ApplicationData.DataIssues.UseDefaultDataIfMissing);

                lock (_usableInitiatorPorts)
                {
                    // Usable ports are recomputed from the new exclusions. The old dictionary
                    // object is replaced rather than changed in place.
                    _usableInitiatorPorts = GetUsableInitiatorPorts();
                }
            }
            catch (NWTException nwtException)
            {
                Log.Error(nwtException);
            }

            // The include button tooltip is refreshed because the excluded list has just changed.
            SetIncludeButtonToolTipText();
            Log.Information("Exiting: _Exclude_Click");
        }

        private void _Include_Click(object sender, RoutedEventArgs e)
        {
            Log.Information("Entering: _Include_Click");
            try
            {
                if (_ExcludedIpListView.SelectedItems.Count > 0)
                {
                    while (_ExcludedIpListView.SelectedItems.Count > 0)
                    {
                        IncludeExcludeIp ies = (IncludeExcludeIp)_ExcludedIpListView.SelectedItems[0];
                        _excludedIpAddressList.Remove(ies);
                        _includedIpAddressList.Add(ies);
                    }
                }

                // The same persist-and-reload sequence as in _Exclude_Click. Here the excluded
                // list has just shrunk.
                ApplicationDataAdmin appDataAdmin = new ApplicationDataAdmin(ApplicationData.DataIssues.FixDataIfMissing);
                appDataAdmin.SetExcludedIps(IncludeExcludeIp.GetIPAddressList(_excludedIpAddressList));
                _applicationData = new ApplicationData(ApplicationData.DataIssues.UseDefaultDataIfMissing);

                lock (_usableInitiatorPorts)
                {
                    _usableInitiatorPorts = GetUsableInitiatorPorts();
                }
            }
            catch (NWTException nwtException)
            {
                Log.Error(nwtException);
            }

            SetExcludeButtonToolTipText();
            Log.Information("Exiting: _Include_Click");
        }

        private void _IncludedIpListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetExcludeButtonToolTipText();
        }

        private void _ExcludedIpListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetIncludeButtonToolTipText();
        }

        private void _IncludedIpListView_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // If nothing is selected, ies is null and reading IPAddress throws. The exception
                // is logged and the list is left unchanged.
                IncludeExcludeIp ies = (IncludeExcludeIp)_IncludedIpListView.SelectedItem;
                // The item is removed and re-added so the list view shows the edited description.
                // As a result, the item moves to the end of the list.
                _includedIpAddressList.Remove(ies);
                AddIpDescription aid = new AddIpDescription();
                aid.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                aid._ipAddress.Text = ies.IPAddress;
                aid.Owner = this;
                // ShowDialog blocks until the dialog closes. The item is added back whatever the
                // user pressed.
                aid.ShowDialog();
                _includedIpAddressList.Add(ies);
            }
            catch (Exception exception)
            {
                Log.Error(exception);
            }
        }

        private void _ExcludedIpListView_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                IncludeExcludeIp ies = (IncludeExcludeIp)_ExcludedIpListView.SelectedItem;
                // Same as the included list: with no selection the exception is logged, and an
                // edited item ends up at the bottom of the list.
                _excludedIpAddressList.Remove(ies);
                AddIpDescription aid = new AddIpDescription();
                aid.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                aid._ipAddress.Text = ies.IPAddress;
                aid.Owner = this;
                aid.ShowDialog();
                _excludedIpAddressList.Add(ies);
            }
            catch (Exception exception)
            {
                Log.Error(exception);
            }
        }

        //
        // Restore IncludeListView's xaml tooltip when mouse hovers.
        //
        private void _IncludedIpListView_MouseEnter(object sender, MouseEventArgs e)
        {
            // An empty list gets no tooltip, so hovering over an empty list shows nothing.
            if (_includedIpAddressList.Count > 0)
            {
                _IncludedIpListView.ToolTip = _IncludeListViewToolTip;
            }
            else
            {
                _IncludedIpListView.ToolTip = null;
            }
        }

        //
        // Restore ExcludeeListView's xaml tooltip when mouse hovers.
        //
        private void _ExcludedIpListView_MouseEnter(object sender, MouseEventArgs e)
        {
            if (_excludedIpAddressList.Count > 0)
            {
                _ExcludedIpListView.ToolTip = _ExcludeListViewToolTip;
            }
            else
            {
                _ExcludedIpListView.ToolTip = null;
            }
        }

        private void _IncludedIpListView_MouseLeave(object sender, MouseEventArgs e)
        {
            // Clears any highlight effect that was set on the list view while the mouse was over
            // it.
            _IncludedIpListView.Effect = null;
        }

        private void _ExcludedIpListView_MouseLeave(object sender, MouseEventArgs e)
        {
            _ExcludedIpListView.Effect = null;
        }
        #endregion
    }
}
