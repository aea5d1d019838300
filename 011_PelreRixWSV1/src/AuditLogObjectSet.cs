/*
 * Gives read-only access to audit log entries under v1/audit_log. Each call goes through the
 * client downcast to GroupMgmtClient, which must be its concrete type. Overloads without a row
 * range return only the Data list; row-range overloads return the full DataListWrapper for the
 * caller to unwrap.
 */
using System.Collections.Generic;
using RestSharp;

namespace PelreRix.WS.V1
{
    public class AuditLogObjectSet
	{
		 /// <summary>
		 /// Only read requests are made against this path. There is no create, update or delete in
		 /// this class.
		 /// </summary>
		 protected static readonly string PATH = "v1/audit_log";
        protected static readonly DataWrapper<AuditLog> RESPONSE_TYPE
        = new DataWrapper<AuditLog>();
        protected static readonly DataListWrapper<AuditLog> RESPONSE_LIST_TYPE
        = new DataListWrapper<AuditLog>();
        protected IGroupMgmtClient client;
        public AuditLogObjectSet(IGroupMgmtClient client)
        {
            this.client = client;
        }
        /// <summary>
        /// details defaults to false. Only the Data list of the returned wrapper reaches the
        /// caller.
        /// </summary>
        public List<AuditLog> GetObjectList(bool details = false)
        {
            DataListWrapper<AuditLog> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, details);
            return dataListWrapper.Data;
        }
        public List<AuditLog> GetObjectList(GetParams argGetParams)
        {
            DataListWrapper<AuditLog> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return dataListWrapper.Data;
        }
        public List<AuditLog> GetObjectList(HashSet<string> fields)
        {
            DataListWrapper<AuditLog> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, fields);
            return dataListWrapper.Data;
        }
        /// <summary>
        /// Picked over the SearchFilter overload purely by the argument's static type.
        /// </summary>
        public List<AuditLog> GetObjectList(Dictionary<string, object> filter)
        {
            DataListWrapper<AuditLog> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, filter);
            return dataListWrapper.Data;
        }
        public List<AuditLog> GetObjectList(SearchFilter filter)
        {
            DataListWrapper<AuditLog> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, filter);
            return dataListWrapper.Data;
        }
        public List<AuditLog> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
        {
            DataListWrapper<AuditLog> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE, 
                fields,filter);
            return dataListWrapper.Data;
        }
        public List<AuditLog> GetObjectList(HashSet<string> fields, SearchFilter filter)
        {
            DataListWrapper<AuditLog> dataListWrapper
                = (client as GroupMgmtClient).List(PATH, RESPONSE_LIST_TYPE,
                fields,filter);
            return dataListWrapper.Data;
        }
        /// <summary>
        /// Returns the wrapper rather than its Data, unlike the overloads above.
        /// </summary>
        public DataListWrapper<AuditLog> GetObjectList(uint startRow, bool details = false)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, details);
        }
        public DataListWrapper<AuditLog> GetObjectList(uint startRow, uint endRow, bool details = false)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, endRow, details);
        }
        public DataListWrapper<AuditLog> GetObjectList(uint startRow, HashSet<string> fields)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, fields);
        }
        /// <summary>
        /// Start and end rows are forwarded unchecked. As uint values they cannot be negative.
        /// </summary>
        public DataListWrapper<AuditLog> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
        {
            return (client as GroupMgmtClient).List(PATH,
                RESPONSE_LIST_TYPE, startRow, endRow, fields);
        }
        /// <summary>
        /// Returns the lowercase data member of the wrapper that Get fills in.
        /// </summary>
        public AuditLog GetObject(string objectId)
        {
            DataWrapper<AuditLog> dataWrapper
                = (client as GroupMgmtClient).Get(PATH, RESPONSE_TYPE, objectId);
            return dataWrapper.data; 
        }
	}
}
