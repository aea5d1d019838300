/*
 * Gives read-only access to application categories under v1/application_categories. Listing and
 * single-object lookups are forwarded to a GroupMgmtClient, which must be the concrete type of the
 * client passed in because each call downcasts it. Overloads without a row range return only the
 * Data list; the row-range overloads return the full DataListWrapper.
 */
using System.Collections.Generic;
using RestSharp;

namespace PelreRix.WS.V1
{
    public class ApplicationCategoryObjectSet
	{
		 /// <summary>
		 /// Every request from this class targets this one relative path. There is no create,
		 /// update or delete here.
		 /// </summary>
		 protected static readonly string PATH = "v1/application_categories";
        protected static readonly DataWrapper<ApplicationCategory> RESPONSE_TYPE
        = new DataWrapper<ApplicationCategory>();
        protected static readonly DataListWrapper<ApplicationCategory> RESPONSE_LIST_TYPE
        = new DataListWrapper<ApplicationCategory>();
        /// <summary>
        /// Must be a GroupMgmtClient at runtime. The as cast in every method otherwise yields null
        /// and the call throws NullReferenceException.
        /// </summary>
        protected IGroupMgmtClient client;
        public ApplicationCategoryObjectSet(IGroupMgmtClient client)
        {
            this.client = client;
        }
        /// <summary>
        /// With details left false this requests the plain list and returns only the unwrapped
        /// Data.
        /// </summary>
        public List<ApplicationCategory> GetObjectList(bool details = false)
        {
            DataListWrapper<ApplicationCategory> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, details);
            return dataListWrapper.Data;
        }
        /// <summary>
        /// Hands the prepared GetParams straight to the client. This class adds nothing of its own
        /// to them.
        /// </summary>
        public List<ApplicationCategory> GetObjectList(GetParams argGetParams)
        {
            DataListWrapper<ApplicationCategory> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return dataListWrapper.Data;
        }
        public List<ApplicationCategory> GetObjectList(HashSet<string> fields)
        {
            DataListWrapper<ApplicationCategory> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, fields);
            return dataListWrapper.Data;
        }
        public List<ApplicationCategory> GetObjectList(Dictionary<string, object> filter)
        {
            DataListWrapper<ApplicationCategory> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, filter);
            return dataListWrapper.Data;
        }
        public List<ApplicationCategory> GetObjectList(SearchFilter filter)
        {
            DataListWrapper<ApplicationCategory> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, filter);
            return dataListWrapper.Data;
        }
        public List<ApplicationCategory> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
        {
            DataListWrapper<ApplicationCategory> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, 
                fields,filter);
            return dataListWrapper.Data;
        }
        public List<ApplicationCategory> GetObjectList(HashSet<string> fields, SearchFilter filter)
        {
            DataListWrapper<ApplicationCategory> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE,
                fields,filter);
            return dataListWrapper.Data;
        }
        /// <summary>
        /// Returns the DataListWrapper itself, so the caller reads Data from it.
        /// </summary>
        public DataListWrapper<ApplicationCategory> GetObjectList(uint startRow, bool details = false)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, details);
        }
        /// <summary>
        /// The range bounds are forwarded unchecked. Being uint, neither can be negative.
        /// </summary>
        public DataListWrapper<ApplicationCategory> GetObjectList(uint startRow, uint endRow, bool details = false)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        public DataListWrapper<ApplicationCategory> GetObjectList(uint startRow, HashSet<string> fields)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, fields);
        }
        public DataListWrapper<ApplicationCategory> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// Returns the lowercase data member of the single-object wrapper filled in by Get.
        /// </summary>
        public ApplicationCategory GetObject(string objectId)
        {
            DataWrapper<ApplicationCategory> dataWrapper
                = (client as GroupMgmtClient).Get(PATH, RESPONSE_TYPE, objectId);
            return dataWrapper.data; 
        }
	}
}
