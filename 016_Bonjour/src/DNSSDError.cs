namespace Bonjour
{
	/// <summary>
	/// DNSSD-specific error codes.
	/// </summary>
	public enum DNSSDError
	{
		/// <summary>
		/// Every failure code is negative, running from -65537 down to -65567, and only NoError is
		/// zero, so a sign test separates success from failure. The values are assigned explicitly,
		/// so changing a number changes which name an incoming code maps to.
		/// </summary>
		kDNSSDError_PollingMode = -65567,

		/// <summary>
		/// No Router Present
		/// </summary>
	    kDNSSDError_NoRouter = -65566,

	    kDNSSDError_NATPortMappingDisabled = -65565,
		
	    kDNSSDError_NATPortMappingUnsupported = -65564,
		
		/// <summary>
		/// mDNSResponder not running
		/// </summary>
	    kDNSSDError_ServiceNotRunning = -65563,
		
		/// <summary>
		/// Transient failure: please retry
		/// </summary>
	    kDNSSDError_Transient = -65562,
		
		/// <summary>
		/// Signed response didn't have a matching key
		/// </summary>
	    kDNSSDError_BadKey = -65561,
		
		/// <summary>
		/// Signed response had a bad signature
		/// </summary>
	    kDNSSDError_BadSig = -65560,
		
		/// <summary>
		/// Signed response had a bad time (see DNS Extensions spec, Section 7.3)
		/// </summary>
	    kDNSSDError_BadTime = -65559,

	    kDNSSDError_DoubleNAT = -65558,
		
	    kDNSSDError_NATTraversal = -65557,
		
	    kDNSSDError_NoSuchKey = -65556,

		/// <summary>
		/// Not authorized to make this request
		/// </summary>
	    kDNSSDError_NoAuth = -65555,
	    
	    /// <summary>
	    /// -65546 has no member, so cast to this enum it stays an unnamed value whose ToString is
	    /// the number.
	    /// </summary>
	    kDNSSDError_NoSuchRecord = -65554,
	    
		/// <summary>
		/// Request was refused
		/// </summary>
		kDNSSDError_Refused = -65553,
	    
		/// <summary>
		/// An invalid interface index was given
		/// </summary>
	    kDNSSDError_BadInterfaceIndex = -65552,
		
		/// <summary>
		/// Mismatched client version
		/// </summary>
	    kDNSSDError_Incompatible = -65551,
		
		/// <summary>
		/// Firewall is on and rejecting the operation
		/// </summary>
	    kDNSSDError_Firewall = -65550,
		
		/// <summary>
		/// An invalid argument was given to the API
		/// </summary>
	    kDNSSDError_Invalid = -65549,
		
		/// <summary>
		/// Name is already registered and cannot be renamed
		/// </summary>
	    kDNSSDError_NameConflict = -65548,
		
		/// <summary>
		/// Name is already registered for the given recordtype
		/// </summary>
	    kDNSSDError_AlreadyRegistered = -65547,
		
		/// <summary>
		/// Library has not been initialized
		/// </summary>
	    kDNSSDError_NotInitialized = -65545,
		
		/// <summary>
		/// Operation not supported
		/// </summary>
	    kDNSSDError_Unsupported = -65544,
		
		/// <summary>
		/// Some internal flag value was out of range or inconsistent
		/// </summary>
	    kDNSSDError_BadFlags = -65543,
		
		/// <summary>
		/// Internal state check failed
		/// </summary>
	    kDNSSDError_BadState = -65542,
		
		/// <summary>
		/// Invalid service or query reference, or service/query already stopped by call
	    /// to DNSServiceRefDeallocate/mDNS_StopQuery
		/// </summary>
	    kDNSSDError_BadReference = -65541,
		
		/// <summary>
		/// Bad parameter value
		/// </summary>
	    kDNSSDError_BadParam = -65540,
		
		/// <summary>
		/// Out of memory
		/// </summary>
		kDNSSDError_NoMemory = -65539,
		
		/// <summary>
		/// Indicates a lookup failed because the given domain does not exist
		/// </summary>
		kDNSSDError_NoSuchName = -65538,
		
		/// <summary>
		/// Library error
		/// </summary>
		kDNSSDError_Unknown = -65537,
		
		/// <summary>
		/// No error - operation succeeded
		/// </summary>
		kDNSSDError_NoError = 0
	}
}
