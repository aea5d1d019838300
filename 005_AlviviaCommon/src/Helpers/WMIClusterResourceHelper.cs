/*
 * Manages Windows failover cluster disk resources over WMI in the ROOT\MSCluster namespace. It
 * finds Physical Disk resources by resource name, by GPT disk GUID, or by volume serial; the
 * serial match decodes the binary DiskUniqueIds private property into storage identifiers. It also
 * adds available disks to the cluster, creates resources, and moves resources online, offline or
 * into Cluster Shared Volumes. State changes go through the BringResourceOnline and
 * TakeResourceOffline polling loops, and every WMI method call goes through InvokeWMIMethod. Most
 * failures go to the base class's ProcessManagementException, which decides whether the failure
 * propagates; when it returns, these methods continue with whatever they had collected so far.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Runtime.InteropServices;
using Alvivia.Common.Exceptions;
using Alvivia.Common.Logging;
using Alvivia.Common.DataType;

namespace Alvivia.Common.Helpers
{
    /// <summary>
    /// Every query and method call here uses the WMIHost passed to the constructor. It is indexed
    /// by namespace path to get a connection scope, and its IsWin2012OrAbove flag chooses between
    /// the two sets of WMI method parameters.
    /// </summary>
    public class WMIClusterResourceHelper : WMIHelperBase
    {
        /// CLUSTER_RESOURCE_STATE
        public enum CLUSTER_RESOURCE_STATE
        {
            /// <summary>
            /// Values read from a resource's State property are cast to this enum for comparison.
            /// BringResourceOnline and TakeResourceOffline only distinguish Online and Offline;
            /// every other value counts as not yet in the target state.
            /// </summary>
            ClusterResourceStateUnknown = -1,
            ClusterResourceInherited = 0,
            ClusterResourceInitializing = 1,
            ClusterResourceOnline = 2,
            ClusterResourceOffline = 3,
            ClusterResourceFailed = 4,
            ClusterResourcePending = 128,
            ClusterResourceOnlinePending = 129,
            ClusterResourceOfflinePending = 130
        }

        /// <summary>
        /// Sequential layout mirrors the header at the start of the DiskUniqueIds byte array: three
        /// 4-byte counters, followed by a variable run of identifiers. Only the header is marshaled
        /// directly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct STORAGE_DEVICE_ID_DESCRIPTOR
        {
            public uint Version;
            public uint Size;
            public uint NumberOfIdentifiers;
            /// <summary>
            /// This one-element array is never read for data. Its marshaled offset (12, after three
            /// uints) tells DiskUniqueIdstoStorageId where the first identifier begins.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public byte[] Identifiers;
        }

        /// <summary>
        /// The Type field of each identifier is cast to this enum. FindInDiskUniqueIds only acts on
        /// EUI64 entries.
        /// </summary>
        public enum StorageIdType
        {
            VendorSpecific = 0,
            VendorId,
            EUI64,
            FCPHName,
            PortRelative,
            TargetPortGroup,
            LogicalUnitGroup,
            MD5LogicalUnitIdentifier,
            ScsiNameString
        }

        /// <summary>
        /// Chooses how DiskUniqueIdstoStorageId decodes an identifier's bytes: Ascii and Utf8
        /// become text, and every other value, including Binary, becomes a space-separated hex
        /// dump.
        /// </summary>
        public enum StorageIdCodeSet
        {
            Reserved = 0,
            Binary,
            Ascii,
            Utf8
        }

        /// <summary>
        /// Marshaled as the trailing enum field of each identifier header; nothing in this class
        /// reads it after marshaling.
        /// </summary>
        public enum StorageIdAssoc
        {
            Device = 0,
            Port,
            Target,
        }

        /// <summary>
        /// Header of one identifier inside DiskUniqueIds: two int-sized enums, two 16-bit sizes and
        /// one enum, so the payload starts 16 bytes in. NextOffset is the distance in bytes from
        /// this header to the next one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct STORAGE_IDENTIFIER
        {
            public StorageIdCodeSet CodeSet;
            public StorageIdType Type;
            public UInt16 IdentifierSize;
            public UInt16 NextOffset;
            public StorageIdAssoc Association;
            /// <summary>
            /// The offset of this field marks where the raw identifier bytes begin. Its marshaled
            /// value is replaced by the decoded text in DiskUniqueIdstoStorageId.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string Identifiers;
        }

        /// <summary>
        /// WMI property names of MSCluster_Resource and of its embedded PrivateProperties object,
        /// used in queries and in GetPropByPropName lookups.
        /// </summary>
        public const string fieldClusterSharedVol = "IsClusterSharedVolume";
        public const string fieldId = "id";
        public const string fieldName = "Name";
        public const string fieldOwnerNode = "OwnerNode";
        public const string fieldType = "Type";
        public const string fieldState = "State";
        public const string fieldOwnerGroup = "OwnerGroup";
        public const string fieldPrivProps = "PrivateProperties";
        public const string fieldPrivPropsDiskUniqueIds = "DiskUniqueIds";
        public const string fieldPrivPropsVolInfo = "DiskVolumeInfo";
        public const string fieldPrivPropsDiskSign = "DiskSignature";
        public const string fieldPrivPropsDiskIdGuid = "DiskIdGuid";
        public const string fieldPrivPropsDiskIdType = "DiskIdType";
        public const string valueDiskTypePhysDisk = "Physical Disk";
        /// <summary>
        /// Both timeouts are milliseconds (60,000 = 60 s). They are divided by 1000 to fill the
        /// seconds-based TimeOut parameters and also bound the retry loops.
        /// </summary>
        public const UInt32 MAX_TAKE_OFFLINE_TIMEOUT_MSEC = 60 * 1000;
        public const UInt32 MAX_BRING_NLINE_TIMEOUT_MSEC = 60 * 1000;
        /// <summary>
        /// Compared with the DiskIdType private property and with the partStyle argument of
        /// AddClusterDiskResourceByDiskSignature to tell GPT disks from MBR disks.
        /// </summary>
        public const uint DISK_ID_TYPE_GPT = 1;
        public const uint DISK_ID_TYPE_MBR = 0;

        /// <summary>
        /// Initializes a new instance of the WMIClusterResourceHelper class.
        /// </summary>
        public WMIClusterResourceHelper(WMIHost WMIHostNode) : base(WMIHostNode)
        {
        }
        /// <summary>
        /// Walks the identifier list that follows a descriptor header at arrAddr and returns one
        /// decoded STORAGE_IDENTIFIER per header count. arrAddr must point at pinned memory holding
        /// the whole array, which FindInDiskUniqueIds guarantees. devId must be the header already
        /// read from that same address.
        /// </summary>
        public static STORAGE_IDENTIFIER[] DiskUniqueIdstoStorageId(
            IntPtr arrAddr, STORAGE_DEVICE_ID_DESCRIPTOR devId)
        {
            // Start of the first identifier: the base address plus the marshaled offset of the
            // descriptor's Identifiers field.
            IntPtr identifiers = new IntPtr(arrAddr.ToInt64() +
                Marshal.OffsetOf(typeof(STORAGE_DEVICE_ID_DESCRIPTOR), "Identifiers").ToInt64());
            // Offset from each identifier header to its payload bytes. It is computed once because
            // every header has the same layout.
            IntPtr identifiersOffset = Marshal.OffsetOf(typeof(STORAGE_IDENTIFIER), "Identifiers");
            // The result has exactly NumberOfIdentifiers entries; a header count of zero gives an
            // empty array.
            var storageIdentifiers = new STORAGE_IDENTIFIER[devId.NumberOfIdentifiers];
            IntPtr offset = identifiers;
            // The step expression runs before ++i, so it adds the NextOffset of the identifier
            // just read. Each hop is therefore relative to the previous header, not to the array
            // start.
            for (int i = 0; i < devId.NumberOfIdentifiers;
                 offset = new IntPtr(offset.ToInt64() + storageIdentifiers[i].NextOffset), ++i)
            {
                // Marshals the fixed header fields. The payload is read separately below, because
                // its length comes from IdentifierSize and not from the struct.
                storageIdentifiers[i] = (STORAGE_IDENTIFIER)Marshal.PtrToStructure(
                    offset, typeof(STORAGE_IDENTIFIER));
                // Address of this identifier's payload, which is IdentifierSize bytes long.
                IntPtr ptra = new IntPtr(offset.ToInt64() + identifiersOffset.ToInt64());
                // Only Ascii and Utf8 payloads become readable text; every other code set falls
                // through to the hex dump.
                switch (storageIdentifiers[i].CodeSet)
                {
                    // Reads exactly IdentifierSize bytes as ANSI characters.
                    case StorageIdCodeSet.Ascii:
                        storageIdentifiers[i].Identifiers = Marshal.PtrToStringAnsi(ptra,
                            (int)storageIdentifiers[i].IdentifierSize);
                        break;
                    // Copies the bytes out before decoding them, because the UTF-8 decoder works
                    // on a managed array.
                    case StorageIdCodeSet.Utf8:
                        byte[] utf8Bytes = new byte[storageIdentifiers[i].IdentifierSize];
                        Marshal.Copy(ptra, utf8Bytes, 0, utf8Bytes.Length);
                        storageIdentifiers[i].Identifiers = System.Text.Encoding.UTF8.GetString(utf8Bytes);
                        break;
                    // Appends each byte as " X" with uppercase hex and no zero padding. For
                    // example, bytes 0x00 0x0A 0xFF append " 0 A FF", which FindInDiskUniqueIds
                    // later re-pads to "000aff".
                    default:
                        for (int j = 0; j < storageIdentifiers[i].IdentifierSize; j++)
                        {
                            storageIdentifiers[i].Identifiers = string.Format("{0} {1:X}",
                                    storageIdentifiers[i].Identifiers, Marshal.ReadByte(ptra, j));
                        }
                        break;
                }
            }
            return storageIdentifiers;
        }

        /// <summary>
        /// Reads only the fixed descriptor header from the start of the array. The identifiers that
        /// follow are decoded separately by DiskUniqueIdstoStorageId.
        /// </summary>
        public static STORAGE_DEVICE_ID_DESCRIPTOR DiskUniqueIdsToStorageDeviceIdDescriptor(byte[] DiskUniqueIds)
        {
            // Pinning keeps the garbage collector from moving the array while its raw address is
            // in use. The finally block releases the pin even if marshaling throws.
            GCHandle pin = GCHandle.Alloc(DiskUniqueIds, GCHandleType.Pinned);
            STORAGE_DEVICE_ID_DESCRIPTOR my_struct;
            try
            {
                // Address of element 0, which is where the descriptor header begins.
                IntPtr ptr = Marshal.UnsafeAddrOfPinnedArrayElement(DiskUniqueIds, 0);
                my_struct =
                    (STORAGE_DEVICE_ID_DESCRIPTOR)Marshal.PtrToStructure(ptr,
                    typeof(STORAGE_DEVICE_ID_DESCRIPTOR));
            }
            finally
            {
                pin.Free();
            }
            return my_struct;
        }

        /// <summary>
        /// Scans every Physical Disk resource and keeps those whose private DiskIdType equals
        /// DISK_ID_TYPE_GPT and whose DiskIdGuid equals strDiskGuid. The comparison uses string ==,
        /// so it is ordinal and case-sensitive.
        /// </summary>
        public List<WinClusterDiskResource> GetClusterGPTDiskResourcesByDiskGuid(string strDiskGuid)
        {
            List<WinClusterDiskResource> RetList = new List<WinClusterDiskResource>();
            // Each result row lists its values in this order, and the numeric indices below depend
            // on it: 0 IsClusterSharedVolume, 1 Name, 2 Type, 3 State, 4 PrivateProperties.
            List<KeyValuePair<string, Type>> wmiProps = new List<KeyValuePair<string, Type>>
            {
                new KeyValuePair<string, Type>(fieldClusterSharedVol, typeof(bool)),
                new KeyValuePair<string, Type>(fieldName, typeof(string)),
                new KeyValuePair<string, Type>(fieldType, typeof(string)),
                new KeyValuePair<string, Type>(fieldState, typeof(UInt32)),
                new KeyValuePair<string, Type>(fieldPrivProps, typeof(ManagementBaseObject))
            };

            // Only the Type filter is pushed into the WMI query; the GUID test runs in memory,
            // because it needs the embedded PrivateProperties object.
            List<KeyValuePair<string, string>> whereFields = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(fieldType, valueDiskTypePhysDisk)
            };

            try
            {
                // Each item's Value is the list of name/value pairs for one resource, ordered as
                // in wmiProps.
                var wmiProperties = GetWMIProperties(
                    "ROOT\\MSCluster", "MSCluster_Resource", wmiProps, whereFields);
                foreach (var item in wmiProperties)
                {
                    List<KeyValuePair<string, object>> lstProps = item.Value;
                    // PrivateProperties is an embedded object, so the disk identity has to be read
                    // from it rather than from the resource itself.
                    var privProp = (ManagementBaseObject)lstProps[4].Value;
                    // Unboxes straight to UInt32. If GetPropByPropName returns null, the cast
                    // throws, and the exception lands in the catch below.
                    UInt32 idType = (UInt32)GetPropByPropName(privProp,
                        fieldPrivPropsDiskIdType, "MSCluster_Resource", "ROOT\\MSCluster");
                    string guid = (string)GetPropByPropName(privProp,
                        fieldPrivPropsDiskIdGuid, "MSCluster_Resource", "ROOT\\MSCluster");
                    // Both conditions must hold, so an MBR disk that happens to carry a matching
                    // GUID string is still skipped.
                    if (DISK_ID_TYPE_GPT == idType && guid == strDiskGuid)
                    {
                        WinClusterDiskResource diskResource = new WinClusterDiskResource();
                        diskResource.IsCsv = (bool)lstProps[0].Value;
                        diskResource.Name = (string)lstProps[1].Value;
                        diskResource.Type = (string)lstProps[2].Value;
                        diskResource.State = (UInt32)lstProps[3].Value;
                        RetList.Add(diskResource);
                    }
                }
            }
            catch(Exception ex)
            {
                // Any failure here, including a bad cast, goes to ProcessManagementException along
                // with the InvalidClass and InvalidNamespace statuses. If that call returns, the
                // method returns whatever matches were collected before the failure.
                ProcessManagementException(ex, WMIHostNode[@"ROOT\MSCluster"],
                    new List<ManagementStatus>
                    {
                        ManagementStatus.InvalidClass,
                        ManagementStatus.InvalidNamespace,
                    }, "WMIClusterResourceHelper.GetClusterDiskResourcesByVolumeSerial",
                    "MSCluster_Resource");
            }
            // An empty list means no Physical Disk resource matched, or the query failed and the
            // failure was not rethrown.
            return RetList;

        }
        /// <summary>
        /// Returns the Physical Disk resources whose Name equals resourceName, normally zero or
        /// one. Callers use it to refresh a resource record after creating or changing it.
        /// </summary>
        public List<WinClusterDiskResource> GetClusterDiskResourcesByResourceName(string resourceName)
        {
            List<WinClusterDiskResource> RetList = new List<WinClusterDiskResource>();
            // A null name yields an empty list without querying.
            // AddClusterDiskResourceByDiskSignature relies on this when it could not work out a
            // resource name.
            if (resourceName == null)
            {
                return RetList;
            }

            List<KeyValuePair<string, Type>> wmiProps = new List<KeyValuePair<string, Type>>
            {
                new KeyValuePair<string, Type>(fieldClusterSharedVol, typeof(bool)),
                new KeyValuePair<string, Type>(fieldName, typeof(string)),
                new KeyValuePair<string, Type>(fieldType, typeof(string)),
                new KeyValuePair<string, Type>(fieldState, typeof(UInt32)),
                new KeyValuePair<string, Type>(fieldPrivProps, typeof(ManagementBaseObject))
            };

            // Both the Type and the Name filters go to GetWMIProperties, so the matching is done
            // by the query instead of in the loop.
            List<KeyValuePair<string, string>> whereFields = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(fieldType, valueDiskTypePhysDisk),
                new KeyValuePair<string, string>(fieldName, resourceName)
            };

            try
            {
                var wmiProperties = GetWMIProperties(
                    "ROOT\\MSCluster", "MSCluster_Resource", wmiProps, whereFields);
                foreach (var item in wmiProperties)
                {
                    // PrivateProperties is requested but not needed here; only indices 0 to 3 are
                    // copied into the result.
                    List<KeyValuePair<string, object>> lstProps = item.Value;
                    WinClusterDiskResource diskResource = new WinClusterDiskResource();
                    diskResource.IsCsv = (bool)lstProps[0].Value;
                    diskResource.Name = (string)lstProps[1].Value;
                    diskResource.Type = (string)lstProps[2].Value;
                    diskResource.State = (UInt32)lstProps[3].Value;
                    RetList.Add(diskResource);
                }
            }
            catch(Exception ex)
            {
                ProcessManagementException(ex, WMIHostNode[@"ROOT\MSCluster"],
                    new List<ManagementStatus>
                    {
                        ManagementStatus.InvalidClass,
                        ManagementStatus.InvalidNamespace,
                    }, "WMIClusterResourceHelper.GetClusterDiskResources", "MSCluster_Resource");
            }
            return RetList;
        }

        /// <summary>
        /// Finds Physical Disk resources whose DiskUniqueIds private property contains an EUI64
        /// identifier equal to strVolSerialNumber. Each resource is checked in memory through
        /// FindInDiskUniqueIds.
        /// </summary>
        public List<WinClusterDiskResource> GetClusterDiskResourcesByVolumeSerial(string strVolSerialNumber)
        {
            List<WinClusterDiskResource> RetList = new List<WinClusterDiskResource>();

            List<KeyValuePair<string, Type>> wmiProps = new List<KeyValuePair<string, Type>>
            {
                new KeyValuePair<string, Type>(fieldClusterSharedVol, typeof(bool)),
                new KeyValuePair<string, Type>(fieldName, typeof(string)),
                new KeyValuePair<string, Type>(fieldType, typeof(string)),
                new KeyValuePair<string, Type>(fieldState, typeof(UInt32)),
                new KeyValuePair<string, Type>(fieldPrivProps, typeof(ManagementBaseObject))
            };

            List<KeyValuePair<string, string>> whereFields = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(fieldType, valueDiskTypePhysDisk)
            };

            try
            {
                var wmiProperties = GetWMIProperties(
                    "ROOT\\MSCluster", "MSCluster_Resource", wmiProps, whereFields);
                foreach (var item in wmiProperties)
                {
                    List<KeyValuePair<string, object>> lstProps = item.Value;
                    var privProp = (ManagementBaseObject)lstProps[4].Value;
                    // DiskUniqueIds is raw bytes: a STORAGE_DEVICE_ID_DESCRIPTOR header followed
                    // by STORAGE_IDENTIFIER entries.
                    byte[] byteArrDiskUniqueIds = (byte[])GetPropByPropName(privProp,
                        fieldPrivPropsDiskUniqueIds, "MSCluster_Resource", "ROOT\\MSCluster");
                    // Resources with a missing or empty DiskUniqueIds are skipped before any
                    // marshaling.
                    if(byteArrDiskUniqueIds != null &&
                        byteArrDiskUniqueIds.Length > 0 &&
                        FindInDiskUniqueIds(byteArrDiskUniqueIds, strVolSerialNumber))
                    {
                        WinClusterDiskResource diskResource = new WinClusterDiskResource();
                        diskResource.IsCsv = (bool)lstProps[0].Value;
                        diskResource.Name = (string)lstProps[1].Value;
                        diskResource.Type = (string)lstProps[2].Value;
                        diskResource.State = (UInt32)lstProps[3].Value;
                        RetList.Add(diskResource);
                    }
                }
            }
            catch(Exception ex)
            {
                ProcessManagementException(ex, WMIHostNode[@"ROOT\MSCluster"],
                    new List<ManagementStatus>
                    {
                        ManagementStatus.InvalidClass,
                        ManagementStatus.InvalidNamespace,
                    }, "WMIClusterResourceHelper.GetClusterDiskResourcesByVolumeSerial",
                    "MSCluster_Resource");
            }
            return RetList;
        }
        /// <summary>
        /// Returns true as soon as an EUI64 identifier in the blob equals strVolSerialNumber,
        /// ignoring case. Null or empty input, a zero identifier count, or no matching entry
        /// returns false.
        /// </summary>
        public static bool FindInDiskUniqueIds(byte[] byteArrDiskUniqueIDs, string strVolSerialNumber)
        {
            // Guards the pinning and marshaling below, which need at least some bytes to read.
            if (byteArrDiskUniqueIDs == null || byteArrDiskUniqueIDs.Length == 0)
            {
                return false;
            }
            // The header is read first so that NumberOfIdentifiers is known before the list is
            // walked.
            STORAGE_DEVICE_ID_DESCRIPTOR device =
                DiskUniqueIdsToStorageDeviceIdDescriptor(byteArrDiskUniqueIDs);

            // With zero identifiers the array is neither pinned again nor walked, and the method
            // returns false.
            if (device.NumberOfIdentifiers > 0)
            {
                // Re-pins the array because DiskUniqueIdstoStorageId reads raw memory through the
                // address. The pin is released before the in-memory comparison, which only touches
                // the managed results.
                GCHandle pin = GCHandle.Alloc(byteArrDiskUniqueIDs, GCHandleType.Pinned);
                STORAGE_IDENTIFIER[] idsV;
                try
                {
                    IntPtr ptrArr = Marshal.UnsafeAddrOfPinnedArrayElement(
                        byteArrDiskUniqueIDs, 0);
                    idsV = DiskUniqueIdstoStorageId(ptrArr, device);
                }
                finally
                {
                    pin.Free();
                }
                // Within the switch, continue moves on to the next identifier, so a non-matching
                // EUI64 entry does not end the search.
                for (int i = 0; i < device.NumberOfIdentifiers; i++)
                {
                    string idString = "";
                    {
                        // Only EUI64 identifiers can match; the default branch records the text
                        // and moves on without comparing it.
                        switch (idsV[i].Type)
                        {
                            case StorageIdType.EUI64:
                                {
                                    // Expects the hex-dump form made by DiskUniqueIdstoStorageId's
                                    // default branch. Trimming drops the leading space before
                                    // splitting on single spaces.
                                    string[] bytes = idsV[i].Identifiers.Trim().Split(' ');
                                    foreach (var b in bytes)
                                    {
                                        // Each token is parsed as hex and written back as two
                                        // lowercase digits. For example, "0 A FF" becomes
                                        // "000aff", so the result no longer depends on the dump's
                                        // missing zero padding.
                                        UInt32 theByte = Convert.ToUInt32(b, 16);
                                        idString += theByte.ToString("x2");
                                    }
                                    // Both sides are lower-cased, so "000AFF" given by the caller
                                    // still matches "000aff".
                                    if (idString.ToLower() != strVolSerialNumber.ToLower())
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        // found a match.
                                        return true;
                                    }
                                }
                            // Every other identifier type takes this branch; nothing further is
                            // done with its text.
                            default:
                                idString = idsV[i].Identifiers;
                                break;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Returns true at once if the resource's cached State is anything other than Offline, and
        /// also returns true as soon as a BringOnline call completes without throwing. Otherwise it
        /// retries every 500 ms until the refreshed state is Online or more than maxWait
        /// milliseconds have passed.
        /// </summary>
        public bool BringResourceOnline(string ResourceName,
            ManagementObject clusterResObj, UInt32 maxWait = MAX_BRING_NLINE_TIMEOUT_MSEC)
        {
            UInt32 currState;
            UInt32 elapsedMs = 0;
            ManagementException ex = null;
            do
            {
                // First getthe state of the object
                currState = (UInt32)GetPropByPropName(
                    clusterResObj, WMIClusterResourceHelper.fieldState,
                    "MSCluster_Resource", "ROOT\\MSCluster");
                // Returns for every non-Offline state, including Failed and the pending states,
                // not just Online. On later passes this reads the state refreshed by Get() in the
                // catch block.
                if (WMIClusterResourceHelper.CLUSTER_RESOURCE_STATE.ClusterResourceOffline != (CLUSTER_RESOURCE_STATE)currState)
                {
                    Log.Information("BringResourceOnline Resource={0} is in state={1}. Returning",
                            ResourceName, currState.ToString());
                    return true;
                }
                // The TimeOut parameter is in whole seconds: the default 60,000 ms becomes 60, and
                // any maxWait under 1000 becomes 0.
                using (ManagementBaseObject outParams = clusterResObj.GetMethodParameters("BringOnline"))
                {
                    // Timeout is in Second as U4
                    outParams["TimeOut"] = maxWait / 1000;
                    try
                    {
                        // Arguments true, true ask the invoker to rethrow on failure and to log
                        // the failure at Information level, so each failed attempt falls into the
                        // retry branch below.
                        return InvokeWMIMethod(clusterResObj, "BringOnline",
                            true, true, outParams);
                    }
                    catch (Exception e)
                    {
                        // Keeps the most recent WMI-specific exception so it can be reported once
                        // the retries run out. Other exception types are logged but not kept.
                        if (e is ManagementException)
                        {
                            ex = (ManagementException)e;
                        }
                        Log.Information("BringResourceOnline Resource={0} failed with {1}. Retrying...",
                            ResourceName, e.Message);
                        // Elapsed time counts only these sleeps, not the time spent inside
                        // BringOnline. With maxWait 60,000 the loop allows up to 121 failed
                        // attempts (500 × 121 = 60,500 > 60,000).
                        System.Threading.Thread.Sleep(500);
                        elapsedMs += 500;
                        Log.Information("BringResourceOnline Resource={0} Time Sleep={1}. Elapsed ={2}",
                            ResourceName, 500, elapsedMs);
                        // Now get the status again
                        try
                        {
                            // Refreshes the cached object from WMI so the next state read reflects
                            // the cluster and not the copy taken when the object was fetched.
                            clusterResObj.Get();
                            currState = (UInt32)GetPropByPropName(
                                clusterResObj, fieldState,
                                "MSCluster_Resource", "ROOT\\MSCluster");
                        }
                        catch (Exception exx)
                        {
                            if (exx is ManagementException)
                            {
                                ex = (ManagementException)exx;
                            }
                            Log.Warning("BringResourceOnline Resource={0} WMI Get failed with Exception={1}. Resource State={2}. Ignoring and retrying ",
                                ResourceName, exx, currState.ToString());
                        }
                        Log.Information("BringResourceOnline Resource={0} Current State={1} ",
                            ResourceName, currState.ToString());
                    }
                }
            } while (WMIClusterResourceHelper.CLUSTER_RESOURCE_STATE.ClusterResourceOnline != (CLUSTER_RESOURCE_STATE)currState && elapsedMs <= maxWait);
            // Reaching this point means every BringOnline attempt threw, so success depends only
            // on the last refreshed state.
            bool bOk = (WMIClusterResourceHelper.CLUSTER_RESOURCE_STATE.ClusterResourceOnline == (CLUSTER_RESOURCE_STATE)currState);
            if (!bOk)
            {
                Log.Error("BringResourceOnline failed for Resource={0}. State={1}. Waited for={2} millisec",
                                ResourceName, currState.ToString(), elapsedMs);
                // The stored WMI exception is passed on with no ignored statuses. Without one, the
                // method only logs and returns false.
                if (ex != null)
                {
                    ProcessManagementException(ex, WMIHostNode[@"ROOT\MSCluster"], new List<ManagementStatus>(),
                        "WMIClusterResourceHelper.BringOnline", "MSCluster_Resource",
                        "BringOnline");
                }
            }
            return bOk;
        }
        /// <summary>
        /// Mirrors BringResourceOnline, except the target state is Offline. It returns true
        /// immediately when the resource is already Offline or when a TakeOffline call completes
        /// without throwing.
        /// </summary>
        public bool TakeResourceOffline(string ResourceName,
            ManagementObject clusterResObj, UInt32 maxWait = MAX_TAKE_OFFLINE_TIMEOUT_MSEC)
        {
            UInt32 currState = 0;
            UInt32 elapsedMs = 0;
            ManagementException ex = null;
            do
            {
                // First getthe state of the object
                currState = (UInt32)GetPropByPropName(
                    clusterResObj, WMIClusterResourceHelper.fieldState,
                    "MSCluster_Resource", "ROOT\\MSCluster");
                if (WMIClusterResourceHelper.CLUSTER_RESOURCE_STATE.ClusterResourceOffline ==
                    (CLUSTER_RESOURCE_STATE)currState)
                {
                    Log.Information("TakeResourceOffline Resource={0} is in state={1}. Returning",
                            ResourceName, currState.ToString());
                    return true;
                }
                using (ManagementBaseObject outParams = clusterResObj.GetMethodParameters("TakeOffline"))
                {
                    // Hosts flagged as Windows 2012 or above are given TimeOut, Flags and
                    // Parameters; older hosts get only TimeOut.
                    if (WMIHostNode.IsWin2012OrAbove == true)
                    {
                        outParams["TimeOut"] = maxWait / 1000;
                        // Passed to TakeOffline as the Flags argument exactly as written.
                        outParams["Flags"] = (UInt32)0x2;
                        outParams["Parameters"] = null;
                    }
                    else
                    {
                        // Timeout is in Second as U4
                        outParams["TimeOut"] = maxWait / 1000;
                    }
                    try
                    {
                        return InvokeWMIMethod(clusterResObj, "TakeOffline",
                            true, true, outParams);
                    }
                    catch (Exception e)
                    {
                        if (e is ManagementException)
                        {
                            ex = (ManagementException)e;
                        }
                        Log.Information("TakeResourceOffline Resource={0} failed with {1}. Retrying...",
                            ResourceName, e.Message);
                        System.Threading.Thread.Sleep(500);
                        elapsedMs += 500;
                        Log.Information("TakeResourceOffline Resource={0} Time Sleep={1}. Elapsed ={2}",
                            ResourceName, 500, elapsedMs);
                        // Now get the status again
                        try {
                            clusterResObj.Get();
                            currState = (UInt32)GetPropByPropName(
                                    clusterResObj, fieldState,
                                    "MSCluster_Resource", "ROOT\\MSCluster");
                        }
                        catch (Exception exx)
                        {
                            if (exx is ManagementException)
                            {
                                ex = (ManagementException)exx;
                            }
                            Log.Warning("TakeResourceOffline Resource={0} WMI Get failed with Exception={1}. Resource State={2}. Ignoring and retrying ",
                                ResourceName, exx, currState.ToString());
                        }
                        Log.Information("TakeResourceOffline Resource={0} Current State={1} ",
                            ResourceName, currState.ToString());
                    }
                }
            } while ((UInt64)WMIClusterResourceHelper.CLUSTER_RESOURCE_STATE.ClusterResourceOffline != currState && elapsedMs <= maxWait);
            // As in BringResourceOnline, this is only reached after every TakeOffline attempt
            // threw, so success depends on the last refreshed state.
            bool bOk = ((UInt64)WMIClusterResourceHelper.CLUSTER_RESOURCE_STATE.ClusterResourceOffline == currState);
            if (!bOk)
            {
                Log.Error("TakeResourceOffline failed for Resource={0}. State={1}. Waited for={2} millisec",
                                ResourceName, currState.ToString(), elapsedMs);
                if (ex != null)
                {
                    ProcessManagementException(ex, WMIHostNode[@"ROOT\MSCluster"], new List<ManagementStatus>(),
                        "WMIClusterResourceHelper.TakeOffline", "MSCluster_Resource",
                        "TakeOffline");
                }
            }
            return bOk;
        }

        /// <summary>
        /// Deletes the resource through its DeleteResource method. Any failure is logged and
        /// rethrown to the caller.
        /// </summary>
        public bool DeleteClusterResource(string ResourceName,
            ManagementObject clusterResObj)
        {
            // On hosts older than 2012 no parameter object is fetched; using accepts null, and
            // DeleteResource is then invoked with no input parameters.
            using (ManagementBaseObject outParams = (WMIHostNode.IsWin2012OrAbove == true) ?
                clusterResObj.GetMethodParameters("DeleteResource") : null)
            {
                // Param1 Options = DeleteResourceOptions - 2
                if (outParams != null)
                {
                    outParams["Options"] = (UInt32)2;
                }
                try
                {
                    // The invoker is told to rethrow and to log the failure as an error, so a true
                    // result here means the call did not throw.
                    return InvokeWMIMethod(clusterResObj, "DeleteResource",
                        true, false, outParams);
                }
                catch(Exception ex)
                {
                    Log.Error("Failed to DeleteResource for Resource=" + ResourceName +
                        ". Error: " + ex.Message);
                    throw;
                }
            }
        }
        /// <summary>
        /// Binds to the resource by its WMI path, takes it offline, and deletes it only if going
        /// offline reported success. Failures go to ProcessManagementException, with AlreadyExists
        /// among the statuses passed.
        /// </summary>
        public void RemoveClusterDiskResource(WinClusterDiskResource DiskResource)
        {
            // Builds a key path such as MSCluster_Resource.Name='Cluster Disk 1', with the name
            // escaped so quotes and backslashes do not break the literal.
            string wmiPath = String.Format("{0}.{1}='{2}'",
                "MSCluster_Resource", WMIClusterResourceHelper.fieldName, EscapeWqlString(DiskResource.Name));
            try
            {
                using (
                ManagementObject clusterResObj = new ManagementObject(WMIHostNode[@"ROOT\MSCluster"].Scope, new ManagementPath(wmiPath), null))
                {
                    // Deletion is skipped when TakeResourceOffline returns false, so a resource
                    // that never went offline is left in place.
                    if (TakeResourceOffline(DiskResource.Name, clusterResObj))
                    {
                        DeleteClusterResource(DiskResource.Name, clusterResObj);
                    }
                }
            }
            catch(Exception ex)
            {
                ProcessManagementException(ex, WMIHostNode[@"ROOT\MSCluster"],
                    new List<ManagementStatus>
                    {
                        ManagementStatus.AlreadyExists,
                    }, "WMIClusterResourceHelper.RemoveClusterDiskResource",
                    "MSCluster_Resource", "RemoveClusterDiskResource");
            }
       }

        /// <summary>
        /// Returns the first MSCluster_Resource-like instance of MSCluster_Cluster in the scope, or
        /// logs and returns null when the query yields nothing. The caller owns and disposes the
        /// returned object.
        /// </summary>
        private ManagementObject FindInstanceOfClusterCluster()
        {
            string queryStr = String.Format("SELECT * FROM {0}", "MSCluster_Cluster");
            ObjectQuery query = new ObjectQuery(queryStr);
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(WMIHostNode[@"ROOT\MSCluster"].Scope, query))
            {
                ManagementObjectCollection msClusterResCollection = null;
                try
                {
                    // ManagementObjectSearcher.Get runs the query. Failures are handed to
                    // ProcessManagementException, which decides whether they propagate.
                    msClusterResCollection = searcher.Get();
                }
                catch (Exception ex)
                {
                    ProcessManagementException(ex, WMIHostNode[@"ROOT\MSCluster"],
                        new List<ManagementStatus>
                        {
                            ManagementStatus.AlreadyExists,
                        }, "WMIClusterResourceHelper.FindInstanceOfClusterCluster",
                        "MSCluster_Cluster");
                }
                // Only the first instance is used; the loop returns on its first pass.
                foreach (ManagementObject msResCluster in msClusterResCollection)
                {
                    return msResCluster;
                }
            }
            // Reached only when the collection was empty.
            Log.Error("Failed to retrieve '{0}' instance.", "MSCluster_Cluster");
            return null;
        }

        /// <summary>
        /// Adds the named resource to Cluster Shared Volumes through the cluster object's
        /// AddResourceToClusterSharedVolumes method, then returns a fresh record of it. If the
        /// lookup afterwards finds nothing, the record passed in is returned unchanged.
        /// </summary>
        public WinClusterDiskResource AddExistingClusterResourceToCSV(WinClusterDiskResource winClusterRes)
        {
            try
            {
                // Find the instance of MSCluster_Cluster
                using (ManagementObject clusterClusterObj = FindInstanceOfClusterCluster())
                {
                    // A null cluster object skips the call without error, and the method still
                    // goes on to re-read the resource below.
                    if (null != clusterClusterObj)
                    {
                        // The only input parameter is the resource name; the cluster identifies
                        // the disk by that name.
                        using (ManagementBaseObject outParams = clusterClusterObj.GetMethodParameters("AddResourceToClusterSharedVolumes"))
                        {
                            // Param1 - Resource winClusterRes.Name.
                            outParams["Resource"] = winClusterRes.Name;
                            try
                            {
                                // Throws on failure; the inner catch logs the resource name and
                                // rethrows to the outer handler.
                                InvokeWMIMethod(clusterClusterObj, "AddResourceToClusterSharedVolumes",
                                    true, false, outParams);
                            }
                            catch (Exception ex)
                            {
                                // Logs with the resource name, which the outer handler does not
                                // receive, before rethrowing.
                                Log.Error("Failed to AddResourceToClusterSharedVolumes. Resource: '" + winClusterRes.Name + "'. Error: " + ex.Message);
                                throw;
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Receives both the rethrown invoke failure and any failure while finding the
                // cluster object.
                ProcessManagementException(ex, WMIHostNode[@"ROOT\MSCluster"],
                    new List<ManagementStatus>
                    {
                        ManagementStatus.AlreadyExists,
                    }, "WMIClusterResourceHelper.AddDiskResourceToCSV",
                    "MSCluster_Cluster", "AddResourceToClusterSharedVolumes");
            }
            // wait for a second before retrieving the disk
            System.Threading.Thread.Sleep(1000);
            // Re-queries by name so the returned record carries the updated IsCsv flag and State.
            var lstDisks = GetClusterDiskResourcesByResourceName(winClusterRes.Name);
            if (lstDisks.Count > 0)
            {
                winClusterRes = lstDisks[0];
            }
            return winClusterRes;
        }

        /// <summary>
        /// Reuses the first Physical Disk resource whose volume serial matches. If there is none,
        /// it first adds the available disk named diskName to the cluster. Either way, the resource
        /// is then placed in Cluster Shared Volumes and its refreshed record is returned.
        /// </summary>
        public WinClusterDiskResource AddDiskResourceToCSV(string volSerial, string diskName)
        {
            WinClusterDiskResource winClusterRes = null;
            List<WinClusterDiskResource> lstClusterDisks = null;
            try
            {
                // Lookup failures are swallowed, and in that case the disk is added to the cluster
                // as if no resource existed.
                lstClusterDisks = GetClusterDiskResourcesByVolumeSerial(volSerial);
            }
            catch (Exception)
            {
                // ignore
            }
            // When several resources match the serial, only the first is used.
            if (lstClusterDisks != null && lstClusterDisks.Count > 0)
            {
                winClusterRes = lstClusterDisks[0];
            }
            else
            {
                // Throws if the named available disk is not found or the new resource cannot be
                // found again by serial.
                winClusterRes = AddClusterDiskResource(volSerial, diskName);
            }
            // The lookup by name inside AddExistingClusterResourceToCSV replaces the record with
            // one that shows the CSV state.
            return AddExistingClusterResourceToCSV(winClusterRes);
        }

        /// <summary>
        /// Escapes a value for use inside a single-quoted WQL literal; null passes through as null.
        /// </summary>
        private static string EscapeWqlString(string value)
        {
            if (value == null)
            {
                return null;
            }
            // Backslashes are doubled before quotes are escaped, so the backslash added in front
            // of each quote is not doubled again. For example, a\b'c becomes a\\b\'c.
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Returns the first MSCluster_Resource whose Name equals resourceName, or logs and throws
        /// when none is found. The caller owns the returned object.
        /// </summary>
        private ManagementObject FindClusterDiskByResourceName(string resourceName)
        {
            string queryStr = String.Format("SELECT * FROM {0}", "MSCluster_Resource");
            // Produces, for example, " WHERE Name = 'Cluster Disk 2'".
            string whereStr = String.Format(" WHERE {0} = '{1}'", WMIClusterResourceHelper.fieldName, EscapeWqlString(resourceName));
            string querySpec = queryStr + whereStr;
            ObjectQuery query = new ObjectQuery(querySpec);
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(WMIHostNode[@"ROOT\MSCluster"].Scope, query))
            {
                ManagementObjectCollection msClusterResCollection = null;
                try
                {
                    msClusterResCollection = searcher.Get();
                }
                catch (Exception ex)
                {
                    ProcessManagementException(ex, WMIHostNode[@"ROOT\MSCluster"],
                        new List<ManagementStatus>
                        {
                            ManagementStatus.AlreadyExists,
                        }, "WMIClusterResourceHelper.FindClusterDiskByResourceName",
                        "MSCluster_Resource");
                }
                // Only the first match is returned; resource names are expected to identify a
                // single resource.
                foreach (ManagementObject msResCluster in msClusterResCollection)
                {
                    return msResCluster;
                }
            }
            string msg = "Failed to find Cluster Available Disk by Resource Name: '" +
                resourceName + "'";
            Log.Information(msg);
            // A plain Exception is thrown, so callers cannot tell "not found" apart by exception
            // type.
            throw new Exception(msg);
        }
        /// <summary>
        /// Looks up an entry in MSCluster_AvailableDisk (a disk that is not yet a cluster resource)
        /// by its Id property, and throws when none is found.
        /// </summary>
        private ManagementObject FindClusterAvailDiskByDiskSignature(string diskSignature)
        {
            string queryStr = String.Format("SELECT * FROM {0}", "MSCluster_AvailableDisk");
            // The Id is compared with WQL LIKE, not =.
            string whereStr = String.Format(" WHERE {0} like '{1}'", WMIClusterResourceHelper.fieldId, EscapeWqlString(diskSignature));
            string querySpec = queryStr + whereStr;
            ObjectQuery query = new ObjectQuery(querySpec);
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(WMIHostNode[@"ROOT\MSCluster"].Scope, query))
            {
                ManagementObjectCollection msClusterResCollection = null;
                try
                {
                    msClusterResCollection = searcher.Get();
                }
                catch(Exception ex)
                {
                    ProcessManagementException(ex, WMIHostNode[@"ROOT\MSCluster"],
                        new List<ManagementStatus>
                        {
                            ManagementStatus.AlreadyExists,
                        }, "WMIClusterResourceHelper.FindClusterAvailDiskByName",
                        "MSCluster_AvailableDisk");
                }
                foreach (ManagementObject msResCluster in msClusterResCollection)
                {
                    return msResCluster;
                }
            }
            string msg = "Failed to find Cluster Available Disk by Disk Signature: '" +
                diskSignature + "'";
            Log.Information(msg);
            throw new Exception(msg);
        }
        /// <summary>
        /// Like the other lookups, but enumeration also runs inside the try, so a failure while
        /// reading results reaches the handler too. Null is passed as the list of statuses to
        /// ignore.
        /// </summary>
        private ManagementObject FindClusterAvailDiskByName(string diskName)
        {
            string queryStr = String.Format("SELECT * FROM {0}", "MSCluster_AvailableDisk");
            string whereStr = String.Format(" WHERE {0} = '{1}'", WMIClusterResourceHelper.fieldName, EscapeWqlString(diskName));
            string querySpec = queryStr + whereStr;
            ObjectQuery query = new ObjectQuery(querySpec);
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(WMIHostNode[@"ROOT\MSCluster"].Scope, query))
            {
                ManagementObjectCollection msClusterResCollection = null;
                try
                {
                    msClusterResCollection = searcher.Get();
                    // Returns the first matching available disk; the caller disposes it.
                    foreach (ManagementObject msResCluster in msClusterResCollection)
                    {
                        return msResCluster;
                    }
                }
                catch(Exception ex)
                {
                    ProcessManagementException(ex, WMIHostNode[@"ROOT\MSCluster"], null,
                        "WMIClusterResourceHelper.FindClusterAvailDiskByName", "MSCluster_AvailableDisk");
                }
                // Reached when the query returned nothing or the handler returned without
                // rethrowing. Both cases end in a logged error and a thrown Exception.
                string msg = "Failed to find Cluster Available Disk by name: '" +
                    diskName + "'";
                Log.Error(msg);
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// Invokes AddToCluster on an available disk and returns the method's output object.
        /// AddClusterDiskResourceByDiskSignature reads that object's Path property to learn the new
        /// resource's name. The returned object is not disposed here, so the caller owns it.
        /// </summary>
        public ManagementBaseObject AddAvailDiskToCluster(ManagementObject clusterAvailStorageObj)
        {
            ManagementBaseObject retValues = null;
            using (ManagementBaseObject outParams =
                clusterAvailStorageObj.GetMethodParameters("AddToCluster"))
            {
                try
                {
                    // Uses the overload with an out parameter so the output object stays available
                    // for the return-code check and for the caller.
                    InvokeWMIMethod(clusterAvailStorageObj,
                        "AddToCluster", out retValues, true, false, outParams);
                    // The output object is passed to ProcessInvokeMethodReturnValueCode, because a
                    // call that did not throw can still carry a WMI return code.
                    ProcessInvokeMethodReturnValueCode(retValues,
                        WMIHostNode[@"ROOT\MSCluster"], null, "WMIClusterResourceHelper.AddAvailDiskToCluster",
                        "MSCluster_AvailableDisk", "AddToCluster");
                    Log.Information(nameof(AddAvailDiskToCluster) + " succeeded.");
                }
                catch (Exception ex)
                {
                    ProcessManagementException(ex, WMIHostNode[@"ROOT\MSCluster"],
                        new List<ManagementStatus>
                        {
                            ManagementStatus.AlreadyExists,
                        }, "WMIClusterResourceHelper.AddAvailDiskToCluster",
                        "MSCluster_AvailableDisk", "AddToCluster", null);
                }
            }
            // Null if the invocation threw and the handler did not rethrow.
            return retValues;
        }

        /// <summary>
        /// If it was already added to Disk manager on another node but not added to cluser,
        /// then AddAvailDiskToCluster fails. We must find it then find the Resource by PrivateProperties
        /// </summary>
        /// <param name="volSerial"></param>
        /// <param name="diskName"></param>
        /// <returns></returns>
        public WinClusterDiskResource AddClusterDiskResource(string volSerial, string diskName)
        {
            // Throws if no available disk has this name, so AddToCluster is never attempted on a
            // missing disk.
            using (ManagementObject clusterAvailStorageObj = FindClusterAvailDiskByName(diskName))
            {
                AddAvailDiskToCluster(clusterAvailStorageObj);
            }
            // wait for a second before retrieving the disk
            System.Threading.Thread.Sleep(1000);
            // The one-second pause before this gives the cluster time to list the new resource,
            // which is found by volume serial rather than by name.
            var lstRes = GetClusterDiskResourcesByVolumeSerial(volSerial);
            // When several resources share the serial, the first is returned; an empty result is
            // logged and thrown.
            if (lstRes.Count > 0)
            {
                return lstRes[0];
            }
            else
            {
                string msg = String.Format("Failed to {0} by VolSerial: '{1}' and DiskName: '{2}'",
                nameof(AddClusterDiskResource), volSerial, diskName);
                Log.Error(msg);
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// Get the Cluster By the Resource Name
        /// Call its BringOnline or TakeOffline method with TimeOut max 60 sec
        /// </summary>
        /// <param name="resourceName"></param>
        /// <param name="bOnline"></param>
        /// <returns></returns>
        public bool BringClusterResourceOnlineOrOfflineByResourceName(string resourceName, bool bOnline)
        {
            // Throws before any state change if no resource has this name. The using disposes the
            // resource object after the state change.
            using (var clusterResObj = FindClusterDiskByResourceName(resourceName))
            {
                // Both directions use the fixed 60-second limits, not a value from the caller.
                if (bOnline)
                {
                    return BringResourceOnline(resourceName, clusterResObj,
                                WMIClusterResourceHelper.MAX_BRING_NLINE_TIMEOUT_MSEC);
                }
                return TakeResourceOffline(resourceName, clusterResObj,
                                WMIClusterResourceHelper.MAX_TAKE_OFFLINE_TIMEOUT_MSEC);
            }
        }
        /// <summary>
        /// Creates a cluster storage resource from an available disk through CreateStorageResource,
        /// which is only attempted on 2012 or later. Its output object is returned; the caller
        /// parses that object's Path and owns it.
        /// </summary>
        public ManagementBaseObject CreateStorageResource(
            ManagementObject clusterAvailStorageObj, string resourceName = null)
        {
            // Older hosts get a plain Exception before any WMI call is made.
            if (WMIHostNode.IsWin2012OrAbove == false)
            {
                throw new Exception("The method applies only to Windows 2K12 or above!");
            }
            ManagementBaseObject retValues = null;
            using (ManagementBaseObject outParams =
                clusterAvailStorageObj.GetMethodParameters("CreateStorageResource"))
            {
                try
                {
                    // ResourceName is only set when given, so a null name leaves it to the
                    // cluster.
                    if (resourceName != null)
                    {
                        outParams["ResourceName"] = resourceName;
                    }
                    // Arguments true, true mean a failed call is rethrown after an
                    // Information-level log, landing in the catch below.
                    InvokeWMIMethod(clusterAvailStorageObj,
                        "CreateStorageResource", out retValues, true, true, outParams);
                    ProcessInvokeMethodReturnValueCode(retValues,
                        WMIHostNode[@"ROOT\MSCluster"], null, "WMIClusterResourceHelper.CreateStorageResource",
                        "MSCluster_AvailableDisk", "CreateStorageResource", new object[]{resourceName});
                }
                catch(Exception ex)
                {
                    ProcessManagementException(ex, WMIHostNode[@"ROOT\MSCluster"], new List<ManagementStatus>(),
                        "WMIClusterResourceHelper.CreateStorageResource", "MSCluster_AvailableDisk");
                }
            }
            return retValues;
        }
        /// <summary>
        /// Returns the first MSCluster_Resource instance of any kind, or logs and returns null.
        /// CreateClusterResourceGPT invokes CreateResource on it and disposes it.
        /// </summary>
        private ManagementObject FindInstanceOfClusterResource()
        {
            string queryStr = String.Format("SELECT * FROM {0}", "MSCluster_Resource");
            ObjectQuery query = new ObjectQuery(queryStr);
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(WMIHostNode[@"ROOT\MSCluster"].Scope, query))
            {
                ManagementObjectCollection msClusterResCollection = null;
                try
                {
                    msClusterResCollection = searcher.Get();
                }
                catch (Exception ex)
                {
                    ProcessManagementException(ex, WMIHostNode[@"ROOT\MSCluster"],
                        new List<ManagementStatus>
                        {
                            ManagementStatus.AlreadyExists,
                        }, "WMIClusterResourceHelper.FindInstanceOfClusterResource",
                        "MSCluster_Resource");
                }
                // Which resource comes first is not defined by the query; any instance serves as
                // the object the method is invoked on.
                foreach (ManagementObject msResCluster in msClusterResCollection)
                {
                    return msResCluster;
                }
            }
            Log.Error("Failed to retrieve '{0}' instance.",
                "MSCluster_Resource");
            return null;
        }
        /// <summary>
        /// Picks the first name of the form "Cluster Disk N", for N from 1 upward, that no existing
        /// resource uses. The comparison ignores case.
        /// </summary>
        public string FindAvailClusterDiskResourceName()
        {
            List<KeyValuePair<string, Type>> wmiProps = new List<KeyValuePair<string, Type>>
            {
                new KeyValuePair<string, Type>(fieldName, typeof(string))
            };

            // The set ignores case, so an existing "cluster disk 1" still blocks "Cluster Disk 1".
            var hashResNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                var wmiProperties = GetWMIProperties(
                    "ROOT\\MSCluster", "MSCluster_Resource", wmiProps, null);
                foreach (var item in wmiProperties)
                {
                    List<KeyValuePair<string, object>> lstProps = item.Value;
                    string resName = (string)lstProps[0].Value;
                    hashResNames.Add(resName);
                }
            }
            catch (Exception ex)
            {
                ProcessManagementException(ex, WMIHostNode[@"ROOT\MSCluster"],
                    new List<ManagementStatus>(),
                    "WMIClusterResourceHelper.FindAvailClusterDiskResourceName",
                    "MSCluster_Resource");
            }

            // Worked example: with "Cluster Disk 1", "Cluster Disk 2" and "Cluster Disk 4" in use,
            // the loop tries 1 and 2, then returns "Cluster Disk 3". If the query failed and the
            // handler returned, the set is empty and the result is "Cluster Disk 1".
            Int32 curr_val = 1;
            string strRet = null;
            // Post-increment formats the current number and then advances it, so the first
            // candidate is "Cluster Disk 1".
            do
            {
                strRet = String.Format("{0} {1}", "Cluster Disk", curr_val++);
            }while (hashResNames.Contains(strRet));
            Log.Information("Available Cluster Resource name: '{0}'. Available Cluster Resources: {1}.",
                strRet, hashResNames.Count);
            return strRet;
        }

        /// <summary>
        /// Creates a Physical Disk resource in the Available Storage group, writes gptGuid into its
        /// DiskIdGuid private property, saves it, and tries to bring it online. It returns the name
        /// used, even if a step failed and the handler did not rethrow.
        /// </summary>
        public string CreateClusterResourceGPT(ManagementObject clusterAvailStorageObj,
            string resourceName, string gptGuid)
        {
            // A null resourceName is replaced by the first free "Cluster Disk N" name. The same
            // name is later used to find the new resource.
            string strName = (resourceName == null) ?
                FindAvailClusterDiskResourceName(): resourceName;
            {
                try
                {
                    // Throws if FindInstanceOfClusterResource returns null (no resource exists at
                    // all), because GetMethodParameters is then called on null. The catch below
                    // receives that failure.
                    using (ManagementObject MS_cluster = FindInstanceOfClusterResource())
                    {
                        using (ManagementBaseObject inParams = MS_cluster.GetMethodParameters("CreateResource"))
                        {
                            // SeparateMonitor is written as the string "FALSE", exactly as set
                            // here.
                            inParams["ResourceName"] = strName;
                            inParams["Group"] = "Available Storage";
                            inParams["ResourceType"] = valueDiskTypePhysDisk;
                            inParams["SeparateMonitor"] = "FALSE";
                            Log.Information("Invoking method '{0}' for '{1}'...", "CreateResource", strName);
                            InvokeWMIMethod(MS_cluster, "CreateResource", true, true, inParams);
                            // Now add the GPT Guid
                            ManagementObject ClusterDiskResource = FindClusterDiskByResourceName(strName);
                            // The resource found by name is not in a using block, so this finally
                            // disposes it whether the update succeeds or throws.
                            try
                            {
                                // first get the resource
                                ClusterDiskResource.Get();
                                // Get the privateproperties and add it.
                                ManagementBaseObject propBase = (ManagementBaseObject)ClusterDiskResource[fieldPrivProps];
                                // Modifies the embedded PrivateProperties object taken from the
                                // freshly fetched resource.
                                propBase[fieldPrivPropsDiskIdGuid] = gptGuid;
                                // Assigns the edited embedded object back to the property, so the
                                // Put below sends the new DiskIdGuid to WMI.
                                ClusterDiskResource.Properties[fieldPrivProps].Value = propBase;
                                Log.Information("Adding Gpt Guid to PrivateProperties. Guid: '{0}'.",
                                    gptGuid);
                                // Now put the property
                                ClusterDiskResource.Put();
                                // Now bring it online!
                                BringResourceOnline(strName, ClusterDiskResource);
                            }
                            finally
                            {
                                // Disposal runs after BringResourceOnline, because that method
                                // still needs the object for its state reads and Get calls.
                                ClusterDiskResource.Dispose();
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    // Receives failures from creation, lookup, property update, Put or
                    // bring-online. Statuses passed: an empty list.
                    ProcessManagementException(ex, WMIHostNode[@"ROOT\MSCluster"], new List<ManagementStatus>(),
                        "WMIClusterResourceHelper.CreateClusterResourceGPT", "MSCluster_Resource");
                }
            }
            // Returned for the caller's lookup by name, so AddClusterDiskResourceByDiskSignature
            // can find the resource without a WMI output object.
            return strName;
        }

        /// <summary>
        /// Creates a ClusterDiskResource by Disk Signatures. The DiskSignatures can be either
        /// MBR Signature or GPT Guid. If the GPT Guid is passed in, we need to first call
        /// Resource.Create, and then Set GPT guid over it. Finally, we BringOnline, and then
        /// locate and return the resource object before 'sharing' occurs!
        /// for Csv to get created and found!
        /// </summary>
        /// <param name="diskSignature"></param>
        /// <param name="partStyle"></param>
        /// <param name="resourceName"></param>
        /// <param name="addToCSV"></param>
        /// <returns></returns>
        public WinClusterDiskResource AddClusterDiskResourceByDiskSignature(
            string diskSignature, UInt32 partStyle, string resourceName = null,
            bool addToCSV = false)
        {
            // Exactly one of two values ends up identifying the new resource: strName (GPT path on
            // older hosts) or retValues, whose Path holds the name.
            List<WinClusterDiskResource> lstDisk = null;
            ManagementBaseObject retValues = null;
            string strName = null;

            // Throws before any change if no available disk has this Id. The disk object is
            // disposed once the create step returns.
            using (ManagementObject clusterAvailStorageObj = FindClusterAvailDiskByDiskSignature(diskSignature))
            {
                // On 2012 or later, CreateStorageResource handles both GPT and MBR disks, so
                // partStyle is ignored.
                if (WMIHostNode.IsWin2012OrAbove == true)
                {
                    retValues = CreateStorageResource(clusterAvailStorageObj, resourceName);
                }
                else
                {
                    // Older hosts need the GPT GUID set by hand; MBR disks use AddToCluster
                    // directly.
                    if (WMIClusterResourceHelper.DISK_ID_TYPE_GPT == partStyle)
                    {
                        strName = CreateClusterResourceGPT(clusterAvailStorageObj, resourceName,
                            diskSignature);
                    }
                    else
                    {
                        retValues = AddAvailDiskToCluster(clusterAvailStorageObj);
                    }
                }
            }
            // wait for a second before retrieving the disk
            System.Threading.Thread.Sleep(1000);

            // For the GPT path strName is already set. Otherwise the name comes from the output
            // object's Path. If both are null, strName stays null, the lookup returns an empty
            // list, and the method throws below.
            if (null == strName && null != retValues)
            {
                // For Create GPT Guid style, we already named the Resource
                strName = ExtractNameFromPathString((string)retValues["Path"]);
            }
            // The one-second pause before this gives the cluster time to list the resource before
            // it is looked up by name.
            lstDisk = GetClusterDiskResourcesByResourceName(strName);
            // Only the first matching resource is used.
            if (lstDisk.Count > 0)
            {
                Log.Information("Added Cluster Storage Resource: '{0}'", lstDisk[0].Name);
                // With addToCSV, the returned record is the one refreshed after joining Cluster
                // Shared Volumes.
                if (addToCSV)
                {
                    return AddExistingClusterResourceToCSV(lstDisk[0]);
                }
                return lstDisk[0];
            }
            else
            {
                // Reached when no resource with the derived name exists, or when no name could be
                // derived at all.
                string msg = String.Format("Failed to retrieve Cluster Storage Resource");
                Log.Error(msg);
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// Given string containing "Disk 1" where "..." contains Disk Resource Name
        /// Extract Name
        /// </summary>
        /// <param name="storageRCPathKey"></param>
        /// <returns></returns>
        private string ExtractNameFromPathString(string storageRCPathKey)
        {
            // Either quote character can open or close the name, so a path such as
            // MSCluster_Resource.Name="Cluster Disk 2" yields Cluster Disk 2.
            char[] quoteChars = { '"', '\'' };
            // Gives -1 when the path has no quote at all.
            int nameStartIdx = storageRCPathKey.IndexOfAny(quoteChars);
            // When there is no opening quote this searches from index 0 and also gives -1. The
            // length is then -1 - (-1) - 1 = -1, and "" is returned.
            int nameEndIdx = storageRCPathKey.IndexOfAny(quoteChars, nameStartIdx + 1);
            // Characters strictly between the two quotes. An empty pair of quotes gives 0, and a
            // missing closing quote gives a negative length.
            int nameLen = nameEndIdx - nameStartIdx - 1;
            // Any length of zero or less returns an empty string instead of throwing from
            // Substring.
            if (nameLen > 0)
            {
                return storageRCPathKey.Substring(nameStartIdx + 1, nameLen);
            }
            return "";
        }

        /// <summary>
        /// Helper to ensure that WMI Method called on oObjectPath yieleded return Value 0, and
        /// an optional query returned back more than 0 objects/rows!
        /// </summary>
        /// <param name="clusterResObj">ManagementObject path</param>
        /// <param name="WMIMethodName"> The method name to invoke on the object path</param>
        /// <param name="ReturnValue">ManagementBaseObject return value</param>
        /// <param name="throwException">Should it throw on failure</param>
        /// <param name="inputParams"> Input parameters if null for no parameter invocation</param>
        /// <returns>bool</returns>
        public static bool InvokeWMIMethod(ManagementObject clusterResObj, string WMIMethodName,
            out ManagementBaseObject ReturnValue, bool throwException = true, bool logExceptionAsInfo = false,
            ManagementBaseObject inputParams = null)
        {
            // Assigned first so the out parameter is null on every failure path.
            ReturnValue = null;
            // Null options make InvokeMethod a synchronous call, so it returns only after the
            // method finishes.
            InvokeMethodOptions options = null;
            // Now Bring it Online and Wait for BringOnline to Complete (invokeOptions = null for synchronous
            Log.Information("Invoking WMI Method: " + WMIMethodName);
            try {
                // Success here means only that InvokeMethod did not throw; any return code inside
                // ReturnValue is left for the caller to check.
                ReturnValue = clusterResObj.InvokeMethod(WMIMethodName, inputParams, options);
            }
            catch (Exception ex)
            {
                // When throwException is true, the exception is logged at the chosen level and
                // rethrown unchanged. Otherwise it is logged at Information level and false is
                // returned.
                if (throwException)
                {
                    if (logExceptionAsInfo)
                    {
                        Log.Information("{0} failed with Exception={1}",
                            WMIMethodName, ex.Message);
                    }
                    else
                    {
                        Log.Error("{0} failed with Exception={1}",
                            WMIMethodName, ex.Message);
                    }
                    throw;
                }
                Log.Information("{0} failed with Exception={1}. Returning {2}", WMIMethodName,
                                            ex.Message, false);
                // Only reachable when throwException is false; ReturnValue stays null.
                return false;
            }
            // True once the call completes, regardless of any return code in ReturnValue.
            return true;
        }

        /// <summary>
        /// Another allocating Helper to ensure that WMI Method called on oObjectPath yieleded return Value 0, and
        /// an optional query returned back more than 0 objects/rows!
        /// </summary>
        /// <param name="clusterResObj">ManagementObject path</param>
        /// <param name="WMIMethodName"> The method name to invoke on the object path</param>
        /// <param name="throwException">Should it throw on failure</param>
        /// <param name="inputParams"> Input parameters if null for no parameter invocation</param>
        /// <returns>bool</returns>
        public static bool InvokeWMIMethod(ManagementObject clusterResObj, string WMIMethodName,
            bool throwException = true, bool logExceptionAsInfo = false,
            ManagementBaseObject inputParams = null)
        {
            // Discards the output object for callers that only need success or failure.
            ManagementBaseObject ReturnValue = null;
            bool ret = InvokeWMIMethod(clusterResObj, WMIMethodName, out ReturnValue,
                throwException, logExceptionAsInfo, inputParams);
             // ReturnValue is null when the call failed without throwing, so disposal is skipped
             // then.
             if (ReturnValue != null)
            {
                ReturnValue.Dispose();
            }
            return ret;
        }
        /// <summary>
        /// Reads one property from a WMI object, sending any failure to ProcessManagementException
        /// along with the caller's label, class, namespace and ignore list. Callers cast the result
        /// directly, so a null return makes their unboxing casts throw.
        /// </summary>
        public object GetPropByPropName(ManagementBaseObject mgmtObj, string propName,
            string AlviviaMethodName, string WMIClassName,
            string WmiNameSpace = "ROOT\\MSCluster",
            List<ManagementStatus> IgnoreErrors = null)
        {
            object retObj = null;
            try
            {
                // Works on both plain resources and embedded objects such as PrivateProperties,
                // since both are ManagementBaseObject.
                retObj = mgmtObj.GetPropertyValue(propName);
            }
            catch(Exception ex)
            {
                // The operation label carries the property name, for example
                // "ManagementBaseObject.GetPropertyValue (State)", so a failure shows which
                // property could not be read.
                ProcessManagementException(ex, WMIHostNode[WmiNameSpace], IgnoreErrors,
                    AlviviaMethodName, WMIClassName, "ManagementBaseObject.GetPropertyValue" +
                    " (" + propName + ")");
            }
            // Null when the read failed and the handler returned.
            return retObj;
        }
    }
}
