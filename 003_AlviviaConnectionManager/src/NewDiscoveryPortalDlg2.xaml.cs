using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Threading;
using Alvivia.Common.Logging;
using Alvivia.Common.iSCSI;
using System.Windows.Media;
using System.Collections.Generic;
using System.Configuration;

namespace Alvivia.ConnectionManager
{
    /// <summary>
    /// New dialog to select discovery portals
    /// </summary>
    public partial class NewDiscoveryPortalDlg2 : Window
    {
        /// <summary>
        /// One row per group and accessible discovery IP, so a group with three reachable portals
        /// gives three rows.
        /// </summary>
        private ObservableCollection<InternalPublishedService> _localGroupList = new ObservableCollection<InternalPublishedService>();
        private ObservableCollection<InternalInitiatorIP> _localInitiatorList = new ObservableCollection<InternalInitiatorIP>();
        private ObservableCollection<PublishedService> _groupLeaderList;
        private Dictionary<string, InitiatorPort> _initiatorPorts;
        /// <summary>
        /// MaxValue means the "Default" initiator entry was kept; OK overwrites it only when a real
        /// port is chosen.
        /// </summary>
        private uint _initiatorPort = UInt32.MaxValue;

        /// <summary>
        /// Keyed by the address text; one OK adds or replaces a single entry.
        /// </summary>
        private Dictionary<string, PublishedService> _selectedGroupLeaders = new Dictionary<string, PublishedService>();
        public Dictionary<string, PublishedService> SelectedGroupLeaders
        {
            get
            {
                return _selectedGroupLeaders;
            }
        }

        public uint InitiatorPort
        {
            get
            {
                return _initiatorPort;
            }
        }

        // This protects against recursion of the TextChanged event when it fires setting
        // list selection, and visa versa
        private long _inTextChangedHandler;
        
        public NewDiscoveryPortalDlg2(ObservableCollection<PublishedService> targetPortalsGroupLeaderList, Dictionary<string, InitiatorPort> initiatorPorts)
        {
            _groupLeaderList = targetPortalsGroupLeaderList;
            _initiatorPorts = initiatorPorts;
            // Fill the listbox with discovered services
            foreach (PublishedService disService in _groupLeaderList)
            {
                // Update discovery ips to have only accessible ips.
                disService.UpdateAccessibleDiscoveryIps(_initiatorPorts);

                foreach (var ip in disService.DiscoveryIps)
                {
                    IpAddress ipAddr = new IpAddress(ip, false);

                    // All the discovered services, will be enabled for selection
                    _localGroupList.Add(new InternalPublishedService()
                    {
                        GroupName = disService.GroupName,
                        DiscoveryIp = ipAddr,
                        IsSelected = false
                    });
                }
            }

            InitializeComponent();

            // Finally give the list view the array
            _discoveryListView.ItemsSource = _localGroupList;

            // Fill the local initiator list
            InternalInitiatorIP defaultInternalInitiatorIP = new InternalInitiatorIP() { Name = "Default" };
            _localInitiatorList.Add(defaultInternalInitiatorIP);
            foreach (var initiatorPort in _initiatorPorts)
            {
                _localInitiatorList.Add(new InternalInitiatorIP()
                {
                    Name = initiatorPort.Key,
                    InitiatorPort = initiatorPort.Value
                });
            }
            // The "Default" entry has no InitiatorPort, which is how OK tells it apart from a real
            // port.
            _InitiatorIPs.SelectedItem = defaultInternalInitiatorIP;

            // Finally give the list view the array
            _InitiatorIPs.ItemsSource = _localInitiatorList;

            // Get the expander from the local config so the accordion will open
            // the way it was last left.
            uint expanderValue = 0;
            try
            {
                // Required to refresh the keys of local module in current process
                ConfigurationManager.RefreshSection("appSettings");

                System.Collections.Specialized.NameValueCollection appSettings = ConfigurationManager.AppSettings;
                // A value that fails to parse is caught and treated as 0.
                expanderValue = (appSettings["DiscoveryPortalExpanderSetting"] != null) ?
                    UInt32.Parse(appSettings["DiscoveryPortalExpanderSetting"]) : 0;
            }
            catch
            {
                expanderValue = 0;
            }
            // 1 forces collapsed and 2 forces expanded; anything else reuses the state last
            // confirmed with OK in this process.
            switch (expanderValue)
            {
                case 1:
                    {
                        _AdvancedExpander.IsExpanded = false;
                        break;
                    }
                case 2:
                    {
                        _AdvancedExpander.IsExpanded = true;
                        break;
                    }
                default:
                    {
                        _AdvancedExpander.IsExpanded = _isAdvancedExpanded;
                        break;
                    }
            }
        }


