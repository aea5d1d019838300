using System.Collections.Generic;
using static Alvivia.Common.iSCSI.WindowsBridge;

namespace Alvivia.WinStorageMgmt
{
    /// <summary>
    /// iSCSI side of the storage connection: send target portals, target discovery, login and
    /// logout, and the saved (persistent) logins.
    /// </summary>
    public interface IiSCSIStorageConnection : IStorageConnection
    {
        void DiscoverTarget(iSCSIStorageConnectionVolParams vol);
        List<ISCSI_TARGET_PORTAL_INFO> GetISCSISendTargetPortals(iSCSIStorageConnectionVolParams vol);
        void AddISCSISendTargetPortal(string address, iSCSIStorageConnectionVolParams vol);
        bool IsISCSITargetConnected(string targetName);
        void RemoveiSCSIPersistentLoginFromRegistry(iSCSIStorageConnectionVolParams vol);
    }
}
