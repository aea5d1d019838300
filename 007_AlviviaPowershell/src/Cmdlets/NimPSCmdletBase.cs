/*
 * Base class for cmdlets that talk to a storage group over REST. BeginProcessing logs the bound
 * parameters and the version. ProcessRecord then runs overridable steps in a fixed order, from
 * input checks and session setup through the OS check and value checks to Execute. On failure it
 * calls Rollback and turns the exception into a terminating error record, and its finally block
 * closes the session, cleans up and logs memory use. Helpers resolve the group login profile from
 * configuration, log a REST client in with retries, and run nested PowerShell commands. CmdletName
 * feeds both the log text and the application name sent at login.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Text;
using System.Net;
using MellaTia;
using Alvivia.Common.Configuration;
using Alvivia.Common.Logging;
using PelreRix.WS;
using System.Diagnostics;
using System.IO;
using Alvivia.Powershell.PSOperations;
using System.Net.Security;
using Alvivia.Powershell.Helper;
using Alvivia.Powershell.PSException;
using Alvivia.Common.Helpers;
using Alvivia.Powershell.DataObjects;
using Alvivia.Powershell.PSLogger;
using Alvivia.Common.DataType;

namespace Alvivia.Powershell.Cmdlets
{
    public class NimPSCmdletBase : PSCmdlet
    {
        /// <summary>
        /// Cache for ErrorActionContinue: null until the first read, then fixed for the life of
        /// this cmdlet object.
        /// </summary>
        private bool? ErrorActionChecked;

        /// <summary>
        /// Message id that ProcessRecord passes to ProcessException for exceptions that are neither
        /// Nimble nor argument exceptions; only the constructor sets it.
        /// </summary>
        protected MsgID ErrorMsgID { get; private set; }

        private string m_cmdletName;

        public string CmdletName
        {
            get
            {
                return m_cmdletName;
            }
            set
            {
                m_cmdletName = value;
            }
        }

        /// <summary>
        /// ErrorMsgID defaults to ParamInputIsInvalid when a derived cmdlet does not pass one.
        /// </summary>
        public NimPSCmdletBase(string cmdletname, MsgID ErrorMsgID = MsgID.ParamInputIsInvalid /* Default error message*/)
        {
            // Adds TLS 1.1 and 1.2 to the process-wide protocol set with a bitwise OR, so
            // protocols that are already enabled stay enabled; this runs on every cmdlet
            // construction.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            CmdletName = cmdletname;
            this.ErrorMsgID = ErrorMsgID;
        }

        private string m_nimOSVersion = null;

        public string NimOSVersion
        {
            get { return m_nimOSVersion; }
            set { m_nimOSVersion = value; }
        }

        protected override void BeginProcessing()
        {
            // Collects the parameter text that is appended after the invocation name in the log
            // banner.
            StringBuilder MyInvocation = new StringBuilder();
            String newString;
            
            try
            {
                // Initialize common NW PS Cmdlet logger
                NimblePSLogger.Init("NimblePowerShell.log");

                // With bound parameters, each one is rendered as " -Name value"; with none, the
                // raw command line is logged instead.
                if (base.MyInvocation.BoundParameters.Count > 0)
                {
                    newString = String.Empty;
                    foreach (var parameter in base.MyInvocation.BoundParameters)
                    {
                        Type p = parameter.Value.GetType();
                        newString = String.Empty;
                        // Array values are read as string arrays and joined with commas: {"a","b"}
                        // builds "a,b," and the Remove call drops the last comma to give "a,b".
                        if (p.IsArray)
                        {
                            foreach (string val in (string[])parameter.Value)
                            {
                                newString = new StringBuilder().Append(newString).Append(val).Append(",").ToString();
                            }
                            newString = newString.Remove(newString.LastIndexOf(','));
                            MyInvocation.Append(" -").Append(parameter.Key).Append(" ").Append(newString);
                        }
                        else
                        {
                            MyInvocation.Append(" -").Append(parameter.Key).Append(" ").Append(parameter.Value);
                        }
                    }
                }
                else
                {
                    MyInvocation.Append(base.MyInvocation.Line);
                }
                Log.Information("---------------------------------------------------------------");
                Log.Information("Executing Cmdlet: " + base.MyInvocation.InvocationName + MyInvocation);
                Log.Information("---------------------------------------------------------------");

                // Log the NWT version
                var NWTVersion = CmdletName + "-" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                // The version string is the cmdlet name, a hyphen and the executing assembly's
                // version; CreateGroupManagementClient builds the same text as the application
                // name it reports at login.
                Log.Information("NWT version '{0}'", NWTVersion);

                // This first read fills the ErrorActionChecked cache used by every later read.
                if (ErrorActionContinue)
                {
                    PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.PSExceptionContinueFlow.ToString()));
                }

                if (IsPSWhatIf)
                {
                    PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.PSExceptionInWhatIfMode.ToString()));
                }
            }
            catch (Exception e)
            {
                // Any failure while logging the invocation is only logged, so processing still
                // goes on to ProcessRecord.
                Log.Error(e);
            }
        }

        protected override void EndProcessing()
        {
            try
            {
                // Releases the logger started in BeginProcessing.
                NimblePSLogger.Release();
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        protected override void ProcessRecord()
        {
            // Marks that ValidateValues has finished, so a PSArgumentException after this point
            // came from Execute and gets a Rollback, while one before it does not.
            bool isValuesValidated = false;
            try
            {
                // Dump .NET managed layer's memory usage
                LogDotNETMemoryUsage(WaitcollectGarbage: false);

                // Steps run in this order, and any exception skips the rest: input checks, choice
                // of group IP, session setup, storage connection, a minimum OS check with "4.0",
                // value checks and then Execute.
                ValidateInput();

                IPAddress GroupMgmtIP = GetGroupMgmtIPInput();
                SetupNimSession(GroupMgmtIP);

                SetupStorageConnection();

                CheckAlviviaOSRequirement("4.0");

                ValidateValues();
                isValuesValidated = true;
                Execute();
            }
            catch (NimblePSException nimbleExc)
            {
                try
                {
                    // A failed Rollback is only logged, so the original Nimble exception is still
                    // the one reported.
                    Rollback();
                }
                catch (Exception rollbackException)
                {
                    Log.Warning("Rollback operation in Cmdlet={0} failed. Exception={1}", CmdletName, rollbackException);
                }
                // ProcessException ends in ThrowTerminatingError, so the completion message at the
                // end is written only when no exception occurred.
                ProcessException(nimbleExc);
            }
            catch (PSArgumentException psArgExc)
            {
                if (isValuesValidated)
                {
                    try
                    {
                        Rollback();
                    }
                    catch (Exception rollbackException)
                    {
                        Log.Warning("Rollback operation in Cmdlet={0} failed. Exception={1}", CmdletName, rollbackException);
                    }
                }
                else
                {
                    // No need to Rollback, PSArgumentException is thrown prior to SetupNimSession or input values validation
                    // BUT do not want to process this exception through the Catch {Exception} block,
                    // as any inbuit PSArgumentException don't want to be classified as NimblePSArgException
                    Log.Warning("PSArgumentException is detected. Rollback operation in Cmdlet={0} is not necessary. Exception={1}", CmdletName, psArgExc);
                }

                // Rethrown as it is, so PowerShell reports the original argument error rather than
                // a wrapped one.
                throw;
            }
            catch (Exception ex)
            {
                try
                {
                    Rollback();
                }
                catch (Exception rollbackException)
                {
                    Log.Warning("Rollback operation in Cmdlet={0} failed. Exception={1}", CmdletName, rollbackException);
                }

                // Other exceptions use the ErrorMsgID chosen in the constructor;
                // PSArgumentNullException, which does not derive from PSArgumentException, also
                // lands here, gets a Rollback and is rethrown unchanged by ProcessException.
                ProcessException(ex, ErrorCategory.InvalidResult, ErrorMsgID);
            }
            finally
            {
                // Runs after success and after every failure path, including a failure before any
                // session was set up, so overrides of these two must cope with partly initialised
                // state.
                CloseNimSession();
                CleanUp();
 
                // Dump .NET managed layer's memory usage
                LogDotNETMemoryUsage(WaitcollectGarbage: true);
            }

            PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.PSCmdletCompleted.ToString()));
        }

        protected override void StopProcessing()
        {
            PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.PSCmdletStopped.ToString()));
            // Releases the logger when the pipeline is stopped, since EndProcessing does not run
            // in that case.
            NimblePSLogger.Release();
        }

        /// <summary>
        /// Null leaves the choice of group to GetGroupUserConfig, which then picks from the
        /// configured profiles.
        /// </summary>
        protected virtual IPAddress GetGroupMgmtIPInput()
        {
            return null;
        }

        /// <summary>
        /// These hooks do nothing by default and ProcessRecord calls each one in its fixed order,
        /// so a derived cmdlet overrides only the steps it needs.
        /// </summary>
        protected virtual void ValidateInput() { }

        protected virtual void SetupNimSession(IPAddress GroupMgmtIP) { }

        public virtual void SetupStorageConnection() { }

        protected virtual void CheckAlviviaOSRequirement(string version) { }

        protected virtual void ValidateValues() { }

        protected virtual void Execute() { }

        protected virtual void Rollback() { }

        protected virtual void CloseNimSession() { }

        protected virtual void CleanUp() { }

        /// <summary>
        /// The override category applies only when the exception's own Category is NotSpecified:
        /// NotSpecified with InvalidResult passed in gives a record with InvalidResult, while a
        /// category set on the exception always wins.
        /// </summary>
        protected void ProcessException(NimblePSException ne, ErrorCategory categoryOverride = ErrorCategory.NotSpecified)
        {
            string outmsg = String.Format("Cmdlet " + CmdletName + " failed with Nimble exception={0}", ne.ToString());
            Log.Error(outmsg);

            if (IsPSVerbose)
            {
                WriteVerbose(ne.Message);
            }
            var r = new ErrorRecord(ne, ne.errorID.ToString(), ne.Category == ErrorCategory.NotSpecified ? categoryOverride : ne.Category, this);

            // Throws and never returns, which the other overload relies on.
            ThrowTerminatingError(r);
        }

        protected void ProcessException(Exception e, ErrorCategory category, MsgID msgId)
        {
            StringBuilder errorTrace = new StringBuilder();
            
            // Argument exceptions are rethrown without wrapping, so they surface as parameter
            // errors.
            if (e is PSArgumentException || 
                e is PSArgumentNullException ||
                e is PSArgumentOutOfRangeException)
            {
                throw e;
            }
            NimblePSException NPSE = e as NimblePSException;
            // The Nimble overload throws a terminating error, so the code below runs only for
            // other exception types.
            if (NPSE != null)
            {
                ProcessException(NPSE, category);
            }

            string errormsg = String.Empty;
            ErrorRecord er = null;

            // Each known REST or WMI exception type builds its own message, plus a record that
            // wraps the exception in a NimblePSException with msgId; the message goes into
            // ErrorDetails for display.
            if (e is GroupMgmtServerException)
            {
                GroupMgmtServerException errorResponse = e as GroupMgmtServerException;
                // Server messages are joined as Code:Text lines, so two messages give
                // "E1:a\r\nE2:b\r\n", and they are shown together with the HTTP status.
                foreach (PelreRix.WS.Message message in errorResponse.Messages)
                {
                    errorTrace.Append(message.Code);
                    errorTrace.Append(":");
                    errorTrace.Append(message.Text);
                    errorTrace.Append("\r\n");
                }
                errormsg = NimbleResourceManager.getFormattedString(MsgID.PsGroupMgmtSerErrMsg.ToString(), errorResponse.HTTPStatusCode, errorTrace.ToString());
                er = new ErrorRecord(new NimblePSException(msgId, e, ErrorCategory.NotSpecified), msgId.ToString(), category, this);
                er.ErrorDetails = new ErrorDetails(errormsg);
            }

            if (e is GroupMgmtClientException)
            {
                GroupMgmtClientException clientException = e as GroupMgmtClientException;
                errormsg = NimbleResourceManager.getFormattedString(MsgID.PsGroupMgmtClErrMsg.ToString(), clientException.Message);
                er = new ErrorRecord(new NimblePSException(msgId, e, ErrorCategory.NotSpecified), msgId.ToString(), category, this);
                er.ErrorDetails = new ErrorDetails(errormsg);
            }

            if (e is NimbleWMIException)
            {
                NimbleWMIException wmiException = e as NimbleWMIException;
                errormsg = NimbleResourceManager.getFormattedString(MsgID.PsGeneralClientErrWithMsg.ToString(), wmiException.ToString());
                er = new ErrorRecord(new NimblePSException(msgId, e, ErrorCategory.NotSpecified), msgId.ToString(), category, this);
                er.ErrorDetails = new ErrorDetails(errormsg);
            }

            // If error not set - assume its a system error
            if (string.IsNullOrEmpty(errormsg))
            {
                errormsg = NimbleResourceManager.getFormattedString(MsgID.PsSystemErrWithMsg.ToString(), e);
            }

            // errorTrace is reused as a buffer: the log line is the message, then the literal
            // StackTrace, then the stack, with no separators.
            errorTrace.Clear();
            Log.Error(errorTrace.Append(errormsg).Append("StackTrace").Append(e.StackTrace).ToString());

            if (IsPSVerbose)
            {
                WriteVerbose(errormsg);
            }

            // An unrecognised exception gets a record whose NimblePSException carries the original
            // message.
            if (er == null)
            {
                er = new ErrorRecord(new NimblePSException(msgId, e.Message, e, ErrorCategory.NotSpecified), msgId.ToString(), category, this);
            }

            ThrowTerminatingError(er);
        }

        /// <summary>
        /// These switch properties read only explicitly bound parameters, not preference variables,
        /// so -Verbose:$false and an omitted switch both give false.
        /// </summary>
        protected bool IsPSDebug
        {
            get
            {
                object debug = null;
                if (MyInvocation.BoundParameters.TryGetValue("Debug", out debug))
                {
                    return ((SwitchParameter)debug).IsPresent;
                }
                return false;
            }
        }

        protected bool IsPSWhatIf
        {
            get 
            {
                object whatif = null;
                if (MyInvocation.BoundParameters.TryGetValue("WhatIf", out whatif))
                {
                    return ((SwitchParameter)whatif).IsPresent;
                }
                return false;
            }
        }

        protected bool IsPSVerbose
        {
            get
            {
                object verbose = null;
                if (MyInvocation.BoundParameters.TryGetValue("Verbose", out verbose))
                {
                    return ((SwitchParameter)verbose).IsPresent;
                }
                return false;
            }
        }

        // Assume here that ErrorAction is Ignore / SilentlyContinue or Resume / Continue 
        protected bool ErrorActionContinue
        {
            get
            {
                if (ErrorActionChecked == null) // Cache value if User specified arguments did not change
                {
                    // True for Ignore, SilentlyContinue or Continue; Stop, Inquire, any other
                    // value, or ErrorAction not being bound give false.
                    if (MyInvocation.BoundParameters.ContainsKey("ErrorAction"))
                    {
                        ActionPreference eAction = (ActionPreference)MyInvocation.BoundParameters["ErrorAction"];
                        ErrorActionChecked = eAction == ActionPreference.Ignore || eAction == ActionPreference.SilentlyContinue || eAction == ActionPreference.Continue;
                    }
                    else
                    {
                        ErrorActionChecked = false;
                    }
                }
                return ErrorActionChecked.Value;
            }
        }

        protected bool WarningActionContinue
        {
            get
            {
                // Not cached, unlike ErrorActionContinue: true for SilentlyContinue, Continue or
                // Ignore, and false for any other value or when WarningAction is not bound.
                if (MyInvocation.BoundParameters.ContainsKey("WarningAction"))
                {
                    ActionPreference warningAction = (ActionPreference)MyInvocation.BoundParameters["WarningAction"];
                    switch (warningAction)
                    {
                        case ActionPreference.SilentlyContinue:
                        case ActionPreference.Continue:
                            return true;
                    }
                    return warningAction == ActionPreference.Ignore;
                }
                return false;
            }
        }
        
        protected void PSVerboseLog(String message, params object[] values)
        {
            // A formatting failure, such as a literal brace or too few values, leaves the message
            // unformatted instead of throwing.
            try 
            { 
                message = String.Format(message, values);
            }
            catch (Exception)
            {
            }
            if (IsPSVerbose) 
            {
                WriteVerbose(message);
            }
            // Always written to the log; the verbose stream sees it only with -Verbose.
            Log.Information(message);
        }

        protected virtual void PSWriteWarning(String message, params object[] values)
        {
            try 
            { 
                message = String.Format(message, values);
            }
            catch (Exception)
            {
            }
            // Warnings go to both the warning stream and the log, whatever switches are set.
            WriteWarning(message);
            Log.Warning(message);
        }

        protected void PSDebug(String message, params object[] values)
        {
            // Nothing is formatted or logged unless -Debug is bound.
            if (IsPSDebug)
            {
                try 
                { 
                    message = String.Format(message, values);
                }
                catch (Exception)
                {
                }
                Log.Information(message);
                WriteDebug(message);
            }
        }

        // Function will accept MsgID and inject argument in the message itself 
        protected void PSDebug(MsgID MsgId, params object[] values)
        {
            if (IsPSDebug)
            {
                String message = string.Empty;
                try
                {
                    // A failed lookup or format leaves the message empty, and the empty string is
                    // still logged and written.
                    string s = NimbleResourceManager.getFormattedString(MsgId.ToString());
                    message = String.Format(s, values);
                }
                catch (Exception)
                {
                }
                Log.Information(message);
                WriteDebug(message);
            }
        }

        /// <summary>
        /// Helper to get current user fully qualified name
        /// </summary>
        /// <returns></returns>
        protected string GetCurrentWindowsUserName()
        {
            var userName = Environment.UserDomainName;

            if (string.IsNullOrEmpty(userName))
            {
                userName = ".";
            }

            userName += @"\";

            userName += Environment.UserName;

            return userName;
        }

        public GroupMgmtProfileConfigInfo GetGroupUserConfig(IPAddress GroupMgmtIP)
        {
            // Get Nimble WT config file profile configuration for Group admin configuration
            GroupMgmtProfileContainer groupMgmtProfileContainer = NWTConfigHelper.GetGroupMgmtProfileContainer();

            // The user name comes from WindowsUserHelper, not from GetCurrentWindowsUserName in
            // this class.
            var userName = WindowsUserHelper.GetCurrentWindowsUserName();

            // Resolution rules: no profiles throws; a null IP with one profile takes that profile
            // as it is; a null IP with several profiles works only when they all share one IP,
            // which then drives the IP-and-user search below; a given IP is searched together with
            // the user directly.
            if (groupMgmtProfileContainer.Count() == 0)
            {
                var message1 = NimbleResourceManager.getFormattedString(MsgID.PSUserMapNotFound.ToString(), userName);
                throw new NimblePSException(message1, ErrorCategory.NotSpecified);
            }

            GroupMgmtProfileConfigInfo GroupUser = null;

            // Find out list of GroupMgmtIPs configured in profile
            if (GroupMgmtIP == null)
            {
                if (groupMgmtProfileContainer.Count() > 1)
                {
                    List<IPAddress> uniqueIPList = groupMgmtProfileContainer.GetDistinctIPList();

                    if (uniqueIPList.Count == 1)
                    {
                        // Several profiles on one IP fall through to the search, which narrows
                        // them down by Windows user.
                        GroupMgmtIP = uniqueIPList[0];
                        Log.Information("GetGroupUserConfig found {0} group management profiles with same GroupMgmtIP={1}. Taking this GroupMgmtIP and proceeding to check Windows user.", groupMgmtProfileContainer.Count(), GroupMgmtIP.ToString());
                    }
                    else
                    {
                        // Profiles on different IPs cannot be told apart without an input IP, so
                        // the error lists every configured IP.
                        String groupMgmtIPList = String.Join(",", groupMgmtProfileContainer.GetIPList());
                        var message1 = NimbleResourceManager.getFormattedString(MsgID.PSMultiUserGroupMgmtConfigMsg.ToString(), groupMgmtIPList, userName);
                        throw new NimblePSException(message1, ErrorCategory.NotSpecified);
                    }
                }
                else
                {
                    //assign profile
                    var ie = groupMgmtProfileContainer.GroupMgmtProfiles.Values.GetEnumerator(); ;
                    // Count is exactly one here, so the first MoveNext reaches the only profile;
                    // that profile is used without matching it against the Windows user.
                    ie.MoveNext();
                    GroupUser = ie.Current;
                }
            }

            if (GroupUser == null)
            {
                // Search for group Mgmt IP 
                List<GroupMgmtProfileConfigInfo> grpMgmt1svr = groupMgmtProfileContainer.SearchGroupMgmtConfigInfo(GroupMgmtIP, userName);
                // The first match wins when several profiles share the IP and the user.
                GroupUser = (grpMgmt1svr.Count > 0) ? grpMgmt1svr[0] : null;

                if (GroupUser == null) // Group admin IP in windows use profile is not matching with input GroupMgmtIP
                {
                    var message2 = NimbleResourceManager.getFormattedString(MsgID.PSUserMapNotFoundGroupMgmtIP.ToString(), GroupMgmtIP, userName);
                    throw new NimblePSException(message2, ErrorCategory.InvalidArgument);
                }
            }

            NWTConfigHelper.DecryptPassword(GroupUser);   // Decrypt password
            // An empty password after the decrypt call is treated as a failed decryption.
            if (String.IsNullOrEmpty(StringHelper.SecureStringToString(GroupUser.UserPwd)))
            {
                var message = NimbleResourceManager.getFormattedString(MsgID.PSPasswordDecryptFailed.ToString(), GroupMgmtIP, userName);
                throw new NimblePSException(message, ErrorCategory.InvalidArgument);
            }

            return GroupUser;
        }

        protected NimSession CreateNimSession(IPAddress GroupMgmtIP, GroupMgmtProfileConfigInfo GroupUser = null)
        {
            // A caller may pass a profile it has already resolved; otherwise the profile is looked
            // up from configuration, and that lookup can throw.
            if (GroupUser == null)
            {
                GroupUser = GetGroupUserConfig(GroupMgmtIP);
            }

            NimSession NimbleRESTSession = new NimSession();
            NimbleRESTSession.RESTClient = CreateGroupManagementClient(GroupUser);

            // Create Nimble REST Session
            if (NimbleRESTSession.RESTClient == null)
            {
                // A null client is reported as a PSArgumentNullException named after the session
                // variable.
                var argString = NimbleResourceManager.getFormattedString(MsgID.PsUnableToCreateNimSession.ToString(), StringHelper.GetVariableName(() => NimbleRESTSession), GroupMgmtIP);
                PSVerboseLog(argString);
                throw new PSArgumentNullException(argString, StringHelper.GetVariableName(() => NimbleRESTSession));
            }

            return NimbleRESTSession;
        }

        protected void RESTHelperInfoLogDelegateMethod(object userData, object sender, params object[] args)
        {
            // Arguments are joined with commas; a brace in them makes the format in PSVerboseLog
            // fail, so the text is logged as it is.
            string message = String.Format("{0}", string.Join(",", args));
            PSVerboseLog(message);
        }

        protected IGroupMgmtClient CreateGroupManagementClient(GroupMgmtProfileConfigInfo GroupUser)
        {
            var client = PelreRix.WS.GroupMgmtClientFactory.Create();
            var webServicePort = ApplicationData.GMD_REST_PORT;
            var enableDefaultCertificateValidation = true;
            ulong timeout = 0;
            ulong readWriteTimeout = 0;
            bool enablePerfLog = false;
            bool enableInfoLog = false;
            // Same name-and-version text as the version logged in BeginProcessing.
            var applicationName = CmdletName + "-" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            // The configuration call sets every value: the registry's, or the same defaults as above.
            ApplicationData.GetCSharpRestSDKConfiguration(out webServicePort, out enableDefaultCertificateValidation, out timeout, out readWriteTimeout, out enablePerfLog, out enableInfoLog);

            // When default validation is off, a process-wide callback is added that returns true
            // only when the certificate has no policy errors; each call with this setting adds
            // another handler.
            if (!enableDefaultCertificateValidation)
            {
                ServicePointManager.ServerCertificateValidationCallback += delegate(
                    Object sender,
                    System.Security.Cryptography.X509Certificates.X509Certificate certificate,
                    System.Security.Cryptography.X509Certificates.X509Chain chain,
                    System.Net.Security.SslPolicyErrors sslPolicyErrors
                    ) { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; };
            }

            // Both log types go to ConsumeDebugTraceLog, which writes only to the log file.
            if (enablePerfLog)
            {
                client.SetLogDelegate(GroupMgmtClientLogType.Debug, null, ConsumeDebugTraceLog);
            }
            if (enableInfoLog)
            {
                client.SetLogDelegate(GroupMgmtClientLogType.Trace, null, ConsumeDebugTraceLog);
            }
            // Zero keeps the client's own timeout; any other value is cast from ulong to int.
            if (timeout > 0)
            {
                client.Timeout = (int)timeout;
            }
            if (readWriteTimeout > 0)
            {
                client.ReadWriteTimeout = (int)readWriteTimeout;
            }

            try
            {
                var message = NimbleResourceManager.getFormattedString(MsgID.PsEstablishingConnection.ToString(), GroupUser.GroupMgmtIP.ToString(), GroupUser.UserName);
                PSVerboseLog(message);
                Log.Information("Cmdlet={0} Application Name reported to group={1} is {2}", CmdletName, GroupUser.GroupMgmtIP.ToString(), applicationName);

                client.Login(
                    GroupUser.GroupMgmtIP.ToString(),
                    GroupUser.UserName,
                    GroupUser.UserPwd,
                    applicationName,
                    webServicePort
                    );
            }
            catch (GroupMgmtServerException gmgmse)
            {
                // Only 401 is translated into a message that names the group user and the Windows
                // user; other server errors are rethrown unchanged.
                if (gmgmse.HTTPStatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    var message = NimbleResourceManager.getFormattedString(MsgID.PsUnauthorized.ToString(), GroupUser.UserName, GroupUser.GroupMgmtIP.ToString(), GetCurrentWindowsUserName());
                    throw new NimblePSException(message, gmgmse, ErrorCategory.NotSpecified);
                }
                else
                {
                    throw;
                }
            }
            catch (GroupMgmtClientException gmgmce)
            {
                // A client-side failure is retried three more times, one second apart, for at most
                // four login attempts and about three seconds of waiting.
                Log.Warning("Login failed with exception {0}. Re-attempting login.", gmgmce.Message);
                uint retryCount = 0;
                bool loggedIn = false;
                while (retryCount < 3)
                {
                    retryCount++;
                    int retryDelay = 1000;
                    System.Threading.Thread.Sleep(retryDelay);
                    try
                    {
                        Log.Warning("Login attempt:{0} ", retryCount);
                        client.Login(
                            GroupUser.GroupMgmtIP.ToString(),
                            GroupUser.UserName,
                            GroupUser.UserPwd,
                            applicationName,
                            webServicePort
                            );
                        loggedIn = true;
                        break;
                    }
                    catch (GroupMgmtClientException retryException)
                    {
                        Log.Warning("Caught exception during retry count {0} with message: {1} ", retryCount, retryException.Message);
                    }
                }

                if (!loggedIn)
                {
                    // Once all retries have failed, a WebException behind the first failure
                    // becomes a connection error message; otherwise the first exception is
                    // rethrown.
                    if (gmgmce.InnerException != null && gmgmce.InnerException is WebException)
                    {
                        var message = NimbleResourceManager.getFormattedString(MsgID.PsGroupConnectionFailed.ToString(), GroupUser.GroupMgmtIP.ToString(), GroupUser.UserName, GetCurrentWindowsUserName(), gmgmce.Message);
                        throw new NimblePSException(message, gmgmce, ErrorCategory.NotSpecified);
                    }
                    throw;
                }
            }

            return client;
        }

        protected void CloseNimSession(NimSession argNimSession, bool ThrowOnFailure = false)
        {
            // Logs out if a client exists; failures are logged as warnings and ignored unless
            // ThrowOnFailure is set.
            try
            {
                if (argNimSession != null)
                {
                    if (argNimSession.RESTClient != null)
                    {
                        Log.Information("Logout REST session of GrpMgmtIP={0}", argNimSession.RESTClient.GroupAddr);
                        argNimSession.RESTClient.Logout();
                    }
                }
            }
            catch (Exception exc)
            {
                if (ThrowOnFailure)
                {
                    Log.Error("Error Logout REST Session in CloseNimSession. Message={0}", exc.Message);
                    throw;
                }
                Log.Warning("Error Logout REST Session in CloseNimSession. Ignoring the exception. Message={0}", exc.Message);
            }
            finally
            {
                if (argNimSession != null)
                {
                    // Cleared even when Logout fails, so a second call does not try to log out
                    // again.
                    argNimSession.RESTClient = null;
                }
            }

        }

        void ConsumeDebugTraceLog(object userData, object sender, params object[] args)
        {
            // Logged as sender=arg1,arg2.
            string logString = String.Format("{0}={1}", sender, string.Join(",", args));
            Log.Information(logString);
        }

        protected PowerShell CreatePowerShell(bool currentRunSpace)
        {
            // CurrentRunspace runs commands in the caller's runspace; NewRunspace creates a
            // separate one.
            PowerShell powerShell = PowerShell.Create(currentRunSpace ? RunspaceMode.CurrentRunspace : RunspaceMode.NewRunspace);
            // Reset the Environment.CurrentDirectory to CWD as some volume operations seem to have changed it back to system32
            powerShell.Runspace.SessionStateProxy.Path.SetLocation(Environment.CurrentDirectory);
            return powerShell;
        }

        protected void ImportModule(PowerShell powerShell, string module)
        {
            if (!String.IsNullOrEmpty(module))
            {
                // A leading backslash is read as relative to the current directory: "\m\x.psd1"
                // with current directory "C:\w" becomes "C:\w\m\x.psd1".
                if (module[0] == '\\')
                {
                    module = Environment.CurrentDirectory + module;
                }

                // Import the module
                powerShell.Commands.AddCommand("Import-Module").AddArgument(module);
                // Invoke runs the import now; Execute<T> later replaces Commands, so the import is
                // not repeated.
                powerShell.Invoke();
            }
        }

        protected Collection<T> Execute<T>(PowerShell powerShell, string cmdlet, Dictionary<string, object> ObjParams, string ImportModuleName = null)
        {
            // Tracks whether this method created the instance, because only such instances are
            // disposed here; an instance the caller passed in stays open.
            bool createdAndClose = false;
            Collection<T> cmdletResponse = null;
            try
            {
                if (powerShell == null)
                {
                    // Create the command and it's params
                    createdAndClose = true;

                    powerShell = CreatePowerShell(false);
                    ImportModule(powerShell, ImportModuleName);
                }

                Command cmd = new Command(cmdlet);
                PSCommand psCommand = new PSCommand();

                psCommand.AddCommand(cmd);

                // Parameters are added in dictionary order; null means the command runs without
                // any.
                if (ObjParams != null)
                {
                    // Add parameters
                    foreach (KeyValuePair<string, Object> keyValue in ObjParams)
                    {
                        psCommand.AddParameter(keyValue.Key, keyValue.Value);
                    }
                }

                // Replacing Commands drops any commands still queued on a reused instance.
                powerShell.Commands = psCommand;

                cmdletResponse = powerShell.Invoke<T>();
            }
            finally
            {
                if (createdAndClose && powerShell != null)
                {
                    powerShell.Dispose();
                }
            }
            // If Invoke throws, the exception propagates after disposal, so a failed call never
            // returns null here.
            return cmdletResponse;
        }

        protected void ValidatePathParameterFormat(string NimbleVolumeAccessPath)
        {
            // Only the exception matters: GetFullPath rejects malformed or null input, and the
            // resolved path is thrown away.
            try
            {
                // Validate the format of the path
                string nimblePath = Path.GetFullPath(NimbleVolumeAccessPath);
            }
            catch (Exception e)
            {
                var message = NimbleResourceManager.getFormattedString(MsgID.ParamPathFormatIsInvalid.ToString(), NimbleVolumeAccessPath, e.Message);
                PSVerboseLog(message);
                // Every failure, including a null path, becomes a PSArgumentException named after
                // the parameter.
                throw new PSArgumentException(message, StringHelper.GetVariableName(() => NimbleVolumeAccessPath));
            }
        }

        /// <summary>
        /// Dump DotNetMemory usage to log file
        /// </summary>
        /// <param name="WaitcollectGarbage"></param>
        protected void LogDotNETMemoryUsage(bool WaitcollectGarbage)
        {
            string dotNETmemoryUsage = string.Empty;
            try
            {
                // Bytes are divided by 1048576 with integer division: 52428800 gives 50, and
                // anything under 1 MB gives 0.
                dotNETmemoryUsage = NimbleResourceManager.getFormattedString(MsgID.DotNETMemUsageinMB.ToString(),(GC.GetTotalMemory(WaitcollectGarbage)) / (1024 * 1024));
            }
            catch (Exception) { }
            // If the resource lookup or formatting fails, an empty line is logged.
            Log.Information(dotNETmemoryUsage);
        }
    }
}
