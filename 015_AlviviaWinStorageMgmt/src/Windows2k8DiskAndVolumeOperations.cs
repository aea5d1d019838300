/*
 * Performs disk and volume preparation through VDSAdapter and the WMI helpers. The bulk methods
 * build a VDSOperationStatus dictionary keyed by serial, OR together VDSOperationType flags, and
 * hand both to the adapter. They then log what each disk reports through PrintOperationStatus. The
 * label methods resolve a disk serial to a disk id over WMI, scan Win32 volumes for one with an
 * extent on that disk, and set the label on that volume device. If the adapter throws, the VDS
 * service is uninitialized and the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using MellaTia;
using Alvivia.Common.Helpers;
using MSVDSWrapper;
using Alvivia.Common.iSCSI;
using Alvivia.Common.Logging;

namespace Alvivia.WinStorageMgmt
{
    public class Windows2k8DiskAndVolumeOperations
    {
        /// <summary>
        /// This methods prints log message based on VDSOperation status
        /// </summary>
        /// <param name="operationStatus"></param>
        protected void PrintOperationStatus(VDSOperationStatus operationStatus)
        {
            // A status with no successful bits logs nothing.
            if (operationStatus.SuccessfulOperations == 0)
            {
                return;
            }

            // Each set bit among the seven handled types logs one message, and bits without a
            // branch here, such as ENABLE_DEVICE and FLUSH_CACHES, log nothing. Example: a status
            // holding CLEAR_NOT_VISIBLE and NEW_SIGNATURE_BASIC_DISK logs two lines.
            if ((operationStatus.SuccessfulOperations & (uint)VDSOperationType.NEW_SIGNATURE_BASIC_DISK) > 0)
            {
                Log.Information(NimbleResourceManager.getFormattedString(MsgID.NewDiskSignatureAssigned.ToString()));
            }
            if ((operationStatus.SuccessfulOperations & (uint)VDSOperationType.CLEAR_READONLY_DISK_OR_VOLUME) > 0)
            {
                Log.Information(NimbleResourceManager.getFormattedString(MsgID.DiskReadyOnlyAttributeCleared.ToString()));
            }
            if ((operationStatus.SuccessfulOperations & (uint)VDSOperationType.ASSING_DRIVE_LETTER) > 0)
            {
                Log.Information(NimbleResourceManager.getFormattedString(MsgID.DriveLetterAssigned.ToString()));
            }
            if ((operationStatus.SuccessfulOperations & (uint)VDSOperationType.CLEAR_NOT_VISIBLE) > 0)
            {
                Log.Information(NimbleResourceManager.getFormattedString(MsgID.DriveHiddenAttributeCleared.ToString()));
            }
            if ((operationStatus.SuccessfulOperations & (uint)VDSOperationType.AUTO_ASSIGN_DRIVE_LETTER) > 0)
            {
                Log.Information(NimbleResourceManager.getFormattedString(MsgID.DriveLetterAutoAssigned.ToString()));
            }
            if ((operationStatus.SuccessfulOperations & (uint)VDSOperationType.ADD_MOUNT_POINT) > 0)
            {
                Log.Information(NimbleResourceManager.getFormattedString(MsgID.MountpointAdded.ToString()));
            }
            if ((operationStatus.SuccessfulOperations & (uint)VDSOperationType.DELETE_DRIVE_LETTER) > 0)
            {
                Log.Information(NimbleResourceManager.getFormattedString(MsgID.RemovedDriveLetter.ToString()));
            }
        }

        /// <summary>
        /// To implement the Storage class property using VDS
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="wmiHostNode"></param>
        /// <returns></returns>
        public string GetDiskIdForWin2k8(string serialNumber ,WMIHost wmiHostNode )
        {
            // Only delegates to the WMI helper; GetVolumeDeviceId compares the returned id as a
            // string against disk extent numbers.
            WMIDiskHelper diskHelper = new WMIDiskHelper(wmiHostNode);
            return diskHelper.GetDiskIdForWin2k8(serialNumber);
        }


        /// <summary>
        /// To get Windows Volumes from Storage class.
        /// </summary>
        /// <param name="diskId"></param>
        /// <returns></returns>
        private string GetVolumeDeviceId(string diskId)
        {
            // Stays empty when the volume list cannot be read, when extents cannot be read, or
            // when no volume has an extent on the disk.
            string volumeDeviceId = string.Empty;
            List<Win32_Volume> volumeList;
            
            // This enumeration takes no WMIHost argument, unlike the public callers.
            WindowsBridge.IscsiError err = Win32_Volume.GetWin32Volumes(out volumeList);
            if (err == WindowsBridge.IscsiError.SUCCESS)
            {
                foreach (Win32_Volume volumeObj in volumeList)
                {
                    System.Collections.Generic.List<WindowsBridge.DISK_EXTENT> diskExtents;
                    bool found = false;
                    // A zero return is treated as success; a volume whose extents fail to load is
                    // skipped.
                    if (WindowsBridge.GetVolumeDiskExtents(volumeObj.DeviceId, out diskExtents) == 0)
                    {
                        foreach (WindowsBridge.DISK_EXTENT de in diskExtents)
                        {
                            // Example: diskId "3" matches an extent whose DiskNumber is 3. A
                            // volume spanning several disks matches if any one of its extents is
                            // on this disk.
                            if (de.DiskNumber.ToString() == diskId)
                            {
                                Log.Information("Found volume device id ={0} for the disk with id ={1} and extent disk id = {2}",
                                    volumeObj.DeviceId, diskId, de.DiskNumber.ToString());
                                volumeDeviceId = volumeObj.DeviceId;
                                found = true;
                            }

                        }
                    }
                    // Stops at the first volume, in enumeration order, with an extent on the disk;
                    // later volumes on the same disk are not considered.
                    if (found) break;
                }
            }
            return volumeDeviceId;
        }


        /// <summary>
        /// To implement the Storage class property using VDS
        /// </summary>
        /// <param name="FileSystemLabel"></param>
        /// <param name="serialNumber"></param>
        /// <param name="wmiHostNode"></param>
        public void SetFileSystemLabel(string FileSystemLabel, string serialNumber, WMIHost wmiHostNode)
        {
           WMIVolumeHelper  volumeHelper = new WMIVolumeHelper(wmiHostNode);

           string diskId = GetDiskIdForWin2k8(serialNumber, wmiHostNode);

           string dveiceID = GetVolumeDeviceId(diskId);

           // No label is set when the label is empty or no volume was found for the disk; the
           // WMIVolumeHelper built above then goes unused.
           if (!string.IsNullOrEmpty(FileSystemLabel) && !string.IsNullOrEmpty(dveiceID))
            {
                volumeHelper.SetFileSystemlabelWin2k8(dveiceID, FileSystemLabel);
            }
        }
        
        public void DoDiskOperationsInBulk(List<string> SerialNumberList)
        {
            // Keyed by serial number, so a serial listed twice makes Dictionary.Add throw
            // ArgumentException before any VDS call.
            Dictionary<string, VDSOperationStatus> driveLetterDictionary = new Dictionary<string, VDSOperationStatus>();
            
            foreach (var serialNumber in SerialNumberList)
            {
                 VDSOperationStatus operationStatus = new VDSOperationStatus();
                operationStatus.SuccessfulOperations = (uint) VDSOperationType.NONE;
                driveLetterDictionary.Add(serialNumber, operationStatus);
            }

            // The request combines CLEAR_NOT_VISIBLE with NEW_SIGNATURE_BASIC_DISK for every
            // listed disk.
            uint diskOrvolOperations = (uint)VDSOperationType.CLEAR_NOT_VISIBLE;

            diskOrvolOperations |= (uint)VDSOperationType.NEW_SIGNATURE_BASIC_DISK;
                
            VDSAdapter vdsAdapter = new VDSAdapter();
            try
            {
                vdsAdapter.DoDiskOperaionsInBulk(SerialNumberList, diskOrvolOperations, driveLetterDictionary);
            }
            catch (Exception e)
            {
                // On failure the VDS service is uninitialized before logging and rethrowing, and
                // the per-disk statuses are not logged.
                vdsAdapter.UnInitializeVdsService();
                Log.Error("Error in VDS disk operations in DoDiskOperationsInBulk()");
                Log.Error(e);
                throw;
            }

            // Logs each disk's outcome from the statuses the adapter filled in.
            foreach (KeyValuePair<string, VDSOperationStatus> vdsOperationStatus in driveLetterDictionary)
            {
                PrintOperationStatus (vdsOperationStatus.Value);
            }         
        }

        /// <summary>
        /// Before using this method please ensure disk is in online
        /// </summary>
        /// <param name="SerialNumberList"></param>
        public void DoVolumeOperationsInBulk(List<string> SerialNumberList, List<string> AccessPathList, bool ClearVolFlags)
        {
            Dictionary<string, VDSOperationStatus> driveLetterDictionary = new Dictionary<string, VDSOperationStatus>();

            foreach (var serialNumber in SerialNumberList)
            {
                VDSOperationStatus operationStatus = new VDSOperationStatus();
                operationStatus.SuccessfulOperations = (uint)VDSOperationType.NONE;
                driveLetterDictionary.Add(serialNumber, operationStatus);
            }
            // With ClearVolFlags false and no access paths, the first pass is sent with NONE.
            uint diskOrvolOperations = (uint)VDSOperationType.NONE;

            // ClearVolFlags asks for five operations at once: clear read-only, clear hidden,
            // enable device, flush caches and auto-assign a drive letter.
            if (ClearVolFlags)
            {
                diskOrvolOperations = (uint)VDSOperationType.CLEAR_READONLY_DISK_OR_VOLUME;

                diskOrvolOperations |= (uint)VDSOperationType.CLEAR_NOT_VISIBLE;

                diskOrvolOperations |= (uint)VDSOperationType.ENABLE_DEVICE;

                diskOrvolOperations |= (uint)VDSOperationType.FLUSH_CACHES;

                diskOrvolOperations |= (uint)VDSOperationType.AUTO_ASSIGN_DRIVE_LETTER;
            }

            // When access paths are given, drive letters are deleted in this first pass, before
            // the second pass adds the mount points.
            if (AccessPathList != null && AccessPathList.Count > 0)
            {
                diskOrvolOperations |= (uint)VDSOperationType.DELETE_DRIVE_LETTER;
            }

            VDSAdapter vdsAdapter = new VDSAdapter();
            try
            {
                vdsAdapter.DoVolumeOperaionsInBulk(SerialNumberList, AccessPathList, diskOrvolOperations, driveLetterDictionary);
            }
            catch (Exception e)
            {
                vdsAdapter.UnInitializeVdsService();
                Log.Error("Error in VDS disk operations in DoVolumeOperaionsInBulk()");
                Log.Error(e);
                throw;
            }

            foreach (KeyValuePair<string, VDSOperationStatus> vdsOperationStatus in driveLetterDictionary)
            {
                PrintOperationStatus(vdsOperationStatus.Value);
            }

            // The second pass reuses the same adapter and status dictionary and asks only for
            // ADD_MOUNT_POINT. It is still called, with NONE, when no access paths were given.
            diskOrvolOperations = (uint) VDSOperationType.NONE;
            if (AccessPathList != null && AccessPathList.Count > 0)
            {
                diskOrvolOperations |= (uint) VDSOperationType.ADD_MOUNT_POINT;
            }

            try
            {
                vdsAdapter.DoVolumeOperaionsInBulk(SerialNumberList, AccessPathList, diskOrvolOperations, driveLetterDictionary);
            }
            catch (Exception e)
            {
                vdsAdapter.UnInitializeVdsService();
                Log.Error("Error in VDS disk operations in DoVolumeOperaionsInBulk()");
                Log.Error(e);
                throw;
            }

            // Statuses are logged again after the second pass, from the same dictionary objects.
            foreach (KeyValuePair<string, VDSOperationStatus> vdsOperationStatus in driveLetterDictionary)
            {
                PrintOperationStatus(vdsOperationStatus.Value);
            }
        }

        /// <summary>
        /// To implement the Storage class property using VDS
        /// </summary>
        /// <param name="volparams"></param>
        public void SetFileSystemLabel(VolumeParamBase volparams)
        {
            WMIVolumeHelper volumeHelper = new WMIVolumeHelper(volparams.WMIHostNode);

            // Unlike the string overload, the serial comes from NimbleVolumeSerialNumber and the
            // label is derived from NimbleVolumename.
            string diskId = GetDiskIdForWin2k8(volparams.NimbleVolumeSerialNumber, volparams.WMIHostNode);

            string deviceId = GetVolumeDeviceId(diskId);
            
            // If no volume was found, deviceId is empty and the file-system type lookup runs with
            // that empty id.
            string fileSystemType = volumeHelper.GetFileSystemTypeWin2k8(deviceId);

            int fileSystemLabeNameLength = GeneralUtilityMethodsClass.ReturnNameLengthForFileSystem(fileSystemType);

            // An empty type or a zero allowed length stops here, so a volume whose file system
            // cannot be determined gets no label.
            if (string.IsNullOrEmpty(fileSystemType) || fileSystemLabeNameLength == 0)
            {
                Log.Information("Not able to determine file system type for the given volume id ={0}. Hence Not assigning the file system label.", deviceId);
                return;
            }

            string nimbleVolumeName = volparams.NimbleVolumename;
            // The volume name is fitted to the file system's label length before being written.
            string deviceName = GeneralUtilityMethodsClass.FitNameToLength(nimbleVolumeName, fileSystemLabeNameLength, "");
            volumeHelper.SetFileSystemlabelWin2k8(deviceId, deviceName);           
        }
       
    }
}
