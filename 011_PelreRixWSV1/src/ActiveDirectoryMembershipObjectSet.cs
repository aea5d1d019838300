/*
 * Gives typed calls over the active directory membership path. List, get, create and update go
 * straight to the client, while four actions (remove, report_status, test_user, test_group) post a
 * request body. Each action builds a data dictionary from its arguments and throws
 * ArgumentNullException for the first required argument that is null, before any request is made.
 * It then wraps the dictionary under a single "data" key and posts it, using the id read back out
 * of that dictionary. As in the other object sets, the stored client must be a GroupMgmtClient at
 * runtime, since every call casts to it.
 */
using System;
using System.Collections.Generic;

using RestSharp.Deserializers;

using PelreRix.WS.V1;

namespace PelreRix.WS.V1
{
    public class ActiveDirectoryMembershipObjectSet
    {
        /// <summary>
        /// Cast to GroupMgmtClient at each call, so any other IGroupMgmtClient implementation
        /// compiles but throws InvalidCastException when used.
        /// </summary>
        protected IGroupMgmtClient client;

        
    
        /// <summary>
        /// Collection path for every call. The actions pass the id and the action name alongside it
        /// rather than joining them here.
        /// </summary>
        protected static readonly string PATH = "v1/active_directory_memberships";

        /// <summary>
        /// Static wrapper shared across instances, used as the response type for GetObject,
        /// CreateObject and UpdateObject.
        /// </summary>
        protected static readonly DataWrapper<ActiveDirectoryMembership>
            RESPONSE_TYPE =
            new DataWrapper<ActiveDirectoryMembership>();

        protected static readonly DataListWrapper<ActiveDirectoryMembership>
            RESPONSE_LIST_TYPE =
            new DataListWrapper<ActiveDirectoryMembership>();

        public ActiveDirectoryMembershipObjectSet(IGroupMgmtClient client)
        {
            this.client = client;
        }

        public List<ActiveDirectoryMembership> GetObjectList(bool details = false)
        {
            DataListWrapper<ActiveDirectoryMembership>
                dataListWrapper =
                ((GroupMgmtClient) client).List<ActiveDirectoryMembership>(PATH, RESPONSE_LIST_TYPE, details);
            return dataListWrapper.Data;
        }

        public List<ActiveDirectoryMembership> GetObjectList(GetParams argGetParams)
        {
            DataListWrapper<ActiveDirectoryMembership>
                dataListWrapper =
                    ((GroupMgmtClient)client).List<ActiveDirectoryMembership>(PATH, RESPONSE_LIST_TYPE, argGetParams);
            return dataListWrapper.Data;
        }

        public List<ActiveDirectoryMembership> GetObjectList(HashSet<string> fields)
        {
            DataListWrapper<ActiveDirectoryMembership>
                dataListWrapper =
                    ((GroupMgmtClient)client).List<ActiveDirectoryMembership>(PATH, RESPONSE_LIST_TYPE, fields);
            return dataListWrapper.Data;
        }

        public List<ActiveDirectoryMembership> GetObjectList(
            Dictionary<string, object> filter)
        {
            DataListWrapper<ActiveDirectoryMembership>
                dataListWrapper =
                    ((GroupMgmtClient)client).List<ActiveDirectoryMembership>(PATH, RESPONSE_LIST_TYPE, filter);
            return dataListWrapper.Data;
        }

        public List<ActiveDirectoryMembership> GetObjectList(SearchFilter filter)
        {
            DataListWrapper<ActiveDirectoryMembership>
                dataListWrapper =
                    ((GroupMgmtClient)client).List<ActiveDirectoryMembership>(PATH, RESPONSE_LIST_TYPE, filter);
            return dataListWrapper.Data;
        }

