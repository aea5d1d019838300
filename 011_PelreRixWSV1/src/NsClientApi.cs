using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using System.Web.Script.Serialization;
using RestSharp;

namespace PelreRix.WS.V1 {
  /* 
   *
   *  Object Sets 
   *
   */

    /// <summary>
    /// Access Group Resource
    /// The access group resource allows the client to interact with a list of initiators.
    /// </summary>
    public class InitiatorGroupObjectSet
    {
        protected IGroupMgmtClient client;
        protected static readonly string PATH = "v1/initiator_groups";
        /// <summary>
        /// These wrapper instances are static and shared by every InitiatorGroupObjectSet in the
        /// process. They are handed to the client as response type tokens on each call. Nothing in
        /// this class writes to them, so they act as constants across threads.
        /// </summary>
        protected static readonly DataWrapper<InitiatorGroup> RESPONSE_TYPE = new DataWrapper<InitiatorGroup>();
        protected static readonly DataListWrapper<InitiatorGroup> RESPONSE_LIST_TYPE = new DataListWrapper<InitiatorGroup>();
        /// <summary>
        /// The client is stored without a null or type check. Failures surface only when a method
        /// first uses it.
        /// </summary>
        public InitiatorGroupObjectSet(IGroupMgmtClient client) 
        {
            this.client = client;
        }
    
        /// <summary>
        /// List the access objects
        /// To view the list of access objects, perform a GET operation on the access resource.
        /// </summary>
        /// <param name="details">Enable the details flag to display the extended list of attributes for an access object.</param>
        public List<InitiatorGroup> GetObjectList(bool details = false) {
            // Every call casts the stored interface to GroupMgmtClient at call time. Any other
            // IGroupMgmtClient passes the constructor but throws InvalidCastException here. A null
            // client throws NullReferenceException on the first call instead. This overload
            // returns only the Data list, so any paging fields in the wrapper are dropped.
            DataListWrapper<InitiatorGroup> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, details);
            return _retval.Data;
        }
        

        /// <summary>
        /// List the access objects
        /// To view the list of access objects, perform a GET operation on the access resource.
        /// </summary>
        public List<InitiatorGroup> GetObjectList(GetParams argGetParams) {
            DataListWrapper<InitiatorGroup> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return _retval.Data;
        }

