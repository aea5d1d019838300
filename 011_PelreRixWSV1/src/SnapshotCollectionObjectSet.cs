using System;
using System.Collections.Generic;
using RestSharp;
namespace PelreRix.WS.V1
{
	/// <summary>
	///  snapshot collection related operations 
	/// </summary>
	public class SnapshotCollectionObjectSet
	{
		/// <summary>
		/// Snapshot collection requests and actions go under this path. Bulk actions address the
		/// collection itself, not a single id.
		/// </summary>
		protected static readonly string PATH = "v1/snapshot_collections";
		/// <summary>
		/// A single snapshot collection reply is deserialized into this type. The shared instance
		/// is reused by Get, Post and Put.
		/// </summary>
		protected static readonly DataWrapper<SnapshotCollection> RESPONSE_TYPE = new DataWrapper<SnapshotCollection>();
		/// <summary>
		/// List replies for snapshot collections are deserialized into this type.
		/// </summary>
		protected static readonly DataListWrapper<SnapshotCollection> RESPONSE_LIST_TYPE = new DataListWrapper<SnapshotCollection>();

		/// <summary>
		/// This is cast to GroupMgmtClient on every call.
		/// </summary>
		protected IGroupMgmtClient client;

		public SnapshotCollectionObjectSet(IGroupMgmtClient client)
		{
			this.client = client;
		}


		/// <summary>
		///  Lists all snapshot collections
		/// </summary>
		/// <param name='details'>
		/// Include details in the reply.
		/// </param>
		public List<SnapshotCollection> GetObjectList(bool details = false)
		{
			// Returns just the data list, without paging information.
			DataListWrapper<SnapshotCollection> wrapper = ((GroupMgmtClient)client).List<SnapshotCollection>(
							PATH,
                            RESPONSE_LIST_TYPE,
							details
                    );

			// This cast requires the wrapper's Data to be a List<SnapshotCollection>.
			return (List<SnapshotCollection>)wrapper.Data;
		}

		/// <summary>
		///  Lists all snapshot collections
		/// </summary>
		/// <param name='argGetParams'>
		/// GetParams instance
		/// </param>
		public List<SnapshotCollection> GetObjectList(GetParams argGetParams)
		{
			// All query options are taken from the GetParams instance.
			DataListWrapper<SnapshotCollection> wrapper = ((GroupMgmtClient)client).List<SnapshotCollection>(
							PATH,
                            RESPONSE_LIST_TYPE,
							argGetParams
                    );

			return (List<SnapshotCollection>)wrapper.Data;
		}


		/// <summary>
		///  Lists all snapshot collections
		/// </summary>
		/// <param name='fields'>
		/// List of fields to be returned. Nested and array fields not supported.
		/// </param>
		public List<SnapshotCollection> GetObjectList(HashSet<string> fields)
		{
			// Only the named top-level fields are requested.
			DataListWrapper<SnapshotCollection> wrapper = ((GroupMgmtClient)client).List<SnapshotCollection>(
							PATH,
                            RESPONSE_LIST_TYPE,
							fields
                    );

			return (List<SnapshotCollection>)wrapper.Data;
		}

		/// <summary>
		///  Lists all snapshot collections
		/// </summary>
		/// <param name='filter'>
		/// Filter to be applied, expressed as a hash of filter criteria.
		/// </param>
		public List<SnapshotCollection> GetObjectList(Dictionary<string, object> filter)
		{
			// Dictionary filter for snapshot collections.
			DataListWrapper<SnapshotCollection> wrapper = ((GroupMgmtClient)client).List<SnapshotCollection>(
							PATH,
                            RESPONSE_LIST_TYPE,
							filter
                    );

			return (List<SnapshotCollection>)wrapper.Data;
		}

		/// <summary>
		///  Lists all snapshot collections
		/// </summary>
		/// <param name='filter'>
		/// Filter to be applied, expressed a SearchFilter object.
		/// </param>
		public List<SnapshotCollection> GetObjectList(SearchFilter filter)
		{
			// SearchFilter form of the filter.
			DataListWrapper<SnapshotCollection> wrapper = ((GroupMgmtClient)client).List<SnapshotCollection>(
							PATH,
                            RESPONSE_LIST_TYPE,
							filter
                    );

			return (List<SnapshotCollection>)wrapper.Data;
		}

		/// <summary>
		///  Lists all snapshot collections
		/// </summary>
		/// <param name='fields'>
		/// List of fields to be returned. Nested and array fields not supported.
		/// </param>
		/// <param name='filter'>
		/// Filter to be applied, expressed as a hash of filter criteria.
		/// </param>
		public List<SnapshotCollection> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
		{
			// Sends both the field selection and the dictionary filter.
			DataListWrapper<SnapshotCollection> wrapper = ((GroupMgmtClient)client).List<SnapshotCollection>(
							PATH,
                            RESPONSE_LIST_TYPE,
							fields,											filter
                    );

			return (List<SnapshotCollection>)wrapper.Data;
		}

