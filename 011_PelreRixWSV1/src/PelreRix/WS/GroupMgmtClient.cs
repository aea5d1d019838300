/*
 * Talks to a group manager's JSON REST API over HTTPS for one session. Login builds the base URL
 * and creates a server token, and later requests carry its session token in the X-Auth-Token
 * header. Each public operation builds a RestRequest and passes it to Execute or Execute<T>. Those
 * send it, log in once more if the server reports an invalid session, and hand the reply to
 * HandleReturnResponse, which turns non-success statuses into exceptions. A 202 reply with a job
 * id becomes OperationInProgressException; the create, update and action calls can turn that into
 * a wait on the job and a fetch of the resulting object when WaitForJobs is set. Token,
 * credentials, timeouts and base URL are instance state, so Login must run before the other calls,
 * and CloneLogin copies that state into a second client.
 */
namespace PelreRix.WS
{
    using PelreRix.WS.V1;
    using RestSharp;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Text;
    using System.Linq.Expressions;
    using System.Threading;
    using System.Web.Script.Serialization;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// This implementation of the Group Manager JSON API is meant to be
    /// used in Microsoft .NET framework.
    /// </summary>
    internal partial class GroupMgmtClient : IGroupMgmtClient
    {
        // constant variables
        private const ushort DEFAULT_PORTNUMBER = 5392;
        /// <summary>
        /// Default group address until Login replaces it; the constructor assigns it, so GroupAddr
        /// is not null on a fresh client.
        /// </summary>
        private static readonly string LOCALHOST = "localhost";
        private static readonly string REST_URL = "https://{0}:{1}/";
        /// <summary>
        /// Name of the header that carries the session token; Execute also looks for it among the
        /// request parameters to decide whether a failure may trigger a re-login.
        /// </summary>
        public static readonly string STR_XAUTHTOKEN = "X-Auth-Token";
        /// <summary>
        /// Text written into trace output in place of each string recorded in
        /// RemoveStringFromTrace.
        /// </summary>
        private static readonly string OBFUSCATE_PATTERN = "******";
        /// <summary>
        /// SdkName sent in the token request; it is cleared and the request retried when the server
        /// rejects the sdk_name argument.
        /// </summary>
        private static readonly string TOKEN_SDK_NAME = "CSHARP";
        /// <summary>
        /// Query pair that ForcePut and ForceDelete append, giving "?force=true" on the resource.
        /// </summary>
        private static readonly KeyValuePair<String, String> MAP_FORCE = new KeyValuePair<String, String>("force", "true");

        //Variables
        private String restUrl;

        //object set factories
        V1.ObjectSetFactory objectSetFactoryV1;

        ////// debug, trace Logger /////////
        private GroupMgmtClientDebugLog Logger = new GroupMgmtClientDebugLog();

        /// <summary>
        /// One RestClient per instance. BaseUrl is set by SetupGroupMgmtClient or UpdateRestUrl,
        /// and the Timeout and ReadWriteTimeout properties read and write its settings directly.
        /// </summary>
        RestClient client = new RestClient();
        /// <summary>
        /// Token returned by the server at login; its SessionToken goes into each request header.
        /// It is null before Login, after Logout and while ReLogin runs, and requests then go out
        /// with no auth header. CloneLogin shares it with the clone by reference.
        /// </summary>
        private Token loggedInToken;

        /// <summary>
        /// Literal strings masked in trace logs. It holds the password pair only while the token
        /// request runs, and SetupGroupMgmtClient's finally block empties it.
        /// </summary>
        private List<string> RemoveStringFromTrace = new List<string>();

        /// <summary>
        /// Group manager address to connect to.
        /// </summary>
        public String GroupAddr { get; private set; }

        /// <summary>
        /// Username used to connect to group manager.
        /// </summary>
        public String UserName { get; private set; }

        /// <summary>
        /// Kept after Login so ReLogin can log in again with the same credentials; CloneLogin hands
        /// the same SecureString reference to the clone.
        /// </summary>
        private SecureString Password;

        /// <summary>
        /// session token used to authenticate the operations with group manager.
        /// </summary>
        public Token LoggedInToken { get; private set; }

        /// <summary>
        /// returns application name that is used for this session.
        /// </summary>
        public String AppName
        {
            // Reads the loggedInToken field, the token of the current session.
            get
            {
                // Before the first Login or after Logout there is no token, so the name reads as
                // empty. ReLogin reads it before dropping the token, so the new session keeps the
                // same app name.
                if (loggedInToken == null)
                {
                    return String.Empty;
                }
                return loggedInToken.AppName;
            }
        }

        /// <summary>
        /// Port Number that is used to connect to group manager via this client
        /// Default Port Number is 5392
        /// </summary>
        public ushort PortNumber { get; set; }

        /// <summary>
        /// Whether to wait for asynchronous operation
        /// to complete or not.
        /// </summary>
        public bool WaitForJobs { get; set; }

        /// <summary>
        /// Seconds to wait for Job to complete if 
        /// WaitForJobs is enabled.
        /// </summary>
        public long WaitForJobsTimeSeconds { get; set; }

        /// <summary>
        /// Seting this field will set timeout on restsharp client.
        /// This value configure the socket read timeout. This is overrideable,
        /// if needed can be set on NextRequestTimeout
        /// </summary>
        public int Timeout
        {
            // Backed by the RestClient rather than a field, so a value set before Login stays in
            // force, and CloneLogin copies it by reading it here.
            get { return client.Timeout; }
            set { client.Timeout = value; }
        }

        /// <summary>
        /// Seting this field will set ReadWriteTimeout on restsharp client.
        /// This value configure the socket read timeout. It is not settabled
        /// via APIs since it is equivalent to  on NextRequestTimeout.
        /// </summary>
        public int ReadWriteTimeout
        {
            get { return client.ReadWriteTimeout; }
            set { client.ReadWriteTimeout = value; }
        }

        /// <summary>
        /// Seting this field will set timeout on next restsharp client
        /// This value configures the socket connect and send timeout.
        /// This overrides the Timeout value. This is needed IBF some 
        /// requests could be expensive on Group Leader server and it needs
        /// to be processed for more time than other requests.
        /// </summary>
        public int NextRequestTimeout { get; set; }

        /// <summary>
        /// Starts with localhost, port 5392 and no token; the client has no base URL, so nothing
        /// can be sent until Login or UpdateRestUrl sets it.
        /// </summary>
        public GroupMgmtClient()
        {
            this.GroupAddr = GroupMgmtClient.LOCALHOST;
            this.PortNumber = DEFAULT_PORTNUMBER;
            // Bodies go out, and replies are read, under the API's wire names.
            client.UseSerializer(() => new GroupMgmtJsonSerializer());
        }

