/*
 * Builds SQL database metadata as lowercase key/value pairs and writes it to array volume
 * collections, snapshot collections and individual snapshots after a successful snapshot.
 * UpdateVolCollMetadata and UpdateSnapCollMetadata look each database up in the local details
 * dictionary and fetch array objects through the helpers on BaseClassDBObj. They build keys with
 * PrepareMetadataForDB and CreateKeyValue and then push the result; several values under one key
 * are joined with tab characters. Per-snapshot file paths are first collected into
 * CacheSnapshotMetadataObj, keyed by snapshot id, by AddSnapshotMetadataToCache, and only
 * afterwards written out by UpdateSnapshotMetadata. That cache must therefore be filled before it
 * is flushed.
 */
using Alvivia.Common.DataType;
using Alvivia.Common.Logging;
using Alvivia.Powershell.Application;
using Alvivia.Powershell.Cmdlets;
using Alvivia.Powershell.DataObjects;
using Alvivia.RestHelper;
using MellaTia;
using PelreRix.WS;
using PelreRix.WS.V1;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Management.Automation;
using System.Text;

namespace Alvivia.Powershell.Helper
{
    /// <summary>
    /// Holds one application object plus a per-instance cache of snapshot metadata, so a single
    /// instance carries state between the caching and flushing steps of a snapshot update.
    /// </summary>
    public class MetadataHelper
    {
        /// <summary>
        /// Source of VolumeHelper, SnapshotHelper and FindAllSnapshotCollection; every array call
        /// in this class goes through it, so it must be set before any method runs.
        /// </summary>
        private NimPSApplicationBase m_obj;

        /// <summary>
        /// Snapshot id mapped to the metadata pairs that will be written to that snapshot.
        /// CacheSnapshotMetadata adds to it and UpdateSnapshotMetadata reads it; nothing here
        /// removes entries, so a flush writes every entry cached so far on this instance.
        /// </summary>
        private IDictionary<string, List<NsKeyValue>> m_cacheSnapshotMetadata = new Dictionary<string, List<NsKeyValue>>();

        /// <summary>
        /// Gets Or Sets the DbObject for this class
        /// </summary>
        public NimPSApplicationBase BaseClassDBObj
        {
            get { return m_obj; }
            set { m_obj = value; }
        }

        /// <summary>
        /// Exposes the snapshot metadata cache; the setter lets a caller replace or reset the
        /// dictionary between updates.
        /// </summary>
        public IDictionary<string, List<NsKeyValue>> CacheSnapshotMetadataObj
        {
            get { return m_cacheSnapshotMetadata; }
            set { m_cacheSnapshotMetadata = value; }
        }

