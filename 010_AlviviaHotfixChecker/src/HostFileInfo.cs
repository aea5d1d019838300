using System;
using System.Security;

namespace Alvivia.HotfixChecker
{
    /// <summary>
    /// Used to store file metadata and protect our access to it for now and the future
    /// </summary>
    public class HostFileInfo
    {
        private DateTime _timestamp;
        private Version _version;

        public DateTime Timestamp
        {
            get { return _timestamp; }
        }

        public Version Version
        {
            get { return _version; }
        }

        /// <summary>
        /// Constructor for HostFileInfo
        /// </summary>
        public HostFileInfo(Version version, DateTime timestamp)
        {
            // Both values are stored as given; neither is checked, so a null version stays null
            // and is returned as is by Version.
            this._version = version;
            this._timestamp = timestamp;
        }
    }
}
