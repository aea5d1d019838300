using PelreRix;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Web;

namespace PelreRix.WS.V1 {
	/// <summary>
	/// Wraps "v1/fibre_channel_configs": listing, lookup, WWN regeneration and hardware upgrade
	/// mode.
	/// </summary>
	public class FibreChannelConfigObjectSet {

		/// <summary>
		/// Relative path; action names are appended with the target id.
		/// </summary>
		protected static readonly string PATH = "v1/fibre_channel_configs";
		protected static readonly DataWrapper<FibreChannelConfig> RESPONSE_TYPE = new DataWrapper<FibreChannelConfig>();
		protected static readonly DataListWrapper<FibreChannelConfig> RESPONSE_LIST_TYPE = new DataListWrapper<FibreChannelConfig>();
		protected IGroupMgmtClient client;
		public FibreChannelConfigObjectSet (IGroupMgmtClient client) {
			this.client = client;
		}

		/// <summary>
		/// Retrieves an array of fibre channel config objects.
		/// </summary>
		/// <param name="details">
		/// </param>
		public List<FibreChannelConfig> GetObjectList(bool details = false)
		{
			// Returns only the Data list of the list wrapper.
			var result = (client as GroupMgmtClient).List<FibreChannelConfig>(PATH, RESPONSE_LIST_TYPE, details);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of fibre channel config objects.
		/// </summary>
		/// <param name="argGetParams">
		/// </param>
		public List<FibreChannelConfig> GetObjectList(GetParams argGetParams)
		{
			var result = (client as GroupMgmtClient).List<FibreChannelConfig>(PATH, RESPONSE_LIST_TYPE, argGetParams);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of fibre channel config objects.
		/// </summary>
		/// <param name="fields">
		/// </param>
		public List<FibreChannelConfig> GetObjectList(HashSet<string> fields)
		{
			var result = (client as GroupMgmtClient).List<FibreChannelConfig>(PATH, RESPONSE_LIST_TYPE, fields);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of fibre channel config objects.
		/// </summary>
		/// <param name="filter">
		/// </param>
		public List<FibreChannelConfig> GetObjectList(Dictionary<string, object> filter)
		{
			var result = (client as GroupMgmtClient).List<FibreChannelConfig>(PATH, RESPONSE_LIST_TYPE, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of fibre channel config objects.
		/// </summary>
		/// <param name="filter">
		/// </param>
		public List<FibreChannelConfig> GetObjectList(SearchFilter filter)
		{
			var result = (client as GroupMgmtClient).List<FibreChannelConfig>(PATH, RESPONSE_LIST_TYPE, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of fibre channel config objects.
		/// </summary>
		/// <param name="fields">
		/// </param>
		/// <param name="filter">
		/// </param>
		public List<FibreChannelConfig> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
		{
			var result = (client as GroupMgmtClient).List<FibreChannelConfig>(PATH, RESPONSE_LIST_TYPE, fields, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of fibre channel config objects.
		/// </summary>
		/// <param name="fields">
		/// </param>
		/// <param name="filter">
		/// </param>
		public List<FibreChannelConfig> GetObjectList(HashSet<string> fields, SearchFilter filter)
		{
			// Both the fields set and the filter are sent.
			var result = (client as GroupMgmtClient).List<FibreChannelConfig>(PATH, RESPONSE_LIST_TYPE, fields, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of fibre channel config objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="details">
		/// </param>
		public DataListWrapper<FibreChannelConfig> GetObjectList(uint startRow, bool details = false)
		{
			// Paged overloads return the wrapper so paging information stays available.
			return (client as GroupMgmtClient).List<FibreChannelConfig>(PATH, RESPONSE_LIST_TYPE, startRow, details);
		}

		/// <summary>
		/// Retrieves an array of fibre channel config objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="endRow">
		/// Last object to return in the array.
		/// </param>
		/// <param name="details">
		/// </param>
		public DataListWrapper<FibreChannelConfig> GetObjectList(uint startRow, uint endRow, bool details = false)
		{
			return (client as GroupMgmtClient).List<FibreChannelConfig>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
		}

		/// <summary>
		/// Retrieves an array of fibre channel config objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="fields">
		/// </param>
		public DataListWrapper<FibreChannelConfig> GetObjectList(uint startRow, HashSet<string> fields)
		{
			return (client as GroupMgmtClient).List<FibreChannelConfig>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
		}

		/// <summary>
		/// Retrieves an array of fibre channel config objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="endRow">
		/// Last object to return in the array.
		/// </param>
		/// <param name="fields">
		/// </param>
		public DataListWrapper<FibreChannelConfig> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
		{
			return (client as GroupMgmtClient).List<FibreChannelConfig>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
		}


		/// <summary>
		/// Retrieves a specific fibre channel config object.
		/// </summary>
		/// <param name="objectId">
		/// Object ID
		/// </param>
		public FibreChannelConfig GetObject(string objectId)
		{
			// Returns the inner data of the single-object wrapper.
			var result = (client as GroupMgmtClient).Get<FibreChannelConfig>(PATH, RESPONSE_TYPE, objectId);
			return result.data;
		}



		/// <summary>
		/// Regenerate the WWN id settings for fibre channel ports. This action checks if there are any Fibre Channel ports connected and operational or this cluster. If none found, the action would fail. Empty &#x60;wwnn_base_str&#x60; would generate a new set of WWN ids. This action will return the newly generated parameters.
		/// </summary>
		/// <param name="id">
		/// Id indicating the FibreChannelConfig that needs to be upgraded to new WWN id. Id value &#x60;group&#x60; indicates a gick action on all the FibreChannelConfig. Id value &#x60;local&#x60; indicates a quick action on all local FibreChannelConfig.
		/// </param>
		/// <param name="wwnnBaseStr">
		/// A string which is hashed to generated a 9-byte value to use as the WWNN. Generated WWN ids will be checked for duplicate and failed if found to be exists. Empty string would generate new set of WWN ids.
		/// </param>
		/// <param name="precheck">
		/// Return what-if values and run precheck for regeneration.
		/// </param>
		public NsFcConfigRegenerateReturn Regenerate(string id, string wwnnBaseStr, bool? precheck)
		{
			// Unlike the certificate actions, all three arguments here are mandatory, and each is
			// checked before it is added.
			var response = new Dictionary<string, object>();
			var data = new Dictionary<string, object>();

			if(id == null)
			{
				throw new ArgumentNullException("id is a required parameter.");
			}

			// Per the parameter doc, id may also be "group" or "local" instead of a single object
			// id.
			data.Add("id", id);

			// Null is rejected but an empty string is allowed; per the summary, empty asks for a
			// newly generated set of WWN ids.
			if(wwnnBaseStr == null)
			{
				throw new ArgumentNullException("wwnnBaseStr is a required parameter.");
			}

			data.Add("wwnn_base_str", wwnnBaseStr);

			// precheck must be given explicitly; pass true for a what-if run and false to apply.
			if(precheck == null)
			{
				throw new ArgumentNullException("precheck is a required parameter.");
			}

			data.Add("precheck", precheck);
			response.Add("data", data);
			// This is the only action here that returns a result, parsed through a new wrapper of
			// the return type on each call.
			return (client as GroupMgmtClient).PostAction<NsFcConfigRegenerateReturn>(PATH, (String)data["id"], "regenerate", response, new DataWrapper<NsFcConfigRegenerateReturn>());
		}


		/// <summary>
		/// This action will put FC controller in HW upgrade mode. please use show command &#x27;fibrechannel_config summary&#x27; and select Free_To_Upgrade field for this action.
		/// </summary>
		/// <param name="id">
		/// Object id for FibreChannelConfig that needs to be put into hardware upgrade mode. This action is valid only if all FibreChannelConfig that will be upgraded and its peer are operational.
		/// </param>
		public void HwUpgrade(string id)
		{
			// Body is {"data": {"id": id}}, and the same id selects the action's target.
			var response = new Dictionary<string, object>();
			var data = new Dictionary<string, object>();

			if(id == null)
			{
				throw new ArgumentNullException("id is a required parameter.");
			}

			// Stored before it is read back as the target id, so the body and the target always
			// agree.
			data.Add("id", id);
			response.Add("data", data);
			(client as GroupMgmtClient).PostAction(PATH, (String)data["id"], "hw_upgrade", response);
		}

	}
}
