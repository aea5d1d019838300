/*
 * Snaps one or more volumes, given by name and pool, by volume object, or by access path, and
 * writes one output object for each snapshot created. ValidateInput defaults the pool and requires
 * exactly one of SnapshotName and Suffix. It also works out GroupMgmtIP from piped volumes or from
 * connected volumes. Execute then runs ValidateVolumes, which turns the input into pairs in
 * NimbleVolumePoolList and hands them, with VolumesToSnap, to ValidateVolumesOneByOne. Next it
 * runs CreateVolumeSnap, which snaps each volume left in VolumesToSnap and then empties that list.
 * Under WhatIf only messages are logged.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Net;
using Alvivia.Common.Logging;
using Alvivia.Powershell.DataObjects;
using MellaTia;
using PelreRix.WS;
using PelreRix.WS.V1;

namespace Alvivia.Powershell.Cmdlets
{
    /// <summary>
    /// Snaps the provided volumes and creates the snapshot based on the provided name 
    /// snapshot name, suffix etc., Input values could be based on Group Name or array list or pipelined input
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, "NimSnapVolume", SupportsShouldProcess = true, DefaultParameterSetName = "ByNimbleVolumeName")]
    public class InvokeNimSnapVolumeCommand : NimPSWindowsDiskCmdletBase
    {
        #region Data
        /// <summary>
        /// Passed to the base constructor together with the INVOKE_NIM_SNAPSHOT_VOLUME message id.
        /// </summary>
        private static readonly string CMDLET_NAME = "Invoke-NimSnapVolume";
        #endregion
        #region Parameters
        #region By Nimble Volume Names
        /// <summary>
        /// Array of of volume names to snap.
        /// The volume pool is assumed same for all by default, can be overrided by pipeline input
        /// command
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
           ParameterSetName = "ByNimbleVolumeName")]
        [ValidateLength(1, 215)]
        [ValidateNotNullOrEmpty]
        public string[] NimbleVolumeName;
        #endregion
        #region By Nimble Volume
        /// <summary>
        /// Array of of volumes to snap.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = false,
            ParameterSetName = "ByNimbleVolume")]
        [ValidateNotNullOrEmpty]
        public NimbleVolume[] NimbleVolume;
        #endregion
        #region By Nimble Volume Access Path
        /// <summary>
        /// Array of of volume names to snap.
        /// The volume pool is assumed same for all by default, can be overrided by pipeline input
        /// command
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
           ParameterSetName = "ByNimbleVolumeAccessPath")]
        [ValidateLength(NimPSConstants.NIMBLEACCESSPATH_MIN_LENGTH, NimPSConstants.NIMBLEACCESSPATH_MAX_LENGTH)]
        [ValidateNotNullOrEmpty]
        public string[] NimbleVolumeAccessPath;
        /// <summary>
        /// Suffix used to name the snapshots instead of providing SnapshotName
        /// </summary>
        [Parameter(ParameterSetName = "ByNimbleVolume",
            Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = "ByNimbleVolumeAccessPath",
            Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = "ByNimbleVolumeName",
            Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
        [ValidateLength(1, 16)]
        [ValidateNotNullOrEmpty]
        public string Suffix;
        #endregion
        #region Common Params
        /// <summary>
        /// Name of the Snapshot to be created if single volume is passed and parameter value is single, 
        /// If multiple volume name is passed then snapshots would be created with the provided name
        /// with under the format "SnapshotName+_+volumename" 
        /// Optional
        /// example-> snapshot-10/20
        /// </summary>
        [Parameter(ParameterSetName = "ByNimbleVolume",
            Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = "ByNimbleVolumeName",
            Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = "ByNimbleVolumeAccessPath",
            Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        [ValidateLength(1, 215)]
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        public string SnapshotName;
        /// <summary>
        /// Whether Online or not
        /// </summary>
        [Parameter(ParameterSetName = "ByNimbleVolume",
            Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = "ByNimbleVolumeName",
            Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = "ByNimbleVolumeAccessPath",
                   Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        public SwitchParameter OnlineSnapshot;
        /// <summary>
        /// Whether Writable or not
        /// </summary>
        [Parameter(ParameterSetName = "ByNimbleVolume",
            Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = "ByNimbleVolumeName",
            Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = "ByNimbleVolumeAccessPath",
            Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        public SwitchParameter WritableSnapshot;
        /// <summary>
        /// Group Management IP for CLI usage, Not required for Powershell usage
        /// </summary>
        [Parameter(ParameterSetName = "ByNimbleVolumeName",
           Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
        [ValidateNotNullOrEmpty]
        public IPAddress GroupMgmtIP;
        #endregion
        #region By Nimble Volume Name and GroupMgmtIP
        /// <summary>
        /// Pool name of given volume name, Can be empty to let assumed pool to default if not present in 
        /// main database
        /// </summary>
        [Parameter(ParameterSetName = "ByNimbleVolumeName",
            Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [ValidateLength(NimPSConstants.NIMBLEPOOLNAME_MIN_LENGTH, NimPSConstants.NIMBLEPOOLNAME_MAX_LENGTH)]
        [ValidateNotNullOrEmpty]
        public string PoolName;
        #endregion
        /// <summary>
        /// Pairs of strings built by the Process* helpers from whichever input set was used; in the
        /// access path set it is filled in ValidateInput rather than in ValidateVolumes, and the
        /// first pair's items are the lookup arguments used to find the group address.
        /// </summary>
        protected List<Tuple<string, string>> NimbleVolumePoolList = new List<Tuple<string, string>>();
        /// <summary>
        /// Filled only for access path input, from GetConnectedAlviviaVolumes, and searched to
        /// resolve access paths and the group address.
        /// </summary>
        protected Dictionary<string, NimbleVolume> AllConnectedNimbleVolumes = new Dictionary<string, NimbleVolume>();
        /// <summary>
        /// Volumes that CreateVolumeSnap snaps, in list order; ValidateVolumesOneByOne receives it,
        /// and CreateVolumeSnap clears it once the loop finishes.
        /// </summary>
        protected List<Volume> VolumesToSnap = new List<Volume>();
        #endregion Parameters
        #region constructor
        /// <summary>
        /// Only passes the cmdlet name and message id to NimPSWindowsDiskCmdletBase.
        /// </summary>
        public InvokeNimSnapVolumeCommand() : base(CMDLET_NAME, MsgID.INVOKE_NIM_SNAPSHOT_VOLUME) { }
        #endregion

        #region Methods

        /// <summary>
        /// Returns the user's address, or the value ValidateInput or ValidateVolumes assigned to
        /// the field, or null.
        /// </summary>
        protected override IPAddress GetGroupMgmtIPInput() { return this.GroupMgmtIP; }

        /// <summary>
        /// Besides validating, this method writes to PoolName, GroupMgmtIP,
        /// AllConnectedNimbleVolumes and NimbleVolumePoolList, so it changes parameter fields as
        /// well as checking them.
        /// </summary>
        protected override void ValidateInput()
        {
            string msg = string.Empty;
            if (string.IsNullOrEmpty(PoolName))
            {
                msg = string.Format("Poolname option was not provided. Using '{0}' as pool", "default");
                LogOnConsole(msg, ConsoleColor.Cyan);
                Log.Verbose(msg);
                // Overwrites the parameter so ValidateVolumes later passes "default" to
                // ProcessNimbleVolumeNameInput when the user gave no pool.
                PoolName = "default";
            }

            //Both can't be provided
            if (!string.IsNullOrEmpty(SnapshotName) && !string.IsNullOrEmpty(Suffix))
            {
                msg = string.Format("Please provide only SnapshotFullName or Suffix.Cannot Provide Both");
                LogOnConsole(msg, ConsoleColor.Red);
                Log.Error(msg);
                throw new PSArgumentException(msg);
            }

            // Together with the check above, this leaves exactly one of SnapshotName and Suffix
            // set.
            if (string.IsNullOrEmpty(SnapshotName) && string.IsNullOrEmpty(Suffix))
            {
                msg = string.Format("Please provide atleast SnapshotFullName or Suffix");
                LogOnConsole(msg, ConsoleColor.Red);
                Log.Error(msg);
                throw new PSArgumentException(msg);
            }

            // After the two checks above this condition holds whenever it is reached.
            if (!string.IsNullOrEmpty(SnapshotName) || !string.IsNullOrEmpty(Suffix))
            {
                // The character check runs only when volume names were supplied; volume object and
                // access path input skip it.
                if (NimbleVolumeName != null)
                {
                    bool foundUnwantedChars = false;
                    if (!string.IsNullOrEmpty(Suffix) && HasSpecialCharacter(Suffix))
                    {
                        PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.FOUND_INVALID_CHAR.ToString(), Suffix));
                        foundUnwantedChars = true;
                    }
                    if (!string.IsNullOrEmpty(SnapshotName) && HasSpecialCharacter(SnapshotName))
                    {
                        PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.FOUND_INVALID_CHAR.ToString(), SnapshotName));
                        foundUnwantedChars = true;
                    }

                    if (foundUnwantedChars)
                    {
                        // The message is formatted without an argument here; the specific
                        // offending values were already logged above.
                        string errMsg = NimbleResourceManager.getFormattedString(MsgID.FOUND_INVALID_CHAR.ToString());
                        PSVerboseLog(errMsg);
                        throw new PSArgumentException(errMsg);
                    }
                }
            }

            if (NimbleVolume != null && NimbleVolume.Length > 0)
            {
                // Piped volumes carry their own group address; the first volume's address is used,
                // and IPAddress.Parse throws if that string is not a valid address.
                GroupMgmtIP = System.Net.IPAddress.Parse(NimbleVolume[0].GroupManagementIP);
            }
            if (NimbleVolumeAccessPath != null && NimbleVolumeAccessPath.Length > 0)
            {
                // Access paths can only be matched against volumes this host sees as connected, so
                // that list is loaded first.
                AllConnectedNimbleVolumes = GetConnectedAlviviaVolumes(false, false);

                //Process the volume and set the pool name accordingly
                NimbleVolumePoolList = ProcessNimbleVolumeAccessPathInput(GroupMgmtIP, NimbleVolumeAccessPath, AllConnectedNimbleVolumes, null, true);
                // Without a user-given address, the first resolved pair is looked up among the
                // connected volumes and its group address is used; this step indexes the list at
                // 0.
                if (GroupMgmtIP == null)
                {
                    NimbleVolume sourceNimvol = SearchAlviviaVolumeByName(NimbleVolumePoolList[0].Item1, NimbleVolumePoolList[0].Item2, AllConnectedNimbleVolumes);
                    GroupMgmtIP = System.Net.IPAddress.Parse(sourceNimvol.GroupManagementIP);
                }
            }
        }

        /// <summary>
        /// For name and volume object input, replaces NimbleVolumePoolList; access path input keeps
        /// the list built in ValidateInput. Every set then passes the list to
        /// ValidateVolumesOneByOne.
        /// </summary>
        private void ValidateVolumes()
        {
            string msg = string.Empty;
            if (NimbleVolumeName != null && NimbleVolumeName.Length > 0)
            {
                //Process the volume and set the pool name accordingly
                NimbleVolumePoolList = ProcessNimbleVolumeNameInput(NimbleVolumeName, PoolName, true);
            }

            if (NimbleVolume != null && NimbleVolume.Length > 0)
            {
                //Process the volume and set the pool name accordingly
                NimbleVolumePoolList = ProcessNimbleVolumeInput(GroupMgmtIP, NimbleVolume, true);
                // Fallback when no address is known yet; it takes the same first piped volume's
                // address as ValidateInput does.
                if (GroupMgmtIP == null)
                {
                    GroupMgmtIP = System.Net.IPAddress.Parse(NimbleVolume[0].GroupManagementIP);
                }
            }
            // CreateVolumeSnap works only on what VolumesToSnap holds after this call.
            ValidateVolumesOneByOne(VolumesToSnap, NimbleVolumePoolList);
        }

        /// <summary>
        /// Snaps each volume one at a time and writes each result straight away, so snapshots
        /// already written stay written if a later volume throws.
        /// </summary>
        private void CreateVolumeSnap()
        {
            //Variables declaration section
            int timeoutInSec = 60;
            bool isOnline = this.OnlineSnapshot.IsPresent;
            bool isWritable = this.WritableSnapshot.IsPresent;
            Snapshot newSnapshot = null;
            foreach (Volume vol in VolumesToSnap)
            {
                // Reset on every pass so a previous volume's snapshot is never written again for
                // this one.
                newSnapshot = null;
                try
                {
                    if (!IsPSWhatIf)
                    {
                        //snapshot suffix-based creation
                        if (!string.IsNullOrWhiteSpace(Suffix))
                        {
                            // Suffix wins when set: the volume's own name is passed as the name
                            // with the flag false, e.g. volume "data01" with Suffix "pre" passes
                            // "data01" and "pre".
                            newSnapshot = VolumeHelper.CreateVolumeSnapshot(vol, vol.Name,
                                                                            isOnline,
                                                                            isWritable,
                                                                            timeoutInSec,
                                                                            false,
                                                                            Suffix);
                        }
                        //snapshot name-based creation
                        else if (!string.IsNullOrWhiteSpace(SnapshotName))
                        {
                            // Name-based creation passes the same SnapshotName for every volume,
                            // with the flag true and Suffix empty.
                            newSnapshot = VolumeHelper.CreateVolumeSnapshot(vol,
                                                                            SnapshotName,
                                                                            isOnline,
                                                                            isWritable,
                                                                            timeoutInSec,
                                                                            true,
                                                                            Suffix);
                        }
                        // Null when neither branch ran, which validation normally prevents;
                        // nothing is then written for this volume.
                        if (newSnapshot != null)
                        {
                            //Generate the output with pool value
                            Dictionary<string, string> mapSnapId_PoolName = new Dictionary<string, string>();
                            // A one-entry map from the new snapshot's id to its volume's pool is
                            // what PSNimSnapshotFormat uses to fill in the pool value.
                            mapSnapId_PoolName.Add(newSnapshot.Id, vol.PoolName);

                            AlviviaSnapshot cliSnap = PSNimSnapshotFormat(newSnapshot, mapSnapId_PoolName);
                            // The switch values are copied onto the output because the formatted
                            // object is built from the server snapshot alone.
                            cliSnap.OnlineSnapshot = this.OnlineSnapshot;
                            cliSnap.WritableSnapshot = isWritable;
                            WriteObject(cliSnap, true);
                            PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.INVOKE_SINGLE_VOLUME_SNAP_SUCCESS.ToString(),
                                                                            newSnapshot.Name,
                                                                            vol.Name));
                        }
                    }
                    else
                    {
                        string whatMsg = string.Format("WhatIf option has been provided, Snapshot would not be created for volume:{0}", vol.Name);
                        LogOnConsole(whatMsg, ConsoleColor.Green);
                        Log.Information(whatMsg);
                    }
                }
                catch (GroupMgmtServerException ex)
                {
                    // The error is reported against this volume's name and then rethrown, which
                    // ends the loop so later volumes are not snapped.
                    handleException(ex, vol.Name);
                    throw;
                }
            }
            // Clearing means a later Execute, such as one for the next piped input, does not snap
            // these volumes again.
            VolumesToSnap.Clear();
        }

        /// <summary>
        /// Validation must come first because CreateVolumeSnap snaps only what ValidateVolumes
        /// leaves in VolumesToSnap.
        /// </summary>
        protected override void Execute()
        {
            ValidateVolumes();
            CreateVolumeSnap();
        }
        #endregion
    }
}
