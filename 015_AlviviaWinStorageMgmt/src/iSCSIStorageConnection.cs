using System;
using System.Collections.Generic;
using System.Threading;
using Alvivia.Common.Exceptions;
using Alvivia.Common.Helpers;
using Alvivia.Common.Logging;
using MellaTia;
using static Alvivia.Common.iSCSI.WindowsBridge;

namespace Alvivia.WinStorageMgmt
{
    /// <summary>
    /// Connects array volumes over iSCSI through the host's iSCSI initiator (MSFT_iSCSI* classes),
    /// and waits for the volume's disk to come or go.
    /// </summary>
    public class iSCSIStorageConnection : IiSCSIStorageConnection
    {
        /// <summary>
        /// Logs in to the target and waits up to MaxWaitSeconds for the disk with the volume's
        /// serial number to appear.
        /// </summary>
        public void Connect(StorageConnectionVolParamsBase vol)
        {
            iSCSIStorageConnectionVolParams iscsiVol = (iSCSIStorageConnectionVolParams)vol;
            WMIiSCSIHelper iscsiHelper = new WMIiSCSIHelper(vol.WMIHostNode);
            Log.Information("Connecting target={0} for volume={1} serial number={2} persistent={3} on host={4}",
                iscsiVol.TargetName, vol.Name, vol.SerialNumber, iscsiVol.Favorite, vol.WMIHostNode.Address.DisplayHostName);

            iscsiHelper.Connect(iscsiVol.TargetName, null, null, iscsiVol.Favorite, iscsiVol.IsHeaderDigest,
                iscsiVol.IsDataDigest, iscsiVol.ChapUsername, iscsiVol.ChapSecret, true);
            // The login ignores an unknown target, so the result is checked here.
            if (!iscsiHelper.IsISCSITargetConnected(iscsiVol.TargetName))
            {
                throw new NWTException(NimbleResourceManager.getFormattedString(MsgID.Error_iSCSITargetNotFound.ToString(), iscsiVol.TargetName));
            }
            if (!string.IsNullOrEmpty(vol.SerialNumber) && !WaitForDisk(vol, true))
            {
                Log.Error("Disk with serial number={0} did not appear within {1} seconds after login to target={2}",
                    vol.SerialNumber, vol.MaxWaitSeconds, iscsiVol.TargetName);
                throw new NWTException(NimbleResourceManager.getFormattedString(MsgID.Msg_Error_DiskNotFound_After_DiskRescan.ToString(), vol.SerialNumber));
            }
        }

        /// <summary>
        /// Logs out every session of the target (dropping the persistent login when Favorite is
        /// set) and waits up to MaxWaitSeconds for the volume's disk to go.
        /// </summary>
        public void DisConnect(StorageConnectionVolParamsBase vol)
        {
            iSCSIStorageConnectionVolParams iscsiVol = (iSCSIStorageConnectionVolParams)vol;
            Log.Information("Disconnecting target={0} for volume={1} on host={2}",
                iscsiVol.TargetName, vol.Name, vol.WMIHostNode.Address.DisplayHostName);

            new WMIiSCSIHelper(vol.WMIHostNode).DisConnect(iscsiVol.TargetName, iscsiVol.Favorite, true, iscsiVol.IgnoreDiskDeviceBusyError);
            if (!string.IsNullOrEmpty(vol.SerialNumber) && !WaitForDisk(vol, false))
            {
                Log.Information("Disk with serial number={0} is still present {1} seconds after logout from target={2}",
                    vol.SerialNumber, vol.MaxWaitSeconds, iscsiVol.TargetName);
            }
        }

        public void RescanDisks(StorageConnectionVolParamsBase vol)
        {
            Log.Information(NimbleResourceManager.getFormattedString(MsgID.Msg_Issue_DiskRescan.ToString(), vol.WMIHostNode.Address.DisplayHostName));
            new WMIDiskHelper(vol.WMIHostNode).RescanDisks();
            Log.Information(NimbleResourceManager.getFormattedString(MsgID.Msg_DiskRescan_Completed.ToString(), vol.WMIHostNode.Address.DisplayHostName));
        }

        /// <summary>
        /// Refreshes the targets of the send target portals until the volume's target shows up,
        /// for up to MaxWaitSeconds.
        /// </summary>
        public void DiscoverTarget(iSCSIStorageConnectionVolParams vol)
        {
            WMIiSCSIHelper iscsiHelper = new WMIiSCSIHelper(vol.WMIHostNode);
            bool found = WaitFor(() =>
            {
                iscsiHelper.RefreshTargetIQNs();
                return iscsiHelper.SearchTargetIQN(vol.TargetName);
            }, vol.MaxWaitSeconds);
            if (!found)
            {
                throw new NWTException(NimbleResourceManager.getFormattedString(MsgID.Error_iSCSITargetNotFound.ToString(), vol.TargetName));
            }
            Log.Information("Discovered target={0} on host={1}", vol.TargetName, vol.WMIHostNode.Address.DisplayHostName);
        }

        public List<ISCSI_TARGET_PORTAL_INFO> GetISCSISendTargetPortals(iSCSIStorageConnectionVolParams vol)
        {
            return new WMIiSCSIHelper(vol.WMIHostNode).GetISCSISendTargetPortals();
        }

        public void AddISCSISendTargetPortal(string address, iSCSIStorageConnectionVolParams vol)
        {
            new WMIiSCSIHelper(vol.WMIHostNode).AddISCSISendTargetPortal(address);
        }

        /// <summary>
        /// Whether the local host has a session to the target.
        /// </summary>
        public bool IsISCSITargetConnected(string targetName)
        {
            return new WMIiSCSIHelper(new WMIHost(null)).IsISCSITargetConnected(targetName);
        }

        /// <summary>
        /// Deletes the saved logins of the volume's target from the host's registry.
        /// </summary>
        public void RemoveiSCSIPersistentLoginFromRegistry(iSCSIStorageConnectionVolParams vol)
        {
            int removed = new RemoveISCSIPersistentTargetLoginsFromRegistry(vol.WMIHostNode.Address).RemovePersistentLogins(vol.TargetName);
            Log.Information("Removed {0} persistent logins of target={1} on host={2}", removed, vol.TargetName, vol.WMIHostNode.Address.DisplayHostName);
        }

        /// <summary>
        /// Rescans and looks for the disk with the volume's serial number once a second until it is
        /// present (or gone), for up to MaxWaitSeconds.
        /// </summary>
        private static bool WaitForDisk(StorageConnectionVolParamsBase vol, bool present)
        {
            WMIDiskHelper diskHelper = new WMIDiskHelper(vol.WMIHostNode);
            return WaitFor(() =>
            {
                diskHelper.RescanDisks();
                return string.IsNullOrEmpty(diskHelper.GetDiskNumber(vol.SerialNumber)) != present;
            }, vol.MaxWaitSeconds);
        }

        /// <summary>
        /// Tries once a second until isDone is true; gives up after maxWaitSeconds unless that is
        /// INFINITE_WAIT.
        /// </summary>
        private static bool WaitFor(Func<bool> isDone, int maxWaitSeconds)
        {
            for (int waited = 0; !isDone(); waited++)
            {
                if (maxWaitSeconds != StorageConnectionVolParamsBase.INFINITE_WAIT && waited >= maxWaitSeconds)
                {
                    return false;
                }
                Thread.Sleep(1000);
            }
            return true;
        }
    }
}
