/*
 * Holds one advertised array service as a bindable object: its service name, a sorted property map
 * under fixed keys, a model string and the list of discovery IPs offered for selection. The mDNS
 * constructor starts with an empty map, and SetResolveData later copies recognised resolve
 * properties into it, into _model and into _discoveryIps, raising PropertyChanged as it goes; the
 * IP constructor instead fills the map with placeholders around one typed-in address.
 * UpdateAccessibleDiscoveryIps then narrows _discoveryIps to portals that the given initiator
 * ports can reach. GetGroupLeaderFromIP matches a service against a shared leader collection by
 * discovery IP, and PublishedServiceSort reorders any Collection in place.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;

using Alvivia.Common.iSCSI;

namespace Alvivia.ConnectionManager
{
    /// <summary>
    /// This class encapsulates the published mDNS services and the corresponding
    /// resolved service data for a published service.
    /// </summary>
    public class PublishedService : INotifyPropertyChanged, IComparable<PublishedService>, IEquatable<PublishedService>
    {
        /// <summary>
        /// Sentinel stored in _model when resolve data carries no model; IsEnabled compares against
        /// this exact text, so changing it changes nothing else, but other code must not reuse it
        /// as a real model.
        /// </summary>
        public const string NotSupported = "Pre version 1.1 array not supported";
        
        public event PropertyChangedEventHandler PropertyChanged;
        private uint _interfaceIndex;
        private string _serviceName = string.Empty;
        /// <summary>
        /// Keyed by the canonical names used below ("Role", "Group_Name", "Discovery_Ip_List" and
        /// so on); getters fall back to an empty string when a key is missing.
        /// </summary>
        private SortedList<string, string> _properties;
        /// <summary>
        /// Selectable discovery IPs; SetResolveData appends to it, and UpdateAccessibleDiscoveryIps
        /// and the DiscoveryIps setter replace it entirely.
        /// </summary>
        private List<string> _discoveryIps = new List<string>();
        /// <summary>
        /// Stays empty until a "Model" resolve property arrives or SetResolveData substitutes
        /// NotSupported; the IP constructor never sets it.
        /// </summary>
        private string _model = string.Empty;
        private int _targetPortalPort;
        private string _type;
        private string _domain;
        private bool _isChecked;
        /// <summary>
        /// Null until SetResolveData runs with data; IsResolved, HostName, NSMProtocolVer and
        /// AddIpAddress all depend on it.
        /// </summary>
        private ResolveData _resolvedData;
        private List<System.Net.IPAddress> _dnsIpAddresses;
        private System.Net.IPAddress _mgmtIpAddr;
        private System.Net.IPAddress _subnetMask;
        private System.Net.IPAddress _gatewayIpAddr;
        private string _passwd;
        private string _newName;

        
        
        public uint InterfaceIndex
        {
            get { return _interfaceIndex; }
        }
        

        public string ServiceName
        {
            get { return _serviceName; }
        }
        

        /// <summary>
        /// Given the service name, determine the array name. Currently the
        /// array name will always be the service name with the prefix 
        /// "Alvivia Server - " (or "Nimble Server - ") to be stripped out.
        /// </summary>
        public string Name
        {
            // Only names starting with one of the known prefixes are stripped, and any other
            // service name yields an empty string. For example, "Alvivia Array - grp1 " gives
            // "grp1". Replace removes every occurrence of the prefix text, not just the leading
            // one.
            get
            {
                // Prefix checks run in order and the first match wins; StartsWith here is
                // case-sensitive, so "alvivia array - x" yields an empty name. The IP
                // constructor's "Nimble Array - Unknown" gives "Unknown".
                string name = String.Empty;

				if (!String.IsNullOrEmpty(_serviceName))
				{
                    if (_serviceName.StartsWith("Nimble Server"))
                    {
                        name = _serviceName.Replace("Nimble Server - ", String.Empty).Trim();
                    }
                    else if (_serviceName.StartsWith("Nimble Array"))
                    {
                        name = _serviceName.Replace("Nimble Array - ", String.Empty).Trim();
                    }
                    else if (_serviceName.StartsWith("Alvivia Server"))
                    {
                        name = _serviceName.Replace("Alvivia Server - ", String.Empty).Trim();
                    }
                    else if (_serviceName.StartsWith("Alvivia Array"))
                    {
                        name = _serviceName.Replace("Alvivia Array - ", String.Empty).Trim();
                    }
				}

                return name;
            }
        }

        public string GroupName
        {
            get
            {
                string val;
                // Missing key gives an empty string; the mDNS constructor leaves the map empty, so
                // this is empty until SetResolveData sees a "Group_Name" property.
                if (!_properties.TryGetValue("Group_Name", out val))
                {
                    val = String.Empty;
                }
                return val;
            }

            set
            {
                string val;
                if (_properties.TryGetValue("Group_Name", out val))
                {
                    // The value must not be null, since ToString is called on it. Both branches
                    // end with the key holding the new text; PropertyChanged fires even when the
                    // text is unchanged.
                    _properties["Group_Name"] = value.ToString();
                }
                else
                {
                    _properties.Add("Group_Name", value.ToString());
                }
                NotifyPropertyChanged("GroupName");
            }
        }

        public string GroupIp
        {
            get
            {
                string val;
                if (!_properties.TryGetValue("Group_Ip", out val))
                {
                    val = String.Empty;
                }
                return val;
            }
        }


        public string DiscoveryIp
        {
            get
            {
                string val;
                if (!_properties.TryGetValue("Discovery_Ip", out val))
                {
                    val = String.Empty;
                }
                return val;
            }
            set
            {
                // Writes only the map entry; _discoveryIps and "Discovery_Ip_List" are left as
                // they were.
                _properties["Discovery_Ip"] = value;
            }
        }

        public string DiscoveryIpListString
        {
            get
            {
                string val = String.Empty;
                // TryGetValue sets val to null on a miss, so this returns null rather than an
                // empty string when the key is absent.
                _properties.TryGetValue("Discovery_Ip_List", out val);
                return val;
            }
        }

        public List <string> DiscoveryIps
        {
            get
            {
                // Returns the live list, not a copy; callers that add to it change this object's
                // state.
                return _discoveryIps;
            }
            set
            {
                _discoveryIps = value;
            }
        }

        public int TargetPortalPort
        {
            get 
            { 
                return _targetPortalPort; 
            }
            set
            {
                _targetPortalPort = value;
                NotifyPropertyChanged("TargetPortalPort");
            }
        }
        
        public string Model
        {
            // Reads _model, not the "Model" map entry, so an object from the IP constructor
            // reports an empty model here even though its map says "Unknown".
            get { return _model; }
        }

        
        public string Version
        {
            get
            {
                string val;
                if (!_properties.TryGetValue("Version", out val))
                {
                    val = String.Empty;
                }
                return val;
            }
        }

        public string Array_UID
        {
            get
            {
                string val;
                if (!_properties.TryGetValue("Array_UID", out val))
                {
                    val = String.Empty;
                }
                return val;
            }
        }

        /// <summary>
        /// Setup Manager protocol version the array publishes in its TXT record (key
        /// "NSMProtocolVer"); empty when it publishes none.
        /// </summary>
        public string NSMProtocolVer
        {
            get
            {
                string val = String.Empty;
                // Reads straight from the resolve data rather than _properties; the key match
                // ignores case and the loop does not stop, so a later duplicate key wins.
                if (_resolvedData != null)
                {
                    foreach (ServiceProperty serviceProperty in _resolvedData.Properties)
                    {
                        if (String.Compare(serviceProperty.Key, "NSMProtocolVer", true) == 0)
                        {
                            val = _getValueStrHelper(serviceProperty).ToString();
                        }
                    }
                }
                return val;
            }
        }

        /// <summary>
        /// The Setup Manager speaks protocol version 1. An array that publishes no version
        /// predates the key and speaks version 1 too.
        /// </summary>
        public bool IsNSMProtocolVerCompatible()
        {
            string ver = NSMProtocolVer;
            // "1", " 1 " and an empty or absent value are compatible; "2" or "1.0" are not.
            return String.IsNullOrEmpty(ver) || ver.Trim() == "1";
        }

        public string Role
        {
            get
            {
                string role = String.Empty;
                string val;
                // Missing "Role" gives an empty string; the IP constructor always sets "Leader" or
                // "Member", and SetResolveData can overwrite it.
                if (_properties.TryGetValue("Role", out val))
                {
					role = val;
                }

                return role;
            }
        }
        

        public string Type
        {
            get { return _type; }
        }


        public string Domain
        {
            get { return _domain; }
        }


        public override string ToString()
        {
            return Name;
        }


        public bool IsEnabled
        {
            get
            {
                // True for every model except the exact NotSupported text, including an empty
                // model before resolve data arrives.
                bool enabled = true;

                if (String.Compare(_model, NotSupported) == 0)
                {
                    enabled = false;
                }

                return enabled;
            }
        }


        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                // Raises PropertyChanged only on a real change, so the constructors' IsChecked =
                // false raises nothing.
                if (value != _isChecked)
                {
                    _isChecked = value;
                    NotifyPropertyChanged("IsChecked");
                }
            }
        }


        public bool IsResolved
        {
            get
            {
                if (_resolvedData == null)
                {
                    return false;
                }

                return true;
            }
        }


        public string HostName
        {
            get
            {
                string hostName = String.Empty;

                if (_resolvedData != null)
                {
                    hostName = _resolvedData.HostName;
                }

                return hostName;
            }
        }


        /// <summary>
        /// Prefers resolved addresses when there is at least one, otherwise the DNS addresses;
        /// returns null when neither list has entries.
        /// </summary>
        public List<IPAddress> IpAddressList
        {
            get
            {
                List<IPAddress> ipAddrs = null;

                if (_resolvedData != null && _resolvedData.IpAddressList.Count > 0)
                {
                    ipAddrs = _resolvedData.IpAddressList;
                }

                else if (_dnsIpAddresses != null && _dnsIpAddresses.Count > 0)
                {
                    ipAddrs = _dnsIpAddresses;
                }

                return ipAddrs;
            }
        }

        public List<IPAddress> DnsIpAddresses
        {
            get { return _dnsIpAddresses; }
            set { _dnsIpAddresses = value; }
        }

        public IPAddress MgmtIpAddress
        {
            get { return _mgmtIpAddr; }
            set { _mgmtIpAddr = value; }
        }

        public IPAddress SubnetMask
        {
            get { return _subnetMask; }
            set { _subnetMask = value; }
        }

        public IPAddress GatewayIpAddress
        {
            get { return _gatewayIpAddr; }
            set { _gatewayIpAddr = value; }
        }

        public string Password
        {
            get { return _passwd; }
            set { _passwd = value; }
        }

        public string NewName
        {
            get { return _newName; }
            set { _newName = value; }
        }

        /// <summary>
        /// Creates a PublishedService object and populates it with an ipAddress.
        /// </summary>
        public PublishedService(IpAddress ipAddr, bool isGroupLeader)
        {
            // Builds a placeholder for an address typed by the user: one IP fills "Group_Ip",
            // "Discovery_Ip", "Discovery_Ip_List" and _discoveryIps, and every other key is
            // "Unknown". Add is safe here because the map is new and each key is added once.
            _properties = new SortedList<string, string>();
            _serviceName = "Nimble Array - Unknown";
            if (isGroupLeader)
            {
                _properties.Add("Role", "Leader");
            }
            else
            {
                _properties.Add("Role", "Member");
            }
            this.IsChecked = false;
            // 3260 is the standard iSCSI target port.
            _targetPortalPort = 3260;
            _properties.Add("Serial", "Unknown");
            _properties.Add("Model", "Unknown");
            _properties.Add("Version", "Unknown");
            _properties.Add("Array_UID", "Unknown");
            _properties.Add("Group_UID", "Unknown");
            _properties.Add("Member_GID", "Unknown");
            _properties.Add("Group_Ip", ipAddr.ToString());
            _properties.Add("Group_Name", "Unknown");
            _properties.Add("Discovery_Ip", ipAddr.ToString());
            _properties.Add("Discovery_Ip_List", ipAddr.ToString());
            _discoveryIps.Add(ipAddr.ToString());

        }

        /// <summary>
        /// Creates a PublishedService object and populates it with info
        /// found in the published service (mDNS registration).
        /// </summary>
        public PublishedService(UInt32 interfaceIndex, String serviceName, 
                                    String type, String domain)
        {
			// No properties are known yet, so every map-backed getter returns empty until
			// SetResolveData runs.
			_interfaceIndex = interfaceIndex;
            _serviceName = serviceName;
            _type = type;
            _domain = domain;
            this.IsChecked = false;
            _properties = new SortedList<string, string>();
            _targetPortalPort = 3260;
        }


        private void NotifyPropertyChanged(String info)
        {
            // Checked first so that raising is skipped when no handler is attached.
            if (PropertyChanged != null)
            {
               PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }


        /// <summary>
        /// Compare this object with the input object. The comparision will
        /// be done using the Name field.
        /// </summary>
        public int CompareTo(PublishedService other)
        {
            // Orders by the stripped Name using a culture-aware comparison; services whose names
            // match no known prefix all have an empty Name and compare equal.
            return String.Compare(this.Name, other.Name);
        }


        /// <summary>
        /// Compare this object with the input object. The comparision will
        /// be done using the ServiceName field.
        /// </summary>
        public bool Equals(PublishedService other)
        {
            bool isEqual = false;
            // Ordinal, case-insensitive match on ServiceName; a service with an empty name is
            // never equal to anything, not even itself.
            if (!String.IsNullOrEmpty(ServiceName) && (String.Equals(ServiceName, other.ServiceName, StringComparison.OrdinalIgnoreCase)))
            {
                isEqual = true;
            }
            return isEqual;
        }


		/// <summary>
		/// A resolve property value is either a string or a byte array; any other type makes the
		/// byte[] cast throw.
		/// </summary>
		private StringBuilder _getValueStrHelper(ServiceProperty svcProp)
		{
			string str = String.Empty;
			StringBuilder strBldr = new StringBuilder();

			if (svcProp.Value.GetType() == str.GetType())
			{
				strBldr.Append((string) svcProp.Value);
			}
			else
			{
				byte[] byteArray = (byte[]) svcProp.Value;
				foreach (byte b in byteArray)
				{
                    // Each byte becomes the char with the same code, so bytes 0x31 0x32 give "12";
                    // multi-byte UTF-8 sequences become one char per byte.
                    char ch = Convert.ToChar(b);
					strBldr.Append(ch);
				}
			}

			return strBldr;
		}
		

        public void SetResolveData(ResolveData resolveData)
        {
			// Passing null clears the resolve data, so IsResolved turns false, and the model check
			// below still runs.
			_resolvedData = resolveData;

            if (_resolvedData != null)
            {
				string val;
				foreach (ServiceProperty serviceProperty in _resolvedData.Properties)
				{
					// Keys match case-insensitively but are stored under the canonical spellings
					// below; a key that appears twice ends with its last value. The TryGetValue
					// and Add branches in each case end the same way the indexer alone would.
					if (String.Compare(serviceProperty.Key, "Serial", true) == 0)
					{
						StringBuilder strBldr = _getValueStrHelper(serviceProperty);
						if (_properties.TryGetValue("Serial", out val))
						{
							_properties["Serial"] = strBldr.ToString();
						}
						else
						{
							_properties.Add("Serial", strBldr.ToString());
						}
					}
					else if (String.Compare(serviceProperty.Key, "Role", true) == 0)
					{
						StringBuilder strBldr = _getValueStrHelper(serviceProperty);
						if (_properties.TryGetValue("Role", out val))
						{
							_properties["Role"] = strBldr.ToString();
						}
						else
						{
							_properties.Add("Role", strBldr.ToString());
						}

						NotifyPropertyChanged("Role");
					}
					else if (String.Compare(serviceProperty.Key, "Model", true) == 0)
					{
						StringBuilder strBldr = _getValueStrHelper(serviceProperty);
						// Kept in _model as well as the map because Model and IsEnabled read the
						// field.
						_model = strBldr.ToString();
						if (_properties.TryGetValue("Model", out val))
						{
							_properties["Model"] = _model;
						}
						else
						{
							_properties.Add("Model", _model);
						}

						NotifyPropertyChanged("Model");
					}
					else if (String.Compare(serviceProperty.Key, "Version", true) == 0)
					{
						StringBuilder strBldr = _getValueStrHelper(serviceProperty);
						if (_properties.TryGetValue("Version", out val))
						{
							_properties["Version"] = strBldr.ToString();
						}
						else
						{
							_properties.Add("Version", strBldr.ToString());
						}

						NotifyPropertyChanged("Version");
					}
					else if (String.Compare(serviceProperty.Key, "Array_UID", true) == 0)
					{
						StringBuilder strBldr = _getValueStrHelper(serviceProperty);
						if (_properties.TryGetValue("Array_UID", out val))
						{
							_properties["Array_UID"] = strBldr.ToString();
						}
						else
						{
							_properties.Add("Array_UID", strBldr.ToString());
						}

						NotifyPropertyChanged("Array_UID");
					}
					else if (String.Compare(serviceProperty.Key, "Group_UID", true) == 0)
					{
						StringBuilder strBldr = _getValueStrHelper(serviceProperty);
						_properties["Group_UID"] = strBldr.ToString();

						NotifyPropertyChanged("Group_UID");
					}
					else if (String.Compare(serviceProperty.Key, "Member_GID", true) == 0)
					{
						StringBuilder strBldr = _getValueStrHelper(serviceProperty);
						if (_properties.TryGetValue("Member_GID", out val))
						{
							_properties["Member_GID"] = strBldr.ToString();
						}
						else
						{
							_properties.Add("Member_GID", strBldr.ToString());
						}

						NotifyPropertyChanged("Member_GID");
					}
					else if (String.Compare(serviceProperty.Key, "Group_Ip", true) == 0)
					{
						StringBuilder strBldr = _getValueStrHelper(serviceProperty);
						if (_properties.TryGetValue("Group_Ip", out val))
						{
							_properties["Group_Ip"] = strBldr.ToString();
						}
						else
						{
							_properties.Add("Group_Ip", strBldr.ToString());
						}

						NotifyPropertyChanged("GroupIp");
					}
					else if (String.Compare(serviceProperty.Key, "Group_Name", true) == 0)
					{
						StringBuilder strBldr = _getValueStrHelper(serviceProperty);
						if (_properties.TryGetValue("Group_Name", out val))
						{
							_properties["Group_Name"] = strBldr.ToString();
						}
						else
						{
							_properties.Add("Group_Name", strBldr.ToString());
						}

						NotifyPropertyChanged("GroupName");
					}
					else if (String.Compare(serviceProperty.Key, "Discovery_Ip", true) == 0)
					{
						StringBuilder strBldr = _getValueStrHelper(serviceProperty);
						if (_properties.TryGetValue("Discovery_Ip", out val))
						{
							_properties["Discovery_Ip"] = strBldr.ToString();
						}
						else
						{
							_properties.Add("Discovery_Ip", strBldr.ToString());
						}

						// Each distinct "Discovery_Ip" value is appended once; the list is not
						// rebuilt from "Discovery_Ip_List" here.
						if (!_discoveryIps.Contains(strBldr.ToString()))
						{
							_discoveryIps.Add(strBldr.ToString());
						}

						NotifyPropertyChanged("Discovery_Ip");
						
					}
					else if (String.Compare(serviceProperty.Key, "Discovery_Ip_List", true) == 0)
					{
						StringBuilder strBldr = _getValueStrHelper(serviceProperty);
						if (_properties.TryGetValue("Discovery_Ip_List", out val))
						{
							_properties["Discovery_Ip_List"] = strBldr.ToString();
						}
						else
						{
							_properties.Add("Discovery_Ip_List", strBldr.ToString());
						}
						
						NotifyPropertyChanged("Discovery_Ip_List");
					}
				} // for
            }

            // If we didn't find a model number, its older software which is
            // not supported. When this happens, we cannot allow selection.
            if(String.IsNullOrEmpty(_model))
            {
                // Runs only while _model is still empty, so a model set by an earlier call
                // survives a later resolve that lacks one.
                _model = NotSupported;
                NotifyPropertyChanged("Model");
                NotifyPropertyChanged("IsEnabled");
            }
        }
        

        public void AddIpAddress(IPAddress ipAddr)
        {
            // Ignored until resolve data exists; IPAddress.Contains compares by value, so the same
            // address is not added twice.
            if (_resolvedData != null && !_resolvedData.IpAddressList.Contains(ipAddr))
            {
                _resolvedData.IpAddressList.Add(ipAddr);
            }
        }


        /// <summary>
        /// Clears out any Discovery IP addresses not supported by the current set of
        /// initiator ports
        /// </summary>
        /// <param name="itorPorts"> list of available initiator ports to use as a reference</param>
        public void UpdateAccessibleDiscoveryIps(Dictionary<string, InitiatorPort> itorPorts)
        {
            bool validSubnet = false;
            // Starts from the comma-separated list string, not from _discoveryIps, so IPs appended
            // by SetResolveData that are absent from that string are dropped here.
            List<string> accessiblePortals = GetPotentialSendTargetPortals();

            // Loop through portals
            for (int i = accessiblePortals.Count - 1; i >= 0; i--)
            {
                // Walks backwards so RemoveAt(i) does not shift entries not yet visited; a portal
                // is kept as soon as any one initiator port passes IsAddressInSubnet for it.
                validSubnet = false;
                foreach(var initiatorPort in itorPorts)
                {
                    if (ConnectedTarget.IsAddressInSubnet(initiatorPort.Value, accessiblePortals[i]))
                    {
                        validSubnet = true;
                        break;
                    }
                }
                if (!validSubnet)
                {
                    accessiblePortals.RemoveAt(i);
                }
            }

            // With no initiator ports every portal is removed, so this always leaves at least the
            // single "Discovery_Ip" value, which may be an empty string.
            if (accessiblePortals.Count == 0)
            {
                accessiblePortals.Add(DiscoveryIp);
            }

            // Replaces the list reference, so anyone holding the old DiscoveryIps list keeps the
            // unfiltered copy.
            _discoveryIps = accessiblePortals;
        }


        /// <summary>
        /// Gets the list of potential Discovery portals 
        /// </summary>
        public List<string> GetPotentialSendTargetPortals()
        {
            List<string> discoveryIps = new List<string>();
            string listString;
            if (_properties.TryGetValue("Discovery_Ip_List", out listString))
            {
                discoveryIps = new List<string>(listString.Split(new char[]{ ','}));

                if (discoveryIps.Count == 0)
                {
                    discoveryIps.Add(DiscoveryIp);
                }
            }
            else
            {
                // With no list entry the result is the single discovery IP, or an empty string if
                // that is also missing.
                discoveryIps.Add(DiscoveryIp);
            }
            return discoveryIps;
        }


        /// <summary>
        /// Given the admin down target, check with FW to 
        /// identify, if provided discovery ip is Group leader's valid send target
        /// portal
        /// </summary>
        public bool IsGroupLeaderDiscoveryIp(TargetPortal sendTgtPortal)
        {
            bool isDiscoverIp = false;            
            // Uses the full portal list from the properties, so the answer does not depend on
            // UpdateAccessibleDiscoveryIps filtering.
            List<string> discoveryIps = GetPotentialSendTargetPortals();

            foreach (string ip in discoveryIps)
            {
                if (String.Compare(sendTgtPortal.IPAddress, ip) == 0)
                {
                    isDiscoverIp = true;
                    break;
                }
            }

            return isDiscoverIp;
        }

        /// <summary>
        /// Helper function which helps to search the discovered published services
        /// for the discovery IP of the given service
        /// </summary>
        /// <param name="_groupLeaderList">discovered group leaders</param>
        /// <param name="svc">service whose discovery IP is searched for</param>
        internal static PublishedService GetGroupLeaderFromIP(ObservableCollection<PublishedService> _groupLeaderList,
            PublishedService svc)
        {
            // Defaults to the given service, which is returned and added to the collection when no
            // leader matches.
            PublishedService gl = svc;
            String ipAddr = svc.DiscoveryIp;
            bool isExisting = false;

            foreach (var disGL in _groupLeaderList)
            {
                // Checks each leader's current DiscoveryIps, which after
                // UpdateAccessibleDiscoveryIps hold only reachable portals.
                List<string> discoveryIps = disGL.DiscoveryIps;

                if (discoveryIps.Contains(ipAddr))
                {
                    gl = disGL;
                    // Ensuring that provided discovery IP to the service tool
                    // will be used as discovery portal
                    gl.DiscoveryIp = ipAddr;
                    // The first leader whose list holds the IP wins, and its DiscoveryIp property
                    // is overwritten as a side effect.
                    isExisting = true;
                    break;
                }
            }

            // If its not existing, add this new service to the discovered group
            // leaders list
            if (!isExisting)
            {
                // Locks on the collection object itself; this only orders the Add against other
                // code locking the same collection, and the search loop above runs unlocked.
                lock (_groupLeaderList)
                {
                    _groupLeaderList.Add(gl);
                }
            }

            return gl;
        }
}


    /// <summary>
    /// This static class provides extension method to Observable collection.
    /// </summary>
    public static class PublishedServiceSort
    {
        /// <summary>
        /// Sorts in place by the selected key and keeps items with equal keys in their existing
        /// order, since OrderBy is stable.
        /// </summary>
        public static void DoSort<TSource, TKey>(this Collection<TSource> source, Func<TSource, TKey> keySelector)
        {
            List<TSource> sortedList = source.OrderBy(keySelector).ToList();
            // Clear and Add go through the collection's own overrides, so an ObservableCollection
            // raises one Reset followed by one Add per item, and bindings see every step.
            source.Clear();
            foreach (var sortedItem in sortedList)
            {
                source.Add(sortedItem);
            }
        }
    }
}
