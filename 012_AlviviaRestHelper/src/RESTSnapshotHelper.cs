using Alvivia.Common.DataType;
using Alvivia.Common.Logging;
using PelreRix.WS;
using PelreRix.WS.V1;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvivia.RestHelper
{
    /// <summary>
    /// Finds, deletes and updates snapshots and snapshot collections on the array
    /// </summary>
    public class RESTSnapshotHelper : RESTHelperBase
    {
        /// <summary>
        /// Metadata keys the snapshots of an application-consistent snapshot carry.
        /// </summary>
        private const string METADATA_APP = "ns_app";
        private const string METADATA_APP_CONSISTENT_IDS = "ns_app_consistent_object_ids";
        private const string METADATA_APP_CONSISTENT_NAMES = "ns_app_consistent_object_names";
        private const string METADATA_CRASH_CONSISTENT_IDS = "ns_crash_consistent_object_ids";
        private const string METADATA_CRASH_CONSISTENT_NAMES = "ns_crash_consistent_object_names";
        private const string COMPARE_CONTAINS = "contains";

        /**
         * Constructors
         */
        public RESTSnapshotHelper()
            : base()
        {
        }

        public RESTSnapshotHelper(IGroupMgmtClient argRESTClient)
            : base(argRESTClient)
        {
        }

        public RESTSnapshotHelper(RESTHelperBase obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Snapshot collections with the given name, of the given volume collection when one is named.
        /// </summary>
        /// <param name="snapshotCollectionName">Name of the snapshot collection</param>
        /// <param name="volumeCollectionName">Volume collection it belongs to; null or empty searches every one</param>
        /// <param name="fields">Fields to fetch; null fetches all</param>
        public List<SnapshotCollection> GetSnapshotCollectionByName(string snapshotCollectionName, string volumeCollectionName, HashSet<string> fields = null)
        {
            Dictionary<string, object> filter = new Dictionary<string, object>
            {
                { SnapshotCollection.NAME, snapshotCollectionName }
            };
            if (!string.IsNullOrEmpty(volumeCollectionName))
            {
                filter.Add(SnapshotCollection.VOLCOLL_NAME, volumeCollectionName);
            }
            return RESTClient.GetV1ObjectSetFactory().GetSnapshotCollectionObjectSet()
                .GetObjectList(new GetParams().WithFields(fields).WithFilter(filter));
        }

        /// <summary>
        /// All snapshot collections of the volume collection.
        /// </summary>
        public List<SnapshotCollection> GetAllSnapshotCollectionOfVolColl(string volumeCollectionName, HashSet<string> fields = null)
        {
            Dictionary<string, object> filter = new Dictionary<string, object>
            {
                { SnapshotCollection.VOLCOLL_NAME, volumeCollectionName }
            };
            return RESTClient.GetV1ObjectSetFactory().GetSnapshotCollectionObjectSet()
                .GetObjectList(new GetParams().WithFields(fields).WithFilter(filter));
        }

        /// <summary>
        /// The snapshots of a snapshot collection, sorted by the given field.
        /// </summary>
        /// <param name="snapshotCollection">Snapshot collection; its Id is used</param>
        /// <param name="fields">Fields to fetch; null fetches all</param>
        /// <param name="orderBy">Snapshot field to sort by; null or empty leaves the array's order</param>
        /// <param name="ascending">Sort order</param>
        public List<Snapshot> GetSnapshotsOfSnapCollection(SnapshotCollection snapshotCollection, HashSet<string> fields, string orderBy = null, bool ascending = true)
        {
            GetParams query = new GetParams()
                .WithFields(fields)
                .WithFilter(new Dictionary<string, object> { { Snapshot.SNAP_COLLECTION_ID, snapshotCollection.Id } });
            if (!string.IsNullOrEmpty(orderBy))
            {
                query.SortBy = new List<SortOrder> { new SortOrder(orderBy, ascending) };
            }
            return RESTClient.GetV1ObjectSetFactory().GetSnapshotObjectSet().GetObjectList(query);
        }

        /// <summary>
        /// Snapshot collections of a volume collection, newest first.
        /// </summary>
        /// <param name="vcObject">Volume collection; its Id is used</param>
        /// <param name="maxObjects">At most this many; 0 returns all</param>
        /// <param name="from">Created at or after this local time; DateTime.MinValue sets no lower bound</param>
        /// <param name="to">Created at or before this local time; DateTime.MinValue or MaxValue sets no upper bound</param>
        /// <param name="fields">Fields to fetch; null fetches all</param>
        /// <param name="onlyReplica">Only replicated snapshot collections</param>
        /// <param name="noReplica">Only snapshot collections taken on this group</param>
        public List<SnapshotCollection> ExecuteSnapshotCollectionQuery(VolumeCollection vcObject, uint maxObjects, DateTime from, DateTime to,
                                                                      HashSet<string> fields = null, bool onlyReplica = false, bool noReplica = false)
        {
            List<SearchFilter> criteria = new List<SearchFilter>
            {
                new SearchFilter(SnapshotCollection.VOLCOLL_ID, SingleOperator.EQUALS, vcObject.Id)
            };
            AddCreationTimeCriteria(criteria, SnapshotCollection.CREATION_TIME, from, to);
            if (onlyReplica || noReplica)
            {
                criteria.Add(new SearchFilter(SnapshotCollection.IS_REPLICA, SingleOperator.EQUALS, onlyReplica ? "true" : "false"));
            }

            GetParams query = new GetParams()
                .WithFields(fields)
                .WithFilter(new SearchFilter(LogicalOperator.AND, criteria))
                .WithSortBy(new List<SortOrder> { new SortOrder(SnapshotCollection.CREATION_TIME, false) });
            if (maxObjects > 0)
            {
                query.EndRow = maxObjects;
            }
            List<SnapshotCollection> snapCollections = RESTClient.GetV1ObjectSetFactory().GetSnapshotCollectionObjectSet().GetObjectList(query);
            Log.Information("Found {0} snapshot collections of volume collection {1}", snapCollections.Count, vcObject.Id);
            return snapCollections;
        }

        /// <summary>
        /// Snapshots of a volume, filtered by creation time and by the application metadata the
        /// snapshots carry.
        /// </summary>
        public List<Snapshot> ExecuteSnapshotMetadataQuery(Volume volObject, uint maxObjects, DateTime from, DateTime to,
                                                           string appObject, string compare, string application, bool appConsistentOnly,
                                                           string orderBy, bool orderByDesc)
        {
            SearchFilter scope = new SearchFilter(Snapshot.VOL_ID, SingleOperator.EQUALS, volObject.Id);
            return ExecuteSnapshotMetadataQuery(scope, maxObjects, from, to, appObject, compare, application, appConsistentOnly, orderBy, orderByDesc);
        }

        /// <summary>
        /// Snapshots of the given snapshot collections (of all snapshots when the list is null),
        /// filtered by creation time and by the application metadata the snapshots carry.
        /// </summary>
        /// <param name="snapCollections">Snapshot collections whose snapshots are wanted; null means every snapshot</param>
        /// <param name="maxObjects">At most this many matching snapshots; 0 returns all</param>
        /// <param name="from">Created at or after this local time; DateTime.MinValue sets no lower bound</param>
        /// <param name="to">Created at or before this local time; DateTime.MinValue or MaxValue sets no upper bound</param>
        /// <param name="appObject">Application object (e.g. a database) the snapshot must hold; null or empty for any</param>
        /// <param name="compare">"contains" matches part of an object name, anything else the whole name (case ignored)</param>
        /// <param name="application">Application recorded in the snapshot's metadata, e.g. "sql2016"; null or empty for any</param>
        /// <param name="appConsistentOnly">Only snapshots that are application consistent (for appObject: for that object)</param>
        /// <param name="orderBy">Snapshot field to sort by</param>
        /// <param name="orderByDesc">Sort descending</param>
        public List<Snapshot> ExecuteSnapshotMetadataQuery(List<SnapshotCollection> snapCollections, uint maxObjects, DateTime from, DateTime to,
                                                           string appObject, string compare, string application, bool appConsistentOnly,
                                                           string orderBy, bool orderByDesc)
        {
            SearchFilter scope = null;
            if (snapCollections != null)
            {
                if (snapCollections.Count == 0)
                {
                    return new List<Snapshot>();
                }
                List<SearchFilter> ofCollections = snapCollections
                    .Select(sc => new SearchFilter(Snapshot.SNAP_COLLECTION_ID, SingleOperator.EQUALS, sc.Id)).ToList();
                scope = ofCollections.Count > 1 ? new SearchFilter(LogicalOperator.OR, ofCollections) : ofCollections[0];
            }
            return ExecuteSnapshotMetadataQuery(scope, maxObjects, from, to, appObject, compare, application, appConsistentOnly, orderBy, orderByDesc);
        }

        private List<Snapshot> ExecuteSnapshotMetadataQuery(SearchFilter scope, uint maxObjects, DateTime from, DateTime to,
                                                            string appObject, string compare, string application, bool appConsistentOnly,
                                                            string orderBy, bool orderByDesc)
        {
            HashSet<string> fields = new HashSet<string>
            {
                Snapshot.ID, Snapshot.NAME, Snapshot.CREATION_TIME, Snapshot.VOL_ID, Snapshot.VOL_NAME,
                Snapshot.SNAP_COLLECTION_ID, Snapshot.SNAP_COLLECTION_NAME, Snapshot.METADATA,
                Snapshot.SIZE, Snapshot.SERIAL_NUMBER, Snapshot.ONLINE, Snapshot.WRITABLE
            };
            if (IsFeatureSupported(ArrayFeature.SnapshotGetWithPoolNameSupport))
            {
                fields.Add(Snapshot.POOL_NAME);
            }

            List<SearchFilter> criteria = new List<SearchFilter>();
            if (scope != null)
            {
                criteria.Add(scope);
            }
            AddCreationTimeCriteria(criteria, Snapshot.CREATION_TIME, from, to);

            GetParams query = new GetParams().WithFields(fields);
            if (criteria.Count > 0)
            {
                query.Filter = criteria.Count > 1 ? new SearchFilter(LogicalOperator.AND, criteria) : criteria[0];
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                query.SortBy = new List<SortOrder> { new SortOrder(orderBy, !orderByDesc) };
            }
            // The metadata filters are applied here, so the count is applied after them.
            bool filterByMetadata = !string.IsNullOrEmpty(appObject) || !string.IsNullOrEmpty(application) || appConsistentOnly;
            if (maxObjects > 0 && !filterByMetadata)
            {
                query.EndRow = maxObjects;
            }

            IEnumerable<Snapshot> snapshots = RESTClient.GetV1ObjectSetFactory().GetSnapshotObjectSet().GetObjectList(query);
            if (filterByMetadata)
            {
                snapshots = snapshots.Where(snap => MatchesAppMetadata(snap, appObject, compare, application, appConsistentOnly));
            }
            if (maxObjects > 0)
            {
                snapshots = snapshots.Take((int)Math.Min(maxObjects, int.MaxValue));
            }
            return snapshots.ToList();
        }

        /// <summary>
        /// Adds creation_time bounds for the given local times; MinValue (and MaxValue for the
        /// upper bound) means no bound.
        /// </summary>
        private static void AddCreationTimeCriteria(List<SearchFilter> criteria, string creationTimeField, DateTime from, DateTime to)
        {
            if (from != DateTime.MinValue)
            {
                criteria.Add(new SearchFilter(creationTimeField, SingleOperator.GREATER_OR_EQUAL, CShapLocalDateTimeToUnixDateTimeUTC(from)));
            }
            if (to != DateTime.MinValue && to != DateTime.MaxValue)
            {
                criteria.Add(new SearchFilter(creationTimeField, SingleOperator.LESS_OR_EQUAL, CShapLocalDateTimeToUnixDateTimeUTC(to)));
            }
        }

        private bool MatchesAppMetadata(Snapshot snap, string appObject, string compare, string application, bool appConsistentOnly)
        {
            if (!string.IsNullOrEmpty(application))
            {
                NsKeyValue app = FindMetadata(snap, METADATA_APP);
                if (app == null || !string.Equals(app.Value, application, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }

            List<string> appConsistentObjects = MetadataValues(snap, METADATA_APP_CONSISTENT_NAMES, METADATA_APP_CONSISTENT_IDS);
            if (string.IsNullOrEmpty(appObject))
            {
                return !appConsistentOnly || appConsistentObjects.Count > 0;
            }

            List<string> objects = appConsistentObjects;
            if (!appConsistentOnly)
            {
                objects = objects.Concat(MetadataValues(snap, METADATA_CRASH_CONSISTENT_NAMES, METADATA_CRASH_CONSISTENT_IDS)).ToList();
            }
            bool contains = string.Equals(compare, COMPARE_CONTAINS, StringComparison.OrdinalIgnoreCase);
            return objects.Any(o => contains ? o.IndexOf(appObject, StringComparison.OrdinalIgnoreCase) >= 0
                                             : string.Equals(o, appObject, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The tab-separated entries under the names key, or under the ids key when the names key is empty.
        /// </summary>
        private List<string> MetadataValues(Snapshot snap, string namesKey, string idsKey)
        {
            NsKeyValue entry = FindMetadata(snap, namesKey);
            if (entry == null || string.IsNullOrWhiteSpace(entry.Value))
            {
                entry = FindMetadata(snap, idsKey);
            }
            if (entry == null || string.IsNullOrWhiteSpace(entry.Value))
            {
                return new List<string>();
            }
            return entry.Value.Split('\t').Where(v => v.Length > 0).ToList();
        }

        /// <summary>
        /// The snapshot's metadata entry with the given key, or null.
        /// </summary>
        public NsKeyValue FindMetadata(Snapshot snap, string key)
        {
            if (snap.Metadata == null)
            {
                return null;
            }
            return snap.Metadata.FirstOrDefault(kv => string.Equals(kv.Key, key, StringComparison.Ordinal));
        }

        /// <summary>
        /// The snapshot with this id, or null.
        /// </summary>
        public Snapshot GetSnapshotById(string snapshotId, HashSet<string> fields = null)
        {
            return GetFirstSnapshot(new Dictionary<string, object> { { Snapshot.ID, snapshotId } }, fields);
        }

        /// <summary>
        /// The snapshot with this serial number, or null.
        /// </summary>
        public Snapshot GetSnapshotBySerialNum(string serialNumber, HashSet<string> fields = null)
        {
            return GetFirstSnapshot(new Dictionary<string, object> { { Snapshot.SERIAL_NUMBER, serialNumber } }, fields);
        }

        /// <summary>
        /// Snapshots of the volume with this name (a name is unique per volume).
        /// </summary>
        public List<Snapshot> GetSnapshotByName(string snapshotName, string volumeId, HashSet<string> fields = null)
        {
            Dictionary<string, object> filter = new Dictionary<string, object>
            {
                { Snapshot.NAME, snapshotName },
                { Snapshot.VOL_ID, volumeId }
            };
            SnapshotObjectSet snapshotObjectSet = RESTClient.GetV1ObjectSetFactory().GetSnapshotObjectSet();
            return fields != null ? snapshotObjectSet.GetObjectList(fields, filter) : snapshotObjectSet.GetObjectList(filter);
        }

        private Snapshot GetFirstSnapshot(Dictionary<string, object> filter, HashSet<string> fields)
        {
            SnapshotObjectSet snapshotObjectSet = RESTClient.GetV1ObjectSetFactory().GetSnapshotObjectSet();
            List<Snapshot> snapList = fields != null ? snapshotObjectSet.GetObjectList(fields, filter) : snapshotObjectSet.GetObjectList(filter);
            return snapList.Count > 0 ? snapList[0] : null;
        }

        /// <summary>
        /// Deletes the snapshots one by one. With force a snapshot is first taken offline and then
        /// deleted with force.
        /// </summary>
        /// <returns>The snapshots that could not be deleted, each with its exception</returns>
        public Dictionary<Snapshot, Exception> DeleteSnapshots(List<Snapshot> snapshotsToRemove, bool force = false)
        {
            Dictionary<Snapshot, Exception> report = new Dictionary<Snapshot, Exception>();
            SnapshotObjectSet snapshotObjectSet = RESTClient.GetV1ObjectSetFactory().GetSnapshotObjectSet();
            foreach (Snapshot snapshot in snapshotsToRemove)
            {
                try
                {
                    if (force)
                    {
                        snapshotObjectSet.UpdateObject(new Snapshot { Online = false }, snapshot.Id);
                        snapshotObjectSet.ForceDeleteObject(snapshot.Id);
                    }
                    else
                    {
                        snapshotObjectSet.DeleteObject(snapshot.Id);
                    }
                    Log.Information("Deleted snapshot {0} of volume {1}", snapshot.Name, snapshot.VolId);
                }
                catch (GroupMgmtServerException ex)
                {
                    Message message = GetSpecificErrorRecord(ex);
                    Log.Error("Deleting snapshot {0} failed: {1}", snapshot.Id, ex.HTTPStatusCode + ":" + (message != null ? message.Text : ex.Message));
                    report.Add(snapshot, ex);
                }
                catch (Exception ex)
                {
                    Log.Error("Deleting snapshot {0} failed: {1}", snapshot.Id, ex.Message);
                    report.Add(snapshot, ex);
                }
            }
            return report;
        }

        /// <summary>
        /// Deletes the snapshot collection with its snapshots.
        /// </summary>
        /// <returns>False when the array refused; the reason is logged</returns>
        public bool DeleteSnapshotCollection(SnapshotCollection snapshotCollection)
        {
            try
            {
                RESTClient.GetV1ObjectSetFactory().GetSnapshotCollectionObjectSet().DeleteObject(snapshotCollection.Id);
                Log.Information("Deleted snapshot collection {0}", snapshotCollection.Id);
                return true;
            }
            catch (GroupMgmtServerException ex)
            {
                Message message = GetSpecificErrorRecord(ex);
                Log.Error("Deleting snapshot collection {0} failed: {1}", snapshotCollection.Id, ex.HTTPStatusCode + ":" + (message != null ? message.Text : ex.Message));
                FireInfoLog(message != null ? message.Text : ex.Message);
            }
            catch (Exception ex)
            {
                Log.Error("Deleting snapshot collection {0} failed: {1}", snapshotCollection.Id, ex.Message);
                FireInfoLog(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Replaces the metadata of the snapshot collection.
        /// </summary>
        public SnapshotCollection UpdateSnapCollMetadata(List<NsKeyValue> newMetadata, string snapCollId)
        {
            return RESTClient.GetV1ObjectSetFactory().GetSnapshotCollectionObjectSet()
                .UpdateObject(new SnapshotCollection { Metadata = newMetadata }, snapCollId);
        }

        /// <summary>
        /// Sets the metadata of the snapshot. With append, the existing entries are kept and an
        /// entry of the new metadata replaces the existing one with the same key.
        /// </summary>
        public Snapshot UpdateSnapShotMetadata(List<NsKeyValue> newMetadata, string snapshotId, List<NsKeyValue> existingMetadata, bool append)
        {
            List<NsKeyValue> metadata = new List<NsKeyValue>();
            if (append && existingMetadata != null)
            {
                HashSet<string> newKeys = new HashSet<string>(newMetadata.Select(kv => kv.Key));
                metadata.AddRange(existingMetadata.Where(kv => !newKeys.Contains(kv.Key)).Select(kv => new NsKeyValue(kv.Key, kv.Value)));
            }
            metadata.AddRange(newMetadata.Select(kv => new NsKeyValue(kv.Key, kv.Value)));
            return RESTClient.GetV1ObjectSetFactory().GetSnapshotObjectSet()
                .UpdateObject(new Snapshot { Metadata = metadata }, snapshotId);
        }
    }
}
