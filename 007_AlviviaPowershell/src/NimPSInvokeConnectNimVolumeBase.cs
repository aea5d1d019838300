/*
 * Connects array volumes, including clones of temporary snapshots, to the local Windows host and
 * optionally to the other cluster nodes, then readies their disks and volumes. ValidateInput
 * checks parameter combinations; ValidateValues opens WMI connections and checks the initiator
 * group and access-path counts; then Execute runs StartOperation. StartOperation connects each
 * volume from a virtual hook's list, waits for its disk, resignatures and onlines disks by a
 * Windows-version-specific path, assigns drive letters or access paths, and in cluster mode
 * connects remote nodes and adds cluster resources. Each step records what it created in member
 * collections that Rollback undoes and CleanUp resets.
 */
using System; 
using System.Collections.Generic; 
using System.Text; 
using System.Diagnostics;
using System.Linq;
using System.Management.Automation; 
using System.Threading;

using Alvivia.Common.Logging;
using Alvivia.Common.Configuration;
using Alvivia.Common.Helpers;
using Alvivia.Common.DataType;
using Alvivia.Powershell.PSException; 
using Alvivia.Powershell.DataObjects;
using MellaTia;
using Alvivia.WinStorageMgmt;
using MSVDSWrapper; 

using PelreRix.WS;
using PelreRix.WS.V1;
 

namespace Alvivia.Powershell
{
    namespace Cmdlets
    {
        /// <summary>
        /// This cmdlet connects Alvivia volumes to one or more Windows node(s) in a MSFT cluster and assigns 
        /// window volumes to the given cluster nodes.         
        /// </summary>
        public class NimPSInvokeConnectNimVolumeBase : NimPSWindowsDiskCmdletBase
        {
            /// <summary>
            /// Address of the group management endpoint, handed to the base class through
            /// GetGroupMgmtIPInput; it stays null when the parameter is omitted.
            /// </summary>
            [ValidateNotNullOrEmpty]
            [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
            public System.Net.IPAddress GroupMgmtIP;

            /// <summary>
            /// Name of an existing initiator group to give the connected volumes.
            /// ValidateInitiatorGroup resolves it into InitiatorGroupObject and rejects unknown
            /// names. The 64-character limit matches the limit applied to the temporary group name
            /// built in CreateUniqueLocalHostIGName.
            /// </summary>
            [ValidateNotNullOrEmpty]
            [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
            [ValidateLength(1, 64)]
            public string InitiatorGroup;

            /// <summary>
            /// Requests an automatic drive letter for each connected volume. It cannot be combined
            /// with AccessPath or AddToCSV, and validation checks that the local host has at least
            /// as many free letters as there are input volumes.
            /// </summary>
            [ValidateNotNullOrEmpty]
            [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
            public SwitchParameter AssignDriveLetter;

            /// <summary>
            /// Mount paths or drive letters, one per input volume and matched by index, so
            /// AccessPath[i] goes to the i-th connected volume. Validation requires the count to
            /// equal NumberOfInputVolumesToClone.
            /// </summary>
            [ValidateNotNullOrEmpty]
            [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
            public string[] AccessPath;

            /// <summary>
            /// Either this switch or AddToCSV makes ClusterConnect true, which requires a
            /// cluster-enabled host and turns on masking, remote-node connection and cluster
            /// resource creation.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
            [ValidateNotNullOrEmpty]
            public SwitchParameter AddToCluster;

            /// <summary>
            /// Passed as the CSV flag to AddToClusterResources. It forbids AssignDriveLetter and
            /// AccessPath, and under it a disk without usable partitions becomes an error instead
            /// of a log line.
            /// </summary>
            [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
            [ValidateNotNullOrEmpty]
            public SwitchParameter AddToCSV;

            /// <summary>
            /// Makes iSCSI connections persistent through iSCSIPersistent; it is accepted only when
            /// the chosen initiator group, or the volume's own access records, use iSCSI.
            /// </summary>
            [ValidateNotNullOrEmpty]
            [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
            public SwitchParameter IsPersistent;

            /// <summary>
            /// Initiator group resolved from -InitiatorGroup, or null when none was given. When
            /// set, its protocol replaces the volume's access records in masking decisions, and it
            /// is the group assigned to volumes by RestoreInitiatorGroups,
            /// SetupConnectionToInitiatorGroup and ProcessAddInitiatorGroup.
            /// </summary>
            protected PelreRix.WS.V1.InitiatorGroup InitiatorGroupObject;
            public SnapshotCollection SnapshotCollectionToClone;
            public VolumeCollection VolCollectionToClone;
            /// <summary>
            /// Copied from -IsPersistent by SetIsConnectionPersistent just before the first connect
            /// and passed to every ConnectVolume call, including the remote-node and reconnect
            /// paths. It is only ever set to true.
            /// </summary>
            private bool iSCSIPersistent;
            /// <summary>
            /// Temporary initiator group holding only this host's FC or iSCSI initiators, created
            /// on demand while masking clones in cluster mode. Null means no masking happened;
            /// DeleteLocalHostInitiatorGroup removes it at the end of StartOperation and in
            /// Rollback.
            /// </summary>
            protected PelreRix.WS.V1.InitiatorGroup LocalHostInitiatorGroupObject;
            /// <summary>
            /// Number of input volumes the run works on. This class only reads it, comparing it
            /// with the AccessPath count and with the number of free drive letters.
            /// </summary>
            protected int NumberOfInputVolumesToClone;
            /// <summary>
            /// When true, each prepared volume gets its file system label set from the array volume
            /// name, and on 2012 or later a volume without a found volume id becomes an error.
            /// </summary>
            protected bool IsCmdletExecutedInvokeClone;
            private bool m_createRegKeyForPSInvokedVss;

            /// <summary>
            /// When false, StartOperation returns at once without connecting or writing anything;
            /// the constructor and CleanUp both set it back to true.
            /// </summary>
            protected bool ShouldContinueExecute { get; set; }

            /// <summary>
            /// Delay of 30000 ms (30 s) between checks for a connected volume, used by
            /// VerifyVolumeConnect and WaitForDiskArrival; the user message divides it by 1000 to
            /// report seconds.
            /// </summary>
            protected int DEFAULT_CHECK_CONNECTED_VOLUME_SLEEP_MSEC = 30000;
            /// <summary>
            /// Name reported for a connected disk whose array volume could not be identified yet.
            /// VerifyVolumeConnect keeps waiting while a serial number only matches entries with
            /// this name, compared ignoring case.
            /// </summary>
            private readonly string VOLUME_NAME_NOT_FOUND = "unknown";
            /// <summary>
            /// Appended to each snapshot's volume name to form the clone name; on a name clash
            /// ProcessCloneVolumes rebuilds the name with this suffix followed by a counter 1, 2
            /// and so on.
            /// </summary>
            protected string CloneVolumeNameSuffix = "";

            /// <summary>
            /// Clones created by ProcessCloneVolumes; Rollback deletes every volume in it through
            /// DeleteClonedVolumes.
            /// </summary>
            public List<Volume> ClonedVolumeObjects = new List<Volume>();
            /// <summary>
            /// Maps each clone's serial number to whether its source snapshot carries VSS metadata.
            /// ReturnDiskParamBaseObj looks up every connected disk here, so a serial number that
            /// was never recorded makes that lookup throw KeyNotFoundException.
            /// </summary>
            protected Dictionary<string, bool> ClonedVolumeAndBaseSnapTypeList = new Dictionary<string, bool>();
            /// <summary>
            /// Volumes actually connected to the local host, in connect order. The wait loop, disk
            /// preparation, remote-node connect and cluster steps all work from this list, and
            /// Rollback disconnects the volumes in it.
            /// </summary>
            public List<Volume> ConnectedCloneVolumeObjects = new List<Volume>();
            private List<Alvivia.Powershell.DataObjects.NimbleVolume> ClonedAlviviaVolumeObjects = new List<Alvivia.Powershell.DataObjects.NimbleVolume>();
            protected List<Tuple<string, string>> AlviviaVolumePoolList = new List<Tuple<string, string>>();
            protected Dictionary<string, Alvivia.Powershell.DataObjects.NimbleVolume> AllConnectedAlviviaVolumes = new Dictionary<string, Alvivia.Powershell.DataObjects.NimbleVolume>();
            /// <summary>
            /// Source volumes to snapshot and clone; ProcessCloneVolumes takes one temporary
            /// snapshot of each.
            /// </summary>
            public List<Volume> VolumesToClone = new List<Volume>();
            /// <summary>
            /// Snapshots to clone; the temporary snapshots from ProcessCloneVolumes are appended to
            /// whatever is already listed, and every entry is cloned.
            /// </summary>
            protected List<Snapshot> SnapshotsToClone = new List<Snapshot>();
            /// <summary>
            /// Temporary snapshots created in ProcessCloneVolumes; Rollback deletes everything
            /// listed here, after the clones.
            /// </summary>
            protected List<Snapshot> TempSnapshots = new List<Snapshot>();
            /// <summary>
            /// Per-volume failures from DeleteClonedVolumes during Rollback, reported by
            /// ReportErrors; the first one is rethrown unless an earlier failure type was rethrown
            /// first.
            /// </summary>
            protected Dictionary<Volume, Exception> FailedToDeleteCloneVolumes = new Dictionary<Volume, Exception>();
            /// <summary>
            /// Per-snapshot failures from DeleteTempSnapshots, reported by ReportErrors and
            /// rethrown last in Rollback's priority order.
            /// </summary>
            protected Dictionary<Snapshot, Exception> FailedToDeleteTempSnapshots = new Dictionary<Snapshot, Exception>();
            /// <summary>
            /// Filled in Rollback with the array disks found on each Windows node for the connected
            /// volumes, so disconnection can proceed node by node.
            /// </summary>
            private Dictionary<Alvivia.Common.Helpers.WMIHost, List<WinDiskDevice>> ConnectedAlviviaDisksToDisconnectFromAllNodes = new Dictionary<Alvivia.Common.Helpers.WMIHost, List<WinDiskDevice>>();
            /// <summary>
            /// Volumes whose disconnect threw during Rollback, with the exception. Its size decides
            /// whether every host is rescanned afterwards.
            /// </summary>
            private Dictionary<Volume, Exception> FailedToDisConnectVolumes = new Dictionary<Volume, Exception>();
            /// <summary>
            /// Seconds passed to the RescanDisks and ConnectVolume calls that wait for disks;
            /// Rollback's rescans pass 0 instead.
            /// </summary>
            private int MaxDiskWaitSeconds = 180;
            /// <summary>
            /// Volumes this run connects, filled by PrepareListOfVolumesToConnect.
            /// DoConnectVolumeOperation and ProcessAddInitiatorGroup replace its entries with
            /// freshly fetched objects, and the final output is written from its entries.
            /// </summary>
            public List<Volume> ListOfVolumesToConnect = new List<Volume>();
            protected List<Volume> VolumesToDisconnectOrRemove = new List<Volume>();
            /// <summary>
            /// Cluster resource name for each volume, filled through the out parameter of
            /// AddToClusterResources. Rollback deletes cluster resources only for volumes listed
            /// here, and BringResourceOnline brings these names online.
            /// </summary>
            private Dictionary<Volume, string> clusterResourceNameAndVolume = new Dictionary<Volume, string>();
            /// <summary>
            /// Failures from adding or onlining cluster resources. Any entry makes that cluster
            /// step throw, and ReportErrors reports them during Rollback.
            /// </summary>
            private Dictionary<Volume, Exception> FailedToAddClusterResourceVolumes = new Dictionary<Volume, Exception>();
            /// <summary>
            /// Free local drive letters, filled by GetCountOfAvailableDriveLetters during
            /// validation and consumed by index in GetAccessPathListForWin2k8.
            /// </summary>
            private List<string> ListOfAvailableDriveLetters = new List<string>();
            /// <summary>
            /// Array volume id mapped to the names of the initiator groups removed from it before a
            /// temporary or specified group was attached. RestoreInitiatorGroups re-adds them, and
            /// Rollback passes the map to ReplaceInitiatorGroupForGivenVolume. Keys go in with
            /// Dictionary.Add, so a volume can be recorded only once per run.
            /// </summary>
            protected Dictionary<string, List<string>> DeletedInitiatorGroupsOfClonedVolumeIds = new Dictionary<string, List<string>>();
            /// <summary>
            /// Failures returned by ReplaceInitiatorGroupForGivenVolume in Rollback; the first one
            /// is rethrown before any other failure type.
            /// </summary>
            private Dictionary<Volume, Exception> FailedToRestoreInitiatorGroupsOfCloneVolumes = new Dictionary<Volume, Exception>();

            /// <summary>
            /// Pieces of the temporary local initiator group name: TEMP stands in for a host name
            /// with special characters, and DONOTUSE ends every such name.
            /// </summary>
            public static string TEMP = "temp";
            public static string DONOTUSE = "donotuse";

            /// <summary>
            /// Starts with ShouldContinueExecute true so StartOperation runs unless something
            /// clears the flag before Execute.
            /// </summary>
            public NimPSInvokeConnectNimVolumeBase(string CmdletName, MsgID ErrorMsgID)
                : base(CmdletName, ErrorMsgID)
            {
                ShouldContinueExecute = true;
            }

            /// <summary>
            /// Public accessor over m_createRegKeyForPSInvokedVss; this class only stores the
            /// value.
            /// </summary>
            public  bool CreateRegKeyForPSInvokedVss
            {
                get { return m_createRegKeyForPSInvokedVss; }
                set { m_createRegKeyForPSInvokedVss = value; }
            }


            #region Overriden Methods

            protected override System.Net.IPAddress GetGroupMgmtIPInput()
            {
                return GroupMgmtIP; 
            }
            /// <summary>
            /// This function validates the input the user gave
            /// </summary>
            protected override void ValidateInput()
            {
                // validate input for option
                if (AccessPath != null && AccessPath.Length > 0 && AssignDriveLetter.IsPresent)
                {
                    // AccessPath and AssignDriveLetter both choose where the volumes appear, so
                    // giving both fails before any host or array work starts.
                    string ErrMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.AssignDriveLetterAccessPathOptionCoExist.ToString());
                    PSVerboseLog(ErrMsg); 
                    throw new PSArgumentException(ErrMsg); 

                }
                // Only one cluster mode may be chosen per run.
                if (this.AddToCSV.IsPresent == true && this.AddToCluster.IsPresent == true)
                {
                    string ErrMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.AddToClusterOrAddToCSVOptionCoExist.ToString());
                    PSVerboseLog(ErrMsg); 
                    throw new PSArgumentException(ErrMsg); 
                }
                if (this.AddToCSV.IsPresent == true)
                {
                    // With -AddToCSV no drive letter or access path may be requested, so
                    // CheckDoWeNeedToProceedWithVolumeOperations is false in CSV mode and no
                    // volume operations run.
                    if ((this.AssignDriveLetter.IsPresent == true) || (this.AccessPath != null))
                    {
                        string ErrMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.AssignDriveLetterAndAccessPathNotApplicableWhenUsingAddToCSV.ToString());
                        PSVerboseLog(ErrMsg); 
                        throw new PSArgumentException(ErrMsg); 
                    }
                }
                //validation to check access path and count of input volumes to clone
                ValidateOutputAccessPaths(); 
                // Do command specific validations
                ValidateCmdletSpecificInput();  
            }

            private void ValidateInitiatorGroup()
            {
                // An empty name skips all checks and leaves InitiatorGroupObject null, so each
                // volume's own access records decide the protocol later.
                if (string.IsNullOrEmpty(InitiatorGroup) == false)
                {
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.DebugInfoInput.ToString(), StringHelper.GetVariableName(() => this.InitiatorGroup) + "=" + this.InitiatorGroup));
                    // Surrounding spaces are trimmed for the lookup, while the error message still
                    // shows the name as typed.
                    InitiatorGroupObject = InitiatorHelper.GetInitiatorGroupByName(InitiatorGroup.Trim(), null);
                    if (InitiatorGroupObject == null)
                    {
                        string ErrMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.InvalidInitiatorGroupName.ToString(), InitiatorGroup);
                        PSVerboseLog(ErrMsg);
                        throw new PSArgumentException(ErrMsg, StringHelper.GetVariableName(() => this.InitiatorGroup));
                    }
                    // Make sure the -IsPersistence option is valid
                    if ((this.IsPersistent.IsPresent == true) && (InitiatorGroupObject.AccessProtocol.GetValueOrDefault(NsAccessProtocol.FC) != NsAccessProtocol.ISCSI))
                    {
                        string ErrMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.InitiatorGroupAccessProtocolShouldBeiSCSI.ToString());
                        PSVerboseLog(ErrMsg);
                        throw new PSArgumentException(ErrMsg, StringHelper.GetVariableName(() => this.IsPersistent));
                    }
                }
            }

