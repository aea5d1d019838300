/*
 * Runs a setup window that finds storage arrays on the local network through DNS-SD, lets the user
 * pick one, and opens its setup page in the default web browser. SetupArrayBrowser starts one
 * browse. ArrayServiceFound inserts matching services into a name-sorted observable list bound to
 * the list view, and starts a Resolve for each one. Pending resolves are tracked in a sorted list
 * keyed by service name, and the resolved, lost, refresh and selection handlers stop those
 * resolvers and remove them. On Next, an IPv4 address lookup is posted for the selected service,
 * and AddressFound adds each returned address to it. LaunchWebBrowserForArraySetup then waits for
 * addresses, probes them with pings, adds a link-local route when needed, starts the browser and
 * closes the window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Bonjour;
using Alvivia.Common.Configuration;
using Alvivia.Common.Logging;
using Alvivia.SetupManager.Help;
using Alvivia.ConnectionManager;

namespace Alvivia.SetupManager
{
    public partial class MainWindow : Window
    {
        private readonly object _arrayResolverLock = new object();

        /// <summary>
        /// Source of the five DNS-SD callbacks. It is created in SetupArrayBrowser and passed to
        /// every Browse, Resolve and GetAddrInfo call, so their results reach this window's
        /// handlers.
        /// </summary>
        private DNSSDEventManager _arrayEventManager;
        /// <summary>
        /// Discovered services, kept sorted by Name and bound as the list view's ItemsSource.
        /// SetupArrayBrowser replaces this instance with a new collection, so other code must reach
        /// it through this field only after setup.
        /// </summary>
        private ObservableCollection<PublishedService> _arrayServiceList = new ObservableCollection<PublishedService>();
        /// <summary>
        /// Handle that issues the Browse, Resolve and GetAddrInfo requests; it is stopped when the
        /// window closes.
        /// </summary>
        private DNSSDService _arrayService;
        /// <summary>
        /// Handle of the single running browse operation, kept only so Closing can stop it.
        /// </summary>
        private DNSSDService _arrayBrowser;
        private string _lastBrowseOperation = string.Empty;
        private string _lastResolveOperation = string.Empty;
        private string _lastGetAddrInfoOperation = string.Empty;
        /// <summary>
        /// Service currently chosen in the list view, or null. AddressFound writes addresses into
        /// it, and the Next and launch steps read it.
        /// </summary>
        private PublishedService _selectedArraySvc;
        private string _arrayMgmtIPAddress = string.Empty;
        private string _arrayName = string.Empty;
        /// <summary>
        /// Resolve requests still waiting for an answer, keyed by PublishedService.Name. An entry's
        /// resolver is stopped and the entry removed when it is answered, replaced, lost or cleared
        /// by Refresh, so there is at most one pending resolver per name.
        /// </summary>
        private SortedList<string, ResolverControlObject> _arrayResolverList;
        /// <summary>
        /// Cursor saved when the browser launch begins and put back when it ends.
        /// </summary>
        private Cursor _currentCursor = Cursors.None;

        private DateTime _DoInitialSetupCompletedTime = DateTime.Now;
        /// <summary>
        /// Static so that the named event lives as long as the process; while it exists, a second
        /// start finds it through _checkAnotherInstanceRunning.
        /// </summary>
        private static EventWaitHandle whNew = null;

        public MainWindow()
        {
            // Logging is initialized first so that the instance check and every later step can
            // write to the log.
            Log.Initialize();

            Log.Information("Nimble Setup Manager Starting {0}", ProductVersion);
            #region Protect against multiple instances
            // On a detected second instance the user is told and application shutdown is
            // requested; Shutdown returns normally, so the constructor still continues with the
            // steps below.
            if (_checkAnotherInstanceRunning())
            {
                ErrorManager.Write(
                    "An instance of DRARORO Storage Setup Manager is already running",
                    "Nimble Setup Manager");
                Application.Current.Shutdown();
            }
            #endregion

            InitializeComponent();

            // The logo is loaded after InitializeComponent because the image control it fills is
            // created by the XAML; Freeze makes the bitmap read-only so it can be shared.
            var bi3 = new BitmapImage();
            bi3.BeginInit();
            bi3.UriSource = new Uri("pack://application:,,,/Images/nimble_logo02.png");
            bi3.EndInit();
            bi3.Freeze();
            _nimbleLogo.Source = bi3;

            Title = string.Format("{0} ({1})", Title, ProductVersion);
        }

        private void MainWindow_Initialized(object sender, EventArgs e)
        {
            Log.Information(
                "Entering Nimble Connection Manager, Version {0}",
                ApplicationInformation.FileVersion);

            Log.Information(
                "OS Version {0}",
                Environment.OSVersion.ToString());
        }

        /// <summary>
        /// Browsing starts only once the window is loaded, because SetupArrayBrowser binds the list
        /// view. Any exception from it is shown to the user, logged, and the window is closed.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                SetupArrayBrowser();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                    "Nimble Setup Manager Error",
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                Log.Error(string.Format("  **{0}", ex.Message), ex);
                Close();
            }
        }

        /// <summary>
        /// Stops the browse and the service handle, then detaches the handlers. Each handle is
        /// null-checked because Loaded may have failed before creating it.
        /// </summary>
        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_arrayBrowser != null)
                _arrayBrowser.Stop();

            if (_arrayService != null)
                _arrayService.Stop();

            // Removing with -= needs the same method groups that SetupArrayBrowser attached, so
            // the two lists must be kept in step.
            if (_arrayEventManager != null)
            {
                _arrayEventManager.ServiceFound -= ArrayServiceFound;
                _arrayEventManager.ServiceLost -= ArrayServiceLost;
                _arrayEventManager.ServiceResolved -= ArrayServiceResolved;
                _arrayEventManager.OperationFailed -= OperationFailed;
                _arrayEventManager.AddressFound -= AddressFound;
            }
        }

        #region BonJourSwitchToDNssdEmbeddedDlls// Callbacks from the service event handler

        /// <summary>
        /// Handles each browse result. A service with an accepted name is placed into the sorted
        /// list, replacing any entry with the same Name, and then a Resolve is started for it.
        /// </summary>
        public void ArrayServiceFound(DNSSDService sref, DNSSDFlags flags, uint ifIndex, string serviceName, string regType, string domain)
        {
            PublishedService svc;
            bool svcInserted;
            int i;
            // Only names with one of these two prefixes are listed; every other service returned
            // by the browse is ignored without logging.
            if (serviceName.StartsWith("Alvivia Server") || serviceName.StartsWith("Alvivia Array"))
            {
                //List array server here
                svc = new PublishedService(ifIndex, serviceName, regType, domain);
                // A service whose Name trims to empty is logged as unknown instead of being
                // listed.
                if (!string.IsNullOrEmpty(svc.Name.Trim()))
                {
                    lock (_arrayServiceList)
                    {
                        {
                            // Insertion keeps the list ordered by string.Compare of Name. Example:
                            // list [A, C] and new B: at i=0 A sorts before B, and at i=1 C sorts
                            // after B, so B is inserted at index 1, giving [A, B, C].
                            svcInserted = false;
                            for (i = 0; i < _arrayServiceList.Count; i++)
                            {
                                PublishedService item = _arrayServiceList[i];

                                // An entry with the same Name is replaced at the same index, so a
                                // re-announced service keeps its place but the new object carries
                                // the fresh interface, type and domain.
                                if (string.Compare(svc.Name, item.Name) == 0)
                                {
                                    _arrayServiceList.Remove(item);
                                    _arrayServiceList.Insert(i, svc);
                                    svcInserted = true;
                                    break;
                                }
                                else if (string.Compare(item.Name, svc.Name) > 0)
                                {
                                    _arrayServiceList.Insert(i, svc);
                                    svcInserted = true;
                                    break;
                                }

                            }
                            // No existing entry sorts after the new one, including the empty-list
                            // case, so it is appended at the end.
                            if (svcInserted == false)
                            {
                                _arrayServiceList.Add(svc);
                            }
                        }
                    }
                    // Runs after the list lock is released, for every accepted service, including
                    // ones that replaced an earlier entry.
                    ResolveUinitializedArrayService(svc);
                }
                else
                {
                    Log.Error("**Unknown Service name {0}, name {1}", svc.ServiceName, _selectedArraySvc.Name);
                }
            }
        }

        /// <summary>
        /// Starts a DNS-SD Resolve for svc and records it as the only pending resolver for
        /// svc.Name, stopping and dropping any earlier one. Any exception, from Resolve or from the
        /// list, is only logged, and the service stays unresolved until Refresh or a selection
        /// retries it.
        /// </summary>
        private void ResolveUinitializedArrayService(PublishedService svc)
        {
            DNSSDService resolverForArray;
            ResolverControlObject resolveInfo1;
            ResolverControlObject oldResolveInfo;
            try
            {
                // Set before the call, so it describes the latest attempt even when Resolve
                // throws.
                _lastResolveOperation = string.Format("_service.Resolve() for {0}", svc.ServiceName);
                {
                    {
                        resolverForArray = _arrayService.Resolve((DNSSDFlags)0, svc.InterfaceIndex, svc.ServiceName, svc.Type, svc.Domain, _arrayEventManager);
                    }
                    Log.Information("Start _service.Resolve() succeeded for {0}", svc.ServiceName);
                }
                resolveInfo1 = new ResolverControlObject(resolverForArray, svc);
                // Swapping the entry under this lock keeps ArrayServiceResolved, which scans the
                // same list under the same lock, from seeing a half-replaced entry.
                lock (_arrayResolverList)
                {
                    {
                        if (_arrayResolverList.TryGetValue(svc.Name, out oldResolveInfo))
                        {
                            oldResolveInfo.Resolver.Stop();
                            _arrayResolverList.Remove(svc.Name);
                        }
                        _arrayResolverList.Add(svc.Name, resolveInfo1);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("  **{0}", ex.Message), ex);
            }
        }

        /// <summary>
        /// Removes a service reported lost by the browse and stops its pending resolver. A lost
        /// name that is not listed changes nothing.
        /// </summary>
        public void ArrayServiceLost(DNSSDService sref, DNSSDFlags flags, uint ifIndex, string serviceName, string regType, string domain)
        {
            int i = 0;
            lock (_arrayServiceList)
            {
                {
                    for (i = 0; i < _arrayServiceList.Count; i++)
                    {
                        PublishedService item = _arrayServiceList[i];

                        // The lost service is matched when its service name equals a listed
                        // service name. Only the first match is removed, together with its pending
                        // resolver if there is one.
                        if (string.Compare(serviceName, item.ServiceName) == 0)
                        {
                            ResolverControlObject resolveInfo;
                            // Pending resolvers are keyed by Name while the match here is on
                            // ServiceName, so the lookup uses the matched item's Name.
                            if (_arrayResolverList.TryGetValue(item.Name, out resolveInfo))
                            {
                                resolveInfo.Resolver.Stop();
                                _arrayResolverList.Remove(item.Name);
                            }
                            _arrayServiceList.Remove(item);
                            Log.Information("Array is removed {0}", serviceName);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies a Resolve answer. The pending entry whose key appears inside fullName is found,
        /// its resolver is stopped, the host, port and TXT data are stored on its service, and the
        /// entry is dropped.
        /// </summary>
        public void ArrayServiceResolved(DNSSDService sref, DNSSDFlags flags, uint ifIndex, string fullName, string hostName, ushort port, TXTRecord txtRecord)
        {
            ResolverControlObject resolveInfo = null;
            PublishedService svc = null;
            string key = string.Empty;
            lock (_arrayResolverList)
            {
                foreach (string sKey in _arrayResolverList.Keys)
                {
                    {
                        // Matching is by substring. Keys are visited in the sorted list's order,
                        // and the first key contained in fullName is used.
                        if (fullName.Contains(sKey))
                        {
                            resolveInfo = _arrayResolverList[sKey];
                            resolveInfo.Resolver.Stop();
                            svc = resolveInfo.PublishedSvc;
                            ResolveData data = new ResolveData(ifIndex, fullName, hostName, port, txtRecord);
                            // Stores the answer through SetResolveData; the service list itself is
                            // not touched here, so the row stays where ArrayServiceFound put it.
                            svc.SetResolveData(data);
                            key = sKey;
                            break;
                        }
                    }
                }
                // The key is removed after the loop has ended. When an answer matches no key, the
                // list is left unchanged.
                if (!string.IsNullOrEmpty(key))
                {
                    _arrayResolverList.Remove(key);
                }
            }
        }

        public void OperationFailed(DNSSDService sref, DNSSDError error)
        {
            // Failures are only logged; a resolver that fails stays in the pending list until
            // Refresh or a new selection replaces it.
            Log.Error("  **Operation failed: {0}", error);
        }

        /// <summary>
        /// Every reported address is added to the service selected at the time the answer arrives,
        /// and the hostname is used only in the log. With nothing selected the answer is dropped.
        /// LaunchWebBrowserForArraySetup polls the list this fills.
        /// </summary>
        public void AddressFound(DNSSDService sref, DNSSDFlags flags, uint ifIndex, string hostname, DNSSDAddressFamily addressFamily, string address, uint ttl)
        {
            IPAddress ip;
            if (_selectedArraySvc != null)
            {
                Log.Information("AddressFound hostname:{0} address:{1} ArrayName:{2}", hostname, address, _selectedArraySvc.Name);
                if (IPAddress.TryParse(address, out ip))
                {
                    _selectedArraySvc.AddIpAddress(ip);
                }
                else
                {
                    Log.Error("  **Bad IP Address, TryParse(), {0}", address);
                }
            }
        }

        #endregion BonJourSwitchToDNssdEmbeddedDlls

        #region Event Handlers

        /// <summary>
        /// Opens the help window without blocking; setting Owner keeps it on top of this window and
        /// closes it together with this window.
        /// </summary>
        private void _Help_Welcome_Click(object sender, RoutedEventArgs e)
        {
            NimbleSetupMgrHelp nsmHelp = new NimbleSetupMgrHelp();
            nsmHelp.Owner = this;
            nsmHelp.Show();
        }

        /// <summary>
        /// Posts an IPv4 address lookup for the selected service's host. Its results arrive later
        /// through AddressFound. The setup flow goes on only when the service is checked and has a
        /// Version; otherwise the click only posts the lookup.
        /// </summary>
        private void _Next_Welcome_Click(object sender, RoutedEventArgs e)
        {
            if (_selectedArraySvc != null)
            {
                _lastGetAddrInfoOperation = string.Format(
                    "Next Click calling service.GetAddrInfo() for host {0}, array:{1}",
                    _selectedArraySvc.HostName,
                    _selectedArraySvc.Name);
                Log.Information(_lastGetAddrInfoOperation);
                {
                    {
                        _arrayService.GetAddrInfo(
                            (DNSSDFlags)0,
                            _selectedArraySvc.InterfaceIndex,
                            DNSSDAddressFamily.kDNSSDAddressFamily_IPv4,
                            _selectedArraySvc.HostName,
                            _arrayEventManager);
                    }
                    Log.Information("Posted service.GetAddrInfo() for host {0}, array:{1}", _selectedArraySvc.HostName, _selectedArraySvc.Name);
                }
                if (_selectedArraySvc.IsChecked && _selectedArraySvc.Version != null)
                {
                    InitializeAddNewGroupStack();
                }
            }
        }

        private void _Help_ArraySetup_Click(object sender, RoutedEventArgs e)
        {
            // The setup page reuses the welcome page's help window.
            _Help_Welcome_Click(sender, e);
        }

        private void _Cancel_Welcome_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void _Cancel_ArraySetup_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #endregion Event Handlers

        #region Service Browser Event Handlers

        /// <summary>
        /// First drops every pending resolver, logging each as unanswered, stopping it and removing
        /// index 0 until the sorted list is empty. Then it starts a new Resolve for every listed
        /// service. Example: with 3 pending entries, three errors are logged and three resolvers
        /// stopped before the retries begin.
        /// </summary>
        private void _Refresh_Welcome_Click(object sender, RoutedEventArgs e)
        {
            if (_arrayResolverList.Count > 0)
            {
                Log.Error("  ** Array service 'Resolve' request unanswered for {0} arrays", _arrayResolverList.Count);                
                while(_arrayResolverList.Count > 0)
                {
                    KeyValuePair<string,ResolverControlObject> UnresolvedArray = _arrayResolverList.ElementAt(0);
                    Log.Error("  ** Array service 'Resolve' request unanswered for '{0}", UnresolvedArray.Value.PublishedSvc.Name);
                    UnresolvedArray.Value.Resolver.Stop();
                    _arrayResolverList.RemoveAt(0);
                }
            }
            lock (_arrayServiceList)
            {
                foreach (PublishedService svc in _arrayServiceList)
                {
                    Log.Information("Retrying Resolve Array service for '{0}", svc.Name);
                    // Calling this inside the foreach is possible because it changes only the
                    // resolver list, never the service list being enumerated.
                    ResolveUinitializedArrayService(svc);
                }
            }
        }
        #endregion Service Browser Event Handlers

        #region Event Handler Helpers

        /// <summary>
        /// Makes the clicked row's radio button the only checked one. All services are unchecked
        /// first, then the clicked row's service is checked and selected in the list view when it
        /// is available.
        /// </summary>
        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            foreach (PublishedService service in _arrayServiceList)
            {
                service.IsChecked = false;
            }

            if (sender.GetType() == typeof(RadioButton))
            {
                RadioButton rb = (RadioButton)sender;
                object templatedParent = rb.TemplatedParent;
                // Each type test here is an exact GetType match, so a derived type fails it and
                // leaves every service unchecked.
                if (templatedParent.GetType() == typeof(ContentPresenter))
                {
                    ContentPresenter cp = (ContentPresenter)templatedParent;
                    if (cp.Content.GetType() == typeof(PublishedService))
                    {
                        PublishedService svc = (PublishedService)cp.Content;
                        // A service whose Model is "Unavailable" is neither checked nor selected.
                        // Otherwise SelectedItem is set, which changes the list view's selection
                        // instead of setting _selectedArraySvc directly.
                        if (string.Compare(svc.Model, "Unavailable") != 0)
                        {
                            svc.IsChecked = true;
                            _UninitializedArrayListView.SelectedItem = svc;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the chosen service and the wizard buttons from the list view's selection. A
        /// selection that is not yet resolved starts a new Resolve, so picking a row retries
        /// resolution without a Refresh.
        /// </summary>
        private void _UninitializedArrayListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (PublishedService service in _arrayServiceList)
            {
                service.IsChecked = false;
            }

            // A sender that is not exactly a ListView clears _selectedArraySvc and makes Cancel
            // the default button. A ListView with nothing selected leaves both the field and the
            // buttons unchanged.
            if (sender.GetType() == typeof(ListView))
            {
                if (_UninitializedArrayListView.SelectedItem != null &&
                        _UninitializedArrayListView.SelectedItem.GetType() == typeof(PublishedService))
                {
                    _selectedArraySvc = (PublishedService)_UninitializedArrayListView.SelectedItem;


                    if (string.Compare(_selectedArraySvc.Model, "Unavailable") != 0)
                    {
                        if (!_selectedArraySvc.IsResolved)
                        {
                            _lastResolveOperation = string.Format("_service.Resolve() for {0}", _selectedArraySvc.ServiceName);
                            DNSSDService resolverForArray = _arrayService.Resolve((DNSSDFlags)0, _selectedArraySvc.InterfaceIndex, _selectedArraySvc.ServiceName, _selectedArraySvc.Type, _selectedArraySvc.Domain, _arrayEventManager);
                            Log.Information("Start _service.Resolve() succeeded for {0}", _selectedArraySvc.ServiceName);

                            ResolverControlObject resolveInfo1 = new ResolverControlObject(resolverForArray, _selectedArraySvc);
                            lock (_arrayResolverList)
                            {
                                {
                                    // An existing pending entry is swapped for the new one before
                                    // its old resolver is stopped, so the name always has exactly
                                    // one entry.
                                    if (_arrayResolverList.ContainsKey(_selectedArraySvc.Name))
                                    {
                                        ResolverControlObject resolveInfo;
                                        resolveInfo = _arrayResolverList[_selectedArraySvc.Name];
                                        _arrayResolverList[_selectedArraySvc.Name] = resolveInfo1;
                                        DNSSDService resolver = resolveInfo.Resolver;
                                        resolver.Stop();
                                    }
                                    else
                                    {
                                        _arrayResolverList.Add(_selectedArraySvc.Name, resolveInfo1);
                                    }
                                }
                            }
                        }

                        // Only a selectable service enables Next and makes it the default button
                        // in place of Cancel.
                        _selectedArraySvc.IsChecked = true;
                        _Cancel_Welcome.IsDefault = false;
                        _Next_Welcome.IsDefault = true;
                        _Next_Welcome.IsEnabled = true;
                    }
                    else
                    {
                        // An "Unavailable" row is deselected at once and Next is disabled, but
                        // _selectedArraySvc keeps the value assigned above.
                        _UninitializedArrayListView.SelectedItem = null;
                        _Next_Welcome.IsEnabled = false;
                    }
                }
            }
            else
            {
                _selectedArraySvc = null;
                _Cancel_Welcome.IsDefault = true;
                _Next_Welcome.IsDefault = false;
                _Next_Welcome.IsEnabled = false;
            }
        }

        #endregion Event Handler Helpers

        #region Setups

        /// <summary>
        /// Order matters. The handlers are attached and the collections created and bound before
        /// Browse starts, so early results find both the handlers and a list to insert into.
        /// </summary>
        private void SetupArrayBrowser()
        {
            
            Log.Information("Before call to DNSSDEventManager()");

            _arrayEventManager = _createDNSDEventManager();

            Log.Information("Call to DNSSDEventManager() succeeded");

            _arrayEventManager.ServiceFound += ArrayServiceFound;
            _arrayEventManager.ServiceLost += ArrayServiceLost;
            _arrayEventManager.ServiceResolved += ArrayServiceResolved;
            _arrayEventManager.OperationFailed += OperationFailed;
            _arrayEventManager.AddressFound += AddressFound;

            _arrayService = _createDNSSDService();
            _arrayServiceList = new ObservableCollection<PublishedService>();
            _UninitializedArrayListView.ItemsSource = _arrayServiceList;
            _arrayResolverList = new System.Collections.Generic.SortedList<string, ResolverControlObject>();

            _lastBrowseOperation = "_arrayService.Browse()";
            // One browse covers every "_http._tcp" service. ArrayServiceFound keeps only names
            // that start with "Alvivia Server" or "Alvivia Array".
            _arrayBrowser = _arrayService.Browse((DNSSDFlags)0x00000400, 0, "_http._tcp", null, _arrayEventManager);
        }

        /// <summary>
        /// The browser is launched only when the check returns false, which happens when the
        /// selected service reports a compatible protocol. On a mismatch the user sees a warning
        /// and stays in the window.
        /// </summary>
        private void InitializeAddNewGroupStack()
        {
             if(!CheckAndWarnNSMProtocolCompatibility())
                LaunchWebBrowserForArraySetup();
        }
        #endregion

        #region ContentLoading
        private DNSSDEventManager _createDNSDEventManager()
        {
            return DNSSDEventManagerFactory.getInstance();
        }
       
        private DNSSDService _createDNSSDService()
        {
            return DNSSDServiceFactory.getInstance();
        }

        private string ProductVersion
        {
            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
        
        /// <summary>
        /// Returns true when a named event from an earlier start already exists. Otherwise it
        /// creates that event and returns false. Exceptions while creating it are swallowed, so
        /// startup still continues.
        /// </summary>
        private bool _checkAnotherInstanceRunning()
        {
            try
            {
                // The name is "Global\" plus the process name, so it is shared across Windows
                // sessions. Any process running under the same name counts as another instance.
                var guid = "Global\\" + Process.GetCurrentProcess().ProcessName;

                bool created = true;
                try
                {
                    // Opening succeeds only if the event already exists; OpenExisting throws when
                    // it does not, which leads to the creation path below.
                    whNew = EventWaitHandle.OpenExisting(guid);
                    if (whNew == null)
                    {
                        created = false;
                    }
                }
                catch (Exception)
                {
                    created = false;
                }

                if (created == true)
                {
                    return created;
                }

                // The new event grants the built-in Users group Modify and Synchronize, so starts
                // under other accounts can open it and be detected.
                var securityId = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
                
                var rule = new EventWaitHandleAccessRule(securityId,
                EventWaitHandleRights.Modify | EventWaitHandleRights.Synchronize,
                AccessControlType.Allow);

                EventWaitHandleSecurity sec = new EventWaitHandleSecurity();
                sec.AddAccessRule(rule);
                bool cnew;
                // Created signaled and auto-reset, and held in the static field so the name stays
                // registered while this process runs.
                whNew = new EventWaitHandle(true, EventResetMode.AutoReset, guid, out cnew, sec);
                GC.KeepAlive(whNew);
            }
            catch (Exception)
            { }
            return false;
        }
        #endregion

        #region SetupRoutines
        /// <summary>
        /// Sends one ICMP echo to the given address. Returns true only when the reply status is
        /// Success; a timeout or an exception, such as an unparsable address, returns false and
        /// exceptions are logged.
        /// </summary>
        static private bool ICMPPing(string IPV4Address)
        {
            bool PingSucceeded = false;
            try
            {
                using (Ping pingSender = new Ping())
                {
                    PingOptions pingOptions = new PingOptions();
                    pingOptions.DontFragment = true;
                    string data = "NSMPing";

                    byte[] buffer = Encoding.ASCII.GetBytes(data);

                    // Each call waits at most 120 ms for its single echo reply, with the payload
                    // being the seven ASCII bytes of the data string and fragmentation disallowed.
                    int timeout = 120;
                    PingReply reply = pingSender.Send(IPV4Address, timeout, buffer, pingOptions);
                    if (reply.Status == IPStatus.Success)
                    {
                        PingSucceeded = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("ICMPPing Failed with Exception Error:{0}. Address:{1}", ex.Message, IPV4Address);
            }
            return PingSucceeded;
        }
        /// <summary>
        /// Returns the local IPv4 addresses other than loopback. An empty list is returned when the
        /// source list is null or empty, and callers treat an empty result as fatal.
        /// </summary>
        private List<IPAddress> GetLocalNICInterfaceIPAddresses()
        {
            List<IPAddress> localIPv4Address = new List<IPAddress>();
            List<IPAddress> localIPAddresses = ApplicationData.GetNicsIPAddresses();
            if ((localIPAddresses == null) || (localIPAddresses.Count == 0))
            {
                string errorMsg = string.Format("GetLocalNICInterfaceIPAddresses Failed to get any local IP V4 addresses");
                Log.Warning(errorMsg);                
                return localIPv4Address;
            }
            foreach (IPAddress localIPAddres in localIPAddresses)
            {
                if (localIPAddres.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    Log.Information("GetLocalNICInterfaceIPAddresses ignoring localIPAddres as the AddressFamily:{0} is not InterNetwork for:{1}", localIPAddres.AddressFamily, localIPAddres);
                    continue;
                }
                if (localIPAddres.IsIPv6LinkLocal)
                {
                    Log.Information("GetLocalNICInterfaceIPAddresses ignoring localIPAddres as its IsIPv6LinkLocal {0}", localIPAddres);
                    continue;
                }
                if (localIPAddres.IsIPv6Multicast)
                {
                    Log.Information("GetLocalNICInterfaceIPAddresses ignoring localIPAddres as its IsIPv6Multicast {0}", localIPAddres);
                    continue;
                }
                if (localIPAddres.IsIPv6SiteLocal)
                {
                    Log.Information("GetLocalNICInterfaceIPAddresses ignoring localIPAddres as its IsIPv6SiteLocal {0}", localIPAddres);
                    continue;
                }
                if (localIPAddres.IsIPv6Teredo)
                {
                    Log.Information("GetLocalNICInterfaceIPAddresses ignoring localIPAddres as its IsIPv6Teredo {0}", localIPAddres);
                    continue;
                }
                if (IPAddress.IsLoopback(localIPAddres))
                {
                    Log.Information("GetLocalNICInterfaceIPAddresses ignoring localIPAddres as its IsLoopback {0}", localIPAddres);
                    continue;
                }
                
                localIPv4Address.Add(localIPAddres);
            }
            return localIPv4Address;
        }

        private void AddLinkLocalRouteForIPAddress(IPAddress localIPAddress, uint metric = 5)
        {
            string routeText = "";
            try
            {
                routeText = "add 169.254.0.0 mask 255.255.0.0 " + localIPAddress + " metric " + metric;
                Log.Information("Setting Link Local Routing table: route {0}", routeText);
                using (System.Diagnostics.Process p = new System.Diagnostics.Process())
                {
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.FileName = "route";
                    p.StartInfo.Arguments = routeText;
                    p.StartInfo.RedirectStandardError = true;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.StartInfo.StandardErrorEncoding = Encoding.ASCII;
                    p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Minimized;
                    p.Start();
                    // ReadToEnd on both streams blocks until route closes them, so the method
                    // returns only after the command has finished writing.
                    var stdErr = p.StandardError.ReadToEnd();
                    var stdout = p.StandardOutput.ReadToEnd();
                    Log.Information("route add result for 'route {0}'. StdOut:{1}, StdErr:{2}", routeText, stdout, stdErr);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Failed in AddLinkLocalRouteForIPAddress route add:" + routeText + " Exception:" + ex);
            }
        }

        private bool IsPingable(IPAddress sourceAddress, IPAddress destinationAddress, int attempts = 3, int waitforExitMs = 100)
        {
            bool success = false;
            string pingText = "";
            try
            {
                pingText = "-S " + sourceAddress + " " + destinationAddress + " -w " + waitforExitMs + " -n " + attempts;
                Log.Information("Pinging from specific IP address ping {0}", pingText);
                using (System.Diagnostics.Process p = new System.Diagnostics.Process())
                {
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.FileName = "ping";
                    p.StartInfo.Arguments = pingText;
                    p.StartInfo.RedirectStandardError = true;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.StartInfo.StandardErrorEncoding = Encoding.ASCII;
                    p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Minimized;
                    p.Start();
                    p.WaitForExit(waitforExitMs * attempts);
                    var stdErr = p.StandardError.ReadToEnd();
                    var stdout = p.StandardOutput.ReadToEnd();
                    Log.Information("PING {0} response. StdOut:{1}, StdErr:{2}. Exit Code:{3}", pingText, stdout, stdErr, p.ExitCode);
                    // Success is an exit code of 0 or stdout containing "Reply From"; Contains is
                    // case-sensitive, so only that exact capitalisation counts.
                    if ((p.ExitCode == 0) || (stdout.Contains("Reply From")))
                    {
                        success = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Failed to PING:" + pingText + " Exception:" + ex);
            }
            return success;            
        }
        /// <summary>
        /// Waits for the selected service's addresses, looks for one that answers a ping, adding a
        /// link-local route through a local interface when needed, and then opens the browser at
        /// that address and closes the window. When no address arrives in time, or no local IPv4
        /// address exists, it shows an error and throws.
        /// </summary>
        private void LaunchWebBrowserForArraySetup()
        {
            string errorMessage = string.Empty;
            _currentCursor = this.Cursor;
            Cursor waitCursor = Cursors.Wait;
            // The wait cursor is set both globally through Mouse.OverrideCursor and on the window
            // while addresses are awaited and probed.
            Mouse.OverrideCursor = waitCursor;
            this.Cursor = waitCursor;
            const int SleepMsec = 1000;
            const int MaxRetry = 60;
            // retryCount is pre-incremented in the loop test, so with MaxRetry 60 the loop sleeps
            // at most 59 times, about 59 seconds. DoEvents pumps pending window messages between
            // sleeps.
            int retryCount = 0;
            // sometime the Array services are published much earlier than resolved. There have been cases where the IP addresses area populated upto a minute after the first Resolve
            while (((_selectedArraySvc.IpAddressList == null) || (_selectedArraySvc.IpAddressList.Count == 0)) && (++retryCount < MaxRetry))
            {
                errorMessage = string.Format("No published IP Addresses were found from Nimble Array:{0}. retry {1} of MaxRetry {2}, sleep {3}", _selectedArraySvc.Name, retryCount, MaxRetry, SleepMsec);
                Log.Information(errorMessage);
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(SleepMsec);
            }
            // Still no addresses after the wait: the cursor is reset to the arrow, the error is
            // shown, and an exception ends the launch.
            if ((_selectedArraySvc.IpAddressList == null) || (_selectedArraySvc.IpAddressList.Count == 0))
            {
                Cursor arrowCursor = Cursors.Arrow;
                Mouse.OverrideCursor = arrowCursor;
                this.Cursor = _currentCursor = arrowCursor;
                errorMessage = string.Format("No published IP Addresses were found from Nimble Array:{0}. Please restart Nimble Setup Manager, wait for few seconds before setting up the array. If the problem persists, contact Nimble Support", _selectedArraySvc.Name);
                ErrorManager.Write(errorMessage, errorMessage);
                throw new Exception(errorMessage);
            }
            // Local addresses are fetched only when the first direct ping fails.
            // addedIPRoutesForIPs limits each local address to one route across all array
            // addresses. matchedIpAddressIndex stays 0 when no ping succeeds, so the first array
            // address is then used.
            List<IPAddress> localIPAdresses = null;
            List<IPAddress> addedIPRoutesForIPs = new List<IPAddress>();
            int matchedIpAddressIndex = 0;
            for (int ipAddressIndex = 0; ipAddressIndex < _selectedArraySvc.IpAddressList.Count; ipAddressIndex++)
            {
                Log.Information("Attempting ICMPPing to LinkLocal IP4Address {0} through default route...", _selectedArraySvc.IpAddressList[ipAddressIndex]);
                // A direct ping through the default routing is tried first; a reply means no route
                // has to be added for this address.
                if (ICMPPing(_selectedArraySvc.IpAddressList[ipAddressIndex].ToString()))
                {
                    Log.Information("ICMPPing to LinkLocal IP4Address {0} succeeded through default route", _selectedArraySvc.IpAddressList[ipAddressIndex]);
                    matchedIpAddressIndex = ipAddressIndex;
                    break;
                }
                if (localIPAdresses == null)
                {
                    localIPAdresses = GetLocalNICInterfaceIPAddresses();
                    if (localIPAdresses.Count == 0)
                    {
                        Cursor defaultCursor = Cursors.Arrow;
                        Mouse.OverrideCursor = defaultCursor;
                        this.Cursor = _currentCursor = defaultCursor;
                        errorMessage = string.Format("GetLocalNICInterfaceIPAddresses Failed to get any local IP V4 addresses");
                        ErrorManager.Write(errorMessage, errorMessage);
                        throw new Exception(errorMessage);
                    }
                }
                for (int localIPAddresIndex = 0; localIPAddresIndex < localIPAdresses.Count; localIPAddresIndex++)
                {
                    Log.Information("Pinging and checking whether to add route with local IP {0} with array IP {1}", localIPAdresses[localIPAddresIndex], _selectedArraySvc.IpAddressList[ipAddressIndex]);
                    if (IsPingable(localIPAdresses[localIPAddresIndex], _selectedArraySvc.IpAddressList[ipAddressIndex]) && (!addedIPRoutesForIPs.Contains(localIPAdresses[localIPAddresIndex])))
                    {
                        Log.Information("AddLinkLocalRouteForIPAddress for local IP {0}", localIPAdresses[localIPAddresIndex]);
                        AddLinkLocalRouteForIPAddress(localIPAdresses[localIPAddresIndex], 5);
                        addedIPRoutesForIPs.Add(localIPAdresses[localIPAddresIndex]);
                        if (ICMPPing(_selectedArraySvc.IpAddressList[ipAddressIndex].ToString()))
                        {
                            Log.Information("Added LinkLocal Route and ICMPPing to LinkLocal IP4Address {0} succeeded through default route", _selectedArraySvc.IpAddressList[ipAddressIndex]);
                            matchedIpAddressIndex = ipAddressIndex;
                            break;
                        }
                    }
                }
            }

            // Only the window cursor is set back to the saved one here; Mouse.OverrideCursor is
            // not changed on this path.
            this.Cursor = _currentCursor;
            Log.Information("Launching Browser for array {0}, UID {1}, Software Version {2} LinkLocal IP4Address {3}", _selectedArraySvc.Name, _selectedArraySvc.Array_UID, _selectedArraySvc.Version, _selectedArraySvc.IpAddressList[matchedIpAddressIndex]);
            string value = string.Format("Setup Manager will launch your default web browser to connect the array {0} with IP address {1} and close the Setup Manager.\nContinue array setup in the browser.\nIgnore the security certificate prompt.", _selectedArraySvc.Name, 
                                         _selectedArraySvc.IpAddressList[matchedIpAddressIndex]);
            MessageBox.Show(value, "Information", MessageBoxButton.OK, MessageBoxImage.Information);
            // Builds an https URL from the matched array address with the query string from
            // GetNSMURLParameter; Process.Start opens it in the default browser.
            var findArray = string.Format("https://{0}/?{1}", _selectedArraySvc.IpAddressList[matchedIpAddressIndex], GetNSMURLParameter());
            System.Diagnostics.Process.Start(findArray);
            Log.Information("Launched default Browser for array {0}, UID {1}, Software Version {2}. Closing NSM", _selectedArraySvc.Name, _selectedArraySvc.Array_UID, _selectedArraySvc.Version);
            Close();
        }

        private string GetNSMURLParameter()
        {
            // Trims the file version before use, e.g. " 3.1.0 " gives "nsmwinver=3.1.0".
            return "nsmwinver=" + ApplicationInformation.FileVersion.Trim();
        }

        /// <summary>
        /// Returns true only when the selected service reports an incompatible protocol, after
        /// logging a warning and showing a warning dialog. False means compatible. The dialog text
        /// uses only the product version and the service's Version from its arguments.
        /// </summary>
        private bool CheckAndWarnNSMProtocolCompatibility()
        {
            bool isNsmProtocolCompatible = false;
            if (!_selectedArraySvc.IsNSMProtocolVerCompatible())
            {
                string customWarningLog = string.Format(
                    "Nimble Setup Manager version {0} with protocol version {1} is not compatible with Nimble OS version {2} with protocol version {3}.\n" +
                    "Please upgrade the Nimble Setup Manager.",
                    ProductVersion, 1, _selectedArraySvc.Version, _selectedArraySvc.NSMProtocolVer);

                Log.Warning(customWarningLog);

                string customErrorMessage = string.Format(
                    "Nimble Setup Manager version {0} is not compatible with Nimble OS version {2} due to protocol mismatch.\n" +
                        "Please upgrade the Nimble Setup Manager.",
                    ProductVersion, 1, _selectedArraySvc.Version, _selectedArraySvc.NSMProtocolVer);

                MessageBox.Show(customErrorMessage, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                isNsmProtocolCompatible = true;
            }
            return isNsmProtocolCompatible;
        }    
        #endregion

        private delegate void SetFocusDelegate();
    }
}
