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
	/// Wraps the fibre channel session endpoint. The shown code only lists and fetches sessions by
	/// ID.
	/// </summary>
	public class FibreChannelSessionObjectSet {
		/// <summary>
		/// Relative path used for every request in this class.
		/// </summary>
		protected static readonly string PATH = "v1/fibre_channel_sessions";
		/// <summary>
		/// Static template for single-object responses, shared across all instances.
		/// </summary>
		protected static readonly DataWrapper<FibreChannelSession> RESPONSE_TYPE = new DataWrapper<FibreChannelSession>();
		/// <summary>
		/// Static template for list responses, whose rows sit in Data.
		/// </summary>
		protected static readonly DataListWrapper<FibreChannelSession> RESPONSE_LIST_TYPE = new DataListWrapper<FibreChannelSession>();

		/// <summary>
		/// Must be a GroupMgmtClient. Any other implementation makes the "as" casts null, and the
		/// calls then throw.
		/// </summary>
		protected IGroupMgmtClient client;

		public FibreChannelSessionObjectSet(IGroupMgmtClient client)
		{
			this.client = client;
		}

		/// <summary>
		/// Get a list of fibre channel session objects
		/// </summary>
	    public List<FibreChannelSession> GetObjectList(bool details = false)
	    {
		// Returns only Data, so the paging details in the wrapper are dropped.
		DataListWrapper<FibreChannelSession> dataList = (client as GroupMgmtClient).List<FibreChannelSession>(PATH, RESPONSE_LIST_TYPE, details);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel session objects
		/// </summary>
	    public List<FibreChannelSession> GetObjectList(GetParams argGetParams)
	    {
		DataListWrapper<FibreChannelSession> dataList = (client as GroupMgmtClient).List<FibreChannelSession>(PATH, RESPONSE_LIST_TYPE, argGetParams);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel session objects
		/// </summary>
	    public List<FibreChannelSession> GetObjectList(HashSet<string> fields)
	    {
		DataListWrapper<FibreChannelSession> dataList = (client as GroupMgmtClient).List<FibreChannelSession>(PATH, RESPONSE_LIST_TYPE, fields);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel session objects
		/// </summary>
	    public List<FibreChannelSession> GetObjectList(Dictionary<string, object> filter)
	    {
		DataListWrapper<FibreChannelSession> dataList = (client as GroupMgmtClient).List<FibreChannelSession>(PATH, RESPONSE_LIST_TYPE, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel session objects
		/// </summary>
	    public List<FibreChannelSession> GetObjectList(SearchFilter filter)
	    {
		DataListWrapper<FibreChannelSession> dataList = (client as GroupMgmtClient).List<FibreChannelSession>(PATH, RESPONSE_LIST_TYPE, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel session objects
		/// </summary>
	    public List<FibreChannelSession> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
	    {
		DataListWrapper<FibreChannelSession> dataList = (client as GroupMgmtClient).List<FibreChannelSession>(PATH, RESPONSE_LIST_TYPE, fields, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel session objects
		/// </summary>
	    public List<FibreChannelSession> GetObjectList(HashSet<string> fields, SearchFilter filter)
	    {
		DataListWrapper<FibreChannelSession> dataList = (client as GroupMgmtClient).List<FibreChannelSession>(PATH, RESPONSE_LIST_TYPE, fields, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel session objects
		/// </summary>
	    public DataListWrapper<FibreChannelSession> GetObjectList(uint startRow, bool details = false)
	    {
		// Returns the wrapper so the caller can continue paging from startRow.
		return (client as GroupMgmtClient).List<FibreChannelSession>(PATH, RESPONSE_LIST_TYPE, startRow, details);
	    }

		/// <summary>
		/// Get a list of fibre channel session objects
		/// </summary>
	    public DataListWrapper<FibreChannelSession> GetObjectList(uint startRow, uint endRow, bool details = false)
	    {
		// Unsigned bounds cannot be negative. The shown code does not check that startRow is at
		// most endRow.
		return (client as GroupMgmtClient).List<FibreChannelSession>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
	    }

		/// <summary>
		/// Get a list of fibre channel session objects
		/// </summary>
	    public DataListWrapper<FibreChannelSession> GetObjectList(uint startRow, HashSet<string> fields)
	    {
		return (client as GroupMgmtClient).List<FibreChannelSession>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
	    }

		/// <summary>
		/// Get a list of fibre channel session objects
		/// </summary>
	    public DataListWrapper<FibreChannelSession> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
	    {
		return (client as GroupMgmtClient).List<FibreChannelSession>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
	    }

		/// <summary>
		///     Return requested fibre_channel_session object on group
		///   <br/><br/>
		///     <ul style="margin:0">
		///        <li>HTTP Codes: 200 Success.</li>
		///        <li>Error codes:</li>
		///        <ul style="margin:0">
		///            <li>230: The requested object cannot be found.</li>
		///        </ul>
		///     </ul>
		/// </summary>
		public FibreChannelSession GetObject(string objectId)
		{
			// A missing ID surfaces as error 230 from the array, not as null.
			DataWrapper<FibreChannelSession> dataWrapperResponse = (client as GroupMgmtClient).Get<FibreChannelSession>(PATH, RESPONSE_TYPE, objectId);
			return dataWrapperResponse.data;
		}


	}
}
