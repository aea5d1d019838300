/*
 * Discovers the host's iSCSI initiator portals through WMI and turns each usable one into an
 * InitiatorPort keyed by its dotted IPv4 address. GetInitiatorPorts reads a registry switch that
 * decides whether failover-cluster addresses from GetClusterIps are hidden. It then builds an
 * address-to-adapter map with GetNetworkInterfaces and matches each WMI portal against that map to
 * fill in speed and subnet mask. Portals are left out if their address is zero, has no matching
 * adapter, is in the caller's exclusion list or is a hidden cluster address.
 * LogoutSessionThreadParameter carries a session, a timeout and a validity flag to a logout
 * operation and holds its error result.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Management;
using System.DirectoryServices;
using System.Runtime.InteropServices;
using Alvivia.Common;
using static Alvivia.Common.iSCSI.WindowsBridge;
using Microsoft.Win32;

using System.Collections.Generic;
using Alvivia.Common.Configuration;
using Alvivia.Common.Logging;
using MellaTia;

namespace Alvivia.Common.iSCSI
{
    public class InitiatorPort
    {
        /// <summary>
        /// Time the outdated-MOF warning was last raised. It is static, so all calls share it and
        /// the warning and event-log entry appear at most once per _mofCompMsgInterval. Because it
        /// starts at DateTime.MinValue, the first failure is always reported.
        /// </summary>
        private static DateTime _mofCompMsgLastTime = DateTime.MinValue;
        private static TimeSpan _mofCompMsgInterval = new TimeSpan(24, 0, 0); // 24 hours

        #region Members

        uint _port;
        UInt16 _portalTag;
        byte _portalType;
        byte _protocol;
        uint _index;

        System.Net.IPAddress _ipV4Address;
        string _instanceName;
        System.Net.IPAddress _subnetMask;

        #endregion Members

        #region Properties
        public uint Port
        {
            set { _port = value; }
            get { return _port; }
        }

        public UInt16 PortalTag
        {
            set { _portalTag = value; }
            get { return _portalTag; }
        }

        public byte PortalType
        {
            set { _portalType = value; }
            get { return _portalType; }
        }

        public byte Protocol
        {
            set { _protocol = value; }
            get { return _protocol; }
        }

        public uint Index
        {
            set { _index = value; }
            get { return _index; }
        }

        public System.Net.IPAddress IpV4Address
        {
            set { _ipV4Address = value; }
            get { return _ipV4Address; }
        }

        public string InstanceName
        {
            get { return _instanceName; }
        }

        public System.Net.IPAddress SubnetMask
        {
            set { _subnetMask = value; }
            get { return _subnetMask; }
        }

        ///<summary>Network interface speed in bits per second if available, for example 1000000000 for 1GbE; value of zero indicates no speed data</summary>
        public long Speed { get; set; }
        /// <summary>
        /// Formats Speed with one decimal. 2500000000 gives "2.5 Gbps", and exactly 1000000000
        /// gives "1.0 Gbps" because the test is &gt;=. 100000000 gives "100.0 Mbps". Zero gives
        /// "Unknown", and the separators follow the current culture.
        /// </summary>
        public string SpeedAsString
        {
            get
            {
                if (Speed == 0)
                {
                    return "Unknown";
                }

                if (Speed >= 1E9)
                {
                    return $"{Speed / 1E9:N1} Gbps";
                }

                return $"{Speed / 1E6:N1} Mbps";
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Index starts at uint.MaxValue rather than zero, so a port whose WMI record has no UInt32
        /// Index keeps that value; every other field keeps its default.
        /// </summary>
        public InitiatorPort()
        {
            _index = uint.MaxValue;
        }

        #endregion Constructors

        /// <summary>
        /// Queries the failover-cluster WMI namespace and collects the Address of every resource
        /// whose private properties belong to the IP address resource class. A failure on one
        /// resource is logged and that resource is skipped. A failure of the whole query is logged
        /// at information level and yields an empty list, never null.
        /// </summary>
        private static List<string> GetClusterIps()
        {
            var ips = new List<string>();

            try
            {
                // see https://www.powershellmagazine.com/2013/09/23/pstip-retrieving-a-cluster-ip-address/
                using (ManagementObjectSearcher mos = new ManagementObjectSearcher(@"root\mscluster", "SELECT * FROM MSCluster_Resource"))
                {
                    foreach (ManagementObject mo in mos.Get())
                    {
                        try
                        {
                            object pp = mo["PrivateProperties"];

                            if (pp is ManagementBaseObject mbo && mbo.ClassPath.ClassName == "MSCluster_Property_Resource_IP_Address")
                            {
                                object va = mbo.GetPropertyValue("Address");

                                if (va != null)
                                {
                                    string ip = va.ToString();

                                    if (!string.IsNullOrEmpty(ip))
                                    {
                                        ips.Add(ip);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Error(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Information($"GetClusterIps, HResult={ex.HResult:X8}h, Message={ex.Message}");
                // NOP
            }

            return ips;
        }

        /// <summary>
        /// Returns ERROR_SUCCESS and fills itorPorts, or returns ERROR_FAIL with an empty
        /// dictionary if anything outside the per-instance parsing throws. excludedIps may be null,
        /// which excludes nothing; its entries are compared with dotted IPv4 strings.
        /// </summary>
        public static IscsiError GetInitiatorPorts(IEnumerable<string> excludedIps, out Dictionary<string, InitiatorPort> itorPorts)
        {
            itorPorts = new Dictionary<string, InitiatorPort>();

            IscsiError iscsiErr = IscsiError.ERROR_SUCCESS;

            try
            {
                bool hideClusterIps;

                try
                {
                    object val = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Alvivia Storage\Connections", "HideClusterIps", null);
                    // Hiding is on when the value is missing, when it converts to true (any
                    // nonzero number or "true"), or when reading it fails (below). Only a value
                    // that converts to false keeps cluster addresses.
                    hideClusterIps = val == null || Convert.ToBoolean(val);
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                    hideClusterIps = true;
                }

                // clusterIps stays null when hiding is off, and the cluster check further down
                // treats null as nothing to exclude.
                List<string> clusterIps = hideClusterIps ? GetClusterIps() : null;

                // get all network interfaces, it will be used to get the selected interface parameters
                Dictionary<string, NetworkInterface> networkInterfaces = InitiatorPort.GetNetworkInterfaces();

                using (ManagementObjectSearcher mos = new ManagementObjectSearcher(@"root\WMI", "SELECT * FROM MSiSCSI_PortalInfoClass"))
                {
                    foreach (ManagementObject mo in mos.Get())
                    {
                        PropertyDataCollection moProps = mo.Properties;
                        PropertyDataCollection.PropertyDataEnumerator moPropsEnum = moProps.GetEnumerator();

                        PropertyData d = moProps["InstanceName"];
                        string instanceName = (string)d.Value;

                        // Get portal info

                        var portalInfoArray = (Object[])mo["PortalInformation"];

                        try
                        {
                            foreach (var portalInfo in portalInfoArray)
                            {
                                InitiatorPort initRec = new InitiatorPort();

                                initRec._instanceName = instanceName;

                                var obj = (ManagementBaseObject)portalInfo;
                                var props = obj.Properties;

                                PropertyData prop = obj.Properties["Index"];
                                // Each field is copied only when WMI reports the expected CIM
                                // type, so a field of any other type keeps its default; for
                                // example, Index keeps uint.MaxValue.
                                if (string.Compare(prop.Type.ToString(), "UInt32", true) == 0)
                                {
                                    initRec._index = (uint)prop.Value;
                                }

                                prop = obj.Properties["PortalType"];
                                if (string.Compare(prop.Type.ToString(), "UInt8", true) == 0)
                                {
                                    initRec._portalType = (byte)prop.Value;
                                }

                                prop = obj.Properties["PortalTag"];
                                if (string.Compare(prop.Type.ToString(), "UInt16", true) == 0)
                                {
                                    initRec._portalTag = (UInt16)prop.Value;
                                }

                                // In the IP address object, parse out the IPv4 & port 
                                prop = obj.Properties["IPAddr"];
                                if (string.Compare(prop.Type.ToString(), "Object", true) == 0)
                                {
                                    ManagementBaseObject mbo = (ManagementBaseObject)prop.Value;

                                    PropertyDataCollection ipAddrProps = mbo.Properties;

                                    PropertyData ipAddrProp = ipAddrProps["IpV4Address"];
                                    if (String.Compare(ipAddrProp.Type.ToString(), "UInt32") == 0)
                                    {
                                        UInt32 ipAddr = (uint)ipAddrProp.Value;
                                        // A zero address is skipped, so such a portal never
                                        // reaches the result.
                                        if (ipAddr != 0)
                                        {
                                            initRec._ipV4Address = new IPAddress(ipAddr);

                                            // The lookup key is the same dotted string that
                                            // GetNetworkInterfaces uses. So only portals whose
                                            // address belongs to an up, non-loopback, non-tunnel
                                            // adapter go further. Speed is set before the
                                            // exclusion test, but only ports that pass it are
                                            // kept.
                                            if (networkInterfaces.TryGetValue(initRec.IpV4Address.ToString(), out NetworkInterface network))
                                            {
                                                initRec.Speed = network.Speed;

                                                if (excludedIps == null || !excludedIps.Contains(initRec.IpV4Address.ToString()))
                                                {
                                                    prop = obj.Properties["Port"];
                                                    if (String.Compare(prop.Type.ToString(), "UInt32") == 0)
                                                    {
                                                        initRec._port = (UInt32)prop.Value;
                                                    }

                                                    IPInterfaceProperties ipProps = network.GetIPProperties();

                                                    UnicastIPAddressInformationCollection unicastIPAddress = ipProps.UnicastAddresses;
                                                    if (unicastIPAddress.Count > 0)
                                                    {
                                                        // When an adapter has several IPv4 addresses, the
                                                        // mask of the last one in the collection wins; IPv6
                                                        // entries are ignored.
                                                        for (int i = 0; i < unicastIPAddress.Count; i++)
                                                        {
                                                            var address = unicastIPAddress.ElementAt(i);
                                                            if (address.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                                                            {
                                                                initRec._subnetMask = unicastIPAddress.ElementAt(i).IPv4Mask;
                                                            }
                                                        }
                                                    }

                                                    // Cluster addresses are logged and dropped instead
                                                    // of being added.
                                                    if (clusterIps != null && clusterIps.Contains(initRec._ipV4Address.ToString()))
                                                    {
                                                        Log.Information("Excluding Cluster IP {0}", initRec._ipV4Address.ToString());
                                                    }
                                                    else
                                                    {
                                                        // Dictionary.Add throws if a second portal has the
                                                        // same address. That exception lands in the catch
                                                        // below, which ends processing of the rest of this
                                                        // instance's portal array.
                                                        itorPorts.Add(initRec._ipV4Address.ToString(), initRec);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // calculate time duration and present the information periodically
                            TimeSpan timeSpan = DateTime.Now - _mofCompMsgLastTime;
                            // Any exception while walking this instance's portal array, such as a
                            // missing property or a failed cast, is reported as an outdated iSCSI
                            // MOF, but only if 24 hours have passed since the last report;
                            // otherwise it is swallowed. Either way, the next WMI instance is
                            // processed and portals already added from this instance stay in the
                            // result.
                            if (timeSpan > _mofCompMsgInterval)
                            {
                                string eventMsg = NimbleResourceManager.getFormattedString(ISCSI_MsgID.E_ISCSI_MOF_COMPILE_OUTDATED_1008.ToString());
                                Log.Warning(e.Message);
                                Log.EventLog(TraceEventType.Error, (int)ISCSI_MsgID.E_ISCSI_MOF_COMPILE_OUTDATED_1008, eventMsg);
                                _mofCompMsgLastTime = DateTime.Now;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the per-instance catch, for example in the WMI query itself or
                // in the registry-independent setup, give ERROR_FAIL. The logged text points at
                // WMI repository health and the msiscsi service.
                iscsiErr = IscsiError.ERROR_FAIL;

                StringBuilder sb = new StringBuilder(ex.Message);
                sb.AppendLine(ex.StackTrace);
                sb.AppendLine("Run the WMIDiag utility to ensure the WMI database is not corrupted, Make sure the msiscsi service is running.");

                Log.Warning(sb.ToString());

                // Partial results are discarded, so ERROR_FAIL always comes with an empty map.
                itorPorts = new Dictionary<string, InitiatorPort>();
            }
            return iscsiErr;
        }

        /// <summary>
        /// Maps each address of each adapter that is up and is neither loopback nor tunnel to that
        /// adapter, IPv6 addresses included. Addresses beginning with 169.254. are dropped. Add
        /// throws on a duplicate address; the catch then logs it and returns the entries gathered
        /// so far.
        /// </summary>
        public static Dictionary<string, NetworkInterface> GetNetworkInterfaces()
        {
            var map = new Dictionary<string, NetworkInterface>();
            try
            {
                foreach (NetworkInterface network in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (network.OperationalStatus == OperationalStatus.Up &&
                        network.NetworkInterfaceType != NetworkInterfaceType.Loopback &&      // Exclude loopback interface
                        network.NetworkInterfaceType != NetworkInterfaceType.Tunnel)          // Exclude Tunnel interface
                    {
                        if (network.NetworkInterfaceType != NetworkInterfaceType.Ethernet ||
                            network.NetworkInterfaceType != NetworkInterfaceType.Ethernet3Megabit ||
                            network.NetworkInterfaceType != NetworkInterfaceType.FastEthernetT ||
                            network.NetworkInterfaceType != NetworkInterfaceType.GigabitEthernet)
                        {
                            List<string> ips = GetIpFromNetworkInterface(network);
                            foreach (string ip in ips)
                            {
                                if (!ip.StartsWith("169.254."))
                                {
                                    map.Add(ip, network);
                                }
                            }
                        }
                    }
                }

                if (Log.IsSeverityVerbose)
                {
                    Log.Verbose("Host Network Interfaces, Count={0}", map.Count);
                    foreach (KeyValuePair<string, NetworkInterface> network in map)
                    {
                        NetworkInterface ni = network.Value;
                        Log.Verbose("  Address={0}, ID={1}, OperationalStatus={2}, Speed={3}", network.Key, ni.Id, ni.OperationalStatus, ni.Speed);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

            return map;
        }

        /// <summary>
        /// Returns every unicast address of the adapter as a string, IPv4 and IPv6 alike. If
        /// reading the properties fails, the error is logged and whatever was collected, possibly
        /// nothing, is returned.
        /// </summary>
        public static List<string> GetIpFromNetworkInterface(NetworkInterface networkInterface)
        {
            var ips = new List<string>();
            try
            {
                IPInterfaceProperties ipProps = networkInterface.GetIPProperties();

                foreach (UnicastIPAddressInformation addr in ipProps.UnicastAddresses)
                {
                    ips.Add(addr.Address.ToString());
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

            return ips;
        }
    }

    /// <summary>
    /// Carries a session, a logout timeout and a validity flag into a logout operation. The result
    /// comes back through IscsiErr, the only member with a setter.
    /// </summary>
    public class LogoutSessionThreadParameter
    {
        private int _timeout;
        private TargetSession _session;
        private bool _valid;
        private IscsiError _iscsiErr;

        public int LogoutTimeout
        {
            get
            {
                return _timeout;
            }
        }

        public TargetSession Session
        {
            get
            {
                return _session;
            }
        }

        public bool ValidSession
        {
            get
            {
                return _valid;
            }
        }

        public IscsiError IscsiErr
        {
            get
            {
                return _iscsiErr;
            }
            set
            {
                _iscsiErr = value;
            }
        }

        public LogoutSessionThreadParameter(int timeout, TargetSession sessionId, bool valid)
        {
            _timeout = timeout;
            _session = sessionId;
            _valid = valid;

            // The result starts as ERROR_FAIL, so it reports failure unless the code that runs the
            // logout sets it.
            _iscsiErr = IscsiError.ERROR_FAIL;
        }
    }
}
