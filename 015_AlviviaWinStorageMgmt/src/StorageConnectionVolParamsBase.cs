/*
 * Holds connection settings for attaching storage volumes. The base carries name, serial, host and
 * wait settings, the FC variant adds nothing, and the iSCSI variant adds target, CHAP, digest and
 * initiator options.
 */
using Alvivia.Common.Helpers;

namespace Alvivia.WinStorageMgmt
{
    public class StorageConnectionVolParamsBase
    {
        /// <summary>
        /// Static and writable; the constructor assigns this -1 value to MaxWaitSeconds.
        /// </summary>
        public static int INFINITE_WAIT = -1;

        public StorageConnectionVolParamsBase()
        {
            // A new object uses -1 for its wait and leaves the window flag off unless the caller
            // changes these.
            MaxWaitSeconds = INFINITE_WAIT;
            CreateNoWindow = false;
        }

        public string Name { get; set; }

        public string SerialNumber { get; set; }

        public int MaxWaitSeconds { get; set; }

        public WMIHost WMIHostNode { get; set; }

        public bool CreateNoWindow { get; set; }
    }

    public class FCStorageConnectionVolParams : StorageConnectionVolParamsBase
    {
        public FCStorageConnectionVolParams()
        { }
    }

    public class iSCSIStorageConnectionVolParams : StorageConnectionVolParamsBase
    {
        public iSCSIStorageConnectionVolParams()
        {

        }

        public string TargetName { get; set; }

        public string ChapUsername { get; set; }

        public string ChapSecret { get; set; }

        public bool IsHeaderDigest { get; set; }

        public bool IsDataDigest { get; set; }

        public bool Favorite { get; set; }

        /// <summary>
        /// The constructor does not initialize this, so it stays null until a caller assigns a
        /// list.
        /// </summary>
        public System.Collections.Generic.List<string> ExcludeInitiatorIPs { get; set; }

        /// <summary>
        /// Ignore device busy error while disconnecting from window storage side
        /// </summary>
        public bool IgnoreDiskDeviceBusyError { get; set; }
    }
}
