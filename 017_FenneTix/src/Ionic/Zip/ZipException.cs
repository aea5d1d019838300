using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace Ionic.Zip
{
    /// <summary>
    /// Indicates that an error occurred during a zip operation, such as a read, write, save, or extract.
    /// </summary>
    [Serializable]
    [Guid("ebc25cf6-9120-4283-b972-0e5520d00006")]
    public class ZipException : System.Exception
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        public ZipException() { }

        /// <summary>
        /// Constructor with a message.
        /// </summary>
        /// <param name="message">The Exception message to display</param>
        public ZipException(String message) : base(message) { }

        /// <summary>
        /// Constructor with a message and an inner exception.
        /// </summary>
        /// <param name="message">The Exception message to display</param>
        /// <param name="innerException">
        /// A pointer to an inner exception that may have been the cause of this exception.
        /// </param>
        public ZipException(String message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// The required constructor for serialization of exceptions.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ZipException(System.Runtime.Serialization.SerializationInfo info,
                            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
        }
    }
