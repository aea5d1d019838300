using System;
using System.Collections.Generic;
using RestSharp;
namespace PelreRix.WS.V1
{
	/// <summary>
	///  shelf related operations 
	/// </summary>
	public class ShelfObjectSet
	{
		/// <summary>
		/// Shelf requests and shelf actions all go under this path.
		/// </summary>
		protected static readonly string PATH = "v1/shelves";
		/// <summary>
		/// A single-object reply is deserialized into this type. The same shared instance serves
		/// Get, Put and ForcePut.
		/// </summary>
		protected static readonly DataWrapper<Shelf> RESPONSE_TYPE = new DataWrapper<Shelf>();
		/// <summary>
		/// List replies for shelves are deserialized into this type.
		/// </summary>
		protected static readonly DataListWrapper<Shelf> RESPONSE_LIST_TYPE = new DataListWrapper<Shelf>();

		/// <summary>
		/// Every call casts this to GroupMgmtClient, so only that implementation can be used in
		/// practice.
		/// </summary>
		protected IGroupMgmtClient client;

		public ShelfObjectSet(IGroupMgmtClient client)
		{
			this.client = client;
		}


		/// <summary>
		///  List all shelves in the cluster.
		/// </summary>
		/// <param name='details'>
		/// Include details in the reply.
		/// </param>
		public List<Shelf> GetObjectList(bool details = false)
		{
			// Returns just the data list. Paging information stays in the wrapper, which is not
			// returned by this overload.
			DataListWrapper<Shelf> wrapper = ((GroupMgmtClient)client).List<Shelf>(
							PATH,
                            RESPONSE_LIST_TYPE,
							details
                    );

			// This cast requires the wrapper's Data to be a List<Shelf>. Any other collection type
			// throws InvalidCastException here.
			return (List<Shelf>)wrapper.Data;
		}

		/// <summary>
		///  List all shelves in the cluster.
		/// </summary>
		/// <param name='argGetParams'>
		/// GetParams instance
		/// </param>
		public List<Shelf> GetObjectList(GetParams argGetParams)
		{
			// All query options are taken from the GetParams instance.
			DataListWrapper<Shelf> wrapper = ((GroupMgmtClient)client).List<Shelf>(
							PATH,
                            RESPONSE_LIST_TYPE,
							argGetParams
                    );

			return (List<Shelf>)wrapper.Data;
		}


		/// <summary>
		///  List all shelves in the cluster.
		/// </summary>
		/// <param name='fields'>
		/// List of fields to be returned. Nested and array fields not supported.
		/// </param>
		public List<Shelf> GetObjectList(HashSet<string> fields)
		{
			// Only the named fields are requested. Nested and array fields cannot be selected.
			DataListWrapper<Shelf> wrapper = ((GroupMgmtClient)client).List<Shelf>(
							PATH,
                            RESPONSE_LIST_TYPE,
							fields
                    );

			return (List<Shelf>)wrapper.Data;
		}

		/// <summary>
		///  List all shelves in the cluster.
		/// </summary>
		/// <param name='filter'>
		/// Filter to be applied, expressed as a hash of filter criteria.
		/// </param>
		public List<Shelf> GetObjectList(Dictionary<string, object> filter)
		{
			// The dictionary entries are sent as filter criteria for the shelf list.
			DataListWrapper<Shelf> wrapper = ((GroupMgmtClient)client).List<Shelf>(
							PATH,
                            RESPONSE_LIST_TYPE,
							filter
                    );

			return (List<Shelf>)wrapper.Data;
		}

		/// <summary>
		///  List all shelves in the cluster.
		/// </summary>
		/// <param name='filter'>
		/// Filter to be applied, expressed a SearchFilter object.
		/// </param>
		public List<Shelf> GetObjectList(SearchFilter filter)
		{
			// SearchFilter form of the shelf list filter.
			DataListWrapper<Shelf> wrapper = ((GroupMgmtClient)client).List<Shelf>(
							PATH,
                            RESPONSE_LIST_TYPE,
							filter
                    );

			return (List<Shelf>)wrapper.Data;
		}

