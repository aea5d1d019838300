//-----------------------------------------------------------------------
// 
// Maintains a list of commands associated with snapshot collection 
//
//         
//-----------------------------------------------------------------------
using System;
using System.Management.Automation;
using System.Net;          //for IP validation
using System.Security.Principal;
using Alvivia.Powershell.DataObjects;
using System.Collections.Generic;
using PelreRix.WS.V1;
using Alvivia.Powershell.PSException;
using MellaTia;
using MSVDSWrapper;
using Alvivia.Powershell.PSLogger;
using Alvivia.Common.Logging;
using Alvivia.Common.DataType;
using System.Security;
using Alvivia.WinStorageMgmt;
using AlviviaLog = Alvivia.Common.Logging.Log;

namespace Alvivia.Powershell.Cmdlets
{
    #region GetSnapshotCollection

    /// <summary>
    /// Implements the Get-NimSnapshotCollection cmdlet.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "NimSnapshotCollection", DefaultParameterSetName = ByGlobalQuery)]
    public class GetNimSnapshotCollectionCommand : NimPSVolSnapCmdletBase
    {
        /// <summary>
        /// Two parameter sets exist and ByGlobalQuery is the default. VolumeCollectionName is
        /// mandatory only in ByVolumeCollectionName, so leaving it out selects the global query.
        /// The global query in turn makes MaxObjects mandatory.
        /// </summary>
        private const string ByVolumeCollectionName = "ByVolumeCollectionName";
        private const string ByGlobalQuery = "ByGlobalQuery";

