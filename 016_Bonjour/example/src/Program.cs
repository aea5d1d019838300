using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Alvivia.Common.Logging;
using Bonjour;
using Makaretu.Dns;

namespace Bonjour.Example
{
    /// <summary>
    /// Browses "_ws._tcp" for arrays the way the Connection Manager does (Browse, then Resolve on
    /// each service found, then GetAddrInfo on the resolved host) and prints every event.
    /// Usage: BonjourExample [--seconds N] [--advertise "Alvivia Array - NAME"]... [--txt KEY=VALUE]...
    /// Each --advertise publishes one service on this machine with the given TXT pairs.
    /// </summary>
    public static class Program
    {
        private const string ServiceType = "_ws._tcp";

        public static int Main(string[] args)
        {
            int seconds = 15;
            var advertise = new List<string>();
            var txt = new List<string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--seconds") seconds = int.Parse(args[i + 1]);
                else if (args[i] == "--advertise") advertise.Add(args[i + 1]);
                else if (args[i] == "--txt") txt.Add(args[i + 1]);
                else { Console.Error.WriteLine("unknown option {0}", args[i]); return 2; }
            }
            Log.Initialize();

            var sd = new ServiceDiscovery();
            var profiles = new List<ServiceProfile>();
            foreach (var name in advertise)
            {
                // Port 5392 is the array's REST port; the host name is the last word of the name.
                var profile = new ServiceProfile(name, ServiceType, 5392);
                var host = new Makaretu.Dns.DomainName(name.Split(' ').Last().ToLowerInvariant() + ".local");
                profile.HostName = host;
                profile.Resources.OfType<SRVRecord>().First().Target = host;
                foreach (var a in profile.Resources.OfType<AddressRecord>()) a.Name = host;
                foreach (var pair in txt)
                {
                    var kv = pair.Split(new[] { '=' }, 2);
                    profile.AddProperty(kv[0], kv.Length > 1 ? kv[1] : "");
                }
                sd.Advertise(profile);
                profiles.Add(profile);
                Console.WriteLine("advertised '{0}' ({1}) on {2}", name, ServiceType, host);
            }

            DNSSDService service = DNSSDServiceFactory.getInstance();
            DNSSDEventManager events = DNSSDEventManagerFactory.getInstance();
            events.ServiceFound += (browser, flags, ifIndex, serviceName, regtype, domain) =>
            {
                Console.WriteLine("found    '{0}' type {1} host {2} index {3}", serviceName, regtype, domain, ifIndex);
                service.Resolve(0, ifIndex, serviceName, regtype, domain, events);
            };
            events.ServiceResolved += (svc, flags, ifIndex, fullname, hostname, port, record) =>
            {
                var pairs = new List<string>();
                for (uint i = 0; i < record.GetCount(); i++)
                {
                    var key = record.GetKeyAtIndex(i);
                    pairs.Add(key + "=" + record.GetValueForKey(key));
                }
                pairs.Sort(StringComparer.Ordinal);
                Console.WriteLine("resolved '{0}' host {1} port {2} txt {3}", fullname, hostname, port, string.Join(" ", pairs));
                service.GetAddrInfo(0, ifIndex, DNSSDAddressFamily.kDNSSDAddressFamily_IPv4, hostname, events);
            };
            events.AddressFound += (svc, flags, ifIndex, hostname, family, address, ttl) =>
                Console.WriteLine("address  {0} {1}", hostname, address);
            events.ServiceLost += (browser, flags, ifIndex, serviceName, regtype, domain) =>
                Console.WriteLine("lost     '{0}'", serviceName);
            events.OperationFailed += (svc, error) => Console.WriteLine("failed   {0}", error);

            service.Browse(DNSSDFlags.kDNSSDFlagsForceMulticast, 0, ServiceType, null, events);
            Thread.Sleep(TimeSpan.FromSeconds(seconds));

            // A goodbye for each advertised service lets the browser report it lost before it stops.
            foreach (var profile in profiles) sd.Unadvertise(profile);
            Thread.Sleep(1000);
            service.Stop();
            sd.Dispose();
            Console.WriteLine("stopped");
            return 0;
        }
    }
}
