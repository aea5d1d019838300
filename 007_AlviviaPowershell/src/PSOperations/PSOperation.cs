using System.ComponentModel;
using MellaTia;

namespace Alvivia.Powershell.PSOperations
{
    /// <summary>
    /// Base class for all PS operations.
    /// Required to support progress changed/work completed support.
    /// </summary>
    public abstract class PSOperation
    {

        /// <summary>
        /// Callers can add handler to this event.
        /// </summary>
        public event ProgressChangedHandler progressChanged;

        
        /// <summary>
        /// The call raises progress changed event.
        /// This is an extension point for further subclass.
        /// DO NOT throw this even internally, all acts as notification.
        /// </summary>
        /// <param name="notifyChangedEventArgs"></param>
        protected virtual void RaiseProgressChanged(ProgressChangedEventArgs notifyChangedEventArgs)
        {
            // With no subscribers the event is null, so raising it is skipped.
            if (progressChanged != null)
                progressChanged(this, notifyChangedEventArgs);
        }
        protected void RaiseProgressChanged(string message)
        {
            ProgressChangedEventArgs eventArgs = new ProgressChangedEventArgs(message);
            RaiseProgressChanged(eventArgs);
        }

        /// <summary>
        /// The message is looked up as a resource under the name of the MsgID value.
        /// </summary>
        protected void RaiseProgressChanged(MsgID id)
        {
            ProgressChangedEventArgs eventArgs = new ProgressChangedEventArgs(NimbleResourceManager.getFormattedString(id.ToString()));
            RaiseProgressChanged(eventArgs);
        }

        /// <summary>
        /// When operation work is complete, RaiseWorkCompleted is called.
        /// This is vital for cmdlets to stop processing the progress bar and
        /// return Cmdlets are before pipeline execution.
        /// </summary>
        protected void RaiseWorkCompleted()
        {
            // An empty message with the true flag marks completion rather than progress.
            ProgressChangedEventArgs eventArgs = new ProgressChangedEventArgs("", true);
            RaiseProgressChanged(eventArgs);
        }

        /// <summary>
        /// Request provides input parameters to the operation.
        /// </summary>
        public PSRequest Request
        {
            get;
            set;
        }

        /// <summary>
        /// Response provides output results of the operation.
        /// </summary>
        public PSResponse Response
        {
            get;
            // Only subclasses can set the result.
            protected set;
        }

        /// <summary>
        /// This call actually executes the work of an operation. 
        /// Whatever work job, volume manager, import manager provide have to implement this.
        /// Then subsequent work completed , progress changed handler are invoked automatically.
        /// </summary>
        public void Execute()
        {
            // Completion is raised only when DoWork returns normally; an exception skips it, so
            // listeners never see completion for a failed run.
            DoWork();
            RaiseWorkCompleted();
        }

        /// <summary>
        /// Every Operation subclass provides actual work here.
        /// </summary>
        public abstract void DoWork();
    }
}
