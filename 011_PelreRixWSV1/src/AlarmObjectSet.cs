/*
 * Exposes the alarm resource under v1/alarms by forwarding each call to the client held in the
 * client field, together with the shared PATH and a response wrapper whose type fixes what comes
 * back. The list and get overloads without a row range unwrap the result and return only its data.
 * The row-range overloads return the whole DataListWrapper. The action methods build an inner
 * request dictionary, nest it under a "data" key and post it, either against one alarm id or, for
 * bulk actions, against the collection path. Every call downcasts the client with as, so the
 * instance given to the constructor must be a GroupMgmtClient, or the cast yields null and the
 * call throws NullReferenceException.
 */
using System;
using System.Collections.Generic;
using RestSharp;

namespace PelreRix.WS.V1
{
    public class AlarmObjectSet
	{
		 /// <summary>
		 /// Relative path shared by every request this class makes. Actions are posted under it,
		 /// either with an alarm id or, for bulk actions, without one.
		 /// </summary>
		 protected static readonly string PATH = "v1/alarms";
        /// <summary>
        /// A single static instance shared by all AlarmObjectSet objects. It is handed to Get and
        /// Put so that those generic calls are bound to Alarm.
        /// </summary>
        protected static readonly DataWrapper<Alarm> RESPONSE_TYPE
        = new DataWrapper<Alarm>();
        protected static readonly DataListWrapper<Alarm> RESPONSE_LIST_TYPE
        = new DataListWrapper<Alarm>();
        /// <summary>
        /// Held as the interface but only ever used after a cast to GroupMgmtClient.
        /// </summary>
        protected IGroupMgmtClient client;
        public AlarmObjectSet(IGroupMgmtClient client)
        {
            this.client = client;
        }
        /// <summary>
        /// With the default details of false this sends the plain list request. The wrapper is
        /// discarded and only its Data list is returned.
        /// </summary>
        public List<Alarm> GetObjectList(bool details = false)
        {
            DataListWrapper<Alarm> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, details);
            return dataListWrapper.Data;
        }
        public List<Alarm> GetObjectList(GetParams argGetParams)
        {
            DataListWrapper<Alarm> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return dataListWrapper.Data;
        }
        /// <summary>
        /// Passing a bare null literal to GetObjectList does not compile, because several
        /// single-argument overloads take reference types and none is preferred.
        /// </summary>
        public List<Alarm> GetObjectList(HashSet<string> fields)
        {
            DataListWrapper<Alarm> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, fields);
            return dataListWrapper.Data;
        }
        /// <summary>
        /// Chosen over the SearchFilter overload only by the static type of the argument. A
        /// Dictionary&lt;string, object&gt; variable lands here even when it is empty.
        /// </summary>
        public List<Alarm> GetObjectList(Dictionary<string, object> filter)
        {
            DataListWrapper<Alarm> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, filter);
            return dataListWrapper.Data;
        }
        public List<Alarm> GetObjectList(SearchFilter filter)
        {
            DataListWrapper<Alarm> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, filter);
            return dataListWrapper.Data;
        }
        /// <summary>
        /// Combines field selection with a dictionary filter in one request. The pair of argument
        /// types picks between this overload and the SearchFilter one below.
        /// </summary>
        public List<Alarm> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
        {
            DataListWrapper<Alarm> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, 
                fields,filter);
            return dataListWrapper.Data;
        }
        public List<Alarm> GetObjectList(HashSet<string> fields, SearchFilter filter)
        {
            DataListWrapper<Alarm> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE,
                fields,filter);
            return dataListWrapper.Data;
        }
        /// <summary>
        /// Unlike the overloads above, this returns the DataListWrapper itself rather than its Data
        /// list. startRow is unsigned, so a negative start cannot be passed.
        /// </summary>
        public DataListWrapper<Alarm> GetObjectList(uint startRow, bool details = false)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, details);
        }
        /// <summary>
        /// Both bounds are uint and are forwarded as given. This method does not check that
        /// startRow is not greater than endRow.
        /// </summary>
        public DataListWrapper<Alarm> GetObjectList(uint startRow, uint endRow, bool details = false)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        public DataListWrapper<Alarm> GetObjectList(uint startRow, HashSet<string> fields)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, fields);
        }
        public DataListWrapper<Alarm> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// The single-object wrapper exposes its payload through the lowercase data member, while
        /// the list wrapper uses Data.
        /// </summary>
        public Alarm GetObject(string objectId)
        {
            DataWrapper<Alarm> dataWrapper
                = (client as GroupMgmtClient).Get(PATH, RESPONSE_TYPE, objectId);
            return dataWrapper.data; 
        }
		/// <summary>
		/// Returns nothing, so whatever the client does with the response is not visible to the
		/// caller.
		/// </summary>
		public void DeleteObject(string objectId)
		{
			(client as GroupMgmtClient).Delete(PATH, objectId);
		}
		 /// <summary>
		 /// Sends thatobject to PATH with objectId and returns what Put gives back. It does not use
		 /// any id stored inside thatobject.
		 /// </summary>
		 public Alarm UpdateObject(Alarm thatobject, string objectId)
        {
            return (client as GroupMgmtClient).Put(PATH, RESPONSE_TYPE, thatobject,
                objectId);
        }
		
		/// <summary>
		/// The optional reminder settings are added only when they have a value, so an unset option
		/// is left out of the request rather than sent as null. For example, Acknowledge("a1", 5,
		/// null) builds {"data": {"id": "a1", "remind_every": 5}}.
		/// </summary>
		public void Acknowledge(string id, long? remindEvery, NsPeriodUnit? remindEveryUnit) {   
        Dictionary<string, object> wrappedRequest = new Dictionary<string, object>();
        Dictionary<string, object> request = new Dictionary<string, object>();
        // The id is checked only after both dictionaries are created. A null id therefore throws
        // before any request is sent.
        if (id == null) {
            throw new ArgumentNullException("id is a required parameter."); 
        }
        request.Add("id", id);
        if (remindEvery != null) {
            request.Add("remind_every", remindEvery);
        }
        if (remindEveryUnit != null) {
            request.Add("remind_every_unit", remindEveryUnit);
        }
        // The nesting under "data" is what gets posted. The id is also read back from the inner
        // map to build the action target.
        wrappedRequest.Add("data", request);
        (client as GroupMgmtClient).PostAction(PATH, (string) request["id"], "acknowledge", wrappedRequest);
        }
		
		/// <summary>
		/// Same shape as Acknowledge but with no options: the body is {"data": {"id": id}}, posted
		/// with the "unacknowledge" action.
		/// </summary>
		public void Unacknowledge(string id) {   
        Dictionary<string, object> wrappedRequest = new Dictionary<string, object>();
        Dictionary<string, object> request = new Dictionary<string, object>();
        if (id == null) {
            throw new ArgumentNullException("id is a required parameter."); 
        }
        request.Add("id", id);
        wrappedRequest.Add("data", request);
        (client as GroupMgmtClient).PostAction(PATH, (string) request["id"], "unacknowledge", wrappedRequest);
        }
		
		/// <summary>
		/// Uses the generic PostAction with a fresh DataWrapper so that the response is returned as
		/// NsAlarmCountSummaryReturn instead of being discarded.
		/// </summary>
		public NsAlarmCountSummaryReturn GetSummary(string id) {   
        Dictionary<string, object> wrappedRequest = new Dictionary<string, object>();
        Dictionary<string, object> request = new Dictionary<string, object>();
        if (id == null) {
            throw new ArgumentNullException("id is a required parameter."); 
        }
        request.Add("id", id);
        wrappedRequest.Add("data", request);
        return (client as GroupMgmtClient).PostAction<NsAlarmCountSummaryReturn>(PATH, (string) request["id"], "get_summary", wrappedRequest, new DataWrapper<NsAlarmCountSummaryReturn>());
        }
		
		/// <summary>
		/// Bulk actions carry no single id and go through PostBulkAction on the collection path.
		/// Only a null list is rejected; an empty list is still wrapped and sent.
		/// </summary>
		public NsResponse BulkAsyncAcknowledge(List<NsAlarmAck> list) {   
        Dictionary<string, object> wrappedRequest = new Dictionary<string, object>();
        Dictionary<string, object> request = new Dictionary<string, object>();
        if (list == null) {
            throw new ArgumentNullException("list is a required parameter."); 
        }
        request.Add("list", list);
        wrappedRequest.Add("data", request);
        return (client as GroupMgmtClient).PostBulkAction<NsResponse>(PATH, "bulk_async_acknowledge", wrappedRequest, new DataWrapper<NsResponse>());
        }
		
		/// <summary>
		/// Takes NsObjectWithID items rather than NsAlarmAck, so each entry supplies only an
		/// identifier. The list is posted as "bulk_async_unacknowledge".
		/// </summary>
		public NsResponse BulkAsyncUnacknowledge(List<NsObjectWithID> list) {   
        Dictionary<string, object> wrappedRequest = new Dictionary<string, object>();
        Dictionary<string, object> request = new Dictionary<string, object>();
        if (list == null) {
            throw new ArgumentNullException("list is a required parameter."); 
        }
        request.Add("list", list);
        wrappedRequest.Add("data", request);
        return (client as GroupMgmtClient).PostBulkAction<NsResponse>(PATH, "bulk_async_unacknowledge", wrappedRequest, new DataWrapper<NsResponse>());
        }
		
		/// <summary>
		/// Posts NsAlarmUpdateAttr entries as "bulk_async_update". The NsResponse returned is
		/// whatever the client parses from the reply.
		/// </summary>
		public NsResponse BulkAsyncUpdate(List<NsAlarmUpdateAttr> list) {   
        Dictionary<string, object> wrappedRequest = new Dictionary<string, object>();
        Dictionary<string, object> request = new Dictionary<string, object>();
        if (list == null) {
            throw new ArgumentNullException("list is a required parameter."); 
        }
        request.Add("list", list);
        wrappedRequest.Add("data", request);
        return (client as GroupMgmtClient).PostBulkAction<NsResponse>(PATH, "bulk_async_update", wrappedRequest, new DataWrapper<NsResponse>());
        }
		
		/// <summary>
		/// Same request shape as BulkAsyncUnacknowledge, differing only in the "bulk_async_delete"
		/// action name.
		/// </summary>
		public NsResponse BulkAsyncDelete(List<NsObjectWithID> list) {   
        Dictionary<string, object> wrappedRequest = new Dictionary<string, object>();
        Dictionary<string, object> request = new Dictionary<string, object>();
        if (list == null) {
            throw new ArgumentNullException("list is a required parameter."); 
        }
        request.Add("list", list);
        wrappedRequest.Add("data", request);
        return (client as GroupMgmtClient).PostBulkAction<NsResponse>(PATH, "bulk_async_delete", wrappedRequest, new DataWrapper<NsResponse>());
        }
	}
}
