/*
 * Declares disk operations, each driven by one DiskParamBase: bringing a disk online or offline,
 * setting or clearing its read-only flag, enabling or disabling the device, and reading its disk
 * number, partition count and style, PnP device id and physical path.
 */
using MSVDSWrapper;
using Alvivia.Common.Logging;
using MellaTia;

namespace Alvivia.WinStorageMgmt
{
    public interface IWindowsDisk
    {
        void OnlineDisk(DiskParamBase paramsObj);
        void OfflineDisk(DiskParamBase paramsObj);
        uint GetNumberOfPatitionsOnDisk(DiskParamBase paramsObj);
        uint ResetSnapshotInfo(DiskParamBase paramsObj);
        void SetReadonlyFlag(DiskParamBase paramsObj);
        uint EditDiskSignature(DiskParamBase paramsObj);
        uint EnableDiskDevice(DiskParamBase paramsObj);
        uint DisableDiskDevice(DiskParamBase paramsObj);
        void ClearReadOnlyFlag(DiskParamBase paramsObj);
        ushort GetPartitionStyle(DiskParamBase paramsObj);
        string GetDiskNumber(DiskParamBase paramsObj);
        string GetPnPDeviceId(DiskParamBase paramsObj);
        string GetPhysicalDevicePath(DiskParamBase paramsObj);
        /// <summary>
        /// This method and the two below it return their results through out parameters rather than
        /// return values: a VDS operation status, or whether a reboot is needed.
        /// </summary>
        void DoVSSSpecificOperations(DiskParamBase paramsObj, out VDSOperationStatus operationStatus);
        void EnableDiskDeviceUsingWMI(DiskParamBase paramsObj, out bool rebootNeeded);
        void DisableDiskDeviceUsingWMI(DiskParamBase paramsObj, out bool rebootNeeded);
    }
}
