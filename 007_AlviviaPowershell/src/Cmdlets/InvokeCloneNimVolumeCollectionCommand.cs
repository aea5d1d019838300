/*
 * Clones either an existing snapshot collection, given by name or as a piped object, or a snapshot
 * collection it first creates from a named volume collection, and then optionally connects the
 * clones. Input is checked in two stages. ValidateCmdletSpecificInput rejects bad switch
 * combinations and copies the suffix and group address into base state.
 * ValidateCommandSpecificInputValues then resolves SnapshotCollectionToClone or
 * VolCollectionToClone and sets NumberOfInputVolumesToClone. PrepareListOfVolumesToConnect turns
 * that state into snapshots, clones, initiator group access and a bulk online call, then orders
 * the volumes by name with NaturalStringComparer. A second constructor and the public wrappers let
 * other code drive these steps with its own PSCmdlet and application object.
 */
namespace Alvivia.Powershell.Cmdlets
{
    using Alvivia.Common.Collection;
    using Alvivia.Common.Configuration;
    using Alvivia.Common.Logging;
    using Alvivia.Powershell.Application;
    using Alvivia.Powershell.DataObjects;
    using Alvivia.Powershell.PSException;
    using Alvivia.RestHelper;
    using MellaTia;
    using PelreRix.WS;
    using PelreRix.WS.V1;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;
    using System.Net;
    using System.Text;

    /// <summary>
    /// When no input picks another set, PowerShell binds ByVolumeCollectionName, so
    /// VolumeCollectionName alone selects the path that snapshots a volume collection before
    /// cloning.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, "CloneNimVolumeCollection", SupportsShouldProcess = true, DefaultParameterSetName = "ByVolumeCollectionName")]
    public class InvokeCloneNimVolumeCollectionCommand : NimPSInvokeConnectNimVolumeBase
    {
        /// <summary>
        /// Handed to the base constructor by the parameterless constructor only; the four-argument
        /// constructor takes its name from the caller.
        /// </summary>
        private static readonly string CMDLET_NAME = "Invoke-CloneNimVolumeCollection";
        /// <summary>
        /// Stays null for a direct cmdlet call, because only the four-argument constructor or the
        /// AppBaseClassObj setter fills it; RemoveSnapShot returns at once while it is null.
        /// </summary>
        private NimPSApplicationBase m_registerObj = null;
        /// <summary>
        /// When true, PrepareListOfVolumesToConnect returns after snapshotting a volume collection
        /// and clones nothing. OnlySnapshot carries no Parameter attribute, so only code holding
        /// the object can set it.
        /// </summary>
        private bool m_onlySnapshot = false;

