/*
 * Wraps WMI queries and method results so that failures surface as one exception type carrying the
 * connection, class, method and call arguments. WMIErrorHelper turns a ManagementException or a
 * nonzero method ReturnValue into a NimbleWMIException, logs it and throws it, unless the caller
 * listed that status or code to ignore. WMIHelperBase builds a WQL SELECT from property names and
 * equality filters, runs it on the scope its WMIHost returns for a namespace, and returns each
 * result object as a row of typed values. WMIClusterHelper runs that query against ROOT\MSCluster
 * to list cluster nodes, and checks whether that namespace accepts a connection.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Management;
using System.Security.Permissions;
using System.Runtime.Serialization;

using Alvivia.Common.Logging;
using Alvivia.Common.DataType;
using MellaTia;

namespace Alvivia.Common.Helpers
{
    /// <summary>
    /// Keeps the original exception as InnerException and reuses its message, so the constructor
    /// needs a non-null ex; base(ex.Message, ex) dereferences it before any field is set.
    /// </summary>
    [Serializable]
    public class NimbleWMIException : Exception
    {        
        /// <summary>
        /// Null name strings are stored as empty strings. When a caller passes null for the params
        /// argument, Parameters is null, which is why both GetObjectData and ToString check it
        /// before joining.
        /// </summary>
        public NimbleWMIException(Exception ex, WMINameSpaceConnection WMIconn, string NimbleMethodName, string WMIClassName, string WMIMethodName,
            params object[] args)
            : base(ex.Message, ex)
        {
            WMIConnection = WMIconn;
            this.NimbleMethodName = NimbleMethodName ?? string.Empty;
            this.WMIClassName = WMIClassName ?? string.Empty;
            this.WMIMethodName = WMIMethodName ?? string.Empty;
            this.Parameters = args;
        }

        /// <summary>
        /// Adds the WMI context as string entries after the base data. The connection and its node
        /// address are read here, so they must have been set at construction.
        /// </summary>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("WMIMethod", NimbleMethodName);
            // This is the wrapper's own HResult, not the inner exception's; ToString reports the
            // inner code instead.
            info.AddValue("Status", HResult.ToString());
            info.AddValue("Namespace", WMIConnection.WMINameSpace);
            info.AddValue("WMIClass", WMIClassName);
            info.AddValue("Host", WMIConnection.WMINodeAddress.DisplayHostName);
            info.AddValue("User", WMIConnection.WMINodeAddress.DisplayWindowsUserName);
            if (Parameters != null && Parameters.Length > 0)
            {
                // Arguments are joined with ", " using each object's ToString, so only their text
                // survives serialization.
                info.AddValue("Parameters=", string.Join(", ", Parameters));
            }
        }

        /// <summary>
        /// Builds one comma-separated line, for example "Access denied, WMIMethod:X.Y,
        /// Status:AccessDenied, Namespace:..., Host:..., User:..., WMIClass:..., WMIMethod:...,
        /// HRESULT=(...)", with the Parameters part added only when arguments exist.
        /// </summary>
        public override string ToString()
        {
            StringBuilder myMessage = new StringBuilder();
            myMessage.Append(Message);
            myMessage.Append(", ");
            myMessage.Append("WMIMethod");
            myMessage.Append(":");
            myMessage.Append(NimbleMethodName);
            myMessage.Append(", ");
            myMessage.Append("Status");
            myMessage.Append(":");
            // ManagementException.ErrorCode is a ManagementStatus enum, so the status appears as
            // its name; other inner exceptions contribute their numeric HResult.
            if (InnerException is ManagementException)
            {
                ManagementException mgmtexeception = InnerException as ManagementException;
                myMessage.Append((mgmtexeception.ErrorCode).ToString());
            }
            else if (InnerException != null)
            {
                myMessage.Append(InnerException.HResult.ToString());
            }
            myMessage.Append(", ");
            myMessage.Append("Namespace");
            myMessage.Append(":");
            myMessage.Append(WMIConnection.WMINameSpace);
            myMessage.Append(", ");
            myMessage.Append("Host");
            myMessage.Append(":");
            myMessage.Append(WMIConnection.WMINodeAddress.DisplayHostName);
            myMessage.Append(", ");
            myMessage.Append("User");
            myMessage.Append(":");
            myMessage.Append(WMIConnection.WMINodeAddress.DisplayWindowsUserName);
            myMessage.Append(", ");
            myMessage.Append("WMIClass");
            myMessage.Append(":");
            myMessage.Append(WMIClassName);
            myMessage.Append(", ");
            myMessage.Append("WMIMethod");
            myMessage.Append(":");
            myMessage.Append(WMIMethodName);
            myMessage.Append(", ");
            // The text in parentheses is looked up by NimbleResourceManager from the inner
            // exception's HResult.
            myMessage.Append("HRESULT=(" + NimbleResourceManager.GetWin32ErrorMessage(InnerException.HResult) + ")");
            string StrParameters = string.Empty;
            if (Parameters != null && Parameters.Length > 0)
            {
                myMessage.Append(", Parameters=");
                StrParameters = string.Join(", ", Parameters);
                myMessage.Append(StrParameters);
            }
            return myMessage.ToString();
        }

        /// <summary>
        /// All context properties have private setters and are assigned only in the constructor.
        /// </summary>
        public WMINameSpaceConnection WMIConnection { get; private set; }
        public string NimbleMethodName { get; private set; }
        public string WMIClassName { get; private set; }
        public string WMIMethodName { get; private set; }

        public object[] Parameters { get; private set; }
    }

    /// <summary>
    /// Has a protected constructor, so it is used only as a base for helpers that call its
    /// processing methods from their catch blocks.
    /// </summary>
    public class WMIErrorHelper
    {
        /// <summary>
        /// A ReturnValue of 0 passes only when the caller gives no ignore list.
        /// </summary>
        public const uint INVOKEMETHOD_RETURNVALUE_SUCCESS = 0;

        protected WMIErrorHelper() { }

        /// <summary>
        /// Returns normally only when ex is null or is a ManagementException whose ErrorCode is in
        /// IgnoreErrors; in every other case it throws, so callers can place code after the call
        /// knowing it runs only for ignored errors.
        /// </summary>
        protected virtual void ProcessManagementException(Exception ex, WMINameSpaceConnection WMIconn, List<ManagementStatus> IgnoreErrors,
            string NimbleMethodName, string WMIClassName, string WMIMethodName, params object[] args)
        {
            if (ex == null) return;
            // An exception already wrapped by a nested helper call is rethrown unchanged, so the
            // context is not wrapped and logged twice.
            if (ex is NimbleWMIException) throw ex;
            ManagementException mgmtexeception = null;
            if (ex is ManagementException)
            {
                mgmtexeception = ex as ManagementException;
                if (IgnoreErrors != null)
                {
                    // Only ManagementException codes can be ignored; any other exception type is
                    // wrapped even when IgnoreErrors is supplied.
                    if (IgnoreErrors.Any(obj => { return (obj == mgmtexeception.ErrorCode); }))
                        return;
                }
            }

            var _ex = new NimbleWMIException(ex, WMIconn, NimbleMethodName, WMIClassName, WMIMethodName, args);
            Log.Error(_ex.ToString());//Write to predefined logfile
            throw _ex;
        }

        /// <summary>
        /// For failures that are not tied to one WMI method.
        /// </summary>
        protected void ProcessManagementException(Exception ex, WMINameSpaceConnection WMIconn, List<ManagementStatus> IgnoreErrors,
            string NimbleMethodName, string WMIClassName)
        {
            // Passing null as the params argument leaves Parameters null, and the null
            // WMIMethodName becomes an empty string.
            ProcessManagementException(ex, WMIconn, IgnoreErrors, NimbleMethodName, WMIClassName, null);
        }

        /// <summary>
        /// Checks the ReturnValue property of the object returned by a WMI method call. A null
        /// object, a failing property lookup or a null value all return without action.
        /// </summary>
        protected virtual void ProcessInvokeMethodReturnValueCode(ManagementBaseObject ReturnValueObj, 
            WMINameSpaceConnection WMIconn, List<uint> IgnoreReturnCodes,
            string NimbleMethodName, string WMIClassName, string WMIMethodName, params object[] args)
        {
            if (ReturnValueObj == null) return;
            object objReturnValue = null;
            try
            {
                objReturnValue = ReturnValueObj["ReturnValue"];
            }
            catch (Exception) { }
            if (objReturnValue == null) return;
            uint ReturnCode = 0;

            // Unboxing needs the property to hold exactly a uint; a differently typed boxed value
            // would throw here.
            ReturnCode = (uint)objReturnValue;
            // With no ignore list, only 0 is accepted.
            if (IgnoreReturnCodes == null && ReturnCode == INVOKEMETHOD_RETURNVALUE_SUCCESS) return;

            // With a list, only the listed codes are accepted, so 0 must be in the list to count
            // as success: with {0, 5}, codes 0 and 5 return and 2 throws; with {5}, code 0 throws.
            if (IgnoreReturnCodes!= null && IgnoreReturnCodes.Any(obj => { return (obj == ReturnCode); })) return;

            // The return code is formatted into a resource message, and the inner exception's
            // Source is set to "Class.Method" so the failing WMI call shows in its stack data.
            string msg = NimbleResourceManager.getFormattedString((MsgID.WMIInvokeError).ToString(), ReturnCode);
            var _ex = new NimbleWMIException(new Exception(msg) { Source = WMIClassName + "." + WMIMethodName }, 
                WMIconn, NimbleMethodName, WMIClassName, WMIMethodName, args);
            Log.Error(_ex.ToString());
            throw _ex;
        }

    }

    /// <summary>
    /// Holds the WMIHost whose namespace indexer supplies the scope for every query.
    /// </summary>
    public class WMIHelperBase : WMIErrorHelper
    {
        public WMIHost WMIHostNode { get; private set; }
        protected WMIHelperBase(WMIHost WMIHostNode) : base()
        {
            this.WMIHostNode = WMIHostNode;
        }

        /// <summary>
        /// The returned searcher is owned by the caller, who must dispose it; GetWMIProperties does
        /// this with a using block.
        /// </summary>
        protected ManagementObjectSearcher CreateSearcher(string NamSpace, string WQuery)
        {
            ObjectQuery oquery = new ObjectQuery(WQuery);
            return (new ManagementObjectSearcher(WMIHostNode[NamSpace].Scope, oquery));
        }

        /// <summary>
        /// Returns a dictionary keyed by 0-based row index in enumeration order. Each row lists
        /// values in PropsToQuery order, so callers read them by position. Example: props Name and
        /// State with filter Name = a'b gives "SELECT Name,State FROM Cls WHERE Name='a\'b'".
        /// </summary>
        public Dictionary<int, List<KeyValuePair<string, object>>> GetWMIProperties(string WMINamespace, 
            string WMIClassName, List<KeyValuePair<string, Type>> PropsToQuery, List<KeyValuePair<string, string>> WhereProps)
        {
            var myresponse = new Dictionary<int, List<KeyValuePair<string, object>>>();

            // PropsToQuery must not be null; its keys become the select list joined by commas
            // without spaces.
            string getprocprops = string.Join(",", PropsToQuery.Select(kvp=>kvp.Key));
            StringBuilder strwhere = new StringBuilder();
            StringBuilder strmain = new StringBuilder();
            strmain.Append("SELECT " + getprocprops + " FROM " + WMIClassName);

            // Puts " AND " before every pair except the first, so several filters combine as a
            // conjunction of equality tests.
            bool first = true;
            if(WhereProps!=null)
            {
                foreach (KeyValuePair<string, string> kvp in WhereProps)
                {
                    if (!first) strwhere.Append(" AND ");
                    strwhere.Append(kvp.Key);
                    strwhere.Append("=");
                    strwhere.Append("'");
                    // Backslashes are doubled before quotes are escaped; reversing the order would
                    // double the backslash just added in front of each quote. Example: C:\x'y
                    // becomes 'C:\\x\'y'. A null value becomes ''.
                    strwhere.Append((kvp.Value ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'"));
                    strwhere.Append("'");
                    first = false;
                }
            }


            // A null or empty WhereProps adds no WHERE clause, so every instance of the class is
            // returned.
            if (strwhere.Length > 0)
            {
                strmain.Append(" WHERE ");
                strmain.Append(strwhere);
            }

            // Declared outside the try so the catch can report how many rows were read before the
            // failure.
            int row = 0;

            try
            {
                using (var ms = CreateSearcher(WMINamespace, strmain.ToString()))
                {
                    foreach (ManagementObject mobj in ms.Get())
                    {
                        // Each result object is disposed once its values are copied, so the
                        // returned rows hold no live WMI objects apart from any
                        // ManagementBaseObject values.
                        using (mobj)
                        {
                            var data = new List<KeyValuePair<string, object>>();
                            foreach (var kvp in PropsToQuery)
                            {
                                // Strings turn null or non-string values into an empty string.
                                // Every other type is an unboxing cast, so a null property or a
                                // different stored type throws, and the catch below wraps it.
                                if (kvp.Value == typeof(string))
                                {
                                    string val = mobj[kvp.Key] as string;
                                    if(val == null) val = string.Empty;
                                    data.Add(new KeyValuePair<string,object>(kvp.Key, val));
                                }
                                else if (kvp.Value == typeof(UInt16))
                                    data.Add(new KeyValuePair<string, object>(kvp.Key, (UInt16)mobj[kvp.Key]));
                                else if (kvp.Value == typeof(Int16))
                                    data.Add(new KeyValuePair<string, object>(kvp.Key, (Int16)mobj[kvp.Key]));
                                else if (kvp.Value == typeof(UInt32))
                                    data.Add(new KeyValuePair<string, object>(kvp.Key, (UInt32)mobj[kvp.Key]));
                                else if (kvp.Value == typeof(UInt64))
                                    data.Add(new KeyValuePair<string, object>(kvp.Key, (UInt64)mobj[kvp.Key]));
                                else if (kvp.Value == typeof(int))
                                    data.Add(new KeyValuePair<string, object>(kvp.Key, (int)mobj[kvp.Key]));
                                else if (kvp.Value == typeof(Int32))
                                    data.Add(new KeyValuePair<string, object>(kvp.Key, (Int32)mobj[kvp.Key]));
                                else if (kvp.Value == typeof(uint))
                                    data.Add(new KeyValuePair<string, object>(kvp.Key, (uint)mobj[kvp.Key]));
                                else if (kvp.Value == typeof(long))
                                    data.Add(new KeyValuePair<string, object>(kvp.Key, (long)mobj[kvp.Key]));
                                else if (kvp.Value == typeof(ulong))
                                    data.Add(new KeyValuePair<string, object>(kvp.Key, (ulong)mobj[kvp.Key]));
                                else if (kvp.Value == typeof(bool))
                                    data.Add(new KeyValuePair<string, object>(kvp.Key, (bool)mobj[kvp.Key]));
                                else if (kvp.Value == typeof(ManagementBaseObject))
                                    data.Add(new KeyValuePair<string, object>(kvp.Key, (ManagementBaseObject)mobj[kvp.Key]));
                                else if (kvp.Value == typeof(string[]))
                                    data.Add(new KeyValuePair<string, object>(kvp.Key, (string[])mobj[kvp.Key]));
                                else
                                    throw new Exception("Internal Error. GetWMIProperties for " + WMIClassName + " does not implement support for data type= " + kvp.Value) ;
                            }
                            // Row keys are consecutive from 0, matching enumeration order.
                            myresponse[row] = data;
                            row++;
                        } //using mobj
                    }
                } //using ms
            }
            catch (Exception ex)
            {
                // Passes no ignore list, so with the base handling every failure is rethrown as a
                // NimbleWMIException carrying the query text and the row count, and no partial
                // result is returned.
                ProcessManagementException(ex, WMIHostNode[WMINamespace], null, "WMIHelperBase.GetWMIProperties", WMIClassName, "Query:" + strmain.ToString()
                    , "Row:" + row
                    );
            }

            return (myresponse);
        }
    }

    public class WMIClusterHelper : WMIHelperBase
    {
        public WMIClusterHelper(WMIHost WMIHostNode) : base(WMIHostNode) { }

        /// <summary>
        /// Reads every MSCluster_Node instance and maps each row by position into a WinClusterNode.
        /// Returns an empty list when the host, namespace or class cannot be reached in the ways
        /// handled below.
        /// </summary>
        public List<WinClusterNode> GetClusterNodes(string clusterName = null)
        {   /* Returns Empty array if not found 
         */
            List<KeyValuePair<string, Type>> PropsToQuery = new List<KeyValuePair<string,Type>>() {
                new KeyValuePair<string,Type>("Name", typeof(string)),
                new KeyValuePair<string,Type>("MajorVersion", typeof(UInt32)),
                new KeyValuePair<string,Type>("MinorVersion", typeof(UInt32)),
                new KeyValuePair<string,Type>("BuildNumber", typeof(UInt32)),
                new KeyValuePair<string,Type>("CSDVersion", typeof(string)),
                new KeyValuePair<string,Type>("State", typeof(UInt32)),
                new KeyValuePair<string,Type>("Status", typeof(string)),
            };
            List<WinClusterNode> response = new List<WinClusterNode>();

            try
            {
                var dic = GetWMIProperties("ROOT\\MSCluster", "MSCluster_Node", PropsToQuery, null);
                if(dic.Count > 0)
                {
                    foreach (var kvp in dic)
                    {
                        var data = kvp.Value;
                        WinClusterNode mynode = new WinClusterNode();
                        // The indexes 0 to 6 follow the order of PropsToQuery above; reordering
                        // that list requires changing these reads.
                        mynode.Name = (string)data[0].Value;
                        mynode.MajorVersion = (UInt32)data[1].Value;
                        mynode.MinorVersion = (UInt32)data[2].Value;
                        mynode.BuildNumber = (UInt32)data[3].Value;
                        mynode.CSDVersion = (string)data[4].Value;
                        mynode.State = (WinClusterNode.CLUSTER_NODE_STATE)data[5].Value;
                        mynode.Status = (string)data[6].Value;
                        response.Add(mynode);
                    }
                }
            }
            catch (Exception ex)
            {
                // Used only for the warning text below.
                string MethodName = "WMIClusterHelper.GetClusterNodeNames";
                // Any exception whose underlying cause carries one of these two HResult values is
                // treated as an unreachable host. The method then returns the empty list instead of
                // throwing, so a down server reads as "not clustered" to callers.
                int causeHResult = (ex.InnerException ?? ex).HResult;
                if (causeHResult == -2147023143 || causeHResult ==-2146233088)
                {//Server Down
                    // Puts the host's display name and Windows user name into a resource message
                    // for the warning.
                    string host_address = NimbleResourceManager.getFormattedString(MsgID.HostNotFoundAuth.ToString(), WMIHostNode.Address.DisplayHostName, WMIHostNode.Address.DisplayWindowsUserName);

                    Log.Warning("{0} {1}. Ignoring and assuming its not a cluster.", MethodName, host_address);
                    return (response);
                }
                else
                {
                    // These statuses mean the cluster class, the namespace or the instance is
                    // absent; ProcessManagementException then returns, and the empty list is
                    // returned.
                    List<ManagementStatus> IgnoreError = new List<System.Management.ManagementStatus>() {
                        ManagementStatus.InvalidClass, ManagementStatus.InvalidNamespace, ManagementStatus.NotFound  };
                    // Unwrapping the NimbleWMIException thrown by GetWMIProperties exposes the
                    // ManagementException, so the ignore list can match its ErrorCode; a status
                    // that is not ignored is wrapped again with cluster context.
                    ProcessManagementException(ex.InnerException ?? ex, WMIHostNode["ROOT\\MSCluster"], IgnoreError, "WMIClusterHelper.GetClusterNodeNames", "MSCluster_Node", null
                        );
                }
            }
            return (response);
 
        }

        /// <summary>
        /// Opens a separate WMINameSpaceConnection to ROOT\MSCluster on the host's address instead
        /// of using the host's indexer, and returns whatever IsConnected reports after Connect.
        /// </summary>
        public bool IsClusterEnabled()
        {
            WMINameSpaceConnection connection = new WMINameSpaceConnection(WMIHostNode.Address, "ROOT\\MSCluster");
            bool isconnected = false;
            connection.Connect(isconnected);
            return (connection.IsConnected());
        }
    };
}
