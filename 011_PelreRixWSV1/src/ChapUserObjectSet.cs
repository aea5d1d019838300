using PelreRix;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Web;

namespace PelreRix.WS.V1 {
	/// <summary>
	/// Wraps the "v1/chap_users" endpoint with the same list, get, create, update and delete calls
	/// as the other object sets.
	/// </summary>
	public class ChapUserObjectSet {

		/// <summary>
		/// Relative path for CHAP user requests.
		/// </summary>
		protected static readonly string PATH = "v1/chap_users";
		protected static readonly DataWrapper<ChapUser> RESPONSE_TYPE = new DataWrapper<ChapUser>();
		protected static readonly DataListWrapper<ChapUser> RESPONSE_LIST_TYPE = new DataListWrapper<ChapUser>();
		protected IGroupMgmtClient client;
		public ChapUserObjectSet (IGroupMgmtClient client) {
			this.client = client;
		}

		/// <summary>
		/// Retrieves an array of CHAP user objects.
		/// </summary>
		/// <param name="details">
		/// </param>
		public List<ChapUser> GetObjectList(bool details = false)
		{
			var result = (client as GroupMgmtClient).List<ChapUser>(PATH, RESPONSE_LIST_TYPE, details);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of CHAP user objects.
		/// </summary>
		/// <param name="argGetParams">
		/// </param>
		public List<ChapUser> GetObjectList(GetParams argGetParams)
		{
			var result = (client as GroupMgmtClient).List<ChapUser>(PATH, RESPONSE_LIST_TYPE, argGetParams);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of CHAP user objects.
		/// </summary>
		/// <param name="fields">
		/// </param>
		public List<ChapUser> GetObjectList(HashSet<string> fields)
		{
			var result = (client as GroupMgmtClient).List<ChapUser>(PATH, RESPONSE_LIST_TYPE, fields);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of CHAP user objects.
		/// </summary>
		/// <param name="filter">
		/// </param>
		public List<ChapUser> GetObjectList(Dictionary<string, object> filter)
		{
			var result = (client as GroupMgmtClient).List<ChapUser>(PATH, RESPONSE_LIST_TYPE, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of CHAP user objects.
		/// </summary>
		/// <param name="filter">
		/// </param>
		public List<ChapUser> GetObjectList(SearchFilter filter)
		{
			var result = (client as GroupMgmtClient).List<ChapUser>(PATH, RESPONSE_LIST_TYPE, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of CHAP user objects.
		/// </summary>
		/// <param name="fields">
		/// </param>
		/// <param name="filter">
		/// </param>
		public List<ChapUser> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
		{
			var result = (client as GroupMgmtClient).List<ChapUser>(PATH, RESPONSE_LIST_TYPE, fields, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of CHAP user objects.
		/// </summary>
		/// <param name="fields">
		/// </param>
		/// <param name="filter">
		/// </param>
		public List<ChapUser> GetObjectList(HashSet<string> fields, SearchFilter filter)
		{
			var result = (client as GroupMgmtClient).List<ChapUser>(PATH, RESPONSE_LIST_TYPE, fields, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of CHAP user objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="details">
		/// </param>
		public DataListWrapper<ChapUser> GetObjectList(uint startRow, bool details = false)
		{
			return (client as GroupMgmtClient).List<ChapUser>(PATH, RESPONSE_LIST_TYPE, startRow, details);
		}

		/// <summary>
		/// Retrieves an array of CHAP user objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="endRow">
		/// Last object to return in the array.
		/// </param>
		/// <param name="details">
		/// </param>
		public DataListWrapper<ChapUser> GetObjectList(uint startRow, uint endRow, bool details = false)
		{
			return (client as GroupMgmtClient).List<ChapUser>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
		}

		/// <summary>
		/// Retrieves an array of CHAP user objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="fields">
		/// </param>
		public DataListWrapper<ChapUser> GetObjectList(uint startRow, HashSet<string> fields)
		{
			return (client as GroupMgmtClient).List<ChapUser>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
		}

		/// <summary>
		/// Retrieves an array of CHAP user objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="endRow">
		/// Last object to return in the array.
		/// </param>
		/// <param name="fields">
		/// </param>
		public DataListWrapper<ChapUser> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
		{
			return (client as GroupMgmtClient).List<ChapUser>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
		}


		/// <summary>
		/// Retrieves a specific CHAP user object.
		/// </summary>
		/// <param name="objectId">
		/// Object ID
		/// </param>
		public ChapUser GetObject(string objectId)
		{
			var result = (client as GroupMgmtClient).Get<ChapUser>(PATH, RESPONSE_TYPE, objectId);
			return result.data;
		}



		/// <summary>
		/// Creates a new CHAP user object.
		/// </summary>
		/// <param name="thatobject">
		/// </param>
		public ChapUser CreateObject(ChapUser thatobject)
		{
			// Returns the created user as parsed from the service reply.
			return (client as GroupMgmtClient).Post<ChapUser>(PATH, RESPONSE_TYPE, thatobject);
		}

		/// <summary>
		/// Deletes a given CHAP user object.
		/// </summary>
		/// <param name="objectId">
		/// Object ID
		/// </param>
		public void DeleteObject(string objectId)
		{
			(client as GroupMgmtClient).Delete(PATH, objectId);
		}

		/// <summary>
		/// Updates a given CHAP user. This action can only rename the CHAP user.
		/// </summary>
		/// <param name="thatobject">
		/// </param>
		/// <param name="objectId">
		/// Object ID
		/// </param>
		public ChapUser UpdateObject(ChapUser thatobject, string objectId)
		{
			// Per the summary, only a rename takes effect through this update.
			return (client as GroupMgmtClient).Put<ChapUser>(PATH, RESPONSE_TYPE, thatobject, objectId);
		}

		/// <summary>
		/// Synchronized locks on this instance, so concurrent CreateRandom calls on the same object
		/// set run one at a time.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ChapUser CreateRandom()
		{
		   // A new GUID string is used as the name, so repeated calls produce distinct names.
		   Guid g = Guid.NewGuid();
		   string name = g.ToString();
		   // The password is the first 12 characters of a second GUID string, for example
		   // "3f2a9c1e-7b4". That is 8 hex digits, a hyphen and 3 more hex digits.
		   ChapUser chapuser = new ChapUser(){ Name = name, Password = Guid.NewGuid().ToString().Substring(0,12)};
		   GroupMgmtClient grpmgmtclient = client as GroupMgmtClient;
		   // The reply from the create call is discarded; the new user is looked up again by name
		   // below.
		   grpmgmtclient.Post<ChapUser>(PATH, RESPONSE_TYPE, chapuser);
		   // Fetches the full unpaged list and returns the first entry whose name matches exactly,
		   // using an ordinal comparison.
		   foreach(ChapUser item in GetObjectList(false))
		   {
			  if (String.Compare(item.Name, name) == 0)
			  {
				 return item;
			  }
		   }   
		   // Returns null when no listed user carries the new name.
		   return null;
		}

	}
}
