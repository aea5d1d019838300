using System;

namespace PelreRix.WS
{
    /// <summary>
    /// Immutable object exception
    /// </summary>
    [Serializable]
    public sealed class ImmutableObjectException : GroupMgmtClientException
    {
        /// <summary>
        /// Initializes a new instance of the ImmutableObjectException class
        /// </summary>
        public ImmutableObjectException(string objectType) : base(Resources.ImmutableObjectExceptionMessage + StringConstants.STR_SPACE + objectType)
        {
        }
    }
}
