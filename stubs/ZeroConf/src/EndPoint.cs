// Stand-in for Network.Dns.EndPoint of the mDNS library that 016_Bonjour was written on
// (not served by NuGet): an address of a service and the port it listens on.
using System.Net;

namespace Network.Dns
{
    public class EndPoint
    {
        public EndPoint(IPAddress address, ushort port)
        {
            Address = address;
            Port = port;
        }

        public IPAddress Address { get; private set; }

        public ushort Port { get; private set; }

        public override string ToString()
        {
            return Address + ":" + Port;
        }
    }
}
