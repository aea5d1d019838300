using Alvivia.Common.DataType;
using Alvivia.Common.Logging;
using MellaTia;
using PelreRix.WS.V1;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

namespace Alvivia.Powershell.Cmdlets
{
    /// <summary>
    /// Implementation of following Power-Shell Command
    ///     Remove NimbleVolume
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, NimNAMING.NOUN_VOLUME, SupportsShouldProcess = true, DefaultParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMENAME_PARAMETER_SET)]
    public class RemoveNimVolumeCommand : NimPSRemoveDisconnectNimVolumeBase
    {
        static readonly string CMDLET_NAME = NimCmdLetVerbxNaming.RemoveCmdLetName(NimNAMING.NOUN_VOLUME);

        /// <summary>
        /// Remove Nimble volume with the base snapshot
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMEACCESSPATH_PARAMETER_SET)]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUMENAME_PARAMETER_SET)]
        [Parameter(ParameterSetName = NimPSParameterSets.BYNIMBLEVOLUME_PARAMETER_SET)]
        public SwitchParameter DeleteBaseSnap;

        #region CONSTRUCTORS
        /// <summary>
        /// Default Constructor
        /// </summary>
        public RemoveNimVolumeCommand()
            : base(CMDLET_NAME, MsgID.DESCR_CMDLET_REMOVE_NIMVOLUME)
        {
        }
        #endregion CONSTRUCTORS

        #region Override Methods
        /// <summary>
        /// Deletes only the base snapshots
        /// </summary>
        protected override void DeleteBaseSnapshots()
        {
            if (DeleteBaseSnap == true)
            {
                // Built fresh on each call and filled only from clone volumes, so a run with no
                // clones deletes nothing.
                List<Snapshot> ClonedBaseSnapList = new List<Snapshot>();
                // Preparing the list of all the parent snapshots which are to be deleted for the corresponding volumes
                foreach (Volume vol in VolumesToDisconnectOrRemove)
                {
                    // Only clone volumes have base snapshots, non-clone volumes will be skipped
                    if (vol.Clone == true)
                    {
                        // Queue a base snapshot only if its clone is not among the volumes that
                        // failed. FirstOrDefault on a dictionary yields a default pair with a null
                        // Key when nothing matches, so a null Key means the clone was removed. The
                        // Any check keeps one entry per base snapshot when several clones share
                        // it, so the same snapshot is never deleted twice.
                        if ((FailedToMaskVolumes.FirstOrDefault(volrecord => volrecord.Key.Id.Equals(vol.Id)).Key == null) && (!ClonedBaseSnapList.Any(val => val.Id.Equals(vol.BaseSnapId))))
                        {
                            // Only the id is needed to delete. The names and parent volume are
                            // carried along for messages about failures.
                            ClonedBaseSnapList.Add(new Snapshot
                            {
                                Id = vol.BaseSnapId,
                                Name = vol.BaseSnapName,
                                VolId = vol.Id,
                                VolName = vol.Name
                            });
                        }
                    }
                }
                // Delete the parent snapshots from the list
                if (ClonedBaseSnapList.Count > 0)
                {
                    // Under -WhatIf nothing is deleted and FailedToDeleteBaseSnapshots keeps the
                    // value the base class gave it, which is what the count below reports.
                    if (!IsPSWhatIf)
                    {
                        // Base snapshots are deleted only after the volume pass, because
                        // FailedToMaskVolumes must already hold that pass's failures for the
                        // filter above.
                        FailedToDeleteBaseSnapshots = SnapshotHelper.DeleteSnapshots(ClonedBaseSnapList, true);
                    }
                    if (FailedToDeleteBaseSnapshots.Count > 0)
                    {
                        PSVerboseLog(string.Format(NimbleResourceManager.getFormattedString(MsgID.PS_CMDLET_REMOVE_NIMVOLUME_DELETE_BASESNAP_INFO.ToString()), FailedToDeleteBaseSnapshots.Count));
                    }
                }
            }
        }

        /// <summary>
        /// Performs the Base class defined behavior for masking the volumes or further deleting the volume after masking the volume
        /// based on the command line options.
        /// </summary>
        /// <returns>A Dictionary containing Volume Objects as key and exceptions thrown during processing as the values</returns>
        protected override Dictionary<Volume, System.Exception> MaskNimbleVolumesOnNimbleArrayGroup()
        {
            // The count logged here covers all requested volumes, including any that fail later.
            PSVerboseLog(string.Format(NimbleResourceManager.getFormattedString(MsgID.PS_CMDLET_REMOVE_NIMVOLUME_BEGIN_DELETE.ToString()), VolumesToDisconnectOrRemove.Count()));
            Dictionary<Volume, System.Exception> FailedToDeleteVolumes = new Dictionary<Volume, System.Exception>();
            // Under -WhatIf the empty dictionary is returned, so every volume reads as succeeded
            // and no error records are produced.
            if (!IsPSWhatIf)
            {
                FailedToDeleteVolumes = VolumeHelper.DeleteVolumes(VolumesToDisconnectOrRemove, true);
            }
            if (FailedToDeleteVolumes.Count() > 0)
            {
                PSVerboseLog(string.Format(NimbleResourceManager.getFormattedString(MsgID.PS_CMDLET_REMOVE_NIMVOLUME_DELETE_SUMMARY.ToString()), FailedToDeleteVolumes.Count()));
            }
            // The returned failures become FailedToMaskVolumes in the base class, which
            // DeleteBaseSnapshots uses to skip base snapshots of volumes that were not deleted.
            return FailedToDeleteVolumes;
        }

        /// <summary>
        /// Return the confirmation message to confirm that the command is allowed to proceed by prompting the user for 'Continue' confirmation
        /// </summary>
        /// <returns>confirmation message as string</returns>
        protected override string GetShouldContinueWarningMsg()
        {
            // A separate prompt is used when the volumes are part of a cluster.
            string Message = NimbleResourceManager.getFormattedString((ClusterEnabled ? MsgID.PS_CMDLET_REMOVE_NIMVOLUME_DELETE_CONFIRM__CLUSTER : MsgID.PS_CMDLET_REMOVE_NIMVOLUME_DELETE_CONFIRM).ToString());
            return Message;
        }

        /// <summary>
        ///  Creates a list of PowerShell ErrorRecords to be sent to the Output stream at the end of command execution
        /// </summary>
        /// <param name="FailedToMaskVolumes">Dictionary containing the volume as the key whose mask operation failed and the exception as the value</param>
        /// <returns> List of PowerShell ErrorRecords</returns>
        protected override List<ErrorRecord> FormatMaskNimbleVolumePSErrorRecord(Dictionary<Volume, System.Exception> FailedToMaskVolumes)
        {
            // Since it is a remove volume operation rename operation is not applicable, so return all failed volumes with delete exceptions.
            return FormatDeleteAlviviaVolumePSErrorRecord(FailedToMaskVolumes);
        }
        #endregion Override Methods
    }
}