        /// <summary>
        /// Synchronized locks on this instance, so Login, Logout, CloneLogin and SetLogDelegate on
        /// one client never overlap; the request methods take no such lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Login(String groupAddr, String userName, SecureString password, String appName, ushort portNumber)
        {
            this.GroupAddr = groupAddr;
            this.UserName = userName;
            this.Password = password;
            this.PortNumber = portNumber;
            // A port of 0 means not given and falls back to 5392. SetupGroupMgmtClient reads
            // PortNumber when it builds the URL, so the fallback must happen before that call.
            if (portNumber == 0)
            {
                this.PortNumber = DEFAULT_PORTNUMBER;
            }

            if (Logger.IsLogSet(GroupMgmtClientLogType.Debug))
            {
                var message = String.Format(Resources.AttemptingLogin, GroupAddr, PortNumber, UserName,
                                            Timeout, ReadWriteTimeout, NextRequestTimeout);
                Logger.Fire(GroupMgmtClientLogType.Debug, this.GetType(), message);
            }

            // A failure to create the token propagates from here, so the success message below is
            // logged only when a token came back. GroupAddr, UserName, Password and PortNumber
            // stay set even when it fails.
            SetupGroupMgmtClient(groupAddr, userName, password, appName);

            if (Logger.IsLogSet(GroupMgmtClientLogType.Debug))
            {
                var message = String.Format(Resources.LoginSucceeded);
                Logger.Fire(GroupMgmtClientLogType.Debug, this.GetType(), message, GroupAddr, UserName);
            }
        }

        /// <summary>
        /// Needs a prior successful Login: with loggedInToken null, reading its Id throws
        /// NullReferenceException. The token is deleted on the server before the local reference is
        /// cleared, so a failed delete leaves loggedInToken set.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Logout()
        {
            ////No RestAPIs for logout. unsupported in NMG.
            // Just Delete token object.
            this.objectSetFactoryV1.GetTokenObjectSet().DeleteObject(loggedInToken.Id);

            if (Logger.IsLogSet(GroupMgmtClientLogType.Debug))
            {
                var message = String.Format(Resources.LogoutSucceeded);
                Logger.Fire(GroupMgmtClientLogType.Debug, this.GetType(), message, GroupAddr, UserName);
            }

            // Later requests carry no X-Auth-Token, and Execute will not try a re-login for them,
            // because that requires the header to have been sent.
            loggedInToken = null;
        }

        //Internal use. for easy cloning of session.
        [MethodImpl(MethodImplOptions.Synchronized)]
        public IGroupMgmtClient CloneLogin()
        {
            // The clone gets its own RestClient through the constructor, so its serializer and
            // HTTP settings are its own. Token, logger and credentials are shared by reference, so
            // a re-login in one client does not change the other's token field.
            GroupMgmtClient gmcClone = new GroupMgmtClient();
            gmcClone.Logger = this.Logger;
            gmcClone.loggedInToken = this.loggedInToken;

            gmcClone.GroupAddr = this.GroupAddr;
            gmcClone.UserName = this.UserName;
            gmcClone.Password = this.Password;
            gmcClone.PortNumber = this.PortNumber;

            gmcClone.Timeout = this.Timeout;
            gmcClone.ReadWriteTimeout = this.ReadWriteTimeout;
            gmcClone.NextRequestTimeout = this.NextRequestTimeout;

            gmcClone.WaitForJobs = this.WaitForJobs;
            gmcClone.WaitForJobsTimeSeconds = this.WaitForJobsTimeSeconds;

            // A new factory is built with the clone passed in, as SetupGroupMgmtClient does for
            // this instance.
            gmcClone.objectSetFactoryV1 = new PelreRix.WS.V1.ObjectSetFactory(gmcClone);
            // Copies the base URL without running SetupGroupMgmtClient, so no new token is
            // requested. On a client that never logged in, restUrl is null and new Uri(null)
            // throws ArgumentNullException.
            gmcClone.UpdateRestUrl(this.restUrl);

            if (Logger.IsLogSet(GroupMgmtClientLogType.Debug))
            {
                var message = String.Format(Resources.ClonedLogin);
                Logger.Fire(GroupMgmtClientLogType.Debug, this.GetType(), message, GroupAddr, UserName);
            }
            return gmcClone;
        }

        //internal function to setup GMC
        private void SetupGroupMgmtClient(String groupAddr, String userName, SecureString password, String appName)
        {
            this.restUrl = String.Format(REST_URL, groupAddr, PortNumber);
            client.BaseUrl = new Uri(restUrl);
            // The factory is rebuilt on every login and replaces the one used by the previous
            // session.
            this.objectSetFactoryV1 = new PelreRix.WS.V1.ObjectSetFactory(this);
            Token token = null;

            //Create New token.
            try
            {
                // The password is copied out of the SecureString into plain text only for this
                // request body and is blanked in the finally block.
                token = new Token
                {
                    Username = userName,
                    Password = ExtractSecureString(password),
                    AppName = appName,
                    SdkName = TOKEN_SDK_NAME
                };

                // Records the password pair, built from Token.PASSWORD, the password and the quote
                // and colon constants, so LogExecuteMethodEnter can mask it in trace output while
                // the CreateObject call below is logged.
                RemoveStringFromTrace.Add(StringConstants.STR_DQuote
                                               + Token.PASSWORD + StringConstants.STR_DQuote + StringConstants.STR_colon
                                               + StringConstants.STR_DQuote + token.Password + StringConstants.STR_DQuote);

                // On success the server's token replaces loggedInToken; on failure the field keeps
                // its previous value, because the assignment never happens.
                loggedInToken = objectSetFactoryV1.GetTokenObjectSet().CreateObject(token);
            }
            catch (GroupMgmtServerException e)
            {
                //Handling for the old release code.
                if (e.Messages != null)
                {
                    foreach (Message message in e.Messages)
                    {
                        // Only an unexpected-argument error that names sdk_name is handled, by
                        // sending the token again without SdkName. Any other message, or a reply
                        // with no message list, rethrows the server exception.
                        NsError? nsErrorEnumValue = message.GetNsError();
                        if (nsErrorEnumValue == NsError.SM_UNEXPECTED_ARG &&
                            nsErrorEnumValue != null && message.Arguments != null
                            && message.Arguments["arg"].Equals("sdk_name"))
                        {
                            //Remove session token since it is called during login only.
                            //remove the sdk name and try again.
                            token.SdkName = null;
                            // A failure of this retry is not caught by this try and propagates to
                            // Login; the finally block still runs.
                            loggedInToken = objectSetFactoryV1.GetTokenObjectSet().CreateObject(token);
                        }
                        else
                        {
                            throw e;
                        }
                    }
                }
                else
                {
                    throw e;
                }
            }
            finally
            {
                //clear password, it is not needed past this point.
                if (token != null)
                {
                    // Runs whether creation succeeded, was retried or failed, so the request
                    // token's password field is emptied in every case.
                    token.Password = string.Empty;
                }

                //clear password from debug, trace.
                RemoveStringFromTrace.Clear();
            }
        }

