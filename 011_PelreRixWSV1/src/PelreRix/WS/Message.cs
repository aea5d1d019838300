using System.Collections.Generic;

namespace PelreRix.WS
{
    /// <summary>
    /// Used for Json Deserialization in RestSharp
    /// </summary>
    public sealed class Message
    {
        /// <summary>
        /// Initializes a new instance of the Message class
        /// </summary>
        public Message() 
        {
            // Arguments starts as an empty dictionary, so a message without arguments still
            // formats.
            this.Arguments = new Dictionary<string, string>();
        }
        
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the value of the text.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets a dictionary of arguments.
        /// </summary>
        public Dictionary<string, string> Arguments { get; set; }

        /// <summary>
        /// Extracts the NsError object from this Message if any
        /// </summary>
        /// <returns>NsError object</returns>
        public PelreRix.WS.V1.NsError? GetNsError() 
        { 
            // A null, empty or unrecognized code returns null.
            return NsErrorMapper.Get(this.Code);
        }

        /// <summary>
        /// Debug friendly printing
        /// </summary>
        /// <returns>Message representation</returns>
        public override string ToString()
        {
            // Each argument prints as a KeyValuePair, "[key, value]", and the pairs are joined
            // with commas, e.g. "[a, 1],[b, 2]".
            return string.Format( Resources.MessageObjectToString, Code, Text, string.Join<KeyValuePair<string, string>>( StringConstants.STR_COMMA, Arguments ) );
        }
    }
}
