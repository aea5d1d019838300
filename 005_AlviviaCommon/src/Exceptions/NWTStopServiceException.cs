using System;

namespace Alvivia.Common.Exceptions
{
    /// <summary>
    /// Exception used to stop tasks within a Service once ServiceBase.OnStop() is called.
    /// </summary>
    [Serializable]
    public class NWTStopServiceException : Exception
    {
        /// <summary>
        /// Constructor...
        /// </summary>
        public NWTStopServiceException() : base("NWTStopException caught, ServiceBase.OnStop() command received") { }

        /// <summary>
        ///  ...Version: explicit ToStringBase.
        /// </summary>
        /// <returns></returns>
        public string ToStringBase()
        {
            // Full base text with type name and stack trace, since ToString returns only the
            // message.
            return base.ToString();
        }

        /// <summary>
        /// Returns only the message; the exception is caught to stop processing and release the service's command queue.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.Message;
        }

    }
     
}
