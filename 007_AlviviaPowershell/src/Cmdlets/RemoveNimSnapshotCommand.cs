/*
 * Deletes storage snapshots from PowerShell, chosen by volume name or access path plus snapshot
 * name, by piped snapshot objects, or as whole snapshot collections given by name, by piped
 * collection object or by database snapshot. ValidateValues and ValidateInput resolve the group
 * management address, pair each volume with its snapshot name by index into volumeSnapshotPair,
 * and load the collections to delete into fields. Execute first turns the volume inputs into
 * VolumesToSnap, then takes one of the per-volume, piped-snapshot, database-collection or
 * single-collection paths. In every path WhatIf only lists the targets, and unless Force is set a
 * confirmation prompt comes before the deletion.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Management.Automation;
using MellaTia;
using Alvivia.Powershell.DataObjects;
using PelreRix.WS.V1;
using Alvivia.Common;
using Alvivia.Common.DataType;
using Alvivia.Common.Logging;

namespace Alvivia.Powershell.Cmdlets
{
    /// <summary>
    /// This cmdlet deletes snapshots of PelreRix volumes. The snapshots can be selected by PelreRix volume name or
    /// access path together with the snapshot name, by piped snapshot objects, by snapshot collection, or by database snapshot.
    /// For a snapshot collection or a database snapshot, the whole snapshot collection is deleted.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "NimSnapshot", SupportsShouldProcess = true, DefaultParameterSetName = "ByAlviviaVolumeName")]
    public class RemoveNimSnapshotCommand : NimPSWindowsDiskCmdletBase
    {
        #region Cmdlet name constant
        /// <summary>
        /// Passed to the base constructor together with the help message id.
        /// </summary>
        private static readonly string CMDLET_NAME = "Remove-NimSnapshot";
        #endregion

        #region Cmdlet Parameters

        /// <summary>
        /// Set by ValidateVolumes to the size of VolumesToSnap once the volume inputs have been
        /// resolved.
        /// </summary>
        protected int NumberOfInputVolumesToSnap;

        /// <summary>
        /// Filled by ValidateValues when a collection name or a piped collection is given; if it is
        /// still null when Execute runs, the per-volume path is chosen (given no piped snapshots or
        /// database snapshots).
        /// </summary>
        protected SnapshotCollection SnapshotCollectionToDelete;
        protected VolumeCollection VolCollectionToDelete;

        #region Common Parameters
        /// <summary>
        /// The length limits apply to each element of the array, not to the array as a whole.
        /// </summary>
        [ValidateLength(1, 215)]
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "ByAlviviaVolumeName")]
        public string[] AlviviaVolumeName;

        [ValidateLength(NimPSConstants.NIMBLEACCESSPATH_MIN_LENGTH, NimPSConstants.NIMBLEACCESSPATH_MAX_LENGTH)]
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "ByAlviviaVolumeAccessPath")]
        public string[] AlviviaVolumeAccessPath;

        /// <summary>
        /// Shared by the name and access path sets; element i belongs to volume or access path i,
        /// so both arrays must have the same length or ValidateInput throws.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "ByAlviviaVolumeName")]
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "ByAlviviaVolumeAccessPath")]
        [ValidateNotNullOrEmpty]
        [ValidateLength(1, 215)]
        public string[] SnapshotName;

        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "BySnapshotCollectionName")]
        [ValidateLength(1, 215)]
        public string SnapshotCollectionName;

        [Parameter(Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "BySnapshotCollection")]
        [ValidateNotNullOrEmpty]
        public AlviviaSnapshotCollection SnapshotCollection;

        /// <summary>
        /// Read only from the command line, not by property name from piped objects; it names the
        /// volume collection that owns SnapshotCollectionName.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = false, ParameterSetName = "BySnapshotCollectionName")]
        [ValidateLength(1, 64)]
        public string VolumeCollectionName;
        
        /// <summary>
        /// Mandatory only for the collection-name set; for the name and access path sets it may
        /// stay null and is then taken from the first resolved volume, and for the piped sets it is
        /// parsed from the piped objects.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "ByAlviviaVolumeName", ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "BySnapshotCollectionName", ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = false, ParameterSetName = "ByAlviviaVolumeAccessPath", ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        public IPAddress GroupMgmtIP;

        [Parameter(ParameterSetName = "ByAlviviaVolumeName", ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        [ValidateLength(NimPSConstants.NIMBLEPOOLNAME_MIN_LENGTH, NimPSConstants.NIMBLEPOOLNAME_MAX_LENGTH)]
        public string PoolName;

        /// <summary>
        /// Each piped snapshot is looked up again on the array by its volume name, pool name and
        /// snapshot name before anything is deleted.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "BySnapshot", ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        public AlviviaSnapshot[] Snapshot;

        [Parameter(Mandatory = true, ParameterSetName = "ByDatabaseSnapshot", ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        public NimDatabaseSnapshot[] DatabaseSnapshot;

        /// <summary>
        /// Because of short-circuit evaluation in every delete path, a present Force switch means
        /// ShouldDelete is never called and no prompt appears.
        /// </summary>
        [Parameter]
        [ValidateNotNullOrEmpty]
        public SwitchParameter Force;

        /// <summary>
        /// Maps the volume name, or in access path mode the access path, to the snapshot name given
        /// at the same index.
        /// </summary>
        protected Dictionary<string, string> volumeSnapshotPair = new Dictionary<string, string>();
        /// <summary>
        /// Passed to ProcessNimbleVolumeAccessPathInput; DeleteSnapshotByAlviviaVolumeName reads it
        /// with a volume name and uses the result as a key into volumeSnapshotPair.
        /// </summary>
        protected Dictionary<string, string> VolumeNameAccesspathPair = new Dictionary<string, string>();
        /// <summary>
        /// Each tuple is read as (volume name, pool name), the order that ValidateInput uses when
        /// it calls SearchAlviviaVolumeByName.
        /// </summary>
        protected List<Tuple<string, string>> AlviviaVolumePoolList = new List<Tuple<string, string>>();
        protected Dictionary<string, NimbleVolume> AllConnectedAlviviaVolumes = new Dictionary<string, NimbleVolume>();

        /// <summary>
        /// Handed to ValidateVolumesOneByOne in ValidateVolumes and then walked by
        /// DeleteSnapshotByAlviviaVolumeName, one snapshot lookup per volume.
        /// </summary>
        protected List<Volume> VolumesToSnap = new List<Volume>();

        #endregion
        
        #region Database SnapshotCollection Parameters
        /// <summary>
        /// Filled in ValidateValues with one entry per database snapshot whose collection was
        /// resolved, and cleared after ProcessDatabaseSnapshotCollections runs, even when it fails.
        /// </summary>
        protected List<SnapshotCollection> databaseSnapshotCollectionsToDelete = new List<SnapshotCollection>();
        #endregion

        #endregion

        /// <summary>
        /// Constructor for Remove-NimSnapshot Cmdlet
        /// </summary>

        #region Constructor
        public RemoveNimSnapshotCommand() : base(CMDLET_NAME, MsgID.NIM_PS_CMDLET_REMOVE_NIM_SNAPSHOT_HELP)
        { }
        #endregion

        #region Virtual Override Functions

        /// <summary>
        /// Returns the field as it currently stands; ValidateValues and ValidateInput can overwrite
        /// it from piped objects or from the first resolved volume.
        /// </summary>
        protected override System.Net.IPAddress GetGroupMgmtIPInput()
        {
            return GroupMgmtIP;
        }

        #region Validation Logic
        /// <summary>
        /// Resolves collection inputs into objects before execution; ValidateSnapCollection both
        /// returns the collection and writes it through the ref argument.
        /// </summary>
        protected override void ValidateValues()
        {
            if (SnapshotCollectionName != null || SnapshotCollection != null)
            {
                // With a piped collection, the name arguments are null and the piped object is
                // what gets resolved.
                SnapshotCollectionToDelete = ValidateSnapCollection(SnapshotCollectionName, VolumeCollectionName, SnapshotCollection, ref SnapshotCollectionToDelete);

                if (SnapshotCollection != null)
                {
                    // IPAddress.Parse throws if the piped object carries a missing or malformed
                    // address, which stops the command before any deletion.
                    GroupMgmtIP = IPAddress.Parse(SnapshotCollection.GroupMgmtIP);
                }
            }

            if (DatabaseSnapshot != null)
            {
                foreach (var dbsnap in DatabaseSnapshot)
                {
                    // A fresh local for each database snapshot, so a collection that failed to
                    // resolve cannot carry over from the previous iteration.
                    SnapshotCollection dbsnapCollection = null;
                    ValidateSnapCollection(dbsnap.SnapShotCollectionName, dbsnap.VolumeCollectionName, null, ref dbsnapCollection);

                    // Database snapshots whose collection does not resolve are left out of the
                    // queue rather than stopping the loop.
                    if (dbsnapCollection != null)
                    {
                        databaseSnapshotCollectionsToDelete.Add(dbsnapCollection);
                    }
                }
            }

            if (VolumeCollectionName != null)
            {
                VolCollectionToDelete = ValidateVolCollection(VolumeCollectionName, false, ref VolCollectionToDelete);
            }
        }

        /// <summary>
        /// Normalises defaults, records the target group address from piped objects, and builds the
        /// volume-to-snapshot pairing used later by Execute.
        /// </summary>
        protected override void ValidateInput()
        {
            // An empty or missing pool name falls back to "default", which
            // ProcessNimbleVolumeNameInput later receives in ValidateVolumes.
            if (String.IsNullOrEmpty(PoolName))
            {
                string consoleLogMsg = string.Empty;
                consoleLogMsg = String.Format("Poolname option was not provided. Using '{0}' as pool", "default");
                LogOnConsole(consoleLogMsg, ConsoleColor.Cyan);
                Log.Verbose(consoleLogMsg);

                PoolName = "default";
            }

            if (SnapshotCollection != null)
            {
                ProcessPipedSnapCollObj();
            }

            if (DatabaseSnapshot != null)
            {
                ProcessPipedNimDatabaseSnapshotObj();
            }

            // Pairing is by position: volumes {"v1","v2"} with snapshots {"s1","s2"} give v1→s1
            // and v2→s2; Dictionary.Add throws ArgumentException if the same volume name appears
            // twice.
            if (SnapshotName != null && AlviviaVolumeName != null)
            {
                if (SnapshotName.Length != AlviviaVolumeName.Length)
                {
                    string exceptionMsg = NimbleResourceManager.getFormattedString(MsgID.NIM_PS_SNAPXML_ERR_VOL_SNAP_NAMECOUNT_MISMATCH.ToString());
                    PSVerboseLog(exceptionMsg);
                    throw new PSArgumentException(exceptionMsg);
                }

                for (int i = 0; i < SnapshotName.Length; i++)
                {
                    volumeSnapshotPair.Add(AlviviaVolumeName[i], SnapshotName[i]);
                }
            }

            // Loaded for every input kind, because the access path lookup below and the group
            // address fallback both search this map.
            AllConnectedAlviviaVolumes = GetConnectedAlviviaVolumes();

            // SnapshotName is mandatory in the access path set, so its length can be compared
            // here.
            if (AlviviaVolumeAccessPath != null && AlviviaVolumeAccessPath.Length > 0)
            {
                if (SnapshotName.Length != AlviviaVolumeAccessPath.Length)
                {
                    string exceptionMsg = NimbleResourceManager.getFormattedString(MsgID.NIM_PS_SNAPXML_ERR_VOL_SNAP_NAMECOUNT_MISMATCH.ToString());
                    PSVerboseLog(exceptionMsg);
                    throw new PSArgumentException(exceptionMsg);
                }

                for (int i = 0; i < SnapshotName.Length; i++)
                {
                    // Access paths are keys here, not volume names;
                    // DeleteSnapshotByAlviviaVolumeName translates back through
                    // VolumeNameAccesspathPair.
                    volumeSnapshotPair.Add(AlviviaVolumeAccessPath[i], SnapshotName[i]);
                }

                // Translates the access paths into volume and pool pairs and fills
                // VolumeNameAccesspathPair as it does so.
                AlviviaVolumePoolList = ProcessNimbleVolumeAccessPathInput(GroupMgmtIP, AlviviaVolumeAccessPath, AllConnectedAlviviaVolumes, VolumeNameAccesspathPair);

                // Without an explicit address, the group is taken from the first resolved volume,
                // so all access paths are treated as belonging to that volume's group.
                if (GroupMgmtIP == null)
                {
                    NimbleVolume nv = SearchAlviviaVolumeByName(AlviviaVolumePoolList[0].Item1, AlviviaVolumePoolList[0].Item2, AllConnectedAlviviaVolumes);
                    GroupMgmtIP = IPAddress.Parse(nv.GroupManagementIP);
                }
            }
        }

        /// <summary>
        /// Parses the piped collection's address into GroupMgmtIP, the same value ValidateValues
        /// sets from that object.
        /// </summary>
        private void ProcessPipedSnapCollObj()
        {
            if (SnapshotCollection == null)
            {
                return;
            }

            GroupMgmtIP = IPAddress.Parse(SnapshotCollection.GroupMgmtIP);
        }

        /// <summary>
        /// Each iteration overwrites GroupMgmtIP, so with several database snapshots the address of
        /// the last one is the one kept.
        /// </summary>
        private void ProcessPipedNimDatabaseSnapshotObj()
        {
            foreach (var dbsnap in DatabaseSnapshot)
            {
                GroupMgmtIP = IPAddress.Parse(dbsnap.ArrayMgmtIP);
            }
        }

        /// <summary>
        /// Resolves the name or access path inputs into Volume objects; in access path mode
        /// AlviviaVolumePoolList was already filled by ValidateInput, so only the name mode
        /// rebuilds it here.
        /// </summary>
        private void ValidateVolumes()
        {
            if (AlviviaVolumeName != null && AlviviaVolumeName.Length > 0)
            {
                AlviviaVolumePoolList = ProcessNimbleVolumeNameInput(AlviviaVolumeName, PoolName);
            }

            ValidateVolumesOneByOne(VolumesToSnap, AlviviaVolumePoolList);
            NumberOfInputVolumesToSnap = VolumesToSnap.Count;
        }

        #endregion Validation Logic

        #region Execution Logic
        /// <summary>
        /// Chooses the path by input kind: the per-volume path when no snapshot, collection or
        /// database snapshot was supplied; otherwise piped snapshots, then database snapshot
        /// collections, then the single collection.
        /// </summary>
        protected override void Execute()
        {
            Dictionary<Snapshot, Exception> failedToDeleteSnapshotList = new Dictionary<Snapshot, Exception>();
            string consoleLogMsg = string.Empty;
            // Runs before the branch so VolumesToSnap is ready for
            // DeleteSnapshotByAlviviaVolumeName; for the piped inputs the lists are empty and
            // nothing is resolved.
            ValidateVolumes();

            var snapshots = new List<Snapshot>();

            if (Snapshot == null && SnapshotCollectionToDelete == null && DatabaseSnapshot == null)
            {
                if (!DeleteSnapshotByAlviviaVolumeName(ref failedToDeleteSnapshotList, snapshots))
                {
                    return;
                }
            }
            else
            {
                // Every piped snapshot is resolved before the prompt or any delete, so one unknown
                // volume or snapshot throws and nothing at all is deleted.
                if (Snapshot != null && Snapshot.Length > 0)
                {
                    for (int idx = 0; idx < Snapshot.Length; idx++)
                    {
                        PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.NIM_PS_COMMON_PROCESSING_INPUT.ToString(),
                            StringHelper.GetVariableName(() => Snapshot[idx].Name) + "=" + Snapshot[idx].Name));

                        PelreRix.WS.V1.Volume volume = VolumeHelper.GetVolumeObjectbyName(Snapshot[idx].AlviviaVolumeName, Snapshot[idx].PoolName);
                        if (null == volume)
                        {
                            string exceptionMsg = NimbleResourceManager.getFormattedString(MsgID.NIM_PS_COMMON_VALIDATING_INPUT.ToString(), "Volume", Snapshot[idx].AlviviaVolumeName);
                            PSVerboseLog(exceptionMsg);
                            throw new PSArgumentException(exceptionMsg);
                        }

                        // When several snapshots share the name on that volume, only the first one
                        // returned is queued.
                        List<Snapshot> snaps = SnapshotHelper.GetSnapshotByName(Snapshot[idx].Name, volume.Id);
                        if (snaps.Count == 0)
                        {
                            string msg = NimbleResourceManager.getFormattedString(MsgID.NIM_PS_COMMON_VALIDATING_INPUT.ToString(), StringHelper.GetVariableName(() => Snapshot[idx].Name), Snapshot[idx].Name);
                            PSVerboseLog(msg);
                            throw new PSArgumentException(msg, StringHelper.GetVariableName(() => Snapshot[idx].Name));
                        }

                        snapshots.Add(snaps[0]);
                    }

                    if (!IsPSWhatIf)
                    {
                        if (!Force.IsPresent && !ShouldDelete())
                        {
                            return;
                        }

                        // Returns the snapshots that failed along with their exceptions;
                        // PrintResultSummary at the end reports them.
                        failedToDeleteSnapshotList = SnapshotHelper.DeleteSnapshots(snapshots);
                    }
                    else
                    {
                        PrintWhatIfSnapshots(snapshots);
                        return;
                    }
                }
                else
                {
                    // Database snapshots take this path only when no piped AlviviaSnapshot objects
                    // were supplied.
                    if (DatabaseSnapshot != null)
                    {
                        ProcessDatabaseSnapshotCollections();
                        return;
                    }

                    // Reached for a collection given by name or piped object; the whole collection
                    // is removed in a single call.
                    bool successfullyDeleted = false;

                    if (!IsPSWhatIf)
                    {
                        try
                        {
                            if (!Force.IsPresent && !ShouldDelete())
                            {
                                return;
                            }

                            successfullyDeleted = SnapshotHelper.DeleteSnapshotCollection(SnapshotCollectionToDelete);

                            if (successfullyDeleted)
                            {
                                consoleLogMsg = String.Format("Successfully deleted the Snapshot Collection:{0}", SnapshotCollectionToDelete.Name);
                                LogOnConsole(consoleLogMsg, ConsoleColor.Green);
                                Log.Information(consoleLogMsg);
                            }
                            else
                            {
                                consoleLogMsg = String.Format("Failed to delete the Snapshot Collection:{0}", SnapshotCollectionToDelete.Name);
                                LogOnConsole(consoleLogMsg, ConsoleColor.Red);
                                Log.Error(consoleLogMsg);
                            }
                        }
                        catch (PelreRix.WS.GroupMgmtServerException e)
                        {
                            // After the error is logged, the summary runs with both lists empty
                            // and so prints that no valid snapshots were provided.
                            string exceptionMsg = NimbleResourceManager.getFormattedString(MsgID.NIM_PS_COMMON_EXCEPTION_MSG.ToString(), SnapshotCollectionToDelete.Name, e.HTTPStatusCode + e.Message);
                            PSVerboseLog(exceptionMsg);
                            PrintResultSummary(failedToDeleteSnapshotList, snapshots);
                            return;
                        }
                    }
                    else
                    {
                        consoleLogMsg = String.Format("WhatIf option has been provided, following Snapshot collection: {0} will not be deleted", SnapshotCollectionToDelete.Name);
                        LogOnConsole(consoleLogMsg, ConsoleColor.Green);
                        Log.Information(consoleLogMsg);
                    }

                    return;
                }
            }

            PrintResultSummary(failedToDeleteSnapshotList, snapshots);
        }

        /// <summary>
        /// Looks up one snapshot per volume in VolumesToSnap; a volume without a matching snapshot
        /// is only reported, and the remaining volumes are still processed.
        /// </summary>
        private bool DeleteSnapshotByAlviviaVolumeName(ref Dictionary<Snapshot, Exception> failedToDeleteSnapshotList, List<Snapshot> snapsToDelete)
        {
            int i = 0;
            string consoleLogMsg = string.Empty;

            foreach (PelreRix.WS.V1.Volume vol in VolumesToSnap)
            {
                string snapName = string.Empty;

                if (AlviviaVolumeName != null && AlviviaVolumeName.Length > 0)
                {
                    // In name mode the key is the volume name exactly as the user typed it, paired
                    // in ValidateInput.
                    snapName = volumeSnapshotPair[vol.Name];
                }
                else if (AlviviaVolumeAccessPath != null && AlviviaVolumeAccessPath.Length > 0)
                {
                    // In access path mode the volume name is turned back into the access path that
                    // keys volumeSnapshotPair.
                    string volName = VolumeNameAccesspathPair[vol.Name];
                    snapName = volumeSnapshotPair[volName];
                }

                List<Snapshot> snaps = SnapshotHelper.GetSnapshotByName(snapName, vol.Id);
                if (snaps.Count == 0)
                {
                    consoleLogMsg = String.Format("Given Snapshot Name {0} is not present on Array IP {1} for volume Name {2} ", snapName, GroupMgmtIP, vol.Name);
                    LogOnConsole(consoleLogMsg, ConsoleColor.Red);
                    Log.Information(consoleLogMsg);
                }

                if (snaps.Count > 0)
                {
                    // Only the first match per volume is queued, so each volume contributes at
                    // most one snapshot.
                    snapsToDelete.Add(snaps[0]);
                }

                i++;
            }

            // The prompt appears only when at least one snapshot was found. In WhatIf mode the found
            // snapshots are listed and nothing is deleted; false ends the command without the summary.
            if (snapsToDelete.Count > 0)
            {
                if (IsPSWhatIf)
                {
                    PrintWhatIfSnapshots(snapsToDelete);
                    return false;
                }

                if (!Force.IsPresent && !ShouldDelete())
                {
                    return false;
                }

                // The failure map replaces the caller's dictionary through the ref parameter, so
                // Execute's summary sees it.
                failedToDeleteSnapshotList = SnapshotHelper.DeleteSnapshots(snapsToDelete);
            }

            return true;
        }

        /// <summary>
        /// Deletes each queued database snapshot collection with its own prompt; declining a prompt
        /// returns at once and leaves that collection and the later ones in place.
        /// </summary>
        private string ProcessDatabaseSnapshotCollections()
        {
            string consoleLogMsg = string.Empty;
            string currentCollectionName = string.Empty;

            bool successfullyDeleted = false;

            try
            {
                foreach (SnapshotCollection dbSnapCollection in databaseSnapshotCollectionsToDelete)
                {
                    currentCollectionName = dbSnapCollection.Name;

                    if (!IsPSWhatIf)
                    {
                        successfullyDeleted = false;

                        // The prompt sits inside the loop, so without Force the user confirms once
                        // per collection.
                        if (!Force.IsPresent && !ShouldDelete())
                        {
                            return consoleLogMsg;
                        }

                        successfullyDeleted = SnapshotHelper.DeleteSnapshotCollection(dbSnapCollection);

                        if (successfullyDeleted)
                        {
                            consoleLogMsg = String.Format("Successfully deleted the Database Snapshot Collection: {0}", dbSnapCollection.Name);
                            LogOnConsole(consoleLogMsg, ConsoleColor.Green);
                            Log.Information(consoleLogMsg);
                        }
                        else
                        {
                            consoleLogMsg = String.Format("Failed to delete the Database Snapshot Collection: {0}", dbSnapCollection.Name);
                            LogOnConsole(consoleLogMsg, ConsoleColor.Red);
                            Log.Error(consoleLogMsg);
                        }
                    }
                    else
                    {
                        consoleLogMsg = String.Format("WhatIf option has been provided, following Database Snapshot Collection: {0} will not be deleted", dbSnapCollection.Name);
                        LogOnConsole(consoleLogMsg, ConsoleColor.Green);
                        Log.Information(consoleLogMsg);
                    }
                }
            } // end try block
            catch (PelreRix.WS.GroupMgmtServerException e)
            {
                string exceptionMsg = NimbleResourceManager.getFormattedString(MsgID.NIM_PS_COMMON_EXCEPTION_MSG.ToString(), currentCollectionName, e.HTTPStatusCode + e.Message);
                PSVerboseLog(exceptionMsg);
            } // end catch
            finally
            {
                // Clearing in finally empties the queue on every exit, whether normal, declined or
                // after a server error.
                databaseSnapshotCollectionsToDelete.Clear();
            }

            return consoleLogMsg;
        }
        #endregion Execution Logic

        #region Helper Functions
        /// <summary>
        /// Uses PowerShell's ShouldContinue with the delete warning followed by a continue prompt;
        /// a "no" logs the stop and returns false so the caller exits without deleting.
        /// </summary>
        private bool ShouldDelete()
        {
            if (false == ShouldContinue(GetShouldDeleteSnapshotWarningMsg() + Environment.NewLine + NimbleResourceManager.getFormattedString(MsgID.NIM_PS_COMMON_CONTINUE.ToString()), NimbleResourceManager.getFormattedString(MsgID.NIM_PS_COMMON_CONFIRM.ToString())))
            {
                string consoleLogMsg = String.Format("Stopping the Operation");
                LogOnConsole(consoleLogMsg, ConsoleColor.Green);
                return false;
            }

            return true;
        }

        protected string GetShouldDeleteSnapshotWarningMsg()
        {
            string warningMsg = NimbleResourceManager.getFormattedString(MsgID.NIM_PS_DELETE_SNAP_WARNING.ToString());
            return warningMsg;
        }

        /// <summary>
        /// Names the snapshots a WhatIf run would delete.
        /// </summary>
        private static void PrintWhatIfSnapshots(List<Snapshot> snapshots)
        {
            string consoleLogMsg = String.Format("WhatIf option has been provided, following Snapshots will not be deleted");
            LogOnConsole(consoleLogMsg, ConsoleColor.Green);
            Log.Information(consoleLogMsg);

            foreach (var snap in snapshots)
            {
                consoleLogMsg = String.Format("{0}", snap.Name);
                LogOnConsole(consoleLogMsg, ConsoleColor.Green);
                Log.Information(consoleLogMsg);
            }
        }

        /// <summary>
        /// Failures take precedence: with three snapshots queued and one failed, only that failure
        /// is printed and no success line follows.
        /// </summary>
        private static void PrintResultSummary(Dictionary<Snapshot, Exception> failedToDeleteSnapshotList, List<Snapshot> snapsToDelete)
        {
            string consoleLogMsg = string.Empty;
            if (failedToDeleteSnapshotList.Count > 0)
            {
                foreach (var FailedSnap in failedToDeleteSnapshotList)
                {
                    consoleLogMsg = String.Format("Failed to delete the Snapshot : '{0}'. Please Check Log for Further Details", FailedSnap.Key.Name);
                    LogOnConsole(consoleLogMsg, ConsoleColor.Red);
                    Log.Error(consoleLogMsg);
                }
                return;
            }
            if (snapsToDelete.Count > 0)
            {
                consoleLogMsg = String.Format("Successfully deleted the Snapshot(s)");
                LogOnConsole(consoleLogMsg, ConsoleColor.Green);
                Log.Information(consoleLogMsg);
            }
            else if (snapsToDelete.Count == 0)
            {
                consoleLogMsg = String.Format("No Valid Snapshot(s) Provided to Delete");
                LogOnConsole(consoleLogMsg, ConsoleColor.Green);
                Log.Information(consoleLogMsg);
            }
        }
        #endregion
        #endregion Virtual Override Functions
    } // end class
} // end namespace
