/*
 * Answers cluster questions about one Windows node. Each call wraps the given address in a new
 * WMIHost and WMIClusterHelper, so nothing is cached between the node list and the cluster-enabled
 * check.
 */
using System.Collections.Generic;
using Alvivia.Common.DataType;
using Alvivia.Common.Helpers;

namespace Alvivia.WinStorageMgmt
{
    public class ClusterNodeManager
    {
        public ClusterNodeManager()
        {
        }
        public List<WinClusterNode> GetClusterNodes(WMIWindowsNodeAddress TargetAddress)
        {
            WMIHost hostNode = new WMIHost(TargetAddress);
            WMIClusterHelper helper = new WMIClusterHelper(hostNode);
            // Null is passed straight through to the helper's node query.
            return helper.GetClusterNodes(null);
        }

        public bool IsClusterEnabled(WMIWindowsNodeAddress TargetAddress)
        {
            WMIHost hostNode = new WMIHost(TargetAddress);
            WMIClusterHelper helper = new WMIClusterHelper(hostNode);
            return helper.IsClusterEnabled();
        }
    }
}