		/// <summary>
		///  List all shelves in the cluster.
		/// </summary>
		/// <param name='fields'>
		/// List of fields to be returned. Nested and array fields not supported.
		/// </param>
		/// <param name='filter'>
		/// Filter to be applied, expressed as a hash of filter criteria.
		/// </param>
		public List<Shelf> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
		{
			// Sends both the field selection and the dictionary filter.
			DataListWrapper<Shelf> wrapper = ((GroupMgmtClient)client).List<Shelf>(
							PATH,
                            RESPONSE_LIST_TYPE,
							fields,											filter
                    );

			return (List<Shelf>)wrapper.Data;
		}

		/// <summary>
		///  List all shelves in the cluster.
		/// </summary>
		/// <param name='fields'>
		/// List of fields to be returned. Nested and array fields not supported.
		/// </param>
		/// <param name='filter'>
		/// Filter to be applied, expressed a SearchFilter object.
		/// </param>
		public List<Shelf> GetObjectList(HashSet<string> fields, SearchFilter filter)
		{
			// Sends both the field selection and the SearchFilter.
			DataListWrapper<Shelf> wrapper = ((GroupMgmtClient)client).List<Shelf>(
							PATH,
                            RESPONSE_LIST_TYPE,
							fields,
							filter
                    );

			return (List<Shelf>)wrapper.Data;
		}


		/// <summary>
		///  List all shelves in the cluster.
		/// </summary>
		/// <param name='startRow'>
		/// Start row of the result set.
		/// </param>
		/// <param name='details'>
		/// Include details in the reply.
		/// </param>
		public DataListWrapper<Shelf> GetObjectList(uint startRow, bool details = false)
		{
			// Returns the full wrapper, so the caller can read the paging data to fetch further
			// pages.
			return ((GroupMgmtClient)client).List<Shelf>(
							PATH,
                            RESPONSE_LIST_TYPE,
							startRow,
							details
                    );
		}
		
		/// <summary>
		///  List all shelves in the cluster.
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
		public DataListWrapper<Shelf> GetObjectList(uint startRow, uint endRow, bool details = false)
		{
			// endRow is exclusive. startRow 0 with endRow 25 asks for the first 25 shelves.
			return ((GroupMgmtClient)client).List<Shelf>(
							PATH,
                            RESPONSE_LIST_TYPE,
							startRow, 
							endRow,
							details
                    );
		}

		/// <summary>
		///  List all shelves in the cluster.
		/// </summary>
		/// <param name='startRow'>
		/// Start row of the result set.
		/// </param>
		/// <param name='fields'>
		/// List of fields to be returned. Nested and array fields not supported.
		/// </param>
		public DataListWrapper<Shelf> GetObjectList(uint startRow, HashSet<string> fields)
		{
			// A paged request limited to the named fields.
			return ((GroupMgmtClient)client).List<Shelf>(
							PATH,
                            RESPONSE_LIST_TYPE,
							startRow,
							fields
                    );
		}
		
		/// <summary>
		///  List all shelves in the cluster.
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
		public DataListWrapper<Shelf> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
		{
			// A row range combined with a field selection. endRow is exclusive.
			return ((GroupMgmtClient)client).List<Shelf>(
							PATH,
                            RESPONSE_LIST_TYPE,
							startRow, 
							endRow,
							fields
                    );
		}


		/// <summary>
		///  List details for a shelf.
		/// </summary>
		/// <param name='objectId'>
		/// The ID of the object.
		/// </param>
		public Shelf GetObject(string objectId)
		{
			// The shelf id forms part of the request path.
			DataWrapper<Shelf> wrapper = 
				((GroupMgmtClient)client)
				.Get<Shelf>(
						PATH,
						RESPONSE_TYPE,
						objectId
				);

			// Returns the unwrapped shelf and drops the wrapper.
			return wrapper.data;
		}


		/// <summary>
		///  Updates attributes of a shelf
		/// </summary>
		/// <param name='thatobject'>
		/// The generic object to be sent in the body of request.
		/// </param>
		/// <param name='objectId'>
		/// The ID of the object.
		/// </param>
		public Shelf UpdateObject(Shelf thatobject, string objectId)
		{
			// Sends thatobject as the body of a normal update to the shelf named by objectId. The
			// object's own id is not used to address the request.
			return ((GroupMgmtClient)client)
				.Put<Shelf>(
						PATH,
						RESPONSE_TYPE,
						thatobject,
						objectId
				);
		}


