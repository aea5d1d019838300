/*
 * Gives listing and CRUD access to volumes through the group management client at "v1/volumes",
 * with one extra forced update. The list, get, create, update and delete methods mirror those of
 * the volume collection set. ForceUpdateObject sends its update through ForcePut instead of Put.
 * DestroyObject in the helpers part relies on that pair: it calls ForceUpdateObject to set the
 * volume offline and reset its collection id, then DeleteObject.
 */
using System.Collections.Generic;
using RestSharp;

namespace PelreRix.WS.V1
{
    public partial class VolumeObjectSet
    {
        /// <summary>
        /// The action and helper parts of this partial class also use this path, so changing it
        /// moves every volume request.
        /// </summary>
        protected static readonly string PATH = "v1/volumes";
        protected static readonly DataWrapper<Volume> RESPONSE_TYPE = new DataWrapper<Volume>();
        protected static readonly DataListWrapper<Volume> RESPONSE_LIST_TYPE = new DataListWrapper<Volume>();

        /// <summary>
        /// Every method casts this field to GroupMgmtClient, so a client of another
        /// IGroupMgmtClient implementation throws InvalidCastException on first use.
        /// </summary>
        protected IGroupMgmtClient client;
        public VolumeObjectSet(IGroupMgmtClient client)
        {
            this.client = client;
        }
        /// <summary>
        /// details defaults to false; only the Data list of the response is returned.
        /// </summary>
        public List<Volume> GetObjectList(bool details = false)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, details);
            return response.Data;
        }
        public List<Volume> GetObjectList(GetParams argGetParams)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return response.Data;
        }
        public List<Volume> GetObjectList(HashSet<string> fields)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, fields);
            return response.Data;
        }
        public List<Volume> GetObjectList(Dictionary<string, object> filter)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, filter);
            return response.Data;
        }
        public List<Volume> GetObjectList(SearchFilter filter)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, filter);
            return response.Data;
        }
        public List<Volume> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return response.Data;
        }
        public List<Volume> GetObjectList(HashSet<string> fields, SearchFilter filter)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return response.Data;
        }
        /// <summary>
        /// Row-bounded overloads return the full DataListWrapper instead of just its Data list.
        /// </summary>
        public DataListWrapper<Volume> GetObjectList(uint startRow, bool details = false)
        {
            return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, details);
        }
        public DataListWrapper<Volume> GetObjectList(uint startRow, uint endRow, bool details = false)
        {
            return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        public DataListWrapper<Volume> GetObjectList(uint startRow, HashSet<string> fields)
        {
            return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, fields);
        }
        public DataListWrapper<Volume> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
        {
            return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// Returns the data member of the wrapper that Get fills for objectId.
        /// </summary>
        public Volume GetObject(string objectId)
        {
            var response = ((GroupMgmtClient)client).Get(PATH, RESPONSE_TYPE, objectId);
            return response.data;
        }
        public Volume CreateObject(Volume thatobject)
        {
            return ((GroupMgmtClient)client).Post(PATH, RESPONSE_TYPE, thatobject);
        }
        /// <summary>
        /// DestroyObject calls this after the forced update. On its own it just forwards objectId
        /// to the client's Delete.
        /// </summary>
        public void DeleteObject(string objectId)
        {
            ((GroupMgmtClient)client).Delete(PATH, objectId);
        }
        /// <summary>
        /// Sends thatobject with Put. The object comes first and the id second.
        /// </summary>
        public Volume UpdateObject(Volume thatobject, string objectId)
        {
            return ((GroupMgmtClient)client).Put(PATH, RESPONSE_TYPE, thatobject, objectId);
        }
        /// <summary>
        /// Takes the same arguments and returns the same type as UpdateObject but goes through
        /// ForcePut. DestroyObject passes a new Volume with only Online and VolcollId set.
        /// </summary>
        public Volume ForceUpdateObject(Volume thatobject, string objectId)
        {
            return ((GroupMgmtClient)client).ForcePut(PATH, RESPONSE_TYPE, thatobject, objectId);
        }
    }
}
