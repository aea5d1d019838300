using Alvivia.Common.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Alvivia.Common.Helpers
{
    /// <summary>
    /// WMI Host Connection Manager.<br />
    /// The tasks are executed in parallel. To reduce # of WMI connection objects,
    /// this class manages usage of WMI connection objects.
    /// </summary>
    public class WMIHosts
    {
        /// <summary>
        /// Reports only the first host in key order. With no hosts connected it is false.
        /// </summary>
        public bool ClusterEnabled
        {
            get
            {
                foreach (var item in WMIHostDictionary)
                {
                    return item.Value.ClusterEnabled;
                }

                return false;
            }
        }

        // Usage of SortedDictionary is intentional. To avoid simultaneous recursive request to WMI host.
        // The first node of cluster is a local machine in SVC, so always start cluster nodes order with local machine.
        // Other clustered nodes may use wmi process and pool in parallel and that would break pdat upgrade.
        // Should avoid this.
        private SortedDictionary<string, WMIHost> WMIHostDictionary = new SortedDictionary<string, WMIHost>();

        /// <summary>
        /// Lower-cased so it matches the dictionary keys, which come from GetWMIFormatHostAddress.
        /// </summary>
        private string LocalMachineName = WindowsHostHelper.CurrentHostName().ToLower();

        /// <summary>
        /// Constructor
        /// </summary>
        public WMIHosts()
        { }

        /// <summary>
        /// Connect to Windows Node
        /// </summary>
        /// <param name="NodeAddress">valid windows node address</param>
        /// <param name="WMINameSpaces">WMI NameSpace list</param>
        /// <returns>Connect WMI Manager Host Node <see cref="WMIHost"/>.</returns>
        public WMIHost Connect(WMIWindowsNodeAddress NodeAddress, ReadOnlyCollection<string> WMINameSpaces)
        {
            // Every namespace is connected before the host is stored, so a throwing connect leaves
            // the dictionary unchanged. Add throws if the same address is connected twice without
            // a Disconnect in between.
            WMIHost host = new WMIHost(NodeAddress);
            foreach (string NameSpace in WMINameSpaces)
            {
                host.Connect(NameSpace);
            }

            // Intentionally added WMINodeAddress.GetWMIFormatHostAddress() (instead of host.Address.GetWMIFormatHostAddress()) 
            // to WMIHostDictionary to support DNS name without having more complicated logic while searching the dictionary.
            WMIHostDictionary.Add(NodeAddress.GetWMIFormatHostAddress(), host);

            return host;
        }

        /// <summary>
        /// Disconnect From Windows Node 
        /// </summary>
        /// <param name="HostAddress">Host Address</param>
        public void Disconnect(string HostAddress, string WMINameSpace)
        {
            WMIHost host;
            // The lookup lower-cases the address to match the keys. An unknown address is silently
            // ignored.
            if (!WMIHostDictionary.TryGetValue(HostAddress.ToLower(), out host) || host == null)
            {
                return;
            }
            
            // Only the given namespace is disconnected, yet the whole host entry is removed below.
            // The host's other namespace connections are then no longer reachable through this
            // manager.
            host.Disconnect(WMINameSpace);

            // Intentionally added WMINodeAddress.GetWMIFormatHostAddress() (instead of host.Address.GetWMIFormatHostAddress()) 
            // to WMIHostDictionary to support DNS name without having more complicated logic when searching the dictionary.
            WMIHostDictionary.Remove(host.Address.GetWMIFormatHostAddress());
        }
        /// <summary>
        /// Get WMI Host
        /// </summary>
        /// <param name="HostAddress">HostAddress</param>
        /// <returns></returns>
        public WMIHost Get(string HostAddress)
        {
            // Throws KeyNotFoundException for an unknown address. Case does not matter because all
            // keys are lower case.
            return WMIHostDictionary[HostAddress.ToLower()];
        }

        /// <summary>
        /// Get WMI Host
        /// </summary>
        /// <param name="HostAddress">HostAddress</param>
        /// <returns></returns>
        public WMIHost this[string HostAddress]
        {
            get
            {
                return Get(HostAddress);
            }
        }

        /// <summary>
        /// Get enumerator for each checked /connected windows node.
        /// </summary>
        /// <returns>Iteratable pointer</returns>
        public IEnumerator GetEnumerator()
        {
            // Yields KeyValuePair<string, WMIHost> items in sorted key order. Use Current to get
            // the host out of each one.
            return WMIHostDictionary.GetEnumerator();
        }

        /// <summary>
        /// Get Local Host
        /// </summary>
        /// <returns>returns local host object</returns>
        public WMIHost GetLocal()
        {
            return Get(LocalMachineName);
        }

        /// <summary>
        /// Simplify extracting current index pointer value.
        /// </summary>
        /// <param name="HostEnumerator">WMIHosts enumerator</param>
        /// <returns>current <see cref="WMIHost"/></returns>
        public WMIHost Current(IEnumerator HostEnumerator)
        {
            // The cast throws if the enumerator did not come from GetEnumerator.
            return ((KeyValuePair<string, WMIHost>)HostEnumerator.Current).Value;
        }

        /// <summary>
        /// Windows Host Count
        /// </summary>
        public int Count { get { return WMIHostDictionary.Count; } }
    }
}
