using Alvivia.Common.Helpers;


namespace Alvivia.WinStorageMgmt
{
    /// <summary>
    /// Shared input for volume operations; the 2012 path addresses a volume by DiskNumber plus
    /// PartitionNumber, while the 2008 path uses NimbleVolumeSerialNumber.
    /// </summary>
    public class VolumeParamBase
    {
        /*
         *  Right now there is no plan to make below params private for sake of backward compatibility.
         */

        /// <summary>
        /// To identify the volume
        /// </summary>
        public string VolumeId { get; set; }

        /// <summary>
        /// Kept as a string and passed through unchanged to the WMI helpers.
        /// </summary>
        public string DiskNumber { get; set; }

        public string PartitionNumber { get; set; }

        public WMIHost WMIHostNode { get; set; }

        public ushort PartitionStyle { get; set; }

        /// <summary>
        /// Volume name
        /// </summary>
        public string NimbleVolumename { get; set; }

        public string NimbleVolumeSerialNumber { get; set; }
    }
}