        #region Parameters
        /// <summary>
        /// Gets and sets the VolumeCollectionName parameter of the cmdlet.
        /// </summary>       
        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = ByVolumeCollectionName, Mandatory = true), ValidateNotNullOrEmpty, ValidateLength(1, 64)]
        public String VolumeCollectionName;

        /// <summary>
        /// The array address is shared by both parameter sets and handed to the base class through
        /// GetGroupMgmtIPInput.
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = ByVolumeCollectionName), Parameter(ValueFromPipelineByPropertyName = true, ParameterSetName = ByGlobalQuery), ValidateNotNullOrEmpty]
        public IPAddress GroupMgmtIP;

        /// <summary>
        /// The lower bound of the date window is passed to ValidateDateRanges, the snapshot
        /// collection query and the metadata query. When it is not supplied it stays at
        /// default(DateTime).
        /// </summary>
        [Parameter(ParameterSetName = ByVolumeCollectionName), Parameter(ParameterSetName = ByGlobalQuery), ValidateNotNullOrEmpty]
        public DateTime From;

        /// <summary>
        /// The upper bound of the date window goes to the same three places as From and also stays
        /// at default(DateTime) when not supplied.
        /// </summary>
        [Parameter(ParameterSetName = ByVolumeCollectionName), Parameter(ParameterSetName = ByGlobalQuery), ValidateNotNullOrEmpty]
        public DateTime To;
        
        /// <summary>
        /// Unset, this stays 0. It is used twice: as the limit sent with the snapshot collection
        /// query, which is lifted when any application filter is given, and as a client-side cap on
        /// how many snapshot collections are emitted for each volume collection.
        /// </summary>
        [Parameter(ParameterSetName = ByVolumeCollectionName), Parameter(ParameterSetName = ByGlobalQuery, Mandatory = true), ValidateRange(Constants.MAXOBJECTS_MIN_VALUE, Constants.MAXOBJECTS_MAX_VALUE)]
        public UInt32 MaxObjects;

        /// <summary>
        /// The name filter is trimmed in ValidateInput and passed to the metadata query together
        /// with Compare.
        /// </summary>
        [Parameter(ParameterSetName = ByGlobalQuery), Parameter(ParameterSetName = ByVolumeCollectionName), ValidateNotNullOrEmpty, ValidateLength(NimPSConstants.SNAPSHOT_AGT_OBJECT_NAME_MIN_LENGTH, NimPSConstants.SNAPSHOT_AGT_OBJECT_NAME_MAX_LENGTH)]
        public String AppObject;

        /// <summary>
        /// The match mode for AppObject. ValidateInput rejects it when AppObject is missing.
        /// </summary>
        [Parameter(ParameterSetName = ByVolumeCollectionName), Parameter(ParameterSetName = ByGlobalQuery), ValidateSet("contains", "equals")]
        public String Compare;

        /// <summary>
        /// Restricts the metadata query to one of the listed application types. Giving it also
        /// lifts the server-side MaxObjects limit in Execute.
        /// </summary>
        [Parameter(ParameterSetName = ByVolumeCollectionName), Parameter(ParameterSetName = ByGlobalQuery), ValidateSet("exchange", "exchange_dag", "hyperv", "sql2019", "sql2017", "sql2016", "sql2014", "sql2012", "sql2008", "sql2005")]
        public String Application;

        /// <summary>
        /// Being present lifts the server-side MaxObjects limit, just as AppObject and Application
        /// do. It is also forwarded to the metadata query.
        /// </summary>
        [Parameter(ParameterSetName = ByVolumeCollectionName), Parameter(ParameterSetName = ByGlobalQuery), ValidateNotNullOrEmpty]
        public SwitchParameter AppConsistentOnly;
        #endregion

        /// <summary>
        /// Filled by ValidateValues and consumed by Execute. It starts empty, so Execute writes
        /// nothing when no volume collection was found.
        /// </summary>
        private List<VolumeCollection> VolumeCollections = new List<VolumeCollection>();

        /// <summary>
        /// Passed to the base constructor together with the message id.
        /// </summary>
        private static readonly string CMDLET_NAME = "Get-NimSnapshotCollection";

        /// <summary>
        ///  Public parameterless constructor for GetSnapshotCollection cmdlet 
        /// </summary>
        public GetNimSnapshotCollectionCommand()
            : base(CMDLET_NAME, MsgID.PS_GETCMDLET_DEMO)
        {
        }

        /// <summary>
        ///  Override for the implementaions of the PSException validations
        /// </summary>
        /// <returns>returns the group management server's IP address.</returns>
        protected override IPAddress GetGroupMgmtIPInput()
        {
            // Returns null when the parameter was not bound.
            return GroupMgmtIP;
        }

        /// <summary>
        /// Normalizes the string inputs and checks how parameters depend on each other before any
        /// query runs.
        /// </summary>
        protected override void ValidateInput()
        {
            //Trim volume collection name.
            if (!string.IsNullOrEmpty(VolumeCollectionName))
            {
                // Trimmed so the name lookup in ValidateValues is not thrown off by surrounding
                // spaces.
                VolumeCollectionName = VolumeCollectionName.Trim();
            }

            //validate that start date is earlier than end date
            ValidateDateRanges(From, To);

            //App objects related input validations. App Consistent snapshots definition check would be performed later
            if (!string.IsNullOrEmpty(AppObject))
            {
                // Trimming happens before the Compare check below, so an AppObject made only of
                // spaces becomes empty and counts as missing.
                AppObject = AppObject.Trim();
            }

            // Compare is only meaningful together with AppObject.
            if (!string.IsNullOrEmpty(Compare))
            {
                Compare = Compare.Trim();
                if (string.IsNullOrEmpty(AppObject))
                {
                    // The message names both Compare and AppObject. The exception's parameter name
                    // lists both, separated by a comma.
                    String message = NimbleResourceManager.getFormattedString(MsgID.ARG_MISSING_1.ToString(), StringHelper.GetVariableName(() => Compare), StringHelper.GetVariableName(() => AppObject));
                    PSVerboseLog(message);
                    throw new PSArgumentException(message, StringHelper.GetVariableName(() => Compare) + ", " + StringHelper.GetVariableName(() => AppObject));
                }
            }
        }

        /// <summary>
        /// execute the local cmdlet specific assumptions and values validations
        /// </summary>
        protected override void ValidateValues()
        {
            //get volume collection object
            if (!String.IsNullOrEmpty(VolumeCollectionName))
            {
                // Looks up a single volume collection by its trimmed name. A null result means no
                // collection by that name exists.
                VolumeCollection vcObject = VolumeHelper.GetVolumeCollectionObject(VolumeCollectionName, null);
                if (vcObject == null)
                {
                    // The lookup failed, so this reports the given name and throws, and Execute
                    // never runs.
                    String message = NimbleResourceManager.getFormattedString(MsgID.ALVIVIA_DEVICE_NOT_FOUND_1.ToString(), StringHelper.GetVariableName(() => VolumeCollectionName), VolumeCollectionName);
                    PSVerboseLog(message);
                    throw new PSArgumentException(message, StringHelper.GetVariableName(() => VolumeCollectionName));
                }
                // On this path the list holds exactly one collection.
                VolumeCollections.Add(vcObject);
            }
            else
            {
                // Without a name, the list is replaced by every volume collection the helper
                // returns, and their count is logged.
                VolumeCollections = VolumeHelper.GetVolumeCollectionObjectList(null);
                PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.RESULT_ENTRIES_COUNT_FOUND_2.ToString(), VolumeCollections.Count, StringHelper.GetVariableName(() => VolumeCollections)));
            }
        }

        /// <summary>
        /// forms and executes REST API against a group management array using AlviviaOSWebServicesDotNet
        /// </summary>
        protected override void Execute()
        {
            //bail early if there are no volume collections
            if (VolumeCollections.Count == 0)
            {
                // Logs a zero result count and returns without writing any object to the pipeline.
                PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.RESULT_ENTRIES_COUNT_FOUND_1.ToString(), 0));
                return;
            }
            //finalized snap collector results
            var myfinalizedCollectorResults = new List<KeyValuePair<SnapshotCollection, List<Snapshot>>>();

            //if there are more than 1 volume collections, query the array for all snapshots that match the criteria and match them later down the collection
            List<Snapshot> SnapshotsWithMetadata = null;
            // Tells the loop whether SnapshotsWithMetadata already holds a result shared by all
            // volume collections.
            bool queryHasAlreadyBeenExecuted = false;
            // With several volume collections, one metadata query covering all snapshot
            // collections (null list) runs once, and each volume collection matches its snapshots
            // out of it. With exactly one volume collection, the query runs inside the loop and is
            // narrowed to that collection's snapshot collections.
            if (VolumeCollections.Count > 1)
            {
                PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.GETTING_OBJECT_FROM_ARRAY_1.ToString(), StringHelper.GetVariableName(() => SnapshotsWithMetadata)));
                // A null list with limit 0 makes ExecuteSnapshotMetadataQuery sort by snapshot
                // collection id.
                SnapshotsWithMetadata = ExecuteSnapshotMetadataQuery(null, 0);
                queryHasAlreadyBeenExecuted = true;
                PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.RESULT_ENTRIES_COUNT_FOUND_2.ToString(), SnapshotsWithMetadata.Count, StringHelper.GetVariableName(() => SnapshotsWithMetadata)));
            }

            foreach (VolumeCollection VCObject in VolumeCollections)
            {
                PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.GETTING_OBJECT_FROM_ARRAY_1.ToString(), StringHelper.GetVariableName(() => VolumeCollectionName) + "=" + VCObject.Name));

                //MaxObjects param does not have default value. If user does not provide this optional param, MaxObjects is therefore 0.
                UInt32 MaxObjectsValue = MaxObjects;
                // The metadata match below drops snapshot collections that have no matching
                // snapshots. Any application filter therefore lifts the server limit, so that
                // dropped collections do not use it up. The cap is then applied on the client side
                // instead.
                if (!string.IsNullOrEmpty(AppObject) || !string.IsNullOrEmpty(Application) || AppConsistentOnly.IsPresent)
                {
                    MaxObjectsValue = 0;        //0 means, return everything
                }

                //execute the base VC only filter
                List<SnapshotCollection> SnapCollectors = ExecuteBaseVolumeCollectionQuery(VCObject, MaxObjectsValue, From, To);
                // Logs how many snapshot collections this volume collection returned before
                // matching against metadata.
                PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.RESULT_ENTRIES_COUNT_FOUND_2.ToString(), SnapCollectors.Count, VCObject.Name));

                //if this is the second VC_Name onwards, the snapshot metadata query would need to be run for every VC because thats the only choice we have with the
                //current API to further narrow down the list of snapshots
                if (!queryHasAlreadyBeenExecuted)
                {
                    // This only runs on the single-volume-collection path. There the loop has one
                    // iteration, so the query runs once for that collection.
                    PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.GETTING_OBJECT_FROM_ARRAY_1.ToString(), StringHelper.GetVariableName(() => SnapshotsWithMetadata) + "=" + VCObject.Name));
                    // Passes this collection's snapshot collections. With more than one entry the
                    // results are sorted by snapshot collection id; with one or none they are
                    // sorted by volume name.
                    SnapshotsWithMetadata = ExecuteSnapshotMetadataQuery(SnapCollectors, 0);
                    PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.RESULT_ENTRIES_COUNT_FOUND_2.ToString(), SnapshotsWithMetadata.Count, StringHelper.GetVariableName(() => SnapshotsWithMetadata) + "=" + VCObject.Name));
                }

                // The counter is reset for each volume collection, so MaxObjects caps results per
                // volume collection, not overall. For example, 2 volume collections with
                // MaxObjects 3 can yield up to 6 snapshot collections.
                UInt32 NumberOfFinalizedObjects = 0;
                foreach (var SnapCollectionObject in SnapCollectors)
                {
                    // Picks the metadata snapshots whose SnapCollectionId equals this collection's
                    // Id. A snapshot collection with no match is skipped and is never output.
                    var finalizedsnaplist = SnapshotsWithMetadata.FindAll(snap => snap.SnapCollectionId.Equals(SnapCollectionObject.Id));
                    if (finalizedsnaplist.Count > 0)
                    {
                        // Sorts the matched snapshots in place by volume name, ascending, whatever
                        // order the query returned them in.
                        finalizedsnaplist.Sort(delegate(Snapshot x, Snapshot y)
                        {
                            return x.VolName.CompareTo(y.VolName); //Sort by volume name
                        });
                        // Results are kept in the order of SnapCollectors, which is the order they
                        // are written out later.
                        myfinalizedCollectorResults.Add(new KeyValuePair<SnapshotCollection, List<Snapshot>>(SnapCollectionObject, finalizedsnaplist));
                        // Uses the original MaxObjects rather than MaxObjectsValue, so the cap
                        // still applies when the server limit was lifted. A value of 0 means no
                        // cap.
                        if (MaxObjects != 0)
                        {
                            // Increments first, then compares. With MaxObjects 2, the first kept
                            // collection makes the count 1 and the loop goes on; the second makes
                            // it 2 and the loop stops.
                            if (++NumberOfFinalizedObjects >= MaxObjects)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            {
                // Each pair of snapshot collection and its sorted snapshots is converted into the
                // output type by PSNimSnapshotCollectionFormat.
                var TransformedCollectors = new List<AlviviaSnapshotCollection>();
                foreach (var finalizedSnapCollection in myfinalizedCollectorResults)
                {
                    TransformedCollectors.Add(this.PSNimSnapshotCollectionFormat(finalizedSnapCollection.Key, finalizedSnapCollection.Value));
                }
                // Passing true makes WriteObject emit each converted collection to the pipeline
                // separately instead of writing one list object.
                WriteObject(TransformedCollectors, true);
                PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.RESULT_ENTRIES_COUNT_FOUND_1.ToString(), TransformedCollectors.Count));
            }
        }

        /// <summary>
        /// Returns the snapshot collections of one volume collection within the date window,
        /// limited by MaxObjectsValue, where 0 means no limit.
        /// </summary>
        private List<SnapshotCollection> ExecuteBaseVolumeCollectionQuery(VolumeCollection vcObject, UInt32 MaxObjectsValue, DateTime FromValue, DateTime ToValue)
        {
            List<SnapshotCollection> SnapCollectors = SnapshotHelper.ExecuteSnapshotCollectionQuery(vcObject, MaxObjectsValue, FromValue, ToValue);
            return SnapCollectors;
        }

        /// <summary>
        /// Both callers pass 0 for the object count. The date, application and comparison filters
        /// are read from the cmdlet's fields, not from parameters.
        /// </summary>
        private List<Snapshot> ExecuteSnapshotMetadataQuery(List<SnapshotCollection> snapCollections, UInt32 NumbeOfObjects)
        {
            // A null list (every collection) or more than one collection sorts by snapshot
            // collection id. Exactly one collection, or an empty list, sorts by volume name.
            string SortField = (snapCollections == null || snapCollections.Count > 1) ? Snapshot.SNAP_COLLECTION_ID : Snapshot.VOL_NAME;
            bool IsDescending = true;
            // Results are always requested in descending order of the chosen sort field.
            return SnapshotHelper.ExecuteSnapshotMetadataQuery(snapCollections, NumbeOfObjects, From, To, AppObject, Compare, Application, AppConsistentOnly, SortField, IsDescending);
        }
    }

    #endregion

    #region SetNimVolume
    /// <summary>
    /// Implements the Set-NimVolume cmdlet.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "NimVolume", DefaultParameterSetName = "Set1")]
    public class SetNimVolumeCmdlet : PSCmdlet
    {
        #region parameters

        /// <summary>
        /// Settings use nullable booleans so that "not given" differs from false. ProcessRecord
        /// adds a flag for both true and false, so false is an explicit request, not a no-op.
        /// </summary>
        private String _serialNumber;
        private UInt16? _diskId;
        private Boolean? _readOnly;
        private Boolean? _shadowCopy;
        private Boolean? _hidden;
        private Boolean? _noDefaultDriveLetter;
        private Boolean? _online;
        /// <summary>
        /// The switch parameters are backed by plain booleans because a switch is either present or
        /// absent.
        /// </summary>
        private Boolean _resetSnapShotInfo;
        private Boolean _assignDriveLetter;
        private String _accessPath;
        /// <summary>
        /// The parameter is required to find the virtual disk to operate on.
        /// </summary>
        [Parameter(Position = 0,
            ParameterSetName = "Set1",
            Mandatory = true,
            ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true,
            HelpMessage = "This parameter set mandates Volume serial number")]
        [ValidateNotNullOrEmpty]
        public String SerialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                _serialNumber = value;
            }
        }

        /// <summary>
        /// The parameter is required to find the Disk to Operate on.
        /// </summary>
        [Parameter(Position = 0,
            ParameterSetName = "Set2",
            Mandatory = true,
            ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true,
            HelpMessage = "This parameter set mandates disk id")]
        [ValidateNotNullOrEmpty]
        public UInt16? DiskID
        {
            get
            {
                return _diskId;
            }
            set
            {
                _diskId = value;
            }
        }
        /// <summary>
        /// When true it adds the ReadOnly flag and also counts toward IsDiskBecomingInaccessible.
        /// When false it adds ReadWrite.
        /// </summary>
        [Parameter(ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        public Boolean? ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                _readOnly = value;
            }
        }
        /// <summary>
        /// When true it adds ShadowCopyEnabled and counts as making the disk inaccessible. When
        /// false it adds ShadowCopyDisabled.
        /// </summary>
        [Parameter(ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        public Boolean? ShadowCopy
        {
            get
            {
                return _shadowCopy;
            }
            set
            {
                _shadowCopy = value;
            }
        }
        /// <summary>
        /// When true it adds Hidden and counts as making the disk inaccessible. When false it adds
        /// Visible.
        /// </summary>
        [Parameter(ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        public Boolean? Hidden
        {
            get
            {
                return _hidden;
            }
            set
            {
                _hidden = value;
            }
        }

        /// <summary>
        /// Selects between the No_DefaultDriveLetter and DefaultDriveLetter flags. It has no effect
        /// on the inaccessibility check.
        /// </summary>
        [Parameter(ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        public Boolean? NoDefaultDriveLetter
        {
            get
            {
                return _noDefaultDriveLetter;
            }
            set
            {
                _noDefaultDriveLetter = value;
            }
        }
        /// <summary>
        /// When false it adds Offline and counts as making the disk inaccessible. When true it adds
        /// Online.
        /// </summary>
        [Parameter(ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        public Boolean? Online
        {
            get
            {
                return _online;
            }
            set
            {
                _online = value;
            }
        }
        /// <summary>
        /// Adds the Reset_SnapShot_Info flag. Being present on its own is enough to pass the "no
        /// action" check.
        /// </summary>
        [Parameter]
        [ValidateNotNullOrEmpty]
        public SwitchParameter ResetSnapShotInfo
        {
            get
            {
                return _resetSnapShotInfo;
            }
            set
            {
                _resetSnapShotInfo = value;
            }
        }

        /// <summary>
        /// Intened for internal use by Alvivia Connect
	    /// This parameter is used only when you want the api to decide which drive letter to assign to the volume
	    /// The drive letter would be based on the drive letter assignment policy that the AFA admin has set up
	    /// If AccessPath is specified then this parameter is ignored
        /// </summary>
        [Parameter(Mandatory = false,
            ValueFromPipeline = false,
            ValueFromPipelineByPropertyName = false)]
        [ValidateNotNullOrEmpty]
        public SwitchParameter AssignDriveLetter
        {
            // Cannot be combined with AccessPath, and is refused when the same call would make the
            // disk inaccessible.
            get
            {
                return _assignDriveLetter;
            }
            set
            {
                _assignDriveLetter = value;
            }
        }

        /// <summary>
        /// Intened for internal use by Alvivia Connect
	    /// This parameter is used when you want to specify a specific drive letter
        /// </summary>
        [Parameter(Mandatory = false,
            ValueFromPipeline = false,
            ValueFromPipelineByPropertyName = false)]
        [ValidateNotNullOrEmpty]
        public String AccessPath
        {
            // A non-empty value adds AddorChangeDriveLetter and is passed to DoWork as the path to
            // use.
            get
            {
                return _accessPath;
            }
            set
            {
                _accessPath = value;
            }
        }
        #endregion

        #region overrides for Cmdlet
        /// <summary>
        /// Starts the log file before any record is processed. Failures are logged and swallowed so
        /// the cmdlet still runs.
        /// </summary>
        protected override void BeginProcessing()
        {
            try
            {
                NimblePSLogger.Init("AlviviaPowerShell.log");

                AlviviaLog.Information("------------------------------------------------------");
                AlviviaLog.Information("Executing Cmdlet Set-NimVolume");
                AlviviaLog.Information("------------------------------------------------------");
            }
            catch (Exception ex)
            {
                AlviviaLog.Error(ex);
            }
        }

        /// <summary>
        /// Validates the requested combination, folds every setting into one flag word, and makes a
        /// single DoWork call for the disk chosen by serial number or disk id.
        /// </summary>
        protected override void ProcessRecord()
        {
            // Created before the try block so the finally block can report completed operations
            // even after an exception. The count starts at 0.
            var operationStatus = new VDSOperationStatus();
            operationStatus.SuccessfulOperations = 0;
            string message = String.Empty;
            try
            {
                // At least one action is required. The disk selectors, SerialNumber and DiskID, do
                // not count as actions.
                if (!ResetSnapShotInfo.IsPresent
                        && !AssignDriveLetter.IsPresent
                        && !ReadOnly.HasValue
                        && !NoDefaultDriveLetter.HasValue
                        && !ShadowCopy.HasValue
                        && !Hidden.HasValue
                        && !Online.HasValue
                        && String.IsNullOrEmpty(AccessPath))
                {
                    AlviviaLog.Information("No Action specified for the Command");
                    throw new NimblePSException(MsgID.ALVIVIA_CONNECT_NO_PARAM_SPECIFIED);
                }
                
                // The two drive letter options exclude each other: one picks a specific path, the
                // other lets the API choose.
                if (!String.IsNullOrEmpty(AccessPath) && AssignDriveLetter.IsPresent)
                {
                    message = NimbleResourceManager.getFormattedString(MsgID.EITHER_ACCESSPATH_OR_ASSIGN_DRIVE.ToString());
                    AlviviaLog.Error(message);
                    throw new PSArgumentException(message);
                }
                
                // A drive letter change is refused in the same call as any setting
                // IsDiskBecomingInaccessible treats as making the disk inaccessible. For example,
                // Hidden true with AssignDriveLetter throws here.
                if (IsDiskBecomingInaccessible() && (!String.IsNullOrEmpty(AccessPath) || AssignDriveLetter.IsPresent))
                {
                    message = NimbleResourceManager.getFormattedString(MsgID.DISK_BECOMING_INACCESSIBLE.ToString());
                    AlviviaLog.Error(message);
                    throw new PSArgumentException(message);
                }
                //local variable to hold VDS internal flags 
                UInt32 operationFlags = 0;
                // Every requested change is ORed into operationFlags, so several changes go to
                // DoWork together in one call.
                if (ResetSnapShotInfo.IsPresent)
                {
                    operationFlags |= (uint)VDSConstants.VolumeMgmtFlags.Reset_SnapShot_Info;
                }
                // Null leaves the read-only state alone. True and false each set their own
                // distinct flag.
                if (ReadOnly != null)
                {
                    if (ReadOnly == true)
                    {
                        operationFlags |= (uint)VDSConstants.VolumeMgmtFlags.ReadOnly;
                    }
                    else
                    {
                        operationFlags |= (uint)VDSConstants.VolumeMgmtFlags.ReadWrite;
                    }
                }
                // Same three-way handling: null means unchanged, and true and false map to
                // opposite flags.
                if (NoDefaultDriveLetter != null)
                {
                    if (NoDefaultDriveLetter == true)
                    {
                        operationFlags |= (uint)VDSConstants.VolumeMgmtFlags.No_DefaultDriveLetter;

                    }
                    else
                    {
                        operationFlags |= (uint)VDSConstants.VolumeMgmtFlags.DefaultDriveLetter;
                    }
                }
                // Same three-way handling for shadow copy.
                if (ShadowCopy != null)
                {
                    if (ShadowCopy == true)
                    {
                        operationFlags |= (uint)VDSConstants.VolumeMgmtFlags.ShadowCopyEnabled;
                    }
                    else
                    {
                        operationFlags |= (uint)VDSConstants.VolumeMgmtFlags.ShadowCopyDisabled;
                    }
                }
                // Same three-way handling for visibility.
                if (Hidden != null)
                {
                    if (Hidden == true)
                    {
                        operationFlags |= (uint)VDSConstants.VolumeMgmtFlags.Hidden;
                    }
                    else
                    {
                        operationFlags |= (uint)VDSConstants.VolumeMgmtFlags.Visible;
                    }
                }
                // HasValue means the same as the != null checks above.
                if (Online.HasValue)
                {
                    if (Online.Value == true)
                    {
                        operationFlags |= (uint)VDSConstants.VolumeMgmtFlags.Online;
                    }
                    else
                    {
                        operationFlags |= (uint)VDSConstants.VolumeMgmtFlags.Offline;
                    }

                }
                // Both drive letter options share one flag. Only the access path tells DoWork
                // which variant was meant.
                if (!String.IsNullOrEmpty(AccessPath) || AssignDriveLetter.IsPresent)
                {
                    operationFlags |= (uint)VDSConstants.VolumeMgmtFlags.AddorChangeDriveLetter;

                    if (AssignDriveLetter.IsPresent)
                    {
                        // AssignDriveLetter sends an empty path so the choice of drive letter is
                        // left to the API. The earlier check guarantees no AccessPath was given
                        // here.
                        AccessPath = string.Empty;
                    }
                }

                // Stays empty on the SerialNumber parameter set. On the DiskID set, SerialNumber
                // is null instead, so DoWork gets exactly one usable selector.
                var diskIDStr = string.Empty;
                if (DiskID.HasValue)
                {
                    diskIDStr = DiskID.ToString();
                }
                //  Invoke actual work
                var vds = new VDSAdapter();
                // DoWork fills operationStatus with the operations that succeeded, and the finally
                // block reports them.
                vds.DoWork(diskIDStr,
                            SerialNumber,
                            operationFlags,
                            operationStatus,
                            AccessPath);
            }
            catch (Exception ex)
            {
                // Every exception, including the argument and no-action errors thrown above, is
                // logged. It is then rethrown as a terminating error with the
                // NRPG_INTERNAL_SERVER_ERROR id and the InvalidResult category.
                AlviviaLog.Error("Caught exception");
                AlviviaLog.Error(ex);
                this.ThrowTerminatingError(new ErrorRecord(ex, MsgID.NRPG_INTERNAL_SERVER_ERROR.ToString(), ErrorCategory.InvalidResult, this));
            }
            finally
            {
                // Runs on both success and failure, so partial progress is still reported before a
                // terminating error surfaces.
                this.PrintOperationStatus(operationStatus);
            }
        }

        /// <summary>
        /// Releases the logger started in BeginProcessing after a normal run.
        /// </summary>
        protected override void EndProcessing()
        {
            NimblePSLogger.Release();
        }

        /// <summary>
        /// Also releases the logger when the pipeline is stopped, because EndProcessing is not
        /// called in that case.
        /// </summary>
        protected override void StopProcessing()
        {
            NimblePSLogger.Release();
        }
        #endregion

        #region Utility functions
        /// <summary>
        /// This function checks if its the operation that is sent to Set-NimVolume is
        /// going to making the disk disappear from the volume service listing.
        /// </summary>
        /// <returns>Returns true if its would lead to disk not showing up in the service interface </returns>
        protected bool IsDiskBecomingInaccessible()
        {
            // True when ReadOnly is true, Online is false, Hidden is true, or ShadowCopy is true.
            // Unset values never count. ProcessRecord uses this to refuse a drive letter change in
            // the same call.
            if ((ReadOnly.HasValue && ReadOnly.Value == true)
               || (Online.HasValue && Online.Value == false)
               || (Hidden.HasValue && Hidden.Value == true)
               || (ShadowCopy.HasValue && ShadowCopy.Value == true))
            {
                return true;
            }
            return false;
        }

        protected void PrintOperationStatus(VDSOperationStatus operationStatus)
        {
            // Nothing is printed when the status reports that no operation was requested.
            if (operationStatus.SuccessfulOperations == (uint)VolumeMgmtOperations.Nothing_Requested)
            {
                return;
            }
            // Each bit is tested on its own, so one call can print several messages. The order of
            // these checks is the order of the messages.
            if (((uint)operationStatus.SuccessfulOperations & (UInt32)VolumeMgmtOperations.Online) > 0)
            {
                this.WriteVerbose(NimbleResourceManager.getFormattedString(MsgID.VOL_SET_SUCCESS.ToString()));
            }
            if (((uint)operationStatus.SuccessfulOperations & (UInt32)VolumeMgmtOperations.Offline) > 0)
            {
                this.WriteVerbose(NimbleResourceManager.getFormattedString(MsgID.VOL_SET_FAILED.ToString()));
            }
            if (((uint)operationStatus.SuccessfulOperations & (UInt32)VolumeMgmtOperations.Reset_SnapShot_Info) > 0)
            {
                this.WriteVerbose(NimbleResourceManager.getFormattedString(MsgID.VOL_SNAPINFO_RESET.ToString()));
            }
            if (((uint)operationStatus.SuccessfulOperations & (UInt32)VolumeMgmtOperations.ReadWrite) > 0)
            {
                this.WriteVerbose(NimbleResourceManager.getFormattedString(MsgID.VOL_SET_RW.ToString()));
            }
            if (((uint)operationStatus.SuccessfulOperations & (UInt32)VolumeMgmtOperations.ShadowCopyEnabled) > 0)
            {
                this.WriteVerbose(NimbleResourceManager.getFormattedString(MsgID.VOL_SHADOWCOPY_ENBLD.ToString()));
            }
            if (((uint)operationStatus.SuccessfulOperations & (UInt32)VolumeMgmtOperations.Visible) > 0)
            {
                this.WriteVerbose(NimbleResourceManager.getFormattedString(MsgID.VOL_VISIBLE.ToString()));
            }
            if (((uint)operationStatus.SuccessfulOperations & (UInt32)VolumeMgmtOperations.No_DefaultDriveLetter) > 0)
            {
                this.WriteVerbose(NimbleResourceManager.getFormattedString(MsgID.VOL_DEFLTDRVLTR_NO.ToString()));
            }
            if (((uint)operationStatus.SuccessfulOperations & (UInt32)VolumeMgmtOperations.ReadOnly) > 0)
            {
                this.WriteVerbose(NimbleResourceManager.getFormattedString(MsgID.VOL_SET_RO.ToString()));
            }
            if (((uint)operationStatus.SuccessfulOperations & (UInt32)VolumeMgmtOperations.ShadowCopyDisabled) > 0)
            {
                this.WriteVerbose(NimbleResourceManager.getFormattedString(MsgID.VOL_SHADOWCOPY_DSBLD.ToString()));
            }
            if (((uint)operationStatus.SuccessfulOperations & (UInt32)VolumeMgmtOperations.Hidden) > 0)
            {
                this.WriteVerbose(NimbleResourceManager.getFormattedString(MsgID.VOL_HIDDEN.ToString()));
            }
            if (((uint)operationStatus.SuccessfulOperations & (UInt32)VolumeMgmtOperations.DefaultDriveLetter) > 0)
            {
                this.WriteVerbose(NimbleResourceManager.getFormattedString(MsgID.VOL_DEFLTDRVLTR_YES.ToString()));
            }
            // The message depends on whether the letter was assigned by the API
            // (AssignDriveLetter) or taken from AccessPath.
            if (((uint)operationStatus.SuccessfulOperations & (UInt32)VolumeMgmtOperations.AddorChangeDriveLetter) > 0)
            {
                if (AssignDriveLetter.IsPresent)
                {
                    this.WriteVerbose(NimbleResourceManager.getFormattedString(MsgID.VOL_MOUNT_POINT_ASSIGNED_SUCCESS.ToString()));
                }
                else
                {
                    this.WriteVerbose(NimbleResourceManager.getFormattedString(MsgID.VOL_MOUNT_POINT_SET_SUCCESSFUL.ToString()));
                }
            }
        }
        #endregion
    }
    #endregion
}
