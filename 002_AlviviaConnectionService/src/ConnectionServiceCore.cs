/*
 * Runs a Windows service whose background thread keeps the host's iSCSI sessions to each connected
 * target at an optimal path count. It logs in missing sessions and logs out invalid, surplus,
 * stale or digest-nonconforming ones. Start launches NcsService, which runs one work cycle per
 * pass through DoWork and ManageTargetSessions, then blocks in WaitForNextRebalance on four
 * auto-reset events: stop, host IP change, target IP change and rebalance request. Service control
 * callbacks, the network-change handler and custom commands only set the flags, counters or events
 * that the worker thread reads. Before most session changes ContinueProcessing checks for a pause,
 * the cross-process event and skip requests, and abandons the cycle with NWTSessionConflict.
 * Per-target timestamped lists of reconnecting and disk-less sessions persist across cycles, so
 * sessions can be logged out once they outlive the bad-session lifetime.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Configuration;
using System.Configuration.Install;
using System.Threading;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Security;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection;
using System.Net.NetworkInformation;
using Alvivia.Common.CHAP;
using Alvivia.Common.Exceptions;
using Alvivia.Common.Configuration;
using Alvivia.Common.CrossProcess;
using Alvivia.Common.DataType;
using Alvivia.Common.Helpers;
using Alvivia.Common.iSCSI;
using static Alvivia.Common.iSCSI.WindowsBridge;
using Alvivia.Common.WindowsServices;
using Alvivia.Common.Logging;
using MellaTia;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using System.IO;
using System.Diagnostics;
using System.Text;

namespace Alvivia.ConnectionService
{
    /// <summary>
    /// Derives from ServiceBase, so the service control manager drives it through OnStart, OnStop,
    /// OnPause, OnContinue, OnShutdown and OnCustomCommand. The same object can also run from a
    /// console through OnStartAsServer and OnStopAsServer, and _runAsWindowsService tells the
    /// worker loop which mode applies.
    /// </summary>
    public class ConnectionServiceCore : ServiceBase
    {
        /// <summary>
        /// Builds the instance through the Policy Injection block instead of with new, so call
        /// handlers configured for this type can intercept calls made on the returned object.
        /// </summary>
        public static ConnectionServiceCore Create()
        {
            return PolicyInjection.Create<ConnectionServiceCore>();
        }

        /// <summary>
        /// Wraps an existing instance in a Policy Injection proxy. Calling a method through the
        /// returned value, rather than directly on this, is what lets the configured handlers see
        /// calls the object makes on itself.
        /// </summary>
        static private T This<T>(T instance)
        {
            return PolicyInjection.Wrap<T>(instance);
        }

        /// <summary>
        /// Enumeration with explicit values, used only as a parameter type of the 160-parameter
        /// test method so that interception is also exercised with an enum argument.
        /// </summary>
        public enum EnumerationYnm
        {
            Yes = 10,
            No = 20,
            Mabye = 30,
        }

        /// <summary>
        /// Empty target of the nested interception test; it is reached through the proxy from the
        /// Level01 method.
        /// </summary>
        public void TestPolicyInjection0ParametersLevel02()
        {
            return;
        }

        /// <summary>
        /// Calls Level02 through This(this), so the inner call passes through the interception
        /// proxy a second time and produces a nested intercepted call.
        /// </summary>
        public void TestPolicyInjection0ParametersLevel01()
        {
            This(this).TestPolicyInjection0ParametersLevel02();
        }

        /// <summary>
        /// Empty method used to exercise interception of a call with no parameters.
        /// </summary>
        public void TestPolicyInjection0Parameters()
        {
            return;
        }

        /// <summary>
        /// Takes ten rows of sixteen parameters, one per type listed in a row from bool to string,
        /// giving 10 × 16 = 160 parameters. It ignores them all and returns a fixed string, so only
        /// the interception of a large argument list is exercised.
        /// </summary>
        public string TestPolicyInjection160Parameters
        (
            bool boolT00, byte byteT00, char charT00, Decimal dDecimalT00, double doubleT00, EnumerationYnm ynm00, float floatT00, int intT00, long longT00, sbyte sSbyteT00, short shortT00, uint uintT00, ulong ulongT00, ushort ushortT00, Guid guidT00, string stringT00,
            bool boolT01, byte byteT01, char charT01, Decimal dDecimalT01, double doubleT01, EnumerationYnm ynm01, float floatT01, int intT01, long longT01, sbyte sSbyteT01, short shortT01, uint uintT01, ulong ulongT01, ushort ushortT01, Guid guidT01, string stringT01,
            bool boolT02, byte byteT02, char charT02, Decimal dDecimalT02, double doubleT02, EnumerationYnm ynm02, float floatT02, int intT02, long longT02, sbyte sSbyteT02, short shortT02, uint uintT02, ulong ulongT02, ushort ushortT02, Guid guidT02, string stringT02,
            bool boolT03, byte byteT03, char charT03, Decimal dDecimalT03, double doubleT03, EnumerationYnm ynm03, float floatT03, int intT03, long longT03, sbyte sSbyteT03, short shortT03, uint uintT03, ulong ulongT03, ushort ushortT03, Guid guidT03, string stringT03,
            bool boolT04, byte byteT04, char charT04, Decimal dDecimalT04, double doubleT04, EnumerationYnm ynm04, float floatT04, int intT04, long longT04, sbyte sSbyteT04, short shortT04, uint uintT04, ulong ulongT04, ushort ushortT04, Guid guidT04, string stringT04,
            bool boolT05, byte byteT05, char charT05, Decimal dDecimalT05, double doubleT05, EnumerationYnm ynm05, float floatT05, int intT05, long longT05, sbyte sSbyteT05, short shortT05, uint uintT05, ulong ulongT05, ushort ushortT05, Guid guidT05, string stringT05,
            bool boolT06, byte byteT06, char charT06, Decimal dDecimalT06, double doubleT06, EnumerationYnm ynm06, float floatT06, int intT06, long longT06, sbyte sSbyteT06, short shortT06, uint uintT06, ulong ulongT06, ushort ushortT06, Guid guidT06, string stringT06,
            bool boolT07, byte byteT07, char charT07, Decimal dDecimalT07, double doubleT07, EnumerationYnm ynm07, float floatT07, int intT07, long longT07, sbyte sSbyteT07, short shortT07, uint uintT07, ulong ulongT07, ushort ushortT07, Guid guidT07, string stringT07,
            bool boolT08, byte byteT08, char charT08, Decimal dDecimalT08, double doubleT08, EnumerationYnm ynm08, float floatT08, int intT08, long longT08, sbyte sSbyteT08, short shortT08, uint uintT08, ulong ulongT08, ushort ushortT08, Guid guidT08, string stringT08,
            bool boolT09, byte byteT09, char charT09, Decimal dDecimalT09, double doubleT09, EnumerationYnm ynm09, float floatT09, int intT09, long longT09, sbyte sSbyteT09, short shortT09, uint uintT09, ulong ulongT09, ushort ushortT09, Guid guidT09, string stringT09
        )
        {
            return "Return any string";
        }

        private const string _defaultAddress = "0.0.0.0";
        /// <summary>
        /// Set at the top of each work cycle and subtracted from DateTime.Now after the cycle to
        /// log its elapsed time.
        /// </summary>
        private DateTime _loopStartTime;
        /// <summary>
        /// Set by OnStop and read by the worker thread, both at the top of a cycle that has work
        /// and before waiting, to leave the service loop.
        /// </summary>
        private bool _stopRequest = false;
        /// <summary>
        /// Written to the log at worker start and after each wait, so cycles can be told apart in
        /// the trace.
        /// </summary>
        public const string LogSeparator = "=======================================================================================================================";
        /// <summary>
        /// Worker thread running NcsService; OnStop joins it for up to two seconds.
        /// </summary>
        private Thread _ncsServiceThread;
        private object _lock = new object();
        /// <summary>
        /// Set to 1 by WaitForNextRebalance on a target IP change and swapped back to 0 atomically
        /// by HaveTargetModesChanged, which then forces the target list to be rebuilt. It is an int
        /// because Interlocked.CompareExchange needs one.
        /// </summary>
        private int _TargetIpChangeDetected = 0;
        /// <summary>
        /// Also set on a target IP change. ManageTargetSessions swaps it back to 0 with
        /// CompareExchange, so only the first target handled after the change gets the fast-add
        /// behaviour in AddValidPaths.
        /// </summary>
        private int _TargetIpChangeEnableFastAdd = 0;
        private IContainer components;

        #region UnitTestVisibility

        /// <summary>
        /// Index 0 in WaitForNextRebalance. OnStop sets it to end the wait, and the post-boot wait
        /// also returns on it. Dispose disposes and nulls it, and the worker loop treats the null
        /// like a stop.
        /// </summary>
        private AutoResetEvent _waitingToStartManageTargetLoop = new AutoResetEvent(false);
        /// <summary>
        /// Index 1: set by NetworkChangedCallback when host addresses or network availability
        /// change.
        /// </summary>
        private AutoResetEvent _waitingNotifyHostIpChange = new AutoResetEvent(false);
        /// <summary>
        /// Index 2: handed to the driver through SetPeltaNoSetNotifyEvent, so it is signaled on
        /// target IP changes.
        /// </summary>
        private AutoResetEvent _waitingNotifyTargetIpChange = new AutoResetEvent(false);
        /// <summary>
        /// Index 3: set by the rebalance custom command to start a cycle at once instead of waiting
        /// out the interval.
        /// </summary>
        private AutoResetEvent _waitingNotifyNcsRebalance = new AutoResetEvent(false);

        /// <summary>
        /// Configuration snapshot reloaded during every cycle; the wait interval, connection
        /// limits, excluded IPs and digest policy are all read from it.
        /// </summary>
        private ApplicationData _applicationData;
        /// <summary>
        /// Target list from the previous cycle, kept so HaveTargetModesChanged can compare array
        /// modes; DoWork replaces it with the new list.
        /// </summary>
        private Dictionary<string, ConnectedTarget> _connectedTargets;
        private Dictionary<string, NetworkInterface> _networkInterfaces = new Dictionary<string, NetworkInterface>();
        private Dictionary<string, InitiatorPort> _initiatorPorts = new Dictionary<string, InitiatorPort>();
        /// <summary>
        /// Send target portals reported by the initiator, refreshed each cycle; in this class they
        /// are only logged.
        /// </summary>
        private List<ISCSI_TARGET_PORTAL_INFO> _sendTargetPortals;
        /// <summary>
        /// Sessions whose logout failed during the current cycle. The list is reset at the start of
        /// every cycle and summarised at the end of ManageTargetSessions.
        /// </summary>
        private List<TargetSession> _failedLogoutSessions;
        private List<FailedSessionAttempt> _failedLoginSessions;
        /// <summary>
        /// Time of the last connection-limit event. It starts at DateTime.MinValue, so the first
        /// time the limit is reached always logs; after that the event is logged at most once an
        /// hour.
        /// </summary>
        private DateTime _lastConnectionLimitWarning;
        private int _maxWorkingIscsiConnections;
        /// <summary>
        /// Total iSCSI connections counted by BuildConnectedTargetList. It is passed by ref to
        /// AddNewSession and decremented by each successful logout, so limit checks within a cycle
        /// see current counts.
        /// </summary>
        private int _totalIscsiConnections;
        /// <summary>
        /// True when GetActiveTargetSessions reported at least one session in the current cycle.
        /// When false the cycle does nothing, and a host IP change is not written to the event log.
        /// </summary>
        private bool _workToDo;
        /// <summary>
        /// Set by OnPause and cleared by OnContinue; ContinueProcessing polls it every five
        /// seconds.
        /// </summary>
        private bool _NCSServicePaused;

        /// <summary>
        /// Read from the DisableNcsCustomNotify app setting; when true, OnCustomCommand ignores
        /// every command.
        /// </summary>
        private bool _disableNcsCustomNotify;

        // cross process NCM to NCS signaling with lightweight rebalance window extend
        private int _NCMSignalCounterCurrent;             // current NCM request skip window counter
        private int _NCMSignalCounterStartDoWork;         // count when started DoWork
        /// <summary>
        /// False for console runs. It decides whether an access violation stops the service or only
        /// restarts initialization on the next cycle.
        /// </summary>
        private bool _runAsWindowsService = true;
        /// <summary>
        /// Cross-process counter updated around each cycle, marking when a rebalance is in progress
        /// and counting finished ones.
        /// </summary>
        private CrossProcessNcsRebalance _crossProcessNcsRebalance = new CrossProcessNcsRebalance(true);

        //                                                      Return dictionary where Key=Target IQN, Value=SortedList (Key = time when computed, Value=TargetSession)
        public Dictionary<string, SortedList<DateTime, TargetSession>> _globalReconnectingSessions = new Dictionary<string, SortedList<DateTime, TargetSession>>();
        //                                                      Return dictionary where Key=Target IQN, Value=SortedList (Key = time when computed, Value=TargetSession)
        public Dictionary<string, SortedList<DateTime, TargetSession>> _globalValidSessionsWithDiskMinus1Devices = new Dictionary<string, SortedList<DateTime, TargetSession>>();
        /// <summary>
        /// Values accepted for the SnapConnectionPolicy app setting; any other value leaves the
        /// default policy in place.
        /// </summary>
        private string[] snapShotPolicyList = new string[2] { "m*a", "a" };

        #endregion UnitTestVisibility

        /// <summary>
        /// AutoLog is turned off, so ServiceBase writes no start or stop entries of its own and the
        /// service writes its own event log entries instead. CanPauseAndContinue enables OnPause
        /// and OnContinue.
        /// </summary>
        public ConnectionServiceCore(bool runAsWindowsService)
        {
            InitializeComponent();
            this.AutoLog = false;
            _lastConnectionLimitWarning = DateTime.MinValue;
            _runAsWindowsService = runAsWindowsService;


            CanPauseAndContinue = true;
        }

        /// <summary>
        /// Called from OnStart. It sets up logging and reads two app settings, then starts the
        /// worker thread and returns at once, so the service control manager is not kept waiting.
        /// </summary>
        public void Start()
        {
            string strMsg = string.Empty;

            Log.Initialize();

            // Set EventLog ThrottlePeriod from app.config
            string cfgVal = ConfigurationManager.AppSettings["ThrottleEventIds"];
            if (!string.IsNullOrEmpty(cfgVal))
            {
                // Ids are comma-separated. int.Parse tolerates spaces around a number, so "101,
                // 102" works, but an empty or non-numeric entry throws and, through OnStart, fails
                // the service start.
                string[] throttledEventIds = cfgVal.Trim().Split(',');

                foreach (string stringEventId in throttledEventIds)
                {
                    // Each listed id gets the default throttle window and the default logging
                    // interval.
                    Log.ThrottleEventLogging.Set(int.Parse(stringEventId),
                                                    Log.ThrottleEventLogging.IfOccursWithinMinutes_Default,
                                                    Log.ThrottleEventLogging.LogInMinutes_Default);
                }
            }

            Log.Information("Alvivia Connection Service starting, version {0}, OS Version {1}", ApplicationInformation.FileVersion, Environment.OSVersion);

            // Only a warning is logged: the service still starts, and the worker copes with
            // missing sessions or ports on each cycle.
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                strMsg = NimbleResourceManager.getFormattedString(NCS_EvtID.NCS_NoNetworkConnectivity.ToString());
                Log.EventLog(TraceEventType.Warning, (int)NCS_EvtID.NCS_NoNetworkConnectivity, strMsg);
            }

            // Diagnostic app setting: when non-zero, NCS ignores custom commands sent by NCM
            if (ConfigurationManager.AppSettings["DisableNcsCustomNotify"] != null)
            {
                // Any nonzero integer disables custom commands and zero enables them; a
                // non-numeric value throws from int.Parse.
                _disableNcsCustomNotify = (int.Parse(ConfigurationManager.AppSettings["DisableNcsCustomNotify"]) == 0) ? false : true;
            }
            Log.Information("_disableNcsCustomNotify={0}", _disableNcsCustomNotify);

            _ncsServiceThread = new Thread(NcsService);
            // A background thread does not keep the process alive on its own; OnStop still waits
            // briefly for it to finish.
            _ncsServiceThread.IsBackground = true;
            _ncsServiceThread.Start();
        }

        // Can be invoked:
        //      by the service control manger
        //      as a console application
        protected override void OnStart(string[] args)
        {

            // Each handler logs and rethrows, so a failure in Start is reported to the service
            // control manager as a failed start.
            try
            {
                string strMsg;
                strMsg = NimbleResourceManager.getFormattedString(NCS_EvtID.NCS_ReceivedStartReq.ToString());
                Log.EventLog(TraceEventType.Information, (int)NCS_EvtID.NCS_ReceivedStartReq, strMsg);

                Start();
            }
            catch (NWTException e)
            {
                Log.Error(e);
                throw;
            }
            catch (Win32Exception e)
            {
                Log.Error(e);
                throw;
            }
            catch (Exception e)
            {
                Log.Error(e);
                throw;
            }

        } // method OnStart()

        // Called when the system is shutting down
        protected override void OnShutdown()
        {
            string strMsg;
            strMsg = NimbleResourceManager.getFormattedString(NCS_EvtID.NCS_ReceivedShutdownReq.ToString());
            Log.EventLog(TraceEventType.Information, (int)NCS_EvtID.NCS_ReceivedShutdownReq, strMsg);

            // Shutdown runs the same stop sequence, signalling the worker and waiting for it,
            // before the base handler runs.
            OnStop();
            base.OnShutdown();
        }

        protected override void OnPause()
        {
            string strMsg;

            strMsg = NimbleResourceManager.getFormattedString(NCS_EvtID.NCS_ReceivedPauseReq.ToString());
            Log.EventLog(TraceEventType.Information, (int)NCS_EvtID.NCS_ReceivedPauseReq, strMsg);

            // Only a flag is set: a cycle already running stops at its next ContinueProcessing
            // call and waits there until OnContinue clears the flag.
            _NCSServicePaused = true;
            base.OnPause();
        }

        protected override void OnContinue()
        {
            string strMsg;

            strMsg = NimbleResourceManager.getFormattedString(NCS_EvtID.NCS_ReceivedResumeReq.ToString());
            Log.EventLog(TraceEventType.Information, (int)NCS_EvtID.NCS_ReceivedResumeReq, strMsg);

            _NCSServicePaused = false;
            base.OnContinue();
        }

        protected override void OnCustomCommand(int command)
        {
            // Command numbers are cast to the shared notification enum; unknown values fall to
            // default and are ignored.
            if (!_disableNcsCustomNotify)
            {
                CrossProcessWaitEvent.NcmToNcsNotifications notify = (CrossProcessWaitEvent.NcmToNcsNotifications)command;
                Log.Information("Custom command received, event={0}, _NCMSignalCounterCurrent={1}", notify, _NCMSignalCounterCurrent);
                switch (notify)
                {
                    case CrossProcessWaitEvent.NcmToNcsNotifications.NotifyIscsiTaskStart:
                    case CrossProcessWaitEvent.NcmToNcsNotifications.NotifyIscsiTaskEnd:
                        // NCM requests that NCS skip the current rebalance.
                        Interlocked.Increment(ref _NCMSignalCounterCurrent);    // signals that an NCM request was just received
                        break;

                    case CrossProcessWaitEvent.NcmToNcsNotifications.NotifyNcsRebalance:
                        // Wakes WaitForNextRebalance through handle index 3, or cuts short the
                        // post-boot wait in NcsService.
                        _waitingNotifyNcsRebalance.Set();   // signaled NCS to perform immediate rebalance.
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Console entry point. It runs the same start sequence and then blocks in
        /// ServerManager.WaitForShutdown; exceptions here are only logged, not rethrown.
        /// </summary>
        public void OnStartAsServer(string[] args)
        {
            try
            {
                OnStart(args);                              // call the basic OnStart() method
                ServerManager.WaitForShutdown();            // Start thread that waits for a service shutdown request
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }


        // Signal a host network change.
        public void NetworkChangedCallback(object sender, EventArgs e)
        {
            // Subscribed to both NetworkAddressChanged and NetworkAvailabilityChanged in
            // PerformFirstTimeInitialization. It only sets the event, so the refresh itself
            // happens on the worker thread.
            _waitingNotifyHostIpChange.Set();
        }

        /// <summary>
        /// HandleProcessCorruptedStateExceptions lets the AccessViolationException catch below
        /// actually run; without it the runtime does not deliver that exception to managed catch
        /// blocks.
        /// </summary>
        [SecurityCritical, HandleProcessCorruptedStateExceptions]
        private void NcsService()
        {
            // Worker thread body. After an optional post-boot wait and the driver setup, it runs
            // one work cycle per pass and waits between passes until a stop is seen.
            Log.Information(LogSeparator);

            Log.Information("Entering NcsService(), version {0}", ApplicationInformation.FileVersion);

            bool firstTime = true;

            // Ensure OS fix is installed and update the registry accordingly
            KB2908783FixPresent.SetRegistryKey(KB2908783FixPresent.IsFixpresent());

            int tcNowInMs = Environment.TickCount;
            // TickCount wraps to negative after about 24.9 days. Reading it as uint keeps the
            // uptime positive, so -1 becomes 4294967295 ms, about 4294967 s, and a long-running
            // host is not mistaken for a fresh boot.
            TimeSpan tsSinceBoot = new TimeSpan(0, 0, (int)((uint)tcNowInMs / 1000));

            // This first load uses default(DataIssues), while later reloads pass ThrowAnError; its
            // wait interval bounds the post-boot wait.
            _applicationData = new ApplicationData(default(ApplicationData.DataIssues));
            int waitLoopMilliseconds = _applicationData.WaitIntervalInMilliseconds;

            // We allow extended wait if system recently booted (NCS restart or some other service failure).  _waitingToStartManageTargetLoop is signaled on non-fatal service events.
            if (tsSinceBoot < new TimeSpan(0, 5, 0))
            {
                WaitHandle[] waitHandles = new WaitHandle[] { _waitingToStartManageTargetLoop, _waitingNotifyNcsRebalance };
                Log.Information("Waiting for post boot timeout, waitLoopMilliseconds={0}, tsSinceBoot={1}", waitLoopMilliseconds, tsSinceBoot.ToString());
                // Within five minutes of boot, the first cycle is delayed by up to one wait
                // interval, or until a stop or rebalance request arrives; the index is only
                // logged. Example: booted 2 minutes ago with a 60000 ms interval, the cycle starts
                // 60 s later unless signaled. A stop consumed here is still honoured, because
                // OnStop also sets _stopRequest.
                int index =  WaitHandle.WaitAny(waitHandles, waitLoopMilliseconds);
                Log.Information("Waiting for post boot timeout exit, index={0}", index);
            }

            // Writes a warning event when the service is not running. The result is not used, so
            // work continues either way.
            checkIfPeltaNoIsRunning(true);

            string DeviceName = "\\\\.\\Ndsm";
            // Opens the driver device only to register the notify event. If it cannot be opened,
            // the handle is invalid and target IP changes are not signaled, which leaves the timer
            // and the other events to drive cycles.
            SafeFileHandle hNdsmFile = WindowsBridge.CreateFile(DeviceName, unchecked((int)(Win32FileAccess.GENERIC_READ | Win32FileAccess.GENERIC_WRITE)),
                                                                (int)(Win32ShareModes.FILE_SHARE_READ | Win32ShareModes.FILE_SHARE_WRITE),
                                                                IntPtr.Zero, (int)Win32FileAttributes.OPEN_EXISTING,
                                                                (int)Win32FileAttributes.FILE_ATTRIBUTE_NORMAL, IntPtr.Zero);

            using (hNdsmFile)
            {

                // Set an event to notify when here is an Event in the ndsm driver
                IscsiError iscsiErr = IscsiError.UNKNOWN_ISCSI_ERROR;
                if (!hNdsmFile.IsInvalid)
                {
                    iscsiErr = WindowsBridge.SetPeltaNoSetNotifyEvent(hNdsmFile, _waitingNotifyTargetIpChange, DSM_TYPE_ASYNC_NOTIFY.TARGET_IP_CHANGE, true);
                }

                // The error stays UNKNOWN_ISCSI_ERROR when the handle is invalid, so that case
                // also produces the warning.
                if (iscsiErr != 0)
                {
                    Log.Warning("Unable to enable Alvivia DSM asynchronous events!!!");
                }

                for (; ; )
                {
                    try
                    {
                        // Marks a rebalance as in progress before any work. Two later calls clear
                        // the mark: one counts the cycle on success, and one runs after the catch
                        // blocks so an exception cannot leave the mark set.
                        _crossProcessNcsRebalance.TryUpdateRebalanceCounter(inRebalance: true, incrementCounter: false);

                        _loopStartTime = DateTime.Now;
                        // No active sessions means no work: the whole cycle is skipped, including
                        // the stop check, the device close and the elapsed-time log.
                        _workToDo = iscsiSessionsFound();
                        if (_workToDo)
                        {
                            // HERE IS WHERE WE ARE ONLY IF THERE ARE CONNECTIONS TO MANAGE
                            Log.Information("_Top Of Loop, version {0}, FirstTime={1}, {2}", ApplicationInformation.FileVersion, firstTime, _loopStartTime.ToShortTimeString());
                            // Stop is checked here and before waiting; a stop that arrives during
                            // a cycle is noticed only at one of these points.
                            if (_stopRequest)
                                break;

                            // Queried through WMI on each cycle, so session work runs only while
                            // the Microsoft iSCSI service is running.
                            Win32ServiceInfo msiscsiService = new WMIWinServiceHelper(new WMIHost((WMIWindowsNodeAddress)null)).Get("msiscsi");
                            {
                                if (msiscsiService.IsRunning)
                                {
                                    // Fresh lists each cycle, so the failed-logout summary covers
                                    // only this cycle.
                                    _failedLogoutSessions = new List<TargetSession>();
                                    _failedLoginSessions = new List<FailedSessionAttempt>();

                                    // Most catch blocks below reset firstTime to true, so
                                    // initialization is repeated after any failed cycle except a
                                    // session conflict.
                                    if (firstTime)
                                    {
                                        PerformFirstTimeInitialization();

                                        List<string> targetIqns;
                                        // Refreshes the initiator's target list; the result is
                                        // used here only for verbose logging.
                                        WindowsBridge.ReportTargetIqns(true, out targetIqns);

                                        if (Log.IsSeverityVerbose)
                                        {
                                            Log.Information("  Targets, Count={0}", targetIqns.Count);
                                            foreach (string tgtIqn in targetIqns)
                                            {
                                                Log.Information("    Target={0}", tgtIqn);
                                            }
                                        }
                                        firstTime = false;
                                        Log.Information(_applicationData.ToString());
                                    }

                                    // We need to refresh network interfaces just in case there was a change in network interfaces
                                    lock (_networkInterfaces)
                                    {
                                        // Host interfaces can change between cycles without an
                                        // event having been handled, so they are re-read on every
                                        // cycle.
                                        _networkInterfaces = InitiatorPort.GetNetworkInterfaces();
                                    }
                                    if (Log.IsSeverityVerbose)
                                    {
                                        Log.Information("  Network interfaces, Count={0}", _networkInterfaces.Count);
                                        for (int i = 0; i < _networkInterfaces.Count; i++)
                                        {
                                            KeyValuePair<string, NetworkInterface> intItems = _networkInterfaces.ElementAt(i);
                                            Log.Information("    Address={0}", intItems.Key);
                                        }
                                    }

                                    // Make sure user didn't make any changes to app.config file
                                    _applicationData = new ApplicationData(ApplicationData.DataIssues.ThrowAnError);

                                    // Ports with no exclusions applied (null list); used here to
                                    // decide whether any initiator port exists at all.
                                    iscsiErr = InitiatorPort.GetInitiatorPorts(null, out _initiatorPorts);

                                    if (Log.IsSeverityVerbose)
                                    {
                                        Log.Information("  Initiator Ports, Count={0}", _initiatorPorts.Count);
                                        for (int i = 0; i < _initiatorPorts.Count; i++)
                                        {
                                            KeyValuePair<string, InitiatorPort> itorPorts = _initiatorPorts.ElementAt(i);
                                            Log.Information("    Address={0}", itorPorts.Key);
                                        }
                                    }

                                    iscsiErr = WindowsBridge.ReportSendTargetPortals(out _sendTargetPortals);
                                    // HandleIscsiError always throws, so a failure here ends the
                                    // cycle in the NWTException catch.
                                    if (iscsiErr != IscsiError.SUCCESS)
                                        HandleIscsiError("ReportSendTargetPortals", iscsiErr);

                                    if (Log.IsSeverityVerbose)
                                    {
                                        Log.Information("  Send Target Portals, Count={0}", _sendTargetPortals.Count);
                                        foreach (ISCSI_TARGET_PORTAL_INFO tgtPortal in _sendTargetPortals)
                                        {
                                            Log.Information("    Address={0}, InitiatorPortNumber={1}", tgtPortal.Address, tgtPortal.InitiatorPortNumber);
                                        }
                                    }

                                    // With no initiator ports, DoWork is skipped and only a
                                    // warning is logged; sessions are left untouched.
                                    if (_initiatorPorts.Count > 0)
                                    {
                                        ApplicationData newAppData = new ApplicationData(ApplicationData.DataIssues.ThrowAnError);

                                        // Compares the new data with _applicationData, which was
                                        // itself reloaded a few lines earlier; a difference only
                                        // causes the new values to be logged.
                                        bool appDataChanged = CheckForAppDataChanges(newAppData);

                                        if (appDataChanged)
                                        {
                                            Log.Information(newAppData.ToString());
                                        }
                                        _applicationData = newAppData;
                                        // This limit is used by DoWork for the hourly path-limit
                                        // warning and by every session add.
                                        _maxWorkingIscsiConnections = _applicationData.MaxWorkingIscsiConnections;

                                        DoWork();
                                    }
                                    else
                                    {
                                        Log.Warning("*** No initiator ports available, check network interfaces");

                                        // Log the network interfaces
                                        if (Log.IsSeverityVerbose)
                                        {
                                            for (int i = 0; i < _networkInterfaces.Count; i++)
                                            {
                                                KeyValuePair<string, NetworkInterface> intItems = _networkInterfaces.ElementAt(i);
                                                Log.Information("   NetworkInterface={0}", intItems.Key);
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    Log.Warning("Microsoft iSCSI service not running for this work cycle, Status={0}", msiscsiService.State);
                                }
                            } // Scope for msiscsiService
                        }

                        // Normal completion: clears the in-rebalance mark and increments the
                        // counter.
                        _crossProcessNcsRebalance.TryUpdateRebalanceCounter(inRebalance: false, incrementCounter: true);
                    }
                    catch (AccessViolationException e)
                    {
                        // As a service, the exit code becomes -100 and Stop is called; OnStop sees
                        // the nonzero code and ends the process through Environment.Exit. In
                        // console mode the error is only logged, and the loop continues with a
                        // fresh initialization.
                        firstTime = true;
                        Log.Error(e);
                        if (_runAsWindowsService)
                        {
                            ExitCode = -100;
                            this.Stop();
                            break;
                        }
                    }
                    catch (NWTSessionConflict e)
                    {
                        // We lost the OS's session log-on/log-off, session retry-connect race condition to a system or user process/thread.  We log the event
                        // to the ZalleTorTrace.log file and then wait for the next work cycle.
                        Log.Information(e.Message);
                    }
                    catch (NWTException e)
                    {
                        // Other errors leave the loop running, and the next cycle starts again
                        // with first-time initialization.
                        firstTime = true;
                        // The Trace.Listeners will log NWT and Win32 exceptions to the log file
                        Log.Error(e);
                    }
                    catch (Win32Exception e)
                    {
                        firstTime = true;
                        Log.Error(e);
                    }
                    catch (Exception e)
                    {
                        firstTime = true;
                        Log.Error(e);
                    }

                    if (_workToDo)
                    {
                        // Closes the driver device used during the cycle; this is skipped when the
                        // cycle found no sessions.
                        WindowsBridge.CloseNdsmDevice();

                        Log.Information("Alvivia connection service work cycle ElapsedTime={0} ms", (DateTime.Now - _loopStartTime).TotalMilliseconds);
                    }

                    // Runs after every pass, including one that threw, so the in-rebalance mark
                    // never outlives a cycle.
                    _crossProcessNcsRebalance.TryUpdateRebalanceCounter(inRebalance: false, incrementCounter: false);

                    // Wait for triggers and make sure we wait at least one second
                    try
                    {
                        waitLoopMilliseconds = _applicationData.WaitIntervalInMilliseconds;
                        // Leaves the loop on the stop flag, when Dispose has nulled the start
                        // event, or when WaitForNextRebalance saw a stop during the IP-change
                        // window. A stop that is the first event makes WaitForNextRebalance return
                        // false, but _stopRequest is already set, so the next pass breaks at one
                        // of the stop checks.
                        if (_stopRequest || _waitingToStartManageTargetLoop == null || WaitForNextRebalance())
                            // We were signaled
                        {
                            Log.Information("We Were Signaled while waiting for work cycle, Stop(), StopRequest={0}, WaitingToStartManageTargetLoop={1}", _stopRequest, ((_waitingToStartManageTargetLoop == null) ? "null" : _waitingToStartManageTargetLoop.ToString()));
                            break;
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure while waiting is logged, and the loop goes straight into the
                        // next cycle.
                        Log.Error(e);
                    }
                }
            } // hNDSMFile scope

            Log.Information("Exiting NcsService() loop");
        }


        /// <summary>
        /// Blocks for one wait interval or until an event arrives, records which events fired, and
        /// handles host and target IP changes before the next cycle. Returns true only when a stop
        /// arrives during the IP-change settle window.
        /// </summary>
        private bool WaitForNextRebalance()
        {
            bool stopRequest = false;

            // This order fixes what each index means: 0 stop, 1 host IP, 2 target IP, 3 rebalance,
            // matching whStrings and handleType. When several events are set, WaitAny returns the
            // lowest index, so a stop wins.
            WaitHandle[] waitHandles = new WaitHandle[] { _waitingToStartManageTargetLoop, _waitingNotifyHostIpChange, _waitingNotifyTargetIpChange, _waitingNotifyNcsRebalance };
            bool[] handleType = new bool[waitHandles.Length];
            string[] whStrings = new string[] { "Stop Service", "Host IP Change", "Target IP Change", "NCS Rebalance Request" };
            int loopWaitTimeInMilliseconds = _applicationData.WaitIntervalInMilliseconds;
            Log.Information("WaitForNextRebalance, Timeout = {0}", loopWaitTimeInMilliseconds);
            int index = WaitHandle.WaitAny(waitHandles, loopWaitTimeInMilliseconds);
            if (index != WaitHandle.WaitTimeout)
            {
                // WaitTimeout is 258, outside the array, so it must not be used as an index.
                handleType[index] = true;
            }

            Log.Information(LogSeparator);
            Log.Information("WaitForNextRebalance, Event = {0}", (index == WaitHandle.WaitTimeout) ? "Wait Time Elapsed" : whStrings[index]);

            // On a host or target IP change, keep collecting events for the IP change wait interval so the change can settle.
            if (index == 1 || index == 2)
            {
                // The settle window ends a fixed time after the first IP event; later events do
                // not extend it. Example: a first event at tick 1000000 with a 30000 ms interval
                // gives tcEnd 1030000, and an event at 1010000 leaves 20000 ms to wait.
                ulong tcEnd = WindowsBridge.GetTickCount64() + (ulong)_applicationData.WaitIntervalIPChange;
                loopWaitTimeInMilliseconds = _applicationData.WaitIntervalIPChange;
                // A zero interval skips the window entirely. Otherwise events, a rebalance request
                // included, keep being recorded in handleType until the window ends or a stop
                // arrives.
                while (loopWaitTimeInMilliseconds != 0)
                {
                    index = WaitHandle.WaitAny(waitHandles, loopWaitTimeInMilliseconds);
                    if (index != WaitHandle.WaitTimeout)
                    {
                        handleType[index] = true;
                    }

                    Log.Information("WaitForNextRebalance, Event = {0}", (index == WaitHandle.WaitTimeout) ? "Wait Time Elapsed" : whStrings[index]);
                    if (index == 0)
                    {
                        // Received service stop request while waiting for IP changes to stablize
                        stopRequest = true;
                        break;
                    }

                    ulong tcNow = WindowsBridge.GetTickCount64();
                    // The values are compared before subtracting because they are unsigned: tcEnd
                    // - tcNow after the deadline would wrap to a huge number instead of going
                    // negative.
                    loopWaitTimeInMilliseconds = (tcNow >= tcEnd) ? 0 : (int)(tcEnd - tcNow);
                }
            }
            
            // On a host IP change, the interface list is re-read, and its addresses and
            // operational states are gathered into one event text.
            if (handleType[1])
            {
                string eventLogText = NimbleResourceManager.getFormattedString(NCS_EvtID.NCS_InitiatorPortChange.ToString());
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(eventLogText);

                lock (_networkInterfaces)
                {
                    _networkInterfaces = InitiatorPort.GetNetworkInterfaces();
                }
                eventLogText = NimbleResourceManager.getFormattedString(NWT_MsgID.NCS_CurrentNetworkInterfaces.ToString());
                sb.AppendLine(eventLogText);
                foreach (KeyValuePair<string, NetworkInterface> netIf in _networkInterfaces)
                {
                    eventLogText = NimbleResourceManager.getFormattedString(NWT_MsgID.NCS_IpAddr_OpStatus.ToString(), netIf.Key, netIf.Value.OperationalStatus.ToString());
                    sb.AppendLine(eventLogText);
                }

                // Written to the event log only when the last cycle found sessions.
                if (_workToDo)
                    Log.EventLog(TraceEventType.Information, (int)NCS_EvtID.NCS_InitiatorPortChange, sb.ToString());

                if (Log.IsSeverityVerbose)
                {
                    Log.Information(_applicationData.ToString());
                }
            }

            if (handleType[2])
            {
                // Both flags are consumed later with CompareExchange: the first by
                // HaveTargetModesChanged to rebuild the target list, the second by
                // ManageTargetSessions to enable fast adds.
                _TargetIpChangeDetected = 1;
                _TargetIpChangeEnableFastAdd = 1;

                // Log the target IP change to the event log.
                string eventLogText = NimbleResourceManager.getFormattedString(NCS_EvtID.NCS_TargetIpChangeDetected.ToString());
                Log.EventLog(TraceEventType.Information, (int)NCS_EvtID.NCS_TargetIpChangeDetected, eventLogText);
            }

            return stopRequest;
        }

        /// <summary>
        /// Reports whether the initiator has any active session; zero sessions makes NcsService
        /// skip the cycle.
        /// </summary>
        private bool iscsiSessionsFound()
        {
            bool workFound = false;
            List<WindowsBridge.TargetSession> tgtSessions;

            WindowsBridge.GetActiveTargetSessions(out tgtSessions);

            if (tgtSessions.Count > 0)
            {
                workFound = true;
            }
            else
            {
                if (Log.IsSeverityVerbose)
                {
                    Log.Information("GetActiveTargetSessions() reported zero active sessions");
                }
            }

            return workFound;
        }

        //                                                          Main algorithm here: build the connected target list and manage the sessions of each target
        private void DoWork()
        {
            if (Log.IsSeverityVerbose)
            {
                Log.Verbose("Entering DoWork()");
            }
            IscsiError iscsiErr = IscsiError.UNKNOWN_ISCSI_ERROR;

            _NCMSignalCounterStartDoWork = _NCMSignalCounterCurrent;                                // used to detect NCM requested reduce window real-time.

            try
            {
                // Initialize _initiatorPorts to whatever IP addresses were excluded via the app.config
                Dictionary<string, InitiatorPort> usableInitiatorPorts;
                // Only ports that survive the ExcludedIps list from configuration may be used for
                // sessions.
                InitiatorPort.GetInitiatorPorts(_applicationData.ExcludedIps, out usableInitiatorPorts);

                if (Log.IsSeverityVerbose)
                {
                    Log.Information("  Usable Initiator Ports, Count={0}", usableInitiatorPorts.Count);
                    for (int i = 0; i < usableInitiatorPorts.Count; i++)
                    {
                        KeyValuePair<string, InitiatorPort> itorPorts = usableInitiatorPorts.ElementAt(i);
                        Log.Information("    Address={0}, Port={1}", itorPorts.Key, itorPorts.Value.Port);
                    }
                }

                if (usableInitiatorPorts.Count > 0)
                {
                    // Builds the target list from current sessions and returns the total
                    // connection count through the out parameter.
                    Dictionary<string, ConnectedTarget> connectedTargets = ConnectedTarget.BuildConnectedTargetList(out _totalIscsiConnections);
                    if (_totalIscsiConnections >= _maxWorkingIscsiConnections)
                    {
                        TimeSpan ts = DateTime.Now - _lastConnectionLimitWarning;
                        // Throttles the warning to once an hour. Example: with the last warning at
                        // 10:00, a cycle at 10:45 gives 0.75 h and nothing is logged; a cycle at
                        // 11:05 logs and restarts the hour.
                        if (ts.TotalHours > 1)
                        {
                            _lastConnectionLimitWarning = DateTime.Now;
                            string eventText = NimbleResourceManager.getFormattedString(NCS_EvtID.NCS_IscsiPathLimitReached.ToString(), _maxWorkingIscsiConnections, _totalIscsiConnections);
                            Log.EventLog(TraceEventType.Warning, (int)NCS_EvtID.NCS_IscsiPathLimitReached, eventText);
                        }
                    }

                    // Before proceeding, ensure that the managed host is first in the Crossprocess NCM<->NCS signaling queue.
                    ContinueProcessing();

                    // Skipped on the first pass, when there is no earlier list to compare with.
                    if (_connectedTargets != null)
                    {
                        if (HaveTargetModesChanged(connectedTargets))
                        {
                            List<string> targetIqns;
                            // A changed array mode or a target IP change refreshes the initiator's
                            // target list and rebuilds connectedTargets, so the sessions managed
                            // below match the new state.
                            iscsiErr = WindowsBridge.ReportTargetIqns(true, out targetIqns);
                            if (iscsiErr != IscsiError.SUCCESS)
                                HandleIscsiError("ReportTargetIqns", iscsiErr);

                            // Fetch the newest list of targets and their respective GST/VST
                            connectedTargets = ConnectedTarget.BuildConnectedTargetList(out _totalIscsiConnections);
                        }
                    }
                    // Stored before ManageTargetSessions runs; that method iterates
                    // _connectedTargets rather than its parameter, and both refer to this same
                    // dictionary.
                    _connectedTargets = connectedTargets;

                    if (Log.IsSeverityVerbose)
                    {
                        Log.Information("  Connected Targets, Count={0}", connectedTargets.Count);
                        foreach (KeyValuePair<string, ConnectedTarget> item in connectedTargets)
                        {
                            Log.Information(item.Value.GetDetails());
                        }
                    }

                    if (connectedTargets.Count > 0)
                    {
                        ManageTargetSessions(usableInitiatorPorts, connectedTargets); // Determine any issues with target sessions and take appropriate action.
                    }
                    else
                    {
                        if (Log.IsSeverityVerbose)
                        {
                            Log.Information("No connected targets found");
                        }
                    }

                }
                else
                {
                    // No usable ports remain after exclusions: a warning event is written and, in
                    // verbose mode, the full, included, interface and usable lists are logged to
                    // show what was excluded.
                    string eventLogText = NimbleResourceManager.getFormattedString(NCS_EvtID.NCS_NoInitiatorPorts.ToString());
                    Log.EventLog(TraceEventType.Warning, (int)NCS_EvtID.NCS_NoInitiatorPorts, eventLogText);

                    // There are no initiator ports we can use; log detail about it
                    if (Log.IsSeverityVerbose)
                    {
                        Log.Information("  InitiatorPorts={0}", _initiatorPorts.Count);
                        for (int i = 0; i < _initiatorPorts.Count; i++)
                        {
                            KeyValuePair<string, InitiatorPort> itorPorts = _initiatorPorts.ElementAt(i);
                            Log.Information("  Address={0}, Port={1}", itorPorts.Value.IpV4Address.ToString(), itorPorts.Value.Port);
                        }
                        Log.Information("  IncludedIPs={0}", _applicationData.IncludedIps.Count());

                        for (int i = 0; i < _networkInterfaces.Count; i++)
                        {
                            KeyValuePair<string, NetworkInterface> intItems = _networkInterfaces.ElementAt(i);
                            Log.Information("  NetworkInfterface={0}", intItems.Key);
                        }

                        Log.Information("  UsableInitiatorPorts={0}", usableInitiatorPorts.Count);
                        for (int i = 0; i < usableInitiatorPorts.Count; i++)
                        {
                            KeyValuePair<string, InitiatorPort> itorPorts = usableInitiatorPorts.ElementAt(i);
                            Log.Information("    Address={0}, Port={1}", itorPorts.Value.IpV4Address.ToString(), itorPorts.Value.Port);
                        }
                    }
                }
            }
            catch (NWTSessionConflict)
            {
                // We need to catch this race-condition expectation specially.  It's normal.
                throw;
            }
            catch (NWTException e)
            {
                // Other errors are logged and swallowed, so NcsService still completes the cycle
                // normally.
                Log.Error(e);
            }
            catch (Win32Exception e)
            {
                Log.Error(e);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// Handles each connected target in turn. It filters out targets that are not managed,
        /// computes the optimal path count and ages out stale sessions. It then removes invalid
        /// sessions, adds missing ones and trims extra or nonconforming ones, logging path counts
        /// before and after.
        /// </summary>
        private void ManageTargetSessions(Dictionary<string, InitiatorPort> usableInitiatorPorts, Dictionary<string, ConnectedTarget> connectedTargets)
        {
            if (Log.IsSeverityVerbose)
            {
                Log.Information("ManageTargetSessions() On Entry, UsableInitiatorPorts={0}, ConnectedTargets={1}", usableInitiatorPorts.Count, connectedTargets.Count);
            }

            IscsiError iscsiErr = IscsiError.UNKNOWN_ISCSI_ERROR;

            List<WindowsBridge.ISCSI_UNIQUE_SESSION_ID> newSessionIds = null;

            // These values are read once per call and applied to every target in this pass; the
            // bad-session lifetime and the QA flag re-read the configuration file.
            int logoutTargetTimeout = ConnectedTarget.GetLogoutTimeoutConfigValue();
            bool qaTest = GetQaTestConfigValue();
            TimeSpan badSessionLifetime = GetBadSessionLifetime();
            Log.Information("BadSessionLifeTime={0} ms", badSessionLifetime.TotalMilliseconds);

            string snapshotConnectionPolicy;
            bool manageSnapshotConnections = ManageSnapshotConnections(out snapshotConnectionPolicy);

            Log.Information("");
            Log.Information("Managing iSCSI sessions for {0} connected target(s)", connectedTargets.Count);

            //                                                  Must have some usable network interface informaton
            RefreshInitiatorPorts(out usableInitiatorPorts);
            // The usable ports passed in are replaced by a fresh read, so any change since DoWork
            // is picked up.
            if (usableInitiatorPorts.Count > 0)
            {
                //                                                  One target at a time
                foreach (KeyValuePair<string, ConnectedTarget> item in _connectedTargets)
                {
                    //                                              Don't manage snapshot connections if not specified.
                    ConnectedTarget tgt = item.Value;
                    // Snapshot targets are skipped entirely when snapshot management is disabled
                    // in configuration.
                    if (!ConnectedTarget.IsSnapshot(tgt.TargetName) || manageSnapshotConnections)
                    {
                        //                                                  Refresh the target's array information
                        tgt.GetArrayInformation();
                        if (qaTest)
                        {
                            //                                              QA testing may override the array count of the devices
                            UpdateTargetArrayCountFromConfigFile(tgt);
                        }

                        // A skipped target has every disk device's ArrayCount set back to 1 before
                        // the loop moves on.
                        if (tgt.ArrayMode != default(Array_Mode)
                          && tgt.TargetType != Target_Type.GST_iSCSI_RedirectOnBoot_MgmtVol && (int)tgt.TargetType != 255)
                        {   //                                          Targets in other array modes are only managed when they are GSTs or of type 255
                            Log.Information("Ignoring enumerated target, Target={0}, ArrayMode={1}, TargetType={2}, SerialNumber={3}", tgt.TargetName, tgt.ArrayMode, tgt.TargetType, tgt.SerialNumber);
                            foreach (DiskDevice diskDev in tgt._DiskDevices)
                            {
                                diskDev.ArrayCount = 1;
                            }
                            continue;
                        }

                        //                                                  Must have valid target portals
                        iscsiErr = tgt.GetTargetPortals();
                        // Without portals no path can be computed, so the target is logged and
                        // skipped.
                        if (iscsiErr != IscsiError.SUCCESS)
                        {
                            Log.Error("Ignoring target, Target={0}, SerialNumber{1}, Reason=Failed to get target portals, Error={2}, ErrorMessage={3}",
                                        tgt.TargetName, tgt.SerialNumber, iscsiErr.ToString("x"), iscsiErr.ToString());
                            continue;
                        }

                        // Only initiator ports that can reach one of the target's portals count.
                        // With none, the else branch below writes a warning event listing the host
                        // NICs and target portals.
                        Dictionary<string, InitiatorPort> itrPortsHavingAccessToTargetPortals = tgt.GetItorPortsWithAccessToTargetPortals(usableInitiatorPorts);
                        if (itrPortsHavingAccessToTargetPortals.Count > 0)
                        {
                            int optimalPathCount = 0;
                            // If we manage snapshots, we need to consider them.
                            if (ConnectedTarget.IsSnapshot(tgt.TargetName))
                            {
                                Log.Information("Managing connections for snapshot {0}, snapshot connection policy '{1}'", tgt.TargetName, snapshotConnectionPolicy);
                                // Snapshots use the snapshot connection policy.
                                optimalPathCount = tgt.CalculateConnectionLimits(itrPortsHavingAccessToTargetPortals, _applicationData, snapshotConnectionPolicy);
                            }
                            else
                            {
                                // Non-snapshot targets always use this fixed policy string;
                                // snapshots use the configured one.
                                optimalPathCount = tgt.CalculateConnectionLimits(itrPortsHavingAccessToTargetPortals, _applicationData, "m*a");
                            }

                            // Create the optimal path manager
                            OptimalPathMgr optPathMgr = null;
                            // Only targets with a non-default type get an optimal path manager;
                            // the rest use the count-based logic in AddValidPaths and
                            // RemoveExtraValidPaths.
                            if (tgt.TargetType != default(Target_Type))
                                optPathMgr = tgt.GetOptimalPathManager(_applicationData, itrPortsHavingAccessToTargetPortals, optimalPathCount);

                            // This first categorization lets the reconnecting and disk-1
                            // bookkeeping below work on the current valid and reconnecting lists.
                            tgt.CategorizeCurrentConnections(itrPortsHavingAccessToTargetPortals, optPathMgr);

                            // The number of idle sessions seen for the first time; a positive
                            // value later suppresses per-port balancing in AddValidPaths.
                            int newReconnectingSessions = UpdateReconnectingSessions((tgt));

                            // Split the valid paths into sessions with and without disk devices.
                            List<TargetSession> sessionsWithDiskDevices = GetValidPathsWithDiskDevices(tgt, out List<TargetSession> sessionsWithDiskMinus1Devices);
                            if (sessionsWithDiskDevices.Count == 0)
                                Log.Information("GetValidPathsWithDiskDevices() returned zero valid paths with disk devices");

                            // Records valid sessions without a disk device with a timestamp and
                            // forgets ones that have a disk again, so
                            // RemoveStaleDiskMinus1Sessions can age them out.
                            UpdateGlobalSessionsWithDiskMinus1Devices(tgt, sessionsWithDiskDevices, sessionsWithDiskMinus1Devices);

                            if (Log.IsSeverityVerbose)
                            {
                                if (sessionsWithDiskDevices != null)
                                {
                                    Log.Information("Valid Paths With Disk Devices Count = {0}", sessionsWithDiskDevices.Count);
                                    foreach (TargetSession sess in sessionsWithDiskDevices)
                                    {
                                        if (sess.ConnectionCount > 0 && sess.Connections != null)
                                        {
                                            foreach (DiskDevice diskDev in tgt._DiskDevices)
                                            {
                                                Log.Information("  DeviceNumber={0}, SessionId={1}:{2}",
                                                            diskDev.DeviceId, sess.SessionId.AdapterUnique.ToString("x"), sess.SessionId.AdapterSpecific.ToString("x"));
                                            }
                                        }
                                        else
                                        {
                                            Log.Information("  SessionId={0}:{1}",
                                                        sess.SessionId.AdapterUnique.ToString("x"), sess.SessionId.AdapterSpecific.ToString("x"));
                                        }
                                    }
                                    Log.Information("Valid Paths Without Disk Devices Count = {0}", sessionsWithDiskMinus1Devices.Count);
                                    foreach (TargetSession sess in sessionsWithDiskMinus1Devices)
                                    {
                                        Log.Information("  SessionId={0}:{1}",
                                                        sess.SessionId.AdapterUnique.ToString("x"), sess.SessionId.AdapterSpecific.ToString("x"));
                                    }
                                }
                            }

                            // Logs out every disk-1 session older than the lifetime, but at most
                            // one stale reconnecting session for this target per cycle.
                            RemoveStaleDiskMinus1Sessions(tgt, logoutTargetTimeout, badSessionLifetime);
                            RemoveStaleReconnectingSessions(tgt, logoutTargetTimeout, badSessionLifetime, 1);

                            // Categorized again because the removals above may have changed the
                            // path lists.
                            int liveSessionsOnEntry = tgt.CategorizeCurrentConnections(itrPortsHavingAccessToTargetPortals, optPathMgr);
                            int liveSessions = tgt.LiveSessions;
                            // Example: 3 valid, 1 invalid and 0 reconnecting paths give 4; each
                            // successful removal below lowers the count.
                            int totalTargetPaths = tgt.ValidPaths.Count + tgt.InvalidPaths.Count + tgt.ReconnectingPaths.Count;
                            string logData;
                            Log.Information("Before.., Target={0}", tgt.TargetName);
                            logData = string.Format("          ArrayMode={0}, TargetTypeEx={1}, TotalTargetPaths={2}, OptimalPaths={3}, ValidPaths={4}, InvalidPaths={5}, ReconnectingPaths={6}, TotaliSCSIPaths={7}",
                                                        tgt.ArrayMode, tgt.TargetTypeEx, totalTargetPaths, optimalPathCount, liveSessions, liveSessionsOnEntry, tgt.ReconnectingPaths.Count, _totalIscsiConnections);
                            if (tgt.TargetType != Target_Type.GST_iSCSI_RedirectOnBoot_MgmtVol)
                            {
                                logData += string.Format(", ArrayCount={0}", tgt._DiskDevices.Count > 0 ? tgt._DiskDevices[0].ArrayCount : 1);
                                logData += string.Format(", SerialNumber={0}", tgt.SerialNumber);
                            }
                            Log.Information(logData);

                            if (tgt.TargetType == Target_Type.GST_iSCSI_RedirectOnBoot_MgmtVol)
                            {
                                foreach (DiskDevice diskDev in tgt._DiskDevices)
                                {
                                    Log.Information("          GST LUN, ArrayCount={0}, SerialNumber={1}, LUN={2}, Size={3}", diskDev.ArrayCount, diskDev.SerialNumber, diskDev.ScsiLun, diskDev.Size);
                                }
                            }

                            Log.Information("          InitiatorPortCount={0}, ExcludedIPCount={1}", itrPortsHavingAccessToTargetPortals.Count, _applicationData.ExcludedIps.Count());

                            if (Log.IsSeverityVerbose)
                            {
                                LogItorPortsWithAccessToTargetPortals(itrPortsHavingAccessToTargetPortals);
                                DumpPathData(tgt);
                            }

                            // Remove invalid sessions when enough other paths remain.
                            if ((tgt.InvalidPaths.Count > 0 && sessionsWithDiskDevices.Count >= 2) || (tgt.TargetType != default(Target_Type) && tgt.InvalidPaths.Count > 0 && tgt.ValidPaths.Count >= 2))
                            {
                                // Invalid sessions are logged out only when at least two
                                // disk-backed sessions remain or, for typed targets, at least two
                                // valid paths. Example: an untyped target with 1 invalid path and
                                // 1 disk-backed valid path keeps the invalid one.
                                totalTargetPaths = RemoveInvalidPaths(totalTargetPaths, optimalPathCount, tgt, logoutTargetTimeout);
                            }

                            // Swaps the flag back to 0 atomically, so only the first target
                            // handled after a target IP change adds sessions without counting its
                            // reconnecting paths.
                            bool enableGstFastAdd = (Interlocked.CompareExchange(ref _TargetIpChangeEnableFastAdd, 0, 1) == 1) ? true : false;
                            // Adds run when nothing is reconnecting or valid paths are below
                            // optimal. While reconnecting paths exist and valid paths are at or
                            // above optimal, adding is left for a later cycle.
                            if ((tgt.ReconnectingPaths.Count == 0 || tgt.ValidPaths.Count < optimalPathCount))
                            {
                                AddValidPaths(optimalPathCount, tgt, itrPortsHavingAccessToTargetPortals, newReconnectingSessions, optPathMgr, out newSessionIds, enableGstFastAdd);
                            }

                            // Is there a need to trim beyond optimalPathCount connections? Guard against lowering the number of connections too low:
                            if (newSessionIds != null && newSessionIds.Count == 0 && sessionsWithDiskDevices != null && sessionsWithDiskDevices.Count >= tgt.ValidPaths.Count)
                            {
                                // Trimming needs an add pass that added nothing and every valid
                                // path backed by a disk device. Comparing the totals before and
                                // after shows whether RemoveExtraValidPaths logged anything out.
                                int totalPathsBeforeTrim = totalTargetPaths;

                                totalTargetPaths = RemoveExtraValidPaths(totalTargetPaths, optimalPathCount, itrPortsHavingAccessToTargetPortals, tgt, logoutTargetTimeout);
                                if (totalPathsBeforeTrim == totalTargetPaths)
                                {
                                    // No extra session was removed.  We check for non-conforming sessions and replace
                                    // offending sessions with conforming sessions
                                    CheckForAndReplaceNonConformingSessions(tgt, itrPortsHavingAccessToTargetPortals, totalTargetPaths, logoutTargetTimeout);
                                }
                            }

                            // Runs for every handled target, whatever happened to its sessions
                            // above.
                            UpdateNonConformingPersistentLogins(tgt);

                            Log.Information("After..., Target={0}", tgt.TargetName);

                            logData = string.Format("          TotalTargetPaths={0}, OptimalPaths={1}, ValidPathCount={2}, InvalidPathCount={3}, TotalPaths={4}",
                                                    totalTargetPaths, optimalPathCount, tgt.LiveSessions, tgt.InvalidPaths.Count, _totalIscsiConnections);
                            if (tgt.TargetType != Target_Type.GST_iSCSI_RedirectOnBoot_MgmtVol)
                            {
                                logData += string.Format(", SerialNumber={0}", tgt.SerialNumber);
                            }
                            Log.Information(logData);

                            if (tgt.TargetType == Target_Type.GST_iSCSI_RedirectOnBoot_MgmtVol)
                            {
                                foreach (DiskDevice diskDev in tgt._DiskDevices)
                                {
                                    Log.Information("          GST LUN, ArrayCount={0}, SerialNumber={1}, LUN={2}, Size={3}", diskDev.ArrayCount, diskDev.SerialNumber, diskDev.ScsiLun, diskDev.Size);
                                }
                            }
      
                            // When a manager exists and the target is fully in order, persistent
                            // logins that no longer match are removed. In order means no invalid
                            // or reconnecting paths, exactly the optimal count live, and no new
                            // sessions this cycle.
                            if (optPathMgr != null)
                            {
                                if (tgt.InvalidPaths.Count == 0 && tgt.ReconnectingPaths.Count == 0 && tgt.LiveSessions == optimalPathCount)
                                {
                                    if (newSessionIds == null || newSessionIds.Count == 0)
                                    {
                                        // The target's paths are in order, so make sure the persistent logins match them
                                        PersistentTargetLoginsFromRegistry logins = new Alvivia.Common.iSCSI.PersistentTargetLoginsFromRegistry();
                                        logins.RemoveInvalidPersistentConnections(_applicationData, tgt, false);
                                    }
                                }
                            }

                            if (Log.IsSeverityVerbose)
                            {
                                DumpPathData(tgt);
                            }
                        }
                        else
                        {
                            // No host port reaches any target portal, so the event text lists each
                            // usable host address and each target portal address.
                            string eventLogText = NimbleResourceManager.getFormattedString(NCS_EvtID.NCS_NoHostNicsInVolsSubnet.ToString(), tgt.TargetName);
                            StringBuilder sb = new StringBuilder();
                            sb.AppendLine(eventLogText);

                            // Log the initiator/target port information
                            eventLogText = NimbleResourceManager.getFormattedString(NWT_MsgID.NCS_HostNicCount.ToString(), usableInitiatorPorts.Count);
                            sb.AppendLine(eventLogText);
                            foreach (KeyValuePair<string, InitiatorPort> item1 in usableInitiatorPorts)
                            {
                                sb.AppendLine(string.Format("   {0}", item1.Value.IpV4Address.ToString()));
                            }
                            eventLogText = NimbleResourceManager.getFormattedString(NWT_MsgID.NCS_VolDataNicCount.ToString(), tgt.TargetPortals.Count);
                            sb.AppendLine(eventLogText);
                            foreach (KeyValuePair<string, TargetPortal> item1 in tgt.TargetPortals)
                            {
                                sb.AppendLine(string.Format("   {0}", item1.Value.Address));
                            }

                            Log.EventLog(TraceEventType.Warning, (int)NCS_EvtID.NCS_NoHostNicsInVolsSubnet, sb.ToString());
                        }
                    }
                } // foreach

            }
            else
            {
                // Reached when the fresh port read found none; the failed-logout summary below
                // still runs.
                Log.Information("*** NCS Workcycle abandoned, Reason=UsableInitiatorPorts.Count=0");
            }

            // Each failed logout is listed with the addresses of its first connection, when it has
            // one.
            if (_failedLogoutSessions.Count > 0)
            {
                Log.Information("Failed logout sessions: Count={0}", _failedLogoutSessions.Count);
                foreach (TargetSession failedSession in _failedLogoutSessions)
                {
                    Log.Information("  SessionId={0}:{1}, PathCount={2}", failedSession.SessionId.AdapterUnique.ToString("x"), failedSession.SessionId.AdapterSpecific.ToString("x"), failedSession.ConnectionCount);
                    if (failedSession.ConnectionCount > 0)
                    {
                        Log.Information("  HostAddress={0}, TargetAddress={1}", failedSession.Connections[0].InitiatorAddr, failedSession.Connections[0].TargetAddr);
                    }
                }
            }
        }

        //
        //                                                  Update the target's persistent logins in the registry when their digest settings don't match the digest policy.
        //
        private void UpdateNonConformingPersistentLogins(ConnectedTarget tgt)
        {
            // Only arrays at version 2 or later get the digest check. The policy comes from
            // configuration for this target, or otherwise from the digests its current sessions
            // use.
            if (tgt.IsArray2xOrGreater())
            {
                bool enableHeaderDigests = false;
                bool enableDataDigests = false;
                bool haveDigestSettings = _applicationData.GetDigestSettings(tgt.TargetName, out enableHeaderDigests, out enableDataDigests);
                if (!haveDigestSettings)
                {
                    ComputeDefaultDigestSettings(tgt, out enableHeaderDigests, out enableDataDigests);
                }
                int numLoginsModified = 0;
                foreach (PERSISTENT_ISCSI_LOGIN_INFO persistentLoginInfo in tgt.PersistentLogins)
                {
                    // NOTE: persistentLoginInfo IS A STRUCT, NOT A CLASS.  THAT MEANS ANY CHANGES MADE TO CONTENTS ARE COPIED TO THIS VARIABLE and NOT AUTOMATICALLY SYNCED BACK TO PERSISTENTLOGINS
                    PERSISTENT_ISCSI_LOGIN_INFO loginInfo = persistentLoginInfo;
                    bool currentHeaderDigestSetting = (loginInfo.LoginOptions.HeaderDigest == ISCSI_DIGEST_TYPES.ISCSI_DIGEST_TYPE_CRC32C) ? true : false;
                    bool currentDataDigestSetting = (loginInfo.LoginOptions.DataDigest == ISCSI_DIGEST_TYPES.ISCSI_DIGEST_TYPE_CRC32C) ? true : false;
                    // A mismatch in either digest rewrites the target's persistent digest options.
                    // The registry update covers the whole target, so several mismatching logins
                    // cause several identical updates, each counted in numLoginsModified.
                    if ((currentHeaderDigestSetting != enableHeaderDigests) || (currentDataDigestSetting != enableDataDigests))
                    {
                        UpdatePersistentLoginsByModifyingRegistry(tgt.TargetName, enableHeaderDigests, enableDataDigests);
                        numLoginsModified++;
                        string logText = string.Format("Target={0} persistent Login is updated in the registry due to digest mismatch. Header={1}, Expected={2} , Data={3}, Expected={4}. Policy defined={5}", 
                                                        tgt.TargetName, currentHeaderDigestSetting, enableHeaderDigests, currentDataDigestSetting, enableDataDigests, haveDigestSettings);
                        Log.Information(logText);
                    }
                }

                // One event log entry per target summarises how many logins mismatched.
                if (numLoginsModified > 0)
                {
                    // Log to event log the target that had a non conforming digest policy
                    string eventLogText = NimbleResourceManager.getFormattedString(NCS_EvtID.NCS_DigestPolMismatchFavoriteUpdated.ToString(),
                                           numLoginsModified, tgt.TargetName, enableHeaderDigests, enableDataDigests);
                    Log.EventLog(TraceEventType.Information, (int)NCS_EvtID.NCS_DigestPolMismatchFavoriteUpdated, eventLogText);
                }
            }
        }

        //
        //                                                  Update the digest options of the target's persistent logins in the registry.
        //
        private void UpdatePersistentLoginsByModifyingRegistry(string targetIqn, bool enableHeaderDigests, bool enableDataDigests)
        {
            // Keeps the registry update of a target's persistent digest options in one place.
            PersistentTargetLoginsFromRegistry persistentLogins = new PersistentTargetLoginsFromRegistry();
            persistentLogins.UpdatePersistentTargetDigestOptions(targetIqn, enableHeaderDigests, enableDataDigests);
        }

        /// <summary>
        /// Logs out at most one valid session whose header or data digest differs from the policy,
        /// and only while valid paths exceed MinConnectionCount, so the count never falls below the
        /// minimum. AddValidPaths puts a conforming session back in a later cycle.
        /// </summary>
        private void CheckForAndReplaceNonConformingSessions(ConnectedTarget tgt, Dictionary<string, InitiatorPort> itorPortsWithAccessToTargetPortals,
                                                                int totalPaths, int logoutTargetTimeout)
        {
            bool enableHeaderDigests = false;
            bool enableDataDigests = false;
            bool haveDigestSettings = _applicationData.GetDigestSettings(tgt.TargetName, out enableHeaderDigests, out enableDataDigests);

            if (tgt.IsArray2xOrGreater())
            {
                if (!haveDigestSettings)
                {
                    ComputeDefaultDigestSettings(tgt, out enableHeaderDigests, out enableDataDigests);
                }

                if (tgt.ValidPaths.Count > _applicationData.MinConnectionCount)
                {
                    bool currentHeaderDigestSetting = false;
                    bool currentDataDigestSetting = false;
                    foreach (TargetSession session in tgt.ValidPaths)
                    {
                        session.GetSessionDigestSettings(out currentHeaderDigestSetting, out currentDataDigestSetting);
                        if ((enableHeaderDigests != currentHeaderDigestSetting) || (enableDataDigests != currentDataDigestSetting))
                        {
                            // We found a session with an inconsistent digest setting so remove it and we'll replace it in AddValidPaths
                            RemoveSession(tgt, session, logoutTargetTimeout, ref totalPaths);
                            string logText = string.Format("Target={0} session is removed due to digest mismatch. Header={1}, Expected={2} , Data={3}, Expected={4}. Policy defined={5}",
                                                            tgt.TargetName, currentHeaderDigestSetting, enableHeaderDigests, currentDataDigestSetting, enableDataDigests, haveDigestSettings);
                            Log.Information(logText);
                            break;
                        }
                    }
                }
            }
        }

        //                                                          Digests are enabled by default when any of the target's sessions uses them.
        private void ComputeDefaultDigestSettings(ConnectedTarget tgt, out bool enableHeaderDigests, out bool enableDataDigests)
        {
            // Both start false, so a target with no sessions gets no digests, and the loop stops
            // once both are true. Example: one header-only and one data-only CRC32C session
            // together give true for both.
            enableHeaderDigests = enableDataDigests = false;
            foreach (TargetSession session in tgt.TargetSessions)
            {
                if (session.HeaderDigest == ISCSI_DIGEST_TYPES.ISCSI_DIGEST_TYPE_CRC32C) enableHeaderDigests = true;
                if (session.DataDigest == ISCSI_DIGEST_TYPES.ISCSI_DIGEST_TYPE_CRC32C) enableDataDigests = true;

                if (enableHeaderDigests == true)
                {
                    if (enableDataDigests == true)
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the ports again with the configured exclusions applied, then logs them.
        /// </summary>
        private void RefreshInitiatorPorts(out Dictionary<string, InitiatorPort> usableInitiatorPorts)
        {
            // Initialize _initiatorPorts to whatever IP addresses were excluded via the app.config
            InitiatorPort.GetInitiatorPorts(_applicationData.ExcludedIps, out usableInitiatorPorts);

            LogInitiatorPorts(usableInitiatorPorts);
        }

        /// <summary>
        /// Builds one multi-line log entry with each port's address, port number and subnet mask.
        /// </summary>
        private void LogInitiatorPorts(Dictionary<string, InitiatorPort> usableInitiatorPorts)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(String.Format("Available Initiator Ports, Count={0}", usableInitiatorPorts.Count));
            foreach (KeyValuePair<string, InitiatorPort> itorPort in usableInitiatorPorts)
            {
                sb.AppendLine(String.Format("   {0}, Port={1}, SubnetMask={2}", itorPort.Value.IpV4Address.ToString(), itorPort.Value.Port, itorPort.Value.SubnetMask.ToString()));
            }

            Log.Information(sb.ToString());
        }

        /// <summary>
        /// Keeps, per target IQN, a time-keyed list of valid sessions that have no disk device.
        /// Keys start from Now.Ticks plus one per new entry, for example T+1 and T+2, so entries
        /// added in one call never collide in the SortedList, whose Add throws on a duplicate key.
        /// </summary>
        private void UpdateGlobalSessionsWithDiskMinus1Devices(ConnectedTarget tgt, List<TargetSession> sessionsWithDiskDevices, List<TargetSession> sessionsWithDiskMinus1Devices)
        {
            long keyIncrementer = System.DateTime.Now.Ticks;
            SortedList<DateTime, TargetSession> globalValidPathsWithDiskMinus1DevicesSL;
            if (!_globalValidSessionsWithDiskMinus1Devices.TryGetValue(tgt.TargetName, out globalValidPathsWithDiskMinus1DevicesSL))
            {
                // This is the first list of sessions without disk devices for this target, so create one
                globalValidPathsWithDiskMinus1DevicesSL = new SortedList<DateTime, TargetSession>();
                _globalValidSessionsWithDiskMinus1Devices.Add(tgt.TargetName, globalValidPathsWithDiskMinus1DevicesSL);
            }
            // Add the sessions without disk devices that are not tracked yet
            foreach (TargetSession sess in sessionsWithDiskMinus1Devices)
            {
                bool validSessionWithDiskMinus1Device = false;
                // Sessions are matched on the AdapterUnique and AdapterSpecific pair, not by
                // object reference.
                for (int i = globalValidPathsWithDiskMinus1DevicesSL.Count - 1; i >= 0; i--)
                {
                    KeyValuePair<DateTime, TargetSession> kvp = globalValidPathsWithDiskMinus1DevicesSL.ElementAt(i);
                    TargetSession tgtSession = kvp.Value;
                    if (tgtSession.SessionId.AdapterUnique == sess.SessionId.AdapterUnique &&
                         tgtSession.SessionId.AdapterSpecific == sess.SessionId.AdapterSpecific)
                    {
                        validSessionWithDiskMinus1Device = true;
                        break;                  // exit for
                    }
                }

                if (!validSessionWithDiskMinus1Device)
                {   // add the session with a timestamp so its age can be evaluated later
                    ++keyIncrementer;
                    globalValidPathsWithDiskMinus1DevicesSL.Add(new DateTime(keyIncrementer), sess);
                    Log.Information("Added DeviceNumer=-1 session, Target={0}, SessionId={1}:{2}",
                                tgt.TargetName, sess.SessionId.AdapterUnique.ToString("x"), sess.SessionId.AdapterSpecific.ToString("x"));
                }
            }
            // remove the sessions that have disk devices again
            foreach (TargetSession sess in sessionsWithDiskDevices)
            {
                // Runs backwards so RemoveAt does not shift entries that have yet to be checked.
                for (int j = globalValidPathsWithDiskMinus1DevicesSL.Count - 1; j >= 0; j--)
                {
                    KeyValuePair<DateTime, TargetSession> diskKvp = globalValidPathsWithDiskMinus1DevicesSL.ElementAt(j);
                    TargetSession diskTgtSession = diskKvp.Value;
                    if (diskTgtSession.SessionId.AdapterUnique == sess.SessionId.AdapterUnique &&
                         diskTgtSession.SessionId.AdapterSpecific == sess.SessionId.AdapterSpecific)
                    {
                        globalValidPathsWithDiskMinus1DevicesSL.RemoveAt(j);
                    }

                }
            }
        } // method

        /// <summary>
        /// Defaults to managing snapshots with policy "a". SnapConnectionPolicy is read only when
        /// ManageSnapShotConnections is set, and an unlisted value is ignored. Example:
        /// ManageSnapShotConnections "False" with SnapConnectionPolicy "m*a" returns false and
        /// policy "m*a", and ManageTargetSessions then skips snapshots altogether.
        /// </summary>
        private bool ManageSnapshotConnections(out string snapshotConnectionPolicy)
        {
            // Snapshot connections are managed unless ManageSnapShotConnections is "false".
            // SnapConnectionPolicy selects the snapshot connection policy when it is one of the known policies.

            bool manageSnapshotConnections = true; // True means snapshot connections shall be managed otherwise false.
            snapshotConnectionPolicy = "a";

            string appSetting = ConfigurationManager.AppSettings["ManageSnapShotConnections"];
            if (!string.IsNullOrEmpty(appSetting))
            {
                string snapPolicyValue = ConfigurationManager.AppSettings["SnapConnectionPolicy"];
                if (!string.IsNullOrEmpty(snapPolicyValue))
                {
                    if (snapShotPolicyList.Contains(snapPolicyValue))
                    {
                        snapshotConnectionPolicy = snapPolicyValue;
                    }
                }
                // The comparison is case-insensitive; any value other than "false" leaves snapshot
                // management on.
                if (string.Compare(appSetting, "false", true) == 0)
                {
                    manageSnapshotConnections = false;
                }
            }
            return manageSnapshotConnections;
        }


        /// <summary>
        /// Logs out each invalid session, starting from the end of the list, and pauses 100 ms
        /// after each success. Failures are recorded for the cycle summary. Returns totalPaths less
        /// the sessions removed.
        /// </summary>
        private int RemoveInvalidPaths(int totalPaths, int optimalPaths, ConnectedTarget tgt, int logoutTargetTimeout)
        {
            IscsiError error = IscsiError.SUCCESS;
            List<TargetSession> invalidPaths = tgt.InvalidPaths;
            for (int i = invalidPaths.Count - 1; i >= 0; i--)
            {
                TargetSession tgtSession = invalidPaths[i];
                error = tgt.RemoveSession(tgtSession, false, logoutTargetTimeout);
                if (error == IscsiError.SUCCESS)
                {
                    totalPaths--;
                    _totalIscsiConnections--;
                    Thread.Sleep(100);
                }
                else
                    _failedLogoutSessions.Add(tgtSession);
            }
            return totalPaths;
        }

        /// <summary>
        /// Logs in new sessions until the target reaches optimalPathCount. Without an optimal path
        /// manager, it also spreads sessions over initiator ports and replaces a
        /// digest-nonconforming session. Ids of sessions with a nonzero AdapterSpecific are
        /// returned in newSessionIds, and ManageTargetSessions treats an empty list as permission
        /// to trim.
        /// </summary>
        private void AddValidPaths(int optimalPathCount, ConnectedTarget tgt, 
                                    Dictionary<string, InitiatorPort> itorPortsWithAccessToTargetPortals, int newReconnectingSessions,
                                    OptimalPathMgr optimalPathMgr, out List<WindowsBridge.ISCSI_UNIQUE_SESSION_ID> newSessionIds, bool EnableGstFastAdd = false)
        {
            IscsiError iscsiErr = IscsiError.SUCCESS;
            newSessionIds = new List<WindowsBridge.ISCSI_UNIQUE_SESSION_ID>();
            WindowsBridge.TargetSession newSession = null;
            WindowsBridge.ChapLoginInfo chapInfo;
            // CHAP credentials and digest settings are fetched once and used for every login
            // below; arrays older than 2.x keep both digests off.
            ConnectedTarget.GetChapCredentials(tgt.TargetName, out chapInfo, true);
            int addedPathCount = 0;
            bool enableHeaderDigests = false;
            bool enableDataDigests = false;
            if (tgt.IsArray2xOrGreater())
            {
                bool haveDigestSettings = _applicationData.GetDigestSettings(tgt.TargetName, out enableHeaderDigests, out enableDataDigests);
                if (!haveDigestSettings)
                {
                    ComputeDefaultDigestSettings(tgt, out enableHeaderDigests, out enableDataDigests);
                }
            }

            bool isGstPersitent = tgt.IsPersistent && tgt.IsLikelyGST;

            if (optimalPathMgr != null)
            {
                List<string> unmarkedPortals = optimalPathMgr.GetUnmarkedPaths();
                // Adds only to portals the manager has not marked, up to the gap below optimal.
                // Example: optimal 4, 2 live, 1 reconnecting and 3 unmarked gives min(3, 1) = 1.
                // With fast add the reconnecting path is ignored, giving min(3, 2) = 2. A negative
                // gap runs no iterations.
                int portalCount = Math.Min(unmarkedPortals.Count, optimalPathCount - (tgt.LiveSessions + ((EnableGstFastAdd) ? 0 : tgt.ReconnectingPaths.Count)));
                for (int i = 0; i < portalCount; i++)
                {
                    ContinueProcessing();

                    iscsiErr = tgt.AddNewSession(itorPortsWithAccessToTargetPortals, ref _totalIscsiConnections, _applicationData.MaxWorkingIscsiConnections, out newSession, 
                                                    isGstPersitent, true, chapInfo, enableHeaderDigests, enableDataDigests, unmarkedPortals[i]);

                    // A zero AdapterSpecific is taken to mean no session was created, so it is not
                    // counted.
                    if (newSession.SessionId.AdapterSpecific != 0)
                    {
                        newSessionIds.Add(newSession.SessionId);
                        addedPathCount += 1;
                    }
                }
                // With a manager, the per-port balancing and digest replacement below never run.
                return;
            }
            else
            {
                // Reconnecting paths count toward the target, so they are not replaced while they
                // reconnect. Example: 1 live, 1 reconnecting and optimal 4 give two login
                // attempts.
                for (int i = tgt.LiveSessions + tgt.ReconnectingPaths.Count; i < optimalPathCount; i++)
                {
                    ContinueProcessing();

                    iscsiErr = tgt.AddNewSession(itorPortsWithAccessToTargetPortals, ref _totalIscsiConnections, _applicationData.MaxWorkingIscsiConnections, out newSession, 
                                                    isGstPersitent, true, chapInfo, enableHeaderDigests, enableDataDigests, null);

                    if (newSession.SessionId.AdapterSpecific != 0)
                    {
                        newSessionIds.Add(newSession.SessionId);
                        addedPathCount += 1;
                    }
                }
            }

            // Iterate through each initiator port available to us to see if we have enough paths to it
            if (newReconnectingSessions <= 0)
            {
                // Uses integer division, so 5 paths over 2 ports gives 2 per port, and each port
                // is filled from its current path count up to that value. This is skipped when new
                // reconnecting sessions appeared this cycle; the caller guarantees at least one
                // port.
                int maxPathsPerItorPort = optimalPathCount / itorPortsWithAccessToTargetPortals.Count;
                foreach (KeyValuePair<string, InitiatorPort> item in itorPortsWithAccessToTargetPortals)
                {
                    InitiatorPort itorPort = item.Value;
                    int sessionIdx = tgt.GetInitiatorPortPaths(itorPort);
                    for (int j = sessionIdx; j < maxPathsPerItorPort; j++)
                    {
                        iscsiErr = tgt.AddNewSession(itorPortsWithAccessToTargetPortals, ref _totalIscsiConnections, _applicationData.MaxWorkingIscsiConnections, out newSession, 
                                                     isGstPersitent, true, chapInfo, enableHeaderDigests, enableDataDigests, null);

                        if (newSession.SessionId.AdapterSpecific != 0)
                        {
                            newSessionIds.Add(newSession.SessionId);
                            addedPathCount += 1;
                        }
                    }
                }
                // Watch for session that was reset due to digest policy change. Add a valid path.
                if (addedPathCount == 0 && tgt.ValidPaths.Count <= _applicationData.MinConnectionCount && iscsiErr == IscsiError.SUCCESS)
                {
                    // Runs only when nothing was added, valid paths are at or below the minimum,
                    // and the last login attempt succeeded. Then one conforming session is added
                    // from the port whose address matches the nonconforming session's first
                    // connection.
                    TargetSession nonConformingSession = tgt.FindNonConformingDigestPolicySession(enableHeaderDigests, enableDataDigests);
                    if (nonConformingSession != null)
                    {
                        if (nonConformingSession.Connections != null && nonConformingSession.Connections.Count > 0)
                        {
                            Log.Information("Found Nonconforming digest session for Target={0} with ValidPaths={1}. Adding new session", tgt.TargetName, tgt.ValidPaths.Count);
                            WindowsBridge.TargetSession replacementSession = null;
                            foreach (KeyValuePair<string, InitiatorPort> item in itorPortsWithAccessToTargetPortals)
                            {
                                InitiatorPort itorPort = item.Value;
                                if (String.Compare(nonConformingSession.Connections[0].InitiatorAddr.ToString(), itorPort.IpV4Address.ToString()) == 0)
                                {
                                    iscsiErr = tgt.AddNewSession(itorPortsWithAccessToTargetPortals, ref _totalIscsiConnections, _applicationData.MaxWorkingIscsiConnections, out replacementSession, 
                                                     isGstPersitent, true, chapInfo, enableHeaderDigests, enableDataDigests, null);

                                    // A failed login ends the search; a success that returns a
                                    // zero id moves on to the next matching port.
                                    if (iscsiErr != IscsiError.SUCCESS)
                                    {
                                        // Stop when adding the session failed
                                        break;
                                    }

                                    if (replacementSession.SessionId.AdapterSpecific != 0)
                                    {
                                        newSessionIds.Add(replacementSession.SessionId);
                                        addedPathCount += 1;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            } // reconnectingSessions
        } // method

        /// <summary>
        /// Removes at most one session per call and returns totalPaths less any removal. Nothing is
        /// trimmed while the target has reconnecting paths.
        /// </summary>
        private int RemoveExtraValidPaths(int totalPaths, int optimalPathCount, Dictionary<string, InitiatorPort> itorPortsWithAccessToTargetPortals, ConnectedTarget tgt, int logoutTargetTimeout)
        {
            bool extraItorPathsRemoved = false;
            // Typed targets are checked here only for digest nonconformance.
            if (tgt.TargetType != default(Target_Type) && tgt.ReconnectingPaths.Count <= 0)
            {
                // Targets with an optimal path manager only trim sessions that don't conform to the digest policy.
                extraItorPathsRemoved = RemoveNonConformingDigestPolicyPath(tgt, logoutTargetTimeout, ref totalPaths);
            }
            else if (tgt.ReconnectingPaths.Count <= 0)
            {
                // Can't do any on-going trims while reconnecting paths are pending.
                int maxPathsPerItorPort = optimalPathCount / itorPortsWithAccessToTargetPortals.Count;
                // Rounds the per-port limit up. Example: 5 paths over 2 ports gives 2 remainder 1,
                // so 3 per port, and a port holding 4 loses one session.
                if ((optimalPathCount % itorPortsWithAccessToTargetPortals.Count) > 0)
                {
                    maxPathsPerItorPort++;
                }

                int itorPortMaxPaths;
                // Returns the ports that share the highest path count, along with that count.
                Dictionary<string, InitiatorPort> itorPortsWithMaxPaths = tgt.FindMaxPathsItorPort(itorPortsWithAccessToTargetPortals, out itorPortMaxPaths);

                // Remove a session from initiator ports that exceed the per-port path limit
                if (itorPortMaxPaths > maxPathsPerItorPort)
                {
                    Log.Information("ItorPorts with more than maxPathsPerItorPort={0}, count={1}", itorPortsWithMaxPaths.Count, itorPortMaxPaths);
                    extraItorPathsRemoved = RemoveExtraIscsiSession(tgt, itorPortsWithMaxPaths, logoutTargetTimeout, ref totalPaths);
                }

                // Remove a session when there are more valid paths than optimal
                if ((!extraItorPathsRemoved) && (tgt.ValidPaths.Count > optimalPathCount))
                {
                    // Runs only when the per-port trim removed nothing: a target with more valid
                    // paths than optimal loses one session from the busiest ports. At exactly
                    // optimal and above the minimum, a digest-nonconforming session is removed
                    // instead.
                    Log.Information("extraItorPathsRemoved={0}, tgt.ValidPaths.Count={1}, optimalPathCount={2}", extraItorPathsRemoved, tgt.ValidPaths.Count, optimalPathCount);
                    extraItorPathsRemoved = RemoveExtraIscsiSession(tgt, itorPortsWithMaxPaths, logoutTargetTimeout, ref totalPaths);
                }
                else if ((!extraItorPathsRemoved) && (tgt.ValidPaths.Count == optimalPathCount) && (tgt.ValidPaths.Count > _applicationData.MinConnectionCount))
                {
                    extraItorPathsRemoved = RemoveNonConformingDigestPolicyPath(tgt, logoutTargetTimeout, ref totalPaths);
                }
            }

            return totalPaths;
        }

        /// <summary>
        /// Logs out the session that FindNonConformingDigestPolicySession returns for the current
        /// policy; arrays older than 2.x are left alone. Returns true only when a logout succeeded.
        /// </summary>
        private bool RemoveNonConformingDigestPolicyPath(ConnectedTarget tgt, int logoutTargetTimeout, ref int totalPaths)
        {
            bool extraItorPathsRemoved = false;
            bool enableHeaderDigests = false;
            bool enableDataDigests = false;

            if (tgt.IsArray2xOrGreater())
            {
                bool haveDigestSettings = _applicationData.GetDigestSettings(tgt.TargetName, out enableHeaderDigests, out enableDataDigests);
                if (!haveDigestSettings)
                {
                    ComputeDefaultDigestSettings(tgt, out enableHeaderDigests, out enableDataDigests);
                }
                // Watch for session that was reset due to digest policy change.
                TargetSession nonConformingSession = tgt.FindNonConformingDigestPolicySession(enableHeaderDigests, enableDataDigests);
                if (nonConformingSession != null)
                {
                    extraItorPathsRemoved = RemoveSession(tgt, nonConformingSession, logoutTargetTimeout, ref totalPaths);
                }
            }
            return extraItorPathsRemoved;
        }

        /// <summary>
        /// FindMaxPathsPerTargetPortal picks which session on the busiest ports to drop; null means
        /// none qualified and nothing is removed.
        /// </summary>
        private bool RemoveExtraIscsiSession(ConnectedTarget tgt, Dictionary<string, InitiatorPort> itorPortsWithMaxPaths, int logoutTargetTimeout, ref int totalPaths)
        {
            bool extraItorPathsRemoved = false;
            TargetSession session = tgt.FindMaxPathsPerTargetPortal(itorPortsWithMaxPaths);
            if (session != null)
            {
                extraItorPathsRemoved = RemoveSession(tgt, session, logoutTargetTimeout, ref totalPaths);
            }
            return extraItorPathsRemoved;
        }

        /// <summary>
        /// Shared logout step for trims. ContinueProcessing runs first and may throw
        /// NWTSessionConflict before anything is logged out, and the log line reads the session's
        /// first connection. Success lowers both the global connection count and the caller's
        /// totalPaths; failure is recorded for the cycle summary.
        /// </summary>
        private bool RemoveSession(ConnectedTarget tgt, TargetSession tgtSession, int logoutTargetTimeout, ref int totalPaths)
        {
            IscsiError iscsiErr = IscsiError.SUCCESS;
            bool extraItorPathsRemoved = false;
            ContinueProcessing();
            Log.Information("Removing session from {0} -> {1}", tgtSession.Connections[0].InitiatorAddr, tgtSession.Connections[0].TargetAddr);
            iscsiErr = tgt.RemoveSession(tgtSession, true, logoutTargetTimeout);
            if (iscsiErr == IscsiError.SUCCESS)
            {
                extraItorPathsRemoved = true;
                _totalIscsiConnections--;
                totalPaths -= 1;
            }
            else
                _failedLogoutSessions.Add(tgtSession);

            return extraItorPathsRemoved;
        }

        /// <summary>
        /// Logs out reconnecting sessions tracked longer than the lifetime, checking the newest
        /// keys first and stopping after sessionsToRemove attempts. A failed attempt also counts,
        /// and its entry stays for the next cycle.
        /// </summary>
        private void RemoveStaleReconnectingSessions(ConnectedTarget tgt, int logoutTargetTimeout, TimeSpan lifetime, int sessionsToRemove)
        {
            SortedList<DateTime, TargetSession> reconnectingSessionsSL;
            if (!_globalReconnectingSessions.TryGetValue(tgt.TargetName, out reconnectingSessionsSL))
            {
                // This is the first reconnecting sessions list for this target, so create one
                reconnectingSessionsSL = new SortedList<DateTime, TargetSession>();
                _globalReconnectingSessions.Add(tgt.TargetName, reconnectingSessionsSL);
            }

            int sessionsRemoved = 0;
            // Lets see if any of our candidate reconnecting sessions have exceeded their bad session lifetime...
            for (int i = reconnectingSessionsSL.Count - 1; i >= 0; i--)
            {
                KeyValuePair<DateTime, TargetSession> kvp = reconnectingSessionsSL.ElementAt(i);
                DateTime timeAdded = kvp.Key;
                // Keys are DateTime values built from tick counts when the entry was added, so
                // this is the time since the session was first seen idle.
                TimeSpan age = DateTime.Now - timeAdded;
                if (age > lifetime)
                {
                    ContinueProcessing();

                    TargetSession tgtSession = kvp.Value;

                    IscsiError iscsiErr;

                    iscsiErr = tgt.RemoveSession(tgtSession, false, logoutTargetTimeout);

                    // Success and the one other error code checked here both count as gone, so the
                    // entry is dropped from the target's reconnecting list and from the timed
                    // list.
                    if (iscsiErr == IscsiError.SUCCESS || (int)iscsiErr == -268500964)
                    {
                        tgt.RemoveSessionFromReconnectingList(tgtSession);
                        reconnectingSessionsSL.RemoveAt(i);
                    }
                    else
                    {
                        Log.Warning("RemoveSession() failed to remove stale reconnecting session, Error={0}, ErrorMsg={1}, Target={2}, Age={3}",
                                                                iscsiErr.ToString("x"), iscsiErr.ToString(), tgt.TargetName, age.TotalMinutes);
                    }

                    sessionsRemoved++;
                    if (sessionsRemoved >= sessionsToRemove)
                        break;
                }
            }
        }

        /// <summary>
        /// Brings the target's timed list of reconnecting sessions up to date in three steps and
        /// returns how many idle sessions were newly added.
        /// </summary>
        private int UpdateReconnectingSessions(ConnectedTarget tgt)
        {
            int newReconnectingSessions = 0;
            long keyIncrementer = System.DateTime.Now.Ticks;
            // One by one, add the reconnecting sessions to our list keeping each entry timestamped which can be used later to invalidate them.
            // First, is there a sorted list of reconnecting sessions created for this target?
            SortedList<DateTime, TargetSession> reconnectingSessionsSL;
            if (!_globalReconnectingSessions.TryGetValue(tgt.TargetName, out reconnectingSessionsSL))
            {
                // This is the first reconnecting sessions list for this target, so create one
                reconnectingSessionsSL = new SortedList<DateTime, TargetSession>();
                _globalReconnectingSessions.Add(tgt.TargetName, reconnectingSessionsSL);
            }
            // Remove any items that no longer reconnect sessions...important in case somebody logs them out manually
            for (int i = reconnectingSessionsSL.Count - 1; i >= 0; i--)
            {
                // Matching uses the AdapterUnique and AdapterSpecific pair.
                KeyValuePair<DateTime, TargetSession> kvp = reconnectingSessionsSL.ElementAt(i);
                TargetSession tgtSession = kvp.Value;

                bool validPath = false;
                foreach (TargetSession sess in tgt.TargetSessions)
                {
                    if (tgtSession.SessionId.AdapterUnique == sess.SessionId.AdapterUnique &&
                         tgtSession.SessionId.AdapterSpecific == sess.SessionId.AdapterSpecific)
                    {
                        validPath = true;
                        break;                  // exit for
                    }
                }

                if (!validPath)
                    reconnectingSessionsSL.RemoveAt(i);
            }
            // Second, remove items that have active connections
            foreach (TargetSession sess in tgt.TargetSessions)
            {
                // A session with connections has recovered, so any entry for it is removed; a
                // session with no connections is treated as reconnecting.
                if (sess.ConnectionCount > 0)
                {
                    for (int i = reconnectingSessionsSL.Count - 1; i >= 0; i--)
                    {
                        KeyValuePair<DateTime, TargetSession> kvp = reconnectingSessionsSL.ElementAt(i);
                        if (kvp.Value.SessionId.AdapterUnique == sess.SessionId.AdapterUnique &&
                             kvp.Value.SessionId.AdapterSpecific == sess.SessionId.AdapterSpecific)
                        {
                            reconnectingSessionsSL.RemoveAt(i);
                        }
                    }
                }
                else
                {
                    // An idle session is a new candidate if it's not already in our collection
                    bool alreadyInList = false;
                    for (int j = reconnectingSessionsSL.Count - 1; j >= 0; j--)
                    {
                        KeyValuePair<DateTime, TargetSession> kvp = reconnectingSessionsSL.ElementAt(j);
                        TargetSession tgtSession = kvp.Value;
                        if (tgtSession.SessionId.AdapterUnique == sess.SessionId.AdapterUnique &&
                             tgtSession.SessionId.AdapterSpecific == sess.SessionId.AdapterSpecific)
                        {
                            alreadyInList = true;
                            break;
                        }
                    }

                    if (!alreadyInList)
                    {
                        newReconnectingSessions++;
                        // Each new key is one tick later than the last, starting from Now, so keys
                        // in one call are unique and age is measured from this cycle.
                        keyIncrementer++;
                        // We add the session to the list and in the meantime it will be evaluated later via timestamp
                        reconnectingSessionsSL.Add(new DateTime(keyIncrementer), sess);
                    }
                }
            }

            return newReconnectingSessions;
        }

        /// <summary>
        /// Ages out valid sessions without disk devices. Unlike the reconnecting case there is no
        /// limit per call, and nothing happens for a target that has no list yet.
        /// </summary>
        private void RemoveStaleDiskMinus1Sessions(ConnectedTarget tgt, int logoutTargetTimeout, TimeSpan lifetime)
        {
            SortedList<DateTime, TargetSession> globalValidPathsWithDiskMinus1DevicesSL;
            if (_globalValidSessionsWithDiskMinus1Devices.TryGetValue(tgt.TargetName, out globalValidPathsWithDiskMinus1DevicesSL))
            {
                int itemCount = globalValidPathsWithDiskMinus1DevicesSL.Count;
                // Lets see if any of our sessions without disk devices have exceeded their bad session lifetime...
                for (int i = globalValidPathsWithDiskMinus1DevicesSL.Count - 1; i >= 0; i--)
                {
                    KeyValuePair<DateTime, TargetSession> kvp = globalValidPathsWithDiskMinus1DevicesSL.ElementAt(i);
                    DateTime timeAdded = kvp.Key;
                    TimeSpan age = DateTime.Now - timeAdded;
                    TargetSession tgtSession = kvp.Value;
                    if (age > lifetime)
                    {
                        ContinueProcessing();

                        IscsiError iscsiErr;

                        iscsiErr = tgt.RemoveSession(tgtSession, false, logoutTargetTimeout);

                        // Success and the same extra error code as in
                        // RemoveStaleReconnectingSessions remove the entry; other failures keep it
                        // for another try next cycle.
                        if (iscsiErr == IscsiError.SUCCESS || (int)iscsiErr == -268500964)
                        {
                            globalValidPathsWithDiskMinus1DevicesSL.RemoveAt(i);
                            Log.Information("Removing Disk-1 session, Target={0}, Age={1} min, SessionId={2}:{3}", 
                                            tgtSession.TargetName, lifetime.TotalMinutes, tgtSession.SessionId.AdapterUnique.ToString("x"), tgtSession.SessionId.AdapterSpecific.ToString("x")); 
                         }
                        else
                        {
                            Log.Warning("Removing Disk-1 session failed, Error={0}, ErrorMsg={1}, Target={2}, Age={3} min, SessionId={4}:{5}",
                                            iscsiErr.ToString("x"), iscsiErr.ToString(), tgt.TargetName, age.TotalMinutes, 
                                            tgtSession.SessionId.AdapterUnique.ToString("x"), tgtSession.SessionId.AdapterSpecific.ToString("x"));
                        }
                    }
                }
                // itemCount minus the remaining count gives the number removed in this call.
                if (globalValidPathsWithDiskMinus1DevicesSL.Count > 0)
                    Log.Information("Disk-1 Sessions for Target={0}, Count={1}, SessionsRemoved={2}", tgt.TargetName, globalValidPathsWithDiskMinus1DevicesSL.Count, itemCount - globalValidPathsWithDiskMinus1DevicesSL.Count);
            }
        }

        /// <summary>
        /// Gate called before session changes. It blocks while paused, checking every 5 s, then
        /// throws NWTSessionConflict if the cross-process event is not signaled or the skip counter
        /// has moved since DoWork began. The exception passes through DoWork to NcsService, which
        /// logs it and waits for the next cycle.
        /// </summary>
        private void ContinueProcessing()
        {
            //                                   Wait while the service is paused
            if (_NCSServicePaused)
            {
                Log.Information("ContinueProcessing has detected that Service Pause is requested. It will not manage connections until service is Resumed");
                while (_NCSServicePaused)
                {
                    Thread.Sleep(5000);
                }
                Log.Information("ContinueProcessing() will now resume managing connections");
            }

            // Opened and disposed on every call, so its state is read fresh each time.
            CrossProcessWaitEvent crossProcessWaitEvent = new CrossProcessWaitEvent(CrossProcessWaitEvent.NcmNcsEventName, false);
            if (!crossProcessWaitEvent.IsSignaled())
            {
                crossProcessWaitEvent.Dispose();
                throw new NWTSessionConflict();                                 // another process holds the work cycle
            }
            else
            {
                crossProcessWaitEvent.Dispose();
            }
            //                                                          Check if NCM requested that this rebalance window be skipped.
            if (_NCMSignalCounterStartDoWork != _NCMSignalCounterCurrent)
            {
                Log.Information("NCM requested NCS skip this rebalance window, _NCMSignalCounterStartDoWork={0}, _NCMSignalCounterCurrent={1}", _NCMSignalCounterStartDoWork, _NCMSignalCounterCurrent);
                throw new NWTSessionConflict();
            }
        }

        /// <summary>
        /// Splits the target's valid sessions by whether their device is valid; typed targets count
        /// as valid regardless. A session whose device query fails goes into neither list.
        /// </summary>
        private List<TargetSession> GetValidPathsWithDiskDevices(ConnectedTarget tgt, out List<TargetSession> pathsWithDiskMinus1Devices)
        {
            IscsiError iscsiErr = IscsiError.SUCCESS;

            //                                                      validPaths contains the sessions with a valid disk device
            List<TargetSession> validPaths = new List<TargetSession>();
            //                                                      pathsWithDiskMinus1Devices contains the sessions without a valid disk device
            pathsWithDiskMinus1Devices = new List<TargetSession>();
            int deviceNumber;
            List<DeviceOnSession> deviceArray = null;
            foreach (TargetSession session in tgt.ValidPaths)
            {
                // int.MinValue stays in the log line when IsDeviceValid does not set a number.
                deviceNumber = int.MinValue;
                iscsiErr = WindowsBridge.GetDevicesForSession(session.SessionId, out deviceArray);
                if (iscsiErr == IscsiError.SUCCESS)
                {

                    if (tgt.TargetType != default(Target_Type) || ConnectedTarget.IsDeviceValid(deviceArray, out deviceNumber))
                    {
                        validPaths.Add(session);
                    }
                    else
                    {
                        pathsWithDiskMinus1Devices.Add(session);
                        Log.Warning("Disk-1 Found for Target={0}, DeviceNumber={1}, SessionId={2}:{3}",
                                        tgt.TargetName, deviceNumber, session.SessionId.AdapterUnique.ToString("x"), session.SessionId.AdapterSpecific.ToString("x"));
                    }
                }
            }

            return validPaths;
        }

        /// <summary>
        /// Returns how long a bad session may live, in whole seconds. The default comes from
        /// BadSessionDefaultLifetimeInMinutes, or is 6 minutes. BadSessionLifetimeInMinutes
        /// overrides it; when that setting is missing, the registry PDO remove period times 3 is
        /// used, so 180 s gives 540/60 = 9 min. The result never goes below the default, so 60 s
        /// would give 3 min, which is raised to 6.
        /// </summary>
        private TimeSpan GetBadSessionLifetime()
        {
            float _min = 0;
            float _minD = 0;
            const int _refresh = 3;

            // Rereads the file, so edits take effect on the next cycle without a restart.
            ConfigurationManager.RefreshSection("appSettings");
            string val = ConfigurationManager.AppSettings["BadSessionDefaultLifetimeInMinutes"];

            if (!string.IsNullOrEmpty(val))
            {
                if (!float.TryParse(val, out _min))
                {
                    _min = 6;                           // No interval set; in 1.x, min default = 6
                }
            }
            else
            {
                _min = 6;
            }

            val = ConfigurationManager.AppSettings["BadSessionLifetimeInMinutes"];

            if (!string.IsNullOrEmpty(val))
            {
                // An unparsable value leaves _minD at 0, which the floor below raises to the
                // default.
                if (float.TryParse(val, out _minD))
                {
                    if (_minD < _min && _minD > 60)
                    {
                        _minD = _min;
                    }
                }
            }
            else
            {
                try
                {
                    // get the PDO remove period from the registry
                    int secPDRemovePeriod = ApplicationData.GetPDORemovePeriodSecRegValue();
                    if (secPDRemovePeriod != 0)
                    {
                        float minPdRemovePeriod = (float)(secPDRemovePeriod * _refresh) / 60;
                        _minD = minPdRemovePeriod;
                    }
                    else
                    {
                        // we do not have the registry key initalized force the default
                        _minD = _min;
                    }
                }
                catch (Exception e)
                {
                    Log.Error(e);
                    _minD = _min;
                }
            }
            // Never go below the default lifetime
            if (_minD < _min)
            {
                _minD = _min; 
            }

            // Fractions of a second are dropped, so 6.5 min gives 390 s.
            int numSeconds = (int)(_minD * 60);

            TimeSpan lifetime = new TimeSpan(0, 0, numSeconds);

            return lifetime;
        }

        /// <summary>
        /// Runs on the first cycle and again after most failures. It reloads interfaces, settings,
        /// ports and portals, subscribes to network changes, and cleans CHAP and digest entries for
        /// targets that are no longer known.
        /// </summary>
        private void PerformFirstTimeInitialization()
        {
            lock (_networkInterfaces)
            {
                _networkInterfaces = InitiatorPort.GetNetworkInterfaces();
            }
            // Watch for host network changes
            NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(NetworkChangedCallback);
            // Both events are routed to NetworkChangedCallback.
            NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkChangedCallback);
            // Reload the application data
            _applicationData = new ApplicationData(ApplicationData.DataIssues.ThrowAnError);

            IscsiError iscsiErr = InitiatorPort.GetInitiatorPorts(null, out _initiatorPorts);
            iscsiErr = WindowsBridge.ReportSendTargetPortals(out _sendTargetPortals);
            if (iscsiErr != IscsiError.SUCCESS)
                HandleIscsiError("ReportSendTargetPortals", iscsiErr);

            //
            // Cleanup CHAP entries in registry that do not map to an existing target
            //
            List<string> knownTargetIQNs = ConnectedTarget.GetKnownTargetIQNList();
            // With an empty list nothing is cleaned, so entries are kept when no target is known.
            if (knownTargetIQNs.Count > 0)
            {
                ICHAPManager chapManager = CHAPManagerFactory.Get();
                chapManager.Cleanup(knownTargetIQNs);

                // Cleanup digest policy entries that do not map to an existing target
                int cnt = _applicationData.CleanUpTargetDigestPolicy(knownTargetIQNs);
                if (cnt > 0)
                {
                    Log.Information("Cleaned up {0} target IQNs from digest settings policy", cnt);
                }
            }
        }

        /// <summary>
        /// Reports a change only for the VST and GST maximums, the minimum, the wait interval and
        /// the included IP set; other settings are not compared. Example: old IPs {a, b} and new
        /// {a, c} have equal counts, but c is missing from the old set, so a change is reported.
        /// </summary>
        private bool CheckForAppDataChanges(ApplicationData newAppData)
        {
            bool changed = false;
            if ((newAppData.MaxConnectionCountVST != _applicationData.MaxConnectionCountVST) ||
                 (newAppData.MaxConnectionCountGST != _applicationData.MaxConnectionCountGST) ||
                 (newAppData.MinConnectionCount != _applicationData.MinConnectionCount) ||
                 (newAppData.WaitIntervalInMilliseconds != _applicationData.WaitIntervalInMilliseconds))
            {
                changed = true;
            }
            else if (newAppData.IncludedIps.Count() != _applicationData.IncludedIps.Count())
            {
                changed = true;
            }
            else
            {
                var newIncluded = newAppData.IncludedIps;

                for (int i = 0; i < newIncluded.Count(); i++)
                {
                    string includedIp = newIncluded.ElementAt(i);
                    if (!_applicationData.IncludedIps.Contains(includedIp))
                    {
                        changed = true;
                        break;
                    }
                }
            }
            return changed;
        }

        /// <summary>
        /// Compares the array mode of each target that is also in the previous list; the first
        /// change writes an event and stops the scan. New targets are not compared. A pending
        /// target IP change also counts as a change, and its flag is cleared here.
        /// </summary>
        private bool HaveTargetModesChanged(Dictionary<string, ConnectedTarget> connectedTargets)
        {
            bool changed = false;
            foreach (KeyValuePair<string, ConnectedTarget> item in connectedTargets)
            {
                ConnectedTarget prevTgt;
                if (_connectedTargets.TryGetValue(item.Key, out prevTgt))
                {
                    if (prevTgt.ArrayMode != item.Value.ArrayMode)
                    {
                        string eventLogText = NimbleResourceManager.getFormattedString(NCS_EvtID.NCS_ArrayModeChange.ToString(), prevTgt.ArrayMode,
                                                item.Value.ArrayMode, prevTgt.TargetName);
                        Log.EventLog(TraceEventType.Information, (int)NCS_EvtID.NCS_ArrayModeChange, eventLogText);
                        changed = true;
                        break;
                    }
                }
            }

            // Target IP change detected
            if (Interlocked.CompareExchange(ref _TargetIpChangeDetected, 0, 1) == 1)
                changed = true;

            return changed;
        }

        /// <summary>
        /// Always throws NWTException with the function name and error. For codes below the
        /// unsigned threshold shown, the system message for the code is added too.
        /// </summary>
        private void HandleIscsiError(string function, IscsiError iscsiErr)
        {
            StringBuilder sb = new StringBuilder(string.Format("{0}() failed, Erro={1}", function, iscsiErr.ToString()));
            if (unchecked((uint)iscsiErr) < 0xF0F00001)
                sb.AppendFormat(", LastError={0}", WindowsBridge.GetLastErrorMessage((int)iscsiErr));

            throw new NWTException(sb.ToString());
        }

        /// <summary>
        /// Logs each disk device's key and details.
        /// </summary>
        private void LogDiskDevices(Dictionary<string, DiskDevice> diskDevices)
        {
            Log.Information("Physical Disk Devices");
            foreach (KeyValuePair<string, DiskDevice> item in diskDevices)
            {
                Log.Information("  Key={0}", item.Key);
                item.Value.LogDetails();
            }
        }


        /// <summary>
        /// Logs each session's target name and the socket pairs of its connections.
        /// </summary>
        private void LogTargetSessions(List<WindowsBridge.TargetSession> tgtSessions)
        {
            Log.Information("Target Sessions");

            foreach (WindowsBridge.TargetSession tgtSession in tgtSessions)
            {
                Log.Information("  TargetName-{0}", tgtSession.TargetNodeName);
                foreach (WindowsBridge.Connection conn in tgtSession.Connections)
                {
                    Log.Information("    HostAddress={0}, HostSocket={1}, TargetAddress={2}, TargetSocket={3}",
                                                                   conn.InitiatorAddr, conn.InitiatorSocket, conn.TargetAddr, conn.TargetSocket);
                }
            }
        }

        /// <summary>
        /// Logs the port number and host address of each initiator port that can reach the target.
        /// </summary>
        public void LogItorPortsWithAccessToTargetPortals(Dictionary<string, InitiatorPort> itorPortsWithAccessToTargetPortals)
        {
            StringBuilder sb = new StringBuilder(string.Format("Initiator ports with access to target portals, Count={0}", itorPortsWithAccessToTargetPortals.Count));
            sb.AppendLine();
            foreach (KeyValuePair<string, InitiatorPort> itorPort in itorPortsWithAccessToTargetPortals)
            {
                sb.AppendLine(string.Format("  Port={0}, HostAddress={1}", itorPort.Value.Port, itorPort.Key));
            }
            Log.Information(sb.ToString());
        }

        /// <summary>
        /// Logs one target's valid, invalid and reconnecting path lists.
        /// </summary>
        private void DumpPathData(ConnectedTarget tgt)
        {
            tgt.LogValidPaths();
            tgt.LogInvalidPaths();
            tgt.LogReconnectingPaths();
        }

        /// <summary>
        /// Stop sequence shared by the service control manager, OnShutdown and OnStopAsServer. A
        /// nonzero ExitCode, set by the worker after an access violation, ends the process through
        /// Environment.Exit. Otherwise the stop flag is set before the event, so the worker sees it
        /// when it wakes; the worker then gets two seconds to finish, and if it is still running,
        /// five more seconds are requested.
        /// </summary>
        protected override void OnStop()
        {
            string eventLogText = NimbleResourceManager.getFormattedString(NCS_EvtID.NCS_ReceivedStopReq.ToString());
            Log.EventLog(TraceEventType.Information, (int)NCS_EvtID.NCS_ReceivedStopReq, eventLogText);
            try
            {
                if (ExitCode != 0)
                {
                    Environment.Exit(ExitCode);
                    base.OnStop();
                }

                _stopRequest = true;

                if (_waitingToStartManageTargetLoop != null)
                {
                    _waitingToStartManageTargetLoop.Set();

                    if (!_ncsServiceThread.Join(2000))
                    {
                        RequestAdditionalTime(5000);
                    }
                    else
                    {
                        base.OnStop();
                    }
                }


            }
            catch (NWTException e)
            {
                Log.Error(e);
            }
            catch (Win32Exception e)
            {
                Log.Error(e);
            }
            catch (Exception e)
            {
                Log.Error(e.Message, e);
            }
        }

        /// <summary>
        /// Console counterpart of the service stop.
        /// </summary>
        public void OnStopAsServer()
        {
            OnStop();                                           // call the basic OnStop() method
        }

        /// <summary>
        /// Rereads configuration; a QaTest value of "On", in any letter case, enables the
        /// array-count override.
        /// </summary>
        private bool GetQaTestConfigValue()
        {
            bool enable = false;
            ConfigurationManager.RefreshSection("appSettings");
            string val = ConfigurationManager.AppSettings["QaTest"];
            if ((val != null) && (string.Compare(val, "On", true) == 0))
            {
                enable = true;
            }
            return enable;
        }

        // For QA testing, an <appSettings> entry named after the target IQN overrides the ArrayCount
        // of all of the target's disk devices, so more than one array can be simulated.
        private void UpdateTargetArrayCountFromConfigFile(ConnectedTarget tgt)
        {
            string countVal = ConfigurationManager.AppSettings[tgt.TargetName];
            if (countVal != null)
            {
                int arrayCount;
                if (Int32.TryParse(countVal, out arrayCount))
                {
                    // A value that is not an integer leaves the counts unchanged, with no log
                    // line.
                    foreach(DiskDevice diskDev in tgt._DiskDevices)
                    {
                        Log.Information("QaTest, Changing ArrayCount, From={0}, To={1}, Target={2}, DeviceId={3}", diskDev.ArrayCount, arrayCount, tgt.TargetName, diskDev.DeviceId);
                        diskDev.ArrayCount = arrayCount;
                    }
                }
            }
            else
            {
                Log.Information("QaTest, No entry in <appSettings>, Target={0}", tgt.TargetName);
            }
        }

        /// <summary>
        /// Queries the service state through WMI, and any exception counts as not running. When it
        /// is not running, three resource strings are joined into one warning event, written only
        /// if bLogEventOnFail is set.
        /// </summary>
        private bool checkIfPeltaNoIsRunning(bool bLogEventOnFail)
        {
            bool bPeltaNoIsRunning = false;

            try
            {
                Win32ServiceInfo sc = new WMIWinServiceHelper(new WMIHost((WMIWindowsNodeAddress)null)).Get("PeltaNo");
                {
                    if (sc.IsRunning)
                    {
                        bPeltaNoIsRunning = true;
                    }
                }
            }
            catch (Exception)
            {
            }

            if (bPeltaNoIsRunning == false)
            {
                string eventLogText = NimbleResourceManager.getFormattedString(NCS_EvtID.NCS_NdsmNotRunning.ToString());

                StringBuilder sb = new StringBuilder(eventLogText);

                eventLogText = NimbleResourceManager.getFormattedString(NWT_MsgID.NCS_IgnoreIfNwtNotInstalled.ToString());
                sb.AppendFormat(" {0}", eventLogText);

                eventLogText = NimbleResourceManager.getFormattedString(NWT_MsgID.NCS_EnsureNwtInstalled.ToString());
                sb.AppendFormat(" {0}", eventLogText);

                if (bLogEventOnFail)
                {
                    Log.EventLog(TraceEventType.Warning, (int)NCS_EvtID.NCS_NdsmNotRunning, sb.ToString());
                }
            }

            return bPeltaNoIsRunning;
        }

        /// <summary>
        /// Disposes the container, then disposes and nulls the start event; NcsService treats the
        /// null event as a request to leave its loop.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            _waitingToStartManageTargetLoop.Dispose();
            _waitingToStartManageTargetLoop = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the component container and sets the service name.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "Alvivia Connection Service";
        }
    }
}
