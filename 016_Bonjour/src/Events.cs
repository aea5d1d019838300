using System;

namespace Bonjour
{
	// Delegate for the ServiceFound event
	public delegate void _IDNSSDEvents_ServiceFoundEventHandler(
		/* [in] */ DNSSDService browser,
		/* [in] */ DNSSDFlags flags,
		/* [in] */ uint ifIndex,
	    /* [in] */ string serviceName,
	    /* [in] */ string regtype,
	    /* [in] */ string domain
	);

	// Delegate for the ServiceResolved event
	public delegate void _IDNSSDEvents_ServiceResolvedEventHandler(
		/* [in] */ DNSSDService service,
		/* [in] */ DNSSDFlags flags,
		/* [in] */ uint ifIndex,
	    /* [in] */ string fullname,
	    /* [in] */ string hostname,
	    /* [in] */ ushort port,
		/* [in] */ TXTRecord record
	);

	// Delegate for the AddressFound event
	public delegate void _IDNSSDEvents_AddressFoundEventHandler(
		/* [in] */ DNSSDService service,
		/* [in] */ DNSSDFlags flags,
		/* [in] */ uint ifIndex,
	    /* [in] */ string hostname,
		/* [in] */ DNSSDAddressFamily addressFamily,
		/* [in] */ string address,
	    /* [in] */ uint ttl
	);

	// Delegate for the ServiceLost event
	public delegate void _IDNSSDEvents_ServiceLostEventHandler(
		/* [in] */ DNSSDService browser,
		/* [in] */ DNSSDFlags flags,
		/* [in] */ uint ifIndex,
	    /* [in] */ string serviceName,
	    /* [in] */ string regtype,
	    /* [in] */ string domain
	);

	// Delegate for the OperationFailed event
	public delegate void _IDNSSDEvents_OperationFailedEventHandler(
	    /* [in] */ DNSSDService service,
	    /* [in] */ DNSSDError error
	);
}
