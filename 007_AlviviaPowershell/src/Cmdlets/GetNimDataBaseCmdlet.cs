using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Management.Automation;

using System.Net;

using PelreRix;
using PelreRix.WS.V1;
using Alvivia.Powershell.Application;
using Alvivia.Powershell.DataObjects;
using Alvivia.Common;

using Alvivia.Common.Logging;
using MellaTia;
using Alvivia.Powershell.VssHelper;

namespace Alvivia.Powershell.Cmdlets
{
    [Cmdlet(VerbsCommon.Get, "NimDatabase", SupportsShouldProcess = true, DefaultParameterSetName = "ByAlviviaDatabaseName")]
    public class GetNimDataBaseCmdlet : NimPSApplicationBase, IDisposable
    {

        #region Members

        /// <summary>
        /// put name as Get-NimDatabase
        /// </summary>
        private static readonly string CMDLET_NAME = "Get-NimDatabase";

        /// <summary>
        /// Special check for failure while running this command remotely
        /// The command line args won't be present as so the command will fail.
        /// </summary>
        private static bool m_cmndLineArgPresent = true;

        /// <summary>
        /// check used to eleminate connecting to the same array again
        ///  In other words nimsession will be redone (disconnect and reconnect) only 
        /// if the IP address of next volume is different from the current one
        /// </summary>
        private static string m_previousGroupMgmtIp = String.Empty;

        /// <summary>
        /// Used to Decide which volume and snapshot to work on for cloning
        /// Tuple is (volumeCollection Name, volumes list, database associated with vol col)
        /// </summary>
        private IDictionary<string, Tuple<string, IList<NimbleVolume>, NimDatabase>> m_localAlviviaDBDetails
            = new Dictionary<string, Tuple<string, IList<NimbleVolume>, NimDatabase>>();

        /// <summary>
        /// Used to Decide which volume and snapshot to clone 
        /// Tuple is (volumeCollection Name, volumes list)
        /// </summary>
        private IDictionary<string, Tuple<string, IList<NimbleVolume>>> m_dbvolColl
            = new Dictionary<string, Tuple<string, IList<NimbleVolume>>>();

        /// <summary>
        /// filled by user input through command line
        /// </summary>
        private IList<string> m_sqlInstanceList = new List<string>();

        /// <summary>
        /// The constructor for this class expects some input from nimpsapplictaion base
        /// But the object created by cmdlet framework doesnt have constructor arguments
        /// I will create another constructor for this all the values which cmdlet property 
        /// returns via constructor with null argumemts will be taken care in  overidden constructor
        /// </summary>
        public GetNimDataBaseCmdlet()
            : base(CMDLET_NAME, MsgID.PS_DB_CLONE_COMMANDLET)
        {
            // The clone object receives this cmdlet as its base. It is created here because the
            // framework calls only the parameterless constructor.
            InvokeNimDatabaseCloneObj = new InvokeNimDatabaseCloneCmdlet(CMDLET_NAME, MsgID.PS_DB_CLONE_COMMANDLET, this);
            // intialize Pscmdlet base , because it will be populated by cmdlet framework only
            // but need it for the action plan also , so initialize it here
            InvokeNimDatabaseCloneObj.Pscmdlet = this.Pscmdlet;
        }

        /// <summary>
        /// Overidden Constructor , will be called from derived classes of actionplanbase
        /// </summary>
        /// <param name="cmdlet_name"></param>
        /// <param name="ID"></param>
        /// <param name="dbObj"></param>
        public GetNimDataBaseCmdlet(string cmdlet_name, MsgID ID, NimPSApplicationBase dbObj)
            : base(cmdlet_name, ID)
        {
            // fill the values for the base class
            this.Pscmdlet = dbObj.Pscmdlet;
            
            // Only a clone cmdlet caller is kept as InvokeNimDatabaseCloneObj. For any other
            // caller it stays null, and methods that use it would throw.
            if ((dbObj as InvokeNimDatabaseCloneCmdlet) != null)
            {
                InvokeNimDatabaseCloneObj = dbObj as InvokeNimDatabaseCloneCmdlet;
            }
        }
        #endregion
          
        #region Properties
        public IDictionary<string, Tuple<string, IList<NimbleVolume>>> DBVolColltoWorkon
        {
            get { return m_dbvolColl; }
            set { m_dbvolColl = value; }
        }

        public IDictionary<string, Tuple<string, IList<NimbleVolume>, NimDatabase>> LocalAlviviaDBDetails
        {
            get { return m_localAlviviaDBDetails; }
            set { m_localAlviviaDBDetails = value; }
        }
        
        public SqlHandler SqlHandlerObj { get; set; }

        public static string PreviousGroupMgmtIp
        {
            get { return m_previousGroupMgmtIp; }
            set { m_previousGroupMgmtIp = value; }
        }

        public static bool CmndLineArgPresent
        {
            get { return m_cmndLineArgPresent; }
            set { m_cmndLineArgPresent = value; }
        }

