/*
 * Takes a snapshot of one volume collection and writes the resulting snapshot collection to the
 * pipeline. Execute first resolves the named collection into the shared VolCollectionToSnap field.
 * ValidateInputValues then checks the OS version, the name/suffix pairing and the characters used.
 * Only after that does CreateSnapshotCollectionOfVolumeCollection call VolumeHelper, which relies
 * on that field being set. The created collection gets a group management address and its member
 * snapshots before it is emitted. Under WhatIf nothing is created and nothing is written, and
 * server errors go through handleException and are rethrown.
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
using Alvivia.Powershell.PSException;

namespace Alvivia.Powershell.Cmdlets
{
    /// <summary>
    /// Snaps the provided volume collection and creates the snapshot collection based on the provided name 
    /// snapshot name, suffix etc.
    /// Input values could be based on Group Name or VolumeCollection input
    /// or by Pipelined input
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, "NimSnapVolumeCollection", SupportsShouldProcess = true, DefaultParameterSetName = "ByVolumeCollectionName")]
    public class InvokeNimSnapVolumeCollectionCommand : NimPSVolSnapCmdletBase
    {
        #region Data
        /// <summary>
        /// Passed to the base constructor together with the message id; it names this cmdlet in
        /// everything the base class does with its name.
        /// </summary>
        private static readonly string CMDLET_NAME = "Invoke-NimSnapVolumeCollection";
        /// <summary>
        /// Resolved target collection, shared between Execute, ValidateInputValues and
        /// CreateSnapshotCollectionOfVolumeCollection; its Name appears in every progress, WhatIf
        /// and error message, so it must be set before snapshot creation starts.
        /// </summary>
        protected PelreRix.WS.V1.VolumeCollection VolCollectionToSnap;
        #endregion
        #region Parameters
        /// <summary>
        /// Volume Collection Name is on which snapshot coll need to be produced.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false,
          ParameterSetName = "ByVolumeCollectionName")]
        [ValidateLength(1, 64)]
        [ValidateNotNullOrEmpty]
        public string VolumeCollectionName;

        /// <summary>
        /// Name of the Snapshot to be created
        /// example-> VolColl-hourly-xx/xx
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 215)]
        [ValidateNotNullOrEmpty]
        public string SnapshotCollectionName;

        /// <summary>
        /// quiescence the application and create application consistent snapshots.
        /// Optional
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false,
            ParameterSetName = "ByVolumeCollectionName")]
        [ValidateNotNullOrEmpty]
        public SwitchParameter CreateAppConsistentSnapshot;

        /// <summary>
        /// Replicates creates snapshot.
        /// default to false
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false,
            ParameterSetName = "ByVolumeCollectionName")]
        [ValidateNotNullOrEmpty]
        public SwitchParameter ReplicateSnapshot;

        /// <summary>
        /// True if verification is required.
        /// Optional
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false,
            ParameterSetName = "ByVolumeCollectionName")]
        [ValidateNotNullOrEmpty]
        public SwitchParameter VerifySnapshot;

        /// <summary>
        /// True if the database consistency check should be skipped.
        /// Optional
        /// </summary>        
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false,
            ParameterSetName = "ByVolumeCollectionName")]
        [ValidateNotNullOrEmpty]
        public SwitchParameter SkipDBConsistencyCheck;

        /// <summary>
        /// Whether Online or not
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false,
            ParameterSetName = "ByVolumeCollectionName")]
        [ValidateNotNullOrEmpty]
        public SwitchParameter OnlineSnapshot;

        /// <summary>
        /// Whether Writable or not
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false,
            ParameterSetName = "ByVolumeCollectionName")]
        [ValidateNotNullOrEmpty]
        public SwitchParameter WritableSnapshot;

        /// <summary>
        /// Group Management IP for CLI usage, Not required for Powershell usage
        /// </summary>
        [Parameter(ParameterSetName = "ByVolumeCollectionName",
           Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
        [ValidateNotNullOrEmpty]
        public IPAddress GroupMgmtIP;

        /// <summary>
        /// Suffix instead of provinding SnapshotName param
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
        [ValidateNotNullOrEmpty]
        [ValidateLength(1, 16)]
        public string Suffix;
        #endregion
        #region Constructor
        /// <summary>
        /// The cmdlet name and INVOKE_NIM_SNAPSHOT_VOLCOLLECTION message id are handed to
        /// NimPSVolSnapCmdletBase; the constructor itself holds no logic.
        /// </summary>
        public InvokeNimSnapVolumeCollectionCommand() : base(CMDLET_NAME, MsgID.INVOKE_NIM_SNAPSHOT_VOLCOLLECTION) { }
        #endregion
        #region Methods

        /// <summary>
        /// Supplies the user's address to the base class, or null when GroupMgmtIP was omitted.
        /// </summary>
        protected override IPAddress GetGroupMgmtIPInput() { return this.GroupMgmtIP; }

        /// <summary>
        /// Each rule throws on failure, so the first broken rule stops the cmdlet before any
        /// snapshot is requested; the rules run in order: OS version, collection lookup,
        /// name/suffix pairing, then characters.
        /// </summary>
        protected void ValidateInputValues()
        {
            // App-consistent snapshots need an OS version of 4.3 or later; for example
            // NimOSVersion "4.2" with the switch present throws, while without the switch the
            // version is not checked at all.
            if ((CreateAppConsistentSnapshot.IsPresent) && !VolumeHelper.IsAlviviaOSVersionGreaterOrEqual("4.3", NimOSVersion))
            {
                string errmsg = NimbleResourceManager.getFormattedString(MsgID.PS_COMMAND_NOT_SUPPORTED_UNDER_NOS_VERSION.ToString(),
                    "4.3", NimOSVersion);
                PSVerboseLog(errmsg);
                throw new NimblePSException(errmsg, ErrorCategory.NotSpecified);
            }

            //If volumeName is provided then do the proper validation
            if (!string.IsNullOrEmpty(VolumeCollectionName))
            {
                // Looks the collection up again with the app-consistent flag; the ref argument
                // lets the lookup replace VolCollectionToSnap.
                ValidateVolCollection(VolumeCollectionName, CreateAppConsistentSnapshot.IsPresent, ref VolCollectionToSnap);
            }

            // SnapshotCollectionName and Suffix are mutually exclusive and one of them is
            // required; the two checks below reject both-set and neither-set, so exactly one is
            // non-empty afterwards.
            string msg = string.Empty;
            //Both can't be provided
            if (!string.IsNullOrEmpty(SnapshotCollectionName) && !string.IsNullOrEmpty(Suffix))
            {
                msg = string.Format("Please provide only one of SnapshotCollectionFullName or Suffix");
                LogOnConsole(msg, ConsoleColor.Red);
                Log.Error(msg);
                throw new PSArgumentException(msg);
            }

            if (string.IsNullOrEmpty(SnapshotCollectionName) && string.IsNullOrEmpty(Suffix))
            {
                msg = string.Format("Please provide SnapshotCollectionFullName or Suffix Name");
                LogOnConsole(msg, ConsoleColor.Red);
                Log.Error(msg);
                throw new PSArgumentException(msg);
            }

            //Validate valid characters present or not
            bool foundUnwantedCharacters = false;
            // Both values are checked before anything is thrown, so a run with a bad name and a
            // bad suffix logs both problems; the shared flag then raises one exception.
            if (!string.IsNullOrEmpty(SnapshotCollectionName) && HasSpecialCharacter(SnapshotCollectionName))
            {
                msg = string.Format("Format of provided SnapshotCollectionFullName is invalid: {0}" +
                                    ". Found characters which are not allowed.", SnapshotCollectionName);
                LogOnConsole(msg, ConsoleColor.Red);
                Log.Error(msg);
                foundUnwantedCharacters = true;
            }
            if (!string.IsNullOrEmpty(Suffix) && HasSpecialCharacter(Suffix))
            {
                msg = string.Format("Format of provided Suffix is invalid: {0}" +
                                    ". Found characters which are not allowed.", Suffix);
                LogOnConsole(msg, ConsoleColor.Red);
                Log.Error(msg);
                foundUnwantedCharacters = true;
            }
            //Throw if either is true
            if (foundUnwantedCharacters)
            {
                // The specific offending values were already logged above; this message is
                // deliberately generic.
                msg = string.Format("Please use valid characters in Snapshot Collection name");
                PSVerboseLog(msg);
                throw new PSArgumentException(msg);
            }
        }

        /// <summary>
        /// Picks the snapshot name, gathers the switch values and calls VolumeHelper with either
        /// the full name or the suffix; returns the created collection, or null under WhatIf.
        /// </summary>
        private SnapshotCollection CreateSnapshotCollectionOfVolumeCollection()
        {
            //if name is not provided then the volume collection name is used for it
            string snapshotCollName = string.Empty;
            // When no name is given, validation guarantees a Suffix was, so the fallback applies
            // only to suffix-based runs; e.g. VolumeCollectionName "sql-vc" with Suffix "nightly"
            // passes "sql-vc" as the name and "nightly" separately.
            if (!string.IsNullOrWhiteSpace(SnapshotCollectionName))
            {
                snapshotCollName = SnapshotCollectionName;
            }
            else
            {
                snapshotCollName = VolumeCollectionName;
            }
            //Variables init
            string collIDFromPS = CmdletName + "-" + snapshotCollName;
            // collIDFromPS above joins CmdletName and the chosen name with a hyphen, e.g. "daily"
            // gives CmdletName + "-daily"; the timeout allows 3600 seconds, one hour, for the
            // whole collection snapshot.
            int timeoutInSec = 3600;
            bool isVerify = this.VerifySnapshot.IsPresent;
            bool isAppConsistent = CreateAppConsistentSnapshot.IsPresent;
            bool createReplica = ReplicateSnapshot.IsPresent;
            bool isOnline = this.OnlineSnapshot.IsPresent;
            bool isWritable = this.WritableSnapshot.IsPresent;
            bool doSkipDBConsistencyCheck = SkipDBConsistencyCheck.IsPresent;
            SnapshotCollection snapColl = null;
            try
            {
                string msg = string.Empty;
                // With WhatIf no call reaches the array, and snapColl stays null.
                if (!IsPSWhatIf)
                {
                    msg = string.Format("Starting Snapshot Opertaion for VolumeCollection '{0}'", VolCollectionToSnap.Name);
                    LogOnConsole(msg, ConsoleColor.Cyan);
                    //snapshot name-based creation
                    if (string.IsNullOrWhiteSpace(Suffix))
                    {
                        // Name-based branch: Suffix is null or whitespace here and the twelfth
                        // argument is false.
                        snapColl = VolumeHelper.CreateVolumeCollectionSnapshot(VolCollectionToSnap,
                                                                                snapshotCollName,
                                                                                collIDFromPS,
                                                                                isOnline,
                                                                                isWritable,
                                                                                isAppConsistent,
                                                                                isVerify,
                                                                                timeoutInSec,
                                                                                createReplica,
                                                                                false,
                                                                                Suffix,
                                                                                false,
                                                                                doSkipDBConsistencyCheck);
                    }
                    //suffix-based creation
                    else
                    {
                        // Suffix-based branch: the arguments match the call above except that the
                        // twelfth is true, which is the only thing telling VolumeHelper which
                        // naming mode applies.
                        snapColl = VolumeHelper.CreateVolumeCollectionSnapshot(VolCollectionToSnap,
                                                                                snapshotCollName,
                                                                                collIDFromPS,
                                                                                isOnline,
                                                                                isWritable,
                                                                                isAppConsistent,
                                                                                isVerify,
                                                                                timeoutInSec,
                                                                                createReplica,
                                                                                false,
                                                                                Suffix,
                                                                                true,
                                                                                doSkipDBConsistencyCheck);
                    }
                }
                else
                {
                    msg = string.Format("WhatIf option has been provided, Snapshot Collection would" +
                                        " not be created for Volume Collection:{0}", VolCollectionToSnap.Name);
                    LogOnConsole(msg, ConsoleColor.Green);
                    Log.Information(msg);
                }
                // Reached in both branches, so this success line also prints under WhatIf.
                msg = string.Format("Successfully completed Snapshot Opertaion for VolumeCollection '{0}'", VolCollectionToSnap.Name);
                LogOnConsole(msg, ConsoleColor.Green);
            }
            catch (GroupMgmtServerException ex)
            {
                // handleException reports the server error against the collection name, and the
                // bare throw then rethrows the original exception with its stack trace intact.
                handleException(ex, VolCollectionToSnap.Name);
                throw;
            }
            // Null means WhatIf was set; Execute checks for it and then writes no output.
            return snapColl;
        }
        /// <summary>
        /// Ordering matters: the collection must be resolved and the inputs validated before
        /// creation, because creation reads VolCollectionToSnap.Name without a null check.
        /// </summary>
        protected override void Execute()
        {
            // The result is stored both through the ref argument and through the return value, so
            // the field holds the resolved collection either way.
            VolCollectionToSnap = ValidateVolCollection(VolumeCollectionName, CreateAppConsistentSnapshot.IsPresent, ref VolCollectionToSnap);
            //Validate the input values of Replicate & appconsistence etc options
            ValidateInputValues();
            SnapshotCollection snapColl = CreateSnapshotCollectionOfVolumeCollection();
            // Null only under WhatIf, which skips formatting and output.
            if (snapColl != null)
            {
                // Format the output
                var returnpipe = PSNimSnapshotcollFormat(snapColl);

                //use the returned group address when none provided by user.
                if (GroupMgmtIP == null)
                {
                    // When the user gave no address, the address the REST client is connected to
                    // is reported instead, so the output always names a group.
                    returnpipe.GroupMgmtIP = VolumeHelper.RESTClient.GroupAddr;
                }
                else
                {
                    returnpipe.GroupMgmtIP = GroupMgmtIP.ToString();
                }

                //add the snapshots of the collection.
                List<AlviviaSnapshot> nimbleSnapshotlist = GetNimSnapshots(snapColl);
                // Adds the member snapshots of the new collection so callers see each volume's
                // snapshot in the result.
                returnpipe.Snapshots = nimbleSnapshotlist.ToArray();

                // Reflects the switch the user passed, not a value returned by the array.
                returnpipe.IsReplicated = ReplicateSnapshot.IsPresent;

                // With enumerateCollection true, a single formatted object is still written as one
                // pipeline item.
                this.WriteObject(returnpipe, true);
            }
        }

        #endregion
    }
}
