/*
 * Collects database snapshot collections from every array group configured on the host, filters
 * them by SQL instance, database, host name, time window and replica state, and writes the matches
 * to the PowerShell pipeline. BeginGetDatabaseSnapshotOperation starts one worker thread per group
 * management IP. Each worker opens its own session, splits the array's volume collections into
 * those with and without metadata, queries their snapshot collections and turns each one into a
 * NimDatabaseSnapshot. Results go into static dictionaries that all workers and all instances
 * share, guarded by Lock and cleared at the start of every run. The main thread prints the
 * per-array summary only after every worker has ended, so the parameter fields must be set before
 * the run starts, either by parameter binding or by IntializeNimDatabaseSnapshotCollObj.
 */
using Alvivia.Common.Logging;
using Alvivia.Powershell.Application;
using Alvivia.Powershell.DataObjects;
using Alvivia.Powershell.Helper;
using MellaTia;
using Alvivia.RestHelper;
using Alvivia.WinStorageMgmt;
using PelreRix.WS;
using PelreRix.WS.V1;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management.Automation;
using System.Net;
using System.Runtime;
using System.Text;
using System.Threading;

namespace Alvivia.Powershell.Cmdlets
{
    /// <summary>
    /// singleton
    /// NimDatabaseSnapshotCollection
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "NimDatabaseSnapshot", SupportsShouldProcess = true,
        DefaultParameterSetName = "ByNimbleDatabaseSnapshotName")]
    public class GetNimDataBaseSnapshotCmdlet : NimPSApplicationBase, IDisposable
    {
        /// <summary>
        /// 'Get-NimDatabaseSnapshot' cmdlet name
        /// </summary>
        private static readonly string CMDLET_NAME = "Get-NimDatabaseSnapshot";
        static string m_previousGroupMgmtIp = string.Empty;
        /// <summary>
        /// Shared monitor for every write to the static result dictionaries. Worker threads run
        /// PopulatePerMgmtIPDetails and AddSnapCollToDictionary at the same time, and both take
        /// this lock before touching shared state.
        /// </summary>
        static object _lock = new object();
        /// <summary>
        /// Limits how many worker threads run GetDatabaseSnapshotCollectionDetails at once.
        /// BeginGetDatabaseSnapshotOperation replaces it with one sized to the number of arrays, so
        /// in practice every worker can enter together.
        /// </summary>
        static Semaphore semaphore = new Semaphore(10, 10);
       
        //needed for 3.2+:singleton
        static Dictionary<string, Tuple<Dictionary<string,
            List<NimDatabaseSnapshot>>, Dictionary<string, List<NimDatabaseSnapshot>>,
            Dictionary<string, List<NimDatabaseSnapshot>>>> perMgmtIPVolCollDetails =
            new Dictionary<string, Tuple<Dictionary<string, List<NimDatabaseSnapshot>>,
                Dictionary<string, List<NimDatabaseSnapshot>>,
                Dictionary<string, List<NimDatabaseSnapshot>>>>();
        /// <summary>
        /// Every NimDatabaseSnapshot added in the current run, keyed by snapshot collection ID,
        /// across all arrays. AddSnapCollToDictionary checks it so the same snapshot collection
        /// reached twice is not listed twice. Cleared at the start of each run.
        /// </summary>
        static Dictionary<string, NimDatabaseSnapshot> m_nimDbSnapshotObjDict =
            new Dictionary<string, NimDatabaseSnapshot>();
        
        /// <summary>
        /// Group management IP taken from the caller. When it is one of the IPs registered on the
        /// host, the run is restricted to that single array.
        /// </summary>
        IPAddress m_groupMgmtIP;

        /// <summary>
        /// Database names to match, 1 to 215 characters each. A plain name matches the database in
        /// any instance, while a name of the form "Instance/Db" must match both parts.
        /// </summary>
        [ValidateLength(1, 215)]
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByNimbleDatabaseSnapshotName")]
        public string[] DBName;

        /// <summary>
        /// SQL instance names to match. When both this and DBName are null, every database snapshot
        /// collection is returned.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false,
            ParameterSetName = "ByNimbleDatabaseSnapshotName")]
        [ValidateNotNullOrEmpty]
        public string[] SQLInstance;

        /// <summary>
        /// Upper bound on how many results are kept or printed per volume collection. ValidateInput
        /// turns 0 (unset) into uint.MaxValue, so an unset value means no limit.
        /// </summary>
        [ValidateRange(Constants.MAXOBJECTS_MIN_VALUE, Constants.MAXOBJECTS_MAX_VALUE)]
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false,
            ParameterSetName = "ByNimbleDatabaseSnapshotName")]
        public uint MaxObjects;

        /// <summary>
        /// Start of the creation-time window. An unset DateTime (year 1, DateTime.MinValue) means
        /// no lower bound.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false,
            ParameterSetName = "ByNimbleDatabaseSnapshotName")]
        public DateTime From;

        /// <summary>
        /// End of the creation-time window. Year 1 means unset, and the code temporarily overwrites
        /// this field while it runs queries.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false,
            ParameterSetName = "ByNimbleDatabaseSnapshotName")]
        [ValidateNotNullOrEmpty]
        public DateTime To;

        /// <summary>
        /// Restricts the query to replica snapshot collections. ValidateInput rejects it together
        /// with NoReplica.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
        public SwitchParameter OnlyReplica;

        /// <summary>
        /// Excludes replica snapshot collections. It is mutually exclusive with OnlyReplica.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
        [ValidateNotNullOrEmpty]
        public SwitchParameter NoReplica;

        /// <summary>
        /// When not empty, only snapshot collections whose volume collection metadata names this
        /// host (the "winapp_ns_db_host" key) are kept and printed.
        /// </summary>
        private string m_getDetailsForHostname = string.Empty;

        /// <summary>
        /// Application type. ValidateInput defaults it to "sql" and lowercases it before checking
        /// it against the supported list.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByNimbleDatabaseSnapshotName")]
        [ValidateNotNullOrEmpty]
        public string Application = string.Empty;

        /// <summary>
        /// Constructor for calls made from other code rather than from PowerShell. The supplied
        /// PSCmdlet is kept in Pscmdlet, which PrintSnapCollObj uses to write objects and each
        /// worker passes into its own session object.
        /// </summary>
        public GetNimDataBaseSnapshotCmdlet(String cmdlet_name, MsgID ID, PSCmdlet pscmdletObj) : base(cmdlet_name, ID)
        {
            // Pscmdlet must be set before printing, because PrintSnapCollObj calls
            // Pscmdlet.WriteObject for every match.
            Pscmdlet = pscmdletObj;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public GetNimDataBaseSnapshotCmdlet()
            : base(GetNimDataBaseSnapshotCmdlet.CMDLET_NAME,
                  MsgID.PowerShell_InitiatorGroup__NOT_FOUND)
        {
        }

        /// <summary>
        /// Optional group management IP. It is consulted only by BeginGetDatabaseSnapshotOperation,
        /// to narrow the run to one registered array.
        /// </summary>
        public IPAddress GroupMgmtIP
        {
            get { return m_groupMgmtIP; }
            set { m_groupMgmtIP = value; }
        }

        /// <summary>
        /// Static view of the per-run dedup dictionary, shared by every instance of the cmdlet.
        /// </summary>
        public static Dictionary<string, NimDatabaseSnapshot> NimDbSnapshotObjDict
        {
            get { return m_nimDbSnapshotObjDict; }
            set { m_nimDbSnapshotObjDict = value; }
        }

        /// <summary>
        /// Host name filter, usually set through IntializeNimDatabaseSnapshotCollObj; null and
        /// empty both mean no host filtering.
        /// </summary>
        public string GetDetailsForHostname { get => m_getDetailsForHostname; set => m_getDetailsForHostname = value; }

        /// <summary>
        /// Results per array, keyed by management IP string. Item1 holds snapshots with metadata,
        /// Item2 snapshots without metadata, and Item3 every snapshot; each is keyed by volume
        /// collection ID. It is static, so a new run clears earlier results even when they came
        /// from another instance.
        /// </summary>
        public static Dictionary<string, Tuple<Dictionary<string, List<NimDatabaseSnapshot>>,
            Dictionary<string, List<NimDatabaseSnapshot>>, Dictionary<string, List<NimDatabaseSnapshot>>>>
            PerMgmtIPVolCollDetails
        {
            get
            {
                return perMgmtIPVolCollDetails;
            }

            set
            {
                perMgmtIPVolCollDetails = value;
            }
        }
        
        /// <summary>
        /// Lock object exposed with a setter. Replacing it while workers run would let two threads
        /// hold different monitors at once.
        /// </summary>
        public static object Lock
        {
            get
            {
                return _lock;
            }

            set
            {
                _lock = value;
            }
        }

        /// <summary>
        /// Exposed so BeginGetDatabaseSnapshotOperation can swap in a semaphore sized to the array
        /// count. The workers read the backing field directly.
        /// </summary>
        public static Semaphore Semaphore
        {
            get
            {
                return semaphore;
            }

            set
            {
                semaphore = value;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
        }


        /// <summary>
        /// Validate input
        /// </summary>
        protected override void ValidateInput()
        {
            // Normalises and checks the bound parameters before Execute runs. A rejected
            // combination throws, so no worker thread is ever started.
            string message = string.Empty;

            // An empty Application becomes "sql". Otherwise it is lowercased so the support check
            // and later comparisons do not depend on case.
            if (string.IsNullOrEmpty(Application))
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

            // OnlyReplica and NoReplica select opposite query modes in
            // FindRelevantSnapShotCollection, so giving both is refused here.
            if(NoReplica.IsPresent && OnlyReplica.IsPresent)
            {
                throw new Exception("OnlyReplica and NoReplica are Mutually Exlusive. Please Provide only one of the Option");
            }

            ValidateDateRanges(From, To);

            // This only informs the user; with neither filter set, ParseArrayVolCOllObjList takes
            // every volume collection that has metadata.
            if (DBName == null && SQLInstance == null)
            {
                message = "No Dbname and SQLInstance provided. Will Get The details for All Database";
                LogOnConsole(message, ConsoleColor.Cyan);
                Log.Information(message);
            }

            // Year 1 is DateTime.MinValue, the value of an unbound DateTime, so the order check
            // applies only when To was actually supplied.
            if (To.Year != 1)
            {
                if (From > To)
                {
                    message = "From DateTime cannot be Greater than To DateTime. Please Provide the Correct Time" +
                        " Range";
                    Log.Error(message);
                    throw new ArgumentException(message);
                }
            }

            // Turns an unset MaxObjects into "no limit". The later checks of the form count <
            // MaxObjects would otherwise keep nothing.
            if(MaxObjects == 0)
            {
                MaxObjects = uint.MaxValue;
            }

        }

        
        /// <summary>
        /// Returns no IP and leaves session setup and the OS check empty, because each worker
        /// thread opens and closes its own session per array in
        /// GetDatabaseSnapshotCollectionDetails.
        /// </summary>
        protected override IPAddress GetGroupMgmtIPInput()
        {
            return null;
        }
        protected override void SetupNimSession(IPAddress GroupMgmtIP) { }
        protected override void CheckAlviviaOSRequirement(string version) { }

        /// <summary>
        /// Execute the specific cmdlet's functionality
        /// </summary>
        protected override void Execute()
        {
            BeginGetDatabaseSnapshotOperation();
        }

        /// <summary>
        /// gets the snapshot colletion based on cmdlet parameters
        /// </summary>
        /// <param name="printResultOnconsole">false wont print anything on console</param>
        public void BeginGetDatabaseSnapshotOperation(bool printResultOnconsole = true)
        {
            // Starts one worker per target array, waits for all of them, then prints the combined
            // results when printResultOnconsole is true. Results stay in PerMgmtIPVolCollDetails
            // and NimDbSnapshotObjDict, so callers passing false can read them afterwards.
            List<Thread> threads = new List<Thread>();
            string message = string.Empty;
            int threadCount = 1;
            List<IPAddress> groupMgmtIPs;
            ParameterizedThreadStart ts;
            Thread t;
            bool isSomethingAlive;

            try
            {
                // The result dictionaries are static, so they must be emptied first. Otherwise
                // results and dedup entries from an earlier run would leak into this one.
                PerMgmtIPVolCollDetails.Clear();
                NimDbSnapshotObjDict.Clear();

                groupMgmtIPs = NWTConfigHelper.GetGrpMgmtIpsList();

                if (groupMgmtIPs.Count > 0)
                {
                    // Check if Group Mgmt IP that we got from PSDrive is valid
                    // in fetched group Mgmt IP list.
                    // If it is then pass it to the list other wise get all Group Mgmt Ip 
                    // from Registry.
                    if (IsGroupMgmtIPRegisteredOnHost(groupMgmtIPs, GroupMgmtIP))
                    {
                        groupMgmtIPs.Clear();
                        groupMgmtIPs.Add(GroupMgmtIP);
                    }

                    // The semaphore is recreated with as many slots as arrays, so no worker blocks
                    // in WaitOne waiting for another to finish.
                    Semaphore = new Semaphore(groupMgmtIPs.Count, groupMgmtIPs.Count);

                    foreach (IPAddress ip in groupMgmtIPs)
                    {
                        // Each thread gets its IP through Start(ip) and runs
                        // GetDatabaseSnapshotCollectionDetails. The instance fields (filters,
                        // MaxObjects, host name) are shared, read-only or nearly so, by all
                        // workers.
                        ts = new ParameterizedThreadStart(GetDatabaseSnapshotCollectionDetails);
                        t = new Thread(ts);
                        message = $"Worker Thread Num '{threadCount}' with ID '{t.ManagedThreadId}' " +
                            $"Spawned For Array '{ip.ToString()}' ";
                        Log.Verbose(message);
                        threadCount += 1;
                        t.Name = message;
                        threads.Add(t);
                        t.Start(ip);
                    }
                }
                else
                {
                    message = $"No Group Mgmt IP is configured on this host. " +
                        $"Please Run Set-NWTConfiguration and configure the array IP";

                    LogOnConsole(message, ConsoleColor.Red);
                    Log.Warning(message);
                    // Even after this early return the finally block runs. With no threads, the
                    // wait loop does one empty pass and the print finds an empty result set.
                    return;
                }
            }
            catch (Exception ex)
            {
                // An exception raised while building the thread list is only shown. Threads
                // already started are still awaited in the finally block.
                LogOnConsole(ex.Message, ConsoleColor.Red);
            }
            finally
            {
                // Need to Keep this Thread Running till the thread spawned above doesn't finish.
                isSomethingAlive = true;
                // Waits until no worker is alive. Each pass joins every thread for up to 500 ms
                // and then scans them; the first live thread it finds sets the flag and ends the
                // scan, so the loop stops only when every thread has exited.
                do
                {
                    foreach(Thread thread in threads)
                    {
                        message = $"Main thread with id '{Thread.CurrentThread.ManagedThreadId}' " +
                      $"waiting for worker thread id '{thread.ManagedThreadId}' ";
                        Log.Verbose(message);
                        // The 500 ms timeout keeps the main thread logging its progress instead of
                        // blocking forever on one thread.
                        thread.Join(500);
                    }

                    foreach (Thread thread in threads)
                    {
                        if (!thread.IsAlive)
                        {
                            isSomethingAlive = false;
                        }
                        if (thread.IsAlive)
                        {
                            isSomethingAlive = true;
                            break;
                        }
                    }
                } while (isSomethingAlive && threads.Count > 0);

                // Printing happens only after every worker is done, so
                // PrintDatabaseSnapshotDetails sees the results of all arrays.
                if (printResultOnconsole)
                {
                    PrintDatabaseSnapshotDetails();
                }


                message = $"Main thread with id '{Thread.CurrentThread.ManagedThreadId}' Exiting";
                Log.Verbose(message);
            }

        }


        /// <summary>
        /// Returns true when iptoSearch appears in mgmtIP, compared by string form ignoring case.
        /// It returns false for a null or empty list or a null IP.
        /// </summary>
        bool IsGroupMgmtIPRegisteredOnHost(List<IPAddress> mgmtIP, IPAddress iptoSearch)
        {
            if (mgmtIP == null || mgmtIP.Count == 0 || iptoSearch == null ||
                string.IsNullOrEmpty(iptoSearch.ToString()))
            {
                return false;
            }

            foreach (IPAddress ip in mgmtIP)
            {
                if (string.Equals(ip.ToString(), iptoSearch.ToString(),
                    StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// gets all the snapshot collection for all pools corresponding to given GroupMgmt
        /// IP.
        ///
        /// Calls the 'BeginGetDatabaseSnapshotOperation()'
        /// </summary>
        /// <param name="getNimDBSnapshotObj">Cmdlet object</param>
        public static void GetAllSnapshotCollectionDetails(GetNimDataBaseSnapshotCmdlet
            getNimDBSnapshotObj, bool printOnConsole)
        {
            // Lets static callers run the full multi-array query on an object they prepared with
            // IntializeNimDatabaseSnapshotCollObj.
            getNimDBSnapshotObj.BeginGetDatabaseSnapshotOperation(printOnConsole);
        }

        /// <summary>
        /// Intializes Cmdlet Object
        /// </summary>
        /// <param name="getNimDBSnapshotCollObj">cmdlet Object</param>
        /// <param name="sqlInstance">instance name</param>
        /// <param name="dbName">database name</param>
        /// <param name="application">application type</param>
        /// <param name="maxvalue">max vol coll to get (not user define from cmdlet)</param>
        public static void
            IntializeNimDatabaseSnapshotCollObj(GetNimDataBaseSnapshotCmdlet
            getNimDBSnapshotCollObj, string[] sqlInstance, string[] dbName, string application,
            uint maxvalue = UInt32.MaxValue, string hostname =  null)
        {
            // Writes the filters straight into the public fields, skipping ValidateInput. The
            // defaults therefore matter: maxvalue defaults to uint.MaxValue (no limit) and a null
            // hostname means no host filter.
            getNimDBSnapshotCollObj.SQLInstance = sqlInstance;
            getNimDBSnapshotCollObj.DBName = dbName;
            getNimDBSnapshotCollObj.Application = application;
            getNimDBSnapshotCollObj.MaxObjects = maxvalue;
            getNimDBSnapshotCollObj.GetDetailsForHostname = hostname;
        }

        /// <summary>
        /// Gets the snapshot Collection from given Nimble Array with cmdlet parameters provided
        /// </summary>
        /// <param name="arrayMgmtIP">Array To get volume from</param>
        private void GetDatabaseSnapshotCollectionDetails(Object arrayMgmtIP)
        {
            // Worker thread body for one array. It waits on the semaphore, opens a private
            // session, gathers and classifies that array's volume and snapshot collections, and
            // publishes them under the array's IP in PerMgmtIPVolCollDetails. The semaphore is
            // released on both the success path and the exception path.
            string message = string.Empty;
            // Volume collections that have metadata, keyed by ID. They are scanned for new-style
            // snapshot collections.
            Dictionary<string, VolumeCollection> perVolCollsnapCollWithMetadata
                = new Dictionary<string, VolumeCollection>();
            // Volume collections without metadata, keyed by ID. Volume collections from the first
            // dictionary that turn out to hold snapshot collections without metadata are added
            // here too.
            Dictionary<string, VolumeCollection> perVolCollsnapCollWithoutMetadata
                = new Dictionary<string, VolumeCollection>();
            // Every NimDatabaseSnapshot found on this array, keyed by volume collection ID. It
            // becomes Item3 of the per-IP tuple and drives printing.
            Dictionary<string, List<NimDatabaseSnapshot>> perVolCollNimDBSnapshotDetails
                = new Dictionary<string, List<NimDatabaseSnapshot>>();
            Dictionary<string, List<NimDatabaseSnapshot>> perVolCollsnapCollDetailsWithMetadata
                = new Dictionary<string, List<NimDatabaseSnapshot>>();
            Dictionary<string, List<NimDatabaseSnapshot>> perVolCollsnapCollDetailsWithoutMetadata
                 = new Dictionary<string, List<NimDatabaseSnapshot>>();

            NimPSApplicationBase obj = null;

            try
            {
                semaphore.WaitOne();

                if (arrayMgmtIP == null || arrayMgmtIP.GetType() != typeof(IPAddress))
                {
                    Log.Error($"Wrong parameter type provided for object. expected IPaddress, got '{arrayMgmtIP.GetType()}'");
                    return;
                }

                // A fresh NimPSApplicationBase per thread gives each worker its own session and
                // helpers, so threads do not share a connection.
                obj = new NimPSApplicationBase(CMDLET_NAME,
                              MsgID.PowerShell_InitiatorGroup__NOT_FOUND, Pscmdlet);

                obj.WrapperForSetupSession((IPAddress)arrayMgmtIP);

                // Only the volume collection fields listed in GetVolCollFields are requested.
                // Later code reads Name, Id, AppSync and Metadata from these objects.
                List<VolumeCollection> genVolCollObjList = NimPSApplicationBase.
                    GetAllVolumeCollection((IPAddress)arrayMgmtIP, obj.VolumeHelper, GetVolCollFields());

                // Splits the array's volume collections into those with metadata and those
                // without. GetValidSnapshotCollection then queries their snapshot collections and
                // fills the three per-volume-collection dictionaries.
                FindRelevantVolumeCollection(perVolCollsnapCollWithMetadata, perVolCollsnapCollWithoutMetadata, genVolCollObjList);

                Log.Information($"Succefully parsed all the volume collection for given Array '{arrayMgmtIP.ToString()}'");

                GetValidSnapshotCollection(arrayMgmtIP.ToString(), obj, perVolCollsnapCollWithMetadata,
                    perVolCollsnapCollWithoutMetadata, perVolCollsnapCollDetailsWithMetadata,
                    perVolCollsnapCollDetailsWithoutMetadata,perVolCollNimDBSnapshotDetails);
           

                // Publishes this array's three dictionaries under its IP. Only the two
                // VolumeCollection lookups are cleared below; the published dictionaries stay
                // alive.
                PopulatePerMgmtIPDetails(arrayMgmtIP.ToString(), perVolCollsnapCollDetailsWithMetadata,
                    perVolCollsnapCollDetailsWithoutMetadata,perVolCollNimDBSnapshotDetails);

                message = $"Successfully Processed  all the Snapshot Collection for given Array '{arrayMgmtIP.ToString()}'";

                LogOnConsole(message, ConsoleColor.Green);
                Log.Information(message);
                perVolCollsnapCollWithMetadata.Clear();
                perVolCollsnapCollWithoutMetadata.Clear();
                // The session is closed here and obj set to null, so the finally block does not
                // close it a second time. On failure the finally block closes it instead.
                CloseNimSession(obj.AlviviaSession, false);
                obj = null;
                Log.Information($"Succefully Closed the Nimble Session for Mgmt Array '{arrayMgmtIP.ToString()}'");
                message = $"exiting thread '{Thread.CurrentThread.ManagedThreadId}' ";
                Log.Verbose(message);
                semaphore.Release();
            }
            catch (Exception ex)
            {
                GroupMgmtServerException groupMgmtEx;
                StringBuilder errorMsg;
                // Turns the exception into a readable message, including group management server
                // errors. The failure is reported for this array only; other workers carry on.
                InvokeNimDatabaseCloneCmdlet.GetGroupMgmtExceptionMsg(ex, out groupMgmtEx, out errorMsg);

                message = $"Thread ID : '{Thread.CurrentThread.ManagedThreadId}' " +
                         $"GetDatabaseSnapshotDetails() failed with exception message '{ errorMsg}' ";

                Log.Error(new StringBuilder(message).Append("stack trace is \n").Append(ex.StackTrace).ToString());
                LogOnConsole(message, ConsoleColor.Red);
              
                message = $"exiting thread '{Thread.CurrentThread.ManagedThreadId}' ";
                Log.Verbose(message);
                semaphore.Release();
            }
            finally
            {
                if (obj != null)
                {
                    CloseNimSession(obj.AlviviaSession, false);
                }
            }
        }

        /// <summary>
        /// Field list for the volume collection query. It limits the response to what
        /// ParseArrayVolCOllObjList and CreateNimDatabaseSnapshotObj read.
        /// </summary>
        private HashSet<string> GetVolCollFields()
        {
            HashSet<string> fields = new HashSet<string>
            {
                VolumeCollection.NAME,
                VolumeCollection.ID,
                VolumeCollection.SNAPCOLL_COUNT,
                VolumeCollection.APP_SYNC,
                VolumeCollection.METADATA
            };
            return fields;
        }

        /// <summary>
        /// Prints
        /// Key--> Volume Collection Name
        /// Value --> List of Snapshot Collection exist for that volume Collection
        /// On the console
        /// </summary>
        private void PrintDatabaseSnapshotDetails()
        {
            // Prints one section per array and one subsection per volume collection in Item3,
            // using PrintSnapshotCollection. An array is reported as having no result when both
            // its metadata (Item1) and non-metadata (Item2) dictionaries are empty.
            string message = string.Empty;

            Tuple<Dictionary<string, List<NimDatabaseSnapshot>>, Dictionary<string, List<NimDatabaseSnapshot>>,
                Dictionary<string, List<NimDatabaseSnapshot>>> tempSnaplCollDetails;

            foreach (string mgmtIP in PerMgmtIPVolCollDetails.Keys)
            {
                message = $"------------------ Summary of Database SnapShotCollection For Management Array '{mgmtIP}' -----------------";
                LogOnConsole(message, ConsoleColor.Green);
                if (PerMgmtIPVolCollDetails.TryGetValue(mgmtIP, out tempSnaplCollDetails))
                {
                    if (tempSnaplCollDetails.Item1.Count == 0 && tempSnaplCollDetails.Item2.Count == 0)
                    {
                        LogOnConsole("No result found for the given query", ConsoleColor.Green);
                    }
                    else
                    {
                        // The enumerator and the foreach walk the same dictionary with no change
                        // in between, so they advance in step and Current holds the pair for
                        // volCollObjIDKey. Every list holds at least one snapshot because
                        // AddNimDbSnapshotToDictionary creates lists with one item, so First() is
                        // safe.
                        var enumerator = tempSnaplCollDetails.Item3.GetEnumerator();
                        foreach (string volCollObjIDKey in tempSnaplCollDetails.Item3.Keys)
                        {
                            enumerator.MoveNext();
                            var enumeratorCurrent = enumerator.Current;
                            // Dont Change the below message. it is used in per cmdlet engine code
                            message = $"------------------ Snapshot Collection Details for  " +
                                $"Volume Collection Name '{enumeratorCurrent.Value.First().VolumeCollectionName}'" +
                                $" -----------------";
                            PrintSnapshotCollection(message, tempSnaplCollDetails.Item3, volCollObjIDKey, mgmtIP);
                        }
                    }
                }
                else
                {
                    LogOnConsole("No result found for the given query", ConsoleColor.Red);
                }
            }
        }

        /// <summary>
        /// Prints the new-style (Item1) and then the old-style (Item2) results of one array, each
        /// under its own heading. It uses the same enumerator-in-step pattern to read the volume
        /// collection name.
        /// </summary>
        private void PrintNewAndOldStyleNimDbSnapshotDetails(string mgmtIP, Tuple<Dictionary<string, List<NimDatabaseSnapshot>>,
            Dictionary<string, List<NimDatabaseSnapshot>>,Dictionary<string, List<NimDatabaseSnapshot>>>
            tempSnaplCollDetails)
        {
            string message = string.Empty;
            var enumerator = tempSnaplCollDetails.Item1.GetEnumerator();

            foreach (string volCollObjIDKey in tempSnaplCollDetails.Item1.Keys)
            {
                enumerator.MoveNext();
                var enumeratorCurrent = enumerator.Current;

                message = $"------------------ New Style Snapshot Collection Details for " +
                    $"Volume Collection Name '{enumeratorCurrent.Value.First().VolumeCollectionName}'" +
                    $" -----------------";
                PrintSnapshotCollection(message, tempSnaplCollDetails.Item1, volCollObjIDKey, mgmtIP);
            }

            enumerator = tempSnaplCollDetails.Item2.GetEnumerator();
            foreach (string volCollObjIDKey in tempSnaplCollDetails.Item2.Keys)
            {
                enumerator.MoveNext();
                var enumeratorCurrent = enumerator.Current;
                message = $"------------------ Old Style Snapshot Collection Details for  " +
                    $"Volume Collection Name '{enumeratorCurrent.Value.First().VolumeCollectionName}'" +
                    $" -----------------";
                PrintSnapshotCollection(message, tempSnaplCollDetails.Item2, volCollObjIDKey, mgmtIP);
            }
        }

        /// <summary>
        /// Prints one volume collection's snapshots once for each requested instance and once for
        /// each requested database. With no instance or database filter it prints once, by host
        /// name if one is set, otherwise everything.
        /// </summary>
        private void PrintSnapshotCollection(string message, Dictionary<string, List<NimDatabaseSnapshot>>
            SnaplCollDetails, string volCollObjID, string mgmtIP)
        {
            bool result = false;

            LogOnConsole(message, ConsoleColor.Green);

            if (SnaplCollDetails == null || SnaplCollDetails.Count == 0)
            {
                message = "Nothing to Print";
                LogOnConsole(message, ConsoleColor.Red);
                Log.Information(message);
                return;
            }

            // When both SQLInstance and DBName are given, both loops run, so a snapshot that
            // matches both filters is written to the pipeline twice.
            if (SQLInstance != null)
            {
                foreach (string currInstanceObj in SQLInstance)
                {
                    message = $"------------------ Detail for Instance Name '{currInstanceObj}' on Array '{mgmtIP}' -----------------";
                    LogOnConsole(message, ConsoleColor.Green);
                    result = PrintSnapCollObj(SnaplCollDetails, volCollObjID, currInstanceObj, matchDbName: false);
                    if (!result)
                    {
                        LogOnConsole("No result found for the given query", ConsoleColor.Green);
                    }
                }
            }

            if (DBName != null)
            {
                foreach (string currDBObj in DBName)
                {
                    message = $"------------------ Detail for Database Name '{currDBObj}' on Array '{mgmtIP}' -----------------";
                    LogOnConsole(message, ConsoleColor.Green);
                    // "Instance/Db" names need both parts to match. A plain name takes the else
                    // branch, where Split('/').Last() returns the whole name and matchDbName is
                    // true by default.
                    if (currDBObj.Contains('/'))
                    {
                        result = PrintSnapCollObj(SnaplCollDetails, volCollObjID, currDBObj, matchDbName: false,
                            matchDbANdInstanceName: true);
                    }
                    else
                    {
                        result = PrintSnapCollObj(SnaplCollDetails, volCollObjID, currDBObj.Split('/').Last());
                    }

                    if (!result)
                    {
                        LogOnConsole("No result found for the given query", ConsoleColor.Green);
                    }
                }
            }

            // An empty toSearch with matchHostName false makes PrintSnapCollObj write every
            // snapshot, up to MaxObjects.
            if (DBName == null && SQLInstance == null)
            {
               if(!string.IsNullOrEmpty(GetDetailsForHostname))
                {
                    result = PrintSnapCollObj(SnaplCollDetails, volCollObjID,
                        GetDetailsForHostname, matchDbName: false, matchHostName: true);
                }
               else
                {
                    result = PrintSnapCollObj(SnaplCollDetails, volCollObjID, string.Empty,
                        matchDbName: false);
                }

                if (!result)
                {
                    LogOnConsole("No result found for the given query", ConsoleColor.Green);
                }
            }
        }

        /// <summary>
        /// Writes the snapshots stored under volCollObjID that pass the selected filter, stopping
        /// once MaxObjects have been written. It returns true if at least one was written. Filters
        /// are tried in order: host name, database name, both database and instance, then instance
        /// only.
        /// </summary>
        private bool PrintSnapCollObj(Dictionary<string, List<NimDatabaseSnapshot>> SnaplCollDetails,
            string volCollObjID, string toSearch, bool matchDbName = true, bool matchHostName = false,
            bool matchDbANdInstanceName = false)
        {
            uint totalCount = 0;
            bool result = false;

            if (SnaplCollDetails.TryGetValue(volCollObjID, out List<NimDatabaseSnapshot> SnaplCollList))
            {
                foreach (NimDatabaseSnapshot obj in SnaplCollList)
                {
                    if (totalCount < MaxObjects)
                    {
                        // An empty toSearch without host matching skips every filter, and each
                        // object counts towards MaxObjects.
                        if (!string.IsNullOrEmpty(toSearch) || matchHostName)
                        {
                            if (matchHostName)
                            {
                                if (!string.Equals(obj.DbHostName, toSearch, StringComparison.OrdinalIgnoreCase))
                                {
                                    continue;
                                }
                            }
                            else if (matchDbName)
                            {
                                // DbName holds a comma-joined list, for example "sales,hr".
                                // Searching "HR" splits it and matches case-insensitively.
                                string[] buffer = obj.DbName.Split(',');

                                if (!IsStringPresent(buffer, toSearch))
                                {
                                    continue;
                                }
                            }
                            else if (matchDbANdInstanceName)
                            {
                                string[] dbName = obj.DbName.Split(',');
                                string[] instanceName = obj.DbInstanceName.Split(',');

                                // ParseDbName splits "Instance/Db"; its last element must appear
                                // among the database names and its first among the instance names.
                                string[] buffer = SqlHandler.ParseDbName(toSearch);

                                if (!IsStringPresent(dbName, buffer.Last()))
                                {
                                    continue;
                                }

                                if (!IsStringPresent(instanceName, buffer.First()))
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                string[] buffer = obj.DbInstanceName.Split(',');

                                if (!IsStringPresent(buffer, toSearch))
                                {
                                    continue;
                                }

                            }
                        }

                        // Output goes through the stored Pscmdlet. Objects therefore reach the
                        // pipeline of the cmdlet that started the run, even when this instance was
                        // built by other code.
                        Pscmdlet.WriteObject(obj, enumerateCollection: true);
                        result = true;
                        totalCount += 1;
                    }
                }

                if (totalCount > 0)
                {
                    var message = $"Total Count = '{totalCount}'";
                    LogOnConsole(message, ConsoleColor.Green);
                }
            }

            return result;
        }
        /// <summary>
        /// Exact, case-insensitive membership test. An empty or null search value never matches.
        /// </summary>
        private bool IsStringPresent(string[] buffer, string toSearch)
        {
            if (string.IsNullOrEmpty(toSearch))
            {
                return false;
            }

            foreach (string dbName in buffer)
            {
                if (string.Equals(dbName, toSearch, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Stores one array's three result dictionaries under its IP. If the IP is already present,
        /// the first set is kept and the new one is only logged. This runs under Lock because every
        /// worker writes to the same static dictionary.
        /// </summary>
        private void PopulatePerMgmtIPDetails(string mgmtIP, Dictionary<string, List<NimDatabaseSnapshot>> perVolCollsnapCollWithMetadata,
            Dictionary<string, List<NimDatabaseSnapshot>> perVolCollsnapCollWithoutMetadata, Dictionary<string, List<NimDatabaseSnapshot>>
            perVolCollNimDBSnapshotDetails)
        {
            string message = string.Empty;
            lock (Lock)
            {
                Log.Information($"PopulatePerMgmtIPDetails() for ManagedThread ID : '{Thread.CurrentThread.ManagedThreadId}' " +
                         $" and mgmt IP '{mgmtIP}'");
                message = $"Populating Snapshot Collection Details for mgmt IP '{mgmtIP}'";
                LogOnConsole(message, ConsoleColor.Cyan);

                Tuple<Dictionary<string, List<NimDatabaseSnapshot>>, Dictionary<string, List<NimDatabaseSnapshot>>,
                                     Dictionary<string, List<NimDatabaseSnapshot>>>
                    tempSnaplCollDetails = new Tuple<Dictionary<string, List<NimDatabaseSnapshot>>,
                        Dictionary<string, List<NimDatabaseSnapshot>>, Dictionary<string, List<NimDatabaseSnapshot>>>
                        (perVolCollsnapCollWithMetadata, perVolCollsnapCollWithoutMetadata, perVolCollNimDBSnapshotDetails);

                if (!PerMgmtIPVolCollDetails.ContainsKey(mgmtIP))
                {
                    PerMgmtIPVolCollDetails.Add(mgmtIP, tempSnaplCollDetails);
                }
                else
                {
                    message = $"PermgmtVolCollDetails already has key '{mgmtIP}";
                    Log.Information($"PermgmtVolCollDetails already has key '{mgmtIP}");
                    LogOnConsole(message, ConsoleColor.Cyan);
                }
            }
        }

        /// <summary>
        /// Runs two passes. The first scans volume collections with metadata and may add more
        /// entries to NoMetadataVolCollList. The second then scans every volume collection in that
        /// list for old-style snapshot collections. The order matters, because the second pass must
        /// see what the first one added.
        /// </summary>
        private void GetValidSnapshotCollection(string mgmtIP, NimPSApplicationBase obj, Dictionary<string, VolumeCollection> MetadataVolCollList,
            Dictionary<string, VolumeCollection> NoMetadataVolCollList, Dictionary<string, List<NimDatabaseSnapshot>> perVolCollsnapCollWithMetadata,
            Dictionary<string, List<NimDatabaseSnapshot>> perVolCollsnapCollWithoutMetadata, Dictionary<string, List<NimDatabaseSnapshot>> perVolCollNimDBSnapshotDetails)
        {
            if (MetadataVolCollList != null)
            {
                if (MetadataVolCollList.Count > 0)
                {
                    FindRelevantSnapShotCollection(obj, MetadataVolCollList, NoMetadataVolCollList, perVolCollsnapCollWithMetadata,
                        perVolCollsnapCollWithoutMetadata, perVolCollNimDBSnapshotDetails, mgmtIP);
                }
            }

            if (NoMetadataVolCollList != null)
            {
                if (NoMetadataVolCollList.Count > 0)
                {
                    // The second pass hands the without-metadata dictionary in both slots and has
                    // checkForMetadata false. Any snapshot collection stored in this pass
                    // therefore lands in the without-metadata dictionary.
                    FindRelevantSnapShotCollection(obj, NoMetadataVolCollList, null, perVolCollsnapCollWithoutMetadata, 
                        perVolCollsnapCollWithoutMetadata, perVolCollNimDBSnapshotDetails, mgmtIP, checkForMetadata : false);
                }
            }
        }

        /// <summary>
        /// For each volume collection, fetches its snapshot collections with the fields below and
        /// hands them to ParseSnapCOllObjList. When a time window or a replica switch is set, the
        /// query is made on the array; otherwise the full list is fetched.
        /// </summary>
        private void FindRelevantSnapShotCollection(NimPSApplicationBase obj, Dictionary<string, VolumeCollection> volCollListToWorkOn,
            Dictionary<string, VolumeCollection> volCollhavingOldSnapshotCollection, Dictionary<string, List<NimDatabaseSnapshot>> perVolCollsnapCollWithMetadata,
            Dictionary<string, List<NimDatabaseSnapshot>> perVolCollsnapCollWithoutMetadata, Dictionary<string, List<NimDatabaseSnapshot>> perVolCollNimDBSnapshotDetails,
            string mgmtIP, bool checkForMetadata = true)
        {
            HashSet<string> fields = new HashSet<string>
            {
                SnapshotCollection.NAME,
                SnapshotCollection.ID,
                SnapshotCollection.VOLCOLL_NAME,
                SnapshotCollection.CREATION_TIME,
                SnapshotCollection.SNAPSHOTS_LIST,
                SnapshotCollection.IS_REPLICA,
                SnapshotCollection.METADATA
            };

            // Prepares the snapshot helper for this array before any snapshot collection query
            // runs.
            obj.SnapshotHelper.SetArrayFeatures();

            foreach(VolumeCollection volCollObj in volCollListToWorkOn.Values)
            {
                List<SnapshotCollection> snapCollListToProcess = new List<SnapshotCollection> ();

                // Either bound being set sends the window and the replica switches to
                // ExecuteSnapshotCollectionQuery. The last two arguments select only-replica and
                // no-replica.
                if (From != DateTime.MinValue || To != DateTime.MinValue)
                {
                    if (OnlyReplica.IsPresent)
                    {
                        snapCollListToProcess = obj.SnapshotHelper.ExecuteSnapshotCollectionQuery(volCollObj, uint.MaxValue, From, To, fields,
                                OnlyReplica.IsPresent, false);
                    }
                    else if (NoReplica.IsPresent)
                    {
                        snapCollListToProcess = obj.SnapshotHelper.ExecuteSnapshotCollectionQuery(volCollObj, uint.MaxValue, From, To, fields,
                                false, NoReplica.IsPresent);
                    }
                    else
                    {
                        snapCollListToProcess = obj.SnapshotHelper.ExecuteSnapshotCollectionQuery(volCollObj, uint.MaxValue, From, To, fields, false, false);
                    }
                }
                else
                {
                    if (OnlyReplica.IsPresent || NoReplica.IsPresent)
                    {
                        // A replica-only or no-replica query still needs an end bound, so To is
                        // set to the maximum just for these calls. It is reset to MinValue so that
                        // IsSnapCollCreationTimeOfInterest still treats To as unset.
                        To = DateTime.MaxValue;
                        if (OnlyReplica.IsPresent)
                        {
                            snapCollListToProcess = obj.SnapshotHelper.ExecuteSnapshotCollectionQuery(volCollObj, uint.MaxValue, From, To, fields,
                                OnlyReplica.IsPresent, false);
                        }
                        else if (NoReplica.IsPresent)
                        {
                            snapCollListToProcess = obj.SnapshotHelper.ExecuteSnapshotCollectionQuery(volCollObj, uint.MaxValue, From, To, fields,
                                false, NoReplica.IsPresent);
                        }
                        To = DateTime.MinValue;
                    }
                    else
                    {
                        // No window and no replica switch, so every snapshot collection of the
                        // volume collection is fetched by name.
                        snapCollListToProcess = GetAllSnapCollection(volCollObj.Name, obj.SnapshotHelper, fields);
                    }
                }

                ParseSnapCOllObjList(obj, snapCollListToProcess, perVolCollsnapCollWithMetadata,
                    perVolCollsnapCollWithoutMetadata, perVolCollNimDBSnapshotDetails, volCollObj, mgmtIP,
                    volCollhavingOldSnapshotCollection, checkForMetadata);
            }
        }

        /// <summary>
        /// This function Parses the Given Snapshot Collection Object List, newest first.
        /// Snapshot collections with metadata are matched against the 'SQLInstance' and 'DBName'
        /// options if provided, otherwise all of them are stored (up to MaxObjects).
        /// Snapshot collections without metadata are handled as old style snapshot collections.
        /// </summary>
        /// <param name="obj">NimPSApplicationBase Object</param>
        /// <param name="snapCollObjList">Snapshot Collection Objects as got from Array</param>
        /// <param name="perVolCollsnapCollWithMetadata">Key--> VolumeCollection ID,
        /// Value--> List of Snapshot Collection with metadata which meet our criteria </param>
        /// <param name="perVolCollsnapCollWithoutMetadata">Key--> VolumeCollection ID,
        /// Value--> List of Snapshot Collection without metadata </param>
        private void ParseSnapCOllObjList(NimPSApplicationBase obj, List<SnapshotCollection> snapCollObjList, Dictionary<string, List<NimDatabaseSnapshot>>
            perVolCollsnapCollWithMetadata,
            Dictionary<string, List<NimDatabaseSnapshot>> perVolCollsnapCollWithoutMetadata, Dictionary<string, List<NimDatabaseSnapshot>>
            perVolCollNimDBSnapshotDetails, VolumeCollection volCollToWorkOn, string mgmtIP,
            Dictionary<string, VolumeCollection> volCollhavingOldSnapshotCollection, bool checkForMetadata)
        {
            // Goes through the snapshot collections of one volume collection, newest first. Each
            // one outside the time window is dropped. Each one with metadata is matched against
            // the instance and database filters, and each one without metadata is handled as old
            // style.
            if (snapCollObjList == null || snapCollObjList.Count == 0)
            { 
                return; 
            }

            if (perVolCollsnapCollWithMetadata == null)
            { 
                return; 
            }

            string message = string.Empty;
            uint dbCount = 0;
            // Sorting by creation time, newest first, means the MaxObjects limit below keeps the
            // most recent snapshot collections.
            IOrderedEnumerable<SnapshotCollection> snapCollObjListToWorkOn
                  = snapCollObjList.OrderByDescending(p => p.CreationTime);
            foreach (SnapshotCollection givenSnapcollObj in snapCollObjListToWorkOn)
            {
                if (IsSnapCollCreationTimeOfInterest(givenSnapcollObj))
                {
                    if (checkForMetadata && givenSnapcollObj.Metadata != null)
                    {
                        if (SQLInstance != null)
                        {
                            ProcessSqlInstance(obj, perVolCollsnapCollWithMetadata,
                                    perVolCollNimDBSnapshotDetails, volCollToWorkOn, mgmtIP,
                                    givenSnapcollObj, appAwareMetadata: true);
                        }

                        if (DBName != null)
                        {                           
                            ProcessDBNames(obj, perVolCollsnapCollWithMetadata,
                                    perVolCollNimDBSnapshotDetails, volCollToWorkOn, mgmtIP,
                                    givenSnapcollObj, appAwareMetadata: true);
                        }

                        // The MaxObjects limit applies only in the no-filter case. dbCount grows
                        // for every snapshot collection in the window, so once it reaches
                        // MaxObjects the older ones are skipped.
                        if (SQLInstance == null && DBName == null)
                        {
                            if (dbCount < MaxObjects)
                            {                                
                                ProcessNoDbAndSqlInstanceNames(obj, perVolCollsnapCollWithMetadata,
                                    perVolCollNimDBSnapshotDetails, volCollToWorkOn, mgmtIP,
                                    givenSnapcollObj, appAwareMetadata: true);
                            }

                            dbCount += 1;
                        }

                    }
                    else if(givenSnapcollObj.Metadata != null)
                    {
                        message = $"Snapshot collection '{givenSnapcollObj.Name}' has metadata present. " +
                            $"Old Style Snapshot coll. should not have any metadata. Ignoring this input";

                        Log.Warning(message);
                    }
                    else
                    {
                        // Reached both for old-style volume collections and for snapshot
                        // collections without metadata inside a new-style volume collection.
                        ProcessSnapCollWithNoMetadata(obj, perVolCollsnapCollWithoutMetadata,
                            perVolCollNimDBSnapshotDetails, volCollToWorkOn, mgmtIP, volCollhavingOldSnapshotCollection,
                            checkForMetadata, givenSnapcollObj);
                    }
                }
            }
        }

        /// <summary>
        /// Builds and stores one NimDatabaseSnapshot per new-style snapshot collection when no
        /// instance or database filter is given. It reads the database paths from the snapshots'
        /// metadata and the host name from the volume collection metadata.
        /// </summary>
        private void ProcessNoDbAndSqlInstanceNames(NimPSApplicationBase baseClassForNimbleDbobj,
           Dictionary<string, List<NimDatabaseSnapshot>> perVolCollsnapCollWithMetadata,
           Dictionary<string, List<NimDatabaseSnapshot>> perVolCollNimDBSnapshotDetails, VolumeCollection volCollObj,
           string mgmtIP, SnapshotCollection givenSnapcollObj, bool appAwareMetadata)
        {

            string appHost = FindInMetadata(volCollObj.Metadata, "winapp_ns_db_host");
            string message = string.Empty;
            string appType = string.Empty;
            // Look for instanceName and DBname inside Snapshot..
            List<string> appConsistentObjList = GetAppConsistentObjList(baseClassForNimbleDbobj, givenSnapcollObj, appAwareMetadata);

            string finalDbName = string.Empty;
            string finalDbInstanceNAme = string.Empty;

            // The instance variable is passed to the dbInstanceNames slot and the database
            // variable to dbNames, so both come back as comma-joined lists.
            GetAllDbAndInstanceNamesFromAppConsistentObjList(appConsistentObjList, ref finalDbInstanceNAme, ref finalDbName, ref appType,
                appAwareMetadata);

            if (string.IsNullOrEmpty(GetDetailsForHostname))
            {
                var dbSnapshotObj = CreateNimDatabaseSnapshotObj(givenSnapcollObj, volCollObj, mgmtIP, finalDbInstanceNAme,
                   finalDbName, appHost, appConsistentObjList, appType);
                AddSnapCollToDictionary(perVolCollsnapCollWithMetadata, perVolCollNimDBSnapshotDetails,
                     dbSnapshotObj, volCollObj.Id, volCollObj.Name);

                // Dont Change the below message. it is used in per cmdlet engine code

                message = $"Found New Style Snapshot Collection with Name '{givenSnapcollObj.Name}'" +
                    $" for volume collection with Name '{volCollObj.Name}' for Instance '{finalDbInstanceNAme}'";
                Log.Verbose(message);
            }
            else
            {
                // With a host filter set, only snapshot collections whose volume collection
                // metadata names that host (ignoring case) are kept, and nothing is logged for
                // them.
                if(string.Equals(GetDetailsForHostname,appHost, StringComparison.CurrentCultureIgnoreCase))
                {
                    AddSnapCollToDictionary(perVolCollsnapCollWithMetadata, perVolCollNimDBSnapshotDetails,
                        CreateNimDatabaseSnapshotObj(givenSnapcollObj, volCollObj, mgmtIP, finalDbInstanceNAme,
                   finalDbName, appHost, appConsistentObjList, appType), volCollObj.Id, volCollObj.Name);
                }
            }
        }

        /// <summary>
        /// Turns the snapshot metadata strings into comma-joined database and instance lists and
        /// sets appType. An empty input leaves the names untouched and appType at "Unknown", so the
        /// resulting object is not marked app-aware.
        /// </summary>
        private void GetAllDbAndInstanceNamesFromAppConsistentObjList(List<string> appConsistentObjList, ref string dbInstanceNames, ref string dbNames, ref string appType, 
            bool newStyleSnapshot = true)
        {
            appType = "Unknown";
            if(appConsistentObjList == null || appConsistentObjList.Count == 0)
            {
                return;
            }

        
            List<string> actualDbName = new List<string>();
            List<string> actualInstanceName = new List<string>();

     
            if(!newStyleSnapshot)
            {
                // Old-style entries are backslash paths separated by tabs. A two-part path
                // "inst\db" gives instance inst and database db. A path with three or more parts,
                // such as "host\inst\db", takes parts 1 and 2.
                foreach (string ObjList in appConsistentObjList)
                {
                    string tempObj = ObjList.Trim('\\');
                    string[] buffer = tempObj.Split('\t');

                    foreach (string obj in buffer)
                    {
                        // Any entry naming Exchange Server marks the whole snapshot as "exchange"
                        // and returns at once, without setting the name lists.
                        if(obj.Contains("Microsoft Exchange Server"))
                        {
                            Log.Verbose("Found Exchange Type snapshot");
                            appType = "exchange";
                            return;
                        }

                        appType = "sql";
                        tempObj = obj.Trim('\\');
                        string[] data = tempObj.Split('\\');
                        if(data.Length == 2)
                        {
                            if (!actualInstanceName.Contains(data[0]))
                            {
                                actualInstanceName.Add(data[0]);
                            }

                            if (!actualDbName.Contains(data[1]))
                            {
                                actualDbName.Add(data[1]);
                            }
                        }
                        else if (data.Length > 2)
                        {
                            if (!actualInstanceName.Contains(data[1]))
                            {
                                actualInstanceName.Add(data[1]);
                            }

                            if (!actualDbName.Contains(data[2]))
                            {
                                actualDbName.Add(data[2]);
                            }
                        }

                    }
                }

                // build DB List
                StringBuilder finalOutput = new StringBuilder();
                foreach(var instanceNAme in actualDbName)
                {
                    var instance = instanceNAme.Trim('\t');
                    finalOutput.Append(instance).Append(',');
                }

                // Duplicates were dropped when the lists were built. The join is comma-separated
                // and the trailing comma is trimmed, for example "db1,db2".
                dbNames = finalOutput.ToString().Trim(',');
                finalOutput.Clear();

                // build Instance List
                foreach (string dbNAme in actualInstanceName)
                {
                    var dbInstance = dbNAme.Trim('\t');
                    finalOutput.Append(dbInstance).Append(',');
                }

                dbInstanceNames = finalOutput.ToString().Trim(',');
                finalOutput.Clear();

                return;
            }

            // New-style entries are tab-separated. For an entry such as "sales@INST1,nosync", the
            // text before the first comma is split on '@': the left side is the database and the
            // right side is the instance.
            appType = "sql";
            foreach (string oneObj in appConsistentObjList)
            {
                string[] buffer = oneObj.Trim().Split('\t');

                foreach (string tempobj in buffer)
                {
                    string obj = tempobj.Trim().Split(',').First();
                    var dbName = obj.Split('@').First().Trim();
                    var instanceName = obj.Split('@').Last().Trim();

                    // Appends only names not already in the list (ignoring case), building "a,b,"
                    // with a trailing comma. CreateNimDatabaseSnapshotObj trims that comma later.
                    if (!IsNameAlreadyPresent(dbName, dbNames.Split(',')))
                    {
                        dbNames = new StringBuilder(dbNames).Append(dbName).Append(',').ToString();
                    }

                    if (!IsNameAlreadyPresent(instanceName, dbInstanceNames.Split(',')))
                    {
                        dbInstanceNames = new StringBuilder(dbInstanceNames).Append(instanceName).Append(',').ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Case-insensitive search of a split name list. An empty candidate returns false, and the
        /// caller would append it, which the comma trimming later absorbs.
        /// </summary>
        private bool IsNameAlreadyPresent(string toSearch, string[] givenNameList)
        {
            if (string.IsNullOrEmpty(toSearch))
            {
                return false;
            }

            foreach (string nameToExamine in givenNameList)
            {
                if (string.Equals(toSearch, nameToExamine, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// processes the Snapshot Collection which dont have Snapshot Metadata.
        /// It adds such query results (old style snapshot collection) to 
        /// PerVolCollsnapCollWithoutMetadata Dictionary, No other Option (like '-from '..etc etc)
        /// is considered here as win toolkit dont exist anymore 
        /// </summary>
        /// <param name="baseClassForNimbleDbobj"> NimPSApplicationBase Object</param>
        /// <param name="volCollToWorkOn"> Vol CollObj Queried from array using Nimble Rest API</param>
        /// <param name="perVolCollsnapCollWithoutMetadata">Key--> volCollObj.Id,
        /// Value--> List of Snapshot Objects which meet our Filter Criteria if Any</param>
        /// <param name="perVolCollNimDBSnapshotDetails">Key--> volCollObj.Id,
        /// Value--> List of NimDBSnapshotObjects</param>
        /// <param name="mgmtIP"> managemnet Array IP</param>
        /// <param name="volCollhavingOldSnapshotCollection">key--> volCollObj.Id,
        /// Value--> volCollObj respectively. This contains all Volume collection which have
        /// Old styles snpahsot coll.</param>
        /// <param name="checkForMetadata">option to decide to check volume collection for ns_app_aware property</param>
        /// <param name="givenSnapcollObj">Snapshotcollection to work on</param>
        private void ProcessSnapCollWithNoMetadata(NimPSApplicationBase baseClassForNimbleDbobj,
            Dictionary<string, List<NimDatabaseSnapshot>> perVolCollsnapCollWithoutMetadata,
            Dictionary<string, List<NimDatabaseSnapshot>> perVolCollNimDBSnapshotDetails, VolumeCollection volCollToWorkOn,
            string mgmtIP, Dictionary<string, VolumeCollection> volCollhavingOldSnapshotCollection, bool checkForMetadata, SnapshotCollection givenSnapcollObj)
        {
            // Stores one old-style snapshot collection in the without-metadata dictionary. Filters
            // such as -From are not applied here. When the volume collection itself has metadata,
            // it is also queued for the second, old-style pass in GetValidSnapshotCollection.
            string message = string.Empty;
            if (checkForMetadata && givenSnapcollObj.Metadata == null)
            {
                message = $"Found Snapshot Collection '{givenSnapcollObj.Name}' with no metadata for a Volume Collection name '{volCollToWorkOn.Name}' which has metadata. ";
                Log.Information(message);
                // The return value is true only the first time the volume collection is queued, so
                // the upgrade warning is logged once per volume collection. The dedup in
                // AddSnapCollToDictionary stops the second pass from listing the same snapshot
                // collection again.
                if(AddToVolCollDetailsDictionay(volCollhavingOldSnapshotCollection, volCollToWorkOn))
                {
                    message = $"Volume Collection '{volCollToWorkOn.Name}' Might Have been Upgraded to New Style. Will Scan this VolColl for Old Style Snapshot Collection Too. ";
                    Log.Warning(message);
                }
            }

            // dont use winappkeys.
            List<string> appConsistentObjList = GetAppConsistentObjList(baseClassForNimbleDbobj, givenSnapcollObj, false);

            if (appConsistentObjList.Count > 0)
            {
                string currWinObjpath = appConsistentObjList.First().Trim('\\');
                string finalInstanceName = string.Empty;
                string finalDbName = string.Empty;
                string appType = string.Empty;

                // The first path segment of the first entry serves as the host name. For Exchange
                // entries it is replaced by "Unknown".
                string hostName = currWinObjpath.Split('\\').First();
                if (currWinObjpath.Contains("Microsoft Exchange Server"))
                {
                    hostName = "Unknown";

                }
                // finalDbName receives the instance list and finalInstanceName the database list.
                // The next call passes them in the same swapped order, so instance names still end
                // up in DbInstanceName.
                GetAllDbAndInstanceNamesFromAppConsistentObjList(appConsistentObjList, ref finalDbName, ref finalInstanceName, ref appType, newStyleSnapshot: false);
                NimDatabaseSnapshot dbSnapshotObj =
                        CreateNimDatabaseSnapshotObj(givenSnapcollObj, volCollToWorkOn, mgmtIP, finalDbName,
                        finalInstanceName, hostName, appConsistentObjList, appType, appAware: false);

                AddSnapCollToDictionary(perVolCollsnapCollWithoutMetadata, perVolCollNimDBSnapshotDetails,
                     dbSnapshotObj, volCollToWorkOn.Id, volCollToWorkOn.Name);


                // Dont Change the below message. it is used in per cmdlet engine code
                message = $"Found Old Style Snapshot Collection with Name '{givenSnapcollObj.Name}'" +
                    $" for volume collection with Name '{volCollToWorkOn.Name}' for Database '{finalInstanceName}'";
                Log.Verbose(message);
            }
            else
            {
                // With no old-style object IDs at all, the snapshot collection is still listed,
                // with empty names and application "Unknown".
                NimDatabaseSnapshot dbSnapshotObj =
                       CreateNimDatabaseSnapshotObj(givenSnapcollObj, volCollToWorkOn, mgmtIP, string.Empty,
                        string.Empty, string.Empty, appConsistentObjList, "Unknown" , appAware: false);

                AddSnapCollToDictionary(perVolCollsnapCollWithoutMetadata, perVolCollNimDBSnapshotDetails,
                     dbSnapshotObj, volCollToWorkOn.Id, volCollToWorkOn.Name);

                message = $"Found Old Style Snapshot Collection with Name '{givenSnapcollObj.Name}'" +
                    $" for volume collection with Name '{volCollToWorkOn.Name}' which has no Snapshot Metadata present in it.";
                Log.Verbose(message);
              
            }
        }

        /// <summary>
        /// For each requested database name, stores the snapshot collection when its metadata lists
        /// that database. A name of the form "Instance/Db" must match both the instance key and the
        /// database. Several matching names can hit the same snapshot collection, but the dedup in
        /// AddSnapCollToDictionary stores it once.
        /// </summary>
        private void ProcessDBNames(NimPSApplicationBase baseClassForNimbleDbobj, Dictionary<string, List<NimDatabaseSnapshot>> perVolCollsnapColl, Dictionary<string, List<NimDatabaseSnapshot>>
            perVolCollNimDBSnapshotDetails, VolumeCollection volCollObj, string mgmtIP,  
            SnapshotCollection givenSnapcollObj, bool appAwareMetadata)
        {
            if (givenSnapcollObj == null || volCollObj == null)
            {
                return;
            }

            if (perVolCollsnapColl == null)
            {
                return;
            }

            string message = string.Empty;

            // Names that fail IsValidDbName are logged and skipped, and the other names are still
            // processed.
            foreach (string dbName in DBName)
            {
                if (IsValidDbName(dbName))
                {
                    string finalDbname = string.Empty;
                    string finalInstanceName = string.Empty;
                    if (!dbName.Contains('/'))
                    {
                        finalDbname = dbName.Trim();
                        if (IsDbNamePresentInMetadata(givenSnapcollObj.Metadata, finalDbname))
                        {
                            CreateNimDbSnapObjAndAddSnapColl(baseClassForNimbleDbobj, perVolCollsnapColl, perVolCollNimDBSnapshotDetails,
                                     volCollObj, mgmtIP, givenSnapcollObj, appAwareMetadata, message, dbName);
                        }
                    }
                    else
                    {
                        finalDbname = dbName.Split('/').Last();
                        finalInstanceName = dbName.Split('/').First();
                        if (IsInstancePresentInMetadata(givenSnapcollObj.Metadata, finalInstanceName, finalDbname))
                        {
                            CreateNimDbSnapObjAndAddSnapColl(baseClassForNimbleDbobj, perVolCollsnapColl, perVolCollNimDBSnapshotDetails,
                                     volCollObj, mgmtIP, givenSnapcollObj, appAwareMetadata, message, dbName);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Builds the NimDatabaseSnapshot for a matched snapshot collection and stores it, applying
        /// the host filter when one is set. It returns the log message, which callers do not use.
        /// </summary>
        private string CreateNimDbSnapObjAndAddSnapColl(NimPSApplicationBase baseClassForNimbleDbobj, Dictionary<string, List<NimDatabaseSnapshot>> perVolCollsnapColl, Dictionary<string, List<NimDatabaseSnapshot>>
            perVolCollNimDBSnapshotDetails, VolumeCollection volCollObj, string mgmtIP,
            SnapshotCollection givenSnapcollObj, bool appAwareMetadata, string message, string dbAndInstanceName)
        {
            string appHost = FindInMetadata(volCollObj.Metadata, "winapp_ns_db_host");
            
            List<string> appConsistentObjList = GetAppConsistentObjList(baseClassForNimbleDbobj, givenSnapcollObj, appAwareMetadata);
            string finalDbName = string.Empty;
            string finalDbInstanceNAme = string.Empty;
            string applicationType = string.Empty;

            GetAllDbAndInstanceNamesFromAppConsistentObjList(appConsistentObjList, ref finalDbInstanceNAme, ref finalDbName, ref applicationType,
                appAwareMetadata);

            if (string.IsNullOrEmpty(GetDetailsForHostname))
            {
                var dbSnapshotObj = CreateNimDatabaseSnapshotObj(givenSnapcollObj, volCollObj,
                                mgmtIP, finalDbInstanceNAme, finalDbName, appHost, appConsistentObjList, applicationType);
                AddSnapCollToDictionary(perVolCollsnapColl, perVolCollNimDBSnapshotDetails,
                     dbSnapshotObj, volCollObj.Id, volCollObj.Name);

                // Dont Change the below message. it is used in per cmdlet engine code

                message = $"Found New Style Snapshot Collection with Name '{givenSnapcollObj.Name}'" +
                    $" for volume collection with Name '{volCollObj.Name}' for Database '{dbAndInstanceName}'";
                Log.Verbose(message);
            }
            else
            {
                if (string.Equals(GetDetailsForHostname, appHost, StringComparison.CurrentCultureIgnoreCase))
                {
                    AddSnapCollToDictionary(perVolCollsnapColl, perVolCollNimDBSnapshotDetails,
                        CreateNimDatabaseSnapshotObj(givenSnapcollObj, volCollObj, mgmtIP, finalDbInstanceNAme,
                   finalDbName, appHost, appConsistentObjList, applicationType), volCollObj.Id, volCollObj.Name);
                }
            }

            return message;
        }

        /// <summary>
        /// For each requested instance found as a "sql@&lt;instance&gt;" key in the snapshot
        /// collection metadata, stores the snapshot collection. Without a host filter the names
        /// come from the snapshots' metadata. With a host filter the object gets the requested
        /// instance name, an empty database name and type "sql".
        /// </summary>
        private void ProcessSqlInstance(NimPSApplicationBase baseClassForNimbleDbobj, Dictionary<string, List<NimDatabaseSnapshot>> perVolCollsnapColl, Dictionary<string, List<NimDatabaseSnapshot>>
            perVolCollNimDBSnapshotDetails, VolumeCollection volCollObj, string mgmtIP, SnapshotCollection givenSnapcollObj, bool appAwareMetadata)
        {
            if (givenSnapcollObj == null || volCollObj == null)
            {
                return;
            }

            if (perVolCollsnapColl == null)
            {
                return;
            }

            string message = string.Empty;

            foreach (string instance in SQLInstance)
            {
                if (IsValidInstanceName(instance) && IsInstancePresentInMetadata(givenSnapcollObj.Metadata, instance))
                {
                    string appHost = FindInMetadata(volCollObj.Metadata, "winapp_ns_db_host");
                    List<string> appConsistentObjList = GetAppConsistentObjList(baseClassForNimbleDbobj, givenSnapcollObj, appAwareMetadata);

                    if(string.IsNullOrEmpty(GetDetailsForHostname))
                    {
                        string dbName = string.Empty;
                        string finalDbInstanceNAme = string.Empty;
                        string appType = string.Empty;

                        GetAllDbAndInstanceNamesFromAppConsistentObjList(appConsistentObjList, ref finalDbInstanceNAme, ref dbName, ref appType,
                            appAwareMetadata);

                        NimDatabaseSnapshot dbSnapshotObj = CreateNimDatabaseSnapshotObj(givenSnapcollObj, volCollObj,
                             mgmtIP, finalDbInstanceNAme, dbName, appHost, appConsistentObjList, appType);
                        AddSnapCollToDictionary(perVolCollsnapColl, perVolCollNimDBSnapshotDetails,
                             dbSnapshotObj, volCollObj.Id, volCollObj.Name);

                        // Dont Change the below message. it is used in per cmdlet engine code

                        message = $"Found New Style Snapshot Collection with Name '{givenSnapcollObj.Name}'" +
                            $" for volume collection with Name '{volCollObj.Name}' for Instance '{instance}' ";
                        Log.Verbose(message);
                    }
                    else
                    {
                        if (string.Equals(GetDetailsForHostname, appHost, StringComparison.CurrentCultureIgnoreCase))
                        {
                            AddSnapCollToDictionary(perVolCollsnapColl, perVolCollNimDBSnapshotDetails, 
                                CreateNimDatabaseSnapshotObj(givenSnapcollObj, volCollObj, mgmtIP, instance,
                                string.Empty, appHost, appConsistentObjList, "sql"), volCollObj.Id, volCollObj.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the value of the first metadata entry whose key matches toSearch, ignoring case.
        /// A null or empty list, or a missing key, gives an empty string.
        /// </summary>
        private string FindInMetadata(List<NsKeyValue> metadataList, string toSearch)
        {
            if(metadataList == null || metadataList.Count == 0)
            {
                return string.Empty;
            }

            foreach(var item in metadataList)
            {
                if(string.Equals(item.Key, toSearch, StringComparison.CurrentCultureIgnoreCase))
                {
                    return item.Value;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Maps a snapshot collection and its volume collection onto the output object. Trimming
        /// drops surrounding spaces and leftover commas from the joined name lists, so "db1,db2,"
        /// becomes "db1,db2".
        /// </summary>
        private NimDatabaseSnapshot CreateNimDatabaseSnapshotObj(SnapshotCollection givenSnapcollObj,
            VolumeCollection volCollObj, string mgmtIP, string dbinstanceName,
            string dbName, string hostName, List<string> appConsistentObj, string applicationType, bool appAware = true)
        {
            // CreationTime and IsReplica are read with .Value. These objects come from queries
            // that request CREATION_TIME and IS_REPLICA.
            var obj = new NimDatabaseSnapshot() {
                SnapShotCollectionName = givenSnapcollObj.Name,
                SnapShotCollectionID = givenSnapcollObj.Id,
                DbName = dbName.Trim().Trim(','),
                DbInstanceName = dbinstanceName.Trim().Trim(','),
                DbHostName = hostName,
                SnapshotCount = givenSnapcollObj.SnapshotsList != null? givenSnapcollObj.SnapshotsList.Count: 0 ,
                VerifiyBackup = false,
                VolumeCollectionName = givenSnapcollObj.VolcollName,
                VSS = volCollObj.AppSync == NsAppSyncType.VSS ? true : false,
                CreationTime = RESTHelperBase.UnixDateTimeToCShapLocalDateTime(givenSnapcollObj.CreationTime.Value),
                ArrayMgmtIP = mgmtIP,
                Application = applicationType
        };
            // "Unknown" means no application data was found, so the object is never marked
            // app-aware whatever appAware says.
            if(string.Equals(applicationType,
                "Unknown", StringComparison.CurrentCultureIgnoreCase))
            {
                obj.AppAware = false;
            }
            else
            {
                obj.AppAware = appAware;
            }

            obj.AppConsistentObjects = appConsistentObj;
            obj.IsReplica = givenSnapcollObj.IsReplica.Value;
            // A failure while reading the synchronous replication owner name leaves the pool name
            // empty instead of dropping the whole object.
            try
            {
                obj.SyncRepl_PoolName = givenSnapcollObj.SrepOwnerName;
            }
            catch (Exception )
            {
                obj.SyncRepl_PoolName = string.Empty;
            }
            return obj;
        }

        /// <summary>
        /// Fetches every snapshot in the snapshot collection and collects one metadata value per
        /// snapshot. The value comes from "winapp_ns_db_paths" for new-style data and from
        /// "ns_app_consistent_object_ids" for old style. Snapshots without that key add nothing.
        /// </summary>
        private List<string> GetAppConsistentObjList(NimPSApplicationBase obj, SnapshotCollection givenSnapcollObj, 
            bool appAwareMetadata)
        {
            List<string> appConsistentObj = new List<string>();
            if (givenSnapcollObj == null)
            {
                return appConsistentObj;
            }

            HashSet<string> snapshotFields = new HashSet<string>
            {
                Snapshot.ID,
                Snapshot.SNAP_COLLECTION_NAME,
                Snapshot.METADATA,
                Snapshot.CREATION_TIME
            };

            List<Snapshot> snapObjList = GetAllSnapshotForGivenSnapCollection(givenSnapcollObj,
                obj.SnapshotHelper, snapshotFields);

            foreach (Snapshot aSnapshotObj in snapObjList)
            {
                NsKeyValue metadata;

                if (appAwareMetadata == false)
                {
                    metadata = obj.SnapshotHelper.FindMetadata(aSnapshotObj, "ns_app_consistent_object_ids");
                }
                else
                {
                    metadata = obj.SnapshotHelper.FindMetadata(aSnapshotObj, "winapp_ns_db_paths");
                }

                if (metadata != null)
                {
                    appConsistentObj.Add(metadata.Value);
                }
            }


            return appConsistentObj;
        }

        /// <summary>
        /// Converts seconds since the Unix epoch to a UTC DateTime; null gives DateTime.MinValue.
        /// For example, 86400 gives 1970-01-02 00:00 UTC.
        /// </summary>
        private DateTime ConvertCreationTimeToReadableForm(long? creationTime)
        {
            if (!creationTime.HasValue)
            {
                return DateTime.MinValue;
            }
            DateTime ReadableFormat = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return ReadableFormat.AddSeconds(creationTime.Value);
        }

        /// <summary>
        /// Checks a snapshot collection's creation time, in Unix seconds, against the From and To
        /// window; year 1 on either bound means that bound is unset. With neither bound set, every
        /// snapshot collection passes. A null creation time fails whenever a bound is set.
        /// </summary>
        private bool IsSnapCollCreationTimeOfInterest(SnapshotCollection givenSnapcollObj)
        {
            long beginTime;
            long endTime = 0;

            if (From.Year == 1 && To.Year == 1)
            {
                return true;
            }

            if(From.Year == 1 && To.Year != 1)
            {
                // Get All till now
                endTime = RESTHelperBase.CShapLocalDateTimeToUnixDateTimeUTC(To);

                if (givenSnapcollObj.CreationTime <= endTime && givenSnapcollObj.CreationTime != null)
                {
                    return true;
                }
            }
            else if(From.Year != 1 && To.Year == 1)
            {
                // With only From set, To becomes the current time. The field is overwritten, so
                // later calls take the both-bounds branch with To fixed at the moment of this
                // first call.
                To = DateTime.Now;

                beginTime = RESTHelperBase.CShapLocalDateTimeToUnixDateTimeUTC(From);
                endTime = RESTHelperBase.CShapLocalDateTimeToUnixDateTimeUTC(To);

                if (givenSnapcollObj.CreationTime >= beginTime && givenSnapcollObj.CreationTime != null)
                {
                    if (givenSnapcollObj.CreationTime <= endTime && givenSnapcollObj.CreationTime != null)
                    {
                        return true;
                    }
                }

            }
            else if (From.Year != 1 && To.Year != 1)
            {            
                beginTime = RESTHelperBase.CShapLocalDateTimeToUnixDateTimeUTC(From);
                endTime = RESTHelperBase.CShapLocalDateTimeToUnixDateTimeUTC(To);

                if (givenSnapcollObj.CreationTime >= beginTime && givenSnapcollObj.CreationTime != null)
                {
                    if (givenSnapcollObj.CreationTime <= endTime && givenSnapcollObj.CreationTime != null)
                    {
                        return true;

                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Adds the given SanpshotCollection Object to both Dictionaries
        /// perVolCollNimDBSnapshotDetails and volCollNimDBSnapshotDetails
        /// </summary>
        /// <param name="perVolCollNimDBSnapshotDetails">Key--> VolumeCollection ID,
        /// Value--> List of Snapshot Collection object matching our filter creteria</param>
        /// <param name="volCollNimDBSnapshotDetails">Key--> VolumeCollection ID,
        /// Value--> List of Snapshot Collection object matching our filter creteria</param>
        /// <param name="nimDBSnapshotToAdd">Object to add</param>
        /// <param name="volCollObjID">Volume Collection ID</param>
        /// <param name="volCollName">Volume Collection Name</param>
        private void AddSnapCollToDictionary(Dictionary<string, List<NimDatabaseSnapshot>> perVolCollNimDBSnapshotDetails,
            Dictionary<string, List<NimDatabaseSnapshot>> volCollNimDBSnapshotDetails,
            NimDatabaseSnapshot nimDBSnapshotToAdd, string volCollObjID, string volCollName)
        {
            // Stores a snapshot in both per-volume-collection dictionaries and records its ID in
            // NimDbSnapshotObjDict, under Lock because workers call this at once. A second object
            // with an already seen ID is stored again only when its creation time differs from the
            // recorded one.
            string message = string.Empty;

            lock (Lock)
            {
                if (!NimDbSnapshotObjDict.ContainsKey(nimDBSnapshotToAdd.SnapShotCollectionID))
                {
                    if (nimDBSnapshotToAdd == null || string.IsNullOrEmpty(volCollObjID))
                    {
                        return;
                    }

                    AddNimDbSnapshotToDictionary(perVolCollNimDBSnapshotDetails, nimDBSnapshotToAdd, volCollObjID);
                    AddNimDbSnapshotToDictionary(volCollNimDBSnapshotDetails, nimDBSnapshotToAdd, volCollObjID);
                    message = $"Added Snapshot collection object with Name '{nimDBSnapshotToAdd.SnapShotCollectionName}' to " +
                        $"volume Collection List with Name '{volCollName}' and ID '{volCollObjID}'";
                    Log.Verbose(message);

                    NimDbSnapshotObjDict.Add(nimDBSnapshotToAdd.SnapShotCollectionID, nimDBSnapshotToAdd);
                }
                else
                {
                    NimDatabaseSnapshot obj = NimDbSnapshotObjDict[nimDBSnapshotToAdd.SnapShotCollectionID];
                    if (obj.CreationTime != nimDBSnapshotToAdd.CreationTime)
                    {
                        AddNimDbSnapshotToDictionary(perVolCollNimDBSnapshotDetails, nimDBSnapshotToAdd, volCollObjID);
                        AddNimDbSnapshotToDictionary(volCollNimDBSnapshotDetails, nimDBSnapshotToAdd, volCollObjID);
                    }
                }
            }
        }

        /// <summary>
        /// Appends the snapshot to the list for volCollObjID, skipping it if List.Contains reports
        /// it already present. The first snapshot for an ID creates the list.
        /// </summary>
        private static void AddNimDbSnapshotToDictionary(Dictionary<string, List<NimDatabaseSnapshot>> perVolCollNimDBSnapshotDetails,
            NimDatabaseSnapshot nimDBSnapshot, string volCollObjID)
        {
            List<NimDatabaseSnapshot> tempList = new List<NimDatabaseSnapshot>();
            if (perVolCollNimDBSnapshotDetails.TryGetValue(volCollObjID, out tempList))
            {
                if (!tempList.Contains(nimDBSnapshot))
                {
                    tempList.Add(nimDBSnapshot);
                }
            }
            else
            {
                List<NimDatabaseSnapshot> list = new List<NimDatabaseSnapshot>();
                list.Add(nimDBSnapshot);
                perVolCollNimDBSnapshotDetails.Add(volCollObjID, list);
            }
        }

        /// <summary>
        /// Find Relevant Volume Collection on which further investigation needs to be done
        /// </summary>
        /// <param name="validMetadataVolCollList">Key--> volCollObj.Id,
        /// Value--> volCollObj</param>
        /// <param name="validNoMetadataVolCollList">Key--> volCollObj.Id,
        /// Value--> volCollObj</param>
        /// <param name="inputVolCollObjList">Volume Collection List as got from Array</param>

        private void FindRelevantVolumeCollection(Dictionary<string, VolumeCollection> validMetadataVolCollList,
            Dictionary<string, VolumeCollection> validNoMetadataVolCollList, List<VolumeCollection> inputVolCollObjList)
        {
            // An empty or null array listing leaves both lookups empty, so the worker publishes
            // empty results for that array.
            if (inputVolCollObjList == null || inputVolCollObjList.Count == 0)
            {
                return;
            }

            ParseArrayVolCOllObjList(validMetadataVolCollList, validNoMetadataVolCollList, inputVolCollObjList);
        }


        /// <summary>
        /// router function which adds volume collection to their respectful list
        /// based on cmdlets parameter provided
        /// </summary>
        /// <param name="validMetadataVolCollList">Key--> volCollObj.Id,
        /// Value--> volCollObj</param>
        /// <param name="validNoMetadataVolCollList">Key--> volCollObj.Id,
        /// Value--> volCollObj</param>
        /// <param name="inputVolCollObjList">Volume Collection List as got from Array</param>
        private void ParseArrayVolCOllObjList(Dictionary<string, VolumeCollection> validMetadataVolCollList,
            Dictionary<string, VolumeCollection> validNoMetadataVolCollList, List<VolumeCollection> inputVolCollObjList)
        {
            // Sorts each volume collection. One without metadata always goes to the no-metadata
            // lookup. One with metadata is kept when it matches a requested instance or database,
            // or always when no filter is given. Adding the same ID twice is ignored, so several
            // matching names add it once.
            if (inputVolCollObjList == null || inputVolCollObjList.Count == 0)
            {
                return;
            }

            if (validMetadataVolCollList == null || validNoMetadataVolCollList == null)
            {
                return;
            }


            foreach (VolumeCollection volCollObj in inputVolCollObjList)
            {

                if (volCollObj.Metadata != null)
                {
                    if (SQLInstance != null)
                    {
                        foreach (string instance in SQLInstance)
                        {
                            if (IsValidInstanceName(instance) && IsInstancePresentInMetadata(volCollObj.Metadata, instance))
                            {
                                AddToVolCollDetailsDictionay(validMetadataVolCollList, volCollObj);

                            }
                        }
                    }

                    // Plain, valid names are searched in the metadata values. Names containing
                    // '/', and names that fail IsValidDbName, go through ParseDbName and need both
                    // the instance key and the database to match.
                    if (DBName != null)
                    {
                        foreach (string dbName in DBName)
                        {
                            //user might have provided dbname associated with diff arrays. so
                            // no point in throwing error here
                            if (IsValidDbName(dbName) && !dbName.Contains('/'))
                            {
                                if (IsDbNamePresentInMetadata(volCollObj.Metadata, dbName))
                                {
                                    AddToVolCollDetailsDictionay(validMetadataVolCollList, volCollObj);
                                }
                            }
                            else
                            {
                                string[] buffer = SqlHandler.ParseDbName(dbName);
                                if (IsInstancePresentInMetadata(volCollObj.Metadata, buffer.First(), buffer.Last()))
                                {
                                    AddToVolCollDetailsDictionay(validMetadataVolCollList, volCollObj);
                                }
                            }
                        }
                    }

                    if (SQLInstance == null && DBName == null)
                    {
                        //not add related to ServerInstance / DbName. (Get-NimDatabaseSnapshot without args)
                        AddToVolCollDetailsDictionay(validMetadataVolCollList, volCollObj);

                    }
                }
                else
                {
                    // add all vol collection containing snapshots to check
                    // since no metadata is  found of our interest we need to treat
                    // this volume Collection as Vol Coll which was upgraded from win toolkit
                    // vol coll, as win toolkit vol.coll. does not have metadata. So check all the
                    // snapshot inside this volume coll to check for snapshot collection of 
                    // our interest.
                    AddToVolCollDetailsDictionay(validNoMetadataVolCollList, volCollObj);

                }
            }
        }


        /// <summary>
        /// Accepts an instance name only when, trimmed, it is not empty and HasSpecialCharacter
        /// reports none. Otherwise the error is shown and logged. The trimmed copy is local, so the
        /// caller's string is unchanged.
        /// </summary>
        private bool IsValidInstanceName(string instanceName)
        {
            string message = string.Empty;
            instanceName = instanceName.Trim();
            if (string.IsNullOrEmpty(instanceName) || NimPSApplicationBase.HasSpecialCharacter(instanceName))
            {
                message = $"Instance Name '{instanceName}' is not in correct form . Please provide a " +
                    $"valid Instance name. Check if Special Characters is Present";

                LogOnConsole(message, ConsoleColor.Red);
                Log.Error(message);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Same check for database names. The error text tells the user to use the
        /// Instancename/Dbname form where that applies.
        /// </summary>
        private bool IsValidDbName(string dbName)
        {
            string message = string.Empty;
            dbName = dbName.Trim();
            if (string.IsNullOrEmpty(dbName) || NimPSApplicationBase.HasSpecialCharacter(dbName))
            {
                message = $"Dbname '{dbName}' is not in correct form . " +
                    $"Check if Special Character is Present." +
                    $"If Provided with '-SnapshotCollection' Parameter, then DBname should be in form Instancename/Dbname";
                LogOnConsole(message, ConsoleColor.Red);
                Log.Error(message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds the volume collection keyed by its ID. It returns true only when the entry was new,
        /// and false for null input or an ID already present.
        /// </summary>
        private static bool AddToVolCollDetailsDictionay(Dictionary<string, VolumeCollection> volCollListtoAdd, VolumeCollection volCollObj)
        {
            if (volCollObj == null || volCollListtoAdd == null)
            {
                return false;
            }

            VolumeCollection tempObj = new VolumeCollection();
            if (volCollListtoAdd.TryGetValue(volCollObj.Id, out tempObj))
            {
                return false;
            }

            volCollListtoAdd.Add(volCollObj.Id, volCollObj);

            return true;
        }

        /// <summary>
        /// Looks for a metadata key equal to "sql@&lt;instance&gt;", ignoring case. When dbName is
        /// given, the value of the first such key must contain the lowercased dbName, a
        /// case-sensitive substring test. For example, "Sales" with key "sql@INST1" passes if the
        /// value contains "sales". The search stops at that first matching key.
        /// </summary>
        private bool IsInstancePresentInMetadata(List<NsKeyValue> metadataList, string instanceName, string dbName = "")
        {
            string temp = new StringBuilder().Append("sql").Append('@').ToString();
            dbName = dbName.Trim();

            if (metadataList == null || metadataList.Count == 0 || string.IsNullOrEmpty(instanceName))
            {
                return false;
            }

            foreach (NsKeyValue item in metadataList)
            {
                if (item.Key.StartsWith(temp))
                {
                    if (FindInstanceNameInKey(item.Key, instanceName))
                    {
                        if (!String.IsNullOrEmpty(dbName))
                        {
                            if (item.Value.Contains(dbName.ToLower()))
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Exact, case-insensitive comparison of the key with "sql@" plus the trimmed instance
        /// name. "sql@INST1" matches "inst1" but not "inst".
        /// </summary>
        private bool FindInstanceNameInKey(string givenKey, string instanceName)
        {
            if (string.IsNullOrEmpty(givenKey) || string.IsNullOrEmpty(instanceName))
            {
                return false;
            }

            instanceName = instanceName.Trim();
            string keyToSearch = new StringBuilder().Append("sql").Append('@').Append(instanceName).ToString();

            if (string.Equals(givenKey, keyToSearch, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true if any "sql@"-prefixed key's value lists the database, so a plain database
        /// name matches in whichever instance holds it.
        /// </summary>
        private bool IsDbNamePresentInMetadata(List<NsKeyValue> metadataList, string dbName)
        {
            string temp = new StringBuilder().Append("sql").Append('@').ToString();
             dbName = dbName.Trim();
            if (metadataList == null || metadataList.Count == 0)
            {
                return false;
            }

            foreach (NsKeyValue item in metadataList)
            {
                if (item.Key.StartsWith(temp))
                {
                    if (FindDbnameInMetadataValue(item.Value, dbName))
                    {
                        return true;
                    }
                }

            }

            return false;
        }

        /// <summary>
        /// The value is a tab-separated list. An entry ending in ",nosync" matches on the text
        /// before its first comma, and any other entry must equal the name exactly, ignoring case.
        /// For "sales,nosync\thr", both "sales" and "hr" match.
        /// </summary>
        private bool FindDbnameInMetadataValue(string givenValue, string dbName)
        {
            if (string.IsNullOrEmpty(givenValue) || string.IsNullOrEmpty(dbName))
            {
                return false;
            }

            dbName = dbName.Trim();
            string[] buffer = givenValue.Split('\t');
            foreach (string value in buffer)
            {
                if (value.EndsWith(',' + "NOSYNC".ToLower(), StringComparison.CurrentCultureIgnoreCase))
                {
                    if (!string.Equals(dbName, value.Split(',').First(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        continue;
                    }
                    return true;
                }
                else
                {
                    if (string.Equals(dbName, value, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
