using Microsoft.Practices.EnterpriseLibrary.Logging;
using Alvivia.Common.DataType;
using Alvivia.Common.Logging;
using Alvivia.Powershell.DataObjects;
using MellaTia;
using PelreRix.WS.V1;
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Net;

namespace Alvivia.Powershell.Cmdlets
{
    /// <summary>
    /// Implementation of following Power-Shell Cmdlet
    ///     Get-NimSnapshot
    /// </summary>
    [Cmdlet(VerbsCommon.Get, NimNAMING.NOUN_SNAPSHOT, DefaultParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMENAME_PARAMETER_SET)]
    public class GetNimSnapshotCommand : NimPSVolSnapCmdletBase
    {
        static readonly string CMDLET_NAME = NimCmdLetVerbxNaming.GetCmdLetName(NimNAMING.NOUN_SNAPSHOT);
        Volume VolumeObject = null;
        List<SnapshotCollection> SnapCollObjectList = new List<SnapshotCollection>();
        
        #region Validation
        /// <summary>
        /// Name of the NimbleVolume (private name) for which snapshots are to be queried
        /// </summary>
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMENAME_PARAMETER_SET, Mandatory = true, ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 215)]
        [ValidateNotNullOrEmpty]
        public string NimbleVolumeName;

        /// <summary>
        /// Nimble volume object for which snapshots are to be queried
        /// </summary>
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUME_PARAMETER_SET, Mandatory = true,
            ValueFromPipelineByPropertyName = false, ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        public NimbleVolume NimbleVolume;

        /// <summary>
        /// Name of the SnapshotCollection for which snapshots are to be queried
        /// </summary>
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMESNAPSHOTCOLLECTION_PARAMETER_SET, Mandatory = true,
            ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 215)]
        [ValidateNotNullOrEmpty]
        public string SnapshotCollectionName;

        /// <summary>
        /// The mount point of the Nimble volume attached on the windows host between the <system drive>:\ and the folder name.
        /// to retrieve its snapshots for, example specify mountpath as "c:\vol1", "c:\" is the system drive and then
        /// "vol1" the folder name.
        /// </summary>
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMEACCESSPATH_PARAMETER_SET, Mandatory = true, ValueFromPipelineByPropertyName = true)]
        [ValidateLength(NimPSConstants.NIMBLEACCESSPATH_MIN_LENGTH, NimPSConstants.NIMBLEACCESSPATH_MAX_LENGTH)]
        [ValidateNotNullOrEmpty]
        [Alias(NimPSParameterSets.DEPRICATEDALIAS_NIMBLEVOLUMEACCESSPATH)]
        public string NimbleVolumeAccessPath;

        /// <summary>
        /// IP address or the fully qualified domain name of the array management group which holds the NimbleVolume.
        /// </summary>
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMESNAPSHOTCOLLECTION_PARAMETER_SET, Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMENAME_PARAMETER_SET, Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMEACCESSPATH_PARAMETER_SET, Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        public IPAddress GroupMgmtIP;

        /// <summary>
        /// Starting time for snapshot creation time filter, this must be before 'To'
        /// Defaults to the beginning time of array management group creation.
        /// Filter: Creation Time greater_than or equal to 'From'
        /// </summary>
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMENAME_PARAMETER_SET)]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMEACCESSPATH_PARAMETER_SET)]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUME_PARAMETER_SET)]
        [ValidateNotNullOrEmpty]
        public DateTime From;

        /// <summary>
        /// End time for snapshot creation time filter, this must be after 'From'
        /// Defaults to the end time which has no snapshots or the beginning of the last day with no snapshots.
        /// Filter: Creation Time less_than or equal to 'To'
        /// </summary>
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMENAME_PARAMETER_SET)]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMEACCESSPATH_PARAMETER_SET)]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUME_PARAMETER_SET)]
        [ValidateNotNullOrEmpty]
        public DateTime To;

        /// <summary>
        /// Maximum number of objects to query for,
        /// Max = 0xFFFFFFFF
        /// </summary>
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMENAME_PARAMETER_SET)]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMEACCESSPATH_PARAMETER_SET)]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUME_PARAMETER_SET)]
        [ValidateRange(Constants.MAXOBJECTS_MIN_VALUE, Constants.MAXOBJECTS_MAX_VALUE)]
        public uint MaxObjects;

        /// <summary>
        /// App Object 
        /// </summary>
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMENAME_PARAMETER_SET)]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMEACCESSPATH_PARAMETER_SET)]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUME_PARAMETER_SET)]
        [ValidateLength(NimPSConstants.SNAPSHOT_AGT_OBJECT_NAME_MIN_LENGTH, NimPSConstants.SNAPSHOT_AGT_OBJECT_NAME_MAX_LENGTH)]
        public string AppObject;

        /// <summary>
        /// Comparison criteria for snapshots to match App object name pattern.
        /// Filter: (app_name contains APP_OBJECT) or (app_name equals APP_OBJECT)
        /// Valid values among 'contains' or 'equals'
        /// </summary>
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMENAME_PARAMETER_SET)]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMEACCESSPATH_PARAMETER_SET)]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUME_PARAMETER_SET)]
        [ValidateSet(NimPSConstants.SNAPSHOT_AGT_OBJ_COMPARATOR_CONTAINS, NimPSConstants.SNAPSHOT_AGT_OBJ_COMPARATOR_EQUALS)]
        public string Compare;

        /// <summary>
        /// Application name
        /// </summary>
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMENAME_PARAMETER_SET)]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMEACCESSPATH_PARAMETER_SET)]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUME_PARAMETER_SET)]
        [ValidateSet(ApplicationName.EXCHANGE, ApplicationName.EXCHANGE_DAG, ApplicationName.HYPERV, 
            ApplicationName.SQL2019, ApplicationName.SQL2017, ApplicationName.SQL2016, ApplicationName.SQL2014, 
            ApplicationName.SQL2012, ApplicationName.SQL2008, ApplicationName.SQL2005)]
        public string Application;

        /// <summary>
        /// App consistency
        /// </summary>
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMENAME_PARAMETER_SET)]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMEACCESSPATH_PARAMETER_SET)]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUME_PARAMETER_SET)]
        [ValidateNotNullOrEmpty]
        public SwitchParameter AppConsistentOnly;

        /// <summary>
        /// Name of the pool in which the volume exists
        /// </summary>
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMENAME_PARAMETER_SET, Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [ValidateLength(NimPSConstants.NIMBLEPOOLNAME_MIN_LENGTH, NimPSConstants.NIMBLEPOOLNAME_MAX_LENGTH)]
        [ValidateNotNullOrEmpty]
        public string PoolName;

        #endregion Validation

        #region CONSTRUCTORS
        /// <summary>
        /// Default Constructor
        /// </summary>
        public GetNimSnapshotCommand()
            : base(CMDLET_NAME, MsgID.DESCR_CMDLET_GET_NIMSNAPSHOT)
        {
        }
        #endregion CONSTRUCTORS

        /// <summary>
        /// Method which returns the GroupMgmtIP based on the execution context.
        /// </summary>
        /// <returns>GroupMgmtIP of the array</returns>
        protected override IPAddress GetGroupMgmtIPInput()
        {
            // Set by the user for the name and collection sets. For the access path and volume
            // object sets, ValidateInput overwrites it with the group address of the connected
            // volume.
            return GroupMgmtIP;
        }

        #region Override Methods
        /// <summary>
        /// Validate input Syntactically and Semantically
        /// </summary>
        protected override void ValidateInput()
        {
            #region Semantic Validation
            // Validate whether the volume is connected on the local machine and find its GroupMgmtIP and Volume Name for the specified volume access path.
            if (!string.IsNullOrEmpty(NimbleVolumeAccessPath))
            {
                // Trimmed and tested again, because a whitespace-only path passes the attribute
                // checks but becomes empty here. It is then treated as not given.
                NimbleVolumeAccessPath = NimbleVolumeAccessPath.Trim();
                if (!string.IsNullOrEmpty(NimbleVolumeAccessPath))
                {
                    // validate StringParameter for NimbleVolumeAccessPath
                    ValidatePathParameterFormat(NimbleVolumeAccessPath);
                    // Get all the volume efficiently and search the one to fetch the snapshots from.
                    Dictionary<string, NimbleVolume> ConnectedVolumes = GetConnectedAlviviaVolumes(false);
                    // The access path is turned into a volume object, so the rest of validation
                    // follows the same path as a volume passed on the pipeline.
                    NimbleVolume = SearchAlviviaVolumeByAccessPath(NimbleVolumeAccessPath, ConnectedVolumes);
                    if (NimbleVolume == null)
                    {
                        // The message lists the mount points of all connected volumes so the user
                        // can see which paths are valid.
                        string ExceptionMessage = string.Format(NimbleResourceManager.getFormattedString(MsgID.PS_CMDLET_SNAPSHOT_NIMVOLUMEACCESSPATH_ERROR.ToString()), NimbleVolumeAccessPath, String.Join(", ", GetMountPoints(ConnectedVolumes)));
                        PSVerboseLog(ExceptionMessage);
                        throw new PSArgumentException(ExceptionMessage, StringHelper.GetVariableName(() => this.NimbleVolumeAccessPath));
                    }
                }
            }

            if (NimbleVolume != null)
            {
                // IPAddress.Parse throws FormatException if the volume's stored group address is
                // not a valid IP literal. A resolved volume always replaces any GroupMgmtIP or
                // NimbleVolumeName given by the user.
                GroupMgmtIP = IPAddress.Parse(NimbleVolume.GroupManagementIP);
                NimbleVolumeName = NimbleVolume.NimbleVolumeName;
                // The user's PoolName is replaced only when the volume carries a pool. Otherwise
                // it is kept for the name lookup in ValidateValues.
                if (!string.IsNullOrEmpty(NimbleVolume.PoolName))
                {
                    PoolName = NimbleVolume.PoolName;
                }
            }
            if (!string.IsNullOrEmpty(NimbleVolumeName))
            {
                NimbleVolumeName = NimbleVolumeName.Trim();
            }
            if (!string.IsNullOrEmpty(SnapshotCollectionName))
            {
                SnapshotCollectionName = SnapshotCollectionName.Trim();
            }
            // At least one way to pick snapshots must remain after trimming. Whitespace-only names
            // count as missing here.
            if (string.IsNullOrEmpty(NimbleVolumeName) && string.IsNullOrEmpty(SnapshotCollectionName) && string.IsNullOrEmpty(NimbleVolumeAccessPath))
            {
                string ExceptionMessage = string.Format(NimbleResourceManager.getFormattedString(MsgID.INPUT_NTOE_PROVIDED_ERROR_MSG.ToString()),
                                            StringHelper.GetVariableName(() => this.NimbleVolumeName) + ", " +
                                            StringHelper.GetVariableName(() => this.SnapshotCollectionName) + ", " +
                                            StringHelper.GetVariableName(() => this.NimbleVolumeAccessPath));
                PSVerboseLog(ExceptionMessage);
                throw new PSArgumentException(ExceptionMessage,
                    StringHelper.GetVariableName(() => this.NimbleVolumeName) + ", " +
                    StringHelper.GetVariableName(() => this.SnapshotCollectionName) + ", " +
                    StringHelper.GetVariableName(() => this.NimbleVolumeAccessPath));
            }

            // Checks From against To. Either can still hold default(DateTime) when not given.
            ValidateDateRanges(From, To);

            if (!string.IsNullOrEmpty(AppObject))
            {
                AppObject = AppObject.Trim();
            }

            if (!string.IsNullOrEmpty(Compare))
            {
                Compare = Compare.Trim();
                // Compare says how AppObject is matched, so Compare without AppObject is rejected.
                // AppObject without Compare is allowed.
                if (string.IsNullOrEmpty(AppObject))
                {
                    string ExceptionMessage = string.Format(NimbleResourceManager.getFormattedString(MsgID.SNAP_INVALID_ATTRIBUTE.ToString()),
                        StringHelper.GetVariableName(() => this.Compare), StringHelper.GetVariableName(() => this.AppObject));

                    PSVerboseLog(ExceptionMessage);
                    throw new PSArgumentException(ExceptionMessage,
                        StringHelper.GetVariableName(() => this.Compare) + ", " +
                        StringHelper.GetVariableName(() => this.AppObject));
                }
            }

            #endregion Semantic Validation
        }

        /// <summary>
        /// Validate the values of input parameters.
        /// If valid, populate the Volume Object Selected or the SnapshotCollection selected.
        /// </summary>
        protected override void ValidateValues()
        {
            #region Volume Validation
            // Validate the Volume Name passed and fetch the corresponding volume object with the attributes needed.
            if (!string.IsNullOrEmpty(NimbleVolumeName))
            {
                PSVerboseLog(string.Format(NimbleResourceManager.getFormattedString(MsgID.VALUE_VALIDATION_BEGIN_INFO.ToString()),
                    StringHelper.GetVariableName(() => this.NimbleVolumeName) + "=" + NimbleVolumeName));
                // Only id, name and pool are fetched. The pool is needed later as a fallback pool
                // for each snapshot.
                HashSet<string> ReqVolAttributes = new HashSet<string>() { Volume.ID, Volume.NAME, Volume.POOL_NAME };
                // PoolName may be null. It narrows the name lookup when the same volume name
                // exists in more than one pool.
                VolumeObject = VolumeHelper.GetVolumeObjectbyName(NimbleVolumeName, PoolName, ReqVolAttributes);
                if (VolumeObject == null)
                {
                    string ExceptionMessage = string.Format(NimbleResourceManager.getFormattedString(MsgID.VOLUME_NOT_FOUND_ERROR_MSG.ToString()),
                        StringHelper.GetVariableName(() => this.NimbleVolumeName), NimbleVolumeName);
                    PSVerboseLog(ExceptionMessage);
                    throw new PSArgumentException(ExceptionMessage, StringHelper.GetVariableName(() => this.NimbleVolumeName));
                }
            }
            #endregion Volume Validation

            #region Snapshot Collection Validation
            // Validate the Snapshot Collection and fetch the matching snapshot collection objects.
            if (!string.IsNullOrEmpty(SnapshotCollectionName))
            {
                PSVerboseLog(string.Format(NimbleResourceManager.getFormattedString(MsgID.VALUE_VALIDATION_BEGIN_INFO.ToString()),
                    StringHelper.GetVariableName(() => this.SnapshotCollectionName) + "=" + SnapshotCollectionName));

                // A null pool id searches every pool on the array.
                string PoolID = null; // Not using poolname to validate snapcollection, snapshot collection is unique per array
                SnapCollObjectList = SnapshotHelper.GetSnapshotCollectionByName(SnapshotCollectionName, PoolID);
                // Null and empty are both treated as not found, so Execute only ever sees a
                // non-empty list or the empty initial list.
                if ((SnapCollObjectList == null) || (SnapCollObjectList.Count == 0))
                {
                    // No Snapshot collections with desired name on one/all groups
                    string ExceptionMessage = string.Format(NimbleResourceManager.getFormattedString(MsgID.SNAPCOLL_NOT_FOUND_ERROR_MSG.ToString()),
                        StringHelper.GetVariableName(() => this.SnapshotCollectionName), SnapshotCollectionName);
                    PSVerboseLog(ExceptionMessage);
                    throw new PSArgumentException(ExceptionMessage, StringHelper.GetVariableName(() => this.SnapshotCollectionName));
                }
            }
            #endregion Snapshot Collection Validation
        }

        /// <summary>
        /// Perform the operation
        /// </summary>
        protected override void Execute()
        {
            // Volume snapshots come first, followed by each collection's snapshots in list order.
            // No re-sorting is done before output.
            List<Snapshot> AllSnapshots = new List<Snapshot>();
            // Stays empty when the array returns pool names itself. It is filled only for arrays
            // without that feature, as a substitute pool per snapshot id.
            Dictionary<string, string> snapshotIdToPoolName = new Dictionary<string, string>();

            if (VolumeObject != null)
            {
                PSVerboseLog(string.Format(NimbleResourceManager.getFormattedString(MsgID.EXECUTE_PROCESS_BEGIN_INFO.ToString()),
                    StringHelper.GetVariableName(() => this.NimbleVolumeName) + "=" + VolumeObject.Name));

                AllSnapshots = ExecuteVolumeQuery();
                // Dictionary.Add throws ArgumentException on a repeated key, so each snapshot id
                // must appear only once across the volume and collection results.
                if (!SnapshotHelper.IsFeatureSupported(ArrayFeature.SnapshotGetWithPoolNameSupport))
                {
                    // Configuring dictionary with the object of pool we already have if the
                    // Snapshot response does not contain poolName
                    AllSnapshots.ForEach(s => snapshotIdToPoolName.Add(s.Id, VolumeObject.PoolName));
                }
                PSVerboseLog(string.Format(NimbleResourceManager.getFormattedString(MsgID.SNAP_EXECUTE_VOL_NUM_SNAP_INFO.ToString()), AllSnapshots.Count, VolumeObject.Name));
            }
            if ((SnapCollObjectList != null) && (SnapCollObjectList.Count > 0))
            {
                foreach (SnapshotCollection CurrentSnapshotCollection in SnapCollObjectList)
                {
                    PSVerboseLog(string.Format(NimbleResourceManager.getFormattedString(MsgID.EXECUTE_PROCESS_BEGIN_INFO.ToString()),
                        StringHelper.GetVariableName(() => this.SnapshotCollectionName) + "=" + CurrentSnapshotCollection.Name));

                    List<Snapshot> CollectionSnapshots = ExecuteSnapCollQuery(CurrentSnapshotCollection);
                    // Added before the pool lookups, so a failure in a lookup leaves these
                    // snapshots in AllSnapshots but unwritten, because the exception ends Execute.
                    AllSnapshots.AddRange(CollectionSnapshots);
                    
                    // Collection snapshots can belong to different volumes. Each snapshot costs
                    // one extra volume query, so large collections mean many array calls.
                    if (!SnapshotHelper.IsFeatureSupported(ArrayFeature.SnapshotGetWithPoolNameSupport))
                    {
                        // The snapshot response does not contain poolName, so look it up from the volume of each snapshot
                        CollectionSnapshots.ForEach(s => snapshotIdToPoolName.Add(
                            s.Id,
                            VolumeHelper.GetVolumeObjectById(s.VolId, new HashSet<string> { Volume.POOL_NAME }).PoolName));
                    }
                    PSVerboseLog(string.Format(NimbleResourceManager.getFormattedString(MsgID.SNAP_EXECUTE_VOL_NUM_SNAP_INFO.ToString()), AllSnapshots.Count, CurrentSnapshotCollection.Name));
                }
            }
            // Output is written once, after every query has finished. A failure in any query means
            // nothing is written.
            int ReturnObjectCount = Write(AllSnapshots, snapshotIdToPoolName);
            PSVerboseLog(string.Format(NimbleResourceManager.getFormattedString(MsgID.EXECUTE_PROCESS_END_INFO.ToString()), ReturnObjectCount));
        }

        /// <summary>
        /// Construct the Volume Query with the necessary fields and executing the query using the server helper methods.
        /// </summary>
        /// <returns>List of Snapshot</returns>
        List<Snapshot> ExecuteVolumeQuery()
        {
            // Results are sorted oldest first by creation time. MaxObjects, the date range and the
            // application filters are all passed to the array rather than applied here.
            return SnapshotHelper.ExecuteSnapshotMetadataQuery(
                VolumeObject,
                MaxObjects,
                From, To,
                AppObject, Compare, Application,
                AppConsistentOnly,
                orderBy: Snapshot.CREATION_TIME,
                orderByDesc: false
                );
        }

        /// <summary>
        /// Construct the SnapCollection Query with the necessary fields and executing the query using the server helper methods. 
        /// </summary>
        /// <returns>List of Snapshot</returns>
        List<Snapshot> ExecuteSnapCollQuery(SnapshotCollection SnapCollObject)
        {
            // The metadata, online and writable fields are fetched because the output objects show
            // them. The time, count and application filters are not applied to collection queries.
            HashSet<string> RequiredSnapAttributes = new HashSet<string>
            {
                Snapshot.ID, Snapshot.NAME, Snapshot.CREATION_TIME, Snapshot.VOL_ID, Snapshot.VOL_NAME, Snapshot.SNAP_COLLECTION_ID,
                Snapshot.SNAP_COLLECTION_NAME, Snapshot.METADATA, Snapshot.ONLINE, Snapshot.WRITABLE
            };
            // The pool name field is requested only when the array supports it. This must match
            // the check in Execute, which fills pool names only for arrays without it.
            if (SnapshotHelper.IsFeatureSupported(ArrayFeature.SnapshotGetWithPoolNameSupport))
            {
                RequiredSnapAttributes.Add(Snapshot.POOL_NAME);
            }

            // Snapshots of a collection come back ordered by volume name.
            return SnapshotHelper.GetSnapshotsOfSnapCollection(SnapCollObject, RequiredSnapAttributes, Snapshot.VOL_NAME, true);
        }

        /// <summary>
        /// Format the data and pass it to the PowerShell Output stream.
        /// </summary>
        /// <param name="Snapshots">list of Snapshot</param>
        /// <returns>return count</returns>
        int Write(List<Snapshot> snapshots, Dictionary<string, string> snapshotIdToPoolName)
        {
            // One output object is made per snapshot, and the pool is taken from
            // snapshotIdToPoolName when the array did not return it.
            List<AlviviaSnapshot> Outputs = new List<AlviviaSnapshot>();
            foreach (Snapshot snapshot in snapshots)
            {
                Outputs.Add(PSNimSnapshotFormat(snapshot, snapshotIdToPoolName));
            }

            // enumerateCollection true sends each snapshot down the pipeline on its own instead of
            // as one list object.
            WriteObject(Outputs, true);
            // The returned count equals the number of snapshots passed in, which is what the
            // end-of-run log reports.
            return Outputs.Count;
        }
        #endregion Override Methods
    }
}
