using System;
using System.Collections.Generic;
using PelreRix.WS.V1;
/*
 * The following code defines a client object set helper class for the UserGroup object.
 * Client object set helpers aid in object queries and to build URLs.
 * */
namespace PelreRix.WS.V1
{
    /// <summary>
    /// Wraps "v1/user_groups" with query, create, delete and update calls.
    /// </summary>
    public class UserGroupObjectSet
    {

        /// <summary>
        /// Relative path. The client appends the object id where one is given.
        /// </summary>
        protected static readonly String PATH = "v1/user_groups";

        /// <summary>
        /// Shared type markers. They carry no per-call state.
        /// </summary>
        protected static readonly DataWrapper<UserGroup> RESPONSE_TYPE = new DataWrapper<UserGroup>();
        protected static readonly DataListWrapper<UserGroup> RESPONSE_LIST_TYPE = new DataListWrapper<UserGroup>();

        protected IGroupMgmtClient client;
        /// <summary>
        /// No null check on the client. A wrong client type fails at the first cast.
        /// </summary>
        public UserGroupObjectSet(IGroupMgmtClient client)
        {
            this.client = client;
        }

        #region QUERY_METHODS
        /// <summary>
        /// 
        /// The GetObjectList() method for the UserGroup object 
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        public List<UserGroup> GetObjectList(Boolean details = false)
        {
            // Returns only the Data list, so paging information is dropped.
            DataListWrapper<UserGroup> userGrouplistobject = ((GroupMgmtClient)client).List<UserGroup>(PATH, RESPONSE_LIST_TYPE, details);
            return userGrouplistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the UserGroup object 
        /// </summary>
        /// <param name="argGetParams"></param>
        /// <returns></returns>
        public List<UserGroup> GetObjectList(GetParams argGetParams)
        {
            DataListWrapper<UserGroup> userGrouplistobject = ((GroupMgmtClient)client).List<UserGroup>(PATH,
                RESPONSE_LIST_TYPE, argGetParams);
            return userGrouplistobject.Data;
        }
        /// <summary>
        ///
        /// The GetObjectList() method for the UserGroup object 
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public List<UserGroup> GetObjectList(HashSet<String> fields)
        {
            DataListWrapper<UserGroup> userGrouplistobject = ((GroupMgmtClient)client).List<UserGroup>(PATH, RESPONSE_LIST_TYPE, fields);
            return userGrouplistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the UserGroup object 
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<UserGroup> GetObjectList(Dictionary<String, Object> filter)
        {
            DataListWrapper<UserGroup> userGrouplistobject = ((GroupMgmtClient)client).List<UserGroup>(PATH, RESPONSE_LIST_TYPE, filter);
            return userGrouplistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the UserGroup object 
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<UserGroup> GetObjectList(SearchFilter filter)
        {
            DataListWrapper<UserGroup> userGrouplistobject = ((GroupMgmtClient)client).List<UserGroup>(PATH, RESPONSE_LIST_TYPE, filter);
            return userGrouplistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the UserGroup object 
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<UserGroup> GetObjectList(HashSet<String> fields, Dictionary<String, Object> filter)
        {
            DataListWrapper<UserGroup> userGrouplistobject = ((GroupMgmtClient)client).List<UserGroup>(PATH, RESPONSE_LIST_TYPE,
                fields, filter);
            return userGrouplistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the UserGroup object 
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<UserGroup> GetObjectList(HashSet<String> fields, SearchFilter filter)
        {
            // Both the fields set and the search filter are forwarded.
            DataListWrapper<UserGroup> userGrouplistobject = ((GroupMgmtClient)client).List<UserGroup>(PATH, RESPONSE_LIST_TYPE,
                             fields, filter);
            return userGrouplistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the UserGroup object 
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        public DataListWrapper<UserGroup> GetObjectList(UInt32 startRow, Boolean details = false)
        {
            // The whole wrapper is returned so the caller can page.
            return ((GroupMgmtClient)client).List<UserGroup>(PATH, RESPONSE_LIST_TYPE, startRow, details);
        }
        /// <summary>
        ///
        /// The GetObjectList() method for the UserGroup object 
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="endRow"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        public DataListWrapper<UserGroup> GetObjectList(UInt32 startRow, UInt32 endRow, Boolean details = false)
        {
            // Rows startRow..endRow are passed as given.
            return ((GroupMgmtClient)client).List<UserGroup>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        public DataListWrapper<UserGroup> GetObjectList(UInt32 startRow, HashSet<String> fields)
        {
            return ((GroupMgmtClient)client).List<UserGroup>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
        }
        public DataListWrapper<UserGroup> GetObjectList(UInt32 startRow, UInt32 endRow, HashSet<String> fields)
        {
            return ((GroupMgmtClient)client).List<UserGroup>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// 
        /// The GetObject() method for the UserGroup object 
        /// </summary>
        /// <param name="objectId"></param>
        /// <returns></returns>
        public UserGroup GetObject(String objectId)
        {
            // Fetches one user group by id.
            DataWrapper<UserGroup> userGroupobject = ((GroupMgmtClient)client).Get<UserGroup>(PATH, RESPONSE_TYPE, objectId);
            return userGroupobject.data;
        }
        #endregion

        #region CREATE_METHOD
        /// <summary>
        /// 
        /// The CreateObject() method for the UserGroup object 
        /// </summary>
        /// <param name="thatobject"></param>
        /// <returns></returns>
        public UserGroup CreateObject(UserGroup thatobject)
        {
            // Returns the group as created by the service, not the object passed in.
            return ((GroupMgmtClient)client).Post<UserGroup>(PATH, RESPONSE_TYPE, thatobject);
        }

        #endregion

        #region DELETE_METHOD
        /// <summary>
        /// 
        /// The DeleteObject() method for the UserGroup object 
        /// </summary>
        /// <param name="objectId"></param>

        public void DeleteObject(String objectId)
        {
            ((GroupMgmtClient)client).Delete(PATH, objectId);
        }

        #endregion

        #region UPDATE_METHOD
        /// <summary>
        /// 
        /// The UpdateObject() method for the UserGroup object 
        /// </summary>
        /// <param name="thatobject"></param>
        /// <returns></returns>
        public UserGroup UpdateObject(UserGroup thatobject, String objectId)
        {
            // The id given here picks the target of the PUT. The body's own id is not consulted by
            // this method.
            return ((GroupMgmtClient)client).Put<UserGroup>(PATH, RESPONSE_TYPE, thatobject, objectId);

        }
        #endregion

    }
}
