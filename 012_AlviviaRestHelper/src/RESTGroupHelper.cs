using Alvivia.Common.Logging;
using PelreRix.WS;
using PelreRix.WS.V1;
using System.Collections.Generic;

namespace Alvivia.RestHelper
{
    /// <summary>
    /// Reads group-wide settings of the array
    /// </summary>
    public class RESTGroupHelper : RESTHelperBase
    {
        /**
         * Constructors
         */
        public RESTGroupHelper()
            : base()
        {
        }

        public RESTGroupHelper(IGroupMgmtClient argRESTClient)
            : base(argRESTClient)
        {
        }

        public RESTGroupHelper(RESTHelperBase obj)
            : base(obj)
        {
        }

        /// <summary>
        /// The group's subnets that allow iSCSI, with their discovery IP. The label of each is
        /// the subnet's name, which initiator groups name in their target subnets.
        /// </summary>
        public List<NsSubnet> GetiSCSIDiscoverySubnets()
        {
            HashSet<string> fields = new HashSet<string>
            {
                Subnet.NAME, Subnet.NETWORK, Subnet.NETMASK, Subnet.NETZONE_TYPE, Subnet.TYPE, Subnet.ALLOW_ISCSI,
                Subnet.ALLOW_GROUP, Subnet.DISCOVERY_IP, Subnet.MTU, Subnet.VLAN_ID, Subnet.FAILOVER, Subnet.FAILOVER_ENABLE_TIME
            };
            List<Subnet> subnets = RESTClient.GetV1ObjectSetFactory().GetSubnetObjectSet().GetObjectList(new GetParams().WithFields(fields));

            List<NsSubnet> iSCSISubnets = new List<NsSubnet>();
            foreach (Subnet subnet in subnets)
            {
                if (subnet.AllowIscsi == true)
                {
                    iSCSISubnets.Add(new NsSubnet(subnet.Name, subnet.Network, subnet.Netmask, subnet.NetzoneType, subnet.Type, subnet.AllowIscsi,
                        subnet.AllowGroup, subnet.DiscoveryIp, subnet.Mtu, subnet.VlanId, subnet.Failover, subnet.FailoverEnableTime));
                }
            }
            Log.Information("Group {0} has {1} iSCSI discovery subnets", RESTClient.GroupAddr, iSCSISubnets.Count);
            return iSCSISubnets;
        }
    }
}
