/*
 * Serves as the base disk class. The WMI-query methods are empty virtual stubs that return 0,
 * return empty strings or do nothing, for subclasses such as Win2k12Disk to override. The
 * VDS-backed operations (snapshot reset, new signature, device enable and disable, VSS
 * preparation) and the WMI device-id calls are shared concrete code. Each call builds its own
 * VDSAdapter or WMIDiskHelper from DiskParamBase fields. The only shared state is the protected
 * retry settings that subclasses read.
 */
using System;
using MSVDSWrapper;
using Alvivia.Common.Helpers;
using Alvivia.Common.Logging;

namespace Alvivia.WinStorageMgmt
{
    // Actually this class will be having same implementation for both Win2k12 and win2k8.
    public class WindowsDisk : IWindowsDisk
    {
       
        /// <summary>
        /// Subclasses cast these values to ushort to compare them with GetPartitionStyle's result;
        /// 0 is also what the base stub returns.
        /// </summary>
        protected enum PartitionStyle : int
        {
            Unknown = 0,
            Mbr = 1,
            Gpt = 2
        }

       
        public virtual void OnlineDisk(DiskParamBase paramsObj)
        {
            
        }

  
        public virtual void OfflineDisk(DiskParamBase paramsObj)
        {
    
        }


        /// <summary>
        /// The stub result of 0 cannot be told apart from a disk with no partitions.
        /// </summary>
        public virtual uint GetNumberOfPatitionsOnDisk(DiskParamBase paramsObj)
        {
            return 0;
        }

        /// <summary>
        /// Any exception is written to the console and rethrown to the caller.
        /// </summary>
        public uint ResetSnapshotInfo(DiskParamBase paramsObj)
        {
            VDSOperationStatus operationStatus = new VDSOperationStatus();
            operationStatus.SuccessfulOperations = (uint)VDSOperationType.NONE;

            // This starting value is replaced by the adapter's return, or dropped when the call
            // throws.
            uint diskOrvolOperations = (uint)VDSOperationType.CLEAR_READONLY_DISK_OR_VOLUME;

            try
            {
                VDSAdapter vdsAdapter = new VDSAdapter();
                // Uses the SerialNumber and PhysicalDevicepath already stored on paramsObj;
                // nothing is looked up.
                diskOrvolOperations = vdsAdapter.DoResetSnapshotInfoForDisk(paramsObj.SerialNumber, paramsObj.PhysicalDevicepath);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                throw;
            }
            return diskOrvolOperations;
        }
        public virtual void SetReadonlyFlag(DiskParamBase paramsObj)
        {
           
        }
        public uint EditDiskSignature(DiskParamBase paramsObj)
        {
            WMIDiskHelper diskHelper = new WMIDiskHelper(paramsObj.WMIHostNode);
            // The device path is fetched over WMI here instead of being taken from
            // paramsObj.PhysicalDevicepath.
            string physicalDevicepath = diskHelper.GetPhysicalDevicePathForDisk(paramsObj.SerialNumber);
            VDSAdapter vdsAdapter = new VDSAdapter();
           return vdsAdapter.AssignNewSignatureToDisk(paramsObj.SerialNumber, physicalDevicepath);
        }


        public uint EnableDiskDevice(DiskParamBase paramsObj)
        {
            // Enable and disable both go straight to a new VDSAdapter with the serial and
            // PnPDeviceId, and the uint result is passed through unchanged.
            return new VDSAdapter().EnableDevice(paramsObj.SerialNumber, paramsObj.PnPDeviceId);
        }

        public uint DisableDiskDevice(DiskParamBase paramsObj)
        {
            return new VDSAdapter().DisableDevice(paramsObj.SerialNumber, paramsObj.PnPDeviceId);
        }

        public virtual void ClearReadOnlyFlag(DiskParamBase paramsObj)
        {

        }
       

