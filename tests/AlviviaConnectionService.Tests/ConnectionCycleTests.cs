using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Alvivia.Common.Configuration;
using Alvivia.Common.iSCSI;
using Alvivia.Common.Logging;
using Alvivia.ConnectionService;
using Microsoft.Win32;
using Xunit;

namespace AlviviaConnectionService.Tests
{
    /// <summary>
    /// The connection service's cycle rules on a fresh host stand-in (stubs/WindowsHost). Its targets are
    /// discovered, and its sessions made, through the WMI methods the service itself uses; the discovery
    /// answer comes from a small listener here in place of the array. The host state folder and the
    /// registry (Mono's, moved by MONO_REGISTRY_PATH) are process-wide, so the tests stay in one class.
    /// </summary>
    public class ConnectionCycleTests : IDisposable
    {
        private static readonly ManagementScope Storage = new ManagementScope(@"root\Microsoft\Windows\Storage");
        private readonly HttpListener array = new HttpListener();
        /// <summary>
        /// Volatile because the test thread writes it while the ServeDiscovery thread reads it for
        /// each request.
        /// </summary>
        private volatile string offline;   // a volume the array does not serve now
        /// <summary>
        /// First throws when no up, non-loopback interface has an IPv4 address, so the class can't
        /// be built on such a machine.
        /// </summary>
        private readonly string nic = NetworkInterface.GetAllNetworkInterfaces()
            .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
            .SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(a => a.Address)
            .First(a => a.AddressFamily == AddressFamily.InterNetwork).ToString();

        public ConnectionCycleTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "alvivia-host-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("ALVIVIA_HOST_DIR", dir);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(dir, "registry"));
            Environment.SetEnvironmentVariable("ProgramData", dir);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Environment.SetEnvironmentVariable("ALVIVIA_ARRAY_URL", "http://127.0.0.1:" + port);
            // HttpListener prefixes must end in '/', while ALVIVIA_ARRAY_URL is set without one.
            array.Prefixes.Add("http://127.0.0.1:" + port + "/");
            array.Start();
            new Thread(ServeDiscovery) { IsBackground = true }.Start();
            Log.Initialize();
            new ApplicationData(ApplicationData.DataIssues.FixDataIfMissing);
            // The portal is made at nic on port 3260, the same address and port ServeDiscovery
            // advertises for every target.
            Invoke(new ManagementClass(Storage, new ManagementPath("MSFT_iSCSITargetPortal"), null), "New",
                "TargetPortalAddress", nic, "TargetPortalPortNumber", (ushort)3260);
        }

        public void Dispose()
        {
            // Closing the listener makes the pending GetContext in ServeDiscovery throw, and that
            // thread then returns.
            array.Close();
        }

        /// <summary>Volume-scoped targets vst1..vst3 and the group target, one LUN each.</summary>
        private static string Iqn(string name)
        {
            // For example, Iqn("vst2") gives
            // "iqn.2007-11.com.pelrerix:vst2-v0123456789abcdef.00000002.5f9a", since name.Last()
            // is '2'; "group" maps to one fixed group IQN.
            return name == "group" ? "iqn.2007-11.com.pelrerix:grp-g0123456789abcdef" : "iqn.2007-11.com.pelrerix:" + name + "-v0123456789abcdef.0000000" + name.Last() + ".5f9a";
        }

