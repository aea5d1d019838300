/*
 * Reads volume families from the group management client at "v1/volume_families". It mirrors the
 * listing and single-get methods of the other object sets. Unlike those sets, the methods below
 * only read: there is no create, update, delete or action call among them. Every request uses the
 * static PATH and response wrappers and goes through the client given to the constructor.
 */
using System.Collections.Generic;
using RestSharp;

namespace PelreRix.WS.V1
{
    public partial class VolumeFamilyObjectSet
    {
        protected static readonly string PATH = "v1/volume_families";
        protected static readonly DataWrapper<VolumeFamily> RESPONSE_TYPE = new DataWrapper<VolumeFamily>();
        protected static readonly DataListWrapper<VolumeFamily> RESPONSE_LIST_TYPE = new DataListWrapper<VolumeFamily>();

        /// <summary>
        /// Every method casts this field to GroupMgmtClient, so any other IGroupMgmtClient
        /// implementation throws InvalidCastException on first use.
        /// </summary>
        protected IGroupMgmtClient client;
        public VolumeFamilyObjectSet(IGroupMgmtClient client)
        {
            this.client = client;
        }
        /// <summary>
        /// details defaults to false and is passed straight to the client. Only the Data list comes
        /// back.
        /// </summary>
        public List<VolumeFamily> GetObjectList(bool details = false)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, details);
            return response.Data;
        }
        /// <summary>
        /// argGetParams is forwarded unchanged, and the result is unwrapped to its Data list like
        /// the other unbounded overloads.
        /// </summary>
        public List<VolumeFamily> GetObjectList(GetParams argGetParams)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return response.Data;
        }
        public List<VolumeFamily> GetObjectList(HashSet<string> fields)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, fields);
            return response.Data;
        }
        public List<VolumeFamily> GetObjectList(Dictionary<string, object> filter)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, filter);
            return response.Data;
        }
        /// <summary>
        /// There are two filter overloads, one taking a plain Dictionary and one taking a
        /// SearchFilter. Both forward the filter unchanged and return only the list.
        /// </summary>
        public List<VolumeFamily> GetObjectList(SearchFilter filter)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, filter);
            return response.Data;
        }
        public List<VolumeFamily> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return response.Data;
        }
        public List<VolumeFamily> GetObjectList(HashSet<string> fields, SearchFilter filter)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return response.Data;
        }
        /// <summary>
        /// Row-bounded overloads return the full DataListWrapper rather than just its Data list.
        /// </summary>
        public DataListWrapper<VolumeFamily> GetObjectList(uint startRow, bool details = false)
        {
            return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, details);
        }
        public DataListWrapper<VolumeFamily> GetObjectList(uint startRow, uint endRow, bool details = false)
        {
            return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        public DataListWrapper<VolumeFamily> GetObjectList(uint startRow, HashSet<string> fields)
        {
            return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, fields);
        }
        public DataListWrapper<VolumeFamily> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
        {
            return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// Fetches one family by id and returns the data member of the filled wrapper.
        /// </summary>
        public VolumeFamily GetObject(string objectId)
        {
            var response = ((GroupMgmtClient)client).Get(PATH, RESPONSE_TYPE, objectId);
            return response.data;
        }
    }
}
