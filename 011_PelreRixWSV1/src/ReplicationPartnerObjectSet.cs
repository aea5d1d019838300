/*
 * Exposes replication partners under "v1/replication_partners". The list, get, create, delete and
 * update calls cast the stored client to GroupMgmtClient and forward the path with a shared static
 * response template. Five actions post a {"data": {...}} body to a named action on one partner id:
 * Pause, Resume and Test send only the id, and the two replica deletions add a volume or snapshot
 * id. Every action checks its ids before anything is sent, and none returns a result.
 */
using System;
using System.Collections.Generic;


namespace PelreRix.WS.V1
{
    public class ReplicationPartnerObjectSet
    {	
		/// <summary>
		/// Cast to GroupMgmtClient in every method, so a different implementation throws
		/// InvalidCastException and a null client throws NullReferenceException at the first call.
		/// </summary>
		protected IGroupMgmtClient client;
		public ReplicationPartnerObjectSet(IGroupMgmtClient client) {
			this.client = client;
		}
		
		
		protected static readonly string PATH = "v1/replication_partners";
		
		
		/// <summary>
		/// Static templates shared by all instances; RESPONSE_TYPE serves single-object calls and
		/// RESPONSE_LIST_TYPE serves list calls.
		/// </summary>
		protected static readonly DataWrapper<ReplicationPartner> RESPONSE_TYPE = new DataWrapper<ReplicationPartner>();
		protected static readonly DataListWrapper<ReplicationPartner> RESPONSE_LIST_TYPE = new DataListWrapper<ReplicationPartner>();
		
