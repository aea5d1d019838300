namespace PelreRix.WS.V1
{
    using System;
    using System.Collections.Generic;
    using RestSharp;
    using System.Web.Script.Serialization;
    using System.Web;

    /// <summary>
    /// This is a NetworkInterfaceObjectSet class that uses an IGroupMgmtClient to support the read operations for 'network_interface'. 
    /// </summary>
    public class NetworkInterfaceObjectSet
    {
        /// <summary>
        /// IGroupMgmtClient instance
        /// </summary>
        protected IGroupMgmtClient client;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkInterfaceObjectSet"/> class.
        /// </summary>
        /// <param name="client">IGroupMgmtClient client instance</param>
        public NetworkInterfaceObjectSet(IGroupMgmtClient client)
        {
            // Requests cast this client to GroupMgmtClient. Any other implementation, or null,
            // leads to a NullReferenceException on the first call.
            this.client = client;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkInterface objects from server based on ascending order of last modified time. By default, all fields are requested when this API is called.
        /// </summary>
        /// <param name="details">If sets, return all the attributes of NetworkInterface.</param>
        /// <returns>Array of NetworkInterface objects</returns>
        public List<NetworkInterface> GetObjectList(bool details=false)
        {
            // This overload returns only the Data list and drops the paging data. A details value
            // of false leaves the field choice to the server default.
            DataListWrapper<NetworkInterface> response = (this.client as GroupMgmtClient).List<NetworkInterface>(PATH, RESPONSE_LIST_TYPE, details);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkInterface objects from server based on ascending order of last modified time. By default, all fields are requested when this API is called.
        /// </summary>
        /// <param name="argGetParams"> The argument GetParams for Get NetworkInterface object list operation </param>
        /// <returns>Array of NetworkInterface objects</returns>
        public List<NetworkInterface> GetObjectList(GetParams argGetParams)
        {
            // All query options are carried in argGetParams, so this overload covers combinations
            // that the fixed overloads do not.
            DataListWrapper<NetworkInterface> response = (this.client as GroupMgmtClient).List<NetworkInterface>(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkInterface objects from server based on ascending order of last modified time with a given field list.
        /// </summary>
        /// <param name="fields">Field set of NetworkInterface to be returned.</param>
        /// <returns>Array of NetworkInterface objects</returns>
        public List<NetworkInterface> GetObjectList(HashSet<string> fields)
        {
            // Objects come back with only the requested fields set. All other members keep their
            // default values.
            DataListWrapper<NetworkInterface> response = (this.client as GroupMgmtClient).List<NetworkInterface>(PATH, RESPONSE_LIST_TYPE, fields);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkInterface objects from server based on ascending order of last modified time with a filter. With filter query parameter, only the records having all the filter params are returned.
        /// </summary>
        /// <param name="filter">Query for NetworkInterface filter.</param>
        /// <returns>Array of NetworkInterface objects</returns>
        public List<NetworkInterface> GetObjectList(Dictionary<string, object> filter)
        {
            // Every dictionary entry must match for a record to be included, because the server
            // joins the entries with AND.
            DataListWrapper<NetworkInterface> response = (this.client as GroupMgmtClient).List<NetworkInterface>(PATH, RESPONSE_LIST_TYPE, filter);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkInterface objects from server based on ascending order of last modified time with a filter. With filter query parameter, only the records having all the filter params are returned.
        /// </summary>
        /// <param name="filter">Filter attributes with values (of attribute types NetworkInterface), along with AND, OR ,concat operators. </param>
        /// <returns>Array of NetworkInterface objects </returns>
        public List<NetworkInterface> GetObjectList(SearchFilter filter)
        {
            // SearchFilter can express OR and concatenated conditions, which the dictionary form
            // cannot.
            DataListWrapper<NetworkInterface> response = (this.client as GroupMgmtClient).List<NetworkInterface>(PATH, RESPONSE_LIST_TYPE, filter);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkInterface objects from server based on ascending order of last modified time with the query of field list and a filter..
        /// </summary>
        /// <param name="fields">Field set of NetworkInterface to be returned.</param>
        /// <param name="filter">Query for NetworkInterface filter.</param>
        /// <returns>Array of NetworkInterface objects</returns>
        public List<NetworkInterface> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
        {
            // Both the field set and the filter are sent in one request.
            DataListWrapper<NetworkInterface> response = (this.client as GroupMgmtClient).List<NetworkInterface>(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkInterface objects from server based on ascending order of last modified time with a field query and a filter..
        /// </summary>
        /// <param name="fields">Field set of NetworkInterface to be returned.</param>
        /// <param name="filter">Filter attributes with values (of attribute types NetworkInterface), along with AND, OR, concat operators. </param>
        /// <returns>Array of NetworkInterface objects</returns>
        public List<NetworkInterface> GetObjectList(HashSet<string> fields, SearchFilter filter)
        {
            // Both the field set and the filter are sent in one request.
            DataListWrapper<NetworkInterface> response = (this.client as GroupMgmtClient).List<NetworkInterface>(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkInterface objects from server based on ascending order of last modified time.
        /// </summary>
        /// <param name="startRow">Start index of list of NetworkInterface. Used for pagination. </param>
        /// <param name="details">If sets, return all the attributes of NetworkInterface.</param>
        /// <returns>DataListWrapper of NetworkInterface objects</returns>
        public DataListWrapper<NetworkInterface> GetObjectList(uint startRow, bool details = false)
        {
            // The wrapper is returned so that the caller keeps the paging data needed for the next
            // request.
            return (this.client as GroupMgmtClient).List<NetworkInterface>(PATH, RESPONSE_LIST_TYPE, startRow, details);
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkInterface objects from server based on ascending order of last modified time.
        /// </summary>
        /// <param name="startRow">Start index of list of NetworkInterface. Used for pagination. </param>
        /// <param name="endRow">End index of list of NetworkInterface. Used for pagination..</param>
        /// <param name="details">If sets, return all the attributes of NetworkInterface.</param>
        /// <returns>DataListWrapper of NetworkInterface objects</returns>
        public DataListWrapper<NetworkInterface> GetObjectList(uint startRow, uint endRow, bool details = false)
        {
            // startRow and endRow bound the returned window. For example, 100 and 150 request the
            // rows between those positions in last-modified order.
            return (this.client as GroupMgmtClient).List<NetworkInterface>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkInterface objects from server based on ascending order of last modified time.
        /// </summary>
        /// <param name="startRow">Start index of list of NetworkInterface. Used for pagination. </param>
        /// <param name="fields">Field set of NetworkInterface to be returned.</param>
        /// <returns>DataListWrapper of NetworkInterface objects</returns>
        public DataListWrapper<NetworkInterface> GetObjectList(uint startRow, HashSet<string> fields)
        {
            // A paged start and a field selection are sent together in one request.
            return (this.client as GroupMgmtClient).List<NetworkInterface>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkInterface objects from server based on ascending order of last modified time.
        /// </summary>
        /// <param name="startRow">Start index of list of NetworkInterface. Used for pagination. </param>
        /// <param name="endRow">End index of list of NetworkInterface. Used for pagination..</param>
        /// <param name="fields">Field set of NetworkInterface to be returned.</param>
        /// <returns>DataListWrapper of NetworkInterface objects</returns>
        public DataListWrapper<NetworkInterface> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
        {
            // The row window and the field selection are applied in the same request.
            return (this.client as GroupMgmtClient).List<NetworkInterface>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }

        /// <summary>
        /// Send request to get a NetworkInterface object from server based on object ID.
        /// </summary>
        /// <param name="objectId">Object ID of NetworkInterface.</param>
        /// <returns>NetworkInterface object</returns>
        public NetworkInterface GetObject(string objectId)
        {
            // The ID is used as the path element after PATH, and only the unwrapped object is
            // returned.
            DataWrapper<NetworkInterface> response = (this.client as GroupMgmtClient).Get<NetworkInterface>(PATH, RESPONSE_TYPE, objectId);
            return response.data;
        }
        /// <summary>
        /// To add the path element to the resource URI
        /// </summary>
        protected static readonly string PATH = "v1/network_interfaces";

        /// <summary>
        /// Response data wrapper for NetworkInterface object
        /// </summary>
        protected static readonly DataWrapper<NetworkInterface> RESPONSE_TYPE = new DataWrapper<NetworkInterface>();

        /// <summary>
        /// Response data array wrapper for NetworkInterface object
        /// </summary>
        protected static readonly DataListWrapper<NetworkInterface> RESPONSE_LIST_TYPE = new DataListWrapper<NetworkInterface>();
    }
}
