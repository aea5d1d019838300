/*
 * Clones individual volumes, or chosen snapshots of volumes, and connects the clones unless
 * DoNotConnect is given. Volumes are given by name with an optional pool, as piped objects, or by
 * access path. Snapshots are given either as names paired index by index with volume names, or as
 * piped snapshot objects. ValidateCmdletSpecificInput checks switch combinations, settles
 * GroupMgmtIP and resolves access paths. ValidateCommandSpecificInputValues then fills
 * VolumesToClone or SnapshotsToClone and sets NumberOfInputVolumesToClone.
 * PrepareListOfVolumesToConnect clones, adds initiator group access and onlines the clones in one
 * bulk call.
 */
namespace Alvivia.Powershell.Cmdlets
{
    using Alvivia.Common.Configuration;
    using Alvivia.Common.DataType;
    using Alvivia.Common.Logging;
    using Alvivia.Powershell.DataObjects;
    using Alvivia.Powershell.PSException;
    using MellaTia;
    using PelreRix.WS.V1;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    /// <summary>
    /// When no input picks another set, PowerShell binds ByAlviviaVolumeName.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, "CloneNimVolume", SupportsShouldProcess = true, DefaultParameterSetName = "ByAlviviaVolumeName")]
    public class InvokeCloneNimVolumeCommand : NimPSInvokeConnectNimVolumeBase
    {
        private static readonly string CMDLET_NAME = "Invoke-CloneNimVolume";

        /// <summary>
        /// Mandatory in both ByAlviviaVolumeName and BySnapshotName. In BySnapshotName, entry i
        /// names the parent volume of SnapshotName entry i.
        /// </summary>
        [ValidateLength(1, 215)]
        [Parameter(ParameterSetName = "ByAlviviaVolumeName", Mandatory = true, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true, ParameterSetName = "BySnapshotName")]
        public string[] AlviviaVolumeName;

        /// <summary>
        /// Only the first element's GroupManagementIP sets GroupMgmtIP.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [ParameterAttribute(ValueFromPipeline = true, ValueFromPipelineByPropertyName = false, Mandatory = true, ParameterSetName = "ByAlviviaVolume")]
        public NimbleVolume[] AlviviaVolume;

