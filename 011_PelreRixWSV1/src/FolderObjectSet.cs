using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Xml.Serialization;
using RestSharp;
using PelreRix.WS.V1;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace PelreRix.WS.V1 {
	/// <summary>
	/// Wraps the folder endpoint: list, get, create, update and delete, plus the set_dedupe and
	/// bulk_async_delete actions.
	/// </summary>
	public class FolderObjectSet {
		/// <summary>
		/// Relative path shared by the CRUD calls and both actions.
		/// </summary>
		protected static readonly string PATH = "v1/folders";
		protected static readonly DataWrapper<Folder> RESPONSE_TYPE = new DataWrapper<Folder>();
		protected static readonly DataListWrapper<Folder> RESPONSE_LIST_TYPE = new DataListWrapper<Folder>();

		/// <summary>
		/// Must be a GroupMgmtClient, or every "as" cast gives null and the call throws.
		/// </summary>
		protected IGroupMgmtClient client;

		public FolderObjectSet(IGroupMgmtClient client)
		{
			this.client = client;
		}

		/// <summary>
		/// Get a list of folder objects
		/// </summary>
	    public List<Folder> GetObjectList(bool details = false)
	    {
		// Returns Data only, so paging information is lost.
		DataListWrapper<Folder> dataList = (client as GroupMgmtClient).List<Folder>(PATH, RESPONSE_LIST_TYPE, details);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of folder objects
		/// </summary>
	    public List<Folder> GetObjectList(GetParams argGetParams)
	    {
		DataListWrapper<Folder> dataList = (client as GroupMgmtClient).List<Folder>(PATH, RESPONSE_LIST_TYPE, argGetParams);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of folder objects
		/// </summary>
	    public List<Folder> GetObjectList(HashSet<string> fields)
	    {
		DataListWrapper<Folder> dataList = (client as GroupMgmtClient).List<Folder>(PATH, RESPONSE_LIST_TYPE, fields);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of folder objects
		/// </summary>
	    public List<Folder> GetObjectList(Dictionary<string, object> filter)
	    {
		DataListWrapper<Folder> dataList = (client as GroupMgmtClient).List<Folder>(PATH, RESPONSE_LIST_TYPE, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of folder objects
		/// </summary>
	    public List<Folder> GetObjectList(SearchFilter filter)
	    {
		DataListWrapper<Folder> dataList = (client as GroupMgmtClient).List<Folder>(PATH, RESPONSE_LIST_TYPE, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of folder objects
		/// </summary>
	    public List<Folder> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
	    {
		DataListWrapper<Folder> dataList = (client as GroupMgmtClient).List<Folder>(PATH, RESPONSE_LIST_TYPE, fields, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of folder objects
		/// </summary>
	    public List<Folder> GetObjectList(HashSet<string> fields, SearchFilter filter)
	    {
		DataListWrapper<Folder> dataList = (client as GroupMgmtClient).List<Folder>(PATH, RESPONSE_LIST_TYPE, fields, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of folder objects
		/// </summary>
	    public DataListWrapper<Folder> GetObjectList(uint startRow, bool details = false)
	    {
		// Returns the full wrapper for paging.
		return (client as GroupMgmtClient).List<Folder>(PATH, RESPONSE_LIST_TYPE, startRow, details);
	    }

		/// <summary>
		/// Get a list of folder objects
		/// </summary>
	    public DataListWrapper<Folder> GetObjectList(uint startRow, uint endRow, bool details = false)
	    {
		return (client as GroupMgmtClient).List<Folder>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
	    }

		/// <summary>
		/// Get a list of folder objects
		/// </summary>
	    public DataListWrapper<Folder> GetObjectList(uint startRow, HashSet<string> fields)
	    {
		return (client as GroupMgmtClient).List<Folder>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
	    }

		/// <summary>
		/// Get a list of folder objects
		/// </summary>
	    public DataListWrapper<Folder> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
	    {
		return (client as GroupMgmtClient).List<Folder>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
	    }

		
		/// <summary>
		/// Get a folder object
		/// </summary>
		public Folder GetObject(string objectId)
		{
			DataWrapper<Folder> dataWrapperResponse = (client as GroupMgmtClient).Get<Folder>(PATH, RESPONSE_TYPE, objectId);
			return dataWrapperResponse.data;
		}


		/// <summary>
		/// Create a folder object
		/// </summary>
		public Folder CreateObject(Folder thatobject)
		{
			// Returns the folder as the array created it, which can carry values the input did not
			// set.
			return (client as GroupMgmtClient).Post<Folder>(PATH, RESPONSE_TYPE, thatobject);
        }

		/// <summary>
		/// Delete a folder object
		/// </summary>
		public void DeleteObject(string objectId) {
			 (client as GroupMgmtClient).Delete(PATH, objectId);
        }
		/// <summary>
		/// Update a folder object
		/// </summary>
		/// <param name="objectId">Object ID</param>
		public Folder UpdateObject(Folder thatobject, string objectId)
		{
			// Replaces the fields sent in thatobject on the folder with objectId and returns the
			// result.
			return (client as GroupMgmtClient).Put<Folder>(PATH, RESPONSE_TYPE, thatobject, objectId);
        }

           /// <summary>
		/// Set Dedupe for folder.
		/// </summary>
		public void SetDedupe(bool? dedupeEnabled, string id) {
			// Outer body. The action arguments go nested under "data".
			Dictionary<string,object> bodyVars = new Dictionary<string,object>();
		    Dictionary<string,object> dataDict = new Dictionary<string,object>();
		
			// The parameter is nullable only so that null can be rejected explicitly. Both checks
			// run before any request is sent.
			if (dedupeEnabled == null) {
				throw new ArgumentNullException("dedupeEnabled is a required parameter.");
			}
			// The boxed bool is stored, so false is sent as an explicit false, not omitted.
			dataDict.Add("dedupe_enabled", dedupeEnabled);
			if (id == null) {
				throw new ArgumentNullException("id is a required parameter.");
			}
			// The id is also put in the body, and below it is read back from the dictionary to
			// build the action URL, so the two always match.
			dataDict.Add("id", id);

			bodyVars.Add("data", dataDict);
			(client as GroupMgmtClient).PostAction(PATH, (string)dataDict["id"], "set_dedupe", bodyVars);
		}

	    /// <summary>
		/// Delete multiple folders asynchronously
		/// </summary>
		public NsResponse BulkAsyncDelete(List<NsObjectWithID> list)
		{
			// Outer body, with the list nested under "data".
			Dictionary<string,object> bodyVars = new Dictionary<string,object>();
		    Dictionary<string,object> dataDict = new Dictionary<string,object>();
		
			// A null list is rejected before sending. An empty list is not rejected and is sent as
			// is.
			if (list == null) {
				throw new ArgumentNullException("list is a required parameter.");
			}
			dataDict.Add("list", list);

			bodyVars.Add("data", dataDict);
			// Unlike the interface bulk update, this action returns an NsResponse unwrapped from a
			// DataWrapper. The deletion runs asynchronously on the array.
			return (client as GroupMgmtClient).PostBulkAction<NsResponse>(PATH, "bulk_async_delete", bodyVars, new DataWrapper<NsResponse>());
		}
	}
}
