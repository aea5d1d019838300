/*
 * Defines a serializable exception that carries a message and, optionally, the exception that
 * caused it.
 */
using System;

namespace PelreRix.WS {
    [Serializable()]
    public class GroupMgmtException : System.Exception {
        public GroupMgmtException(string message) : base(message) {}
        public GroupMgmtException(string message, Exception cause) : base(message, cause) {}
    }
}
