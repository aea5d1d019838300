// Stand-in for Network.Dns.DomainName of the mDNS library that 016_Bonjour was written on
// (not served by NuGet): a DNS name in its fully qualified form, ending in '.'.
namespace Network.Dns
{
    /// <summary>
    /// A DNS name such as "array1.local.".
    /// </summary>
    public class DomainName
    {
        private readonly string _name;

        public DomainName(string name)
        {
            _name = name.EndsWith(".") ? name : name + ".";
        }

        public override string ToString()
        {
            return _name;
        }

        public static explicit operator string(DomainName name)
        {
            return name == null ? null : name._name;
        }
    }
}