        // Static to store the Expander's previous value between instances of this dialog
        private static bool _isAdvancedExpanded = false;
        private void listViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // Raising Click calls the OK handler even while the button is disabled; that
                // handler revalidates the text box itself.
                _OKBtn.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
            }
        }

        /// <summary>
        /// Called when Cancel button is clicked.
        /// </summary>
        private void _CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }


        /// <summary>
        /// Called when OK button is clicked.
        /// </summary>
        private void _OKBtn_Click(object sender, RoutedEventArgs e)
        {
            // Store the Expander's value so its remembered next time
            _isAdvancedExpanded = _AdvancedExpander.IsExpanded;

            IpAddress ipAddr = null;
            // The text box is the only source for the result; selecting a row works by copying its
            // address into the text.
            bool isIpValid = AdvancedDlg.TryParseIpAddressString(_DiscoveryIpAddress.Text, out ipAddr);

            if (!isIpValid || ipAddr == null)
            {
                Log.Error("OK button unexpectedly enabled - status={0}, ipAddress={1}",
                    isIpValid, ipAddr == null ? "?" : ipAddr.ToString());
                this.DialogResult = false;
            }
            else
            {
                // Do a quick check to see if this ip already exists in the group leader list,
                // if so, build a temp group leader for our selected service it.
                bool found = false;
                foreach (PublishedService found_svc in _groupLeaderList)
                {
                    if (found_svc.DiscoveryIps.Contains(ipAddr.ToString()))
                    {
                        _selectedGroupLeaders[ipAddr.ToString()] = found_svc;
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    // An address not advertised by any known group gets a placeholder service with
                    // the Leader role.
                    PublishedService selectedService = new PublishedService(new IpAddress(ipAddr.ToString(), false), true);
                    _selectedGroupLeaders[ipAddr.ToString()] = selectedService;
                }

                // Store off the initiator port, if its not the default
                InternalInitiatorIP selInitIP = _InitiatorIPs.SelectedItem as InternalInitiatorIP;
                if (selInitIP != null && selInitIP.InitiatorPort != null)
                {
                    _initiatorPort = selInitIP.InitiatorPort.Port;
                }

                this.DialogResult = true;
            }
            
            this.Close();
        }


        /// <summary>
        /// Called when the list view selection changes - we update the text box to match.
        /// </summary>
        private void _discoveryListView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            string selectedText = "";
            if (_discoveryListView.SelectedItem != null)
            {
                selectedText = ((InternalPublishedService)_discoveryListView.SelectedItem).DiscoveryIp.ToString();
            }

            // Don't do anything if we're in the middle of a TextChanged event, since it'll change our selection
            if ((_inTextChangedHandler == 0)
                && (selectedText != _DiscoveryIpAddress.Text))
            {
                // Changed the text field, which will cause the item to be scrolled into view
                _DiscoveryIpAddress.Text = selectedText;
            }

            // When reached from TextChanged, this is overridden by the validity check that runs
            // after it.
            _OKBtn.IsEnabled = (_discoveryListView.SelectedItem != null);
        }

        /// <summary>
        /// Called when the IP address text box changes - we update the list view selection to match
        /// This is the same handler we use to enable/disable the OK button
        /// </summary>
        private void _DiscoveryIpAddress_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // A counter rather than a flag, so nested entries balance with the decrement at the
            // end.
            Interlocked.Increment(ref _inTextChangedHandler);

            IpAddress ipAddr = null;
            bool isIpValid = AdvancedDlg.TryParseIpAddressString(_DiscoveryIpAddress.Text, out ipAddr);
            // Don't clear the selection if we are currently looking at a valid IP address, but its just not in the list.
            if (!isIpValid ||
                ((_discoveryListView.SelectedItem != null) && (ipAddr.ToString() != ((InternalPublishedService)_discoveryListView.SelectedItem).DiscoveryIp.ToString())))
            {
                _discoveryListView.SelectedItem = null;
            }

            // Ugly, but need to select the item in the list which matches what's manually typed in now
            if (isIpValid)
            {
                foreach (InternalPublishedService ips in _localGroupList)
                {
                    if (ips.DiscoveryIp.ToString() == ipAddr.ToString())
                    {
                        _discoveryListView.SelectedItem = ips;
                        _discoveryListView.ScrollIntoView(ips);
                        break;
                    }
                }
            }
            
            // Any valid address enables OK, even one that matches no row; OK then builds a
            // placeholder service for it.
            _OKBtn.IsEnabled = isIpValid;
            _DiscoveryIpAddress.Foreground = _OKBtn.IsEnabled ? System.Windows.SystemColors.WindowTextBrush : System.Windows.Media.Brushes.Red;		// These are the default text colors

            Interlocked.Decrement(ref _inTextChangedHandler);
        }
        private class InternalPublishedService
        {
            public string GroupName { get; set; }
            public IpAddress DiscoveryIp { get; set; }
            public bool IsSelected { get; set; }
        }
        private class InternalInitiatorIP
        {
            public string Name { get; set; }
            public InitiatorPort InitiatorPort { get; set; }
        }
    }
}