        public virtual ushort GetPartitionStyle(DiskParamBase paramsObj)
        {
            // 0x0000 equals PartitionStyle.Unknown.
            return 0x0000;
        }


        public virtual string GetDiskNumber(DiskParamBase paramsObj)
        {
            return string.Empty;
        }

        public string GetPnPDeviceId(DiskParamBase paramsObj)
        {
            WMIDiskHelper helper = new WMIDiskHelper(paramsObj.WMIHostNode);
            return  helper.GetPnpDeviceIDForDisk(paramsObj.SerialNumber);
        }

        public string GetPhysicalDevicePath(DiskParamBase paramsObj)
        {
            WMIDiskHelper helper = new WMIDiskHelper(paramsObj.WMIHostNode);
            return helper.GetPhysicalDevicePathForDisk(paramsObj.SerialNumber);
        }

        /// <summary>
        /// Performs the VDS operations needed for the VSS backup case.
        /// </summary>
        /// <param name="paramsObj"></param>
        /// <param name="operationStatus"></param>
        public void DoVSSSpecificOperations(DiskParamBase paramsObj, out VDSOperationStatus operationStatus)
        {
            uint operationsToPerform = (uint)VDSOperationType.NONE;

            operationsToPerform |= (uint)VDSOperationType.CLEAR_READONLY_DISK_OR_VOLUME;

            operationsToPerform |= (uint)VDSOperationType.ENABLE_DEVICE;

            operationsToPerform |= (uint)VDSOperationType.CLEAR_NOT_VISIBLE;

            operationsToPerform |= (uint)VDSOperationType.ASSING_DRIVE_LETTER;

            operationsToPerform |= (uint)VDSOperationType.AUTO_ASSIGN_DRIVE_LETTER;

            // The status is created before the try, so the out value is assigned even when DoWork
            // throws.
            operationStatus = new VDSOperationStatus();
            operationStatus.SuccessfulOperations = (uint)VDSOperationType.NONE;

            VDSAdapter vdsAdapter = new VDSAdapter();
            try
            {
                // Empty strings are passed for the first and last DoWork arguments; only the
                // serial number identifies the disk.
                vdsAdapter.DoWork(string.Empty, paramsObj.SerialNumber, operationsToPerform, operationStatus, string.Empty);
            }
            catch (Exception e)
            {
                // The VDS service is uninitialized before the error is logged and rethrown.
                vdsAdapter.UnInitializeVdsService();
                Log.Information(e.Message);
                throw;
            }
        }

        /// <summary>
        /// Read by the retry loops in subclasses; with 10 attempts and 1000 ms, the worst case
        /// waits about 10 seconds.
        /// </summary>
        protected int max_retry_count = 10;
        protected int sleepInMs = 1000;

        /// <summary>
        /// Enables the disk device using WMI.
        /// </summary>
        /// <param name="paramsObj"></param>
        /// <param name="rebootNeeded"></param>
        public void EnableDiskDeviceUsingWMI(DiskParamBase paramsObj, out bool rebootNeeded)
        {
            // Preset so the out value is defined; the helper's out argument then overwrites it.
            rebootNeeded = false;
            WMIDiskHelper helper = new WMIDiskHelper(paramsObj.WMIHostNode);
            helper.EnableDiskDevice(paramsObj.PnPDeviceId, out rebootNeeded);
        }


        /// <summary>
        /// Disables the disk device using WMI.
        /// </summary>
        /// <param name="paramsObj"></param>
        /// <param name="rebootNeeded"></param>
        public void DisableDiskDeviceUsingWMI(DiskParamBase paramsObj, out bool rebootNeeded)
        {
            // The device is identified by PnPDeviceId, not by the serial number.
            rebootNeeded = false;
            WMIDiskHelper helper = new WMIDiskHelper(paramsObj.WMIHostNode);
            helper.DisableDiskDevice(paramsObj.PnPDeviceId, out rebootNeeded);
        }
    }
}
