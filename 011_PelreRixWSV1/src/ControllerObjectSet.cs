using PelreRix;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Web;

namespace PelreRix.WS.V1 {
	/// <summary>
	/// Wraps the "v1/controllers" endpoint: read-only listing and lookup, plus the halt and reboot
	/// actions.
	/// </summary>
	public class ControllerObjectSet {

		/// <summary>
		/// Relative path; the action name is appended to this path together with the controller id.
		/// </summary>
		protected static readonly string PATH = "v1/controllers";
		protected static readonly DataWrapper<Controller> RESPONSE_TYPE = new DataWrapper<Controller>();
		protected static readonly DataListWrapper<Controller> RESPONSE_LIST_TYPE = new DataListWrapper<Controller>();
		protected IGroupMgmtClient client;
		public ControllerObjectSet (IGroupMgmtClient client) {
			this.client = client;
		}

		/// <summary>
		/// Retrieves an array of controller objects.
		/// </summary>
		/// <param name="details">
		/// </param>
		public List<Controller> GetObjectList(bool details = false)
		{
			// Returns only the Data list; use a startRow overload to keep the paging wrapper.
			var result = (client as GroupMgmtClient).List<Controller>(PATH, RESPONSE_LIST_TYPE, details);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of controller objects.
		/// </summary>
		/// <param name="argGetParams">
		/// </param>
		public List<Controller> GetObjectList(GetParams argGetParams)
		{
			var result = (client as GroupMgmtClient).List<Controller>(PATH, RESPONSE_LIST_TYPE, argGetParams);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of controller objects.
		/// </summary>
		/// <param name="fields">
		/// </param>
		public List<Controller> GetObjectList(HashSet<string> fields)
		{
			var result = (client as GroupMgmtClient).List<Controller>(PATH, RESPONSE_LIST_TYPE, fields);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of controller objects.
		/// </summary>
		/// <param name="filter">
		/// </param>
		public List<Controller> GetObjectList(Dictionary<string, object> filter)
		{
			var result = (client as GroupMgmtClient).List<Controller>(PATH, RESPONSE_LIST_TYPE, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of controller objects.
		/// </summary>
		/// <param name="filter">
		/// </param>
		public List<Controller> GetObjectList(SearchFilter filter)
		{
			var result = (client as GroupMgmtClient).List<Controller>(PATH, RESPONSE_LIST_TYPE, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of controller objects.
		/// </summary>
		/// <param name="fields">
		/// </param>
		/// <param name="filter">
		/// </param>
		public List<Controller> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
		{
			var result = (client as GroupMgmtClient).List<Controller>(PATH, RESPONSE_LIST_TYPE, fields, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of controller objects.
		/// </summary>
		/// <param name="fields">
		/// </param>
		/// <param name="filter">
		/// </param>
		public List<Controller> GetObjectList(HashSet<string> fields, SearchFilter filter)
		{
			// Both the fields set and the filter are sent with this request.
			var result = (client as GroupMgmtClient).List<Controller>(PATH, RESPONSE_LIST_TYPE, fields, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of controller objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="details">
		/// </param>
		public DataListWrapper<Controller> GetObjectList(uint startRow, bool details = false)
		{
			// Paged overloads return the wrapper rather than just its Data list.
			return (client as GroupMgmtClient).List<Controller>(PATH, RESPONSE_LIST_TYPE, startRow, details);
		}

		/// <summary>
		/// Retrieves an array of controller objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="endRow">
		/// Last object to return in the array.
		/// </param>
		/// <param name="details">
		/// </param>
		public DataListWrapper<Controller> GetObjectList(uint startRow, uint endRow, bool details = false)
		{
			return (client as GroupMgmtClient).List<Controller>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
		}

		/// <summary>
		/// Retrieves an array of controller objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="fields">
		/// </param>
		public DataListWrapper<Controller> GetObjectList(uint startRow, HashSet<string> fields)
		{
			return (client as GroupMgmtClient).List<Controller>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
		}

		/// <summary>
		/// Retrieves an array of controller objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="endRow">
		/// Last object to return in the array.
		/// </param>
		/// <param name="fields">
		/// </param>
		public DataListWrapper<Controller> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
		{
			return (client as GroupMgmtClient).List<Controller>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
		}


		/// <summary>
		/// Retrieves a specific controller object.
		/// </summary>
		/// <param name="objectId">
		/// Object ID
		/// </param>
		public Controller GetObject(string objectId)
		{
			// Returns the inner data of the single-object wrapper.
			var result = (client as GroupMgmtClient).Get<Controller>(PATH, RESPONSE_TYPE, objectId);
			return result.data;
		}


		/// <summary>
		/// Abruptly halts the controller specified.
		/// </summary>
		/// <param name="id">
		/// Object ID of controller to halt
		/// </param>
		public void Halt(string id)
		{
			// The request body is {"data": {"id": id}}; the same id also selects the action's
			// target below.
			var response = new Dictionary<string, object>();
			var data = new Dictionary<string, object>();

			// The null check comes before the Add, so a null id never reaches the body or the
			// PostAction call.
			if(id == null)
			{
				throw new ArgumentNullException("id is a required parameter.");
			}

			// id is stored in the body first and then read back as the target id, so the two
			// always agree.
			data.Add("id", id);
			response.Add("data", data);
			(client as GroupMgmtClient).PostAction(PATH, (String)data["id"], "halt", response);
		}


		/// <summary>
		/// Gracefully reboot the controller specified.
		/// </summary>
		/// <param name="id">
		/// Object ID of controller to reboot
		/// </param>
		public void Reboot(string id)
		{
			// Same body layout as Halt; only the action name differs.
			var response = new Dictionary<string, object>();
			var data = new Dictionary<string, object>();

			if(id == null)
			{
				throw new ArgumentNullException("id is a required parameter.");
			}

			// Reading data["id"] back for the target works because it was added on this line.
			data.Add("id", id);
			response.Add("data", data);
			(client as GroupMgmtClient).PostAction(PATH, (String)data["id"], "reboot", response);
		}

	}
}