		/// <summary>
		///  Lists all snapshot collections
		/// </summary>
		/// <param name='fields'>
		/// List of fields to be returned. Nested and array fields not supported.
		/// </param>
		/// <param name='filter'>
		/// Filter to be applied, expressed a SearchFilter object.
		/// </param>
		public List<SnapshotCollection> GetObjectList(HashSet<string> fields, SearchFilter filter)
		{
			// Sends both the field selection and the SearchFilter.
			DataListWrapper<SnapshotCollection> wrapper = ((GroupMgmtClient)client).List<SnapshotCollection>(
							PATH,
                            RESPONSE_LIST_TYPE,
							fields,
							filter
                    );

			return (List<SnapshotCollection>)wrapper.Data;
		}


		/// <summary>
		///  Lists all snapshot collections
		/// </summary>
		/// <param name='startRow'>
		/// Start row of the result set.
		/// </param>
		/// <param name='details'>
		/// Include details in the reply.
		/// </param>
		public DataListWrapper<SnapshotCollection> GetObjectList(uint startRow, bool details = false)
		{
			// Returns the wrapper so that further pages can be requested.
			return ((GroupMgmtClient)client).List<SnapshotCollection>(
							PATH,
                            RESPONSE_LIST_TYPE,
							startRow,
							details
                    );
		}
		
		/// <summary>
		///  Lists all snapshot collections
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
		public DataListWrapper<SnapshotCollection> GetObjectList(uint startRow, uint endRow, bool details = false)
		{
			// endRow is exclusive. startRow 5 with endRow 10 asks for five rows.
			return ((GroupMgmtClient)client).List<SnapshotCollection>(
							PATH,
                            RESPONSE_LIST_TYPE,
							startRow, 
							endRow,
							details
                    );
		}

		/// <summary>
		///  Lists all snapshot collections
		/// </summary>
		/// <param name='startRow'>
		/// Start row of the result set.
		/// </param>
		/// <param name='fields'>
		/// List of fields to be returned. Nested and array fields not supported.
		/// </param>
		public DataListWrapper<SnapshotCollection> GetObjectList(uint startRow, HashSet<string> fields)
		{
			// A paged request limited to the named fields.
			return ((GroupMgmtClient)client).List<SnapshotCollection>(
							PATH,
                            RESPONSE_LIST_TYPE,
							startRow,
							fields
                    );
		}
		
		/// <summary>
		///  Lists all snapshot collections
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
		public DataListWrapper<SnapshotCollection> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
		{
			// A row range with a field selection. endRow is exclusive.
			return ((GroupMgmtClient)client).List<SnapshotCollection>(
							PATH,
                            RESPONSE_LIST_TYPE,
							startRow, 
							endRow,
							fields
                    );
		}


		/// <summary>
		///  Lists details of a snapshot collection
		/// </summary>
		/// <param name='objectId'>
		/// The ID of the object.
		/// </param>
		public SnapshotCollection GetObject(string objectId)
		{
			// The id is placed in the request path.
			DataWrapper<SnapshotCollection> wrapper = 
				((GroupMgmtClient)client)
				.Get<SnapshotCollection>(
						PATH,
						RESPONSE_TYPE,
						objectId
				);

			// Returns the unwrapped collection.
			return wrapper.data;
		}


		/// <summary>
		///  Creates a new snapshot collection
		/// </summary>
		/// <param name='thatobject'>
		/// The generic object to be sent in the body of request.
		/// </param>
		public SnapshotCollection CreateObject(SnapshotCollection thatobject)
		{
			// Posts to the collection path. The server's created object comes back in place of the
			// argument.
			return ((GroupMgmtClient)client)
				.Post<SnapshotCollection>(
						PATH,
						RESPONSE_TYPE,
						thatobject
				);
		}

		/// <summary>
		///  Deletes a snapshot collection. The associated snapshot collection (if any) must also be present in the array; otherwise, an error is returned.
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
		///  Deletes a snapshot collection. The associated snapshot collection (if any) must also be present in the array; otherwise, an error is returned.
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
		///  Updates attributes of a snapshot collection
		/// </summary>
		/// <param name='thatobject'>
		/// The generic object to be sent in the body of request.
		/// </param>
		/// <param name='objectId'>
		/// The ID of the object.
		/// </param>
		public SnapshotCollection UpdateObject(SnapshotCollection thatobject, string objectId)
		{
			// Updates the collection named by objectId, whatever id the body object carries.
			return ((GroupMgmtClient)client)
				.Put<SnapshotCollection>(
						PATH,
						RESPONSE_TYPE,
						thatobject,
						objectId
				);
		}


		/// <summary>
		///  Delete the snapshots associated with multiple snapshot collections in one operation.
		/// </summary>
		/// <param name='list'>
		///> **Required**
		/// </param>
		public NsSnapVolListReturn BulkAsyncDelete(List<NsObjectWithID> list)
        {
			// The list is sent under "data" and the action is posted to the collection path, not
			// to a single object.
			Dictionary<string, object> bodyContent = new Dictionary<string, object>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            // A null list is rejected here. An empty list is still sent, and the server decides
            // what that means.
            if (list == null)
            {
                throw new ArgumentNullException("list is a required parameter.");
            }
            data.Add("list", list);
			bodyContent.Add("data", data);

			// A reply is deserialized into NsSnapVolListReturn.
			return ((GroupMgmtClient)client).PostBulkAction<NsSnapVolListReturn>(
						PATH,
						"bulk_async_delete",
						bodyContent
						,new DataWrapper<NsSnapVolListReturn>()
			);
        }
	}
}
