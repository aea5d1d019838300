using Alvivia.Common.Helpers;

namespace Alvivia.WinStorageMgmt
{
    /// <summary>
    /// Shared input for disk operations; most methods key the disk by SerialNumber, and the device
    /// enable and disable paths use PnPDeviceId instead.
    /// </summary>
    public class DiskParamBase
    {
        /*
         * We are intentionally making below properties public for backward compatibility.
         */
        public string SerialNumber { get; set; }

        public string PnPDeviceId { get; set; }

        /// <summary>
        /// Flag to identify VSS backup Disk or not
        /// </summary>
        public bool IsVSSBackup { get; set; }

        /// <summary>
        /// To identify the WMI HostNode
        /// </summary>
        public WMIHost WMIHostNode { get; set; }

        public string DiskId { get; set; }

        public string PhysicalDevicepath { get; set; }

        /// <summary>
        /// Compared against the PartitionStyle enum values: 0 unknown, 1 MBR, 2 GPT.
        /// </summary>
        public ushort PartitionStyle { get; set; }

        public uint NumberOfPartitions { get; set; }

        public string VolumeName { get; set; }

        public string DataPartitionNumber { get; set; }
    }
}
