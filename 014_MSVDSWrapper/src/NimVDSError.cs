using System;
using System.Runtime.Serialization;
using System.Resources;
using Alvivia.Common;
using MellaTia;

namespace MSVDSWrapper
{
    [Serializable]
    public class NimVDSException : Exception
    {
        /// <summary>
        /// The [Serializable] exception needs this constructor so it can be rebuilt when
        /// deserialized.
        /// </summary>
        protected NimVDSException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public NimVDSException(string errorMessage, Exception e) : base(errorMessage, e) { }
        public NimVDSException(string errorMessage) : base(errorMessage) { }
        public NimVDSException() : base() { }
    }
    /// <summary>
    /// Mapping VDS HR codes with the corresponding error strings (currently supports errors related to VDSAlviviaProvider only)
    /// </summary>
    public partial class NimVDSErrorProcessor
    {
        /// <summary>
        ///  Generates an nimVDS Exception from an error message (for managed layer code)
        /// </summary>
        /// <param name="msg">Error message</param>
        static public NimVDSException ProcessVDSError(String msg)
        {
            // The exception is returned, not thrown, so the caller has to throw it.
            return new NimVDSException(msg);
        }
        /// <summary>
        /// Construct a Alvivia VDS exception string based on the specific HRESULT
        /// </summary>
        /// <param name="message">
        /// Error message string that needs to precede the SVC error message derived from the HRESULT
        /// </param>
        static public NimVDSException ProcessVDSError(String message, int hr)
        {
            // The message is joined to the HRESULT text with no separator, so callers must end it
            // with their own space or punctuation.
            return new NimVDSException(message + GetErrorMessageString(hr));
        }
        /// <summary>
        /// Generates an nimVDS Exception from VDS HR specific to VDSAlviviaProvider (for driver code)
        /// </summary>
        /// <param name="hr">VDS error code</param>
        static public NimVDSException ProcessVDSError(int hr)
        {
            return new NimVDSException(GetErrorMessageString(hr));
        }

        /// <summary>
        /// Determines whether the hr encountered is a critical error requiring restart of VDS service
        /// Critical errors requiring VDS service restart:
        /// 1) RPC_SERVER_UNAVAILABLE (due to COM socket failure)
        /// </summary>
        /// <param name="hr">VDS error code</param>
        static public bool IsTerminatingCriticalError(int hr)
        {
            // The constant is above int.MaxValue, so unchecked is needed for the cast to compile;
            // it wraps to a negative int. Only this exact code counts as critical, and every other
            // value returns false.
            return (hr == unchecked((int)0x800706BA) ? true : false);
        }

    }
}