        /// <summary>
        /// Stores the application object that all later array calls depend on.
        /// </summary>
        public MetadataHelper(NimPSApplicationBase clientObj)
        {
            BaseClassDBObj = clientObj;
        }
        /// <summary>
        /// Updates the volume collection with application metadata
        /// </summary>
        /// <param name="successfulDbNames">List of db names for which snapshot was success </param>
        /// <param name="dbType">Type of Database</param>
        /// <param name="LocalAlviviaDBDetails">Local list of databases </param>
        /// <param name="crashConsistent">Whether the snapshot was taken without application sync</param>
        public void UpdateVolCollMetadata(IList<string> successfulDbNames, string dbType, IDictionary<string, Tuple<string, IList<NimbleVolume>, NimDatabase>> LocalAlviviaDBDetails, bool crashConsistent)
        {
            string sErrorMsg = string.Empty;

            // Update VolColl metadata
            try
            {
                // After the loop this holds the last collection looked up, and tempDbObj holds the
                // last database matched; the single update below uses those two.
                VolumeCollection volCollObj = null;
                List<NsKeyValue> MetaDatalistObj = new List<NsKeyValue>();
                Tuple<string, IList<NimbleVolume>, NimDatabase> tempDbObj = new Tuple<string, IList<NimbleVolume>, NimDatabase>(string.Empty, null, null);
                // Collections already fetched in this call, keyed by name, so databases sharing a
                // collection cause only one lookup.
                IDictionary<string, VolumeCollection> volcollDictObj = new Dictionary<string, VolumeCollection>();
                // Metadata is requested so existing values can be merged, and Id because the
                // update call needs it.
                HashSet<string> fieldNames = new HashSet<string>() { VolumeCollection.NAME, VolumeCollection.APP_SYNC, VolumeCollection.ID, VolumeCollection.VOLUME_COUNT, VolumeCollection.METADATA };
                foreach (var dbName in successfulDbNames)
                {
                    Tuple<string, IList<NimbleVolume>, NimDatabase> foundDbObj;
                    // Names without an entry in the local details are skipped without logging.
                    if (!LocalAlviviaDBDetails.TryGetValue(dbName, out foundDbObj))
                        continue;
                    tempDbObj = foundDbObj;

                    // Item2.First() needs at least one volume in the tuple; on an empty list it
                    // throws InvalidOperationException, which the general catch logs and rethrows.
                    Log.Information("Updating volume collection '{0}' on Array '{2}'  with metatdata for Database {1}", tempDbObj.Item1, dbName, tempDbObj.Item2.First().GroupManagementIP);

                    // if not already there Get VolumeCollection Object
                    if (!(volcollDictObj.TryGetValue(tempDbObj.Item1, out volCollObj)))
                    {
                        volCollObj = BaseClassDBObj.VolumeHelper.GetVolumeCollectionObject(tempDbObj.Item1, fieldNames);
                        // A missing collection aborts the whole update: the exception is logged
                        // again by the general catch and rethrown to the caller.
                        if (volCollObj == null)
                        {
                            // Could not find the volume collection on the Alvivia Array
                            sErrorMsg = string.Format("Could Not find volume collection '{0}' on Array '{1}' for database '{2}'", tempDbObj.Item1, tempDbObj.Item3.DbArrayName, tempDbObj.Item3.DbName);
                            Log.Error(sErrorMsg);
                            throw new Exception(sErrorMsg);
                        }
                        volcollDictObj.Add(tempDbObj.Item1, volCollObj);
                    }

                    // Each entry may be a comma-separated list of "db@instance" items. For
                    // example, "sales@inst1" yields the key "sql@inst1" with the value "sales",
                    // plus a winapp_ns_db_host entry. Pairs for all databases accumulate in
                    // MetaDatalistObj.
                    PrepareVolCollMetadata(MetaDatalistObj, tempDbObj.Item1, dbName.Split(',').ToList(), "sql", volCollObj.Metadata, crashConsistent);
                }

                // Nothing is sent when no database added a new pair, for example when every name
                // is already in the collection's metadata.
                if (volCollObj != null && MetaDatalistObj != null && MetaDatalistObj.Count > 0)
                {
                    // Checking for idempotency : add to existing metadata.
                    AppendToExistingVolCollMetaData(MetaDatalistObj, volCollObj.Metadata, volCollObj.Name);
                    Log.Information("Going to update volcoll metadata. with below metadata");
                    LogMetadata(MetaDatalistObj);
                    // Update Metadata to the Volume Collection

                    VolumeCollection volcol = BaseClassDBObj.VolumeHelper.UpdateVolCollMetadata(tempDbObj.Item1, MetaDatalistObj, volCollObj.Id);
 
                    if (volcol != null)
                    {
                        Log.Information("Successfully Updated VolColl '{0}' on Array '{1}'  with metatdata", volCollObj.Name, tempDbObj.Item2.First().GroupManagementIP);
                    }
                    else
                    {
                        Log.Information("Failed to Update VolColl '{0}' on Array '{1}' ", volCollObj.Name, tempDbObj.Item2.First().GroupManagementIP);
                    }
    
                }
            }
            catch (GroupMgmtServerException e)
            {
                if (!e.ContainsError(NsError.SM_EEXIST))
                {
                    Log.Verbose("UpdateVolCollMetadata failed with exception : object already exist");
                    throw;
                }
                else
                {
                    sErrorMsg = string.Format("UpdateVolCollMetadata failed with GroupMgmtException code '{0}'", e.HTTPStatusCode);
                    Log.Verbose(sErrorMsg);
                    throw;
                }
            }
            catch (Exception e)
            {
                Log.Error("UpdateVolumeCollection failed with exception {0} and message {1}", e.StackTrace.ToString(), e.Message);
                throw;
            }
        } // End void UpdateVolCollMetadata

        /// <summary>
        /// Writes the key winapp_ns_invoked_from_ps with an empty value to the named collection. An
        /// empty or null collection name returns without contacting the array.
        /// </summary>
        public void RemoveCustomMetadataKeyFromVolColl(string keyToRemove ,string volCollName)
        {
           
            if (string.IsNullOrEmpty(volCollName))
            {
                return;
            }
            VolumeCollection volCollObj = null;
            List<NsKeyValue> MetaDatalistObj = new List<NsKeyValue>();
            NsKeyValue nsKeyValue = new NsKeyValue("winapp_ns_invoked_from_ps", "");
          
            MetaDatalistObj.Add(nsKeyValue);
            // A null field set is passed here, unlike the other lookups in this class; only the Id
            // of the result is used.
            volCollObj = BaseClassDBObj.VolumeHelper.GetVolumeCollectionObject(volCollName, null);
            BaseClassDBObj.VolumeHelper.UpdateVolCollMetadata(volCollName, MetaDatalistObj, volCollObj.Id);
            Log.Information("Successfully removed the custom metadata '{0}' for volume collection '{1}'", "winapp_ns_invoked_from_ps", volCollName);
        }

        /// <summary>
        /// Gets the Volcoll with its Metadata
        /// </summary>
        /// <param name="volCollName">Volume collection name</param>
        public VolumeCollection GetMetadataOfVolColl(string volCollName)
        {
            VolumeCollection volCollObj = null;
            List<NsKeyValue> sMetaDatalist = new List<NsKeyValue>();
            HashSet<string> fieldNames = new HashSet<string>() { VolumeCollection.NAME, VolumeCollection.APP_SYNC, VolumeCollection.ID, VolumeCollection.VOLUME_COUNT, VolumeCollection.METADATA };

            volCollObj = BaseClassDBObj.VolumeHelper.GetVolumeCollectionObject(volCollName, fieldNames);
            return volCollObj;
        }