        /// <summary>
        /// Turns on job waiting for the create, update and action calls. The timeout must be
        /// positive, or WaitForJob rejects it once a job is reached.
        /// </summary>
        private void SetWaitForJobs(long waitTimeSeconds)
        {
            this.WaitForJobs = true;
            this.WaitForJobsTimeSeconds = waitTimeSeconds;
        }

        //Internal use only.
        public V1.ObjectSetFactory GetV1ObjectSetFactory()
        {
            // Null until Login or CloneLogin assigns a factory.
            return objectSetFactoryV1;
        }
        #region Implementive IGroupMgmtClient interfaces

        //----------------------------------------------------------------------
        // generic interfaces
        //
        // given the client is designed mainly when type is not known till 
        // operation. Add hack to send the class type required by deseralizer.
        // deserializer accepted object is a template and never becomes the type.
        //
        //--------------------------------------------------------------------

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetLogDelegate(GroupMgmtClientLogType logtype, Object userData, GroupMgmtClientLogDelegate deleg)
        {
            // Registers the delegate on the Logger, which CloneLogin shares, so a delegate set
            // through either client also receives the other client's messages.
            Logger.SetLogDelegate(logtype, userData, deleg);
        }

        /// <summary>
        /// Sends one GET to objectName, or to objectName/detail when details is true; no further
        /// pages are requested, unlike the GetParams overload.
        /// </summary>
        public DataListWrapper<T> List<T>(String objectName, DataListWrapper<T> clazz, bool details) where T : GroupMgmtObject, new()
        {
            RestRequest request = new RestRequest
            (objectName + (details ? "/detail" : ""), Method.GET);

            // Each request copies NextRequestTimeout when it is built, so changing the property
            // affects only later calls.
            request.Timeout = NextRequestTimeout;
            request.RequestFormat = DataFormat.Json;

            DataListWrapper<T> retObj = this.Execute<DataListWrapper<T>>(request);
            // The wrapper is frozen before it reaches the caller; the GetParams overload appends
            // its pages first and freezes only afterwards.
            retObj.SetImmutable();
            return retObj;
        }

        public DataListWrapper<T> List<T>(String objectName, DataListWrapper<T> clazz, uint startRow, bool details) where T : GroupMgmtObject, new()
        {
            // The format string is assembled before string.Format, so only {0} and {1} are filled;
            // objectName "items", details true and startRow 50 give "items/detail?startRow=50".
            string subUri = string.Format("{0}" + (details ? "/detail" : "") + "?startRow={1}", objectName, startRow);
            RestRequest request = new RestRequest(subUri, Method.GET);
            request.Timeout = NextRequestTimeout;
            request.RequestFormat = DataFormat.Json;

            DataListWrapper<T> retObj = this.Execute<DataListWrapper<T>>(request);
            retObj.SetImmutable();
            return retObj;
        }

        public DataListWrapper<T> List<T>(String objectName, DataListWrapper<T> clazz, uint startRow, uint endRow, bool details) where T : GroupMgmtObject, new()
        {
            // With details false, startRow 0 and endRow 100, the resource is
            // "items?startRow=0&endRow=100".
            string subUri = string.Format("{0}" + (details ? "/detail" : "") + "?startRow={1}&endRow={2}", objectName, startRow, endRow);
            RestRequest request = new RestRequest(subUri, Method.GET);
            request.Timeout = NextRequestTimeout;
            request.RequestFormat = DataFormat.Json;

            DataListWrapper<T> retObj = this.Execute<DataListWrapper<T>>(request);
            retObj.SetImmutable();
            return retObj;
        }

        public DataListWrapper<T> List<T>(String objectName, DataListWrapper<T> clazz, uint startRow, HashSet<String> fields) where T : GroupMgmtObject, new()
        {
            // Always asks for the detail view. Fields are joined with StringConstants.STR_COMMA in
            // the set's enumeration order. An empty set gives "fields=" with no value, and a null
            // set makes ToArray throw ArgumentNullException.
            string subUri = string.Format("{0}/detail?startRow={1}&fields={2}", objectName, startRow, String.Join(StringConstants.STR_COMMA, fields.ToArray<String>()));
            RestRequest request = new RestRequest(subUri, Method.GET);
            request.Timeout = NextRequestTimeout;
            request.RequestFormat = DataFormat.Json;

            DataListWrapper<T> retObj = this.Execute<DataListWrapper<T>>(request);
            retObj.SetImmutable();
            // Unlike the overloads without fields, the requested field set is attached to the
            // result.
            retObj.SetFields(fields);
            return retObj;
        }

        public DataListWrapper<T> List<T>(String objectName, DataListWrapper<T> clazz, HashSet<String> fields) where T : GroupMgmtObject, new()
        {
            string subUri = string.Format("{0}/detail?fields={1}", objectName, String.Join(StringConstants.STR_COMMA, fields.ToArray<String>()));
            RestRequest request = new RestRequest(subUri, Method.GET);
            request.Timeout = NextRequestTimeout;
            request.RequestFormat = DataFormat.Json;

            DataListWrapper<T> retObj = this.Execute<DataListWrapper<T>>(request);
            retObj.SetImmutable();
            retObj.SetFields(fields);
            return retObj;
        }

        public DataListWrapper<T> List<T>(String objectName, DataListWrapper<T> clazz, HashSet<String> fields, SearchFilter filter) where T : GroupMgmtObject, new()
        {
            // Delegates to the paging GetParams overload, so this call may send several requests.
            return this.List(objectName, clazz, new GetParams().WithFields(fields).WithFilter(filter));
        }

        public DataListWrapper<T> List<T>(String objectName, DataListWrapper<T> clazz, Dictionary<String, Object> filters) where T : GroupMgmtObject, new()
        {
            string subUri = string.Format("{0}/detail", objectName);
            RestRequest request = new RestRequest(subUri);
            request.Timeout = NextRequestTimeout;

            foreach (KeyValuePair<String, Object> filter in filters)
            {
                // Every filter value is cast to String, so a value of another type throws
                // InvalidCastException before anything is sent. The filters go into the query, not
                // the body.
                request.AddQueryParameter(filter.Key, (String)filter.Value);
            }

            request.RequestFormat = DataFormat.Json;

            DataListWrapper<T> retObj = this.Execute<DataListWrapper<T>>(request);
            retObj.SetImmutable();
            return retObj;
        }

        public DataListWrapper<T> List<T>(String objectName, DataListWrapper<T> clazz, SearchFilter filter) where T : GroupMgmtObject, new()
        {
            // Also goes through the paging overload; ListGetOrPost decides from the filter whether
            // GET or POST is sent.
            return this.List(objectName, clazz, new GetParams().WithFilter(filter));
        }

