/*
 * Provides typed calls for protocol endpoints under "v1/protocol_endpoints". Each call casts the
 * stored client to GroupMgmtClient and forwards the fixed path, a shared static response template
 * and the arguments. The plain list overloads return Data, and the start-row overloads return the
 * wrapper. Single-object methods get, create, delete and update by id.
 */
using System;
using System.Collections.Generic;


namespace PelreRix.WS.V1
{
    public class ProtocolEndpointObjectSet
    {	
		/// <summary>
		/// Each method casts this to GroupMgmtClient, so it must be one at run time; null is not
		/// rejected here and fails at the first call.
		/// </summary>
		protected IGroupMgmtClient client;
		public ProtocolEndpointObjectSet(IGroupMgmtClient client) {
			this.client = client;
		}
		
		
		protected static readonly string PATH = "v1/protocol_endpoints";
		
		
		/// <summary>
		/// Static, so every instance and every call reuses these two template objects.
		/// </summary>
		protected static readonly DataWrapper<ProtocolEndpoint> RESPONSE_TYPE = new DataWrapper<ProtocolEndpoint>();
		protected static readonly DataListWrapper<ProtocolEndpoint> RESPONSE_LIST_TYPE = new DataListWrapper<ProtocolEndpoint>();
		
		#region Get List
		/// <summary>
		/// Chosen when no arguments are given; a single null argument is ambiguous among the
		/// reference-type overloads unless cast.
		/// </summary>
		public List<ProtocolEndpoint> GetObjectList(bool details = false) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, details).Data;
		}
		
		public List<ProtocolEndpoint> GetObjectList(GetParams argGetParams) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, argGetParams).Data;
		}
		
		public List<ProtocolEndpoint> GetObjectList(HashSet<string> fields) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, fields).Data;
		}
		
		public List<ProtocolEndpoint> GetObjectList(Dictionary<string, System.Object> filter) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, filter).Data;
		}
		
		public List<ProtocolEndpoint> GetObjectList(SearchFilter filter) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, filter).Data;
		}
		
		public List<ProtocolEndpoint> GetObjectList(HashSet<string> fields, Dictionary<string, System.Object> filter) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, fields, filter).Data;
		}
		
		/// <summary>
		/// Both the fields set and the filter are passed to the client.
		/// </summary>
		public List<ProtocolEndpoint> GetObjectList(HashSet<string> fields, SearchFilter filter) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, fields, filter).Data;
		}
		
		/// <summary>
		/// Unlike the overloads above, these return the wrapper rather than its Data list.
		/// </summary>
		public DataListWrapper<ProtocolEndpoint> GetObjectList(uint startRow, bool details = false) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, details);
		}
		
		public DataListWrapper<ProtocolEndpoint> GetObjectList(uint startRow, uint endRow, bool details = false) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
		}
		
		public DataListWrapper<ProtocolEndpoint> GetObjectList(uint startRow, HashSet<string> fields) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, fields);
		}
		
		public DataListWrapper<ProtocolEndpoint> GetObjectList(uint startRow, uint endRow, HashSet<string> fields) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
		}
		
		#endregion	
		#region Get, Create, Delete and Update
		public ProtocolEndpoint GetObject(string objectId) {
			// Takes the lower-case data member of the returned wrapper, while the list calls use
			// Data.
			return ((GroupMgmtClient)client).Get(PATH, RESPONSE_TYPE, objectId).data;
		}		
		
		
		public ProtocolEndpoint CreateObject(ProtocolEndpoint thatobject) {
			// Post returns the ProtocolEndpoint directly.
			return ((GroupMgmtClient)client).Post(PATH, RESPONSE_TYPE, thatobject);
		}
		
		public void DeleteObject(string objectId) {
			((GroupMgmtClient)client).Delete(PATH, objectId);
		}
		
		
		public ProtocolEndpoint UpdateObject(ProtocolEndpoint thatobject, string objectId) {
			return ((GroupMgmtClient)client).Put(PATH, RESPONSE_TYPE, thatobject, objectId);
		}		
		#endregion

    }
}
