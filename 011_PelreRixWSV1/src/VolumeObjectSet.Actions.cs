/*
 * Sends volume actions to the group management client: restore, move and abort move, sorted
 * metadata queries, allocation bitmaps and bulk updates. Each method validates its required
 * arguments, fills a data_params dictionary with snake_case keys, nests it under "data" and posts
 * it. Actions on one volume go through PostAction with its id; actions on the volume endpoint go
 * through PostBulkAction. Optional values are added only when non-null, so their keys are left out
 * rather than sent empty. Methods with a result pass a new DataWrapper of the result type for the
 * client to fill.
 */
using System;
using System.Collections.Generic;
using RestSharp;

namespace PelreRix.WS.V1
{
    public partial class VolumeObjectSet
    {
        /// <summary>
        /// Both arguments are required. The method posts id and base_snap_id to the volume's
        /// "restore" action and returns nothing.
        /// </summary>
        public void Restore (String id, String baseSnapId)
        {
            var arg_wrapper = new Dictionary <String, object>();
            var data_params = new Dictionary <String, object>();
            // Checks run in parameter order and before the post. A null id therefore throws with
            // no request made and without baseSnapId being examined.
            if (id == null)
            {
                throw new ArgumentNullException("id is a required parameter.");
            }
            data_params.Add("id", id);
            if (baseSnapId == null)
            {
                throw new ArgumentNullException("baseSnapId is a required parameter.");
            }
            data_params.Add("base_snap_id", baseSnapId);
            arg_wrapper.Add("data", data_params);
            ((GroupMgmtClient)client).PostAction(PATH, (String)data_params["id"], "restore", arg_wrapper);
        }
        /// <summary>
        /// Example: Move("v1", "p2", true) posts {"data": {"id": "v1", "dest_pool_id": "p2",
        /// "force_vvol": true}} to the "move" action of v1. It returns the filled
        /// NsVolumeListReturn. With forceVvol null, the force_vvol key is left out.
        /// </summary>
        public NsVolumeListReturn Move (String id, String destPoolId, System.Nullable<bool> forceVvol)
        {
            var arg_wrapper = new Dictionary <String, object>();
            var data_params = new Dictionary <String, object>();
            if (id == null)
            {
                throw new ArgumentNullException("id is a required parameter.");
            }
            data_params.Add("id",id);
            if (destPoolId == null)
            {
                throw new ArgumentNullException("destPoolId is a required parameter.");
            }
            data_params.Add("dest_pool_id", destPoolId);
            if (forceVvol != null)
            {
                data_params.Add("force_vvol", forceVvol);
            }
            arg_wrapper.Add("data", data_params);
            return ((GroupMgmtClient)client).PostAction <NsVolumeListReturn> (PATH, (String)data_params["id"], "move", arg_wrapper, new DataWrapper <NsVolumeListReturn> ());
        }
        /// <summary>
        /// Only key is required, and each of the other six arguments is sent only when non-null.
        /// The query is not tied to one volume, so it goes through PostBulkAction with no id.
        /// </summary>
        public NsVolumeListReturn GetSortedByMetadata (String key, String greaterThanValue, String lessThanValue, System.Nullable<bool> caseSensitive, System.Nullable<bool> ascending, String fields, System.Nullable<long> endrow)
        {
            var arg_wrapper = new Dictionary <String, object>();
            var data_params = new Dictionary <String, object>();
            if (key == null)
            {
                throw new ArgumentNullException("key is a required parameter.");
            }
            data_params.Add("key", key);
            // greater_than_value and less_than_value are independent: either, both or neither may
            // be sent, and nothing here compares them.
            if (greaterThanValue != null)
            {
                data_params.Add("greater_than_value", greaterThanValue);
            }
            if (lessThanValue != null)
            {
                data_params.Add("less_than_value", lessThanValue);
            }
            if (caseSensitive != null)
            {
                data_params.Add("case_sensitive", caseSensitive);
            }
            if (ascending != null)
            {
                data_params.Add("ascending", ascending);
            }
            // fields is a single string here, not the HashSet taken by GetObjectList, and it is
            // forwarded as is.
            if (fields != null)
            {
                data_params.Add("fields", fields);
            }
            // This key is camelCase "endRow" while every other key is snake_case. Renaming it to
            // match the others would change the request the server receives.
            if (endrow != null)
            {
                data_params.Add("endRow", endrow);
            }
            arg_wrapper.Add("data", data_params);
            return ((GroupMgmtClient)client).PostBulkAction <NsVolumeListReturn> (PATH, "get_sorted_by_metadata", arg_wrapper, new DataWrapper<NsVolumeListReturn>());
        }
        /// <summary>
        /// Takes a vol_ids list in place of the single id that Move uses, and posts to the volume
        /// endpoint rather than to one volume. An empty list passes the null check and is sent.
        /// </summary>
        public NsVolumeListReturn BulkMove (List <String> volIds, String destPoolId, System.Nullable<bool> forceVvol)
        {
            var arg_wrapper = new Dictionary <String, object>();
            var data_params = new Dictionary <String, object>();
            if (volIds == null)
            {
                throw new ArgumentNullException("volIds is a required parameter.");
            }
            data_params.Add("vol_ids", volIds);
            if (destPoolId == null)
            {
                throw new ArgumentNullException("destPoolId is a required parameter.");
            }
            data_params.Add("dest_pool_id",destPoolId);
            if (forceVvol != null)
            {
                data_params.Add("force_vvol", forceVvol);
            }
            arg_wrapper.Add("data", data_params);
            return ((GroupMgmtClient)client).PostBulkAction <NsVolumeListReturn> (PATH, "bulk_move", arg_wrapper, new DataWrapper <NsVolumeListReturn> ());
        }
        /// <summary>
        /// Only id is posted, to the "abort_move" action, and nothing is returned.
        /// </summary>
        public void AbortMove (String id)
        {
            var arg_wrapper = new Dictionary <String, object>();
            var data_params = new Dictionary <String, object>();
            if (id == null)
            {
                throw new ArgumentNullException("id is a required parameter.");
            }
            data_params.Add("id",id);
            arg_wrapper.Add("data", data_params);
            ((GroupMgmtClient)client).PostAction (PATH, (String)data_params["id"], "abort_move", arg_wrapper);
        }
        /// <summary>
        /// dedupeEnabled is nullable in the signature but treated as required. A null throws, so
        /// the body always carries an explicit true or false.
        /// </summary>
        public void BulkSetDedupe (List <String> volIds, System.Nullable<bool> dedupeEnabled)
        {
            var arg_wrapper = new Dictionary <String, object>();
            var data_params = new Dictionary <String, object>();
            if (volIds == null)
            {
                throw new ArgumentNullException("volIds is a required parameter.");
            }
            data_params.Add("vol_ids", volIds);
            if (dedupeEnabled == null)
            {
                throw new ArgumentNullException("dedupeEnabled is a required parameter.");
            }
            data_params.Add("dedupe_enabled", dedupeEnabled);
            // This is the non-generic PostBulkAction, so no response wrapper is passed and the
            // method returns nothing.
            arg_wrapper.Add("data", data_params);
            ((GroupMgmtClient)client).PostBulkAction (PATH, "bulk_set_dedupe", arg_wrapper);
        }
        /// <summary>
        /// Same rule as BulkSetDedupe: online must be true or false, and it is sent alongside the
        /// vol_ids list.
        /// </summary>
        public void BulkSetOnlineAndOffline (List <String> volIds, System.Nullable<bool> online)
        {
            var arg_wrapper = new Dictionary <String, object>();
            var data_params = new Dictionary <String, object>();
            if (volIds == null)
            {
                throw new ArgumentNullException("volIds is a required parameter.");
            }
            data_params.Add("vol_ids", volIds);
            if (online == null)
            {
                throw new ArgumentNullException("online is a required parameter.");
            }
            data_params.Add("online", online);
            arg_wrapper.Add("data", data_params);
            ((GroupMgmtClient)client).PostBulkAction (PATH, "bulk_set_online_and_offline", arg_wrapper);
        }
        /// <summary>
        /// All five arguments are required and the four numbers are sent as given. Zero or negative
        /// offsets, lengths, chunk sizes or timeouts are not rejected here.
        /// </summary>
        public NsBitMapReturn GetAllocatedBitmap (String id, System.Nullable<long> segmentStartOffsetBytes, System.Nullable<long> segmentLengthBytes, System.Nullable<long> chunkSizeBytes, System.Nullable<long> timeoutSecs)
        {
            var arg_wrapper = new Dictionary <String, object>();
            var data_params = new Dictionary <String, object>();
            if (id == null)
            {
                throw new ArgumentNullException("id is a required parameter.");
            }
            data_params.Add("id",id);
            // The longs are nullable only so that a missing value can be detected. Each null
            // throws before the body is finished and before any request.
            if (segmentStartOffsetBytes == null)
            {
                throw new ArgumentNullException("segmentStartOffsetBytes is a required parameter.");
            }
            data_params.Add("segment_start_offset_bytes", segmentStartOffsetBytes);
            if (segmentLengthBytes == null)
            {
                throw new ArgumentNullException("segmentLengthBytes is a required parameter.");
            }
            data_params.Add("segment_length_bytes", segmentLengthBytes);
            if (chunkSizeBytes == null)
            {
                throw new ArgumentNullException("chunkSizeBytes is a required parameter.");
            }
            data_params.Add("chunk_size_bytes", chunkSizeBytes);
            if (timeoutSecs == null)
            {
                throw new ArgumentNullException("timeoutSecs is a required parameter.");
            }
            data_params.Add("timeout_secs", timeoutSecs);
            arg_wrapper.Add("data", data_params);
            return ((GroupMgmtClient)client).PostAction <NsBitMapReturn> (PATH, (String)data_params["id"], "get_allocated_bitmap", arg_wrapper, new DataWrapper <NsBitMapReturn> ());
        }
        /// <summary>
        /// Takes the same inputs as GetAllocatedBitmap plus a required baseId, sent as base_id, and
        /// posts to the "get_unshared_bitmap" action.
        /// </summary>
        public NsBitMapReturn GetUnsharedBitmap (String id, String baseId, System.Nullable<long> segmentStartOffsetBytes, System.Nullable<long> segmentLengthBytes, System.Nullable<long> chunkSizeBytes, System.Nullable<long> timeoutSecs)
        {
            var arg_wrapper = new Dictionary <String, object>();
            var data_params = new Dictionary <String, object>();
            if (id == null)
            {
                throw new ArgumentNullException("id is a required parameter.");
            }
            data_params.Add("id",id);
            if (baseId == null)
            {
                throw new ArgumentNullException("baseId is a required parameter.");
            }
            data_params.Add("base_id", baseId);
            if (segmentStartOffsetBytes == null)
            {
                throw new ArgumentNullException("segmentStartOffsetBytes is a required parameter.");
            }
            data_params.Add("segment_start_offset_bytes", segmentStartOffsetBytes);
            if (segmentLengthBytes == null)
            {
                throw new ArgumentNullException("segmentLengthBytes is a required parameter.");
            }
            data_params.Add("segment_length_bytes", segmentLengthBytes);
            if (chunkSizeBytes == null)
            {
                throw new ArgumentNullException("chunkSizeBytes is a required parameter.");
            }
            data_params.Add("chunk_size_bytes", chunkSizeBytes);
            if (timeoutSecs == null)
            {
                throw new ArgumentNullException("timeoutSecs is a required parameter.");
            }
            data_params.Add("timeout_secs", timeoutSecs);
            arg_wrapper.Add("data", data_params);
            return ((GroupMgmtClient)client).PostAction <NsBitMapReturn> (PATH, (String)data_params["id"], "get_unshared_bitmap", arg_wrapper, new DataWrapper <NsBitMapReturn> ());
        }
        /// <summary>
        /// Posts a list of NsObjectWithID under "list" to the volume endpoint. Same shape as the
        /// collection version, but under the volumes PATH.
        /// </summary>
        public NsResponse BulkAsyncDelete (List <NsObjectWithID> list)
        {
            var arg_wrapper = new Dictionary <String, object>();
            var data_params = new Dictionary <String, object>();
            if (list == null)
            {
                throw new ArgumentNullException("list is a required parameter.");
            }
            data_params.Add("list", list);
            arg_wrapper.Add("data", data_params);
            return ((GroupMgmtClient)client).PostBulkAction <NsResponse> (PATH, "bulk_async_delete", arg_wrapper, new DataWrapper <NsResponse> ());
        }
        /// <summary>
        /// Same shape as BulkAsyncDelete, with NsVolumeBulkUpdateAttr entries and the
        /// "bulk_async_update" action.
        /// </summary>
        public NsResponse BulkAsyncUpdate (List <NsVolumeBulkUpdateAttr> list)
        {
            var arg_wrapper = new Dictionary <String, object>();
            var data_params = new Dictionary <String, object>();
            if (list == null)
            {
                throw new ArgumentNullException("list is a required parameter.");
            }
            data_params.Add("list", list);
            arg_wrapper.Add("data", data_params);
            return ((GroupMgmtClient)client).PostBulkAction <NsResponse> (PATH, "bulk_async_update", arg_wrapper, new DataWrapper <NsResponse> ());
        }
    }
}
