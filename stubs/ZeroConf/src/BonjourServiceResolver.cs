// Stand-in for Network.Bonjour.BonjourServiceResolver of the mDNS library that 016_Bonjour was
// written on (not served by NuGet). It hands on to Makaretu.Dns.Multicast: Resolve opens an mDNS
// listener on one network interface, asks for the PTR records of the service type, and builds one
// IService per instance from the PTR, SRV, TXT and A records the answers carry.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using Makaretu.Dns;
using Network.ZeroConf;

namespace Network.Bonjour
{
    public class BonjourServiceResolver : IDisposable
    {
        /// <summary>Raised when an instance is complete (host, port, address and TXT known).</summary>
        public event Action<IService> ServiceFound;

        /// <summary>Raised when an instance says goodbye (PTR with TTL 0).</summary>
        public event Action<IService> ServiceRemoved;

        private readonly object _lock = new object();
        private readonly Dictionary<Makaretu.Dns.DomainName, Service> _services = new Dictionary<Makaretu.Dns.DomainName, Service>();
        private readonly Dictionary<Makaretu.Dns.DomainName, HashSet<IPAddress>> _hostAddresses = new Dictionary<Makaretu.Dns.DomainName, HashSet<IPAddress>>();
        private MulticastService _mdns;
        private Makaretu.Dns.DomainName _serviceType;
        private string _protocol;
        private bool _disposed;

        /// <summary>
        /// Browses for protocol (e.g. "_ws._tcp") in the .local domain on the interface with this
        /// IPv4 interface index; 0 means every interface that is up.
        /// </summary>
        public void Resolve(string protocol, int interfaceIndex)
        {
            _protocol = protocol.TrimEnd('.');
            _serviceType = new Makaretu.Dns.DomainName(_protocol.EndsWith(".local") ? _protocol : _protocol + ".local");
            _mdns = new MulticastService(nics => nics.Where(nic => interfaceIndex == 0 || _ipv4Index(nic) == interfaceIndex));
            _mdns.UseIpv6 = false;
            _mdns.AnswerReceived += _answerReceived;
            _mdns.Start();
            _mdns.SendQuery(_serviceType, DnsClass.IN, DnsType.PTR);
        }

        public void Dispose()
        {
            lock (_lock)
            {
                _disposed = true;
            }
            if (_mdns != null)
            {
                _mdns.AnswerReceived -= _answerReceived;
                _mdns.Dispose();
                _mdns = null;
            }
        }

        private static int _ipv4Index(NetworkInterface nic)
        {
            try
            {
                var props = nic.GetIPProperties().GetIPv4Properties();
                return props == null ? -1 : props.Index;
            }
            catch (NetworkInformationException)
            {
                return -1;
            }
        }

