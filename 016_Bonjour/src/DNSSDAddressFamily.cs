namespace Bonjour
{
	/// <summary>
	/// Address families used when looking up host addresses.
	/// </summary>
	public enum DNSSDAddressFamily
	{
		/// <summary>
		/// IPv4 address
		/// </summary>
		kDNSSDAddressFamily_IPv4 = 1,

		/// <summary>
		/// IPv6 address
		/// </summary>
		kDNSSDAddressFamily_IPv6 = 2
	}
}