        /// <summary>
        /// Bound by property name from piped objects. In this set VolumeCollectionName is also
        /// mandatory, and both are passed to ValidateSnapCollection.
        /// </summary>
        [Parameter(ParameterSetName = "BySnapshotCollectionName", Mandatory = true, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        [ValidateLength(1, 215)]
        public string SnapshotCollectionName;

        /// <summary>
        /// Comes from the pipeline; its GroupMgmtIP string is parsed into GroupMgmtIP during
        /// ValidateCmdletSpecificInput.
        /// </summary>
        [ParameterAttribute(ValueFromPipeline = true, ValueFromPipelineByPropertyName = false, Mandatory = true, ParameterSetName = "BySnapshotCollection")]
        [ValidateNotNullOrEmpty]
        public AlviviaSnapshotCollection SnapshotCollection;

        /// <summary>
        /// Mandatory in both name-based sets. RemoveSnapShot also uses it to look up related
        /// snapshot collections.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true, ParameterSetName = "BySnapshotCollectionName")]
        [Parameter(Mandatory = true, ParameterSetName = "ByVolumeCollectionName", ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
        [ValidateLength(1, 64)]
        public string VolumeCollectionName;

        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
        public SwitchParameter DoNotConnect;

        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
        [ValidateLength(Constants.CLONESUFFIX_MIN_LENGTH, Constants.CLONESUFFIX_MAX_LENGTH)]
        public string Suffix;

        /// <summary>
        /// Available only in ByVolumeCollectionName, where a new snapshot is taken.
        /// ValidateCommandSpecificInputValues checks the array OS version against 4.3 before it is
        /// allowed.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false, ParameterSetName = "ByVolumeCollectionName")]
        public SwitchParameter CreateAppConsistentSnapshot;

        /// <summary>
        /// These three switches default to off and are exposed only as properties without a
        /// Parameter attribute. CreateSnapshotCollectionOfVolumeCollection passes them unchanged
        /// into CreateVolumeCollectionSnapshot.
        /// </summary>
        private SwitchParameter m_online        = new SwitchParameter(false);
        private SwitchParameter m_replicateSnapshot = new SwitchParameter(false);
        private SwitchParameter m_Writable      = new SwitchParameter(false);

        /// <summary>
        ///  Online switch to make clones volumes online 
        /// </summary>
        public SwitchParameter Online
        {
            get
            {
                return m_online;
            }
            set
            {
                m_online = value;
            }
        }

        /// <summary>
        /// Makes the newly created snapshot writable
        /// </summary>
        public SwitchParameter WritableSnapshot
        {
            get
            {
                return m_Writable;
            }
            set
            {
                m_Writable = value;
            }
        }

        /// <summary>
        ///  Replicate  of newly created snapshot to upstream or partner
        /// </summary>
        public SwitchParameter ReplicateSnapshot
        {
            get
            {
                return m_replicateSnapshot;
            }
            set
            {
                m_replicateSnapshot = value;
            }
        }

        /// <summary>
        /// Only creates the snapshots of the volume collection, without cloning them
        /// </summary>
        public bool OnlySnapshot
        {
            get
            {
                return m_onlySnapshot;
            }
            set
            {
                m_onlySnapshot = value;
            }
        }

        /// <summary>
        /// Base class of Registry pointing to either application or Array application. It provides
        /// snapshot removal API
        /// </summary>
        public NimPSApplicationBase AppBaseClassObj
        {
            get
            {
                return m_registerObj;
            }
            set
            {
                m_registerObj = value;
            }
        }

        /// <summary>
        /// Creates an instance of the <see cref="InvokeCloneNimVolumeCollectionCommand"/> class.
        /// </summary>
        public InvokeCloneNimVolumeCollectionCommand()
            : base(CMDLET_NAME, MsgID.VSS_CLONED_SNAPCOLLECTION_SUCCESSFULLY)
        {
            // The cmdlet acts as its own PSCmdlet, so the CommandOrigin check in
            // PrepareListOfVolumesToConnect reads this invocation.
            IsCmdletExecutedInvokeClone = true;
            this.Pscmdlet = this;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="cmdlet_name"></param>
        /// <param name="ID"></param>
        /// <param name="pscmdletObj">Pscmdlet Object</param>
        /// <param name="obj">Used object of Registry pnting to ARRAY OR APPLICATION </param>
        public InvokeCloneNimVolumeCollectionCommand(string cmdlet_name, MsgID ID, PSCmdlet pscmdletObj, NimPSApplicationBase obj)
            : base(cmdlet_name, ID)
        {
            // Console-origin checks go through the caller's PSCmdlet. This constructor does not
            // set IsCmdletExecutedInvokeClone.
            this.Pscmdlet = pscmdletObj;
            AppBaseClassObj = obj;
        }

        /// <summary>
        /// To validate thr input Values specific to the CMdlet
        /// </summary>
        protected override void ValidateCmdletSpecificInput()
        {
            // A cluster connect while ApplicationData.IsWindows2008R2 holds is refused before any
            // other input is checked.
            if (ClusterConnect() && ApplicationData.IsWindows2008R2)
            {
                string msg = NimbleResourceManager.getFormattedString(MsgID.INVOKE_SPECIFIED_2008r2.ToString());

                PSVerboseLog(msg);

                throw new PSArgumentException(msg);
            }

            if (DoNotConnect.IsPresent)
            {
                // An AccessPath whose Length is 0 counts as not given, so DoNotConnect passes with
                // it. Any connect-time switch combined with DoNotConnect throws
                // PSArgumentException.
                if ((AccessPath != null && AccessPath.Length > 0) ||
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

            // Copied into base state only when supplied; otherwise CloneVolumeNameSuffix keeps
            // whatever value it already had.
            if (Suffix != null)
            {
                CloneVolumeNameSuffix = Suffix;
            }

            if (SnapshotCollection != null)
            {
                // With a piped collection, the group address comes from that object rather than
                // from connection parameters.
                GroupMgmtIP = IPAddress.Parse(SnapshotCollection.GroupMgmtIP);
            }
        }

        /// <summary>
        ///  It will validate input Parameter values specific to CMdlet
        /// </summary>
        protected override void ValidateCommandSpecificInputValues()
        {
            // For example, with the switch present and a NimOSVersion that fails the 4.3 check,
            // the thrown message is formatted with "4.3" and the actual NimOSVersion.
            if (CreateAppConsistentSnapshot.IsPresent && !VolumeHelper.IsAlviviaOSVersionGreaterOrEqual("4.3", NimOSVersion))
            {
                string msg = NimbleResourceManager.getFormattedString(MsgID.APP_CONSISTENT_SNAP_NOT_SUPPORTED.ToString(), "4.3", NimOSVersion);

                PSVerboseLog(msg);

                throw new NimblePSException(msg, ErrorCategory.NotSpecified);
            }

            // The snapshot branch is tested first. In BySnapshotCollectionName both names are set,
            // so existing snapshots are cloned and this method leaves VolCollectionToClone unset.
            if (SnapshotCollectionName != null || SnapshotCollection != null)
            {
                // The result is assigned and also passed by ref, so SnapshotCollectionToClone
                // holds the validated collection either way.
                SnapshotCollectionToClone = ValidateSnapCollection(SnapshotCollectionName, VolumeCollectionName, SnapshotCollection, ref SnapshotCollectionToClone);

                // As a side effect this loads SnapshotsToClone. PrepareListOfVolumesToConnect
                // fetches the list again before cloning.
                NumberOfInputVolumesToClone = GetCountofVolumesForGivenSnapCollection();
            }
            else if (VolumeCollectionName != null)
            {
                VolCollectionToClone = ValidateVolCollection(VolumeCollectionName, CreateAppConsistentSnapshot.IsPresent, ref VolCollectionToClone);

                // The input count for this path is the collection's reported volume count, because
                // no snapshots exist yet.
                NumberOfInputVolumesToClone = (int)VolCollectionToClone.VolumeCount.Value;
            }
        }

        /// <summary>
        /// To get consistent snapshots of all volumes in volume collection
        /// </summary>
        /// <returns></returns>
        private SnapshotCollection CreateSnapshotCollectionOfVolumeCollection()
        {
            // The StringBuilder is reused and cleared between the two strings. For a collection
            // "sql", the snapshot collection name is "sql-" and the description is
            // "Invoke-CloneNimVolumeCollection-sql-" when CmdletName is the default.
            var sb = new StringBuilder();
            string SnapCollectionName = sb.Append(VolCollectionToClone.Name).Append("-").ToString();
            sb.Clear();
            string Description = sb.Append(CmdletName).Append("-").Append(SnapCollectionName).ToString();

            sb.Clear();

            // The snapshots are waited for up to one hour (3600 s) to come online.
            int MaxWaitSeconds = 3600;

            // Backup verification is not requested for these snapshots.
            bool VerifyBackup = false;

            // App synchronisation follows CreateAppConsistentSnapshot; the writable flag is the
            // WritableSnapshot switch.
            bool AppSync = CreateAppConsistentSnapshot.IsPresent;

            // to create a snapshot collection of volume collection        
            SnapshotCollection sc = null;
            // Only GroupMgmtServerException is caught. handleException reports it against the
            // volume collection name, and the bare throw keeps the original failure propagating.
            // Other exceptions pass through untouched.
            try
            {
                sc = VolumeHelper.CreateVolumeCollectionSnapshot(VolCollectionToClone, SnapCollectionName, Description, Online, WritableSnapshot, AppSync, VerifyBackup, MaxWaitSeconds, ReplicateSnapshot, CreateRegKeyForPSInvokedVss, null, true, false);
            }
            catch (GroupMgmtServerException ex)
            {
                handleException(ex, VolCollectionToClone.Name);
                throw;
            }

            return sc;
        }

        /// <summary>
        /// Get Snapshots from Snap Collection
        /// </summary>
        /// <returns></returns>
        private List<Snapshot> GetSnapshotsOfSnapCollection()
        {
            // Restricts which snapshot fields are requested. POOL_NAME is added only when the
            // array reports VolumePinning support.
            var snapSelector = new HashSet<string>()
            {
                Snapshot.ID,
                Snapshot.NAME,
                Snapshot.CREATION_TIME,
                Snapshot.VOL_ID,
                Snapshot.VOL_NAME,
                Snapshot.SNAP_COLLECTION_ID,
                Snapshot.SNAP_COLLECTION_NAME,
                Snapshot.METADATA,
                Snapshot.SIZE,
            };
            if (VolumeHelper.IsFeatureSupported(Common.DataType.ArrayFeature.VolumePinning))
            {
                snapSelector.Add(Snapshot.POOL_NAME);
            }

            // Reads SnapshotCollectionToClone, so that field must already be set by validation or
            // by snapshot creation.
            return SnapshotHelper.GetSnapshotsOfSnapCollection(SnapshotCollectionToClone, snapSelector, Snapshot.VOL_NAME, true);
        }

        /// <summary>
        /// To decide whether to connect or not
        /// </summary>
        /// <returns></returns>
        protected override bool NeedToConnect()
        {
            // Returns true unless the switch is present and set. An absent switch or
            // -DoNotConnect:$false gives true; a plain -DoNotConnect gives false.
            return !DoNotConnect.IsPresent || DoNotConnect == false;
        }

        /// <summary>
        /// Prepare List Of Volumes To Connect
        /// </summary>
        public override void PrepareListOfVolumesToConnect()
        {
            string message = string.Empty;

            // A resolved volume collection means new snapshots must be taken first; otherwise an
            // existing snapshot collection is cloned.
            if (VolCollectionToClone != null)
            {
                // Replaces SnapshotCollectionToClone with the newly created collection, which the
                // fetch below then reads.
                SnapshotCollectionToClone = CreateSnapshotCollectionOfVolumeCollection();

                message = string.Format("Successfully Created the Snapshot collection '{0}' and Snapshots of All Volumes On Array. Proceeding to Clone Volumes",
                        SnapshotCollectionToClone.Name);

                Log.Information(message);

                // The progress line is echoed to the console only when the command originated from
                // a runspace; otherwise it is only logged.
                if (Pscmdlet.MyInvocation.CommandOrigin.CompareTo(CommandOrigin.Runspace) == 0)
                {
                    LogOnConsole(message, ConsoleColor.Cyan);
                }

                SnapshotsToClone = GetSnapshotsOfSnapCollection();

                // RemoveSnapShot must run before TempSnapshots is assigned and before cloning, so
                // filtered-out snapshots are neither recorded nor cloned.
                RemoveSnapShot();

                // TempSnapshots is assigned only on this branch, that is, only for snapshots this
                // cmdlet created.
                TempSnapshots = SnapshotsToClone;

                // The early return skips cloning, initiator groups, onlining and sorting. Unlike
                // the earlier message, this one goes to the console regardless of command origin.
                if (OnlySnapshot)
                {
                    message = string.Format("Successfully Created Snapshots for all volumes in Volume Collection '{0}' , Snapshot Collection Name '{1}'"
                                , VolCollectionToClone.Name, SnapshotCollectionToClone.Name);

                    LogOnConsole(message, ConsoleColor.Cyan);

                    Log.Information(message);

                    return;
                }
            }
            else if (SnapshotCollection != null || SnapshotCollectionName != null)
            {
                // Fetched again even though validation already loaded the list, then filtered the
                // same way as on the creation path.
                SnapshotsToClone = GetSnapshotsOfSnapCollection();
                RemoveSnapShot();
            }

            ProcessCloneVolumes();

            //Common validation without AlviviaVolumeName/GroupMgmtIP
            CommonVolumeValueValidation(ClonedVolumeObjects);

            ProcessAddInitiatorGroup(ClonedVolumeObjects);

            Log.Information("Bulk onlining {0} clone Volumes on Alvivia Group", ListOfVolumesToConnect.Count);

            // The true argument selects onlining for every volume in ListOfVolumesToConnect in a
            // single bulk call.
            VolumeHelper.BulkOnlineOfflineVolumes(ListOfVolumesToConnect, true);

            // Replaces the list with a copy ordered by Name using NaturalStringComparer.
            ListOfVolumesToConnect = ListOfVolumesToConnect.OrderBy(a => a.Name, new NaturalStringComparer()).ToList();
        }

        /// <summary>
        /// Remove the quisced snpashot from Snapshots of clone
        /// </summary>
        private void RemoveSnapShot()
        {
            // Without an application object there is nothing to filter, so SnapshotsToClone is
            // left as fetched.
            if (AppBaseClassObj == null)
            {
                return;
            }

            SnapshotsToClone = AppBaseClassObj.RemoveUnwantedSnapshots(SnapshotsToClone);

            List<SnapshotCollection> FromPartnerSnapColl = new List<SnapshotCollection>();
            SnapshotCollection SnapColToremove;
            SnapshotCollection UpstreamSnapcoll;
            // Looks up collections by VolumeCollectionName, which is null in the
            // BySnapshotCollection set.
            AppBaseClassObj.FindAllSnapshotCollection(VolumeCollectionName, ref FromPartnerSnapColl, out UpstreamSnapcoll, out SnapColToremove);

            // When an upstream collection is found, the snapshots of SnapColToremove are fetched
            // and passed through RemoveUnwantedSnapshots as well.
            if (UpstreamSnapcoll != null)
            {
                Log.Information("Removing Unwanted Snapshot from sync Replicated Snapcoll having name '{0}'",
                    SnapColToremove.Name);
                var SnapshotListOfUpstreamCopy = NimPSApplicationBase.GetAllSnapshotForGivenSnapCollection(SnapColToremove, AppBaseClassObj.SnapshotHelper, null);
                AppBaseClassObj.RemoveUnwantedSnapshots(SnapshotListOfUpstreamCopy);
            }
        }

        /// <summary>
        /// Get count of volumes for given snapshot collection
        /// </summary>
        /// <returns></returns>
        private int GetCountofVolumesForGivenSnapCollection()
        {
            // Sets SnapshotsToClone as a side effect, so the count and the stored list come from
            // the same fetch.
            SnapshotsToClone = GetSnapshotsOfSnapCollection();

            return SnapshotsToClone.Count;
        }

      
        /// <summary>
        /// wrapper function so that this function visible across powershell cmdlets;
        /// </summary>
        public void WrapperValidateValues()
        {
            // Exposes the protected base validation to code that builds this object with the
            // four-argument constructor.
            ValidateValues();
        }

        /// <summary>
        /// wrapper function
        /// </summary>
        public void WrappeValidateInput()
        {
            ValidateInput();
        }

        /// <summary>
        /// To write a warning
        /// </summary>
        /// <param name="message"></param>
        /// <param name="values"></param>
        protected override void PSWriteWarning(string message, params object[] values)
        {
            // If formatting fails, for example a message containing "{x}" with no matching value
            // raises FormatException, the unformatted message is kept.
            try
            {
                message = string.Format(message, values);
            }
            catch (Exception)
            { }

            // Written to the console in yellow first, then recorded in the log as a warning.
            NimPSVolSnapCmdletBase.LogOnConsole(message, ConsoleColor.Yellow);

            Log.Warning(message);
        }
    }
}
