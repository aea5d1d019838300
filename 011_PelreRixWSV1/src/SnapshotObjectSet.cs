using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
namespace PelreRix.WS.V1
{
	/// <summary>
	///  snapshot related operations 
	/// </summary>
	public class SnapshotObjectSet
	{
		/// <summary>
		/// Snapshot requests, actions and bulk jobs go under this path.
		/// </summary>
		protected static readonly string PATH = "v1/snapshots";
		/// <summary>
		/// A single snapshot reply is deserialized into this type. The shared instance is reused by
		/// Get, Post and Put.
		/// </summary>
		protected static readonly DataWrapper<Snapshot> RESPONSE_TYPE = new DataWrapper<Snapshot>();
		/// <summary>
		/// List replies for snapshots are deserialized into this type.
		/// </summary>
		protected static readonly DataListWrapper<Snapshot> RESPONSE_LIST_TYPE = new DataListWrapper<Snapshot>();

		/// <summary>
		/// This is cast to GroupMgmtClient on every call.
		/// </summary>
		protected IGroupMgmtClient client;

		public SnapshotObjectSet(IGroupMgmtClient client)
		{
			this.client = client;
		}


		/// <summary>
		///  Lists all snapshots
		/// </summary>
		/// <param name='details'>
		/// Include details in the reply.
		/// </param>
		public List<Snapshot> GetObjectList(bool details = false)
		{
			// Returns just the data list, without paging information.
			DataListWrapper<Snapshot> wrapper = ((GroupMgmtClient)client).List<Snapshot>(
							PATH,
                            RESPONSE_LIST_TYPE,
							details
                    );

			// This cast requires the wrapper's Data to be a List<Snapshot>.
			return (List<Snapshot>)wrapper.Data;
		}

		/// <summary>
		///  Lists all snapshots
		/// </summary>
		/// <param name='argGetParams'>
		/// GetParams instance
		/// </param>
		public List<Snapshot> GetObjectList(GetParams argGetParams)
		{
			// All query options are taken from the GetParams instance.
			DataListWrapper<Snapshot> wrapper = ((GroupMgmtClient)client).List<Snapshot>(
							PATH,
                            RESPONSE_LIST_TYPE,
							argGetParams
                    );

			return (List<Snapshot>)wrapper.Data;
		}


		/// <summary>
		///  Lists all snapshots
		/// </summary>
		/// <param name='fields'>
		/// List of fields to be returned. Nested and array fields not supported.
		/// </param>
		public List<Snapshot> GetObjectList(HashSet<string> fields)
		{
			// Only the named top-level fields are requested.
			DataListWrapper<Snapshot> wrapper = ((GroupMgmtClient)client).List<Snapshot>(
							PATH,
                            RESPONSE_LIST_TYPE,
							fields
                    );

			return (List<Snapshot>)wrapper.Data;
		}

		/// <summary>
		///  Lists all snapshots
		/// </summary>
		/// <param name='filter'>
		/// Filter to be applied, expressed as a hash of filter criteria.
		/// </param>
		public List<Snapshot> GetObjectList(Dictionary<string, object> filter)
		{
			// Dictionary filter for snapshots.
			DataListWrapper<Snapshot> wrapper = ((GroupMgmtClient)client).List<Snapshot>(
							PATH,
                            RESPONSE_LIST_TYPE,
							filter
                    );

			return (List<Snapshot>)wrapper.Data;
		}

		/// <summary>
		///  Lists all snapshots
		/// </summary>
		/// <param name='filter'>
		/// Filter to be applied, expressed a SearchFilter object.
		/// </param>
		public List<Snapshot> GetObjectList(SearchFilter filter)
		{
			// SearchFilter form of the filter.
			DataListWrapper<Snapshot> wrapper = ((GroupMgmtClient)client).List<Snapshot>(
							PATH,
                            RESPONSE_LIST_TYPE,
							filter
                    );

			return (List<Snapshot>)wrapper.Data;
		}

		/// <summary>
		///  Lists all snapshots
		/// </summary>
		/// <param name='fields'>
		/// List of fields to be returned. Nested and array fields not supported.
		/// </param>
		/// <param name='filter'>
		/// Filter to be applied, expressed as a hash of filter criteria.
		/// </param>
		public List<Snapshot> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
		{
			// Sends both the field selection and the dictionary filter.
			DataListWrapper<Snapshot> wrapper = ((GroupMgmtClient)client).List<Snapshot>(
							PATH,
                            RESPONSE_LIST_TYPE,
							fields,											filter
                    );

			return (List<Snapshot>)wrapper.Data;
		}