		/// <summary>
		///  Updates attributes of a shelf
		/// </summary>
		/// <param name='thatobject'>
		/// The generic object to be sent in the body of request.
		/// </param>
		/// <param name='objectId'>
		/// The ID of the object.
		/// </param>
		public Shelf ForceUpdateObject(Shelf thatobject, string objectId)
		{
			// Same as UpdateObject, except the request goes through the client's ForcePut. Any
			// difference in server behaviour is decided by that call.
			return ((GroupMgmtClient)client)
				.ForcePut<Shelf>(
						PATH,
						RESPONSE_TYPE,
						thatobject,
						objectId
				);
		}


		/// <summary>
		///  Blink the specified shelf disks.
		/// </summary>
		/// <param name='id'>
		///> **Required**
		/// </param>
		/// <param name='cid'>
		///> **Required**
		/// </param>
		/// <param name='status'>
		///> **Required**
		/// </param>
		public NsShelfIdentifyStatusReturn Identify(string id, NsControllerId? cid, bool? status)
        {
			// The action arguments must be nested under "data" for the server.
			Dictionary<string, object> bodyContent = new Dictionary<string, object>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            // id is checked first because it is used again below to build the action path.
            if (id == null)
            {
                throw new ArgumentNullException("id is a required parameter.");
            }
            data.Add("id", id);
            if (cid == null)
            {
                throw new ArgumentNullException("cid is a required parameter.");
            }
            // cid is added as the NsControllerId value that was passed in. How it is written into
            // the body depends on the client's serializer.
            data.Add("cid", cid);
            if (status == null)
            {
                throw new ArgumentNullException("status is a required parameter.");
            }
            // status is required, so both true and false are always sent and the server never sees
            // it missing.
            data.Add("status", status);
			bodyContent.Add("data", data);

			// data["id"] is certain to hold the string added above, so this cast cannot fail.
			return ((GroupMgmtClient)client).PostAction<NsShelfIdentifyStatusReturn>(
						PATH,
						(string)data["id"],
						"identify",
						bodyContent
						,new DataWrapper<NsShelfIdentifyStatusReturn>()
			);
        }


		/// <summary>
		///  Evacuate a shelf
		/// </summary>
		/// <param name='id'>
		///> **Required**
		/// </param>
		/// <param name='driveset'>
		///> **Required**
		/// </param>
		/// <param name='dryRun'>
		/// dry_run
		/// </param>
		/// <param name='start'>
		/// start
		/// </param>
		/// <param name='cancel'>
		/// cancel
		/// </param>
		/// <param name='pause'>
		/// pause
		/// </param>
		/// <param name='resume'>
		/// resume
		/// </param>
		public void Evacuate(string id, long? driveset, bool? dryRun, bool? start, bool? cancel, bool? pause, bool? resume)
        {
			// id and driveset are required, and all the control flags are optional.
			Dictionary<string, object> bodyContent = new Dictionary<string, object>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            // id is used twice: in the body and in the action path.
            if (id == null)
            {
                throw new ArgumentNullException("id is a required parameter.");
            }
            data.Add("id", id);
            if (driveset == null)
            {
                throw new ArgumentNullException("driveset is a required parameter.");
            }
            data.Add("driveset", driveset);
            // Each optional flag is added only when it is non-null, so an unset flag is left out
            // instead of being sent as false. The shown code does not check whether several flags
            // are set at once.
            if (dryRun != null)
            {
                data.Add("dry_run", dryRun);
            }
            if (start != null)
            {
                data.Add("start", start);
            }
            if (cancel != null)
            {
                data.Add("cancel", cancel);
            }
            if (pause != null)
            {
                data.Add("pause", pause);
            }
            if (resume != null)
            {
                data.Add("resume", resume);
            }
			// Every key has been added before data is attached, so the body is complete when it is
			// sent.
			bodyContent.Add("data", data);

			((GroupMgmtClient)client).PostAction(
						PATH,
						(string)data["id"],
						"evacuate",
						bodyContent
			);
        }
	}
}
