using System;
using System.Management.Automation;
using System.Runtime.Serialization;
using MellaTia;
using PelreRix.WS;

namespace Alvivia.Powershell.PSException
{
    /// <summary>
    /// All exceptions of NWT Cmdlets are encapsulated with <code>NimblePSException</code>
    /// </summary>
    [Serializable]
    public class NimblePSException : Exception, ISerializable
    {
        /// <summary>
        /// Message-only constructors keep NOT_DEFINED_MESSAGE as the code.
        /// </summary>
        private MsgID _errorID = MsgID.NOT_DEFINED_MESSAGE;
        private ErrorCategory _category;
        /// <summary>
        /// Initializes a new instance of the <see cref="NimblePSException"/> class. 
        /// </summary>
        public NimblePSException() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="NimblePSException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public NimblePSException(String message, ErrorCategory category = ErrorCategory.NotSpecified) : base(message)
        {
            _category = category;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NimblePSException"/> class
        /// with a specified error message and a reference to the inner exception that is
        /// the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the
        /// <paramref name="innerException"/> parameter is not a null reference, the current exception is raised
        /// in a catch block that handles the inner exception.</param>
        public NimblePSException(String message, Exception innerException, ErrorCategory category = ErrorCategory.NotSpecified)
            : base(message, innerException)
        {
            _category = category;
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="NimblePSException"/> class
        /// with a specified serialization information and streaming context.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected NimblePSException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // These names must match the ones written in GetObjectData, or deserialization fails.
            _errorID = (MsgID)info.GetValue("errorID", typeof(MsgID));
            _category = (ErrorCategory)info.GetValue("Category", typeof(ErrorCategory));

        }

        /// <summary>
        /// The message is the resource text for the key, so the message and the error ID always
        /// agree.
        /// </summary>
        public NimblePSException(MsgID key, ErrorCategory category = ErrorCategory.NotSpecified) : base(NimbleResourceManager.getFormattedString(key.ToString()))
        {
            errorID = key;
            _category = category;
        }

        public NimblePSException(MsgID key, Exception e, ErrorCategory category = ErrorCategory.NotSpecified) : base(NimbleResourceManager.getFormattedString(key.ToString()), e)
        {
            errorID = key;
            _category = category;
        }

        public NimblePSException(MsgID key, GroupMgmtClientException e, ErrorCategory category = ErrorCategory.NotSpecified) : base(NimbleResourceManager.getFormattedString(key.ToString()), e)
        {
            errorID = key;
            _category = category;
        }

        public NimblePSException(MsgID key, GroupMgmtServerException e, ErrorCategory category = ErrorCategory.NotSpecified) : base(NimbleResourceManager.getFormattedString(key.ToString()), e)
        {
            errorID = key;
            _category = category;
        }

        /// <summary>
        /// The resource text and the extra message are joined with a colon.
        /// </summary>
        public NimblePSException(MsgID key, String additionalMsg, Exception e, ErrorCategory category = ErrorCategory.NotSpecified)
            : base((NimbleResourceManager.getFormattedString(key.ToString()) + ":" + additionalMsg), e)
        {
            errorID = key;
            _category = category;
        }

        /// <summary>
        /// Here the extra text is appended with no separator.
        /// </summary>
        public NimblePSException(MsgID key, String additionalMsg, ErrorCategory category = ErrorCategory.NotSpecified)
            : base((NimbleResourceManager.getFormattedString(key.ToString())+additionalMsg))
        {
            errorID = key;
            _category = category;
        }

        /// <summary>
        /// Set only in constructors, so the code stays fixed once the exception is built.
        /// </summary>
        public MsgID errorID
        {
            private set { this._errorID = value; }
            get { return this._errorID; }
        }

        public ErrorCategory Category
        {
            set { this._category = value; }
            get { return this._category; }
        }

        /// <summary>
        /// The code and category are written before the base data, under the names the
        /// deserializing constructor reads.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("errorID", _errorID, typeof(MsgID));
            info.AddValue("Category", _category, typeof(ErrorCategory));
            base.GetObjectData(info, context);
        }
    }
}
