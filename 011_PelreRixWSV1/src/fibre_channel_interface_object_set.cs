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
	/// Wraps the fibre channel interface endpoint: list, fetch, update one, and a bulk update
	/// action.
	/// </summary>
	public class FibreChannelInterfaceObjectSet {
		/// <summary>
		/// Relative path shared by every request in this class, including the bulk_update action.
		/// </summary>
		protected static readonly string PATH = "v1/fibre_channel_interfaces";
		protected static readonly DataWrapper<FibreChannelInterface> RESPONSE_TYPE = new DataWrapper<FibreChannelInterface>();
		protected static readonly DataListWrapper<FibreChannelInterface> RESPONSE_LIST_TYPE = new DataListWrapper<FibreChannelInterface>();

		/// <summary>
		/// Must hold a GroupMgmtClient. The "as" casts below give null for anything else, and the
		/// next member access throws.
		/// </summary>
		protected IGroupMgmtClient client;

		public FibreChannelInterfaceObjectSet(IGroupMgmtClient client)
		{
			this.client = client;
		}

		/// <summary>
		/// Get a list of fibre channel interface objects
		/// </summary>
	    public List<FibreChannelInterface> GetObjectList(bool details = false)
	    {
		// Only Data is returned, so the wrapper's paging details are lost. Use the startRow
		// overloads to page.
		DataListWrapper<FibreChannelInterface> dataList = (client as GroupMgmtClient).List<FibreChannelInterface>(PATH, RESPONSE_LIST_TYPE, details);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel interface objects
		/// </summary>
	    public List<FibreChannelInterface> GetObjectList(GetParams argGetParams)
	    {
		DataListWrapper<FibreChannelInterface> dataList = (client as GroupMgmtClient).List<FibreChannelInterface>(PATH, RESPONSE_LIST_TYPE, argGetParams);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel interface objects
		/// </summary>
	    public List<FibreChannelInterface> GetObjectList(HashSet<string> fields)
	    {
		DataListWrapper<FibreChannelInterface> dataList = (client as GroupMgmtClient).List<FibreChannelInterface>(PATH, RESPONSE_LIST_TYPE, fields);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel interface objects
		/// </summary>
	    public List<FibreChannelInterface> GetObjectList(Dictionary<string, object> filter)
	    {
		DataListWrapper<FibreChannelInterface> dataList = (client as GroupMgmtClient).List<FibreChannelInterface>(PATH, RESPONSE_LIST_TYPE, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel interface objects
		/// </summary>
	    public List<FibreChannelInterface> GetObjectList(SearchFilter filter)
	    {
		DataListWrapper<FibreChannelInterface> dataList = (client as GroupMgmtClient).List<FibreChannelInterface>(PATH, RESPONSE_LIST_TYPE, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel interface objects
		/// </summary>
	    public List<FibreChannelInterface> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
	    {
		DataListWrapper<FibreChannelInterface> dataList = (client as GroupMgmtClient).List<FibreChannelInterface>(PATH, RESPONSE_LIST_TYPE, fields, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel interface objects
		/// </summary>
	    public List<FibreChannelInterface> GetObjectList(HashSet<string> fields, SearchFilter filter)
	    {
		// Both the fields set and the filter affect the request.
		DataListWrapper<FibreChannelInterface> dataList = (client as GroupMgmtClient).List<FibreChannelInterface>(PATH, RESPONSE_LIST_TYPE, fields, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel interface objects
		/// </summary>
	    public DataListWrapper<FibreChannelInterface> GetObjectList(uint startRow, bool details = false)
	    {
		// Returns the full wrapper so the caller can page from startRow.
		return (client as GroupMgmtClient).List<FibreChannelInterface>(PATH, RESPONSE_LIST_TYPE, startRow, details);
	    }

		/// <summary>
		/// Get a list of fibre channel interface objects
		/// </summary>
	    public DataListWrapper<FibreChannelInterface> GetObjectList(uint startRow, uint endRow, bool details = false)
	    {
		// Unsigned row bounds cannot be negative. The shown code does not check that startRow is
		// at most endRow.
		return (client as GroupMgmtClient).List<FibreChannelInterface>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
	    }

		/// <summary>
		/// Get a list of fibre channel interface objects
		/// </summary>
	    public DataListWrapper<FibreChannelInterface> GetObjectList(uint startRow, HashSet<string> fields)
	    {
		return (client as GroupMgmtClient).List<FibreChannelInterface>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
	    }

		/// <summary>
		/// Get a list of fibre channel interface objects
		/// </summary>
	    public DataListWrapper<FibreChannelInterface> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
	    {
		return (client as GroupMgmtClient).List<FibreChannelInterface>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
	    }

		/// <summary>
		///     Return requested fibre_channel_interface object on group
		///   <br/><br/>
		///     <ul style="margin:0">
		///        <li>HTTP Codes: 200 Success.</li>
		///        <li>Error codes:</li>
		///        <ul style="margin:0">
		///            <li>230: The requested object cannot be found.</li>
		///        </ul>
		///     </ul>
		/// </summary>
		public FibreChannelInterface GetObject(string objectId)
		{
			// A missing ID surfaces as the array's error (code 230 above), not as null.
			DataWrapper<FibreChannelInterface> dataWrapperResponse = (client as GroupMgmtClient).Get<FibreChannelInterface>(PATH, RESPONSE_TYPE, objectId);
			return dataWrapperResponse.data;
		}



		/// <summary>
		/// Update a fibre channel interface object
		/// </summary>
		/// <param name="objectId">Object ID</param>
		public FibreChannelInterface UpdateObject(FibreChannelInterface thatobject, string objectId)
		{
			// Sends thatobject as the body for objectId and returns the object the array sends
			// back, which may differ from the input.
			return (client as GroupMgmtClient).Put<FibreChannelInterface>(PATH, RESPONSE_TYPE, thatobject, objectId);
        }

	    /// <summary>
		/// Set the fc_interface on array
		/// </summary>
		public void BulkUpdate(List<NsFcInterfaceUpdateInfo> fcInterfaceList)
		{
			// Outer body. The array expects the action arguments nested under a "data" key.
			Dictionary<string,object> bodyVars = new Dictionary<string,object>();
		    Dictionary<string,object> dataDict = new Dictionary<string,object>();
		
			// The check comes before anything is added, so a null list sends no request. An empty
			// list is not rejected and is sent as is.
			if (fcInterfaceList == null) {
				throw new ArgumentNullException("fcInterfaceList is a required parameter.");
			}
			// The list is added as the object itself, and the client serialises it into the body.
			dataDict.Add("fc_interface_list", fcInterfaceList);

			// Produces {"data": {"fc_interface_list": [...]}} posted to the bulk_update action on
			// this path. Nothing is returned.
			bodyVars.Add("data", dataDict);
			(client as GroupMgmtClient).PostBulkAction(PATH, "bulk_update", bodyVars);
		}

	}
}
