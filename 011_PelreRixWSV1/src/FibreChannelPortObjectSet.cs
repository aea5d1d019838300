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
	/// Wraps the fibre channel port endpoint, which is read-only in the shown code: list and fetch
	/// by ID.
	/// </summary>
	public class FibreChannelPortObjectSet {
		/// <summary>
		/// Relative path used by every request in this class.
		/// </summary>
		protected static readonly string PATH = "v1/fibre_channel_ports";
		/// <summary>
		/// Static single-object response template shared by all calls.
		/// </summary>
		protected static readonly DataWrapper<FibreChannelPort> RESPONSE_TYPE = new DataWrapper<FibreChannelPort>();
		/// <summary>
		/// Static list response template. The list sits in the wrapper's Data.
		/// </summary>
		protected static readonly DataListWrapper<FibreChannelPort> RESPONSE_LIST_TYPE = new DataListWrapper<FibreChannelPort>();

		/// <summary>
		/// Must be a GroupMgmtClient, or the "as" casts give null and each call throws
		/// NullReferenceException.
		/// </summary>
		protected IGroupMgmtClient client;

		public FibreChannelPortObjectSet(IGroupMgmtClient client)
		{
			this.client = client;
		}

		/// <summary>
		/// Get a list of fibre channel port objects
		/// </summary>
	    public List<FibreChannelPort> GetObjectList(bool details = false)
	    {
		// Discards the wrapper and returns Data only, so paging information is not available to
		// the caller.
		DataListWrapper<FibreChannelPort> dataList = (client as GroupMgmtClient).List<FibreChannelPort>(PATH, RESPONSE_LIST_TYPE, details);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel port objects
		/// </summary>
	    public List<FibreChannelPort> GetObjectList(GetParams argGetParams)
	    {
		DataListWrapper<FibreChannelPort> dataList = (client as GroupMgmtClient).List<FibreChannelPort>(PATH, RESPONSE_LIST_TYPE, argGetParams);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel port objects
		/// </summary>
	    public List<FibreChannelPort> GetObjectList(HashSet<string> fields)
	    {
		DataListWrapper<FibreChannelPort> dataList = (client as GroupMgmtClient).List<FibreChannelPort>(PATH, RESPONSE_LIST_TYPE, fields);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel port objects
		/// </summary>
	    public List<FibreChannelPort> GetObjectList(Dictionary<string, object> filter)
	    {
		DataListWrapper<FibreChannelPort> dataList = (client as GroupMgmtClient).List<FibreChannelPort>(PATH, RESPONSE_LIST_TYPE, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel port objects
		/// </summary>
	    public List<FibreChannelPort> GetObjectList(SearchFilter filter)
	    {
		DataListWrapper<FibreChannelPort> dataList = (client as GroupMgmtClient).List<FibreChannelPort>(PATH, RESPONSE_LIST_TYPE, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel port objects
		/// </summary>
	    public List<FibreChannelPort> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
	    {
		DataListWrapper<FibreChannelPort> dataList = (client as GroupMgmtClient).List<FibreChannelPort>(PATH, RESPONSE_LIST_TYPE, fields, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel port objects
		/// </summary>
	    public List<FibreChannelPort> GetObjectList(HashSet<string> fields, SearchFilter filter)
	    {
		// Both the fields and the filter are sent.
		DataListWrapper<FibreChannelPort> dataList = (client as GroupMgmtClient).List<FibreChannelPort>(PATH, RESPONSE_LIST_TYPE, fields, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel port objects
		/// </summary>
	    public DataListWrapper<FibreChannelPort> GetObjectList(uint startRow, bool details = false)
	    {
		// Returns the wrapper so paging details reach the caller.
		return (client as GroupMgmtClient).List<FibreChannelPort>(PATH, RESPONSE_LIST_TYPE, startRow, details);
	    }

		/// <summary>
		/// Get a list of fibre channel port objects
		/// </summary>
	    public DataListWrapper<FibreChannelPort> GetObjectList(uint startRow, uint endRow, bool details = false)
	    {
		// Both bounds are unsigned and their order is left to the array.
		return (client as GroupMgmtClient).List<FibreChannelPort>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
	    }

		/// <summary>
		/// Get a list of fibre channel port objects
		/// </summary>
	    public DataListWrapper<FibreChannelPort> GetObjectList(uint startRow, HashSet<string> fields)
	    {
		return (client as GroupMgmtClient).List<FibreChannelPort>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
	    }

		/// <summary>
		/// Get a list of fibre channel port objects
		/// </summary>
	    public DataListWrapper<FibreChannelPort> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
	    {
		return (client as GroupMgmtClient).List<FibreChannelPort>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
	    }

		/// <summary>
		///     Return requested fibre_channel_port object on group
		///   <br/><br/>
		///     <ul style="margin:0">
		///        <li>HTTP Codes: 200 Success.</li>
		///        <li>Error codes:</li>
		///        <ul style="margin:0">
		///            <li>230: The requested object cannot be found.</li>
		///        </ul>
		///     </ul>
		/// </summary>
		public FibreChannelPort GetObject(string objectId)
		{
			// An ID the array cannot find comes back as error 230, not as null.
			DataWrapper<FibreChannelPort> dataWrapperResponse = (client as GroupMgmtClient).Get<FibreChannelPort>(PATH, RESPONSE_TYPE, objectId);
			return dataWrapperResponse.data;
		}


	}
}
