/*
 * Reads and updates autosupport settings under v1/autosupport. Listing, single-object lookup and
 * update calls are forwarded to a GroupMgmtClient with the shared PATH. There is no create or
 * delete call. The client passed in must be a GroupMgmtClient, since every method downcasts it
 * with as. List overloads without a row range return only the Data list; the row-range ones return
 * the whole DataListWrapper.
 */
using System.Collections.Generic;
using RestSharp;

namespace PelreRix.WS.V1
{
    public class AutosupportObjectSet
	{
		 /// <summary>
		 /// Every call targets this path. It is shared by all instances because it is static.
		 /// </summary>
		 protected static readonly string PATH = "v1/autosupport";
        /// <summary>
        /// Written with the global:: prefix, so it always resolves to the Autosupport type in this
        /// namespace. One wrapper instance is shared by the Get and Put calls.
        /// </summary>
        protected static readonly DataWrapper<global::PelreRix.WS.V1.Autosupport> RESPONSE_TYPE
        = new DataWrapper<global::PelreRix.WS.V1.Autosupport>();
        protected static readonly DataListWrapper<global::PelreRix.WS.V1.Autosupport> RESPONSE_LIST_TYPE
        = new DataListWrapper<global::PelreRix.WS.V1.Autosupport>();
        /// <summary>
        /// Stored as the interface and cast to GroupMgmtClient on each use. Any other
        /// implementation leads to a NullReferenceException.
        /// </summary>
        protected IGroupMgmtClient client;
        public AutosupportObjectSet(IGroupMgmtClient client)
        {
            this.client = client;
        }
        /// <summary>
        /// details defaults to false. The wrapper is unwrapped and only Data is returned.
        /// </summary>
        public List<global::PelreRix.WS.V1.Autosupport> GetObjectList(bool details = false)
        {
            DataListWrapper<global::PelreRix.WS.V1.Autosupport> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, details);
            return dataListWrapper.Data;
        }
        /// <summary>
        /// The GetParams object is forwarded as is; this class sets none of its values.
        /// </summary>
        public List<global::PelreRix.WS.V1.Autosupport> GetObjectList(GetParams argGetParams)
        {
            DataListWrapper<global::PelreRix.WS.V1.Autosupport> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return dataListWrapper.Data;
        }
        public List<global::PelreRix.WS.V1.Autosupport> GetObjectList(HashSet<string> fields)
        {
            DataListWrapper<global::PelreRix.WS.V1.Autosupport> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, fields);
            return dataListWrapper.Data;
        }
        public List<global::PelreRix.WS.V1.Autosupport> GetObjectList(Dictionary<string, object> filter)
        {
            DataListWrapper<global::PelreRix.WS.V1.Autosupport> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, filter);
            return dataListWrapper.Data;
        }
        public List<global::PelreRix.WS.V1.Autosupport> GetObjectList(SearchFilter filter)
        {
            DataListWrapper<global::PelreRix.WS.V1.Autosupport> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, filter);
            return dataListWrapper.Data;
        }
        public List<global::PelreRix.WS.V1.Autosupport> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
        {
            DataListWrapper<global::PelreRix.WS.V1.Autosupport> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, 
                fields,filter);
            return dataListWrapper.Data;
        }
        public List<global::PelreRix.WS.V1.Autosupport> GetObjectList(HashSet<string> fields, SearchFilter filter)
        {
            DataListWrapper<global::PelreRix.WS.V1.Autosupport> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE,
                fields,filter);
            return dataListWrapper.Data;
        }
        /// <summary>
        /// Returns the DataListWrapper itself; the caller takes Data from it.
        /// </summary>
        public DataListWrapper<global::PelreRix.WS.V1.Autosupport> GetObjectList(uint startRow, bool details = false)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, details);
        }
        public DataListWrapper<global::PelreRix.WS.V1.Autosupport> GetObjectList(uint startRow, uint endRow, bool details = false)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        public DataListWrapper<global::PelreRix.WS.V1.Autosupport> GetObjectList(uint startRow, HashSet<string> fields)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, fields);
        }
        /// <summary>
        /// Combines a row range with field selection. Neither bound is validated here.
        /// </summary>
        public DataListWrapper<global::PelreRix.WS.V1.Autosupport> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// Takes the result from the lowercase data member of the single-object wrapper.
        /// </summary>
        public global::PelreRix.WS.V1.Autosupport GetObject(string objectId)
        {
            DataWrapper<global::PelreRix.WS.V1.Autosupport> dataWrapper
                = (client as GroupMgmtClient).Get(PATH, RESPONSE_TYPE, objectId);
            return dataWrapper.data; 
        }
		 /// <summary>
		 /// The only write operation in this class. It targets objectId and returns the Autosupport
		 /// that Put produces through RESPONSE_TYPE.
		 /// </summary>
		 public global::PelreRix.WS.V1.Autosupport UpdateObject(global::PelreRix.WS.V1.Autosupport thatobject, string objectId)
        {
            return (client as GroupMgmtClient).Put(PATH, RESPONSE_TYPE, thatobject,
                objectId);
        }
	}
}
