namespace PelreRix.WS.V1
{
    using System;
    using System.Collections.Generic;
    using RestSharp;
    using System.Web.Script.Serialization;
    using System.Web;

    /// <summary>
    /// This is a ObjectLimitObjectSet class that uses an IGroupMgmtClient to support the read operations for 'object_limit'. 
    /// </summary>
    public class ObjectLimitObjectSet
    {
        /// <summary>
        /// IGroupMgmtClient instance
        /// </summary>
        protected IGroupMgmtClient client;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectLimitObjectSet"/> class.
        /// </summary>
        /// <param name="client">IGroupMgmtClient client instance</param>
        public ObjectLimitObjectSet(IGroupMgmtClient client)
        {
            // Every request casts this client to GroupMgmtClient. Any other implementation, or
            // null, fails with a NullReferenceException when a call is made.
            this.client = client;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple ObjectLimit objects from server based on ascending order of last modified time. By default, all fields are requested when this API is called.
        /// </summary>
        /// <param name="details">If sets, return all the attributes of ObjectLimit.</param>
        /// <returns>Array of ObjectLimit objects</returns>
        public List<ObjectLimit> GetObjectList(bool details=false)
        {
            // Only the Data list is returned, without paging information. Use the startRow
            // overloads to step through large result sets.
            DataListWrapper<ObjectLimit> response = (this.client as GroupMgmtClient).List<ObjectLimit>(PATH, RESPONSE_LIST_TYPE, details);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple ObjectLimit objects from server based on ascending order of last modified time. By default, all fields are requested when this API is called.
        /// </summary>
        /// <param name="argGetParams"> The argument GetParams for Get ObjectLimit object list operation </param>
        /// <returns>Array of ObjectLimit objects</returns>
        public List<ObjectLimit> GetObjectList(GetParams argGetParams)
        {
            // All query options pass through argGetParams, so one call can combine options that
            // the other overloads fix.
            DataListWrapper<ObjectLimit> response = (this.client as GroupMgmtClient).List<ObjectLimit>(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple ObjectLimit objects from server based on ascending order of last modified time with a given field list.
        /// </summary>
        /// <param name="fields">Field set of ObjectLimit to be returned.</param>
        /// <returns>Array of ObjectLimit objects</returns>
        public List<ObjectLimit> GetObjectList(HashSet<string> fields)
        {
            // Fields not named in the set are left at their default values in the returned
            // objects.
            DataListWrapper<ObjectLimit> response = (this.client as GroupMgmtClient).List<ObjectLimit>(PATH, RESPONSE_LIST_TYPE, fields);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple ObjectLimit objects from server based on ascending order of last modified time with a filter. With filter query parameter, only the records having all the filter params are returned.
        /// </summary>
        /// <param name="filter">Query for ObjectLimit filter.</param>
        /// <returns>Array of ObjectLimit objects</returns>
        public List<ObjectLimit> GetObjectList(Dictionary<string, object> filter)
        {
            // A record is returned only when it matches every key and value in the dictionary.
            DataListWrapper<ObjectLimit> response = (this.client as GroupMgmtClient).List<ObjectLimit>(PATH, RESPONSE_LIST_TYPE, filter);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple ObjectLimit objects from server based on ascending order of last modified time with a filter. With filter query parameter, only the records having all the filter params are returned.
        /// </summary>
        /// <param name="filter">Filter attributes with values (of attribute types ObjectLimit), along with AND, OR ,concat operators. </param>
        /// <returns>Array of ObjectLimit objects </returns>
        public List<ObjectLimit> GetObjectList(SearchFilter filter)
        {
            // SearchFilter supports AND, OR and concatenation, which a plain dictionary cannot
            // express.
            DataListWrapper<ObjectLimit> response = (this.client as GroupMgmtClient).List<ObjectLimit>(PATH, RESPONSE_LIST_TYPE, filter);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple ObjectLimit objects from server based on ascending order of last modified time with the query of field list and a filter..
        /// </summary>
        /// <param name="fields">Field set of ObjectLimit to be returned.</param>
        /// <param name="filter">Query for ObjectLimit filter.</param>
        /// <returns>Array of ObjectLimit objects</returns>
        public List<ObjectLimit> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
        {
            // The field selection and the filter are sent together in a single request.
            DataListWrapper<ObjectLimit> response = (this.client as GroupMgmtClient).List<ObjectLimit>(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple ObjectLimit objects from server based on ascending order of last modified time with a field query and a filter..
        /// </summary>
        /// <param name="fields">Field set of ObjectLimit to be returned.</param>
        /// <param name="filter">Filter attributes with values (of attribute types ObjectLimit), along with AND, OR, concat operators. </param>
        /// <returns>Array of ObjectLimit objects</returns>
        public List<ObjectLimit> GetObjectList(HashSet<string> fields, SearchFilter filter)
        {
            // Both the fields argument and the filter reach the client.
            DataListWrapper<ObjectLimit> response = (this.client as GroupMgmtClient).List<ObjectLimit>(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple ObjectLimit objects from server based on ascending order of last modified time.
        /// </summary>
        /// <param name="startRow">Start index of list of ObjectLimit. Used for pagination. </param>
        /// <param name="details">If sets, return all the attributes of ObjectLimit.</param>
        /// <returns>DataListWrapper of ObjectLimit objects</returns>
        public DataListWrapper<ObjectLimit> GetObjectList(uint startRow, bool details = false)
        {
            // The whole wrapper is handed back so that the caller can use its paging data.
            return (this.client as GroupMgmtClient).List<ObjectLimit>(PATH, RESPONSE_LIST_TYPE, startRow, details);
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple ObjectLimit objects from server based on ascending order of last modified time.
        /// </summary>
        /// <param name="startRow">Start index of list of ObjectLimit. Used for pagination. </param>
        /// <param name="endRow">End index of list of ObjectLimit. Used for pagination..</param>
        /// <param name="details">If sets, return all the attributes of ObjectLimit.</param>
        /// <returns>DataListWrapper of ObjectLimit objects</returns>
        public DataListWrapper<ObjectLimit> GetObjectList(uint startRow, uint endRow, bool details = false)
        {
            // startRow and endRow bound the page. For example, 0 and 25 request the first window
            // of rows in last-modified order.
            return (this.client as GroupMgmtClient).List<ObjectLimit>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple ObjectLimit objects from server based on ascending order of last modified time.
        /// </summary>
        /// <param name="startRow">Start index of list of ObjectLimit. Used for pagination. </param>
        /// <param name="fields">Field set of ObjectLimit to be returned.</param>
        /// <returns>DataListWrapper of ObjectLimit objects</returns>
        public DataListWrapper<ObjectLimit> GetObjectList(uint startRow, HashSet<string> fields)
        {
            // A paged request where each returned row carries only the chosen fields.
            return (this.client as GroupMgmtClient).List<ObjectLimit>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple ObjectLimit objects from server based on ascending order of last modified time.
        /// </summary>
        /// <param name="startRow">Start index of list of ObjectLimit. Used for pagination. </param>
        /// <param name="endRow">End index of list of ObjectLimit. Used for pagination..</param>
        /// <param name="fields">Field set of ObjectLimit to be returned.</param>
        /// <returns>DataListWrapper of ObjectLimit objects</returns>
        public DataListWrapper<ObjectLimit> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
        {
            // The row window and the field selection go out in one request.
            return (this.client as GroupMgmtClient).List<ObjectLimit>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }

        /// <summary>
        /// Send request to get a ObjectLimit object from server based on object ID.
        /// </summary>
        /// <param name="objectId">Object ID of ObjectLimit.</param>
        /// <returns>ObjectLimit object</returns>
        public ObjectLimit GetObject(string objectId)
        {
            // The ID selects the object beneath PATH. The caller receives only the wrapper's data
            // member.
            DataWrapper<ObjectLimit> response = (this.client as GroupMgmtClient).Get<ObjectLimit>(PATH, RESPONSE_TYPE, objectId);
            return response.data;
        }
        /// <summary>
        /// To add the path element to the resource URI
        /// </summary>
        protected static readonly string PATH = "v1/object_limits";

        /// <summary>
        /// Response data wrapper for ObjectLimit object
        /// </summary>
        protected static readonly DataWrapper<ObjectLimit> RESPONSE_TYPE = new DataWrapper<ObjectLimit>();

        /// <summary>
        /// Response data array wrapper for ObjectLimit object
        /// </summary>
        protected static readonly DataListWrapper<ObjectLimit> RESPONSE_LIST_TYPE = new DataListWrapper<ObjectLimit>();
    }
}
