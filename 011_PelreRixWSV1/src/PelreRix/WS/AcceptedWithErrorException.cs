using System;
using System.Net;

namespace PelreRix.WS
{
    /// <summary>
    /// The server answered 202 without naming a job; its messages tell what went wrong.
    /// </summary>
    [Serializable]
    public class AcceptedWithErrorException : GroupMgmtServerException
    {
        public AcceptedWithErrorException(string url, MessageList messageList)
            : base(url + StringConstants.STR_SPACE + Format(messageList), null, HttpStatusCode.Accepted, messageList)
        {
        }
    }
}
