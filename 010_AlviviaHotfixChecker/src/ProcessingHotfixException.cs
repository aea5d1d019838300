using System;
using System.Management;

namespace Alvivia.HotfixChecker
{
    public class ProcessingHotfixException : Exception
    {
        /// <summary>
        /// The only constructor; the cause is kept as InnerException.
        /// </summary>
        public ProcessingHotfixException(string msg, Exception exception) : base(msg, exception)
        {
        }
    }
}
