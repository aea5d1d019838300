using System;
using System.Collections.Generic;
using RestSharp;
namespace PelreRix.WS.V1
{
	/// <summary>
	///  role related operations 
	/// </summary>
	public class RoleObjectSet
	{
		/// <summary>
		/// Every request from this class is addressed under this relative path, and action calls
		/// add the object id and the action name after it.
		/// </summary>
		protected static readonly string PATH = "v1/roles";
		/// <summary>
		/// This shared empty instance only tells the client which type to deserialize a
		/// single-object reply into. No call here reads or changes its contents.
		/// </summary>
		protected static readonly DataWrapper<Role> RESPONSE_TYPE = new DataWrapper<Role>();
		/// <summary>
		/// This shared empty instance only tells the client which type to deserialize a list reply
		/// into.
		/// </summary>
		protected static readonly DataListWrapper<Role> RESPONSE_LIST_TYPE = new DataListWrapper<Role>();

		/// <summary>
		/// Each call casts this to GroupMgmtClient, so any other implementation of the interface
		/// fails with InvalidCastException on first use, not at construction.
		/// </summary>
		protected IGroupMgmtClient client;

		public RoleObjectSet(IGroupMgmtClient client)
		{
			// A null client is accepted here and fails only when the first request is made.
			this.client = client;
		}


		/// <summary>
		///  Lists all the present roles in the system. 
		/// </summary>
		/// <param name='details'>
		/// Include details in the reply.
		/// </param>
		public List<Role> GetObjectList(bool details = false)
		{
			// Only the data part of the reply is returned, so paging and count information is
			// dropped. Use the startRow overloads when that is needed.
			DataListWrapper<Role> wrapper = ((GroupMgmtClient)client).List<Role>(
							PATH,
                            RESPONSE_LIST_TYPE,
							details
                    );

			// This cast assumes the wrapper's Data holds a List<Role>. Any other collection type
			// throws InvalidCastException here.
			return (List<Role>)wrapper.Data;
		}

		/// <summary>
		///  Lists all the present roles in the system. 
		/// </summary>
		/// <param name='argGetParams'>
		/// GetParams instance
		/// </param>
		public List<Role> GetObjectList(GetParams argGetParams)
		{
			// All query options travel in the GetParams instance, so this overload adds nothing of
			// its own to the request.
			DataListWrapper<Role> wrapper = ((GroupMgmtClient)client).List<Role>(
							PATH,
                            RESPONSE_LIST_TYPE,
							argGetParams
                    );

			return (List<Role>)wrapper.Data;
		}


		/// <summary>
		///  Lists all the present roles in the system. 
		/// </summary>
		/// <param name='fields'>
		/// List of fields to be returned. Nested and array fields not supported.
		/// </param>
		public List<Role> GetObjectList(HashSet<string> fields)
		{
			// The fields set is passed through as given. An empty set is sent as is, and the shown
			// code does not turn it into "all fields".
			DataListWrapper<Role> wrapper = ((GroupMgmtClient)client).List<Role>(
							PATH,
                            RESPONSE_LIST_TYPE,
							fields
                    );

			return (List<Role>)wrapper.Data;
		}

		/// <summary>
		///  Lists all the present roles in the system. 
		/// </summary>
		/// <param name='filter'>
		/// Filter to be applied, expressed as a hash of filter criteria.
		/// </param>
		public List<Role> GetObjectList(Dictionary<string, object> filter)
		{
			// The dictionary is forwarded as the filter, and its keys are used as attribute names
			// by the client.
			DataListWrapper<Role> wrapper = ((GroupMgmtClient)client).List<Role>(
							PATH,
                            RESPONSE_LIST_TYPE,
							filter
                    );

			return (List<Role>)wrapper.Data;
		}

		/// <summary>
		///  Lists all the present roles in the system. 
		/// </summary>
		/// <param name='filter'>
		/// Filter to be applied, expressed a SearchFilter object.
		/// </param>
		public List<Role> GetObjectList(SearchFilter filter)
		{
			// This SearchFilter overload shares its list path with the dictionary filter but uses
			// a different List overload.
			DataListWrapper<Role> wrapper = ((GroupMgmtClient)client).List<Role>(
							PATH,
                            RESPONSE_LIST_TYPE,
							filter
                    );

			return (List<Role>)wrapper.Data;
		}

		/// <summary>
		///  Lists all the present roles in the system. 
		/// </summary>
		/// <param name='fields'>
		/// List of fields to be returned. Nested and array fields not supported.
		/// </param>
		/// <param name='filter'>
		/// Filter to be applied, expressed as a hash of filter criteria.
		/// </param>
		public List<Role> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
		{
			// Both the field selection and the filter go into the same request.
			DataListWrapper<Role> wrapper = ((GroupMgmtClient)client).List<Role>(
							PATH,
                            RESPONSE_LIST_TYPE,
							fields,											filter
                    );

			return (List<Role>)wrapper.Data;
		}

