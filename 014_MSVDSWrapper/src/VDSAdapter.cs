/*
 * Carries out disk and partition changes on the local host through storage management queries and
 * method calls, recording each success as a bit in a caller-supplied status object. DoWork is the
 * main path: it resolves the disk number from a serial number or disk id, then runs disk-level
 * steps. It then sets attributes on the disk's data partitions, edits access paths on the first of
 * them, and takes the disk offline last. The bulk methods loop DoWork over serial numbers, each
 * with its own status from a dictionary. Every operation builds fresh helper objects over the same
 * WMIHostNode, whose storage namespace InitializeVdsService connects and UnInitializeVdsService
 * disconnects.
 */
using System;
using System.Collections.Generic;
using System.Management;
using Alvivia.Common.DataType;
using Alvivia.Common.Helpers;
using Alvivia.Common.Logging;

namespace MSVDSWrapper
{
    /// <summary>
    /// Disk and volume operations of the Virtual Disk Service on the local host, carried out
    /// through the storage management classes MSFT_Disk, MSFT_Partition and MSFT_Volume. Each
    /// requested operation that succeeds sets its bit in VDSOperationStatus.SuccessfulOperations.
    /// </summary>
    public class VDSAdapter : WMIHelperBase
    {
        /// <summary>
        /// Passes a WMIHost made from null to the base; every helper in this class is built on the
        /// resulting WMIHostNode.
        /// </summary>
        public VDSAdapter()
            : base(new WMIHost(null))
        {
        }

        /// <summary>
        /// Connects to the storage management namespace; throws when the host cannot serve it.
        /// </summary>
        public void InitializeVdsService()
        {
            // Every query and method call in this class targets this same storage namespace
            // through WMIHostNode.
            WMIHostNode.Get(WMIHelperConstants.WMIStorageNamespace, true);
        }

        public void UnInitializeVdsService()
        {
            WMIHostNode.Disconnect(WMIHelperConstants.WMIStorageNamespace);
        }

        /// <summary>
        /// MBR disks give the signature as a decimal string, GPT disks the disk GUID.
        /// </summary>
        public string GetDiskSignature(string serialNumber, string physicalDevicePath, ref uint partStyle)
        {
            // The lookup goes by serial number; the helper can also write the disk's partition
            // style back through partStyle.
            return new WMIDiskHelper(WMIHostNode).GetDiskSignature(serialNumber, ref partStyle);
        }

        /// <summary>
        /// Writes a new random signature (MBR) or disk GUID (GPT), so that a cloned disk no longer
        /// collides with its source. Returns VDS_E_NOT_SUPPORTED for a disk of unknown style.
        /// </summary>
        public uint AssignNewSignatureToDisk(string serialNumber, string physicalDevicePath)
        {
            WMIDiskHelper diskHelper = new WMIDiskHelper(WMIHostNode);
            // The partition style decides the signature form: MBR takes a 32-bit number, GPT a
            // GUID string, and any other style returns without writing anything.
            ushort partitionStyle = diskHelper.GetPartitionStyle(serialNumber);
            if (partitionStyle == (ushort)StorageCollectionPartitionStyle.MBR)
            {
                uint signature = 0;
                // A zero signature is never written: the loop keeps drawing the first four bytes
                // of a fresh GUID as a uint until the value is nonzero.
                while (signature == 0)
                {
                    signature = BitConverter.ToUInt32(Guid.NewGuid().ToByteArray(), 0);
                }
                diskHelper.SetMBRDiskSignature(serialNumber, signature);
            }
            else if (partitionStyle == (ushort)StorageCollectionPartitionStyle.GPT)
            {
                // The "B" format gives the GUID wrapped in braces, as
                // {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}.
                diskHelper.SetGPTDiskSignature(serialNumber, Guid.NewGuid().ToString("B"));
            }
            else
            {
                Log.Information("No new signature assigned to the disk with serial number={0}: partition style={1}", serialNumber, partitionStyle);
                // DoWork sets NEW_SIGNATURE_BASIC_DISK only on VDS_SUCCESS, so this path leaves
                // that bit clear.
                return (uint)VDSErrorCode.VDS_E_NOT_SUPPORTED;
            }
            Log.Information("New signature assigned to the disk with serial number={0}", serialNumber);
            return (uint)VDSErrorCode.VDS_SUCCESS;
        }

