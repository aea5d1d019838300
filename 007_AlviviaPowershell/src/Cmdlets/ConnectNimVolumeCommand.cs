/*
 * Implements the Connect-NimVolume cmdlet by overriding hooks of a connect base class.
 * ValidateVolumes resolves the requested names to online array volumes and rejects any volume
 * already connected to this host. It also asks for confirmation when a volume has sessions
 * elsewhere, then stores the result in VolumesToConnect. PrepareListOfVolumesToConnect later reads
 * that list, records the ResetVSSFlags choice per serial number, and in cluster mode switches on
 * multi-initiator for iSCSI volumes that had it off. It remembers those volumes in
 * DictVolumeIdToOriginalMultiinitiator so RestoreVolumesOriginalMultiInitiator can switch them
 * back. The clone-related hooks do nothing or return empty maps, because this cmdlet connects
 * existing volumes.
 */
using MellaTia;
using PelreRix.WS.V1;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Alvivia.Common.Logging;
using EntLibLogger = Microsoft.Practices.EnterpriseLibrary.Logging.Logger;
using System.Diagnostics;
using Alvivia.Powershell.DataObjects;

namespace Alvivia.Powershell.Cmdlets
{
    /// <summary>
    /// Cmdlet to Connect a alvivia volume
    /// </summary>
    [Cmdlet(VerbsCommunications.Connect, "NimVolume", SupportsShouldProcess = true)]
    public class ConnectNimVolumeCommand : NimPSInvokeConnectNimVolumeBase
    {
        /// <summary>
        /// Passed to the base constructor together with the synopsis message ID.
        /// </summary>
        private static readonly string CMDLET_NAME = "Connect-NimVolume";
        public ConnectNimVolumeCommand() : base(CMDLET_NAME, MsgID.CONNECT_NIMVOLUME_SYNOPSIS)
        {
        }
        #region Parameters     

        /// <summary>
        /// Each name must be 1 to 215 characters long. The parameter is mandatory in the by-name
        /// set and can bind from a pipeline object's property of the same name.
        /// </summary>
        [ValidateLength(1, 215)]
        [ParameterAttribute(Mandatory = true, ValueFromPipelineByPropertyName = true,ParameterSetName = "ByAlviviaVolumeName")]
        [ValidateNotNullOrEmpty]
        public string[] AlviviaVolumeName;

        /// <summary>
        /// When present, ProcessConnectedInitiators skips the confirmation prompt for volumes that
        /// already have iSCSI or FC sessions.
        /// </summary>
        [Parameter(ParameterSetName = "ByAlviviaVolumeName")]
        [ValidateNotNullOrEmpty]
        public SwitchParameter Force;

