using PelreRix;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Web;

namespace PelreRix.WS.V1 {
	/// <summary>
	/// Wraps the "v1/events" endpoint: listing, lookup and creation, with no update or delete.
	/// </summary>
	public class EventObjectSet {

		/// <summary>
		/// Relative path for event requests.
		/// </summary>
		protected static readonly string PATH = "v1/events";
		protected static readonly DataWrapper<Event> RESPONSE_TYPE = new DataWrapper<Event>();
		protected static readonly DataListWrapper<Event> RESPONSE_LIST_TYPE = new DataListWrapper<Event>();
		protected IGroupMgmtClient client;
		public EventObjectSet (IGroupMgmtClient client) {
			this.client = client;
		}

		/// <summary>
		/// Retrieves an array of event objects.
		/// </summary>
		/// <param name="details">
		/// </param>
		public List<Event> GetObjectList(bool details = false)
		{
			// Returns only the Data list of the list wrapper.
			var result = (client as GroupMgmtClient).List<Event>(PATH, RESPONSE_LIST_TYPE, details);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of event objects.
		/// </summary>
		/// <param name="argGetParams">
		/// </param>
		public List<Event> GetObjectList(GetParams argGetParams)
		{
			var result = (client as GroupMgmtClient).List<Event>(PATH, RESPONSE_LIST_TYPE, argGetParams);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of event objects.
		/// </summary>
		/// <param name="fields">
		/// </param>
		public List<Event> GetObjectList(HashSet<string> fields)
		{
			var result = (client as GroupMgmtClient).List<Event>(PATH, RESPONSE_LIST_TYPE, fields);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of event objects.
		/// </summary>
		/// <param name="filter">
		/// </param>
		public List<Event> GetObjectList(Dictionary<string, object> filter)
		{
			var result = (client as GroupMgmtClient).List<Event>(PATH, RESPONSE_LIST_TYPE, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of event objects.
		/// </summary>
		/// <param name="filter">
		/// </param>
		public List<Event> GetObjectList(SearchFilter filter)
		{
			var result = (client as GroupMgmtClient).List<Event>(PATH, RESPONSE_LIST_TYPE, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of event objects.
		/// </summary>
		/// <param name="fields">
		/// </param>
		/// <param name="filter">
		/// </param>
		public List<Event> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
		{
			var result = (client as GroupMgmtClient).List<Event>(PATH, RESPONSE_LIST_TYPE, fields, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of event objects.
		/// </summary>
		/// <param name="fields">
		/// </param>
		/// <param name="filter">
		/// </param>
		public List<Event> GetObjectList(HashSet<string> fields, SearchFilter filter)
		{
			var result = (client as GroupMgmtClient).List<Event>(PATH, RESPONSE_LIST_TYPE, fields, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of event objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="details">
		/// </param>
		public DataListWrapper<Event> GetObjectList(uint startRow, bool details = false)
		{
			// Paged overloads return the wrapper with its Data list and paging information.
			return (client as GroupMgmtClient).List<Event>(PATH, RESPONSE_LIST_TYPE, startRow, details);
		}

		/// <summary>
		/// Retrieves an array of event objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="endRow">
		/// Last object to return in the array.
		/// </param>
		/// <param name="details">
		/// </param>
		public DataListWrapper<Event> GetObjectList(uint startRow, uint endRow, bool details = false)
		{
			return (client as GroupMgmtClient).List<Event>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
		}

		/// <summary>
		/// Retrieves an array of event objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="fields">
		/// </param>
		public DataListWrapper<Event> GetObjectList(uint startRow, HashSet<string> fields)
		{
			return (client as GroupMgmtClient).List<Event>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
		}

		/// <summary>
		/// Retrieves an array of event objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="endRow">
		/// Last object to return in the array.
		/// </param>
		/// <param name="fields">
		/// </param>
		public DataListWrapper<Event> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
		{
			return (client as GroupMgmtClient).List<Event>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
		}


		/// <summary>
		/// Retrieves a specific event object.
		/// </summary>
		/// <param name="objectId">
		/// Object ID
		/// </param>
		public Event GetObject(string objectId)
		{
			// Returns the inner data of the single-object wrapper.
			var result = (client as GroupMgmtClient).Get<Event>(PATH, RESPONSE_TYPE, objectId);
			return result.data;
		}



		/// <summary>
		/// Creates a new event object.
		/// </summary>
		/// <param name="thatobject">
		/// </param>
		public Event CreateObject(Event thatobject)
		{
			// Returns the created event as parsed from the reply.
			return (client as GroupMgmtClient).Post<Event>(PATH, RESPONSE_TYPE, thatobject);
		}

	}
}
