using System;

namespace Alvivia.Common.Exceptions
{
    /// <summary>
    /// Use this exception to let the user know that another routine is in the process of connecting,
    /// disconnecting, or just enumerating the list of iSCSI sessions.
    /// </summary>
    [Serializable]
    public class NWTSessionConflict : Exception
    {
        /// <summary>
        /// Always carries this fixed message. No constructor takes a message or an inner exception.
        /// </summary>
        public NWTSessionConflict()
            : base("NCM is in the process of connecting, disconnecting, or enumerating iSCSI sessions")
        {
        }
    }
}