		/// <summary>
		///  Lists all snapshots
		/// </summary>
		/// <param name='fields'>
		/// List of fields to be returned. Nested and array fields not supported.
		/// </param>
		/// <param name='filter'>
		/// Filter to be applied, expressed a SearchFilter object.
		/// </param>
		public List<Snapshot> GetObjectList(HashSet<string> fields, SearchFilter filter)
		{
			// Sends both the field selection and the SearchFilter.
			DataListWrapper<Snapshot> wrapper = ((GroupMgmtClient)client).List<Snapshot>(
							PATH,
                            RESPONSE_LIST_TYPE,
							fields, filter
                    );

			return (List<Snapshot>)wrapper.Data;
		}


		/// <summary>
		///  Lists all snapshots
		/// </summary>
		/// <param name='startRow'>
		/// Start row of the result set.
		/// </param>
		/// <param name='details'>
		/// Include details in the reply.
		/// </param>
		public DataListWrapper<Snapshot> GetObjectList(uint startRow, bool details = false)
		{
			// Returns the wrapper so that the caller can read the paging data.
			return ((GroupMgmtClient)client).List<Snapshot>(
							PATH,
                            RESPONSE_LIST_TYPE,
							startRow,
							details
                    );
		}
		
		/// <summary>
		///  Lists all snapshots
		/// </summary>
		/// <param name='startRow'>
		/// Start row of the result set.
		/// </param>
		/// <param name='endRow'>
		/// End row of the result set (non inclusive).
		/// </param>
		/// <param name='details'>
		/// Include details in the reply.
		/// </param>
		public DataListWrapper<Snapshot> GetObjectList(uint startRow, uint endRow, bool details = false)
		{
			// endRow is exclusive. startRow 0 with endRow 100 asks for rows 0 through 99.
			return ((GroupMgmtClient)client).List<Snapshot>(
							PATH,
                            RESPONSE_LIST_TYPE,
							startRow, 
							endRow,
							details
                    );
		}

		/// <summary>
		///  Lists all snapshots
		/// </summary>
		/// <param name='startRow'>
		/// Start row of the result set.
		/// </param>
		/// <param name='fields'>
		/// List of fields to be returned. Nested and array fields not supported.
		/// </param>
		public DataListWrapper<Snapshot> GetObjectList(uint startRow, HashSet<string> fields)
		{
			// A paged request limited to the named fields.
			return ((GroupMgmtClient)client).List<Snapshot>(
							PATH,
                            RESPONSE_LIST_TYPE,
							startRow,
							fields
                    );
		}
		
		/// <summary>
		///  Lists all snapshots
		/// </summary>
		/// <param name='startRow'>
		/// Start row of the result set.
		/// </param>
		/// <param name='endRow'>
		/// End row of the result set (non inclusive).
		/// </param>
		/// <param name='fields'>
		/// List of fields to be returned. Nested and array fields not supported.
		/// </param>
		public DataListWrapper<Snapshot> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
		{
			// A row range with a field selection. endRow is exclusive.
			return ((GroupMgmtClient)client).List<Snapshot>(
							PATH,
                            RESPONSE_LIST_TYPE,
							startRow, 
							endRow,
							fields
                    );
		}


		/// <summary>
		///  Gets attributes of a snapshot
		/// </summary>
		/// <param name='objectId'>
		/// The ID of the object.
		/// </param>
		public Snapshot GetObject(string objectId)
		{
			// The snapshot id is placed in the request path.
			DataWrapper<Snapshot> wrapper = 
				((GroupMgmtClient)client)
				.Get<Snapshot>(
						PATH,
						RESPONSE_TYPE,
						objectId
				);

			// Returns the unwrapped snapshot.
			return wrapper.data;
		}


		/// <summary>
		///  Creates a new snapshot
		/// </summary>
		/// <param name='thatobject'>
		/// The generic object to be sent in the body of request.
		/// </param>
		public Snapshot CreateObject(Snapshot thatobject)
		{
			// Posts the snapshot and returns the server's version of it, not the argument.
			return ((GroupMgmtClient)client)
				.Post<Snapshot>(
						PATH,
						RESPONSE_TYPE,
						thatobject
				);
		}

		/// <summary>
		///  Deletes a snapshot.
		/// </summary>
		/// <param name='objectId'>
		/// The ID of the object.
		/// </param>
		public void DeleteObject(string objectId)
		{
				((GroupMgmtClient)client)
				.Delete(
						PATH,
						objectId
				);
		}


		/// <summary>
		///  Deletes a snapshot.
		/// </summary>
		/// <param name='objectId'>
		/// The ID of the object.
		/// </param>
		public void ForceDeleteObject(string objectId)
		{
				((GroupMgmtClient)client)
				.ForceDelete(
						PATH,
						objectId
				);
		}


