namespace Bonjour
{
    /// <summary>
    /// A simple factory for DNSSDService class instances
    /// </summary>
    public static class DNSSDServiceFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DNSSDServiceClass"/> class.
        /// </summary>
        public static DNSSDService getInstance()
        {
            // Each call returns a new instance; nothing is cached or shared between callers.
            return new DNSSDServiceClass();
        }
    }
}