        public IList<string> SqlInstanceList
        {
            get { return m_sqlInstanceList; }
            set { m_sqlInstanceList = value; }
        }

        private bool m_executingRemotely = false;
        public bool RunningRemotely
        {
            get { return m_executingRemotely; }
            set { m_executingRemotely = value; }
        }
        
        public InvokeNimDatabaseCloneCmdlet InvokeNimDatabaseCloneObj { get; set; }

        #endregion
        
        #region Parameters
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true,
            ParameterSetName = "ByAlviviaDatabaseName")]
        [ValidateLength(1, 215)]
        public String[] DBName;

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true ,
            ParameterSetName = "ByAlviviaDatabaseName")]
        [ValidateNotNullOrEmpty]
        public string Application = string.Empty;

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false,
            ParameterSetName = "ByAlviviaDatabaseName")]
        [ValidateNotNullOrEmpty]
        public String[] SQLInstance;



        #endregion

        #region Input validation & Intialization

            /// <summary>
        /// This function validates all input parameters 
        /// and sets-up required members
        /// </summary>
        protected override void  ValidateInput()
        {
            try
            {
                // Reset must run first. The dictionaries and the VSS writer list would otherwise
                // keep databases from an earlier invocation in the same session.
                ResetParameters();

                // default to Sql as application
                if (string.IsNullOrEmpty(this.Application))
                {
                    this.Application = "sql";
                }
                else
                {
                    // lower case
                    this.Application = this.Application.ToLower();
                }

                // validate given application is supported or not.If not throw here
                if (!NimPSApplicationBase.ISApplicationSupported(this.Application))
                {
                    throw new Exception("Application not supported");
                }

                //Creating Sql handler Object for all sql operations.
                if (IsSqlApplication(this.Application))
                {
                    // The handler must exist before Execute, which calls into it without a null
                    // check when SQLInstance or AllInstanceDetails are used.
                    CreateAndIntializeSqlHandlerObject();
                }
                // intialize NimDatabaseClone Obj and its parameters
                // Here i have to intialize them only because original docalone
                // object is getting displosed in between Cmdlet Begprocess & 
                // endprocess
                IntializeNimDatabaseCloneCmdletParams();

                // Reset previous session grp mgmt Ip to empty
                PreviousGroupMgmtIp = string.Empty;

                // if we have neither dbname , nor instance name
                // we are assuming it is application policy refresh wherein
                // all local DBs on the host will be backedup.
                // there will be no command line check in this case
                if ((null == DBName) && (null == SQLInstance))
                {
                    CmndLineArgPresent = false;
                }
                else
                {
                    CmndLineArgPresent = true;
                }
            }
            catch (Exception e)
            {
                Log.Error("ValidateInput() for DB failed with exception message {0} stack trace {1} ", e.Message, e.StackTrace);
                throw;
            }               
        }

        /// <summary>
        /// Reset parameters for on sucessfull alvivia db , and write clone for the next one
        /// </summary>
        public void ResetParameters()
        {
            // Reset VSS Client if it is not null
            if (VssClient.VssClientObj.Writers != null)
            {
                VssClient.VssClientObj.Writers.Clear();
                VssClient.VssClientObj.Dispose();
            }

            LocalAlviviaDBDetails.Clear();
            AllConnectedNimbleVolumesOnHost.Clear();
            DBVolColltoWorkon.Clear();
        }

        /// <summary>
        /// MAGICAL function returns the group mgmt ip of the first element
        /// in the dbvolcoll , but here the logic is if the dbvol coll has 
        /// only one exceuting our job the same order as of our job will not always
        /// be true , so the order is not imp.what we will do is return the groupmgmt
        /// ip of the one we are currently working on currentdbbeing cloned is 
        /// set in InvokeNimDBcloneCmdlet
        /// </summary>
        /// <returns></returns>
        protected override IPAddress GetGroupMgmtIPInput()
        {
            foreach (var dbToWorkOn in DBVolColltoWorkon)
            {
                // The IP comes from the first volume of the database currently being cloned.
                // Because AreVolumesInSameArray rejects mixed arrays, any volume would give the
                // same IP. If there is no match, the result is null.
                if (String.Equals(dbToWorkOn.Key, InvokeNimDatabaseCloneObj.CurrentDBBeingCloned, StringComparison.CurrentCultureIgnoreCase))
                {
                    return IPAddress.Parse(dbToWorkOn.Value.Item2.ElementAt(0).GroupManagementIP);
                }
            }
            return null;
        }
        #endregion
        
        #region NimSession Related
        /// <summary>
        /// Only setting up the nimsession here for DB in the base class
        /// We are not doing impersonation here.
        /// </summary>
        /// <param name="GroupMgmtIP"></param>
        protected override void SetupNimSession(IPAddress GroupMgmtIP)
        {
            // if dbvollcoll has a value means we have to do some work , other wise
            // noting to process. not trying to connect

            if (CmndLineArgPresent && (DBVolColltoWorkon.Count > 0))
            {
                base.SetupNimSession(GroupMgmtIP);
                            }
        }

        protected override void CheckAlviviaOSRequirement(string version)
        {
            if (CmndLineArgPresent && (DBVolColltoWorkon.Count > 0))
            {
                base.CheckAlviviaOSRequirement(version);
            }
        }


        #endregion
        
        #region Execute helpers

        /// <summary>
        /// This function invokes specific database Backup action plans
        /// </summary>
        protected override void Execute()
        {
            try
            {

                // if we dont have the command line args
                // it means we are backing up all local dbs on the host
                if (!CmndLineArgPresent && !RunningRemotely)
                {
                    BeginGetAllLocalDBDetailsOperation();
                    return;
                }

                // else do the required - when running remotely dont do it again
                // only running the operation
                if (!RunningRemotely)
                {
                    // The instance filter is applied before the database names. The per-instance
                    // details it builds are what GetSqlDbDetails walks.
                    if (SQLInstance != null)
                    {
                        SqlHandlerObj.ProcessGivenInstance(true);
                    }

                    if (DBName != null && (SqlHandlerObj != null))
                    {
                        GetSqlDbDetails();
                    }

                    // This means no database passed all the array and collection checks, even
                    // though individual failures were only warned about.
                    if (0 == DBVolColltoWorkon.Count)
                    {
                        throw new Exception("No Valid Database Provided");
                    }



                    // RunningRemotely is already false inside this block, so only the instance
                    // count decides whether details are printed.
                    if (!RunningRemotely && (SqlHandlerObj.AllInstanceDetails.Count > 0))
                    {
                        SqlHandlerObj.PopulateAlviviaSQLDatabaseInfoFromArray();
                        PrintDBDetails();
                    }
                }
            }
            catch (Exception exp)
            {
                Log.Error("GetNimDatabase failed with exception '{0}' and stack trace '{1}'",  exp.Message , exp.StackTrace);
                LogOnConsole(exp.Message, ConsoleColor.Red);
                throw;
            }
        }

        /// <summary>
        /// Get the database details from the sqlmgmt utility
        /// </summary>
        private void GetSqlDbDetails()
        {
            SqlHandlerObj.ProcessGivenDbNames(true);

            foreach (string instanceName in SqlHandlerObj.PerInstanceDetail.Keys)
            {
                GetVolCollectionForDB(instanceName, SqlHandlerObj.PerInstanceDetail[instanceName].ToArray(), this.Application);
            }

            if (DBVolColltoWorkon.Count > 0)
            {
                // Dictionary enumeration order is not specified, so "first" here just means some
                // database to start with. GetGroupMgmtIPInput relies on this being set before a
                // session is opened.
                InvokeNimDatabaseCloneObj.CurrentDBBeingCloned = DBVolColltoWorkon.ElementAt(0).Key;
            }

            string dbname;
            List<string> dbToWorkon;
            foreach (var db in LocalAlviviaDBDetails.Keys)
            {
                // Keys have the form "db@instance", so the text after the last '@' is the instance
                // part. An instance name that itself holds '@' would be cut short here.
                dbname = db.Split('@').Last();
                dbToWorkon = new List<string>();
                dbToWorkon.Add(db);
                SqlHandlerObj.PopulateDBInstanceObject(dbname, dbToWorkon);
            }
        }

        /// <summary>
        /// get all local dbs in all n sql instances on the host
        /// </summary>
        private void BeginGetAllLocalDBDetailsOperation()
        {
            if (NimPSApplicationBase.ISApplicationSupported(this.Application) && (SqlHandlerObj != null))
            {
                SqlHandlerObj.GetAllSQLLocalDBDetails();

                if (SqlHandlerObj.AllInstanceDetails.Count > 0)
                {
                    SqlHandlerObj.PopulateAlviviaSQLDatabaseInfoFromArray();
                    PrintDBDetails();
                }
            }
        }
        
        /// <summary>
        /// the docloneobj is overwritten in Get-nimdatabase
        /// we need to populate clone obj with get-nimdatabase params 
        /// which we will need for our next few actions
        /// </summary>
        private void IntializeNimDatabaseCloneCmdletParams()
        {
            InvokeNimDatabaseCloneObj.SQLInstance = SQLInstance;
            InvokeNimDatabaseCloneObj.DBName = DBName;
            InvokeNimDatabaseCloneObj.Application = this.Application;
        }

        /// <summary>
        /// intialize the sqlhandler parameter from the command line input
        /// reset out per instance details and alinstancedetail list
        /// </summary>
        private void IntializeAndResetSqlHandlerObj()
        {
            // The handler reads its filters from these properties, so they must be copied before
            // any Process call. The clears drop results from a prior invocation.
            SqlHandlerObj.DBNames = DBName;
            SqlHandlerObj.Application = this.Application;
            SqlHandlerObj.SQLInstances = SQLInstance;

            SqlHandlerObj.AllInstanceDetails.Clear();
            SqlHandlerObj.PerInstanceDetail.Clear();
        }
        
        #endregion
        
        #region Helpers
        /// <summary>
        /// try to re-creates the nimsession if alvivia group of volumes of this clone operation
        /// resides on  a different alvivia array
        /// </summary>
        /// <param name="dbDetails"></param>
        public void ReCreateNimSession(KeyValuePair<string, Tuple<string, IList<NimbleVolume>, NimDatabase>> dbDetails)
        {
            IList<NimbleVolume>  nimVolList = dbDetails.Value.Item2;
            
            foreach ( NimbleVolume nimVol in nimVolList)
            {
                // The session is rebuilt only when the IP changes. PreviousGroupMgmtIp is static,
                // so it carries across instances in the same process, and ValidateInput resets it
                // to empty to force the first connect.
                if (!PreviousGroupMgmtIp.Equals(nimVol.GroupManagementIP))
                {
                    // ReSetupNimArray closes the current session before opening one to the new
                    // array, so only one array session is live at a time.
                    ReSetupNimArray(IPAddress.Parse(nimVol.GroupManagementIP));
                    PreviousGroupMgmtIp = nimVol.GroupManagementIP;
                }
            }
        }

        /// <summary>
        /// Populate db array volumes in db database object
        /// </summary>
        /// <param name="dbDetails"></param>
        public void PopulateDBArrayVolumes(KeyValuePair<string, Tuple<string, IList<NimbleVolume>, NimDatabase>> dbDetails,
            List<NsVolumeSummary> volSummaryList)
        {
            foreach (NimbleVolume eachVolInDb in dbDetails.Value.Item2)
            {
                foreach (NsVolumeSummary vol in volSummaryList)
                {
                    // Volume names are matched ignoring case. Only the first summary that matches
                    // is added for each volume.
                    if (String.Equals(vol.VolName, eachVolInDb.NimbleVolumeName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        dbDetails.Value.Item3.DbArrayVolumes.Add(vol);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Print the details of Databse if we are executing Get-NimDatabase
        /// </summary>
        private void PrintDBDetails()
        {
            string sformat = string.Empty;
            // when we are supporting multiple applications, here we will know which application we have to print.
            // if we have to just print let his happen
            if (NimPSApplicationBase.IsSqlApplication(this.Application) && (SqlHandlerObj != null ))
            {
                sformat = SqlHandlerObj.PrintSqlDbDetails(sformat);
            }

        }

        /// <summary>
        /// find the snapshots of the volume collection
        /// </summary>
        /// <param name="volCollName"></param>
        private void FindDBSnapshot(string volCollName)
        {
            // The snapshot helper will return list of snapshot collection for given volume collection.
            // We can also get correct set of snapshot that belongs to the given
            // database by getting the time stamp of snapshot from the DB.
            List<SnapshotCollection> snapCollList = new List<SnapshotCollection>();

            GetAllSnapCollection(volCollName, SnapshotHelper, null);
        }

        /// <summary>
        /// Get all dmp, lof , mdf  file names from the DB information retrived earlier
        /// and depending on those file names find volume and snapshot info .
        ///  DBArrayFiles is treated as read only , 
        /// no modification should be performed. 
        /// </summary>
        public void GetVolCollectionForDB(string dbInstanceName, string[] dBAndInstaneNames, string dbType)
        {
            string db = string.Empty;
            string hostVersion = string.Empty;
            // An empty name list is a caller error and is thrown. Per-database failures below are
            // swallowed instead.
            if (0 == dBAndInstaneNames.Length)
            {
                Log.Error(" No Database name entered .Please provide a valid Database name to continue");
                throw new Exception("No Database name entered .Please provide a valid Database name to continue");                
            }

            // A failure for one database is caught and reported in yellow, and the loop goes on to
            // the next one. A database whose volumes fail the checks is skipped instead of
            // stopping the run.
            foreach ( string dbAndInstanceName in dBAndInstaneNames )
            {          
                try
                {
                    IList<string> volumeNamesFromWriter = new List<string>();
                    IList<string> dbFilePath = new List<string>();

                    // we will only have multpile database in  dBAndInstaneNames , because of application policy
                    // if user is specifying the  databasename .
                    // example  localhost/secondsql/sid , Passing as param dbname should just be 'sid'
                    db = dbAndInstanceName.Split('@').First();

                    // Call the helper method to get the volumes
                    // parse and call the sql handler version
                    SqlHandlerObj.GetDBVolumesAndFiles(ref volumeNamesFromWriter, ref dbFilePath, ref hostVersion, db.Trim(),
                        dbType, dbInstanceName);
                    // A database with no volumes reported by the writer is skipped without an
                    // exception or a console message.
                    if (0 == volumeNamesFromWriter.Count)
                    {
                        Log.Error("No Volumes for database '{0}'. skipping this db ", dbAndInstanceName);
                        continue;
                    }

                    // We have got the Info, now try to find the Volume collection for the given
                    // set of volumes.
                    FindVolCollectionForDB(volumeNamesFromWriter, db, dbInstanceName);

                    //update database object
                    UpdateAlviviaDatabaseObject(dbFilePath, hostVersion, db, dbInstanceName);
                }
                catch (Exception e)
                {
                    string Message = string.Format("Failed to Find volume Collection for Database '{0}' with Exception Message '{1}'",
                        db, e.Message);
                    Log.Error(" GetVolCollectionForDB failed with message {0}, dbname {1} with stack trace {2} ", e.Message, db, e.StackTrace);
                    LogOnConsole(Message, ConsoleColor.Yellow);
                }
            }
        }

        /// <summary>
        /// Finding volume collection for a given set of volumes
        /// and also Key Point which array every one is present
        /// </summary>
        /// <param name="volumeNamesFromWriter"></param>
        /// <param name="db"></param>
        /// <param name="dbInstanceName"></param>
        private void FindVolCollectionForDB(IList<string> volumeNamesFromWriter, string db, string dbInstanceName)
        {
            IList<NimbleVolume> totalVolumesToClone = new List<NimbleVolume>();

            // Populate volumes for Alvivia volume  .
            string volumecollName = String.Empty;
            string dbnameAndInstanceName = String.Empty;

            if (0 == volumeNamesFromWriter.Count || string.IsNullOrEmpty(db))
            {
                throw new Exception("No Volumenames or Database Provided to proceed further");
            }

            // get the volume names for the provided list to clone
            GetNimbleVolumesToClone(volumeNamesFromWriter, totalVolumesToClone);

            // Each writer volume must map to exactly one array volume. For example, 3 writer
            // volumes but only 2 array volumes means one file sits on non-array storage, and the
            // database is rejected rather than half-cloned.
            if (totalVolumesToClone.Count != volumeNamesFromWriter.Count)
            {
                dbnameAndInstanceName = string.Format("Volumes hosting Database '{0}' in Sql Instance '{1}' is not a alvivia volume. Ignoring this DB." +
                    "totalVolumesToClone.Count is '{2}' , volumeNamesFromWriter.Count is '{3}' ", db , SqlHandler.GetInstanceName(dbInstanceName),
                    totalVolumesToClone.Count , volumeNamesFromWriter.Count);
                Log.Error(dbnameAndInstanceName);
                throw new Exception(dbnameAndInstanceName);
            }


            // The checks run in a fixed order: array membership first, then volume collection.
            // AnyOtherDBWithSameVolColl and the printing below take the IP from the first volume
            // only, which is valid only because this check has already passed.
            if (!AreVolumesInSameArray(totalVolumesToClone))
            {
                dbnameAndInstanceName = string.Format("All volumes involved for Database '{0}' in Sql Instance '{1}' should be Present in One Array." +
                    "Ignoring this DB", db, SqlHandler.GetInstanceName(dbInstanceName));
                Log.Error(dbnameAndInstanceName);
                LogOnConsole(dbnameAndInstanceName, ConsoleColor.Red);
                throw new Exception(dbnameAndInstanceName);
            }

            // Here in Totalvolumes the list of all the alvivia volume objects are there.
            // We should get one common volume collection for those set of volumes

            // false means fail and true means PASS
            if (!IsVolumesInSameVolcoll(totalVolumesToClone, db, ref volumecollName))
            {
                dbnameAndInstanceName = string.Format("All volumes involved for Database '{0}' in Sql Instance '{1}' should be in One Volume collection." +
                    "Ignoring this DB", db, SqlHandler.GetInstanceName(dbInstanceName));

                Log.Error(dbnameAndInstanceName);
                LogOnConsole(dbnameAndInstanceName, ConsoleColor.Red);
                throw new Exception(dbnameAndInstanceName);
            }

            // if we are here it means IsVolumesInSameVolcoll has populated volume collection name
            // if volumecollname is empty it means FAILED
            if (string.IsNullOrEmpty(volumecollName))
            {
                return;
            }

            // we have sucessfully find out volume coll name, let me write a function to populate some more informations
            StringBuilder sb = new StringBuilder();
            // This "db@instance" key is what LocalAlviviaDBDetails, DBVolColltoWorkon and
            // SuccessfullAlviviaDB all share, and callers split it on '@'. Changing the separator
            // or the order breaks those lookups. Example: db "sales" in instance "host\sql2" gives
            // "sales@host\sql2".
            string instanceAndDbname = sb.Append(db).Append('@').Append(dbInstanceName).ToString();
            PopulateAllVolumesForGivenDB(totalVolumesToClone, volumecollName, instanceAndDbname);

            // Once we have got the volume collecion name 
            if (!AnyOtherDBWithSameVolColl(instanceAndDbname, totalVolumesToClone, volumecollName, dbInstanceName))
            {
                Tuple<string, IList<NimbleVolume>> DBWithDetails = new Tuple<string, IList<NimbleVolume>>(volumecollName, totalVolumesToClone);
            
                if (!DBVolColltoWorkon.ContainsKey(instanceAndDbname))
                {
                    DBVolColltoWorkon.Add(instanceAndDbname, DBWithDetails);
                }

                PrintDBDetails(instanceAndDbname, volumecollName, dbInstanceName, totalVolumesToClone.First().GroupManagementIP);
            }
        }
        
        /// <summary>
        /// print the messages to console with given color.
        /// </summary>
        /// <param name="instanceAndDbname"></param>
        /// <param name="volCollName"></param>
        /// <param name="dbInstanceName"></param>
        /// <param name="groupMgmtIp"></param>
        private void PrintDBDetails(string instanceAndDbname, string volCollName, string dbInstanceName, string groupMgmtIp)
        {
            string dbList = instanceAndDbname.Split('@').FirstOrDefault();
            string Message = string.Format("Found Volume Collection '{0}' on Array '{3}' for Given Database '{1}' in Sql Instance '{2}' ", volCollName,
                        dbList, SqlHandler.GetInstanceName(dbInstanceName), groupMgmtIp);
            LogOnConsole(Message, ConsoleColor.Green);
        }

        /// <summary>
        /// this function is called for a given DB instance
        /// check all of its volumenames are in same volume collection or not
        /// </summary>
        /// <param name="totalVolumesToClone"></param>
        /// <param name="volCollName"></param>
        /// <param name="dbName"></param>
        /// <returns></returns>
        private bool IsVolumesInSameVolcoll(IList<NimbleVolume> totalVolumesToClone , string dbName , ref string volCollName)
        {
            string Message = String.Empty;
            
            if (0 == totalVolumesToClone.Count)
            {
                return false;
            }

            // foreach volume
            foreach (NimbleVolume volume in totalVolumesToClone)
            {
                // volume collection name should not be empty
                if (string.IsNullOrEmpty(volume.VolCollName))
                {
                    Message = string.Format("volume collection is not present for given volume name '{0}'", volume.NimbleVolumeName);

                    Log.Error(Message);
                    LogOnConsole(Message, ConsoleColor.Red);
                    return false;
                }

                // if passed colname is not empty , check all the volumes have the same volume collection name
                if (!String.IsNullOrEmpty(volCollName))
                {
                    if (string.Compare(volCollName, volume.VolCollName, true) != 0)
                    {
                        Log.Error("All volumes are not in same vol collection for the given Database '{0}' to clone", dbName);
                        return false;
                    } 
                }
                else  // fill the volume collection name
                {
                    // volCollName is a ref parameter, so the caller sees the chosen collection
                    // name even when a later volume fails. The caller only uses it after a true
                    // result.
                    volCollName = string.Copy(volume.VolCollName);
                }
            }

            return true;
        }

            /// <summary>
            /// Populate All volumes corresponding to a giveb Db to  a temp  list .
            /// later will compare with duplicate volume collectors to get correct volume collector
            /// </summary>
            /// <param name="totalVolumesToClone"></param>
            /// <param name="volCollName"></param>
            /// <param name="instanceAndDbname"></param>
        private void PopulateAllVolumesForGivenDB(IList<NimbleVolume> totalVolumesToClone, string volCollName, string instanceAndDbname )
        {            
            // The first capture of a key wins. A repeat of the same "db@instance" is only logged,
            // and its volumes are never merged.
            if (!LocalAlviviaDBDetails.ContainsKey(instanceAndDbname ))
            {
                // The volume list is copied so that later merges in AnyOtherDBWithSameVolColl,
                // which grow the DBVolColltoWorkon lists, do not change this database's own volume
                // set.
                IList<NimbleVolume> temp = new List<NimbleVolume>(totalVolumesToClone);
                Tuple<string, IList<NimbleVolume>, NimDatabase> tupleDbDetails = new Tuple<string, IList<NimbleVolume>, NimDatabase>(volCollName, temp, new NimDatabase());
            
                LocalAlviviaDBDetails.Add(instanceAndDbname, tupleDbDetails);
                Log.Verbose("Adding Volume Hosting Database '{0}' for volume collection '{1}'", instanceAndDbname, volCollName);
            }
            else
            {
                Log.Verbose("Volume Hosting Database '{0}' is already Captured. Not adding again", instanceAndDbname);
            }
        }




        /// <summary>
        /// check if the given volume is already there in the list
        /// </summary>
        /// <param name="alviviaVolumeList"></param>
        /// <param name="volToInsertinVolColl"></param>
        /// <returns></returns>
        private bool IsVolumeAlreadyInVolColl(IList<NimbleVolume> alviviaVolumeList, NimbleVolume volToInsertinVolColl)
        {
            if ((0 == alviviaVolumeList.Count) || (null == volToInsertinVolColl))
            {
                return false;
            }

            foreach ( NimbleVolume volume in alviviaVolumeList)
            {
                if (String.Equals(volume.NimbleVolumeName, volToInsertinVolColl.NimbleVolumeName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Need a funtion to check if there any more DBs with 
        /// same volume collection. I will append it with the list of DBs with 
        /// same volume collectio . Return true if so
        /// </summary>
        /// <param name="instanceAndDbname"></param>
        /// <param name="totalVolumesToClone"></param>
        /// <param name="volCollName"></param>
        /// <param name="dbInstanceName"></param>
        /// <returns></returns>
        private bool AnyOtherDBWithSameVolColl(string instanceAndDbname, IList<NimbleVolume> totalVolumesToClone, 
            string volCollName, string dbInstanceName)
        {
            bool foundVolcoll = false;

            // if we dont have proper input..throw an exception
            if ( string.IsNullOrEmpty(instanceAndDbname) || string.IsNullOrEmpty(volCollName)
                || ( 0 == totalVolumesToClone.Count))
            {
                throw new Exception("No valid Input provided");
            }
            

            // this check is only needed for init as we havent found all different volcolls
            // the volcolls will be populated in 2 additional calls after this
            foreach (var dbDetail in DBVolColltoWorkon)
            {
                // for applicaton policy we need to check with the same gp mgmt ip wherein volcoll resides
                // if the Vol col names are same , append the db to the same
                if ((string.Compare(dbDetail.Value.Item1, volCollName, true) == 0) && 
                    (string.Compare(dbDetail.Value.Item2.First().GroupManagementIP, totalVolumesToClone.First().GroupManagementIP, true) == 0 ))
                {
                    // Print and Log the message
                    PrintDBDetails(instanceAndDbname, volCollName, dbInstanceName, dbDetail.Value.Item2.First().GroupManagementIP);

                    // in case of application policy , go through all the volumes and fill the missing ones
                    foreach (var nimVol in totalVolumesToClone)
                    {
                        if (!IsVolumeAlreadyInVolColl(dbDetail.Value.Item2, nimVol))
                        {
                            // This adds to the volume list stored in the existing
                            // DBVolColltoWorkon entry itself. The list is shared by reference with
                            // the Tuple, so the entry grows without being reassigned.
                            dbDetail.Value.Item2.Add(nimVol);

                            Log.Information("Added Volume '{0}' to existing Volume Collection \"'{1}'\" for Given Database '{2}' \n",
                                nimVol.NimbleVolumeName, volCollName,instanceAndDbname.Split('@').FirstOrDefault());
                        }
                    }

                    // The merged database is recorded in the clone object's success list, so it is
                    // still cloned even though it has no key of its own in DBVolColltoWorkon.
                    if (!InvokeNimDatabaseCloneObj.SuccessfullAlviviaDB.ContainsKey(instanceAndDbname))
                    {
                        Tuple<string, IList<NimbleVolume>> successDbDetails = new Tuple<string, IList<NimbleVolume>>(volCollName, totalVolumesToClone);
                        InvokeNimDatabaseCloneObj.SuccessfullAlviviaDB.Add(instanceAndDbname, successDbDetails);
                    }
                    else
                    {
                        Log.Information("Given Database '{0}' with Volume Collection '{1}' is already added to successful list \n",
                            instanceAndDbname.Split('@').FirstOrDefault(), volCollName);
                    }

                    
                    foundVolcoll = true;
                }
            }


            return foundVolcoll;
        }

        /// <summary>
        /// Legacy code where in multipe DBs will all have only one volume
        /// making sure we are not considering this for application polies
        /// </summary>
        /// <param name="totalVolumesToClone"></param>
        /// <returns></returns>
        private bool AreVolumesInSameArray(IList<NimbleVolume> totalVolumesToClone)
        {
            if (0 == totalVolumesToClone.Count)
            {
                Log.Error("IsVolumesInSameArray() : no volumes to process");
                return false;
            }

            bool areVolumesInSameArray = true;
            string groupMgmtip = totalVolumesToClone.ElementAt(0).GroupManagementIP;
            foreach (var eachTotalVolumesToClone in totalVolumesToClone)
            {
                if (!String.Equals(eachTotalVolumesToClone.GroupManagementIP, groupMgmtip, StringComparison.CurrentCultureIgnoreCase))
                {
                    areVolumesInSameArray = false;
                }
            }

            return areVolumesInSameArray;
        }

        /// <summary>
        /// update the alvivia database object
        /// </summary>
        /// <param name="dbFilePath"></param>
        /// <param name="dbHostVersion"></param>
        /// <param name="dbName"></param>
        /// <param name="dbInstanceName"></param>
        private void UpdateAlviviaDatabaseObject(IList<string> dbFilePath, string dbHostVersion, string dbName, string dbInstanceName)
        {
            string dbAndInstanceName = new StringBuilder().Append(dbName).Append('@').
                Append(dbInstanceName).ToString();
            // The initial Tuple is overwritten by TryGetValue. When the key is missing, nothing is
            // updated, which happens when FindVolCollectionForDB threw or returned before
            // recording the database.
            Tuple<string, IList<NimbleVolume>, NimDatabase> DbVolDetails = new Tuple<string, IList<NimbleVolume>, NimDatabase>("", null, null);
           
            if (LocalAlviviaDBDetails.TryGetValue(dbAndInstanceName, out DbVolDetails))
            {
                // DbFiles is appended to, not replaced. Calling this twice for the same key would
                // duplicate the file entries.
                DbVolDetails.Item3.DbFiles.AddRange(dbFilePath.ToList());
                DbVolDetails.Item3.DbName = dbName;
                DbVolDetails.Item3.DbType = Application; // for sql server it is sql
                DbVolDetails.Item3.DbHostVolumes = DbVolDetails.Item2;

                // just use dbInstanceName n other place cleanup we need to decide how we use instance name
                // in next iteration
                DbVolDetails.Item3.DbInstanceName = dbInstanceName;

                DbVolDetails.Item3.DbVersion = dbHostVersion;

                // since we are in cluster context set the flaG
                if (IsClusterServicePresent())
                {
                    DbVolDetails.Item3.DbClusterEnabled = true;
                }
            }
        }
        #endregion
        
        #region Override functions from base
        public override void SetupStorageConnection()
        {
            if (CmndLineArgPresent && (DBVolColltoWorkon.Count > 0))
            {
                base.SetupStorageConnection();
            }
        }




        #endregion

        #region Sql handler helper functions
        /// <summary>
        /// parse the instance name - if it contains special characters
        /// return false
        /// </summary>
        /// <param name="instanceName"></param>
        /// <returns></returns>
        public static bool ParseInstanceName(ref string instanceName)
        {
            string message = string.Empty;

            // First completely lower case the Instance name
            string inputInstanceName = instanceName.ToLower();

            // if instance name is mssqlserver and we are executing remotely it may have become
            // mssqlerver for default instance it self after
            // remote powershell creation
            if (String.Equals(instanceName, "MSSQLSERVER", StringComparison.CurrentCultureIgnoreCase))
            {
                inputInstanceName = Environment.MachineName.ToLower();
            }

            if (HasSpecialCharacter(inputInstanceName))
            {
                message = string.Format("SQLInstance Argument '{0}' provided is not correct. No Special Character are allowed.Ignoring this Input.", inputInstanceName);
                LogOnConsole(message, ConsoleColor.Yellow);
                Log.Error(message);
                
                // intended to return false here
                return false;
            }

            instanceName = inputInstanceName;
            return true;
        }

        /// <summary>
        /// find out the parsed database names
        /// </summary>
        /// <param name="dbName"></param>
        public static string[] ParseDbName(string dbName)
        {
            string message = string.Empty;
            string trimmedDbName = dbName.Trim();
            string[] db = new string[3];

            // first check if any special character is there
            if (HasSpecialCharacter(trimmedDbName))
            {
                message = string.Format("Database name '{0}' provided is having special characters. No Special Character are allowed.Ignoring this Input.", trimmedDbName);
                LogOnConsole(message, ConsoleColor.Red);
                Log.Error(message);
                // Null signals a rejected name. Callers must check for it before indexing.
                return null;
            }

            // if there is NO slash - we probably will connect to default instance name , which is local host
            if (trimmedDbName.LastIndexOf('/') == -1)
            {
                db[0] = SqlHandler.GetDefaultInstanceName();
                db[1] = '/'.ToString();
                db[2] = trimmedDbName;
            }
            else
            {
                db = trimmedDbName.Split('/');
            }
            return db;
        }

        
        #endregion
        #region Other helpers
        /// <summary>
        /// To recall impersonation after a disposal of existing nimsession
        /// </summary>
        /// <param name="iPAddress"></param>
        public void ReSetupNimArray(IPAddress iPAddress)
        {
            base.CloseNimSession();

            //  there could be some case when disposal code would be called
            // we may have to recall several methods which was called in defaultime
            // we may have to see any imact of that
            base.SetupNimSession(iPAddress);

            // Check if the alvivia os is of supported version
            base.CheckAlviviaOSRequirement("4.0");
        }


        /// <summary>
        /// exposing this function to call from derived classes in case needed
        /// </summary>
        public void CloseNimSession()
        {
            // call base class closeneimsession
            base.CloseNimSession();
        }

        /// <summary>
        /// Dispose all the object here.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// this function creates Sqlhandler object and registers to it .
        /// </summary>
        public void CreateAndIntializeSqlHandlerObject()
        {
            SqlHandlerObj = ApplicationFactory.GetObject("sql") as SqlHandler;
            if (null == SqlHandlerObj)
            {
                // ApplicationFactory may return an object of another type. The "as" cast turns
                // that into null, which is reported here.
                throw new ArgumentNullException("Not able to instantiate Sqlhandler Object");
            }
            // The handler is registered to this cmdlet before its inputs are reset and populated.
            SqlHandlerObj.RegisterObj(this);
            IntializeAndResetSqlHandlerObj();
        }
        #endregion
    }
}
