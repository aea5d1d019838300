/*
 * Manages arrays under v1/arrays. It offers list, get, create, update, delete and force-delete
 * calls, plus the failover, halt and reboot actions, all forwarded to a GroupMgmtClient. Action
 * methods build a request map holding the id and any set options, nest it under "data" and post it
 * with the action name against that id. The client given to the constructor must be a
 * GroupMgmtClient, since each call downcasts it with as. The element type is written fully
 * qualified throughout, because using System also brings System.Array into scope.
 */
using System;
using System.Collections.Generic;
using RestSharp;

namespace PelreRix.WS.V1
{
    public class ArrayObjectSet
	{
		 /// <summary>
		 /// Relative path for both the CRUD calls and the per-id actions of this class.
		 /// </summary>
		 protected static readonly string PATH = "v1/arrays";
        /// <summary>
        /// Fully qualified so the type is this namespace's Array and not System.Array. The single
        /// instance is shared by all ArrayObjectSet objects.
        /// </summary>
        protected static readonly DataWrapper<global::PelreRix.WS.V1.Array> RESPONSE_TYPE
        = new DataWrapper<global::PelreRix.WS.V1.Array>();
        protected static readonly DataListWrapper<global::PelreRix.WS.V1.Array> RESPONSE_LIST_TYPE
        = new DataListWrapper<global::PelreRix.WS.V1.Array>();
        protected IGroupMgmtClient client;
        public ArrayObjectSet(IGroupMgmtClient client)
        {
            this.client = client;
        }
        /// <summary>
        /// Returns only the Data list; details false asks for the default listing.
        /// </summary>
        public List<global::PelreRix.WS.V1.Array> GetObjectList(bool details = false)
        {
            DataListWrapper<global::PelreRix.WS.V1.Array> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, details);
            return dataListWrapper.Data;
        }
        public List<global::PelreRix.WS.V1.Array> GetObjectList(GetParams argGetParams)
        {
            DataListWrapper<global::PelreRix.WS.V1.Array> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return dataListWrapper.Data;
        }
        public List<global::PelreRix.WS.V1.Array> GetObjectList(HashSet<string> fields)
        {
            DataListWrapper<global::PelreRix.WS.V1.Array> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, fields);
            return dataListWrapper.Data;
        }
        public List<global::PelreRix.WS.V1.Array> GetObjectList(Dictionary<string, object> filter)
        {
            DataListWrapper<global::PelreRix.WS.V1.Array> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, filter);
            return dataListWrapper.Data;
        }
        public List<global::PelreRix.WS.V1.Array> GetObjectList(SearchFilter filter)
        {
            DataListWrapper<global::PelreRix.WS.V1.Array> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, filter);
            return dataListWrapper.Data;
        }
        public List<global::PelreRix.WS.V1.Array> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
        {
            DataListWrapper<global::PelreRix.WS.V1.Array> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, 
                fields,filter);
            return dataListWrapper.Data;
        }
        public List<global::PelreRix.WS.V1.Array> GetObjectList(HashSet<string> fields, SearchFilter filter)
        {
            DataListWrapper<global::PelreRix.WS.V1.Array> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE,
                fields,filter);
            return dataListWrapper.Data;
        }
        /// <summary>
        /// Returns the DataListWrapper itself rather than its Data, matching the other row-range
        /// overloads.
        /// </summary>
        public DataListWrapper<global::PelreRix.WS.V1.Array> GetObjectList(uint startRow, bool details = false)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, details);
        }
        /// <summary>
        /// Both bounds are unsigned and passed on as given. Their order is not checked here.
        /// </summary>
        public DataListWrapper<global::PelreRix.WS.V1.Array> GetObjectList(uint startRow, uint endRow, bool details = false)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        public DataListWrapper<global::PelreRix.WS.V1.Array> GetObjectList(uint startRow, HashSet<string> fields)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, fields);
        }
        public DataListWrapper<global::PelreRix.WS.V1.Array> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// The payload is taken from the lowercase data member of the single-object wrapper.
        /// </summary>
        public global::PelreRix.WS.V1.Array GetObject(string objectId)
        {
            DataWrapper<global::PelreRix.WS.V1.Array> dataWrapper
                = (client as GroupMgmtClient).Get(PATH, RESPONSE_TYPE, objectId);
            return dataWrapper.data; 
        }
		/// <summary>
		/// Posts to the collection path without an id and returns the created Array as parsed by
		/// the client.
		/// </summary>
		public global::PelreRix.WS.V1.Array CreateObject(global::PelreRix.WS.V1.Array thatobject)
        {
            return (client as GroupMgmtClient).Post(PATH, RESPONSE_TYPE, thatobject);
        }
		/// <summary>
		/// Goes through the client's Delete. ForceDeleteObject below is the separate path that uses
		/// ForceDelete instead.
		/// </summary>
		public void DeleteObject(string objectId)
		{
			(client as GroupMgmtClient).Delete(PATH, objectId);
		}
		/// <summary>
		/// Same target as DeleteObject, but routed to the client's ForceDelete method. The
		/// difference between the two requests lies in the client.
		/// </summary>
		public void ForceDeleteObject(string objectId)
        {
            (client as GroupMgmtClient).ForceDelete(PATH, objectId);
        }
		 /// <summary>
		 /// The array to change is chosen by objectId. The returned Array is what Put produces, not
		 /// the object passed in.
		 /// </summary>
		 public global::PelreRix.WS.V1.Array UpdateObject(global::PelreRix.WS.V1.Array thatobject, string objectId)
        {
            return (client as GroupMgmtClient).Put(PATH, RESPONSE_TYPE, thatobject,
                objectId);
        }
		
		/// <summary>
		/// force is added only when it has a value, so leaving it null omits the key entirely. For
		/// example, Failover("x", true) builds {"data": {"id": "x", "force": true}}, while
		/// Failover("x", null) builds {"data": {"id": "x"}}.
		/// </summary>
		public void Failover(string id, bool? force) {   
        Dictionary<string, object> wrappedRequest = new Dictionary<string, object>();
        Dictionary<string, object> request = new Dictionary<string, object>();
        // A null id throws before any request is built or sent.
        if (id == null) {
            throw new ArgumentNullException("id is a required parameter."); 
        }
        request.Add("id", id);
        if (force != null) {
            request.Add("force", force);
        }
        wrappedRequest.Add("data", request);
        (client as GroupMgmtClient).PostAction(PATH, (string) request["id"], "failover", wrappedRequest);
        }
		
		/// <summary>
		/// Takes no options: it posts {"data": {"id": id}} with the "halt" action and returns
		/// nothing.
		/// </summary>
		public void Halt(string id) {   
        Dictionary<string, object> wrappedRequest = new Dictionary<string, object>();
        Dictionary<string, object> request = new Dictionary<string, object>();
        if (id == null) {
            throw new ArgumentNullException("id is a required parameter."); 
        }
        request.Add("id", id);
        wrappedRequest.Add("data", request);
        (client as GroupMgmtClient).PostAction(PATH, (string) request["id"], "halt", wrappedRequest);
        }
		
		/// <summary>
		/// Identical in shape to Halt; only the "reboot" action name differs.
		/// </summary>
		public void Reboot(string id) {   
        Dictionary<string, object> wrappedRequest = new Dictionary<string, object>();
        Dictionary<string, object> request = new Dictionary<string, object>();
        if (id == null) {
            throw new ArgumentNullException("id is a required parameter."); 
        }
        request.Add("id", id);
        wrappedRequest.Add("data", request);
        (client as GroupMgmtClient).PostAction(PATH, (string) request["id"], "reboot", wrappedRequest);
        }
	}
}
