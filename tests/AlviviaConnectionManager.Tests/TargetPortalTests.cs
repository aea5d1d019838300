using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Alvivia.Common.iSCSI;
using Alvivia.ConnectionManager;
using Xunit;

namespace AlviviaConnectionManager.Tests
{
    /// <summary>
    /// Add... of a discovery portal with an initiator IP chosen in the dialog (MainWindow
    /// AddSendTargetPortal -> AddTargetPortal), on a fresh host stand-in.
    /// </summary>
    public class TargetPortalTests
    {
        [Fact]
        public void PortalWithAChosenInitiatorIpIsAddedFromThatIp()
        {
            string dir = Path.Combine(Path.GetTempPath(), "alvivia-host-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("ALVIVIA_HOST_DIR", dir);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(dir, "registry"));
            // Binding port 0 lets the system pick a free port; the listener is stopped at once so
            // that HttpListener can take that port for the array's URL.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            Environment.SetEnvironmentVariable("ALVIVIA_ARRAY_URL", url);
            using (var array = new HttpListener())
            {
                // the array's discovery answer: no targets
                array.Prefixes.Add(url);
                array.Start();
                // The background thread answers exactly one request with "{}" and then ends;
                // IsBackground keeps it from holding the test process open.
                new Thread(() => { var c = array.GetContext(); c.Response.OutputStream.Write(new[] { (byte)'{', (byte)'}' }, 0, 2); c.Response.Close(); }) { IsBackground = true }.Start();

                Dictionary<string, InitiatorPort> ports;
                InitiatorPort.GetInitiatorPorts(null, out ports);
                // The first initiator port's IPv4 address serves both as the published service's
                // address and as the chosen initiator IP, so the portal row's
                // InitiatorPortalAddress must equal it.
                InitiatorPort chosen = ports.Values.First();
                string ip = chosen.IpV4Address.ToString();
                var portal = new TargetPortal(new PublishedService(new IpAddress(ip, false), true), ip, chosen.Port);

                Assert.Equal(WindowsBridge.IscsiError.NONE, WindowsBridge.AddSendTargetPortal(portal.InitiatorName, portal.IPAddress, portal.InitiatorPort));
                ManagementBaseObject row = new ManagementObjectSearcher(@"root\Microsoft\Windows\Storage", "SELECT * FROM MSFT_iSCSITargetPortal").Get().Cast<ManagementBaseObject>().Single();
                Assert.Equal(ip, row["InitiatorPortalAddress"]);
            }
        }

        [Fact]
        public void PortalsInAddressOrderStayInOrderWhenSorted()
        {
            var svc = new PublishedService(new IpAddress("10.0.0.1", false), true);
            var first = new TargetPortal(svc, "10.0.0.1");
            var second = new TargetPortal(svc, "10.0.0.2");
            var portals = new List<TargetPortal> { first, second };

            portals.Sort();

            // Assert.Same checks identity, so the list must hold the very objects, in their
            // original order, after Sort.
            Assert.Same(first, portals[0]);
            Assert.Same(second, portals[1]);
        }
    }
}