        public DataListWrapper<T> List<T>(String objectName, DataListWrapper<T> clazz, HashSet<String> fields, Dictionary<String, Object> filters) where T : GroupMgmtObject, new()
        {
            string subUri = string.Format("{0}/detail?fields={1}", objectName, String.Join(StringConstants.STR_COMMA, fields.ToArray<String>()));
            RestRequest request = new RestRequest(subUri, Method.GET);
            request.Timeout = NextRequestTimeout;

            foreach (KeyValuePair<String, Object> filter in filters)
            {
                // The same string-cast rule as in the dictionary overload above applies here.
                request.AddQueryParameter(filter.Key, (String)filter.Value);
            }
            request.RequestFormat = DataFormat.Json;

            DataListWrapper<T> retObj = this.Execute<DataListWrapper<T>>(request);
            retObj.SetImmutable();
            retObj.SetFields(fields);
            return retObj;
        }

        public DataListWrapper<T> List<T>(String objectName, DataListWrapper<T> clazz, uint startRow, uint endRow, HashSet<String> fields) where T : GroupMgmtObject, new()
        {
            // For example, startRow 0, endRow 20 and the field set {name} give
            // "items/detail?startRow=0&endRow=20&fields=name".
            string subUri = string.Format("{0}/detail?startRow={1}&endRow={2}&fields={3}", objectName, startRow, endRow, String.Join(StringConstants.STR_COMMA, fields.ToArray<String>()));
            RestRequest request = new RestRequest(subUri, Method.GET);
            request.Timeout = NextRequestTimeout;
            request.RequestFormat = DataFormat.Json;

            DataListWrapper<T> retObj = this.Execute<DataListWrapper<T>>(request);
            retObj.SetImmutable();
            retObj.SetFields(fields);
            return retObj;
        }

        public DataListWrapper<T> List<T>(String objectName, DataListWrapper<T> clazz, GetParams getparams) where T : GroupMgmtObject, new()
        {
            // The first page decides how far to go: its EndRow is where the next page starts, and
            // its TotalRows is the target.
            DataListWrapper<T> retObj = this.ListGetOrPost(objectName, clazz, getparams);
            uint lastEndRow = retObj.EndRow;
            uint totalRows = retObj.TotalRows;
            // With no EndRow requested, the limit is UInt32.MaxValue, so only TotalRows ends the
            // loop.
            uint requestedEndRow = UInt32.MaxValue;
            if (getparams != null && getparams.EndRow != null)
            {
                requestedEndRow = (uint)getparams.EndRow;
            }

            // Example with nothing requested: the first page returns EndRow 100 and TotalRows 250,
            // so pages start at 100 and then 200, returning EndRow 200 and then 250, and the loop
            // stops. Each page's TotalRows replaces the previous value.
            while (lastEndRow < totalRows && lastEndRow < requestedEndRow)
            {
                // Each follow-up request uses a new GetParams made from the caller's, with
                // StartRow moved to the last EndRow; the caller's own instance is not the one that
                // changes.
                DataListWrapper<T> nextRowsRetObj = this.ListGetOrPost(objectName, clazz,
                    ((getparams != null) ? (new GetParams(getparams)) : (new GetParams())).WithStartRow(lastEndRow));

                // Only Data is extended; the first wrapper's EndRow and TotalRows keep the first
                // page's values.
                retObj.Data.AddRange(nextRowsRetObj.Data);
                lastEndRow = nextRowsRetObj.EndRow;
                totalRows = nextRowsRetObj.TotalRows;
            }

            retObj.SetImmutable();
            if (getparams != null && getparams.Fields != null)
            {
                retObj.SetFields(getparams.Fields);
            }
            return retObj;
        }

        //----------------------------------------------------------------------
        // specific interfaces
        //
        // given the client is designed mainly when type is not known till 
        // operation. Add hack to send the class type required by deseralizer.
        // deserializer accepted object is a template and never becomes the type.
        //
        //--------------------------------------------------------------------
        public DataWrapper<T> Get<T>(String objectName, DataWrapper<T> clazz, String objectId) where T : GroupMgmtObject, new()
        {
            // A null, empty or all-whitespace id is rejected before any request. The exception
            // message is the type name followed by the id, so type Job with id "" gives "Job".
            if (string.IsNullOrWhiteSpace(objectId) || string.IsNullOrEmpty(objectId))
            {
                System.ArgumentException ex = new System.ArgumentException(typeof(T).Name + objectId);
                throw ex;
            }

            string subUri = objectName + "/" + objectId;

            RestRequest request = new RestRequest
            (subUri, Method.GET);

            request.Timeout = NextRequestTimeout;
            request.RequestFormat = DataFormat.Json;

            DataWrapper<T> retObj = this.Execute<DataWrapper<T>>(request);
            retObj.SetImmutable();
            return retObj;
        }

        public T Post<T>(String objectName, DataWrapper<T> clazz, T postobject) where T : GroupMgmtObject, new()
        {
            T retobj = default(T);

            try
            {
                RestRequest request = new RestRequest(Method.POST);
                request.RequestFormat = DataFormat.Json;
                request.Resource = objectName;
                // The object is sent inside a DataWrapper, and the data member of the reply is
                // what this method returns.
                request.AddBody(new DataWrapper<T>(postobject));

                retobj = this.Execute<DataWrapper<T>>(request).data;
            }
            catch (OperationInProgressException e)
            {
                // A 202 reply with a job id lands here. With WaitForJobs set, the object is read
                // again by id once the job finishes; otherwise the exception reaches the caller.
                retobj = HandleOperationInProgress(objectName, clazz, e);
            }

            retobj.SetImmutable();
            return retobj;
        }

        public T ForcePut<T>(String objectName, DataWrapper<T> clazz, T putobject, String objectId) where T : GroupMgmtObject, new()
        {
            T retobj = default(T);
            try
            {
                RestRequest request = new RestRequest(objectName + "/" + objectId, Method.PUT);
                request.Timeout = NextRequestTimeout;
                request.RequestFormat = DataFormat.Json;
                // The same request as Put, plus ?force=true.
                request.AddQueryParameter(MAP_FORCE.Key, MAP_FORCE.Value);
                request.AddBody(new DataWrapper<T>(putobject));

                retobj = this.Execute<DataWrapper<T>>(request).data;
            }
            catch (OperationInProgressException e)
            {
                retobj = HandleOperationInProgress(objectName, clazz, e);
            }

            retobj.SetImmutable();
            return retobj;
        }

        public T Put<T>(String objectName, DataWrapper<T> clazz, T putobject, String objectId) where T : GroupMgmtObject, new()
        {
            T retobj = default(T);
            try
            {
                RestRequest request = new RestRequest(objectName + "/" + objectId, Method.PUT);
                request.Timeout = NextRequestTimeout;
                request.RequestFormat = DataFormat.Json;
                request.AddBody(new DataWrapper<T>(putobject));

                retobj = this.Execute<DataWrapper<T>>(request).data;
            }
            catch (OperationInProgressException e)
            {
                retobj = HandleOperationInProgress(objectName, clazz, e);
            }

            retobj.SetImmutable();
            return retobj;
        }

