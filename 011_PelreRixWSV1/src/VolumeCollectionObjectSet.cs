/*
 * Gives listing and CRUD access to volume collections by forwarding each call to the group
 * management client with the fixed "v1/volume_collections" path and shared response wrappers. The
 * instance holds only the client passed to its constructor. The Actions part of this partial class
 * reuses the same client and PATH for its action posts.
 */
using System.Collections.Generic;
using RestSharp;

namespace PelreRix.WS.V1
{
    public partial class VolumeCollectionObjectSet
    {
        /// <summary>
        /// Every method in both parts of this partial class uses this path, so changing it moves
        /// all list, CRUD and action requests together.
        /// </summary>
        protected static readonly string PATH = "v1/volume_collections";
        /// <summary>
        /// These wrappers are static, so the same wrapper instance of each kind is passed to every
        /// call from every VolumeCollectionObjectSet.
        /// </summary>
        protected static readonly DataWrapper<VolumeCollection> RESPONSE_TYPE = new DataWrapper<VolumeCollection>();
        protected static readonly DataListWrapper<VolumeCollection> RESPONSE_LIST_TYPE = new DataListWrapper<VolumeCollection>();

        /// <summary>
        /// The field is declared as the interface, but every method casts it to GroupMgmtClient. A
        /// client of any other implementation therefore fails with InvalidCastException on its
        /// first call, not in the constructor.
        /// </summary>
        protected IGroupMgmtClient client;
        public VolumeCollectionObjectSet(IGroupMgmtClient client)
        {
            this.client = client;
        }
        /// <summary>
        /// List overloads without row bounds return only response.Data and drop the rest of the
        /// wrapper.
        /// </summary>
        public List<VolumeCollection> GetObjectList(bool details = false)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, details);
            return response.Data;
        }
        public List<VolumeCollection> GetObjectList(GetParams argGetParams)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return response.Data;
        }
        public List<VolumeCollection> GetObjectList(HashSet<string> fields)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, fields);
            return response.Data;
        }
        /// <summary>
        /// Dictionary and SearchFilter filters go to separate client overloads and are forwarded
        /// unchanged.
        /// </summary>
        public List<VolumeCollection> GetObjectList(Dictionary<string, object> filter)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, filter);
            return response.Data;
        }
        public List<VolumeCollection> GetObjectList(SearchFilter filter)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, filter);
            return response.Data;
        }
        public List<VolumeCollection> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return response.Data;
        }
        public List<VolumeCollection> GetObjectList(HashSet<string> fields, SearchFilter filter)
        {
            var response = ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return response.Data;
        }
        /// <summary>
        /// Overloads that take startRow return the whole DataListWrapper instead of just its Data
        /// list.
        /// </summary>
        public DataListWrapper<VolumeCollection> GetObjectList(uint startRow, bool details = false)
        {
            return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, details);
        }
        public DataListWrapper<VolumeCollection> GetObjectList(uint startRow, uint endRow, bool details = false)
        {
            return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        public DataListWrapper<VolumeCollection> GetObjectList(uint startRow, HashSet<string> fields)
        {
            return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, fields);
        }
        public DataListWrapper<VolumeCollection> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
        {
            return ((GroupMgmtClient)client).List(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// Returns the data member of the wrapper that Get fills for objectId.
        /// </summary>
        public VolumeCollection GetObject(string objectId)
        {
            var response = ((GroupMgmtClient)client).Get(PATH, RESPONSE_TYPE, objectId);
            return response.data;
        }
        public VolumeCollection CreateObject(VolumeCollection thatobject)
        {
            return ((GroupMgmtClient)client).Post(PATH, RESPONSE_TYPE, thatobject);
        }
        public void DeleteObject(string objectId)
        {
            ((GroupMgmtClient)client).Delete(PATH, objectId);
        }
        /// <summary>
        /// The object comes first and the id second, while GetObject and DeleteObject take the id
        /// alone.
        /// </summary>
        public VolumeCollection UpdateObject(VolumeCollection thatobject, string objectId)
        {
            return ((GroupMgmtClient)client).Put(PATH, RESPONSE_TYPE, thatobject, objectId);
        }
    }
}
