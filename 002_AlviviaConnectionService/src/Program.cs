/*
 * Entry point for a process that runs either as a Windows service or as a one-shot console tool
 * chosen by command-line flags. Main builds a UserConfiguration from the raw arguments and takes
 * the first matching branch: help text, config creation, service restart setup, configuration
 * test, log-only check, rebalance/rescan, foreground server, or, when no flag matches, handing a
 * ConnectionServiceCore to the service control manager. The rebalance/rescan path asks the running
 * service for a rebalance through a service control command. It then polls a cross-process counter
 * until the service reports completion, and only then may rescan disks. Each branch logs
 * exceptions, and only the service branch lets them escape.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using Alvivia.Common.Configuration;
using Alvivia.Common.CrossProcess;
using Alvivia.Common.Helpers;
using Alvivia.Common.Logging;
using Alvivia.Common.WindowsServices;
using Alvivia.ConnectionService.CommandLine;
using Alvivia.WinStorageMgmt;

namespace Alvivia.ConnectionService
{

    /// <summary>
    /// Plain record of one failed session attempt; the constructor copies its four strings into the
    /// public fields unchanged.
    /// </summary>
    public class FailedSessionAttempt
    {
        public FailedSessionAttempt(string tgtName, string hostAddr, string tgtAddr, string err)
        {
            TargetName = tgtName;
            HostAddress = hostAddr;
            TargetAddress = tgtAddr;
            Error = err;
        }

        public string TargetName;

        public string HostAddress;

        public string TargetAddress;

        public string Error;
    }

    static class Program
    {
        /// <summary>
        /// Times 10000 passes of the zero-parameter call after one untimed warm-up pass, so the
        /// reported milliseconds exclude first-call JIT cost.
        /// </summary>
        private static void TestPolicyInjection()
        {
            ConnectionServiceCore ncs = ConnectionServiceCore.Create();
            const int iterationsCpi = 10000;

            // Force JIT caching
            TestPolicyInjectionInnerNoTiming(0, ncs);

	        Stopwatch timerCpi = new Stopwatch();
            timerCpi.Start();
            for (int pass = 1; pass <= iterationsCpi ; pass++)
            {
                TestPolicyInjectionInnerNoTiming(pass, ncs);
            }
            timerCpi.Stop();
            Console.WriteLine("{0} iterations {1} ms", iterationsCpi, timerCpi.ElapsedMilliseconds);

        }
        private static void TestPolicyInjectionInnerNoTiming(int pass, ConnectionServiceCore connectionServiceCore)
        {
            connectionServiceCore.TestPolicyInjection0Parameters();
        }

        /// <summary>
        /// Times the zero-parameter and 160-parameter calls with separate stopwatches so their
        /// per-pass costs can be compared side by side.
        /// </summary>
        private static void TestPolicyInjectionInner(int pass, ConnectionServiceCore connectionServiceCore)
        {
            Stopwatch timerC = new Stopwatch();
            Stopwatch timerCpi = new Stopwatch();
            timerC.Start();
            connectionServiceCore.TestPolicyInjection0Parameters();
            timerC.Stop();

            timerCpi.Start();
            // The argument list is one 16-value group (bool, byte-range number, char, decimal,
            // double, enum, float, integers, unsigned values, a new Guid, a string) repeated ten
            // times, which is how it reaches 160 arguments.
            connectionServiceCore.TestPolicyInjection160Parameters(true, 10, 'c', 1.23m, 3.45, ConnectionServiceCore.EnumerationYnm.Mabye, 78.9f, 12, 34, 56, 78, 9u, 10u, 11, Guid.NewGuid(), "Any string", true, 10, 'c', 1.23m, 3.45, ConnectionServiceCore.EnumerationYnm.Mabye, 78.9f, 12, 34, 56, 78, 9u, 10u, 11, Guid.NewGuid(), "Any string", true, 10, 'c', 1.23m, 3.45, ConnectionServiceCore.EnumerationYnm.Mabye, 78.9f, 12, 34, 56, 78, 9u, 10u, 11, Guid.NewGuid(), "Any string", true, 10, 'c', 1.23m, 3.45, ConnectionServiceCore.EnumerationYnm.Mabye, 78.9f, 12, 34, 56, 78, 9u, 10u, 11, Guid.NewGuid(), "Any string", true, 10, 'c', 1.23m, 3.45, ConnectionServiceCore.EnumerationYnm.Mabye, 78.9f, 12, 34, 56, 78, 9u, 10u, 11, Guid.NewGuid(), "Any string", true, 10, 'c', 1.23m, 3.45, ConnectionServiceCore.EnumerationYnm.Mabye, 78.9f, 12, 34, 56, 78, 9u, 10u, 11, Guid.NewGuid(), "Any string", true, 10, 'c', 1.23m, 3.45, ConnectionServiceCore.EnumerationYnm.Mabye, 78.9f, 12, 34, 56, 78, 9u, 10u, 11, Guid.NewGuid(), "Any string", true, 10, 'c', 1.23m, 3.45, ConnectionServiceCore.EnumerationYnm.Mabye, 78.9f, 12, 34, 56, 78, 9u, 10u, 11, Guid.NewGuid(), "Any string", true, 10, 'c', 1.23m, 3.45, ConnectionServiceCore.EnumerationYnm.Mabye, 78.9f, 12, 34, 56, 78, 9u, 10u, 11, Guid.NewGuid(), "Any string", true, 10, 'c', 1.23m, 3.45, ConnectionServiceCore.EnumerationYnm.Mabye, 78.9f, 12, 34, 56, 78, 9u, 10u, 11, Guid.NewGuid(), "Any string");
            timerCpi.Stop();

            Console.WriteLine("{0}: {1} ms, {2} ms", pass, timerC.ElapsedMilliseconds, timerCpi.ElapsedMilliseconds);
        }

        private static void HandleCommandLineHelp(UserConfiguration userConfiguration)
        {
            string usage = userConfiguration.Usage();
            Console.WriteLine(usage);
        }

        /// <summary>
        /// A failing test is reported on standard error only; it does not change the exit code or
        /// reach Main's catch.
        /// </summary>
        private static void HandleTestConfiguration()
        {
            try
            {
                ApplicationDataAdmin.Test();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("ApplicationDataAdmin.Test() failed.");
                Console.Error.WriteLine(ex);
            }
        }

        /// <summary>
        /// Reads the service name from the installer so it matches what was installed, and writes
        /// the restart-on-failure setting only when the service does not already have it.
        /// </summary>
        private static void HandleSetupServiceRestart()
        {
            try
            {
                string serviceName = ProjectInstaller.ServiceName;

                using (ServiceControlManager manager = new ServiceControlManager())
                {
                    if (!manager.ServiceRestartsOnFailure(serviceName))
                    {
                        manager.SetServiceToRestartOnFailure(serviceName);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("IsSetupServiceRestart failed.");
                Console.Error.WriteLine(ex);
            }
        }

        /// <summary>
        /// The branch order sets precedence when several flags are given; for example, help wins
        /// over every other request.
        /// </summary>
        static void Main()
        {
            bool throwException = false;

            try
            {
                Log.Initialize();

                string[] cmdLineArgs = Environment.GetCommandLineArgs();
                UserConfiguration userConfiguration = new UserConfiguration(cmdLineArgs);

                if (userConfiguration.IsHelp)
                {
                    HandleCommandLineHelp(userConfiguration);
                }
                else if (userConfiguration.IsCreateConfig)
                {
                    // Constructing ApplicationData with DataIssues.FixDataIfMissing is the whole create-config
                    // action; the instance itself is not used afterward.
                    ApplicationData appData = new ApplicationData(ApplicationData.DataIssues.FixDataIfMissing);
                }
                else if (userConfiguration.IsSetupServiceRestart)
                {
                    HandleSetupServiceRestart();
                }
                else if (userConfiguration.IsTestConfiguration)
                {
                    HandleTestConfiguration();
                }
                else if (userConfiguration.IsLogOnly)
                {
                    Verification.Exercise();
                }
                else if (userConfiguration.IsRebalance || userConfiguration.IsRescan)
                {
                    // Both rebalance and rescan require the process to run as an administrator;
                    // otherwise the request is refused with a distinct exit code and nothing is
                    // attempted.
                    if (!IsAdministrator())
                    {
                        Console.WriteLine("In order to perform a rebalance/rescan request, please execute with Administrator privileges!");
                        Environment.ExitCode = 740;
                    }
                    else
                    {
                        HandleRebalanceRescanRequest(userConfiguration.IsRebalance, userConfiguration.IsRescan, userConfiguration.IsLogRebalance);
                    }
                }
                else if (userConfiguration.IsRunAsServer)
                {
                    Log.Information("Running as server");

                    // In server mode the service runs in this console process; OnStopAsServer is
                    // called as soon as OnStartAsServer returns.
                    ConnectionServiceCore connectionServiceCore = new ConnectionServiceCore(/* runAsWinService */ false);
                    connectionServiceCore.OnStartAsServer(cmdLineArgs);
                    connectionServiceCore.OnStopAsServer();
                }
                else
                {
                    // Only this branch sets the flag, so only a failure while running under the
                    // service control manager is rethrown after logging.
                    throwException = true;

                    // The flag is true at this point, so the core is created in Windows service
                    // mode.
                    ConnectionServiceCore connectionServiceCore = new ConnectionServiceCore(/* runAsWinService */ throwException);

                    ServiceBase[] servicesToRun;
                    servicesToRun = new ServiceBase[] { connectionServiceCore };
                    ServiceBase.Run(servicesToRun);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);

                // In every console mode the exception is logged and swallowed, and the process
                // ends with whatever exit code was already set.
                if (throwException)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Works in two phases that share one stopwatch: first it gets the service running and
        /// signals it once no rebalance is in progress, then it waits for the rebalance counter to
        /// advance. A disk rescan runs only if the exit code is still 0 afterwards. Any nonzero
        /// exit code along the way ends the remaining steps.
        /// </summary>
        private static void HandleRebalanceRescanRequest(bool IsRebalance, bool IsRescan, bool IsLogRebalance)
        {
            Environment.ExitCode = 0;
            // Turning logging off here also silences the buffered messages written after the first
            // loop.
            Log.Enabled = IsLogRebalance;
            List<string> msgs = new List<string>();
            msgs.Add(string.Format("Synchronous Rebalance Request, IsRebalance={0}, IsRescan={1}, IsLogRebalance={2}", IsRebalance, IsRescan, IsLogRebalance));
            var timer = new Stopwatch();
            timer.Start();

            if (IsRebalance)
            {
                Console.WriteLine("Requesting synchronous NCS rebalance...");
                CrossProcessNcsRebalance rebalanceSynchronization = null;
                uint prevRebalanceCounter = 0;
                bool Started = false;

                // Each pass makes one corrective step (start, resume, or signal), then sleeps a
                // second and re-checks state, so a stopped service takes several passes before the
                // signal is sent.
                while (!Started && Environment.ExitCode == 0)
                {
                    try
                    {
                        // 600000 ms is 10 minutes, measured from the start of the method, and the
                        // same limit applies again in the completion wait, so the two phases
                        // together get 10 minutes.
                        if (timer.ElapsedMilliseconds >= 600000)
                        {
                            msgs.Add(string.Format("NCS rebalance timed out while waiting to send immediate rebalance request, elapsed={0}", timer.Elapsed.ToString()));
                            Environment.ExitCode = 121;
                            break;
                        }

                        var services = new WMIWinServiceHelper(new Alvivia.Common.Helpers.WMIHost((Alvivia.Common.Helpers.WMIWindowsNodeAddress)null));
                        // The name looked up here is the same literal the installer assigns as the
                        // service name.
                        var svc = services.Get("Alvivia Connection Service");
                        {
                            msgs.Add(string.Format("ServiceControllerStatus={0}, elapsed={1}", svc.State, timer.Elapsed.ToString()));

                            if (svc.State == "Stopped")
                            {
                                msgs.Add(string.Format("NCS stopped, requesting restart, elapsed={0}", timer.Elapsed.ToString()));
                                services.Start(svc.Name, true);
                            }
                            else if (svc.State == "Paused")
                            {
                                msgs.Add(string.Format("NCS paused, requesting resume, elapsed={0}", timer.Elapsed.ToString()));
                                services.Resume(svc.Name, true);
                            }
                            else if (svc.IsRunning)
                            {
                                msgs.Add(string.Format("NCS running, allocating CrossProcessNcsRebalance, elapsed={0}", timer.Elapsed.ToString()));
                                // Opened as a non-owner, this only reads the counter that the
                                // running service maintains.
                                rebalanceSynchronization = new CrossProcessNcsRebalance(/* IsOwner */ false);

                                bool inRebalance = false;
                                // The counter read here becomes the baseline; completion is later
                                // detected by the counter rising above it.
                                if (!rebalanceSynchronization.TryReadRebalanceCounter(out inRebalance, out prevRebalanceCounter))
                                {
                                    Environment.ExitCode = 2; // HRESULT=0x00000002(ERROR_FILE_NOT_FOUND)
                                    msgs.Add(string.Format("Unable to access NCS rebalance counter, elapsed={0}, ExitCode={1}", timer.Elapsed.ToString(), Environment.ExitCode));
                                }
                                else if (inRebalance)
                                {
                                    // A rebalance already in progress is not interrupted; the loop
                                    // sleeps and checks again until it is idle.
                                    msgs.Add(string.Format("Waiting for active rebalance to complete, elapsed={0}, inRebalance={1}, rebalanceCounterIdle={2}", timer.Elapsed.ToString(), inRebalance, prevRebalanceCounter));
                                }
                                else
                                {
                                    msgs.Add(string.Format("Signal NCS to perform an immediate rebalance, elapsed={0}, inRebalance={1}, rebalanceCounterIdle={2}", timer.Elapsed.ToString(), inRebalance, prevRebalanceCounter));
                                    // Custom control command 202 asks the service to rebalance
                                    // now; setting Started ends the loop without the one-second
                                    // sleep.
                                    services.UserControl(svc.Name, 202, true);
                                    Started = true;
                                }
                            }
                        }

                        if (!Started)
                        {
                            Thread.Sleep(1000);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception ends the loop and reports the exception's HResult as the
                        // exit code.
                        Environment.ExitCode = ex.HResult;
                        msgs.Add(string.Format("NCS Installation check failure, elapsed={0}, HResult={1}", timer.Elapsed.ToString(), ex.HResult));
                        msgs.Add(ex.ToString());
                        Started = false;
                        break;
                    }
                }

                // Messages are buffered during the loop and logged together afterwards.
                foreach (string msg in msgs)
                {
                    Log.Information(msg);
                }

                if (!Started)
                {
                    // If the loop ended without a signal and no step set a code, 31 is used so the
                    // failure is never reported as 0.
                    if (Environment.ExitCode == 0)
                    {
                        Environment.ExitCode = 31;
                        Log.Error("Unable to start NCS, ExitCode={0}", Environment.ExitCode);
                    }
                }
                else
                {
                    // Polls every 250 ms until the counter advances, the counter cannot be read,
                    // or the shared 10-minute limit runs out.
                    while (true)
                    {
                        if (timer.ElapsedMilliseconds >= 600000)
                        {
                            Log.Error("NCS rebalance timed out while waiting for rebalance to complete, elapsed={0}", timer.Elapsed.ToString());
                            Environment.ExitCode = 121;
                            break;
                        }

                        bool inRebalance = false;
                        uint currentRebalanceCounter = 0;
                        if (!rebalanceSynchronization.TryReadRebalanceCounter(out inRebalance, out currentRebalanceCounter))
                        {
                            // A failed read here stops the wait and logs an error but leaves the
                            // exit code unchanged.
                            Log.Error("Unable to retrieve NCS rebalance counter, elapsed={0}", timer.Elapsed.ToString());
                            break;
                        }
                        // Example: a baseline of 5 read while idle, then a read of 6 after the
                        // signal, means the requested rebalance finished.
                        if (currentRebalanceCounter > prevRebalanceCounter)
                        {
                            Log.Information("NCS rebalance complete, elapsed={0}, rebalanceCounter={1}", timer.Elapsed.ToString(), currentRebalanceCounter);
                            break;
                        }

                        Thread.Sleep(250);
                    }
                }
            }

            // The rescan also runs when no rebalance was requested, since the exit code was reset
            // to 0 at the start.
            if ((Environment.ExitCode == 0) && IsRescan)
            {
                Console.WriteLine("Requesting synchronous disk rescan...");

                var WMIHostNode = new Alvivia.Common.Helpers.WMIHost((Alvivia.Common.Helpers.WMIWindowsNodeAddress)null);
                var StorageConnection = StorageConnectionFactory.Create<iSCSIStorageConnectionVolParams>() as IiSCSIStorageConnection;
                // The rescan uses a 100-second wait limit and runs its work without a visible
                // window.
                StorageConnectionVolParamsBase StorageConnectionVolParams = new StorageConnectionVolParamsBase() { MaxWaitSeconds = 100, WMIHostNode = WMIHostNode, CreateNoWindow = true };
                StorageConnection.RescanDisks(StorageConnectionVolParams);
            }
        }

        //http://msdn.microsoft.com/en-us/library/ms995228.aspx
        public static bool IsAdministrator()
        {
            // Checks whether the current Windows identity is in the built-in Administrators role;
            // under UAC a non-elevated process normally returns false.
            System.Security.Principal.WindowsIdentity currentUser = System.Security.Principal.WindowsIdentity.GetCurrent();
            System.Security.Principal.WindowsPrincipal principal = new System.Security.Principal.WindowsPrincipal(currentUser);
            return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }
    }
}