        private T HandleOperationInProgress<T>(String objectName, DataWrapper<T> clazz, OperationInProgressException e) where T : GroupMgmtObject, new()
        {
            // Waiting is opt-in: with WaitForJobs false, the OperationInProgressException, with
            // its job id, goes back to the caller.
            if (!WaitForJobs)
            {
                throw e;
            }

            // Blocks the calling thread for about WaitForJobsTimeSeconds plus up to one poll
            // interval; a non-positive timeout makes WaitForJob throw GroupMgmtClientException.
            Job job = WaitForJob(e.JobId, WaitForJobsTimeSeconds);
            // WaitForJob returns the job even when it stopped waiting, so the state decides:
            // anything other than DONE becomes TimedOutWaitingForJobException, which carries the
            // job.
            if (job.State != NsJobStatus.DONE)
            {
                throw new TimedOutWaitingForJobException(
                    String.Format(Resources.JobDidNotCompletedWithinTime,
                        job.Id, WaitForJobsTimeSeconds), job);
            }
            // The finished job names the object it produced, and Get fetches that object fresh.
            // The lookup uses the objectName of the original call, so for actions the job's
            // ObjectId is looked up in that same collection.
            return this.Get(objectName, clazz, job.ObjectId).data;
        }

        public Dictionary<String, Object> PostAction(String objectName, String objectId, String action, Dictionary<String, Object> arguments)
        {
            Dictionary<String, Object> retobj = null;

            string subUri = objectName + "/" + objectId + "/actions/" + action;
            RestRequest request = new RestRequest(subUri, Method.POST);

            request.Timeout = NextRequestTimeout;
            request.RequestFormat = DataFormat.Json;
            request.AddBody(arguments);
            // Returns the whole reply as a dictionary, with no SetImmutable and no job wait, so a
            // 202 with a job id reaches the caller as OperationInProgressException. HandleResponse
            // can take the data entry out of this dictionary.
            retobj = this.Execute<Dictionary<String, Object>>(request);
            return retobj;
        }

        public T PostAction<T>(String objectName, String objectId, String action, Dictionary<String, Object> arguments, DataWrapper<T> clazz) where T : GroupMgmtObject, new()
        {
            T retobj = default(T);
            try
            {
                RestRequest request = new RestRequest(Method.POST);
                request.RequestFormat = DataFormat.Json;
                // The resource is objectName/objectId/actions/action; for example, "items", "7"
                // and "restore" give "items/7/actions/restore".
                request.Resource = objectName + "/" + objectId + "/actions/" + action;
                request.AddBody(arguments);

                retobj = this.Execute<DataWrapper<T>>(request).data;
            }
            catch (OperationInProgressException e)
            {
                retobj = HandleOperationInProgress(objectName, clazz, e);
            }

            retobj.SetImmutable();
            return retobj;
        }

        public DataListWrapper<T> postActionReturnsList<T>(String objectName, String objectId, String action, Dictionary<String, Object> arguments, DataListWrapper<T> clazz) where T : GroupMgmtObject, new()
        {
            DataListWrapper<T> retobj = null;
            {
                string subUri = objectName + "/" + objectId + "/actions/" + action;
                RestRequest request = new RestRequest(subUri, Method.POST);

                request.Timeout = NextRequestTimeout;
                request.RequestFormat = DataFormat.Json;
                request.AddBody(arguments);

                // Uses the same action URL as PostAction, but reads the reply as a list and
                // returns it without SetImmutable or any job wait.
                retobj = this.Execute<DataListWrapper<T>>(request);
            }

            return retobj;
        }

        public void PostBulkAction(String objectName, String action, Dictionary<String, Object> arguments)
        {
            // Bulk actions target the whole collection, as objectName/actions/action, with no
            // object id.
            string subUri = objectName + "/actions/" + action;
            RestRequest request = new RestRequest(subUri, Method.POST);

            request.Timeout = NextRequestTimeout;
            request.RequestFormat = DataFormat.Json;

            request.AddBody(arguments);

            // The non-generic Execute returns no body. Its response check accepts only 200 and
            // 201, so a 202 reply here becomes GroupMgmtServerException, not
            // OperationInProgressException.
            Execute(request);
        }

        public T PostBulkAction<T>(String objectName, String action, Dictionary<String, Object> arguments, DataWrapper<T> clazz) where T : GroupMgmtObject, new()
        {
            T retobj = default(T);
            try
            {
                RestRequest request = new RestRequest(Method.POST);
                request.RequestFormat = DataFormat.Json;
                request.Resource = objectName + "/actions/" + action;
                request.AddBody(arguments);

                retobj = this.Execute<DataWrapper<T>>(request).data;
            }
            catch (OperationInProgressException e)
            {
                retobj = HandleOperationInProgress(objectName, clazz, e);
            }

            retobj.SetImmutable();
            return retobj;
        }

        public void Delete(String objectName, String objectId)
        {
            string subUri = objectName + "/" + objectId;
            RestRequest request = new RestRequest(subUri, Method.DELETE);

            request.Timeout = NextRequestTimeout;
            request.RequestFormat = DataFormat.Json;

            // Success means status 200 or 201; any other status, 202 included, throws
            // GroupMgmtServerException.
            Execute(request);
        }

        public void ForceDelete(String objectName, String objectId)
        {
            string subUri = objectName + "/" + objectId;
            RestRequest request = new RestRequest(subUri, Method.DELETE);

            request.Timeout = NextRequestTimeout;
            request.RequestFormat = DataFormat.Json;
            request.AddQueryParameter(MAP_FORCE.Key, MAP_FORCE.Value);

            Execute(request);
        }

        public Job WaitForJob(String jobId, long timeoutSeconds)
        {
            // A zero or negative timeout is rejected before the job is read for the first time.
            if (timeoutSeconds <= 0)
            {
                throw new GroupMgmtClientException(Resources.InvalidTimeoutValue + StringConstants.STR_SPACE + timeoutSeconds);
            }

            V1.JobObjectSet jobObjSet = objectSetFactoryV1.GetJobObjectSet();
            // The job is read once before any sleep, so a job that is already DONE returns at
            // once.
            Job job = jobObjSet.GetObject(jobId);

            // Ticks divided by TicksPerMillisecond gives milliseconds; timeoutSeconds 25 puts the
            // deadline 25000 ms ahead.
            long currentTick = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
            long endTick = currentTick + (long)TimeSpan.FromSeconds(timeoutSeconds).TotalMilliseconds;
            // The poll interval is 10 seconds at most, and a shorter timeout is used as the
            // interval itself, so a timeout of 4 gives a single 4-second sleep.
            long pollIntervalSec = (timeoutSeconds > 10) ? 10 : timeoutSeconds;

            // The deadline is checked only before sleeping. With 25 seconds, the checks fall near
            // 0, 10 and 20 seconds, and the last sleep ends near 30. The job is returned in
            // whatever state it has, and callers compare that state with DONE.
            while (job.State != NsJobStatus.DONE && DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond < endTick)
            {
                if (Logger.IsLogSet(GroupMgmtClientLogType.Debug))
                {
                    String message = String.Format(Resources.WaitingForJob, jobId, job);
                    Logger.Fire(GroupMgmtClientLogType.Debug, this.GetType(), message);
                }
                try
                {
                    Thread.Sleep(TimeSpan.FromSeconds(pollIntervalSec));
                }
                catch (ThreadInterruptedException e)
                {
                    // Interrupts the current thread again, so its next blocking wait also throws
                    // ThreadInterruptedException, then reports which job was being waited for.
                    Thread.CurrentThread.Interrupt();
                    throw new GroupMgmtClientException(Resources.JobInterrupted + jobId, e);
                }

                job = jobObjSet.GetObject(jobId);
            }

            if (Logger.IsLogSet(GroupMgmtClientLogType.Debug))
            {
                String message = String.Format(Resources.ReturningAfterJobWaiting, jobId, job);
                Logger.Fire(GroupMgmtClientLogType.Debug, this.GetType(), message);
            }
            return job;
        }

