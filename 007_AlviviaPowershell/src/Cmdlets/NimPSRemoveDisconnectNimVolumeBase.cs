/*
 * Runs a PowerShell cmdlet that disconnects array volumes from a Windows host or every cluster
 * node, in stages that share state through the fields below. ValidateInput turns whichever
 * parameter set was bound into volume/pool name pairs and a group management address.
 * ValidateValues opens WMI connections to the nodes, resolves the volumes, runs the subclass
 * initiator-group check and maps each node to its matching disks. Execute then confirms with the
 * user, deletes cluster resources, disconnects disks node by node (pausing a named service around
 * iSCSI disconnects), masks volumes, deletes base snapshots, rescans, removes mount-point
 * directories, reports every failure and rethrows one. CleanUp empties the state so the next
 * pipeline record starts fresh, and DisconnectNimVolumeCommand fills in the initiator-group hooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Net;

using Alvivia.Common.DataType;
using Alvivia.Common.Helpers;

using Alvivia.RestHelper;

using Alvivia.WinStorageMgmt;
using Microsoft.Practices.EnterpriseLibrary;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Alvivia.Common.Logging;
using PelreRix.WS.V1;

using Alvivia.Powershell.DataObjects;

using MellaTia;


namespace Alvivia.Powershell.Cmdlets
{
    public class NimPSRemoveDisconnectNimVolumeBase : NimPSWindowsDiskCmdletBase
    {
        /// <summary>
        /// Read from WMIHostNodes in ValidateValues. It decides whether Execute deletes cluster
        /// resources and which warning text ReportErrors prints.
        /// </summary>
        protected bool ClusterEnabled { get; private set; }

        /// <summary>
        /// Volume name and pool name pairs: Item1 and Item2 are passed to SearchAlviviaVolumeByName
        /// that way. ValidateInput assigns the list from whichever input array is present, so a
        /// later branch replaces an earlier result.
        /// </summary>
        private List<Tuple<string, string>> NimbleVolumePoolList = new List<Tuple<string, string>>();
        /// <summary>
        /// This map and the other failure maps collect per-item exceptions instead of throwing, so
        /// each Execute stage still runs for the remaining volumes. ReportErrors writes them all,
        /// and Execute then throws one.
        /// </summary>
        private Dictionary<Volume, Exception> FailedToDeleteClusterResourceVolumes = new Dictionary<Volume, Exception>();        
        private Dictionary<Volume, Exception> FailedToDisConnectVolumes = new Dictionary<Volume, Exception>();
        /// <summary>
        /// Volumes connected to this machine. They are loaded in ValidateInput before access paths
        /// are resolved, because that resolution needs them, and reused later to find each volume's
        /// mount points.
        /// </summary>
        private Dictionary<string, NimbleVolume> LocallyConnectedNimbleVolumes = new Dictionary<string, NimbleVolume>();

        /// <summary>
        /// One entry per node. An empty list means none of the selected volumes has a disk on that
        /// node, and Execute then only cleans up persistent iSCSI logins there.
        /// </summary>
        private Dictionary<WMIHost, List<WinDiskDevice>> ConnectedNimbleDisksToDisconnectFromAllNodes = new Dictionary<WMIHost, List<WinDiskDevice>>();
        /// <summary>
        /// Protected so subclass checks and array-side steps act on the same resolved volumes as
        /// the disconnect loop.
        /// </summary>
        protected List<Volume> VolumesToDisconnectOrRemove = new List<Volume>();

        /// <summary>
        /// Protected so a DeleteBaseSnapshots override can record its failures for ReportErrors and
        /// the final throw.
        /// </summary>
        protected Dictionary<Snapshot, Exception> FailedToDeleteBaseSnapshots = new Dictionary<Snapshot, Exception>();
        /// <summary>
        /// Replaced wholesale by the return value of MaskNimbleVolumesOnNimbleArrayGroup in
        /// Execute.
        /// </summary>
        protected Dictionary<Volume, Exception> FailedToMaskVolumes = new Dictionary<Volume, Exception>();
        /// <summary>
        /// Keyed by mount-point path rather than by volume, because one volume can have several
        /// mount points.
        /// </summary>
        private Dictionary<string, Exception> FailedToDeleteLocalMountPoints = new Dictionary<string, Exception>();
        /// <summary>
        /// Service name that PauseNimbleConnectionServer and ResumeNimbleConnectionServer query,
        /// pause and resume on each node.
        /// </summary>
        private const string ZalleTorName = "ZalleTor";

        public NimPSRemoveDisconnectNimVolumeBase(string CmdletName, MsgID ErrorMsgID)
            : base(CmdletName, ErrorMsgID)
        {            
        }

        /// <summary>
        /// ValidateLength on a string array is applied to each element. Each name must be 1 to 215
        /// characters.
        /// </summary>
        [Parameter(ParameterSetName = "ByNimbleVolumeName", Mandatory = true, ValueFromPipelineByPropertyName = true), ValidateNotNullOrEmpty]
        [ValidateLength(1, 215)]
        public string[] NimbleVolumeName;

        [ValidateNotNullOrEmpty]
        [Parameter(ParameterSetName = "ByNimbleVolume", Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = false)]
        public NimbleVolume[] NimbleVolume;

        [Parameter(ParameterSetName = "ByNimbleVolumeAccessPath", Mandatory = true, ValueFromPipelineByPropertyName = true), ValidateNotNullOrEmpty]
        [Alias("WindowsVolume")]
        [ValidateLength(Constants.NIMBLEVOLUMEACCESSPATH_MIN_LENGTH, Constants.NIMBLEVOLUMEACCESSPATH_MAX_LENGTH)]
        public string[] NimbleVolumeAccessPath;

        /// <summary>
        /// When set, Execute skips the ShouldContinue prompt.
        /// </summary>
        [Parameter(ParameterSetName = "ByNimbleVolumeName")]
        [Parameter(ParameterSetName = "ByNimbleVolumeAccessPath")]
        [Parameter(ParameterSetName = "ByNimbleVolume")]
        [ValidateNotNullOrEmpty]
        public SwitchParameter Force;

        /// <summary>
        /// Optional in all three sets. When omitted, ValidateInput derives it from the first piped
        /// volume or the first resolved access path.
        /// </summary>
        [Parameter(ParameterSetName = "ByNimbleVolumeAccessPath", ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = "ByNimbleVolume", ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = "ByNimbleVolumeName", ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        public IPAddress GroupMgmtIP;

        /// <summary>
        /// Only the name parameter set accepts a pool, and it is passed along with the names for
        /// resolution.
        /// </summary>
        [Parameter(ParameterSetName = "ByNimbleVolumeName", Mandatory = false, ValueFromPipelineByPropertyName = true), ValidateNotNullOrEmpty]
        [ValidateLength(NimPSConstants.NIMBLEPOOLNAME_MIN_LENGTH, NimPSConstants.NIMBLEPOOLNAME_MAX_LENGTH)]
        public string PoolName;

        /// <summary>
        /// Hands the bound address to the base class. ValidateInput may have filled it in when the
        /// user gave none.
        /// </summary>
        protected override IPAddress GetGroupMgmtIPInput()
        {
            return GroupMgmtIP;
        }

        protected override void ValidateInput()
        {
            // The three input arrays belong to separate parameter sets, so normally only one of
            // these branches produces the pool list.
            if (NimbleVolumeName != null
                && NimbleVolumeName.Length > 0)
            {
                NimbleVolumePoolList = ProcessNimbleVolumeNameInput(NimbleVolumeName, PoolName, true);
            }

            if (NimbleVolume != null
                && NimbleVolume.Length > 0)
            {
                NimbleVolumePoolList = ProcessNimbleVolumeInput(GroupMgmtIP, NimbleVolume, true);
                // With two piped volumes and no address given, the address comes from the first
                // volume, NimbleVolume[0], only.
                if (GroupMgmtIP == null)
                {
                    GroupMgmtIP = IPAddress.Parse(NimbleVolume[0].GroupManagementIP);
                }
            }

            // Loaded on every call, not only for access paths, because
            // DeleteLocalMountPointDirectories relies on it later.
            LocallyConnectedNimbleVolumes = GetConnectedAlviviaVolumes(false, false);
            if (NimbleVolumeAccessPath != null
                && NimbleVolumeAccessPath.Length > 0)
            {
                // Access paths are matched against the locally connected volumes, so only paths
                // backed by a connected volume can resolve.
                NimbleVolumePoolList = ProcessNimbleVolumeAccessPathInput(GroupMgmtIP, NimbleVolumeAccessPath, LocallyConnectedNimbleVolumes, null, true);

                if (GroupMgmtIP == null)
                {
                    // Looks up the first resolved name and pool pair among the local volumes to
                    // read its group address.
                    NimbleVolume vol = SearchAlviviaVolumeByName(NimbleVolumePoolList[0].Item1, NimbleVolumePoolList[0].Item2, LocallyConnectedNimbleVolumes);
                    GroupMgmtIP = IPAddress.Parse(vol.GroupManagementIP);
                }

            }
        }

        /// <summary>
        /// Order matters. WMI connections must exist before ClusterEnabled is read. The volumes
        /// must be resolved before the initiator-group check and the disk lookup, since both read
        /// VolumesToDisconnectOrRemove.
        /// </summary>
        protected override void ValidateValues()
        {            
            SetupWindowsNodeWMIConnections(true, false);
            ClusterEnabled = WMIHostNodes.ClusterEnabled;

            VolumesToDisconnectOrRemove = ProcessNimbleVolumeNameInputValues(NimbleVolumePoolList, false);

            ValidateVolumeInitiatorGroup();

            ConnectedNimbleDisksToDisconnectFromAllNodes = GetConnectedNimbleDisksOnWindowsNodes(VolumesToDisconnectOrRemove);

            PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.COMMON_VERBOSE_VALIDATEINPUT_SUCCESSFUL.ToString()
                                                                  , VolumesToDisconnectOrRemove.Count));

            string txt;
            // Only nodes with no matching disk are logged here. For those nodes, Execute later
            // removes persistent logins instead of disconnecting.
            foreach (KeyValuePair<WMIHost,List<WinDiskDevice>> pair in ConnectedNimbleDisksToDisconnectFromAllNodes)
            {
                if (pair.Value.Count == 0)
                {
                    txt = NimbleResourceManager.getFormattedString(MsgID.COMMON_VERBOSE_NO_VOLUME_TO_DISCONNECT_LOCALLY.ToString(),
                                                                    pair.Key.Address.DisplayHostName);
                    PSVerboseLog(txt);
                }
            }
        }

        protected override void Execute()
        {
            // Declining the prompt returns before any change. Every failure map is still empty
            // then, so nothing is thrown.
            if (Force != true)
            {
            
                if (! ShouldContinue(GetShouldContinueWarningMsg() + Environment.NewLine  + NimbleResourceManager.getFormattedString(MsgID.CONTINUE_MSG.ToString()), NimbleResourceManager.getFormattedString(MsgID.SHOULD_PROCESS.ToString())))
                {                    
                    return;
                }
            }

            // Cluster resources are deleted before any disk is disconnected from the nodes.
            if (ClusterEnabled)
            {
                PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.COMMON_VERBOSE_DELETE_VOLUME_CLUSTER_RESOURCE.ToString(), VolumesToDisconnectOrRemove.Count));
                FailedToDeleteClusterResourceVolumes = DeleteClusterResources(VolumesToDisconnectOrRemove);
            }

            Win32ServiceInfo paused;
            foreach (KeyValuePair<WMIHost, List<WinDiskDevice>> pair in ConnectedNimbleDisksToDisconnectFromAllNodes)
            {
                if (pair.Value.Count != 0)
                {
                    //disks exists on this Node, disconnect volume from these disks on the node                    
                    paused = null;
                    // Pausing is attempted at most once per node, on the first matching iSCSI
                    // volume; the flag is set even when nothing was paused. paused keeps the
                    // service info so resume runs only when the pause helper returned a non-null
                    // value.
                    bool isISCSIVolumeBeingDisconnected = false;
                    foreach (Volume vol in VolumesToDisconnectOrRemove)
                    {
                         //do not disconnect GST from this node. It is not connected on this node.
                        if (VolumeHelper.IsFeatureSupported(ArrayFeature.FeatureGST)
                            && VolumeHelper.IsVolumeGST(vol))
                        {
                            //skip it, continue to next volume
                            continue;
                        }

                        try
                        {
                            // Disks and volumes are matched by serial number. A volume with no
                            // disk on this node is left alone in this loop.
                            if (pair.Value.Any(disk => disk.SerialNumber.Equals(vol.SerialNumber)))
                            {
                                int SIMLun = 0;
                                if (!isISCSIVolumeBeingDisconnected
                                    && IsISCSIProcotolACL(vol))
                                {
                                    paused = PauseNimbleConnectionServer(pair.Key);                                    
                                    isISCSIVolumeBeingDisconnected = true;
                                }

                                DisConnectVolume(pair.Key, vol, SIMLun);
                            }
                        }
                        catch (Exception e)
                        {
                            // A volume that fails on a second node replaces its earlier entry, so
                            // only one failure per volume is recorded across all nodes.
                            FailedToDisConnectVolumes[vol] = e;
                        }
                    }

                    // Resume runs once, after every volume on the node has been tried, because
                    // per-volume exceptions are caught above. Passing true makes resume failures
                    // be logged instead of escaping.
                    if (paused != null)
                    {
                        paused = ResumeNimbleConnectionServer(pair.Key, true);
                    }


                }
                else // no disks exists with Nimble Volume (disconnected volume)  on this Node
                {
                    // On a node without matching disks, every selected volume that uses iSCSI
                    // access only has its persistent login removed from the registry.
                    foreach (Volume vol in VolumesToDisconnectOrRemove)
                    {
                        try
                        {
                            if (IsISCSIProcotolACL(vol))
                            {
                                RemoveiSCSIPersistentLoginFromRegistry(pair.Key, vol);
                            }
                        }
                        catch(Exception e)
                        {
                            // The same rule applies here: a volume already recorded as failed on
                            // an earlier node has its entry replaced.
                            FailedToDisConnectVolumes[vol] = e;
                        }
                    }
                }
            }

            if (FailedToDisConnectVolumes.Count > 0)
            {
                PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.COMMON_VERBOSE_VOLUME_DISCONNECT_FAILED.ToString()
                                                                      , FailedToDisConnectVolumes.Count));
            }
        
            // Masking runs even when some disconnects failed. The base version returns an empty
            // map, so only subclasses can add mask failures.
            FailedToMaskVolumes = MaskNimbleVolumesOnNimbleArrayGroup();
                                            
            DeleteBaseSnapshots();
            
            // Each node is rescanned once all disconnect and array-side steps are done.
            System.Collections.IEnumerator nodes = WMIHostNodes.GetEnumerator();
            while (nodes.MoveNext())
            {
                RescanDisks(0, WMIHostNodes.Current(nodes));
            }

            // Mount-point directories are removed last, after the rescan.
            DeleteLocalMountPointDirectories();

            // Every collected failure is written as a non-terminating error before any throw. The
            // checks below then throw the first enumerated exception in this order: cluster,
            // disconnect, mask, snapshot, mount point. For example, if volume A failed to
            // disconnect and volume B failed to mask, both are reported but A's exception is
            // thrown.
            ReportErrors();

            if (FailedToDeleteClusterResourceVolumes.Count > 0)
            {
                throw FailedToDeleteClusterResourceVolumes.First<KeyValuePair<Volume, Exception>>().Value;
            }

            if (FailedToDisConnectVolumes.Count > 0)
            {
                throw FailedToDisConnectVolumes.First<KeyValuePair<Volume, Exception>>().Value;
            }

            if (FailedToMaskVolumes.Count > 0)
            {
                throw FailedToMaskVolumes.First<KeyValuePair<Volume, Exception>>().Value;
            }
            
            if (FailedToDeleteBaseSnapshots.Count > 0)
            {
                throw FailedToDeleteBaseSnapshots.First<KeyValuePair<Snapshot, Exception>>().Value;
            }

            if (FailedToDeleteLocalMountPoints.Count > 0)
            {
                throw FailedToDeleteLocalMountPoints.First<KeyValuePair<string, Exception>>().Value;
            }
        }
        
        /// <summary>
        /// Empties the collections and clears the address and the three input arrays, so the next
        /// pipeline record cannot reuse this record's volumes, disks or failures.
        /// </summary>
        protected override void CleanUp()
        {
            NimbleVolumePoolList.Clear();
            FailedToDeleteClusterResourceVolumes.Clear();
            FailedToDisConnectVolumes.Clear();
            LocallyConnectedNimbleVolumes.Clear();
            ConnectedNimbleDisksToDisconnectFromAllNodes.Clear();
            VolumesToDisconnectOrRemove.Clear();
            FailedToMaskVolumes.Clear();
            FailedToDeleteBaseSnapshots.Clear();
            FailedToDeleteLocalMountPoints.Clear();

            GroupMgmtIP = null;            

            NimbleVolumeName = null;
            NimbleVolume = null;
            NimbleVolumeAccessPath = null;

            base.CleanUp();
        }

        /// <summary>
        /// Gathers records from all five formatters first, so a single summary warning is written
        /// and logged only when at least one error exists. The cluster variant of the text is used
        /// when ClusterEnabled is true.
        /// </summary>
        private void ReportErrors()
        {
            List<ErrorRecord> errs = new List<ErrorRecord>();

            errs.AddRange(FormatDeleteClusterResourceAlviviaVolumePSErrorRecord(FailedToDeleteClusterResourceVolumes));
            errs.AddRange(FormatDisconnectAlviviaVolumePSErrorRecord(FailedToDisConnectVolumes));                        
            errs.AddRange(FormatMaskNimbleVolumePSErrorRecord(FailedToMaskVolumes));            
            errs.AddRange(FormatDeleteAlviviaSnapshotPSErrorRecord(FailedToDeleteBaseSnapshots));
            errs.AddRange(FormatDeleteMountPointPSErrorRecord(FailedToDeleteLocalMountPoints));
                                    
            if (errs.Count > 0)
            {
                MsgID msg = ClusterEnabled ? MsgID.COMMON_VERBOSE_VOLUME_DELETE_PROCESS_FAILED_ON_CLUSTER : MsgID.COMMON_VERBOSE_VOLUME_DELETE_PROCESS_FAILED;
                WriteWarning(NimbleResourceManager.getFormattedString(msg.ToString()));
                Log.Warning(NimbleResourceManager.getFormattedString(msg.ToString()));
            }

            foreach (ErrorRecord e in errs)
            {
                WriteError(e);
            }
        }

        /// <summary>
        /// Hook with a no-op default. FailedToDeleteBaseSnapshots stays empty unless an override
        /// fills it.
        /// </summary>
        protected virtual void DeleteBaseSnapshots()
        {            

        }

        /// <summary>
        /// Hook called in ValidateValues after the volumes are resolved and before any change. An
        /// override rejects invalid input by throwing.
        /// </summary>
        protected virtual void ValidateVolumeInitiatorGroup()
        {
            
        }

        /// <summary>
        /// The empty default means the prompt shows only a newline followed by the generic continue
        /// message.
        /// </summary>
        protected virtual string GetShouldContinueWarningMsg()
        {
            return string.Empty;
        }

        /// <summary>
        /// The default masks nothing and reports no failures.
        /// </summary>
        protected virtual Dictionary<Volume, Exception> MaskNimbleVolumesOnNimbleArrayGroup()
        {            
            return new Dictionary<Volume, Exception>();
        }

        /// <summary>
        /// Must format whatever the mask override returns. The default yields no records.
        /// </summary>
        protected virtual List<ErrorRecord> FormatMaskNimbleVolumePSErrorRecord(Dictionary<Volume, Exception> FailedToMaskVolumes)
        {
            return new List<ErrorRecord>();
        }

        /// <summary>
        /// Returns service info only when the service exists, accepts pausing and is running;
        /// otherwise it returns null, and Execute then skips resume. Under WhatIf the pause call is
        /// skipped but the re-queried info is still returned.
        /// </summary>
        protected Win32ServiceInfo PauseNimbleConnectionServer(WMIHost Node)
        {            
            WMIWinServiceHelper serviceHelper = new WMIWinServiceHelper(Node);
            Win32ServiceInfo info = serviceHelper.Get(ZalleTorName);

            if(info != null)
            {
                Log.Information("PauseNimbleConnectionServer. Queried {0} on Node={1}, AcceptPause={2}, State={3}"
                                , info.Name, Node.Address.DisplayHostName, info.AcceptPause, info.State);
            }
            else
            {
                Log.Information("{0} is not installed on Node={1}"
                                , ZalleTorName, Node.Address.DisplayHostName);
            }

            if (info != null
                && info.AcceptPause
                && info.IsRunning)
            {
                Log.Information("Pausing {0} on Node={1}", info.Name, Node.Address.DisplayHostName);
                
                if (! IsPSWhatIf)
                {
                    serviceHelper.Pause(ZalleTorName, false);
                }

                // Re-queried so the log shows the state after the pause request.
                info = serviceHelper.Get(ZalleTorName);
                if (info != null)
                {
                    Log.Information("After Pausing {0} on Node={1}, State={2}", info.Name, Node.Address.DisplayHostName, info.State);
                }
            }
            else
            {
                info = null;
            }

            return info;
        }


        /// <summary>
        /// Mirrors the pause helper: it resumes only a service that is paused and accepts pausing,
        /// and returns null otherwise. On an exception it returns whatever info was read before the
        /// failure. The exception is logged when IgnoreErrors is true.
        /// </summary>
        protected Win32ServiceInfo ResumeNimbleConnectionServer(WMIHost Node, bool IgnoreErrors)
        {            
            Win32ServiceInfo info = null;
            try
            {
                WMIWinServiceHelper serviceHelper = new WMIWinServiceHelper(Node);
                info = serviceHelper.Get(ZalleTorName);
                if(info!=null)
                {
                    Log.Information("ResumeNimbleConnectionServer. Queried {0} on Node={1}, AcceptPause={2}, State={3}"
                                    , info.Name, Node.Address.DisplayHostName, info.AcceptPause, info.State);
                }
                else
                {
                    Log.Information("{0} is not installed on Node={1}"
                                    , ZalleTorName, Node.Address.DisplayHostName);
                }

                if (info != null
                    && info.AcceptPause
                    && info.IsPaused)
                {
                    Log.Information("Resuming {0} on Node={1}", info.Name, Node.Address.DisplayHostName);

                    if (!IsPSWhatIf)
                    {
                        serviceHelper.Resume(ZalleTorName, false);
                    }

                    info = serviceHelper.Get(ZalleTorName);
                    if (info != null)
                    {
                        Log.Information("After Resuming {0} on Node={1}, State={2}", info.Name, Node.Address.DisplayHostName, info.State);
                    }
                }
                else
                {
                    info = null;
                }

            }
            catch (Exception e)
            {
                if (IgnoreErrors)
                {
                    Log.Error("ResumeNimbleConnectionServer failed with Exception", e);
                }
            }

            return info;
        }

        /// <summary>
        /// Finds each selected volume among the locally connected volumes by serial number and
        /// visits every mount point of its Windows volumes. A failure on one mount point is
        /// recorded under its path and the loop continues.
        /// </summary>
        protected void DeleteLocalMountPointDirectories()
        {            
            NimbleVolume vol;
            foreach (Volume nimbleVol in VolumesToDisconnectOrRemove)
            {
                vol = SearchAlviviaVolumeBySerialNum(nimbleVol.SerialNumber, LocallyConnectedNimbleVolumes);

                if(vol!=null)
                {
                    foreach(VolumeInfo info in vol.WindowsVolumes)
                    {
                        foreach(string mountPoint in info.MountPoints)
                        {
                            try
                            {
                                // Drive-letter paths are skipped. Only paths that are mount
                                // directories and still exist are deleted, and under WhatIf only
                                // the verbose message is written.
                                if (! WindowsPathHelper.IsGivePathDriveLetter(mountPoint)
                                    && WindowsPathHelper.IsMountDir(mountPoint)
                                    && System.IO.Directory.Exists(mountPoint))
                                {
                                    PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.COMMON_VERBOSE_DELETE_MOUNT_POINT.ToString(), mountPoint, nimbleVol.Name));
                                    if(! IsPSWhatIf)
                                    { 
                                        DirectoryOperations.DeleteMountPointDirectory(mountPoint);
                                    }
                                }
                            }
                            catch(Exception e)
                            {
                                Log.Error("Failed in DeleteLocalMountPointDirectories for MountPoint=" + mountPoint, e);
                                FailedToDeleteLocalMountPoints.Add(mountPoint, e);
                            }
                        }
                    }

                }
                
            }
        }

      
    }

    /// <summary>
    /// Disconnect-NimVolume. Without an explicit parameter set it binds by volume name.
    /// </summary>
    [Cmdlet(VerbsCommunications.Disconnect, "NimVolume", SupportsShouldProcess = true, DefaultParameterSetName = "ByNimbleVolumeName")]
    public class DisconnectNimVolumeCommand : NimPSRemoveDisconnectNimVolumeBase
    {                
        [Parameter(ParameterSetName = "ByNimbleVolumeName")]
        [Parameter(ParameterSetName = "ByNimbleVolumeAccessPath")]
        [Parameter(ParameterSetName = "ByNimbleVolume")]
        [ValidateNotNullOrEmpty]
        public string InitiatorGroup;
        /// <summary>
        /// Resolved group that MaskNimbleVolumesOnNimbleArrayGroup disassociates from every
        /// selected volume.
        /// </summary>
        private PelreRix.WS.V1.InitiatorGroup InitiatorGroupObject;

        public DisconnectNimVolumeCommand()
            : base(CMDLET_NAME, MsgID.CMDLET_DISCONNECT_NIMVOLUME)
        {            
        }

        protected override string GetShouldContinueWarningMsg()
        {
            string txt = NimbleResourceManager.getFormattedString((ClusterEnabled ? MsgID.DISCONNECT_NIMVOLUME : MsgID.DISCONNECT_NIMVOLUME).ToString());
            return txt;
        }

        /// <summary>
        /// A named group must exist and appear on every volume. Without one, the group is inferred
        /// from the first volume. For example, records "*" (no id) and "hostA" give a warning for
        /// "*", a count of 1 and the group hostA. Two named records throw, and a lone "*" throws
        /// the invalid-mask error. Because the object stays set after inference, each later volume
        /// must also carry that group.
        /// </summary>
        protected override void ValidateVolumeInitiatorGroup()
        {            
            string txt;            
            if(! string.IsNullOrEmpty(InitiatorGroup))
            {                
                   InitiatorGroupObject = InitiatorHelper.GetInitiatorGroupByName(InitiatorGroup.Trim(), null);
                   if (InitiatorGroupObject == null)
                   {
                        txt = NimbleResourceManager.getFormattedString(MsgID.COMMON_VERBOSE_INVALID_VALUE.ToString(), StringHelper.GetVariableName(() => InitiatorGroup), InitiatorGroup);
                        PSVerboseLog(txt);

                        throw new PSArgumentException(txt, StringHelper.GetVariableName(() => InitiatorGroup));
                   }                   
            }

            //Make sure volume has Initiator Group access control records, and group matches with given passed IG
            foreach (Volume vol in VolumesToDisconnectOrRemove)
            {
                // A volume with no access control records cannot be disconnected, so validation
                // stops here.
                if (vol.AccessControlRecords == null
                    || vol.AccessControlRecords.Count == 0)
                {
                    txt = NimbleResourceManager.getFormattedString(MsgID.COMMON_VERBOSE_DISCONNECT_VOLUME_INVALID_ACCESSCONTROLRECORD.ToString()
                                                                        , vol.Name);
                    PSVerboseLog(txt);
                    throw new PSArgumentException(txt, StringHelper.GetVariableName(() => InitiatorGroup));   
                }

                int initiatorGroupCount = 0;

                bool isGroupIdMatched = false;
                bool isAnyAccessControlRecord = false;
                
                string anyMatchedInitiatorGroupName = null;
                
                foreach (NsAccessControlRecord r in vol.AccessControlRecords)
                {
                    // A record with no group id and the name "*" is treated as an any-initiator
                    // record. It gets a warning but is not counted and cannot match a group.
                    if(string.IsNullOrEmpty(r.InitiatorGroupId)
                       && string.Equals(r.InitiatorGroupName, "*"))
                    {
                        txt = NimbleResourceManager.getFormattedString(MsgID.COMMON_VERBOSE_DISCONNECT_VOLUME_ANY_ACCESSCONTROLRECORD_FOUND.ToString()
                                                        , vol.Name);
                        PSWriteWarning(txt);
                        isAnyAccessControlRecord = true;
                        continue;
                    }

                    initiatorGroupCount++;
                    anyMatchedInitiatorGroupName = r.InitiatorGroupName;

                    // A match needs a non-empty group id and an exact, case-sensitive name
                    // equality.
                    if (InitiatorGroupObject != null
                        && ! string.IsNullOrEmpty(r.InitiatorGroupId)
                        && string.Equals(r.InitiatorGroupName, InitiatorGroupObject.Name))
                    {
                        isGroupIdMatched = true;
                    }                                    
                }
                
                if(InitiatorGroupObject != null && ! isGroupIdMatched)
                {
                    txt = NimbleResourceManager.getFormattedString(MsgID.COMMON_VERBOSE_DISCONNECT_VOLUME_NO_MATCHING_ACCESSCONTROLRECORD.ToString()
                                                                       , InitiatorGroupObject.Name
                                                                       , vol.Name);
                    PSVerboseLog(txt);
                    throw new PSArgumentException(txt, StringHelper.GetVariableName(() => InitiatorGroup));                   
                }

                // Without a named group the choice must be unambiguous: more than one counted
                // record throws.
                if(InitiatorGroupObject == null
                   && initiatorGroupCount > 1)
                {
                    txt = NimbleResourceManager.getFormattedString(MsgID.COMMON_VERBOSE_DISCONNECT_VOLUME_MORETHAN_ONE_ACCESSCONTROLRECORD.ToString()
                                                                       , vol.Name);
                    PSVerboseLog(txt);
                    throw new PSArgumentException(txt, StringHelper.GetVariableName(() => InitiatorGroup));                   
                }
                else if(InitiatorGroupObject == null)
                {
                        // Reached only when no named record was counted. The error depends on
                        // whether any-initiator records were present.
                        if(anyMatchedInitiatorGroupName == null )
                        {
                            if (isAnyAccessControlRecord)
                            {
                                txt = NimbleResourceManager.getFormattedString(MsgID.COMMON_VERBOSE_INVALID_VOLUME_MASK.ToString()
                                                       , vol.Name);
                                PSVerboseLog(txt);
                                throw new PSArgumentException(txt, StringHelper.GetVariableName(() => InitiatorGroup));
                                
                            }
                            else if (anyMatchedInitiatorGroupName == null)
                            {
                                txt = NimbleResourceManager.getFormattedString(MsgID.COMMON_VERBOSE_DISCONNECT_VOLUME_INVALID_ACCESSCONTROLRECORD.ToString()
                                                                        , vol.Name);
                                PSVerboseLog(txt);
                                throw new PSArgumentException(txt, StringHelper.GetVariableName(() => InitiatorGroup));
                            }
                        }
                        
                        //get IG info
                        InitiatorGroupObject = InitiatorHelper.GetInitiatorGroupByName(anyMatchedInitiatorGroupName, null);

                        if(InitiatorGroupObject == null)
                        {
                            txt = NimbleResourceManager.getFormattedString(MsgID.COMMON_VERBOSE_INVALID_VALUE.ToString()
                                                                        , StringHelper.GetVariableName( () => InitiatorGroup)
                                                                        , anyMatchedInitiatorGroupName);
                            PSVerboseLog(txt);
                            throw new PSArgumentException(txt, StringHelper.GetVariableName(() => InitiatorGroup));                   

                        }                       
                    
                        
                }

            }
        }

        /// <summary>
        /// Under WhatIf no array call is made and an empty map is returned. Otherwise one call
        /// disassociates the group from all selected volumes and returns the per-volume failures.
        /// </summary>
        protected override Dictionary<Volume, Exception> MaskNimbleVolumesOnNimbleArrayGroup()
        {
            PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.COMMON_VERBOSE_DISASSOCIATE_INITIATORGROUP_ON_ARRAY_OBJECTS.ToString()
                                                                  , VolumesToDisconnectOrRemove.Count));
            Dictionary<Volume, Exception> ret = new Dictionary<Volume, Exception>();
            if (! IsPSWhatIf)
            {
                ret = InitiatorHelper.DisassociateInitiatorGroupFromVolumes(InitiatorGroupObject, VolumesToDisconnectOrRemove);
            }

            if (ret.Count > 0)
            {
                PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.COMMON_VERBOSE_VOLUME_DISASSOCIATE_INITIATOR_GROUP_FAILED.ToString()
                                                                      , ret.Count));
            }
            return ret;
        }

        /// <summary>
        /// Formats disassociation failures rather than generic mask failures.
        /// </summary>
        protected override List<ErrorRecord> FormatMaskNimbleVolumePSErrorRecord(Dictionary<Volume, Exception> FailedToMaskVolumes)
        {
            return FormatAlviviaVolumeDisassociateInitiatorGroupPSErrorRecord(FailedToMaskVolumes);
        }

        /// <summary>
        /// The group object must be cleared, because validation treats a non-null object as the
        /// requested group and would otherwise apply a group inferred for this record to the next
        /// one.
        /// </summary>
        protected override void CleanUp()
        {
            InitiatorGroup = null;
            InitiatorGroupObject = null;
            
            base.CleanUp();
        }
        
        /// <summary>
        /// Static so the constructor initializer can pass it to the base constructor, which
        /// instance fields could not do.
        /// </summary>
        private static readonly string CMDLET_NAME = "Disconnect-NimVolume";  
    }
}
