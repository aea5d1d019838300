using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using PelreRix.WS.V1;

namespace PelreRix.WS
{
    /// <summary>
    /// Error answered by the group: the HTTP status and the server's message list.
    /// </summary>
    [Serializable]
    public class GroupMgmtServerException : GroupMgmtException
    {
        /// <summary>
        /// Messages of the error body; empty when the server sent none.
        /// </summary>
        private readonly List<Message> messages;

        public GroupMgmtServerException(string message) : base(message)
        {
            this.messages = new List<Message>();
        }

        /// <summary>
        /// Built from a response that was not a success. The exception text is the status
        /// followed by the server's messages.
        /// </summary>
        public GroupMgmtServerException(Exception cause, HttpStatusCode statusCode, MessageList messageList)
            : this(statusCode + StringConstants.STR_SPACE + Format(messageList), cause, statusCode, messageList)
        {
        }

        protected GroupMgmtServerException(string message, Exception cause, HttpStatusCode statusCode, MessageList messageList)
            : base(message, cause)
        {
            this.HTTPStatusCode = statusCode;
            this.messages = (messageList != null && messageList.Messages != null) ? messageList.Messages : new List<Message>();
        }

        /// <summary>
        /// HTTP status the server answered with.
        /// </summary>
        public HttpStatusCode HTTPStatusCode { get; private set; }

        /// <summary>
        /// Messages the server sent with the error.
        /// </summary>
        public List<Message> Messages
        {
            get { return this.messages; }
        }

        /// <summary>
        /// True when the session token was refused (401), so a new login may succeed.
        /// </summary>
        public bool IsInvalidSessionException
        {
            get { return this.HTTPStatusCode == HttpStatusCode.Unauthorized; }
        }

        /// <summary>
        /// True when any message carries the given error code.
        /// </summary>
        public bool ContainsError(NsError error)
        {
            return this.messages.Any(m => m.GetNsError() == error);
        }

        /// <summary>
        /// True when the status matches and any message carries the given error code.
        /// </summary>
        public bool ContainsError(HttpStatusCode statusCode, NsError error)
        {
            return this.HTTPStatusCode == statusCode && ContainsError(error);
        }

        protected static string Format(MessageList messageList)
        {
            return (messageList != null && messageList.Messages != null) ? messageList.ToString() : string.Empty;
        }
    }
}
