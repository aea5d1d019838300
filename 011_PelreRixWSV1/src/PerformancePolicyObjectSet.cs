using System.Collections.Generic;

namespace PelreRix.WS.V1
{
    public class PerformancePolicyObjectSet
    {
        /// <summary>
        /// Every request from this accessor goes to this resource path. Single-object calls pass
        /// the object id to the client together with the path.
        /// </summary>
        protected static readonly string PATH = "v1/performance_policies";
        /// <summary>
        /// These wrapper instances are static and read-only. One pair is shared by every accessor
        /// instance and passed to the client as the expected response shape.
        /// </summary>
        protected static readonly DataWrapper<PerformancePolicy> RESPONSE_TYPE = new DataWrapper<PerformancePolicy>();
        protected static readonly DataListWrapper<PerformancePolicy> RESPONSE_LIST_TYPE = new DataListWrapper<PerformancePolicy>();

        /// <summary>
        /// Every method casts this field to GroupMgmtClient. Any other IGroupMgmtClient
        /// implementation fails with an InvalidCastException on the first call.
        /// </summary>
        protected IGroupMgmtClient client;

		public PerformancePolicyObjectSet(IGroupMgmtClient client)
		{
			this.client = client;
		}
		
		/// <summary>
		/// Get a list of PerformancePolicy objects
		/// </summary>
		public List<PerformancePolicy> GetObjectList(bool details = false)
		{
			// Only the Data list is returned and the rest of the wrapper is dropped. Use the
			// startRow overloads when paging information is needed.
			DataListWrapper<PerformancePolicy> response = ((GroupMgmtClient) client).List<PerformancePolicy>(PATH, RESPONSE_LIST_TYPE, details);
			return response.Data;
		}
		
		public List<PerformancePolicy> GetObjectList(GetParams argGetParams)
		{
			DataListWrapper<PerformancePolicy> response = ((GroupMgmtClient) client).List<PerformancePolicy>(PATH, RESPONSE_LIST_TYPE, argGetParams);
			return response.Data;
		}
		
		public List<PerformancePolicy> GetObjectList(HashSet<string> fields)
		{
			DataListWrapper<PerformancePolicy> response = ((GroupMgmtClient) client).List<PerformancePolicy>(PATH, RESPONSE_LIST_TYPE, fields);
			return response.Data;
		}
		
		public List<PerformancePolicy> GetObjectList(Dictionary<string, object> filter)
		{
			DataListWrapper<PerformancePolicy> response = ((GroupMgmtClient) client).List<PerformancePolicy>(PATH, RESPONSE_LIST_TYPE, filter);
			return response.Data;
		}
		
		public List<PerformancePolicy> GetObjectList(SearchFilter filter)
		{
			DataListWrapper<PerformancePolicy> response = ((GroupMgmtClient) client).List<PerformancePolicy>(PATH, RESPONSE_LIST_TYPE, filter);
			return response.Data;
		}
		
		public List<PerformancePolicy> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
		{
			DataListWrapper<PerformancePolicy> response = ((GroupMgmtClient) client).List<PerformancePolicy>(PATH, RESPONSE_LIST_TYPE, fields, filter);
			return response.Data;
		}
		
		public List<PerformancePolicy> GetObjectList(HashSet<string> fields, SearchFilter filter)
		{
			// The client receives the path, the response type, the field set and the filter here.
			DataListWrapper<PerformancePolicy> response = ((GroupMgmtClient) client).List<PerformancePolicy>(PATH, RESPONSE_LIST_TYPE, fields, filter);
			return response.Data;
		}
		
        /// <summary>
        /// Get a list of PerformancePolicy objects with pagination
        /// </summary>
        public DataListWrapper<PerformancePolicy> GetObjectList(uint startRow, bool details = false)
        {
            // The paged overloads return the whole wrapper rather than just Data, so the caller
            // can see the paging information next to the rows.
            return ((GroupMgmtClient) client).List<PerformancePolicy>(PATH, RESPONSE_LIST_TYPE, startRow, details);
        }
		
        /// <summary>
        /// Get a list of PerformancePolicy objects with pagination
        /// </summary>
        public DataListWrapper<PerformancePolicy> GetObjectList(uint startRow, uint endRow, bool details = false)
        {
            // The row bounds are uint, so a negative start or end cannot be passed. How the client
            // treats an end below the start is left to the client.
            return ((GroupMgmtClient) client).List<PerformancePolicy>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
		
        /// <summary>
        /// Get a list of PerformancePolicy objects with pagination and field list
        /// </summary>
        public DataListWrapper<PerformancePolicy> GetObjectList(uint startRow, HashSet<string> fields)
        {
            return ((GroupMgmtClient) client).List<PerformancePolicy>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
        }
		
        /// <summary>
        /// Get a list of PerformancePolicy objects with pagination and field list
        /// </summary>
        public DataListWrapper<PerformancePolicy> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
        {
            return ((GroupMgmtClient) client).List<PerformancePolicy>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
		
		/// <summary>
		/// Get a single PerformancePolicy object
		/// </summary>
		public PerformancePolicy GetObject(string objectId)
		{
			DataWrapper<PerformancePolicy> response = ((GroupMgmtClient) client).Get<PerformancePolicy>(PATH, RESPONSE_TYPE, objectId);
			// The lowercase data member is read here, while the list methods read Data.
			return response.data;
		}
		
		/// <summary>
		/// Create a new PerformancePolicy object
		/// </summary>
		public PerformancePolicy CreateObject(PerformancePolicy thatobject)
		{
			// The policy returned is whatever the client produces from the create call, not the
			// object that was passed in.
			return ((GroupMgmtClient) client).Post<PerformancePolicy>(PATH, RESPONSE_TYPE, thatobject);
		}
		
		/// <summary>
		/// Delete a single PerformancePolicy object
		/// </summary>
		public void DeleteObject(string objectId)
		{
			((GroupMgmtClient) client).Delete(PATH, objectId);
		}
		
		/// <summary>
		/// Updates a single PerformancePolicy object
		/// </summary>
		public PerformancePolicy UpdateObject(PerformancePolicy thatobject, string objectId)
		{
			// The id travels separately from the object, so the client is given the id to update
			// along with the policy body.
			return ((GroupMgmtClient) client).Put<PerformancePolicy>(PATH, RESPONSE_TYPE, thatobject, objectId);
		}
    }
}
