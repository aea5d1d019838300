/*
 * Discovers SQL Server instances and their databases on the local host from the VSS SQL writer's
 * component metadata. It checks that the volumes under each database map to connected array
 * volumes whose management IPs are configured, and fills per-instance tables of database details.
 * A GetNimDataBaseCmdlet must be registered with RegisterObj first, because volume lookup,
 * volume-collection lookup, array sessions and output all go through it. Instance input
 * (ProcessGivenInstance, GetAllSQLLocalDBDetails) fills AllInstanceDetails, and 'instance/db'
 * input (ProcessGivenDbNames) fills PerInstanceDetail; PopulateAlviviaSQLDatabaseInfoFromArray
 * then copies array volume-collection data into the stored NimDatabase objects for
 * PrintSqlDbDetails to emit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Management.Automation;
using System.Text;
using Alvivia.Common.Logging;
using Alvivia.Common.DataType;
using Alvivia.Powershell.Cmdlets;
using Alvivia.Powershell.DataObjects;
using Alvivia.Powershell.VssHelper;
using Alvivia.RestHelper;
using Alvivia.Win32.Filesystem;
using MellaTia;
using Alphaleonis.Win32.Vss;
using PelreRix.WS.V1;

namespace Alvivia.Powershell.Application
{
    /// <summary>
    /// Keeps the discovery results and caches as instance state, so one handler object carries data
    /// from the Process methods through PopulateAlviviaSQLDatabaseInfoFromArray to
    /// PrintSqlDbDetails.
    /// </summary>
    public class SqlHandler : ApplicationFactory
    {
        /// <summary>
        /// Local instance names read from the VSS SQL writer. IsSqlInstancePresentOnHost fills it
        /// lazily when it is empty, and the Process methods clear it afterwards so the next run
        /// reads it again.
        /// </summary>
        private IList<string> m_sqlInstanceList = new List<string>();
        /// <summary>
        /// Instance name mapped to 'db@instance' strings, filled by ProcessGivenDbNames for
        /// databases that passed the host and array checks.
        /// </summary>
        private IDictionary<string, List<string>> m_perInstanceDetail = new Dictionary<string, List<string>>();
        /// <summary>
        /// Instance name mapped to 'db@instance' keys, each with a tuple of (volume collection
        /// string, host array volumes, NimDatabase) taken from the registered cmdlet's
        /// LocalAlviviaDBDetails.
        /// </summary>
        private IDictionary<string, IDictionary<string, Tuple<string, IList<NimbleVolume>, NimDatabase>>> m_allInstanceDetails =
                                            new Dictionary<string, IDictionary<string, Tuple<string, IList<NimbleVolume>, NimDatabase>>>();
        /// <summary>
        /// Set through RegisterObj; every method that touches the array or writes output
        /// dereferences it, so it must be assigned before those calls.
        /// </summary>
        private Alvivia.Powershell.Cmdlets.GetNimDataBaseCmdlet m_getDatabaseobj;
        /// <summary>
        /// 'instance\db' mapped to that database's file paths. Nothing in this class clears it, so
        /// entries persist for the handler's lifetime unless the setter replaces the dictionary.
        /// </summary>
        private Dictionary<string, IList<string>> m_dbNdisplayNameCache = new Dictionary<string, IList<string>>();
        /// <summary>
        /// 'instance\db' mapped to a version label such as "sql2019", filled alongside the
        /// file-path cache in GetDBPathAndSQLVersion.
        /// </summary>
        private Dictionary<string, string> m_dbNsqlVersionCache = new Dictionary<string, string>();
        /// <summary>
        /// Keyed by the VSS affected-volume string, not by database, so databases that share a
        /// volume share one cached display name.
        /// </summary>
        private Dictionary<string, string> m_dbNVolumeNameCache = new Dictionary<string, string>();


        #region Public Properties
        public  Dictionary<string, string> DbNVolumeNameCache
        {
            get
            {
                return m_dbNVolumeNameCache;
            }
            set
            {
                m_dbNVolumeNameCache = value;
            }
        }

        public Dictionary<string, IList<string>> DbNdisplayNameCache
        {
            get
            {
                return m_dbNdisplayNameCache;
            }
            set
            {
                m_dbNdisplayNameCache = value;
            }
        }

        public Dictionary<string, string> DbNSQLVersionCache
        {
            get
            {
                return m_dbNsqlVersionCache;
            }
            set
            {
                m_dbNsqlVersionCache = value;
            }
        }
      
        public string[] DBNames { get; set; }

        public string Application { get; set; }

        public string[] SQLInstances { get; set; }

        public string HostName { get; set; }

        public IDictionary<string, IDictionary<string, Tuple<string, IList<NimbleVolume>, NimDatabase>>> AllInstanceDetails
        {
            get
            {
                
                return m_allInstanceDetails;
            }
            set
            {
                m_allInstanceDetails = value;
            }
        }

        public IDictionary<string, List<string>> PerInstanceDetail
        {
            get
            {
                return m_perInstanceDetail;
            }
            set
            {
                m_perInstanceDetail = value;
            }
        }

        public IList<string> SqlInstanceList
        {
            get
            {
                return m_sqlInstanceList;
            }
            set
            {
                m_sqlInstanceList = value;
            }
        }

        public GetNimDataBaseCmdlet GetNimDatabaseObj
        {
            get
            {
                return m_getDatabaseobj;
            }
            set
            {
                m_getDatabaseobj = value;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Must run before any method that reaches the array, because those methods read
        /// GetNimDatabaseObj without a null check.
        /// </summary>
        public void RegisterObj(GetNimDataBaseCmdlet obj)
        {
            GetNimDatabaseObj = obj;
        }

        #region Method to Process various user provided input(s)   
        /// <summary>
        /// Populate instance details after Validating user entered Instance(s) 
        /// </summary>
        public override void ProcessGivenInstance(bool searchOnLocalHost= true)
        {
            string message = string.Empty;
            // Each entry is lowercased and trimmed and then passed through ParseInstanceName,
            // which may rewrite it through the ref argument. Entries it rejects are skipped
            // without a message from this method.
            foreach (string givenInstance in SQLInstances)
            {
                string instance = givenInstance.ToLower().Trim();
                if (GetNimDataBaseCmdlet.ParseInstanceName(ref instance))
                {
                    // With searchOnLocalHost false, no work is done for any instance.
                    if (searchOnLocalHost)
                    {
                        if (!IsSqlInstancePresentOnHost(instance, searchOnLocalHost))
                        {
                            PrintSqlInstanceNotPresentMessage(message, instance);
                            continue;
                        }
                        // A failure for one instance is logged with its stack trace and the loop
                        // continues with the next instance, so one bad instance does not stop the
                        // others.
                        try
                        {
                            GetValidDBForGivenInstance(instance, Application);
                        }
                        catch (Exception exp)
                        {
                            Log.Error("HandleSqlInstanceInput() for Instance name '{0}' failed with exception " +
                                      "message stack trace {1} ", instance, exp.StackTrace);
                        }
                    }
                }
            }

            // Clearing the cached local instance list forces the next presence check to query VSS
            // again.
            SqlInstanceList.Clear();
        }

        public void GetAllSQLLocalDBDetails()
        {
            string message = string.Empty;
            // The comparison is case-sensitive, so only the exact value "sql" refreshes the
            // instance list. For any other value, whatever SqlInstanceList already holds is used.
            if (Application.Equals("sql"))
            {
                SqlInstanceList = GetAllSQLInstance();
            }

            foreach (string instancename in SqlInstanceList)
            {
                message = string.Format("**************** Getting Databases for instance = '{0}' *******************", GetInstanceName(instancename));
                Log.Information(message);
                NimPSVolSnapCmdletBase.LogOnConsole(message, ConsoleColor.Cyan);
                // Unlike ProcessGivenInstance, exceptions here are not caught, so a failure on one
                // instance ends the whole call.
                GetValidDBForGivenInstance(instancename, Application);
            }
            SqlInstanceList.Clear();
        }

        private void GetValidDBForGivenInstance(string instanceName, string dbType)
        {
            // Receives the 'db@instance' names. dbAndInstanceWithVolumeName is filled by the same
            // call with each name's volume display names, and is then narrowed in place to the
            // databases whose volumes passed the array checks.
            List<string> dbAndInstanceNames = new List<string>();
           
            List<string> dbNames = new List<string>();
            Dictionary<string, List<string>> dbAndInstanceWithVolumeName = new Dictionary<string, List<string>>();

            //Get all the Databases on a given Instance.         
            dbAndInstanceNames = GetAllDBAndDriveNameForGivenInstance(dbType, instanceName, dbAndInstanceWithVolumeName);
            // Connected volumes are fetched once per instance and reused for every database on it.
            Dictionary<string, NimbleVolume> connectedAlviviaVolumes = GetNimDatabaseObj.GetConnectedAlviviaVolumes(false, false);

            // Validate the Volume on which Database resides , list of Host Volumes 
            IsDbVolumesReachableOnArray(ref dbAndInstanceWithVolumeName, instanceName, connectedAlviviaVolumes);
            // Volume collections are looked up only for databases that passed the array checks,
            // but all discovered names are passed to PopulateDBInstanceObject. Only names found in
            // LocalAlviviaDBDetails are kept there.
            if (dbAndInstanceWithVolumeName.Count > 0)
            {
                //fetch the Volume Collection for Valid DB on that instance
                GetNimDatabaseObj.GetVolCollectionForDB(instanceName, dbAndInstanceWithVolumeName.Keys.ToArray(), dbType);

                //now save dbAndInstance object in Per Instance.
                PopulateDBInstanceObject(instanceName, dbAndInstanceNames);
            }
        }


        /// <summary>
        /// Copies each database's tuple out of the cmdlet's LocalAlviviaDBDetails into a fresh
        /// per-instance dictionary. The tuple objects are shared rather than cloned, so the
        /// NimDatabase later filled in PopulateAlviviaSQLDatabaseInfoFromArray is the same object
        /// the cmdlet holds.
        /// </summary>
        public void PopulateDBInstanceObject(string instanceName, List<string> dbAndInstanceNames)
        {
            Tuple<string, IList<NimbleVolume>, NimDatabase> volumeCollAndDBObj = new Tuple<string, IList<NimbleVolume>, NimDatabase>("", null, null);
            IDictionary<string, Tuple<string, IList<NimbleVolume>, NimDatabase>> dbDetails = new Dictionary<string, Tuple<string, IList<NimbleVolume>, NimDatabase>>();
            // The keys must be in the same 'db@instance' form that
            // GetAllDBAndDriveNameForGivenInstance builds, or TryGetValue finds nothing and the
            // database is left out.
            foreach (string db in dbAndInstanceNames)
            {
                if (GetNimDatabaseObj.LocalAlviviaDBDetails.TryGetValue(db, out volumeCollAndDBObj))
                {
                    dbDetails.Add(db, volumeCollAndDBObj);
                }
            }
            // An empty dbDetails is still stored, so an instance can appear in AllInstanceDetails
            // with no databases.
            UpdateAllInstanceDictionary(instanceName, dbDetails);
        }

        private void UpdateAllInstanceDictionary(string instanceName, IDictionary<string, Tuple<string, IList<NimbleVolume>, NimDatabase>> perInstanceDetails)
        {
            // The first call for an instance stores the given dictionary itself. Later calls merge
            // key by key and overwrite, so given existing {a@i, b@i} and new {b@i, c@i}, the
            // result is {a@i, b@i (new), c@i}.
            if (!AllInstanceDetails.ContainsKey(instanceName))
            {
                AllInstanceDetails.Add(instanceName, perInstanceDetails);
                return;
            }
            var curvalue = AllInstanceDetails[instanceName];
            perInstanceDetails.ToList().ForEach(x => curvalue[x.Key] = x.Value);
        }

        private void IsDbVolumesReachableOnArray(ref Dictionary<string, List<string>> dbAndInstanceWithVolumeName, string instanceName,
                                               Dictionary<string, NimbleVolume> allConnectedAlviviaVolumes)
        {
            // With no candidate databases or no connected volumes, the method returns early and
            // the caller's dictionary is left unchanged.
            if ((dbAndInstanceWithVolumeName.Count == 0) || (allConnectedAlviviaVolumes.Count == 0))
            {
                return;
            }
            // Declared outside both loops, so after the inner loop it holds the last volume looked
            // up, and the checks after the loop rely on that value.
            NimbleVolume hostAlviviaVolume = null;
            
            bool dbVolumeAffected = false;
            Dictionary<string, List<string>> validDbAndInstanceWithVolumeName = new Dictionary<string, List<string>>();

            foreach (KeyValuePair<string, List<string>> kvp in dbAndInstanceWithVolumeName)
            {
                // The volume loop stops at the first volume that has no matching connected array
                // volume, or whose array management IP is not registered on this host. Both cases
                // leave dbVolumeAffected false.
                foreach (string volumeName in kvp.Value)
                {
                    hostAlviviaVolume = GetNimDatabaseObj.SearchAlviviaVolumeByWindowsVolumeName(volumeName, allConnectedAlviviaVolumes);
                    if (hostAlviviaVolume != null)
                    {
                        // A volume that matches but whose array is not configured here leaves
                        // hostAlviviaVolume non-null with dbVolumeAffected false. That database
                        // then fits neither branch below, so only these two messages are logged
                        // for it.
                        if (!NimPSVolSnapCmdletBase.IsArrayMgmtIPPresentInRegKey(hostAlviviaVolume.GroupManagementIP))
                        {
                            string message = string.Format("Array Mgmt IP '{0}' for Database '{1}' in Sql Instance '{2}' is not Configured On this Host. Ignoring this DB",
                                              hostAlviviaVolume.GroupManagementIP, kvp.Key, GetInstanceName(instanceName));
                            Log.Error(message);
                            NimPSVolSnapCmdletBase.LogOnConsole(message, ConsoleColor.Red);
                            message = string.Format("Please Run Set-NWTConfiguration for Mgmt IP '{0}' for '{1}' Database to be cloned",
                                                hostAlviviaVolume.GroupManagementIP, kvp.Key);
                            Log.Error(message);
                            NimPSVolSnapCmdletBase.LogOnConsole(message, ConsoleColor.Red);
                            dbVolumeAffected = false;
                            break;
                        }
                        // Set true on each matched, registered volume; a later failing volume in
                        // the same list resets it to false.
                        dbVolumeAffected = true;
                    }
                    else
                    {
                        dbVolumeAffected = false;
                        break;
                    }
                }

                // no volume associated with DB.
                if ((!dbVolumeAffected)&&(hostAlviviaVolume == null))
                {
                    // Reached when the last lookup found no array volume, for example when a
                    // database's only volume is a local disk.
                    string message = string.Format("Volumes hosting Database '{0}' in Sql Instance '{1}' is not a alvivia volume. Ignoring this DB",
                                        kvp.Key, GetInstanceName(instanceName));
                    Log.Error(message);
                    NimPSVolSnapCmdletBase.LogOnConsole(message, ConsoleColor.Yellow);                    
                }
                else if (dbVolumeAffected && (hostAlviviaVolume != null))
                {
                    // The original volume list is kept for the accepted database and copied into
                    // the replacement dictionary below.
                    validDbAndInstanceWithVolumeName.Add(kvp.Key, kvp.Value);
                }
            }

            // The caller's dictionary is cleared and the ref parameter then points to a new copy
            // holding only the accepted databases, so a caller passing by ref sees the filtered
            // set.
            dbAndInstanceWithVolumeName.Clear();
            dbAndInstanceWithVolumeName = new Dictionary<string, List<string>>(validDbAndInstanceWithVolumeName);
        }

        private void PrintSqlInstanceNotPresentMessage(string message, string sqlInstanceName)
        {
            // The message argument is reassigned here, so the caller's variable is not changed.
            message = string.Format("Given Instance Name '{0}'Not present on Local Host. Ignoring this Input ", sqlInstanceName);
            Log.Error(message);
            NimPSVolSnapCmdletBase.LogOnConsole(message, ConsoleColor.Red);
        }

        /// <summary>
        /// Populate PerInstanceDetail after Validating user entered DbNames
        /// User Entered DBName Format is 'SQL_instance/dbname'
        /// </summary>
        public override void ProcessGivenDbNames(bool searchOnLocalHost = true)
        {
            string message = string.Empty;
            List<string> listOfDb = new List<string>();
            // Each input is lowercased before parsing, so instance and database names are stored
            // in lowercase in PerInstanceDetail.
            foreach (string sqlDbName in DBNames)
            {
                // ParseDbName returns null for names with special characters, and a null result is
                // skipped here after ParseDbName has logged it.
                string[] instanceAndDbName = ParseDbName(sqlDbName.ToLower());
                if ((instanceAndDbName == null || instanceAndDbName.Length == 0) || (sqlDbName == null))
                {
                    continue;
                }

                // With searchOnLocalHost false, nothing is added for any database.
                if (searchOnLocalHost)
                {
                    // First() is the instance part of the parsed array and Last() the database
                    // part. A name such as "inst1/sales" gives "inst1" and "sales".
                    if (!IsSqlInstancePresentOnHost(instanceAndDbName.First<string>(), searchOnLocalHost))
                    {
                        message = string.Format("Given Database Name '{0}' in Instance Name '{1}' is Not present on Local Host. Ignoring this Input ",
                                                    instanceAndDbName.Last<string>(), instanceAndDbName.First<string>());
                        Log.Error(message);
                        NimPSVolSnapCmdletBase.LogOnConsole(message, ConsoleColor.Yellow);
                        continue;
                    }

                    //check DB is present on Array 
                    if (IsDbReachableOnArray(instanceAndDbName.Last<string>(), instanceAndDbName.First<string>()))
                    {
                        // Appends to an existing instance list, or creates one below. Both build
                        // the same 'db@instance' string, for example "sales@inst1".
                        if (PerInstanceDetail.TryGetValue(instanceAndDbName.First<string>(), out listOfDb))
                        {
                            string dbInfo = new StringBuilder().Append(instanceAndDbName.Last<string>()).Append('@').Append(instanceAndDbName.First<string>()).ToString();
                            listOfDb.Add(dbInfo);
                            continue;
                        }
                        List<string> dbList = new List<string>();
                        string dbDetail = new StringBuilder().Append(instanceAndDbName.Last<string>()).Append('@').Append(instanceAndDbName.First<string>()).ToString();
                        dbList.Add(dbDetail);
                        PerInstanceDetail.Add(instanceAndDbName.First<string>(), dbList);
                    }
                }
            }
            // Clears the lazily filled local instance list so the next call queries VSS again.
            SqlInstanceList.Clear();
        }

        /// <summary>
        /// Despite its name, the second parameter receives the instance part. It is split on '/'
        /// again and only the first piece is used, so a value without '/' passes through unchanged.
        /// </summary>
        private bool IsDbReachableOnArray(string dbName, string InstanceAndDbName)
        {
            string sqlInstance = InstanceAndDbName.Split(new char[] { '/' }).First<string>().Trim();
            List<string> dbAndInstanceNames = new List<string>();
            List<string> dbNames = new List<string>();
            
            Dictionary<string, List<string>> dbAndInstanceWithVolumeName = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> dbAndInstanceWithValidVolumeName = new Dictionary<string, List<string>>();
            // Rediscovers every database on the instance with its volumes, then keeps only the
            // entries whose database part matches dbName, ignoring case.
            GetAllDBAndDriveNameForGivenInstance(Application, sqlInstance, dbAndInstanceWithVolumeName);
            
            Dictionary<string, NimbleVolume> connectedAlviviaVolumes = GetNimDatabaseObj.GetConnectedAlviviaVolumes(false, false);
            string inputDB;
            foreach (KeyValuePair<string, List<string>> kvp in dbAndInstanceWithVolumeName)
            {
                // Keys have the form 'db@instance', so the text before the first '@' is the
                // database name. A database name that itself contains '@' would be cut at that
                // character.
                inputDB = kvp.Key.Split(new char[] { '@' }).First<string>().Trim();
                if (string.Equals(dbName, inputDB, StringComparison.OrdinalIgnoreCase))
                {
                    dbAndInstanceWithValidVolumeName.Add(kvp.Key, kvp.Value);
                }
            }
            // An empty match set means VSS reports no database of that name on the instance.
            if (dbAndInstanceWithValidVolumeName.Count == 0)
            {
                string message= string.Format("Unable to Find  Valid Alvivia Volume for Given Database '{0}' in Sql Instance '{1}' .Ignoring this DB", 
                                dbName, sqlInstance);
                Log.Information(message);
                NimPSVolSnapCmdletBase.LogOnConsole(message, ConsoleColor.Red);
                return false;
            }
            // validate Volume on which Database resides , list of Host Volumes 
            IsDbVolumesReachableOnArray(ref dbAndInstanceWithValidVolumeName, sqlInstance, connectedAlviviaVolumes);

            // True only when the named database survives the volume and management-IP checks in
            // IsDbVolumesReachableOnArray.
            if ((dbAndInstanceWithValidVolumeName.Count > 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns an array whose first element is the instance and whose last element is the
        /// database, or null when special characters are found. Input without '/' is given the
        /// default instance name.
        /// </summary>
        public static string[] ParseDbName(string dbName)
        {
            string message = string.Empty;
            string db = dbName.Trim();
            // A 10-slot array is used for the no-slash case, so slots 3 to 9 stay null and the
            // length check below always sends that case through HandleForwardSlashInDbname.
            string[] instanceName_DbName = new string[10];
            if (NimPSApplicationBase.HasSpecialCharacter(db))
            {
                message = string.Format("Database name '{0}' provided is having special characters. No Special Character are allowed.Ignoring this Input.", db);
                NimPSVolSnapCmdletBase.LogOnConsole(message, ConsoleColor.Red);
                Log.Error(message);
                return null;
            }

            // For "inst1/sales" the split gives {"inst1", "sales"}, which has length 2 and is
            // returned as is.
            if (db.LastIndexOf('/') == -1)
            {
                instanceName_DbName[0] = GetDefaultInstanceName();
                instanceName_DbName[1] = '/'.ToString();
                instanceName_DbName[2] = db;
            }
            else
            {
                instanceName_DbName = db.Split(new char[] { '/' });
            }

            // For "inst1/a/b" the split gives {"inst1", "a", "b"}, which becomes {"inst1", "/",
            // "a/b"}, so a database name containing '/' is rebuilt.
            if (instanceName_DbName.Length > 2)
            {
                instanceName_DbName = HandleForwardSlashInDbname(instanceName_DbName);
            }
            return instanceName_DbName;
        }

        /// <summary>
        /// Joins every element after the first with '/', then trims slashes from both ends. For the
        /// 10-slot no-slash array {host, "/", "sales", null...}, the join gives "//sales///////",
        /// which trims to "sales", so the result is {host, "/", "sales"}.
        /// </summary>
        private static string[] HandleForwardSlashInDbname(string[] InstanceAndDbName)
        {
            string databaseName = string.Empty;
            int i;
            for (i = 1;i < InstanceAndDbName.Length; i++ )
            {
                // A null element appends nothing, leaving only the separator, which the Trim('/')
                // below removes.
                databaseName = databaseName.Trim() + InstanceAndDbName[i] + '/';
            }
            databaseName = databaseName.Trim('/');
            string instancename = InstanceAndDbName[0];
            InstanceAndDbName = new string[3];
            InstanceAndDbName[0] = instancename;
            InstanceAndDbName[1] = '/'.ToString();
            InstanceAndDbName[2] = databaseName;
            return InstanceAndDbName;
        }

        #endregion

        /// <summary>
        /// Walks every stored database, reads its volume collection from the array and copies the
        /// collection's fields into the tuple's NimDatabase. The first host volume's management IP
        /// is used for logging and as the array name, so each stored volume list must be non-empty.
        /// </summary>
        public void PopulateAlviviaSQLDatabaseInfoFromArray()
        {
            string message = string.Empty;
            // Restricts the array query to these volume-collection attributes; the code below
            // reads name, app sync, snapshot-collection count, volume count and the volume list.
            HashSet<string> colsToFetch = new HashSet<string>
                {
                    PelreRix.WS.V1.VolumeCollection.NAME,
                    PelreRix.WS.V1.VolumeCollection.ID,
                    PelreRix.WS.V1.VolumeCollection.VOLUME_COUNT,
                    PelreRix.WS.V1.VolumeCollection.APP_SYNC,
                    PelreRix.WS.V1.VolumeCollection.SNAPCOLL_COUNT,
                    PelreRix.WS.V1.VolumeCollection.PROTECTION_TYPE,
                    PelreRix.WS.V1.VolumeCollection.METADATA,
                    PelreRix.WS.V1.VolumeCollection.VOLUME_LIST
                };
            
            IDictionary<string, Tuple<string, IList<NimbleVolume>, NimDatabase>> perInstanceDetails;
            foreach (string instanceName in AllInstanceDetails.Keys)
            {
                if (AllInstanceDetails.TryGetValue(instanceName, out perInstanceDetails))
                {
                    foreach (KeyValuePair<string, Tuple<string, IList<NimbleVolume>, NimDatabase>> dbDetails in perInstanceDetails)
                    {
                        string dbName = dbDetails.Key.Split(new char[] { '@' }).First();
                        message = string.Format("Fetching DB details of '{0}' for Instance '{1}' from array '{2}'",
                                                dbName, GetInstanceName(dbDetails.Key.Split(new char[] { '@' }).Last()),
                                                dbDetails.Value.Item2.First<NimbleVolume>().GroupManagementIP);
                        Log.Information(message);
                        NimPSVolSnapCmdletBase.LogOnConsole(message, ConsoleColor.Cyan);
                        // The session is recreated per database, because databases in one instance
                        // can sit on different arrays.
                        GetNimDatabaseObj.ReCreateNimSession(dbDetails);

                        VolumeCollection volumeCollObj = GetNimDatabaseObj.VolumeHelper.GetVolumeCollectionObject(dbDetails.Value.Item1, colsToFetch);
                        // A missing volume collection throws, which ends the loop for every
                        // remaining database and instance.
                        if (volumeCollObj == null)
                        {
                            message = NimbleResourceManager.getFormattedString(MsgID.VolumeCollNotfound.ToString(),
                                           StringHelper.GetVariableName(() => dbDetails.Value.Item1), dbDetails.Value.Item1);
                            throw new PSArgumentException(message, StringHelper.GetVariableName(() => dbDetails.Value.Item1));
                        }

                        //populate Database Info
                        dbDetails.Value.Item3.AppConsistency =  volumeCollObj.AppSync == PelreRix.WS.V1.NsAppSyncType.VSS;
                        // AppConsistency, set just above, is true only when the collection's app
                        // sync type is VSS.
                        dbDetails.Value.Item3.SnapCollCount = (long)volumeCollObj.SnapcollCount;
                        dbDetails.Value.Item3.VolumeCountInVolcoll = (long)volumeCollObj.VolumeCount;
                        // DbHostVolumeCount counts the host volumes found through VSS;
                        // VolumeCountInVolcoll above counts volumes in the array collection, and
                        // the two can differ.
                        dbDetails.Value.Item3.DbHostVolumeCount = dbDetails.Value.Item2.Count;
                        dbDetails.Value.Item3.VolCollName = volumeCollObj.Name;
                        dbDetails.Value.Item3.DbHostVolumes = dbDetails.Value.Item2;
                        dbDetails.Value.Item3.DbArrayName = dbDetails.Value.Item2.First<NimbleVolume>().GroupManagementIP;
                        // The collection's volume list is passed to the cmdlet to fill the
                        // database's array-side volumes.
                        GetNimDatabaseObj.PopulateDBArrayVolumes(dbDetails, volumeCollObj.VolumeList);
                    }
                }
            }
        }

        #region Public helper Methods       
        /// <summary>
        /// Compares with the current culture, ignoring case. The instance list is read from VSS
        /// only when searchOnLocalHost is true and the list is empty; otherwise the existing list
        /// is used, and an empty list gives false.
        /// </summary>
        private bool IsSqlInstancePresentOnHost(string sqlInstance, bool searchOnLocalHost)
        {
            if (searchOnLocalHost && SqlInstanceList.Count == 0)
            {
                //populate the list of local sql Instances 
                SqlInstanceList = GetAllSQLInstance();
            }
            foreach (string localInstanceName in SqlInstanceList)
            {
                if (string.Equals(localInstanceName, sqlInstance, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// On a cluster host this returns the network name mapped to the MSSQLSERVER instance, not
        /// lowercased; otherwise, or when no mapping is found, it returns the lowercased machine
        /// name.
        /// </summary>
        public static string GetDefaultInstanceName()
        {
            string message = string.Empty;
            if (NimPSVolSnapCmdletBase.IsClusterServicePresent())
            {
                Dictionary<string, string> clusterNetworkAndDbInstanceName = new Dictionary<string, string>();
                GetSqlClusterName(out clusterNetworkAndDbInstanceName);
                string clusterNetworkName = string.Empty;
                // Keys come uppercased from GetSqlClusterName, so the default instance is found
                // under "MSSQLSERVER".
                clusterNetworkAndDbInstanceName.TryGetValue("MSSQLSERVER", out clusterNetworkName);
                if (string.IsNullOrEmpty(clusterNetworkName))
                {
                    message = string.Format("Couldn't find the SQL Network Name for the cluster." +
                        "Assuming SQL is installed in non-cluster mode and Returning default Sql Instance.");
                    NimPSVolSnapCmdletBase.LogOnConsole(message,ConsoleColor.Yellow);
                    Log.Warning(message);
                    return System.Environment.MachineName.ToLower();
                }
                return clusterNetworkName;
            }
            return System.Environment.MachineName.ToLower();
        }

        /// <summary>
        /// Returns the trimmed text between the first '(' and the first ')' when temp starts with
        /// excludeString, and an empty string otherwise. For "SQL Network Name (VSQL1)", '(' is at
        /// 17 and ')' at 23, so six chars are allocated, five are copied, and the trailing '\0' is
        /// trimmed to give "VSQL1".
        /// </summary>
        public static string extractParenthesisEnclosedString(string temp, string excludeString)
        {
            string temp2 = string.Empty;
            if (temp.StartsWith(excludeString))
            {
                int index1 = temp.IndexOf('(');
                int index2 = temp.IndexOf(')');
                // The array is one char longer than the copied text, which leaves a trailing '\0'
                // that the final Trim('\0') removes.
                char[] temp3 = new char[index2 - index1];
                temp.CopyTo(index1 + 1, temp3, 0, index2 - index1 - 1);
                temp2 = new string(temp3);
            }
            return temp2.Trim().Trim('\0');
        }

        public static void GetSqlClusterName(out Dictionary<string, string> map)
        {
            string message = string.Empty;
            string select = "SQL Network Name";
            string group = "SQL Server";
            string clusterNetwork = string.Empty;
            string instanceName = string.Empty;
            map = new Dictionary<string, string>();
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\MSCluster", "SELECT * FROM MSCluster_Resource");

            foreach (ManagementObject queryObj in searcher.Get())
            {
                string name = (string)queryObj["Name"];
                clusterNetwork = extractParenthesisEnclosedString(name, select);
                if (clusterNetwork.Length > 0)
                {
                    string ownergroup = (string)queryObj["OwnerGroup"];
                    instanceName = extractParenthesisEnclosedString(ownergroup, group);
                    // Dictionary.Add throws if two network-name resources resolve to the same
                    // uppercased instance.
                    map.Add(instanceName.ToUpper(), clusterNetwork);
                }
            }
        }

        /// <summary>
        /// The incoming message is overwritten, and the last status line built is returned.
        /// NimDatabase objects go to the PowerShell pipeline through the registered cmdlet's
        /// WriteObject, while the headings go only to the console.
        /// </summary>
        public string PrintSqlDbDetails(string message)
        {
            foreach (string instance in AllInstanceDetails.Keys)
            {
                int QueryCount = 0;                
                message = string.Format("------------------ Database Details for Instance '{0}' -----------------", GetInstanceName(instance));
                NimPSVolSnapCmdletBase.LogOnConsole(message, ConsoleColor.Green);
                IDictionary<string, Tuple<string, IList<NimbleVolume>, NimDatabase>> alviviaDBdetails;
                if (AllInstanceDetails.TryGetValue(instance, out alviviaDBdetails))
                {
                    foreach (KeyValuePair<string, Tuple<string, IList<NimbleVolume>, NimDatabase>> dbs in alviviaDBdetails)
                    {
                        message = string.Format("------------------ Details of DB '{0}' -----------------\n", dbs.Key);
                        NimPSVolSnapCmdletBase.LogOnConsole(message, ConsoleColor.Green);
                        GetNimDatabaseObj.Pscmdlet.WriteObject(dbs.Value.Item3);
                        QueryCount++;
                    }
                }
                else
                {
                    message = string.Format("No Database for this Instance\n");
                    NimPSVolSnapCmdletBase.LogOnConsole(message, ConsoleColor.Red);
                }
                // The count is printed only for instances with at least one database, so an
                // instance stored with an empty dictionary gets just its heading.
                if (QueryCount > 0)
                {
                    message = string.Format("Total Result Count = '{0}' for Instance '{1}'", QueryCount, instance);
                    NimPSVolSnapCmdletBase.LogOnConsole(message, ConsoleColor.Green);
                }
            }
            return message;
        }  
         
        /// <summary>
        /// Turns null into an empty string for message formatting; any other value is returned
        /// unchanged.
        /// </summary>
        public static string GetInstanceName(string instanceName)
        {
            if (string.IsNullOrEmpty(instanceName))
            {
                return string.Empty;
            }
            return instanceName;
        }
        
        /// <summary>
        /// Each SQL writer component's LogicalPath is split on '\' and its last segment is taken as
        /// an instance. "HOST1\INST1" gives "INST1", and a default instance whose logical path is
        /// just the machine name gives that name.
        /// </summary>
        public static IList<string> GetAllSQLInstance()
        {
            string message = string.Empty;
            IList<string> listSQLInstance = new List<string>();
            VssWriterDescriptor sqlwriter = null;
            try
            {
                // Writer metadata must be gathered before GetWriter can return the SQL writer
                // descriptor.
                VssClient.VssClientObj.GatherWriterMetadata("sql");
                sqlwriter = VssClient.GetWriter("sql", VssClient.VssClientObj);
                if (sqlwriter == null)
                {
                    message = string.Format("GetAllSQLInstance failed as no VSS writer found ." +
                                          " Please make sure VSS service is running.");
                    Log.Error(message);
                    throw new Exception(message);
                }
                foreach (VssComponentDescriptor component in sqlwriter.ComponentDescriptors)
                {
                    string[] logpath = component.LogicalPath.Split(new char[] { '\\' });
                    if (!listSQLInstance.Contains<string>(logpath.Last()))
                    {
                        listSQLInstance.Add(logpath.Last().Trim());
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged and rethrown, so callers get the original exception.
                Log.Error(" GetAllSQLInstance failed with exception {0} , message {1} ", e, e.Message);
                throw;
            }
            return listSQLInstance;
        }

        /// <summary>
        /// This API is called to get all the DBs on a given instance.
        /// Internally , this API also update the cache and dbAndInstanceWithVolumeNames
        /// </summary>
        public List<string> GetAllDBAndDriveNameForGivenInstance(string dbType, string dbInstanceName, Dictionary<string, List<string>> dbAndInstanceWithVolumeNames)
        {
            // Builds the logical path VSS uses for the instance, then collects every component
            // under it as 'db@instance' and records its volume display names in
            // dbAndInstanceWithVolumeNames. Existing keys there are left untouched.
            string message = string.Empty;
            List<string> dbs = new List<string>();
            VssWriterDescriptor sqlwriter = null;
            StringBuilder instance = new StringBuilder();
            string component = string.Empty;
            if (string.IsNullOrEmpty(dbInstanceName))
            {
                message = string.Format("No Database Instance Name provided ");
                Log.Error(message);
                throw new ArgumentNullException(message);
            }
            if (string.IsNullOrEmpty(dbType))
            {
                message = string.Format("No Database type provided.valid supported type is SQL/Exchange ");
                Log.Error(message);
                throw new ArgumentNullException(dbType, message);
            }

            //get cluster network name in case of cluster and 
            Dictionary<string, string> clusterNetworkAndClusterDbInstanceName = new Dictionary<string, string>();
            // On a cluster host the logical path is prefixed with the SQL network name, not the
            // machine name, so the cluster map is needed first.
            if (NimPSVolSnapCmdletBase.IsClusterServicePresent())
            {
                GetSqlClusterName(out clusterNetworkAndClusterDbInstanceName);
            }

            if (clusterNetworkAndClusterDbInstanceName.Count > 0)
            {
                string clustername=string.Empty;
                clusterNetworkAndClusterDbInstanceName.TryGetValue("MSSQLSERVER", out clustername);
                // If the given name is the default instance's network name, the logical path is
                // that name alone; otherwise it is "<network name of that instance>\<instance>".
                if(!string.Equals(dbInstanceName,clustername,StringComparison.CurrentCultureIgnoreCase))
                {
                    string clusteredInstance=string.Empty;
                    clusterNetworkAndClusterDbInstanceName.TryGetValue(dbInstanceName.ToUpper(), out clusteredInstance);
                    component = instance.Append(clusteredInstance).Append('\\').Append(dbInstanceName).ToString();
                }
                else
                {
                    component = dbInstanceName;
                }
            }
            else
            {
                // On a standalone host the default instance is matched by machine name, for
                // example "HOST1". A named instance "inst1" gives "HOST1\inst1".
                if (string.Equals(dbInstanceName, System.Environment.MachineName, StringComparison.CurrentCultureIgnoreCase))
                {
                    component = System.Environment.MachineName;
                }
                else
                {
                    component = instance.Append(System.Environment.MachineName).Append('\\').Append(dbInstanceName).ToString();
                }
            }

            try
            {
                // One list is reused for every component and cleared each time, which is why a
                // copy is stored below instead of the list itself.
                IList<string> tempdrive=new List<string>();
                VssClient.VssClientObj.GatherWriterMetadata(dbType);
                sqlwriter = VssClient.GetWriter(dbType, VssClient.VssClientObj);
                if (sqlwriter == null)
                {
                    message = string.Format("GetDBForGivenInstance failed as no VSS writer found for the Database."
                                                + " Please make sure VSS service is running.");
                    Log.Error(message);
                    throw new Exception(message);
                }

                foreach (VssComponentDescriptor comp in sqlwriter.ComponentDescriptors)
                {
                    tempdrive.Clear();
                    // Only components whose logical path equals the instance path, ignoring case,
                    // are databases of this instance.
                    if (component.Equals(comp.LogicalPath, StringComparison.CurrentCultureIgnoreCase))
                    {                     
                        // The last segment of FullPath is the database name, for example
                        // "HOST1\inst1\sales" gives "sales".
                        string[] fullpath = comp.FullPath.Split(new char[] { '\\' });                        
                        if (!dbs.Contains<string>(fullpath.Last()))
                        {
                            string dbInfo = new StringBuilder().Append(fullpath.Last().Trim()).Append('@').Append(dbInstanceName).ToString();
                            dbs.Add(dbInfo);
                            //find the volume name for this instance and db
                            if (!dbAndInstanceWithVolumeNames.ContainsKey(dbInfo))
                            {
                                // Volume display names for the database are collected into
                                // tempdrive through the VSS writer's affected volumes.
                                FindHostedVolume(VssClient.VssClientObj, fullpath.Last().Trim(), dbType, dbInstanceName, ref tempdrive);
                                // ToList takes a snapshot before tempdrive is cleared on the next
                                // iteration.
                                dbAndInstanceWithVolumeNames.Add(dbInfo, tempdrive.ToList<string>());
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(" GetDBForGivenInstance failed with exception {0} , message {1} ", e, e.Message);
                throw;
            }
            return dbs;
        }

        /// <summary>
        /// Fills volumeNames with the database's volume display names, then dbFilePath and
        /// dbSqlVersion from the same writer metadata. If no volume is found, it logs a message and
        /// returns with the file list and version untouched.
        /// </summary>
        public void GetDBVolumesAndFiles(ref IList<string> volumeNames, ref IList<string> dbFilePath, ref string dbSqlVersion,
                                      string alviviaDatabaseName, string dbType, string dbInstanceName)
        {
            string message = string.Empty;
            string db = string.Empty;
            if (string.IsNullOrEmpty(alviviaDatabaseName))
            {
                message = string.Format("No Database Name provided ");
                Log.Error(message);
                throw new ArgumentNullException(message);
            }
            if (string.IsNullOrEmpty(dbType))
            {
                message = string.Format("No Database type provided.valid supported type is SQL/Exchange ");
                Log.Error(message);
                throw new ArgumentNullException(dbType, message);
            }
            try
            {
                // Metadata is gathered for "sql" whatever dbType says, while the writer lookup
                // later uses dbType.
                VssClient.VssClientObj.GatherWriterMetadata("sql");
                db = alviviaDatabaseName.Trim();
                if (!string.IsNullOrEmpty(db))
                {
                    FindHostedVolume(VssClient.VssClientObj, db, dbType, dbInstanceName, ref volumeNames);
                    if (volumeNames.Count == 0)
                    {
                        message = string.Format("Given Database '{0}' in Sql Instance '{1}' is not hosted by Alvivia volume. Ignoring this DB",
                        db, GetInstanceName(dbInstanceName));
                        Log.Information(message);
                        NimPSVolSnapCmdletBase.LogOnConsole(message, ConsoleColor.Red);
                        return;
                    }
                    FindDatabaseFilesAndVersion(VssClient.VssClientObj, db, dbType, dbInstanceName, ref dbFilePath, ref dbSqlVersion);
                }
            }
            catch (Exception e)
            {
                Log.Error(" GetDBVolumes failed with exception {0} , message {1}, dbname {2} ", e, e.Message, db);
                throw;
            }
        }
        
        /// <summary>
        /// Checks its arguments, then fetches the writer for dbType and delegates to
        /// GetDBPathAndSQLVersion.
        /// </summary>
        private void FindDatabaseFilesAndVersion(VssClient vssClientObj, string dbName, string dbType,
                                         string dbInstanceName, ref IList<string> dbFilePath, ref string dbSqlVersion)
        {
            ValidateNotNull(vssClientObj, dbName, dbType);
            GetDBPathAndSQLVersion(dbName, dbInstanceName, ref dbFilePath, VssClient.GetWriter(dbType, vssClientObj), ref dbSqlVersion);
        }

        /// <summary>
        /// The last parameter carries the version label out, despite sharing the method's name. A
        /// cache hit on 'instance\db' returns the cached files and version at once; both caches are
        /// filled together in the match branch, so the version indexer finds its key.
        /// </summary>
        private void GetDBPathAndSQLVersion(string dbName, string dbInstanceName, ref IList<string> dbFilePath,
                                            VssWriterDescriptor vssWriterDescriptor, ref string GetDBPathAndSQLVersion)
        {
            if (vssWriterDescriptor == null || string.IsNullOrEmpty(dbName))
            {
                return;
            }
            StringBuilder builder = new StringBuilder();
            // For instance "inst1" and database "sales", the component is "inst1\sales", which
            // IsComponentPath matches against the tail of each FullPath.
            string component = builder.Append(dbInstanceName).Append('\\').Append(dbName).ToString();
            // The master database's component sits in the instance's data folder, so its path is
            // used to derive the SQL version.
            string sqlComponent = new StringBuilder().Append(dbInstanceName).Append('\\').Append("master").ToString();
            if (DbNdisplayNameCache.ContainsKey(component))
            {
                dbFilePath = DbNdisplayNameCache[component];
                GetDBPathAndSQLVersion = DbNSQLVersionCache[component];
                return;
            }
            //if the Db is accessible/online then only we can do the Databasefile match as such db is only created in memory and this is not available before DBStartup.
            foreach (VssComponentDescriptor comp in vssWriterDescriptor.ComponentDescriptors)
            {
                // Components are walked in writer order. A master component met before the target
                // sets the version through the else branch, and the loop returns once the target
                // is found.
                if (IsComponentPath(comp.FullPath, component))
                {
                    foreach (VssWMFileDescriptor file in comp.Files)
                    {
                        string fullFilepath = string.Empty;
                        // Each file is recorded as Path\FileSpecification, skipping duplicates
                        // already in the list.
                        fullFilepath = new StringBuilder().Append(file.Path).Append('\\').Append(file.FileSpecification).ToString();
                        if (!dbFilePath.Contains(fullFilepath))
                        {
                            dbFilePath.Add(fullFilepath);
                        }
                    }
                    //this is done to preserve the original content of dbFilePath , rather than sending the reference.
                    IList<string> copy_dbFilePath = new List<string>();
                    foreach (string dbf in dbFilePath)
                    {
                        copy_dbFilePath.Add(dbf);
                    }
                    if (!DbNdisplayNameCache.ContainsKey(component))
                    {
                        DbNdisplayNameCache.Add(component, copy_dbFilePath);
                    }
                    // Only when the requested database is itself master does the matched component
                    // supply the version here; otherwise the value set by an earlier master
                    // component, if any, is kept.
                    if (IsComponentPath(comp.FullPath, sqlComponent))
                    {
                        GetDBPathAndSQLVersion = FindSqlVersion(comp.AffectedPaths.First<string>());
                       
                    }
                    // Only an absent key is added, so a version cached earlier by the master
                    // branch is not overwritten.
                    if (!DbNSQLVersionCache.ContainsKey(component))
                    {
                        DbNSQLVersionCache.Add(component,GetDBPathAndSQLVersion);
                    }
                    return;
                }
                else if (comp.FullPath.ToLower().Contains("master"))
                {
                    // The version comes from the first affected path of the master component.
                    GetDBPathAndSQLVersion = FindSqlVersion(comp.AffectedPaths.First<string>());
                    if (!DbNSQLVersionCache.ContainsKey(component))
                    {
                        DbNSQLVersionCache.Add(component, GetDBPathAndSQLVersion);
                    }
                }

            }
        }
        /// <summary>
        /// Maps the "MSSQLnn." folder prefix in a path to a label, checking from 15 down to 10. A
        /// path containing "MSSQL15.INST1" gives "sql2019", a path with none of these gives
        /// "Unknown", and a null or empty path gives an empty string.
        /// </summary>
        private static string FindSqlVersion(string sqlVersionPath)
        {
            if (string.IsNullOrEmpty(sqlVersionPath))
            {
                return string.Empty;
            }
            if (sqlVersionPath.Contains("MSSQL15."))
            {
                return "sql2019";
            }
            if (sqlVersionPath.Contains("MSSQL14."))
            {
                return "sql2017";
            }
            if (sqlVersionPath.Contains("MSSQL13."))
            {
                return "sql2016";
            }
            if (sqlVersionPath.Contains("MSSQL12."))
            {
                return "sql2014";
            }
            if (sqlVersionPath.Contains("MSSQL11."))
            {
                return "sql2012";
            }
            if (sqlVersionPath.Contains("MSSQL10."))
            {
                return "sql2008";
            }
            return "Unknown";
       }

        /// <summary>
        /// Checks its arguments, then fetches the writer for dbType and appends the volume display
        /// names of the matching component to volumeNames.
        /// </summary>
        private void FindHostedVolume(VssClient vssclientObj, string dbName, string dbType, 
                                         string dbInstanceName, ref IList<string> volumeNames)
        {
            ValidateNotNull(vssclientObj, dbName, dbType);
            GetVolumeName(dbName, dbInstanceName, ref volumeNames, VssClient.GetWriter(dbType, vssclientObj));
        }

        /// <summary>
        /// A null VSS client always throws. The support check for dbType runs only when dbName or
        /// dbType is empty, and throws only if that type is not supported.
        /// </summary>
        private static void ValidateNotNull(VssClient vssclientObj, string dbName, string dbType)
        {
            string message = string.Empty;
            if (vssclientObj == null)
            {
                throw new ArgumentNullException("vss client object is not intialized");
            }
            if (string.IsNullOrEmpty(dbName) || string.IsNullOrEmpty(dbType))
            {
                if(!NimPSApplicationBase.ISApplicationSupported(dbType))
                {
                    message = string.Format("Support for {0} dbtype is not provided ", dbType);
                    Log.Information(message);
                    throw new Exception(message);
                }
            }
        }
        
        /// <summary>
        /// Compares in lowercase and requires the match to be the whole path or to follow a
        /// backslash. "host1\inst1\sales" matches "inst1\sales", but "host1\xinst1\sales" does not.
        /// </summary>
        private static bool IsComponentPath(string fullPath, string component)
        {
            string path = fullPath.ToLower();
            string target = component.ToLower();
            return path == target || path.EndsWith("\\" + target);
        }

        /// <summary>
        /// Using Vss API ,find the volume hosting the db
        /// </summary>
        private void GetVolumeName(string dbName, string dbInstanceName, ref IList<string> volumeNames, VssWriterDescriptor writer)
        {
            // With no writer or no database name, volumeNames is left unchanged.
            if (writer == null || string.IsNullOrEmpty(dbName))
            {
                return;
            }
            StringBuilder builder = new StringBuilder();
            string component = builder.Append(dbInstanceName).Append('\\').Append(dbName).ToString();
            foreach (VssComponentDescriptor comp in writer.ComponentDescriptors)
            {
                // Only the first matching component is used.
                if (IsComponentPath(comp.FullPath, component))
                {
                    GetVolumes(dbName, volumeNames, comp);
                    return;
                }
            }
        }

        /// <summary>
        /// Each affected volume is resolved to a display name, through the cache when possible.
        /// Names are appended without removing duplicates, so volumeNames may already hold entries
        /// from an earlier call.
        /// </summary>
        private void GetVolumes(string dbName, IList<string> volumeNames, VssComponentDescriptor component)
        {
            string volumename;
            foreach (string volume in component.AffectedVolumes)
            {
                if (DbNVolumeNameCache.ContainsKey(volume))
                {
                    volumeNames.Add(DbNVolumeNameCache[volume]);
                }
                else
                {
                    try
                    {
                        // A volume that cannot be resolved gets a descriptive text in place of a
                        // display name, and that text is added to the list and cached like a real
                        // name.
                        volumename = VolumeUtil.GetDisplayNameForVolume(volume);
                    }
                    catch
                    {
                        volumename = string.Format("Volume '{0}' is Not valid for local machine for dbName {1}'",volume,dbName);
                    }
                    Log.Verbose("Updating cache . Found Volume {0} with Displayname [{1}] for Database '{2}'", volume, volumename, dbName);
                    volumeNames.Add(volumename);
                    // Cached only after a miss, so Add never meets an existing key.
                    DbNVolumeNameCache.Add(volume, volumename);
                }
            }
        }

        #endregion
        #endregion
    }
}
