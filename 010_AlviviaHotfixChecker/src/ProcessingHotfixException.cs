using System;

namespace Alvivia.HotfixChecker
{
    public class ProcessingHotfixException : Exception
    {
        /// <summary>
        /// The cause is kept as InnerException.
        /// </summary>
        public ProcessingHotfixException(string msg, Exception exception) : base(msg, exception)
        {
        }

        public ProcessingHotfixException(string msg) : base(msg)
        {
        }
    }
}