		#region Get List
		/// <summary>
		/// Binds for a call with no arguments; passing a bare null to a one-argument overload is
		/// ambiguous and needs a cast.
		/// </summary>
		public List<ReplicationPartner> GetObjectList(bool details = false) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, details).Data;
		}
		
		public List<ReplicationPartner> GetObjectList(GetParams argGetParams) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, argGetParams).Data;
		}
		
		public List<ReplicationPartner> GetObjectList(HashSet<string> fields) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, fields).Data;
		}
		
		public List<ReplicationPartner> GetObjectList(Dictionary<string, System.Object> filter) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, filter).Data;
		}
		
		public List<ReplicationPartner> GetObjectList(SearchFilter filter) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, filter).Data;
		}
		
		public List<ReplicationPartner> GetObjectList(HashSet<string> fields, Dictionary<string, System.Object> filter) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, fields, filter).Data;
		}
		
		/// <summary>
		/// Both the fields set and the filter are passed to the client.
		/// </summary>
		public List<ReplicationPartner> GetObjectList(HashSet<string> fields, SearchFilter filter) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, fields, filter).Data;
		}
		
		/// <summary>
		/// The start-row overloads return the DataListWrapper itself instead of its Data list.
		/// </summary>
		public DataListWrapper<ReplicationPartner> GetObjectList(uint startRow, bool details = false) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, details);
		}
		
		public DataListWrapper<ReplicationPartner> GetObjectList(uint startRow, uint endRow, bool details = false) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
		}
		
		public DataListWrapper<ReplicationPartner> GetObjectList(uint startRow, HashSet<string> fields) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, fields);
		}
		
		public DataListWrapper<ReplicationPartner> GetObjectList(uint startRow, uint endRow, HashSet<string> fields) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
		}
		
		#endregion	
		#region Get, Create, Delete and Update
		public ReplicationPartner GetObject(string objectId) {
			// Unwraps the lower-case data member, unlike the list calls, which read Data.
			return ((GroupMgmtClient)client).Get(PATH, RESPONSE_TYPE, objectId).data;
		}		
		
		
		public ReplicationPartner CreateObject(ReplicationPartner thatobject) {
			// Post returns the ReplicationPartner directly, so nothing is unwrapped.
			return ((GroupMgmtClient)client).Post(PATH, RESPONSE_TYPE, thatobject);
		}
		
		public void DeleteObject(string objectId) {
			((GroupMgmtClient)client).Delete(PATH, objectId);
		}
		
		
		public ReplicationPartner UpdateObject(ReplicationPartner thatobject, string objectId) {
			return ((GroupMgmtClient)client).Put(PATH, RESPONSE_TYPE, thatobject, objectId);
		}		
		#endregion

        /// <summary>
        /// Pause replication to a specified replication partner
        /// </summary>
		///<param name="id">Replication partner id</param>
        public void Pause(string id) {
			// Builds the body {"data": {"id": id}}. For example, Pause("rp1") posts {"data":
			// {"id": "rp1"}} to the "pause" action on id "rp1".
			Dictionary<string, object> parameters = new  Dictionary<string, object>();
            Dictionary<string, object> innerParms = new  Dictionary<string, object>();
            
			// A null id throws here, before the dictionary is filled or any request is made.
			if (id == null)
                throw new ArgumentNullException("id is a required parameter.");
            
            innerParms.Add("id", id);
            
            
			
			// The id passed as the action target is read back from innerParms and always equals
			// the argument.
			parameters.Add("data", innerParms);
            ((GroupMgmtClient)client).PostAction(PATH, (string)innerParms["id"], "pause", parameters);
        }

        /// <summary>
        /// Resume replication to a specified replication partner
        /// </summary>
        ///<param name="id">Replication partner id</param>
        public void Resume(string id) {
			// Same shape as Pause, with the "resume" action name.
			Dictionary<string, object> parameters = new  Dictionary<string, object>();
            Dictionary<string, object> innerParms = new  Dictionary<string, object>();
            
			if (id == null)
                throw new ArgumentNullException("id is a required parameter.");
            
            innerParms.Add("id", id);
            
            
			
			// No response template is given, so the PostAction overload without a result is used
			// and the method returns nothing.
			parameters.Add("data", innerParms);
            ((GroupMgmtClient)client).PostAction(PATH, (string)innerParms["id"], "resume", parameters);
        }

        /// <summary>
        /// Run the test command for a specified replication partner
        /// </summary>
		///<param name="id">Replication partner id</param>
        public void Test(string id) {
			// Same body as Pause and Resume, posted to the "test" action.
			Dictionary<string, object> parameters = new  Dictionary<string, object>();
            Dictionary<string, object> innerParms = new  Dictionary<string, object>();
            
			if (id == null)
                throw new ArgumentNullException("id is a required parameter.");
            
            innerParms.Add("id", id);
            
            
			
			parameters.Add("data", innerParms);
            ((GroupMgmtClient)client).PostAction(PATH, (string)innerParms["id"], "test", parameters);
        }

        /// <summary>
        /// Deletes a replicated volume from a specified replication partner
        /// </summary>
		///<param name="id">Replication partner id</param>
		///<param name="volId">Volume id</param>
        public void DeleteReplicaVolume(string id, string volId) {
			// Body shape is {"data": {"id", "vol_id"}}. For example, DeleteReplicaVolume("rp1",
			// "v9") sends {"data": {"id": "rp1", "vol_id": "v9"}} to the "delete_replica_volume"
			// action on "rp1".
			Dictionary<string, object> parameters = new  Dictionary<string, object>();
            Dictionary<string, object> innerParms = new  Dictionary<string, object>();
            
			if (id == null)
                throw new ArgumentNullException("id is a required parameter.");
            
            innerParms.Add("id", id);
            
			// Checked after id, so when both are null the exception concerns id; either null stops
			// the call before anything is sent.
			if (volId == null)
                throw new ArgumentNullException("volId is a required parameter.");
            
            innerParms.Add("vol_id", volId);
            
            
			
			// The partner id, not volId, selects the target of the action; volId travels only
			// inside the body.
			parameters.Add("data", innerParms);
            ((GroupMgmtClient)client).PostAction(PATH, (string)innerParms["id"], "delete_replica_volume", parameters);
        }

        /// <summary>
        /// Deletes a replicated snapshot from a specified replication partner
        /// </summary>
		///<param name="id">Replication partner id</param>
		///<param name="snapId">Snapshot id</param>
        public void DeleteReplicaSnapshot(string id, string snapId) {
			// Body shape is {"data": {"id", "snap_id"}}, posted to the "delete_replica_snapshot"
			// action on the partner id.
			Dictionary<string, object> parameters = new  Dictionary<string, object>();
            Dictionary<string, object> innerParms = new  Dictionary<string, object>();
            
			if (id == null)
                throw new ArgumentNullException("id is a required parameter.");
            
            innerParms.Add("id", id);
            
			// Validated only after id has been added, but a throw here still happens before any
			// request is made.
			if (snapId == null)
                throw new ArgumentNullException("snapId is a required parameter.");
            
            innerParms.Add("snap_id", snapId);
            
            
			
			// Each key is added once, so Dictionary.Add cannot hit a duplicate key here.
			parameters.Add("data", innerParms);
            ((GroupMgmtClient)client).PostAction(PATH, (string)innerParms["id"], "delete_replica_snapshot", parameters);
        }

    }
}
