using System.Collections.Generic;

namespace PelreRix.WS
{
    /// <summary>
    /// ResponseWrapper object
    /// </summary>
    public sealed class ResponseWrapper
    {
        /// <summary>
        /// Gets or sets data that is retrieved.
        /// </summary>
        public Dictionary<string, object> data { get; set; }
    }
}
