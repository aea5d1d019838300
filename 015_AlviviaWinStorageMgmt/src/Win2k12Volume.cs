/*
 * Overrides the WindowsVolume stubs with WMI-based volume operations. Each call builds a new
 * WMIVolumeHelper on paramsObj.WMIHostNode. The label is addressed by VolumeId, while access
 * paths, drive letters and the volume id lookup are addressed by DiskNumber plus PartitionNumber.
 * Access-path removal skips volume GUID paths, and RemoveAllAccessPaths reads the current paths
 * through GetAccessPaths first.
 */
using System.Collections.Generic;
using Alvivia.Common.DataType;
using Alvivia.Common.Helpers;
using System.Runtime.Remoting.Contexts;
using MSVDSWrapper;
using Alvivia.Common.Logging;

namespace Alvivia.WinStorageMgmt
{
    /// <summary>
    /// Extended implementation for Windows Volume methods supported from 2012 and above. 
    /// </summary>
    public class Win2k12Volume : WindowsVolume
    {
        public override void SetFileSystemLabel(VolumeParamBase paramsObj)
        {
            WMIVolumeHelper volumeHelper = new WMIVolumeHelper(paramsObj.WMIHostNode);
            string fileSystemType = volumeHelper.GetFileSystemType(paramsObj.VolumeId);

            // The allowed label length depends on the file system type; below, a zero length is
            // treated the same as an unknown type.
            ushort fileSystemLabeNameLength = GeneralUtilityMethodsClass.ReturnNameLengthForFileSystem(fileSystemType);

            if (string.IsNullOrEmpty(fileSystemType) || fileSystemLabeNameLength == 0)
            {
                Log.Information("Not able to determine file system type for the given volume id ={0}. Hence Not assigning the file system label",  paramsObj.VolumeId);
                return;
            }

            // NimbleVolumename is passed through FitNameToLength with that length before being
            // written as the label.
            string deviceName = GeneralUtilityMethodsClass.FitNameToLength(paramsObj.NimbleVolumename, fileSystemLabeNameLength, string.Empty);

            volumeHelper.SetFileSystemLabel(paramsObj.VolumeId, deviceName);
        }

        public override void AddAccessPath(string accessPath, VolumeParamBase paramsObj)
        {
            // The path goes to the partition given by DiskNumber and PartitionNumber; VolumeId is
            // not read.
            WMIVolumeHelper volumeHelper = new WMIVolumeHelper(paramsObj.WMIHostNode);
            
            volumeHelper.AddAccessPath(accessPath, paramsObj.DiskNumber, paramsObj.PartitionNumber);
        }

        public override void GetAccessPaths(out string[] accessPaths, VolumeParamBase paramsObj)
        {
            accessPaths = new string[0];
            
            WMIVolumeHelper volumeHelper = new WMIVolumeHelper(paramsObj.WMIHostNode);

            volumeHelper.GetAccessPaths(out accessPaths, paramsObj.DiskNumber, paramsObj.PartitionNumber);
        }

        public override void RemoveAccessPath(string accessPath, VolumeParamBase paramsObj)
        {
            if(!WMIVolumeHelper.IsVolumeGUIDPrefix(accessPath))
            {
                WMIVolumeHelper volumeHelper = new WMIVolumeHelper(paramsObj.WMIHostNode);
                // Volume GUID paths are left in place.
                volumeHelper.RemoveAccessPath(accessPath, paramsObj.DiskNumber, paramsObj.PartitionNumber);
            }
        }

        public override void AutoAssignDriveLetter(VolumeParamBase paramsObj)
        {
            WMIVolumeHelper volumeHelper = new WMIVolumeHelper(paramsObj.WMIHostNode);

            volumeHelper.AutoAssignDriveLetter(paramsObj.DiskNumber, paramsObj.PartitionNumber);
        }

        public override string GetVolumeIdForPartition(VolumeParamBase paramsObj)
        {
            WMIVolumeHelper volumeHelper = new WMIVolumeHelper(paramsObj.WMIHostNode);
            string volumeId = string.Empty;

            // volumeId starts empty, and the helper's out argument then overwrites it.
            volumeHelper.GetVolumeIdForPartition(out volumeId, paramsObj.DiskNumber, paramsObj.PartitionNumber);
            return volumeId;
        }

        public override void RemoveAllAccessPaths(VolumeParamBase paramsObj)
        {
            string[] accessPaths = new string[0];

            // This calls the virtual GetAccessPaths, so a subclass override changes which paths
            // get removed; the list is read once, before any removal.
            GetAccessPaths(out accessPaths, paramsObj);
          
            WMIVolumeHelper volumeHelper = new WMIVolumeHelper(paramsObj.WMIHostNode);

            volumeHelper.RemoveAllAccessPaths(accessPaths, paramsObj.DiskNumber, paramsObj.PartitionNumber);
        } 

        /// <summary>
        /// Not part of the override set. It returns the helper's volume objects for the disk, using
        /// DiskNumber and PartitionStyle rather than a partition number.
        /// </summary>
        public List<WindowsVolumeDevice> GetFilledVolumeObject(VolumeParamBase paramsobj)
        {
            WMIVolumeHelper volumeHelper = new WMIVolumeHelper(paramsobj.WMIHostNode);

            return volumeHelper.ReturnFilledVolumeObject(paramsobj.DiskNumber, paramsobj.PartitionStyle);
        }
    }
}
