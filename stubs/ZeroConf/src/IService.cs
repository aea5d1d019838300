// Stand-in for Network.ZeroConf.IService of the mDNS library that 016_Bonjour was written on
// (not served by NuGet): one service instance as a resolver found it.
using System.Collections.Generic;
using System.Net;
using Network.Dns;

namespace Network.ZeroConf
{
    public interface IService
    {
        /// <summary>Instance name, e.g. "Alvivia Array - grp1".</summary>
        string Name { get; }

        /// <summary>Service type browsed for, e.g. "_ws._tcp".</summary>
        string Protocol { get; }

        /// <summary>Host the SRV record points at, e.g. "array1.local.".</summary>
        DomainName HostName { get; }

        /// <summary>The host's addresses with the service's port.</summary>
        IEnumerable<Network.Dns.EndPoint> Addresses { get; }

        /// <summary>Addresses the answers about this service were sent from.</summary>
        IEnumerable<IPAddress> FromAddresses { get; }

        /// <summary>The TXT record's key/value pairs.</summary>
        IEnumerable<KeyValuePair<string, string>> Properties { get; }

        /// <summary>True once the service said goodbye (TTL 0) or its records expired.</summary>
        bool IsOutDated { get; }

        /// <summary>Stops the resolver from raising further events for this service.</summary>
        void Stop();
    }
}