		/// <summary>
		///  Updates attributes of a snapshot
		/// </summary>
		/// <param name='thatobject'>
		/// The generic object to be sent in the body of request.
		/// </param>
		/// <param name='objectId'>
		/// The ID of the object.
		/// </param>
		public Snapshot UpdateObject(Snapshot thatobject, string objectId)
		{
			// Updates the snapshot named by objectId.
			return ((GroupMgmtClient)client)
				.Put<Snapshot>(
						PATH,
						RESPONSE_TYPE,
						thatobject,
						objectId
				);
		}


		/// <summary>
		///  Checksums a snapshot
		/// </summary>
		/// <param name='id'>
		///> **Required**
		/// </param>
		public NsChksumReturn Cksum(string id)
        {
			// The id is required because it is both part of the body and part of the action path.
			Dictionary<string, object> bodyContent = new Dictionary<string, object>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            if (id == null)
            {
                throw new ArgumentNullException("id is a required parameter.");
            }
            data.Add("id", id);
			bodyContent.Add("data", data);

			// The id used in the path is the same value validated above.
			return ((GroupMgmtClient)client).PostAction<NsChksumReturn>(
						PATH,
						(string)data["id"],
						"cksum",
						bodyContent
						,new DataWrapper<NsChksumReturn>()
			);
        }


		/// <summary>
		///  Gets the bitmap describing the allocated chunks of a snapshot
		/// </summary>
		/// <param name='id'>
		///> **Required**
		/// </param>
		/// <param name='segmentStartOffsetBytes'>
		///> **Required**
		/// </param>
		/// <param name='segmentLengthBytes'>
		///> **Required**
		/// </param>
		/// <param name='chunkSizeBytes'>
		///> **Required**
		/// </param>
		/// <param name='timeoutSecs'>
		///> **Required**
		/// </param>
		public NsBitMapReturn GetAllocatedBitmap(string id, long? segmentStartOffsetBytes, long? segmentLengthBytes, long? chunkSizeBytes, long? timeoutSecs)
        {
			// All five arguments are required. They are checked in order, so the first missing one
			// is the one reported.
			Dictionary<string, object> bodyContent = new Dictionary<string, object>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            if (id == null)
            {
                throw new ArgumentNullException("id is a required parameter.");
            }
            data.Add("id", id);
            if (segmentStartOffsetBytes == null)
            {
                throw new ArgumentNullException("segmentStartOffsetBytes is a required parameter.");
            }
            // The offset, length and chunk size are all in bytes. For example, a segment of length
            // 1048576 with chunk size 4096 covers 256 chunks. The shown code does not check
            // alignment or range.
            data.Add("segment_start_offset_bytes", segmentStartOffsetBytes);
            if (segmentLengthBytes == null)
            {
                throw new ArgumentNullException("segmentLengthBytes is a required parameter.");
            }
            data.Add("segment_length_bytes", segmentLengthBytes);
            if (chunkSizeBytes == null)
            {
                throw new ArgumentNullException("chunkSizeBytes is a required parameter.");
            }
            data.Add("chunk_size_bytes", chunkSizeBytes);
            if (timeoutSecs == null)
            {
                throw new ArgumentNullException("timeoutSecs is a required parameter.");
            }
            // timeout_secs is passed to the server as given and does not change any client-side
            // timeout in the shown code.
            data.Add("timeout_secs", timeoutSecs);
			bodyContent.Add("data", data);

			// The bitmap reply is deserialized into NsBitMapReturn.
			return ((GroupMgmtClient)client).PostAction<NsBitMapReturn>(
						PATH,
						(string)data["id"],
						"get_allocated_bitmap",
						bodyContent
						,new DataWrapper<NsBitMapReturn>()
			);
        }


