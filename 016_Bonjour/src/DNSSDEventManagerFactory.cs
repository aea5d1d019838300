/*
 * Returns a new DNSSDEventManagerClass, bound to the caller's current synchronization context.
 */
namespace Bonjour
{
    public static class DNSSDEventManagerFactory
    {
        public static DNSSDEventManager getInstance()
        {
            return new DNSSDEventManagerClass();
        }
    }
}
