/*
 * Wraps WMI cluster-resource calls for disk volumes. Each ClusterDiskManager method builds a fresh
 * WMIClusterResourceHelper from the parameter object's WMIHostNode, logs the request where it
 * changes the cluster, and forwards the relevant ClusterDiskParam fields. No state is kept between
 * calls, so WMIHostNode must be set on the parameter object before any call. ClusterDiskParam
 * bundles the volume, disk and resource settings these calls read, and inherits the host from
 * ClusterParamBase.
 */
using System.Collections.Generic;
using Alvivia.Common.DataType;
using Alvivia.Common.Helpers;
using Alvivia.Common.Logging;

namespace Alvivia.WinStorageMgmt
{
    public class ClusterDiskManager
    {
        public ClusterDiskManager()
        {
        }

        /// <summary>
        /// Looks up cluster disk resources matching the volume serial; only VolSerialNumber and
        /// WMIHostNode are read here.
        /// </summary>
        public List<WinClusterDiskResource> GetClusterResources(ClusterDiskParam clusterDiskParam)
        {
            WMIClusterResourceHelper resourceHelper = new WMIClusterResourceHelper(clusterDiskParam.WMIHostNode);
            return resourceHelper.GetClusterDiskResourcesByVolumeSerial(clusterDiskParam.VolSerialNumber);
        }

        /// <summary>
        /// Creation is keyed on DiskSignature, together with PartStyle, ResourceName and the CSV
        /// flag; VolName appears only in the log line.
        /// </summary>
        public WinClusterDiskResource AddClusterDiskResource(ClusterDiskParam clusterDiskParam)
        {
            WMIClusterResourceHelper resourceHelper = new WMIClusterResourceHelper(clusterDiskParam.WMIHostNode);
            Log.Information("Creating cluster resource for Volume={0} with signature={1}", clusterDiskParam.VolName, clusterDiskParam.DiskSignature);
            return resourceHelper.AddClusterDiskResourceByDiskSignature(
                clusterDiskParam.DiskSignature, 
                clusterDiskParam.PartStyle,
                clusterDiskParam.ResourceName,
                clusterDiskParam.CSV
            );
        }

        public void RemoveClusterDiskResource(ClusterDiskParam clusterDiskParam, WinClusterDiskResource DiskResource)
        {
            // The log reads WMIHostNode.Address before the helper is built, so a missing host
            // fails at this point first.
            Log.Information("Removing Cluster Resource={0} for Volume={1} online on host={2}",
                    DiskResource.Name,
                    clusterDiskParam.VolName,
                    clusterDiskParam.WMIHostNode.Address.DisplayHostName
                );
            WMIClusterResourceHelper resourceHelper = new WMIClusterResourceHelper(clusterDiskParam.WMIHostNode);
            resourceHelper.RemoveClusterDiskResource(DiskResource);
        }

        public bool BringResourceOnline(ClusterDiskParam clusterDiskParam)
        {
            Log.Information("Bringing Cluster Resource={0} online on host={1}",
                    clusterDiskParam.ResourceName,
                    clusterDiskParam.WMIHostNode.Address.DisplayHostName
                );
            WMIClusterResourceHelper resourceHelper = new WMIClusterResourceHelper(clusterDiskParam.WMIHostNode);
            // Passing true selects the online direction of the helper's shared online/offline
            // call.
            return resourceHelper.BringClusterResourceOnlineOrOfflineByResourceName(clusterDiskParam.ResourceName, true);
        }
    }

    public class ClusterParamBase
    {
        public WMIHost WMIHostNode { get; set; }
    }

    public class ClusterDiskParam: ClusterParamBase
    {
        /// <summary>
        /// Static and writable, so changing it alters the default for every ClusterDiskParam
        /// constructed afterwards.
        /// </summary>
        public static int DEFAULT_OPERATION_TIMEOUT_SEC = 60;

        public ClusterDiskParam ()
        {
            TimeoutSec = DEFAULT_OPERATION_TIMEOUT_SEC;
        }

        public string VolSerialNumber { get; set; }
        public string VolName { get; set; }
        public string DiskName { get; set; }
        public string DiskSignature { get; set; }
        public bool CSV { get; set; }
        public int TimeoutSec { get; set; }
        public string ResourceName { get; set; }
        public uint PartStyle { get; set; }
    }
}