        //-----------------------------------------------------------------
        // REST internal implementation
        //-----------------------------------------------------------------
        private void Execute(RestRequest request)
        {
            // Allows at most one re-login per request: a second invalid-session failure is thrown
            // to the caller.
            bool reLogedIn = false;

            //Isolate relogin and execute once function, so that
            // re login can log on stack without recursion and recursive function call.
            while (true)
            {
                // With no token, or an empty session token, the request goes out without
                // authentication; this is the case for the token request of a first login or of a
                // re-login.
                if (loggedInToken != null && !String.IsNullOrEmpty(loggedInToken.SessionToken))
                {
                    request.AddHeader(STR_XAUTHTOKEN, loggedInToken.SessionToken);
                }

                LogExecuteMethodEnter(request);

                IRestResponse response = null;
                try
                {
                    // Exceptions thrown by the client while sending are wrapped; response is still
                    // null at that point.
                    response = client.Execute(request);
                }
                catch (Exception e)
                {
                    throw CreateSendClientException(request, response, e);
                }

                try
                {
                    HandleReturnResponse(request, response);
                }
                catch (GroupMgmtServerException e)
                {
                    //if login expired try to re login, if failure throw exception to user.
                    if (e.IsInvalidSessionException && !reLogedIn)
                    {
                        // Re-login is tried only if this request actually carried a token, so an
                        // invalid-session reply to a request without a token, such as a failed
                        // token request, is rethrown.
                        var header = request.Parameters.SingleOrDefault(r => r.Name.Equals(STR_XAUTHTOKEN));
                        if (header != null)
                        {
                            if (Logger.IsLogSet(GroupMgmtClientLogType.Trace))
                            {
                                String msg = String.Format(Resources.SessionExpiredReLogin);
                                Logger.Fire(GroupMgmtClientLogType.Trace, this.GetType(), msg,
                                    response.StatusCode);
                            }

                            if (Logger.IsLogSet(GroupMgmtClientLogType.Debug))
                            {
                                String msg = String.Format(Resources.SessionExpiredReLogin);
                                Logger.Fire(GroupMgmtClientLogType.Debug, this.GetType(), msg,
                                    response.StatusCode);
                            }

                            // The stale header is removed before the retry, so the next pass adds
                            // the new session token as the only X-Auth-Token.
                            request.RemoveHeader(STR_XAUTHTOKEN);
                            ReLogin();
                            reLogedIn = true;

                            // Repeats the loop with the same request object, which now gets the
                            // new token.
                            continue;
                        }
                    }
                    // Any other server error, or a second invalid-session error, propagates with
                    // its original stack trace.
                    throw;
                }

                break;
            }
        }

        //-----------------------------------------------------------------
        // REST internal generic implementation
        //-----------------------------------------------------------------
        /// <summary>
        /// Sends the request with the session token and returns the deserialized reply. Like the
        /// non-generic Execute, an expired session is logged in again once and the request repeated.
        /// </summary>
        private T Execute<T>(RestRequest request) where T : new()
        {
            bool reLogedIn = false;

            while (true)
            {
                if (loggedInToken != null && !String.IsNullOrEmpty(loggedInToken.SessionToken))
                {
                    request.AddHeader(STR_XAUTHTOKEN, loggedInToken.SessionToken);
                }

                LogExecuteMethodEnter(request);

                IRestResponse<T> response = null;
                try
                {
                    response = client.Execute<T>(request);
                }
                catch (Exception e)
                {
                    throw CreateSendClientException<T>(request, response, e);
                }

                try
                {
                    HandleReturnResponse<T>(request, response);
                }
                catch (GroupMgmtServerException e)
                {
                    if (e.IsInvalidSessionException && !reLogedIn
                        && request.Parameters.Any(r => r.Name == STR_XAUTHTOKEN))
                    {
                        if (Logger.IsLogSet(GroupMgmtClientLogType.Debug))
                        {
                            String msg = String.Format(Resources.SessionExpiredReLogin);
                            Logger.Fire(GroupMgmtClientLogType.Debug, this.GetType(), msg, response.StatusCode);
                        }

                        request.RemoveHeader(STR_XAUTHTOKEN);
                        ReLogin();
                        reLogedIn = true;
                        continue;
                    }
                    throw;
                }

                // Reached only after HandleReturnResponse<T> accepted the status, so this is the
                // deserialized body of a 200 or 201 reply.
                return response.Data;
            }
        }

