/*
 * Clones databases from array snapshots in one of two modes, chosen by whether
 * SnapshotCollectionName is set. ValidateInput normalises piped or named input and then either
 * locates an existing snapshot collection or maps each database to its volume collection through
 * GetNimDBObj. ValidateValues copies this cmdlet's settings into a shared
 * InvokeCloneNimVolumeCollectionCommand, and Execute runs the chosen mode. In per-database mode
 * each volume collection is snapshotted and cloned in turn, the array session is reopened when the
 * array changes, and outcomes are kept in success and failure maps that are summarised, cleared
 * and rolled back. RemoveUnwantedSnapshots narrows the snapshot list to the wanted volumes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Net;
using System.Text;
using System.ServiceProcess;
using System.Threading;

using Alvivia.Common.Logging;
using MellaTia;
using Alvivia.Common.Configuration;
using Alvivia.RestHelper;
using Alvivia.Powershell.Helper;
using Alvivia.Powershell.Cmdlets;
using Alvivia.Powershell.DataObjects;
using PelreRix.WS;
using PelreRix.WS.V1;
using Alvivia.Powershell.Application;
using System.Collections.ObjectModel;
using System.Security.AccessControl;
using Alvivia.Common;

namespace Alvivia.Powershell.Cmdlets
{
    /// <summary>
    /// There are three parameter sets. ByAlviviaDatabaseName is the default and takes names or
    /// piped NimDatabase objects. ByAlviviaDatabaseSnapshotName takes a piped NimDatabaseSnapshot.
    /// BySnapshotCollectionName makes SnapshotCollectionName, VolumeCollectionName and GroupMgmtIP
    /// mandatory. Parameters with no ParameterSetName belong to every set.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, "NimDatabaseClone", SupportsShouldProcess = true, DefaultParameterSetName = "ByAlviviaDatabaseName")]
    public class InvokeNimDatabaseCloneCmdlet : NimPSApplicationBase
    {
        /// <summary>
        /// The same name goes to the base class, to every helper object built here and to the clone
        /// command's CmdletName, so log and resource lookups all share one identity.
        /// </summary>
        private static readonly string CMDLET_NAME = "Invoke-NimDatabaseClone";
        /// <summary>
        /// This is the shared clone engine. CreateCloneNimVolumeCollectionObject replaces it and
        /// IntializeCloneNimVolumeCollectionObject reconfigures it. Its per-run lists are cleared
        /// before each volume collection so results from one database do not carry into the next.
        /// </summary>
        private InvokeCloneNimVolumeCollectionCommand m_cloneNimVolCollObj;
        private MetadataHelper m_metadataHelperObj;
        /// <summary>
        /// This object supplies DBVolColltoWorkon (the databases to process, each with its volume
        /// collection name and volumes) and LocalAlviviaDBDetails, which the metadata updates read.
        /// </summary>
        private GetNimDataBaseCmdlet m_getDBObj;
        /// <summary>
        /// This flag is true only while UpdateVolCollMetadataWithCustomField runs the metadata
        /// update. It goes back to false right after that update and again whenever the custom key
        /// is removed.
        /// </summary>
        private bool m_InsertCustomMetadata;
        /// <summary>
        /// Holds the databases whose snapshot or clone succeeded, keyed like DBVolColltoWorkon. The
        /// value pairs the volume collection name with its volumes. If a later database in the same
        /// volume collection and on the same array fails, the entries are moved to FailedCloneDB.
        /// </summary>
        private IDictionary<string, Tuple<string, IList<NimbleVolume>>> m_successfullAlviviaDB = new Dictionary<string, Tuple<string, IList<NimbleVolume>>>();
        /// <summary>
        /// Holds the failed databases, keyed like DBVolColltoWorkon, with the volume collection
        /// name as the value. A key that is already present is left with its first value.
        /// </summary>
        private IDictionary<string, string> m_failedCloneDB = new Dictionary<string, string>();
        /// <summary>
        /// Holds the DBVolColltoWorkon key now being processed. GetGroupMgmtIPInput uses it to pick
        /// the array, and RemoveUnwantedSnapshots uses it to pick the volumes to keep. It must
        /// therefore be set before either of them runs.
        /// </summary>
        private string m_CurrentDBBeingCloned = string.Empty;
        /// <summary>
        /// In snapshot collection mode this is the target snapshot collection. It comes from the
        /// pipe or from the search in ProcessGivenSnapshotCollection. When it is null,
        /// DoSnapShotCollectionClone does nothing.
        /// </summary>
        private NimDatabaseSnapshot m_nimDbSnapshotobj;
        /// <summary>
        /// Holds the instance names that were checked against the snapshot collection in
        /// DoSnapShotCollectionClone. Snapshot metadata is matched against it, and it is cleared
        /// after every run.
        /// </summary>
        private List<string> m_instanceToClone = new List<string>();
        /// <summary>
        /// Holds the database names that were checked against the snapshot collection, in the same
        /// way and with the same lifetime as InstanceToClone.
        /// </summary>
        private List<string> m_dbToClone = new List<string>();
        /// <summary>
        /// Set only when no instance or database filter is given and cloning every database was
        /// confirmed or forced. It lets DoSnapShotCollectionClone go ahead with empty filter lists.
        /// </summary>
        private bool m_CloneAllDatabase;
        /// <summary>
        /// This is incremented in the finally block of each DoSnapShotCollectionClone call that had
        /// a snapshot object, whether or not that call cloned anything.
        /// </summary>
        private short m_processedPipedNimDbSnapObj;

        /// <summary>
        /// Instance names used as filters. In per-database mode they choose the databases, and in
        /// snapshot collection mode they choose which snapshots to clone.
        /// </summary>
        [ValidateNotNullOrEmpty()]
        [Parameter(
             Mandatory = false,
             ValueFromPipeline = false,
             ValueFromPipelineByPropertyName = false
        )]
        public string[] SQLInstance;

        /// <summary>
        /// Each element must be 1 to 215 characters. A piped NimDatabase array replaces whatever
        /// was given with "instance/db" strings built in ProcessPipedNimDbObj.
        /// </summary>
        [ValidateLength(1, 215)]
        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false,
            ValueFromPipelineByPropertyName = false
        )]
        public string[] DBName;

        /// <summary>
        /// Piped database objects. When present they take precedence over a piped snapshot and are
        /// turned into DBName entries before any lookup.
        /// </summary>
        [Parameter(
            Mandatory = false,
            ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = false,
            ParameterSetName = "ByAlviviaDatabaseName"
        )]
        [ValidateNotNullOrEmpty()]
        public NimDatabase[] NimDatabaseObj;

        /// <summary>
        /// A piped database snapshot. ProcessPipedNimDbSnapshotObj copies its snapshot collection,
        /// volume collection and application, and stores it as DbSnapshotobj, which skips the
        /// array-wide search.
        /// </summary>
        [ValidateNotNullOrEmpty()]
        [Parameter(
            Mandatory = false,
            ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = false,
            ParameterSetName = "ByAlviviaDatabaseSnapshotName"
        )]
        public NimDatabaseSnapshot NimDbSnapshotobj;

        /// <summary>
        /// A non-empty value switches the whole cmdlet into snapshot collection mode (see
        /// IsSnapShotCollectionClone). A piped snapshot object can set it even outside this
        /// parameter set.
        /// </summary>
        [ValidateLength(1, 215)]
        [ValidateNotNullOrEmpty()]
        [Parameter(
            Mandatory = true,
            ValueFromPipeline = false,
            ValueFromPipelineByPropertyName = true,
            ParameterSetName = "BySnapshotCollectionName"
        )]
        public string SnapshotCollectionName;

        /// <summary>
        /// Skips the ShouldContinue prompt that DoSnapShotCollectionClone shows before cloning
        /// every database in a snapshot collection.
        /// </summary>
        [ValidateNotNullOrEmpty()]
        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false,
            ValueFromPipelineByPropertyName = true,
            ParameterSetName = "BySnapshotCollectionName"
        )]
        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false,
            ValueFromPipelineByPropertyName = false,
            ParameterSetName = "ByAlviviaDatabaseSnapshotName"
        )]
        public SwitchParameter Force;

        /// <summary>
        /// Matched case-insensitively against each candidate snapshot's volume collection name when
        /// the named snapshot collection is searched for.
        /// </summary>
        [Parameter(
            Mandatory = true,
            ValueFromPipeline = false,
            ValueFromPipelineByPropertyName = true,
            ParameterSetName = "BySnapshotCollectionName"
        )]
        [ValidateLength(1, 215)]
        [ValidateNotNullOrEmpty()]
        public string VolumeCollectionName;

        /// <summary>
        /// Its string form is compared case-insensitively with each candidate snapshot's
        /// ArrayMgmtIP, and it is passed to the snapshot search command.
        /// </summary>
        [Parameter(
           Mandatory = true,
           ValueFromPipeline = false,
           ValueFromPipelineByPropertyName = true,
           ParameterSetName = "BySnapshotCollectionName"
        )]
        [ValidateNotNullOrEmpty()]
        public IPAddress GroupMgmtIP;

        /// <summary>
        /// An empty value defaults to "sql", and any other value is lowercased and must be
        /// supported. A piped object replaces it with its own type or application, lowercased.
        /// </summary>
        [ValidateNotNullOrEmpty()]
        [Parameter(
             Mandatory = false,
             ValueFromPipeline = true,
             ValueFromPipelineByPropertyName = true,
             ParameterSetName = "ByAlviviaDatabaseName"
         )]
        [Parameter(
             Mandatory = false,
             ValueFromPipeline = false,
             ValueFromPipelineByPropertyName = true,
             ParameterSetName = "BySnapshotCollectionName"
         )]
        [Parameter(
            Mandatory = false,
            ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = false,
            ParameterSetName = "ByAlviviaDatabaseSnapshotName"
        )]
        public string Application = string.Empty;

        /// <summary>
        /// The root for generated mount-point paths. It cannot be combined with AssignDriveLetter,
        /// and when it is absent a temp folder derived from the log path is used.
        /// </summary>
        [Parameter(
             Mandatory = false,
             ValueFromPipeline = false,
             ValueFromPipelineByPropertyName = false
        )]
        [ValidateNotNullOrEmpty()]
        public string BaseAccessPath;

        /// <summary>
        /// When present, no access paths are generated and the switch is passed to the clone
        /// command instead.
        /// </summary>
        [ValidateNotNullOrEmpty()]
        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false,
            ValueFromPipelineByPropertyName = true
        )]
        public SwitchParameter AssignDriveLetter;

        /// <summary>
        /// When present the snapshot is not application consistent. Metadata is then written after
        /// the clone, instead of the custom key being added before and removed after.
        /// </summary>
        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false,
            ValueFromPipelineByPropertyName = true
        )]
        [ValidateNotNullOrEmpty()]
        public SwitchParameter CrashConsistent;

        /// <summary>
        /// Passed unchanged to the clone command by IntializeCloneNimVolumeCollectionObject.
        /// </summary>
        [Parameter(
           Mandatory = false,
           ValueFromPipeline = false,
           ValueFromPipelineByPropertyName = true
        )]
        [ValidateNotNullOrEmpty()]
        public SwitchParameter AddToCluster;

        /// <summary>
        /// Passed unchanged to the clone command by IntializeCloneNimVolumeCollectionObject.
        /// </summary>
        [ValidateNotNullOrEmpty()]
        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false,
            ValueFromPipelineByPropertyName = false
        )]
        public SwitchParameter IsPersistent;

        /// <summary>
        /// The length must lie between the two clone suffix constants. The value is passed
        /// unchanged to the clone command.
        /// </summary>
        [Parameter(
            Mandatory = false,
            ValueFromPipeline = false,
            ValueFromPipelineByPropertyName = true
        )]
        [ValidateLength(Constants.CLONESUFFIX_MIN_LENGTH, Constants.CLONESUFFIX_MAX_LENGTH)]
        [ValidateNotNullOrEmpty()]
        public string Suffix;

        private int retrycount = 0;

        /// <summary>
        /// Used when PowerShell creates the cmdlet. It builds a metadata helper bound to this
        /// instance and a GetNimDataBaseCmdlet that gets this instance as its owner.
        /// </summary>
        public InvokeNimDatabaseCloneCmdlet()
                           : base(CMDLET_NAME, MsgID.Cmdlets_DBClone)
        {
            MetadataHelperObj = new MetadataHelper(this);
            GetNimDBObj = new GetNimDataBaseCmdlet(CMDLET_NAME, MsgID.Cmdlets_DBClone, this);
        }


        /// <summary>
        /// Used when another cmdlet drives this one. A GetNimDataBaseCmdlet caller is reused as
        /// GetNimDBObj, and an InvokeNimDatabaseSnapshotCmdlet caller gets a new one. Any other
        /// caller leaves GetNimDBObj null, so validation and cloning would then fail on it.
        /// </summary>
        public InvokeNimDatabaseCloneCmdlet(string cmdlet_name, MsgID ID, NimPSApplicationBase dbObj)
                            : base(cmdlet_name, ID)
        {
            MetadataHelperObj = new MetadataHelper(this);
            if (dbObj is GetNimDataBaseCmdlet)
            {
                GetNimDBObj = (GetNimDataBaseCmdlet)dbObj;
            }

            if (dbObj is InvokeNimDatabaseSnapshotCmdlet)
            {
                GetNimDBObj = new GetNimDataBaseCmdlet(cmdlet_name, ID, this);
            }
        }

        public List<string> DbToClone
        {
            get
            {
                return m_dbToClone;
            }
            set
            {
                m_dbToClone = value;
            }
        }

        public List<string> InstanceToClone
        {
            get
            {
                return m_instanceToClone;
            }
            set
            {
                m_instanceToClone = value;
            }

        }

        public NimDatabaseSnapshot DbSnapshotobj
        {
            get
            {
                return m_nimDbSnapshotobj;
            }
            set
            {
                m_nimDbSnapshotobj = value;
            }
        }

        public bool CloneAllDatabase
        {
            get
            {
                return m_CloneAllDatabase;
            }
            set
            {
                m_CloneAllDatabase = value;
            }
        }

        public bool InsertCustomMetadata
        {
            get
            {
                return m_InsertCustomMetadata;
            }
            set
            {
                m_InsertCustomMetadata = value;
            }
        }

        public string CurrentDBBeingCloned
        {
            get
            {
                return m_CurrentDBBeingCloned;
            }
            set
            {

                m_CurrentDBBeingCloned = value;
            }
        }

        public IDictionary<string, Tuple<string, IList<NimbleVolume>>> SuccessfullAlviviaDB
        {
            get
            {
                return m_successfullAlviviaDB;
            }
            set
            {
                m_successfullAlviviaDB = value;
            }
        }

        public IDictionary<string, string> FailedCloneDB
        {
            get
            {
                return m_failedCloneDB;
            }
            set
            {
                m_failedCloneDB = value;
            }
        }


        public InvokeCloneNimVolumeCollectionCommand InvokeCloneNimVolCollObj
        {
            get
            {
                return m_cloneNimVolCollObj;
            }
            set
            {
                m_cloneNimVolCollObj = value;
            }
        }

        public GetNimDataBaseCmdlet GetNimDBObj
        {
            get
            {
                return m_getDBObj;
            }
            set
            {
                m_getDBObj = value;
            }
        }

        public MetadataHelper MetadataHelperObj
        {
            get
            {
                return m_metadataHelperObj;
            }
            set
            {
                m_metadataHelperObj = value;
            }
        }

        /// <summary>
        /// This counter is a short, so it is bounded by 32767 increments.
        /// </summary>
        public short CounterForProcessedPipedNimDbSnapObj
        {
            get
            {
                return m_processedPipedNimDbSnapObj;
            }
            set
            {
                m_processedPipedNimDbSnapObj = value;
            }
        }
        /// <summary>
        /// Copies the cmdlet's instance, database and application input into GetNimDBObj before
        /// calling its ResetParameters, and empties the cached snapshot metadata. The SQL handler
        /// is created only for SQL applications, and ValidateInput later reads SqlHandlerObj.
        /// </summary>
        private void IntializeAndResetGetNimDatabseCmdletParams()
        {
            GetNimDBObj.SQLInstance = SQLInstance;
            GetNimDBObj.DBName = DBName;
            GetNimDBObj.Application = Application;
            GetNimDBObj.ResetParameters();
            MetadataHelperObj.CacheSnapshotMetadataObj.Clear();
            if (NimPSApplicationBase.IsSqlApplication(Application))
            {
                GetNimDBObj.CreateAndIntializeSqlHandlerObject();
            }

        }
        /// <summary>
        /// Moves every successful database that shares the failing entry's volume collection name
        /// and array IP into FailedCloneDB. For example, with successes A(vc1, ip1), B(vc1, ip1)
        /// and C(vc2, ip1), a failure on vc1 at ip1 moves A and B and keeps C. Any exception is
        /// logged rather than thrown.
        /// </summary>
        private void TransferDbFromSuccessfulListToFailedList(KeyValuePair<string, Tuple<string, IList<NimbleVolume>>> dbVolCollDetails)
        {
            string message = string.Empty;
            try
            {
                var volCollName = dbVolCollDetails.Value.Item1;
                var mgmtIP = dbVolCollDetails.Value.Item2.First().GroupManagementIP;
                IDictionary<string, Tuple<string, IList<NimbleVolume>>> mergedSuccessfulDBCopy;
                // Removals go to a copy because a Dictionary cannot be changed while it is being
                // enumerated.
                mergedSuccessfulDBCopy = new Dictionary<string, Tuple<string, IList<NimbleVolume>>>(SuccessfullAlviviaDB);
                foreach (KeyValuePair<string, Tuple<string, IList<NimbleVolume>>> dbDetail in SuccessfullAlviviaDB)
                {
                    var mgmtIPFromList = dbDetail.Value.Item2.First().GroupManagementIP;
                    if (string.Equals(dbDetail.Value.Item1, volCollName, StringComparison.CurrentCultureIgnoreCase)
                        && string.Equals(mgmtIPFromList, mgmtIP, StringComparison.CurrentCultureIgnoreCase))
                    {
                        AddDBToFailedList(dbDetail);
                        mergedSuccessfulDBCopy.Remove(dbDetail.Key);
                        Log.Verbose("successfully Removed Database '{0}' for volume collection '{1}' for Array '{2}' from successful list and added to failed list.", dbDetail.Key, dbDetail.Value.Item1, mgmtIPFromList);
                    }

                }

                // The same dictionary instance is refilled rather than replaced, so any other
                // holder of SuccessfullAlviviaDB sees the pruned contents.
                SuccessfullAlviviaDB.Clear();
                foreach (KeyValuePair<string, Tuple<string, IList<NimbleVolume>>> item in mergedSuccessfulDBCopy)
                {
                    SuccessfullAlviviaDB.Add(item);
                }

            }
            catch (Exception ex)
            {
                message = string.Format("RemoveDbFromSuccessfulList() : failed with exception message {0} and stack trace {1} ", ex.Message, ex.StackTrace);
                Log.Error(message);
                LogOnConsole(message, ConsoleColor.Red);

            }

        }

        /// <summary>
        /// Strips the custom key from the volume collection's metadata and resets the flag. This
        /// runs after every success, on every failure and in the final cleanup, where the name can
        /// be empty if no collection was reached.
        /// </summary>
        private void RemoveVolCollMetadataWithCustomField(string volCollName)
        {
            MetadataHelperObj.RemoveCustomMetadataKeyFromVolColl("winapp_ns_invoked_from_ps",volCollName);
            InsertCustomMetadata = false;
        }

        /// <summary>
        /// Gathers each database in LocalAlviviaDBDetails whose volume collection name matches
        /// (ordinal, ignoring case), adding each name only once, and writes SQL metadata for them
        /// with crash consistency off. InsertCustomMetadata is true only for the duration of that
        /// write.
        /// </summary>
        private void UpdateVolCollMetadataWithCustomField(string volCollName)
        {
            List<string> listOfDbNames = new List<string>();

            Tuple<string, IList<NimbleVolume>, NimDatabase> tupleOfDetails = new Tuple<string, IList<NimbleVolume>, NimDatabase>(string.Empty, null, null);

            InsertCustomMetadata = true;
            foreach (string dbName in GetNimDBObj.LocalAlviviaDBDetails.Keys)
            {
                tupleOfDetails = GetNimDBObj.LocalAlviviaDBDetails[dbName];
                if (string.Equals(tupleOfDetails.Item1, volCollName, StringComparison.OrdinalIgnoreCase) && !listOfDbNames.Contains(dbName))
                {
                    listOfDbNames.Add(dbName);
                }
            }

            MetadataHelperObj.UpdateVolCollMetadata(listOfDbNames, "sql", GetNimDBObj.LocalAlviviaDBDetails, false);
            InsertCustomMetadata = false;
        }

        /// <summary>
        /// Prints two lists to both the console and the log: the keys in SuccessfullAlviviaDB and
        /// then the keys in FailedCloneDB. The headings depend on whether only snapshots were
        /// taken. It must run before the maps are cleared in the caller's finally block.
        /// </summary>
        private void LogDataBaseExecutionSummary(bool onlySnapshot = false)
        {
            string message = string.Empty;


            if (!onlySnapshot)
            {
                message = string.Format("------------------ List of Database Which Were Successfully Cloned -------------------");
                LogOnConsole(message, ConsoleColor.Green);
                Log.Information(message);
            }
            else
            {

                message = string.Format("------------------ List of Database For  Which Snapshots Were Succesfully Done -------------------");
                LogOnConsole(message, ConsoleColor.Green);
                Log.Information(message);
            }

            // An empty success list prints NONE in red, while an empty failure list prints NONE in
            // green and ends the method.
            if (SuccessfullAlviviaDB.Count == 0)
            {
                LogOnConsole("NONE", ConsoleColor.Red);
                Log.Information("NONE");
            }

            foreach (KeyValuePair<string, Tuple<string, IList<NimbleVolume>>> successfulDB in SuccessfullAlviviaDB)
            {
                message = string.Format("\t'{0}'\t", successfulDB.Key);
                LogOnConsole(message, ConsoleColor.Green);
                Log.Information(message);
            }

            if (!onlySnapshot)
            {
                message = string.Format("------------------ List of Database Which Failed to Clone -------------------");
                LogOnConsole(message, ConsoleColor.Green);
                Log.Information(message);

            }
            else
            {
                message = string.Format("------------------ List of Database For Which Snapshot Failed -------------------");
                LogOnConsole(message, ConsoleColor.Green);
                Log.Information(message);

            }

            if (FailedCloneDB.Count == 0)
            {
                LogOnConsole("NONE", ConsoleColor.Green);
                Log.Information("NONE");
                return;
            }

            foreach (KeyValuePair<string, string> successfulDB in FailedCloneDB)
            {
                message = string.Format("\t'{0}'\t", successfulDB.Key);
                LogOnConsole(message, ConsoleColor.Red);
                Log.Information(message);

            }

        }
        /// <summary>
        /// Adds the entry to the success map and its key to dbNames. Keys that are already present
        /// are skipped in both, so calling it twice for one database is harmless.
        /// </summary>
        private void AddDBToSuccessList(KeyValuePair<string, Tuple<string, IList<NimbleVolume>>> pair, List<string> dbNames)
        {
            if (!SuccessfullAlviviaDB.ContainsKey(pair.Key))
            {
                SuccessfullAlviviaDB.Add(pair.Key, pair.Value);
            }
            if (!dbNames.Contains(pair.Key))
            {
                dbNames.Add(pair.Key);
            }

        }

        /// <summary>
        /// Records only the volume collection name. If a key is already present, its first recorded
        /// value is kept.
        /// </summary>
        private void AddDBToFailedList(KeyValuePair<string, Tuple<string, IList<NimbleVolume>>> pair)
        {
            if (!FailedCloneDB.ContainsKey(pair.Key))
            {
                FailedCloneDB.Add(pair.Key, pair.Value.Item1);
            }
        }


        /// <summary>
        /// Returns true only when both IPs are non-empty and equal, ignoring case. An empty or
        /// missing IP on either side counts as a different array, so the caller reconnects.
        /// </summary>
        private bool IsDBOnSameArray(string currentGroupMgmtIP, string previousGroupMgmtIP)
        {
            if ((string.IsNullOrEmpty(previousGroupMgmtIP)) || (string.IsNullOrEmpty(currentGroupMgmtIP)))
            {
                return false;
            }
            if (string.Equals(currentGroupMgmtIP, previousGroupMgmtIP, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Reconnects to the array from GetGroupMgmtIPInput, which follows CurrentDBBeingCloned, so
        /// that key must already point at the new database.
        /// </summary>
        private void ReSetupAlviviaSession()
        {
            CloseNimSession();
            SetupNimSession(GetGroupMgmtIPInput());
        }

        /// <summary>
        /// Adds to dbNames each successful database whose volume collection name matches, comparing
        /// names only and not array IPs. It returns true whenever dbNames ends up non-empty,
        /// including names it held before the call.
        /// </summary>
        private bool FindDBPresentInSameVolColl(string volColl, ref List<string> dbNames)
        {

            if (string.IsNullOrEmpty(volColl))
            {
                return false;
            }

            foreach (var dbDetails in SuccessfullAlviviaDB)
            {
                if (string.Equals(dbDetails.Value.Item1, volColl, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (!dbNames.Contains(dbDetails.Key))
                    {
                        dbNames.Add(dbDetails.Key);
                    }
                }
            }

            if (dbNames.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes one success line per database name, all citing the snapshot collection the clone
        /// command used for this volume collection.
        /// </summary>
        private void LogSuccessDBDetails(string volCollName, List<string> dbNames, string groupMgmtIP)
        {
            string message = string.Empty;
            foreach (string dbName in dbNames)
            {
                message = string.Format("Successfully Created Snapshot Collection '{0}' for volume collection '{1}' on Array '{2}' having Database '{3}' ",
                    InvokeCloneNimVolCollObj.SnapshotCollectionToClone.Name, volCollName, groupMgmtIP, dbName);
                Log.Information(message);
                LogOnConsole(message, ConsoleColor.Green);
            }
        }

        /// <summary>
        /// Copies this cmdlet's session, helpers and switches onto the clone command. It must run
        /// again after a session change, which is why the clone loop calls it after reconnecting.
        /// CreateRegKeyForPSInvokedVss is only ever set to true here, on the application-consistent
        /// path.
        /// </summary>
        private void IntializeCloneNimVolumeCollectionObject()
        {
            string message = string.Empty;
            SwitchParameter createAppConsistentSnapshot = new SwitchParameter();
            if (CrashConsistent.IsPresent)
            {

                createAppConsistentSnapshot = new SwitchParameter(false);
                message = "CrashConsistent flag is True.No Database will be Quiesced. Any DB/Instance Name provided as input will be Ignored.";
                Log.Warning(message);
                LogOnConsole(message, ConsoleColor.Red);
            }
            else
            {
                createAppConsistentSnapshot = new SwitchParameter(true);
                message = "CrashConsistent flag is False. All Database provided will be Quiesced";
                Log.Information(message);
                LogOnConsole(message, ConsoleColor.Cyan);
                InvokeCloneNimVolCollObj.CreateRegKeyForPSInvokedVss = true;
            }

            InvokeCloneNimVolCollObj.CreateAppConsistentSnapshot = createAppConsistentSnapshot;
            InvokeCloneNimVolCollObj.VolumeHelper = VolumeHelper;
            InvokeCloneNimVolCollObj.SnapshotHelper = SnapshotHelper;
            InvokeCloneNimVolCollObj.InitiatorHelper = InitiatorHelper;
            InvokeCloneNimVolCollObj.AlviviaSession = AlviviaSession;
            InvokeCloneNimVolCollObj.CmdletName = CMDLET_NAME;
            InvokeCloneNimVolCollObj.NimOSVersion = NimOSVersion;
            InvokeCloneNimVolCollObj.IsPersistent = IsPersistent;
            InvokeCloneNimVolCollObj.AddToCluster = AddToCluster;
            InvokeCloneNimVolCollObj.Suffix = Suffix;
            InvokeCloneNimVolCollObj.AssignDriveLetter = AssignDriveLetter;
            // Clears the previous run's cloned volumes so they are not reported or rolled back
            // again.
            InvokeCloneNimVolCollObj.ClonedVolumeObjects.Clear();

            // In snapshot collection mode the target comes from the snapshot object.
            // IPAddress.Parse throws FormatException if ArrayMgmtIP is not a valid address.
            if (IsSnapShotCollectionClone() && DbSnapshotobj != null)
            {
                InvokeCloneNimVolCollObj.SnapshotCollectionName = SnapshotCollectionName;
                InvokeCloneNimVolCollObj.VolumeCollectionName = DbSnapshotobj.VolumeCollectionName;
                InvokeCloneNimVolCollObj.GroupMgmtIP = IPAddress.Parse(DbSnapshotobj.ArrayMgmtIP);
            }

        }
        /// <summary>
        /// Fills AccessPath with one generated path per volume. The base is BaseAccessPath plus a
        /// backslash, or else a temp folder two levels above the log path: for example "C:\a\b\c"
        /// is cut to "C:\a\b", then to "C:\a", giving "C:\a\temp\".
        /// </summary>
        private void AssignAccessPath(int totalVolumestoClone)
        {
            string accessPath = string.Empty;
            string exePath = string.Empty;
            // With zero volumes AccessPath is set to null instead of an empty array, and no path
            // is built.
            if (totalVolumestoClone == 0)
            {
                Log.Error("Cannot create accesspath as no volumes are present to clone ");
                InvokeCloneNimVolCollObj.AccessPath = null;
                return;
            }
            StringBuilder accPathBuilder = new StringBuilder();
            exePath = ApplicationData.GetLogPath();
            int indexofBackslash = exePath.LastIndexOf('\\');
            // A log path with no backslash cannot be cut down to a parent folder, so the method
            // throws rather than build a mount point from it.
            if (indexofBackslash == -1)
            {
                Log.Error("Current process path of running process is not correct {0} ", exePath);
                throw new Exception("Accesspath is not correct . cannot create a valid mount point");
            }

            exePath = exePath.Remove(indexofBackslash);
            indexofBackslash = exePath.LastIndexOf('\\');
            exePath = exePath.Remove(indexofBackslash);
            // A new array replaces any paths left over from the previous volume collection.
            InvokeCloneNimVolCollObj.AccessPath = new string[totalVolumestoClone];
            for (int count = 0; count < totalVolumestoClone; count++)
            {
                if (string.IsNullOrEmpty(BaseAccessPath))
                {
                    accessPath = string.Copy(accPathBuilder.Append(exePath).Append(@"\").Append(@"temp").Append(@"\").ToString());
                }
                else
                {
                    accessPath = string.Copy(accPathBuilder.Append(BaseAccessPath).Append(@"\").ToString());
                }

                // Called once per slot with a length limit of 215, the same limit the name
                // parameters use.
                accessPath = RESTHelperBase.GenerateUniqueName(accessPath, 215);
                InvokeCloneNimVolCollObj.AccessPath[count] = accessPath;
                accessPath = string.Empty;
                // The builder is cleared each round; otherwise every base path would be appended
                // to the one before it.
                accPathBuilder.Clear();
            }

            accPathBuilder.Clear();

        }

        /// <summary>
        /// Tries the deletion at most twice. After the first failed attempt retrycount becomes 1
        /// and a retry follows. After a second failure retrycount becomes 2 and the loop ends. Each
        /// failed attempt, the last one included, is followed by a 10-second sleep. Snapshots still
        /// undeleted are only logged, never thrown.
        /// </summary>
        private void DeleteSnapShots(List<Snapshot> snapsToDeleteList)
        {
            // This local counter hides the field of the same name, so every call starts again from
            // zero.
            int retrycount = 0;
            Dictionary<Snapshot, Exception> result;
            do
            {
                result = new Dictionary<Snapshot, Exception>();
                result = SnapshotHelper.DeleteSnapshots(snapsToDeleteList, true);
                if (result.Count > 0)
                {
                    Log.Error("Failed to Remove Unwanted snapshots for Database '{0}'", CurrentDBBeingCloned);
                    PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.DBDeleteFail.ToString(), result.Count));
                    retrycount++;
                    Log.Information("Sleeping for 10 seconds before retyring. Retry Count = {0}",retrycount);
                    Thread.Sleep(10000);
                }

            }
            while (retrycount < 2 && result.Count > 0);
        }

        /// <summary>
        /// Replaces the clone command with a new one that gets this cmdlet as both its PowerShell
        /// cmdlet and its owner, dropping any state the previous one held.
        /// </summary>
        private void CreateCloneNimVolumeCollectionObject()
        {
            Pscmdlet = this;
            InvokeCloneNimVolCollObj = new InvokeCloneNimVolumeCollectionCommand(CMDLET_NAME, MsgID.Cmdlets_DBClone, Pscmdlet, this);

        }
        /// <summary>
        /// This is the mode switch for the whole cmdlet: a non-empty SnapshotCollectionName, typed
        /// or taken from a piped snapshot, selects snapshot collection cloning.
        /// </summary>
        private bool IsSnapShotCollectionClone()
        {
            if (string.IsNullOrEmpty(SnapshotCollectionName))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Clones a snapshot collection that already exists. Given instance and database names are
        /// checked against the snapshot object's metadata first. With no names at all, every
        /// database is cloned after confirmation. Failures are logged and end the call, and the
        /// filter lists are always cleared afterwards.
        /// </summary>
        private void DoSnapShotCollectionClone()
        {
            string message = string.Empty;

            if (DbSnapshotobj != null)
            {
                try
                {
                    if (IsSnapShotCollectionClone())
                    {
                        // With no filters the whole collection would be cloned, so unless Force is
                        // set the user must confirm through ShouldContinue.
                        if (SQLInstance == null && DBName == null)
                        {
                            if (Force == false && !ShouldContinue(GetShouldCloneAllDatabaseWarningMsg() + Environment.NewLine + NimbleResourceManager.getFormattedString(MsgID.UseForceParameter.ToString())
                                , NimbleResourceManager.getFormattedString(MsgID.AllDBCloneWarning.ToString())))
                            {
                                message = string.Format("Stopping the Operation");
                                LogOnConsole(message, ConsoleColor.Green);
                                return;
                            }

                            CloneAllDatabase = true;
                        }

                        if (SQLInstance != null)
                        {
                            foreach (var instanceName in SQLInstance)
                            {
                                // A lowercased, trimmed copy is validated by reference, but the
                                // original instance string is the one that is searched for and
                                // stored.
                                string inputInstanceName = instanceName.ToLower().Trim();
                                if (GetNimDataBaseCmdlet.ParseInstanceName(ref inputInstanceName))
                                {
                                    if (IsGivenInputPresentInSnapCollectionObject(instanceName, string.Empty))
                                    {
                                        InstanceToClone.Add(instanceName);
                                    }
                                }
                            }
                        }

                        if (DBName != null)
                        {
                            foreach (var dbName in DBName)
                            {
                                string inputDbName = dbName.ToLower().Trim();
                                // A null result rejects the name. Otherwise only the last element
                                // of the parsed array is searched for and stored.
                                string[] value = GetNimDataBaseCmdlet.ParseDbName(inputDbName);
                                if (value != null)
                                {
                                    if (IsGivenInputPresentInSnapCollectionObject(string.Empty, value.Last()))
                                    {
                                        DbToClone.Add(value.Last());
                                    }
                                }
                            }
                        }
                    }

                    // Filters were given but none matched the collection, so the call ends before
                    // any clone starts.
                    if (SQLInstance != null || DBName != null)
                    {
                        if (DbToClone.Count == 0 && InstanceToClone.Count == 0)
                        {
                            message = string.Format("No Valid Database or Instance Name provided is present in the given snapshot collection '{0} . Exiting.", SnapshotCollectionName);
                            LogOnConsole(message, ConsoleColor.Green);
                            Log.Information(message);
                            return;
                        }
                    }
                    if (InstanceToClone.Count > 0 || DbToClone.Count > 0 || CloneAllDatabase)
                    {
                        message = string.Format("Starting clone operation for snapshot collection '{0}", SnapshotCollectionName);
                        LogOnConsole(message, ConsoleColor.Cyan);
                        Log.Information(message);

                        if (!AssignDriveLetter.IsPresent)
                        {
                            // One access path is generated per snapshot in the collection.
                            AssignAccessPath((int)DbSnapshotobj.SnapshotCount);
                        }
                        else
                        {
                            InvokeCloneNimVolCollObj.AssignDriveLetter = AssignDriveLetter;
                        }

                        InvokeCloneNimVolCollObj.VolumeCollectionName = DbSnapshotobj.VolumeCollectionName;
                        InvokeCloneNimVolCollObj.StartOperation();

                        message = string.Format("Successfully Completed clone operation for snapshot collection '{0}", SnapshotCollectionName);
                        LogOnConsole(message, ConsoleColor.Cyan);
                        Log.Information(message);
                    }
                    else
                    {
                        message = string.Format("No Valid Database/Instance Provided for Snapshot Collection Name '{0}'. Nothing to clone", SnapshotCollectionName);
                        LogOnConsole(message, ConsoleColor.Red);
                        Log.Information(message);
                    }
                }
                catch (Exception e)
                {
                    message = string.Format("DoSnapShotCollectionClone() failed with exception '{0}' ", e.Message);
                    LogOnConsole(message, ConsoleColor.Red);
                    Log.Error(message + e.StackTrace);
                    return;
                }
                finally
                {
                    DbToClone.Clear();
                    InstanceToClone.Clear();
                    CounterForProcessedPipedNimDbSnapObj++;
                }
            }
        }



        protected string GetShouldCloneAllDatabaseWarningMsg()
        {
            string warningMessage = NimbleResourceManager.getFormattedString(MsgID.CloneAllDatabase.ToString());
            return warningMessage;
        }

        /// <summary>
        /// Searches the snapshot object's comma-separated DbName list when no instance is given,
        /// and otherwise its DbInstanceName list. Each entry is compared as split, ignoring case
        /// but without trimming. For example, "sales,hr" matches "HR". AppAware only changes the
        /// log wording.
        /// </summary>
        private bool IsGivenInputPresentInSnapCollectionObject(string instanceNameToSearch, string dbNameToSearch)
        {
            string message = string.Empty;
            if (string.IsNullOrEmpty(instanceNameToSearch))
            {
                string[] dbNameInDiscVol = DbSnapshotobj.DbName.Split(new char[] { ',' });
                foreach (string dbdet in dbNameInDiscVol)
                {
                    if (string.Equals(dbdet, dbNameToSearch, StringComparison.OrdinalIgnoreCase))
                    {
                        if (DbSnapshotobj.AppAware)
                        {
                            message = string.Format("Found New Style Snapshot for Sql Database name '{0}' Snapshot Collection name '{1}'", dbdet, DbSnapshotobj.SnapShotCollectionName);
                        }
                        else
                        {
                            message = string.Format("Found old Style Snapshot for Sql Database name '{0}' Snapshot Collection name '{1}'", dbdet, DbSnapshotobj.SnapShotCollectionName);
                        }

                        LogOnConsole(message, ConsoleColor.Cyan);
                        Log.Information(message);
                        return true;
                    }
                }

                message = string.Format("Sql Database name '{0}' is not present in Snapshot Collection name '{1}'. Ignoring this input.", dbNameToSearch, DbSnapshotobj.SnapShotCollectionName);
                LogOnConsole(message, ConsoleColor.Red);
                Log.Warning(message);
            }
            else
            {
                string[] instanceNameinDisc = DbSnapshotobj.DbInstanceName.Split(new char[] { ',' });
                foreach (string instanceName in instanceNameinDisc)
                {
                    if (string.Equals(instanceName, instanceNameToSearch, StringComparison.OrdinalIgnoreCase))
                    {
                        if (DbSnapshotobj.AppAware)
                        {
                            message = string.Format("Found New Style Snapshot for Sql Instance name '{0}' Snapshot Collection name '{1}'", instanceNameToSearch, DbSnapshotobj.SnapShotCollectionName);
                        }
                        else
                        {
                            message = string.Format("Found old Style Snapshot for Sql Instance name '{0}' Snapshot Collection name '{1}'", instanceNameToSearch, DbSnapshotobj.SnapShotCollectionName);
                        }

                        LogOnConsole(message, ConsoleColor.Cyan);
                        Log.Information(message);
                        return true;
                    }
                }

                message = string.Format("Sql Instance name '{0}' is not present in Snapshot Collection name '{1}'. Ignoring this input.", instanceNameToSearch, DbSnapshotobj.SnapShotCollectionName);

                LogOnConsole(message, ConsoleColor.Red);
                Log.Warning(message);
            }

            return false;
        }

        /// <summary>
        /// Matches a snapshot to a volume by name, ignoring case. It is true on the first match and
        /// false for an empty list.
        /// </summary>
        private bool ISSnapVolumePresentinVolColl(Snapshot snapobject, IList<NimbleVolume> alviviaVolume)
        {
            foreach (NimbleVolume nimVol in alviviaVolume)
            {
                if ((string.Compare(snapobject.VolName, nimVol.NimbleVolumeName, true) == 0))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Handles the failure of one database: logs it with the array IP, marks it and every
        /// successful sibling in the same volume collection as failed, and removes the custom
        /// metadata key on the application-consistent path. It then clears dbNames for the next
        /// database.
        /// </summary>
        private void ProcessDoVolCollSnapSnapshotAndCloneException(List<string> dbNames, KeyValuePair<string, Tuple<string, IList<NimbleVolume>>> dbVolCollDetails, Exception ex)
        {
            string message = string.Empty;
            if (ex is GroupMgmtServerException)
            {
                GroupMgmtServerException gMCException;
                StringBuilder exceptionInMessage;
                // For array errors, the detail text comes from the server's message list instead
                // of Exception.Message.
                GetGroupMgmtExceptionMsg(ex, out gMCException, out exceptionInMessage);

                message = string.Format("Cloning/Snapshot for Database {0} on Array '{1}' failed with exception message : '{2}' ", dbVolCollDetails.Key, dbVolCollDetails.Value.Item2.First().GroupManagementIP, exceptionInMessage.ToString());
                LogOnConsole(message, ConsoleColor.Red);
                message = string.Format("Cloning/Snapshot for Database {0} failed with exception message {1} and stack trace '{2}'", dbVolCollDetails.Key, exceptionInMessage.ToString(), gMCException.StackTrace);
                Log.Error(message);
            }
            else
            {
                message = string.Format("Cloning/Snapshot for Database {0} on Array '{1}' failed with exception message '{2}' ", dbVolCollDetails.Key, dbVolCollDetails.Value.Item2.First().GroupManagementIP, ex.Message);
                LogOnConsole(message, ConsoleColor.Red);
                message = string.Format("Cloning/Snapshot for Database {0} failed with exception message {1} and stack trace '{2}'", dbVolCollDetails.Key, ex.Message, ex.StackTrace);
                Log.Error(message);
            }

            // The failing entry is added directly because it may not be in the success map, where
            // the transfer below looks for entries.
            AddDBToFailedList(dbVolCollDetails);
            TransferDbFromSuccessfulListToFailedList(dbVolCollDetails);

            if (!CrashConsistent.IsPresent)
            {
                RemoveVolCollMetadataWithCustomField(dbVolCollDetails.Value.Item1);
            }

            dbNames.Clear();
        }

        /// <summary>
        /// Joins the Text of every server message with no separator. For an exception of any other
        /// type, obj is null and the text is "Unknown".
        /// </summary>
        public static void GetGroupMgmtExceptionMsg(Exception ex, out GroupMgmtServerException obj, out StringBuilder excpMsg)
        {
            obj = ex as GroupMgmtServerException;
            excpMsg = new StringBuilder();

            if (obj != null)
            {
                System.Collections.Generic.IEnumerable<Message> messages = obj.Messages;
                foreach (Message msg in messages)
                {
                    excpMsg.Append(msg.Text);
                }
            }
            else
            {
                excpMsg.Append("Unknown");
            }

        }

        /// <summary>
        /// These public wrappers let other cmdlets that drive this one call the protected
        /// validation and IP methods.
        /// </summary>
        public void WrapperForValidateInput()
        {
            ValidateInput();
        }
        public void WrapperForValidateValues()
        {
            ValidateValues();
        }

        public IPAddress WrapperForGetGroupMgmtIPInput()
        {
            return GetGroupMgmtIPInput();
        }

        /// <summary>
        /// Runs snapshot and clone, or snapshot only, for each entry of DBVolColltoWorkon in order.
        /// A failure marks that database and its volume collection siblings as failed and the loop
        /// continues. After the loop the summary is logged, and the finally block clears both maps
        /// and calls Rollback even when an exception escapes.
        /// </summary>
        public void DoVolCollSnapSnapshotAndClone(bool onlySnapshot = false)
        {
            List<string> dbNames = new List<string>();
            // The starting IP is the array of CurrentDBBeingCloned, which ValidateInput set to the
            // first key. The first database therefore only reconnects if its IP is empty. For
            // arrays ipA, ipA, ipB, only the third database reconnects.
            string mgmtIPString = GetGroupMgmtIPInput().ToString();
            string message = string.Empty;
            string volCollName = string.Empty;

            if (onlySnapshot)
            {
                InvokeCloneNimVolCollObj.OnlySnapshot = onlySnapshot;
            }

            // An empty work list is only logged. The loop then does nothing and the summary prints
            // NONE for both lists.
            if ((GetNimDBObj.DBVolColltoWorkon.Count == 0))
            {
                Log.Information("No Database to clone. exiting");
            }

            try
            {
                foreach (KeyValuePair<string, Tuple<string, IList<NimbleVolume>>> dbVolCollDetails in GetNimDBObj.DBVolColltoWorkon)
                {
                    try
                    {
                        // The text before the first '@' in the key is used as the display name.
                        string dbName = dbVolCollDetails.Key.Split('@').FirstOrDefault();
                        string mgmtIP = dbVolCollDetails.Value.Item2.First().GroupManagementIP;

                        if (!onlySnapshot)
                        {
                            message = string.Format("Starting clone of Volume Collection '{0}' on Array '{2}' for Database '{1}' ", dbVolCollDetails.Value.Item1, dbName, mgmtIP);
                            Log.Information(message);
                            LogOnConsole(message, ConsoleColor.Cyan);
                        }
                        else
                        {
                            message = string.Format("Starting Snapshots For Database Volumes in Volume Collection '{0}' on Array '{2}' for Database '{1}' ", dbVolCollDetails.Value.Item1, dbName, mgmtIP);
                            Log.Information(message);
                            LogOnConsole(message, ConsoleColor.Cyan);
                        }

                        Log.Information("Volume Collection {0} has Total {1} volumes", dbVolCollDetails.Value.Item1, dbVolCollDetails.Value.Item2.Count);

                        // This must be set before the array check below and before StartOperation,
                        // because GetGroupMgmtIPInput and RemoveUnwantedSnapshots both look up
                        // this key.
                        CurrentDBBeingCloned = string.Copy(dbVolCollDetails.Key);

                        // These three clone command lists are emptied so volumes from the previous
                        // database are not connected or reported again.
                        InvokeCloneNimVolCollObj.ClonedVolumeObjects.Clear();
                        InvokeCloneNimVolCollObj.ListOfVolumesToConnect.Clear();
                        InvokeCloneNimVolCollObj.ConnectedCloneVolumeObjects.Clear();

                        if (!IsDBOnSameArray(GetGroupMgmtIPInput().ToString(), mgmtIPString))
                        {
                            ReSetupAlviviaSession();
                            mgmtIPString = GetGroupMgmtIPInput().ToString();
                            // The clone command keeps its own copy of the session, so it is
                            // reconfigured right after reconnecting.
                            IntializeCloneNimVolumeCollectionObject();
                        }

                        InvokeCloneNimVolCollObj.VolumeCollectionName = string.Copy(dbVolCollDetails.Value.Item1);
                        volCollName = dbVolCollDetails.Value.Item1;
                        if (!AssignDriveLetter.IsPresent)
                        {
                            AssignAccessPath(dbVolCollDetails.Value.Item2.Count);
                        }

                        else
                        {
                            InvokeCloneNimVolCollObj.AssignDriveLetter = AssignDriveLetter;
                        }

                        // On the application-consistent path the collection is validated with true
                        // and tagged with the custom metadata key before the snapshot. The
                        // crash-consistent path validates with false and writes its metadata after
                        // the clone instead.
                        if (!CrashConsistent.IsPresent)
                        {
                            InvokeCloneNimVolCollObj.ValidateVolCollection(InvokeCloneNimVolCollObj.VolumeCollectionName, true, ref InvokeCloneNimVolCollObj.VolCollectionToClone);
                            UpdateVolCollMetadataWithCustomField(dbVolCollDetails.Value.Item1);
                        }
                        else
                        {
                            InvokeCloneNimVolCollObj.ValidateVolCollection(InvokeCloneNimVolCollObj.VolumeCollectionName, false, ref InvokeCloneNimVolCollObj.VolCollectionToClone);
                        }

                        InvokeCloneNimVolCollObj.StartOperation();
                        // Databases that already succeeded in the same volume collection are
                        // reported together with this one.
                        FindDBPresentInSameVolColl(dbVolCollDetails.Value.Item1, ref dbNames);
                        AddDBToSuccessList(dbVolCollDetails, dbNames);

                        if (CrashConsistent.IsPresent)
                        {
                            // Crash-consistent snapshots write the volume collection and snapshot
                            // collection metadata here, after the operation, for every database in
                            // dbNames.
                            MetadataHelperObj.UpdateVolCollMetadata(dbNames, "sql", GetNimDBObj.LocalAlviviaDBDetails, CrashConsistent.IsPresent);

                            MetadataHelperObj.UpdateSnapCollMetadata(dbNames, "sql", GetNimDBObj.LocalAlviviaDBDetails, CrashConsistent.IsPresent);

                        }

                        LogSuccessDBDetails(dbVolCollDetails.Value.Item1, dbNames, mgmtIP);
                        if (onlySnapshot)
                        {
                            // In snapshot-only mode the new snapshot collection is written to the
                            // pipeline.
                            LogSuccessfullSnapshotCollection();
                        }

                        dbNames.Clear();
                        // The tag was only needed for the snapshot, so it is removed once this
                        // database succeeds.
                        RemoveVolCollMetadataWithCustomField(dbVolCollDetails.Value.Item1);
                        volCollName = string.Empty;
                    }
                    catch (Exception ex)
                    {
                        // The failure stays inside this database. Metadata cleanup uses
                        // volCollName, which is still set if the failure came after the collection
                        // name was recorded.
                        ProcessDoVolCollSnapSnapshotAndCloneException(dbNames, dbVolCollDetails, ex);
                        if (!CrashConsistent.IsPresent)
                        {
                            RemoveVolCollMetadataWithCustomField(volCollName);
                        }
                    }
                }

                // The summary has to be logged here, because the finally block below empties the
                // maps it reads.
                LogDataBaseExecutionSummary(onlySnapshot);
            }
            finally
            {
                if (!CrashConsistent.IsPresent)
                {
                    RemoveVolCollMetadataWithCustomField(volCollName);
                }
                ClearFailedList();
                ClearSuccessfullList();
                Rollback();
            }
        }

        /// <summary>
        /// Builds the output object from the snapshot collection the clone command used, adds the
        /// array IP and its snapshots, and writes it to the pipeline with enumeration on.
        /// </summary>
        private void LogSuccessfullSnapshotCollection()
        {

            AlviviaSnapshotCollection snapColl = PSNimSnapshotcollFormat(InvokeCloneNimVolCollObj.SnapshotCollectionToClone);
            snapColl.GroupMgmtIP = WrapperForGetGroupMgmtIPInput().ToString();
            List<AlviviaSnapshot> nimSnaps = GetNimSnapshots(InvokeCloneNimVolCollObj.SnapshotCollectionToClone);
            snapColl.Snapshots = nimSnaps.ToArray();
            snapColl.IsReplicated = (bool)InvokeCloneNimVolCollObj.ReplicateSnapshot;
            Pscmdlet.WriteObject(snapColl, true);
        }
        private void ClearFailedList()
        {
            FailedCloneDB.Clear();
        }

        private void ClearSuccessfullList()
        {
            SuccessfullAlviviaDB.Clear();
        }

        /// <summary>
        /// This method will remove list of all snapshot not related to database which are currently been cloned.
        /// </summary>
        public override List<Snapshot> RemoveUnwantedSnapshots(List<Snapshot> totalSnapshotsToClone)
        {
            // Narrows the given list in place, keyed by snapshot Id, so duplicates collapse. An
            // empty list is returned as it is.
            Dictionary<string, Snapshot> snapShotToRetain = new Dictionary<string, Snapshot>();
            Dictionary<string, Snapshot> snapShotToDelete = new Dictionary<string, Snapshot>();
            string message = string.Empty;
            Tuple<string, IList<NimbleVolume>> dbVolCollTuple = new Tuple<string, IList<NimbleVolume>>("", null);

            if (totalSnapshotsToClone.Count == 0)
                return totalSnapshotsToClone;

            // In snapshot collection mode the list is filtered by the metadata filters only when
            // instance or database names were given. Cloning every database returns the list
            // unchanged, and nothing is deleted in this mode.
            if (IsSnapShotCollectionClone())
            {
                if (SQLInstance != null || DBName != null)
                {
                    FindRelevantSnapshotForGivenInput(totalSnapshotsToClone, snapShotToRetain);
                    // The caller's list is cleared and refilled rather than replaced, so the
                    // caller's reference sees the filtered result.
                    totalSnapshotsToClone.Clear();
                    totalSnapshotsToClone.AddRange(snapShotToRetain.Values.ToList());
                    if (totalSnapshotsToClone.Count > 0)
                    {
                        message = string.Format("Found total '{0}' Relevant Snapshots to Clone in SnapshotCollection Name '{1}'"
                            , totalSnapshotsToClone.Count, totalSnapshotsToClone.First().SnapCollectionName);
                        LogOnConsole(message, ConsoleColor.Cyan);
                        Log.Information(message);
                    }
                }

                return totalSnapshotsToClone;
            }

            // Keeps snapshots of volumes that belong to the current database's volume collection
            // and marks the rest for deletion. If the key is missing, both sets stay empty: the
            // list is emptied and nothing is deleted.
            if (GetNimDBObj.DBVolColltoWorkon.TryGetValue(CurrentDBBeingCloned, out dbVolCollTuple))
            {
                foreach (Snapshot snapObject in totalSnapshotsToClone)
                {
                    if (ISSnapVolumePresentinVolColl(snapObject, dbVolCollTuple.Item2))
                    {
                        if (!snapShotToRetain.ContainsKey(snapObject.Id))
                        {
                            snapShotToRetain.Add(snapObject.Id, snapObject);
                        }
                    }
                    else
                    {
                        if (!snapShotToDelete.ContainsKey(snapObject.Id))
                        {
                            snapShotToDelete.Add(snapObject.Id, snapObject);
                        }
                    }
                }
            }

            totalSnapshotsToClone.Clear();
            totalSnapshotsToClone.AddRange(snapShotToRetain.Values.ToList());

            if (!IsSnapShotCollectionClone() && snapShotToDelete.Count > 0)
            {
                // Snapshots of volumes that are not part of this database are removed from the
                // array, with the retry behaviour of DeleteSnapShots.
                DeleteSnapShots(snapShotToDelete.Values.ToList());
            }

            return totalSnapshotsToClone;

        }

        /// <summary>
        /// Skips snapshots that have no metadata and reads the metadata in the style given by the
        /// snapshot object's AppAware flag. Matches are added to the dictionary passed in, which is
        /// keyed by Id.
        /// </summary>
        private void FindRelevantSnapshotForGivenInput(List<Snapshot> totalSnapshotsToClone, Dictionary<string, Snapshot> finalSnapshotsToClone)
        {
            string message = string.Empty;
            foreach (Snapshot snapobj in totalSnapshotsToClone)
            {
                if (snapobj.Metadata == null)
                {
                    continue;
                }

                if (DbSnapshotobj.AppAware)
                {
                    FindAppAwareSnapshotsToClone(finalSnapshotsToClone, snapobj);
                }
                else
                {
                    FindNonAppAwareSnapshotsToclone(finalSnapshotsToClone, snapobj);
                }
            }
        }

        /// <summary>
        /// Reads the tab-separated "ns_app_consistent_object_ids" value. Each entry has leading and
        /// trailing backslashes trimmed and is then split on backslashes. With two parts the first
        /// is compared with InstanceToClone and the second with DbToClone. A snapshot without this
        /// key is skipped.
        /// </summary>
        private void FindNonAppAwareSnapshotsToclone(Dictionary<string, Snapshot> finalSnapshotsToClone, Snapshot snapobj)
        {
            NsKeyValue nsKeyValue = null;
            string message = string.Empty;
            nsKeyValue = SnapshotHelper.FindMetadata(snapobj, "ns_app_consistent_object_ids");
            if (nsKeyValue != null)
            {
                message = string.Format(" Processing Snapshot metadata value '{0}' snapshot name '{1}'", nsKeyValue.Value, snapobj.Name);

                Log.Verbose(message);
                // For example, "\A\B\C<tab>D\E" gives "A\B\C" and "D\E". B and C are checked as
                // instance and database, and D and E likewise.
                string[] value = nsKeyValue.Value.Split('\t');

                foreach (var dk in value)
                {
                    string dvalue = dk.Trim(new char[] { '\\' });

                    string[] instanceAndDBName = dvalue.Split('\\');
                    if (instanceAndDBName.Length == 2)
                    {
                        foreach (string instanceName in InstanceToClone)
                        {
                            if (string.Equals(instanceAndDBName[0], instanceName, StringComparison.OrdinalIgnoreCase))
                            {
                                AddToFinalSnapshotToCloneList(finalSnapshotsToClone, snapobj);
                                LogInstanceNameFoundInSnapshot(snapobj, instanceName, "old");
                            }
                        }

                        foreach (string dbName in DbToClone)
                        {
                            if (string.Equals(instanceAndDBName[1], dbName, StringComparison.OrdinalIgnoreCase))
                            {
                                AddToFinalSnapshotToCloneList(finalSnapshotsToClone, snapobj);
                                LogDbNameFoundInSnapshot(snapobj, dbName, "old");
                            }
                        }
                    }
                    else if (instanceAndDBName.Length > 2)
                    {
                        // Three or more parts take this branch; an entry with a single part,
                        // such as the empty one after a trailing tab, is skipped.
                        foreach (string instanceName in InstanceToClone)
                        {
                            if (string.Equals(instanceAndDBName[1], instanceName, StringComparison.OrdinalIgnoreCase))
                            {
                                AddToFinalSnapshotToCloneList(finalSnapshotsToClone, snapobj);
                                LogInstanceNameFoundInSnapshot(snapobj, instanceName, "old");
                            }
                        }

                        foreach (string dbName in DbToClone)
                        {
                            if (string.Equals(instanceAndDBName[2], dbName, StringComparison.OrdinalIgnoreCase))
                            {
                                AddToFinalSnapshotToCloneList(finalSnapshotsToClone, snapobj);
                                LogDbNameFoundInSnapshot(snapobj, dbName, "old");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the tab-separated "winapp_ns_db_paths" value. In each entry, the text before the
        /// first comma is split on '@': the text after the last '@' is compared with
        /// InstanceToClone and the text before the first '@' with DbToClone. A missing key logs an
        /// empty value and adds nothing.
        /// </summary>
        private void FindAppAwareSnapshotsToClone(Dictionary<string, Snapshot> finalSnapshotsToClone, Snapshot snapobj)
        {
            NsKeyValue nsKeyValue = SnapshotHelper.FindMetadata(snapobj, "winapp_ns_db_paths");

            string message = string.Format("Processing Snapshot metadata value '{0}' snapshot name '{1}' ", nsKeyValue != null ? nsKeyValue.Value : string.Empty, snapobj.Name);
            bool snapshotFound = false;
            Log.Verbose(message);

            if (nsKeyValue != null)
            {
                string[] value = nsKeyValue.Value.Split('\t');
                foreach (string s in value)
                {
                    // For example, "sales@host\inst,x" gives "sales@host\inst", so the database is
                    // "sales" and the instance is "host\inst".
                    string instanceAndDBName = s.Split(',').First();
                    foreach (string instanceName in InstanceToClone)
                    {
                        if (string.Equals(instanceAndDBName.Split('@').Last(), instanceName, StringComparison.OrdinalIgnoreCase))
                        {
                            AddToFinalSnapshotToCloneList(finalSnapshotsToClone, snapobj);
                            snapshotFound = true;
                            LogInstanceNameFoundInSnapshot(snapobj, instanceName, "New");
                        }
                    }

                    foreach (string dbName in DbToClone)
                    {
                        if (string.Equals(instanceAndDBName.Split('@').First(), dbName, StringComparison.OrdinalIgnoreCase))
                        {
                            AddToFinalSnapshotToCloneList(finalSnapshotsToClone, snapobj);
                            snapshotFound = true;
                            LogDbNameFoundInSnapshot(snapobj, dbName, "New");
                        }
                    }
                }

                // The "not cloned" line is logged once per snapshot that has this key but matched
                // no filter.
                if (!snapshotFound)
                {
                    message = string.Format("No Valid DB or Instance Name found. Will Not Clone Snapshot Volume Name '{0}' Present in Snapshot Collection '{1}' "
                        , snapobj.VolName, snapobj.SnapCollectionName);
                    LogOnConsole(message, ConsoleColor.Cyan);
                    Log.Information(message);
                }
            }
        }

        /// <summary>
        /// Deduplicates by snapshot Id, so a snapshot that matches both an instance and a database
        /// is cloned once.
        /// </summary>
        private static void AddToFinalSnapshotToCloneList(Dictionary<string, Snapshot> finalSnapShotToClone, Snapshot snapobj)
        {
            if (!finalSnapShotToClone.ContainsKey(snapobj.Id))
            {
                finalSnapShotToClone.Add(snapobj.Id, snapobj);
            }
        }

        private static void LogInstanceNameFoundInSnapshot(Snapshot snapobj, string instanceName, string snapshotStyle)
        {
            var message = string.Format("Found '{2}' Style Snapshot for Instance name '{0}' snapshot ID '{1}' and volume Name '{3}'", instanceName, snapobj.Id, snapshotStyle, snapobj.VolName);
            LogOnConsole(message, ConsoleColor.Cyan);
            Log.Information(message);
        }

        private static void LogDbNameFoundInSnapshot(Snapshot snapobj, string dbName, string snapshotStyle)
        {
            var message = string.Format("Found '{2}' Style Snapshot for Sql Database name '{0}' snapshot name '{1}' and Volume Name '{3}' ", dbName, snapobj.Id, snapshotStyle, snapobj.VolName);
            LogOnConsole(message, ConsoleColor.Cyan);
            Log.Information(message);
        }

        /// <summary>
        /// In snapshot collection mode the array comes from the snapshot object. Otherwise it is
        /// the IP of the first volume of the entry whose key equals CurrentDBBeingCloned, ignoring
        /// case. The result is null when no entry matches.
        /// </summary>
        protected override IPAddress GetGroupMgmtIPInput()
        {
            if (IsSnapShotCollectionClone() && (DbSnapshotobj != null))
            {
                return IPAddress.Parse(DbSnapshotobj.ArrayMgmtIP);
            }

            foreach (var db in GetNimDBObj.DBVolColltoWorkon)
            {
                if (string.Equals(db.Key, CurrentDBBeingCloned, StringComparison.CurrentCultureIgnoreCase))
                {
                    return IPAddress.Parse(db.Value.Item2.ElementAt(0).GroupManagementIP);
                }
            }

            return null;
        }

        protected override void SetupNimSession(IPAddress GroupMgmtIP)
        {
            base.SetupNimSession(GroupMgmtIP);
        }

        protected override void Rollback()
        {
            base.Rollback();
        }

        /// <summary>
        /// Resets the filters and enforces that BaseAccessPath and AssignDriveLetter are not used
        /// together. Input then comes from piped database objects, else a piped snapshot, else
        /// names. In snapshot collection mode the collection is located; otherwise each named
        /// database is resolved to a volume collection. Every failure is logged and rethrown.
        /// </summary>
        protected override void ValidateInput()
        {
            try
            {
                DbToClone.Clear();
                InstanceToClone.Clear();
                string message = string.Empty;


                if ((string.IsNullOrEmpty(BaseAccessPath) == false && AssignDriveLetter.IsPresent == true))
                {
                    throw new Exception("BaseAccessPath and AssignDriveLetter are Mutually Exlusive. Please Provide only one of the Option");
                }

                if (NimDatabaseObj != null)
                {
                    ProcessPipedNimDbObj();
                }
                else
                {
                    if (NimDbSnapshotobj != null)
                    {
                        ProcessPipedNimDbSnapshotObj();
                    }
                    else
                    {
                        // The application defaults to "sql" and is lowercased here only for named
                        // input; the pipe paths set it themselves.
                        if (string.IsNullOrEmpty(this.Application))
                        {
                            Application = "sql";
                        }
                        else
                        {
                            Application = Application.ToLower();
                        }

                        if (!NimPSApplicationBase.ISApplicationSupported(Application))
                        {
                            throw new Exception("Application not supported");
                        }
                    }
                }

                // This runs after the pipe handling so that the DBName and Application it copies
                // already reflect piped objects.
                IntializeAndResetGetNimDatabseCmdletParams();

                if (IsSnapShotCollectionClone())
                {
                    ProcessGivenSnapshotCollection();
                    return;
                }

                // Per-database mode needs at least one name, so a call with neither names nor a
                // pipe stops here.
                if (DBName == null && SQLInstance == null)
                {
                    message = "No Dbname and SQLInstance provided. Please provide one of them";
                    Log.Error(message);
                    throw new ArgumentException(message);
                }

                message = string.Format("Finding all The releavant Database for the given Input");
                LogOnConsole(message, ConsoleColor.Cyan);
                Log.Information(message);

                //Preprocess all the input provided in database and sqlinstance
                if (SQLInstance != null)
                {
                    if (IsSnapShotCollectionClone())
                    {
                        // The boolean given to the SQL handler depends on the mode.
                        GetNimDBObj.SqlHandlerObj.ProcessGivenInstance(false);
                    }
                    else
                    {
                        GetNimDBObj.SqlHandlerObj.ProcessGivenInstance(true);
                    }
                }

                if (DBName != null)
                {
                    if (IsSnapShotCollectionClone())
                    {
                        GetNimDBObj.SqlHandlerObj.ProcessGivenDbNames(false);
                    }
                    else
                    {
                        GetNimDBObj.SqlHandlerObj.ProcessGivenDbNames(true);
                    }
                }

                // Each instance collected by the handler is resolved to the volume collections of
                // its databases, which fills DBVolColltoWorkon.
                foreach (var key in GetNimDBObj.SqlHandlerObj.PerInstanceDetail.Keys)
                {
                    GetNimDBObj.GetVolCollectionForDB(key, GetNimDBObj.SqlHandlerObj.PerInstanceDetail[key].ToArray(), Application);
                }

                if (IsSnapShotCollectionClone() == false && GetNimDBObj.DBVolColltoWorkon.Count > 0)
                {
                    CreateCloneNimVolumeCollectionObject();
                    // Setting the first key here gives GetGroupMgmtIPInput an array before the
                    // clone loop starts.
                    CurrentDBBeingCloned = GetNimDBObj.DBVolColltoWorkon.ElementAt(0).Key;
                }
                else
                {
                    if (IsSnapShotCollectionClone() == false)
                    {
                        // Per-database mode with nothing resolved is an error, so ValidateValues
                        // and Execute never see an empty work list from this path.
                        throw new Exception("No Valid Database Provided to work.Exiting");
                    }

                }
            }
            catch (Exception e)
            {
                Log.Error("ValidateInput() for DB failed with exception message {0} stack trace {1} ", e.Message, e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Turns each piped database into "instance/db", using the machine name when the instance
        /// is empty; for example "SQL01/sales". Application takes the lowercased DbType of the last
        /// object. DBName is replaced only when at least one object was piped.
        /// </summary>
        private void ProcessPipedNimDbObj()
        {
            string message = string.Empty;
            string snapshotCollToCreate = string.Empty;
            List<string> inputInstanceDbList = new List<string>();
            foreach (NimDatabase dbObj in NimDatabaseObj)
            {
                if (!string.IsNullOrEmpty(dbObj.DbInstanceName))
                {
                    inputInstanceDbList.Add(new StringBuilder(dbObj.DbInstanceName).Append('/').Append(dbObj.DbName).ToString().Trim());
                }
                else
                {
                    inputInstanceDbList.Add(new StringBuilder(Environment.MachineName).Append('/').Append(dbObj.DbName).ToString().Trim());
                }

                Application = dbObj.DbType.ToLower();
                
            }

            if (inputInstanceDbList.Count > 0)
            {
                DBName = new string[inputInstanceDbList.Count];
                inputInstanceDbList.ToArray().CopyTo(DBName, 0);
            }
        }
        /// <summary>
        /// Copies the snapshot's collection names and application into the parameters and keeps the
        /// object, so ProcessGivenSnapshotCollection skips the array search.
        /// </summary>
        private void ProcessPipedNimDbSnapshotObj()
        {
            string message = string.Empty;
            string snapshotCollToCreate = string.Empty;
            List<string> inputInstanceDbList = new List<string>();
            NimDatabaseSnapshot snapObj = NimDbSnapshotobj;
            SnapshotCollectionName = snapObj.SnapShotCollectionName;
            VolumeCollectionName = snapObj.VolumeCollectionName;
            Application = snapObj.Application.ToLower();
            DbSnapshotobj = snapObj;
            message = string.Format("Got Piped Snapshot Collection Name '{0}' to Workon.", SnapshotCollectionName);
            LogOnConsole(message, ConsoleColor.Cyan);
            Log.Information(message);
        }
        /// <summary>
        /// Without a piped snapshot, every configured array is searched for the named collection
        /// using the given filters, and the result is stored in DbSnapshotobj. No configured array,
        /// or no match, throws. In both cases the clone command is then created.
        /// </summary>
        private void ProcessGivenSnapshotCollection()
        {
            string message = string.Empty;
            if (DbSnapshotobj == null)
            {
                message = string.Format("Finding the given SnapshotCollection in Registered Array");
                LogOnConsole(message, ConsoleColor.Cyan);
                Log.Verbose(message);

                GetNimDataBaseSnapshotCmdlet nimDBSnapCmdlet = new GetNimDataBaseSnapshotCmdlet(CMDLET_NAME, MsgID.Cmdlets_DBClone, this);
                nimDBSnapCmdlet.GroupMgmtIP = GroupMgmtIP;
                // UInt32.MaxValue and an empty string are passed as the last two arguments of the
                // initialiser.
                GetNimDataBaseSnapshotCmdlet.IntializeNimDatabaseSnapshotCollObj(nimDBSnapCmdlet,SQLInstance,DBName,Application,UInt32.MaxValue,string.Empty);
                GetNimDataBaseSnapshotCmdlet.GetAllSnapshotCollectionDetails(nimDBSnapCmdlet, false);
                // The results come back in a static dictionary shared through the
                // GetNimDataBaseSnapshotCmdlet type; FindSnapshotCollection empties it after the
                // search.
                if (GetNimDataBaseSnapshotCmdlet.PerMgmtIPVolCollDetails.Count > 0)
                {
                    DbSnapshotobj = FindSnapshotCollection(GetNimDataBaseSnapshotCmdlet.PerMgmtIPVolCollDetails);
                }
                else
                {
                    message = string.Format("No Group Mgmt IP is configured on this host. Please Run Set-NWTConfiguration and configure the array IP");
                    throw new Exception(message);
                }

                if (DbSnapshotobj == null)
                {
                    message = string.Format("Given Snapshot Collection Name '{0}' is not having any Valid Database Snapshot Object.\nEither it is not present on Any Configured Array Or the Instance/Dbname is not present in that SnapCollection.\nLook into the log for More Detials. Please provide a valid snapshot collection name", SnapshotCollectionName);
                    throw new Exception(message);
                }
            }

            CreateCloneNimVolumeCollectionObject();
        }

        /// <summary>
        /// Walks each array's entry, first through the new-style map (Item1) and then the old-style
        /// map (Item2); Item3 is never read. It returns the first match. The shared dictionary is
        /// cleared on every path except a null argument.
        /// </summary>
        private NimDatabaseSnapshot FindSnapshotCollection(Dictionary<string, Tuple<Dictionary<string, List<NimDatabaseSnapshot>>, Dictionary<string, List<NimDatabaseSnapshot>>, Dictionary<string, List<NimDatabaseSnapshot>>>> perMgmtIPVolCollDetails)
        {
            string message = string.Empty;
            NimDatabaseSnapshot snapDBObj = null;
            if (perMgmtIPVolCollDetails == null)
            {
                return snapDBObj;
            }

            Tuple<Dictionary<string, List<NimDatabaseSnapshot>>, Dictionary<string, List<NimDatabaseSnapshot>>, Dictionary<string, List<NimDatabaseSnapshot>>> snapCollDetailsInVolColl;
            foreach ( string mgmtIpAddr in perMgmtIPVolCollDetails.Keys)
            {
                if (perMgmtIPVolCollDetails.TryGetValue(mgmtIpAddr, out snapCollDetailsInVolColl))
                {
                    if (snapCollDetailsInVolColl.Item1.Count != 0 || snapCollDetailsInVolColl.Item2.Count != 0)
                    {
                        // The enumerator is advanced in step with the loop over Keys, which follow
                        // the same order, so enumKVPair is the entry for volCollID and is used
                        // only for the log text.
                        var newStyleEnumerator = snapCollDetailsInVolColl.Item1.GetEnumerator();
                        foreach (var volCollID in snapCollDetailsInVolColl.Item1.Keys)
                        {
                            newStyleEnumerator.MoveNext();
                            var enumKVPair = newStyleEnumerator.Current;
                            snapDBObj = FindGivenSnapshotCollectionInVolCollID(snapCollDetailsInVolColl.Item1, volCollID, mgmtIpAddr);
                            if (snapDBObj != null)
                            {
                                message = string.Format("Given Snapshot Collection '{0}' is present in New Style Snapshot Collection (With Metadata), Volume Collection Name '{1}', nimdbsnapshot volcoll name is '{2}'",
                                    SnapshotCollectionName, enumKVPair.Value.First().VolumeCollectionName, snapDBObj.VolumeCollectionName);
                                Log.Information(message);
                                LogOnConsole(message, ConsoleColor.Green);
                                perMgmtIPVolCollDetails.Clear();
                                return snapDBObj;
                            }
                        }

                        var oldStyleEnumerator = snapCollDetailsInVolColl.Item2.GetEnumerator();
                        foreach (var volCollID in snapCollDetailsInVolColl.Item2.Keys)
                        {
                            oldStyleEnumerator.MoveNext();
                            var enumKVPair = oldStyleEnumerator.Current;
                            snapDBObj = FindGivenSnapshotCollectionInVolCollID(snapCollDetailsInVolColl.Item2, volCollID, mgmtIpAddr);
                            if (snapDBObj != null)
                            {
                                message = string.Format("Given Snapshot Collection '{0}' is Present in Old Style Snapshot Collection (No Metadata), Volume Collection Name '{1}' ",
                                  SnapshotCollectionName, enumKVPair.Value.First().VolumeCollectionName);
                                Log.Information(message);
                                LogOnConsole(message, ConsoleColor.Green);
                                perMgmtIPVolCollDetails.Clear();
                                return snapDBObj;
                            }
                        }
                    }
                }
            }
            perMgmtIPVolCollDetails.Clear();
            return snapDBObj;

        }

        /// <summary>
        /// Returns the first snapshot under the given volume collection ID whose snapshot
        /// collection name, array IP and volume collection name all match the parameters, ignoring
        /// case. An empty map or a missing ID gives null.
        /// </summary>
        private NimDatabaseSnapshot FindGivenSnapshotCollectionInVolCollID(Dictionary<string, List<NimDatabaseSnapshot>> snaplCollDetails, string volCollObjID, string mgmtIP)
        {
            string message = string.Empty;
            if (snaplCollDetails == null || snaplCollDetails.Count == 0)
            {
                message = "Nothing to Find as Snap Coll list is empty";
                LogOnConsole(message, ConsoleColor.Red);
                Log.Information(message);
                return null;
            }

            List<NimDatabaseSnapshot> snapCollList;

            if (snaplCollDetails.TryGetValue(volCollObjID, out snapCollList))
            {
                foreach (NimDatabaseSnapshot snapDB in snapCollList)
                {
                    if (string.Equals(snapDB.SnapShotCollectionName, SnapshotCollectionName, StringComparison.CurrentCultureIgnoreCase)
                        && string.Equals(snapDB.ArrayMgmtIP, GroupMgmtIP.ToString(), StringComparison.CurrentCultureIgnoreCase)
                        && string.Equals(snapDB.VolumeCollectionName, VolumeCollectionName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        message = string.Format("Found valid snapshot collection for snapshot collection Name '{0}' in Volume collection ID '{1}' and Vol Coll name '{2}' and Mgmt Ip '{3}'", SnapshotCollectionName, volCollObjID,
                                snapDB.VolumeCollectionName, GroupMgmtIP.ToString());
                        Log.Information(message);
                        return snapDB;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Chooses the mode and swallows every exception that reaches this level. Both modes log
        /// their own failures, and the per-database path has already rolled back in its finally
        /// block.
        /// </summary>
        protected override void Execute()
        {
            try
            {
                if (IsSnapShotCollectionClone())
                {
                    DoSnapShotCollectionClone();
                }
                else
                {
                    DoVolCollSnapSnapshotAndClone();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Needs ValidateInput to have created the clone command. It copies this cmdlet's settings
        /// into that command and then runs the command's own value and input validation, in that
        /// order.
        /// </summary>
        protected override void ValidateValues()
        {
            IntializeCloneNimVolumeCollectionObject();
            InvokeCloneNimVolCollObj.WrapperValidateValues();
            InvokeCloneNimVolCollObj.WrappeValidateInput();
        }

        /// <summary>
        /// Delegates to the clone command, so the command must exist and have been configured
        /// first.
        /// </summary>
        public override void SetupStorageConnection()
        {
            InvokeCloneNimVolCollObj.SetupStorageConnection();
        }


    }

}
