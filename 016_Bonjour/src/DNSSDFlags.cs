namespace Bonjour
{
	/// <summary>
	/// Various bitflags for things like Browse, Register, and Resolve.
	/// </summary>
	public enum DNSSDFlags
	{
		/// <summary>
		/// MoreComing indicates to a callback that at least one more result is
		/// queued and will be delivered following immediately after this one.
		/// </summary>
		kDNSSDFlagsMoreComing = 0x1,
		
		/// <summary>
		/// Despite its name, Default is bit 0x4, not zero. No member equals 0, so passing no flags
		/// takes (DNSSDFlags)0.
		/// </summary>
		kDNSSDFlagsDefault = 0x4, 
		
		/// <summary>
		/// Each member is a single bit and 0x2 is unused, so members combine with |, for example
		/// MoreComing | Shared is 0x11.
		/// </summary>
		kDNSSDFlagsNoAutoRename = 0x8,
		
		/// <summary>
		/// This name may be registered by multiple applications.
		/// </summary>
		kDNSSDFlagsShared = 0x10,
		
		/// <summary>
		/// This name should be registered by exactly one application.
		/// </summary>
		kDNSSDFlagsUnique = 0x20,
		
		/// <summary>
		/// Flag for specifying domain enumeration
		/// </summary>
		kDNSSDFlagsBrowseDomains = 0x40,
		
		/// <summary>
		/// Flag for specifying domain enumeration
		/// </summary>
		kDNSSDFlagsRegistrationDomains = 0x80,
		
		/// <summary>
		/// NOTE: Starting with Leopard, kDNSServiceFlagsMoreComing should be used instead
	    /// (to get the correct batching behavior, and to enable a client to do client-side
	    /// deduplication of results, if it wishes). Use of kDNSServiceFlagsLongLivedQuery
	    /// is no longer necessary.
		/// </summary>
		kDNSSDFlagsLongLivedQuery = 0x100,
		
		kDNSSDFlagsAllowRemoteQuery = 0x200,
		
		kDNSSDFlagsForceMulticast = 0x400,
		
		kDNSSDFlagsForce = 0x800,
		
		/// <summary>
		/// Indicates that a query should return information about intermediate CNAME/DNAME
		/// results, not just the final address
		/// </summary>
		kDNSSDFlagsReturnIntermediates = 0x1000,
		
		kDNSSDFlagsNonBrowsable = 0x2000
	}
}