        /// <summary>
        /// Passing null for pnpDeviceId, as DoWork does, makes EnableOrDisableDevice look the id up
        /// from the serial number.
        /// </summary>
        public uint EnableDevice(string serialNumber, string pnpDeviceId)
        {
            return EnableOrDisableDevice(serialNumber, pnpDeviceId, true);
        }

        public uint DisableDevice(string serialNumber, string pnpDeviceId)
        {
            return EnableOrDisableDevice(serialNumber, pnpDeviceId, false);
        }

        /// <summary>
        /// Clears the attributes a VSS snapshot leaves on a cloned disk: the disk read-only flag and
        /// the read-only, hidden and shadow copy flags of its partitions. Returns the
        /// VDSOperationType bits of what was cleared.
        /// </summary>
        public uint DoResetSnapshotInfoForDisk(string serialNumber, string physicalDevicePath)
        {
            // Starts at NONE and each cleared category ORs in its bit, so a disk that needed
            // nothing returns NONE.
            uint operationsDone = (uint)VDSOperationType.NONE;
            // Only the serial number is known here, so an empty disk id is passed; GetDiskNumber
            // throws if no disk matches.
            string diskNumber = GetDiskNumber(string.Empty, ref serialNumber);
            WMIDiskHelper diskHelper = new WMIDiskHelper(WMIHostNode);
            WMIVolumeHelper volumeHelper = new WMIVolumeHelper(WMIHostNode);

            List<KeyValuePair<string, Type>> props = new List<KeyValuePair<string, Type>>
            {
                new KeyValuePair<string, Type>("IsReadOnly", typeof(bool))
            };
            List<KeyValuePair<string, string>> filter = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("SerialNumber", serialNumber)
            };
            // Each row's values follow the order of props, so disk[0] is IsReadOnly.
            foreach (var disk in GetWMIProperties(WMIHelperConstants.WMIStorageNamespace, "MSFT_Disk", props, filter).Values)
            {
                if ((bool)disk[0].Value)
                {
                    diskHelper.ClearReadOnlyFlag(serialNumber);
                    operationsDone |= (uint)VDSOperationType.CLEAR_READONLY_DISK_OR_VOLUME;
                }
            }

