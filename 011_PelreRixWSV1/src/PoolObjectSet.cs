/*
 * Gives typed access to pool resources under "v1/pools". Each method casts the stored client to
 * GroupMgmtClient and forwards the path, one of two static response templates and its own
 * arguments, so the class keeps no state beyond the client reference. The list overloads without a
 * start row return only the Data list, and those with a start row return the wrapper itself. Merge
 * and SetDedupe build a nested "data" body and post it as a named action on one pool id.
 */
using System;
using System.Collections.Generic;


namespace PelreRix.WS.V1
{
    public class PoolObjectSet
    {	
		/// <summary>
		/// Typed as the interface, but every method casts it to GroupMgmtClient. Any other
		/// implementation therefore makes each call throw InvalidCastException, and a null client
		/// makes each call throw NullReferenceException; the constructor checks for neither.
		/// </summary>
		protected IGroupMgmtClient client;
		public PoolObjectSet(IGroupMgmtClient client) {
			this.client = client;
		}
		
		
		protected static readonly string PATH = "v1/pools";
		
		
		/// <summary>
		/// Static, so a single instance of each template is handed to the client by every call from
		/// every PoolObjectSet. RESPONSE_TYPE serves single-object calls and RESPONSE_LIST_TYPE
		/// serves list calls.
		/// </summary>
		protected static readonly DataWrapper<Pool> RESPONSE_TYPE = new DataWrapper<Pool>();
		protected static readonly DataListWrapper<Pool> RESPONSE_LIST_TYPE = new DataListWrapper<Pool>();
		
		#region Get List
		/// <summary>
		/// A call with no arguments binds to this overload. A literal null passed to a one-argument
		/// overload is ambiguous among the four reference-type overloads and does not compile
		/// without a cast.
		/// </summary>
		public List<Pool> GetObjectList(bool details = false) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, details).Data;
		}
		
		public List<Pool> GetObjectList(GetParams argGetParams) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, argGetParams).Data;
		}
		
		public List<Pool> GetObjectList(HashSet<string> fields) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, fields).Data;
		}
		
		public List<Pool> GetObjectList(Dictionary<string, System.Object> filter) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, filter).Data;
		}
		
		public List<Pool> GetObjectList(SearchFilter filter) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, filter).Data;
		}
		
		/// <summary>
		/// A null second argument is ambiguous between this and the SearchFilter overload, so it
		/// needs a cast.
		/// </summary>
		public List<Pool> GetObjectList(HashSet<string> fields, Dictionary<string, System.Object> filter) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, fields, filter).Data;
		}
		
		/// <summary>
		/// Both the fields set and the filter reach the client.
		/// </summary>
		public List<Pool> GetObjectList(HashSet<string> fields, SearchFilter filter) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, fields, filter).Data;
		}
		
		/// <summary>
		/// Overloads taking a start row return the DataListWrapper itself, and callers read Data
		/// from it. An int constant such as 5 binds here because it converts implicitly to uint.
		/// </summary>
		public DataListWrapper<Pool> GetObjectList(uint startRow, bool details = false) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, details);
		}
		
		public DataListWrapper<Pool> GetObjectList(uint startRow, uint endRow, bool details = false) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
		}
		
		public DataListWrapper<Pool> GetObjectList(uint startRow, HashSet<string> fields) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, fields);
		}
		
		public DataListWrapper<Pool> GetObjectList(uint startRow, uint endRow, HashSet<string> fields) {
			return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
		}
		
		#endregion	
		#region Get, Create, Delete and Update
		public Pool GetObject(string objectId) {
			// The single-object call unwraps the lower-case data member of the result, while the
			// list calls read Data.
			return ((GroupMgmtClient)client).Get(PATH, RESPONSE_TYPE, objectId).data;
		}		
		
		
		public Pool CreateObject(Pool thatobject) {
			// Post already yields a Pool, so nothing is unwrapped here.
			return ((GroupMgmtClient)client).Post(PATH, RESPONSE_TYPE, thatobject);
		}
		
		public void DeleteObject(string objectId) {
			((GroupMgmtClient)client).Delete(PATH, objectId);
		}
		
		public void ForceDeleteObject(string objectId) {
			((GroupMgmtClient)client).ForceDelete(PATH, objectId);
		}
		
		
		public Pool UpdateObject(Pool thatobject, string objectId) {
			return ((GroupMgmtClient)client).Put(PATH, RESPONSE_TYPE, thatobject, objectId);
		}
		
		public Pool ForceUpdateObject(Pool thatobject, string objectId) {
			return ((GroupMgmtClient)client).ForcePut(PATH, RESPONSE_TYPE, thatobject, objectId);
		}
		
		/// <summary>Merge a pool into a target pool. This reassociates all resources that are contained in the pool being deleted (eg. arrays, volumes) to the target pool provided.</summary>
		///<param name="id">Id of pool</param>
		///<param name="targetPoolId">Id of target pool that the supplied pool will be merged into</param>
		///<param name="force">Force merge pool even if target pool does not have capabilities to support merge</param>
        public NsPoolMergeReturn Merge(string id, string targetPoolId, System.Nullable<bool> force) {
			// The body has the shape {"data": {"id", "target_pool_id", "force"?}}. For example,
			// Merge("p1", "p2", null) sends {"data": {"id": "p1", "target_pool_id": "p2"}}, with
			// no force key.
			Dictionary<string, object> parameters = new  Dictionary<string, object>();
            Dictionary<string, object> innerParms = new  Dictionary<string, object>();
            
			// The checks run in argument order and throw before any request is made, so when both
			// ids are null the exception concerns id.
			if (id == null)
                throw new ArgumentNullException("id is a required parameter.");
            
            innerParms.Add("id", id);
            
			if (targetPoolId == null)
                throw new ArgumentNullException("targetPoolId is a required parameter.");
            
            innerParms.Add("target_pool_id", targetPoolId);
            
            
            // A null force leaves the key out entirely rather than sending a null value; a
            // non-null Nullable<bool> is boxed as a plain bool.
            if (force != null) {
                innerParms.Add("force", force);
            }
			
			parameters.Add("data", innerParms);
            // The id read back from innerParms is the id argument. This DataWrapper is created per
            // call, unlike the shared static templates.
            return ((GroupMgmtClient)client).PostAction(PATH, (string)innerParms["id"], "merge", parameters, new DataWrapper<NsPoolMergeReturn>());
        }
		
		/// <summary>Set the dedup status for this pool.</summary>
		///<param name="dedupeEnabled">True if this pool should have dedup enabled, false otherwise.</param>
		///<param name="id">Pool Id</param>
        public void SetDedupe(System.Nullable<bool> dedupeEnabled, string id) {
			Dictionary<string, object> parameters = new  Dictionary<string, object>();
            Dictionary<string, object> innerParms = new  Dictionary<string, object>();
            
			// The flag is checked before id because this method takes it first, the reverse of
			// Merge where id leads.
			if (dedupeEnabled == null)
                throw new ArgumentNullException("dedupeEnabled is a required parameter.");
            
            innerParms.Add("dedupe_enabled", dedupeEnabled);
            
			if (id == null)
                throw new ArgumentNullException("id is a required parameter.");
            
            innerParms.Add("id", id);
            
            
			
			// No response wrapper is passed, so this PostAction overload is used and nothing is
			// returned to the caller.
			parameters.Add("data", innerParms);
            ((GroupMgmtClient)client).PostAction(PATH, (string)innerParms["id"], "set_dedupe", parameters);
        }

		#endregion

    }
}
