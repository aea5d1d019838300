// Stand-in for System.Management.Automation's error types: ErrorRecord, ErrorDetails, ErrorCategory,
// and the exceptions 007's cmdlets throw or catch (PSArgumentException and its kin, RuntimeException,
// PipelineStoppedException).
using System;

namespace System.Management.Automation
{
    public enum ErrorCategory
    {
        NotSpecified = 0,
        OpenError = 1,
        CloseError = 2,
        DeviceError = 3,
        DeadlockDetected = 4,
        InvalidArgument = 5,
        InvalidData = 6,
        InvalidOperation = 7,
        InvalidResult = 8,
        InvalidType = 9,
        MetadataError = 10,
        NotImplemented = 11,
        NotInstalled = 12,
        ObjectNotFound = 13,
        OperationStopped = 14,
        OperationTimeout = 15,
        SyntaxError = 16,
        ParserError = 17,
        PermissionDenied = 18,
        ResourceBusy = 19,
        ResourceExists = 20,
        ResourceUnavailable = 21,
        ReadError = 22,
        WriteError = 23,
        FromStdErr = 24,
        SecurityError = 25,
        ProtocolError = 26,
        ConnectionError = 27,
        AuthenticationError = 28,
        LimitsExceeded = 29,
        QuotaExceeded = 30,
        NotEnabled = 31
    }

    /// <summary>The text shown for an error in place of its exception's message.</summary>
    public class ErrorDetails
    {
        public ErrorDetails(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }

        public override string ToString()
        {
            return Message;
        }
    }

    /// <summary>An error a cmdlet reports: the exception, an id, a category and the object it concerns.</summary>
    public class ErrorRecord
    {
        public ErrorRecord(Exception exception, string errorId, ErrorCategory errorCategory, object targetObject)
        {
            if (exception == null)
            {
                throw new ArgumentNullException("exception");
            }
            Exception = exception;
            FullyQualifiedErrorId = errorId ?? string.Empty;
            Category = errorCategory;
            TargetObject = targetObject;
        }

        public Exception Exception { get; private set; }

        public string FullyQualifiedErrorId { get; internal set; }

        public object TargetObject { get; private set; }

        public ErrorDetails ErrorDetails { get; set; }

        /// <summary>
        /// Unlike PowerShell, whose ErrorRecord exposes the category through a public CategoryInfo
        /// property, this stub keeps it in an internal property only.
        /// </summary>
        internal ErrorCategory Category { get; private set; }

        public override string ToString()
        {
            if (ErrorDetails != null && !string.IsNullOrEmpty(ErrorDetails.Message))
            {
                return ErrorDetails.Message;
            }
            return Exception.Message;
        }
    }

    /// <summary>Base of the engine's own exceptions.</summary>
    public class RuntimeException : SystemException
    {
        /// <summary>
        /// This stub has only this message constructor and no ErrorRecord property; PowerShell's
        /// RuntimeException also offers parameterless and inner-exception constructors and an
        /// ErrorRecord.
        /// </summary>
        public RuntimeException(string message) : base(message)
        {
        }
    }

    /// <summary>Thrown into a cmdlet when its pipeline stops: after a terminating error or Ctrl+C.</summary>
    public class PipelineStoppedException : RuntimeException
    {
        public PipelineStoppedException() : base("The pipeline has been stopped.")
        {
        }
    }

    public class PSArgumentException : ArgumentException
    {
        private string message;

        public PSArgumentException(string message) : base(message)
        {
            this.message = message;
        }

        public PSArgumentException(string message, string paramName) : base(message, paramName)
        {
            this.message = message;
        }

        /// <summary>The message without the parameter-name line ArgumentException adds.</summary>
        public override string Message
        {
            get { return string.IsNullOrEmpty(message) ? base.Message : message; }
        }
    }

    public class PSArgumentNullException : ArgumentNullException
    {
        private string message;

        public PSArgumentNullException(string paramName, string message) : base(paramName, message)
        {
            this.message = message;
        }

        public override string Message
        {
            get { return string.IsNullOrEmpty(message) ? base.Message : message; }
        }
    }

    /// <summary>
    /// Only the implicit parameterless constructor exists in this stub; PowerShell's class also
    /// takes a parameter name, an actual value and a message.
    /// </summary>
    public class PSArgumentOutOfRangeException : ArgumentOutOfRangeException
    {
    }
}
