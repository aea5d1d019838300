namespace Bonjour
{
	/// <summary>
	/// Definition of the DNSSDService interface, which defines
	/// service invocations.
	/// </summary>
	public interface DNSSDService
	{
		/// <summary>
		/// Results arrive through eventManager's events, each passing back the DNSSDService that
		/// produced them.
		/// </summary>
		DNSSDService Browse(DNSSDFlags flags, uint interfaceIndex, string regtype, string domain, DNSSDEventManager eventManager);
		DNSSDService Resolve(DNSSDFlags flags, uint ifIndex, string serviceName, string regtype, string domain, DNSSDEventManager eventManager);
		DNSSDService GetAddrInfo(DNSSDFlags flags, uint ifIndex, DNSSDAddressFamily addressFamily, string hostname, DNSSDEventManager eventManager);
		void Stop();
	}
}