            private void ValidateAccessPathsAndInputCloneVolumeCountParity()
            {
                // Access paths are matched to volumes by index, so their count must equal the
                // number of input volumes; e.g. two volumes with three paths fails here.
                if (AccessPath != null && AccessPath.Length > 0)
                {
                    if (NumberOfInputVolumesToClone != AccessPath.Length)
                    {
                        string ErrMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.AccessPathCountDoesNotMatchNumberOfVolumes.ToString(), NumberOfInputVolumesToClone, AccessPath.Length);
                        PSVerboseLog(ErrMsg);
                        throw new PSArgumentException(ErrMsg, StringHelper.GetVariableName(() => this.AccessPath));
                    }
                }
                else if (AssignDriveLetter.IsPresent)
                {
                    // Also fills ListOfAvailableDriveLetters, which the 2008 R2 path uses later;
                    // e.g. three input volumes with only two free letters fails here.
                    int AvailableDriveLetterCount = GetCountOfAvailableDriveLetters();
                    if (AvailableDriveLetterCount < NumberOfInputVolumesToClone)
                    {
                        string ErrMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.AssignDriveLetterHostHasInsufficientDriveLetters.ToString());
                        PSVerboseLog(ErrMsg);
                        throw new PSArgumentException(ErrMsg, StringHelper.GetVariableName(() => this.AssignDriveLetter));
                    }
                }
            }

            protected override void ValidateValues()
            {
                // Always validate WMI connection first, because many operations below depend upon it
                CreateAndValidateLocalAndRemoteHostWMIConnections();

                // Validate the initiator group if one was specified
                ValidateInitiatorGroup();

                // perform any command specific validations
                ValidateCommandSpecificInputValues(); 

                // perform validation for output AccessPaths with respect to number of input volumes to be cloned  
                ValidateAccessPathsAndInputCloneVolumeCountParity(); 

                // Reached only when every check above passed; any failure has already thrown a
                // PSArgumentException or NimblePSException.
                PSVerboseLog("Completed parameter validations");
            }

            protected override void Execute()
            {
                this.StartOperation();
            }
            #endregion Overriden Methods
            /// <summary>
            /// Runs the whole connect sequence once parameters are validated. The steps must keep
            /// this order because each reads the collections the previous one filled; e.g.
            /// VerifyVolumeConnect works from ConnectedCloneVolumeObjects, which
            /// DoConnectVolumeOperation fills.
            /// </summary>
            public void StartOperation()
            {
                // Under -WhatIf nothing is connected and nothing is written, not even the
                // discovered volumes.
                if (IsPSWhatIf)
                {
                    // Not supported by WhatIf option
                    return;
                }

                // A false value set before Execute ends the cmdlet quietly, with only a log line.
                if (ShouldContinueExecute == false)
                {
                    Log.Information(" ShouldContinueExecute is set to {0}. Skipping Execute and ending the cmdlet", ShouldContinueExecute);
                    return;
                }
                // get list of Alvivia Volumes that need to be connected to the host
                PrepareListOfVolumesToConnect();

                // NeedToConnect stays true unless a derived cmdlet overrides it; when false
                // nothing is connected and only the discovered volumes are written below.
                if (NeedToConnect())
                {
                    // update the flag member variable with -IsPersistent flag
                    SetIsConnectionPersistent();

                    // 2. Get list of volumes that are already connected. We need to connect the new list of clone volumes
                    DoConnectVolumeOperation();

                    // VerifyVolumeConnect also prepares the disks, runs the cluster steps and
                    // writes the output objects, so the output loop below only runs in the
                    // non-connect case.
                    this.VerifyVolumeConnect();
                }

                if (NeedToConnect() == false)
                {
                    // Just log the discovered volumes
                    foreach (Volume vol in ListOfVolumesToConnect)
                    {
                        // PSNimVolumeFormat gets null for the Windows side because nothing was
                        // connected to the host.
                        WriteObject(PSNimVolumeFormat(vol, null));
                    }
                }

                // Delete local initiator group after other prepatory work is complete
                DeleteLocalHostInitiatorGroup();
            }

            // After connect we need to wait for the volumes to show up on the host.
            private void VerifyVolumeConnect( )  
            {
                // With nothing connected the method returns before rescanning, preparing disks or
                // writing output.
                if (ListOfVolumesToConnect.Count == 0 && ConnectedCloneVolumeObjects.Count == 0)
                {
                    Log.Information("No Volumes to Reconnect.Exiting VerifyVolumeConnect");
                    return;
                }

                // Up to 6 rescan-and-check rounds. Each round in which some volume is still
                // unidentified sleeps 30 s, so the wait can reach 6 × 30 s = 180 s plus rescan
                // time before the last round throws.
                int NumberOfAttempts = 6; 
                for (int AttemptCount = 1; AttemptCount <= NumberOfAttempts; AttemptCount++)
                {
                    // 1. rescan Disk
                    RescanDisks(MaxDiskWaitSeconds, WMIHostNodes.GetLocal()); 

                    // 4. get list of Alvivia connected volumes. 
                    // This will help us determine if any new volume has been connected. If yes, then we need to add clustered resource.
                    Dictionary<string, Alvivia.Powershell.DataObjects.NimbleVolume> NewConnectedAlviviaVolume = this.GetConnectedAlviviaVolumes(false,false);

                    int VolumesConnectedToWindowsCount = 0;
          
                    string MessageIfRequired = String.Empty;

                    // A volume counts only when some connected disk has its serial number and a
                    // known array volume name; the count is compared with the total after the
                    // loop.
                    foreach (Volume connectedVolObj in ConnectedCloneVolumeObjects)
                    {
                        Alvivia.Powershell.DataObjects.NimbleVolume AlviviaVolObj = null;
                        foreach (KeyValuePair<string, Alvivia.Powershell.DataObjects.NimbleVolume> ConnectedVolumePair in NewConnectedAlviviaVolume)
                        {
                            // Serial numbers tie the array volume to the Windows disk; a match
                            // still named unknown is skipped so another entry with a real name can
                            // match.
                            if (connectedVolObj.SerialNumber.Equals(ConnectedVolumePair.Value.SerialNumber))
                            {
                                if (string.Compare(ConnectedVolumePair.Value.NimbleVolumeName, VOLUME_NAME_NOT_FOUND, StringComparison.OrdinalIgnoreCase) != 0)
                                {
                                    AlviviaVolObj = ConnectedVolumePair.Value;
                                    break;
                                }
                            }

                        }

                        // On the first unidentified volume the round sleeps and stops checking the
                        // rest, so VolumesConnectedToWindowsCount ends below the total and the
                        // next round starts with a fresh rescan.
                        if (AlviviaVolObj == null)
                        {
                            MessageIfRequired = MellaTia.NimbleResourceManager.getFormattedString(MsgID.NewVolumeNameNotFound.ToString(), connectedVolObj.Name, DEFAULT_CHECK_CONNECTED_VOLUME_SLEEP_MSEC / 1000); 

                            this.PSVerboseLog(MessageIfRequired);

                            Thread.Sleep(DEFAULT_CHECK_CONNECTED_VOLUME_SLEEP_MSEC); 
                            
                            // Break out of foreach to begin waiting again, if attempts have not been exhausted
                            break; 
                        }
                        VolumesConnectedToWindowsCount++;
                    }

                    // e.g. with 3 connected volumes a count of 3 ends the waiting, while a count
                    // of 2 on attempt 6 throws with the last not-found message.
                    if (VolumesConnectedToWindowsCount == ConnectedCloneVolumeObjects.Count)
                    {
                        Log.Information("Found all the connected volumes. Breaking from the loop.");
                        break;
                    }
                    else if ((VolumesConnectedToWindowsCount != ConnectedCloneVolumeObjects.Count) && (AttemptCount == NumberOfAttempts))
                    {
                        throw new NimblePSException(MessageIfRequired); 
                    }
                }   

                this.PSDebug(MsgID.CrashDebugVolumesAttachedAfterConnect);

                // The VDS service is initialized around the version-specific disk and volume work
                // and uninitialized once that work returns.
                VDSAdapter vdsAdapter = new VDSAdapter();
                vdsAdapter.InitializeVdsService();

                // The 2016 check comes before the 2012-or-later check, so only hosts it rejects
                // fall through to the 2012 path; hosts matching none of the three tests get no
                // disk preparation.
                if (ApplicationData.IsWindows2008R2)
                {
                    HandleDiskAndVolumeOperationsFor2k8InBulk(this.ConnectedCloneVolumeObjects);
                }
                else if (ApplicationData.IsWindows2016orLater)
                {
                    PerformDiskAndVolumeOperationsFor2k16(this.ConnectedCloneVolumeObjects);
                }
                else if (ApplicationData.IsWindows2012orLater)
                {
                    PerformDiskAndVolumeOperationsFor2k12(this.ConnectedCloneVolumeObjects);
                }
                vdsAdapter.UnInitializeVdsService();
                
                // Cluster steps run after the local disk work, so each clone is resignatured and
                // onlined on this host before other nodes are connected to it.
                if (AddToCluster == true || AddToCSV == true)
                {
                    // When the clones were masked to this host, this swaps the temporary local
                    // group for the intended groups, which is what lets other nodes' initiators
                    // reach them.
                    bool IGChanged = RestoreInitiatorGroups(); 
                    if (IGChanged)
                    {
                        Log.Information("Initiator group changed. Issuing Disk rescan to resolve any connectivity issues on host={0}", WMIHostNodes.GetLocal().Address.DisplayHostName); 
                        // After a group change the local host is rescanned so its paths to the
                        // volumes match the new access.
                        RescanDisks(MaxDiskWaitSeconds, WMIHostNodes.GetLocal());
                    }
                    this.PSDebug(MsgID.CrashDebugVolumesAttachedBeforeAddingOtherNodes); 
                    // Fixed 5 s pause before remote nodes are connected.
                    int sleepmsec = 5000; 
                    Thread.Sleep(sleepmsec); 

                    // Remote nodes are connected and resources brought online only on 2012 or
                    // later; on older hosts only the cluster resources are created.
                    if (ApplicationData.IsWindows2012orLater)
                    {
                        // Connect remote nodes
                        ConnectVolumesToRemoteNodes(); 
                    }

                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.AttachingClonedVolumesToClusterNodes.ToString()));

                    // Throws if any resource cannot be added; Rollback then deletes the resources
                    // recorded in clusterResourceNameAndVolume.
                    CreateClusterResourceForConnectedVolumes(); 

                    if (ApplicationData.IsWindows2012orLater)
                    {
                        BringResourceOnline();
                    }

                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.DoneAttachingClonedVolumesToClusterNodes.ToString()));
                }

                PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.SuccessfullyConnectedTheGivenVolumesToHost.ToString())); 

                // Fixed 3 s pause, then the connected volumes are read again so the output
                // reflects the drive letters and paths just assigned.
                int sleeptimeinmsec = 3000; 
                Thread.Sleep(sleeptimeinmsec); 
                Dictionary<string, Alvivia.Powershell.DataObjects.NimbleVolume> ConnectedAlviviaVolumes = this.GetConnectedAlviviaVolumes(false, false);

                // convert from volume objects to AlviviaDataObjects
                foreach (Volume vol in this.ListOfVolumesToConnect)
                {
                    foreach (KeyValuePair<string, Alvivia.Powershell.DataObjects.NimbleVolume> ConnectedVolumePair in ConnectedAlviviaVolumes)
                    {
                        if (vol.SerialNumber.Equals(ConnectedVolumePair.Value.SerialNumber))
                        {
                            // Runs before output so the warning appears next to the volume it
                            // concerns.
                            WarnIfAccessPathIsEmptyForCluster(ConnectedVolumePair.Value); 
                            // Output goes through Pscmdlet when one is set, otherwise through this
                            // cmdlet's own WriteObject.
                            if(Pscmdlet != null)
                            {
                                Pscmdlet.WriteObject(PSNimVolumeFormat(vol, ConnectedVolumePair.Value));
                            }
                            else
                            {
                                WriteObject(PSNimVolumeFormat(vol, ConnectedVolumePair.Value));
                            }
                        }

                    }
                }
            }
            // do command specifc operations for clone and connect and assign IG operations
            private void DoConnectVolumeOperation()
            {
                // complete the connect operations for volumes            
                bool AccessViaISCSI = false; 
                // Index loop so each entry can be replaced in place with a freshly fetched copy
                // before it is connected.
                for (int i = 0; i < ListOfVolumesToConnect.Count; i++)
                {
                    Volume clonedVol = ListOfVolumesToConnect[i]; 
                    // Checked per volume so a derived NeedToConnect can skip it; skipped volumes
                    // stay in the list but never reach ConnectedCloneVolumeObjects.
                    if (NeedToConnect())
                    {
                        // Fetched again by id so PrepareToConnectVolume and ConnectVolume see the
                        // current access records and serial number.
                        Volume vol = VolumeHelper.GetVolumeObjectById(clonedVol.Id, null);
                        ListOfVolumesToConnect[i] = vol;  // replace the item in the list before connecting
                        this.PrepareToConnectVolume(ListOfVolumesToConnect[i]);
                        Alvivia.Common.Helpers.WMIHost localHost = WMIHostNodes.GetLocal(); 
                        // Reassigned for every volume, so only the last connected volume's
                        // protocol decides whether the summary message is logged after the loop.
                        AccessViaISCSI = this.IsISCSIProcotolACL(vol); 
                        ConnectVolume(localHost, vol, MaxDiskWaitSeconds,iSCSIPersistent);
                        // Added only after ConnectVolume returns, so Rollback disconnects only
                        // volumes whose connect call completed.
                        this.ConnectedCloneVolumeObjects.Add(vol); 
                    }
                }

                if (AccessViaISCSI == true)
                {
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.InvokedPSExposeNVolumesSuccessfullyToHost.ToString(),
                    ConnectedCloneVolumeObjects.Count));
                }
            }

            /// <summary>
            /// this method is called when the cmdlet is cancelled by the user via CTRL + C, or an  exception is caught
            /// </summary>
            protected override void CleanUp()
            {
                // Cleanup member variables of this class
                this.AlviviaVolumePoolList.Clear();
                this.AllConnectedAlviviaVolumes.Clear(); 
                this.VolumesToClone.Clear();
                this.SnapshotsToClone.Clear(); 
                this.TempSnapshots.Clear(); 
                this.ClonedVolumeObjects.Clear(); 
                this.FailedToDeleteCloneVolumes.Clear();
                this.FailedToDeleteTempSnapshots.Clear(); 
                this.ConnectedCloneVolumeObjects.Clear();
                this.FailedToDisConnectVolumes.Clear();
                this.ListOfVolumesToConnect.Clear();
                this.ClonedVolumeAndBaseSnapTypeList.Clear(); 
                this.DeletedInitiatorGroupsOfClonedVolumeIds.Clear();
                // Both group references are dropped here, so a later run resolves -InitiatorGroup
                // again and builds a new temporary group if masking is needed.
                this.LocalHostInitiatorGroupObject = null;
                this.InitiatorGroupObject = null;
                this.FailedToRestoreInitiatorGroupsOfCloneVolumes.Clear(); 
                // Reset to true so a later run of the same instance executes unless told
                // otherwise.
                this.ShouldContinueExecute = true;
                
                base.CleanUp();  // we need to cleanup the base call at the end
            }

            /// <summary>
            /// do clean up activities here
            /// </summary>
            protected override void Rollback()
            {
                PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.RollingBackTheOperations.ToString()));

                // dump the list of disks that are connected at this point
                this.PSDebug(MsgID.CrashDebugVolumesAttachedBeforeRollback);

                // Under -WhatIf nothing was created, so nothing is undone; the verbose and debug
                // output above still runs.
                if (IsPSWhatIf)
                {
                    // Not supported by WhatIf option
                    return;
                }

                if (AddToCSV.IsPresent == true || AddToCluster.IsPresent == true)
                {
                    // Don't try to remove the resource for volumes that are currently being connected, 
                    // but only for volumes that are already connected 
                    if (this.clusterResourceNameAndVolume.Count > 0)
                    {
                        List<Volume> volumesToConnect = new List<Volume>(this.clusterResourceNameAndVolume.Keys);

                        // Cluster resources go first, before initiator groups change or disks are
                        // disconnected.
                        this.DeleteClusterResources(volumesToConnect);
                    }
                }


                // make sure disks to be removed are not part of any initiator group
                this.FailedToRestoreInitiatorGroupsOfCloneVolumes = ReplaceInitiatorGroupForGivenVolume(this.DeletedInitiatorGroupsOfClonedVolumeIds);
                // The base ReplaceInitiatorGroupForGivenVolume returns an empty map, so this
                // message and the later rethrow happen only when a derived cmdlet reports
                // failures.
                if (FailedToRestoreInitiatorGroupsOfCloneVolumes.Count > 0)
                {
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString
                        (MsgID.DisassociateInitiatorGroupfromVolumeFailed.ToString(), FailedToRestoreInitiatorGroupsOfCloneVolumes.Count));
                }


                // Only volumes whose ConnectVolume call finished are disconnected; clones that
                // were never connected are just deleted further down.
                if (ConnectedCloneVolumeObjects.Count != 0)
                {
                    // Finds, for each node, which of the connected clones are present there as
                    // disks.
                    ConnectedAlviviaDisksToDisconnectFromAllNodes = GetConnectedNimbleDisksOnWindowsNodes(ConnectedCloneVolumeObjects);
                    // Iterate over volumes to identify which windows nodes each are connected to
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.NumberOfClonedVolumeToDisconnect.ToString(), ConnectedCloneVolumeObjects.Count));

                    foreach (KeyValuePair<Alvivia.Common.Helpers.WMIHost, List<WinDiskDevice>> AlviviaDiskPerNode in ConnectedAlviviaDisksToDisconnectFromAllNodes)
                    {
                        if (AlviviaDiskPerNode.Value.Count != 0)
                        {
                            foreach (Volume vol in ConnectedCloneVolumeObjects)
                            {
                                HashSet<string> volumeIds;
                                // A volume is disconnected from a node only if
                                // DictExplicitlyConnectedHostToVolumeIds records it as explicitly
                                // connected to that host; any other node showing the disk is left
                                // alone.
                                if (DictExplicitlyConnectedHostToVolumeIds.TryGetValue(AlviviaDiskPerNode.Key.Address.Address, out volumeIds) && volumeIds.Contains(vol.Id))
                                {
                                    try
                                    {
                                        // The disk must also be present on that node; a recorded
                                        // volume with no disk there is skipped but still removed
                                        // from the record.
                                        if (AlviviaDiskPerNode.Value.Any(disk => disk.SerialNumber.Equals(vol.SerialNumber)))
                                        {
                                            // No delay before the disk goes offline during
                                            // rollback.
                                            int msecWaitBeforeOfflineMsec = 0; 
                                            this.DisConnectVolume(AlviviaDiskPerNode.Key, vol,msecWaitBeforeOfflineMsec);
                                        }
                                    }
                                    catch (Exception failed)
                                    {
                                        // Failures are kept per volume, so a failure on a later
                                        // node overwrites an earlier one for the same volume, and
                                        // rollback continues with the next volume.
                                        FailedToDisConnectVolumes[vol] = failed;
                                    }

                                    // Because the volume was disconnected above or the volume was to be disconnected but added with another initiator group,
                                    // we remove the volume ID from our list that is used to disconnect initiator groups, at the end. 
                                    volumeIds.Remove(vol.Id); 
                                    // Host entries with no volumes left are dropped from the
                                    // shared record.
                                    if (volumeIds.Count() == 0)
                                    {
                                        DictExplicitlyConnectedHostToVolumeIds.Remove(AlviviaDiskPerNode.Key.Address.Address); 
                                    }
                                }
                            }
                        }
                    }
                }

                // Logs only the number of failed disconnects; the details come from ReportErrors.
                if (FailedToDisConnectVolumes.Count > 0)
                {
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.FailedToDisconnectTheVolumes.ToString(), FailedToDisConnectVolumes.Count));	
                }

                // Every node is rescanned with no wait only when some, but not all, disconnects
                // failed; e.g. 1 of 3 failing triggers it, while 0 or 3 of 3 do not.
                if (FailedToDisConnectVolumes.Count > 0 && FailedToDisConnectVolumes.Count != ConnectedCloneVolumeObjects.Count)
                {
                    System.Collections.IEnumerator hostEnumerator = WMIHostNodes.GetEnumerator();
                    while (hostEnumerator.MoveNext())
                    {
                        // Some volumes may have been disconnected on their nodes, in which case we need to update those nodes 
                        int diskWaitSeconds = 0;
                        RescanDisks(diskWaitSeconds, WMIHostNodes.Current(hostEnumerator));
                    }
                }

                // Clones are deleted only after the disconnect attempts above.
                if (ClonedVolumeObjects.Count > 0)
                {
                    this.FailedToDeleteCloneVolumes = this.DeleteClonedVolumes();
                }

                // Temporary snapshots are deleted after the clones made from them.
                if(TempSnapshots.Count > 0)
                {
                    this.FailedToDeleteTempSnapshots = this.DeleteTempSnapshots(); 
                }

                // Every AccessPath entry is passed to DeleteMountPointDirectory, whatever point
                // the connect reached before failing.
                if (this.AccessPath != null && this.AccessPath.Length > 0)
                {
                    for (int i = 0; i < this.AccessPath.Length; i++)
                    {
                        DirectoryOperations.DeleteMountPointDirectory(this.AccessPath[i]); 
                    }
                }

                // Hook for derived cmdlets; empty in this class.
                RestoreVolumesOriginalMultiInitiator(); 

                // Deleted after the group restore and disconnects, as the last array-side change
                // of rollback.
                DeleteLocalHostInitiatorGroup(); 

            
                // Writes every recorded failure as a PowerShell error before a single failure is
                // rethrown below.
                ReportErrors();

                // Only one exception escapes, chosen in this priority: initiator group restore,
                // disconnect, clone delete, temporary snapshot delete; the others are visible only
                // through ReportErrors.
                if (FailedToRestoreInitiatorGroupsOfCloneVolumes.Count > 0)
                {
                    var pair = FailedToRestoreInitiatorGroupsOfCloneVolumes.First();
                    throw pair.Value;
                }

                if (FailedToDisConnectVolumes.Count > 0)
                {
                    var pair = FailedToDisConnectVolumes.First();
                    throw pair.Value;
                }
                if (FailedToDeleteCloneVolumes.Count > 0)
                {
                    throw FailedToDeleteCloneVolumes.First().Value;
                }

                if(FailedToDeleteTempSnapshots.Count > 0)
                {
                    throw FailedToDeleteTempSnapshots.First().Value;
                }
            }

            #region Internal Methods
            
            /// <summary>
            /// Hook that derived cmdlets use to fill ListOfVolumesToConnect; with this empty
            /// version nothing is connected and VerifyVolumeConnect returns early.
            /// </summary>
            public virtual void PrepareListOfVolumesToConnect() 
            {

            }

            /// <summary>
            /// Deletes every temporary snapshot and returns the per-snapshot failures, keeping them
            /// in FailedToDeleteTempSnapshots as well.
            /// </summary>
            protected virtual Dictionary<Snapshot, Exception> DeleteTempSnapshots()
            {
                this.FailedToDeleteTempSnapshots = SnapshotHelper.DeleteSnapshots(TempSnapshots, true);

                if(FailedToDeleteTempSnapshots.Count > 0)
                {
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.FailedToDeleteTempSnapshots.ToString(), FailedToDeleteTempSnapshots.Count));
                }

                return FailedToDeleteTempSnapshots; 
            }

            /// <summary>
            /// Hook for parameter checks that need no host or array connection; it runs last in
            /// ValidateInput.
            /// </summary>
            protected virtual void ValidateCmdletSpecificInput()
            {
                
            }

            /// <summary>
            /// Hook for checks that need WMI and array access; it runs after the initiator group is
            /// resolved and before the access-path count check.
            /// </summary>
            protected virtual void ValidateCommandSpecificInputValues()
            {

            }

            /// <summary>
            /// Passes the cluster flag to SetupWindowsNodeWMIConnections, then rejects cluster mode
            /// on a host that WMIHostNodes does not report as cluster enabled, naming the host and
            /// the current Windows user.
            /// </summary>
            private void CreateAndValidateLocalAndRemoteHostWMIConnections()
            {
                // We need to initialize an api for each host, both local and remote 
                SetupWindowsNodeWMIConnections(this.ClusterConnect(),true);

                if (this.ClusterConnect() && !WMIHostNodes.ClusterEnabled )
                {
                    string ErrMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.InputWindowsHostToCmdletNotClusterEnabled.ToString(),
                        WindowsHostHelper.CurrentHostName(), WindowsUserHelper.GetCurrentWindowsUserName());
                    
                    PSVerboseLog(ErrMsg); 
                    throw new PSArgumentException(ErrMsg, StringHelper.GetVariableName(() => this.AddToCSV) + "/" + StringHelper.GetVariableName(() => this.AddToCluster));
                }
            }

            /// <summary>
            /// Check the input parameters have the right combination or values
            /// </summary>
            protected bool ClusterConnect()
            {
                // True for either cluster switch; ValidateInput already ensures at most one of
                // them is set.
                return (AddToCluster == true || AddToCSV == true);
            }

            /// <summary>
            /// Base cmdlets always connect. Overriding it to false makes StartOperation only write
            /// the discovered volumes and makes ProcessAddInitiatorGroup strip initiator groups
            /// instead of preparing a connection.
            /// </summary>
            protected virtual bool NeedToConnect()
            {
                return true; 
            }

            /// <summary>
            /// True when drive letters or access paths were requested; it decides whether volume
            /// operations run and whether disk layout problems are errors rather than log lines.
            /// </summary>
            protected bool CheckDoWeNeedToProceedWithVolumeOperations()
            {
                if (AssignDriveLetter.IsPresent || AccessPath != null)
                {
                    return true; 
                }
                // For other cmdlets this will be false
                return false; 

            }

            /// <summary>
            /// Collects failures from cluster resources, clone deletion, disconnection, snapshot
            /// deletion and initiator group restore; when any exist, one summary warning worded for
            /// cluster or drive-letter mode is written, then each record as an error.
            /// </summary>
            private void ReportErrors()
            {
                List<ErrorRecord> AllErrorsToReport = new List<ErrorRecord>();

                AllErrorsToReport.AddRange(FormatDeleteClusterResourceAlviviaVolumePSErrorRecord(FailedToAddClusterResourceVolumes));
                AllErrorsToReport.AddRange(FormatDeleteClusterResourceAlviviaVolumePSErrorRecord(FailedToDeleteCloneVolumes)); 
                AllErrorsToReport.AddRange(FormatDisconnectAlviviaVolumePSErrorRecord(FailedToDisConnectVolumes));
                AllErrorsToReport.AddRange(FormatDeleteAlviviaSnapshotPSErrorRecord(FailedToDeleteTempSnapshots)); 
                AllErrorsToReport.AddRange(FormatDisassociateInitiatorGroupFromVolumePSErrorRecord(FailedToRestoreInitiatorGroupsOfCloneVolumes));

                if (AllErrorsToReport.Count > 0)
                {
                    // ClusterConnect picks the summary wording: cluster mode gets the cluster
                    // message, any other run the drive-letter message.
                    var ErrorMsgID = ( this.ClusterConnect() == true ) ? MsgID.SomeOperationsFailedDuringCleanUpForClusterConnect : MsgID.SomeOperationsFailedDuringCleanUpForAssignDriveLetter; 
                    
                    WriteWarning(MellaTia.NimbleResourceManager.getFormattedString(ErrorMsgID.ToString()));
                    Log.Warning(MellaTia.NimbleResourceManager.getFormattedString(ErrorMsgID.ToString()));
                }

                foreach (ErrorRecord errRecord in AllErrorsToReport)
                {
                    WriteError(errRecord);
                }
            }

            /// <summary>
            /// This method checks if the disk corresponding to the serial number disappeared from the computer
            /// </summary>
            /// <param name="diskParams"></param>
            /// <returns></returns>
            private bool CheckifDiskDisappeared(DiskParamBase diskParams)
            {
                // Assertions fire only in debug builds; release builds go on to use the arguments
                // directly.
                System.Diagnostics.Debug.Assert(diskParams != null);

                Log.Information("In CheckifDiskDisappeared() waiting for disk to disappear from the host= {0}",diskParams.WMIHostNode.Address.DisplayHostName);
                bool DiskDisappeared = false;

                // Up to 4 checks, each with a fresh WMI connection. After each miss it waits 30 s
                // and rescans, so a disk that never leaves costs about 4 × 30 s = 120 s plus
                // rescans before false is returned.
                int NumberOfAttempts = 4;
                for (int counter = 0; counter < NumberOfAttempts; counter++)
                {
                    // reset instance because we need a new connection each time always
                    Alvivia.Common.Helpers.WMIDiskHelper ConnectionToWMI = new Alvivia.Common.Helpers.WMIDiskHelper(diskParams.WMIHostNode);

                    // Disappeared means the serial number lookup on that node returns null.
                    WinDiskDevice foundDisk = ConnectionToWMI.LookupNimbleDiskBySerialNumber(diskParams.SerialNumber, true);
                    if (foundDisk == null)
                    {
                        DiskDisappeared = true;
                        break;
                    }
                    // issue disk rescan
                    System.Threading.Thread.Sleep(30000); 
                    RescanDisks(MaxDiskWaitSeconds, diskParams.WMIHostNode); 
                }
                // False only after all attempts still found the disk.
                return DiskDisappeared;
            }

            /// <summary>
            /// this method handles the case of alvivia device operation failures
            /// </summary>
            /// <param name="diskParams"></param>
            /// <param name="vol"></param>
            private void EditDiskSignatureErrorHandlingRoutine(DiskParamBase diskParams, Volume vol)
            {
                System.Diagnostics.Debug.Assert(diskParams != null);
                System.Diagnostics.Debug.Assert(vol != null);

                // Recovery sequence: take the array volume offline, wait for its disk to leave the
                // host, then bring the volume back online and reconnect it with the same
                // persistence setting.
                Log.Error("Disk enable/disable operation  has failed. Try disconnecting and reconnecting the volume back.");

                // first we take the volume offline and detach the device from the computer
                List<Volume> tempVolList = new List<Volume>(); 
                tempVolList.Add(vol);
                // Passing false takes the volume offline; CheckifDiskDisappeared then waits for
                // the host to lose the disk.
                this.VolumeHelper.BulkOnlineOfflineVolumes(tempVolList, false); 
                

                if (CheckifDiskDisappeared(diskParams))
                {
                    // refresh the volume object and then retry connecting 
                    vol = VolumeHelper.GetVolumeObjectById(vol.Id, null); 
                    
                    // try bringing the volume out of offline state
                    tempVolList = new List<Volume>(); 
                    tempVolList.Add(vol);
                    this.VolumeHelper.BulkOnlineOfflineVolumes(tempVolList, true);

                    // reattach the device again 
                    this.ConnectVolume(diskParams.WMIHostNode, vol, MaxDiskWaitSeconds, this.iSCSIPersistent);
                }
                else
                {
                    Log.Error("Device enable following device disable operation failed for the serial number = {0} in EditDiskSignatureErrorHandlingRoutine.", diskParams.SerialNumber);
                    string ErrorMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.PowerShellInvokeCloneFailedDuringDiskSignatureEditAndDeviceEnableDisable.ToString(), 
                        diskParams.SerialNumber);
                    PSVerboseLog(ErrorMsg);
                    // If the disk never left the host, the volume stays offline and the cmdlet
                    // fails with the serial number in the message.
                    throw new NimblePSException(ErrorMsg);
                }
            }
            /// <summary>
            /// This method performs device disable/enable for the given disk serial number
            /// </summary>
            /// <param name="disk"></param>
            /// <param name="diskParams"></param>
            /// <param name="vol"></param>
            private void DeviceEnableDisableRoutine(IWindowsDisk disk,DiskParamBase diskParams, Volume vol)
            {
                System.Diagnostics.Debug.Assert(disk != null);
                System.Diagnostics.Debug.Assert(diskParams != null);
                System.Diagnostics.Debug.Assert(vol != null);
                
                // On 2016 and later the WMI path is used; a reboot-required result on enable, or a
                // failed enable, falls back to the disconnect-and-reconnect recovery.
                if (ApplicationData.IsWindows2016orLater)
                {
                    // use WMI as there is no support on win2k16 via vds/vss for disk device enable/disable routines
                    try
                    {
                        bool RebootRequiredStatus = false;
                        // A reboot-required status on disable is only logged; enable still
                        // follows.
                        disk.DisableDiskDeviceUsingWMI(diskParams, out RebootRequiredStatus);

                        if (RebootRequiredStatus)
                        {
                            Log.Information("Device disable operation passed but with a status return that reboot required is true.");
                        }

                        // Cleared so the enable result is judged on its own status, not the
                        // disable status.
                        RebootRequiredStatus = false;
                        disk.EnableDiskDeviceUsingWMI(diskParams, out RebootRequiredStatus);

                        if (RebootRequiredStatus)
                        {
                            this.EditDiskSignatureErrorHandlingRoutine(diskParams, vol);
                        }

                    }
                    catch (Exception failed)
                    {
                        // A failed disable is logged and enable is still tried.
                        Log.Information("Exception in device disable operation with the message ={0}. Go ahead and enable the device.", failed.Message);
                        // try device enable 
                        try
                        {
                            bool RebootRequiredStatus = false;
                            disk.EnableDiskDeviceUsingWMI(diskParams, out RebootRequiredStatus);

                            if (RebootRequiredStatus)
                            {
                                this.EditDiskSignatureErrorHandlingRoutine(diskParams, vol);
                            }

                        }
                        catch (Exception secondException)
                        {
                            Log.Information("Device Enable operation failed for the serial number ={0} and with the message = {1}",
                                diskParams.SerialNumber, secondException.Message);
                            // something may have gone terribly wrong. we try to remove the device and then 
                            // put it back again
                            EditDiskSignatureErrorHandlingRoutine(diskParams, vol);
                        }
                    }
                }
                else
                {
                    // win2012 & win2k12R2 use COM based vds/vss
                    try
                    {
                        // On the VDS path a non-success disable is only logged, while a
                        // non-success enable or any exception leads to the recovery routine.
                        uint status = disk.DisableDiskDevice(diskParams);
                        if(status != (uint) VDSErrorCode.VDS_SUCCESS)
                        {
                            Log.Information("Device Disable operation failed with error code = {0}. Still going ahead with device enable operation.", status);
                        }
                        status = disk.EnableDiskDevice(diskParams);
                        if(status != (uint)VDSErrorCode.VDS_SUCCESS)
                        {
                            this.EditDiskSignatureErrorHandlingRoutine(diskParams, vol);
                        }
                    }
                    catch (Exception failed)
                    {
                        Log.Information("Exception caught during disable/enable operation and exception message = {0}", failed.Message);
                        this.EditDiskSignatureErrorHandlingRoutine(diskParams, vol);
                    }
                }           
            }


            /// <summary>
            /// this function will prepapre the given disk as per requessted options from the user
            /// </summary>
            /// <param name="disk"></param>
            /// <param name="diskParams"></param>
            /// <param name="vol"></param>
            /// <returns></returns>
            private uint EditDiskSignature(IWindowsDisk disk, DiskParamBase diskParams, Volume vol)
            {
                System.Diagnostics.Debug.Assert(disk != null);
                System.Diagnostics.Debug.Assert(diskParams != null);
                System.Diagnostics.Debug.Assert(vol != null);

                Log.Information("In EditDiskSignature for serialnumber = {0}", diskParams.SerialNumber);

                //Editing the signature of cloned copy and writing it to registry 
                uint status = disk.EditDiskSignature(diskParams);

                // After a successful edit the device is disabled and re-enabled; any other status
                // aborts with an exception, so the method only ever returns VDS_SUCCESS.
                if (status == (uint)VDSErrorCode.VDS_SUCCESS)
                {
                    // successfully edited the disk signature, disable and enable the device
                    // to refresh the disk at the device layer 
                    DeviceEnableDisableRoutine(disk, diskParams, vol);
                }
                else
                {
                    // we were not able to edit the signature and give up
                    string ErrorMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.PowerShellInvokeCloneFailedDuringDiskSignatureEditAndDeviceEnableDisable.ToString(),
                        diskParams.SerialNumber);
                    PSVerboseLog(ErrorMsg);
                    throw new NimblePSException(ErrorMsg);

                }
                return status;
            }

            /// <summary>
            /// This function will help us decide whether the given disk and volume has the supported configuration for further processing
            /// </summary>
            /// <param name="diskparamObj"></param>
            private bool ValidateDiskForSupportedConfiguration(DiskParamBase diskparamObj)
            {
                // Supported means exactly one Windows volume on the disk: MBR needs a partition
                // count of 1, GPT needs exactly one volume found via WMI because GPT disks carry
                // an extra partition, and any other style is unsupported.
                bool SupportedConfiguration = true; 
                uint numberOfpartitionsOnDisk = diskparamObj.NumberOfPartitions;
                ushort partitionStyle = diskparamObj.PartitionStyle;
                // check second windows reqirement that we want to ensure the number of partitions on the disk is equal to 1
                // GPT style as it turns out has one additional partition than MBR-style.
                if (partitionStyle == (ushort) StorageCollectionPartitionStyle.MBR) 
                {
                    if (numberOfpartitionsOnDisk == 1)
                    {
                        PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.DiskHasSupportedPartitonConfigStyleMBR.ToString(),
                            diskparamObj.VolumeName));
                    }
                    else
                    {
                        PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.DiskHasUnSupportedPartitonConfigStyleMBR.ToString(),numberOfpartitionsOnDisk, 
                            diskparamObj.VolumeName));
                        SupportedConfiguration = false;
                    }
                }
                else if (partitionStyle == (ushort) StorageCollectionPartitionStyle.GPT)
                {
                    // get list of volumes that are available on the host and find the count of volumes that are 
                    // assigned to the given disk
                    WMIVolumeHelper ConnectionToWMI = new WMIVolumeHelper(diskparamObj.WMIHostNode);

                    // For GPT, volumes are counted rather than partitions, which leaves out the
                    // extra partition; e.g. a GPT disk with 2 partitions and 1 volume passes.
                    List<WindowsVolumeDevice> foundVolume = ConnectionToWMI.ReturnFilledVolumeObject(diskparamObj.DiskId, partitionStyle);
                    if (foundVolume.Count == 1)
                    {
                        PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.DiskHasSupportedPartitonConfigStyleGPT.ToString(),
                            diskparamObj.VolumeName)); 
                    }
                    else
                    {
                        PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.DiskHasUnSupportedPartitonConfigStyleGPT.ToString(), numberOfpartitionsOnDisk, diskparamObj.VolumeName));
                        SupportedConfiguration = false;
                    }


                }
                else
                {
                    SupportedConfiguration = false;
                    // We don't support partition stype 0. This happens when disk is not formatted. 
                    // The disk should either be in MBR or GPT format all volumes we connect from arrays
                }
                
                return SupportedConfiguration;
            }

            /// <summary>
            /// sets the flag based upon -IsPersistent flag
            /// </summary>
            private void SetIsConnectionPersistent()
            {
                // Only ever sets true; without -IsPersistent the default false stays.
                if (IsPersistent.IsPresent)
                {
                    iSCSIPersistent = true;
                }
            }

            /// <summary>
            /// this function will return a step changed FSM object which will be used for disk or volume operations
            /// </summary>
            /// <param name="diskObj"></param>
            /// <returns></returns>
            private DiskParamBase ReturnDiskParamBaseObj(string serialNumber, IWindowsDisk diskObj)
            {
                // Built for the local host. Device path and PnP id are read through the given disk
                // object, and IsVSSBackup comes from ClonedVolumeAndBaseSnapTypeList, so the
                // serial number must belong to a recorded clone.
                Alvivia.Common.Helpers.WMIHost LocalHost = WMIHostNodes.GetLocal(); 
                DiskParamBase diskParams = new DiskParamBase() { WMIHostNode = LocalHost,  SerialNumber = serialNumber };
                diskParams.PhysicalDevicepath = diskObj.GetPhysicalDevicePath(diskParams);
                diskParams.PnPDeviceId = diskObj.GetPnPDeviceId(diskParams);
                diskParams.IsVSSBackup = IsVSSBasedClone(diskParams);
                return diskParams;
            }

            /// <summary>
            /// this function will return the volume parameters for the single volume on the given disk
            /// </summary>
            /// <param name="volumeObj"></param>
            /// <returns></returns>
            private VolumeParamBase ReturnVolumeParamBaseObj(Win2k12Volume volObj, DiskParamBase diskObjParams, Win2k12Disk diskObj)
            {
                // Requires exactly one Windows volume on the disk, otherwise it throws. With one
                // volume it takes the partition number and, if the volume has access paths, its
                // volume id; without paths VolumeId is not assigned and only an error is logged.
                Alvivia.Common.Helpers.WMIHost localHost = WMIHostNodes.GetLocal();
                VolumeParamBase volParams = new VolumeParamBase() { 
                        WMIHostNode = localHost, 
                        DiskNumber = diskObjParams.DiskId, 
                        PartitionStyle = diskObjParams.PartitionStyle };

                // Get the filled volume object 
                List<WindowsVolumeDevice> foundVolume = volObj.GetFilledVolumeObject(volParams);

                if (foundVolume.Count == 1)
                {
                    volParams.PartitionNumber = foundVolume[0].PartitionNumber.ToString();
                    Log.Information("Partition number for volume operations = {0} for Alvivia volume name = {1}",volParams.PartitionNumber,diskObjParams.VolumeName); 

                    string volumeId = string.Empty;
                    if (foundVolume[0].AccessPaths != null && foundVolume[0].AccessPaths.Length > 0)
                    {
                        // The id is an access path carrying a volume-path prefix, as chosen by
                        // GetVolumeIdForPartition.
                        this.GetVolumeIdForPartition(out volumeId, foundVolume[0].AccessPaths);
                        volParams.VolumeId = volumeId;
                        Log.Information("Volume id = {0} for volume operations for Alvivia Volume name = {1}", volParams.VolumeId, diskObjParams.VolumeName);
                    }
                    else
                    {
                        Log.Error("Volume found but does not have any access paths to go ahead with volume operations.");
                    }
                }
                else
                {
                    Log.Information("Disk has multiple partitons on it. Not a supported config. We support only 1 Windows Disk to 1 windows volume configuration.");
                    string ErrorMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.DiskUnSupportedErrorString.ToString(), diskObjParams.VolumeName);
                    this.PSVerboseLog(ErrorMsg);
                    throw new NimblePSException(ErrorMsg);
                }

                return volParams;
            }

            /// <summary>
            /// performs disk resignature if needed and then brings it online after resignature and/or setting up s/n order to connect the device
            /// </summary>
            /// <param name="diskObj"></param>
            private void DoDiskReSignature(Win2k12Disk diskObj, DiskParamBase diskObjParams, Volume cloneVol)
            {
                
                // Derived cmdlets that return false from RequireResignature keep the disk
                // signature; the read-only flag is cleared and the disk onlined in either case, in
                // that order.
                if (RequireResignature())
                {
                    // this handles the case of volumes cloned from snapshot
                    EditDiskSignature(diskObj, diskObjParams, cloneVol);
                }

                diskObj.ClearReadOnlyFlag(diskObjParams);
                diskObj.OnlineDisk(diskObjParams);
            }

            //virtual method, some cmdlets like InvokeAttach do not require 'Resignature'. Return true in those cases
            protected virtual bool RequireResignature()
            {
                // Defaults to true; when false, disks keep their signature on the 2012-and-later
                // path and on the 2008 R2 path.
                return true; 
            }

            // Some cmdlets do not require VolumeResetSnapshotInformation
            protected virtual bool RequireResetSnapshotInfo()
            {
                // When false, HandleVSSBasedClone clears nothing and the 2008 R2 bulk volume
                // operation receives false.
                return true;
            }

            /// <summary>
            /// create cluster resources when powershell oprtaions are succesfull for connected volumes 
            /// </summary>
            private void CreateClusterResourceForConnectedVolumes()
            {
                // Any failed volume makes the whole step throw; Rollback then deletes the
                // resources for volumes listed in clusterResourceNameAndVolume.
                if (AddToCluster == true || AddToCSV == true)
                {
                    // create cluster resource after connecting the volume 
                    // clusterResourceNameAndVolume is passed as a reference and it will have its elements populated if the 
                    // operation is successful
                    this.FailedToAddClusterResourceVolumes = AddToClusterResources(out clusterResourceNameAndVolume,
                        ConnectedCloneVolumeObjects, AddToCSV);

                

                    if (this.FailedToAddClusterResourceVolumes.Count > 0)
                    {
                        this.PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.FailedAddingClusterResources.ToString()));
                        throw new NimblePSException(MellaTia.NimbleResourceManager.getFormattedString(MsgID.FailedAddingClusterResources.ToString())); 
                    }

                    // The log wording checks AddToCluster first; AddToCSV is the only other way to
                    // reach this line.
                    string operation = (AddToCluster == true) ? "adding to cluster" : "adding to CSV"; 
                    Log.Information("Done with {0} the cloned volumes with count = {1}", operation,ConnectedCloneVolumeObjects.Count);
                }

            }
            /// <summary>
            /// Checks one node with a fresh WMI connection; present means the serial number lookup
            /// finds a disk.
            /// </summary>
            private bool IsVolumePresentOnHost(Alvivia.Common.Helpers.WMIHost curHost, Volume curVol)
            {
                WMIDiskHelper connectionToThenode = new WMIDiskHelper(curHost);
                WinDiskDevice foundDevice = connectionToThenode.LookupNimbleDiskBySerialNumber(curVol.SerialNumber, true);

                return foundDevice != null;
            }

            /// <summary>
            /// Waits until every connected clone is visible on every remote node or the configured
            /// timeout passes. Missing pairs are only logged, never thrown, so the cluster resource
            /// steps still run.
            /// </summary>
            private void WaitForDiskArrival()
            {
                // The stopwatch starts before the first rescans, so their time counts against the
                // timeout.
                Stopwatch sw = Stopwatch.StartNew();
                List<KeyValuePair<Alvivia.Common.Helpers.WMIHost, Volume>> hostVolumePairsToConnect = new List<KeyValuePair<Alvivia.Common.Helpers.WMIHost, Volume>>();
                System.Collections.IEnumerator hostEnumerator = WMIHostNodes.GetEnumerator();
                while (hostEnumerator.MoveNext())
                {
                    Alvivia.Common.Helpers.WMIHost curHost = WMIHostNodes.Current(hostEnumerator);
                    // The local host is skipped because VerifyVolumeConnect already confirmed the
                    // volumes there.
                    if (curHost != WMIHostNodes.GetLocal())
                    {
                        RescanDisks(MaxDiskWaitSeconds, curHost);

                        foreach (Volume curVol in ConnectedCloneVolumeObjects)
                        {
                            // Each remote node is checked once for every clone, building the list
                            // of host and volume pairs still missing.
                            if (! IsVolumePresentOnHost(curHost, curVol))
                            {
                                hostVolumePairsToConnect.Add(new KeyValuePair<Alvivia.Common.Helpers.WMIHost, Volume>(curHost, curVol));
                            }
                        }
                    }
                }

                if (hostVolumePairsToConnect.Count > 0)
                {
                    int timeoutMsec = ApplicationData.GetVolumeArrivalTimeoutMSec();
                    // As a do-while, at least one 30 s sleep and recheck happens even when the
                    // timeout has already passed; e.g. with a 120000 ms timeout it makes about 4
                    // rounds.
                    do
                    {
                        Thread.Sleep(DEFAULT_CHECK_CONNECTED_VOLUME_SLEEP_MSEC);
                        Log.Warning("Some connected volumes are not present on all nodes. Count: " + hostVolumePairsToConnect.Count.ToString() + ". Rechecking again.");
                        // Only hosts that still miss a volume are rescanned, each once per round
                        // however many volumes it misses.
                        HashSet<Alvivia.Common.Helpers.WMIHost> hostsToRescan = new HashSet<Alvivia.Common.Helpers.WMIHost>();
                        foreach (KeyValuePair<Alvivia.Common.Helpers.WMIHost, Volume> curPair in hostVolumePairsToConnect)
                        {
                            hostsToRescan.Add(curPair.Key);
                        }
                        foreach (Alvivia.Common.Helpers.WMIHost curHost in hostsToRescan)
                        {
                            RescanDisks(MaxDiskWaitSeconds, curHost);
                        }

                        // Walks backwards so RemoveAt does not shift entries still to be visited.
                        for (int index = hostVolumePairsToConnect.Count - 1; index >= 0; index--)
                        {
                            KeyValuePair<Alvivia.Common.Helpers.WMIHost, Volume> curPair = hostVolumePairsToConnect[index];
                            if (IsVolumePresentOnHost(curPair.Key, curPair.Value))
                            {
                                Log.Information("The volume '{0}' is detected on the node '{1}'.", curPair.Value.Name, curPair.Key.Address);
                                hostVolumePairsToConnect.RemoveAt(index);
                            }
                        }
                    }
                    while (hostVolumePairsToConnect.Count > 0 && sw.ElapsedMilliseconds < timeoutMsec);
                }
                sw.Stop();

                if (hostVolumePairsToConnect.Count > 0)
                {
                    string message = null;
                    // Several missing pairs are joined into one message; a single pair gets its
                    // own wording.
                    if (hostVolumePairsToConnect.Count > 1)
                    {
                        StringBuilder builder = new StringBuilder();
                        builder.Append("The following connected volumes are not present on the following hosts:");
                        foreach (KeyValuePair<Alvivia.Common.Helpers.WMIHost, Volume> curPair in hostVolumePairsToConnect)
                        {
                            builder.Append(" '").Append(curPair.Value.Name).Append("' on host '").Append(curPair.Key.Address).Append("',");
                        }
                        builder.Append(".");
                        message = builder.ToString();
                    }
                    else
                    {
                        KeyValuePair<Alvivia.Common.Helpers.WMIHost, Volume> curPair = hostVolumePairsToConnect[0];
                        message = string.Format("The connected volume '{0}' is not present on the host '{1}'", curPair.Value.Name, curPair.Key.Address);
                    }
                    Log.Error(message);
                }
                else
                {
                    Log.Information("The connected volumes are present on every node.");
                }
            }

            /// <summary>
            /// Connects every connected clone to every non-local node with the same persistence
            /// flag, then waits for the disks to arrive there.
            /// </summary>
            private void ConnectVolumesToRemoteNodes()
            {

                // Connect to all FC or iSCSI nodes.
                System.Collections.IEnumerator hostEnumerator = WMIHostNodes.GetEnumerator();
                while (hostEnumerator.MoveNext())
                {
                    Alvivia.Common.Helpers.WMIHost curHost = WMIHostNodes.Current(hostEnumerator);
                    if (curHost != WMIHostNodes.GetLocal())
                    {
                        foreach (Volume curVol in ConnectedCloneVolumeObjects)
                        {
                            this.ConnectVolume(curHost, curVol, MaxDiskWaitSeconds, iSCSIPersistent);
                        }
                    }
                }

                // Waiting here may be redundant with code later in VerifyVolumeConnect()
                this.WaitForDiskArrival();
            }

            /// <summary>
            /// Uses the resource names recorded by CreateClusterResourceForConnectedVolumes, so it
            /// must run after it; any failure replaces the failure map and throws.
            /// </summary>
            private void BringResourceOnline()
            {
                if (AddToCluster == true || AddToCSV == true)
                {
                    this.FailedToAddClusterResourceVolumes = this.BringClusterResourceOnlineByName(clusterResourceNameAndVolume);


                    if (this.FailedToAddClusterResourceVolumes.Count > 0)
                    {
                        this.PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.FailedAddingClusterResources.ToString()));

                        throw new NimblePSException(MellaTia.NimbleResourceManager.getFormattedString(MsgID.FailedAddingClusterResources.ToString())); 
                    }

                    string operation = "Bring Resource Online"; 
                    Log.Information("Done with {0} the cloned volumes with count = {1}", operation, ConnectedCloneVolumeObjects.Count);
                }

            }

            /// <summary>
            /// Checks each access path in order and stops at the first invalid one: drive-letter
            /// forms are checked as drive letters, anything else as a directory path. An exception
            /// from either check becomes an argument error that appends the inner exception's
            /// message.
            /// </summary>
            private void ValidateOutputAccessPaths()
            {
                // validate input for option
                bool IsAccessPathGivenValid = true;
                if (AccessPath != null && AccessPath.Length > 0)
                {
                    for (int i = 0; i < AccessPath.Length; i++)
                    {
                        try
                        {
                            if (WindowsPathHelper.IsGivePathDriveLetter(AccessPath[i]))
                            {
                                IsAccessPathGivenValid = DirectoryOperations.IsValidDriveLetter(AccessPath[i]);
                            }
                            else
                            {
                                IsAccessPathGivenValid = DirectoryOperations.IsPathValid(AccessPath[i]);
                            }
                        }
                        catch (Exception failed)
                        {
                            // first we need to check if this informs us that the input path is not valid
                            string ErrMsg =
                                MellaTia.NimbleResourceManager.getFormattedString(MsgID.InvalidPathSpecifiedForAccessPath.ToString() + failed.InnerException.Message, AccessPath[i]);
                            PSVerboseLog(ErrMsg);
                            throw new PSArgumentException(ErrMsg, "AccessPath");
                        }
                        if (!IsAccessPathGivenValid)
                        {
                            string ErrMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.InvalidPathSpecifiedForAccessPath.ToString(), AccessPath[i]);
                            PSVerboseLog(ErrMsg);
                            throw new PSArgumentException(ErrMsg, "AccessPath");
                        }
                    }
                }
            }

            /// <summary>
            /// This function helps us create a directory at the input path
            /// </summary>
            /// <param name="path"></param>
            private void CreateDirectoryForGivenPath(string path)
            {
                // Any failure is logged with its details and replaced by an error naming the path.
                try
                {
                    DirectoryOperations.CreateDirectory(path);
                }
                catch (Exception e)
                {
                    Log.Error(e);
                    string ErrMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.AccessPathFailedToCreateNewDirectory.ToString(), path);
                    this.PSVerboseLog(ErrMsg);
                    throw new NimblePSException(ErrMsg);
                }
            }

            /// <summary>
            /// returns the number of drive letters still available on the local host
            /// </summary>
            private int GetCountOfAvailableDriveLetters()
            {
                // Counts free letters on the local host and keeps the list for later assignment on
                // 2008 R2.
                Alvivia.Common.Helpers.WMIHost localHost = WMIHostNodes.GetLocal();
                WMIDiskHelper ConnectionToWMI = new WMIDiskHelper(localHost);
                ListOfAvailableDriveLetters = ConnectionToWMI.GetAvailableDriveLetters();
                return ListOfAvailableDriveLetters.Count;
            }

            /// <summary>
            /// clears the shadow copy related flags of a disk that was cloned from a VSS snapshot
            /// </summary>
            private void HandleVSSBasedClone(Win2k12Disk diskObj, DiskParamBase diskObjParams)
            {
                // Does nothing when RequireResetSnapshotInfo is false. Any failure inside is
                // logged and rethrown as a NimblePSException with a fixed message.
                try
                {
                    if (RequireResetSnapshotInfo())
                    {
                        if (ApplicationData.IsWindows2016orLater)
                        {
                            if (diskObjParams.PartitionStyle == (ushort)StorageCollectionPartitionStyle.MBR)
                            {
                                // MBR partitions are numbered from 1, and each one carrying the
                                // shadow copy attribute gets its volume attributes set; e.g. 2
                                // partitions means checks on 1 and 2.
                                for (uint partitionNumber = 1; partitionNumber <= diskObjParams.NumberOfPartitions; partitionNumber++)
                                {
                                    WMIVolumeHelper ConnectionToWMI = new WMIVolumeHelper(diskObjParams.WMIHostNode);
                                    if (ConnectionToWMI.IsPartitionShadowCopy(diskObjParams.DiskId, partitionNumber))
                                    {
                                        ConnectionToWMI.SetVolumeAttributes(diskObjParams.DiskId, partitionNumber.ToString());
                                    }
                                }
                            }
                            else if (diskObjParams.PartitionStyle == (ushort)StorageCollectionPartitionStyle.GPT)
                            {
                                // the first GPT partition is the reserved partition
                                for (uint partitionNumber = 2; partitionNumber <= diskObjParams.NumberOfPartitions; partitionNumber++)
                                {
                                    // With NumberOfPartitions 2 only partition 2 is checked; a new
                                    // WMI helper is made for each partition.
                                    WMIVolumeHelper ConnectionToWMI = new WMIVolumeHelper(diskObjParams.WMIHostNode);
                                    if (ConnectionToWMI.IsPartitionShadowCopy(diskObjParams.DiskId, partitionNumber))
                                    {
                                        ConnectionToWMI.SetVolumeAttributes(diskObjParams.DiskId, partitionNumber.ToString());
                                    }
                                }
                            }
                            // Snapshot information on the disk itself is reset after the partition
                            // attributes, on 2016 and later only.
                            diskObj.ResetSnapshotInfo(diskObjParams);
                        }
                        else
                        {
                            // Before 2016 one VDS call does the VSS-specific clearing and reports,
                            // as bit flags, which operations succeeded.
                            VDSOperationStatus operationStatus = new VDSOperationStatus();
                            diskObj.DoVSSSpecificOperations(diskObjParams, out operationStatus);
                            PrintOperationStatus(diskObjParams.SerialNumber, operationStatus);
                        }
                    }
                }
                catch (Exception failed)
                {
                    Log.Error(failed);
                    string ErrMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.FailedToResetSnapshotInfoOnClonedDisk.ToString());
                    PSVerboseLog(ErrMsg);
                    throw new NimblePSException(ErrMsg);
                }
            }

            private bool IsVSSBasedClone(DiskParamBase paramsObj)
            {
                // Indexer lookup, so a serial number never recorded by ProcessCloneVolumes throws
                // KeyNotFoundException.
                bool IsVSSClone = ClonedVolumeAndBaseSnapTypeList[paramsObj.SerialNumber];
                return IsVSSClone;
            }

            private bool IsShadowCopySet(string DiskId)
            {
                WMIDiskHelper ConnectionToWMI = new WMIDiskHelper(WMIHostNodes.GetLocal());
                return ConnectionToWMI.IsShadowCopySet(DiskId);
            }

            /// <summary>
            /// logs every VDS flag clearing operation that succeeded for the given disk
            /// </summary>
            protected void PrintOperationStatus(string SerialNumber, VDSOperationStatus operationStatus)
            {
                // Each set bit in SuccessfulOperations logs its own message, independent of the
                // others; e.g. a value of 5 logs the messages for bits 1 and 4, and 0 logs only
                // the line saying nothing was cleared.
                if (operationStatus.SuccessfulOperations == 0)
                {
                    Log.Information(" No VDS flag clearing operation was done for Disk Serial Number={0}", SerialNumber);
                    return;
                }

                // Each verbose line ends with SerialNumber= and the value, built from the
                // parameter's name.
                string DiskInfo = StringHelper.GetVariableName(() => SerialNumber) + "=" + SerialNumber;

                if ((operationStatus.SuccessfulOperations & 1) > 0)
                {
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.VdsFlagClearedBit1.ToString()) + DiskInfo);
                }
                if ((operationStatus.SuccessfulOperations & 2) > 0)
                {
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.VdsFlagClearedBit2.ToString()) + DiskInfo);
                }
                if ((operationStatus.SuccessfulOperations & 1024) > 0)
                {
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.VdsFlagClearedBit1024.ToString()) + DiskInfo);
                }
                if ((operationStatus.SuccessfulOperations & 4) > 0)
                {
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.VdsFlagClearedBit4.ToString()) + DiskInfo);
                }
                if ((operationStatus.SuccessfulOperations & 64) > 0)
                {
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.VdsFlagClearedBit64.ToString()) + DiskInfo);
                }
                if ((operationStatus.SuccessfulOperations & 16) > 0)
                {
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.VdsFlagClearedBit16.ToString()) + DiskInfo);
                }
                if ((operationStatus.SuccessfulOperations & 256) > 0)
                {
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.VdsFlagClearedBit256.ToString()) + DiskInfo);
                }
                if ((operationStatus.SuccessfulOperations & 8) > 0)
                {
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.VdsFlagClearedBit8.ToString()) + DiskInfo);
                }
                if ((operationStatus.SuccessfulOperations & 128) > 0)
                {
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.VdsFlagClearedBit128.ToString()) + DiskInfo);
                }
                if ((operationStatus.SuccessfulOperations & 32) > 0)
                {
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.VdsFlagClearedBit32.ToString()) + DiskInfo);
                }
                if ((operationStatus.SuccessfulOperations & 512) > 0)
                {
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.VdsFlagClearedBit512.ToString()) + DiskInfo);
                }
            }

            /// <summary>
            /// validates the access control records of the volumes that are to be connected
            /// </summary>
            protected void CommonVolumeValueValidation(List<Volume> VolumeList)
            {
                // Applies only to volumes being connected. A volume without access records needs
                // -InitiatorGroup; one with records may not combine -IsPersistent with FC, and the
                // CHAP fields of its first record are checked last.
                foreach (Volume VolumeObject in VolumeList)
                {
                    if (NeedToConnect())
                    {
                        if (VolumeObject.AccessControlRecords == null || VolumeObject.AccessControlRecords.Count == 0)
                        {
                            if (string.IsNullOrEmpty(InitiatorGroup))
                            {
                                string ErrMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.VolumeHasNoAccessControlRecordsAndNoInitiatorGroup.ToString(), VolumeObject.Name);
                                PSVerboseLog(ErrMsg);
                                throw new NimblePSException(ErrMsg);
                            }
                        }
                        else
                        {
                            if (IsPersistent.IsPresent && IsFCProcotolACL(VolumeObject))
                            {
                                string ErrMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.InitiatorGroupAccessProtocolShouldBeiSCSI.ToString());
                                PSVerboseLog(ErrMsg);
                                throw new NimblePSException(ErrMsg);
                            }
                            // Only the first access record is inspected; the volume is rejected
                            // when its ChapUserId is non-empty or its ChapUserName is empty.
                            if (!string.IsNullOrEmpty(VolumeObject.AccessControlRecords[0].ChapUserId) || string.IsNullOrEmpty(VolumeObject.AccessControlRecords[0].ChapUserName))
                            {
                                string ErrMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.VolumeWithChapNotSupported.ToString(), VolumeObject.Name);
                                PSVerboseLog(ErrMsg);
                                throw new PSArgumentException(ErrMsg, StringHelper.GetVariableName(() => VolumeObject));
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the last entry of accessPaths that contains either of the two prefixes
            /// tested below, or an empty string when none does; accessPaths must not be null.
            /// </summary>
            public void GetVolumeIdForPartition(out string volumeId, string[] accessPaths)
            {
                volumeId = string.Empty;
                if (accessPaths.Length > 0)
                {
                    foreach (string accessPath in accessPaths)
                    {
                        // Both prefixes are tested for every path, and a later match overwrites an
                        // earlier one.
                        if (accessPath.Contains(@"\\\\?\\"))
                        {
                            volumeId = accessPath;
                        }
                        if (accessPath.Contains(@"\\?\"))
                        {
                            volumeId = accessPath;
                        }
                    }
                }
            }

            /// <summary>
            /// Masking is needed only in cluster mode, when connecting, and when resignature or
            /// flag reset is requested. The protocol comes from -InitiatorGroup if given, otherwise
            /// from the volume's access records; any protocol other than FC or iSCSI returns false.
            /// </summary>
            protected bool NeedToMaskVolumeCloneBeforeResignature(Volume vol, NsAccessProtocol prot)
            {
                if (prot == NsAccessProtocol.FC)
                {
                    if (InitiatorGroupObject != null)
                    {
                        return InitiatorGroupObject.AccessProtocol == NsAccessProtocol.FC && NeedToConnect() && ClusterConnect() && ResignatureOrResetDiskFlagsRequested();
                    }
                    return IsFCProcotolACL(vol) && NeedToConnect() && ClusterConnect() && ResignatureOrResetDiskFlagsRequested();
                }
                if (prot == NsAccessProtocol.ISCSI)
                {
                    if (InitiatorGroupObject != null)
                    {
                        return InitiatorGroupObject.AccessProtocol == NsAccessProtocol.ISCSI && NeedToConnect() && ClusterConnect() && ResignatureOrResetDiskFlagsRequested();
                    }
                    return IsISCSIProcotolACL(vol) && NeedToConnect() && ClusterConnect() && ResignatureOrResetDiskFlagsRequested();
                }
                return false;
            }

            /// <summary>
            /// Creates the temporary group at most once per run, and later calls reuse it; it
            /// throws when the host has no FC HBA ports.
            /// </summary>
            protected void SetupLocalHostFCInitiatorGroupObject()
            {
                if (LocalHostInitiatorGroupObject == null)
                {
                    Log.Information("SetupLocalHostFCInitiatorGroupObject Getting FC HBA information...");
                    WMIFCHBAHelper ConnectionToWMI = new WMIFCHBAHelper(WMIHostNodes.GetLocal());
                    List<FCHBAInformation> hbaInfoList = ConnectionToWMI.GetHBAInformation();
                    Log.Information("SetupLocalHostFCInitiatorGroupObject found {0} FC HBA information", hbaInfoList.Count);
                    foreach (FCHBAInformation hbaInfo in hbaInfoList)
                    {
                        Log.Information("FC HBA Portinfo {0}", hbaInfo.ToString());
                    }

                    if (hbaInfoList.Count == 0)
                    {
                        throw new NimblePSException(MellaTia.NimbleResourceManager.getFormattedString(MsgID.NoFCHBAPortsFoundOnHost.ToString(), WindowsHostHelper.CurrentHostName()));
                    }

                    string igName = CreateUniqueLocalHostIGName();
                    Log.Information("Creating Initiator Group={0} for active FC HBA ports", igName);
                    LocalHostInitiatorGroupObject = InitiatorHelper.CreateInitiatorGroup(igName, NsAccessProtocol.FC, null, hbaInfoList, true);
                    Log.Information("Created Initiator Group {0}", LocalHostInitiatorGroupObject.Name);
                }
            }

            /// <summary>
            /// Same as the FC variant but built from the host's iSCSI IQNs; a null result from
            /// CreateInitiatorGroup is also reported as no initiator found.
            /// </summary>
            protected void SetupLocalHostiSCSIInitiatorGroupObject()
            {
                if (LocalHostInitiatorGroupObject == null)
                {
                    Log.Information("SetupLocalHostiSCSIInitiatorGroupObject Getting iSCSI information...");
                    WMIiSCSIHelper ConnectionToWMI = new WMIiSCSIHelper(WMIHostNodes.GetLocal());
                    List<string> iqnList = ConnectionToWMI.GetISCSIIQNs();
                    Log.Information("SetupLocalHostiSCSIInitiatorGroupObject found {0} iSCSI information", iqnList.Count);

                    if (iqnList.Count == 0)
                    {
                        throw new NimblePSException(MellaTia.NimbleResourceManager.getFormattedString(MsgID.NoiSCSIInitiatorFoundOnHost.ToString(), WindowsHostHelper.CurrentHostName()));
                    }

                    foreach (string iqn in iqnList)
                    {
                        Log.Information("iSCSI IQN Portinfo {0}", iqn);
                    }

                    string igName = CreateUniqueLocalHostIGName();
                    Log.Information("Creating Initiator Group={0} for iSCSI ports", igName);
                    LocalHostInitiatorGroupObject = InitiatorHelper.CreateInitiatorGroup(igName, NsAccessProtocol.ISCSI, iqnList, null, true);
                    if (LocalHostInitiatorGroupObject != null)
                    {
                        Log.Information("Created Initiator Group {0}", LocalHostInitiatorGroupObject.Name);
                        return;
                    }

                    Log.Error("Failed to create Initiator Group");
                    throw new NimblePSException(MellaTia.NimbleResourceManager.getFormattedString(MsgID.NoiSCSIInitiatorFoundOnHost.ToString(), WindowsHostHelper.CurrentHostName()));
                }
            }

            /// <summary>
            /// Builds host-guid-donotuse, using TEMP instead of a host name with special
            /// characters, and fits it to 64 characters; e.g. host NODE1 gives 5 + 1 + 36 + 1 + 8 =
            /// 51 characters, which already fits.
            /// </summary>
            private static string CreateUniqueLocalHostIGName()
            {
                string hostName = WindowsHostHelper.CurrentHostName();
                bool hasSpecialCharacter = NimPSVolSnapCmdletBase.HasSpecialCharacter(hostName);
                string namePrefix = hasSpecialCharacter ? TEMP : hostName;
                StringBuilder builder = new StringBuilder(namePrefix).Append("-").Append(Guid.NewGuid().ToString()).Append("-").Append(DONOTUSE);
                string igName = builder.ToString();
                igName = Alvivia.RestHelper.RESTHelperBase.FitNameToLength(igName, 64, string.Empty);
                return igName;
            }

            /// <summary>
            /// removes the temporary local initiator group from the cloned volumes and restores the intended initiator groups
            /// </summary>
            protected bool RestoreInitiatorGroups()
            {
                // Returns whether any group was changed; nothing changes when no temporary group
                // exists, which means no masking took place.
                bool InitiatorGroupChanged = false;
                if (LocalHostInitiatorGroupObject == null)
                {
                    return InitiatorGroupChanged;
                }

                Log.Information("Deleting Initiator Group={0} from cloned volumes and restoring intended initiator group of original volume or specified Initiator group={1}",
                    LocalHostInitiatorGroupObject.Name, InitiatorGroupObject != null ? InitiatorGroupObject.Name : "inherit from parent volume");

                // With -InitiatorGroup every volume in ListOfVolumesToConnect loses all its groups
                // and gets that one, regardless of what was recorded.
                if (InitiatorGroupObject != null)
                {
                    foreach (Volume vol in ListOfVolumesToConnect)
                    {
                        List<Volume> volumeList = new List<Volume>(1);
                        volumeList.Add(vol);
                        PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.AssigningInitiatorGroupToVolume.ToString(), InitiatorGroup, vol.Name));
                        InitiatorHelper.DeleteInitiatorGroups(vol);
                        InitiatorHelper.AddInitiatorGroupToVolumes(volumeList, InitiatorGroupObject.Name, true, NsAccessApplyTo.BOTH);
                        InitiatorGroupChanged = true;
                    }
                }
                else
                {
                    // Otherwise each recorded volume gets back the removed groups that still
                    // exist: the first re-added group replaces the current ones, the rest are
                    // added beside it. E.g. recorded igA and igB gives igA replacing the temporary
                    // group, then igB alongside.
                    foreach (KeyValuePair<string, List<string>> deletedIGPair in DeletedInitiatorGroupsOfClonedVolumeIds)
                    {
                        if (deletedIGPair.Value.Count != 0)
                        {
                            HashSet<string> volumeFields = new HashSet<string>() { Volume.ID, Volume.NAME, Volume.ACCESS_CONTROL_RECORDS, Volume.POOL_NAME };
                            // Only the fields needed for the group change are fetched; a volume
                            // that no longer exists is skipped.
                            Volume clonedVol = VolumeHelper.GetVolumeObjectById(deletedIGPair.Key, volumeFields);
                            if (clonedVol != null)
                            {
                                bool removeExisting = true;
                                foreach (string igName in deletedIGPair.Value)
                                {
                                    PelreRix.WS.V1.InitiatorGroup igObject = InitiatorHelper.GetInitiatorGroupByName(igName, null);
                                    if (igObject != null)
                                    {
                                        PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.AssigningInitiatorGroupToVolume.ToString(), igObject.Name, clonedVol.Name));
                                        List<Volume> volumeList = new List<Volume>() { clonedVol };
                                        InitiatorHelper.AddInitiatorGroupToVolumes(volumeList, igObject.Name, removeExisting, NsAccessApplyTo.BOTH);
                                        removeExisting = false;
                                        InitiatorGroupChanged = true;
                                    }
                                }
                            }
                        }
                    }
                }
                return InitiatorGroupChanged;
            }

            protected virtual bool ResignatureOrResetDiskFlagsRequested()
            {
                return NeedToConnect();
            }

            protected void DeleteLocalHostInitiatorGroup()
            {
                // Runs from both StartOperation and Rollback and does nothing when no temporary
                // group was created.
                if (LocalHostInitiatorGroupObject != null)
                {
                    Log.Information("Deleting Initiator Group={0}. Ignoring any errors.", LocalHostInitiatorGroupObject.Name);
                    InitiatorHelper.DeleteInitiatorGroup(LocalHostInitiatorGroupObject, true);
                }
            }

            protected bool IfSnapshotTypeIsVSS(Snapshot record)
            {
                // A snapshot counts as VSS when its metadata holds a non-empty
                // vss_ns_snapshot_set_id value; the result is stored per clone and becomes
                // IsVSSBackup on its disk parameters.
                NsKeyValue snapshotSetId = SnapshotHelper.FindMetadata(record, "vss_ns_snapshot_set_id");
                bool IsVSSSnapshot = snapshotSetId != null && !string.IsNullOrEmpty(snapshotSetId.Value);
                return IsVSSSnapshot;
            }

            protected virtual Dictionary<Volume, Exception> DeleteClonedVolumes()
            {
                // Deletes every clone in ClonedVolumeObjects and returns the per-volume failures.
                PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.DeletingClonedVolumes.ToString(), ClonedVolumeObjects.Count));
                Dictionary<Volume, Exception> FailedToDeleteVolumes = VolumeHelper.DeleteVolumes(ClonedVolumeObjects, true);
                if (FailedToDeleteVolumes.Count > 0)
                {
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.FailedToDeleteClonedVolumes.ToString(), FailedToDeleteVolumes.Count));
                }
                return FailedToDeleteVolumes;
            }

            /// <summary>
            /// takes temporary snapshots of the volumes to clone and creates a clone of every snapshot to clone
            /// </summary>
            protected virtual void ProcessCloneVolumes()
            {
                // First pass: one temporary snapshot per source volume, offline and not writable,
                // named from the volume name plus a dash, with a 60 s timeout. Each goes into both
                // SnapshotsToClone and TempSnapshots, so Rollback removes it.
                foreach (Volume vol in VolumesToClone)
                {
                    bool snapOnline = false;
                    bool snapWritable = false;
                    int snapTimeout = 60;
                    string snapNamePrefix = vol.Name + "-";
                    Snapshot tempSnapshot = null;
                    try
                    {
                        tempSnapshot = VolumeHelper.CreateVolumeSnapshot(vol, snapNamePrefix, snapOnline, snapWritable, snapTimeout, false, "");
                    }
                    catch (GroupMgmtServerException failed)
                    {
                        // A not-found response carrying SM_ENOENT means the source volume is gone
                        // and is reported with its name; any other error propagates unchanged.
                        if (failed.HTTPStatusCode == System.Net.HttpStatusCode.NotFound && failed.ContainsError(NsError.SM_ENOENT))
                        {
                            string ErrMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.VolumeToCloneNotFound.ToString(), vol.Name);
                            throw new NimblePSException(ErrMsg, failed, ErrorCategory.NotSpecified);
                        }
                        throw;
                    }
                    PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.CreatedTempSnapshotForVolume.ToString(), tempSnapshot.Name, vol.Name));
                    SnapshotsToClone.Add(tempSnapshot);
                    TempSnapshots.Add(tempSnapshot);
                }

                // Second pass clones every snapshot. Names longer than 215 characters are fitted;
                // on SM_EEXIST the name is rebuilt with the suffix followed by 1, 2 and so on, and
                // at counter 10240 the error propagates.
                int MaxVolumeNameLength = 215;
                int MaxCloneNameAttempts = 10240;
                foreach (Snapshot snap in SnapshotsToClone)
                {
                    string cloneName = snap.VolName + CloneVolumeNameSuffix;
                    if (cloneName.Length > MaxVolumeNameLength)
                    {
                        cloneName = GeneralUtilityMethodsClass.FitNameToLength(snap.VolName, MaxVolumeNameLength, CloneVolumeNameSuffix);
                    }
                    string cloneDescription = null;
                    bool readOnlyClone = false;
                    // In cluster mode clones are created with multi-initiator access so several
                    // nodes can attach them.
                    bool multiInitiator = ClusterConnect();
                    bool cloneCreated = false;
                    Volume clonedVolume = null;
                    int nameSuffixCounter = 1;
                    while (!cloneCreated)
                    {
                        try
                        {
                            clonedVolume = VolumeHelper.CreateClone(snap, cloneName, cloneDescription, readOnlyClone, multiInitiator);
                            cloneCreated = true;
                        }
                        catch (GroupMgmtServerException failed)
                        {
                            if (!failed.ContainsError(NsError.SM_EEXIST) || nameSuffixCounter >= MaxCloneNameAttempts)
                            {
                                throw;
                            }
                            cloneName = GeneralUtilityMethodsClass.FitNameToLength(snap.VolName, MaxVolumeNameLength, CloneVolumeNameSuffix + (nameSuffixCounter++).ToString());
                            Log.Verbose("Volume name exists. Retrying with different name: " + cloneName);
                        }
                    }
                    ClonedVolumeObjects.Add(clonedVolume);
                    // Dictionary.Add throws on a repeated serial number; the stored flag says
                    // whether the source snapshot was VSS.
                    ClonedVolumeAndBaseSnapTypeList.Add(clonedVolume.SerialNumber, IfSnapshotTypeIsVSS(snap));
                }
            }

            /// <summary>
            /// Decides how a volume is exposed before its disk is prepared: in cluster mode it is
            /// masked to a local-only temporary group, FC checked first, then iSCSI; otherwise it
            /// gets the -InitiatorGroup group with its previous groups recorded, or its parent's
            /// groups when it has a parent and no group was given.
            /// </summary>
            protected void SetupConnectionToInitiatorGroup(Volume volObject)
            {
                Log.Information("Volume={0} is exposed to multiple Cluster nodes before resignaturing. We need to mask it from other noded. Removing initiator groups");
                if (NeedToMaskVolumeCloneBeforeResignature(volObject, NsAccessProtocol.FC))
                {
                    SetupLocalHostFCInitiatorGroupObject();
                    AssignTempIGtoVolume(volObject);
                    return;
                }
                if (NeedToMaskVolumeCloneBeforeResignature(volObject, NsAccessProtocol.ISCSI))
                {
                    SetupLocalHostiSCSIInitiatorGroupObject();
                    AssignTempIGtoVolume(volObject);
                    return;
                }
                if (NeedToConnect())
                {
                    if (InitiatorGroupObject != null)
                    {
                        List<string> originalIGNames = new List<string>();
                        if (volObject.AccessControlRecords != null)
                        {
                            foreach (NsAccessControlRecord acr in volObject.AccessControlRecords)
                            {
                                originalIGNames.Add(acr.InitiatorGroupName);
                            }
                        }
                        // Recorded before the change so RestoreInitiatorGroups or Rollback can put
                        // the originals back; Dictionary.Add throws if the volume was already
                        // recorded.
                        DeletedInitiatorGroupsOfClonedVolumeIds.Add(volObject.Id, originalIGNames);

                        List<Volume> volumeList = new List<Volume>() { volObject };
                        PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.AssigningInitiatorGroupToVolume.ToString(), InitiatorGroup, volObject.Name));
                        InitiatorHelper.AddInitiatorGroupToVolumes(volumeList, InitiatorGroupObject.Name, true, NsAccessApplyTo.BOTH);
                    }
                    else if (!string.IsNullOrEmpty(volObject.ParentVolId))
                    {
                        Volume parentVol = VolumeHelper.GetVolumeObjectById(volObject.ParentVolId, null);
                        InitiatorHelper.CopyInitiatorGroups(parentVol, volObject);
                    }
                }
            }

            /// <summary>
            /// Strips every group from the volume, records the removed names for later restore, and
            /// attaches the temporary local group with apply-to VOLUME only; the temporary group
            /// must already exist.
            /// </summary>
            private void AssignTempIGtoVolume(Volume volObject)
            {
                if (volObject == null)
                {
                    Log.Error("Empty argument passed to assignTempIGtoVolume");
                    return;
                }
                List<string> deletedIGNames = InitiatorHelper.DeleteInitiatorGroups(volObject);
                DeletedInitiatorGroupsOfClonedVolumeIds.Add(volObject.Id, deletedIGNames);
                Log.Information("Volume={0} deleted {1} initiator groups", volObject.Name, deletedIGNames.Count);

                List<Volume> volumeList = new List<Volume>() { volObject };
                InitiatorHelper.AddInitiatorGroupToVolumes(volumeList, LocalHostInitiatorGroupObject.Name, true, NsAccessApplyTo.VOLUME);
                Log.Information("Volume={0} added local initiator group={1}", volObject.Name, LocalHostInitiatorGroupObject.Name);
            }

            /// <summary>
            /// For non-connect runs each volume's groups are removed and -InitiatorGroup, if any,
            /// is added; every volume then goes through SetupConnectionToInitiatorGroup and is
            /// fetched again. ListOfVolumesToConnect is replaced by the fetched copies in input
            /// order.
            /// </summary>
            protected virtual void ProcessAddInitiatorGroup(List<Volume> VolumesClonedOrToConnect)
            {
                List<Volume> refreshedVolumes = new List<Volume>();
                foreach (Volume vol in VolumesClonedOrToConnect)
                {
                    if (!NeedToConnect())
                    {
                        List<string> deletedIGNames = InitiatorHelper.DeleteInitiatorGroups(vol);
                        Log.Information("Cloned volume={0} has -DoNotConnect specified. Deleted {1} initiator groups from cloned volume", vol.Name, deletedIGNames.Count);
                        if (InitiatorGroupObject != null)
                        {
                            Log.Information("Will assign initiator group {0} to volume {1}", InitiatorGroupObject.Name, vol.Name);
                            List<Volume> volumeList = new List<Volume>() { vol };
                            InitiatorHelper.AddInitiatorGroupToVolumes(volumeList, InitiatorGroupObject.Name, false, NsAccessApplyTo.BOTH);
                        }
                    }
                    SetupConnectionToInitiatorGroup(vol);
                    Volume refreshedVol = VolumeHelper.GetVolumeObjectById(vol.Id, null);
                    refreshedVolumes.Add(refreshedVol);
                }
                ListOfVolumesToConnect.Clear();
                ListOfVolumesToConnect.AddRange(refreshedVolumes);
            }

            /// <summary>
            /// this function takes care of the Win2k8 support for input parameters AccessPath and AssignDriveLetter
            /// </summary>
            /// <param name="NumberOfVolumesToConnect"></param>
            /// <returns></returns>
            private List<string> GetAccessPathListForWin2k8()
            {
                // Builds one access path per connected volume for the 2008 R2 bulk operation, from
                // free drive letters or -AccessPath entries, each ending in a backslash.
                List<string> accessPathToUse = new List<string>();
                if (AssignDriveLetter.IsPresent)
                {
                    for (int j = 0; j < ConnectedCloneVolumeObjects.Count; j++)
                    {
                        // Volumes beyond the free letters get an empty entry and a warning; e.g. 3
                        // volumes with letters E: and F: give E:\, F:\ and an empty path.
                        if (j < ListOfAvailableDriveLetters.Count)
                        {
                            if (ListOfAvailableDriveLetters[j] != null)
                            {
                                string formattedDriveLetter = ListOfAvailableDriveLetters[j];
                                if (!formattedDriveLetter.EndsWith("\\"))
                                {
                                    formattedDriveLetter += @"\";
                                }
                                accessPathToUse.Add(formattedDriveLetter);
                            }
                        }
                        else
                        {
                            PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.AssignDriveLetterWarnHostHasInsufficientDriveLettersLeft.ToString()));
                            accessPathToUse.Add(string.Empty); // assign empty access path, this will be considered as a nop in the operation that follows 
                        }
                    }
                }
                else if (AccessPath != null && ConnectedCloneVolumeObjects.Count == AccessPath.Length)
                {
                    for (int j = 0; j < ConnectedCloneVolumeObjects.Count; j++)
                    {
                        // we need to pass drive letter listings for win2k8
                        if (!WindowsPathHelper.IsGivePathDriveLetter(AccessPath[j]))
                        {
                            CreateDirectoryForGivenPath(AccessPath[j]);
                        }
                        if (!AccessPath[j].EndsWith(@"\"))
                        {
                            AccessPath[j] += @"\";
                        }
                        accessPathToUse.Add(AccessPath[j]);
                    }
                }
                return accessPathToUse; 
            }

            /// <summary>
            /// Works in three passes over the clones: gather disk and volume parameters for all,
            /// remove every access path from all, then assign drive letters or the index-matched
            /// AccessPath. Finishing the removal pass before any assignment means no clone still
            /// holds a letter or path while others are assigned.
            /// </summary>
            private void DoVolumeOperationsUsingWmi(List<Volume> ClonedVolList)
            {
                Dictionary<Volume, VolumeParamBase> VolumeParamDict = new Dictionary<Volume, VolumeParamBase>();
                Win2k12Volume DiscoveredAlviviaWindowsVolumeObj = new Win2k12Volume(); 
                for (int i = 0; i < ClonedVolList.Count; i++)
                {
                    Win2k12Disk DiscoveredAlviviaWindowsDiskObj = new Win2k12Disk();

                    // Refill the 'disk' object that we need for vds operations. 
                    DiskParamBase DiskParamsObj = ReturnDiskParamBaseObj(ClonedVolList[i].SerialNumber,
                        DiscoveredAlviviaWindowsDiskObj);


                    DiskParamsObj.VolumeName = ClonedVolList[i].Name;
                    // then retrieve the disk number
                    DiskParamsObj.DiskId = DiscoveredAlviviaWindowsDiskObj.GetDiskNumberFromSerialNumber(DiskParamsObj);
                    DiskParamsObj.PartitionStyle = DiscoveredAlviviaWindowsDiskObj.GetPartitionStyle(DiskParamsObj);

                    VolumeParamBase VolumeParamsObj = null;

                    VolumeParamsObj = ReturnVolumeParamBaseObj(DiscoveredAlviviaWindowsVolumeObj, DiskParamsObj, DiscoveredAlviviaWindowsDiskObj);

                    // Dictionary.Add keyed by volume, so the same volume object twice in the list
                    // throws here.
                    VolumeParamDict.Add(ClonedVolList[i], VolumeParamsObj); 
                }

                for (int i = 0; i < ClonedVolList.Count; i++)
                {
                    VolumeParamBase VolumeParamsObj = VolumeParamDict[ClonedVolList[i]]; 

                    // Remove All access paths (GUID paths as well as drive letters
                    DiscoveredAlviviaWindowsVolumeObj.RemoveAllAccessPaths(VolumeParamsObj);

                    Log.Information("Done with RemoveAllAccessPaths for the volume id = {0} and disk number = {1}",
                        VolumeParamsObj.VolumeId, VolumeParamsObj.DiskNumber);
                }

                for (int i = 0; i < ClonedVolList.Count; i++)
                {
                    VolumeParamBase VolumeParamsObj = VolumeParamDict[ClonedVolList[i]];
                    // Drive letters win over AccessPath; validation already forbids giving both.
                    if (AssignDriveLetter.IsPresent)
                    {
                        // then we need to add a new drive letter to the given volume 
                        DiscoveredAlviviaWindowsVolumeObj.AutoAssignDriveLetter(VolumeParamsObj);

                        Log.Information("Done with AutoAssignDriveLetter for the volume id = {0} and disk number = {1}",
                            VolumeParamsObj.VolumeId, VolumeParamsObj.DiskNumber);
                    }
                    else if (AccessPath != null && AccessPath.Length > 0)
                    {
                        // then we need to create access path as per user input to the given volume
                        if (WindowsPathHelper.IsGivePathDriveLetter(AccessPath[i]) == false)
                        {
                            // Non-drive paths need an existing directory to mount on, so one is
                            // created first.
                            CreateDirectoryForGivenPath(AccessPath[i]);
                        }
                        DiscoveredAlviviaWindowsVolumeObj.AddAccessPath(AccessPath[i], VolumeParamsObj);
                        Log.Information("Done with AddAccessPath for the volume id = {0} and disk number = {1} and access path ={2}",
                            VolumeParamsObj.VolumeId, VolumeParamsObj.DiskNumber, AccessPath[i]);
                    }
                }
            }
            
      
            private void DoVolumeOperationsUsingVDSInBulk(List<string> SerialNumberList)
            {
                // Hands serial numbers and index-matched access paths to the bulk helper, with the
                // reset-snapshot flag from RequireResetSnapshotInfo.
                List<string> accessPathToUse = this.GetAccessPathListForWin2k8(); 
                Windows2k8DiskAndVolumeOperations win2k8Ops = new Windows2k8DiskAndVolumeOperations();
                win2k8Ops.DoVolumeOperationsInBulk(SerialNumberList, accessPathToUse, this.RequireResetSnapshotInfo());
            }

            /// <summary>
            /// For each clone reads the disk number and partition style; a raw disk is an error in
            /// drive-letter, access-path or cluster modes and only logged otherwise. Other disks
            /// are resignatured and onlined, re-read, and checked for volume support before VSS
            /// flag reset, layout checks and labels.
            /// </summary>
            private bool DoDiskOperationsFor2k12AndAbove(List<Volume> ClonedVolList)
            {
                bool HasAnyClonedVolumeSupportedConfig = true;
                for (int i = 0; i < ClonedVolList.Count; i++)
                {
                    // get the disk
                    Win2k12Disk DiscoveredAlviviaWindowsDiskObj = new Win2k12Disk();

                    DiskParamBase DiskParamsObj = ReturnDiskParamBaseObj(ClonedVolList[i].SerialNumber, DiscoveredAlviviaWindowsDiskObj);


                    DiskParamsObj.VolumeName = ClonedVolList[i].Name;
                    // then retrieve the disk number
                    DiskParamsObj.DiskId = DiscoveredAlviviaWindowsDiskObj.GetDiskNumberFromSerialNumber(DiskParamsObj);
                    // retrieve paritition style as required for calling any APIs. PS should have this 'state' info
                    DiskParamsObj.PartitionStyle = DiscoveredAlviviaWindowsDiskObj.GetPartitionStyle(DiskParamsObj);
                    // Style 0 marks a disk never partitioned since the volume was created; it
                    // skips resignature entirely.
                    if (DiskParamsObj.PartitionStyle != 0)
                    {
                        // Do editDiskSignature
                        DoDiskReSignature(DiscoveredAlviviaWindowsDiskObj, DiskParamsObj, ClonedVolList[i]);


                        // refresh the object now as we have done disk ops
                        DiskParamsObj.DiskId = DiscoveredAlviviaWindowsDiskObj.GetDiskNumberFromSerialNumber(DiskParamsObj);
                        DiskParamsObj.NumberOfPartitions = DiscoveredAlviviaWindowsDiskObj.GetNumberOfPatitionsOnDisk(DiskParamsObj);

                        if (this.IsDiskSupportedForVolumeOperations(DiskParamsObj))
                        {
                            // Runs for every supported disk; RequireResetSnapshotInfo decides
                            // inside whether anything is cleared.
                            HandleVSSBasedClone(DiscoveredAlviviaWindowsDiskObj, DiskParamsObj);

                            // this handles the windows support for volume operations
                            bool ValidConfigForOperations = ValidateDiskForSupportedConfiguration(DiskParamsObj);

                            if (ValidConfigForOperations)
                            {
                                VolumeParamBase VolumeParamsObj = null;

                                Win2k12Volume DiscoveredAlviviaWindowsVolumeObj = new Win2k12Volume(); 

                                VolumeParamsObj = ReturnVolumeParamBaseObj(DiscoveredAlviviaWindowsVolumeObj, DiskParamsObj, DiscoveredAlviviaWindowsDiskObj);

                                VolumeParamsObj.NimbleVolumename = ClonedVolList[i].Name;

                                // Labels are set only for invoke-clone runs and need the volume id
                                // found by ReturnVolumeParamBaseObj.
                                if (IsCmdletExecutedInvokeClone)
                                {
                                    if (!string.IsNullOrEmpty(VolumeParamsObj.VolumeId))
                                    {
                                        DiscoveredAlviviaWindowsVolumeObj.SetFileSystemLabel(VolumeParamsObj);
                                    }
                                    else
                                    {
                                        string ErrMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.CouldNotFindMappedVolumeForDiskNumber.ToString(), DiskParamsObj.DiskId);
                                        this.PSVerboseLog(ErrMsg);
                                        throw new NimblePSException(ErrMsg);
                                    }
                                }
                            }
                            else
                            {
                                Log.Information("Disk has multiple partitons on it. Not a supported config. We support only 1 Windows Disk to 1 windows volume configuration.");
                                string ErrorMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.DiskUnSupportedErrorString.ToString(), ClonedVolList[i].Name);
                                // A multi-volume disk is fatal only when drive letters or access
                                // paths were requested; otherwise it is logged and the disk stays
                                // as onlined.
                                if (this.CheckDoWeNeedToProceedWithVolumeOperations())
                                {
                                    this.PSVerboseLog(ErrorMsg);
                                    throw new NimblePSException(ErrorMsg);
                                }
                                else
                                {
                                    Log.Information(ErrorMsg);
                                }

                            }
                        }
                        else
                        {
                            string ErrMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.AttachAccessPathVolSupportOnlyDiskWithNeverAssignedAnyPartition.ToString(), ClonedVolList[i].Name);

                            // A disk without usable partitions is fatal with volume operations or
                            // -AddToCSV, but only logged for -AddToCluster or plain connects.
                            if (this.CheckDoWeNeedToProceedWithVolumeOperations() || this.AddToCSV.IsPresent)
                            {
                                // then we should throw a message
                                this.PSVerboseLog(ErrMsg);
                                throw new NimblePSException(ErrMsg); 
                            }
                            else
                            {
                                // no need for a volume operation for ClusterCSV and Disk op is already done
                                Log.Information(ErrMsg); 
                            }
                        }
                    }
                    else
                    {
                        // Not supported volume configuration found in the input list 
                        // this disk has never been partitioned after creation inof the volume
                        string ErrMsg = MellaTia.NimbleResourceManager.getFormattedString(MsgID.DiskHasNoPartitionStyle.ToString(), ClonedVolList[i].Name); 
                        if (this.CheckDoWeNeedToProceedWithVolumeOperations() || this.AddToCluster.IsPresent || this.AddToCSV.IsPresent)
                        {
                            this.PSVerboseLog(ErrMsg); 
                            throw new NimblePSException(ErrMsg); 
                        }
                        else
                        {
                            Log.Information(ErrMsg);
                        }
                    }

                }
                return HasAnyClonedVolumeSupportedConfig;
            }
            // handles win2k8 disk and volume operations
            private void HandleDiskAndVolumeOperationsFor2k8InBulk(List<Volume> ConnectedCloneVolList)
            {
                // 2008 R2 path: resignature each non-VSS clone one by one, where failures throw,
                // then run disk and volume operations in bulk by serial number, with 15 s pauses
                // after the resignature pass and after the disk pass.
                List<string> SerialNumberList = new List<string>(); 
                DiskParamBase DiskParamsObj = new DiskParamBase();
                WindowsDisk windowsDiskObj; 
                foreach (var volume in ConnectedCloneVolList)
                {
                    windowsDiskObj = new WindowsDisk();
                    DiskParamsObj = ReturnDiskParamBaseObj(volume.SerialNumber, windowsDiskObj);
                    DiskParamsObj.VolumeName = volume.Name;
                    // Resignature the volume if required
                    if (!DiskParamsObj.IsVSSBackup && this.RequireResignature() && this.EditDiskSignature(windowsDiskObj, DiskParamsObj, volume) == (uint)VDSErrorCode.VDS_SUCCESS)
                    {
                        Log.Information("Disk Re-Signature was successful !!");
                    }
                    SerialNumberList.Add(volume.SerialNumber);
                }   // end for 

                PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.CrashDebugDone_EditDiskSignature.ToString())); 

                int sleeptimeinms = 15000;
                Thread.Sleep(sleeptimeinms); 

                Windows2k8DiskAndVolumeOperations win2k8Ops = new Windows2k8DiskAndVolumeOperations();
                win2k8Ops.DoDiskOperationsInBulk(SerialNumberList);

                PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.CrashDebugDoneBulkOperation_DoDiskOperationsInBulk.ToString()));
                Thread.Sleep(sleeptimeinms);
                // Volume operations run only when drive letters or access paths were requested.
                if (CheckDoWeNeedToProceedWithVolumeOperations())
                {
                    DoVolumeOperationsUsingVDSInBulk(SerialNumberList); 
                }

                foreach (Volume ConnectedCloneVol in this.ConnectedCloneVolumeObjects)
                {
                    // set the file system label of the cloned volume
                    VolumeParamBase VolParams; 
                    // Labels are set only for invoke-clone runs, identified by serial number and
                    // named after the array volume.
                    if (this.IsCmdletExecutedInvokeClone)
                    {
                         VolParams = new VolumeParamBase()
                        {
                            NimbleVolumeSerialNumber = ConnectedCloneVol.SerialNumber, 
                            NimbleVolumename = ConnectedCloneVol.Name, 
                            WMIHostNode = WMIHostNodes.GetLocal()
                        };

                        win2k8Ops.SetFileSystemLabel(VolParams);
                    }
                }

                PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.CrashDebugDoneBulkOperation_SetFileSystemLabel.ToString()));
            }

            private void PerformDiskAndVolumeOperationsFor2k12(List<Volume> CloneVolList)
            {
                // 2012 path: disk work first, a 15 s pause, then the VDS bulk volume operation
                // when drive letters or access paths were requested.
                this.DoDiskOperationsFor2k12AndAbove(CloneVolList);
                PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.CrashDebugDone_EditDiskSignature.ToString()));

                int sleeptimeinms = 15000;
                Thread.Sleep(sleeptimeinms); 

                if (CheckDoWeNeedToProceedWithVolumeOperations())
                {
                    List<string> SerialNumberList = new List<string>();

                    foreach (Volume ConnectedCloneVol in CloneVolList)
                    {
                        SerialNumberList.Add(ConnectedCloneVol.SerialNumber);
                    }

                    // An empty clone list skips the bulk call.
                    if (SerialNumberList.Count > 0)
                    {
                        // performs win2k8 volume ops functionality and win2012 functionality depending upon underlying os being used for 
                        // powershell cmdlet operation
                        DoVolumeOperationsUsingVDSInBulk(SerialNumberList);
                    }
                }
            }

            private void PerformDiskAndVolumeOperationsFor2k16(List<Volume> CloneVolList)
            {
                Log.Information("Entered PerformDiskAndVolumeOperationsFor2k16"); 

                // 2016 path: the same disk work, a 5 s pause, then WMI-based volume operations.
                this.DoDiskOperationsFor2k12AndAbove(CloneVolList);
                PSVerboseLog(MellaTia.NimbleResourceManager.getFormattedString(MsgID.CrashDebugDone_EditDiskSignature.ToString()));

                int sleeptimeinms = 5000;
                Thread.Sleep(sleeptimeinms);

                if (CheckDoWeNeedToProceedWithVolumeOperations())
                {
                   DoVolumeOperationsUsingWmi(CloneVolList); 
                }
                Log.Information("Exiting PerformDiskAndVolumeOperationsFor2k16"); 
            }



            /// <summary>
            /// this function will help us decide whether the given disk and volume has the supported configuration for further processing
            /// </summary>
            /// <param name="diskparamObj"></param>
            private bool IsDiskSupportedForVolumeOperations(DiskParamBase diskparamObj)
            {
                // Volume operations need at least one real partition: MBR needs 1 or more, GPT
                // needs 2 or more because of its reserved partition. E.g. a GPT disk holding only
                // the reserved partition, count 1, is rejected, and a raw disk is rejected either
                // way.
                bool supportedForVolOps = false;
                uint numberOfpartitionsOnDisk = diskparamObj.NumberOfPartitions;
                ushort partitionStyle = diskparamObj.PartitionStyle;

                if (partitionStyle == (ushort)StorageCollectionPartitionStyle.MBR && numberOfpartitionsOnDisk > 0)
                {
                    supportedForVolOps = true;
                }
                else if (partitionStyle == (ushort)StorageCollectionPartitionStyle.GPT && numberOfpartitionsOnDisk > 1)
                {
                    supportedForVolOps = true;
                }
                return supportedForVolOps;
            }

            // subclass can implement this to fix-up the initiator group list if/when cleanup is performed
            // The commands can use the client supplied arguments (for initiator group) to replace the initiator group list
            // At minimum a subclass can replace an initiator group list with an empty list so that cleanup does not fail.
            protected virtual Dictionary<Volume,Exception> ReplaceInitiatorGroupForGivenVolume(Dictionary<string, List<string>> DeletedInitiatorGroupsOfClonedVolumeIds)
            {
                // Base version restores nothing and reports no failures; derived cmdlets can use
                // the recorded group names passed in.
                Dictionary<Volume, Exception> FailedToRestoreInitiatorGroupsOfClonedVolumes = new Dictionary<Volume, Exception>();

                return FailedToRestoreInitiatorGroupsOfClonedVolumes; 
            }

            protected void WarnIfAccessPathIsEmptyForCluster(Alvivia.Powershell.DataObjects.NimbleVolume AlviviaVolumeObj)
            {
                // Warns only when drive letters or access paths were requested in cluster mode and
                // the connected volume reports no Windows volumes.
                if ((this.AssignDriveLetter.IsPresent == true) || 
                    (this.AccessPath != null && this.AccessPath.Length > 0))
                
                {
                    if (NeedToConnect() && ClusterConnect())
                    {
                        if (AlviviaVolumeObj.WindowsVolumes == null || AlviviaVolumeObj.WindowsVolumes.Count == 0)
                        {
                            string WarnMsg = MellaTia.NimbleResourceManager.getFormattedString(
                                MsgID.EmptyListOfDriveLettersOrAccessPath.ToString(), AlviviaVolumeObj.NimbleVolumeName);
                            PSWriteWarning(WarnMsg); 
                        }
                    }
                }
            }
            protected virtual void RestoreVolumesOriginalMultiInitiator()
            {

            }

            #endregion Internal Methods
        }   // end public class NimPSInvokeConnectNimVolumeBase 

    }   // end namespace Cmdlets
}   // end namespace Alvivia.Powershell
