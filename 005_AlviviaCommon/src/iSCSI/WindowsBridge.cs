/*
 * Gives the initiator API's calls and shapes on top of WMI queries. Query runs a WQL statement and
 * keeps the rows. ReferenceKey reads key values out of association object paths so that session,
 * connection, portal and disk rows can be joined in code. ParseUniqueId turns the "hex-hex"
 * identifiers into the id structs that callers keep and compare. Most public methods first set
 * their out values to empty or unknown defaults, then catch every exception. They turn it into
 * ERROR_FAIL, or E_FAIL for the int-returning ones, through Failed, which also logs it. The notify
 * timer is the only static state that changes; SetPeltaNoSetNotifyEvent replaces it and
 * CloseNdsmDevice clears it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

using Alvivia.Common.Helpers;
using Alvivia.Common.Logging;

namespace Alvivia.Common.iSCSI
{
    /// <summary>
    /// The host's iSCSI initiator, disks and multipath driver, with the shapes of the initiator
    /// API (sessions, connections, portals, persistent logins, devices on a session). Everything
    /// is read and done through WMI: the MSFT_iSCSI* and MSFT_Disk/MSFT_Partition classes of the
    /// Storage namespace, Win32_DiskDrive, and the multipath driver's PELTANO_WMI_* classes in
    /// root\WMI. Failures are returned as IscsiError or Win32 codes, as the initiator API does.
    /// </summary>
    public static class WindowsBridge
    {
        #region Types

        /// <summary>
        /// Initiator error codes (ISDSC_*, 0xEFFFxxxx) and the toolkit's own. Success has one value
        /// under the spellings the callers use.
        /// </summary>
        public enum IscsiError : uint
        {
            ERROR_SUCCESS = 0,
            /// <summary>
            /// These aliases share the value 0. Enum.ToString on 0 may return any of these names,
            /// so text built from a success code can show any of them.
            /// </summary>
            NO_ERROR = ERROR_SUCCESS,
            NoError = ERROR_SUCCESS,
            None = ERROR_SUCCESS,
            SUCCESS = ERROR_SUCCESS,
            NONE = ERROR_SUCCESS,
            ERROR_INVALID_PARAMETER = 87,
            ERROR_OBJECT_NO_LONGER_EXISTS = 6807,
            /// <summary>
            /// The HRESULT E_FAIL. Failed returns it for every caught exception, so a caller sees
            /// this one code whatever the underlying WMI error was.
            /// </summary>
            ERROR_FAIL = 0x80004005,
            ExceptionThrown = 0xE0000001,
            ISDSC_INVALID_SESSION_ID = 0xEFFF001C,
            /// <summary>
            /// A logout of a session the initiator no longer has.
            /// </summary>
            ISDSC_LOGIN_NOT_FOUND = ISDSC_INVALID_SESSION_ID,
            ISDSC_TARGET_NOT_FOUND = 0xEFFF0029,
            ISDSC_DEVICE_BUSY_ON_SESSION = 0xEFFF0040,
            UNKNOWN_ISCSI_ERROR = 0xEFFFFFFF,
            ALVIVIA_CUSTOM_ERRORCODE_WIN32VOLUME_ENUMERATION_FAILED = 0xE0010001,
            ALVIVIA_CUSTOM_ERRORCODE_WIN32VOLUMES_NOT_ALL_VOLUMES_ENUMERATED = 0xE0010002,
        }

        /// <summary>
        /// How the array serves a volume, as the multipath driver reports it.
        /// </summary>
        public enum Array_Mode : uint
        {
            ARRAY_MODE_AUTO = 0,
            ARRAY_MODE_MANUAL = 1,
            Static = 2,
            /// <summary>
            /// GetTargetArrayCount reports this until the driver's record is found; a driver value
            /// with no name here is still cast without error.
            /// </summary>
            Unknown = 255,
        }

        /// <summary>
        /// 0 and 1 are the volume- and group-scoped targets ConnectedTarget.Target_Type mirrors.
        /// </summary>
        public enum Target_Type : uint
        {
            ISCSI_DISCOVERED_TARGET = 0,
            GST_iSCSI_RedirectOnBoot_MgmtVol = 1,
            /// <summary>
            /// Set on output before the driver is asked, so a volume the driver has no record of
            /// reads as Unknown.
            /// </summary>
            Unknown = 255,
        }

        /// <summary>
        /// Digest maps the WMI IsHeaderDigest and IsDataDigest booleans onto these two values.
        /// </summary>
        public enum ISCSI_DIGEST_TYPES
        {
            ISCSI_DIGEST_TYPE_NONE = 0,
            ISCSI_DIGEST_TYPE_CRC32C = 1,
        }

        /// <summary>
        /// ParseAuthType maps the WMI AuthenticationType strings onto these values.
        /// </summary>
        public enum ISCSI_AUTH_TYPES
        {
            ISCSI_NO_AUTH_TYPE = 0,
            ISCSI_CHAP_AUTH_TYPE = 1,
            ISCSI_MUTUAL_CHAP_AUTH_TYPE = 2,
        }

        /// <summary>
        /// STORAGE_BUS_TYPE, as MSFT_Disk.BusType reports it.
        /// </summary>
        public enum BusType : ushort
        {
            BusTypeUnknown = 0,
            BusTypeScsi = 1,
            BusTypeAtapi = 2,
            BusTypeAta = 3,
            BusType1394 = 4,
            BusTypeSsa = 5,
            BusTypeFibre = 6,
            BusTypeUsb = 7,
            BusTypeRAID = 8,
            BusTypeiScsi = 9,
            BusTypeSas = 10,
            BusTypeSata = 11,
            BusTypeSd = 12,
            BusTypeMmc = 13,
            BusTypeVirtual = 14,
            BusTypeFileBackedVirtual = 15,
            BusTypeSpaces = 16,
            BusTypeNvme = 17,
        }

        public enum DSM_TYPE_ASYNC_NOTIFY
        {
            TARGET_IP_CHANGE = 1,
        }

        /// <summary>
        /// Sent to the driver as a uint by SetTraceParms.
        /// </summary>
        public enum EnableTrace
        {
            Disable = 0,
            Enable = 1,
        }

        [Flags]
        public enum TraceMask
        {
        }

        /// <summary>
        /// Win32 CreateFile values for callers of CreateFile; the decision in CreateFile below
        /// rests on the file name.
        /// </summary>
        [Flags]
        public enum Win32FileAccess : uint
        {
            GENERIC_READ = 0x80000000,
            GENERIC_WRITE = 0x40000000,
        }

        [Flags]
        public enum Win32ShareModes : uint
        {
            FILE_SHARE_READ = 1,
            FILE_SHARE_WRITE = 2,
        }

        public enum Win32FileAttributes : uint
        {
            OPEN_EXISTING = 3,
            FILE_ATTRIBUTE_NORMAL = 0x80,
        }

        /// <summary>
        /// A session or connection id; WMI writes it as "AdapterUnique-AdapterSpecific" in hex.
        /// </summary>
        public struct ISCSI_UNIQUE_SESSION_ID
        {
            public ulong AdapterUnique;
            public ulong AdapterSpecific;

            /// <summary>
            /// "x16" pads each half to 16 lower-case hex digits. AdapterUnique 0x1A and
            /// AdapterSpecific 2 give "000000000000001a-0000000000000002". LogoutSession sends this
            /// text as the SessionIdentifier, and ParseUniqueId reads it back.
            /// </summary>
            public override string ToString()
            {
                return AdapterUnique.ToString("x16") + "-" + AdapterSpecific.ToString("x16");
            }
        }

        public struct ISCSI_UNIQUE_CONNECTION_ID
        {
            public ulong AdapterUnique;
            public ulong AdapterSpecific;

            public override string ToString()
            {
                return AdapterUnique.ToString("x16") + "-" + AdapterSpecific.ToString("x16");
            }
        }

        public class Connection
        {
            public Connection(ISCSI_UNIQUE_CONNECTION_ID connectionId, string initiatorAddr, string targetAddr)
            {
                ConnectionId = connectionId;
                InitiatorAddr = initiatorAddr;
                TargetAddr = targetAddr;
            }

            public ISCSI_UNIQUE_CONNECTION_ID ConnectionId { get; private set; }
            public string InitiatorAddr { get; private set; }
            /// <summary>
            /// Set after construction from the MSFT_iSCSIConnection InitiatorPortNumber, converted
            /// to ushort.
            /// </summary>
            public ushort InitiatorSocket { get; set; }
            public string TargetAddr { get; private set; }
            public ushort TargetSocket { get; set; }
        }

        public class TargetSession
        {
            /// <summary>
            /// The list starts empty so ConnectionCount works on a session built without
            /// connections.
            /// </summary>
            public TargetSession()
            {
                Connections = new List<Connection>();
            }

            public TargetSession(ISCSI_UNIQUE_SESSION_ID sessionId, string initiatorInstance, string targetName, List<Connection> connections)
            {
                SessionId = sessionId;
                InitiatorInstance = initiatorInstance;
                TargetNodeName = targetName;
                // Both names get the same WMI TargetNodeAddress; LogoutSession addresses the
                // target through TargetNodeName.
                TargetName = targetName;
                // GetActiveTargetSessions passes null for a session that has no connection links,
                // which becomes an empty list here.
                Connections = connections ?? new List<Connection>();
            }

            public ISCSI_UNIQUE_SESSION_ID SessionId { get; private set; }
            public string InitiatorInstance { get; private set; }
            public string TargetNodeName { get; private set; }
            public string TargetName { get; private set; }
            public List<Connection> Connections { get; private set; }
            public ISCSI_DIGEST_TYPES HeaderDigest { get; set; }
            public ISCSI_DIGEST_TYPES DataDigest { get; set; }
            public ISCSI_AUTH_TYPES AuthType { get; set; }

            public int ConnectionCount
            {
                get { return Connections.Count; }
            }

            /// <summary>
            /// Each flag is true only for CRC32C, so any other digest value counts as off.
            /// </summary>
            public void GetSessionDigestSettings(out bool headerDigest, out bool dataDigest)
            {
                headerDigest = HeaderDigest == ISCSI_DIGEST_TYPES.ISCSI_DIGEST_TYPE_CRC32C;
                dataDigest = DataDigest == ISCSI_DIGEST_TYPES.ISCSI_DIGEST_TYPE_CRC32C;
            }
        }

        public struct SCSI_ADDRESS
        {
            /// <summary>
            /// GetDevicesForSession fills these from Win32_DiskDrive: SCSIPort, SCSIBus (as
            /// PathId), SCSITargetId and SCSILogicalUnit.
            /// </summary>
            public uint PortNumber;
            public uint PathId;
            public uint TargetId;
            public uint Lun;
        }

        /// <summary>
        /// A disk the session exposes; LegacyName is \\.\PhysicalDriveN.
        /// </summary>
        public class DeviceOnSession
        {
            public uint DeviceNumber { get; set; }
            public uint PartitionNumber { get; set; }
            public uint DeviceType { get; set; }
            public string DeviceInterfaceType { get; set; }
            public string DeviceInterfaceName { get; set; }
            public string LegacyName { get; set; }
            public string DeviceInstance { get; set; }
            /// <summary>
            /// A field rather than a property, so GetDevicesForSession can set the struct's members
            /// in place; a struct property would hand back a copy.
            /// </summary>
            public SCSI_ADDRESS ScsiAddress;
        }

        public class TargetMapping
        {
            public string TargetName { get; set; }
            public string InitiatorNodeName { get; set; }
            public ISCSI_UNIQUE_SESSION_ID SessionId { get; set; }
            public uint OSBusNumber { get; set; }
            public uint OSTargetNumber { get; set; }
            public uint LUNCount { get; set; }
            public string OSDeviceName { get; set; }
        }

        public struct ISCSI_TARGET_PORTALW
        {
            public string SymbolicName;
            public string Address;
            public ushort Socket;
        }

        /// <summary>
        /// A portal the target is reached through.
        /// </summary>
        public class TargetPortal
        {
            ISCSI_TARGET_PORTALW _targetPortal;

            public TargetPortal(ISCSI_TARGET_PORTALW portalStruct)
            {
                // The struct is copied into the wrapper, and the properties below only read from
                // that copy.
                _targetPortal = portalStruct;
            }

            public string SymbolicName { get { return _targetPortal.SymbolicName; } }
            public string Address { get { return _targetPortal.Address; } }
            public ushort Socket { get { return _targetPortal.Socket; } }

            public bool IsPortalInSubnet(InitiatorPort itorPort)
            {
                // Hands this portal's address to ConnectedTarget.IsAddressInSubnet together with
                // the initiator port.
                return ConnectedTarget.IsAddressInSubnet(itorPort, Address);
            }
        }

        public struct ISCSI_TARGET_PORTAL_INFO
        {
            public string InitiatorName;
            /// <summary>
            /// ReportSendTargetPortals always sets uint.MaxValue, the value that stands for all
            /// ports.
            /// </summary>
            public uint InitiatorPortNumber;
            public string SymbolicName;
            public string Address;
            public ushort Socket;
        }

        public struct ISCSI_LOGIN_OPTIONS
        {
            public ISCSI_DIGEST_TYPES HeaderDigest;
            public ISCSI_DIGEST_TYPES DataDigest;
            public ISCSI_AUTH_TYPES AuthType;
        }

        public class PERSISTENT_ISCSI_LOGIN_INFO
        {
            public string TargetName;
            public string InitiatorInstance;
            public uint InitiatorPortNumber;
            public ISCSI_TARGET_PORTALW TgtPortal;
            public ISCSI_LOGIN_OPTIONS LoginOptions;
        }

        /// <summary>
        /// LoginTarget logs in without CHAP when the object is null or UserName is empty; the
        /// password alone is not enough to turn CHAP on.
        /// </summary>
        public class ChapLoginInfo
        {
            public ChapLoginInfo(string userName, string password)
            {
                UserName = userName;
                Password = password;
            }

            public string UserName { get; private set; }
            public string Password { get; private set; }
        }

        public class DISK_EXTENT
        {
            /// <summary>
            /// Filled from MSFT_Partition DiskNumber; StartingOffset and ExtentLength come from the
            /// partition's Offset and Size, in bytes.
            /// </summary>
            public uint DiskNumber;
            public long StartingOffset;
            public long ExtentLength;
        }

        /// <summary>
        /// A volume the multipath driver has claimed.
        /// </summary>
        public class PeltaNoVolumeInfo
        {
            public string SerialNo;
            public string TargetName;
            /// <summary>
            /// Filled from the driver's VolumeName property.
            /// </summary>
            public string LUAdminName;
            public uint ArrayCount;
            public Array_Mode ArrayMode;
            public Target_Type TargetType;
            public string ArrayVersion;
            public string GroupManagementIP;

            public override string ToString()
            {
                return string.Format("SerialNo={0}, TargetName={1}, LUAdminName={2}, ArrayCount={3}, ArrayMode={4}, TargetType={5}, ArrayVersion={6}, GroupManagementIP={7}",
                    SerialNo, TargetName, LUAdminName, ArrayCount, ArrayMode, TargetType, ArrayVersion, GroupManagementIP);
            }
        }

        /// <summary>
        /// One object for each PELTANO_WMI_MPIO_PATH row; the path's counters go into the
        /// MPIOPathStats with the same PathId.
        /// </summary>
        public class MPIOPathInfo
        {
            public ulong PathId;
            public string InitiatorAddress;
            public string TargetAddress;
            public uint TargetPort;
            public string SessionId;
            public string State;

            public override string ToString()
            {
                // PathId is shown in hex, e.g. 255 as ff.
                return string.Format("PathId={0:x}, InitiatorAddress={1}, TargetAddress={2}:{3}, SessionId={4}, State={5}",
                    PathId, InitiatorAddress, TargetAddress, TargetPort, SessionId, State);
            }
        }

        /// <summary>
        /// GetMPIOPathList adds these in the same order as the MPIOPathInfo list, so entry i of
        /// each list describes the same path.
        /// </summary>
        public class MPIOPathStats
        {
            public ulong PathId;
            public ulong ReadRequests;
            public ulong WriteRequests;
            public ulong BytesRead;
            public ulong BytesWritten;
            public ulong Errors;

            public override string ToString()
            {
                return string.Format("PathId={0:x}, ReadRequests={1}, WriteRequests={2}, BytesRead={3}, BytesWritten={4}, Errors={5}",
                    PathId, ReadRequests, WriteRequests, BytesRead, BytesWritten, Errors);
            }
        }

        public class ArrayBinMapInfo
        {
            public string SerialNo;
            public uint ArrayCount;
            public uint BinCount;
            public uint BinMapVersion;
            /// <summary>
            /// Starts as an empty array, so ToString's string.Join has an array to join even when
            /// no binmap row was found.
            /// </summary>
            public string[] Arrays = new string[0];

            public override string ToString()
            {
                return string.Format("SerialNo={0}, ArrayCount={1}, BinCount={2}, BinMapVersion={3}, Arrays=[{4}]",
                    SerialNo, ArrayCount, BinCount, BinMapVersion, string.Join(",", Arrays));
            }
        }

        public class PeltaNoGroupManagementIPInfo
        {
            public string GroupName;
            /// <summary>
            /// Read with Convert.ToString, so a numeric GroupId arrives as text and a missing one
            /// as an empty string.
            /// </summary>
            public string GroupId;
            public string ManagementIP;

            public override string ToString()
            {
                return string.Format("GroupName={0}, GroupId={1}, ManagementIP={2}", GroupName, GroupId, ManagementIP);
            }
        }

        #endregion

        #region WMI access

        const string StorageNamespace = WMIHelperConstants.WMIStorageNamespace;
        const string CimV2Namespace = WMIHelperConstants.WMICimV2Namespace;
        const string WmiNamespace = WMIHelperConstants.WMIWMINamespace;
        /// <summary>
        /// CreateFile answers only for this exact name, compared ignoring case.
        /// </summary>
        const string NdsmDeviceName = @"\\.\Ndsm";
        const int ERROR_FILE_NOT_FOUND = 2;
        /// <summary>
        /// The Win32 "element not found" code. It is cast to IscsiError for "not found" results and
        /// has no name in that enum, so GetLastErrorMessage gives the Win32 text for it.
        /// </summary>
        const int ERROR_NOT_FOUND = 1168;
        /// <summary>
        /// The unchecked cast keeps the bit pattern 0x80004005 (-2147467259 as int). The
        /// int-returning methods use it for the same failure that Failed reports as
        /// IscsiError.ERROR_FAIL.
        /// </summary>
        const int E_FAIL = unchecked((int)0x80004005);
        /// <summary>
        /// Captures name="value" pairs from a WMI object path. The value may hold escaped
        /// characters: in Key="a\"b" group 1 is Key and group 2 is a\"b, which ReferenceKey then
        /// unescapes.
        /// </summary>
        static readonly Regex _referenceKey = new Regex("(\\w+)\\s*=\\s*\"((?:[^\"\\\\]|\\\\.)*)\"");

        static List<ManagementBaseObject> Query(string nameSpace, string wql)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(nameSpace, wql))
            {
                // ToList reads every row before the searcher is disposed, so callers can use the
                // rows afterwards; each call runs a new query with nothing cached.
                return searcher.Get().Cast<ManagementBaseObject>().ToList();
            }
        }

        static string Quote(string value)
        {
            // Backslashes are doubled before quotes are escaped; in the other order the backslash
            // added for a quote would be doubled too. C:\a'b becomes 'C:\\a\'b', and null becomes
            // ''.
            return "'" + (value ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'") + "'";
        }

        /// <summary>
        /// The value of a key in a WMI reference (object path), e.g. the SessionIdentifier of
        /// MSFT_iSCSISession.SessionIdentifier="...".
        /// </summary>
        static string ReferenceKey(object reference, string keyName)
        {
            // Convert.ToString turns a null reference into an empty string, which has no matches,
            // so a missing reference gives null.
            foreach (Match match in _referenceKey.Matches(Convert.ToString(reference)))
            {
                if (string.Equals(match.Groups[1].Value, keyName, StringComparison.OrdinalIgnoreCase))
                {
                    // The first key that matches, ignoring case, wins; \\ and \" are turned back
                    // into \ and ".
                    return match.Groups[2].Value.Replace("\\\\", "\\").Replace("\\\"", "\"");
                }
            }
            return null;
        }

        static void ParseUniqueId(object identifier, out ulong adapterUnique, out ulong adapterSpecific)
        {
            // "1a-2" gives 0x1a and 2. With no '-' the second half is 0; a part that is not hex
            // throws a FormatException, which the calling method's catch turns into a failure.
            string[] parts = Convert.ToString(identifier).Split('-');
            adapterUnique = ulong.Parse(parts[0], NumberStyles.HexNumber);
            adapterSpecific = parts.Length > 1 ? ulong.Parse(parts[1], NumberStyles.HexNumber) : 0;
        }

        static ISCSI_UNIQUE_SESSION_ID ParseSessionId(object identifier)
        {
            ISCSI_UNIQUE_SESSION_ID id;
            // The out arguments assign both fields of the local struct, which is all C# needs to
            // treat it as assigned.
            ParseUniqueId(identifier, out id.AdapterUnique, out id.AdapterSpecific);
            return id;
        }

        static ISCSI_UNIQUE_CONNECTION_ID ParseConnectionId(object identifier)
        {
            ISCSI_UNIQUE_CONNECTION_ID id;
            ParseUniqueId(identifier, out id.AdapterUnique, out id.AdapterSpecific);
            return id;
        }

        static ISCSI_AUTH_TYPES ParseAuthType(object authenticationType)
        {
            // The match ignores case; anything else, including a null value (empty after
            // Convert.ToString), means no authentication.
            switch (Convert.ToString(authenticationType).ToUpperInvariant())
            {
                case "ONEWAYCHAP": return ISCSI_AUTH_TYPES.ISCSI_CHAP_AUTH_TYPE;
                case "MUTUALCHAP": return ISCSI_AUTH_TYPES.ISCSI_MUTUAL_CHAP_AUTH_TYPE;
                default: return ISCSI_AUTH_TYPES.ISCSI_NO_AUTH_TYPE;
            }
        }

        static ISCSI_DIGEST_TYPES Digest(object isDigest)
        {
            // Convert.ToBoolean on null gives false, so a missing property reads as no digest.
            return Convert.ToBoolean(isDigest) ? ISCSI_DIGEST_TYPES.ISCSI_DIGEST_TYPE_CRC32C : ISCSI_DIGEST_TYPES.ISCSI_DIGEST_TYPE_NONE;
        }

        /// <summary>
        /// A method's ReturnValue as an initiator error code.
        /// </summary>
        static IscsiError ReturnValue(ManagementBaseObject outParams)
        {
            // A missing output object counts as success. Any ReturnValue is cast through
            // unchanged, including codes that have no name in IscsiError.
            return outParams == null ? IscsiError.ERROR_SUCCESS : (IscsiError)Convert.ToUInt32(outParams[WMIHelperConstants.WMIInvokeMethodReturnValue]);
        }

        static IscsiError Failed(string method, Exception ex)
        {
            // The exception is logged with its full text here; callers only get ERROR_FAIL, and
            // the int-returning methods turn that into E_FAIL.
            Log.Error("WindowsBridge.{0} failed: {1}", method, ex);
            return IscsiError.ERROR_FAIL;
        }

        /// <summary>
        /// The Win32_DiskDrive row of a \\.\PHYSICALDRIVEn device id, or null.
        /// </summary>
        static ManagementBaseObject DiskDrive(string deviceId)
        {
            // Quote doubles the backslashes, so \\.\PHYSICALDRIVE0 is written into the WQL string
            // as \\\\.\\PHYSICALDRIVE0. Only the first matching row is used.
            return Query(CimV2Namespace, "SELECT * FROM Win32_DiskDrive WHERE DeviceID=" + Quote(deviceId)).FirstOrDefault();
        }

        /// <summary>
        /// The multipath driver's record of the volume with this serial number, or null.
        /// </summary>
        static ManagementBaseObject DriverVolume(string serialNumber)
        {
            // Only the first row for the serial number is used; the others are ignored.
            return Query(WmiNamespace, "SELECT * FROM PELTANO_WMI_CLAIMED_VOLUME WHERE SerialNumber=" + Quote(serialNumber)).FirstOrDefault();
        }

        #endregion

        #region Initiator

        public static ulong GetTickCount64()
        {
            // Milliseconds from the Stopwatch timestamp, found by dividing by ticks per
            // millisecond. With Frequency 10,000,000 the divisor is 10,000, so a timestamp of
            // 25,000,000 gives 2500.
            return (ulong)(Stopwatch.GetTimestamp() / (Stopwatch.Frequency / 1000));
        }

        public static IscsiError GetInitiatorNodeName(ref string initiatorNodeName)
        {
            try
            {
                // The first iSCSI port found supplies the name; initiatorNodeName is left as
                // passed when there is none.
                foreach (ManagementBaseObject port in Query(StorageNamespace, "SELECT NodeAddress, ConnectionType FROM MSFT_InitiatorPort"))
                {
                    // ConnectionType 2 is iSCSI.
                    if (Convert.ToUInt16(port["ConnectionType"]) == 2)
                    {
                        initiatorNodeName = (string)port["NodeAddress"];
                        return IscsiError.ERROR_SUCCESS;
                    }
                }
                return (IscsiError)ERROR_NOT_FOUND;
            }
            catch (Exception ex)
            {
                return Failed("GetInitiatorNodeName", ex);
            }
        }

        /// <summary>
        /// The target names the initiator knows. With forceUpdate the targets are first
        /// rediscovered from the send-target portals.
        /// </summary>
        public static IscsiError ReportTargetIqns(bool forceUpdate, out List<string> targetIqns)
        {
            // Set before the try, so a caller gets an empty list, never null, even on failure.
            targetIqns = new List<string>();
            try
            {
                if (forceUpdate)
                {
                    // Update is called on the class itself rather than on an instance; a nonzero
                    // ReturnValue returns early and leaves the list empty.
                    using (ManagementClass targetClass = new ManagementClass(new ManagementScope(StorageNamespace), new ManagementPath("MSFT_iSCSITarget"), null))
                    using (ManagementBaseObject outParams = targetClass.InvokeMethod("Update", null, null))
                    {
                        IscsiError error = ReturnValue(outParams);
                        if (error != IscsiError.ERROR_SUCCESS)
                        {
                            return error;
                        }
                    }
                }
                targetIqns = Query(StorageNamespace, "SELECT NodeAddress FROM MSFT_iSCSITarget").Select(t => (string)t["NodeAddress"]).ToList();
                return IscsiError.ERROR_SUCCESS;
            }
            catch (Exception ex)
            {
                return Failed("ReportTargetIqns", ex);
            }
        }

        /// <summary>
        /// The portals a target is reached through, keyed by address.
        /// </summary>
        public static IscsiError ReportTargetPortals(string targetName, out Dictionary<string, TargetPortal> targetPortals)
        {
            targetPortals = new Dictionary<string, TargetPortal>();
            try
            {
                // Walks every target-to-portal association and keeps those whose target
                // NodeAddress equals targetName exactly, with case counting.
                foreach (ManagementBaseObject link in Query(StorageNamespace, "SELECT iSCSITarget, iSCSITargetPortal FROM MSFT_iSCSITargetToiSCSITargetPortal"))
                {
                    if (ReferenceKey(link["iSCSITarget"], "NodeAddress") != targetName)
                    {
                        continue;
                    }
                    string address = ReferenceKey(link["iSCSITargetPortal"], "TargetPortalAddress");
                    // One extra query for each matching link gives the portal's port number; a
                    // portal with no row of its own is skipped.
                    ManagementBaseObject portal = Query(StorageNamespace,
                        "SELECT TargetPortalAddress, TargetPortalPortNumber FROM MSFT_iSCSITargetPortal WHERE TargetPortalAddress=" + Quote(address)).FirstOrDefault();
                    // A second link to the same address is ignored, so the first port found for an
                    // address wins.
                    if (portal != null && !targetPortals.ContainsKey(address))
                    {
                        ISCSI_TARGET_PORTALW portalStruct = new ISCSI_TARGET_PORTALW { SymbolicName = string.Empty, Address = address, Socket = Convert.ToUInt16(portal["TargetPortalPortNumber"]) };
                        targetPortals.Add(address, new TargetPortal(portalStruct));
                    }
                }
                return IscsiError.ERROR_SUCCESS;
            }
            catch (Exception ex)
            {
                return Failed("ReportTargetPortals", ex);
            }
        }

        public static IscsiError ReportSendTargetPortals(out List<ISCSI_TARGET_PORTAL_INFO> sendTargetPortals)
        {
            sendTargetPortals = new List<ISCSI_TARGET_PORTAL_INFO>();
            try
            {
                foreach (ManagementBaseObject portal in Query(StorageNamespace,
                    "SELECT TargetPortalAddress, TargetPortalPortNumber, InitiatorInstanceName FROM MSFT_iSCSITargetPortal"))
                {
                    // InitiatorPortNumber uint.MaxValue marks the portal as usable from any
                    // initiator port; a null InitiatorInstanceName becomes an empty string.
                    sendTargetPortals.Add(new ISCSI_TARGET_PORTAL_INFO
                    {
                        InitiatorName = (string)portal["InitiatorInstanceName"] ?? string.Empty,
                        InitiatorPortNumber = uint.MaxValue,
                        SymbolicName = string.Empty,
                        Address = (string)portal["TargetPortalAddress"],
                        Socket = Convert.ToUInt16(portal["TargetPortalPortNumber"]),
                    });
                }
                return IscsiError.ERROR_SUCCESS;
            }
            catch (Exception ex)
            {
                return Failed("ReportSendTargetPortals", ex);
            }
        }

        public static IscsiError AddSendTargetPortal(string initiatorInstance, string address, uint initiatorPortNumber)
        {
            try
            {
                using (ManagementClass portalClass = new ManagementClass(new ManagementScope(StorageNamespace), new ManagementPath("MSFT_iSCSITargetPortal"), null))
                using (ManagementBaseObject inParams = portalClass.GetMethodParameters("New"))
                {
                    inParams["TargetPortalAddress"] = address;
                    // The port number comes from WMIiSCSIHelper.SendTargetPortNumber for every
                    // portal added here.
                    inParams["TargetPortalPortNumber"] = WMIiSCSIHelper.SendTargetPortNumber;
                    // The instance name is only sent when one is given; otherwise the property
                    // keeps its default.
                    if (!string.IsNullOrEmpty(initiatorInstance))
                    {
                        inParams["InitiatorInstanceName"] = initiatorInstance;
                    }
                    InitiatorPort initiatorPort = FindInitiatorPort(initiatorInstance, initiatorPortNumber);
                    // The source address is only set when the instance and port number match a
                    // port on the host; otherwise InitiatorPortalAddress is not sent.
                    if (initiatorPort != null)
                    {
                        inParams["InitiatorPortalAddress"] = initiatorPort.IpV4Address.ToString();
                    }
                    using (ManagementBaseObject outParams = portalClass.InvokeMethod("New", inParams, null))
                    {
                        return ReturnValue(outParams);
                    }
                }
            }
            catch (Exception ex)
            {
                return Failed("AddSendTargetPortal", ex);
            }
        }

        /// <summary>
        /// The initiator port (IP address) of an initiator instance and port number; null for all
        /// ports (uint.MaxValue) or a port the host does not have.
        /// </summary>
        static InitiatorPort FindInitiatorPort(string initiatorInstance, uint initiatorPortNumber)
        {
            Dictionary<string, InitiatorPort> initiatorPorts;
            InitiatorPort.GetInitiatorPorts(null, out initiatorPorts);
            // The instance name matches ignoring case and the port number must be equal.
            // uint.MaxValue, or a port the host lacks, finds nothing and gives null.
            return initiatorPorts.Values.FirstOrDefault(p => string.Equals(p.InstanceName, initiatorInstance, StringComparison.OrdinalIgnoreCase) && p.Port == initiatorPortNumber);
        }

        public static IscsiError RemoveSendTargetPortal(ISCSI_TARGET_PORTAL_INFO portalInfo, string initiatorInstance, uint initiatorPortNumber)
        {
            try
            {
                // The portal object is bound by its address key alone.
                string path = "MSFT_iSCSITargetPortal.TargetPortalAddress=" + Quote(portalInfo.Address);
                using (ManagementObject portal = new ManagementObject(new ManagementScope(StorageNamespace), new ManagementPath(path), null))
                using (ManagementBaseObject inParams = portal.GetMethodParameters("Remove"))
                {
                    inParams["TargetPortalAddress"] = portalInfo.Address;
                    inParams["TargetPortalPortNumber"] = portalInfo.Socket;
                    using (ManagementBaseObject outParams = portal.InvokeMethod("Remove", inParams, null))
                    {
                        return ReturnValue(outParams);
                    }
                }
            }
            catch (Exception ex)
            {
                return Failed("RemoveSendTargetPortal", ex);
            }
        }

        /// <summary>
        /// The connections of each session, by SessionIdentifier.
        /// </summary>
        static Dictionary<string, List<Connection>> SessionConnections()
        {
            // One query reads every connection into a dictionary keyed by ConnectionIdentifier.
            // Two rows with the same identifier make ToDictionary throw, which the calling
            // method's catch turns into ERROR_FAIL.
            var connections = Query(StorageNamespace,
                "SELECT ConnectionIdentifier, InitiatorAddress, InitiatorPortNumber, TargetAddress, TargetPortNumber FROM MSFT_iSCSIConnection")
                .ToDictionary(c => (string)c["ConnectionIdentifier"]);
            var result = new Dictionary<string, List<Connection>>();
            foreach (ManagementBaseObject link in Query(StorageNamespace, "SELECT iSCSISession, iSCSIConnection FROM MSFT_iSCSISessionToiSCSIConnection"))
            {
                string sessionIdentifier = ReferenceKey(link["iSCSISession"], "SessionIdentifier");
                ManagementBaseObject c;
                // A link is skipped when its session key is missing or its connection has no row.
                // The ?? gives TryGetValue an empty string in place of null, because a null key
                // would throw.
                if (sessionIdentifier == null || !connections.TryGetValue(ReferenceKey(link["iSCSIConnection"], "ConnectionIdentifier") ?? string.Empty, out c))
                {
                    continue;
                }
                List<Connection> list;
                if (!result.TryGetValue(sessionIdentifier, out list))
                {
                    // The new list is stored in the dictionary and in the local at once, so the
                    // Add below fills the stored list.
                    result[sessionIdentifier] = list = new List<Connection>();
                }
                list.Add(new Connection(ParseConnectionId(c["ConnectionIdentifier"]), (string)c["InitiatorAddress"], (string)c["TargetAddress"])
                {
                    InitiatorSocket = Convert.ToUInt16(c["InitiatorPortNumber"]),
                    TargetSocket = Convert.ToUInt16(c["TargetPortNumber"]),
                });
            }
            return result;
        }

        public static IscsiError GetActiveTargetSessions(out List<TargetSession> targetSessions)
        {
            targetSessions = new List<TargetSession>();
            try
            {
                // All connections are read once up front and then joined to the sessions in
                // memory, not queried per session.
                Dictionary<string, List<Connection>> connections = SessionConnections();
                foreach (ManagementBaseObject s in Query(StorageNamespace,
                    "SELECT SessionIdentifier, TargetNodeAddress, InitiatorInstanceName, IsHeaderDigest, IsDataDigest, AuthenticationType, IsConnected FROM MSFT_iSCSISession"))
                {
                    // Sessions that are no longer connected are left out of the result.
                    if (!Convert.ToBoolean(s["IsConnected"]))
                    {
                        continue;
                    }
                    string sessionIdentifier = (string)s["SessionIdentifier"];
                    List<Connection> sessionConnections;
                    // When no connection links exist for the session, the null this leaves is
                    // turned into an empty list by the TargetSession constructor.
                    connections.TryGetValue(sessionIdentifier, out sessionConnections);
                    targetSessions.Add(new TargetSession(ParseSessionId(sessionIdentifier), (string)s["InitiatorInstanceName"], (string)s["TargetNodeAddress"], sessionConnections)
                    {
                        HeaderDigest = Digest(s["IsHeaderDigest"]),
                        DataDigest = Digest(s["IsDataDigest"]),
                        AuthType = ParseAuthType(s["AuthenticationType"]),
                    });
                }
                return IscsiError.ERROR_SUCCESS;
            }
            catch (Exception ex)
            {
                return Failed("GetActiveTargetSessions", ex);
            }
        }

        /// <summary>
        /// The disks of a session (MSFT_iSCSISessionToDisk), with their device numbers and SCSI
        /// addresses from Win32_DiskDrive.
        /// </summary>
        public static IscsiError GetDevicesForSession(ISCSI_UNIQUE_SESSION_ID sessionId, out List<DeviceOnSession> devices)
        {
            devices = new List<DeviceOnSession>();
            try
            {
                foreach (ManagementBaseObject link in Query(StorageNamespace, "SELECT iSCSISession, Disk FROM MSFT_iSCSISessionToDisk"))
                {
                    string sessionIdentifier = ReferenceKey(link["iSCSISession"], "SessionIdentifier");
                    // The ids are compared as parsed numbers through the struct's field-wise
                    // Equals, so "1A-2" and "000000000000001a-0000000000000002" count as the same
                    // session.
                    if (sessionIdentifier == null || !ParseSessionId(sessionIdentifier).Equals(sessionId))
                    {
                        continue;
                    }
                    // Two more queries per matching link: MSFT_Disk by the link's ObjectId, then
                    // Win32_DiskDrive by the disk number.
                    ManagementBaseObject disk = Query(StorageNamespace,
                        "SELECT Number, Path FROM MSFT_Disk WHERE ObjectId=" + Quote(ReferenceKey(link["Disk"], "ObjectId"))).FirstOrDefault();
                    if (disk == null)
                    {
                        continue;
                    }
                    uint number = Convert.ToUInt32(disk["Number"]);
                    var device = new DeviceOnSession
                    {
                        DeviceNumber = number,
                        DeviceType = 7, // FILE_DEVICE_DISK
                        DeviceInterfaceType = "Disk",
                        DeviceInterfaceName = (string)disk["Path"],
                        LegacyName = @"\\.\PhysicalDrive" + number,
                    };
                    ManagementBaseObject drive = Query(CimV2Namespace,
                        "SELECT PNPDeviceID, SCSIPort, SCSIBus, SCSITargetId, SCSILogicalUnit FROM Win32_DiskDrive WHERE Index=" + number).FirstOrDefault();
                    // Without a Win32_DiskDrive row the device is still returned, with
                    // DeviceInstance null and a zero SCSI address.
                    if (drive != null)
                    {
                        device.DeviceInstance = (string)drive["PNPDeviceID"];
                        device.ScsiAddress.PortNumber = Convert.ToUInt32(drive["SCSIPort"]);
                        device.ScsiAddress.PathId = Convert.ToUInt32(drive["SCSIBus"]);
                        device.ScsiAddress.TargetId = Convert.ToUInt32(drive["SCSITargetId"]);
                        device.ScsiAddress.Lun = Convert.ToUInt32(drive["SCSILogicalUnit"]);
                    }
                    devices.Add(device);
                }
                return IscsiError.ERROR_SUCCESS;
            }
            catch (Exception ex)
            {
                return Failed("GetDevicesForSession", ex);
            }
        }

        /// <summary>
        /// Logs in to a target through MSFT_iSCSITarget.Connect from the initiator port's address
        /// to the portal. partialSuccess tells that a session was made, even when the login then
        /// reports an error.
        /// </summary>
        public static IscsiError LoginTarget(string targetName, bool isInformationalSession, string initiatorInstance, uint initiatorPortNumber,
            TargetPortal targetPortal, ulong securityFlags, object mappings, bool headerDigest, bool dataDigest, ChapLoginInfo chapInfo,
            uint keySize, byte[] key, bool isPersistent, out ISCSI_UNIQUE_SESSION_ID sessionId, out ISCSI_UNIQUE_CONNECTION_ID connectionId,
            out bool partialSuccess, bool isMultipathEnabled)
        {
            sessionId = new ISCSI_UNIQUE_SESSION_ID();
            connectionId = new ISCSI_UNIQUE_CONNECTION_ID();
            partialSuccess = false;
            try
            {
                // Looked up before the WMI call; when no port matches, Connect gets no source
                // address.
                InitiatorPort initiatorPort = FindInitiatorPort(initiatorInstance, initiatorPortNumber);

                using (ManagementClass targetClass = new ManagementClass(new ManagementScope(StorageNamespace), new ManagementPath("MSFT_iSCSITarget"), null))
                using (ManagementBaseObject inParams = targetClass.GetMethodParameters("Connect"))
                {
                    inParams["NodeAddress"] = targetName;
                    inParams["TargetPortalAddress"] = targetPortal.Address;
                    inParams["TargetPortalPortNumber"] = targetPortal.Socket;
                    inParams["InitiatorInstanceName"] = initiatorInstance;
                    if (initiatorPort != null)
                    {
                        inParams["InitiatorPortalAddress"] = initiatorPort.IpV4Address.ToString();
                    }
                    inParams["IsPersistent"] = isPersistent;
                    inParams["IsHeaderDigest"] = headerDigest;
                    inParams["IsDataDigest"] = dataDigest;
                    inParams["IsMultipathEnabled"] = isMultipathEnabled;
                    // Credentials without a user name (ConnectedTarget.GetChapCredentials for a target
                    // with no CHAP entry) log in without CHAP.
                    bool useChap = chapInfo != null && !string.IsNullOrEmpty(chapInfo.UserName);
                    // CHAP is one-way only here; any user name makes it ONEWAYCHAP, and the
                    // credentials are only sent in that case.
                    inParams["AuthenticationType"] = useChap ? "ONEWAYCHAP" : "NONE";
                    if (useChap)
                    {
                        inParams["ChapUsername"] = chapInfo.UserName;
                        inParams["ChapSecret"] = chapInfo.Password;
                    }
                    using (ManagementBaseObject outParams = targetClass.InvokeMethod("Connect", inParams, null))
                    {
                        // partialSuccess becomes true whenever Connect reports a created session,
                        // even when its ReturnValue below is an error code.
                        var session = outParams["CreatedSession"] as ManagementBaseObject;
                        if (session != null)
                        {
                            partialSuccess = true;
                            string sessionIdentifier = (string)session["SessionIdentifier"];
                            sessionId = ParseSessionId(sessionIdentifier);
                            List<Connection> connections;
                            // The connections are queried again after the login; the first
                            // connection listed for the new session gives connectionId, which
                            // stays zero when none is listed.
                            if (SessionConnections().TryGetValue(sessionIdentifier, out connections) && connections.Count > 0)
                            {
                                connectionId = connections[0].ConnectionId;
                            }
                        }
                        // The caller gets Connect's own ReturnValue whether or not a session was
                        // created.
                        return ReturnValue(outParams);
                    }
                }
            }
            catch (Exception ex)
            {
                return Failed("LoginTarget", ex);
            }
        }

        /// <summary>
        /// Logs out the parameter's session through MSFT_iSCSITarget.Disconnect, giving up after
        /// its LogoutTimeout (seconds); the result is also left in parameter.IscsiErr.
        /// </summary>
        public static IscsiError LogoutSession(LogoutSessionThreadParameter parameter)
        {
            TargetSession session = parameter.Session;
            // The Disconnect call runs on its own thread so the caller can stop waiting for it
            // after LogoutTimeout seconds.
            Thread worker = new Thread(() =>
            {
                try
                {
                    // The target is bound by its NodeAddress, and the session is picked by the id
                    // text below.
                    string path = "MSFT_iSCSITarget.NodeAddress=" + Quote(session.TargetNodeName);
                    using (ManagementObject target = new ManagementObject(new ManagementScope(StorageNamespace), new ManagementPath(path), null))
                    using (ManagementBaseObject inParams = target.GetMethodParameters("Disconnect"))
                    {
                        // The x16 form of the id, e.g. "000000000000001a-0000000000000002".
                        inParams["SessionIdentifier"] = session.SessionId.ToString();
                        using (ManagementBaseObject outParams = target.InvokeMethod("Disconnect", inParams, null))
                        {
                            parameter.IscsiErr = ReturnValue(outParams);
                        }
                    }
                }
                catch (ManagementException ex) when (ex.ErrorCode == ManagementStatus.NotFound)
                {
                    // A target object that no longer exists is reported as an invalid session id,
                    // the same value as ISDSC_LOGIN_NOT_FOUND.
                    parameter.IscsiErr = IscsiError.ISDSC_INVALID_SESSION_ID;
                }
                catch (Exception ex)
                {
                    parameter.IscsiErr = Failed("LogoutSession", ex);
                }
            });
            // A background thread cannot keep the process alive if Disconnect never returns.
            worker.IsBackground = true;
            worker.Start();
            // With LogoutTimeout 30 and a Disconnect that takes 45 s, the caller gets ERROR_FAIL
            // after 30 s; the thread still sets IscsiErr when it finishes at 45 s. A timeout of 0
            // or less skips this wait.
            if (parameter.LogoutTimeout > 0 && !worker.Join(TimeSpan.FromSeconds(parameter.LogoutTimeout)))
            {
                Log.Warning("WindowsBridge.LogoutSession timed out after {0} s, SessionId={1}", parameter.LogoutTimeout, session.SessionId);
                return IscsiError.ERROR_FAIL;
            }
            // After a successful timed Join this returns at once; with no timeout it is the only
            // wait, and it has no limit.
            worker.Join();
            return parameter.IscsiErr;
        }

        /// <summary>
        /// The persistent logins (MSFT_iSCSIPersistentLoginSession) by target name; count is
        /// their total.
        /// </summary>
        public static Dictionary<string, List<PERSISTENT_ISCSI_LOGIN_INFO>> GetPersistentLogins(out int count)
        {
            var logins = new Dictionary<string, List<PERSISTENT_ISCSI_LOGIN_INFO>>();
            count = 0;
            try
            {
                foreach (ManagementBaseObject p in Query(StorageNamespace,
                    "SELECT TargetNodeAddress, InitiatorInstanceName, InitiatorPortNumber, TargetPortalAddress, TargetPortalPortNumber, IsHeaderDigest, IsDataDigest, AuthenticationType FROM MSFT_iSCSIPersistentLoginSession"))
                {
                    // Each persistent login becomes one entry, with its portal, digest flags and
                    // authentication type copied from the WMI row.
                    var login = new PERSISTENT_ISCSI_LOGIN_INFO
                    {
                        TargetName = (string)p["TargetNodeAddress"],
                        InitiatorInstance = (string)p["InitiatorInstanceName"],
                        InitiatorPortNumber = Convert.ToUInt32(p["InitiatorPortNumber"]),
                        TgtPortal = new ISCSI_TARGET_PORTALW { SymbolicName = string.Empty, Address = (string)p["TargetPortalAddress"], Socket = Convert.ToUInt16(p["TargetPortalPortNumber"]) },
                        LoginOptions = new ISCSI_LOGIN_OPTIONS { HeaderDigest = Digest(p["IsHeaderDigest"]), DataDigest = Digest(p["IsDataDigest"]), AuthType = ParseAuthType(p["AuthenticationType"]) },
                    };
                    List<PERSISTENT_ISCSI_LOGIN_INFO> list;
                    if (!logins.TryGetValue(login.TargetName, out list))
                    {
                        logins[login.TargetName] = list = new List<PERSISTENT_ISCSI_LOGIN_INFO>();
                    }
                    list.Add(login);
                    // count matches the number of entries added. On an exception the entries
                    // gathered so far are still returned, with count matching them.
                    count++;
                }
            }
            catch (Exception ex)
            {
                Failed("GetPersistentLogins", ex);
            }
            return logins;
        }

        public static IscsiError RemovePersistentTarget(string initiatorInstance, uint initiatorPortNumber, string targetName, TargetPortal portal)
        {
            try
            {
                IscsiError error = (IscsiError)ERROR_NOT_FOUND;
                // The rows from Query are cast to ManagementObject so that Unregister can be
                // called on them.
                foreach (ManagementObject login in Query(StorageNamespace, "SELECT * FROM MSFT_iSCSIPersistentLoginSession WHERE TargetNodeAddress=" + Quote(targetName)))
                {
                    // Portal address, initiator port number and instance name must all match
                    // exactly, with case counting.
                    if ((string)login["TargetPortalAddress"] == portal.Address && Convert.ToUInt32(login["InitiatorPortNumber"]) == initiatorPortNumber
                        && (string)login["InitiatorInstanceName"] == initiatorInstance)
                    {
                        using (ManagementBaseObject outParams = login.InvokeMethod("Unregister", null, null))
                        {
                            // Every matching login is unregistered, and the result is the last
                            // one's ReturnValue; with no match the result stays ERROR_NOT_FOUND.
                            error = ReturnValue(outParams);
                        }
                    }
                }
                return error;
            }
            catch (Exception ex)
            {
                return Failed("RemovePersistentTarget", ex);
            }
        }

        public static string GetLastErrorMessage(int errorCode)
        {
            IscsiError error = (IscsiError)errorCode;
            // A code with a name gives that name: 0xEFFF0029 passed as an int gives
            // "ISDSC_TARGET_NOT_FOUND". Any other code, e.g. 1168, gives the Win32 message for
            // that number.
            return Enum.IsDefined(typeof(IscsiError), error) ? error.ToString() : new Win32Exception(errorCode).Message;
        }

        #endregion

        #region Disks and volumes

        public static int GetDiskCapacity(uint diskIndex, out ulong capacity)
        {
            capacity = 0;
            try
            {
                // MSFT_Disk.Size is in bytes. The method returns Win32 codes: 0, 2 when no disk
                // has this number, or E_FAIL.
                ManagementBaseObject disk = Query(StorageNamespace, "SELECT Size FROM MSFT_Disk WHERE Number=" + diskIndex).FirstOrDefault();
                if (disk == null)
                {
                    return ERROR_FILE_NOT_FOUND;
                }
                capacity = Convert.ToUInt64(disk["Size"]);
                return 0;
            }
            catch (Exception ex)
            {
                Failed("GetDiskCapacity", ex);
                return E_FAIL;
            }
        }

        /// <summary>
        /// The partitions (MSFT_Partition) whose access paths hold the volume's device id.
        /// </summary>
        static List<ManagementBaseObject> VolumePartitions(string volumeDeviceId)
        {
            // Every partition is read and filtered here, matching any access path against the
            // volume's device id ignoring case; a null AccessPaths counts as empty.
            return Query(StorageNamespace, "SELECT DiskNumber, Offset, Size, AccessPaths FROM MSFT_Partition")
                .Where(p => ((string[])p["AccessPaths"] ?? new string[0]).Any(a => string.Equals(a, volumeDeviceId, StringComparison.OrdinalIgnoreCase)))
                .ToList();
        }

        public static int GetVolumeDiskExtents(string volumeDeviceId, out List<DISK_EXTENT> extents)
        {
            extents = new List<DISK_EXTENT>();
            try
            {
                foreach (ManagementBaseObject partition in VolumePartitions(volumeDeviceId))
                {
                    extents.Add(new DISK_EXTENT
                    {
                        DiskNumber = Convert.ToUInt32(partition["DiskNumber"]),
                        StartingOffset = Convert.ToInt64(partition["Offset"]),
                        ExtentLength = Convert.ToInt64(partition["Size"]),
                    });
                }
                // A volume spread over two partitions gives two extents. No matching partition
                // gives ERROR_FILE_NOT_FOUND, with the list empty.
                return extents.Count > 0 ? 0 : ERROR_FILE_NOT_FOUND;
            }
            catch (Exception ex)
            {
                Failed("GetVolumeDiskExtents", ex);
                return E_FAIL;
            }
        }

        /// <summary>
        /// The drive letters and folders a volume is mounted at (its partition's access paths
        /// other than the volume's own \\?\Volume{...}\ name).
        /// </summary>
        public static List<string> GetMountPointsForVolume(string volumeDeviceId)
        {
            try
            {
                // Access paths "C:\" and "\\?\Volume{...}\" give just "C:\". On failure the list
                // is empty, the same as for a volume with no mount points.
                return VolumePartitions(volumeDeviceId).SelectMany(p => (string[])p["AccessPaths"])
                    .Where(a => !a.StartsWith(@"\\?\", StringComparison.Ordinal)).ToList();
            }
            catch (Exception ex)
            {
                Failed("GetMountPointsForVolume", ex);
                return new List<string>();
            }
        }

        public static string GetWin32CreateFileErrorMessage(string fileName, int errorCode)
        {
            // Gives e.g. "CreateFile(X) failed, Error=5: " followed by the Win32 message for code
            // 5.
            return string.Format("CreateFile({0}) failed, Error={1}: {2}", fileName, errorCode, new Win32Exception(errorCode).Message);
        }

        public static IscsiError GetBusTypeForDisk(string deviceId, ref BusType busType)
        {
            try
            {
                // The device id leads to Win32_DiskDrive, whose Index is looked up as
                // MSFT_Disk.Number to get the bus type.
                ManagementBaseObject drive = DiskDrive(deviceId);
                ManagementBaseObject disk = drive == null ? null :
                    Query(StorageNamespace, "SELECT BusType FROM MSFT_Disk WHERE Number=" + Convert.ToUInt32(drive["Index"])).FirstOrDefault();
                // A missing drive or disk returns ERROR_FILE_NOT_FOUND and leaves busType as
                // passed in.
                if (disk == null)
                {
                    return (IscsiError)ERROR_FILE_NOT_FOUND;
                }
                busType = (BusType)Convert.ToUInt16(disk["BusType"]);
                return IscsiError.ERROR_SUCCESS;
            }
            catch (Exception ex)
            {
                return Failed("GetBusTypeForDisk", ex);
            }
        }

        /// <summary>
        /// The key's last write time (FILETIME). Mono keeps each registry key as a folder holding
        /// values.xml, so that file's time is the key's.
        /// </summary>
        public static int RegQueryInfoKey(RegistryKey key, IntPtr lpClass, IntPtr lpcClass, IntPtr lpReserved, IntPtr lpcSubKeys,
            IntPtr lpcMaxSubKeyLen, IntPtr lpcMaxClassLen, IntPtr lpcValues, IntPtr lpcMaxValueNameLen, IntPtr lpcMaxValueLen,
            IntPtr lpcbSecurityDescriptor, out long lastWriteTime)
        {
            lastWriteTime = 0;
            // The first part is the hive and keeps its case; the subkey parts below are
            // lower-cased.
            string[] names = key.Name.Split('\\');
            // Mono keeps key folders in lower case.
            for (int i = 1; i < names.Length; i++)
            {
                names[i] = names[i].ToLowerInvariant();
            }
            // For HKEY_LOCAL_MACHINE the store is MONO_REGISTRY_PATH when set. Otherwise it is
            // "registry" two folders above the machine configuration file: for
            // /usr/lib/mono/4.5/machine.config that is /usr/lib/mono/registry. Any other hive is
            // read from .mono/registry in the personal folder.
            string store = names[0] == "HKEY_LOCAL_MACHINE"
                ? Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") ?? Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(System.Runtime.InteropServices.RuntimeEnvironment.SystemConfigurationFile)), "registry")
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".mono", "registry");
            // HKEY_LOCAL_MACHINE\SOFTWARE\Foo becomes store/LocalMachine/software/foo; every hive
            // other than HKEY_LOCAL_MACHINE maps to CurrentUser.
            string folder = Path.Combine(new[] { store, names[0] == "HKEY_LOCAL_MACHINE" ? "LocalMachine" : "CurrentUser" }.Concat(names.Skip(1)).ToArray());
            string file = Path.Combine(folder, "values.xml");
            // A key folder with no values.xml uses the folder's own time instead.
            string stamped = File.Exists(file) ? file : folder;
            if (!File.Exists(stamped) && !Directory.Exists(stamped))
            {
                return ERROR_FILE_NOT_FOUND;
            }
            // ToFileTimeUtc gives 100-nanosecond units since 1601 UTC, the FILETIME form.
            lastWriteTime = File.GetLastWriteTimeUtc(stamped).ToFileTimeUtc();
            return 0;
        }

        #endregion

        #region Multipath driver

        /// <summary>
        /// The driver's device (\\.\Ndsm) is there when the driver is loaded, i.e. when
        /// PELTANO_WMI_GLOBAL_METHODS has an instance; the handle stands for it.
        /// </summary>
        public static SafeFileHandle CreateFile(string fileName, int desiredAccess, int shareMode, IntPtr securityAttributes,
            int creationDisposition, int flagsAndAttributes, IntPtr templateFile)
        {
            try
            {
                // The device counts as present when its name matches and the driver's global
                // methods class has at least one instance.
                if (string.Equals(fileName, NdsmDeviceName, StringComparison.OrdinalIgnoreCase)
                    && Query(WmiNamespace, "SELECT InstanceName FROM PELTANO_WMI_GLOBAL_METHODS").Count > 0)
                {
                    // Handle value 1 with ownsHandle false: IsInvalid is false, and disposing the
                    // handle closes nothing.
                    return new SafeFileHandle(new IntPtr(1), false);
                }
            }
            catch (Exception ex)
            {
                Failed("CreateFile", ex);
            }
            // -1 is INVALID_HANDLE_VALUE, so IsInvalid is true for any other name, a missing
            // driver or a failed query.
            return new SafeFileHandle(new IntPtr(-1), false);
        }

        /// <summary>
        /// Shared by every caller of this class; CloseNdsmDevice takes it out atomically before
        /// disposing it.
        /// </summary>
        static Timer _notifyTimer;

        /// <summary>
        /// Sets the event each time the driver's TargetIpChangeCount moves (read every 5 s) until
        /// disabled or CloseNdsmDevice.
        /// </summary>
        public static IscsiError SetPeltaNoSetNotifyEvent(SafeFileHandle device, AutoResetEvent notifyEvent, DSM_TYPE_ASYNC_NOTIFY type, bool enable)
        {
            try
            {
                // Any earlier timer is stopped first, so at most one timer polls at a time and
                // disabling only needs this step.
                CloseNdsmDevice();
                if (!enable)
                {
                    return IscsiError.ERROR_SUCCESS;
                }
                Func<uint> readCount = () => Query(WmiNamespace, "SELECT TargetIpChangeCount FROM PELTANO_WMI_GLOBAL_METHODS")
                    .Select(g => Convert.ToUInt32(g["TargetIpChangeCount"])).FirstOrDefault();
                // The baseline is read before the timer starts, so only later changes set the
                // event. No instance gives 0 through FirstOrDefault.
                uint lastCount = readCount();
                // lastCount lives in the closure and is updated by the ticks. With a baseline of 3
                // and reads of 3, 3 and 4, the event is set once, at the third tick, 15 s in.
                _notifyTimer = new Timer(state =>
                {
                    try
                    {
                        uint count = readCount();
                        if (count != lastCount)
                        {
                            lastCount = count;
                            notifyEvent.Set();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed read is logged, and the timer keeps polling at its next tick.
                        Failed("SetPeltaNoSetNotifyEvent", ex);
                    }
                }, null, 5000, 5000);
                return IscsiError.ERROR_SUCCESS;
            }
            catch (Exception ex)
            {
                return Failed("SetPeltaNoSetNotifyEvent", ex);
            }
        }

        public static void CloseNdsmDevice()
        {
            // Interlocked.Exchange hands any one timer to a single caller, so two concurrent calls
            // cannot both dispose it.
            Timer timer = Interlocked.Exchange(ref _notifyTimer, null);
            if (timer != null)
            {
                timer.Dispose();
            }
        }

        public static IscsiError GetTargetArrayCount(string serialNumber, out int arrayCount, out Array_Mode arrayMode, out Target_Type targetType, out string arrayVersion)
        {
            // The defaults are set before the lookup, so not-found and failure return 0, Unknown
            // and an empty version.
            arrayCount = 0;
            arrayMode = Array_Mode.Unknown;
            targetType = Target_Type.Unknown;
            arrayVersion = string.Empty;
            try
            {
                ManagementBaseObject volume = DriverVolume(serialNumber);
                if (volume == null)
                {
                    return (IscsiError)ERROR_NOT_FOUND;
                }
                // The driver's uint is read and then cast to int.
                arrayCount = (int)Convert.ToUInt32(volume["ArrayCount"]);
                arrayMode = (Array_Mode)Convert.ToUInt32(volume["ArrayMode"]);
                targetType = (Target_Type)Convert.ToUInt32(volume["TargetType"]);
                arrayVersion = (string)volume["ArrayVersion"] ?? string.Empty;
                return IscsiError.ERROR_SUCCESS;
            }
            catch (Exception ex)
            {
                return Failed("GetTargetArrayCount", ex);
            }
        }

        /// <summary>
        /// The array's name of the volume on a disk (\\.\PHYSICALDRIVEn): 0, or 1167 when the driver
        /// has no record of the disk's serial number, 2 when there is no such disk.
        /// </summary>
        public static int GetLUAdminName(string deviceId, out string luAdminName)
        {
            luAdminName = null;
            try
            {
                ManagementBaseObject drive = DiskDrive(deviceId);
                if (drive == null)
                {
                    return ERROR_FILE_NOT_FOUND;
                }
                // The disk's Win32_DiskDrive SerialNumber is the key into the driver's claimed
                // volumes.
                ManagementBaseObject volume = DriverVolume((string)drive["SerialNumber"]);
                if (volume == null)
                {
                    return 1167; // ERROR_DEVICE_NOT_CONNECTED
                }
                luAdminName = (string)volume["VolumeName"];
                return 0;
            }
            catch (Exception ex)
            {
                Failed("GetLUAdminName", ex);
                // Any exception gives E_FAIL, after Failed has logged it.
                return E_FAIL;
            }
        }

        public static IscsiError GetMgmtIPForDisk(string deviceId, ref string managementIP)
        {
            try
            {
                ManagementBaseObject drive = DiskDrive(deviceId);
                ManagementBaseObject volume = drive == null ? null : DriverVolume((string)drive["SerialNumber"]);
                // No disk and no driver record both give ERROR_NOT_FOUND here, and managementIP
                // keeps its value from the caller.
                if (volume == null)
                {
                    return (IscsiError)ERROR_NOT_FOUND;
                }
                managementIP = (string)volume["GroupManagementIP"];
                return IscsiError.ERROR_SUCCESS;
            }
            catch (Exception ex)
            {
                return Failed("GetMgmtIPForDisk", ex);
            }
        }

        public static IscsiError GetPeltaNoClaimedVolumes(out List<PeltaNoVolumeInfo> volumes)
        {
            volumes = new List<PeltaNoVolumeInfo>();
            try
            {
                // Every claimed volume is returned, with no filter.
                foreach (ManagementBaseObject v in Query(WmiNamespace, "SELECT * FROM PELTANO_WMI_CLAIMED_VOLUME"))
                {
                    volumes.Add(new PeltaNoVolumeInfo
                    {
                        SerialNo = (string)v["SerialNumber"],
                        TargetName = (string)v["TargetName"],
                        LUAdminName = (string)v["VolumeName"],
                        ArrayCount = Convert.ToUInt32(v["ArrayCount"]),
                        ArrayMode = (Array_Mode)Convert.ToUInt32(v["ArrayMode"]),
                        TargetType = (Target_Type)Convert.ToUInt32(v["TargetType"]),
                        ArrayVersion = (string)v["ArrayVersion"],
                        GroupManagementIP = (string)v["GroupManagementIP"],
                    });
                }
                return IscsiError.ERROR_SUCCESS;
            }
            catch (Exception ex)
            {
                return Failed("GetPeltaNoClaimedVolumes", ex);
            }
        }

        public static IscsiError GetMPIOPathList(string serialNumber, out List<MPIOPathInfo> paths, out List<MPIOPathStats> pathStats)
        {
            paths = new List<MPIOPathInfo>();
            pathStats = new List<MPIOPathStats>();
            try
            {
                foreach (ManagementBaseObject p in Query(WmiNamespace, "SELECT * FROM PELTANO_WMI_MPIO_PATH WHERE SerialNumber=" + Quote(serialNumber)))
                {
                    // Each row fills one MPIOPathInfo and one MPIOPathStats with the same PathId,
                    // so the two lists stay index-aligned.
                    ulong pathId = Convert.ToUInt64(p["PathId"]);
                    paths.Add(new MPIOPathInfo
                    {
                        PathId = pathId,
                        InitiatorAddress = (string)p["InitiatorAddress"],
                        TargetAddress = (string)p["TargetAddress"],
                        TargetPort = Convert.ToUInt32(p["TargetPort"]),
                        SessionId = Convert.ToString(p["SessionId"]),
                        State = (string)p["State"],
                    });
                    pathStats.Add(new MPIOPathStats
                    {
                        PathId = pathId,
                        ReadRequests = Convert.ToUInt64(p["ReadRequests"]),
                        WriteRequests = Convert.ToUInt64(p["WriteRequests"]),
                        BytesRead = Convert.ToUInt64(p["BytesRead"]),
                        BytesWritten = Convert.ToUInt64(p["BytesWritten"]),
                        Errors = Convert.ToUInt64(p["Errors"]),
                    });
                }
                // A serial number with no paths gives ERROR_NOT_FOUND, with both lists empty.
                return paths.Count > 0 ? IscsiError.ERROR_SUCCESS : (IscsiError)ERROR_NOT_FOUND;
            }
            catch (Exception ex)
            {
                return Failed("GetMPIOPathList", ex);
            }
        }

        public static IscsiError GetArrayBinmapInfo(string serialNumber, out ArrayBinMapInfo binMapInfo)
        {
            // Built before the try, so the caller always gets an object with SerialNo set, even
            // when no row exists or the query fails.
            binMapInfo = new ArrayBinMapInfo { SerialNo = serialNumber };
            try
            {
                ManagementBaseObject b = Query(WmiNamespace, "SELECT * FROM PELTANO_WMI_ARRAY_BINMAP WHERE SerialNumber=" + Quote(serialNumber)).FirstOrDefault();
                if (b == null)
                {
                    return (IscsiError)ERROR_NOT_FOUND;
                }
                binMapInfo.ArrayCount = Convert.ToUInt32(b["ArrayCount"]);
                binMapInfo.BinCount = Convert.ToUInt32(b["BinCount"]);
                binMapInfo.BinMapVersion = Convert.ToUInt32(b["BinMapVersion"]);
                // A null Arrays property becomes an empty array, so ToString can still join it.
                binMapInfo.Arrays = (string[])b["Arrays"] ?? new string[0];
                return IscsiError.ERROR_SUCCESS;
            }
            catch (Exception ex)
            {
                return Failed("GetArrayBinmapInfo", ex);
            }
        }

        public static IscsiError GetPeltaNoGroupManagementIPInfo(out List<PeltaNoGroupManagementIPInfo> groups)
        {
            groups = new List<PeltaNoGroupManagementIPInfo>();
            try
            {
                foreach (ManagementBaseObject g in Query(WmiNamespace, "SELECT GroupName, GroupId, ManagementIP FROM PELTANO_WMI_GROUP_MGMT_IP"))
                {
                    groups.Add(new PeltaNoGroupManagementIPInfo { GroupName = (string)g["GroupName"], GroupId = Convert.ToString(g["GroupId"]), ManagementIP = (string)g["ManagementIP"] });
                }
                return IscsiError.ERROR_SUCCESS;
            }
            catch (Exception ex)
            {
                return Failed("GetPeltaNoGroupManagementIPInfo", ex);
            }
        }

        /// <summary>
        /// Turns the driver's tracing on or off for the functions in the mask
        /// (PELTANO_WMI_GLOBAL_METHODS.SetTraceParms); returns the driver's status.
        /// </summary>
        public static int SetTraceParms(EnableTrace enableTrace, TraceMask traceMask)
        {
            try
            {
                using (ManagementClass dsm = new ManagementClass(new ManagementScope(WmiNamespace), new ManagementPath("PELTANO_WMI_GLOBAL_METHODS"), null))
                {
                    int status = ERROR_NOT_FOUND;
                    // SetTraceParms is called on every instance of the class, each time with fresh
                    // input parameters.
                    foreach (ManagementObject instance in dsm.GetInstances())
                    {
                        ManagementBaseObject inParams = dsm.GetMethodParameters("SetTraceParms");
                        inParams["EnableTrace"] = (uint)enableTrace;
                        inParams["TraceMask"] = (uint)traceMask;
                        using (ManagementBaseObject outParams = instance.InvokeMethod("SetTraceParms", inParams, null))
                        {
                            // The result is the last instance's status: two instances reporting 0
                            // and then 5 give 5. With no instances it stays ERROR_NOT_FOUND.
                            status = (int)Convert.ToUInt32(outParams["status"]);
                        }
                    }
                    return status;
                }
            }
            catch (Exception ex)
            {
                Failed("SetTraceParms", ex);
                return E_FAIL;
            }
        }

        /// <summary>
        /// True when no one can answer a prompt: the console's input is not a terminal.
        /// </summary>
        public static bool IsHiddenConsoleWindow()
        {
            // True whenever standard input is redirected, e.g. piped from a file or run under a
            // service; nothing else is checked.
            return Console.IsInputRedirected;
        }

        #endregion
    }
}