		/// <summary>
		///  Lists all the present roles in the system. 
		/// </summary>
		/// <param name='fields'>
		/// List of fields to be returned. Nested and array fields not supported.
		/// </param>
		/// <param name='filter'>
		/// Filter to be applied, expressed a SearchFilter object.
		/// </param>
		public List<Role> GetObjectList(HashSet<string> fields, SearchFilter filter)
		{
			// Both the fields argument and the filter are forwarded to List here.
			DataListWrapper<Role> wrapper = ((GroupMgmtClient)client).List<Role>(
							PATH,
                            RESPONSE_LIST_TYPE,
							fields, filter
                    );

			return (List<Role>)wrapper.Data;
		}


		/// <summary>
		///  Lists all the present roles in the system. 
		/// </summary>
		/// <param name='startRow'>
		/// Start row of the result set.
		/// </param>
		/// <param name='details'>
		/// Include details in the reply.
		/// </param>
		public DataListWrapper<Role> GetObjectList(uint startRow, bool details = false)
		{
			// Unlike the overloads above, the whole wrapper is returned so that the caller can
			// read paging data along with the rows.
			return ((GroupMgmtClient)client).List<Role>(
							PATH,
                            RESPONSE_LIST_TYPE,
							startRow,
							details
                    );
		}
		
		/// <summary>
		///  Lists all the present roles in the system. 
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
		public DataListWrapper<Role> GetObjectList(uint startRow, uint endRow, bool details = false)
		{
			// endRow is exclusive, so startRow 10 with endRow 20 asks for rows 10 through 19. The
			// shown code does not check the order of the two values.
			return ((GroupMgmtClient)client).List<Role>(
							PATH,
                            RESPONSE_LIST_TYPE,
							startRow, 
							endRow,
							details
                    );
		}

		/// <summary>
		///  Lists all the present roles in the system. 
		/// </summary>
		/// <param name='startRow'>
		/// Start row of the result set.
		/// </param>
		/// <param name='fields'>
		/// List of fields to be returned. Nested and array fields not supported.
		/// </param>
		public DataListWrapper<Role> GetObjectList(uint startRow, HashSet<string> fields)
		{
			// Combines an open-ended page start with a field selection, and returns the wrapper
			// for its paging data.
			return ((GroupMgmtClient)client).List<Role>(
							PATH,
                            RESPONSE_LIST_TYPE,
							startRow,
							fields
                    );
		}
		
		/// <summary>
		///  Lists all the present roles in the system. 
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
		public DataListWrapper<Role> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
		{
			// Row range and field selection together. With startRow 0 and endRow 50, rows 0
			// through 49 are requested.
			return ((GroupMgmtClient)client).List<Role>(
							PATH,
                            RESPONSE_LIST_TYPE,
							startRow, 
							endRow,
							fields
                    );
		}


		/// <summary>
		///  Get attributes of a role
		/// </summary>
		/// <param name='objectId'>
		/// The ID of the object.
		/// </param>
		public Role GetObject(string objectId)
		{
			// The id becomes part of the request path after PATH, so it has to be the server's
			// object id, not a name.
			DataWrapper<Role> wrapper = 
				((GroupMgmtClient)client)
				.Get<Role>(
						PATH,
						RESPONSE_TYPE,
						objectId
				);

			// Only the unwrapped object is returned. What it holds when the server finds nothing
			// depends on the client's Get.
			return wrapper.data;
		}


		/// <summary>
		///  Validate a permission for a user in terms of object type and tag.
		/// </summary>
		/// <param name='objectType'>
		///> **Required**
		/// </param>
		/// <param name='opType'>
		///> **Required**
		/// </param>
		/// <param name='tag'>
		/// tag
		/// </param>
		public void ValidateRbac(long? objectType, long? opType, string tag)
        {
			// The server expects the action arguments nested under a top-level "data" key, so the
			// body is built in two layers.
			Dictionary<string, object> bodyContent = new Dictionary<string, object>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            // The required arguments are nullable so that a missing value can be reported here
            // before any request is made.
            if (objectType == null)
            {
                throw new ArgumentNullException("objectType is a required parameter.");
            }
            // The request uses the server's snake_case key names, not the C# parameter names.
            data.Add("object_type", objectType);
            if (opType == null)
            {
                throw new ArgumentNullException("opType is a required parameter.");
            }
            data.Add("op_type", opType);
            // tag is optional. When it is null the key is left out completely instead of being
            // sent as null.
            if (tag != null)
            {
                data.Add("tag", tag);
            }
			// The nested dictionary is placed under "data" only after all keys have been added.
			bodyContent.Add("data", data);

			((GroupMgmtClient)client).PostAction(
						PATH,
						null,
						"validate_rbac",
						bodyContent
			);
        }
	}
}
