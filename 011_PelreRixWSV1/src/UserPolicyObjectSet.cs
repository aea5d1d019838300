using System;
using System.Collections.Generic;
using PelreRix.WS.V1;
/*
 * The following code defines a client object set helper class for the UserPolicy object.
 * Client object set helpers aid in object queries and to build URLs.
 * */
namespace PelreRix.WS.V1
{
    /// <summary>
    /// Wraps "v1/user_policies". Policies can be read and updated, but not created or deleted, from
    /// this client.
    /// </summary>
    public class UserPolicyObjectSet
    {

        /// <summary>
        /// Relative path joined with the id by the client.
        /// </summary>
        protected static readonly String PATH = "v1/user_policies";

        /// <summary>
        /// Shared response type markers.
        /// </summary>
        protected static readonly DataWrapper<UserPolicy> RESPONSE_TYPE = new DataWrapper<UserPolicy>();
        protected static readonly DataListWrapper<UserPolicy> RESPONSE_LIST_TYPE = new DataListWrapper<UserPolicy>();

        protected IGroupMgmtClient client;
        /// <summary>
        /// The client is kept without a null check.
        /// </summary>
        public UserPolicyObjectSet(IGroupMgmtClient client)
        {
            this.client = client;
        }

        #region QUERY_METHODS
        /// <summary>
        /// 
        /// The GetObjectList() method for the UserPolicy object 
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        public List<UserPolicy> GetObjectList(Boolean details = false)
        {
            // Returns only the Data list.
            DataListWrapper<UserPolicy> userPolicylistobject = ((GroupMgmtClient)client).List<UserPolicy>(PATH, RESPONSE_LIST_TYPE, details);
            return userPolicylistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the UserPolicy object 
        /// </summary>
        /// <param name="argGetParams"></param>
        /// <returns></returns>
        public List<UserPolicy> GetObjectList(GetParams argGetParams)
        {
            DataListWrapper<UserPolicy> userPolicylistobject = ((GroupMgmtClient)client).List<UserPolicy>(PATH,
                RESPONSE_LIST_TYPE, argGetParams);
            return userPolicylistobject.Data;
        }
        /// <summary>
        ///
        /// The GetObjectList() method for the UserPolicy object 
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public List<UserPolicy> GetObjectList(HashSet<String> fields)
        {
            DataListWrapper<UserPolicy> userPolicylistobject = ((GroupMgmtClient)client).List<UserPolicy>(PATH, RESPONSE_LIST_TYPE, fields);
            return userPolicylistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the UserPolicy object 
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<UserPolicy> GetObjectList(Dictionary<String, Object> filter)
        {
            DataListWrapper<UserPolicy> userPolicylistobject = ((GroupMgmtClient)client).List<UserPolicy>(PATH, RESPONSE_LIST_TYPE, filter);
            return userPolicylistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the UserPolicy object 
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<UserPolicy> GetObjectList(SearchFilter filter)
        {
            DataListWrapper<UserPolicy> userPolicylistobject = ((GroupMgmtClient)client).List<UserPolicy>(PATH, RESPONSE_LIST_TYPE, filter);
            return userPolicylistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the UserPolicy object 
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<UserPolicy> GetObjectList(HashSet<String> fields, Dictionary<String, Object> filter)
        {
            DataListWrapper<UserPolicy> userPolicylistobject = ((GroupMgmtClient)client).List<UserPolicy>(PATH, RESPONSE_LIST_TYPE,
                fields, filter);
            return userPolicylistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the UserPolicy object 
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<UserPolicy> GetObjectList(HashSet<String> fields, SearchFilter filter)
        {
            // Forwards both the requested fields and the search filter.
            DataListWrapper<UserPolicy> userPolicylistobject = ((GroupMgmtClient)client).List<UserPolicy>(PATH, RESPONSE_LIST_TYPE,
                             fields, filter);
            return userPolicylistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the UserPolicy object 
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        public DataListWrapper<UserPolicy> GetObjectList(UInt32 startRow, Boolean details = false)
        {
            // Returns the full wrapper so paging data is kept.
            return ((GroupMgmtClient)client).List<UserPolicy>(PATH, RESPONSE_LIST_TYPE, startRow, details);
        }
        /// <summary>
        ///
        /// The GetObjectList() method for the UserPolicy object 
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="endRow"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        public DataListWrapper<UserPolicy> GetObjectList(UInt32 startRow, UInt32 endRow, Boolean details = false)
        {
            // The row range is passed unchecked.
            return ((GroupMgmtClient)client).List<UserPolicy>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        public DataListWrapper<UserPolicy> GetObjectList(UInt32 startRow, HashSet<String> fields)
        {
            return ((GroupMgmtClient)client).List<UserPolicy>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
        }
        public DataListWrapper<UserPolicy> GetObjectList(UInt32 startRow, UInt32 endRow, HashSet<String> fields)
        {
            return ((GroupMgmtClient)client).List<UserPolicy>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// 
        /// The GetObject() method for the UserPolicy object 
        /// </summary>
        /// <param name="objectId"></param>
        /// <returns></returns>
        public UserPolicy GetObject(String objectId)
        {
            // Fetches one policy by id.
            DataWrapper<UserPolicy> userPolicyobject = ((GroupMgmtClient)client).Get<UserPolicy>(PATH, RESPONSE_TYPE, objectId);
            return userPolicyobject.data;
        }
        #endregion

        #region UPDATE_METHOD
        /// <summary>
        /// 
        /// The UpdateObject() method for the UserPolicy object 
        /// </summary>
        /// <param name="thatobject"></param>
        /// <returns></returns>

        public UserPolicy UpdateObject(UserPolicy thatobject, String objectId)
        {
            // The objectId argument names the policy to update. The updated object is returned.
            return ((GroupMgmtClient)client).Put<UserPolicy>(PATH, RESPONSE_TYPE, thatobject, objectId);

        }
        #endregion
    }
}