        private void ServeDiscovery()
        {
            while (array.IsListening)
            {
                HttpListenerContext context;
                try { context = array.GetContext(); } catch (Exception) { return; }
                // Doubled braces are literal braces in string.Format; the serial is i + 1 written
                // as 32 hex digits, so vst2 gets 31 zeros and a 2, and only the group target
                // carries "scope":"group".
                var targets = new[] { "vst1", "vst2", "vst3", "group" }.Select((n, i) => n == offline ? null : string.Format(
                    "{{\"name\":\"{0}\",\"portal\":\"{1}:3260\",{2}\"luns\":[{{\"lun\":0,\"serial\":\"{3:x32}\",\"size\":1073741824,\"volume\":\"{4}\"}}]}}",
                    Iqn(n), nic, n == "group" ? "\"scope\":\"group\"," : "", i + 1, n));
                // Targets mapped to null because they match offline are dropped here, so an
                // offline volume is missing from that answer.
                byte[] body = Encoding.UTF8.GetBytes("{\"group\":{\"name\":\"grp\",\"id\":\"1\"},\"targets\":[" + string.Join(",", targets.Where(t => t != null)) + "]}");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// Arguments come as name/value pairs; an odd count throws when args[i + 1] is read.
        /// </summary>
        private static ManagementBaseObject Invoke(ManagementObject target, string method, params object[] args)
        {
            ManagementBaseObject inParams = target.GetMethodParameters(method);
            for (int i = 0; i < args.Length; i += 2)
            {
                inParams[(string)args[i]] = args[i + 1];
            }
            return target.InvokeMethod(method, inParams, null);
        }

        private void Login(string name, int sessions, string portal = null)
        {
            for (int i = 0; i < sessions; i++)
            {
                Invoke(new ManagementClass(Storage, new ManagementPath("MSFT_iSCSITarget"), null), "Connect", "NodeAddress", Iqn(name),
                    "TargetPortalAddress", portal ?? nic, "IsMultipathEnabled", true);
            }
        }

        /// <summary>
        /// The portal defaults to nic, so Sessions("vst2") leaves out the session made through
        /// 192.0.2.250.
        /// </summary>
        private int Sessions(string name, string portal = null)
        {
            return new ManagementObjectSearcher(Storage, new ObjectQuery("SELECT * FROM MSFT_iSCSISession")).Get()
                .Cast<ManagementBaseObject>().Count(s => (string)s["TargetNodeAddress"] == Iqn(name) && (string)s["TargetPortalAddress"] == (portal ?? nic));
        }

        [Fact]
        public void CycleLogsInMissingAndLogsOutInvalidAndExtraSessions()
        {
            // Before the service starts, vst1 has one session too few, vst2 has a session on a
            // portal it does not have, and vst3 has one session too many.
            Login("vst1", 1);
            Login("vst2", 2);
            Login("vst2", 1, "192.0.2.250");   // a portal the target does not have
            Login("vst3", 3);

            // The service as the console server; it runs its first cycle at once (after a boot: after
            // one wait interval).
            var start = new ProcessStartInfo("mono", "\"" + new Uri(typeof(ConnectionServiceCore).Assembly.CodeBase).LocalPath + "\" /Server") { UseShellExecute = false };
            using (Process server = Process.Start(start))
            {
                // Polls every 100 ms, up to 2400 times (about four minutes), until all three
                // expected counts hold, then kills the server; the asserts below report whichever
                // count was not reached.
                for (int i = 0; i < 2400 && !(Sessions("vst1") == 2 && Sessions("vst2", "192.0.2.250") == 0 && Sessions("vst3") == 2); i++)
                {
                    Thread.Sleep(100);
                }
                server.Kill();
            }

            Assert.Equal(2, Sessions("vst1"));    // optimal count with one initiator port: 2
            Assert.Equal(2, Sessions("vst2"));
            Assert.Equal(0, Sessions("vst2", "192.0.2.250"));
            Assert.Equal(2, Sessions("vst3"));    // at most one extra session goes per cycle
        }

        [Theory]
        [InlineData("vst1", "m*a", 3, 6)]     // volume-scoped: initiator ports x arrays, at least 2 x arrays for one port
        [InlineData("vst1", "a", 3, 3)]       // snapshot policy "a": one path per array
        [InlineData("vst1", "m*a", 5, 8)]     // clamped to MaxConnectionCountVST
        [InlineData("group", "m*a", 3, 2)]    // group-scoped: one per initiator/portal pair, at least MinConnectionCount
        public void ConnectionLimitFollowsTheTargetType(string name, string policy, int arrayCount, int expected)
        {
            // After login, the array count the array reports is overwritten on every disk with the
            // case's value, so the computed limit depends only on policy, array count and the
            // initiator ports found here.
            Login(name, 1);
            int total;
            ConnectedTarget target = ConnectedTarget.BuildConnectedTargetList(out total)[Iqn(name)];
            target.GetArrayInformation();
            target._DiskDevices.ForEach(d => d.ArrayCount = arrayCount);
            Dictionary<string, InitiatorPort> ports;
            InitiatorPort.GetInitiatorPorts(null, out ports);

            var appData = new ApplicationData(ApplicationData.DataIssues.FixDataIfMissing);
            Assert.Equal(expected, target.CalculateConnectionLimits(target.GetItorPortsWithAccessToTargetPortals(ports), appData, policy));
        }

        [Fact]
        public void StaleReconnectingSessionsGoOnePerCycleOnceOlderThanTheBadSessionLifetime()
        {
            Login("vst2", 2);
            int total;
            ConnectedTarget target = ConnectedTarget.BuildConnectedTargetList(out total)[Iqn("vst2")];
            target.TargetSessions.ForEach(x => x.Connections.Clear());   // the initiator reports both as reconnecting
            var service = new ConnectionServiceCore(false);
            MethodInfo removeStale = typeof(ConnectionServiceCore).GetMethod("RemoveStaleReconnectingSessions", BindingFlags.Instance | BindingFlags.NonPublic);

            // The private method is expected to report both sessions as reconnecting.
            Assert.Equal(2, typeof(ConnectionServiceCore).GetMethod("UpdateReconnectingSessions", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, new object[] { target }));
            // With a one-hour lifetime neither session just recorded is old enough, so both stay;
            // with a zero lifetime only one of the two is removed.
            removeStale.Invoke(service, new object[] { target, 30, TimeSpan.FromHours(1), 1 });
            Assert.Equal(2, Sessions("vst2"));
            removeStale.Invoke(service, new object[] { target, 30, TimeSpan.Zero, 1 });
            Assert.Equal(1, Sessions("vst2"));
        }

        [Fact]
        public void SessionWithoutTheTargetsDiskIsReplacedOnceOlderThanTheBadSessionLifetime()
        {
            Login("vst1", 1);
            offline = "vst1";    // a login while the volume is offline presents no disk
            // Offline is cleared right after, so only the second login took place while discovery
            // left vst1 out.
            Login("vst1", 1);
            offline = null;
            int total;
            ConnectedTarget target = ConnectedTarget.BuildConnectedTargetList(out total)[Iqn("vst1")];
            target.GetArrayInformation();
            Dictionary<string, InitiatorPort> ports;
            InitiatorPort.GetInitiatorPorts(null, out ports);
            target.CategorizeCurrentConnections(target.GetItorPortsWithAccessToTargetPortals(ports), null);
            var service = new ConnectionServiceCore(false);
            Func<string, MethodInfo> method = name => typeof(ConnectionServiceCore).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);

            // Reflection writes the out argument back into args[1], which then holds the sessions
            // found without a disk.
            var args = new object[] { target, null };
            var withDisk = (List<WindowsBridge.TargetSession>)method("GetValidPathsWithDiskDevices").Invoke(service, args);
            Assert.Single(withDisk);
            Assert.Single((List<WindowsBridge.TargetSession>)args[1]);
            method("UpdateGlobalSessionsWithDiskMinus1Devices").Invoke(service, new[] { target, withDisk, args[1] });
            method("RemoveStaleDiskMinus1Sessions").Invoke(service, new object[] { target, 30, TimeSpan.FromHours(1) });
            Assert.Equal(2, Sessions("vst1"));
            method("RemoveStaleDiskMinus1Sessions").Invoke(service, new object[] { target, 30, TimeSpan.Zero });
            Assert.Equal(1, Sessions("vst1"));
            // Exactly one session-to-disk link remains, that of the session that kept its disk.
            Assert.Single(new ManagementObjectSearcher(Storage, new ObjectQuery("SELECT * FROM MSFT_iSCSISessionToDisk")).Get().Cast<ManagementBaseObject>());
        }

        [Theory]
        [InlineData(180, 9)]      // the driver's PDO remove period, three times, in minutes
        [InlineData(20, 6)]       // never below the default lifetime
        [InlineData(null, 6)]
        public void BadSessionLifetimeComesFromThePdoRemovePeriod(int? pdoRemovePeriodSeconds, int minutes)
        {
            // The key lands in Mono's registry under this test's folder; DeleteValue with false
            // does not throw when the value is already missing.
            using (RegistryKey parameters = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\PeltaNo\Parameters"))
            {
                if (pdoRemovePeriodSeconds.HasValue)
                    parameters.SetValue("PDORemovePeriod", pdoRemovePeriodSeconds.Value);
                else
                    parameters.DeleteValue("PDORemovePeriod", false);
            }
            // For example, 180 s times three is 540 s, or 9 minutes; 20 s gives 1 minute, which is
            // raised to the 6-minute default, as is a missing value.
            var lifetime = (TimeSpan)typeof(ConnectionServiceCore).GetMethod("GetBadSessionLifetime", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(new ConnectionServiceCore(false), null);
            Assert.Equal(TimeSpan.FromMinutes(minutes), lifetime);
        }
    }
}
