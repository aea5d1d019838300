/*
 * Wraps WMI queries and method calls that inspect and change disks on the host held by the base
 * class. Read methods build a list of property names with expected types, plus an optional
 * SerialNumber filter. They pass these to GetWMIProperties against ROOT\cimv2 or
 * ROOT\Microsoft\Windows\Storage and read each returned row's values by position. Methods that act
 * on an MSFT_Disk first turn the serial number into an ObjectId through
 * GetObjectIdForSerialNumber, which may retry and sleep, and then invoke a WMI method on the built
 * instance path. Enable and disable act on a Win32_PnpEntity path instead. Each invoke result goes
 * to ProcessInvokeMethodReturnValueCode and each caught exception to ProcessManagementException,
 * and the only shared state is WMIHostNode, indexed by namespace.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Alvivia.Common.Logging;
using Microsoft.Win32;
using Alvivia.Common.DataType;
using System.Linq;
using Alvivia.Common.iSCSI;

namespace Alvivia.Common.Helpers
{
    /// <summary>
    /// Adds disk operations on top of WMIHelperBase and keeps no fields of its own, so every call
    /// runs against whatever host WMIHostNode refers to at that moment.
    /// </summary>
    public class WMIDiskHelper: WMIHelperBase
    {
        /// <summary>
        /// Numbers compared with the PartitionStyle property read from MSFT_Disk. GetPartitionStyle
        /// starts from Unknown, and GetDiskSignature picks the Signature or the Guid query by
        /// matching Mbr or Gpt.
        /// </summary>
        protected enum PartitionStyle
        {
            Unknown = 0,
            Mbr = 1,
            Gpt = 2
        }

        /// <summary>
        /// Hands the host node to the base class. Every method later indexes WMIHostNode by
        /// namespace name to get its scope and, for RescanDisks, its invoke options.
        /// </summary>
        public WMIDiskHelper(WMIHost WMIHostNode)
            : base(WMIHostNode)
        {
        }

        /// <summary>
        /// Calls UpdateHostStorageCache on the MSFT_StorageSetting class itself rather than on an
        /// instance, so no serial lookup or object path is needed before the call.
        /// </summary>
        public void RescanDisks()
        {
            try
            {
                using (ManagementClass mSetting = new ManagementClass(WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"].Scope, new ManagementPath("MSFT_StorageSetting"), null))
                {
                    // Unlike the disk methods below, which pass null options, this call passes the
                    // namespace's WMIInvokeMethodOptions.
                    using (ManagementBaseObject mboResult = mSetting.InvokeMethod("UpdateHostStorageCache", null, // pass no parameters; 
                        WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"].WMIInvokeMethodOptions))
                    {
                        // The result object is passed to the base class along with context strings
                        // naming this method, the WMI class and the invoked method.
                        ProcessInvokeMethodReturnValueCode(mboResult, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], null, "WMIDiskHelper.RescanDisks", "MSFT_StorageSetting", "UpdateHostStorageCache");
                    }
                }
            }
            catch (Exception e)
            {
                // This skip list is wider than anywhere else in the file: NotFound and Failed are
                // passed along with AlreadyExists for the rescan only.
                List<ManagementStatus> skipErrorList = new List<ManagementStatus>() { ManagementStatus.NotFound, ManagementStatus.AlreadyExists, ManagementStatus.Failed };
                ProcessManagementException(e, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], skipErrorList, "WMIDiskHelper.RescanDisks", "MSFT_StorageSetting", "UpdateHostStorageCache");
            }
        }

        /// <summary>
        /// Lists every Win32_DiskDrive row and keeps those whose PNPDeviceID carries the vendor and
        /// product marker below. Returns the kept drives keyed by lower-cased serial number; an
        /// empty dictionary means no drive matched. There is no try block, so query exceptions
        /// reach the caller.
        /// </summary>
        public Dictionary<string, WinDiskDevice> GetNimbleDiskDevices(bool autoCorrectSize = true)
        {
            Dictionary<string, WinDiskDevice> DiskDevices = new Dictionary<string, WinDiskDevice>();
            // Values are read back by position below (propList[0] is DeviceId, propList[9] is
            // SerialNumber), so any change to the order or length of this list must be mirrored in
            // the casts.
            List<KeyValuePair<string, Type>> PropertyList = new List<KeyValuePair<string, Type>>();
            PropertyList.Add(new KeyValuePair<string, Type>("DeviceId", typeof(string)));
            PropertyList.Add(new KeyValuePair<string, Type>("Index", typeof(UInt32)));
            PropertyList.Add(new KeyValuePair<string, Type>("InterfaceType", typeof(string)));
            PropertyList.Add(new KeyValuePair<string, Type>("PNPDeviceID", typeof(string)));
            PropertyList.Add(new KeyValuePair<string, Type>("SCSIBus", typeof(UInt32)));
            PropertyList.Add(new KeyValuePair<string, Type>("SCSILogicalUnit", typeof(UInt16)));
            PropertyList.Add(new KeyValuePair<string, Type>("SCSIPort", typeof(UInt16)));
            PropertyList.Add(new KeyValuePair<string, Type>("SCSITargetId", typeof(UInt16)));
            PropertyList.Add(new KeyValuePair<string, Type>("Size", typeof(UInt64)));
            PropertyList.Add(new KeyValuePair<string, Type>("SerialNumber", typeof(string)));
            // A null filter asks for all disk drives, and each entry of the result is one drive's
            // property list.
            Dictionary<int, List<KeyValuePair<string, object>>> DriverDeviceResultSet =
                    GetWMIProperties("ROOT\\cimv2", "Win32_DiskDrive", PropertyList, null);

            foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> drive in DriverDeviceResultSet)
            {
                List<KeyValuePair<string, object>> propList = drive.Value;
                WinDiskDevice disk = new WinDiskDevice();
                disk.DeviceId = (string)propList[0].Value;
                disk.Index = (UInt32)propList[1].Value;
                disk.InterfaceType = (string)propList[2].Value;
                disk.PNPDeviceID = (string)propList[3].Value;
                disk.SCSIBus = (UInt32)propList[4].Value;
                disk.SCSILogicalUnit = (UInt16)propList[5].Value;
                disk.SCSIPort = (UInt16)propList[6].Value;
                disk.SCSITargetId = (UInt16)propList[7].Value;
                disk.Size = (UInt64)propList[8].Value;
                disk.SerialNumber = (string)propList[9].Value;
                // The marker test is what selects the drives; the IsNullOrEmpty check runs first
                // so Contains is never called on a missing PNPDeviceID.
                if (disk.Index >= 0 && !string.IsNullOrEmpty(disk.PNPDeviceID) && disk.PNPDeviceID.Contains("DISK&VEN_ALVIVIA&PROD_SERVER"))
                {
                    UInt64 properSize;
                    // With autoCorrectSize set, the capacity from WindowsBridge.GetDiskCapacity
                    // replaces the WMI Size, but only when that call returns 0. Any other return
                    // code leaves the Win32_DiskDrive value in place.
                    if ((autoCorrectSize == true) && (WindowsBridge.GetDiskCapacity(disk.Index, out properSize) == 0))
                        disk.Size = properSize;

                    // Keys are lower-cased, so callers must lower-case a serial before looking it
                    // up. When two drives share a serial, only the later one stays in the map.
                    DiskDevices[disk.SerialNumber.ToLower()] = disk;
                }
            }
            return DiskDevices;
        }
            
        /// <summary>
        /// Runs the same query as GetNimbleDiskDevices but filtered to one serial number, applying
        /// the same marker test and size correction. Returns the first row that passes, or null
        /// when none does.
        /// </summary>
        public WinDiskDevice LookupNimbleDiskBySerialNumber(string SerialNum, bool autoCorrectSize = true)
        {
            try
            {
                List<KeyValuePair<string, Type>> PropertyList = new List<KeyValuePair<string, Type>>();
                PropertyList.Add(new KeyValuePair<string, Type>("DeviceId", typeof(string)));
                PropertyList.Add(new KeyValuePair<string, Type>("Index", typeof(UInt32)));
                PropertyList.Add(new KeyValuePair<string, Type>("InterfaceType", typeof(string)));
                PropertyList.Add(new KeyValuePair<string, Type>("PNPDeviceID", typeof(string)));
                // SCSIBus is a UInt32 property of Win32_DiskDrive; the cast must agree with the list entry.
                PropertyList.Add(new KeyValuePair<string, Type>("SCSIBus", typeof(UInt32)));
                PropertyList.Add(new KeyValuePair<string, Type>("SCSILogicalUnit", typeof(UInt16)));
                PropertyList.Add(new KeyValuePair<string, Type>("SCSIPort", typeof(UInt16)));
                PropertyList.Add(new KeyValuePair<string, Type>("SCSITargetId", typeof(UInt16)));
                PropertyList.Add(new KeyValuePair<string, Type>("Size", typeof(UInt64)));
                PropertyList.Add(new KeyValuePair<string, Type>("SerialNumber", typeof(string)));

                // The serial number goes into the filter exactly as given; no lower-casing is
                // applied here.
                List<KeyValuePair<string, string>> Filter = new List<KeyValuePair<string, string>>();
                Filter.Add(new KeyValuePair<string, string>("SerialNumber", SerialNum));
                Dictionary<int, List<KeyValuePair<string, object>>> DriverDeviceResultSet =
                        GetWMIProperties("ROOT\\cimv2", "Win32_DiskDrive", PropertyList, Filter);

                foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> drive in DriverDeviceResultSet)
                {
                    List<KeyValuePair<string, object>> propList = drive.Value;
                    WinDiskDevice disk = new WinDiskDevice();
                    disk.DeviceId = (string)propList[0].Value;
                    disk.Index = (UInt32)propList[1].Value;
                    disk.InterfaceType = (string)propList[2].Value;
                    disk.PNPDeviceID = (string)propList[3].Value;
                    disk.SCSIBus = (UInt32)propList[4].Value;
                    disk.SCSILogicalUnit = (UInt16)propList[5].Value;
                    disk.SCSIPort = (UInt16)propList[6].Value;
                    disk.SCSITargetId = (UInt16)propList[7].Value;
                    disk.Size = (UInt64)propList[8].Value;
                    disk.SerialNumber = (string)propList[9].Value;
                    if (disk.Index >= 0 && !string.IsNullOrEmpty(disk.PNPDeviceID) && disk.PNPDeviceID.Contains("DISK&VEN_ALVIVIA&PROD_SERVER"))
                    {
                        UInt64 properSize;
                        if ((autoCorrectSize == true) && (WindowsBridge.GetDiskCapacity(disk.Index, out properSize) == 0))
                            disk.Size = properSize;

                        // Returning inside the loop means later matching rows are ignored. The
                        // single-value readers further down differ: they keep the last row.
                        return disk;
                    }
                }
            }
            catch (Exception exc)
            {
                // Only AlreadyExists is handed to the handler as a skip status. If the handler
                // returns instead of throwing, control reaches the null return below.
                List<ManagementStatus> skipErrorList = new List<ManagementStatus>() { ManagementStatus.AlreadyExists };
                ProcessManagementException(exc, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], skipErrorList, "WMIDiskHelper.LookupNimbleDiskBySerialNumber", "Win32_DiskDrive", string.Empty);
            }
            return null;
        }

        /// <summary>
        /// Reads the ObjectId of the MSFT_Disk row whose SerialNumber matches; the disk-changing
        /// methods build their instance paths from this value. With no match the empty string comes
        /// back, and with several matches the last one wins. There is no try block, so query
        /// exceptions reach the caller.
        /// </summary>
        private string GetObjectId(string serialNumber)
        {
            string objectId = string.Empty;
            string sClassName = "MSFT_Disk";
            List<KeyValuePair<string, string>> Filter = new List<KeyValuePair<string, string>>();
            Filter.Add(new KeyValuePair<string, string>("SerialNumber", serialNumber));
            List<KeyValuePair<string, Type>> PropertyList = new List<KeyValuePair<string, Type>>();
            PropertyList.Add(new KeyValuePair<string, Type>("ObjectId", typeof(string)));
            Dictionary<int, List<KeyValuePair<string, object>>> DriverDeviceResultSet =
                    GetWMIProperties("ROOT\\Microsoft\\Windows\\Storage", sClassName, PropertyList, Filter);

            foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> drive in DriverDeviceResultSet)
            {
                List<KeyValuePair<string, object>> propList = drive.Value;
                objectId = (string)propList[0].Value;
            }
            return objectId;
        }

        /// <summary>
        /// Resolves the serial to an ObjectId before entering the try block, then calls MSFT_Disk
        /// Online with no input parameters. If the ObjectId is still empty after the retries, the
        /// path becomes MSFT_Disk.ObjectId='' and is used anyway.
        /// </summary>
        public void OnlineDisk(string serialNumber)
        {
            string diskObjectId = GetObjectIdForSerialNumber(serialNumber);
            // Builds a WMI object path of the form MSFT_Disk.ObjectId='<id>', with the id inserted
            // between single quotes unchanged.
            string instancePath = "MSFT_Disk.ObjectId='" + diskObjectId + "'";
            try
            {
                // The object is bound by path on the Storage namespace's scope. Null is passed for
                // both method parameters and options.
                using (ManagementObject o = new ManagementObject(WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"].Scope, new ManagementPath(instancePath), null))
                {
                    using (ManagementBaseObject mboResult = o.InvokeMethod("Online", null, null))
                    {
                        ProcessInvokeMethodReturnValueCode(mboResult, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], null, "WMIDiskHelper.OnlineDisk", instancePath, "Online");
                    }
                }
            }
            catch (System.Exception e)
            {
                List<ManagementStatus> skipErrorList = new List<ManagementStatus>() { ManagementStatus.AlreadyExists };
                ProcessManagementException(e, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], skipErrorList, "WMIDiskHelper.OnlineDisk", instancePath, "Online");
            }
        }

        /// <summary>
        /// Mirror of OnlineDisk that calls Offline instead; the same lookup, retry delay, path
        /// building and error handling apply.
        /// </summary>
        public void OfflineDisk(string serialNumber)
        {
            string diskObjectId = GetObjectIdForSerialNumber(serialNumber);
            string instancePath = "MSFT_Disk.ObjectId='" + diskObjectId + "'";
            try
            {
                using (ManagementObject o = new ManagementObject(WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"].Scope, new ManagementPath(instancePath), null))
                {
                    using (ManagementBaseObject mboResult = o.InvokeMethod("Offline", null, null))
                    {
                        ProcessInvokeMethodReturnValueCode(mboResult, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], null, "WMIDiskHelper.OfflineDisk", instancePath, "Offline");
                    }
                }
            }
            catch (System.Exception e)
            {
                List<ManagementStatus> skipErrorList = new List<ManagementStatus>() { ManagementStatus.AlreadyExists };
                ProcessManagementException(e, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], skipErrorList, "WMIDiskHelper.OfflineDisk", instancePath, "Offline");
            }
        }

        /// <summary>
        /// Returns NumberOfPartitions of the matching MSFT_Disk, or 0 when no disk matches. No try
        /// block surrounds the query.
        /// </summary>
        public UInt32 GetNumberOfPatitionsOnDisk(string serialNumber)
        {
            UInt32 count = 0;
            string sClassName = "MSFT_Disk";
            List<KeyValuePair<string, Type>> PropertyList = new List<KeyValuePair<string, Type>>();
            PropertyList.Add(new KeyValuePair<string, Type>("NumberOfPartitions", typeof(UInt32)));
            List<KeyValuePair<string, string>> Filter = new List<KeyValuePair<string, string>>();
            Filter.Add(new KeyValuePair<string, string>("SerialNumber", serialNumber));
            Dictionary<int, List<KeyValuePair<string, object>>> DriverDeviceResultSet =
                    GetWMIProperties("ROOT\\Microsoft\\Windows\\Storage", sClassName, PropertyList, Filter);

            // Each matching row overwrites count, so with several matches only the last row's
            // value is returned.
            foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> drive in DriverDeviceResultSet)
            {
                List<KeyValuePair<string, object>> propList = drive.Value;
                count = (UInt32)propList[0].Value;
            }
            return count;
        }

        /// <summary>
        /// Makes the disk read-only by calling SetAttributes with only IsReadOnly filled in. The
        /// other parameters in the SetAttributes input object are left unset.
        /// </summary>
        public void SetReadOnlyFlag(string serialNumber)
        {
            string diskObjectId = GetObjectIdForSerialNumber(serialNumber);
            string instancePath = "MSFT_Disk.ObjectId='" + diskObjectId + "'";
            try
            {
                using (ManagementObject o = new ManagementObject(WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"].Scope, new ManagementPath(instancePath), null))
                {
                    // GetMethodParameters yields the input object for SetAttributes. The using
                    // block disposes it after the call, together with the result.
                    using (ManagementBaseObject disparam = o.GetMethodParameters("SetAttributes"))
                    {
                        disparam["IsReadOnly"] = true;
                        using (ManagementBaseObject mboResult = o.InvokeMethod("SetAttributes", disparam, null))
                        {
                            ProcessInvokeMethodReturnValueCode(mboResult, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], null, "WMIDiskHelper.SetReadOnlyFlag", instancePath, "SetAttributes");
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                List<ManagementStatus> skipErrorList = new List<ManagementStatus>() { ManagementStatus.AlreadyExists };
                ProcessManagementException(e, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], skipErrorList, "WMIDiskHelper.SetReadOnlyFlag", instancePath, "SetAttributes");
            }
        }

        /// <summary>
        /// Same sequence as SetReadOnlyFlag, but writes IsReadOnly = false.
        /// </summary>
        public void ClearReadOnlyFlag(string serialNumber)
        {
            string diskObjectId = GetObjectIdForSerialNumber(serialNumber);
            string instancePath = "MSFT_Disk.ObjectId='" + diskObjectId + "'";
            try
            {
                using (ManagementObject o = new ManagementObject(WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"].Scope, new ManagementPath(instancePath), null))
                {
                    using (ManagementBaseObject disparam = o.GetMethodParameters("SetAttributes"))
                    {
                        disparam["IsReadOnly"] = false;
                        using (ManagementBaseObject mboResult = o.InvokeMethod("SetAttributes", disparam, null))
                        {
                            ProcessInvokeMethodReturnValueCode(mboResult, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], null, "WMIDiskHelper.ClearReadOnlyFlag", instancePath, "SetAttributes");
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                List<ManagementStatus> skipErrorList = new List<ManagementStatus>() { ManagementStatus.AlreadyExists };
                ProcessManagementException(e, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], skipErrorList, "WMIDiskHelper.ClearReadOnlyFlag", instancePath, "SetAttributes");
            }

        }

        /// <summary>
        /// Returns the raw PartitionStyle number of the matching MSFT_Disk, so 1 means Mbr and 2
        /// means Gpt per the enum above. 0 (Unknown) comes back when nothing matches, or when the
        /// exception handler returns.
        /// </summary>
        public UInt16 GetPartitionStyle(string serialNumber)
        {
            UInt16 partStyle = (UInt16)PartitionStyle.Unknown;
            string sClassName = "MSFT_Disk";
            List<KeyValuePair<string, Type>> PropertyList = new List<KeyValuePair<string, Type>>();
            PropertyList.Add(new KeyValuePair<string, Type>("PartitionStyle", typeof(UInt16)));
            List<KeyValuePair<string, string>> Filter = new List<KeyValuePair<string, string>>();
            Filter.Add(new KeyValuePair<string, string>("SerialNumber", serialNumber));
            try
            {
                Dictionary<int, List<KeyValuePair<string, object>>> DriverDeviceResultSet =
                        GetWMIProperties("ROOT\\Microsoft\\Windows\\Storage", sClassName, PropertyList, Filter);

                foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> part in DriverDeviceResultSet)
                {
                    List<KeyValuePair<string, object>> propList = part.Value;
                    partStyle = (UInt16)propList[0].Value;
                }
            }
            catch (Exception exc)
            {
                // Query errors here pass a null skip list plus the serial number. The
                // method-invoking paths instead pass AlreadyExists and no serial.
                ProcessManagementException(exc, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], null, "WMIDiskHelper.GetPartitionStyle", "MSFT_Disk", null, serialNumber);
            }

            return partStyle;
        }

        /// <summary>
        /// Writes a new GPT disk identifier by putting the guid string, unchanged, into
        /// SetAttributes' Guid parameter. The returned value starts at 0 and nothing in this method
        /// changes it, so outcomes show up only through the return-code and exception handlers.
        /// </summary>
        public UInt32 SetGPTDiskSignature(string serialNumber, string guid)
        {
            UInt32 TestFailed = 0;
            string diskObjectId = GetObjectIdForSerialNumber(serialNumber);
            string instancePath = "MSFT_Disk.ObjectId='" + diskObjectId + "'";
            try
            {
                using (ManagementObject o = new ManagementObject(WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"].Scope, new ManagementPath(instancePath), null))
                {
                    using (ManagementBaseObject disparam = o.GetMethodParameters("SetAttributes"))
                    {
                        disparam["Guid"] = guid;
                        using (ManagementBaseObject mboResult = o.InvokeMethod("SetAttributes", disparam, null))
                        {
                            ProcessInvokeMethodReturnValueCode(mboResult, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], null, "WMIDiskHelper.SetGPTDiskSignature", instancePath, "SetAttributes");
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                List<ManagementStatus> skipErrorList = new List<ManagementStatus>() { ManagementStatus.AlreadyExists };
                ProcessManagementException(e, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], skipErrorList, "WMIDiskHelper.SetGPTDiskSignature", instancePath, "SetAttributes");
            }

            return TestFailed;
        }

        /// <summary>
        /// MBR counterpart of SetGPTDiskSignature: the unsigned signature goes into SetAttributes'
        /// Signature parameter, and the returned value likewise stays 0.
        /// </summary>
        public UInt32 SetMBRDiskSignature(string serialNumber, UInt32 signature)
        {
            UInt32 TestFailed = 0;
            string diskObjectId = GetObjectIdForSerialNumber(serialNumber);
            string instancePath = "MSFT_Disk.ObjectId='" + diskObjectId + "'";
            try
            {
                using (ManagementObject o = new ManagementObject(WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"].Scope, new ManagementPath(instancePath), null))
                {
                    using (ManagementBaseObject disparam = o.GetMethodParameters("SetAttributes"))
                    {
                        disparam["Signature"] = signature;
                        using (ManagementBaseObject mboResult = o.InvokeMethod("SetAttributes", disparam, null))
                        {
                            ProcessInvokeMethodReturnValueCode(mboResult, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], null, "WMIDiskHelper.SetMBRDiskSignature", instancePath, "SetAttributes");
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                List<ManagementStatus> skipErrorList = new List<ManagementStatus>() { ManagementStatus.AlreadyExists };
                ProcessManagementException(e, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], skipErrorList, "WMIDiskHelper.SetMBRDiskSignature", instancePath, "SetAttributes");
            }

            return TestFailed;
        }

        /// <summary>
        /// Reads MSFT_Disk.Number for the serial and returns it as decimal text; for example,
        /// Number 3 becomes "3". An empty string means no match, or an exception the handler
        /// returned from. This text form is what IsShadowCopySet takes as its filter value.
        /// </summary>
        public string GetDiskNumber(string serialNumber)
        {
            string diskNumber = string.Empty;
            string sClassName = "MSFT_Disk";
            List<KeyValuePair<string, string>> Filter = new List<KeyValuePair<string, string>>();
            Filter.Add(new KeyValuePair<string, string>("SerialNumber", serialNumber));
            List<KeyValuePair<string, Type>> PropertyList = new List<KeyValuePair<string, Type>>();
            PropertyList.Add(new KeyValuePair<string, Type>("Number", typeof(UInt32)));
            try
            {
                Dictionary<int, List<KeyValuePair<string, object>>> DriverDeviceResultSet =
                        GetWMIProperties("ROOT\\Microsoft\\Windows\\Storage", sClassName, PropertyList, Filter);

                foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> drive in DriverDeviceResultSet)
                {
                    List<KeyValuePair<string, object>> propList = drive.Value;
                    // The cast must match the UInt32 type requested in PropertyList above, or it
                    // throws inside the try block and goes to the handler.
                    var data = (UInt32)propList[0].Value;
                    diskNumber = data.ToString();
                }
            }
            catch (Exception exc)
            {
                ProcessManagementException(exc, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], null, "WMIDiskHelper.GetDiskNumber", sClassName, null, serialNumber);
            }
            return diskNumber;
        }

        /// <summary>
        /// Returns the Win32_DiskDrive PNPDeviceID for the serial from ROOT\cimv2, or an empty
        /// string when nothing matches. With several matching drives, the last one wins.
        /// </summary>
        public string GetPnpDeviceIDForDisk(string serialNumber)
        {
            string pnpDeviceId = string.Empty;
            string sClassName = "Win32_DiskDrive";
            List<KeyValuePair<string, string>> Filter = new List<KeyValuePair<string, string>>();
            Filter.Add(new KeyValuePair<string, string>("SerialNumber", serialNumber));
            List<KeyValuePair<string, Type>> PropertyList = new List<KeyValuePair<string, Type>>();
            PropertyList.Add(new KeyValuePair<string, Type>("PNPDeviceID", typeof(string)));
            try{
                Dictionary<int, List<KeyValuePair<string, object>>> DriverDeviceResultSet =
                        GetWMIProperties("ROOT\\cimv2", sClassName, PropertyList, Filter);

                foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> drive in DriverDeviceResultSet)
                {
                    List<KeyValuePair<string, object>> propList = drive.Value;
                    pnpDeviceId = (string)propList[0].Value;
                }
            }
            catch (Exception exc)
            {
                ProcessManagementException(exc, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], null, "WMIDiskHelper.GetPnpDeviceIDForDisk", sClassName, null, serialNumber);
            }
            return pnpDeviceId;
        }

        /// <summary>
        /// Returns the Win32_DiskDrive DeviceID for the serial, a path of the form
        /// \\.\PHYSICALDRIVEn, or an empty string when no drive matches.
        /// </summary>
        public string GetPhysicalDevicePathForDisk(string serialNumber)
        {
            string deviceID = string.Empty;
            string sClassName = "Win32_DiskDrive";
            List<KeyValuePair<string, string>> Filter = new List<KeyValuePair<string, string>>();
            Filter.Add(new KeyValuePair<string, string>("SerialNumber", serialNumber));
            List<KeyValuePair<string, Type>> PropertyList = new List<KeyValuePair<string, Type>>();
            PropertyList.Add(new KeyValuePair<string, Type>("DeviceID", typeof(string)));
            try
            {
                Dictionary<int, List<KeyValuePair<string, object>>> DriverDeviceResultSet =
                        GetWMIProperties("ROOT\\cimv2", sClassName, PropertyList, Filter);
                foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> drive in DriverDeviceResultSet)
                {
                    List<KeyValuePair<string, object>> propList = drive.Value;
                    deviceID = (string)propList[0].Value;
                }
            }
            catch (Exception exc)
            {
                ProcessManagementException(exc, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], null, "WMIDiskHelper.GetPhysicalDevicePathForDisk", sClassName, null, serialNumber);
            }
            return deviceID;
        }

        /// <summary>
        /// Returns Win32_DiskDrive.Index for the serial as text, read from ROOT\cimv2 rather than
        /// the Storage namespace. UInt32.MaxValue serves as the not-found marker: a match with
        /// Index 2 gives "2", and no match gives an empty string. No try block surrounds the query.
        /// </summary>
        public string GetDiskIdForWin2k8(string serialNumber)
        {
            UInt32 diskId = UInt32.MaxValue;
            string diskIdStr = string.Empty;
            string DiskdriverClassName = "Win32_DiskDrive";
            
            //find the number used
            List<KeyValuePair<string, string>> Filter = new List<KeyValuePair<string, string>>();
            Filter.Add(new KeyValuePair<string, string>("SerialNumber", serialNumber));
            List<KeyValuePair<string, Type>> PropertyList = new List<KeyValuePair<string, Type>>();
            PropertyList.Add(new KeyValuePair<string, Type>("Index", typeof(UInt32)));
            Dictionary<int, List<KeyValuePair<string, object>>> DriverDeviceResultSet =
                    GetWMIProperties("ROOT\\cimv2", DiskdriverClassName, PropertyList, Filter);

            foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> drive in DriverDeviceResultSet)
            {
                List<KeyValuePair<string, object>> propList = drive.Value;
                diskId = (UInt32)propList[0].Value;
            }
            // A drive whose real Index equals UInt32.MaxValue would be indistinguishable from no
            // match and would also yield an empty string.
            if (diskId != UInt32.MaxValue)
            {
                diskIdStr = diskId.ToString();
            }
            return diskIdStr;
        }

        /// <summary>
        /// Reads the partition style first and stores it in partStyle, then reads the signature
        /// that fits that style. For Mbr this is the UInt32 Signature as decimal text; for Gpt it
        /// is the Guid string. Any other style returns an empty string, while partStyle still holds
        /// the number read.
        /// </summary>
        public string GetDiskSignature(string serialNumber, ref UInt32 partStyle)
        {
            partStyle = (UInt32)PartitionStyle.Unknown;
            // This overwrites the assignment above. GetPartitionStyle returns a UInt16 that widens
            // into the UInt32, and it yields 0 if no disk matches.
            partStyle = GetPartitionStyle(serialNumber);
            string diskSig = string.Empty;
            
            if (partStyle == (UInt16)PartitionStyle.Mbr)
            {
                List<KeyValuePair<string, Type>> PropertyList = new List<KeyValuePair<string, Type>>();
                PropertyList.Add(new KeyValuePair<string, Type>("Signature", typeof(UInt32)));
                List<KeyValuePair<string, string>> Filter = new List<KeyValuePair<string, string>>();
                Filter.Add(new KeyValuePair<string, string>("SerialNumber", serialNumber));
                Dictionary<int, List<KeyValuePair<string, object>>> DriverDeviceResultSet =
                        GetWMIProperties("ROOT\\Microsoft\\Windows\\Storage", "MSFT_Disk", PropertyList, Filter);

                foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> drive in DriverDeviceResultSet)
                {
                    List<KeyValuePair<string, object>> propList = drive.Value;
                    // For example, a signature of 305419896 comes back as "305419896", written in
                    // decimal rather than hex.
                    UInt32 data = (UInt32)propList[0].Value;
                    diskSig = data.ToString();
                }
            }
            else if (partStyle == (UInt16)PartitionStyle.Gpt)
            {
                List<KeyValuePair<string, Type>> PropertyList = new List<KeyValuePair<string, Type>>();
                PropertyList.Add(new KeyValuePair<string, Type>("Guid", typeof(string)));
                List<KeyValuePair<string, string>> Filter = new List<KeyValuePair<string, string>>();
                Filter.Add(new KeyValuePair<string, string>("SerialNumber", serialNumber));
                Dictionary<int, List<KeyValuePair<string, object>>> DriverDeviceResultSet =
                        GetWMIProperties("ROOT\\Microsoft\\Windows\\Storage", "MSFT_Disk", PropertyList, Filter);

                foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> drive in DriverDeviceResultSet)
                {
                    List<KeyValuePair<string, object>> propList = drive.Value;
                    // GPT disks expose their identifier as a string, so it is returned as is, with
                    // no formatting applied.
                    diskSig = (string)propList[0].Value;
                }
            }
            return diskSig;
        }

        /// <summary>
        /// Returns the drive letters from B: to Z: that no Win32_LogicalDisk currently uses, in
        /// alphabetical order. A: is not among the candidates, so it is never offered.
        /// </summary>
        public List<string> GetAvailableDriveLetters()
        {
            List<string> driveLetters = new List<string>();
            // Twenty-five candidates, all in the "X:" form that Win32_LogicalDisk.DeviceID uses,
            // so the Except below can compare them directly as strings.
            List<string> sampleDriveLetterList = new List<string>(){"B:", "C:", "D:", "E:", "F:", "G:", "H:", "I:", "J:", "K:",
                                                        "L:", "M:", "N:", "O:", "P:", "Q:", "R:", "S:", "T:", "U:", "V:",
                                                        "W:", "X:", "Y:", "Z:"
                                                        };
            List<string> RemovableDrives = new List<string>();
            string CimClassName = "Win32_LogicalDisk";
            List<KeyValuePair<string, Type>> PropertyList = new List<KeyValuePair<string, Type>>();
            PropertyList.Add(new KeyValuePair<string, Type>("DeviceID",
                                                                        typeof(string)));
            Dictionary<int, List<KeyValuePair<string, object>>> DriverDeviceResultSet =
                GetWMIProperties("ROOT\\cimv2", CimClassName, PropertyList, null);

            foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> logicalDisk in DriverDeviceResultSet)
            {
                List<KeyValuePair<string, object>> propList = logicalDisk.Value;
                //Enumerating for fully checking all the logical
                //drives on the machine
                //Hence we are not exiting the loop after the first round
                RemovableDrives.Add((string)propList[0].Value);
            }

            //Populating available drives letters on the machine
            IEnumerable<string> availableDriveLetters = sampleDriveLetterList.Except(RemovableDrives);
            // Except keeps the candidates' order and drops any that appear among the logical
            // disks. For example, with C:, D: and E: in use, the result runs B:, F:, G: and on up
            // to Z:, 22 letters in all.
            if (availableDriveLetters.Count() > 0)
            {
                foreach (string var in availableDriveLetters)
                {
                    //Populating available drives letters on the machine
                    driveLetters.Add(var);
                }
            }
            return driveLetters;
        }

        /// <summary>
        /// Reports whether any partition on the disk with the given number has IsShadowCopy set;
        /// diskNumber is the decimal text GetDiskNumber produces. Returns false when the disk has
        /// no partitions or when every partition reports false.
        /// </summary>
        public bool IsShadowCopySet(string diskNumber)
        {
            bool isClone = false;
            string CimClassName = "MSFT_Partition";
            List<KeyValuePair<string, string>> Filter = new List<KeyValuePair<string, string>>();
            Filter.Add(new KeyValuePair<string, string>("DiskNumber", diskNumber));
            List<KeyValuePair<string, Type>> PropertyList = new List<KeyValuePair<string, Type>>();
            PropertyList.Add(new KeyValuePair<string, Type>("IsShadowCopy", typeof(bool)));
            Dictionary<int, List<KeyValuePair<string, object>>> DriverDeviceResultSet =
                GetWMIProperties("ROOT\\Microsoft\\Windows\\Storage", CimClassName, PropertyList, Filter);

            foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> idxToPropListMap in DriverDeviceResultSet)
            {
                List<KeyValuePair<string, object>> propList = idxToPropListMap.Value;
                isClone = (bool)propList[0].Value;
                // The first true ends the loop, so exactly one log line is written and later
                // partitions are not checked.
                if (isClone == true)
                {
                    Log.Information("Disk with number ={0} detected as clone from VSS based snapshot.", diskNumber);
                    break;
                }
            }
            return isClone;
        }

        /// <summary>
        /// Calls GetObjectId up to three times and returns the first non-empty ObjectId. After each
        /// miss it logs and sleeps 30 s, including after the third miss, so a serial that is never
        /// found blocks the caller for about 90 s before an empty string is returned.
        /// </summary>
        private string GetObjectIdForSerialNumber(string serialNumber)
        {
            string objectId = string.Empty;
            for(int i = 1; i <= 3; ++i)
            {
                objectId = GetObjectId(serialNumber);
                if(!string.IsNullOrEmpty(objectId))
                  break;
                Log.Information("Cound not find object id for the given serial number = {0}. Retrying the operation.", serialNumber);
                // 30 * 1000 = 30,000 ms, the wait after each failed attempt.
                int sleepIntvl = 30 * 1000;
                System.Threading.Thread.Sleep(sleepIntvl);
            }
            return objectId;
        }

        /// <summary>
        /// Calls Enable on the Win32_PnpEntity whose DeviceID is given, inserting diskDeviceId into
        /// the quoted path unchanged. rebootNeeded stays false unless the call returns a result
        /// object.
        /// </summary>
        public void EnableDiskDevice(string diskDeviceId, out bool rebootNeeded)
        {
            string deviceId = diskDeviceId;
            rebootNeeded = false;
            string instancePath = "Win32_PnpEntity.DeviceID='" + deviceId + "'";
            try
            {
                using (ManagementObject o = new ManagementObject(WMIHostNode["ROOT\\cimv2"].Scope, new ManagementPath(instancePath), null))
                {
                    using (ManagementBaseObject disparam = o.GetMethodParameters("Enable"))
                    {
                        using (ManagementBaseObject mboResult = o.InvokeMethod("Enable", disparam, null))
                        {
                            if (mboResult != null)
                            {
                                // The output is read before the return code is processed, so
                                // rebootNeeded is set even if the processing step later reports a
                                // failure. The bool cast requires the result to carry a non-null
                                // rebootNeeded value.
                                rebootNeeded = (bool)mboResult["rebootNeeded"];
                                Log.Information("Done with Device Enable Operation. RebootNeeded = {0} for device id = {1}",
                                                                rebootNeeded, deviceId);
                            }
                            ProcessInvokeMethodReturnValueCode(mboResult, WMIHostNode["ROOT\\cimv2"], null, "WMIDiskHelper.EnableDiskDevice", instancePath, "Enable");
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                List<ManagementStatus> skipErrorList = new List<ManagementStatus>() { ManagementStatus.AlreadyExists };
                ProcessManagementException(e, WMIHostNode["ROOT\\cimv2"], skipErrorList, "WMIDiskHelper.EnableDiskDevice", instancePath, "Enable");
            }
        }

        /// <summary>
        /// Same sequence as EnableDiskDevice but calls Disable. rebootNeeded again defaults to
        /// false and is filled from the result object when there is one.
        /// </summary>
        public void DisableDiskDevice(string diskDeviceId, out bool rebootNeeded)
        {
            string deviceId = diskDeviceId;
            rebootNeeded = false;
            string instancePath = "Win32_PnpEntity.DeviceID='" + deviceId + "'";
            try
            {
                using (ManagementObject o = new ManagementObject(WMIHostNode["ROOT\\cimv2"].Scope, new ManagementPath(instancePath), null))
                {
                    using (ManagementBaseObject disparam = o.GetMethodParameters("Disable"))
                    {
                        using (ManagementBaseObject mboResult = o.InvokeMethod("Disable", disparam, null))
                        {
                            if (mboResult != null)
                            {
                                rebootNeeded = (bool)mboResult["rebootNeeded"];
                                Log.Information("Done with device disable operation. RebootNeeded = {0} for device id = {1}",
                                                                        rebootNeeded, deviceId);
                            }
                            ProcessInvokeMethodReturnValueCode(mboResult, WMIHostNode["ROOT\\cimv2"], null, "WMIDiskHelper.DisableDiskDevice", instancePath, "Disable");
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                List<ManagementStatus> skipErrorList = new List<ManagementStatus>() {  ManagementStatus.AlreadyExists };
                ProcessManagementException(e, WMIHostNode["ROOT\\cimv2"], skipErrorList, "WMIDiskHelper.DisableDiskDevice", instancePath, "Disable");
            }
        }
    }
}
