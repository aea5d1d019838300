using System.Collections.Generic;
using Alvivia.Common.FCHBA;

namespace Alvivia.Powershell.DataObjects
{
    /// <summary>
    /// This class stores windows volume which is discovered through iscsi and fc which could be physical 
    /// disk or cluster shared volume disks.
    /// </summary>
    public class NimbleVolume
    {
        /// <summary>
        /// A shared sentinel for fields not yet discovered. It is a mutable static, so changing it
        /// affects every volume built afterwards.
        /// </summary>
        public static string INITIAL_STRING_VALUE = "Unknown";

        private string _deviceName;
        private string _serialNumber;
        private string _groupManagementIP;
        private string _nimbleVolumeName;
        private double _diskSize;
        private string _busType;
        private List<VolumeInfo> _volumes;
        private List<FCMapping> _mappings;

        /// <summary>
        /// Disk Device name in windows e.g. PHYSICALDRIVE5
        /// </summary>
        public string DeviceName
        {
            get { return _deviceName;  }
            set { _deviceName = value; }
        }

        /// <summary>
        /// Disk Serial Number e.g. 710090FB213C20213C
        /// </summary>
        public string SerialNumber
        {
            get { return _serialNumber;  }
            set { _serialNumber = value; }
        }

        /// <summary>
        /// Group management IP address.
        /// </summary>
        public string GroupManagementIP
        {
            get { return _groupManagementIP;  }
            set { _groupManagementIP = value; }
        }

        /// <summary>
        /// Nimble volume Name of this disk e.g. testVolume
        /// </summary>
        public string NimbleVolumeName
        {
            get { return _nimbleVolumeName;  }
            set { _nimbleVolumeName = value; }
        }

        /// <summary>
        /// Disk size in gigabytes dependent upon locale
        /// </summary>
        public double DiskSize
        {
            get { return _diskSize;  }
            set { _diskSize = value; }
        }

        /// <summary>
        /// BusType for example: FC, iSCSI, SAS
        /// </summary>
        public string BusType
        {
            get { return _busType;  }
            set { _busType = value; }
        }

        /// <summary>
        /// Volume information for all volumes in this disk.
        /// </summary>
        public List<VolumeInfo> WindowsVolumes
        {
            get { return _volumes;  }
            set { _volumes = value; }
        }

        /// <summary>
        /// This is show all mapping port information of FC Target LUN such as 
        /// LUN Number or LUN GUID, TargetControllerName, TargetPortAddress.
        /// </summary>
        public List<FCMapping> FCTargetMappings
        {
            get { return _mappings;  }
            set { _mappings = value; }
        }

        /// <summary>
        /// Is volume a child/clone volume?
        /// </summary>
        public bool? Clone { get; set; }

        /// <summary>
        /// Is volume a snapshot?
        /// </summary>
        public bool? Snapshot { get; set; }

        /// <summary>
        /// If volume is a snapshot, what is the snapshot name?
        /// </summary>
        public string BaseSnapshotName { get; set; }

        /// <summary>
        /// Prent Volume name of clone volume.
        /// </summary>
        public string ParentVolumeName { get; set; }

        /// <summary>
        /// Target scope name for iSCSI LUN
        /// </summary>
        public string ISCSITargetScope { get; set; }

        /// <summary>
        /// PoolName to show on which volume is hosted.
        /// If volume is within host level the display default "default"
        /// </summary>
        public string PoolName { get; set; }

        /// <summary>
        /// VolCollName contains Volume collection name if particular volume is a part of any volume collection. 
        /// </summary>
        public string VolCollName { get; set; }

        /// <summary>
        /// VolCollID contains Volume collection ID if particular volume is a part of any volume collection. 
        /// </summary>
        public string VolCollID { get; set; }



        
        /// <summary>
        /// Every string field starts as "Unknown" except PoolName, which starts empty to mean the
        /// default pool. DiskSize starts at 0 and both lists start empty.
        /// </summary>
        public NimbleVolume()
        {
            DeviceName = INITIAL_STRING_VALUE;
            SerialNumber = INITIAL_STRING_VALUE;
            GroupManagementIP = INITIAL_STRING_VALUE;
            NimbleVolumeName = INITIAL_STRING_VALUE;
            DiskSize = 0;
            BusType = INITIAL_STRING_VALUE;
            WindowsVolumes = new List<VolumeInfo>();
            FCTargetMappings = new List<FCMapping>();
            BaseSnapshotName = INITIAL_STRING_VALUE;
            ParentVolumeName = INITIAL_STRING_VALUE;
            ISCSITargetScope = INITIAL_STRING_VALUE;
            PoolName = ""; // this would be default pool
        }

        public void updateHBAInfo(List<FCMapping> info)
        {
            // An empty list is ignored, so earlier mappings are never cleared by it. A null list
            // would throw.
            if (info.Count > 0)
            {
                FCTargetMappings = info;
            }
        }
        
    }

    /// <summary>
    /// VolumeInfo class is to store  each windows volume information which resides inside 
    /// Nimble Volume which is socket, disk or shared cluster volume.
    /// </summary>

    public class VolumeInfo
    {
        private string _label;
        private string _deviceID;
        private List<string> _mountPoints;

        public string Label
        {
            get { return _label;  }
            set { _label = value; }
        }

        /// <summary>
        /// Device ID is unique key to this volume within a disk.
        /// </summary>
        public string DeviceID
        {
            get { return _deviceID;  }
            set { _deviceID = value; }
        }

        /// <summary>
        /// MountPoints contains valid paths for example E:\mounttest\nimble_0004 represents
        /// that E is a windows volume and nimble_004 resides within Nimble socket.
        /// </summary>
        public List<string> MountPoints
        {
            get { return _mountPoints;  }
            set { _mountPoints = value; }
        }

        /// <summary>
        /// MountPoints starts empty, so ToString can check Count without a null check.
        /// </summary>
        public VolumeInfo()
        {
            DeviceID = "Unknown";
            Label = "Unknown";
            MountPoints = new List<string>();
        }

        /// <summary>
        /// ToString returns first mount point of a particular volume stored inside a Nimble Disk/Socket.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string volMountPoint = "";

            // Order of preference is the first mount point, then DeviceID, then the type name. An
            // empty DeviceID gives the type name, and a null DeviceID throws.
            if (MountPoints.Count > 0)
            {
                volMountPoint = System.Linq.Enumerable.First(MountPoints);
            } else if (DeviceID.Length > 0)
            {
                volMountPoint = DeviceID;
            } else
            {
                volMountPoint = this.GetType().ToString();
            }
            return volMountPoint;
        }
    }

}
