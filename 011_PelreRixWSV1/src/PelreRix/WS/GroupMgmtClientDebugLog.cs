using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace PelreRix.WS
{
    /// <summary>
    /// Send logs to be printed or filtered.
    /// Unlike microsoft trace class, you do not need to enable listeners.
    /// This allows debugging without altering PelreRix.Trace listeners.
    /// Plus, logging information stays together since it is shared and distributed by one object.
    /// Also, only one client is able to set the logLevel at a time. This is to help dead refs.
    /// </summary>
    internal class GroupMgmtClientDebugLog
    {
        /// <summary>
        /// Debug log method
        /// </summary>
        private GroupMgmtClientLogDelegate debugDelegate;

        /// <summary>
        /// User data for debug log method
        /// </summary>
        private object debugDelegateUserObject;

        /// <summary>
        /// Trace log method
        /// </summary>
        private GroupMgmtClientLogDelegate traceDelegate;

        /// <summary>
        /// User data for trace log method
        /// </summary>
        private object traceDelegateUserObject;

        /// <summary>
        /// Check if the specified logtype is set
        /// </summary>
        /// <param name="logtype">The type of log to check</param>
        /// <returns>True of is set, false otherwise</returns>
        public bool IsLogSet(GroupMgmtClientLogType logtype)
        {
            // Any log type other than Debug or Trace reports false rather than throwing.
            switch (logtype)
            {
                case GroupMgmtClientLogType.Debug:
                    return (debugDelegate != null);

                case GroupMgmtClientLogType.Trace:
                    return (traceDelegate != null);

                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Set the log delegate for one of the log types
        /// </summary>
        /// <param name="logtype">Log type</param>
        /// <param name="userData">User data to be returned in the delegate function</param>
        /// <param name="del">Delegate to handle logging</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetLogDelegate(GroupMgmtClientLogType logtype, object userData, GroupMgmtClientLogDelegate del)
        {
            // Synchronized on this instance, so two callers setting delegates are serialized and
            // each user object is stored with its own delegate. Passing a null delegate turns that
            // log off.
            switch (logtype)
            {
                case GroupMgmtClientLogType.Debug:
                    // The user object is kept beside the delegate and handed back unchanged as the
                    // first argument of every callback.
                    this.debugDelegateUserObject = userData;
                    this.debugDelegate = del;
                    break;

                case GroupMgmtClientLogType.Trace:
                    this.traceDelegateUserObject = userData;
                    this.traceDelegate = del;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Send sufficient information to the specified log handler
        /// </summary>
        /// <param name="logtype">Log type</param>
        /// <param name="sender">Sender of the log entry</param>
        /// <param name="args">Array of information to log</param>
        public void Fire(GroupMgmtClientLogType logtype, object sender, params object[] args)
        {
            // Unknown log types and logs with no delegate set do nothing, so callers may fire
            // without checking IsLogSet first.
            switch (logtype)
            {
                case GroupMgmtClientLogType.Debug:
                    if ((this.debugDelegate != null))
                        this.debugDelegate(this.debugDelegateUserObject, sender, args);
                    break;

                case GroupMgmtClientLogType.Trace:
                    if ((this.traceDelegate != null))
                        this.traceDelegate(this.traceDelegateUserObject, sender, args);
                    break;

                default:
                    break;
            }
        }
    } ;
}