		/// <summary>
		///  Gets the bitmap describing the unshared chunks of a snapshot
		/// </summary>
		/// <param name='id'>
		///> **Required**
		/// </param>
		/// <param name='baseId'>
		///> **Required**
		/// </param>
		/// <param name='segmentStartOffsetBytes'>
		///> **Required**
		/// </param>
		/// <param name='segmentLengthBytes'>
		///> **Required**
		/// </param>
		/// <param name='chunkSizeBytes'>
		///> **Required**
		/// </param>
		/// <param name='timeoutSecs'>
		///> **Required**
		/// </param>
		public NsBitMapReturn GetUnsharedBitmap(string id, string baseId, long? segmentStartOffsetBytes, long? segmentLengthBytes, long? chunkSizeBytes, long? timeoutSecs)
        {
			// Like GetAllocatedBitmap, plus base_id. Both ids are required.
			Dictionary<string, object> bodyContent = new Dictionary<string, object>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            if (id == null)
            {
                throw new ArgumentNullException("id is a required parameter.");
            }
            data.Add("id", id);
            if (baseId == null)
            {
                throw new ArgumentNullException("baseId is a required parameter.");
            }
            // base_id names the snapshot the comparison is made against. Only id is used in the
            // request path.
            data.Add("base_id", baseId);
            if (segmentStartOffsetBytes == null)
            {
                throw new ArgumentNullException("segmentStartOffsetBytes is a required parameter.");
            }
            data.Add("segment_start_offset_bytes", segmentStartOffsetBytes);
            if (segmentLengthBytes == null)
            {
                throw new ArgumentNullException("segmentLengthBytes is a required parameter.");
            }
            data.Add("segment_length_bytes", segmentLengthBytes);
            if (chunkSizeBytes == null)
            {
                throw new ArgumentNullException("chunkSizeBytes is a required parameter.");
            }
            // The units are the same as in GetAllocatedBitmap, and the shown code does not check
            // alignment.
            data.Add("chunk_size_bytes", chunkSizeBytes);
            if (timeoutSecs == null)
            {
                throw new ArgumentNullException("timeoutSecs is a required parameter.");
            }
            data.Add("timeout_secs", timeoutSecs);
			bodyContent.Add("data", data);

			// The action path uses id, not baseId.
			return ((GroupMgmtClient)client).PostAction<NsBitMapReturn>(
						PATH,
						(string)data["id"],
						"get_unshared_bitmap",
						bodyContent
						,new DataWrapper<NsBitMapReturn>()
			);
        }


		/// <summary>
		///  Create multiple snapshots in an atomic operation.
		/// </summary>
		/// <param name='snapVolList'>
		///> **Required**
		/// </param>
		/// <param name='replicate'>
		///> **Required**
		/// </param>
		/// <param name='vssSnap'>
		///> **Required**
		/// </param>
		public NsSnapVolListReturn BulkCreate(List<NsSnapVol> snapVolList, bool? replicate, bool? vssSnap)
        {
			// All three arguments are required. replicate and vss_snap are always sent as explicit
			// booleans.
			Dictionary<string, object> bodyContent = new Dictionary<string, object>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            if (snapVolList == null)
            {
                // A null list is rejected. An empty list is still posted.
                throw new ArgumentNullException("snapVolList is a required parameter.");
            }
            data.Add("snap_vol_list", snapVolList);
            if (replicate == null)
            {
                throw new ArgumentNullException("replicate is a required parameter.");
            }
            data.Add("replicate", replicate);
            if (vssSnap == null)
            {
                throw new ArgumentNullException("vssSnap is a required parameter.");
            }
            data.Add("vss_snap", vssSnap);
			bodyContent.Add("data", data);

			// Bulk actions are posted to the collection path without an object id.
			return ((GroupMgmtClient)client).PostBulkAction<NsSnapVolListReturn>(
						PATH,
						"bulk_create",
						bodyContent
						,new DataWrapper<NsSnapVolListReturn>()
			);
        }


		/// <summary>
		///  Create multiple snapshots in one operation.
		/// </summary>
		/// <param name='list'>
		///> **Required**
		/// </param>
		public void BulkAsyncCreate(List<NsSnapshotCreateAttr> list)
        {
			// Fire-and-forget form: no reply type is given, so nothing is returned to the caller.
			Dictionary<string, object> bodyContent = new Dictionary<string, object>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            if (list == null)
            {
                throw new ArgumentNullException("list is a required parameter.");
            }
            data.Add("list", list);
			bodyContent.Add("data", data);

			((GroupMgmtClient)client).PostBulkAction(
						PATH,
						"bulk_async_create",
						bodyContent
			);
        }


		/// <summary>
		///  Delete multiple snapshots in the cluster.
		/// </summary>
		/// <param name='list'>
		///> **Required**
		/// </param>
		public NsResponse BulkAsyncDelete(List<NsObjectWithID> list)
        {
			// Same body shape as the snapshot collection bulk delete, but the reply is read as a
			// plain NsResponse.
			Dictionary<string, object> bodyContent = new Dictionary<string, object>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            if (list == null)
            {
                throw new ArgumentNullException("list is a required parameter.");
            }
            data.Add("list", list);
			bodyContent.Add("data", data);

			return ((GroupMgmtClient)client).PostBulkAction<NsResponse>(
						PATH,
						"bulk_async_delete",
						bodyContent
						,new DataWrapper<NsResponse>()
			);
        }
	}
}