        /// <summary>
        /// List the access objects
        /// To view the list of access objects, perform a GET operation on the access resource.
        /// </summary>
        public List<InitiatorGroup> GetObjectList(HashSet<string> fields) {
            DataListWrapper<InitiatorGroup> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, fields);
            return _retval.Data;
        }
        /// <summary>
        /// List the access objects
        /// To view the list of access objects, perform a GET operation on the access resource.
        /// </summary>
        public List<InitiatorGroup> GetObjectList(Dictionary<string, object> filter) {
            DataListWrapper<InitiatorGroup> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, filter);
            return _retval.Data;
        }
        /// <summary>
        /// List the access objects
        /// To view the list of access objects, perform a GET operation on the access resource.
        /// </summary>
        public List<InitiatorGroup> GetObjectList(SearchFilter filter) {
            DataListWrapper<InitiatorGroup> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, filter);
            return _retval.Data;
        }
        /// <summary>
        /// List the access objects
        /// To view the list of access objects, perform a GET operation on the access resource.
        /// </summary>
        public List<InitiatorGroup> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter) {
            DataListWrapper<InitiatorGroup> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return _retval.Data;
        }
        /// <summary>
        /// List the access objects
        /// To view the list of access objects, perform a GET operation on the access resource.
        /// </summary>
        public List<InitiatorGroup> GetObjectList(HashSet<string> fields, SearchFilter filter) {
            // This overload passes both fields and filter to List.
            DataListWrapper<InitiatorGroup> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return _retval.Data;
        }

        /// <summary>
        /// List the access objects
        /// To view the list of access objects, perform a GET operation on the access resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        /// <param name="details">Enable the details flag to display the extended list of attributes for an access object.</param>
        public DataListWrapper<InitiatorGroup> GetObjectList(uint startRow, bool details = false) {
            // The paged overloads return the whole wrapper instead of just Data. This lets the
            // caller read whatever paging information the wrapper carries alongside the rows.
            // startRow is a uint, so a negative start cannot be expressed.
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, details);
        }
        /// <summary>
        /// List the access objects
        /// To view the list of access objects, perform a GET operation on the access resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        /// <param name="endRow">The ending row number in the list of rows collected for this query.</param>
        /// <param name="details">Enable the details flag to display the extended list of attributes for an access object.</param>
        public DataListWrapper<InitiatorGroup> GetObjectList(uint startRow, uint endRow, bool details = false) {
            // Both bounds are unsigned. Whether endRow is inclusive, and what happens when it is
            // below startRow, is up to the client and the server, not this method.
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        

        /// <summary>
        /// List the access objects
        /// To view the list of access objects, perform a GET operation on the access resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        public DataListWrapper<InitiatorGroup> GetObjectList(uint startRow, HashSet<string> fields) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, fields);
        }
        /// <summary>
        /// List the access objects
        /// To view the list of access objects, perform a GET operation on the access resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        /// <param name="endRow">The ending row number in the list of rows collected for this query.</param>
        public DataListWrapper<InitiatorGroup> GetObjectList(uint startRow, uint endRow, HashSet<string> fields) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// Get an access dataset object
        /// To get a dataset access object, perform a GET operation on the access resource. 
		/// Retrieve the list of all the initiators that make up an access object by including the details parameter in the request. This parameter shows the extended list of attributes for the object.
        /// </summary>
        /// <param name="objectId">The unique identifier for a specific access object in a group of access objects. The ID is composed of a hexadecimal string.</param>
		public InitiatorGroup GetObject(string objectId) {
            // Only the inner object of the wrapper is returned. A reply whose wrapper has no data
            // comes back as null instead of throwing.
            DataWrapper<InitiatorGroup> _retval =  ((GroupMgmtClient)this.client).Get(PATH, RESPONSE_TYPE, objectId);
            return _retval.data;
        }
        /// <summary>
        /// Create an access object
        /// Use the following HTTP command to create an access resource: POST https://IP_address:5392/v1/initiator_groups
        /// </summary>
		public InitiatorGroup CreateObject(InitiatorGroup thatobject) {
            // The created object returned is the server's reply, not the instance passed in.
            // Server-assigned fields such as the id appear only on the returned object.
            return ((GroupMgmtClient)this.client).Post(PATH, RESPONSE_TYPE, thatobject);
        }
        /// <summary>
        /// Delete an access object
        /// Use the following HTTP request to delete an access object: DELETE https://IP_address:5392/v1/initiator_groups/<object_id>
        /// </summary>
        /// <param name="objectId">The unique identifier for a specific access object in a group of access objects. The ID is composed of a hexadecimal string.</param>
		public void DeleteObject(string objectId) {
            ((GroupMgmtClient)this.client).Delete(PATH, objectId);
        }
        /// <summary>
        /// Edit an access object
        /// Use the following HTTP request to edit an access object: PUT https://IP_address:5392/v1/initiator_groups/<object_id>
        /// </summary>
        /// <param name="objectId">The unique identifier for a specific access object in a group of access objects. The ID is composed of a hexadecimal string.</param>
		public InitiatorGroup UpdateObject(InitiatorGroup thatobject, string objectId) {
            // objectId selects the target in the path. Any id set on thatobject itself is left for
            // the client to serialize as it sees fit.
            return ((GroupMgmtClient)this.client).Put(PATH, RESPONSE_TYPE, thatobject, objectId);
        }
        /// <summary>
        /// Suggest a LUN
        /// Ask the system for a suggest an available LUN for a new volume. This can be useful when new volumes are being added to an existing volume set and the caller does not want to perform iSCSI discovery or query the existing LUNs in the group and repopulate its LUN bitmap.
        /// </summary>
        /// <param name="id">The unique identifier for a specific access object in a group of access objects. The ID is composed of a hexadecimal string.</param>
		public NsLunReturn SuggestLun(string id, string volId) {
            // The outer dictionary holds only the "data" envelope, and the inner one holds the
            // action's arguments.
            Dictionary<string, object> _parameters = new Dictionary<string, object>();
            Dictionary<string, object> _params = new Dictionary<string, object>();
            // The required check runs before any request is built or sent, so a null id never
            // reaches the network. Note that the message text is passed as the
            // ArgumentNullException parameter name.
            if (id == null)
            {
              throw new System.ArgumentNullException("id is a required parameter.");
            }
            _params.Add("id", id);
            // A null volId leaves the "vol_id" key out of the body altogether rather than sending
            // an explicit null.
            if (volId != null) {
              _params.Add("vol_id", volId);
            }
            _parameters.Add("data", _params);
            // The id is read back out of the body dictionary for the URL path, so the path segment
            // and the "id" field in the body are always the same string. The body sent is shaped
            // like {"data": {"id": ..., "vol_id": ...}}. A successful reply is unpacked through a
            // new DataWrapper<NsLunReturn>, and only the inner value is returned.
            return ((GroupMgmtClient)this.client).PostAction<NsLunReturn>(PATH, (string)_params["id"], "suggest_lun", _parameters, new DataWrapper<NsLunReturn>());
        }
        /// <summary>
        /// Validate the use of a LUN
        /// Validate that a LUN is available for use by an access object.
        /// </summary>
        /// <param name="id">The unique identifier for a specific access object in a group of access objects. The ID is composed of a hexadecimal string.</param>
		public void ValidateLun(string id, string volId, long? lun) {
            Dictionary<string, object> _parameters = new Dictionary<string, object>();
            Dictionary<string, object> _params = new Dictionary<string, object>();
            if (id == null)
            {
              throw new System.ArgumentNullException("id is a required parameter.");
            }
            // Adding "id" first lets the PostAction call read it back with a cast to string, which
            // always succeeds because only a string is stored under that key.
            _params.Add("id", id);
            if (volId != null) {
              _params.Add("vol_id", volId);
            }
            // This check comes after "id" and "vol_id" are already added. A null lun still throws
            // before the request is sent, and the half-built dictionaries are discarded.
            if (lun == null)
            {
              throw new System.ArgumentNullException("lun is a required parameter.");
            }
            // lun goes in as a boxed long? holding a value. That keeps it numeric in the
            // serialized body rather than becoming a string.
            _params.Add("lun", lun);
            // Each key is added exactly once. Adding a key twice would make Dictionary.Add throw
            // ArgumentException, so any new field needs its own distinct name.
            _parameters.Add("data", _params);
            ((GroupMgmtClient)this.client).PostAction(PATH, (string)_params["id"], "validate_lun", _parameters);
        }
    }
