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
	/// Wraps the fibre channel initiator alias endpoint, which the shown code only lists and
	/// fetches by ID. There is no create, update or delete here.
	/// </summary>
	public class FibreChannelInitiatorAliasObjectSet {
		/// <summary>
		/// Relative resource path. Every request in this class is built from it, so changing it
		/// moves all list and get calls together.
		/// </summary>
		protected static readonly string PATH = "v1/fibre_channel_initiator_aliases";
		/// <summary>
		/// Shared, read-only template telling the client how to shape a single-object response. It
		/// is static, so one instance serves all callers.
		/// </summary>
		protected static readonly DataWrapper<FibreChannelInitiatorAlias> RESPONSE_TYPE = new DataWrapper<FibreChannelInitiatorAlias>();
		/// <summary>
		/// Shared template for list responses, which come back inside a wrapper whose Data holds
		/// the objects.
		/// </summary>
		protected static readonly DataListWrapper<FibreChannelInitiatorAlias> RESPONSE_LIST_TYPE = new DataListWrapper<FibreChannelInitiatorAlias>();

		/// <summary>
		/// Each call casts this to GroupMgmtClient with "as". Any other IGroupMgmtClient
		/// implementation, or null, leaves the cast null, and the call throws
		/// NullReferenceException.
		/// </summary>
		protected IGroupMgmtClient client;

		/// <summary>
		/// Stores the client without checking it. A null or wrong client only shows up on the first
		/// request.
		/// </summary>
		public FibreChannelInitiatorAliasObjectSet(IGroupMgmtClient client)
		{
			this.client = client;
		}

		/// <summary>
		/// Get a list of fibre channel initiator alias objects
		/// </summary>
	    public List<FibreChannelInitiatorAlias> GetObjectList(bool details = false)
	    {
		// Returns only the unwrapped Data list, so paging information in the wrapper is dropped.
		// Use the startRow overloads when paging matters.
		DataListWrapper<FibreChannelInitiatorAlias> dataList = (client as GroupMgmtClient).List<FibreChannelInitiatorAlias>(PATH, RESPONSE_LIST_TYPE, details);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel initiator alias objects
		/// </summary>
	    public List<FibreChannelInitiatorAlias> GetObjectList(GetParams argGetParams)
	    {
		DataListWrapper<FibreChannelInitiatorAlias> dataList = (client as GroupMgmtClient).List<FibreChannelInitiatorAlias>(PATH, RESPONSE_LIST_TYPE, argGetParams);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel initiator alias objects
		/// </summary>
	    public List<FibreChannelInitiatorAlias> GetObjectList(HashSet<string> fields)
	    {
		DataListWrapper<FibreChannelInitiatorAlias> dataList = (client as GroupMgmtClient).List<FibreChannelInitiatorAlias>(PATH, RESPONSE_LIST_TYPE, fields);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel initiator alias objects
		/// </summary>
	    public List<FibreChannelInitiatorAlias> GetObjectList(Dictionary<string, object> filter)
	    {
		DataListWrapper<FibreChannelInitiatorAlias> dataList = (client as GroupMgmtClient).List<FibreChannelInitiatorAlias>(PATH, RESPONSE_LIST_TYPE, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel initiator alias objects
		/// </summary>
	    public List<FibreChannelInitiatorAlias> GetObjectList(SearchFilter filter)
	    {
		DataListWrapper<FibreChannelInitiatorAlias> dataList = (client as GroupMgmtClient).List<FibreChannelInitiatorAlias>(PATH, RESPONSE_LIST_TYPE, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel initiator alias objects
		/// </summary>
	    public List<FibreChannelInitiatorAlias> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
	    {
		DataListWrapper<FibreChannelInitiatorAlias> dataList = (client as GroupMgmtClient).List<FibreChannelInitiatorAlias>(PATH, RESPONSE_LIST_TYPE, fields, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel initiator alias objects
		/// </summary>
	    public List<FibreChannelInitiatorAlias> GetObjectList(HashSet<string> fields, SearchFilter filter)
	    {
		// Both the fields and the filter are passed on to the request.
		DataListWrapper<FibreChannelInitiatorAlias> dataList = (client as GroupMgmtClient).List<FibreChannelInitiatorAlias>(PATH, RESPONSE_LIST_TYPE, fields, filter);
		return dataList.Data;
	    }

		/// <summary>
		/// Get a list of fibre channel initiator alias objects
		/// </summary>
	    public DataListWrapper<FibreChannelInitiatorAlias> GetObjectList(uint startRow, bool details = false)
	    {
		// Returns the whole wrapper rather than Data, so the caller can see paging details
		// alongside the rows.
		return (client as GroupMgmtClient).List<FibreChannelInitiatorAlias>(PATH, RESPONSE_LIST_TYPE, startRow, details);
	    }

		/// <summary>
		/// Get a list of fibre channel initiator alias objects
		/// </summary>
	    public DataListWrapper<FibreChannelInitiatorAlias> GetObjectList(uint startRow, uint endRow, bool details = false)
	    {
		// startRow and endRow are unsigned, so negative bounds cannot be expressed. Their order is
		// not checked here.
		return (client as GroupMgmtClient).List<FibreChannelInitiatorAlias>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
	    }

		/// <summary>
		/// Get a list of fibre channel initiator alias objects
		/// </summary>
	    public DataListWrapper<FibreChannelInitiatorAlias> GetObjectList(uint startRow, HashSet<string> fields)
	    {
		return (client as GroupMgmtClient).List<FibreChannelInitiatorAlias>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
	    }

		/// <summary>
		/// Get a list of fibre channel initiator alias objects
		/// </summary>
	    public DataListWrapper<FibreChannelInitiatorAlias> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
	    {
		return (client as GroupMgmtClient).List<FibreChannelInitiatorAlias>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
	    }

		
		/// <summary>
		/// Get a fibre channel initiator alias object
		/// </summary>
		public FibreChannelInitiatorAlias GetObject(string objectId)
		{
			// An unknown objectId comes back from the array as an error, not as a null result
			// here.
			DataWrapper<FibreChannelInitiatorAlias> dataWrapperResponse = (client as GroupMgmtClient).Get<FibreChannelInitiatorAlias>(PATH, RESPONSE_TYPE, objectId);
			// Unwraps the single object from the response envelope.
			return dataWrapperResponse.data;
		}
	}
}