            props = new List<KeyValuePair<string, Type>>
            {
                new KeyValuePair<string, Type>("PartitionNumber", typeof(UInt32)),
                new KeyValuePair<string, Type>("IsShadowCopy", typeof(bool)),
                new KeyValuePair<string, Type>("IsReadOnly", typeof(bool)),
                new KeyValuePair<string, Type>("IsHidden", typeof(bool))
            };
            filter = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("DiskNumber", diskNumber)
            };
            // Row indexes follow props order: 0 PartitionNumber, 1 IsShadowCopy, 2 IsReadOnly, 3
            // IsHidden.
            foreach (var partition in GetWMIProperties(WMIHelperConstants.WMIStorageNamespace, "MSFT_Partition", props, filter).Values)
            {
                // Any one of the three flags is enough to trigger SetVolumeAttributes, and both
                // result bits are then reported, even if, say, only IsHidden was true.
                if ((bool)partition[1].Value || (bool)partition[2].Value || (bool)partition[3].Value)
                {
                    volumeHelper.SetVolumeAttributes(diskNumber, partition[0].Value.ToString());
                    operationsDone |= (uint)VDSOperationType.CLEAR_READONLY_DISK_OR_VOLUME | (uint)VDSOperationType.CLEAR_NOT_VISIBLE;
                }
            }
            Log.Information("Snapshot info reset on the disk with serial number={0}, operations=0x{1:X}", serialNumber, operationsDone);
            return operationsDone;
        }

        /// <summary>
        /// Carries out the requested VDSOperationType and VDSConstants.VolumeMgmtFlags operations on
        /// the disk given by serial number (or, when that is empty, by disk number) and on its data
        /// partitions. Disk operations come first, then partition flags, then access paths; Offline
        /// comes last.
        /// </summary>
        public void DoWork(string diskId, string serialNumber, uint operations, VDSOperationStatus operationStatus, string accessPath)
        {
            // Resolves the disk before any change, so an unknown disk throws with nothing done;
            // serialNumber may be filled in from diskId here.
            string diskNumber = GetDiskNumber(diskId, ref serialNumber);
            WMIDiskHelper diskHelper = new WMIDiskHelper(WMIHostNode);
            Log.Information("VDSAdapter.DoWork disk number={0}, serial number={1}, operations=0x{2:X}, access path={3}",
                diskNumber, serialNumber, operations, accessPath);

            // The success bit comes from VolumeMgmtOperations.Online, a different enum from the
            // VolumeMgmtFlags value tested.
            if (IsRequested(operations, (uint)VDSConstants.VolumeMgmtFlags.Online))
            {
                diskHelper.OnlineDisk(serialNumber);
                operationStatus.SuccessfulOperations |= (uint)VolumeMgmtOperations.Online;
            }
            // The && short-circuits: EnableDevice runs only when requested, and its bit is
            // recorded only for VDS_SUCCESS, not for VDS_E_OBJECT_NOT_FOUND when no PnP id exists.
            if (IsRequested(operations, (uint)VDSOperationType.ENABLE_DEVICE) &&
                EnableDevice(serialNumber, null) == (uint)VDSErrorCode.VDS_SUCCESS)
            {
                operationStatus.SuccessfulOperations |= (uint)VDSOperationType.ENABLE_DEVICE;
            }
            if (IsRequested(operations, (uint)VDSOperationType.NEW_SIGNATURE_BASIC_DISK) &&
                AssignNewSignatureToDisk(serialNumber, null) == (uint)VDSErrorCode.VDS_SUCCESS)
            {
                operationStatus.SuccessfulOperations |= (uint)VDSOperationType.NEW_SIGNATURE_BASIC_DISK;
            }
            // The bits returned by DoResetSnapshotInfoForDisk are discarded; Reset_SnapShot_Info
            // is reported whenever the call returns, even if nothing was cleared.
            if (IsRequested(operations, (uint)VDSConstants.VolumeMgmtFlags.Reset_SnapShot_Info))
            {
                DoResetSnapshotInfoForDisk(serialNumber, null);
                operationStatus.SuccessfulOperations |= (uint)VolumeMgmtOperations.Reset_SnapShot_Info;
            }
            if (IsRequested(operations, (uint)VDSOperationType.FLUSH_CACHES))
            {
                // FLUSH_CACHES is carried out as a disk rescan.
                diskHelper.RescanDisks();
                operationStatus.SuccessfulOperations |= (uint)VDSOperationType.FLUSH_CACHES;
            }

            // Read once, after all disk-level steps, and reused by every attribute and access-path
            // step below; the partition style is queried again for it.
            List<WindowsVolumeDevice> partitions = new WMIVolumeHelper(WMIHostNode).ReturnFilledVolumeObject(diskNumber, diskHelper.GetPartitionStyle(serialNumber));
            if (IsRequested(operations, (uint)VDSOperationType.CLEAR_READONLY_DISK_OR_VOLUME))
            {
                // Clears both the disk flag and IsReadOnly on each listed partition; this bit is
                // reported even when the list is empty.
                diskHelper.ClearReadOnlyFlag(serialNumber);
                SetPartitionAttribute(partitions, "IsReadOnly", false);
                operationStatus.SuccessfulOperations |= (uint)VDSOperationType.CLEAR_READONLY_DISK_OR_VOLUME;
            }
            // Each pair: requested bit, MSFT_Partition attribute, value to set.
            var attributeRequests = new[]
            {
                Tuple.Create((uint)VDSOperationType.CLEAR_NOT_VISIBLE, "IsHidden", false),
                Tuple.Create((uint)VDSOperationType.AUTO_ASSIGN_DRIVE_LETTER, "NoDefaultDriveLetter", false),
                Tuple.Create((uint)VDSConstants.VolumeMgmtFlags.ReadOnly, "IsReadOnly", true),
                Tuple.Create((uint)VDSConstants.VolumeMgmtFlags.ReadWrite, "IsReadOnly", false),
                Tuple.Create((uint)VDSConstants.VolumeMgmtFlags.Hidden, "IsHidden", true),
                Tuple.Create((uint)VDSConstants.VolumeMgmtFlags.Visible, "IsHidden", false),
                Tuple.Create((uint)VDSConstants.VolumeMgmtFlags.ShadowCopyEnabled, "IsShadowCopy", true),
                Tuple.Create((uint)VDSConstants.VolumeMgmtFlags.ShadowCopyDisabled, "IsShadowCopy", false),
                Tuple.Create((uint)VDSConstants.VolumeMgmtFlags.No_DefaultDriveLetter, "NoDefaultDriveLetter", true),
                Tuple.Create((uint)VDSConstants.VolumeMgmtFlags.DefaultDriveLetter, "NoDefaultDriveLetter", false)
            };
            // Table order decides conflicting requests: ReadOnly with ReadWrite sets IsReadOnly
            // true, then false, so false wins. A bit is reported only when the partition list is
            // non-empty.
            foreach (var request in attributeRequests)
            {
                if (IsRequested(operations, request.Item1) && SetPartitionAttribute(partitions, request.Item2, request.Item3) > 0)
                {
                    operationStatus.SuccessfulOperations |= request.Item1;
                }
            }

            // Any of these four bits leads to DoAccessPathOperations, which works only on the
            // first partition in the list.
            uint accessPathOperations = (uint)VDSOperationType.DELETE_DRIVE_LETTER | (uint)VDSOperationType.ASSING_DRIVE_LETTER |
                (uint)VDSOperationType.ADD_MOUNT_POINT | (uint)VDSConstants.VolumeMgmtFlags.AddorChangeDriveLetter;
            if ((operations & accessPathOperations) != 0)
            {
                if (partitions.Count == 0)
                {
                    // Steps already carried out keep their bits in operationStatus; Offline is not
                    // reached.
                    throw NimVDSErrorProcessor.ProcessVDSError("No data partition on the disk with serial number=" + serialNumber + ". ",
                        unchecked((int)VDSErrorCode.VDS_E_OBJECT_NOT_FOUND));
                }
                DoAccessPathOperations(operations, operationStatus, accessPath, diskNumber, partitions[0].PartitionNumber.ToString());
            }

            // Offline is checked after every other step.
            if (IsRequested(operations, (uint)VDSConstants.VolumeMgmtFlags.Offline))
            {
                diskHelper.OfflineDisk(serialNumber);
                operationStatus.SuccessfulOperations |= (uint)VolumeMgmtOperations.Offline;
            }
        }

        /// <summary>
        /// Runs DoWork for each disk; the statuses are kept per serial number.
        /// </summary>
        public void DoDiskOperaionsInBulk(List<string> serialNumbers, uint operations, Dictionary<string, VDSOperationStatus> operationStatuses)
        {
            // operationStatuses needs an entry for each serial number or the indexer throws; an
            // exception on one disk ends the loop, leaving later disks untouched.
            foreach (string serialNumber in serialNumbers)
            {
                DoWork(string.Empty, serialNumber, operations, operationStatuses[serialNumber], string.Empty);
            }
        }

        /// <summary>
        /// Runs DoWork for each disk, with the access path at the same index (if any).
        /// </summary>
        public void DoVolumeOperaionsInBulk(List<string> serialNumbers, List<string> accessPaths, uint operations, Dictionary<string, VDSOperationStatus> operationStatuses)
        {
            for (int i = 0; i < serialNumbers.Count; i++)
            {
                // accessPaths may be null or shorter: three serial numbers with one path give the
                // first disk that path and the others an empty one.
                string accessPath = (accessPaths != null && i < accessPaths.Count) ? accessPaths[i] : string.Empty;
                DoWork(string.Empty, serialNumbers[i], operations, operationStatuses[serialNumbers[i]], accessPath);
            }
        }

        private static bool IsRequested(uint operations, uint operation)
        {
            // True when operations shares any bit with operation.
            return (operations & operation) != 0;
        }

        private static bool IsDriveLetterPath(string accessPath)
        {
            // Accepts two or three characters with a colon second, as "E:" or "E:\"; "E:\Mount" is
            // longer and is not taken as a drive letter.
            return accessPath.Length >= 2 && accessPath.Length <= 3 && accessPath[1] == ':';
        }

        /// <summary>
        /// Deletes drive letters, assigns a drive letter (the given one, or one the host picks) and
        /// adds a mount point on the partition, in that order.
        /// </summary>
        private void DoAccessPathOperations(uint operations, VDSOperationStatus operationStatus, string accessPath, string diskNumber, string partitionNumber)
        {
            WMIVolumeHelper volumeHelper = new WMIVolumeHelper(WMIHostNode);
            string[] accessPaths;
            volumeHelper.GetAccessPaths(out accessPaths, diskNumber, partitionNumber);
            // A null array counts as empty; only drive-letter entries are kept, so mount points
            // are never removed below.
            List<string> driveLetters = new List<string>(Array.FindAll(accessPaths ?? new string[0], IsDriveLetterPath));
            bool hasAccessPath = !string.IsNullOrEmpty(accessPath);

            // A new drive letter replaces the old ones.
            bool changeDriveLetter = IsRequested(operations, (uint)VDSConstants.VolumeMgmtFlags.AddorChangeDriveLetter) &&
                hasAccessPath && IsDriveLetterPath(accessPath);
            // Existing letters go either on an explicit delete or before AddorChangeDriveLetter
            // applies a new letter; the delete bit is reported only when deletion was requested
            // and a letter existed.
            if (IsRequested(operations, (uint)VDSOperationType.DELETE_DRIVE_LETTER) || changeDriveLetter)
            {
                foreach (string driveLetter in driveLetters)
                {
                    volumeHelper.RemoveAccessPath(driveLetter, diskNumber, partitionNumber);
                }
                if (IsRequested(operations, (uint)VDSOperationType.DELETE_DRIVE_LETTER) && driveLetters.Count > 0)
                {
                    operationStatus.SuccessfulOperations |= (uint)VDSOperationType.DELETE_DRIVE_LETTER;
                }
                // An empty list lets ASSING_DRIVE_LETTER below auto-assign, since the partition
                // now has no letter.
                driveLetters.Clear();
            }
            if (IsRequested(operations, (uint)VDSOperationType.ASSING_DRIVE_LETTER))
            {
                // A given letter is added as-is; otherwise the host picks one only if the
                // partition still has none, and if it already has one the bit stays clear.
                if (hasAccessPath && IsDriveLetterPath(accessPath))
                {
                    volumeHelper.AddAccessPath(accessPath, diskNumber, partitionNumber);
                    operationStatus.SuccessfulOperations |= (uint)VDSOperationType.ASSING_DRIVE_LETTER;
                }
                else if (driveLetters.Count == 0)
                {
                    volumeHelper.AutoAssignDriveLetter(diskNumber, partitionNumber);
                    operationStatus.SuccessfulOperations |= (uint)VDSOperationType.ASSING_DRIVE_LETTER;
                }
            }
            // With no accessPath this auto-assigns without removing existing letters; a non-letter
            // path is added while existing letters stay, because changeDriveLetter was false.
            if (IsRequested(operations, (uint)VDSConstants.VolumeMgmtFlags.AddorChangeDriveLetter))
            {
                if (hasAccessPath)
                {
                    volumeHelper.AddAccessPath(accessPath, diskNumber, partitionNumber);
                }
                else
                {
                    volumeHelper.AutoAssignDriveLetter(diskNumber, partitionNumber);
                }
                operationStatus.SuccessfulOperations |= (uint)VolumeMgmtOperations.AddorChangeDriveLetter;
            }
            // Needs a non-empty path, which is not checked for drive-letter form here.
            if (IsRequested(operations, (uint)VDSOperationType.ADD_MOUNT_POINT) && hasAccessPath)
            {
                volumeHelper.AddAccessPath(accessPath, diskNumber, partitionNumber);
                operationStatus.SuccessfulOperations |= (uint)VDSOperationType.ADD_MOUNT_POINT;
            }
        }

        /// <summary>
        /// Resolves the serial number (from the disk number when it is empty) and returns the disk
        /// number; throws a NimVDSException when no such disk exists.
        /// </summary>
        private string GetDiskNumber(string diskId, ref string serialNumber)
        {
            // The disk id is consulted only when no serial number was given; if several rows
            // match, the last wins, and if none match, serialNumber stays empty.
            if (string.IsNullOrEmpty(serialNumber) && !string.IsNullOrEmpty(diskId))
            {
                List<KeyValuePair<string, Type>> props = new List<KeyValuePair<string, Type>>
                {
                    new KeyValuePair<string, Type>("SerialNumber", typeof(string))
                };
                List<KeyValuePair<string, string>> filter = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("Number", diskId)
                };
                foreach (var disk in GetWMIProperties(WMIHelperConstants.WMIStorageNamespace, "MSFT_Disk", props, filter).Values)
                {
                    serialNumber = (string)disk[0].Value;
                }
            }
            // An empty serial number skips the lookup and falls through to the not-found throw
            // below.
            string diskNumber = string.IsNullOrEmpty(serialNumber) ? string.Empty : new WMIDiskHelper(WMIHostNode).GetDiskNumber(serialNumber);
            if (string.IsNullOrEmpty(diskNumber))
            {
                throw NimVDSErrorProcessor.ProcessVDSError(string.Format("No disk found for disk id={0}, serial number={1}. ", diskId, serialNumber),
                    unchecked((int)VDSErrorCode.VDS_E_OBJECT_NOT_FOUND));
            }
            return diskNumber;
        }

        private uint EnableOrDisableDevice(string serialNumber, string pnpDeviceId, bool enable)
        {
            WMIDiskHelper diskHelper = new WMIDiskHelper(WMIHostNode);
            // A supplied PnP id is used directly; otherwise it is looked up from the disk's serial
            // number.
            if (string.IsNullOrEmpty(pnpDeviceId))
            {
                pnpDeviceId = diskHelper.GetPnpDeviceIDForDisk(serialNumber);
            }
            if (string.IsNullOrEmpty(pnpDeviceId))
            {
                Log.Information("No device found for the disk with serial number={0}", serialNumber);
                return (uint)VDSErrorCode.VDS_E_OBJECT_NOT_FOUND;
            }
            // rebootNeeded is filled by the helper but doesn't change the result, which is
            // VDS_SUCCESS whenever the call returns.
            bool rebootNeeded;
            if (enable)
            {
                diskHelper.EnableDiskDevice(pnpDeviceId, out rebootNeeded);
            }
            else
            {
                diskHelper.DisableDiskDevice(pnpDeviceId, out rebootNeeded);
            }
            return (uint)VDSErrorCode.VDS_SUCCESS;
        }

        /// <summary>
        /// Sets one MSFT_Partition attribute on each of the partitions; returns how many were set.
        /// </summary>
        private int SetPartitionAttribute(List<WindowsVolumeDevice> partitions, string attribute, bool value)
        {
            foreach (WindowsVolumeDevice partition in partitions)
            {
                // Each partition is matched by its disk and partition numbers, and SetAttributes
                // is called with only the one attribute filled in.
                string query = string.Format("SELECT * FROM MSFT_Partition WHERE DiskNumber='{0}' AND PartitionNumber='{1}'",
                    partition.DiskNumber, partition.PartitionNumber);
                try
                {
                    using (ManagementObjectSearcher searcher = CreateSearcher(WMIHelperConstants.WMIStorageNamespace, query))
                    {
                        foreach (ManagementObject partitionObject in searcher.Get())
                        {
                            using (partitionObject)
                            using (ManagementBaseObject inParams = partitionObject.GetMethodParameters("SetAttributes"))
                            {
                                inParams[attribute] = value;
                                using (ManagementBaseObject outParams = partitionObject.InvokeMethod("SetAttributes", inParams, null))
                                {
                                    ProcessInvokeMethodReturnValueCode(outParams, WMIHostNode[WMIHelperConstants.WMIStorageNamespace],
                                        null, "VDSAdapter.SetPartitionAttribute", "MSFT_Partition", "SetAttributes", attribute + ":" + value);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failure on one partition goes to ProcessManagementException with the
                    // query, then the loop moves on to the next partition.
                    ProcessManagementException(e, WMIHostNode[WMIHelperConstants.WMIStorageNamespace], null,
                        "VDSAdapter.SetPartitionAttribute", "MSFT_Partition", "SetAttributes", query, attribute + ":" + value);
                }
            }
            // Counts partitions attempted, not confirmed changes; DoWork uses it only to test for
            // a non-empty list.
            return partitions.Count;
        }
    }
}