/// <summary>
    /// Initiator Resource
    /// The initiator resource allows the client to interact with a specific initiator.
    /// </summary>
    public class InitiatorObjectSet
    {
        protected IGroupMgmtClient client;
        protected static readonly string PATH = "v1/initiators";
        protected static readonly DataWrapper<Initiator> RESPONSE_TYPE = new DataWrapper<Initiator>();
        protected static readonly DataListWrapper<Initiator> RESPONSE_LIST_TYPE = new DataListWrapper<Initiator>();
        public InitiatorObjectSet(IGroupMgmtClient client) 
        {
            this.client = client;
        }
    
        /// <summary>
        /// List the initiator objects
        /// To view the list of initiator objects, perform a GET operation on the initiator resource.
        /// </summary>
        /// <param name="details">Enable the details flag to display the extended list of attributes for an initiator object.</param>
        public List<Initiator> GetObjectList(bool details = false) {
            DataListWrapper<Initiator> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, details);
            // Like every non-paged list overload, only the Data list is returned.
            return _retval.Data;
        }
        

        /// <summary>
        /// List the initiator objects
        /// To view the list of initiator objects, perform a GET operation on the initiator resource.
        /// </summary>
        public List<Initiator> GetObjectList(GetParams argGetParams) {
            DataListWrapper<Initiator> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return _retval.Data;
        }

        /// <summary>
        /// List the initiator objects
        /// To view the list of initiator objects, perform a GET operation on the initiator resource.
        /// </summary>
        public List<Initiator> GetObjectList(HashSet<string> fields) {
            DataListWrapper<Initiator> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, fields);
            return _retval.Data;
        }
        /// <summary>
        /// List the initiator objects
        /// To view the list of initiator objects, perform a GET operation on the initiator resource.
        /// </summary>
        public List<Initiator> GetObjectList(Dictionary<string, object> filter) {
            DataListWrapper<Initiator> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, filter);
            return _retval.Data;
        }
        /// <summary>
        /// List the initiator objects
        /// To view the list of initiator objects, perform a GET operation on the initiator resource.
        /// </summary>
        public List<Initiator> GetObjectList(SearchFilter filter) {
            DataListWrapper<Initiator> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, filter);
            return _retval.Data;
        }
        /// <summary>
        /// List the initiator objects
        /// To view the list of initiator objects, perform a GET operation on the initiator resource.
        /// </summary>
        public List<Initiator> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter) {
            // fields and filter are both forwarded, and the client decides how they are combined
            // into the query.
            DataListWrapper<Initiator> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return _retval.Data;
        }
        /// <summary>
        /// List the initiator objects
        /// To view the list of initiator objects, perform a GET operation on the initiator resource.
        /// </summary>
        public List<Initiator> GetObjectList(HashSet<string> fields, SearchFilter filter) {
            DataListWrapper<Initiator> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return _retval.Data;
        }

        /// <summary>
        /// List the initiator objects
        /// To view the list of initiator objects, perform a GET operation on the initiator resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        /// <param name="details">Enable the details flag to display the extended list of attributes for an initiator object.</param>
        public DataListWrapper<Initiator> GetObjectList(uint startRow, bool details = false) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, details);
        }
        /// <summary>
        /// List the initiator objects
        /// To view the list of initiator objects, perform a GET operation on the initiator resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        /// <param name="endRow">The ending row number in the list of rows collected for this query.</param>
        /// <param name="details">Enable the details flag to display the extended list of attributes for an initiator object.</param>
        public DataListWrapper<Initiator> GetObjectList(uint startRow, uint endRow, bool details = false) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        

        /// <summary>
        /// List the initiator objects
        /// To view the list of initiator objects, perform a GET operation on the initiator resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        public DataListWrapper<Initiator> GetObjectList(uint startRow, HashSet<string> fields) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, fields);
        }
        /// <summary>
        /// List the initiator objects
        /// To view the list of initiator objects, perform a GET operation on the initiator resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        /// <param name="endRow">The ending row number in the list of rows collected for this query.</param>
        public DataListWrapper<Initiator> GetObjectList(uint startRow, uint endRow, HashSet<string> fields) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// Get an initiator object
        /// To get an initiator object, perform a GET operation on the initiator resource. 
		/// Retrieve the list of all the initiator attributes for a target by including the details parameter in the request. This parameter shows the extended list of attributes for the object.
        /// </summary>
        /// <param name="objectId">The unique identifier for a specific initiator object in a group of initiator objects. The ID is composed of a hexadecimal string.</param>
		public Initiator GetObject(string objectId) {
            DataWrapper<Initiator> _retval =  ((GroupMgmtClient)this.client).Get(PATH, RESPONSE_TYPE, objectId);
            // Only the inner Initiator is returned.
            return _retval.data;
        }
        /// <summary>
        /// Create an initiator object
        /// Use the following HTTP command to create an initiator object: POST https://IP_address:5392/v1/initiators
        /// </summary>
		public Initiator CreateObject(Initiator thatobject) {
            // InitiatorObjectSet offers create, read and delete but no UpdateObject.
            return ((GroupMgmtClient)this.client).Post(PATH, RESPONSE_TYPE, thatobject);
        }
        /// <summary>
        /// Delete an initiator
        /// Use the following HTTP request to delete an initiator: DELETE https://IP_address:5392/v1/initiators/<object_id>
        /// </summary>
        /// <param name="objectId">The unique identifier for a specific initiator object in a group of initiator objects. The ID is composed of a hexadecimal string.</param>
		public void DeleteObject(string objectId) {
            ((GroupMgmtClient)this.client).Delete(PATH, objectId);
        }
    }
