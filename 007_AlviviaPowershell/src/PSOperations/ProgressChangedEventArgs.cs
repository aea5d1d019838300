/*
 * Progress event data: a message and a completion flag. The shorter constructors default to an
 * empty message and not finished. ThreadedExecutor stops waiting when OperationComplete is true.
 */
using System;
using System.Management.Automation;

namespace Alvivia.Powershell.PSOperations
{
    public class ProgressChangedEventArgs : EventArgs
    {
        public ProgressChangedEventArgs()
            : this(String.Empty, false)
        {
        }
        public ProgressChangedEventArgs(string message)
            : this(message, false)
        {
        }
        public ProgressChangedEventArgs(string message, bool finished)
        {
            this.ProgressMessage = message;
            this.OperationComplete = finished;
        }
        public string ProgressMessage { get; set; }
        public bool OperationComplete { get; set; }
    }
}
