using System;
using System.Net;

namespace PelreRix.WS
{
    /// <summary>
    /// The server accepted the request (202) and runs it as a job.
    /// </summary>
    [Serializable]
    public class OperationInProgressException : GroupMgmtServerException
    {
        public OperationInProgressException(string url, MessageList messageList, string text, string jobId)
            : base(url + StringConstants.STR_SPACE + text, null, HttpStatusCode.Accepted, messageList)
        {
            this.JobId = jobId;
        }

        /// <summary>
        /// Id of the job that carries out the request.
        /// </summary>
        public string JobId { get; private set; }
    }
}