/// <summary>
    /// Job Resource
    /// The Job resource allows the REST API client to display active or completed jobs.
    /// </summary>
    public class JobObjectSet
    {
        protected IGroupMgmtClient client;
        protected static readonly string PATH = "v1/jobs";
        protected static readonly DataWrapper<Job> RESPONSE_TYPE = new DataWrapper<Job>();
        protected static readonly DataListWrapper<Job> RESPONSE_LIST_TYPE = new DataListWrapper<Job>();
        public JobObjectSet(IGroupMgmtClient client) 
        {
            this.client = client;
        }
    
        /// <summary>
        /// List the jobs in the system.
        /// To view the list of job objects, perform a GET operation on the job resource.
        /// </summary>
        /// <param name="details">Enable the details flag to display the extended list of attributes for a job object.</param>
        public List<Job> GetObjectList(bool details = false) {
            DataListWrapper<Job> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, details);
            return _retval.Data;
        }
        

        /// <summary>
        /// List the jobs in the system.
        /// To view the list of job objects, perform a GET operation on the job resource.
        /// </summary>
        public List<Job> GetObjectList(GetParams argGetParams) {
            DataListWrapper<Job> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return _retval.Data;
        }

        /// <summary>
        /// List the jobs in the system.
        /// To view the list of job objects, perform a GET operation on the job resource.
        /// </summary>
        public List<Job> GetObjectList(HashSet<string> fields) {
            DataListWrapper<Job> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, fields);
            return _retval.Data;
        }
        /// <summary>
        /// List the jobs in the system.
        /// To view the list of job objects, perform a GET operation on the job resource.
        /// </summary>
        public List<Job> GetObjectList(Dictionary<string, object> filter) {
            DataListWrapper<Job> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, filter);
            return _retval.Data;
        }
        /// <summary>
        /// List the jobs in the system.
        /// To view the list of job objects, perform a GET operation on the job resource.
        /// </summary>
        public List<Job> GetObjectList(SearchFilter filter) {
            DataListWrapper<Job> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, filter);
            return _retval.Data;
        }
        /// <summary>
        /// List the jobs in the system.
        /// To view the list of job objects, perform a GET operation on the job resource.
        /// </summary>
        public List<Job> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter) {
            DataListWrapper<Job> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return _retval.Data;
        }
        /// <summary>
        /// List the jobs in the system.
        /// To view the list of job objects, perform a GET operation on the job resource.
        /// </summary>
        public List<Job> GetObjectList(HashSet<string> fields, SearchFilter filter) {
            DataListWrapper<Job> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return _retval.Data;
        }

        /// <summary>
        /// List the jobs in the system.
        /// To view the list of job objects, perform a GET operation on the job resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        /// <param name="details">Enable the details flag to display the extended list of attributes for a job object.</param>
        public DataListWrapper<Job> GetObjectList(uint startRow, bool details = false) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, details);
        }
        /// <summary>
        /// List the jobs in the system.
        /// To view the list of job objects, perform a GET operation on the job resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        /// <param name="endRow">The ending row number in the list of rows collected for this query.</param>
        /// <param name="details">Enable the details flag to display the extended list of attributes for a job object.</param>
        public DataListWrapper<Job> GetObjectList(uint startRow, uint endRow, bool details = false) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        

        /// <summary>
        /// List the jobs in the system.
        /// To view the list of job objects, perform a GET operation on the job resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        public DataListWrapper<Job> GetObjectList(uint startRow, HashSet<string> fields) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, fields);
        }
        /// <summary>
        /// List the jobs in the system.
        /// To view the list of job objects, perform a GET operation on the job resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        /// <param name="endRow">The ending row number in the list of rows collected for this query.</param>
        public DataListWrapper<Job> GetObjectList(uint startRow, uint endRow, HashSet<string> fields) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// Get a job object
        /// To get a job object summary, perform a GET operation on the job resource.
        /// </summary>
        /// <param name="objectId">The unique identifier for a specific job object.</param>
		public Job GetObject(string objectId) {
            DataWrapper<Job> _retval =  ((GroupMgmtClient)this.client).Get(PATH, RESPONSE_TYPE, objectId);
            // Returns the inner Job, or null if the wrapper carries none.
            return _retval.data;
        }
        /// <summary>
        /// Cancel a running task.
        /// Cancel a running task.
        /// </summary>
        /// <param name="id">The unique identifier for a specific task.</param>
		public void Cancel(string id) {
            Dictionary<string, object> _parameters = new Dictionary<string, object>();
            Dictionary<string, object> _params = new Dictionary<string, object>();
            if (id == null)
            {
              throw new System.ArgumentNullException("id is a required parameter.");
            }
            // The job id is both the path segment and the "id" field in the body.
            _params.Add("id", id);
            _parameters.Add("data", _params);
            ((GroupMgmtClient)this.client).PostAction(PATH, (string)_params["id"], "cancel", _parameters);
        }
        /// <summary>
        /// Reap completed jobs.
        /// Reap completed jobs in the system.
        /// </summary>
		public NsReapJobsReturn Reap(bool? force) {
            Dictionary<string, object> _parameters = new Dictionary<string, object>();
            // Reap is a bulk action on the collection, so no id is taken and nothing is added to
            // the path beyond the "reap" action name.
            Dictionary<string, object> _params = new Dictionary<string, object>();
            // force is nullable, but a value is required. Both true and false are sent explicitly,
            // and only null is rejected before any request.
            if (force == null)
            {
              throw new System.ArgumentNullException("force is a required parameter.");
            }
            _params.Add("force", force);
            _parameters.Add("data", _params);
            // PostBulkAction takes no object id. The reply is unpacked through a fresh
            // DataWrapper<NsReapJobsReturn>, and only the inner value is returned.
            return ((GroupMgmtClient)this.client).PostBulkAction<NsReapJobsReturn>(PATH, "reap", _parameters, new DataWrapper<NsReapJobsReturn>());
        }
    }
