/*
 * Gives typed list, get, create and delete calls over the access control record path by passing
 * each one to the stored client with a fixed path and a response-type instance. Every call casts
 * the stored client to GroupMgmtClient, so the object given to the constructor must be that
 * concrete class or the first call throws InvalidCastException. The list overloads differ only in
 * which query arguments they pass on. The unpaged ones return just the wrapper's Data list, while
 * the paged ones return the whole wrapper.
 */
using System.Collections.Generic;

using RestSharp.Deserializers;

using PelreRix.WS.V1;

namespace PelreRix.WS.V1
{
    public class AccessControlRecordObjectSet
    {
        /// <summary>
        /// Held as the interface but cast to GroupMgmtClient in every method. Nothing checks it for
        /// null, so a null client fails at the first call rather than at construction.
        /// </summary>
        protected IGroupMgmtClient client;

        
    
        /// <summary>
        /// Collection path shared by every call in this class. GetObject and DeleteObject pass the
        /// id as a separate argument rather than joining it here.
        /// </summary>
        protected static readonly string PATH = "v1/access_control_records";

        /// <summary>
        /// Static, so this one wrapper object is shared by all instances and passed as the response
        /// type to both GetObject and CreateObject.
        /// </summary>
        protected static readonly DataWrapper<AccessControlRecord>
            RESPONSE_TYPE =
            new DataWrapper<AccessControlRecord>();

        /// <summary>
        /// The counterpart passed to every List call. Like RESPONSE_TYPE, it is one object reused
        /// across calls and instances.
        /// </summary>
        protected static readonly DataListWrapper<AccessControlRecord>
            RESPONSE_LIST_TYPE =
            new DataListWrapper<AccessControlRecord>();

        public AccessControlRecordObjectSet(IGroupMgmtClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// The details default of false is passed straight on. Whatever the wrapper's Data holds,
        /// including null, is returned as is.
        /// </summary>
        public List<AccessControlRecord> GetObjectList(bool details = false)
        {
            DataListWrapper<AccessControlRecord>
                dataListWrapper =
                ((GroupMgmtClient) client).List<AccessControlRecord>(PATH, RESPONSE_LIST_TYPE, details);
            return dataListWrapper.Data;
        }

        public List<AccessControlRecord> GetObjectList(GetParams argGetParams)
        {
            DataListWrapper<AccessControlRecord>
                dataListWrapper =
                    ((GroupMgmtClient)client).List<AccessControlRecord>(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return dataListWrapper.Data;
        }

        public List<AccessControlRecord> GetObjectList(HashSet<string> fields)
        {
            DataListWrapper<AccessControlRecord>
                dataListWrapper =
                    ((GroupMgmtClient)client).List<AccessControlRecord>(PATH, RESPONSE_LIST_TYPE, fields);
            return dataListWrapper.Data;
        }

        public List<AccessControlRecord> GetObjectList(
            Dictionary<string, object> filter)
        {
            DataListWrapper<AccessControlRecord>
                dataListWrapper =
                    ((GroupMgmtClient)client).List<AccessControlRecord>(PATH, RESPONSE_LIST_TYPE, filter);
            return dataListWrapper.Data;
        }

        public List<AccessControlRecord> GetObjectList(SearchFilter filter)
        {
            DataListWrapper<AccessControlRecord>
                dataListWrapper =
                    ((GroupMgmtClient)client).List<AccessControlRecord>(PATH, RESPONSE_LIST_TYPE, filter);
            return dataListWrapper.Data;
        }

        /// <summary>
        /// Field selection and filter go to a single List call together. The SearchFilter overload
        /// below differs only in the filter's type.
        /// </summary>
        public List<AccessControlRecord> GetObjectList(
            HashSet<string> fields,
            Dictionary<string, object> filter)
        {
            DataListWrapper<AccessControlRecord>
                dataListWrapper =
                    ((GroupMgmtClient)client).List<AccessControlRecord>(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return dataListWrapper.Data;
        }

        public List<AccessControlRecord> GetObjectList(
            HashSet<string> fields,
            SearchFilter filter)
        {
            DataListWrapper<AccessControlRecord>
                dataListWrapper =
                    ((GroupMgmtClient)client).List<AccessControlRecord>(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return dataListWrapper.Data;
        }

        /// <summary>
        /// Paged forms return the full wrapper instead of unwrapping Data, so the caller reads Data
        /// itself. startRow is unsigned, so a negative offset cannot be expressed.
        /// </summary>
        public DataListWrapper<AccessControlRecord> GetObjectList(
            uint startRow,
            bool details = false)
        {
            return
                ((GroupMgmtClient) client).List<AccessControlRecord>(PATH, RESPONSE_LIST_TYPE, startRow,
                    details);
            
        }

        public DataListWrapper<AccessControlRecord> GetObjectList(
            uint startRow,
            uint endRow,
            bool details = false)
        {
            return
                ((GroupMgmtClient) client).List<AccessControlRecord>(PATH, RESPONSE_LIST_TYPE, startRow,
                    endRow, details);
        }

        public DataListWrapper<AccessControlRecord> GetObjectList(
            uint startRow,
            HashSet<string> fields)
        {
            return
                ((GroupMgmtClient) client).List<AccessControlRecord>(PATH, RESPONSE_LIST_TYPE, startRow,
                    fields);
        }

        public DataListWrapper<AccessControlRecord> GetObjectList(
            uint startRow,
            uint endRow,
            HashSet<string> fields)
        {
            return
                ((GroupMgmtClient) client).List<AccessControlRecord>(PATH, RESPONSE_LIST_TYPE, startRow,
                    endRow, fields);
        }

        /// <summary>
        /// Reads the lowercase data member of the single-object wrapper, whereas the list overloads
        /// read Data.
        /// </summary>
        public AccessControlRecord GetObject(
            string objectId)
        {
            DataWrapper<AccessControlRecord>
                dataWrapper = ((GroupMgmtClient)client).Get<AccessControlRecord>(PATH, RESPONSE_TYPE, objectId);
            return dataWrapper.data;
        }

        public AccessControlRecord CreateObject(AccessControlRecord thatobject)
        {
            return
                ((GroupMgmtClient) client).Post<AccessControlRecord>(PATH, RESPONSE_TYPE,
                    thatobject);
        }

        /// <summary>
        /// Returns nothing. Only the path and the id are passed to the client.
        /// </summary>
        public void DeleteObject(string objectId)
        {
            ((GroupMgmtClient) client).Delete(PATH, objectId);
        }
    }
}