        private void HandleReturnResponse<T>(RestRequest request, IRestResponse<T> response)
        {
            // A transport or deserialization error is fatal only when there is nothing to read.
            // With no data and no content, a GroupMgmtClientException naming the URL is thrown.
            // With content present, the status checks below decide, so a server error body still
            // becomes a server exception.
            if (response.ErrorException != null || !String.IsNullOrEmpty(response.ErrorMessage))
            {
                // if response object is null and there is no context
                if (response.Data == null && String.IsNullOrEmpty(response.Content))
                {
                    String errorMessageToThrow = String.Format(Resources.ResourceError,
                        client.BaseUrl + request.Resource, response.ErrorMessage);
                    GroupMgmtClientException e = new GroupMgmtClientException(errorMessageToThrow, response.ErrorException);

                    if (Logger.IsLogSet(GroupMgmtClientLogType.Trace))
                    {
                        String msg = String.Format(Resources.HTTPSResponse);
                        Logger.Fire(GroupMgmtClientLogType.Trace, this.GetType(), msg,
                            response.StatusCode, errorMessageToThrow, e);
                    }

                    if (Logger.IsLogSet(GroupMgmtClientLogType.Debug))
                    {
                        String msg = String.Format(Resources.HTTPSResponse);
                        Logger.Fire(GroupMgmtClientLogType.Debug, this.GetType(), msg, response.StatusCode, errorMessageToThrow);
                    }
                    throw e;
                }
            }

            // A 202 reply always ends in an exception below; its messages decide which one.
            if (response.StatusCode == HttpStatusCode.Accepted)
            {
                // The body is read into MessageList with JavaScriptSerializer, not with the
                // serializer the RestClient uses for data.
                MessageList messagelist = (MessageList)new JavaScriptSerializer().Deserialize(response.Content, typeof(MessageList));
                String jobId = String.Empty;
                // A 202 without a message list is still reported as an operation in progress, with
                // an empty job id and an empty message list.
                if (messagelist.Messages == null)
                {
                    messagelist = new MessageList();
                    OperationInProgressException e = new OperationInProgressException(
                            client.BaseUrl + request.Resource, messagelist, string.Empty, jobId);

                    if (Logger.IsLogSet(GroupMgmtClientLogType.Debug))
                    {
                        String msg = String.Format(Resources.HTTPSResponse);
                        Logger.Fire(GroupMgmtClientLogType.Debug, this.GetType(), msg, response.StatusCode, e);
                    }

                    if (Logger.IsLogSet(GroupMgmtClientLogType.Trace))
                    {
                        String msg = String.Format(Resources.HTTPSResponse);
                        Logger.Fire(GroupMgmtClientLogType.Trace, this.GetType(), msg, response.StatusCode, response.Content, e);
                    }
                    throw e;
                }

                // The first message whose code maps to SM_ASYNC_JOB_ID decides: its job_id
                // argument becomes the job id of the exception. If that argument is missing,
                // TryGetValue leaves jobId null.
                foreach (Message message in messagelist.Messages)
                {
                    NsError? nsErrorEnumValue = message.GetNsError();
                    if (nsErrorEnumValue == NsError.SM_ASYNC_JOB_ID
                        && nsErrorEnumValue != null)
                    {
                        String jobIdArg = "job_id";
                        message.Arguments.TryGetValue(jobIdArg, out jobId);

                        var e = new OperationInProgressException(
                            client.BaseUrl + request.Resource, messagelist, message.Text, jobId);

                        if (Logger.IsLogSet(GroupMgmtClientLogType.Debug))
                        {
                            String msg = String.Format(Resources.HTTPSResponse);
                            Logger.Fire(GroupMgmtClientLogType.Debug, this.GetType(), msg, response.StatusCode, messagelist, e);
                        }

                        if (Logger.IsLogSet(GroupMgmtClientLogType.Trace))
                        {
                            String msg = String.Format(Resources.HTTPSResponse);
                            Logger.Fire(GroupMgmtClientLogType.Trace, this.GetType(), msg, response.StatusCode, response.Content,
                                messagelist, e);
                        }

                        throw e;
                    }
                }

                // Messages exist but none carries a job id, so the 202 is reported as
                // AcceptedWithErrorException with the parsed list.
                var ae = new AcceptedWithErrorException(
                        client.BaseUrl + request.Resource, messagelist);
                if (Logger.IsLogSet(GroupMgmtClientLogType.Debug))
                {
                    String msg = String.Format(Resources.HTTPSResponse);
                    Logger.Fire(GroupMgmtClientLogType.Debug, this.GetType(), msg, response.StatusCode, messagelist, ae);
                }

                if (Logger.IsLogSet(GroupMgmtClientLogType.Trace))
                {
                    String msg = String.Format(Resources.HTTPSResponse);
                    Logger.Fire(GroupMgmtClientLogType.Trace, this.GetType(), msg, response.StatusCode, response.Content,
                        messagelist, ae);
                }

                throw ae;
            }

            // Every status other than 202 goes through the shared status check.
            HandleReturnResponseCommon(request, response);
        }

        /// <summary>
        /// The non-generic path skips both the error-without-content check and the 202 handling, so
        /// all replies reach the common check directly.
        /// </summary>
        private void HandleReturnResponse(RestRequest request, IRestResponse response)
        {
            HandleReturnResponseCommon(request, response);
        }

        //----------------------------------------------------------------------
        // REST internal generic implementation
        //----------------------------------------------------------------------
        private GroupMgmtClientException CreateSendClientException<T>(RestRequest request, IRestResponse response, Exception e)
        {
            return CreateSendClientExceptionCommon(request, response, e);
        }

        //----------------------------------------------------------------------
        // REST internal non generic implementation
        //----------------------------------------------------------------------
        private GroupMgmtClientException CreateSendClientException(RestRequest request, IRestResponse response, Exception e)
        {
            return CreateSendClientExceptionCommon(request, response, e);
        }


        //#################################################################
        //Common functions, to share code between generic and non generic
        //functionality
        //#################################################################
        //----------------------------------------------------------------------
        // common processing for handling response
        //----------------------------------------------------------------------
        private void HandleReturnResponseCommon(RestRequest request, IRestResponse response)
        {
            // Only 200 and 201 count as success; the body is not inspected here.
            if (response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.Created)
            {
                if (Logger.IsLogSet(GroupMgmtClientLogType.Debug))
                {
                    var message = String.Format(Resources.HTTPSResponseSuccess);
                    Logger.Fire(GroupMgmtClientLogType.Debug, this.GetType(), message, response.StatusCode);
                }

                if (Logger.IsLogSet(GroupMgmtClientLogType.Trace))
                {
                    var message = String.Format(Resources.HTTPSResponseSuccess);
                    Logger.Fire(GroupMgmtClientLogType.Trace, this.GetType(), message, response.StatusCode, response.Content);
                }
            }
            else
            {
                // Any other status is read as a message list. The parsed messages travel with the
                // exception, and Execute reads IsInvalidSessionException from it to decide on a
                // re-login.
                MessageList servermessageList = (MessageList)new JavaScriptSerializer().Deserialize(response.Content, typeof(MessageList));
                GroupMgmtServerException serverExceptionToThrow = new GroupMgmtServerException(response.ErrorException, response.StatusCode, servermessageList);

                if (Logger.IsLogSet(GroupMgmtClientLogType.Debug))
                {
                    var message = String.Format(Resources.HTTPSResponseFailure);
                    Logger.Fire(GroupMgmtClientLogType.Debug, this.GetType(), message, response.StatusCode, Format(servermessageList), serverExceptionToThrow);
                }

                if (Logger.IsLogSet(GroupMgmtClientLogType.Trace))
                {
                    var message = String.Format(Resources.HTTPSResponseFailure);
                    Logger.Fire(GroupMgmtClientLogType.Trace, this.GetType(), message, response.StatusCode, response != null ? response.Content : Resources.NoResponse, Format(servermessageList), serverExceptionToThrow);
                }

                throw serverExceptionToThrow;
            }
        }

        
        //----------------------------------------------------------------------
        // common processing for handling exception
        //----------------------------------------------------------------------
        private GroupMgmtClientException CreateSendClientExceptionCommon(RestRequest request, IRestResponse response, Exception e)
        {
            GroupMgmtClientException exceptionToThrow =
                new GroupMgmtClientException(Resources.FailedToSendRequest +
                StringConstants.STR_SPACE + client.BaseUrl + request.Resource, e);

            if (Logger.IsLogSet(GroupMgmtClientLogType.Debug))
            {
                var message = String.Format(Resources.FailedToSendRequest);
                // Both callers pass a null response, since the send threw before it was assigned,
                // so the logged status is the default HttpStatusCode value and the trace shows
                // Resources.NoResponse.
                Logger.Fire(GroupMgmtClientLogType.Debug, this.GetType(), message, response != null ? response.StatusCode : default(System.Net.HttpStatusCode), exceptionToThrow);
            }

            if (Logger.IsLogSet(GroupMgmtClientLogType.Trace))
            {
                var message = String.Format(Resources.FailedToSendRequest);
                Logger.Fire(GroupMgmtClientLogType.Trace, this.GetType(), message, response != null ? response.StatusCode : default(System.Net.HttpStatusCode),
                    response != null ? response.Content : Resources.NoResponse, exceptionToThrow);
            }

            return exceptionToThrow;
        }
        