/// <summary>
    /// KeyManager Resource
    /// The key management resource allows the client to interact with 
    /// specific time-stamped iterations of master encryption keys, which are kept in the Key Manager.
    /// </summary>
    public class KeyManagerObjectSet
    {
        protected IGroupMgmtClient client;
        protected static readonly string PATH = "v1/key_managers";
        protected static readonly DataWrapper<KeyManager> RESPONSE_TYPE = new DataWrapper<KeyManager>();
        protected static readonly DataListWrapper<KeyManager> RESPONSE_LIST_TYPE = new DataListWrapper<KeyManager>();
        public KeyManagerObjectSet(IGroupMgmtClient client) 
        {
            this.client = client;
        }
    
        /// <summary>
        /// List key management object instances.
        /// To view the list of key management objects, perform a GET operation on the key management instances resource.
        /// </summary>
        /// <param name="details">Enable the details flag to display the extended list of attributes for a key management object.</param>
        public List<KeyManager> GetObjectList(bool details = false) {
            DataListWrapper<KeyManager> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, details);
            return _retval.Data;
        }
        

        /// <summary>
        /// List key management object instances.
        /// To view the list of key management objects, perform a GET operation on the key management instances resource.
        /// </summary>
        public List<KeyManager> GetObjectList(GetParams argGetParams) {
            DataListWrapper<KeyManager> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return _retval.Data;
        }

        /// <summary>
        /// List key management object instances.
        /// To view the list of key management objects, perform a GET operation on the key management instances resource.
        /// </summary>
        public List<KeyManager> GetObjectList(HashSet<string> fields) {
            DataListWrapper<KeyManager> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, fields);
            return _retval.Data;
        }
        /// <summary>
        /// List key management object instances.
        /// To view the list of key management objects, perform a GET operation on the key management instances resource.
        /// </summary>
        public List<KeyManager> GetObjectList(Dictionary<string, object> filter) {
            DataListWrapper<KeyManager> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, filter);
            return _retval.Data;
        }
        /// <summary>
        /// List key management object instances.
        /// To view the list of key management objects, perform a GET operation on the key management instances resource.
        /// </summary>
        public List<KeyManager> GetObjectList(SearchFilter filter) {
            DataListWrapper<KeyManager> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, filter);
            return _retval.Data;
        }
        /// <summary>
        /// List key management object instances.
        /// To view the list of key management objects, perform a GET operation on the key management instances resource.
        /// </summary>
        public List<KeyManager> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter) {
            DataListWrapper<KeyManager> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return _retval.Data;
        }
        /// <summary>
        /// List key management object instances.
        /// To view the list of key management objects, perform a GET operation on the key management instances resource.
        /// </summary>
        public List<KeyManager> GetObjectList(HashSet<string> fields, SearchFilter filter) {
            DataListWrapper<KeyManager> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return _retval.Data;
        }

        /// <summary>
        /// List key management object instances.
        /// To view the list of key management objects, perform a GET operation on the key management instances resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        /// <param name="details">Enable the details flag to display the extended list of attributes for a key management object.</param>
        public DataListWrapper<KeyManager> GetObjectList(uint startRow, bool details = false) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, details);
        }
        /// <summary>
        /// List key management object instances.
        /// To view the list of key management objects, perform a GET operation on the key management instances resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        /// <param name="endRow">The ending row number in the list of rows collected for this query.</param>
        /// <param name="details">Enable the details flag to display the extended list of attributes for a key management object.</param>
        public DataListWrapper<KeyManager> GetObjectList(uint startRow, uint endRow, bool details = false) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        

        /// <summary>
        /// List key management object instances.
        /// To view the list of key management objects, perform a GET operation on the key management instances resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        public DataListWrapper<KeyManager> GetObjectList(uint startRow, HashSet<string> fields) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, fields);
        }
        /// <summary>
        /// List key management object instances.
        /// To view the list of key management objects, perform a GET operation on the key management instances resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        /// <param name="endRow">The ending row number in the list of rows collected for this query.</param>
        public DataListWrapper<KeyManager> GetObjectList(uint startRow, uint endRow, HashSet<string> fields) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// Get a key management object
        /// To get a key management object summary, perform a GET operation on the key management instance resource.
        /// </summary>
        /// <param name="objectId">The unique identifier for a specific key management object.</param>
		public KeyManager GetObject(string objectId) {
            // Returns only the inner KeyManager from the wrapper.
            DataWrapper<KeyManager> _retval =  ((GroupMgmtClient)this.client).Get(PATH, RESPONSE_TYPE, objectId);
            return _retval.data;
        }
        /// <summary>
        /// Create a key management object
        /// To create a key management object, perform a POST operation on the key management instances resource.
        /// </summary>
		public KeyManager CreateObject(KeyManager thatobject) {
            return ((GroupMgmtClient)this.client).Post(PATH, RESPONSE_TYPE, thatobject);
        }
        /// <summary>
        /// Edit a key management object
        /// Edit a key management object.
        /// </summary>
        /// <param name="objectId">The unique identifier for a specific key management object.</param>
		public KeyManager UpdateObject(KeyManager thatobject, string objectId) {
            // The reply object is returned, reflecting the server's state after the edit.
            return ((GroupMgmtClient)this.client).Put(PATH, RESPONSE_TYPE, thatobject, objectId);
        }
        /// <summary>
        /// Remove a key manager.
        /// Remove a key manager.
        /// </summary>
        /// <param name="id">The unique identifier for a specific key management object.</param>
		public void Remove(string id, string passphrase) {
            Dictionary<string, object> _parameters = new Dictionary<string, object>();
            Dictionary<string, object> _params = new Dictionary<string, object>();
            if (id == null)
            {
              throw new System.ArgumentNullException("id is a required parameter.");
            }
            // The id must be non-null. It is sent in both the URL and the body.
            _params.Add("id", id);
            // The passphrase is optional. When it is null the key is omitted from the body, so the
            // server never sees a null value.
            if (passphrase != null) {
              _params.Add("passphrase", passphrase);
            }
            _parameters.Add("data", _params);
            ((GroupMgmtClient)this.client).PostAction(PATH, (string)_params["id"], "remove", _parameters);
        }
        /// <summary>
        /// Migrate the keys to next versions.
        /// Migrate the keys to next versions.
        /// </summary>
        /// <param name="id">The unique identifier for a specific key management object.</param>
		public void MigrateKeys(string id) {
            Dictionary<string, object> _parameters = new Dictionary<string, object>();
            Dictionary<string, object> _params = new Dictionary<string, object>();
            if (id == null)
            {
              throw new System.ArgumentNullException("id is a required parameter.");
            }
            // MigrateKeys sends only the id. The reply body, if any, is not read.
            _params.Add("id", id);
            _parameters.Add("data", _params);
            ((GroupMgmtClient)this.client).PostAction(PATH, (string)_params["id"], "migrate_keys", _parameters);
        }
    }
