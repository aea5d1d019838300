/*
 * Connects native requestor code to the database cmdlet and the metadata helper. It maps a volume
 * serial number to a volume collection and group management IP, decides which databases to
 * quiesce, and writes application metadata to volume and snapshot collections. Results go back to
 * the native CsharpWrapper.dll through its exported callbacks, and the latest failure is kept in a
 * one-element ErrorDetail array. State carries across calls: a lookup through GetDataBaseToQueisce
 * or IsVolCollAppAware fills VolCollName and MgmtIP (the former also DbToQuiesce), which
 * UpdateAllMetaData reads later, so a lookup must come first. The bool-returning methods report
 * failure by returning false rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using Microsoft.Win32;
using MellaTia;
using Alvivia.Common.DataType;
using Alvivia.Common.Logging;
using Alvivia.Powershell.PSLogger;
using Alvivia.Powershell.DataObjects;
using Alvivia.Powershell.Cmdlets;
using Alvivia.Powershell.Application;
using Alvivia.Powershell.Helper;
using PelreRix.WS.V1;
using System.Net;
using CsharpInterface;




namespace GarteVo
{
    /// <summary>
    /// Contract offered to the native side; the implementing IsVolCollAppAware takes a volume
    /// serial number in the position this interface names volumeid.
    /// </summary>
    public interface IMetadataHelperWrapper
    {
        bool UpdateAllMetaData(string dbAndInstanceName, string dbType, string snapshotIdAndVolId,bool crashConsistent);
        bool IsVolCollAppAware(string volumeid, string dbType);
        bool GetDataBaseToQueisce(string volumeSerialnumToSearch);
        void GetClusterName(string instanceNameToSearch);
        ErrorDetail[] GetLastErrorMsg { get; }
    };


    public class MetadataHelperWrapper : IMetadataHelperWrapper, IDisposable
    {
        /// <summary>
        /// Native callback that receives the final database selection, either ALL_DB or the value
        /// read from collection metadata.
        /// </summary>
        [DllImport("CsharpWrapper.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void SetDbFilesToQuiesce(string FileName);
       
        /// <summary>
        /// Native callback that receives the cluster name chosen by GetClusterName, which may be
        /// empty or null.
        /// </summary>
        [DllImport("CsharpWrapper.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void SetSQLClusterName(string SqlClusterName);

        /// <summary>
        /// One slot only: SetErrorMsg overwrites element 0, so callers see just the most recent
        /// failure, always with an empty StackTrace field.
        /// </summary>
        ErrorDetail[] eMsg = new ErrorDetail[1];
        private MetadataHelper m_metadataHelperobj;
        private GetNimDataBaseCmdlet m_getDatabaseobj = null;
      
        /// <summary>
        /// Filled and emptied within FindVolCollNameFromVolSerialNum; the assignment there replaces
        /// this dictionary with the one the cmdlet returns.
        /// </summary>
        private Dictionary<string, NimbleVolume> m_nimbleVolumes = new Dictionary<string, NimbleVolume>(StringComparer.OrdinalIgnoreCase);
        private IPAddress m_mgmtIP = null;
        private string m_volCollName = string.Empty;
        private string m_dbToQuiesce = string.Empty;
        /// <summary>
        /// Reset to true at every volume lookup; when false, UpdateAllMetaData does no work and
        /// still returns true.
        /// </summary>
        private bool m_UpdateMetdata = true;

        /// <summary>
        /// The cmdlet object is created here and handed to MetadataHelper, so both use the same
        /// instance, whose cached details ClearVariables later resets.
        /// </summary>
        public MetadataHelperWrapper()
        {
            NimblePSLogger.Init("Metadata.log");
           
            if (GetNimDatabaseObj == null)
                GetNimDatabaseObj = new GetNimDataBaseCmdlet();

            MetadataHelperObj = new MetadataHelper(GetNimDatabaseObj);
           
            GetNimDatabaseObj.CreateAndIntializeSqlHandlerObject();      
        }

        [MarshalAs(UnmanagedType.BStr)]
        public string clusterName;

        /// <summary>
        /// Mirrors the selection last passed to SetDbFilesToQuiesce.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string dbList;

        public ErrorDetail[] GetLastErrorMsg
        {
            get { return eMsg; }
        }

        public bool UpdateMetdata
        {
            get { return m_UpdateMetdata; }
            set { m_UpdateMetdata = value; }
        }

        /// <summary>
        /// Set to ALL_DB at the start of each GetDataBaseToQueisce call and read by
        /// UpdateAllMetaData to decide whether to convert its input.
        /// </summary>
        public string DbToQuiesce
        {
            get { return m_dbToQuiesce; }
            set { m_dbToQuiesce = value; }
        }

        public string VolCollName
        {
            get { return m_volCollName; }
            set { m_volCollName = value; }
        }

        /// <summary>
        /// Set by lookups and by CreateNimSessionIfRequired; UpdateAllMetaData opens its session
        /// for this address.
        /// </summary>
        public IPAddress MgmtIP
        {
            get { return m_mgmtIP; }
            set { m_mgmtIP = value; }
        }

        void SetErrorMsg(string message)
        {
            Log.Error(message);
            eMsg[0].errorMsg = message;
            eMsg[0].StackTrace = string.Empty;
        }

        public MetadataHelper MetadataHelperObj
        {
            get { return m_metadataHelperobj; }
            set { m_metadataHelperobj = value; }
        }

        public GetNimDataBaseCmdlet GetNimDatabaseObj
        {
            get { return m_getDatabaseobj; }
            set { m_getDatabaseobj = value; }
        }

        public Dictionary<string, NimbleVolume> NimbleVolumes
        {
            get { return m_nimbleVolumes; }
            set { m_nimbleVolumes = value; }
        }


        /// <summary>
        /// Validates input, resolves the serial number to a collection and management IP, opens a
        /// session for that IP and asks MetadataHelper about the collection. It returns true once
        /// that call completes without throwing; any value the helper produces is not read here,
        /// and failures surface only through GetLastErrorMsg.
        /// </summary>
        public bool IsVolCollAppAware(string volumeSerialnumToSearch,string dbType)
        {
            string msg = "Success";
            string volCollName;
            
            
            if(string.IsNullOrEmpty(volumeSerialnumToSearch) || string.IsNullOrEmpty(dbType))
            {
                msg = string.Format("Parameters provided are invalid.");
                SetErrorMsg(msg);
                return false;
            }

            try
            {
                volCollName = string.Empty;

                // volCollName stays empty if no volume matches; a null IP covers no connected
                // volumes, no matching serial and an unconfigured management IP alike.
                IPAddress ip = FindVolCollNameFromVolSerialNum(volumeSerialnumToSearch, ref volCollName);
                if (ip == null)
                {
                    msg = string.Format("Could not find the groupmgmt IP from nimble volumes from Iscsi. Please check Array connection to this host.");
                    SetErrorMsg(msg);
                    return false;
                }

                CreateNimSessionIfRequired(ip);
                MetadataHelperObj.IsVolCollAppAware(volCollName, ip, dbType);
                return true;
            }
            catch (Exception Ex)
            {
                msg = string.Format("IsVolCollAppAware() failed with exception message {0} and stack trace {1}",
                                    Ex.Message,
                                    Ex.StackTrace);
                SetErrorMsg(msg);
                return false;
            }
        }


        /// <summary>
        /// Queries the connected volumes anew on each call. It also sets VolCollName as a side
        /// effect, even when no match left the name empty, and clears the dictionary afterwards so
        /// no volume list is held between calls.
        /// </summary>
        private IPAddress FindVolCollNameFromVolSerialNum(string volumeSerialnumToSearch, ref string volCollName)
        {
            GetNimDataBaseCmdlet GetNimDBObj = GetNimDatabaseObj as GetNimDataBaseCmdlet;

            m_nimbleVolumes = GetNimDBObj.GetConnectedAlviviaVolumes(true,true);
           
            // With no connected volumes there is nothing to search; callers treat the null return
            // as the error case.
            if (NimbleVolumes.Count == 0)
            {
                Log.Error("Could not fetch the nimble volumes from Iscsi. Please check Array connection to this host.");
                return null;
            }
        
            IPAddress groupMgmtIP = GetVolCollAndGroupMgmtIPInput(NimbleVolumes, ref volCollName, volumeSerialnumToSearch);

            Log.Information("FindVolCollNameFromVolSerialNum() : returning volcollname as '{0}' and mgmt IP as '{1}' for vol serial no '{2}'", volCollName, groupMgmtIP, volumeSerialnumToSearch);
            
            VolCollName = volCollName;

            NimbleVolumes.Clear();
   
            return groupMgmtIP;     
        }

        /// <summary>
        /// Writes an Error-level entry to the Windows Application event log under a fixed source
        /// name with event ID 6010 and category 10, so an unconfigured management IP is recorded
        /// outside the log file.
        /// </summary>
        private void FireEvent(string msg)
        {
            string SvcEventProviderName = "Nimble VSS Requestor";
            int SvcEventId = 6010;
            short SvcEventCategory = 10;

            using (System.Diagnostics.EventLog requestorConfigLog = new System.Diagnostics.EventLog("Application"))
            {
                requestorConfigLog.Source = SvcEventProviderName;
                requestorConfigLog.WriteEntry(msg,
                                              System.Diagnostics.EventLogEntryType.Error,
                                              SvcEventId,
                                              SvcEventCategory);
            }
        }


        /// <summary>
        /// Linear search over the connected volumes; serial numbers compare case-insensitively
        /// under the current culture. The first matching volume decides the result: if its
        /// management IP is configured in the registry, the collection name is copied out and the
        /// IP parsed; otherwise an event is raised and null returned without looking at later
        /// volumes. No match also returns null.
        /// </summary>
        private IPAddress GetVolCollAndGroupMgmtIPInput(Dictionary<string, NimbleVolume> NimbleVolumes, ref string volCollName, string volumeSerialnumToSearch)
        {
            UpdateMetdata = true;
            foreach (var eachVolume in NimbleVolumes)
            {
                Log.Verbose("GetVolCollAndGroupMgmtIPInput() : vol serial no to search '{0}', vol serial of input vol '{1}' ", volumeSerialnumToSearch, eachVolume.Value.SerialNumber);

                if (string.Equals(eachVolume.Value.SerialNumber, volumeSerialnumToSearch, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (NimPSVolSnapCmdletBase.IsArrayMgmtIPPresentInRegKey(eachVolume.Value.GroupManagementIP))
                    {
                        volCollName = string.Copy(eachVolume.Value.VolCollName);
                        // IPAddress.Parse throws FormatException on a malformed stored IP; the
                        // exception reaches the caller's catch.
                        return IPAddress.Parse(eachVolume.Value.GroupManagementIP);
                    }
                    else
                    {
                        string msg = MsgID.NOT_CONFIGURED_NWT.ToString();

                        msg = NimbleResourceManager.getFormattedString(msg, new object[] { eachVolume.Value.GroupManagementIP });
                        FireEvent(msg);

                        Log.Error(msg);
                        
                        Log.Error("Array Mgmt IP '{0}' is not Configured. Please run Set-NWTConfiguration for the mentioned mgmt IP and set the Array Credentials.", eachVolume.Value.GroupManagementIP);

                        return null;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Decides which databases the native requestor should quiesce. The default is ALL_DB; only
        /// when IsRequestViaPS is true can it be narrowed, by reading the winapp_ns_invoked_from_ps
        /// key from the volume collection's metadata and then deleting that key so a later call
        /// does not read it again.
        /// </summary>
        public bool GetDataBaseToQueisce(string volumeSerialnumToSearch)
        {
            const string DBS_ALL_DB = "ALL_DB";
            
            string msg = string.Empty;
            
            string volCollName = string.Empty;

            DbToQuiesce = DBS_ALL_DB;
            int sleepTime = 6;

            try
            {               
                GetNimDatabaseObj.ResetParameters();

                msg = string.Format("volumeSerialnumToSearch  provided is '{0}'.", volumeSerialnumToSearch);
                Log.Information(msg);
                // Fixed pause of sleepTime * 1000 = 6000 ms before any lookup; every call waits
                // this long.
                System.Threading.Thread.Sleep(sleepTime * 1000);

                if (IsRequestViaPS())
                {                             
                    if (string.IsNullOrEmpty(volumeSerialnumToSearch))
                    {
                        msg = string.Format("volumeSerialnumToSearch Parameters provided is invalid.");
                        SetErrorMsg(msg);
                        Log.Information(msg);                        
                        return false;
                    }

                    // A null IP only records the error here; CreateNimSessionIfRequired then
                    // throws ArgumentNullException, which the outer catch turns into a false
                    // return.
                    MgmtIP = FindVolCollNameFromVolSerialNum(volumeSerialnumToSearch, ref volCollName);
                    if (MgmtIP == null)
                    {
                        msg = string.Format("Could not find the groupmgmt IP from nimble volumes from Iscsi. Please check Array connection to this host.");
                        SetErrorMsg(msg);
                        Log.Information(msg);
                        
                    }
                    CreateNimSessionIfRequired(MgmtIP);
                    VolumeCollection cachedvolCollection = MetadataHelperObj.GetMetadataOfVolColl(volCollName);
                    if ((cachedvolCollection.Metadata != null) && (cachedvolCollection.Metadata.Count > 0))
                    {
                        // When several entries carry the key, the last one read wins.
                        foreach (NsKeyValue metadataItem in cachedvolCollection.Metadata)
                        {
                            if (string.Equals(metadataItem.Key, "winapp_ns_invoked_from_ps", StringComparison.CurrentCultureIgnoreCase))
                            {                               
                                DbToQuiesce = metadataItem.Value;                               
                            }
                        }
                    }
                    MetadataHelperObj.RemoveCustomMetadataKeyFromVolColl("winapp_ns_invoked_from_ps", volCollName);
                }
                else
                {
                    // On this path the lookup only sets MgmtIP and VolCollName for
                    // UpdateAllMetaData, DbToQuiesce stays ALL_DB, and a failed lookup is not
                    // reported here.
                    MgmtIP = FindVolCollNameFromVolSerialNum(volumeSerialnumToSearch, ref volCollName);
                }

                dbList = DbToQuiesce;

                Alvivia.Common.Logging.Log.Information("GetDataBaseToQueisce() returned dbToQuiesce = '{0} For Process name = '{1}'", DbToQuiesce, System.Diagnostics.Process.GetCurrentProcess().ProcessName);
                
                // On success the native side always receives the selection, including the ALL_DB
                // default.
                SetDbFilesToQuiesce(dbList);
            }
            catch (Exception e)
            {
                msg = string.Format("GetDataBaseToQueisce failed with exception {0}, stack {1}", e.Message, e.StackTrace);
                SetErrorMsg(msg);
                Log.Error(msg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the PSVssSnapshotRequest value under the configuration key. Only a key opened
        /// without that value gives false; a present value, and also any exception while opening or
        /// reading, give true.
        /// </summary>
        private bool IsRequestViaPS()
        {
            try
            {
                string nimbleRegKey = "SOFTWARE\\PelreRix\\Configuration";

                using (RegistryKey nimbleKey = NWTConfigHelper.GetNWTRegistryKeys(nimbleRegKey, true, true))
                {
                    if (nimbleKey.GetValue("PSVssSnapshotRequest") == null)
                    {
                        Alvivia.Common.Logging.Log.Verbose("IsRequestViaPS() returning false as PSVssSnapshotRequest Regkey not present");
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("IsRequestViaPS() failed with exception '{0}'", e.Message);
            }
            return true;
        }
 
        /// <summary>
        /// Re-establishes the array connection for the given IP on every call and records it in
        /// MgmtIP; a null IP throws, and each caller here makes this call inside a try.
        /// </summary>
        private void CreateNimSessionIfRequired(IPAddress groupMgmtIP)
        {
            if (groupMgmtIP == null)
            {
                throw new ArgumentNullException("MgmtIP IP is Null");
            }

            GetNimDatabaseObj.ReSetupNimArray(groupMgmtIP);
            MgmtIP = groupMgmtIP;
        }
        

        /// <summary>
        /// Splits on tab only: "inst2@db2&lt;tab&gt;inst1@db1" gives two entries. Empty input
        /// yields null.
        /// </summary>
        private List<string> GetAllDbAndInstanceNames(string dbAndInstanceName)
        {
            if (string.IsNullOrEmpty(dbAndInstanceName))
                return null;

            string[] dbInstanceList = dbAndInstanceName.Split('\t');

            return dbInstanceList.ToList<string>();
         }

        /// <summary>
        /// Writes application metadata for the named databases to the volume and snapshot
        /// collections found by an earlier lookup, using MgmtIP from that lookup. Skips (flag off,
        /// unsupported type, input shorter than three characters) return true, the last two leaving
        /// a message in GetLastErrorMsg; only an exception during the update returns false.
        /// </summary>
        public bool UpdateAllMetaData(string dbAndInstanceName,string dbType, string snapshotSetID,bool crashConsistent = false )
        {
            string msg;
            List<string> mdtstorageDetails;
            

            if (!UpdateMetdata)
            {
                Log.Warning("UpdateMetadata Flag is set to false. Hence not updating Metadata.Any SQL DB Snapshots will not be App Aware as not able to update metadata for the same");
                return true;
            }

            // An application type that ISApplicationSupported does not accept is skipped. Like the
            // other parameter checks, this returns true, so the skip is not reported as a failure.
            if (string.IsNullOrEmpty(dbType) || !NimPSApplicationBase.ISApplicationSupported(dbType))
            {
                msg = string.Format("Dbtype provided is not of SQL. We support Metadata Update only for SQL. Exiting .");
                Log.Information(msg);
                SetErrorMsg(msg);
                return true;
            }

            // For example "ab" (length 2) counts as empty and returns true.
            if (string.IsNullOrEmpty(dbAndInstanceName) || dbAndInstanceName.Length < 3)
            {
                msg = string.Format("dbAndInstanceName Parameter provided is empty.");
                SetErrorMsg(msg);
                return true;
            }

            msg = string.Format("dbAndInstanceName Parameter provided is '{0}'.", dbAndInstanceName);
            Log.Information(msg);

            // With the ALL_DB selection, input in backslash form is first converted to
            // tab-separated instance@database entries; input without a backslash is passed on
            // unchanged.
            if (string.Equals(DbToQuiesce, "ALL_DB", StringComparison.OrdinalIgnoreCase))
            {
                if (dbAndInstanceName.Contains('\\'))
                {
                    dbAndInstanceName = ProcessALLDB(dbAndInstanceName);
                }
            }

            try
            {
                Log.Information("VSS requestor call : UpdateMetadata for thread ID '{0}', volcollname '{1}' and mgmt IP '{2}' ", Thread.CurrentThread.ManagedThreadId, VolCollName, MgmtIP);

                mdtstorageDetails = GetAllDbAndInstanceNames(dbAndInstanceName);

                // Clearing before the loop keeps details cached by an earlier call out of this
                // update.
                ClearVariables();
                foreach (string dbdetail in mdtstorageDetails)
                {
                    // Takes the text after the last '@': for "inst1@db1" this is "db1"; an entry
                    // without '@' is used whole.
                    string dbinstancename = dbdetail.Split('@').Last().Trim();

                    GetNimDatabaseObj.Application = "sql";
                    GetNimDatabaseObj.GetVolCollectionForDB(dbinstancename, mdtstorageDetails.ToArray(), "sql");
                }
                // The session is opened for MgmtIP only after the per-database lookups; if no
                // earlier lookup set MgmtIP, this throws and the method returns false.
                CreateNimSessionIfRequired(MgmtIP);
                // Both updates use the details the loop collected; the volume collection gets the
                // caller's dbType while the snapshot collection always gets "sql".
                MetadataHelperObj.UpdateVolCollMetadata(mdtstorageDetails, dbType, GetNimDatabaseObj.LocalAlviviaDBDetails, crashConsistent);
                MetadataHelperObj.UpdateSnapCollMetadata(mdtstorageDetails, "sql", GetNimDatabaseObj.LocalAlviviaDBDetails, crashConsistent);
            }
            catch (Exception Ex)
            {
                msg = string.Format("UpdateAllMetaData() failed with exception message {0} and stack trace {1}",
                                     Ex.Message,
                                     Ex.StackTrace);

                SetErrorMsg(msg);
                return false;
            }
            return true;
        }

        private void ClearVariables()
        {
            GetNimDatabaseObj.LocalAlviviaDBDetails.Clear();
            MetadataHelperObj.CacheSnapshotMetadataObj.Clear();

            if (GetNimDatabaseObj.SqlHandlerObj != null)
            {
                GetNimDatabaseObj.SqlHandlerObj.AllInstanceDetails.Clear();
                GetNimDatabaseObj.SqlHandlerObj.DbNdisplayNameCache.Clear();
                GetNimDatabaseObj.SqlHandlerObj.DbNVolumeNameCache.Clear();
            }
        }


        /// <summary>
        /// Turns a comma-separated list of backslash paths into tab-separated instance@database
        /// entries, dropping duplicates. Each item is stripped of outer brackets, backslashes and
        /// spaces, then split on backslash: two parts are database and instance; three parts use
        /// the second and third as database and instance and ignore the first; any other count is
        /// dropped. Trace: "db1\inst1,db2\inst2" gives "inst1@db1&lt;tab&gt;" and
        /// "inst2@db2&lt;tab&gt;".
        /// </summary>
        private static string ProcessALLDB(string dbAndInstanceName)
        {
            List<string> dbInstanceList = new List<string>();
            string[] allDBArray = dbAndInstanceName.Trim().Trim(',').Split(',');
            foreach (string alldb in allDBArray)
            {
                string[] dbname = alldb.Trim().Trim('\\').Trim(']').Trim('[').Trim('\\').Trim().Split('\\');
                if (dbname.Length == 2)
                {
                    string instancename = dbname[1].Trim();
                    string database = dbname[0].Trim();
                    string fullname = new StringBuilder(instancename).Append('@').Append(database).Append('\t').ToString();
                    if (!dbInstanceList.Contains(fullname))
                        dbInstanceList.Add(fullname);
                }
                else if (dbname.Length == 3)
                {
                    string instancename = dbname[2];
                    string database = dbname[1];
                    string fullname = new StringBuilder(instancename).Append('@').Append(database).Append('\t').ToString();
                    if (!dbInstanceList.Contains(fullname))
                        dbInstanceList.Add(fullname);
                }
                System.Array.Clear(dbname, 0, dbname.Length);
            }

            string dbList = string.Empty;
            // Each entry is prepended, so order reverses: the example above ends as
            // "inst2@db2<tab>inst1@db1". Trim only strips the tab of the first entry added, since
            // later entries sit in front of it.
            foreach (var dbInstance in dbInstanceList)
            {
                dbList = new StringBuilder(dbInstance).Append(dbList).ToString();
                dbList = dbList.Trim();
            }
            return dbList.Trim('\t').Trim();
        }

        /// <summary>
        /// Chooses the SQL cluster name for an instance and passes it to the native side; without
        /// the cluster service it sends an empty string.
        /// </summary>
        public void GetClusterName(string instanceNameToSearch)
        {
            string msg = string.Empty;
            Dictionary<string, string> sqlClusterInfo = new Dictionary<string, string>();
            // This local hides the public clusterName field, which this method does not set.
            string clusterName = string.Empty;

            if (NimPSVolSnapCmdletBase.IsClusterServicePresent())
            {
                SqlHandler.GetSqlClusterName(out sqlClusterInfo);
                if (sqlClusterInfo.Count > 0)
                {
                    string hostedInstanceName = string.Empty;
                    // The value stored under MSSQLSERVER is compared with the requested name; when
                    // they match it is used directly, otherwise the requested name, upper-cased,
                    // is looked up as a key.
                    sqlClusterInfo.TryGetValue("MSSQLSERVER", out hostedInstanceName);

                    if (!string.Equals(instanceNameToSearch, hostedInstanceName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        string clname = string.Empty;
                        // TryGetValue leaves clname null when the key is absent, so null is then
                        // passed to SetSQLClusterName.
                        sqlClusterInfo.TryGetValue(instanceNameToSearch.ToUpper(), out clname);
                        clusterName = clname;
                    }
                    else
                    {
                        clusterName = hostedInstanceName;
                    }
                }
            }
            msg = string.Format("Returning sql cluster Name as '{0}'.", clusterName);
            Alvivia.Common.Logging.Log.Information(msg);

            SetSQLClusterName(clusterName);            
        }

        #region IDisposable interface members
        /// <summary>
        /// Closes the array session only if the cmdlet currently holds one.
        /// </summary>
        public void Dispose()
        {
            if ((GetNimDatabaseObj as NimPSVolSnapCmdletBase).AlviviaSession != null)
                GetNimDatabaseObj.CloseNimSession();
        }
        #endregion

    };
}
