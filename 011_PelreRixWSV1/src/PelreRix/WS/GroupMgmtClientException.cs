/*
 * Defines a serializable GroupMgmtException subtype whose two constructors pass a message, and
 * optionally a cause, straight to the base.
 */
using System;

namespace PelreRix.WS
{
    [Serializable]
    public class GroupMgmtClientException : GroupMgmtException
    {
        public GroupMgmtClientException(string message) : base(message)
        {
        }

        public GroupMgmtClientException(string message, Exception cause) : base(message, cause)
        {
        }
    }
}