/// <summary>
    /// LDAP/NIS Resource
    /// The LDAP/NIS resource allows the SAN admin to create directory security domains to manager system and volume access.
    /// </summary>
    public class LdapDomainObjectSet
    {
        protected IGroupMgmtClient client;
        protected static readonly string PATH = "v1/ldap_domains";
        protected static readonly DataWrapper<LdapDomain> RESPONSE_TYPE = new DataWrapper<LdapDomain>();
        protected static readonly DataListWrapper<LdapDomain> RESPONSE_LIST_TYPE = new DataListWrapper<LdapDomain>();
        public LdapDomainObjectSet(IGroupMgmtClient client) 
        {
            this.client = client;
        }
    
        /// <summary>
        /// List the LDAP/NIS objects
        /// To view the list of LDAP/NIS objects, perform a GET operation on the LDAP/NIS resource.
        /// </summary>
        /// <param name="details">Enable the details flag to display the extended list of attributes for a LDAP object.</param>
        public List<LdapDomain> GetObjectList(bool details = false) {
            DataListWrapper<LdapDomain> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, details);
            return _retval.Data;
        }
        

        /// <summary>
        /// List the LDAP/NIS objects
        /// To view the list of LDAP/NIS objects, perform a GET operation on the LDAP/NIS resource.
        /// </summary>
        public List<LdapDomain> GetObjectList(GetParams argGetParams) {
            DataListWrapper<LdapDomain> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return _retval.Data;
        }

        /// <summary>
        /// List the LDAP/NIS objects
        /// To view the list of LDAP/NIS objects, perform a GET operation on the LDAP/NIS resource.
        /// </summary>
        public List<LdapDomain> GetObjectList(HashSet<string> fields) {
            DataListWrapper<LdapDomain> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, fields);
            return _retval.Data;
        }
        /// <summary>
        /// List the LDAP/NIS objects
        /// To view the list of LDAP/NIS objects, perform a GET operation on the LDAP/NIS resource.
        /// </summary>
        public List<LdapDomain> GetObjectList(Dictionary<string, object> filter) {
            DataListWrapper<LdapDomain> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, filter);
            return _retval.Data;
        }
        /// <summary>
        /// List the LDAP/NIS objects
        /// To view the list of LDAP/NIS objects, perform a GET operation on the LDAP/NIS resource.
        /// </summary>
        public List<LdapDomain> GetObjectList(SearchFilter filter) {
            DataListWrapper<LdapDomain> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, filter);
            return _retval.Data;
        }
        /// <summary>
        /// List the LDAP/NIS objects
        /// To view the list of LDAP/NIS objects, perform a GET operation on the LDAP/NIS resource.
        /// </summary>
        public List<LdapDomain> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter) {
            DataListWrapper<LdapDomain> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return _retval.Data;
        }
        /// <summary>
        /// List the LDAP/NIS objects
        /// To view the list of LDAP/NIS objects, perform a GET operation on the LDAP/NIS resource.
        /// </summary>
        public List<LdapDomain> GetObjectList(HashSet<string> fields, SearchFilter filter) {
            DataListWrapper<LdapDomain> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return _retval.Data;
        }

        /// <summary>
        /// List the LDAP/NIS objects
        /// To view the list of LDAP/NIS objects, perform a GET operation on the LDAP/NIS resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        /// <param name="details">Enable the details flag to display the extended list of attributes for a LDAP object.</param>
        public DataListWrapper<LdapDomain> GetObjectList(uint startRow, bool details = false) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, details);
        }
        /// <summary>
        /// List the LDAP/NIS objects
        /// To view the list of LDAP/NIS objects, perform a GET operation on the LDAP/NIS resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        /// <param name="endRow">The ending row number in the list of rows collected for this query.</param>
        /// <param name="details">Enable the details flag to display the extended list of attributes for a LDAP object.</param>
        public DataListWrapper<LdapDomain> GetObjectList(uint startRow, uint endRow, bool details = false) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        

        /// <summary>
        /// List the LDAP/NIS objects
        /// To view the list of LDAP/NIS objects, perform a GET operation on the LDAP/NIS resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        public DataListWrapper<LdapDomain> GetObjectList(uint startRow, HashSet<string> fields) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, fields);
        }
        /// <summary>
        /// List the LDAP/NIS objects
        /// To view the list of LDAP/NIS objects, perform a GET operation on the LDAP/NIS resource.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        /// <param name="endRow">The ending row number in the list of rows collected for this query.</param>
        public DataListWrapper<LdapDomain> GetObjectList(uint startRow, uint endRow, HashSet<string> fields) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// Get a LDAP/NIS object
        /// To get a LDAP/NIS object, perform a GET operation on the LDAP/NIS resource.
        /// </summary>
        /// <param name="objectId">The unique identifier for a specific LDAP object.</param>
		public LdapDomain GetObject(string objectId) {
            DataWrapper<LdapDomain> _retval =  ((GroupMgmtClient)this.client).Get(PATH, RESPONSE_TYPE, objectId);
            // Only the inner LdapDomain is returned.
            return _retval.data;
        }
        /// <summary>
        /// Create a LDAP/NIS object
        /// Use the following HTTP command to create a LDAP/NIS object: POST https://IP_address:5392/v1/ldap_domains
        /// </summary>
		public LdapDomain CreateObject(LdapDomain thatobject) {
            // The server's copy is returned, including any fields it fills in.
            return ((GroupMgmtClient)this.client).Post(PATH, RESPONSE_TYPE, thatobject);
        }
        /// <summary>
        /// Delete a LDAP/NIS object
        /// Use the following HTTP request to delete a LDAP/NIS object: DELETE https://IP_address:5392/v1/ldap_domains/<object_id>
        /// </summary>
        /// <param name="objectId">The unique identifier for a specific LDAP object.</param>
		public void DeleteObject(string objectId) {
            ((GroupMgmtClient)this.client).Delete(PATH, objectId);
        }
        /// <summary>
        /// Edit a LDAP/NIS object
        /// Use the following HTTP request to edit a LDAP/NIS object: PUT https://IP_address:5392/v1/ldap_domains/<object_id>
        /// </summary>
        /// <param name="objectId">The unique identifier for a specific LDAP object.</param>
		public LdapDomain UpdateObject(LdapDomain thatobject, string objectId) {
            // objectId picks the domain in the path, and thatobject supplies the new values.
            return ((GroupMgmtClient)this.client).Put(PATH, RESPONSE_TYPE, thatobject, objectId);
        }
        /// <summary>
        /// Test a single user.
        /// Test a single user
        /// </summary>
        /// <param name="id">The unique identifier for a specific LDAP object.</param>
		public NsLdapUser TestUser(string id, string user) {
            Dictionary<string, object> _parameters = new Dictionary<string, object>();
            Dictionary<string, object> _params = new Dictionary<string, object>();
            if (id == null)
            {
              throw new System.ArgumentNullException("id is a required parameter.");
            }
            // The id stored here is the one cast back to string for the path.
            _params.Add("id", id);
            // Both id and user are required. Each null check throws before the dictionary is
            // posted, so a partial request is never sent.
            if (user == null)
            {
              throw new System.ArgumentNullException("user is a required parameter.");
            }
            _params.Add("user", user);
            _parameters.Add("data", _params);
            // The tested user comes back as NsLdapUser, unwrapped from the DataWrapper reply.
            return ((GroupMgmtClient)this.client).PostAction<NsLdapUser>(PATH, (string)_params["id"], "test_user", _parameters, new DataWrapper<NsLdapUser>());
        }
        /// <summary>
        /// Test a single group
        /// Test a single group
        /// </summary>
        /// <param name="id">The unique identifier for a specific LDAP object.</param>
		public void TestGroup(string id, string group) {
            Dictionary<string, object> _parameters = new Dictionary<string, object>();
            Dictionary<string, object> _params = new Dictionary<string, object>();
            if (id == null)
            {
              throw new System.ArgumentNullException("id is a required parameter.");
            }
            _params.Add("id", id);
            // Like the user test, the group name is mandatory. TestGroup returns nothing, so the
            // outcome shows only as success or an exception from the client.
            if (group == null)
            {
              throw new System.ArgumentNullException("group is a required parameter.");
            }
            _params.Add("group", group);
            _parameters.Add("data", _params);
            ((GroupMgmtClient)this.client).PostAction(PATH, (string)_params["id"], "test_group", _parameters);
        }
        /// <summary>
        /// Report status
        /// Report the status of the LDAP
        /// </summary>
        /// <param name="id">The unique identifier for a specific LDAP object.</param>
		public NsLdapReportStatusReturn ReportStatus(string id) {
            Dictionary<string, object> _parameters = new Dictionary<string, object>();
            Dictionary<string, object> _params = new Dictionary<string, object>();
            if (id == null)
            {
              throw new System.ArgumentNullException("id is a required parameter.");
            }
            _params.Add("id", id);
            _parameters.Add("data", _params);
            // The status is returned from a POST action, not a GET, so it goes through PostAction
            // with the id in both path and body.
            return ((GroupMgmtClient)this.client).PostAction<NsLdapReportStatusReturn>(PATH, (string)_params["id"], "report_status", _parameters, new DataWrapper<NsLdapReportStatusReturn>());
        }
    }