        public List<ActiveDirectoryMembership> GetObjectList(
            HashSet<string> fields,
            Dictionary<string, object> filter)
        {
            DataListWrapper<ActiveDirectoryMembership>
                dataListWrapper =
                    ((GroupMgmtClient)client).List<ActiveDirectoryMembership>(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return dataListWrapper.Data;
        }

        public List<ActiveDirectoryMembership> GetObjectList(
            HashSet<string> fields,
            SearchFilter filter)
        {
            DataListWrapper<ActiveDirectoryMembership>
                dataListWrapper =
                    ((GroupMgmtClient)client).List<ActiveDirectoryMembership>(PATH, RESPONSE_LIST_TYPE, fields, filter);
            return dataListWrapper.Data;
        }

        /// <summary>
        /// Returns the whole list wrapper instead of only its Data. An unsigned startRow rules out
        /// negative offsets.
        /// </summary>
        public DataListWrapper<ActiveDirectoryMembership> GetObjectList(
            uint startRow,
            bool details = false)
        {
            return
                ((GroupMgmtClient) client).List<ActiveDirectoryMembership>(PATH, RESPONSE_LIST_TYPE, startRow,
                    details);
            
        }

        public DataListWrapper<ActiveDirectoryMembership> GetObjectList(
            uint startRow,
            uint endRow,
            bool details = false)
        {
            return
                ((GroupMgmtClient) client).List<ActiveDirectoryMembership>(PATH, RESPONSE_LIST_TYPE, startRow,
                    endRow, details);
        }

        public DataListWrapper<ActiveDirectoryMembership> GetObjectList(
            uint startRow,
            HashSet<string> fields)
        {
            return
                ((GroupMgmtClient) client).List<ActiveDirectoryMembership>(PATH, RESPONSE_LIST_TYPE, startRow,
                    fields);
        }

        public DataListWrapper<ActiveDirectoryMembership> GetObjectList(
            uint startRow,
            uint endRow,
            HashSet<string> fields)
        {
            return
                ((GroupMgmtClient) client).List<ActiveDirectoryMembership>(PATH, RESPONSE_LIST_TYPE, startRow,
                    endRow, fields);
        }

        /// <summary>
        /// Reads the lowercase data member of the returned wrapper, whereas the list overloads read
        /// Data.
        /// </summary>
        public ActiveDirectoryMembership GetObject(
            string objectId)
        {
            DataWrapper<ActiveDirectoryMembership>
                dataWrapper = ((GroupMgmtClient)client).Get<ActiveDirectoryMembership>(PATH, RESPONSE_TYPE, objectId);
            return dataWrapper.data;
        }

        public ActiveDirectoryMembership CreateObject(ActiveDirectoryMembership thatobject)
        {
            return
                ((GroupMgmtClient) client).Post<ActiveDirectoryMembership>(PATH, RESPONSE_TYPE,
                    thatobject);
        }

        /// <summary>
        /// The id comes from the separate objectId argument, not from thatobject. Both go to Put
        /// together with the path and the shared response type.
        /// </summary>
        public ActiveDirectoryMembership UpdateObject(ActiveDirectoryMembership thatobject, string objectId)
        {
            return
                ((GroupMgmtClient)client).Put<ActiveDirectoryMembership>(PATH,
                    RESPONSE_TYPE, thatobject, objectId);
        }

        /// <summary>
        /// Checks run in the order id, user, password, so when several are null the exception is
        /// for id, and nothing is posted unless all three pass. A null force leaves the key out of
        /// the body rather than sending null. Example: Remove("a1", "u", "p", null) posts {"data":
        /// {"id": "a1", "user": "u", "password": "p"}} to the remove action of a1.
        /// </summary>
        public void Remove(
            string id,
            string user,
            string password,
            bool? force)
        {
            Dictionary<string, object> requestObj = new Dictionary<string, object>();
            Dictionary<string, object> data = new Dictionary<string, object>();

            if (id == null)
                throw new ArgumentNullException("id is a required parameter.");
            data.Add("id", id);

            if (user == null)
                throw new ArgumentNullException("user is a required parameter.");
            data.Add("user", user);

            if (password == null)
                throw new ArgumentNullException("password is a required parameter.");
            data.Add("password", password);

            // Boxing a bool? that has a value stores the plain bool, so the body carries true or
            // false rather than a Nullable wrapper.
            if (force != null)
                data.Add("force", force);


            // Every action here nests its arguments under "data". The id for the call is read back
            // from data["id"], which holds the id argument already checked for null.
            requestObj.Add("data", data);

            ((GroupMgmtClient) client).PostAction(PATH, (string) data["id"], "remove", requestObj);
        }

        /// <summary>
        /// The body carries only the id. A new DataWrapper of the return type is made on each call
        /// to serve as the response type, instead of a static one as used for memberships.
        /// </summary>
        public NsADReportStatusReturn ReportStatus(
            string id)
        {
            Dictionary<string, object> requestObj = new Dictionary<string, object>();
            Dictionary<string, object> data = new Dictionary<string, object>();

            if (id == null)
                throw new ArgumentNullException("id is a required parameter.");
            data.Add("id", id);


            requestObj.Add("data", data);

            return
                ((GroupMgmtClient) client).PostAction<NsADReportStatusReturn>(PATH, (string) data["id"],
                    "report_status", requestObj, new DataWrapper<NsADReportStatusReturn>());
        }

        /// <summary>
        /// Same flow as ReportStatus with a name added. Both id and name are required, and id is
        /// checked first.
        /// </summary>
        public NsADTestUserReturn TestUser(
            string id,
            string name)
        {
            Dictionary<string, object> requestObj = new Dictionary<string, object>();
            Dictionary<string, object> data = new Dictionary<string, object>();

            if (id == null)
                throw new ArgumentNullException("id is a required parameter.");
            data.Add("id", id);

            if (name == null)
                throw new ArgumentNullException("name is a required parameter.");
            data.Add("name", name);


            requestObj.Add("data", data);

            return
                ((GroupMgmtClient) client).PostAction<NsADTestUserReturn>(PATH, (string) data["id"],
                    "test_user", requestObj, new DataWrapper<NsADTestUserReturn>());
        }

        /// <summary>
        /// Builds the same body as TestUser but calls the untyped PostAction and returns nothing.
        /// </summary>
        public void TestGroup(
            string id,
            string name)
        {
            Dictionary<string, object> requestObj = new Dictionary<string, object>();
            Dictionary<string, object> data = new Dictionary<string, object>();

            if (id == null)
                throw new ArgumentNullException("id is a required parameter.");
            data.Add("id", id);

            if (name == null)
                throw new ArgumentNullException("name is a required parameter.");
            data.Add("name", name);


            requestObj.Add("data", data);

            ((GroupMgmtClient) client).PostAction(PATH, (string) data["id"], "test_group", requestObj);
        }
    }
}
