namespace PelreRix.WS.V1
{
    using System;
    using System.Collections.Generic;
    using RestSharp;
    using System.Web.Script.Serialization;
    using System.Web;

    /// <summary>
    /// This is a NetworkConfigObjectSet class that uses an IGroupMgmtClient to support all the CRUD operations for 'network_config'. 
    /// </summary>
    public class NetworkConfigObjectSet
    {
        /// <summary>
        /// IGroupMgmtClient instance
        /// </summary>
        protected IGroupMgmtClient client;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkConfigObjectSet"/> class.
        /// </summary>
        /// <param name="client">IGroupMgmtClient client instance</param>
        public NetworkConfigObjectSet(IGroupMgmtClient client)
        {
            // The stored client is cast to GroupMgmtClient by every request method. Any other
            // IGroupMgmtClient implementation makes that cast yield null, and each call then fails
            // with a NullReferenceException. Null is accepted here and surfaces only on the first
            // request.
            this.client = client;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkConfig objects from server based on ascending order of last modified time. By default, all fields are requested when this API is called.
        /// </summary>
        /// <param name="details">If sets, return all the attributes of NetworkConfig.</param>
        /// <returns>Array of NetworkConfig objects</returns>
        public List<NetworkConfig> GetObjectList(bool details=false)
        {
            // The list call asks for all fields only when details is true. Only the Data list is
            // returned, so paging information from the wrapper is dropped. Use the startRow
            // overloads when more rows than one response may exist.
            DataListWrapper<NetworkConfig> response = (this.client as GroupMgmtClient).List<NetworkConfig>(PATH, RESPONSE_LIST_TYPE, details);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkConfig objects from server based on ascending order of last modified time. By default, all fields are requested when this API is called.
        /// </summary>
        /// <param name="argGetParams"> The argument GetParams for Get NetworkConfig object list operation </param>
        /// <returns>Array of NetworkConfig objects</returns>
        public List<NetworkConfig> GetObjectList(GetParams argGetParams)
        {
            // Every query option travels in argGetParams, so this overload is the one to extend
            // when a new option is needed. The other overloads each fix a single combination of
            // options.
            DataListWrapper<NetworkConfig> response = (this.client as GroupMgmtClient).List<NetworkConfig>(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkConfig objects from server based on ascending order of last modified time with a given field list.
        /// </summary>
        /// <param name="fields">Field set of NetworkConfig to be returned.</param>
        /// <returns>Array of NetworkConfig objects</returns>
        public List<NetworkConfig> GetObjectList(HashSet<string> fields)
        {
            // Only the named fields are filled in the returned objects. Members not in the set
            // keep their default values and must not be read as server state.
            DataListWrapper<NetworkConfig> response = (this.client as GroupMgmtClient).List<NetworkConfig>(PATH, RESPONSE_LIST_TYPE, fields);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkConfig objects from server based on ascending order of last modified time with a filter. With filter query parameter, only the records having all the filter params are returned.
        /// </summary>
        /// <param name="filter">Query for NetworkConfig filter.</param>
        /// <returns>Array of NetworkConfig objects</returns>
        public List<NetworkConfig> GetObjectList(Dictionary<string, object> filter)
        {
            // Filter entries are combined with AND by the server. A record must match every key
            // and value pair to be returned.
            DataListWrapper<NetworkConfig> response = (this.client as GroupMgmtClient).List<NetworkConfig>(PATH, RESPONSE_LIST_TYPE, filter);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkConfig objects from server based on ascending order of last modified time with a filter. With filter query parameter, only the records having all the filter params are returned.
        /// </summary>
        /// <param name="filter">Filter attributes with values (of attribute types NetworkConfig), along with AND, OR ,concat operators. </param>
        /// <returns>Array of NetworkConfig objects </returns>
        public List<NetworkConfig> GetObjectList(SearchFilter filter)
        {
            // SearchFilter allows AND, OR and concatenated conditions, which a plain dictionary
            // filter cannot express.
            DataListWrapper<NetworkConfig> response = (this.client as GroupMgmtClient).List<NetworkConfig>(PATH, RESPONSE_LIST_TYPE, filter);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkConfig objects from server based on ascending order of last modified time with the query of field list and a filter..
        /// </summary>
        /// <param name="fields">Field set of NetworkConfig to be returned.</param>
        /// <param name="filter">Query for NetworkConfig filter.</param>
        /// <returns>Array of NetworkConfig objects</returns>
        public List<NetworkConfig> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
        {
            // Fields and filter go out in one request, so a single response carries both the
            // selection and the restriction.
            DataListWrapper<NetworkConfig> response = (this.client as GroupMgmtClient).List<NetworkConfig>(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkConfig objects from server based on ascending order of last modified time with a field query and a filter..
        /// </summary>
        /// <param name="fields">Field set of NetworkConfig to be returned.</param>
        /// <param name="filter">Filter attributes with values (of attribute types NetworkConfig), along with AND, OR, concat operators. </param>
        /// <returns>Array of NetworkConfig objects</returns>
        public List<NetworkConfig> GetObjectList(HashSet<string> fields, SearchFilter filter)
        {
            // Both the field set and the filter are passed to the client in one request.
            DataListWrapper<NetworkConfig> response = (this.client as GroupMgmtClient).List<NetworkConfig>(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return response.Data;
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkConfig objects from server based on ascending order of last modified time.
        /// </summary>
        /// <param name="startRow">Start index of list of NetworkConfig. Used for pagination. </param>
        /// <param name="details">If sets, return all the attributes of NetworkConfig.</param>
        /// <returns>DataListWrapper of NetworkConfig objects</returns>
        public DataListWrapper<NetworkConfig> GetObjectList(uint startRow, bool details = false)
        {
            // This overload returns the whole wrapper, not just its list, so the caller can read
            // paging data for the next request. The starting point comes from startRow.
            return (this.client as GroupMgmtClient).List<NetworkConfig>(PATH, RESPONSE_LIST_TYPE, startRow, details);
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkConfig objects from server based on ascending order of last modified time.
        /// </summary>
        /// <param name="startRow">Start index of list of NetworkConfig. Used for pagination. </param>
        /// <param name="endRow">End index of list of NetworkConfig. Used for pagination..</param>
        /// <param name="details">If sets, return all the attributes of NetworkConfig.</param>
        /// <returns>DataListWrapper of NetworkConfig objects</returns>
        public DataListWrapper<NetworkConfig> GetObjectList(uint startRow, uint endRow, bool details = false)
        {
            // startRow and endRow bound the page. For example, startRow 0 and endRow 50 ask for
            // the first window of rows in last-modified order.
            return (this.client as GroupMgmtClient).List<NetworkConfig>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkConfig objects from server based on ascending order of last modified time.
        /// </summary>
        /// <param name="startRow">Start index of list of NetworkConfig. Used for pagination. </param>
        /// <param name="fields">Field set of NetworkConfig to be returned.</param>
        /// <returns>DataListWrapper of NetworkConfig objects</returns>
        public DataListWrapper<NetworkConfig> GetObjectList(uint startRow, HashSet<string> fields)
        {
            // This overload combines a paged start with a field selection, so each row carries
            // only the chosen fields.
            return (this.client as GroupMgmtClient).List<NetworkConfig>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
        }

        /// <summary>
        /// Send GET LIST request to retrieve multiple NetworkConfig objects from server based on ascending order of last modified time.
        /// </summary>
        /// <param name="startRow">Start index of list of NetworkConfig. Used for pagination. </param>
        /// <param name="endRow">End index of list of NetworkConfig. Used for pagination..</param>
        /// <param name="fields">Field set of NetworkConfig to be returned.</param>
        /// <returns>DataListWrapper of NetworkConfig objects</returns>
        public DataListWrapper<NetworkConfig> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
        {
            // The row window and the field selection are applied together in one request.
            return (this.client as GroupMgmtClient).List<NetworkConfig>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }

        /// <summary>
        /// Send request to get a NetworkConfig object from server based on object ID.
        /// </summary>
        /// <param name="objectId">Object ID of NetworkConfig.</param>
        /// <returns>NetworkConfig object</returns>
        public NetworkConfig GetObject(string objectId)
        {
            // The object ID is appended to PATH. Only the data member of the wrapper is handed
            // back.
            DataWrapper<NetworkConfig> response = (this.client as GroupMgmtClient).Get<NetworkConfig>(PATH, RESPONSE_TYPE, objectId);
            return response.data;
        }

        /// <summary>
        /// Send request to create the object.
        /// </summary>
        /// <param name="thatobject">NetworkConfig object which needs to be created.</param>
        /// <returns>NetworkConfig object</returns>
        public NetworkConfig CreateObject(NetworkConfig thatobject)
        {
            // The server's version of the object is returned, including any values the server
            // fills in, rather than the argument passed in.
            return (this.client as GroupMgmtClient).Post<NetworkConfig>(PATH, RESPONSE_TYPE, thatobject);
        }

        /// <summary>
        /// Send request to delete the object based on objectId.
        /// </summary>
        /// <param name="objectId">Unique identifier of the object to be deleted.</param>
        public void DeleteObject(string objectId)
        {
            (this.client as GroupMgmtClient).Delete(PATH, objectId);
        }

        /// <summary>
        /// Send request to update a NetworkConfig object based on given Object ID.
        /// </summary>
        /// <param name="objectId">Unique identifier of the NetworkConfig object to be updated.</param>
        /// <param name="thatobject">NetworkConfig object.</param>
        /// <returns>NetworkConfig object</returns>
        public NetworkConfig UpdateObject(NetworkConfig thatobject, string objectId)
        {
            // The ID chooses the target separately from the body, so objectId decides which record
            // is updated.
            return (this.client as GroupMgmtClient).Put<NetworkConfig>(PATH, RESPONSE_TYPE, thatobject, objectId);
        }

        /// <summary>
        /// Send request to perform action ActivateNetconfig for NetworkConfig.
        /// </summary>
        /// <param name="id"> <para> Specify NetworkConfig parameter Id. </para></param>
        /// <param name="ignoreValidationMask"> <para> Specify NetworkConfig parameter Ignore_validation_mask. </para></param>
        public void ActivateNetconfig(string id, long? ignoreValidationMask)
        {
            // The outer dictionary wraps the parameters under a "data" key, giving the request
            // body the shape {"data": {"id": ..., "ignore_validation_mask": ...}}.
            Dictionary<string, object> data1 = new Dictionary<string, object>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            // Both arguments are checked before any request is sent. A null value throws and
            // nothing reaches the server.
            if (id == null)
            {
                throw new System.ArgumentNullException("id is a required parameter.");
            }
            data.Add("id", id);
            // The mask is nullable only so that a null can be rejected here. Any long value,
            // including 0, is forwarded as given.
            if (ignoreValidationMask == null)
            {
                throw new System.ArgumentNullException("ignoreValidationMask is a required parameter.");
            }
            data.Add("ignore_validation_mask", ignoreValidationMask);
            // The ID is read back from the same dictionary that forms the body, so the URL and the
            // body always name the same object.
            data1.Add("data", data);
            (this.client as GroupMgmtClient).PostAction(PATH, (string)data["id"], "activate_netconfig", data1);
        }

        /// <summary>
        /// Send request to perform action ValidateNetconfig for NetworkConfig.
        /// </summary>
        /// <param name="id"> <para> Specify NetworkConfig parameter Id. </para></param>
        /// <param name="ignoreValidationMask"> <para> Specify NetworkConfig parameter Ignore_validation_mask. </para></param>
        public void ValidateNetconfig(string id, long? ignoreValidationMask)
        {
            // This builds the same {"data": {...}} body as activation. The two methods differ only
            // in the action name posted.
            Dictionary<string, object> data1 = new Dictionary<string, object>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            // A null ID is rejected before anything is sent, so validation never reaches the
            // server without a target.
            if (id == null)
            {
                throw new System.ArgumentNullException("id is a required parameter.");
            }
            data.Add("id", id);
            // Null is refused, but 0 and negative values pass through to the server unchanged.
            if (ignoreValidationMask == null)
            {
                throw new System.ArgumentNullException("ignoreValidationMask is a required parameter.");
            }
            data.Add("ignore_validation_mask", ignoreValidationMask);
            // The nested dictionary is added last, after both checks pass, so a failing check
            // never leaves a partly built body in use.
            data1.Add("data", data);
            (this.client as GroupMgmtClient).PostAction(PATH, (string)data["id"], "validate_netconfig", data1);
        }
        /// <summary>
        /// To add the path element to the resource URI
        /// </summary>
        protected static readonly string PATH = "v1/network_configs";

        /// <summary>
        /// Response data wrapper for NetworkConfig object
        /// </summary>
        protected static readonly DataWrapper<NetworkConfig> RESPONSE_TYPE = new DataWrapper<NetworkConfig>();

        /// <summary>
        /// Response data array wrapper for NetworkConfig object
        /// </summary>
        protected static readonly DataListWrapper<NetworkConfig> RESPONSE_LIST_TYPE = new DataListWrapper<NetworkConfig>();
    }
}
