using System;
using System.Collections.Generic;
using PelreRix.WS.V1;
/*
 * The following code defines a client object set helper class for the UninitializedArray object.
 * Client object set helpers aid in object queries and to build URLs.
 * */
namespace PelreRix.WS.V1
{
    /// <summary>
    /// Wraps "v1/uninitialized_arrays". Only query methods are defined here, so this set is read
    /// only from this client.
    /// </summary>
    public class UninitializedArrayObjectSet
    {

        /// <summary>
        /// Relative path joined with an object id by the client.
        /// </summary>
        protected static readonly String PATH = "v1/uninitialized_arrays";

        /// <summary>
        /// Static, shared type markers passed to the client on each call.
        /// </summary>
        protected static readonly DataWrapper<UninitializedArray> RESPONSE_TYPE = new DataWrapper<UninitializedArray>();
        protected static readonly DataListWrapper<UninitializedArray> RESPONSE_LIST_TYPE = new DataListWrapper<UninitializedArray>();

        protected IGroupMgmtClient client;
        /// <summary>
        /// Stores the client without a null check. Each call later casts it to GroupMgmtClient.
        /// </summary>
        public UninitializedArrayObjectSet(IGroupMgmtClient client)
        {
            this.client = client;
        }

        #region QUERY_METHODS
        /// <summary>
        /// 
        /// The GetObjectList() method for the UninitializedArray object 
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        public List<UninitializedArray> GetObjectList(Boolean details = false)
        {
            // Only the Data list is returned. Paging details are lost here.
            DataListWrapper<UninitializedArray> uninitializedArrayListObject = ((GroupMgmtClient)client).List<UninitializedArray>(PATH, RESPONSE_LIST_TYPE, details);
            return uninitializedArrayListObject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the UninitializedArray object 
        /// </summary>
        /// <param name="argGetParams"></param>
        /// <returns></returns>
        public List<UninitializedArray> GetObjectList(GetParams argGetParams)
        {
            DataListWrapper<UninitializedArray> uninitializedArrayListObject = ((GroupMgmtClient)client).List<UninitializedArray>(PATH,
                RESPONSE_LIST_TYPE, argGetParams);
            return uninitializedArrayListObject.Data;
        }
        /// <summary>
        ///
        /// The GetObjectList() method for the UninitializedArray object 
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public List<UninitializedArray> GetObjectList(HashSet<String> fields)
        {
            DataListWrapper<UninitializedArray> uninitializedArrayListObject = ((GroupMgmtClient)client).List<UninitializedArray>(PATH, RESPONSE_LIST_TYPE, fields);
            return uninitializedArrayListObject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the UninitializedArray object 
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<UninitializedArray> GetObjectList(Dictionary<String, Object> filter)
        {
            DataListWrapper<UninitializedArray> uninitializedArrayListObject = ((GroupMgmtClient)client).List<UninitializedArray>(PATH, RESPONSE_LIST_TYPE, filter);
            return uninitializedArrayListObject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the UninitializedArray object 
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<UninitializedArray> GetObjectList(SearchFilter filter)
        {
            DataListWrapper<UninitializedArray> uninitializedArrayListObject = ((GroupMgmtClient)client).List<UninitializedArray>(PATH, RESPONSE_LIST_TYPE, filter);
            return uninitializedArrayListObject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the UninitializedArray object 
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<UninitializedArray> GetObjectList(HashSet<String> fields, Dictionary<String, Object> filter)
        {
            DataListWrapper<UninitializedArray> uninitializedArrayListObject = ((GroupMgmtClient)client).List<UninitializedArray>(PATH, RESPONSE_LIST_TYPE,
                fields, filter);
            return uninitializedArrayListObject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the UninitializedArray object 
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<UninitializedArray> GetObjectList(HashSet<String> fields, SearchFilter filter)
        {
            // Both the fields and the SearchFilter are sent.
            DataListWrapper<UninitializedArray> uninitializedArrayListObject = ((GroupMgmtClient)client).List<UninitializedArray>(PATH, RESPONSE_LIST_TYPE,
                             fields, filter);
            return uninitializedArrayListObject.Data;
        }
        /// <summary>
        /// 
        /// The GetObjectList() method for the UninitializedArray object 
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        public DataListWrapper<UninitializedArray> GetObjectList(UInt32 startRow, Boolean details = false)
        {
            // Keeps the full wrapper so the caller sees paging data.
            return ((GroupMgmtClient)client).List<UninitializedArray>(PATH, RESPONSE_LIST_TYPE, startRow, details);
        }
        /// <summary>
        ///
        /// The GetObjectList() method for the UninitializedArray object 
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="endRow"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        public DataListWrapper<UninitializedArray> GetObjectList(UInt32 startRow, UInt32 endRow, Boolean details = false)
        {
            // The startRow..endRow range is forwarded without any check.
            return ((GroupMgmtClient)client).List<UninitializedArray>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        public DataListWrapper<UninitializedArray> GetObjectList(UInt32 startRow, HashSet<String> fields)
        {
            return ((GroupMgmtClient)client).List<UninitializedArray>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
        }
        public DataListWrapper<UninitializedArray> GetObjectList(UInt32 startRow, UInt32 endRow, HashSet<String> fields)
        {
            return ((GroupMgmtClient)client).List<UninitializedArray>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// 
        /// The GetObject() method for the UninitializedArray object 
        /// </summary>
        /// <param name="objectId"></param>
        /// <returns></returns>
        public UninitializedArray GetObject(String objectId)
        {
            // Looks up one uninitialized array by id.
            DataWrapper<UninitializedArray> uninitializedArrayobject = ((GroupMgmtClient)client).Get<UninitializedArray>(PATH, RESPONSE_TYPE, objectId);
            return uninitializedArrayobject.data;
        }
        #endregion

    }
}
