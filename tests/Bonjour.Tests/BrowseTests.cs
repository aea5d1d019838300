/*
 * Tests the Bonjour browsing client in two ways. The first test runs the example program inside
 * its own network namespace through netns.sh and checks the lines it prints for two services it
 * advertises itself. The other tests drive DNSSDServiceClass directly: _browseAndFind starts a
 * browse and feeds the browser a fixed ArrayService through its private bsr_ServiceFound handler,
 * so no network is used. After that, Resolve and GetAddrInfo must raise events carrying the
 * request objects they returned, and a browse after Stop must find the array again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using Bonjour;
using Network.Dns;
using Network.ZeroConf;
using Xunit;

namespace Bonjour.Tests
{
    public class BrowseTests
    {
        /// <summary>
        /// The example browses "_ws._tcp" as the Connection Manager does (Browse, Resolve on each
        /// service found, GetAddrInfo on the resolved host), inside a network namespace of its own
        /// (stubs/ZeroConf/netns.sh), against two services it advertises itself.
        /// </summary>
        [Fact]
        public void BrowseResolvesOnlyArraysWithTheirTxtRecordAndAddress()
        {
            // Starts from the test binaries' folder and walks up parent folders until the one
            // holding stubs/ZeroConf/netns.sh is reached.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string repo = bin;
            while (!File.Exists(Path.Combine(repo, "stubs/ZeroConf/netns.sh")))
            {
                repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            }
            string exe = Path.Combine(bin, "BonjourExample.exe");
            // Paths are quoted for sh. Each --txt pair is given to the example for the TXT record
            // it advertises, and --seconds 5 gives it a set time to run.
            var psi = new ProcessStartInfo("sh",
                "\"" + Path.Combine(repo, "stubs/ZeroConf/netns.sh") + "\" mono \"" + exe + "\" --seconds 5" +
                " --advertise \"Alvivia Array - grp1\" --advertise \"Other Printer - p1\"" +
                " --txt Role=Leader --txt Group_Name=grp1 --txt Discovery_Ip=169.254.77.1")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            string output;
            using (var p = Process.Start(psi))
            {
                // Standard output is read to the end before WaitForExit, so the child cannot block
                // on a full pipe while the test waits for it to exit.
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // The captured output is the assertion message, so a failing run shows what the
                // example printed.
                Assert.True(p.ExitCode == 0, output);
            }

            Assert.Contains("found    'Alvivia Array - grp1' type _ws._tcp host grp1.local.", output);
            // The TXT pairs are expected as Discovery_Ip, Group_Name, Role, which is sorted order
            // rather than the order the --txt arguments gave them.
            Assert.Contains("resolved 'Alvivia Array - grp1' host grp1 port 5392 txt Discovery_Ip=169.254.77.1 Group_Name=grp1 Role=Leader", output);
            Assert.Contains("address  grp1 169.254.77.1", output);
            Assert.Contains("lost     'Alvivia Array - grp1'", output);
            // The example's own line announcing that it advertised the printer is cut out first,
            // so any other mention of it fails the test.
            Assert.DoesNotContain("Other Printer", output.Replace("advertised 'Other Printer - p1'", ""));
        }
    
        /// <summary>
        /// An array as a resolver hands it to the browser: grp1.local. at 169.254.77.1, port 5392.
        /// </summary>
        private class ArrayService : IService
        {
            public string Name { get { return "Alvivia Array - grp1"; } }
            public string Protocol { get { return "_ws._tcp"; } }
            public DomainName HostName { get { return new DomainName("grp1.local."); } }
            public IEnumerable<Network.Dns.EndPoint> Addresses { get { return new[] { new Network.Dns.EndPoint(IPAddress.Parse("169.254.77.1"), 5392) }; } }
            public IEnumerable<IPAddress> FromAddresses { get { return new[] { IPAddress.Parse("169.254.77.1") }; } }
            public IEnumerable<KeyValuePair<string, string>> Properties { get { return new[] { new KeyValuePair<string, string>("Role", "Leader") }; } }
            public bool IsOutDated { get { return false; } }
            public void Stop() { }
        }

        /// <summary>
        /// Browses and hands the browser the array the way its resolvers do; true once it is found.
        /// </summary>
        private static bool _browseAndFind(DNSSDServiceClass browser, DNSSDEventManagerClass events)
        {
            var found = new ManualResetEvent(false);
            events.ServiceFound += (b, flags, ifIndex, serviceName, regtype, domain) => found.Set();
            browser.Browse(0, 0, "_ws._tcp", null, events);
            // Calls the browser's private found handler by reflection, handing it the service the
            // way a resolver would.
            typeof(DNSSDServiceClass).GetMethod("bsr_ServiceFound", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(browser, new object[] { new ArrayService() });
            // Returns false if ServiceFound is not raised within 5 seconds.
            return found.WaitOne(5000);
        }

        [Fact]
        public void ResolvedAndAddressEventsCarryTheServiceTheirRequestReturned()
        {
            var browser = new DNSSDServiceClass();
            var events = new DNSSDEventManagerClass();
            var resolved = new ManualResetEvent(false);
            var addressed = new ManualResetEvent(false);
            DNSSDService resolvedBy = null, addressedBy = null;
            events.ServiceResolved += (svc, flags, ifIndex, fullname, hostname, port, record) => { resolvedBy = svc; resolved.Set(); };
            events.AddressFound += (svc, flags, ifIndex, hostname, family, address, ttl) => { addressedBy = svc; addressed.Set(); };
            Assert.True(_browseAndFind(browser, events));
            DNSSDService resolver = browser.Resolve(0, 0, "Alvivia Array - grp1", "_ws._tcp", null, events);
            Assert.True(resolved.WaitOne(5000));
            DNSSDService query = browser.GetAddrInfo(0, 0, DNSSDAddressFamily.kDNSSDAddressFamily_IPv4, "grp1", events);
            Assert.True(addressed.WaitOne(5000));
            browser.Stop();
            // Assert.Same requires the exact object that Resolve returned, not just an equal one.
            Assert.Same(resolver, resolvedBy);
            Assert.Same(query, addressedBy);
        }

        [Fact]
        public void BrowseAfterStopFindsArraysAgain()
        {
            var browser = new DNSSDServiceClass();
            var events = new DNSSDEventManagerClass();
            Assert.True(_browseAndFind(browser, events));
            // The browser is stopped before the assertion, so a failure does not leave the second
            // browse running.
            browser.Stop();
            bool foundAgain = _browseAndFind(browser, events);
            browser.Stop();
            Assert.True(foundAgain);
        }
    }
}
