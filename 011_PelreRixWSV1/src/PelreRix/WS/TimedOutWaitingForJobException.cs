using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace PelreRix.WS
{
    /// <summary>
    /// Exception thrown when timing out while waiting for a job to complete.
    /// </summary>
    [SerializableAttribute]
    public class TimedOutWaitingForJobException : GroupMgmtServerException
    {
            
        /// <summary>
        /// The Job that we were waiting on
        /// </summary>
        private PelreRix.WS.V1.Job job;

        /// <summary>
        /// Initializes a new instance of the TimedOutWaitingForJobException class
        /// </summary>
        public TimedOutWaitingForJobException(string message, PelreRix.WS.V1.Job job)
            : base(message)
        {
            // The job may be null; it is kept so the catcher can inspect the job that did not
            // finish in time.
            this.job = job;
        }

        /// <summary>
        /// Gets the Job property.
        /// </summary>
        /// <value>The Job property.</value>
        public PelreRix.WS.V1.Job Job
        {
            get { return this.job; }
        }

        /// <summary>
        /// Gets the object for serialization.
        /// </summary>
        /// <param name="info">The serialization object info.</param>
        /// <param name="context">The streaming context.</param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(
            SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The key "job" must match whatever reads it back on deserialization, and the Job
            // value must itself be serializable or serialization fails.
            info.AddValue("job", this.job);
        }
    }
}
