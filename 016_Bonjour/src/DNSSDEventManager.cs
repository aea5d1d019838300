namespace Bonjour
{
	/// <summary>
	/// Exposes the service discovery events so that handlers (delegates) can be connected to them.
	/// </summary>
	public interface DNSSDEventManager
	{
		/// <summary>
		/// Each event hands back the DNSSDService that raised it, so one manager can serve several
		/// operations.
		/// </summary>
		event _IDNSSDEvents_ServiceFoundEventHandler ServiceFound;
		event _IDNSSDEvents_ServiceResolvedEventHandler ServiceResolved;
		event _IDNSSDEvents_AddressFoundEventHandler AddressFound;
		event _IDNSSDEvents_ServiceLostEventHandler ServiceLost;
		event _IDNSSDEvents_OperationFailedEventHandler OperationFailed;
	}
}
