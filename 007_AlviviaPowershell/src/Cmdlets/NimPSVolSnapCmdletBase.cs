/*
 * Base class for PowerShell cmdlets that work with volumes, snapshots and snapshot collections on
 * a storage group over REST. SetupNimSession opens a session and builds volume, snapshot and
 * initiator helpers that share its REST client. CheckAlviviaOSRequirement then checks the array OS
 * version and records the array's features in the volume and snapshot helpers. Later formatting
 * and query methods consult those features to choose which fields to request and where to read
 * pool names. The remaining members turn REST records into PowerShell objects, search the
 * host-connected volumes returned by a threaded operation, validate user input, and turn
 * per-object failure dictionaries into ErrorRecords. The iSCSI discovery subnets are cached on the
 * instance until CleanUp, and console output from all instances is serialized through one static
 * lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Net;
using Alvivia.Common;
using Alvivia.Common.Configuration;
using Alvivia.Common.DataType;
using Alvivia.Common.Helpers;
using Alvivia.Common.Logging;
using Alvivia.Powershell.DataObjects;
using Alvivia.Powershell.Helper;
using Alvivia.Powershell.PSException;
using Alvivia.Powershell.PSOperations;
using MellaTia;
using Alvivia.RestHelper;
using PelreRix.WS;
using PelreRix.WS.V1;
using System.ServiceProcess;

namespace Alvivia.Powershell.Cmdlets
{
    /// <summary>
    /// Holds the per-connection session and helpers for derived cmdlets. Call SetupNimSession
    /// before any member that touches VolumeHelper, SnapshotHelper, InitiatorHelper or
    /// AlviviaSession, because all of them are null until then.
    /// </summary>
    public class NimPSVolSnapCmdletBase : NimPSCmdletBase
    {
        /// <summary>
        /// The three REST helpers are created together in SetupNimSession and all wrap the same
        /// session REST client, so they live and die with AlviviaSession.
        /// </summary>
        private RESTVolumeHelper m_volumeHelper;
        private RESTSnapshotHelper m_snapshotHelper;
        private RESTInitiatorHelper m_initiatorHelper;
        /// <summary>
        /// When set, this cmdlet is used as the parent for the threaded volume query instead of
        /// this instance; see GetConnectedAlviviaVolumes.
        /// </summary>
        private System.Management.Automation.PSCmdlet m_pscmdlet;
        private NimSession m_alviviaSession;
        /// <summary>
        /// Created on first read of AlviviaApplicationDataObj and then reused for the life of the
        /// instance.
        /// </summary>
        private ApplicationData _AlviviaApplicationDataObj;

        /// <summary>
        /// One static object shared by every instance and thread, so LogOnConsole calls from
        /// parallel work do not interleave their colour changes and lines.
        /// </summary>
        private static object _lock = new object();

        public static object LoggingConsoleLock
        {
            get { return _lock; }
            // Replacing the lock object while another thread holds the old one means the two
            // threads no longer exclude each other; only swap it while no console logging is
            // running.
            set { _lock = value; }
        }

        public RESTVolumeHelper VolumeHelper
        {
            get { return m_volumeHelper; }
            set { m_volumeHelper = value; }
        }

        public RESTSnapshotHelper SnapshotHelper
        {
            get { return m_snapshotHelper; }
            set { m_snapshotHelper = value; }
        }

        public RESTInitiatorHelper InitiatorHelper
        {
            get { return m_initiatorHelper; }
            set { m_initiatorHelper = value; }
        }

        public PSCmdlet Pscmdlet
        {
            get { return m_pscmdlet; }
            set { m_pscmdlet = value; }
        }

        /// <summary>
        /// Cache of the group's iSCSI discovery subnets. It is filled on the first iSCSI lookup in
        /// GetAlviviaGroupISCSIDiscoveryIPs and reset to null in CleanUp, so the next lookup after
        /// a cleanup fetches the subnets again.
        /// </summary>
        protected List<NsSubnet> AlviviaISCSIGroupDiscoveryIPSubnets { get; private set; }

        public NimSession AlviviaSession
        {
            get { return m_alviviaSession; }
            set { m_alviviaSession = value; }
        }

        protected ApplicationData AlviviaApplicationDataObj
        {
            get
            {
                // Lazy creation with no locking. Two threads reading this at the same time could
                // each build an instance, and the last one written is kept.
                if (_AlviviaApplicationDataObj == null)
                {
                    // UseDefaultDataIfMissing is passed so that construction does not depend on
                    // stored application data already existing.
                    _AlviviaApplicationDataObj = new ApplicationData(ApplicationData.DataIssues.UseDefaultDataIfMissing);
                }
                return _AlviviaApplicationDataObj;
            }
        }

        /// <summary>
        /// Only forwards the cmdlet name and the fallback error message ID to the base class, which
        /// uses them for its own error reporting.
        /// </summary>
        protected NimPSVolSnapCmdletBase(string cmdletname, MsgID ErrorMsgID = MsgID.ErrorMsgNotFound) : base(cmdletname, ErrorMsgID) { }

        protected override void SetupNimSession(IPAddress GroupMgmtIP)
        {
            // The session must exist first, because each helper below takes its RESTClient; the
            // helpers therefore all talk to the same group management address.
            AlviviaSession = CreateNimSession(GroupMgmtIP);
            VolumeHelper = new Alvivia.RestHelper.RESTVolumeHelper(AlviviaSession.RESTClient);
            SnapshotHelper = new Alvivia.RestHelper.RESTSnapshotHelper(AlviviaSession.RESTClient);
            InitiatorHelper = new Alvivia.RestHelper.RESTInitiatorHelper(AlviviaSession.RESTClient);
            // Routes the helpers' informational logging back through this cmdlet's delegate, so
            // REST activity appears in this cmdlet's log output.
            VolumeHelper.SetRESTHelperInfoLogDelegate(this, RESTHelperInfoLogDelegateMethod);
            SnapshotHelper.SetRESTHelperInfoLogDelegate(this, RESTHelperInfoLogDelegateMethod);
            InitiatorHelper.SetRESTHelperInfoLogDelegate(this, RESTHelperInfoLogDelegateMethod);
        }

        /// <summary>
        /// Checks for Alvivia OS Version API Compat
        /// </summary>
        /// <param name="checkMajorMinorVersion"></param>
        protected override void CheckAlviviaOSRequirement(string checkMajorMinorVersion)
        {
            // The version is read through VolumeHelper, so SetupNimSession must have run before
            // this method.
            string actualAlviviaOSVersion = String.Empty;
            this.VolumeHelper.GetAlviviaOSVersion(out actualAlviviaOSVersion);
            // The version is stored in the base class property NimOSVersion so that later code,
            // including the error message below, sees the value read here.
            NimOSVersion = string.Copy(actualAlviviaOSVersion);

            Log.Information("Alvivia OS version is: {0}", NimOSVersion);
            // The check compares the required major.minor version against the array's version. For
            // example, a requirement of "5.0" passes on an array at 5.1 and fails on one at 4.3.
            if (!VolumeHelper.IsAlviviaOSVersionGreaterOrEqual(checkMajorMinorVersion, NimOSVersion))
            {
                string errmsg = NimbleResourceManager.getFormattedString(MsgID.ErrNOSVer4CmdletNotSupported.ToString(),
                                                            CmdletName, checkMajorMinorVersion, NimOSVersion);
                PSVerboseLog(errmsg);
                // Throwing here stops the cmdlet before any feature flags are set, so no helper is
                // left with half-initialised feature state.
                throw new NimblePSException(errmsg, ErrorCategory.InvalidOperation);
            }

            //
            // Set the Array flags of the type ArrayFeature,
            // This will be queried subsequently throughout the life of this connection/helper.
            //
            this.VolumeHelper.SetArrayFeatures();
            // Only the volume and snapshot helpers get feature flags. Every IsFeatureSupported
            // call made later in this class goes through one of these two helpers.
            this.SnapshotHelper.SetArrayFeatures();
        }

        protected override void CloseNimSession()
        {
            // The false flag is passed through to the base overload unchanged; the reference is
            // cleared afterwards so later code cannot use a closed session.
            CloseNimSession(AlviviaSession, false);
            AlviviaSession = null;
        }

        /// <summary>
        /// Converts Alvivia Volume attribute information into a AlviviaVolume PS Object.
        /// </summary>
        /// <param name="record"></param>
        /// <param name="nimVolume"></param>
        /// <returns></returns>
        public NimbleVolume PSNimVolumeFormat(Volume record, NimbleVolume nimVolume = null)
        {
            // When an existing volume object is passed in, this freshly created one is thrown away
            // and the passed object is changed in place and returned.
            NimbleVolume res = new NimbleVolume();
            if (nimVolume != null)
            {
                // To update the properties of alvivia volume
                res = nimVolume;
            }
            else
            {
                res.SerialNumber = record.SerialNumber;
                res.NimbleVolumeName = record.Name;
                // A new object takes identity and size from the record. The cast to long truncates
                // whatever numeric type Size has.
                res.DiskSize = (long)record.Size;
            }

            res.Clone = record.Clone;
            // Objects built here always describe a volume, never a snapshot, so Snapshot is always
            // false.
            res.Snapshot = false;
            res.BaseSnapshotName = record.BaseSnapName;
            res.ParentVolumeName = record.ParentVolName;
            res.PoolName = record.PoolName;
            // The group IP is filled in only while it still holds the initial placeholder and a
            // REST client exists. A value already set, for example read from the registry, is
            // never overwritten.
            if (res.GroupManagementIP.Equals(NimbleVolume.INITIAL_STRING_VALUE, StringComparison.OrdinalIgnoreCase)
                    && AlviviaSession != null && AlviviaSession.RESTClient != null)
            {
                // group mgmt ip not retrieved from the registry so explicitly set it to AlviviaVolume object
                res.GroupManagementIP = AlviviaSession.RESTClient.GroupAddr;
            }

            // Arrays that do not support target-scoped snapshots get VOLUME scope, so callers
            // always receive a scope string whichever way the array reports it.
            if (VolumeHelper.IsFeatureSupported(ArrayFeature.TargetScopedSnapshot))
            {
                res.ISCSITargetScope = record.IscsiTargetScope.ToString();
            }
            else
            {
                res.ISCSITargetScope = (NsTargetScope.VOLUME).ToString();
            }

            return res;
        }

        /// <summary>
        /// Converts Snapshot attribute information into a Snapshot PS Object.
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        protected AlviviaSnapshot PSNimSnapshotFormat(Snapshot record, Dictionary<string, string> snapshotIdToPoolName)
        {
            // Requires a live session: GroupAddr is parsed as an IP address, and IPAddress.Parse
            // throws on null or malformed text.
            AlviviaSnapshot res = new AlviviaSnapshot();
            res.GroupMgmtIP = IPAddress.Parse(AlviviaSession.RESTClient.GroupAddr);
            res.Name = record.Name;
            // The array reports creation time as Unix time; the helper converts it to a local
            // DateTime.
            res.CreationTime = RESTHelperBase.UnixDateTimeToCShapLocalDateTime((long)record.CreationTime);
            res.AlviviaVolumeName = record.VolName;
            res.SnapshotCollectionName = record.SnapCollectionName;

            // VSS metadata.
            NsKeyValue metatdata = SnapshotHelper.FindMetadata(record, "vss_ns_snapshot_set_id");
            // A snapshot counts as VSS when the snapshot-set-id metadata key exists with a
            // non-empty value. The value itself is not checked.
            res.VSS = metatdata != null && !string.IsNullOrEmpty(metatdata.Value);
            metatdata = SnapshotHelper.FindMetadata(record, "vss_ns_verify");
            if (metatdata != null && !string.IsNullOrEmpty(metatdata.Value))
            {
                // VerifyBackup and SkipDatabaseVerification are true only when the value is
                // exactly "1". A missing key leaves the property at its default, and any other
                // value, such as "true", sets it to false.
                res.VerifyBackup = metatdata.Value.Equals("1");
            }
            metatdata = SnapshotHelper.FindMetadata(record, "vss_ns_skip_db_verification");
            if (metatdata != null && !string.IsNullOrEmpty(metatdata.Value))
            {
                res.SkipDatabaseVerification = metatdata.Value.Equals("1");
            }
            metatdata = SnapshotHelper.FindMetadata(record, "ns_app");
            if (metatdata != null && !string.IsNullOrEmpty(metatdata.Value))
            {
                res.Application = metatdata.Value;
            }

            // Each pair of keys names the same objects two ways. ParseMetadataTuple prefers the
            // names key and falls back to the ids key.
            res.AppConsistentObjects = ParseMetadataTuple(record, "ns_app_consistent_object_ids", "ns_app_consistent_object_names");
            res.CrashConsistentObjects = ParseMetadataTuple(record, "ns_crash_consistent_object_ids", "ns_crash_consistent_object_names");

            // Newer arrays return pool, online and writable state on the snapshot record itself.
            // These fields are only in the record if they were requested, as GetNimSnapshots does
            // when this feature is present.
            if (SnapshotHelper.IsFeatureSupported(ArrayFeature.SnapshotDetailsFromSnapcoll))
            {
                //
                // Array supports the new MR namespace.
                //
                res.PoolName = record.PoolName;
                res.OnlineSnapshot = (bool)record.Online;
                res.WritableSnapshot = (bool)record.Writable;
            }
            else
            {                
                // Older arrays rely on the caller's map from snapshot ID to pool name. A snapshot
                // ID missing from the map makes the dictionary indexer throw KeyNotFoundException.
                res.PoolName = snapshotIdToPoolName[record.Id];
            }
            return res;
        }

        protected AlviviaSnapshotCollection PSNimSnapshotcollFormat(global::PelreRix.WS.V1.SnapshotCollection record)
        {
            // Builds only name, volume collection name and creation time. Group IP, snapshots and
            // replication state are left unset, unlike PSNimSnapshotCollectionFormat.
            return new AlviviaSnapshotCollection()
            {
                Name = record.Name,
                VolumeCollectionName = record.VolcollName,
                CreationTime = RESTHelperBase.UnixDateTimeToCShapLocalDateTime((long)record.CreationTime),
            };
        }

        /// <summary>
        /// Returns set of volumes connected to windows  which are currently online, offline volume will not be returned
        /// </summary>
        /// <returns>Key is volume serial number</returns>
        public Dictionary<string, NimbleVolume> GetConnectedAlviviaVolumes(
                                                        bool getVolcollDetails = false,
                                                        bool getDetailsForSpecificMgmtIp = false)
        {
            // This empty dictionary is returned only if the code below does not reach the
            // assignment from the response; otherwise the response's own dictionary is returned,
            // with whatever comparer it was built with.
            Dictionary<string, NimbleVolume> ConnectedAlviviaVolumes = new Dictionary<string, NimbleVolume>(System.StringComparer.OrdinalIgnoreCase);
            PSOperation GetNimVolOprn;

            System.Management.Automation.PSCmdlet ThreadedExecuterParent = null;
            GetNimVolResponse GetNimVolResponseResponse = null;
            GetNimVolRequest GetNimVolRequestObj;

            GetNimVolRequestObj = new GetNimVolRequest();
            // Detailed and GetVolcollDetails are both driven by getVolcollDetails, so asking for
            // volume collection details also asks for the detailed listing.
            GetNimVolRequestObj.Detailed = getVolcollDetails;
            GetNimVolRequestObj.GetDetailsForSpecificMgmtIp = getDetailsForSpecificMgmtIp;
            if (getVolcollDetails)
            {
                GetNimVolRequestObj.GetVolcollDetails = true;
            }

            GetNimVolOprn = new GetNimVolOperation(GetNimVolRequestObj);

            // The threaded executor needs a PSCmdlet parent. A cmdlet created by another cmdlet
            // passes the outer one through Pscmdlet; otherwise this instance is the parent.
            if (Pscmdlet != null)
            {
                ThreadedExecuterParent = Pscmdlet;
            }
            else
            {
                ThreadedExecuterParent = this;
            }

            // Run blocks until the operation finishes. The using block disposes the executor even
            // when one of the checks below throws.
            using (ThreadedExecutor ThreadedExecuterObj = new ThreadedExecutor(GetNimVolOprn, ThreadedExecuterParent))
            {
                ThreadedExecuterObj.Run();
                // The response is cast with "as", so a response of another type is treated the
                // same as a missing one.
                GetNimVolResponseResponse = GetNimVolOprn.Response as GetNimVolResponse;
                if (GetNimVolResponseResponse == null)
                {
                    string VariableName = StringHelper.GetVariableName(() => GetNimVolResponseResponse);
                    string ErrMsg = NimbleResourceManager.getFormattedString(MsgID.errValCannotNulType.ToString(), VariableName);
                    PSVerboseLog(ErrMsg);
                    // The message names the variable that came back null; it is built from the
                    // lambda, so renaming the variable changes the text.
                    throw new ArgumentNullException(ErrMsg);
                }

                if (GetNimVolResponseResponse.ErrorCode != MsgID.Success)
                {
                    MsgID ErrCode = GetNimVolResponseResponse.ErrorCode;
                    string ErrMsg = NimbleResourceManager.getFormattedString(ErrCode.ToString());
                    PSVerboseLog(ErrMsg);

                    // The operation's error code and its internal message go into the exception,
                    // so the caller sees the array or host detail and not just the generic text
                    // logged above.
                    throw new NimblePSException(GetNimVolResponseResponse.ErrorCode,
                        GetNimVolResponseResponse.InternalErrorMessage, ErrorCategory.NotSpecified);
                }

                ConnectedAlviviaVolumes = GetNimVolResponseResponse.NimbleVolumes;
            }
            return ConnectedAlviviaVolumes;
        }

        /// <summary>
        /// Searches the Alvivia Volume, which is being accessed from the specified accesspath 
        /// </summary>
        /// <param name="AlviviaVolumeAccessPath"></param>
        /// <returns>null if has no mout point as the specified accesspath</returns>
        protected NimbleVolume SearchAlviviaVolumeByAccessPath(string AlviviaVolumeAccessPath, Dictionary<string, NimbleVolume> ConnectedAlviviaVolumes)
        {
            // Returns the first volume in dictionary order with a mount point matching the path
            // under WindowsPathHelper's comparison. If two volumes both match, which one is
            // returned depends on enumeration order.
            foreach (KeyValuePair<string, NimbleVolume> kv in ConnectedAlviviaVolumes)
            {
                foreach (VolumeInfo vol in kv.Value.WindowsVolumes)
                {
                    foreach (string mountpoint in vol.MountPoints)
                    {
                        if (WindowsPathHelper.CompareTwoWindowsPaths(AlviviaVolumeAccessPath, mountpoint))
                        {
                            return kv.Value;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Searches the Alvivia Volume as per specified name
        /// </summary>
        /// <param name="AlviviaVolumeName"></param>
        /// <returns>null if there are no matching volumes or there are multiple volumes by name</returns>
        protected NimbleVolume SearchAlviviaVolumeByName(string AlviviaVolumeName, string PoolName, Dictionary<string, NimbleVolume> ConnectedAlviviaVolumes)
        {
            IEnumerable<KeyValuePair<string, NimbleVolume>> volumesFilteredOnPoolName;

            if (!string.IsNullOrEmpty(PoolName))
            {
                // Pool and volume names are compared with the default ordinal, case-sensitive
                // Equals, while the dictionary keys are serial numbers. A volume with a null
                // PoolName or name throws here.
                volumesFilteredOnPoolName = ConnectedAlviviaVolumes.Where(kv => kv.Value.PoolName.Equals(PoolName));
            }
            else
            {
                volumesFilteredOnPoolName = ConnectedAlviviaVolumes;
            }

            IEnumerable<KeyValuePair<string, NimbleVolume>> volumesFilteredOnVolumeName
                                                            = volumesFilteredOnPoolName.Where(kv => kv.Value.NimbleVolumeName.Equals(AlviviaVolumeName));

            // Duplicate names are treated as not found. For example, two volumes named "db" in
            // pools "p1" and "p2" give null when PoolName is empty, but the "p1" volume when
            // PoolName is "p1". Count() runs the filter again on each call.
            if (volumesFilteredOnVolumeName.Count() > 1)
            {
                Log.Error("SearchAlviviaVolumeByName: Multiple Alvivia volumes found, returning null.");
                return null;
            }
            else if (volumesFilteredOnVolumeName.Count() == 1)
            {
                //work is done return the volume
                return volumesFilteredOnVolumeName.ElementAt(0).Value;
            }

            Log.Error("SearchAlviviaVolumeByName: No Alvivia volume found, returning null.");
            return null;
        }

        /// <summary>
        /// Searches the Alvivia Volume as per specified serial number
        /// </summary>
        /// <param name="AlviviaVolumeName"></param>
        /// <returns>null if matching volume are not found</returns>
        protected NimbleVolume SearchAlviviaVolumeBySerialNum(string AlviviaVolumeSerialNum, Dictionary<string, NimbleVolume> ConnectedAlviviaVolumes)
        {
            foreach (KeyValuePair<string, NimbleVolume> kv in ConnectedAlviviaVolumes)
            {
                // Serial numbers are compared without regard to case, so "ABC123" and "abc123"
                // match.
                if (kv.Value.SerialNumber.Equals(AlviviaVolumeSerialNum, StringComparison.InvariantCultureIgnoreCase))
                {
                    return kv.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches the Alvivia Volume as per specified Windows volume
        /// </summary>
        /// <param name="AlviviaVolumeName"></param>
        /// <returns>null if matching windows volume are not found</returns>
        public NimbleVolume SearchAlviviaVolumeByWindowsVolumeName(string WindowsVolumeName, Dictionary<string, NimbleVolume> ConnectedAlviviaVolumes)
        {
            foreach (KeyValuePair<string, NimbleVolume> kv in ConnectedAlviviaVolumes)
            {
                foreach (VolumeInfo vol in kv.Value.WindowsVolumes)
                {
                    foreach (string mountpoint in vol.MountPoints)
                    {
                        // Unlike SearchAlviviaVolumeByAccessPath, this is a plain case-insensitive
                        // string equality, so "E:" does not match a mount point stored as "E:\".
                        if (mountpoint.Equals(WindowsVolumeName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return kv.Value;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get Alvivia Mount Points
        /// </summary>
        /// <returns>all mount points of the connected volumes</returns>
        protected List<string> GetMountPoints(Dictionary<string, NimbleVolume> ConnectedAlviviaVolumes)
        {
            // Every mount point of every connected volume, in dictionary order, with duplicates
            // kept. An empty input gives an empty list.
            List<string> mounts = new List<string>();
            foreach (KeyValuePair<string, NimbleVolume> kv in ConnectedAlviviaVolumes)
            {
                foreach (VolumeInfo vol in kv.Value.WindowsVolumes)
                {
                    foreach (string mountpoint in vol.MountPoints)
                    {
                        mounts.Add(mountpoint);
                    }
                }
            }

            return mounts;
        }

        /// <summary>
        /// Parse Metadata Object for metadata
        /// </summary>
        /// <param name="snap"></param>
        /// <param name="MetaDataIds"></param>
        /// <param name="MetaDataNames"></param>
        /// <returns></returns>
        protected AlviviaAppMetadataObject[] ParseMetadataTuple(Snapshot snap, string MetaDataIds, string MetaDataNames)
        {
            List<AlviviaAppMetadataObject> res = new List<AlviviaAppMetadataObject>();

            // A snapshot with no metadata at all gives an empty array, as does one where neither
            // key has a non-blank value.
            if (snap.Metadata != null)
            {
                NsKeyValue metatdata = null;
                string[] keyvaluepairs = null;

                metatdata = SnapshotHelper.FindMetadata(snap, MetaDataNames);
                if (metatdata == null || string.IsNullOrWhiteSpace(metatdata.Value))
                {
                    // this cover the case if array doesn't have the feature to save group name
                    metatdata = SnapshotHelper.FindMetadata(snap, MetaDataIds);
                    // Both the names key and the ids key are tried in turn; only when both are
                    // missing or blank does the method return early.
                    if (metatdata == null || string.IsNullOrWhiteSpace(metatdata.Value))
                    {
                        // return empty arrary
                        return res.ToArray();
                    }
                }

                // Values are tab-separated and each piece becomes one object. For example, "a\tb"
                // gives two objects, and "a\t" also gives two, the second built from an empty
                // string.
                keyvaluepairs = metatdata.Value.Split('\t');
                foreach (string kv in keyvaluepairs)
                {
                    res.Add(new AlviviaAppMetadataObject(kv));
                }
            }

            return res.ToArray();
        }


        /// <summary>
        /// Validate the From/To time ranges
        /// </summary>
        /// <param name="From"></param>
        /// <param name="To"></param>
        protected void ValidateDateRanges(DateTime? From, DateTime? To)
        {
            // A null value or DateTime.MinValue both mean the bound was not supplied, so neither
            // is range-checked.
            if (From != null && From != DateTime.MinValue)
            {
                // Each supplied bound must fall inside the range that RESTHelperBase accepts as a
                // valid Unix time; otherwise the parameter is rejected by name.
                if (!RESTHelperBase.IsValidUnixDateTime((DateTime)From))
                {
                    string errMsg = NimbleResourceManager.getFormattedString(MsgID.ErrPSParamDateTimeRange
                            .ToString(), StringHelper.GetVariableName(() => From));
                    PSVerboseLog(errMsg);
                    throw new PSArgumentException(errMsg, StringHelper.GetVariableName(() => From));
                }
            }

            if (To != null && To != DateTime.MinValue)
            {
                if (!RESTHelperBase.IsValidUnixDateTime((DateTime)To))
                {
                    string errMsg = NimbleResourceManager.getFormattedString(MsgID.ErrPSParamDateTimeRange
                            .ToString(), StringHelper.GetVariableName(() => To));
                    PSVerboseLog(errMsg);
                    throw new PSArgumentException(errMsg, StringHelper.GetVariableName(() => To));
                }
            }

            // From after To is rejected only when both bounds are supplied. Equal values pass, so
            // a From and To of the same instant selects a single moment.
            if (From != null && To != null && From != DateTime.MinValue && To != DateTime.MinValue && From > To)
            {
                string errMsg = NimbleResourceManager.getFormattedString(MsgID.ErrPSParamDateTimeFromAfterTo
                        .ToString(), StringHelper.GetVariableName(() => From), StringHelper.GetVariableName(() => To));
                PSVerboseLog(errMsg);
                throw new PSArgumentException(errMsg, StringHelper.GetVariableName(() => From) + ", " + StringHelper.GetVariableName(() => To));
            }
        }

        protected AlviviaSnapshotCollection PSNimSnapshotCollectionFormat(SnapshotCollection snapCollrecord, List<Snapshot> snapshots)
        {
            AlviviaSnapshotCollection res = new AlviviaSnapshotCollection();

            //
            // Store the snapshot ID's and mapped them to the Pool Name for each snapshot.
            //
            Dictionary<string, string> snapshotIdToPoolName = new Dictionary<string, string>();

            // Requires an open session; the group address string becomes the collection's
            // GroupMgmtIP.
            res.GroupMgmtIP = AlviviaSession.RESTClient.GroupAddr.ToString();
            res.Name = snapCollrecord.Name;
            res.CreationTime = RESTHelperBase.UnixDateTimeToCShapLocalDateTime((long)snapCollrecord.CreationTime);
            res.VolumeCollectionName = snapCollrecord.VolcollName;

            //
            // Old array and New arrays support the PoolName on the Snapshot attirbutes.
            //
            // In addition the NEW array also supports SyncReplication from the snapshot-collection.
            //
            if (SnapshotHelper.IsFeatureSupported(ArrayFeature.SnapshotDetailsFromSnapcoll))
            {
                //
                // Array supports the new MR namespace.
                //
                if (!String.IsNullOrWhiteSpace(snapCollrecord.SrepOwnerName))
                {
                    // The sync replication owner is copied only on arrays with the newer snapshot
                    // details, and only when it is not blank; otherwise SyncReplOwner keeps its
                    // default.
                    res.SyncReplOwner = snapCollrecord.SrepOwnerName;
                }
            }
            else
            {
                //
                // Array supports does not the new MR namespace so get the mapping from the snapshot-ID to the volume-Pool-Name.
                //
                snapshots.ForEach(s => snapshotIdToPoolName.Add(s.Id, VolumeHelper.GetVolumeObjectById(s.VolId, new HashSet<string>() { Volume.POOL_NAME }).PoolName));
            }

            List<AlviviaSnapshot> tempList = new List<AlviviaSnapshot>();
            // Snapshots are formatted in the order the caller supplied, and each one reads the
            // pool map built above when the array lacks the newer details.
            foreach (Snapshot record in snapshots)
            {
                tempList.Add(PSNimSnapshotFormat(record, snapshotIdToPoolName));
            }

            res.Snapshots = tempList.ToArray();
            // IsReplica is cast to bool, so the record must carry that field.
            res.IsReplicated = (bool)snapCollrecord.IsReplica;
            return res;
        }

        /// <summary>
        /// Turns each failed volume into an ErrorRecord whose target object is the volume. A server
        /// exception contributes the array's specific message text; any other exception contributes
        /// its own Message.
        /// </summary>
        protected List<ErrorRecord> FormatDisconnectAlviviaVolumePSErrorRecord(Dictionary<Volume, Exception> FailedToDisConnectVolumes)
        {
            //Display Invalid Values of NimObjectName
            List<ErrorRecord> psFailedObj = new List<ErrorRecord>();
            ErrorRecord psErrR;
            // Records are produced in the dictionary's enumeration order, one per failed volume;
            // an empty input gives an empty list.
            foreach (var kvp in FailedToDisConnectVolumes)
            {
                psErrR = new ErrorRecord(
                        new NimblePSException(MsgID.errPSDisconVolFailed, kvp.Key.Name, ErrorCategory.NotSpecified),
                        MsgID.errPSDisconVolFailed.ToString(),
                        ErrorCategory.ConnectionError,
                        kvp.Key);
                if (kvp.Value is GroupMgmtServerException)
                {
                    GroupMgmtServerException serverException = kvp.Value as GroupMgmtServerException;
                    // GetSpecificErrorRecord pulls a single message out of the server exception,
                    // so ErrorDetails shows the array's reason and not the wrapper text.
                    global::PelreRix.WS.Message mess = RESTHelperBase.GetSpecificErrorRecord(serverException);
                    psErrR.ErrorDetails = new ErrorDetails(mess.Text);
                }
                else
                {
                    psErrR.ErrorDetails = new ErrorDetails(kvp.Value.Message);
                }

                psFailedObj.Add(psErrR);
            }
            return psFailedObj;
        }

        /// <summary>
        /// Same pattern as the disconnect formatter, but with the volume-removal message and error
        /// ID.
        /// </summary>
        protected List<ErrorRecord> FormatDeleteAlviviaVolumePSErrorRecord(Dictionary<Volume, Exception> FailedToDeleteVolumes)
        {
            //Display Invalid Values of NimObjectName
            List<ErrorRecord> psFailedObj = new List<ErrorRecord>();
            ErrorRecord psErrR;
            foreach (var kvp in FailedToDeleteVolumes)
            {
                psErrR = new ErrorRecord(
                        new NimblePSException(MsgID.errPsRemVolErr, kvp.Key.Name, ErrorCategory.NotSpecified),
                        MsgID.errPsRemVolErr.ToString(),
                        ErrorCategory.ConnectionError,
                        kvp.Key);
                if (kvp.Value is GroupMgmtServerException)
                {
                    GroupMgmtServerException serverException = kvp.Value as GroupMgmtServerException;
                    global::PelreRix.WS.Message mess = RESTHelperBase.GetSpecificErrorRecord(serverException);
                    psErrR.ErrorDetails = new ErrorDetails(mess.Text);
                }
                else
                {
                    psErrR.ErrorDetails = new ErrorDetails(kvp.Value.Message);
                }

                psFailedObj.Add(psErrR);
            }
            return psFailedObj;
        }

        /// <summary>
        /// Same pattern for failed snapshot removals; the target object of each ErrorRecord is the
        /// snapshot record.
        /// </summary>
        protected List<ErrorRecord> FormatDeleteAlviviaSnapshotPSErrorRecord(Dictionary<global::PelreRix.WS.V1.Snapshot, Exception> FailedToDeleteVolumes)
        {
            //Display Invalid Values of NimObjectName
            List<ErrorRecord> psFailedObj = new List<ErrorRecord>();
            ErrorRecord psErrR;
            foreach (var kvp in FailedToDeleteVolumes)
            {
                psErrR = new ErrorRecord(
                        new NimblePSException(MsgID.FailedRemoveSnapshot, kvp.Key.Name, ErrorCategory.NotSpecified),
                        MsgID.errPSDisconVolFailed.ToString(),
                        ErrorCategory.ConnectionError,
                        kvp.Key);
                if (kvp.Value is GroupMgmtServerException)
                {
                    GroupMgmtServerException serverException = kvp.Value as GroupMgmtServerException;
                    global::PelreRix.WS.Message mess = RESTHelperBase.GetSpecificErrorRecord(serverException);
                    psErrR.ErrorDetails = new ErrorDetails(mess.Text);
                }
                else
                {
                    psErrR.ErrorDetails = new ErrorDetails(kvp.Value.Message);
                }

                psFailedObj.Add(psErrR);
            }
            return psFailedObj;
        }

        /// <summary>
        /// Same pattern for failed cluster resource removals; these records are classed as
        /// DeviceError, not ConnectionError.
        /// </summary>
        protected List<ErrorRecord> FormatDeleteClusterResourceAlviviaVolumePSErrorRecord(
            Dictionary<Volume, Exception> FailedToDeleteResourceVolumes)
        {
            //Display Invalid Values of NimObjectName
            List<ErrorRecord> psFailedObj = new List<ErrorRecord>();
            ErrorRecord psErrR;
            foreach (var kvp in FailedToDeleteResourceVolumes)
            {
                psErrR = new ErrorRecord(
                        new NimblePSException(MsgID.FailedToRemoveClusterRecourceVolume, kvp.Key.Name, ErrorCategory.NotSpecified),
                        MsgID.FailedToRemoveClusterRecourceVolume.ToString(),
                        ErrorCategory.DeviceError,
                        kvp.Key);
                if (kvp.Value is GroupMgmtServerException)
                {
                    GroupMgmtServerException serverException = kvp.Value as GroupMgmtServerException;
                    global::PelreRix.WS.Message mess = RESTHelperBase.GetSpecificErrorRecord(serverException);
                    psErrR.ErrorDetails = new ErrorDetails(mess.Text);
                }
                else
                {
                    psErrR.ErrorDetails = new ErrorDetails(kvp.Value.Message);
                }

                psFailedObj.Add(psErrR);
            }
            return psFailedObj;
        }

        /// <summary>
        /// Same pattern for volumes whose initiator group could not be disassociated.
        /// </summary>
        protected List<ErrorRecord> FormatAlviviaVolumeDisassociateInitiatorGroupPSErrorRecord(Dictionary<Volume, Exception> FailedToDeleteVolumes)
        {
            //Display Invalid Values of NimObjectName
            List<ErrorRecord> psFailedObj = new List<ErrorRecord>();
            ErrorRecord psErrR;
            foreach (var kvp in FailedToDeleteVolumes)
            {
                psErrR = new ErrorRecord(
                        new NimblePSException(MsgID.FailedDisassociateInitiatorGrpWithVol, kvp.Key.Name, ErrorCategory.NotSpecified),
                        MsgID.FailedDisassociateInitiatorGrpWithVol.ToString(),
                        ErrorCategory.ConnectionError,
                        kvp.Key);

                if (kvp.Value is GroupMgmtServerException)
                {
                    GroupMgmtServerException serverException = kvp.Value as GroupMgmtServerException;
                    global::PelreRix.WS.Message mess = RESTHelperBase.GetSpecificErrorRecord(serverException);
                    psErrR.ErrorDetails = new ErrorDetails(mess.Text);
                }
                else
                {
                    psErrR.ErrorDetails = new ErrorDetails(kvp.Value.Message);
                }
                psFailedObj.Add(psErrR);
            }
            return psFailedObj;
        }

        /// <summary>
        /// Keys here are mount point paths, not volumes, so the path itself becomes the ErrorRecord
        /// target.
        /// </summary>
        protected List<ErrorRecord> FormatDeleteMountPointPSErrorRecord(Dictionary<string, Exception> FailedToDeleteMountPoint)
        {
            //Display Invalid Values
            List<ErrorRecord> psFailedObj = new List<ErrorRecord>();
            ErrorRecord psErrR;
            foreach (var kvp in FailedToDeleteMountPoint)
            {
                psErrR = new ErrorRecord(
                        new NimblePSException(MsgID.errPsRemMountPtErr, kvp.Key, ErrorCategory.NotSpecified),
                        MsgID.errPSDisconVolFailed.ToString(),
                        ErrorCategory.ConnectionError,
                        kvp.Key);

                // There is no server-exception branch here; the exception's own Message is always
                // used.
                psErrR.ErrorDetails = new ErrorDetails(kvp.Value.Message);
                psFailedObj.Add(psErrR);
            }
            return psFailedObj;
        }

        /// <summary>
        /// 1. Return no discovery IP's if the access protocol of the volume ACL is not iSCSI
        /// 2. Return all the discovery IP's if the Initiator Group contains no subnets
        /// 3. Returns discovery IP's based on the Initiator Group subnets in the volume.
        /// </summary>
        /// <param name="vol"></param>
        /// <returns></returns>
        protected List<string> GetAlviviaGroupISCSIDiscoveryIPs(Volume vol)
        {
            // IPs are collected in a list with no de-duplication. If several access records lead
            // to the same discovery IP, it appears once for each record.
            List<string> res = new List<string>();
            //
            // Discovery IP's only apply when the volume ACL uses iSCSI
            //
            if (!IsISCSIProcotolACL(vol))
            {
                // Discovery IP therefore n/a
                return res;
            }

            // Get All the iSCSI discovery IP's.
            if (AlviviaISCSIGroupDiscoveryIPSubnets == null)
            {
                // Fetched from the group once per instance and reused for later volumes until
                // CleanUp clears the cache.
                AlviviaISCSIGroupDiscoveryIPSubnets = new RESTGroupHelper(AlviviaSession.RESTClient).GetiSCSIDiscoverySubnets();
            }

            // No iSCSI discovery IP's were found so return back empty set
            if (AlviviaISCSIGroupDiscoveryIPSubnets.Count == 0)
            {
                return res;
            }

            // Iterated without a null check; IsISCSIProcotolACL above already returned early for a
            // null or empty list.
            foreach (NsAccessControlRecord rec in vol.AccessControlRecords)
            {
                //
                // Valid scenario when the ACL does not have an initiator group
                //
                if (string.IsNullOrEmpty(rec.InitiatorGroupId) && string.Equals(rec.InitiatorGroupName, "*"))
                {
                    // No initiator group to look up for this ACL
                    continue;
                }

                HashSet<string> columns = new HashSet<string>() {
                                    PelreRix.WS.V1.InitiatorGroup.ID,
                                    PelreRix.WS.V1.InitiatorGroup.NAME,
                                    PelreRix.WS.V1.InitiatorGroup.TARGET_SUBNETS
                                };

                // Only the ID, name and target subnet columns are requested. A group that cannot
                // be found gives null, and that record adds no IPs.
                PelreRix.WS.V1.InitiatorGroup initgroup = InitiatorHelper.GetInitiatorGroupByName(rec.InitiatorGroupName, columns);
                if (initgroup != null)
                {
                    // Go Thru all the initgrp iSCSI target subnets (mostly 1) and return that discovery subnet
                    if (initgroup.TargetSubnets == null || initgroup.TargetSubnets.Count == 0)
                    {
                        // No subnets found in the Initiator Group, return back a default
                        foreach (NsSubnet subnet in AlviviaISCSIGroupDiscoveryIPSubnets)
                        {
                            // No need to add in discovery IP's that are set to NULL
                            if (!string.IsNullOrEmpty(subnet.DiscoveryIp))
                            {
                                res.Add(subnet.DiscoveryIp);
                            }
                        }
                        // Dont contine logic below
                        continue;
                    }

                    foreach (NsTargetSubnet DiscoverSubnet in initgroup.TargetSubnets)
                    {
                        // Subnets are matched by label, ignoring case. A label the group subnets
                        // do not contain, or a matched subnet with no discovery IP, adds nothing.
                        NsSubnet tg = AlviviaISCSIGroupDiscoveryIPSubnets.Find(item => DiscoverSubnet.Label.Equals(item.Label, StringComparison.InvariantCultureIgnoreCase));
                        // tg not found if initiator group is assigned to some other subnet labels/names
                        if (tg != null && !string.IsNullOrEmpty(tg.DiscoveryIp))
                        {
                            res.Add(tg.DiscoveryIp);
                        }
                    }
                }
            }
            return res;
        }

        protected bool IsISCSIProcotolACL(Volume vol)
        {
            // Only the first access record decides the protocol; later records are not inspected.
            // Null or empty lists give false.
            if (vol.AccessControlRecords != null && vol.AccessControlRecords.Count > 0)
            {
                return (vol.AccessControlRecords[0].AccessProtocol == NsAccessProtocol.ISCSI);
            }

            return false;
        }

        protected bool IsISCSIProcotol(Volume vol, PelreRix.WS.V1.InitiatorGroup InitiatorGroupObj)
        {
            // The volume's own access records win. The initiator group's protocol is used only
            // when the records are not iSCSI, and a null group then gives false.
            if (IsISCSIProcotolACL(vol))
            {
                // Small performance optimization
                return true;
            }
            else if (InitiatorGroupObj != null)
            {
                return (InitiatorGroupObj.AccessProtocol == NsAccessProtocol.ISCSI);
            }
            return false;
        }

        protected bool IsFCProcotolACL(Volume vol)
        {
            // Same first-record rule as the iSCSI check.
            if (vol.AccessControlRecords != null && vol.AccessControlRecords.Count > 0)
            {
                return (vol.AccessControlRecords[0].AccessProtocol == NsAccessProtocol.FC);
            }

            return false;
        }

        protected bool IsFCProcotol(Volume vol, PelreRix.WS.V1.InitiatorGroup InitiatorGroupObj)
        {
            // Same order as IsISCSIProcotol: volume access records first, then the supplied
            // initiator group, if any.
            if (IsFCProcotolACL(vol))
            {
                // Small performance optimization
                return true;
            }
            else if (InitiatorGroupObj != null)
            {
                return (InitiatorGroupObj.AccessProtocol == NsAccessProtocol.FC);
            }
            return false;
        }

        protected override void CleanUp()
        {
            // To prevent memory leaks
            VolumeHelper = null;
            // Clearing the discovery subnet cache means a later lookup on this instance fetches
            // the subnets again from the current session.
            InitiatorHelper = null;
            AlviviaSession = null;
            AlviviaISCSIGroupDiscoveryIPSubnets = null;
            // The base cleanup runs last, after this class has dropped its own references.
            base.CleanUp();
        }

        /// <summary>
        /// Same pattern and message ID as
        /// FormatAlviviaVolumeDisassociateInitiatorGroupPSErrorRecord; both produce identical
        /// records for the same input.
        /// </summary>
        protected List<ErrorRecord> FormatDisassociateInitiatorGroupFromVolumePSErrorRecord(Dictionary<Volume, Exception> InputList)
        {
            //Display Invalid Values of NimObjectName
            List<ErrorRecord> psFailedObj = new List<ErrorRecord>();
            ErrorRecord psErrR;
            foreach (var kvp in InputList)
            {
                psErrR = new ErrorRecord(
                        new NimblePSException(MsgID.FailedDisassociateInitiatorGrpWithVol, kvp.Key.Name, ErrorCategory.NotSpecified),
                        MsgID.FailedDisassociateInitiatorGrpWithVol.ToString(),
                        ErrorCategory.ConnectionError,
                        kvp.Key);

                if (kvp.Value is GroupMgmtServerException)
                {
                    GroupMgmtServerException serverException = kvp.Value as GroupMgmtServerException;
                    global::PelreRix.WS.Message mess = RESTHelperBase.GetSpecificErrorRecord(serverException);
                    psErrR.ErrorDetails = new ErrorDetails(mess.Text);
                }
                else
                {
                    psErrR.ErrorDetails = new ErrorDetails(kvp.Value.Message);
                }
                psFailedObj.Add(psErrR);
            }
            return psFailedObj;
        }

        // <summary>
        /// validate volume collection
        /// </summary>
        /// <param name="volumeCollection"></param>
        public VolumeCollection ValidateVolCollection(string VolumeCollectionName, bool appConsistentSnap, ref VolumeCollection volCollObj)
        {
            // An empty or null name skips every check; null is then returned and also written
            // through the ref parameter, overwriting whatever it held.
            VolumeCollection VolCollObjOut = null;

            if (!string.IsNullOrEmpty(VolumeCollectionName))
            {
                // Names are checked against HasSpecialCharacter before any REST call, so an
                // invalid name fails fast and is shown in red on the console.
                if (HasSpecialCharacter(VolumeCollectionName))
                {
                    string errMsg = string.Format("Invalid characters found in volume collection name:{0}", VolumeCollectionName);
                    LogOnConsole(errMsg, ConsoleColor.Red);
                    Log.Information(errMsg);
                    throw new PSArgumentException(errMsg, StringHelper.GetVariableName(() => VolumeCollectionName));
                }

                // A null column set is passed to the lookup; a null result means the collection
                // does not exist on the group.
                VolCollObjOut = VolumeHelper.GetVolumeCollectionObject(VolumeCollectionName, null);
                if (VolCollObjOut == null)
                {
                    string errMsg = NimbleResourceManager.getFormattedString(MsgID.errPSObjectNotFoundErr.ToString()
                                                    , StringHelper.GetVariableName(() => VolumeCollectionName)
                                                    , VolumeCollectionName);
                    PSVerboseLog(errMsg);
                    throw new PSArgumentException(errMsg, StringHelper.GetVariableName(() => VolumeCollectionName));
                }


                // For application consistent snapshot create validate volume collection is app based, otherwise
                // appSync fails with volume collection does not contains applications.
                if (appConsistentSnap)
                {
                    // Validate app sync type is VSS
                    if (VolCollObjOut.AppSync != NsAppSyncType.VSS)
                    {
                        string errMsg = NimbleResourceManager.getFormattedString(MsgID.ErrVolHasNoApp.ToString()
                                                        , VolumeCollectionName);
                        PSVerboseLog(errMsg);
                        throw new PSArgumentException(errMsg);
                    }
                }
            }

            // The ref parameter and the return value always hold the same object.
            volCollObj = VolCollObjOut;
            return VolCollObjOut;
        }

        public SnapshotCollection ValidateSnapCollection(string SnapshotCollectionName, string VolumeCollectionName
            , AlviviaSnapshotCollection SnapshotCollectionObject, ref SnapshotCollection SnapshotCollectionToClone)
        {
            // When neither a name nor an object is supplied, null is returned and also written
            // through the ref parameter.
            SnapshotCollection retSnapCollObj = null;

            // Set snapshot collection to clone volume collection
            // Validate the supplied snapshot Name
            if (!string.IsNullOrEmpty(SnapshotCollectionName))
            {
                // Snapshot collection names are looked up within a volume collection, so a name
                // without a volume collection name is rejected as an incomplete argument set.
                if (!string.IsNullOrEmpty(VolumeCollectionName))
                {
                    PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.msgObjectFound.ToString()
                                        , StringHelper.GetVariableName(() => SnapshotCollectionName) + "=" + SnapshotCollectionName));

                    List<SnapshotCollection> allSnapCollOfVolCollObjs = SnapshotHelper.GetSnapshotCollectionByName(SnapshotCollectionName
                                                                                                                        , VolumeCollectionName);

                    if (allSnapCollOfVolCollObjs.Count == 0)
                    {
                        string errMsg = NimbleResourceManager.getFormattedString(MsgID.errPSObjectNotFoundErr.ToString()
                                                        , StringHelper.GetVariableName(() => SnapshotCollectionName)
                                                        , SnapshotCollectionName);
                        PSVerboseLog(errMsg);
                        throw new PSArgumentException(errMsg, StringHelper.GetVariableName(() => SnapshotCollectionName));
                    }
                    else
                    {
                        // When several collections match, the first one the helper returned is
                        // used.
                        retSnapCollObj = allSnapCollOfVolCollObjs[0];
                    }
                }
                else
                {
                    string errMsg = NimbleResourceManager.getFormattedString(MsgID.errPSNeedAllKindArgument.ToString());
                    PSVerboseLog(errMsg);
                    throw new PSArgumentException(errMsg, StringHelper.GetVariableName(() => SnapshotCollectionName));
                }
            }
            else if (SnapshotCollectionObject != null)
            {
                PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.msgObjectFound.ToString()
                                        , StringHelper.GetVariableName(() => SnapshotCollectionObject) + "=" + SnapshotCollectionObject.Name));

                List<SnapshotCollection> allSnapCollOfVolCollObjs = SnapshotHelper.GetSnapshotCollectionByName(SnapshotCollectionObject.Name
                                                                                        , SnapshotCollectionObject.VolumeCollectionName);
                if (allSnapCollOfVolCollObjs.Count == 0)
                {
                    string errMsg = NimbleResourceManager.getFormattedString(MsgID.errPSObjectNotFoundErr.ToString()
                                                    , StringHelper.GetVariableName(() => SnapshotCollectionObject)
                                                    , SnapshotCollectionObject.Name);
                    PSVerboseLog(errMsg);
                    throw new PSArgumentException(errMsg, StringHelper.GetVariableName(() => SnapshotCollectionObject));
                }
                else
                {
                    retSnapCollObj = allSnapCollOfVolCollObjs[0];
                }
            }

            SnapshotCollectionToClone = retSnapCollObj;
            return retSnapCollObj;
        }


        // <summary>
        /// check special characters in the volume name, snapshot name and volume collection name
        /// </summary>
        /// <param name="toCheck"></param>
        /// <returns></returns>
        public static bool HasSpecialCharacter(string toCheck)
        {
            // A name is valid when it starts with a letter or digit and continues with letters,
            // digits, hyphens, colons or periods. For example, "vol-1.a" returns false, while
            // "-vol", "vol_1" and the empty string return true.
            System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex("^[a-zA-Z0-9][a-zA-Z0-9-:.]*$");
            if (rg.IsMatch(toCheck))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// check if the name used as 
        /// </summary>
        /// <param name="serverException"></param>
        /// <param name="name"></param>
        public void handleException(GroupMgmtServerException serverException, string name)
        {
            //although check for volume not found is not recommended check for code 255 (NS_ERR_OWNER_NOT_FOUND)
            //is not working as intended. While deleting volume on the parter, it returns "user credentials changed".
            //probable reason could be that pool is disconnected due to volume no showing up.
            //so use the HTTPStatusCode and message to determine this code.

            if ((serverException.HTTPStatusCode == System.Net.HttpStatusCode.NotFound &&
                    serverException.ContainsError(NsError.SM_ENOENT)))
            {
                string errMsg = NimbleResourceManager.getFormattedString(MsgID.ErrVolumeNotFound.ToString()
                                                , name);

                // Any other server error returns without throwing, so callers must still deal with
                // the exception themselves.
                throw new NimblePSException(errMsg, serverException, ErrorCategory.NotSpecified);
            }
        }

        /// <summary>
        /// check if array mgmt ip is present in the registry
        /// </summary>
        /// <param name="ipToSearch"></param>
        /// <returns></returns>
        public static bool IsArrayMgmtIPPresentInRegKey(string ipToSearch)
        {
            // Verify if this IP is part of the registry 
            var RegKeyIp = Helper.NWTConfigHelper.GetGrpMgmtIpsList();

            // The comparison is on text, ignoring case, so the address must be written the same
            // way as the stored entry to match.
            foreach (var IPInReg in RegKeyIp)
            {
                if (String.Equals(IPInReg.ToString(), ipToSearch, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// this function logs the message on the console
        /// </summary>
        /// <param name="message"></param>
        /// <param name="Color"></param>
        public static void LogOnConsole(string message, System.ConsoleColor Color = System.ConsoleColor.Cyan)
        {
            lock (LoggingConsoleLock)
            {
                // Any message starting with "Fail", in any case, is forced to red whatever colour
                // was asked for. For example, "Failed to connect" and "failover done" are both
                // red.
                if (message.StartsWith("Fail", StringComparison.OrdinalIgnoreCase))
                {
                    Console.ForegroundColor = System.ConsoleColor.Red;
                }
                else
                {
                    Console.ForegroundColor = Color;
                }
                Console.WriteLine(message);
                // The colour is reset inside the lock, so the next caller starts from the
                // console's default colour.
                Console.ResetColor();
            }
        }

        public static bool IsClusterServicePresent()
        {
            // Look for the cluster service among the services on this computer (Win32_Service).
            // The Windows failover cluster service is named ClusSvc; its presence is taken to
            // mean this host is a cluster node.
            return new WMIWinServiceHelper(new WMIHost((WMIWindowsNodeAddress)null)).Get(Constants.CLUSTER_SERVICE_NAME) != null;
        }


        protected List<AlviviaSnapshot> GetNimSnapshots(SnapshotCollection tempSnapcol)
        {
            Dictionary<string, string> snapshotIdToPoolName = new Dictionary<string, string>();
            HashSet<string> columns;

            //
            // Array Supports Pool Name on the Snapshot (Both the Old and New Array)
            //
            if (SnapshotHelper.IsFeatureSupported(ArrayFeature.SnapshotDetailsFromSnapcoll))
            {
                columns = new HashSet<string>() {
                                Snapshot.ID, Snapshot.NAME, Snapshot.CREATION_TIME,
                                Snapshot.VOL_ID, Snapshot.VOL_NAME,
                                Snapshot.SNAP_COLLECTION_ID, Snapshot.SNAP_COLLECTION_NAME,
                                Snapshot.METADATA, Snapshot.SIZE, Snapshot.POOL_NAME,   // Arrays >= 5.0 support this.
                                Snapshot.ONLINE,                                        // Arrays >= 5.0 support this.
                                Snapshot.WRITABLE                                       // Arrays >= 5.0 support this.
                            };
            }
            else
            {
                columns = new HashSet<string>() {
                                Snapshot.ID, Snapshot.NAME, Snapshot.CREATION_TIME,
                                Snapshot.VOL_ID, Snapshot.VOL_NAME,
                                Snapshot.SNAP_COLLECTION_ID, Snapshot.SNAP_COLLECTION_NAME,
                                Snapshot.METADATA, Snapshot.SIZE,
                                Snapshot.ONLINE,
                                Snapshot.WRITABLE
                            };
            }
            // Snapshots come back ordered by creation time, and the returned list keeps that
            // order.
            var snaps = SnapshotHelper.GetSnapshotsOfSnapCollection(tempSnapcol, columns, Snapshot.CREATION_TIME, true);
            //
            // Map snapshot ID's to the Pool name by using the ID attribute of the snapshot-collection namespace and Pool Name of volume namespace.
            //
            snaps.ForEach(s => snapshotIdToPoolName.Add(s.Id, VolumeHelper.GetVolumeObjectById(s.VolId, new HashSet<string>() { Volume.POOL_NAME }).PoolName));

            var ress = new List<AlviviaSnapshot>();

            foreach (Snapshot s in snaps)
            {
                ress.Add(PSNimSnapshotFormat(s, snapshotIdToPoolName));
            }

            return ress;
        }

        //
        // Finds All the snapshot collections
        // for the given volume collection.
        //
        public void FindAllSnapshotCollection(string volCollName, ref List<SnapshotCollection> snapCollObjList,
            out SnapshotCollection secondLatestSnapcoll, out SnapshotCollection latestSnapcoll)
        {
            IOrderedEnumerable<SnapshotCollection> sortedSnaps;

            // get ids and name only
            HashSet<string> columns = new HashSet<string>() { SnapshotCollection.NAME, SnapshotCollection.CREATION_TIME
                                                                , SnapshotCollection.ID, SnapshotCollection.VOLCOLL_NAME
                                                                , SnapshotCollection.METADATA};

            // Only name, creation time, ID, volume collection name and metadata are fetched. The
            // ref list is replaced with the helper's result.
            snapCollObjList = SnapshotHelper.GetAllSnapshotCollectionOfVolColl(volCollName, columns);
            // OrderByDescending is lazy, so each ElementAt below re-sorts the list; index 0 is the
            // newest by CreationTime and index 1 the next newest. With one collection only latest
            // is set; with an empty list both are null.
            sortedSnaps = snapCollObjList.OrderByDescending(p => p.CreationTime);

            if (snapCollObjList.Count > 1)
            {
                latestSnapcoll = sortedSnaps.ElementAt(0);
                secondLatestSnapcoll = sortedSnaps.ElementAt(1);
            }
            else
            {
                latestSnapcoll = sortedSnaps.ElementAtOrDefault(0);
                secondLatestSnapcoll = null;
            }
        }
    }
}
