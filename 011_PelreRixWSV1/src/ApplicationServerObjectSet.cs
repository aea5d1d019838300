/*
 * Manages application servers under v1/application_servers with list, get, create, update and
 * delete calls, each forwarded to a GroupMgmtClient with the shared PATH. A static wrapper
 * instance tells the generic client calls which type to produce. The client passed to the
 * constructor must be a GroupMgmtClient, because every method downcasts it with as before use.
 * List overloads without a row range return just the Data list; the row-range ones return the
 * whole DataListWrapper.
 */
using System.Collections.Generic;
using RestSharp;

namespace PelreRix.WS.V1
{
    public class ApplicationServerObjectSet
	{
		 /// <summary>
		 /// Relative path used by every list, get, create, update and delete call in this class.
		 /// </summary>
		 protected static readonly string PATH = "v1/application_servers";
        protected static readonly DataWrapper<ApplicationServer> RESPONSE_TYPE
        = new DataWrapper<ApplicationServer>();
        protected static readonly DataListWrapper<ApplicationServer> RESPONSE_LIST_TYPE
        = new DataListWrapper<ApplicationServer>();
        protected IGroupMgmtClient client;
        public ApplicationServerObjectSet(IGroupMgmtClient client)
        {
            this.client = client;
        }
        /// <summary>
        /// details defaults to false. The wrapper from List is dropped and only its Data list is
        /// returned.
        /// </summary>
        public List<ApplicationServer> GetObjectList(bool details = false)
        {
            DataListWrapper<ApplicationServer> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, details);
            return dataListWrapper.Data;
        }
        /// <summary>
        /// GetParams are passed through untouched. How they become query parameters is left to the
        /// client.
        /// </summary>
        public List<ApplicationServer> GetObjectList(GetParams argGetParams)
        {
            DataListWrapper<ApplicationServer> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return dataListWrapper.Data;
        }
        public List<ApplicationServer> GetObjectList(HashSet<string> fields)
        {
            DataListWrapper<ApplicationServer> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, fields);
            return dataListWrapper.Data;
        }
        public List<ApplicationServer> GetObjectList(Dictionary<string, object> filter)
        {
            DataListWrapper<ApplicationServer> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, filter);
            return dataListWrapper.Data;
        }
        public List<ApplicationServer> GetObjectList(SearchFilter filter)
        {
            DataListWrapper<ApplicationServer> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, filter);
            return dataListWrapper.Data;
        }
        public List<ApplicationServer> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
        {
            DataListWrapper<ApplicationServer> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, 
                fields,filter);
            return dataListWrapper.Data;
        }
        public List<ApplicationServer> GetObjectList(HashSet<string> fields, SearchFilter filter)
        {
            DataListWrapper<ApplicationServer> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE,
                fields,filter);
            return dataListWrapper.Data;
        }
        /// <summary>
        /// Row-range overloads return the full wrapper rather than unwrapping it the way the
        /// overloads above do.
        /// </summary>
        public DataListWrapper<ApplicationServer> GetObjectList(uint startRow, bool details = false)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, details);
        }
        public DataListWrapper<ApplicationServer> GetObjectList(uint startRow, uint endRow, bool details = false)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        public DataListWrapper<ApplicationServer> GetObjectList(uint startRow, HashSet<string> fields)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, fields);
        }
        public DataListWrapper<ApplicationServer> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// Reads the payload from the wrapper's lowercase data member.
        /// </summary>
        public ApplicationServer GetObject(string objectId)
        {
            DataWrapper<ApplicationServer> dataWrapper
                = (client as GroupMgmtClient).Get(PATH, RESPONSE_TYPE, objectId);
            return dataWrapper.data; 
        }
		/// <summary>
		/// Posts thatobject to the collection path with no id, and returns the ApplicationServer
		/// that Post produces through RESPONSE_TYPE.
		/// </summary>
		public ApplicationServer CreateObject(ApplicationServer thatobject)
        {
            return (client as GroupMgmtClient).Post(PATH, RESPONSE_TYPE, thatobject);
        }
		/// <summary>
		/// Targets PATH plus objectId and returns nothing to the caller.
		/// </summary>
		public void DeleteObject(string objectId)
		{
			(client as GroupMgmtClient).Delete(PATH, objectId);
		}
		 /// <summary>
		 /// The target is chosen by objectId alone. Any id set on thatobject does not pick which
		 /// server is updated.
		 /// </summary>
		 public ApplicationServer UpdateObject(ApplicationServer thatobject, string objectId)
        {
            return (client as GroupMgmtClient).Put(PATH, RESPONSE_TYPE, thatobject,
                objectId);
        }
	}
}
