using RestSharp;

namespace PelreRix.WS
{
    /// <summary>
    /// Request helpers the RestSharp version in use does not offer.
    /// </summary>
    internal static class RestRequestExtensions
    {
        /// <summary>
        /// Removes every header parameter of that name from the request.
        /// </summary>
        public static void RemoveHeader(this IRestRequest request, string name)
        {
            request.Parameters.RemoveAll(p => p.Type == ParameterType.HttpHeader && p.Name == name);
        }
    }
}
