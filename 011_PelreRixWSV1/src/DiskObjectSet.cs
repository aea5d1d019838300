using PelreRix;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Web;

namespace PelreRix.WS.V1 {
	/// <summary>
	/// Wraps the "v1/disks" endpoint: listing, lookup and two update paths.
	/// </summary>
	public class DiskObjectSet {

		/// <summary>
		/// Relative path for disk requests.
		/// </summary>
		protected static readonly string PATH = "v1/disks";
		protected static readonly DataWrapper<Disk> RESPONSE_TYPE = new DataWrapper<Disk>();
		protected static readonly DataListWrapper<Disk> RESPONSE_LIST_TYPE = new DataListWrapper<Disk>();
		protected IGroupMgmtClient client;
		public DiskObjectSet (IGroupMgmtClient client) {
			this.client = client;
		}

		/// <summary>
		/// Retrieves an array of disk objects.
		/// </summary>
		/// <param name="details">
		/// </param>
		public List<Disk> GetObjectList(bool details = false)
		{
			// Returns only the Data list of the list wrapper.
			var result = (client as GroupMgmtClient).List<Disk>(PATH, RESPONSE_LIST_TYPE, details);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of disk objects.
		/// </summary>
		/// <param name="argGetParams">
		/// </param>
		public List<Disk> GetObjectList(GetParams argGetParams)
		{
			var result = (client as GroupMgmtClient).List<Disk>(PATH, RESPONSE_LIST_TYPE, argGetParams);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of disk objects.
		/// </summary>
		/// <param name="fields">
		/// </param>
		public List<Disk> GetObjectList(HashSet<string> fields)
		{
			var result = (client as GroupMgmtClient).List<Disk>(PATH, RESPONSE_LIST_TYPE, fields);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of disk objects.
		/// </summary>
		/// <param name="filter">
		/// </param>
		public List<Disk> GetObjectList(Dictionary<string, object> filter)
		{
			var result = (client as GroupMgmtClient).List<Disk>(PATH, RESPONSE_LIST_TYPE, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of disk objects.
		/// </summary>
		/// <param name="filter">
		/// </param>
		public List<Disk> GetObjectList(SearchFilter filter)
		{
			var result = (client as GroupMgmtClient).List<Disk>(PATH, RESPONSE_LIST_TYPE, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of disk objects.
		/// </summary>
		/// <param name="fields">
		/// </param>
		/// <param name="filter">
		/// </param>
		public List<Disk> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
		{
			var result = (client as GroupMgmtClient).List<Disk>(PATH, RESPONSE_LIST_TYPE, fields, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of disk objects.
		/// </summary>
		/// <param name="fields">
		/// </param>
		/// <param name="filter">
		/// </param>
		public List<Disk> GetObjectList(HashSet<string> fields, SearchFilter filter)
		{
			var result = (client as GroupMgmtClient).List<Disk>(PATH, RESPONSE_LIST_TYPE, fields, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of disk objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="details">
		/// </param>
		public DataListWrapper<Disk> GetObjectList(uint startRow, bool details = false)
		{
			// Paged overloads return the whole wrapper so paging information stays available.
			return (client as GroupMgmtClient).List<Disk>(PATH, RESPONSE_LIST_TYPE, startRow, details);
		}

		/// <summary>
		/// Retrieves an array of disk objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="endRow">
		/// Last object to return in the array.
		/// </param>
		/// <param name="details">
		/// </param>
		public DataListWrapper<Disk> GetObjectList(uint startRow, uint endRow, bool details = false)
		{
			return (client as GroupMgmtClient).List<Disk>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
		}

		/// <summary>
		/// Retrieves an array of disk objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="fields">
		/// </param>
		public DataListWrapper<Disk> GetObjectList(uint startRow, HashSet<string> fields)
		{
			return (client as GroupMgmtClient).List<Disk>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
		}

		/// <summary>
		/// Retrieves an array of disk objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="endRow">
		/// Last object to return in the array.
		/// </param>
		/// <param name="fields">
		/// </param>
		public DataListWrapper<Disk> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
		{
			return (client as GroupMgmtClient).List<Disk>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
		}


		/// <summary>
		/// Retrieves a specific disk object.
		/// </summary>
		/// <param name="objectId">
		/// Object ID
		/// </param>
		public Disk GetObject(string objectId)
		{
			// Returns the inner data of the single-object wrapper.
			var result = (client as GroupMgmtClient).Get<Disk>(PATH, RESPONSE_TYPE, objectId);
			return result.data;
		}


		/// <summary>
		/// Updates the specified disk object. The &#x60;requestType&#x60; query parameter is optional, and is used to protect against data corruption.
		/// </summary>
		/// <param name="thatobject">
		/// </param>
		/// <param name="objectId">
		/// Object ID
		/// </param>
		public Disk UpdateObject(Disk thatobject, string objectId)
		{
			// Plain update through Put; use ForceUpdateObject for the forced variant.
			return (client as GroupMgmtClient).Put<Disk>(PATH, RESPONSE_TYPE, thatobject, objectId);
		}




		/// <summary>
		/// Updates the specified disk object. The &#x60;requestType&#x60; query parameter is optional, and is used to protect against data corruption.
		/// </summary>
		/// <param name="thatobject">
		/// </param>
		/// <param name="objectId">
		/// Object ID
		/// </param>
		public Disk ForceUpdateObject(Disk thatobject, string objectId)
		{
			// Same arguments as UpdateObject, but sent through the client's ForcePut.
			return (client as GroupMgmtClient).ForcePut<Disk>(PATH, RESPONSE_TYPE, thatobject, objectId);
		}

	}
}
