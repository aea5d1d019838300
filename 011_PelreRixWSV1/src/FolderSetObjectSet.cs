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
	/// Wraps the folder set endpoint: list, get, create, update and delete, with no custom actions.
	/// </summary>
	public class FolderSetObjectSet {
		/// <summary>
		/// Relative path used for every request in this class.
		/// </summary>
		protected static readonly string PATH = "v1/folder_sets";
		/// <summary>
		/// Static single-object response template shared by all calls.
		/// </summary>
		protected static readonly DataWrapper<FolderSet> RESPONSE_TYPE = new DataWrapper<FolderSet>();
		protected static readonly DataListWrapper<FolderSet> RESPONSE_LIST_TYPE = new DataListWrapper<FolderSet>();

		/// <summary>
		/// Must be a GroupMgmtClient. Otherwise the "as" casts give null and each call throws
		/// NullReferenceException.
		/// </summary>
		protected IGroupMgmtClient client;

		public FolderSetObjectSet(IGroupMgmtClient client)
		{
			this.client = client;
		}

		/// <summary>
		/// Get a list of folder set objects
		/// </summary>
	    public List<FolderSet> GetObjectList(bool details = false)
	    {
		// Returns only Data, so the caller loses the wrapper's paging details.
		DataListWrapper<FolderSet> dataList = (client as GroupMgmtClient).List<FolderSet>(PATH, RESPONSE_LIST_TYPE, details);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of folder set objects
		/// </summary>
	    public List<FolderSet> GetObjectList(GetParams argGetParams)
	    {
		DataListWrapper<FolderSet> dataList = (client as GroupMgmtClient).List<FolderSet>(PATH, RESPONSE_LIST_TYPE, argGetParams);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of folder set objects
		/// </summary>
	    public List<FolderSet> GetObjectList(HashSet<string> fields)
	    {
		DataListWrapper<FolderSet> dataList = (client as GroupMgmtClient).List<FolderSet>(PATH, RESPONSE_LIST_TYPE, fields);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of folder set objects
		/// </summary>
	    public List<FolderSet> GetObjectList(Dictionary<string, object> filter)
	    {
		DataListWrapper<FolderSet> dataList = (client as GroupMgmtClient).List<FolderSet>(PATH, RESPONSE_LIST_TYPE, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of folder set objects
		/// </summary>
	    public List<FolderSet> GetObjectList(SearchFilter filter)
	    {
		DataListWrapper<FolderSet> dataList = (client as GroupMgmtClient).List<FolderSet>(PATH, RESPONSE_LIST_TYPE, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of folder set objects
		/// </summary>
	    public List<FolderSet> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
	    {
		DataListWrapper<FolderSet> dataList = (client as GroupMgmtClient).List<FolderSet>(PATH, RESPONSE_LIST_TYPE, fields, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of folder set objects
		/// </summary>
	    public List<FolderSet> GetObjectList(HashSet<string> fields, SearchFilter filter)
	    {
		DataListWrapper<FolderSet> dataList = (client as GroupMgmtClient).List<FolderSet>(PATH, RESPONSE_LIST_TYPE, fields, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of folder set objects
		/// </summary>
	    public DataListWrapper<FolderSet> GetObjectList(uint startRow, bool details = false)
	    {
		// Returns the wrapper so the caller can page.
		return (client as GroupMgmtClient).List<FolderSet>(PATH, RESPONSE_LIST_TYPE, startRow, details);
	    }

		/// <summary>
		/// Get a list of folder set objects
		/// </summary>
	    public DataListWrapper<FolderSet> GetObjectList(uint startRow, uint endRow, bool details = false)
	    {
		// Unsigned bounds cannot be negative, and their order is not checked here.
		return (client as GroupMgmtClient).List<FolderSet>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
	    }

		/// <summary>
		/// Get a list of folder set objects
		/// </summary>
	    public DataListWrapper<FolderSet> GetObjectList(uint startRow, HashSet<string> fields)
	    {
		return (client as GroupMgmtClient).List<FolderSet>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
	    }

		/// <summary>
		/// Get a list of folder set objects
		/// </summary>
	    public DataListWrapper<FolderSet> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
	    {
		return (client as GroupMgmtClient).List<FolderSet>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
	    }

		
		/// <summary>
		/// Get a folder set object
		/// </summary>
		public FolderSet GetObject(string objectId)
		{
			// A missing ID comes back as an error from the array, not as null.
			DataWrapper<FolderSet> dataWrapperResponse = (client as GroupMgmtClient).Get<FolderSet>(PATH, RESPONSE_TYPE, objectId);
			return dataWrapperResponse.data;
		}


		/// <summary>
		/// Create a folder set object
		/// </summary>
		public FolderSet CreateObject(FolderSet thatobject)
		{
			// Returns the folder set as the array stored it.
			return (client as GroupMgmtClient).Post<FolderSet>(PATH, RESPONSE_TYPE, thatobject);
        }

		/// <summary>
		/// Delete a folder set object
		/// </summary>
		public void DeleteObject(string objectId) {
			 (client as GroupMgmtClient).Delete(PATH, objectId);
        }
		/// <summary>
		/// Update a folder set object
		/// </summary>
		/// <param name="objectId">Object ID</param>
		public FolderSet UpdateObject(FolderSet thatobject, string objectId)
		{
			// Sends thatobject for objectId and returns the array's version of the updated object.
			return (client as GroupMgmtClient).Put<FolderSet>(PATH, RESPONSE_TYPE, thatobject, objectId);
        }
	}
}