        //----------------------------------------------------------------------
        // private helper functions
        //----------------------------------------------------------------------

        //extract plaintext from securestring
        private string ExtractSecureString(SecureString secStr)
        {
            IntPtr valuePtr = IntPtr.Zero;
            try
            {
                // Copies the secret into unmanaged memory and then into a managed string that is
                // returned; the unmanaged copy is zeroed and freed in finally. A null SecureString
                // makes this call throw ArgumentNullException, which propagates out of Login.
                valuePtr = Marshal.SecureStringToGlobalAllocUnicode(secStr);
                return Marshal.PtrToStringUni(valuePtr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
            }
        }

        public Dictionary<String, Object> HandleResponse(Dictionary<String, Object> response)
        {
            // A null or empty reply gives a new empty dictionary. Otherwise the data entry is
            // returned; it comes back null when it is not a dictionary, and a missing data key
            // throws KeyNotFoundException.
            if (response == null || response.Count <= 0)
            {
                return new Dictionary<String, Object>();
            }
            return response["data"] as Dictionary<String, Object>;
        }

        //----------------------------------------------------------------------
        // logging infrastructure functions
        //----------------------------------------------------------------------
        private void LogExecuteMethodEnter(RestRequest request)
        {
            if (Logger.IsLogSet(GroupMgmtClientLogType.Debug))
            {
                var message = String.Format(Resources.ExecutingHTTPSRequest);
                try
                {
                    // BuildUri failures are swallowed, so logging never stops the request itself.
                    Uri absoluteUri = client.BuildUri(request);
                    Logger.Fire(GroupMgmtClientLogType.Debug, this.GetType(), message, request.Method, absoluteUri.AbsoluteUri);
                }
                catch (Exception)
                {
                }
            }

            if (Logger.IsLogSet(GroupMgmtClientLogType.Trace))
            {
                var message = String.Format(Resources.ExecutingHTTPSRequest);
                try
                {
                    Uri absoluteUri = client.BuildUri(request);
                    // All request parameters are joined into one string, and the strings recorded
                    // during token creation are then masked in it.
                    Logger.Fire(GroupMgmtClientLogType.Trace, this.GetType(), message, request.Method, absoluteUri.AbsoluteUri,
                        ObfuscatePrivateStringsFromTrace(String.Join(StringConstants.STR_COMMA, request.Parameters), OBFUSCATE_PATTERN));
                }
                catch (Exception)
                {
                }
            }
        }

        // Obfuscate private strings from trace
        private String ObfuscatePrivateStringsFromTrace(String input, String Pattern)
        {
            // Plain substring replacement of each recorded string; when the list is empty, as it
            // is outside token creation, the input comes back unchanged.
            foreach (String tobeRemoved in RemoveStringFromTrace)
            {
                input = input.Replace(tobeRemoved, Pattern);
            }
            return input;
        }

        private void UpdateRestUrl(String restUrlArg)
        {
            // Sets the same base URL a login would, without creating a token; CloneLogin relies on
            // this.
            this.restUrl = restUrlArg;
            client.BaseUrl = new Uri(restUrl);
        }

        //----------------------------------------------------------------------
        // logging infrastructure functions
        //----------------------------------------------------------------------
        private String Format(MessageList servermessageList)
        {

            StringBuilder messageList = new StringBuilder();
            // A null message list prints nothing. Each message becomes one line: the code, the
            // comma constant and the text, followed by its arguments joined by the comma constant,
            // each argument written as a key/value pair.
            foreach (Message serverMessage in servermessageList.Messages ?? new List<Message>())
            {
                messageList.AppendLine(serverMessage.Code + StringConstants.STR_COMMA
                     + serverMessage.Text + String.Join(StringConstants.STR_COMMA, serverMessage.Arguments));
            }

            return messageList.ToString();
        }


        //----------------------------------------------------------------------
        // helper functions
        //----------------------------------------------------------------------
        private DataListWrapper<T> ListGetOrPost<T>(String objectName, DataListWrapper<T> clazz, GetParams getparams) where T : GroupMgmtObject, new()
        {
            DataListWrapper<T> retObj = null;
            // Always targets objectName/detail; paging, fields and simple filters travel as query
            // parameters produced by BuildQueryParts.
            string subUri = string.Format("{0}/detail", objectName);

            Dictionary<String, String> queryparts = null;
            if (getparams != null)
            {
                queryparts = getparams.BuildQueryParts();
            }

            // A filter that cannot be given as a simple map is sent in a POST body instead of the
            // query. With no filter, or one that maps simply, the request is a GET.
            Method method = ((getparams != null) && (getparams.Filter != null) &&
                (getparams.Filter.AsSimpleMap() == null)) ?
                Method.POST : Method.GET;

            RestRequest request = new RestRequest(subUri, method);
            request.Timeout = NextRequestTimeout;
            request.RequestFormat = DataFormat.Json;

            if (queryparts != null)
            {
                foreach (KeyValuePair<String, String> kvPair in queryparts)
                {
                    request.AddQueryParameter(kvPair.Key, kvPair.Value);
                }
            }

            // The body carries the filter with the same StartRow and EndRow, so each page request
            // of the paging List moves the start row in its body too.
            if ((getparams != null) && (getparams.Filter != null) &&
                (getparams.Filter.AsSimpleMap() == null))
            {
                DataFetchWrapper<SearchFilter> filterClass =
                    new DataFetchWrapper<SearchFilter>(getparams.Filter,
                        getparams.StartRow, getparams.EndRow);

                request.AddBody(filterClass);
            }
            // No SetImmutable here; the paging List freezes the merged result.
            retObj = this.Execute<DataListWrapper<T>>(request);
            return retObj;
        }

        private void ReLogin()
        {
            String appName = AppName;
            // The refused token is dropped first, so the token request of the new login goes out
            // without it and a refused login cannot start another one.
            loggedInToken = null;
            // Reuses the stored address, user, SecureString and port, and takes Login's lock. A
            // failure here propagates to the caller of Execute in place of the original
            // invalid-session error.
            this.Login(GroupAddr, UserName, Password, appName, PortNumber);
        }
		#endregion
    }// end of class GroupMgmtClient
}