/// <summary>
    /// Master_Key Resource
    /// The master key resource allows the client to interact with the master encryption 
    /// keys, which are used to encrypt the key objects which are stored in the Key Manager.
    /// </summary>
    public class MasterKeyObjectSet
    {
        protected IGroupMgmtClient client;
        /// <summary>
        /// This path is singular, unlike the plural collection paths of the other sets. It must
        /// match the server route exactly.
        /// </summary>
        protected static readonly string PATH = "v1/master_key";
        protected static readonly DataWrapper<MasterKey> RESPONSE_TYPE = new DataWrapper<MasterKey>();
        protected static readonly DataListWrapper<MasterKey> RESPONSE_LIST_TYPE = new DataListWrapper<MasterKey>();
        public MasterKeyObjectSet(IGroupMgmtClient client) 
        {
            this.client = client;
        }
    
        /// <summary>
        /// List master key object instances.
        /// To view the list of master key objects, perform a GET operation on the master encryption key instances object.
        /// </summary>
        /// <param name="details">Enable the details flag to display the extended list of attributes for a master key management object.</param>
        public List<MasterKey> GetObjectList(bool details = false) {
            DataListWrapper<MasterKey> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, details);
            return _retval.Data;
        }
        

        /// <summary>
        /// List master key object instances.
        /// To view the list of master key objects, perform a GET operation on the master encryption key instances object.
        /// </summary>
        public List<MasterKey> GetObjectList(GetParams argGetParams) {
            DataListWrapper<MasterKey> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return _retval.Data;
        }

        /// <summary>
        /// List master key object instances.
        /// To view the list of master key objects, perform a GET operation on the master encryption key instances object.
        /// </summary>
        public List<MasterKey> GetObjectList(HashSet<string> fields) {
            DataListWrapper<MasterKey> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, fields);
            return _retval.Data;
        }
        /// <summary>
        /// List master key object instances.
        /// To view the list of master key objects, perform a GET operation on the master encryption key instances object.
        /// </summary>
        public List<MasterKey> GetObjectList(Dictionary<string, object> filter) {
            DataListWrapper<MasterKey> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, filter);
            return _retval.Data;
        }
        /// <summary>
        /// List master key object instances.
        /// To view the list of master key objects, perform a GET operation on the master encryption key instances object.
        /// </summary>
        public List<MasterKey> GetObjectList(SearchFilter filter) {
            DataListWrapper<MasterKey> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, filter);
            return _retval.Data;
        }
        /// <summary>
        /// List master key object instances.
        /// To view the list of master key objects, perform a GET operation on the master encryption key instances object.
        /// </summary>
        public List<MasterKey> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter) {
            DataListWrapper<MasterKey> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return _retval.Data;
        }
        /// <summary>
        /// List master key object instances.
        /// To view the list of master key objects, perform a GET operation on the master encryption key instances object.
        /// </summary>
        public List<MasterKey> GetObjectList(HashSet<string> fields, SearchFilter filter) {
            DataListWrapper<MasterKey> _retval = ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return _retval.Data;
        }

        /// <summary>
        /// List master key object instances.
        /// To view the list of master key objects, perform a GET operation on the master encryption key instances object.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        /// <param name="details">Enable the details flag to display the extended list of attributes for a master key management object.</param>
        public DataListWrapper<MasterKey> GetObjectList(uint startRow, bool details = false) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, details);
        }
        /// <summary>
        /// List master key object instances.
        /// To view the list of master key objects, perform a GET operation on the master encryption key instances object.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        /// <param name="endRow">The ending row number in the list of rows collected for this query.</param>
        /// <param name="details">Enable the details flag to display the extended list of attributes for a master key management object.</param>
        public DataListWrapper<MasterKey> GetObjectList(uint startRow, uint endRow, bool details = false) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        

        /// <summary>
        /// List master key object instances.
        /// To view the list of master key objects, perform a GET operation on the master encryption key instances object.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        public DataListWrapper<MasterKey> GetObjectList(uint startRow, HashSet<string> fields) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, fields);
        }
        /// <summary>
        /// List master key object instances.
        /// To view the list of master key objects, perform a GET operation on the master encryption key instances object.
        /// </summary>
        /// <param name="startRow">The starting row number in the list of rows collected for this query.</param>
        /// <param name="endRow">The ending row number in the list of rows collected for this query.</param>
        public DataListWrapper<MasterKey> GetObjectList(uint startRow, uint endRow, HashSet<string> fields) {
            return ((GroupMgmtClient)this.client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// Get a master key object
        /// To get a master encryption key object, perform a GET operation on the master encryption key instance object.
        /// </summary>
        /// <param name="objectId">The unique identifier for a specific master key management object.</param>
		public MasterKey GetObject(string objectId) {
            DataWrapper<MasterKey> _retval =  ((GroupMgmtClient)this.client).Get(PATH, RESPONSE_TYPE, objectId);
            // Only the inner MasterKey is returned.
            return _retval.data;
        }
        /// <summary>
        /// Create a master key object
        /// To create a master encryption key object, perform a POST operation on the master encryption key instance object.
        /// </summary>
		public MasterKey CreateObject(MasterKey thatobject) {
            // The created key as returned by the server is handed back, not the argument.
            return ((GroupMgmtClient)this.client).Post(PATH, RESPONSE_TYPE, thatobject);
        }
        /// <summary>
        /// Delete a master key object.
        /// To delete a master encryption key object, perform a DELETE operation on the master encryption key instance object.
        /// </summary>
        /// <param name="objectId">The unique identifier for a specific master key management object.</param>
		public void DeleteObject(string objectId) {
            ((GroupMgmtClient)this.client).Delete(PATH, objectId);
        }
        /// <summary>
        /// Edit a master key object
        /// Edit a master key object.
        /// </summary>
        /// <param name="objectId">The unique identifier for a specific master key management object.</param>
		public MasterKey UpdateObject(MasterKey thatobject, string objectId) {
            // The reply is the edited key as the server stores it.
            return ((GroupMgmtClient)this.client).Put(PATH, RESPONSE_TYPE, thatobject, objectId);
        }
        /// <summary>
        /// Purge Inactive
        /// Purge all but backup master key, that is encrypted by the Group's key manager at most.
        /// </summary>
		public void PurgeInactive(string id, long? age) {
            Dictionary<string, object> _parameters = new Dictionary<string, object>();
            Dictionary<string, object> _params = new Dictionary<string, object>();
            if (id == null)
            {
              // id is required even though the summary describes a group-wide purge. The check
              // throws before any request is made.
              throw new System.ArgumentNullException("id is a required parameter.");
            }
            // The id stored here is reused as the path segment of the purge action.
            _params.Add("id", id);
            // age is sent only when it has a value. Otherwise the body carries just "id".
            if (age != null) {
              // age is boxed as a long so it serializes as a number.
              _params.Add("age", age);
            }
            _parameters.Add("data", _params);
            ((GroupMgmtClient)this.client).PostAction(PATH, (string)_params["id"], "purge_inactive", _parameters);
        }
   }
}