        /// <summary>
        /// Resolved into volume and pool pairs during ValidateCmdletSpecificInput, using the
        /// currently connected volumes.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [ValidateLength(NimPSConstants.NIMBLEACCESSPATH_MIN_LENGTH, NimPSConstants.NIMBLEACCESSPATH_MAX_LENGTH)]
        [Parameter(ParameterSetName = "ByAlviviaVolumeAccessPath", Mandatory = true, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        public string[] AlviviaVolumeAccessPath;

        [Parameter(Mandatory = true, ParameterSetName = "BySnapshotName", ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        [ValidateLength(1, 215)]
        public string[] SnapshotName;

        /// <summary>
        /// Only the first element's GroupMgmtIP sets GroupMgmtIP. Each element is looked up through
        /// its own AlviviaVolumeName and PoolName.
        /// </summary>
        [ParameterAttribute(ValueFromPipeline = true, ValueFromPipelineByPropertyName = false, Mandatory = true, ParameterSetName = "BySnapshot")]
        [ValidateNotNullOrEmpty]
        public AlviviaSnapshot[] Snapshot;

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
        [ValidateNotNullOrEmpty]
        public SwitchParameter DoNotConnect;

        /// <summary>
        /// Allows only letters, digits, dot, hyphen and colon, so "-c1" passes and "_c1" is
        /// rejected, within the length bounds in Constants.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
        [ValidatePattern("^[a-zA-Z0-9\\.\\-\\:]*$")]
        [ValidateLength(Constants.CLONESUFFIX_MIN_LENGTH, Constants.CLONESUFFIX_MAX_LENGTH)]
        public string Suffix;

        /// <summary>
        /// Applies to every name in AlviviaVolumeName; one pool is used for all of them.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = false, ParameterSetName = "ByAlviviaVolumeName")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true, ParameterSetName = "BySnapshotName")]
        [ValidateLength(NimPSConstants.NIMBLEPOOLNAME_MIN_LENGTH, NimPSConstants.NIMBLEPOOLNAME_MAX_LENGTH)]
        public string PoolName;

        /// <summary>
        /// constructor
        /// </summary>
        public InvokeCloneNimVolumeCommand()
            : base(CMDLET_NAME, MsgID.VSS_SNAP_TO_VOL)
        {
            // Unlike the collection cmdlet, Pscmdlet is not assigned here.
            IsCmdletExecutedInvokeClone = true;
        }

        /// <summary>
        /// To validate thr input Values specific to the CMdlet
        /// </summary>
        protected override void ValidateCmdletSpecificInput()
        {
            if (ClusterConnect() && ApplicationData.IsWindows2008R2)
            {
                string msg = NimbleResourceManager.getFormattedString(MsgID.INVOKE_SPECIFIED_2008r2.ToString());

                PSVerboseLog(msg);

                throw new PSArgumentException(msg);
            }

            // Names pair by index, so three snapshot names with two volume names are rejected
            // before any lookup.
            if (SnapshotName != null && AlviviaVolumeName != null)
            {
                if (SnapshotName.Length != AlviviaVolumeName.Length)
                {
                    string msg = NimbleResourceManager.getFormattedString(MsgID.SNAPSHOTNAME_NIMBLEVOLUMENAME.ToString());

                    PSVerboseLog(msg);

                    throw new PSArgumentException(msg);
                }
            }

            if (DoNotConnect.IsPresent)
            {
                // Here any non-null AccessPath conflicts with DoNotConnect, even an empty one.
                if (AccessPath != null ||
                    AssignDriveLetter.IsPresent ||
                    AddToCluster.IsPresent ||
                    AddToCSV.IsPresent ||
                    IsPersistent.IsPresent)
                {
                    string msg = NimbleResourceManager.getFormattedString(MsgID.INVALID_COMBINATION_CONNECT_SWITCH.ToString());

                    PSVerboseLog(msg);

                    throw new PSArgumentException(msg);
                }
            }

            if (Suffix != null)
            {
                CloneVolumeNameSuffix = Suffix;
            }

            // Piped volumes take precedence over piped snapshots for the group address; a
            // snapshot's GroupMgmtIP is already an IPAddress and is assigned without parsing.
            if (AlviviaVolume != null && AlviviaVolume.Length > 0)
            {
                GroupMgmtIP = System.Net.IPAddress.Parse(AlviviaVolume[0].GroupManagementIP);
            }
            else if (this.Snapshot != null && this.Snapshot.Length > 0)
            {
                this.GroupMgmtIP = this.Snapshot[0].GroupMgmtIP;
            }

            // Gathered before access-path resolution because ProcessNimbleVolumeAccessPathInput
            // matches the paths against these volumes.
            this.AllConnectedAlviviaVolumes = GetConnectedAlviviaVolumes(false, false);

            if (AlviviaVolumeAccessPath != null && AlviviaVolumeAccessPath.Length > 0)
            {
                AlviviaVolumePoolList = ProcessNimbleVolumeAccessPathInput(this.GroupMgmtIP, AlviviaVolumeAccessPath, this.AllConnectedAlviviaVolumes, null);
                // If no piped input supplied an address, the group is taken from the first
                // resolved (Item1, Item2) pair's connected volume.
                if (GroupMgmtIP == null)
                {
                    // Calculate GroupMgmtIP from AlviviaVolume
                    NimbleVolume alviviaVolume = SearchAlviviaVolumeByName(AlviviaVolumePoolList[0].Item1, AlviviaVolumePoolList[0].Item2, this.AllConnectedAlviviaVolumes);
                    GroupMgmtIP = System.Net.IPAddress.Parse(alviviaVolume.GroupManagementIP);
                }
            }
        }

        // Validation for AlviviaVolumeName/AlviviaVolume arguments
        private void ValidateVolumes()
        {
            // By-name input is resolved together with PoolName. Only one parameter set is active,
            // so at most one of these two branches fills AlviviaVolumePoolList.
            if (AlviviaVolumeName != null && AlviviaVolumeName.Length > 0)
            {
                this.AlviviaVolumePoolList = ProcessNimbleVolumeNameInput(this.AlviviaVolumeName, this.PoolName);
            }

            if (AlviviaVolume != null && AlviviaVolume.Length > 0)
            {
                this.AlviviaVolumePoolList = ProcessNimbleVolumeInput(this.GroupMgmtIP, AlviviaVolume);
                // GroupMgmtIP was normally already taken from AlviviaVolume[0] during
                // ValidateCmdletSpecificInput; this repeats that step only if it is still null.
                if (GroupMgmtIP == null)
                {
                    GroupMgmtIP = System.Net.IPAddress.Parse(AlviviaVolume[0].GroupManagementIP);
                }
            }

            // For the access-path set, AlviviaVolumePoolList was already filled in
            // ValidateCmdletSpecificInput, so this call resolves it here.
            var AlviviaVolumes = ProcessNimbleVolumeNameInputValues(this.AlviviaVolumePoolList, false);

            CommonVolumeValueValidation(AlviviaVolumes);

            // Appends to VolumesToClone, and the input count is the number resolved in this call.
            this.VolumesToClone.AddRange(AlviviaVolumes);
            this.NumberOfInputVolumesToClone = AlviviaVolumes.Count;
        }

        // Validation for SnapshotName/Snapshot arguments
        private void ValidateSnapshots()
        {
            if (SnapshotName != null && SnapshotName.Length > 0)
            {
                // This length check repeats the earlier input validation. In this parameter set,
                // AlviviaVolumeName is mandatory and not null.
                if (SnapshotName.Length == AlviviaVolumeName.Length)
                {
                    for (var i = 0; i < this.SnapshotName.Length; i++)
                    {
                        string snapshotName = this.SnapshotName[i];
                        PSVerboseLog(NimbleResourceManager.getFormattedString(
                                        MsgID.NULL_PARAMETER.ToString(),
                                        string.Concat(StringHelper.GetVariableName(() => snapshotName), "=", snapshotName)));

                        // The parent volume is looked up first because the snapshot search needs
                        // its Id. A missing volume throws with the offending volume name.
                        var volume = this.VolumeHelper.GetVolumeObjectbyName(AlviviaVolumeName[i], this.PoolName);
                        if (volume == null)
                        {
                            string msg = NimbleResourceManager.getFormattedString(MsgID.WRONG_VARIABLE_VALUE.ToString(), StringHelper.GetVariableName(() => this.AlviviaVolumeName), AlviviaVolumeName[i]);
                            PSVerboseLog(msg);
                            throw new PSArgumentException(msg, StringHelper.GetVariableName(() => this.AlviviaVolumeName));
                        }

                        // Snapshot names are searched within one volume; when several match, only
                        // the first returned is cloned.
                        var snapshotList = this.SnapshotHelper.GetSnapshotByName(snapshotName, volume.Id);
                        if (snapshotList.Count == 0)
                        {
                            string msg = NimbleResourceManager.getFormattedString(MsgID.WRONG_VARIABLE_VALUE.ToString(), StringHelper.GetVariableName(() => snapshotName), snapshotName);
                            PSVerboseLog(msg);
                            throw new PSArgumentException(msg, StringHelper.GetVariableName(() => snapshotName));
                        }
                       

                        SnapshotsToClone.Add(snapshotList[0]);
                    }
                }
                else
                {
                    string msg = NimbleResourceManager.getFormattedString(MsgID.MISSING_SNAP_PARENTVOL.ToString());
                    PSVerboseLog(msg);
                    throw new PSArgumentException(msg, "SnapshotName/NimblevolumeName");
                }
            }
            else if (Snapshot != null && Snapshot.Length > 0)
            {
                for (var i = 0; i < this.Snapshot.Length; i++)
                {
                    PSVerboseLog(NimbleResourceManager.getFormattedString(
                                  MsgID.NULL_PARAMETER.ToString(),
                                   string.Concat(StringHelper.GetVariableName(() => this.Snapshot[i].Name), "=", this.Snapshot[i].Name)));

                    // Each piped snapshot is re-read from the array through its own volume name
                    // and pool, rather than cloned from the object as given.
                    var volume = this.VolumeHelper.GetVolumeObjectbyName(this.Snapshot[i].AlviviaVolumeName, this.Snapshot[i].PoolName);
                   
                    if (volume == null)
                    {
                        string msg = NimbleResourceManager.getFormattedString(MsgID.WRONG_VARIABLE_VALUE.ToString(), "Volume", this.Snapshot[i].AlviviaVolumeName);
                        PSVerboseLog(msg);
                        throw new PSArgumentException(msg);
                    }

                    var snapshotList = this.SnapshotHelper.GetSnapshotByName(this.Snapshot[i].Name, volume.Id);
                    if (snapshotList.Count == 0)
                    {
                        string msg = NimbleResourceManager.getFormattedString(MsgID.WRONG_VARIABLE_VALUE.ToString(), StringHelper.GetVariableName(() => this.Snapshot[i].Name), this.Snapshot[i].Name);
                        PSVerboseLog(msg);
                        throw new PSArgumentException(msg, StringHelper.GetVariableName(() => this.Snapshot[i].Name));
                    }

                    SnapshotsToClone.Add(snapshotList[0]);
                }
            }

            // One clone per snapshot found, so three snapshot names give a count of 3.
            NumberOfInputVolumesToClone = SnapshotsToClone.Count;
        }

        /// <summary>
        /// To validate thr input Values specific to the CMdlet
        /// </summary>
        protected override void ValidateCommandSpecificInputValues()
        {
            // && binds tighter than ||, so either non-empty snapshot input selects the snapshot
            // path; otherwise the volume path runs.
            if (SnapshotName != null && SnapshotName.Length > 0 ||
                Snapshot != null && Snapshot.Length > 0)
            {
                ValidateSnapshots();
            }
            else
            {
                ValidateVolumes();
            }
        }

        /// <summary>
        /// To decide whether to connect or not
        /// </summary>
        /// <returns></returns>
        protected override bool NeedToConnect()
        {
            // Returns true unless the switch is present and set; -DoNotConnect:$false still
            // connects.
            return !DoNotConnect.IsPresent || DoNotConnect == false;
        }

        /// <summary>
        /// Prepare List Of Volumes To Connect
        /// </summary>
        public override void PrepareListOfVolumesToConnect()
        {
            // Input validation has already filled VolumesToClone or SnapshotsToClone, so cloning
            // starts directly. Unlike the collection cmdlet, the connect list is not sorted
            // afterwards.
            ProcessCloneVolumes();
            
            ProcessAddInitiatorGroup(this.ClonedVolumeObjects);

            Log.Information("Bulk onlining {0} clone Volumes on Alvivia Group", this.ListOfVolumesToConnect.Count);

            // The true argument selects onlining of every volume in ListOfVolumesToConnect in one
            // bulk call.
            VolumeHelper.BulkOnlineOfflineVolumes(this.ListOfVolumesToConnect, true);
        }
    }
}
