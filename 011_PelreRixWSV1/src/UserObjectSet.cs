using System;
using System.Collections.Generic;
using PelreRix.WS.V1;
/*
 * The following code defines a client object set helper class for the User object.
 * Client object set helpers aid in object queries and to build URLs.
 * */
namespace PelreRix.WS.V1
{
    /// <summary>
    /// Wraps "v1/users" with CRUD operations and the unlock action.
    /// </summary>
    public class UserObjectSet
    {

        /// <summary>
        /// Relative path shared by every call in this set.
        /// </summary>
        protected static readonly String PATH = "v1/users";

        /// <summary>
        /// Static type markers shared across all instances.
        /// </summary>
        protected static readonly DataWrapper<User> RESPONSE_TYPE = new DataWrapper<User>();
        protected static readonly DataListWrapper<User> RESPONSE_LIST_TYPE = new DataListWrapper<User>();

        protected IGroupMgmtClient client;
        /// <summary>
        /// Stores the client unchecked. It is cast to GroupMgmtClient on each use.
        /// </summary>
        public UserObjectSet(IGroupMgmtClient client)
        {
            this.client = client;
        }

        #region QUERY_METHODS
        /// <summary>
        /// 
        /// The GetObjectList() method for the User object 
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        public List<User> GetObjectList(Boolean details = false)
        {
            // Only the Data list is returned.
            DataListWrapper<User> userlistobject = ((GroupMgmtClient)client).List<User>(PATH, RESPONSE_LIST_TYPE, details);
            return userlistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the User object 
        /// </summary>
        /// <param name="argGetParams"></param>
        /// <returns></returns>
        public List<User> GetObjectList(GetParams argGetParams)
        {
            DataListWrapper<User> userlistobject = ((GroupMgmtClient)client).List<User>(PATH,
                RESPONSE_LIST_TYPE, argGetParams);
            return userlistobject.Data;
        }
        /// <summary>
        ///
        /// The GetObjectList() method for the User object 
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public List<User> GetObjectList(HashSet<String> fields)
        {
            DataListWrapper<User> userlistobject = ((GroupMgmtClient)client).List<User>(PATH, RESPONSE_LIST_TYPE, fields);
            return userlistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the User object 
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<User> GetObjectList(Dictionary<String, Object> filter)
        {
            DataListWrapper<User> userlistobject = ((GroupMgmtClient)client).List<User>(PATH, RESPONSE_LIST_TYPE, filter);
            return userlistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the User object 
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<User> GetObjectList(SearchFilter filter)
        {
            DataListWrapper<User> userlistobject = ((GroupMgmtClient)client).List<User>(PATH, RESPONSE_LIST_TYPE, filter);
            return userlistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the User object 
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<User> GetObjectList(HashSet<String> fields, Dictionary<String, Object> filter)
        {
            DataListWrapper<User> userlistobject = ((GroupMgmtClient)client).List<User>(PATH, RESPONSE_LIST_TYPE,
                fields, filter);
            return userlistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the User object 
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<User> GetObjectList(HashSet<String> fields, SearchFilter filter)
        {
            // Both the fields set and the SearchFilter are sent.
            DataListWrapper<User> userlistobject = ((GroupMgmtClient)client).List<User>(PATH, RESPONSE_LIST_TYPE,
                             fields, filter);
            return userlistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the User object 
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        public DataListWrapper<User> GetObjectList(UInt32 startRow, Boolean details = false)
        {
            // Returns the wrapper so paging data is kept.
            return ((GroupMgmtClient)client).List<User>(PATH, RESPONSE_LIST_TYPE, startRow, details);
        }
        /// <summary>
        ///
        /// The GetObjectList() method for the User object 
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="endRow"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        public DataListWrapper<User> GetObjectList(UInt32 startRow, UInt32 endRow, Boolean details = false)
        {
            // The row range is forwarded unchecked.
            return ((GroupMgmtClient)client).List<User>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        public DataListWrapper<User> GetObjectList(UInt32 startRow, HashSet<String> fields)
        {
            return ((GroupMgmtClient)client).List<User>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
        }
        public DataListWrapper<User> GetObjectList(UInt32 startRow, UInt32 endRow, HashSet<String> fields)
        {
            return ((GroupMgmtClient)client).List<User>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// 
        /// The GetObject() method for the User object 
        /// </summary>
        /// <param name="objectId"></param>
        /// <returns></returns>
        public User GetObject(String objectId)
        {
            // Fetches a single user by id.
            DataWrapper<User> userobject = ((GroupMgmtClient)client).Get<User>(PATH, RESPONSE_TYPE, objectId);
            return userobject.data;
        }
        #endregion

        #region CREATE_METHOD
        /// <summary>
        /// 
        /// The CreateObject() method for the User object 
        /// </summary>
        /// <param name="thatobject"></param>
        /// <returns></returns>
        public User CreateObject(User thatobject)
        {
            // Returns the service's copy of the created user.
            return ((GroupMgmtClient)client).Post<User>(PATH, RESPONSE_TYPE, thatobject);
        }

        #endregion

        #region DELETE_METHOD
        /// <summary>
        /// 
        /// The DeleteObject() method for the User object 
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
        /// The UpdateObject() method for the User object 
        /// </summary>
        /// <param name="thatobject"></param>
        /// <returns></returns>

        public User UpdateObject(User thatobject, String objectId)
        {
            // The objectId argument, not the body, names the user to update.
            return ((GroupMgmtClient)client).Put<User>(PATH, RESPONSE_TYPE, thatobject, objectId);

        }
        #endregion
        /// <summary>
        /// Posts the "unlock" action for the user id and returns the resulting lock status.
        /// </summary>
        public NsUserLockStatus Unlock(String id)
        {
            Dictionary<String, Object> request = new Dictionary<String, Object>();
            Dictionary<String, Object> data = new Dictionary<String, Object>();
            // Null is refused before any request. An empty id is still sent.
            if (id == null)
            {
                throw new System.ArgumentNullException("id is a required parameter.");
            }
            data.Add("id", id);
            request.Add("data", data);
            // The id appears both in the URL and in the body as {"data": {"id": id}}.
            return ((GroupMgmtClient)client).PostAction<NsUserLockStatus>(PATH, (String)data["id"], "unlock", request, new DataWrapper<NsUserLockStatus>());
        }
    }
}
