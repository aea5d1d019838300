using System;

namespace Bonjour
{
	/// <summary>
	/// Constants for specifying which RRTypes should be handled during service enumeration
	/// </summary>
	public enum DNSSDRRType
	{
		/// <summary>
		/// Host address
		/// </summary>
		kDNSSDType_A = 1,
		
		/// <summary>
		/// Authoritative name server
		/// </summary>
		kDNSSDType_NS,

		/// <summary>
		/// Mail destination (deprecated)
		/// </summary>
		kDNSSDType_MD,

		/// <summary>
		/// Mail forwarder (deprecated)
		/// </summary>
	    kDNSSDType_MF,

		/// <summary>
		/// Canonical name for an alias
		/// </summary>
		kDNSSDType_CNAME,

		/// <summary>
		/// Zone authority marker
		/// </summary>
		kDNSSDType_SOA,

		/// <summary>
		/// Mailbox name (experimental)
		/// </summary>
		kDNSSDType_MB,

		/// <summary>
		/// Mail group member (experimental)
		/// </summary>
		kDNSSDType_MG,

		/// <summary>
		/// Mail rename name (experimental)
		/// </summary>
		kDNSSDType_MR,

		/// <summary>
		/// Null resource record (experimental)
		/// </summary>
		kDNSSDType_NULL,

		/// <summary>
		/// Well-known service description
		/// </summary>
		kDNSSDType_WKS,

		/// <summary>
		/// Domain name pointer
		/// </summary>
		kDNSSDType_PTR,

		/// <summary>
		/// Host information
		/// </summary>
		kDNSSDType_HINFO,

		/// <summary>
		/// Mailbox information
		/// </summary>
		kDNSSDType_MINFO,

		/// <summary>
		/// Mail exchanger
		/// </summary>
		kDNSSDType_MX,

		/// <summary>
		/// Arbitrary text strings
		/// </summary>
		kDNSSDType_TXT,

		/// <summary>
		/// for Responsible Person
		/// </summary>
	    kDNSSDType_RP,

		/// <summary>
		/// for AFS Data Base location
		/// </summary>
	    kDNSSDType_AFSDB,

		/// <summary>
		/// for X.25 PSDN address
		/// </summary>
	    kDNSSDType_X25,

		/// <summary>
		/// for ISDN address
		/// </summary>
	    kDNSSDType_ISDN,

		/// <summary>
		/// for Route Through
		/// </summary>
	    kDNSSDType_RT,

		/// <summary>
		/// for NSAP address, NSAP style A record
		/// </summary>
		kDNSSDType_NSAP,

		/// <summary>
		/// for domain name pointer, NSAP style
		/// </summary>
	    kDNSSDType_NSAP_PTR,

		/// <summary>
		/// for security signature
		/// </summary>
	    kDNSSDType_SIG,

		/// <summary>
		/// for security key
		/// </summary>
	    kDNSSDType_KEY,

		/// <summary>
		/// X.400 mail mapping information
		/// </summary>
	    kDNSSDType_PX,

		/// <summary>
		/// Obsolete - Geographical Position
		/// </summary>
		kDNSSDType_GPOS,

		/// <summary>
		/// IPv6 Address
		/// </summary>
		kDNSSDType_AAAA, 

		/// <summary>
		/// Location Information
		/// </summary>
	    kDNSSDType_LOC, 

		/// <summary>
		/// Next Valid Name in Zone
		/// </summary>
	    kDNSSDType_NXT, 

		/// <summary>
		/// Endpoint identifier
		/// </summary>
		kDNSSDType_EID, 

		/// <summary>
		/// Nimrod Locator
		/// </summary>
	    kDNSSDType_NIMLOC, 

		/// <summary>
		/// Service record
		/// </summary>
		kDNSSDType_SRV, 

		/// <summary>
		/// ATM Address 
		/// </summary>
	    kDNSSDType_ATMA, 

		/// <summary>
		/// Naming Authority Pointer
		/// </summary>
	    kDNSSDType_NAPTR, 

		/// <summary>
		/// Key Exchanger
		/// </summary>
	    kDNSSDType_KX, 

		/// <summary>
		/// Certificate
		/// </summary>
		kDNSSDType_CERT, 

		/// <summary>
		/// IPv6 Address [Crawford]
		/// </summary>
	    kDNSSDType_A6, 

		/// <summary>
		/// Non-terminal DNAME (for IPv6) 
		/// </summary>
		kDNSSDType_DNAME,

		/// <summary>
		/// Kitchen sink (experimental)
		/// </summary>
		kDNSSDType_SINK,

		/// <summary>
		/// EDNS0 option (meta-RR)
		/// </summary>
	    kDNSSDType_OPT,

		/// <summary>
		/// Address Prefix List
		/// </summary>
	    kDNSSDType_APL, 

		/// <summary>
		/// Delegation Signer
		/// </summary>
	    kDNSSDType_DS,

		/// <summary>
		/// SSH Key Fingerprint
		/// </summary>
	    kDNSSDType_SSHFP, 

		/// <summary>
		/// draft-ietf-ipseckey-rr-12.txt
		/// </summary>
	    kDNSSDType_IPSECKEY, 

		/// <summary>
		/// RRSIG
		/// </summary>
	    kDNSSDType_RRSIG, 

		/// <summary>
		/// NSEC
		/// </summary>
		kDNSSDType_NSEC, 

		/// <summary>
		/// DNSKEY
		/// </summary>
	    kDNSSDType_DNSKEY, 

		/// <summary>
		/// draft-ietf-dhc-dhcid-rr-07.txt
		/// </summary>
	    kDNSSDType_DHCID, 

		/// <summary>
		/// draft-ietf-dnsext-nsec3-10.txt
		/// </summary>
	    kDNSSDType_NSEC3, 

		/// <summary>
		/// draft-ietf-dnsext-nsec3-10.txt
		/// </summary>
	    kDNSSDType_NSEC3PARAM,

		/// <summary>
		/// draft-ietf-hip-dns-05.txt
		/// </summary>
	    kDNSSDType_HIP = 55,
		
		/// <summary>
		/// SPF RR (RFC 4408)
		/// </summary>
		kDNSSDType_SPF = 99, 
		
		/// <summary>
		/// Obsolete, unapproved
		/// </summary>
	    kDNSSDType_UINFO,
		
		/// <summary>
		/// Obsolete, unapproved
		/// </summary>
	    kDNSSDType_UID,
		
		/// <summary>
		/// Obsolete, unapproved
		/// </summary>
	    kDNSSDType_GID,
		
		/// <summary>
		/// Obsolete, unapproved
		/// </summary>
	    kDNSSDType_UNSPEC, 
		
		/// <summary>
		/// RFC2930
		/// </summary>
	    kDNSSDType_TKEY = 249, 
		
		/// <summary>
		/// RFC2845
		/// </summary>
	    kDNSSDType_TSIG,
		
		/// <summary>
		/// Incremental zone transfer
		/// </summary>
	    kDNSSDType_IXFR,
		
		/// <summary>
		/// Transfer zone of authority
		/// </summary>
	    kDNSSDType_AXFR,
		
		/// <summary>
		/// Transfer mailbox records
		/// </summary>
	    kDNSSDType_MAILB,
		
		/// <summary>
		/// Transfer mail agent records
		/// </summary>
	    kDNSSDType_MAILA,

		/// <summary>
		/// Wildcard match
		/// </summary>
		kDNSSDType_ANY
	}
}
