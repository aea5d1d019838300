using System;
using System.Collections.Generic;
using PelreRix.WS.V1;
/*
 * The following code defines a client object set helper class for the Version object.
 * Client object set helpers aid in object queries and to build URLs.
 * */
namespace PelreRix.WS.V1
{
    /// <summary>
    /// Wraps "versions", which unlike the other sets has no "v1/" prefix. This set is read only.
    /// </summary>
    public class VersionObjectSet
    {

        /// <summary>
        /// No "v1/" prefix here. Adding one would change the URL the service is asked for.
        /// </summary>
        protected static readonly String PATH = "versions";

        /// <summary>
        /// Version here is this namespace's type when it is defined there; otherwise it resolves to
        /// System.Version, which the service's JSON would not fit.
        /// </summary>
        protected static readonly DataWrapper<Version> RESPONSE_TYPE = new DataWrapper<Version>();
        protected static readonly DataListWrapper<Version> RESPONSE_LIST_TYPE = new DataListWrapper<Version>();

        protected IGroupMgmtClient client;
        /// <summary>
        /// Stores the client without checking it.
        /// </summary>
        public VersionObjectSet(IGroupMgmtClient client)
        {
            this.client = client;
        }

        #region QUERY_METHODS
        /// <summary>
        /// 
        /// The GetObjectList() method for the Version object 
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        public List<Version> GetObjectList(Boolean details = false)
        {
            // Returns only the Data list.
            DataListWrapper<Version> versionlistobject = ((GroupMgmtClient)client).List<Version>(PATH, RESPONSE_LIST_TYPE, details);
            return versionlistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the Version object 
        /// </summary>
        /// <param name="argGetParams"></param>
        /// <returns></returns>
        public List<Version> GetObjectList(GetParams argGetParams)
        {
            DataListWrapper<Version> versionlistobject = ((GroupMgmtClient)client).List<Version>(PATH,
                RESPONSE_LIST_TYPE, argGetParams);
            return versionlistobject.Data;
        }
        /// <summary>
        ///
        /// The GetObjectList() method for the Version object 
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public List<Version> GetObjectList(HashSet<String> fields)
        {
            DataListWrapper<Version> versionlistobject = ((GroupMgmtClient)client).List<Version>(PATH, RESPONSE_LIST_TYPE, fields);
            return versionlistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the Version object 
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<Version> GetObjectList(Dictionary<String, Object> filter)
        {
            DataListWrapper<Version> versionlistobject = ((GroupMgmtClient)client).List<Version>(PATH, RESPONSE_LIST_TYPE, filter);
            return versionlistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the Version object 
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<Version> GetObjectList(SearchFilter filter)
        {
            DataListWrapper<Version> versionlistobject = ((GroupMgmtClient)client).List<Version>(PATH, RESPONSE_LIST_TYPE, filter);
            return versionlistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the Version object 
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<Version> GetObjectList(HashSet<String> fields, Dictionary<String, Object> filter)
        {
            DataListWrapper<Version> versionlistobject = ((GroupMgmtClient)client).List<Version>(PATH, RESPONSE_LIST_TYPE,
                fields, filter);
            return versionlistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the Version object 
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<Version> GetObjectList(HashSet<String> fields, SearchFilter filter)
        {
            // Both the fields and the SearchFilter go out.
            DataListWrapper<Version> versionlistobject = ((GroupMgmtClient)client).List<Version>(PATH, RESPONSE_LIST_TYPE,
                             fields, filter);
            return versionlistobject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the Version object 
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        public DataListWrapper<Version> GetObjectList(UInt32 startRow, Boolean details = false)
        {
            // Keeps the wrapper for paging.
            return ((GroupMgmtClient)client).List<Version>(PATH, RESPONSE_LIST_TYPE, startRow, details);
        }
        /// <summary>
        ///
        /// The GetObjectList() method for the Version object 
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="endRow"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        public DataListWrapper<Version> GetObjectList(UInt32 startRow, UInt32 endRow, Boolean details = false)
        {
            // The start and end rows are forwarded unchecked.
            return ((GroupMgmtClient)client).List<Version>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        public DataListWrapper<Version> GetObjectList(UInt32 startRow, HashSet<String> fields)
        {
            return ((GroupMgmtClient)client).List<Version>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
        }
        public DataListWrapper<Version> GetObjectList(UInt32 startRow, UInt32 endRow, HashSet<String> fields)
        {
            return ((GroupMgmtClient)client).List<Version>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// 
        /// The GetObject() method for the Version object 
        /// </summary>
        /// <param name="objectId"></param>
        /// <returns></returns>
        public Version GetObject(String objectId)
        {
            // Fetches one version entry by id.
            DataWrapper<Version> versionobject = ((GroupMgmtClient)client).Get<Version>(PATH, RESPONSE_TYPE, objectId);
            return versionobject.data;
        }
        #endregion
    }
}
