using System.Collections.Generic;
using System.Text;

namespace PelreRix.WS
{
    /// <summary>
    /// List of messages object to unmarshall from JSON (through Restsharp unofficial functions)
    /// </summary>
    public sealed class MessageList
    {
        /// <summary>
        /// Initializes a new instance of the MessageList class
        /// </summary>
        public MessageList() 
        {
        }

        /// <summary>
        /// Initializes a new instance of the MessageList class
        /// </summary>
        /// <param name="messages">Messages</param>
        public MessageList(List<Message> messages) 
        {
            // The list is stored as given, not copied.
            this.Messages = messages;
        }
 
        /// <summary>
        /// Gets or sets set of all messages.
        /// </summary>
        public List<Message> Messages { get; set; }
 
        /// <summary>
        /// Debug friendly printing
        /// </summary>
        /// <returns>Message list representation</returns>
        public override string ToString()
        {
            return this.Format();
        }

        /// <summary>
        /// Formats Code and Text of all messages for pretty printing.
        /// </summary>
        /// <returns>Message list representation string</returns>
        private string Format()
        {
            var builder = new StringBuilder();
            foreach (var msg in this.Messages ?? new List<Message>())
            {
                // One line per message. Code and Text are joined by a comma, but the arguments
                // follow Text with no separator. For example, Code "C", Text "T" and {a: 1} give
                // "C,T[a, 1]".
                builder.AppendLine(msg.Code + StringConstants.STR_COMMA + msg.Text + string.Join<KeyValuePair<string, string>>(StringConstants.STR_COMMA, msg.Arguments));
            }

            return builder.ToString();
        }
    }
}
