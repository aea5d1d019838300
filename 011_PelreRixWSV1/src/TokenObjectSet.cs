using System;
using System.Collections.Generic;

/*
 * The following code defines a client object set helper class for the Token object.
 * Client object set helpers aid in object queries and to build URLs.
 * */
namespace PelreRix.WS.V1 {
	/// <summary>
	/// Wraps the "v1/tokens" resource. Every call goes through the client cast to GroupMgmtClient,
	/// so a client of any other IGroupMgmtClient type makes each method throw InvalidCastException.
	/// </summary>
	public class TokenObjectSet{

		/// <summary>
		/// Relative resource path. The client joins it with the object id or action name to build
		/// each URL.
		/// </summary>
		protected static readonly String PATH = "v1/tokens";

		/// <summary>
		/// Shared static instances passed to the client as response type markers. They are read
		/// only here and are never filled per call.
		/// </summary>
		protected static readonly DataWrapper<  Token > RESPONSE_TYPE = new DataWrapper< Token >();
		protected static readonly DataListWrapper<  Token > RESPONSE_LIST_TYPE = new DataListWrapper< Token > ();

		protected IGroupMgmtClient client;
		/// <summary>
		/// The client is stored as given and not checked for null, so a null client fails only on
		/// the first call.
		/// </summary>
		public TokenObjectSet(IGroupMgmtClient client){ 
            this.client=client;
		}

		#region QUERY_METHODS
        /// <summary>
        /// 
        /// The GetObjectList() method for the Token object 
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>

		public List<Token> GetObjectList(Boolean details = false) {
            // Returns only the Data list and drops the rest of the wrapper. Use the startRow
            // overloads to keep the paging information.
            DataListWrapper<Token> tokenlistobject = ((GroupMgmtClient)client).List< Token > (PATH, RESPONSE_LIST_TYPE, details);
			return tokenlistobject.Data;  
		}
        /// <summary>
        /// 
        /// The GetObjectList() method for the Token object 
        /// </summary>
        /// <param name="argGetParams"></param>
        /// <returns></returns>
		public List<Token> GetObjectList(GetParams argGetParams) {
            DataListWrapper<Token> tokenlistobject = ((GroupMgmtClient)client).List< Token > (PATH,
				RESPONSE_LIST_TYPE, argGetParams);
			return tokenlistobject.Data;   
		}
        /// <summary>
        /// 
        /// The GetObjectList() method for the Token object 
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
		public List<Token> GetObjectList(HashSet<String> fields) {
            DataListWrapper<Token> tokenlistobject = ((GroupMgmtClient)client).List< Token > (PATH, RESPONSE_LIST_TYPE, fields);
			return tokenlistobject.Data;   
		}
        /// <summary>
        /// 
        /// The GetObjectList() method for the Token object 
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<Token> GetObjectList(Dictionary<String, Object> filter) {
            DataListWrapper<Token> tokenlistobject = ((GroupMgmtClient)client).List< Token > (PATH, RESPONSE_LIST_TYPE, filter);
			return tokenlistobject.Data; 
		}
        /// <summary>
        /// 
        /// The GetObjectList() method for the Token object 
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
		public List<Token> GetObjectList(SearchFilter filter) {
            DataListWrapper<Token> tokenlistobject = ((GroupMgmtClient)client).List< Token > (PATH, RESPONSE_LIST_TYPE, filter);
			return tokenlistobject.Data; 
		}
        /// <summary>
        /// 
        /// The GetObjectList() method for the Token object 
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<Token> GetObjectList(HashSet<String> fields,Dictionary<String, Object> filter) {
			DataListWrapper< Token > tokenlistobject = ((GroupMgmtClient)client).List< Token > (PATH, RESPONSE_LIST_TYPE,
				fields, filter);
			return tokenlistobject.Data; 
		}
        /// <summary>
        /// 
        /// The GetObjectList() method for the Token object 
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<Token> GetObjectList(HashSet<String> fields,SearchFilter filter) {
			// Both the fields set and the filter are passed on.
			DataListWrapper<  Token > tokenlistobject = ((GroupMgmtClient)client).List <  Token > ( PATH, RESPONSE_LIST_TYPE, fields, filter);
			return tokenlistobject.Data; 
		}
        /// <summary>
        /// 
        /// The GetObjectList() method for the Token object 
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        public DataListWrapper<Token> GetObjectList(UInt32 startRow, Boolean details = false) { 
			// Returns the whole wrapper rather than the list, so the caller can read paging
			// information.
			return ((GroupMgmtClient)client).List< Token > ( PATH, RESPONSE_LIST_TYPE, startRow, details);		
		}
        /// <summary>
        /// 
        /// The GetObjectList() method for the Token object 
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="endRow"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        public DataListWrapper<Token> GetObjectList(UInt32 startRow ,UInt32 endRow ,Boolean details = false) {
			// Rows are requested from startRow to endRow. The range is passed unchecked, so an
			// endRow below startRow goes to the service as it is.
			return ((GroupMgmtClient)client).List< Token > ( PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
		}
        public DataListWrapper<Token> GetObjectList(UInt32 startRow, HashSet<String> fields) {
			return ((GroupMgmtClient)client).List< Token > ( PATH, RESPONSE_LIST_TYPE, startRow, fields);
		}
        public DataListWrapper<Token> GetObjectList(UInt32 startRow,UInt32 endRow,HashSet<String> fields) {
			return ((GroupMgmtClient)client).List< Token > ( PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
		}
        /// <summary>
        /// Fetches a single token by id and returns the data field of the wrapper.
        /// </summary>
        public Token GetObject(String objectId)
        {
            DataWrapper <Token> tokenobject = ((GroupMgmtClient)client).Get <Token> (PATH, RESPONSE_TYPE, objectId);
            return tokenobject.data;
        }
		#endregion

		#region CREATE_METHOD
        /// <summary>
        /// 
        /// The CreateObject() method for the Token object 
        /// </summary>
        /// <param name="thatobject"></param>
        /// <returns></returns>
		public Token CreateObject(Token thatobject){ 
            // Sends the token as the body and returns the object the service sends back, not the
            // argument.
            return ((GroupMgmtClient)client).Post< Token > ( PATH, RESPONSE_TYPE, thatobject);
		}

		#endregion

		#region DELETE_METHOD
        /// <summary>
        /// 
        /// The DeleteObject() method for the Token object 
        /// </summary>
        /// <param name="objectId"></param>

		public void DeleteObject(String objectId){
            ((GroupMgmtClient)client).Delete(PATH, objectId);
		}

		#endregion
        #region ReportUserDetails
        /// <summary>
        /// Posts the "report_user_details" action for the token id and returns the service's
        /// answer.
        /// </summary>
        public NsTokenReportUserDetailsReturn ReportUserDetails(String id)
        {
            Dictionary<String, Object> request = new Dictionary<String, Object>();
            Dictionary<String, Object> data = new Dictionary<String, Object>();
            // A null id is rejected before any request is made. An empty string still reaches the
            // service.
            if (id == null)
            {
                throw new System.ArgumentNullException("id is a required parameter.");
            }
            data.Add("id", id);
            request.Add("data", data);
            // The id goes both into the URL and into the request body as {"data": {"id": id}}.
            return ((GroupMgmtClient)client).PostAction<NsTokenReportUserDetailsReturn>(PATH, (String)data["id"], "report_user_details", request, new DataWrapper<NsTokenReportUserDetailsReturn>());
        }
        #endregion
    }
	

}
