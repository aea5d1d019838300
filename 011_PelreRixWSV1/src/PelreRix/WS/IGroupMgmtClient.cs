using System.Security;

namespace PelreRix.WS
{
    /// <summary>Delegate type used for internal logging</summary>
    /// <param name="args">Items to be appended to a log</param>
    public delegate void GroupMgmtClientLogDelegate(object userData, object sender, params object[] args);

    /// <summary>Interface for GroupMgmtClient</summary>
    /// <remarks>
    /// It is safe to use this Client object from multiple threads.
    /// </remarks>
    public interface IGroupMgmtClient
    {
        /// <summary>The group address we're talking to</summary>
        string GroupAddr { get; }

        /// <summary>The user name we are using when talking to the group</summary>
        string UserName { get; }

        /// <summary>The application name we are using when talking to the group</summary>
        string AppName { get; }

        /// <summary>The HTTPS port of the group</summary>
        ushort PortNumber { get; }

        /// <summary>
        /// The timeout (in milliseconds) to use when sending
        /// commands to the group.  This specifies how long the
        /// client will wait for any data before giving up.
        /// </summary>
        int Timeout { get; set; }

        /// <summary>How much time to wait for I/O to happen before timining out</summary>
        int ReadWriteTimeout { get; set; }

        /// <summary>
        /// Maximum time to wait for next page of data. Since the Client does not
        /// process page by page, any page could take 5 seconds or 10 seconds to fetch
        /// and that is ok since the client should abstract that from the application.
        /// However, 10 minutes is too long to wait... Thus, the client may skip reporting
        /// information but the application will not know when or may wait long even
        /// at 100% when the last data chunk is fetched. After that, the user should be
        /// aware of this and abort the iterator.
        /// </summary>
        int NextRequestTimeout { get; set; }

        /// <summary>Whether or not to wait for any jobs we submit to complete</summary>
        bool WaitForJobs { get; set; }

        /// <summary>How long (in seconds) to wait for any jobs</summary>
        long WaitForJobsTimeSeconds { get; set; }

        /// <summary>
        /// Login to the group and allow subsequent management operations to occur.
        /// Relogins should not be done while in the middle of an operation.
        /// </summary>
        /// <param name="groupAddr">Hostname or IP address of the group to log into</param>
        /// <param name="userName">Username of the user logging into the group.</param>
        /// <param name="password">Password of the user logging into the group.</param>
        /// <param name="appName">
        /// Application name to set when logging in.
        /// This is used to map events in the group's audit log to your application.
        /// Specify null to not provide an application name.
        /// </param>
        /// <param name="portNumber">HTTPS port to use when communicating with the group.</param>
        void Login(string groupAddr, string userName, SecureString password, string appName, ushort portNumber);

        /// <summary>
        /// Logout of the group
        /// </summary>
        void Logout();

        /// <summary>
        /// Login to the group again (re-using the existing address, user and password) and allow subsequent management operations to occur.
        /// </summary>
        IGroupMgmtClient CloneLogin();

        /// <summary>
        /// Returns a thread safe V1 object set factory
        /// </summary>
        /// <returns>Thread safe V1 object set factory</returns>
        PelreRix.WS.V1.ObjectSetFactory GetV1ObjectSetFactory();

        /// <summary>
        /// Set a logger delegate to obtain internal client information  
        /// </summary>
        /// <param name="logtype">Type of log to set the delegate to</param>
        /// <param name="userData">User data to be sent back in the delegate callback</param>
        /// <param name="deleg">The log delegate to call</param>
        void SetLogDelegate(GroupMgmtClientLogType logtype, object userData, GroupMgmtClientLogDelegate deleg);
    }
}