        /// <summary>
        /// Prepare Vol Coll Metadata
        /// </summary>
        /// <param name="volCollMetadataListToUpdate">This is the metadatalist object which will updated with the new keyvalue pairs</param>
        /// <param name="volcollName">Volume collection name</param>
        /// <param name="dbAndInstanceNames"> CSV of DB and instance</param>
        /// <param name="dbType">Application type</param>
        internal void PrepareVolCollMetadata(List<NsKeyValue> volCollMetadataListToUpdate, string volcollName, List<string> dbAndInstanceNames, string dbType, List<NsKeyValue> existingMetadataInVolcoll, bool crashConsistent)
        {
            if (PrepareMetadataForDB(dbAndInstanceNames, dbType, volCollMetadataListToUpdate, existingMetadataInVolcoll, crashConsistent))
            {
               // On a cluster the host value is the name from SqlHandler.GetDefaultInstanceName;
               // otherwise it is the local machine name.
               if (NimPSVolSnapCmdletBase.IsClusterServicePresent())
                {
                    // CreateKeyValue removes an earlier equal host entry from the list, so calling
                    // this for several databases leaves one host pair rather than duplicates.
                    volCollMetadataListToUpdate.Add(CreateKeyValue("winapp_ns_db_host", SqlHandler.GetDefaultInstanceName(), volCollMetadataListToUpdate));
                    // Add HostName
                    Log.Information("Updating WINAPP_NS_DB_HOST to Virtual Cluster Name '{0}'", SqlHandler.GetDefaultInstanceName());
                }
               else
                {
                    volCollMetadataListToUpdate.Add(CreateKeyValue("winapp_ns_db_host", Environment.MachineName, volCollMetadataListToUpdate));
                }
            }
          
        }

