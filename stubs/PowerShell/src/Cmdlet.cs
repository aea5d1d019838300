// Stand-in for System.Management.Automation's Cmdlet, PSCmdlet and ICommandRuntime: the cmdlet base
// classes 007's cmdlets derive from. A cmdlet run by the host has a command runtime that carries its
// output, errors and prompts to the console; one made with `new` by other code has none, and then
// behaves as in PowerShell (writing throws, a prompt answers yes, a terminating error throws its exception).
using System;

namespace System.Management.Automation
{
    /// <summary>
    /// What a running cmdlet writes to and asks: the host's side of the pipeline.
    /// </summary>
    public interface ICommandRuntime
    {
        void WriteObject(object sendToPipeline);
        void WriteObject(object sendToPipeline, bool enumerateCollection);
        void WriteError(ErrorRecord errorRecord);
        void WriteWarning(string text);
        void WriteVerbose(string text);
        void WriteDebug(string text);
        bool ShouldContinue(string query, string caption);
        void ThrowTerminatingError(ErrorRecord errorRecord);
    }

    /// <summary>
    /// Base class of every cmdlet: the processing steps and the output streams.
    /// </summary>
    public abstract class Cmdlet
    {
        protected Cmdlet()
        {
        }

        public ICommandRuntime CommandRuntime { get; set; }

        protected virtual void BeginProcessing()
        {
        }

        protected virtual void ProcessRecord()
        {
        }

        protected virtual void EndProcessing()
        {
        }

        protected virtual void StopProcessing()
        {
        }

        internal void DoBeginProcessing()
        {
            BeginProcessing();
        }

        internal void DoProcessRecord()
        {
            ProcessRecord();
        }

        internal void DoEndProcessing()
        {
            EndProcessing();
        }

        internal void DoStopProcessing()
        {
            StopProcessing();
        }

        public void WriteObject(object sendToPipeline)
        {
            RequireRuntime("WriteObject").WriteObject(sendToPipeline);
        }

        public void WriteObject(object sendToPipeline, bool enumerateCollection)
        {
            RequireRuntime("WriteObject").WriteObject(sendToPipeline, enumerateCollection);
        }

        public void WriteError(ErrorRecord errorRecord)
        {
            if (errorRecord == null)
            {
                throw new ArgumentNullException("errorRecord");
            }
            RequireRuntime("WriteError").WriteError(errorRecord);
        }

        public void WriteWarning(string text)
        {
            RequireRuntime("WriteWarning").WriteWarning(text);
        }

        public void WriteVerbose(string text)
        {
            RequireRuntime("WriteVerbose").WriteVerbose(text);
        }

        public void WriteDebug(string text)
        {
            RequireRuntime("WriteDebug").WriteDebug(text);
        }

        public bool ShouldContinue(string query, string caption)
        {
            return CommandRuntime == null || CommandRuntime.ShouldContinue(query, caption);
        }

        /// <summary>
        /// Stops the command with the error. Under the host this never returns: the record is kept
        /// as the pipeline's terminating error and the pipeline is stopped.
        /// </summary>
        public void ThrowTerminatingError(ErrorRecord errorRecord)
        {
            if (errorRecord == null)
            {
                throw new ArgumentNullException("errorRecord");
            }
            if (CommandRuntime != null)
            {
                CommandRuntime.ThrowTerminatingError(errorRecord);
            }
            if (errorRecord.Exception != null)
            {
                throw errorRecord.Exception;
            }
            throw new InvalidOperationException(errorRecord.ToString());
        }

        private ICommandRuntime RequireRuntime(string member)
        {
            if (CommandRuntime == null)
            {
                // A cmdlet that is not running in a pipeline has nowhere to write.
                throw new NotImplementedException(member);
            }
            return CommandRuntime;
        }
    }

    /// <summary>
    /// A cmdlet that knows how it was invoked: bound parameters, parameter set, invocation line.
    /// </summary>
    public abstract class PSCmdlet : Cmdlet
    {
        private InvocationInfo myInvocation;

        protected PSCmdlet()
        {
        }

        public InvocationInfo MyInvocation
        {
            get { return myInvocation ?? (myInvocation = new InvocationInfo()); }
            internal set { myInvocation = value; }
        }

        public string ParameterSetName { get; internal set; }
    }
}