        private void _answerReceived(object sender, MessageEventArgs e)
        {
            var found = new List<Service>();
            var removed = new List<Service>();
            var queries = new List<Makaretu.Dns.DomainName>();
            var records = e.Message.Answers.Concat(e.Message.AdditionalRecords).ToList();

            lock (_lock)
            {
                if (_disposed)
                {
                    return;
                }
                foreach (var address in records.OfType<AddressRecord>())
                {
                    HashSet<IPAddress> addresses;
                    if (!_hostAddresses.TryGetValue(address.Name, out addresses))
                    {
                        addresses = new HashSet<IPAddress>();
                        _hostAddresses[address.Name] = addresses;
                    }
                    addresses.Add(address.Address);
                }

                var touched = new HashSet<Service>();
                foreach (var ptr in records.OfType<PTRRecord>().Where(r => r.Name == _serviceType))
                {
                    Service service;
                    if (!_services.TryGetValue(ptr.DomainName, out service))
                    {
                        if (ptr.TTL == TimeSpan.Zero)
                        {
                            continue;
                        }
                        service = new Service(this, ptr.DomainName.Labels[0], _protocol);
                        _services[ptr.DomainName] = service;
                    }
                    if (ptr.TTL == TimeSpan.Zero)
                    {
                        service.IsOutDated = true;
                        _services.Remove(ptr.DomainName);
                        removed.Add(service);
                        continue;
                    }
                    touched.Add(service);
                }
                foreach (var srv in records.OfType<SRVRecord>())
                {
                    Service service;
                    if (_services.TryGetValue(srv.Name, out service))
                    {
                        service.Target = srv.Target;
                        service.Port = srv.Port;
                        touched.Add(service);
                    }
                }
                foreach (var txt in records.OfType<TXTRecord>())
                {
                    Service service;
                    if (_services.TryGetValue(txt.Name, out service))
                    {
                        service.SetProperties(txt.Strings);
                        touched.Add(service);
                    }
                }
                foreach (var entry in _services)
                {
                    var service = entry.Value;
                    if (service.Target != null && _hostAddresses.ContainsKey(service.Target) && records.OfType<AddressRecord>().Any(a => a.Name == service.Target))
                    {
                        touched.Add(service);
                    }
                    if (!touched.Contains(service))
                    {
                        continue;
                    }
                    service.AddFromAddress(e.RemoteEndPoint.Address);
                    if (service.Target == null || service.PropertyList == null)
                    {
                        // The answer named the instance only: ask for its SRV and TXT records.
                        queries.Add(entry.Key);
                    }
                    else if (!_hostAddresses.ContainsKey(service.Target))
                    {
                        queries.Add(service.Target);
                    }
                    else if (!service.Stopped)
                    {
                        service.SetAddresses(_hostAddresses[service.Target]);
                        found.Add(service);
                    }
                }
            }

            foreach (var name in queries)
            {
                _mdns?.SendQuery(name, DnsClass.IN, DnsType.ANY);
            }
            foreach (var service in removed)
            {
                ServiceRemoved?.Invoke(service);
            }
            foreach (var service in found)
            {
                ServiceFound?.Invoke(service);
            }
        }

        /// <summary>
        /// One service instance as put together from the answers.
        /// </summary>
        private class Service : IService
        {
            private readonly BonjourServiceResolver _resolver;
            private readonly HashSet<IPAddress> _fromAddresses = new HashSet<IPAddress>();
            private List<Network.Dns.EndPoint> _addresses = new List<Network.Dns.EndPoint>();

            public Service(BonjourServiceResolver resolver, string name, string protocol)
            {
                _resolver = resolver;
                Name = name;
                Protocol = protocol;
            }

            public string Name { get; private set; }
            public string Protocol { get; private set; }
            public Makaretu.Dns.DomainName Target { get; set; }
            public ushort Port { get; set; }
            public List<KeyValuePair<string, string>> PropertyList { get; private set; }
            public bool Stopped { get; private set; }
            public bool IsOutDated { get; set; }

            public Network.Dns.DomainName HostName
            {
                get { return Target == null ? null : new Network.Dns.DomainName(Target.ToString()); }
            }

            public IEnumerable<Network.Dns.EndPoint> Addresses
            {
                get { lock (_resolver._lock) { return _addresses.ToList(); } }
            }

            public IEnumerable<IPAddress> FromAddresses
            {
                get { lock (_resolver._lock) { return _fromAddresses.ToList(); } }
            }

            public IEnumerable<KeyValuePair<string, string>> Properties
            {
                get { return PropertyList; }
            }

            /// <summary>
            /// TXT strings are "key=value"; a key without '=' is a boolean attribute that is
            /// present, and stands as "true" (RFC 6763, 6.4).
            /// </summary>
            public void SetProperties(IEnumerable<string> strings)
            {
                var properties = new List<KeyValuePair<string, string>>();
                foreach (var s in strings)
                {
                    int equals = s.IndexOf('=');
                    if (equals == 0 || s.Length == 0)
                    {
                        continue;
                    }
                    properties.Add(equals < 0
                        ? new KeyValuePair<string, string>(s, "true")
                        : new KeyValuePair<string, string>(s.Substring(0, equals), s.Substring(equals + 1)));
                }
                PropertyList = properties;
            }

            public void SetAddresses(IEnumerable<IPAddress> addresses)
            {
                _addresses = addresses.Select(a => new Network.Dns.EndPoint(a, Port)).ToList();
            }

            public void AddFromAddress(IPAddress address)
            {
                _fromAddresses.Add(address);
            }

            public void Stop()
            {
                lock (_resolver._lock)
                {
                    Stopped = true;
                }
            }
        }
    }
}
