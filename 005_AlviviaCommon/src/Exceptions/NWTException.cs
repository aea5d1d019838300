/*
 * Defines a serializable exception that carries an Advice string alongside the message. ToString
 * prints that advice ahead of the standard exception text, and GetObjectData writes it into
 * serialization data under the name "Advice".
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

namespace Alvivia.Common.Exceptions
{
    // Write your remoted exception class to derive from System.Exception. Provide
    // constructors appropriately constructed to call corresponding base constructors in exception.
    [Serializable]
    public class NWTException : System.Exception
    {
        /// <summary>
        /// Advice has a private setter, so only the constructors assign it. The message-only
        /// constructor leaves it null, and ToString then prints "Advice: " with nothing after it.
        /// </summary>
        public string Advice { get; private set; }

        public NWTException()
            : base()
        {
            Advice = String.Empty;
        }

        public NWTException(string msg)
            : base(msg)
        {
        }

        public NWTException(string message, string advice)
            : base(message)
        {
            Advice = advice;
        }

        public NWTException(string message, string advice, Exception innerException)
            : base(message, innerException)
        {
            Advice = advice;
        }

        protected NWTException(
                SerializationInfo info,
                StreamingContext context)
            : base(info, context)
        {
            Advice = String.Empty;
        }

        /// <summary>
        /// Gives callers the standard exception text without the Advice line that the override
        /// below adds.
        /// </summary>
        public string ToStringBase()
        {
            return base.ToString();
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Advice: " + Advice);
            sb.AppendLine(base.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Adds Advice after the base fields, so the serialized data holds it next to the standard
        /// exception state.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Advice", Advice);
        }
    }
}
