/*
 * Pairs a Bonjour DNSSDService resolve operation with the PublishedService it belongs to, both
 * fixed at construction and exposed read-only.
 */
using Bonjour;

namespace Alvivia.ConnectionManager
{
    public class ResolverControlObject
    {
        public Bonjour.DNSSDService Resolver { get { return _resolver; } }
        public PublishedService PublishedSvc { get { return _publishedSvc; } }

        private DNSSDService _resolver;
        private PublishedService _publishedSvc;

        public ResolverControlObject(Bonjour.DNSSDService resolver, PublishedService svc)
        {
            _resolver = resolver;
            _publishedSvc = svc;
        }
    }

}