        /// <summary>
        /// Drives RequireResignature. ValidateCmdletSpecificInput rejects it when ResetVSSFlags is
        /// also given.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(ParameterSetName = "ByAlviviaVolumeName")]
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false, ParameterSetName = "")]
        public SwitchParameter AssignNewSignature;

        /// <summary>
        /// Drives RequireResetSnapshotInfo and is copied for every volume into
        /// ClonedVolumeAndBaseSnapTypeList.
        /// </summary>
        [ValidateNotNullOrEmpty]      
        [Parameter(ParameterSetName = "ByAlviviaVolumeName")]
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false, ParameterSetName = "")]
        public SwitchParameter ResetVSSFlags;

        /// <summary>
        /// Optional pool that ProcessNimbleVolumeNameInput uses together with the volume names. Its
        /// length limits come from NimPSConstants.
        /// </summary>
        [ValidateLength(NimPSConstants.NIMBLEPOOLNAME_MIN_LENGTH, NimPSConstants.NIMBLEPOOLNAME_MAX_LENGTH)]
        [ValidateNotNullOrEmpty]
        [Parameter(ParameterSetName = "ByAlviviaVolumeName", Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public string PoolName;

        #endregion

        #region Private Methods

        /// <summary>
        /// Filled by ValidateVolumes only after every check passes, then handed to the base as
        /// ListOfVolumesToConnect.
        /// </summary>
        List<PelreRix.WS.V1.Volume> VolumesToConnect = new List<PelreRix.WS.V1.Volume>();
        /// <summary>
        /// Maps the ID of each volume whose multi-initiator this cmdlet switched on to its earlier
        /// value. Entries are added only after a successful switch-on, so the stored value is
        /// always false.
        /// </summary>
        Dictionary<string, bool> DictVolumeIdToOriginalMultiinitiator  = new Dictionary<string, bool> ();

        /// <summary>
        /// Throws PSArgumentException as soon as any requested volume is found among the host's
        /// connected volumes, so nothing is added for any of them.
        /// </summary>
        private void ValidateVolumes()
        {
            //if volume names are provided
            if (this.AlviviaVolumeName != null && this.AlviviaVolumeName.Length > 0)
            {
                // Without names, the AlviviaVolumePoolList already held by the base is used
                // unchanged.
                this.AlviviaVolumePoolList = ProcessNimbleVolumeNameInput(this.AlviviaVolumeName, this.PoolName);
            }

            // Get list of volumes which needs to be connected by Name.
            List<PelreRix.WS.V1.Volume> AlviviaVolumes = ProcessNimbleVolumeNameInputValues(this.AlviviaVolumePoolList, ValidateVolumesOnline: true);

            // Get all connected volumes.
            AllConnectedAlviviaVolumes = GetConnectedAlviviaVolumes(false, /*includeMountPoint*/ false);

            // Return error if alredy connected
            foreach (PelreRix.WS.V1.Volume volume in AlviviaVolumes)
            {
                // Find given alvivia volume among connected volumes is If yes, then throw already connected ISCSI volume exception
                Alvivia.Powershell.DataObjects.NimbleVolume connectedVolume = SearchAlviviaVolumeBySerialNum(volume.SerialNumber, AllConnectedAlviviaVolumes);
                // Matching is by serial number, not by name, against the connected volumes the
                // host reports.
                if (connectedVolume != null)
                {
                    string error = NimbleResourceManager.getFormattedString(MsgID.VOLUME_ALREADY_CONNECTED.ToString(), volume.Name);
                    this.PSVerboseLog(error);
                    throw new PSArgumentException(error);
                }
            }

            // Becomes false if the user declines the prompt for any volume that has active
            // sessions.
            this.ShouldContinueExecute = ProcessConnectedInitiators(AlviviaVolumes);

            //common volume values validations
            CommonVolumeValueValidation(AlviviaVolumes);

            VolumesToConnect.AddRange(AlviviaVolumes);

            // Stores the count of validated volumes in the base's counter.
            this.NumberOfInputVolumesToClone = AlviviaVolumes.Count;
        }
        #endregion

        #region Cmdlet overriden method
        /// <summary>
        /// The two switches are mutually exclusive. This check runs on the switches alone, before
        /// any array lookup.
        /// </summary>
        protected override void ValidateCmdletSpecificInput()
        {
            //if ResetVSSFlags and AssignNewSignature are provided together, throw error.
            if (ResetVSSFlags.IsPresent && AssignNewSignature.IsPresent)
            {
                string error = NimbleResourceManager.getFormattedString(MsgID.CANT_PROVIDE_RESET_RESIGNATURE_TOGETHER.ToString(), new object[] { });
                this.PSVerboseLog(error);
                throw new PSArgumentException(error);
            }
        }

        protected override void ValidateCommandSpecificInputValues()
        {
            //validate if selected volumes are not connected.
            ValidateVolumes();
        }

        /// <summary>
        /// Builds the final connect list, and in cluster mode makes sure every iSCSI volume accepts
        /// more than one initiator before the connect.
        /// </summary>
        public override void PrepareListOfVolumesToConnect()
        {
            // Add initiator group as specified in the input, if provided
            ProcessAddInitiatorGroup(VolumesToConnect);

            // create map of [serial number, reset VSS flags] pairs
            foreach (PelreRix.WS.V1.Volume vol in VolumesToConnect)
            {
                // Every volume gets the same flag, keyed by its serial number.
                ClonedVolumeAndBaseSnapTypeList.Add(vol.SerialNumber, ResetVSSFlags.IsPresent);
            }

            // Volume multi initiator
            if (ClusterConnect())
            {
                // Starts empty, so RestoreVolumesOriginalMultiInitiator only undoes changes made
                // in this pass.
                DictVolumeIdToOriginalMultiinitiator.Clear();
                foreach (PelreRix.WS.V1.Volume volume in VolumesToConnect)
                {
                    // A volume ID already recorded is not switched or recorded again.
                    if (!DictVolumeIdToOriginalMultiinitiator.ContainsKey(volume.Id))
                    {
                        // Only volumes reached over iSCSI for the chosen initiator group are
                        // changed; other volumes keep their setting.
                        if (IsISCSIProcotol(volume, InitiatorGroupObject))
                        {
                            // Get actual multi-initator.
                            HashSet<string> selectedAttributes = new HashSet<string>
                            {
                                PelreRix.WS.V1.Volume.ID,
                                PelreRix.WS.V1.Volume.MULTI_INITIATOR,
                                PelreRix.WS.V1.Volume.POOL_NAME
                            };

                            // add scope info
                            if (VolumeHelper.IsFeatureSupported(Alvivia.Common.DataType.ArrayFeature.CLUSTER_SCOPING))
                            {
                                // The target scope attribute is requested only when the array
                                // reports cluster scoping support.
                                selectedAttributes.Add(PelreRix.WS.V1.Volume.ISCSI_TARGET_SCOPE);
                            }

                            // Reads the current multi-initiator value from the array instead of
                            // relying on the volume object loaded during validation.
                            PelreRix.WS.V1.Volume tmpVol = VolumeHelper.GetVolumeObjectById(volume.Id, selectedAttributes);

                            // Example: a volume reporting false is switched on and recorded as
                            // false. A volume reporting true is left alone and never recorded, so
                            // a restore does not touch it.
                            if (!tmpVol.MultiInitiator.Value)
                            {
                                // Set multi-initator attribute to ON
                                List<PelreRix.WS.V1.Volume> volList = new List<PelreRix.WS.V1.Volume> { volume };
                                // With ThrowException set, a failure propagates out of this
                                // method. The Add below then does not run, so the failed volume is
                                // not recorded.
                                VolumeHelper.UpdateiSCSIMultiInitiator(volList, value: true, ThrowException: true);
                                DictVolumeIdToOriginalMultiinitiator.Add(volume.Id, false);
                            }
                        }
                    }
                }
            }

            ListOfVolumesToConnect = VolumesToConnect;
        }

        /// <summary>
        /// A Volume holding only the ID is enough for the update call.
        /// </summary>
        protected override void  RestoreVolumesOriginalMultiInitiator()
        {
            foreach (KeyValuePair<string, bool> kvp in DictVolumeIdToOriginalMultiinitiator)
            {
                PelreRix.WS.V1.Volume volume = new PelreRix.WS.V1.Volume() { Id = kvp.Key };
                List<PelreRix.WS.V1.Volume> volList = new List<PelreRix.WS.V1.Volume> { volume };
                // Writes the saved original state back without throwing, while the switch-on
                // throws on the first failure.
                VolumeHelper.UpdateiSCSIMultiInitiator(volList, value: kvp.Value, ThrowException: false);
            }

            // Cleared so that a second restore call changes nothing.
            DictVolumeIdToOriginalMultiinitiator.Clear();
        }

        /// <summary>
        /// True only when AssignNewSignature was given.
        /// </summary>
        protected override bool RequireResignature()
        {
            if (this.AssignNewSignature.IsPresent)
                return true;

            return false;
        }

        /// <summary>
        /// True only when ResetVSSFlags was given.
        /// </summary>
        protected override bool RequireResetSnapshotInfo()
        {
            if (this.ResetVSSFlags.IsPresent)
                return true;


            return false;
        }

        /// <summary>
        /// True if either switch is present; ValidateCmdletSpecificInput ensures at most one of
        /// them is.
        /// </summary>
        protected override bool ResignatureOrResetDiskFlagsRequested()
        {
            return RequireResignature() || RequireResetSnapshotInfo();
        }

        /// <summary>
        /// No temporary snapshots are made by this cmdlet, so the failure map is always empty.
        /// </summary>
        protected override Dictionary<PelreRix.WS.V1.Snapshot, Exception> DeleteTempSnapshots()
        {
            return new Dictionary<PelreRix.WS.V1.Snapshot, Exception>();
        }

        /// <summary>
        /// No clones are made here, so there are no clone deletion failures to report.
        /// </summary>
        protected override Dictionary<PelreRix.WS.V1.Volume, Exception> DeleteClonedVolumes()
        {
            return new Dictionary<PelreRix.WS.V1.Volume, Exception>();
        }

        /// <summary>
        /// Intentionally empty: connecting uses the existing volumes rather than clones.
        /// </summary>
        protected override void ProcessCloneVolumes()
        {
        }

        /// <summary>
        /// For each volume ID, deletes the volume's initiator groups and re-adds the named groups.
        /// One try block wraps the whole loop, so the first exception stops the remaining entries
        /// and is recorded against the volume that was fetched last.
        /// </summary>
        protected override Dictionary<PelreRix.WS.V1.Volume, Exception> ReplaceInitiatorGroupForGivenVolume(Dictionary<string, List<string>> DeletedInitiatorGroupsOfClonedVolumeIdsMap)
        {
            var restoreStatus = new Dictionary<PelreRix.WS.V1.Volume, Exception>();
            PelreRix.WS.V1.Volume clonedVolToRollBack = null;
            try
            {
                HashSet<string> queryParams;

                // For the cloned volumes, we need to replace the original initiator group
                foreach (var voleIdToinitiatorGroupNames in DeletedInitiatorGroupsOfClonedVolumeIdsMap)
                {
                    queryParams = new HashSet<string>
                    {
                        PelreRix.WS.V1.Volume.ID,
                        PelreRix.WS.V1.Volume.NAME,
                        PelreRix.WS.V1.Volume.ACCESS_CONTROL_RECORDS,
                        PelreRix.WS.V1.Volume.POOL_NAME
                    };

                    // Get target Alvivia Volume.
                    clonedVolToRollBack = VolumeHelper.GetVolumeObjectById(voleIdToinitiatorGroupNames.Key, queryParams);

                    // An ID the array does not return is skipped.
                    if (clonedVolToRollBack != null)
                    {
                        // Delete all the initiator groups of the clones volume.
                        InitiatorHelper.DeleteInitiatorGroups(clonedVolToRollBack);

                        // check if there is any initiator groups registered to the cloned volume
                        if (voleIdToinitiatorGroupNames.Value.Count != 0)
                        {
                            // Stays false for every group added in the loop below.
                            bool IsVolACROverwrite = false;

                            foreach (string initiatorGrpName in voleIdToinitiatorGroupNames.Value)
                            {
                                if (initiatorGrpName != "*")
                                {
                                    queryParams = new HashSet<string>
                                    {
                                        PelreRix.WS.V1.InitiatorGroup.ID,
                                        PelreRix.WS.V1.InitiatorGroup.NAME
                                    };

                                    // A name that no longer resolves to a group is skipped without
                                    // an error.
                                    var initiatorGroup = InitiatorHelper.GetInitiatorGroupByName(initiatorGrpName, null);

                                    if (initiatorGroup != null)
                                    {
                                        PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.ADD_IG_TO_CLONED_AND_CONNECT_VOL.ToString(), initiatorGroup.Name, clonedVolToRollBack.Name));
                                        List<PelreRix.WS.V1.Volume> listOfvolumes = new List<PelreRix.WS.V1.Volume>
                                        {
                                            clonedVolToRollBack

                                        };
                                        // Adds one named group at a time to the single volume,
                                        // applied to both values of NsAccessApplyTo.
                                        InitiatorHelper.AddInitiatorGroupToVolumes(listOfvolumes, initiatorGroup.Name, IsVolACROverwrite, PelreRix.WS.V1.NsAccessApplyTo.BOTH);
                                    }
                                }
                                else
                                {
                                    // The "*" entry stands for unrestricted access; it is only
                                    // logged and no group is added for it.
                                    Log.Information("Unrestricted access initiator group found for the volume ={0} during restore initiator group method.", clonedVolToRollBack.Name);
                                }
                                
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Only one entry is ever recorded, because the loop stops at the first failure.
                restoreStatus.Add(clonedVolToRollBack, ex);
            }

            return restoreStatus;
        }

        /// <summary>
        /// Check and Process connected Initiators.
        /// </summary>
        /// <param name="VolumeList"></param>
        /// <returns></returns>
        private bool ProcessConnectedInitiators(List<PelreRix.WS.V1.Volume> VolumeList)
        {
            // prepare list of volume ids whose sessions need to be checked
            List<string> idsToDisconnectInitiator = new List<string>();
            // Gathers the IDs so that all session data can be fetched in one query.
            foreach (PelreRix.WS.V1.Volume volumeToDisconnect in VolumeList)
            {
                idsToDisconnectInitiator.Add(volumeToDisconnect.Id);
            }

            // get all volumes at once
            List<PelreRix.WS.V1.Volume> tgtVolumeList = new List<PelreRix.WS.V1.Volume>();

            HashSet<string> attributes = new HashSet<string>()
            {
                PelreRix.WS.V1.Volume.ID,
                PelreRix.WS.V1.Volume.NAME,
                PelreRix.WS.V1.Volume.ISCSI_SESSIONS,
                PelreRix.WS.V1.Volume.FC_SESSIONS,
                PelreRix.WS.V1.Volume.POOL_NAME
            };

            // add scope info
            if (VolumeHelper.IsFeatureSupported(Alvivia.Common.DataType.ArrayFeature.CLUSTER_SCOPING))
            {
                attributes.Add(PelreRix.WS.V1.Volume.ISCSI_TARGET_SCOPE);
            }

            // A volume missing from this result is not checked for sessions.
            tgtVolumeList = VolumeHelper.GetVolumesByProperty(idsToDisconnectInitiator, PelreRix.WS.V1.Volume.ID, attributes, SortFieldName: null);

            // now loop through the list
            foreach (PelreRix.WS.V1.Volume volumeToDisconnect in tgtVolumeList)
            {
                // Example: without Force, a volume with two iSCSI sessions triggers a prompt.
                // Declining returns false at once and leaves the remaining volumes unchecked.
                if (volumeToDisconnect.IscsiSessions != null && volumeToDisconnect.IscsiSessions.Count > 0)
                {
                    Log.Information(" Volume={0} has {1} ISCSI sessions. InitiatorIQN={2}", volumeToDisconnect.Name, volumeToDisconnect.IscsiSessions.Count, string.Join(", ", volumeToDisconnect.IscsiSessions.Select(initiator => initiator.InitiatorName).Distinct()));
                    // Confirming continues to the next volume, so a volume with both iSCSI and FC
                    // sessions is asked about only once.
                    if (this.Force || ShouldContinue(GetShouldContinueWarningMsg(volumeToDisconnect.Name) + Environment.NewLine + NimbleResourceManager.getFormattedString(MsgID.OPERATION_CANNOT_BE_UNDONE.ToString()), NimbleResourceManager.getFormattedString(MsgID.CONNECT_NIMVOLUME.ToString())))
                    {
                        continue;
                    }
                    return false;
                }

                // Reached only for volumes without iSCSI sessions.
                if (volumeToDisconnect.FcSessions != null && volumeToDisconnect.FcSessions.Count > 0)
                {
                    // Distinct WWPNs are logged, so several sessions from one port show a single
                    // address.
                    Log.Information(" Volume={0} has {1} FC sessions. InitiatorWWPN={2}", volumeToDisconnect.Name, volumeToDisconnect.FcSessions.Count, string.Join(", ", volumeToDisconnect.FcSessions.Select(initiator => initiator.InitiatorWwpn).Distinct()));
                    if (this.Force || ShouldContinue(GetShouldContinueWarningMsg(volumeToDisconnect.Name) + Environment.NewLine + NimbleResourceManager.getFormattedString(MsgID.OPERATION_CANNOT_BE_UNDONE.ToString()), NimbleResourceManager.getFormattedString(MsgID.CONNECT_NIMVOLUME.ToString())))
                    {
                        continue;
                    }
                    return false;
                }
            }
            // Reached when no volume had sessions, or every prompt was confirmed, or Force was
            // set.
            return true;
        }

        /// <summary>
        /// Builds the first line of the prompt, naming the volume that already has sessions.
        /// </summary>
        protected string GetShouldContinueWarningMsg(string Name)
        {
            string warning = NimbleResourceManager.getFormattedString(MsgID.VOLUME_ALREADY_CONNECTED_TO_HOST.ToString(), Name);

            return warning;
        }
        #endregion
    }
}