        /// <summary>
        /// This function appends new metadata to existing metadata of volcoll
        /// </summary>
        private static void AppendToExistingVolCollMetaData(List<NsKeyValue> volCollMetadataListToUpdate, List<NsKeyValue> existingMetadataInVolcoll, string volcollName)
        {
            IDictionary<string, string> dictOfexistingMetaInVolcoll = new Dictionary<string, string>();
            string existingMetadataValueForKey = string.Empty;

            // If no metadata exist , then don't do anything 
            if (existingMetadataInVolcoll == null || existingMetadataInVolcoll.Count == 0)
                return;

            if (volCollMetadataListToUpdate.Count > 0)
            {
                dictOfexistingMetaInVolcoll = RESTHelperBase.ConvertListToDictionary(existingMetadataInVolcoll);

                foreach (NsKeyValue kvObj in volCollMetadataListToUpdate)
                {
                    if (dictOfexistingMetaInVolcoll.TryGetValue(kvObj.Key, out existingMetadataValueForKey))
                    {
                        // Check if the DBHost is being updated or not 
                        if (string.Equals(kvObj.Key, "winapp_ns_db_host", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (!string.Equals(kvObj.Value, existingMetadataValueForKey, StringComparison.CurrentCultureIgnoreCase))
                            {
                                Log.Warning("The machine name for volume collection '{0}' has changed. Old Name '{1} ,New Name '{2}'. All previous metadata will be deleted. To avoid this Rename this new machine to the same old hostname",
                                    volcollName, existingMetadataValueForKey, kvObj.Value);
                            }
                            continue;
                        }

                        Log.Information(" metadata value in volcoll : '{0} \n metadata to update '{1}' ", existingMetadataValueForKey.Trim(), kvObj.Value.Trim());

                        // Equal values are left alone, so snapshotting the same database again
                        // does not duplicate it in the value.
                        if (!string.Equals(existingMetadataValueForKey.Trim(), kvObj.Value.Trim(), StringComparison.CurrentCultureIgnoreCase))
                        {
                            kvObj.Value = new StringBuilder().Append(existingMetadataValueForKey).Append('\t').Append(kvObj.Value).ToString();
                            Log.Information("After append. new metadata value is '{0}' ", kvObj.Value.Trim());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The key is "sql@" plus the instance of the first entry, lowercased, or
        /// winapp_ns_invoked_from_ps when BaseClassDBObj is an InvokeNimDatabaseCloneCmdlet with
        /// InsertCustomMetadata set. The value is the comma-joined database names not already
        /// stored under that key. It merges with any same-key pair already in metadataList. It
        /// returns false only when there are no new names, and then it adds nothing.
        /// </summary>
        private bool PrepareMetadataForDB(List<string> dbAndInstanceNames, string dbType, List<NsKeyValue> metadataList, List<NsKeyValue> existingMetadataInVolcoll, bool crashConsistent)
        {
            StringBuilder sbDatabaseNames = new StringBuilder();
            string formattedDbMetadataName = string.Empty;
            // For "sales@inst1", dbName is "sales" and dbInstance is "inst1"; without an '@' both
            // are the whole string. Only the first entry decides the instance used in the key.
            string dbName = dbAndInstanceNames.First().Split('@').First();
            string dbInstance = dbAndInstanceNames.First().Split('@').Last();

            NsKeyValue nsKeyValue = new NsKeyValue();
            InvokeNimDatabaseCloneCmdlet invokeNimObj = this.BaseClassDBObj as InvokeNimDatabaseCloneCmdlet;

            bool bMetaData = true;
            
            // Check dbType
            if (String.Equals(dbType, "sql", StringComparison.CurrentCultureIgnoreCase))
            {
                if ((invokeNimObj != null) && invokeNimObj.InsertCustomMetadata)
                    nsKeyValue.Key = "winapp_ns_invoked_from_ps";
                else
                 {   
                      // For instance "inst1", the key becomes "sql@inst1".
                      sbDatabaseNames = sbDatabaseNames.Append("sql").Append('@').Append(dbInstance);
                      nsKeyValue.Key = sbDatabaseNames.ToString().ToLower();
                      sbDatabaseNames.Clear();
                }
            }
            else
            {
                Log.Error("Wrong Dbtype '{0}' given. cannot create metadata for this ", dbType);
            }

            // Prepare metadata Value
           
            foreach (string dbNameAndInstance in dbAndInstanceNames)
            {
                // Per entry the name is "sales" normally, the full "sales@inst1" in the
                // custom-metadata case, and "sales,NOSYNC" for a crash-consistent snapshot.
                if (!crashConsistent)
                {
                    if ((invokeNimObj != null) && invokeNimObj.InsertCustomMetadata)
                        dbName = dbNameAndInstance;
                    else
                        dbName = dbNameAndInstance.Split('@').First();

                   
                }
                else
                {
                     dbName = new StringBuilder().Append(dbNameAndInstance.Split('@').First()).Append(',').Append("NOSYNC").ToString();
                }
                // The whole dbName, including any ",NOSYNC" suffix, is compared with the text
                // before the first comma of each stored tab-separated entry.
                if (!IsDbAlreadyPresentInVolCollMetadataKey(dbName, nsKeyValue.Key, existingMetadataInVolcoll))
                {
                    sbDatabaseNames.Append(dbName).Append(",");
                    
                }
            }

            // With no new names nothing is added to metadataList, which also stops the caller from
            // adding a host key.
            if (string.IsNullOrEmpty(sbDatabaseNames.ToString()))
            {
                Log.Information("No New Database to update in volume collection metadata");
                return false;
            }

            formattedDbMetadataName = sbDatabaseNames.ToString();
            // Drops the trailing comma, for example "sales,hr," becomes "sales,hr", and the value
            // is then lowercased.
            formattedDbMetadataName = formattedDbMetadataName.Remove(formattedDbMetadataName.LastIndexOf(','));
            nsKeyValue.Value = formattedDbMetadataName.ToLower();


            // A same-key pair from an earlier database in this call is merged with a tab, for
            // example "sales" then "hr" gives "sales\thr". The loop breaks right after removing
            // it, so the list is not enumerated after being changed.
            foreach (NsKeyValue kvObj in metadataList)
            {
                if (string.Equals(kvObj.Key, nsKeyValue.Key, StringComparison.CurrentCultureIgnoreCase))
                {
                    nsKeyValue.Value = (new StringBuilder()).Append(kvObj.Value).Append('\t').Append(nsKeyValue.Value).ToString().ToLower();
                    if (metadataList.Remove(kvObj))
                        break;
                }
            }
            metadataList.Add(nsKeyValue);

            // bMetaData is never changed, so every path that reaches here returns true.
            return bMetaData;
        }
        /// <summary>
        /// Example: the stored "sql@inst1" value is "sales\thr,nosync". The entries are "sales" and
        /// "hr,nosync", which give the names "sales" and "hr", so dbName "hr" returns true. A
        /// missing key, an empty key or no existing metadata returns false.
        /// </summary>
        private static bool IsDbAlreadyPresentInVolCollMetadataKey(string dbName, string metadataKeyName, List<NsKeyValue> existingMetadataInVolcoll)
        {
            if (string.IsNullOrEmpty(metadataKeyName) || existingMetadataInVolcoll == null || existingMetadataInVolcoll.Count == 0)
            {
                return false;
            }

            string dbAndInstanceName = string.Empty;
            IDictionary<string, string> dictOfexistingMetaInVolcoll = new Dictionary<string, string>();
            string existingValueMetaInVolcollForKey = string.Empty;

            dictOfexistingMetaInVolcoll = RESTHelperBase.ConvertListToDictionary(existingMetadataInVolcoll);

            if (null != dictOfexistingMetaInVolcoll && dictOfexistingMetaInVolcoll.TryGetValue(metadataKeyName, out existingValueMetaInVolcollForKey))
            {
                string[] dbEntries = existingValueMetaInVolcollForKey.Split('\t');
                foreach (string singleDbEntry in dbEntries)
                {
                   // check if db is the one which is modifed.

                   dbAndInstanceName = singleDbEntry.Split(',').First();
                    if (String.Equals(dbAndInstanceName.Trim() ,dbName.Trim(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        Log.Verbose("Database '{0}' is already present in volcoll Metadata", dbName);
                        return true;
                    }
                }
            }
            return false;
        }
     
		
		// S N A P S H O T   I M P L E M E N T A T I O N 
        #region SNAPSHOT_IMPL 

        public void UpdateSnapCollMetadata(IList<string> successfulDbNames, string dbType, IDictionary<string, Tuple<string, IList<NimbleVolume>, NimDatabase>> LocalAlviviaDBDetails, bool crashConsistent)
        {
            // For each database found, it fetches its snapshot collections once per collection
            // name and accumulates collection-level pairs. For app-consistent snapshots it also
            // caches per-snapshot paths. After the loop, version and cluster keys are added, every
            // collection in the last fetched list is updated, and then the snapshot cache is
            // flushed.
            try
            {
                List<SnapshotCollection> listOfSnapCollObj = null;
                string sErrorMsg = string.Empty;
                List<NsKeyValue> MetaDatalistObjToUpdate = new List<NsKeyValue>();
                NsKeyValue kvObj = new NsKeyValue();
                Tuple<string, IList<NimbleVolume>, NimDatabase> tempDbObj = new Tuple<string, IList<NimbleVolume>, NimDatabase>(string.Empty, null, null);
                List<SnapshotCollection> snapShotCollectionList = new List<SnapshotCollection>();
                IDictionary<string, List<SnapshotCollection>> snapcolldictObj = new Dictionary<string, List<SnapshotCollection>>();

                SnapshotCollection snapCollOj;
                SnapshotCollection clonedSnapCollOj;
                string clonedSnapObjName;
                string mainSnapObjName;

                // loop through the successful databases,
                foreach (var dbNames in successfulDbNames)
                {
                    mainSnapObjName = string.Empty;

                    // fetch the dbObj
                    Tuple<string, IList<NimbleVolume>, NimDatabase> foundDbObj;
                    bool dbFound = LocalAlviviaDBDetails.TryGetValue(dbNames, out foundDbObj);
                    if (dbFound)
                    {
                        tempDbObj = foundDbObj;
                        // if not already there Get SnapshotCollection Objects
                        if (!(snapcolldictObj.TryGetValue(tempDbObj.Item1, out listOfSnapCollObj)))
                        {
                            // Fills snapCollOj and clonedSnapCollOj; snapCollOj.Name is read right
                            // after, so a null snapCollOj throws here and is logged and rethrown
                            // by the catch below.
                            BaseClassDBObj.FindAllSnapshotCollection(tempDbObj.Item1, ref snapShotCollectionList, out clonedSnapCollOj, out snapCollOj);

                            listOfSnapCollObj = new List<SnapshotCollection>();
                            clonedSnapObjName = snapCollOj.Name;
                            if (clonedSnapCollOj != null)
                                mainSnapObjName = clonedSnapCollOj.Name;

                            // Trim removes any run of '.' and 'R' characters from both ends, not a
                            // fixed suffix. For example, "daily.R" and "daily" both become
                            // "daily", so both collections are updated. When clonedSnapCollOj is
                            // null the second name is empty, and usually only snapCollOj is kept.
                            if (String.Equals(clonedSnapObjName.Trim(".R".ToCharArray()), mainSnapObjName.Trim(".R".ToCharArray()), StringComparison.CurrentCultureIgnoreCase))
                            {
                                listOfSnapCollObj.Add(snapCollOj);
                                listOfSnapCollObj.Add(clonedSnapCollOj);
                            }
                            else
                            {
                                listOfSnapCollObj.Add(snapCollOj);
                            }

                            // Later databases on the same collection name reuse this list without
                            // another lookup.
                            snapcolldictObj.Add(tempDbObj.Item1, listOfSnapCollObj);
                        }
                        // Null existing metadata means no duplicate check against the array here.
                        // Names from several databases merge only through MetaDatalistObjToUpdate.
                        PrepareMetadataForDB(dbNames.Split(',').ToList(), "sql", MetaDatalistObjToUpdate, null, crashConsistent);
                    }

                    // This runs only when the lookup succeeded, so listOfSnapCollObj belongs to
                    // this database.
                    if (!crashConsistent && dbFound)
                        AddSnapshotMetadataToCache(listOfSnapCollObj, dbNames, LocalAlviviaDBDetails);
                }


                #region SNAPSHOT_COLLECTION_METADATA

                if (MetaDatalistObjToUpdate != null && MetaDatalistObjToUpdate.Count > 0)
                {
                    // Version comes from the first listed database that has a non-empty version,
                    // or is empty if none does.
                    MetaDatalistObjToUpdate.Add(CreateKeyValue("winapp_ns_db_version", GetSqlVersion(successfulDbNames, LocalAlviviaDBDetails), MetaDatalistObjToUpdate));
                    // tempDbObj holds the last matched database at this point.
                    MetaDatalistObjToUpdate.Add(CreateKeyValue("winapp_ns_cluster_enabled", tempDbObj.Item3.DbClusterEnabled.ToString(), MetaDatalistObjToUpdate));
                    // listOfSnapCollObj holds the list for the last database processed, so only
                    // those collections receive the accumulated pairs.
                    if (listOfSnapCollObj != null)
                    {
                        foreach (var lstSnapObj in listOfSnapCollObj)
                        {
                            BaseClassDBObj.SnapshotHelper.UpdateSnapCollMetadata(MetaDatalistObjToUpdate, lstSnapObj.Id);
                            Log.Information("Successfully Updated Snapshot Collection '{0}' on Array '{1}'  with metatdata", lstSnapObj.Name, tempDbObj.Item2.First().GroupManagementIP);
                            LogMetadata(MetaDatalistObjToUpdate);
                        }
                    }
                    // Writes the cached per-snapshot pairs only after the collection metadata has
                    // been sent.
                    if (!crashConsistent)
                        UpdateSnapshotMetadata();
                }
                #endregion SNAPSHOT_COLLECTION_METADATA
            }
            catch (Exception e)
            {
                Log.Error("UpdateSnapCollMetadata failed with exception {0} and message {1}", e.StackTrace.ToString(), e.Message);
                throw;
            }
        }//End void

        /// <summary>
        /// Walks the names in order and returns the first non-empty DbVersion among those found
        /// locally; it returns an empty string if there is none.
        /// </summary>
        private string GetSqlVersion(IList<string> successfulDbNames, IDictionary<string, Tuple<string, IList<NimbleVolume>, NimDatabase>> LocalAlviviaDBDetails)
        {
            Tuple<string, IList<NimbleVolume>, NimDatabase> tempDbObj = new Tuple<string, IList<NimbleVolume>, NimDatabase>(string.Empty, null, null);

            foreach (var dbNames in successfulDbNames)
            {
                // fetch the dbObj
                if (LocalAlviviaDBDetails.TryGetValue(dbNames, out tempDbObj))
                {
                    // return the first known version
                    if (!String.IsNullOrEmpty(tempDbObj.Item3.DbVersion))
                        return tempDbObj.Item3.DbVersion;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Makes two array calls per cache entry: one reads the snapshot's current metadata, and
        /// one passes it with the flag true to the helper along with the cached pairs.
        /// </summary>
        private void UpdateSnapshotMetadata()
        {
            HashSet<string> snapfieldNames = new HashSet<string>() { Snapshot.NAME, Snapshot.CREATION_TIME, Snapshot.ID, Snapshot.SNAP_COLLECTION_NAME, Snapshot.METADATA, Snapshot.VOL_ID, Snapshot.VOL_NAME };

            Snapshot snapObj;
            foreach (var volEntry in CacheSnapshotMetadataObj)
            {
                //For Each entry in cache which has (snapshotId,metaData) get the consolidated metadata of that snapshot and update it.
                // this will make 2 rest calls per entry in cache
                // get the info about the snapshot, so that we can preserve its existing metadata
                snapObj = BaseClassDBObj.SnapshotHelper.GetSnapshotById(volEntry.Key, snapfieldNames);

                // Append this metadata to the existing metadata.
                BaseClassDBObj.SnapshotHelper.UpdateSnapShotMetadata(volEntry.Value, volEntry.Key, snapObj.Metadata, true);
                Log.Information("Successfully Updated Snapshot ID '{0}' with Snapshot Volume Name '{1}' with metatdata", snapObj.Id, snapObj.VolName);
                LogMetadata(volEntry.Value);
            }
        }
        /// <summary>
        /// Matches each snapshot of each collection to the database host volume with the same
        /// volume name. It builds that snapshot's path metadata and caches it under the snapshot
        /// id. A null or empty name or collection list throws ArgumentException before any array
        /// call.
        /// </summary>
        private void AddSnapshotMetadataToCache(List<SnapshotCollection> snapCollObj, string dbAndInstanceName, IDictionary<string, Tuple<string, IList<NimbleVolume>, NimDatabase>> LocalAlviviaDBDetails)
        {
            string databaseObjId = string.Empty;
            if (String.IsNullOrEmpty(dbAndInstanceName) || snapCollObj == null || snapCollObj.Count == 0)
            {
                Log.Error("UpdateSnapshotMetadata has invalid arguments");
                throw new ArgumentException();
            }
            try
            {
                List<NsKeyValue> MetaDatalistObj = new List<NsKeyValue>();
                Tuple<string, IList<NimbleVolume>, NimDatabase> tempDbObj = new Tuple<string, IList<NimbleVolume>, NimDatabase>(string.Empty, null, null);
                List<Snapshot> snapList = new List<Snapshot>();


                HashSet<string> snapfieldNames = new HashSet<string>() { Snapshot.NAME, Snapshot.CREATION_TIME, Snapshot.ID, Snapshot.SNAP_COLLECTION_NAME, Snapshot.METADATA, Snapshot.VOL_ID, Snapshot.VOL_NAME };

                foreach (var snapshotCollection in snapCollObj)
                {
                    snapList = BaseClassDBObj.SnapshotHelper.GetSnapshotsOfSnapCollection(snapshotCollection, snapfieldNames, Snapshot.CREATION_TIME, true);
                    // Collections that return no snapshot list, and names missing from the local
                    // details, are skipped.
                    if (snapList != null)
                        if (LocalAlviviaDBDetails.TryGetValue(dbAndInstanceName, out tempDbObj))
                        {
                            foreach (var individualSnapshot in snapList)
                            {
                                // Fresh per snapshot, so file lists from one snapshot's volume do
                                // not carry into the next.
                                List<string> dbsInVolume = new List<string>();
                                foreach (var dbHostvol in tempDbObj.Item3.DbHostVolumes)
                                {
                                    // compare snapshot volume name against the volumes hosting the database
                                    if (string.Equals(individualSnapshot.VolName, dbHostvol.NimbleVolumeName, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        PrepareSnapshotMetadata(MetaDatalistObj, dbAndInstanceName, tempDbObj.Item3.DbFiles, dbHostvol.WindowsVolumes, dbsInVolume);
                                        // Requires the matched volume to have at least one Windows
                                        // volume with at least one mount point.
                                        Log.Information("Successfully prepared Snapshotmetadata for Snap ID '{0}' present in Snapcoll '{1}' , and volume mountpoint '{2}' ", individualSnapshot.Id, individualSnapshot.SnapCollectionName, dbHostvol.WindowsVolumes.First().MountPoints.First());
                                        // Only the first host volume whose name matches is used
                                        // for a snapshot.
                                        break;
                                    }
                                }

                                if ((individualSnapshot != null) && (MetaDatalistObj.Count != 0))
                                {
                                    CacheSnapshotMetadata(individualSnapshot.Id, MetaDatalistObj);
                                    // Clearing is possible because the cache stores copies for a
                                    // new id; it also keeps pairs from one snapshot out of the
                                    // next.
                                    MetaDatalistObj.Clear();
                                }
                            }
                        }
                }
            }
            catch (Exception e)
            {
                Log.Error("UpdateSnapshotMetadata failed with exception {0} and message {1}", e.StackTrace.ToString(), e.Message);
                throw;
            }
        }
       

        /// <summary>
        /// A new id gets copies of the incoming pairs. For a known id, only the cached
        /// winapp_ns_db_paths value changes: the value of the incoming list's last pair is appended
        /// with a tab and lowercased. That last pair is the paths entry when
        /// PrepareSnapshotMetadata found files. Empty ids and empty lists are ignored.
        /// </summary>
        private void CacheSnapshotMetadata(string snapShotId, List<NsKeyValue> snapShotMetadataListToAppend)
        {
            if (String.IsNullOrEmpty(snapShotId) || snapShotMetadataListToAppend == null || snapShotMetadataListToAppend.Count == 0)
            {
                return;
            }
            List<NsKeyValue> snapShotMetadataListInCache = new List<NsKeyValue>();
            if (CacheSnapshotMetadataObj.TryGetValue(snapShotId, out snapShotMetadataListInCache))
            {
                foreach (NsKeyValue kvObj in snapShotMetadataListInCache)
                {
                    if (string.Equals(kvObj.Key, "winapp_ns_db_paths", StringComparison.CurrentCultureIgnoreCase))
                    {
                        kvObj.Value = new StringBuilder().Append(kvObj.Value).Append('\t').Append(snapShotMetadataListToAppend.Last().Value).ToString().ToLower();
                    }
                }
            }
            else
            {
                List<NsKeyValue> newmetaDataList = new List<NsKeyValue>();
                foreach (NsKeyValue kvObj in snapShotMetadataListToAppend)
                {
                    NsKeyValue nsKeyValue = new NsKeyValue(kvObj.Key, kvObj.Value);
                    newmetaDataList.Add(nsKeyValue);
                }
                CacheSnapshotMetadataObj.Add(snapShotId, newmetaDataList);
                Log.Verbose("Successfully Added snapshot id '{0}'  to the cache with new metatdata \n ", snapShotId);
            }
        }
        /// <summary>
        /// Always adds a metadata version pair. It then collects database files under the first
        /// mount point of the first given volume into dbFilePresentInVolume, and adds a
        /// winapp_ns_db_paths pair when any exist. Example: "sales@inst1" with files "d:\m\a.mdf"
        /// and "d:\m\a.ldf" gives "sales@inst1,d:\m\a.mdf;d:\m\a.ldf", lowercased.
        /// </summary>
        private void PrepareSnapshotMetadata(List<NsKeyValue> snapShotMetadataList, string dbAndInstanceName, List<string> dbFileNameList, List<VolumeInfo> volumesInvolvedInDb, List<string> dbFilePresentInVolume)
        {
            NsKeyValue nsKeyValue = new NsKeyValue();
            StringBuilder sbMetaData = new StringBuilder();

            // Verify Input Parameters
            if (String.IsNullOrEmpty(dbAndInstanceName) || dbFileNameList == null)
            {
                Log.Error("PrepareSnapshotMetadata has invalid arguments");
                throw new ArgumentException();
            }
            // Add Metadata Version
            snapShotMetadataList.Add(CreateKeyValue("winapp_ns_metadata_version", "v2", snapShotMetadataList));

            // Prepare the list of DB files present in volume identified in this context 
            foreach (string dbFileName in dbFileNameList)
            {
                // The match is a case-insensitive string prefix test against the mount point;
                // files already in the list are not added twice.
                if (dbFileName.StartsWith(volumesInvolvedInDb.First().MountPoints.First(), StringComparison.CurrentCultureIgnoreCase))
                    if (!dbFilePresentInVolume.Contains(dbFileName))
                        dbFilePresentInVolume.Add(dbFileName);
            }

            // Construct metadata
            foreach (string dbFile in dbFilePresentInVolume)
            {
                sbMetaData.Append(dbFile).Append(';');
            }

            {
                string formattedMetadataToAppend, tempDBMetadata;

                if (!string.IsNullOrEmpty(sbMetaData.ToString()))
                {
                    // Removes the trailing ';' left by the loop above before the database name is
                    // prefixed.
                    tempDBMetadata = sbMetaData.ToString().Remove(sbMetaData.ToString().LastIndexOf(';'));
                    sbMetaData.Clear();
                    formattedMetadataToAppend = sbMetaData.Append(dbAndInstanceName).Append(',').Append(tempDBMetadata).ToString();
                    CreateKeyValue("winapp_ns_db_paths", formattedMetadataToAppend, snapShotMetadataList);
                    snapShotMetadataList.Add(CreateKeyValue("winapp_ns_db_paths", formattedMetadataToAppend, snapShotMetadataList));
                }
            }
        } //End private void
        
        #endregion  SNAPSHOT_IMPL
        /// <summary>
        /// Create a String, String pair to Keep metadata for the VolColl and Snaphosts.
        /// </summary>
        /// <param name="keyName"> The name of the metadata key we want to insert </param>
        /// <param name="keyValue"> Corresponding value for that key</param>
        /// <param name="metadataList"> The metadata list in which an existing entry for this key is merged and removed </param>
        public static NsKeyValue CreateKeyValue(string keyName, string keyValue, List<NsKeyValue> metadataList)
        {
            foreach (NsKeyValue kvObj in metadataList)
            {
                if (String.Equals(kvObj.Key, keyName, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (String.Equals(kvObj.Value, keyValue, StringComparison.CurrentCultureIgnoreCase))
                    {
                        Log.Verbose("Key '{0}' has same value '{1}'. Hence not creating a new keyvalue pair.", keyName, keyValue);
                        // The break follows the removal, so the list is not enumerated again after
                        // it is changed.
                        if (metadataList.Remove(kvObj))
                            break;
                    }

                    keyValue = new StringBuilder().Append(kvObj.Value).Append('\t').Append(keyValue).ToString();
                    if (metadataList.Remove(kvObj))
                    {
                        Log.Verbose("Successfully deleted the old metadta key and created the new updated one");
                        break;
                    }
                }
            }

            // Null key or value pass through as null instead of throwing.
            NsKeyValue nsObj = new NsKeyValue()
            {
                Key = ((keyName != null) ? keyName.ToLower() : keyName),
                Value = ((keyValue != null) ? keyValue.ToLower() : keyValue)
            };

            return nsObj;
        }

        /// <summary>
        /// Writes each pair at information level; a null list logs nothing.
        /// </summary>
        private void LogMetadata(List<NsKeyValue> MetadataList)
        {
            if (MetadataList == null)
                return;
            foreach (NsKeyValue kvObj in MetadataList)
            {
                Log.Information("Metadata Key : '{0} ; Value : '{1}'",kvObj.Key, kvObj.Value);
            }
        }

        /// <summary>
        /// Checks whether the volume collection is app aware. 
        /// </summary>
        /// <param name="volCollName">Name of the vol Coll</param>
        public bool IsVolCollAppAware(string volCollName, System.Net.IPAddress groupMgmtIp, string dbTypeTosearch)
        {
            Log.Verbose("IsVolCollAppAware() called");
            if (String.IsNullOrEmpty(volCollName) || groupMgmtIp == null || String.IsNullOrEmpty(dbTypeTosearch))
            {
                Log.Error("IsVolCollAppAware has invalid arguments");
                throw new ArgumentException();
            }

            string sErrorMsg = string.Empty;
            // Only name, AppSync and metadata are requested, since just AppSync is tested.
            HashSet<string> fieldNames = new HashSet<string>() { VolumeCollection.NAME, VolumeCollection.APP_SYNC, VolumeCollection.METADATA };

            // Get VolumerCollection Object
            VolumeCollection volCollObj = BaseClassDBObj.VolumeHelper.GetVolumeCollectionObject(volCollName, fieldNames);

            if (volCollObj == null)
            {
                // Could not find the volume collection on the Alvivia Array
                NimbleResourceManager.getFormattedString(MsgID.VOLUME_COLLECTION_NOT_EXIST.ToString(), StringHelper.GetVariableName(() => volCollName), volCollName);
                return false;
            }

            // Check if volColl is app aware
            if (volCollObj.AppSync == NsAppSyncType.GENERIC)
            {
                return true;
            }
            else
            {
                return false;
            }
        } // End IsVolCollAppAware()

    }
}
