/*
 * Base for PowerShell cmdlets that attach array volumes to one Windows host or to the up nodes of
 * a failover cluster, and that manage the matching cluster disk resources. SetupStorageConnection
 * has to run first, because it creates the iSCSI and FC connection objects, the empty WMIHostNodes
 * collection and the tracking dictionary. SetupWindowsNodeWMIConnections then fills WMIHostNodes,
 * which the discovery, disk-gathering and cluster methods walk or read the local host from. User
 * input is turned into (name, pool) tuples or serial numbers and resolved into Volume objects,
 * which ConnectVolume and DisConnectVolume act on per host; they record each connected volume id
 * under its host address. Calls that change hosts or the cluster are skipped when IsPSWhatIf is
 * set, while verbose logging still runs, and the cluster methods collect per-volume exceptions
 * instead of stopping at the first one.
 */
using System;
using System.Linq;
using System.Collections;
using System.Diagnostics;
using System.Net;
using System.IO;
using System.Collections.Generic;
using System.Management.Automation;
using System.Collections.ObjectModel;
using System.Linq.Expressions;

using MellaTia;
using Alvivia.Powershell.DataObjects;
using Alvivia.Common.Helpers;
using Alvivia.WinStorageMgmt;
using Alvivia.Common.DataType;
using Alvivia.Common.Configuration;
using Alvivia.Common.Network;
using Alvivia.Common.Logging;
using static Alvivia.Common.iSCSI.WindowsBridge;
using Alvivia.Powershell.PSException;
using PelreRix.WS.V1;

namespace Alvivia.Powershell.Cmdlets
{
    /// <summary>
    /// Derived cmdlets get the connection objects, the WMI host set and the helper steps here; none
    /// of the helpers work until SetupStorageConnection has run.
    /// </summary>
    public class NimPSWindowsDiskCmdletBase : NimPSVolSnapCmdletBase
    {

        #region Private/Protected Members
        /// <summary>
        /// Backing field for WMIHostNodes; CleanUp sets it to null.
        /// </summary>
        private WMIHosts m_WMIHostNodes;
        /// <summary>
        /// Maps a host address string (wmiHost.Address.Address) to the ids of volumes this cmdlet
        /// itself connected there; ConnectVolume adds entries and DisConnectVolume removes them,
        /// dropping a host key once its set is empty.
        /// </summary>
        protected Dictionary<string, HashSet<string>> DictExplicitlyConnectedHostToVolumeIds;

        /// <summary>
        /// Assigned only in SetupStorageConnection and cleared in CleanUp; every iSCSI discover,
        /// connect, disconnect and rescan call in this class goes through it.
        /// </summary>
        protected IiSCSIStorageConnection iSCSIStorgeConnection { get; private set; }
        /// <summary>
        /// Created with the iSCSI connection but not called by any method in this class.
        /// </summary>
        protected IFCStorageConnection FCStorgeConnection { get; private set; }

        #endregion

        #region Public Members
        /// <summary>
        /// Keyed collection of connected WMI hosts; it also answers GetLocal, ClusterEnabled and
        /// Current(enumerator) for the methods below.
        /// </summary>
        public WMIHosts WMIHostNodes
        {
            get { return m_WMIHostNodes; }
            set { m_WMIHostNodes = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Passes the cmdlet name and the error message id straight to the base; all setup happens
        /// later in SetupStorageConnection.
        /// </summary>
        protected NimPSWindowsDiskCmdletBase(string cmdletname, MsgID ErrorMsgID = MsgID.COMMON_ERR_MSG)
            : base(cmdletname, ErrorMsgID)
        {
        }

        #endregion 

        #region Public Methods

        /// <summary>
        /// Setup the storage connection to target.
        /// </summary>
        public override void SetupStorageConnection()
        {
            // The "as" casts give null rather than throwing if the factory's object does not
            // implement the interface, so a mismatch surfaces later as a null reference at first
            // use.
            iSCSIStorgeConnection = StorageConnectionFactory.Create<iSCSIStorageConnectionVolParams>() as IiSCSIStorageConnection;
            FCStorgeConnection = StorageConnectionFactory.Create<FCStorageConnectionVolParams>() as IFCStorageConnection;

            // Starts empty; SetupWindowsNodeWMIConnections adds the local host or the eligible
            // cluster nodes.
            WMIHostNodes = new WMIHosts();

            // Reset on each setup, so connections recorded in an earlier run of the same cmdlet
            // object are not carried over.
            DictExplicitlyConnectedHostToVolumeIds = new Dictionary<string, HashSet<string>>();
        }

        /// <summary>
        /// Logs the current host name, then makes sure the group's discovery portals are present
        /// before a connect is tried.
        /// </summary>
        protected void PrepareToConnectVolume(Volume vol)
        {
            PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.VERBOSE_SETUP_ISCSI_WINDOWS_NODE.ToString(), WindowsHostHelper.CurrentHostName()));
            SetupISCSIDiscoveryIPs(vol);
        }

        /// <summary>
        /// Setup the iSCSI Discovery Target Portal IPs locally and on every nodes of the target cluster.
        /// iSCSI Discovering targets via specific GroupTargetIP is not reliable because GroupTargetIP may move to another interface and be down.
        /// Resolution is to scan discovery IPs, which is more reliable.
        /// Therefore, we need to populate those IPs.
        /// </summary>
        protected void SetupISCSIDiscoveryIPs(Volume vol)
        {
            // A group that reports no discovery IPs leaves every host's portal list unchanged.
            List<string> NimbleGroupDiscoveryIPs = GetAlviviaGroupISCSIDiscoveryIPs(vol);
            if (0 == NimbleGroupDiscoveryIPs.Count)
            {
                return;
            }
            iSCSIStorageConnectionVolParams iscsiConnectionLocal = new iSCSIStorageConnectionVolParams { WMIHostNode = WMIHostNodes.GetLocal() };
            // Only the local node's portal list decides which IPs count as missing; an IP the
            // local node already has is not pushed to other nodes even if they lack it.
            List<ISCSI_TARGET_PORTAL_INFO> localTargetPortalList = iSCSIStorgeConnection.GetISCSISendTargetPortals(iscsiConnectionLocal);

            //Look for missing discovery IPs
            List<string> MissingDiscoveryIpInitiator = new List<string>();
            List<string> notPingableIpInitiator = new List<string>();
            foreach (string DiscoveryIP in NimbleGroupDiscoveryIPs)
            {
                // Address matching is exact string equality, so the same IP written differently
                // would be counted as missing.
                if (!localTargetPortalList.Any(delegate(ISCSI_TARGET_PORTAL_INFO obj) { return obj.Address.Equals(DiscoveryIP); })) //Missing
                {
                    // A missing IP is kept only if its send-target port answers; unreachable IPs
                    // are logged and left out of every node's portal list.
                    bool Pingable = Networkhelper.PingEndPoint(DiscoveryIP, WMIiSCSIHelper.SendTargetPortNumber);
                    if (Pingable)
                    {
                        MissingDiscoveryIpInitiator.Add(DiscoveryIP);
                    }
                    else
                    {
                        string strLog = NimbleResourceManager.getFormattedString(MsgID.ISCSI_NO_PING_RESPONSE.ToString(),
                            StringHelper.GetVariableName<string>(() => DiscoveryIP), DiscoveryIP, WMIiSCSIHelper.SendTargetPortNumber);
                        PSVerboseLog(strLog);
                        notPingableIpInitiator.Add(DiscoveryIP);
                    }
                }
            }    
            //Group missing... 
            if (NimbleGroupDiscoveryIPs.Count > 0 &&
                 0 == MissingDiscoveryIpInitiator.Count &&
                 NimbleGroupDiscoveryIPs.Count == notPingableIpInitiator.Count)
            {
                // Reached only when every discovery IP was missing locally and none answered.
                // Example: two IPs, neither on the local node and neither pingable, gives 0
                // missing and 2 unpingable out of 2, so this throws; if one IP were already a
                // local portal, the unpingable count would be 1 of 2 and the method would go on.
                string strLog = NimbleResourceManager.getFormattedString(MsgID.ISCSI_NO_GROUP_PINGABLE.ToString(),
                    vol.Name,
                    string.Join(", ", notPingableIpInitiator.ToArray()),
                    iscsiConnectionLocal.WMIHostNode.Address.DisplayHostName);
                PSVerboseLog(strLog);
                throw new NimblePSException(strLog);
            }
            //Add missing discovery IPs to local and target node(s)
            foreach (KeyValuePair<string, WMIHost> wmiNodeEntry in WMIHostNodes)
            {
                // Walks every connected WMI host, the local one included, and reads that host's
                // own portal list so an IP is added only where it is absent.
                WMIHost wmiNode = wmiNodeEntry.Value;
                iSCSIStorageConnectionVolParams iscsiConnectionLoop = new iSCSIStorageConnectionVolParams { WMIHostNode = wmiNode };            
                List<ISCSI_TARGET_PORTAL_INFO> targetNodeTargetPortalList = iSCSIStorgeConnection.GetISCSISendTargetPortals(iscsiConnectionLoop);
                foreach (string DiscoveryIP in MissingDiscoveryIpInitiator)
                {
                    if (!targetNodeTargetPortalList.Any(delegate(ISCSI_TARGET_PORTAL_INFO obj) { return obj.Address.Equals(DiscoveryIP); }))
                    {
                        //Missing. Add it 
                        if (!IsPSWhatIf)
                        {
                            // Under -WhatIf the missing portals are computed but not added.
                            iSCSIStorgeConnection.AddISCSISendTargetPortal(DiscoveryIP, iscsiConnectionLoop);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Discovers and logs in to the volume's iSCSI target on one host, then records the volume
        /// id for that host; volumes whose ACL is not iSCSI are not connected here.
        /// </summary>
        protected void ConnectVolume(WMIHost wmiHost, Volume vol, int MaxDiskWaitSeconds, bool iSCSIPersistent)
        {

            if (IsISCSIProcotolACL(vol))
            {
                bool IsHeaderDigest = false;
                bool IsDataDigest = false;
                // Header and data digest flags are looked up per target name and passed into both
                // connection parameter sets.
                AlviviaApplicationDataObj.GetDigestSettings(vol.TargetName, out IsHeaderDigest, out IsDataDigest);

                // This parameter set is used only for target discovery; the login below builds its
                // own with the same values.
                iSCSIStorageConnectionVolParams iscsiConnection = new iSCSIStorageConnectionVolParams
                {
                    Name = vol.Name,
                    SerialNumber = vol.SerialNumber,
                    MaxWaitSeconds = MaxDiskWaitSeconds,
                    TargetName = vol.TargetName,
                    Favorite = iSCSIPersistent,
                    IsHeaderDigest = IsHeaderDigest,
                    IsDataDigest = IsDataDigest,
                    WMIHostNode = wmiHost
                };

                PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.VERBOSE_NIMBLE_VOLUME_DISCOVER_TARGET.ToString(), vol.TargetName, wmiHost.Address.DisplayHostName));
                if (!IsPSWhatIf)
                {
                    // Discovery has to come before Connect so the host knows the target; under
                    // -WhatIf both are skipped and only the log lines appear.
                    iSCSIStorgeConnection.DiscoverTarget(iscsiConnection);
                }

                PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.VERBOSE_NIMBLE_VOLUME_CONNECT_WIN_NODE.ToString(), vol.TargetName, vol.Name, wmiHost.Address.DisplayHostName));

                if (!IsPSWhatIf)
                {

                    //If Target is gst and already connected (in Object Manager),
                    //do not try to connect it again.
                    //That can result in error STATUS_OBJECTID_EXISTS(80000018) and potential volume protocol errors.

                    if (VolumeHelper.IsFeatureSupported(ArrayFeature.iGroupTargetSetSupport) &&
                        VolumeHelper.IsVolumeGST(vol) &&
                        iSCSIStorgeConnection.IsISCSITargetConnected(vol.TargetName))
                    {
                        // Returning here skips Connect, so a group-scoped target that was already
                        // connected is not added to DictExplicitlyConnectedHostToVolumeIds for
                        // this host.
                        PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.VERBOSE_NIMBLE_VOLUME_CONNECT_WIN_NODE_GST_SKIP.ToString(), vol.TargetName, vol.Name, wmiHost.Address.DisplayHostName));
                        return;
                    }

                    iscsiConnection = new iSCSIStorageConnectionVolParams
                    {
                        Name = vol.Name,
                        SerialNumber = vol.SerialNumber,
                        MaxWaitSeconds = MaxDiskWaitSeconds,
                        TargetName = vol.TargetName,
                        Favorite = iSCSIPersistent,
                        WMIHostNode = wmiHost,
                        IsHeaderDigest = IsHeaderDigest,
                        IsDataDigest = IsDataDigest
                    };                    
                    // If Connect throws, the code below does not run, so only successful logins
                    // get recorded.
                    iSCSIStorgeConnection.Connect(iscsiConnection);

                    //If connected with success, then add explicitly connected host-to-volumeid to dictionary.
                    HashSet<string> volids;
                    // Example: connecting vol id "a" and then "b" on the same host address leaves
                    // one key holding the set {a, b}; connecting "a" twice keeps one entry because
                    // it is a set.
                    if (!DictExplicitlyConnectedHostToVolumeIds.TryGetValue(wmiHost.Address.Address, out volids))
                    {
                        volids = new HashSet<string>();
                        volids.Add(vol.Id);
                        DictExplicitlyConnectedHostToVolumeIds.Add(wmiHost.Address.Address, volids);
                    }
                    else
                    {
                        volids.Add(vol.Id);
                    }
                }

            }
            else
            {
                if (IsFCProcotolACL(vol))
                {
                }
            }
        }

        /// <summary>
        /// Logs the volume out of its iSCSI target on one host and removes its id from the tracking
        /// dictionary; volumes with no access control records are logged and ignored.
        /// </summary>
        protected void DisConnectVolume(WMIHost WMIHostNode, Volume vol, int MaxDiskWaitSeconds)
        {
            #region DDist feature Server side
            if ((vol.AccessControlRecords == null) || (vol.AccessControlRecords.Count == 0)) 
            {
                Log.Information("DisConnectVolume - There are no ACL specified for volume={0}. Ignoring it", vol.Name);
                return;
            }
            #endregion
            // A wait of 0 means "use the registry": first the PDO remove period, and if that is
            // also 0, the disk timeout value.
            if (0 == MaxDiskWaitSeconds)
            {
                MaxDiskWaitSeconds = ApplicationData.GetPDORemovePeriodSecRegValue();

                if (0 == MaxDiskWaitSeconds)
                {
                    MaxDiskWaitSeconds = ApplicationData.GetDiskTimeoutSecRegValue();
                }
            }

            // Only the first access control record's protocol decides whether the iSCSI path is
            // taken.
            if ((vol.AccessControlRecords[0].AccessProtocol == NsAccessProtocol.ISCSI) &&
                (vol.AccessControlRecords[0].AccessProtocol != null))
            {
                PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.VERBOSE_NIMBLE_VOLUME_DISCONNECT_WIN_NODE.ToString(), vol.TargetName, vol.Name, WMIHostNode.Address.DisplayHostName));

                // Favorite is true and busy-disk errors are not ignored, so a disk still in use
                // makes the disconnect fail rather than being forced off.
                iSCSIStorageConnectionVolParams iscsiConnection = new iSCSIStorageConnectionVolParams
                {
                    Name = vol.Name,
                    SerialNumber = vol.SerialNumber,
                    TargetName = vol.TargetName,
                    MaxWaitSeconds = MaxDiskWaitSeconds,
                    Favorite = true,
                    IgnoreDiskDeviceBusyError = false,
                    WMIHostNode = WMIHostNode
                };

                if (!IsPSWhatIf)
                {
                    // A throwing DisConnect leaves the dictionary entry in place, so the volume
                    // still counts as connected on that host.
                    iSCSIStorgeConnection.DisConnect(iscsiConnection);

                    //If disconnected with success, then remove explicitly connected host-to-volumeid from dictionary.
                    HashSet<string> volids;
                    // Example: host set {a, b}, disconnecting "a" leaves {b}; disconnecting "b" as
                    // well empties the set and removes the host key. A volume that was never
                    // recorded is disconnected but changes nothing here.
                    if (DictExplicitlyConnectedHostToVolumeIds.TryGetValue(WMIHostNode.Address.Address, out volids))
                    {
                        if (volids.Contains(vol.Id))
                        {
                            volids.Remove(vol.Id);
                            if (volids.Count() == 0)
                            {
                                DictExplicitlyConnectedHostToVolumeIds.Remove(WMIHostNode.Address.Address);
                            }
                        }                        
                    }
                }

            }
            else
            {
                if (IsFCProcotolACL(vol))
                {
                }
            }
        }


        /// <summary>
        /// Removes only the persistent (favorite) login entry for the volume's target on the given
        /// host; it does not log the current session out. Non-iSCSI volumes are skipped.
        /// </summary>
        protected void RemoveiSCSIPersistentLoginFromRegistry(WMIHost WMIHostNode, Volume vol)
        {
            if (IsISCSIProcotolACL(vol))
            {
                iSCSIStorageConnectionVolParams iscsiConnection = new iSCSIStorageConnectionVolParams
                {
                    Name = vol.Name,
                    SerialNumber = vol.SerialNumber,
                    TargetName = vol.TargetName,
                    Favorite = true,
                    WMIHostNode = WMIHostNode
                };
                if (!IsPSWhatIf)
                {
                    iSCSIStorgeConnection.RemoveiSCSIPersistentLoginFromRegistry(iscsiConnection);
                }
            }
        }

        /// <summary>
        /// Rescans disks on one host through the iSCSI connection object and logs start and end
        /// even under -WhatIf.
        /// </summary>
        protected void RescanDisks(int MaxDiskWaitSeconds, WMIHost wmiHost)
        {
            if (0 == MaxDiskWaitSeconds)
            {
                // With 0 passed in, the wait is twice the registry period. Example: a PDO remove
                // period of 20 gives 40 seconds; a period of 0 gives 0 * 2 = 0, so the disk
                // timeout doubled is used instead.
                MaxDiskWaitSeconds = ApplicationData.GetPDORemovePeriodSecRegValue() * 2;

                if (0 == MaxDiskWaitSeconds)
                {
                    MaxDiskWaitSeconds = ApplicationData.GetDiskTimeoutSecRegValue() * 2;
                }
            }

            StorageConnectionVolParamsBase basicConnection = new StorageConnectionVolParamsBase { MaxWaitSeconds = MaxDiskWaitSeconds, WMIHostNode = wmiHost };

            PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.VERBOSE_RESCAN_DISKS.ToString(), basicConnection.WMIHostNode.Address.DisplayHostName));

            if (!IsPSWhatIf)
            {
                iSCSIStorgeConnection.RescanDisks(basicConnection);
            }
            PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.VERBOSE_RESCAN_DISKS_COMPLETED.ToString(), basicConnection.WMIHostNode.Address.DisplayHostName));
        }

        /// <summary>
        /// Process array volume(s) input and return their (Name, Pool) tuple in a list.
        /// </summary>
        protected List<Tuple<string, string>> ProcessNimbleVolumeNameInput(string[] NimbleVolumeName, string PoolName, bool NullOrEmptyOk = true)
        {
            // Names are trimmed, blanks are dropped and repeats are kept once, and every tuple
            // gets the same PoolName. Example: {" vol1", "vol1", ""} with pool "p" gives [(vol1,
            // p)].
            List<Tuple<string, string>> NimbleVolumeIdentifyingInfo = new List<Tuple<string, string>>();           

            if (null != NimbleVolumeName && NimbleVolumeName.Length > 0)
            {                
                foreach (string str in NimbleVolumeName)
                {
                    string strTemp = str.Trim();
                    if (!string.IsNullOrEmpty(strTemp))
                    {
                        // Special characters only produce a red console warning and a log entry;
                        // the name is still added below.
                        if (HasSpecialCharacter(strTemp))
                        {
                            string strLog = string.Format("Invalid characters found in volume name:{0}", strTemp);
                            LogOnConsole(strLog, ConsoleColor.Red);
                            Log.Information(strLog);
                        }

                        // Duplicate check compares trimmed names with case-sensitive Equals, so
                        // "Vol1" and "vol1" are both kept.
                        if (!NimbleVolumeIdentifyingInfo.Any(delegate(Tuple<string, string> val) { return val.Item1.Equals(strTemp); }))
                        {
                            NimbleVolumeIdentifyingInfo.Add(new Tuple<string, string>(strTemp, PoolName));
                        }

                    }
                }

            }

            // Null, empty or all-blank input is an error only when the caller passes NullOrEmptyOk
            // as false; otherwise an empty list is returned.
            if (!NullOrEmptyOk && 0 == NimbleVolumeIdentifyingInfo.Count)
            {
                string strLog = NimbleResourceManager.getFormattedString(MsgID.INPUT_VALIDATION_ERROR_MSG.ToString(),
                                   StringHelper.GetVariableName<string[]>(() => NimbleVolumeName));
                PSVerboseLog(strLog);
                throw new PSArgumentException(strLog, StringHelper.GetVariableName<string[]>(() => NimbleVolumeName));
            }
            return NimbleVolumeIdentifyingInfo;
        }

        /// <summary>
        /// Turns piped volume objects into (name, pool) tuples, requiring that all of them belong
        /// to one group management IP; unlike the name-based path, repeats are not removed.
        /// </summary>
        protected List<Tuple<string, string>> ProcessNimbleVolumeInput(IPAddress GroupMgmtIP, NimbleVolume[] NimbleVolume, bool NullOrEmptyOk = true)
        {
            List<Tuple<string, string>> NimbleVolumeIdentifyingInfo = new List<Tuple<string, string>>();

            if (null != NimbleVolume && NimbleVolume.Length > 0)
            {
                foreach (NimbleVolume NimbleVol in NimbleVolume)
                {                    
                    if (null == GroupMgmtIP)
                    {
                        // With no IP given, the first volume's IP becomes the reference for the
                        // rest; IPAddress.Parse throws FormatException on a string that is not an
                        // IP.
                        GroupMgmtIP = IPAddress.Parse(NimbleVol.GroupManagementIP);
                    }
                    if (!GroupMgmtIP.Equals(IPAddress.Parse(NimbleVol.GroupManagementIP)))
                    {
                        string strLog = NimbleResourceManager.getFormattedString(MsgID.INPUT_MULTIARRAY_MSG.ToString());
                        PSVerboseLog(strLog);
                        throw new PSArgumentException(strLog, StringHelper.GetVariableName<NimbleVolume[]>(() => NimbleVolume));
                    }

                    NimbleVolumeIdentifyingInfo.Add(new Tuple<string, string>(NimbleVol.NimbleVolumeName, NimbleVol.PoolName));
                }

            }

            if (!NullOrEmptyOk && 0 == NimbleVolumeIdentifyingInfo.Count)
            {
                string strLog = NimbleResourceManager.getFormattedString(MsgID.INPUT_VALIDATION_ERROR_MSG.ToString(),
                                   StringHelper.GetVariableName<NimbleVolume[]>(() => NimbleVolume));
                PSVerboseLog(strLog);
                throw new PSArgumentException(strLog, StringHelper.GetVariableName<NimbleVolume[]>(() => NimbleVolume));
            }
            return NimbleVolumeIdentifyingInfo;
        }

        /// <summary>
        /// Same single-group rule as ProcessNimbleVolumeInput, but collects serial numbers in input
        /// order without removing duplicates.
        /// </summary>
        protected List<string> ProcessNimbleVolumeInputSerialNumbers(IPAddress GroupMgmtIP, NimbleVolume[] NimbleVolume, bool NullOrEmptyOk = true)
        {
            List<string> SerialNumbers = new List<string>();

            if (null != NimbleVolume && NimbleVolume.Length > 0)
            {
                foreach (NimbleVolume NimbleVol in NimbleVolume)
                {
                    if (null == GroupMgmtIP)
                    {
                        GroupMgmtIP = IPAddress.Parse(NimbleVol.GroupManagementIP);
                    }
                    if (!GroupMgmtIP.Equals(IPAddress.Parse(NimbleVol.GroupManagementIP)))
                    {
                        string strLog = NimbleResourceManager.getFormattedString(MsgID.INPUT_MULTIARRAY_MSG.ToString());
                        PSVerboseLog(strLog);
                        throw new PSArgumentException(strLog, StringHelper.GetVariableName<NimbleVolume[]>(() => NimbleVolume));
                    }
                    SerialNumbers.Add(NimbleVol.SerialNumber);
                }
            }

            if (!NullOrEmptyOk && 0 == SerialNumbers.Count)
            {
                string strLog = NimbleResourceManager.getFormattedString(MsgID.INPUT_VALIDATION_ERROR_MSG.ToString(),
                                   StringHelper.GetVariableName<NimbleVolume[]>(() => NimbleVolume));
                PSVerboseLog(strLog);
                throw new PSArgumentException(strLog, StringHelper.GetVariableName<NimbleVolume[]>(() => NimbleVolume));
            }
            return SerialNumbers;
        }

        /// <summary>
        /// local volume need 'MountPoint'. local won't returns GroupMgmtIP,MgmtInfo,VolumeName, and Pool Name.
        /// </summary>
        protected List<Tuple<string, string>> ProcessNimbleVolumeAccessPathInput(IPAddress GroupMgmtIP, string[] NimbleVolumeAccessPath, Dictionary<string, NimbleVolume> AllConnectedNimbleVolumes, Dictionary<string, string> VolumeNameAccessPathPair = null, bool NullOrEmptyOk = true)
        {

            // Each access path is trimmed, format-checked and matched to a connected volume; all
            // matches must share one group IP, and a (name, pool) pair is added only once.
            List<Tuple<string, string>> NimbleVolumeIdentifyingInfo = new List<Tuple<string, string>>();

            foreach (string accessPath in NimbleVolumeAccessPath)
            {
                string accessPathTemp = accessPath.Trim();
                if (!string.IsNullOrEmpty(accessPathTemp))
                {
                    // Format is checked before the lookup so a malformed path fails on format, not
                    // as "not found".
                    ValidatePathParameterFormat(accessPathTemp);

                    // The lookup searches only AllConnectedNimbleVolumes, so a path that is not a
                    // connected array volume ends in the error below, which lists the known mount
                    // points.
                    NimbleVolume NimbleVol = SearchAlviviaVolumeByAccessPath(accessPathTemp, AllConnectedNimbleVolumes);
                    if (null == NimbleVol)
                    {
                        string strLog = NimbleResourceManager.getFormattedString(MsgID.INPUT_VOL_ACCSS_PATH_ERR1.ToString()
                            , accessPathTemp, string.Join(", ", GetMountPoints(AllConnectedNimbleVolumes)));
                        PSVerboseLog(strLog);
                        throw new PSArgumentException(strLog, StringHelper.GetVariableName<string[]>(() => NimbleVolumeAccessPath));
                    }

                    if (null == GroupMgmtIP)
                    {
                        GroupMgmtIP = IPAddress.Parse(NimbleVol.GroupManagementIP);
                    }
                    if (!GroupMgmtIP.Equals(IPAddress.Parse(NimbleVol.GroupManagementIP)))
                    {
                        string strLog = NimbleResourceManager.getFormattedString(MsgID.INPUT_MULTIARRAY_MSG.ToString());
                        PSVerboseLog(strLog);
                        throw new PSArgumentException(strLog, StringHelper.GetVariableName<string[]>(() => NimbleVolumeAccessPath));
                    }

                    if (!NimbleVolumeIdentifyingInfo.Any(delegate(Tuple<string, string> val) 
                                    { return val.Item1.Equals(NimbleVol.NimbleVolumeName) && val.Item2.Equals(NimbleVol.PoolName); }))
                    {
                        // A volume reached through several access paths is added once, and
                        // VolumeNameAccessPathPair keeps the first path given for it.
                        NimbleVolumeIdentifyingInfo.Add(new Tuple<string, string>(NimbleVol.NimbleVolumeName, NimbleVol.PoolName));

                        if (null != VolumeNameAccessPathPair)
                        {
                            VolumeNameAccessPathPair.Add(NimbleVol.NimbleVolumeName, accessPathTemp);
                        }
                    }                    
                }
            }
            if (!NullOrEmptyOk && 0 == NimbleVolumeIdentifyingInfo.Count)
            {
                string strLog = NimbleResourceManager.getFormattedString(MsgID.INPUT_VALIDATION_ERROR_MSG.ToString(),
                                   StringHelper.GetVariableName<string[]>(() => NimbleVolumeAccessPath));
                PSVerboseLog(strLog);
                throw new PSArgumentException(strLog, StringHelper.GetVariableName<string[]>(() => NimbleVolumeAccessPath));
            }
            return NimbleVolumeIdentifyingInfo;
        }

        /// <summary>
        /// Resolves (name, pool) pairs into array Volume objects with one FindVolumes call and then
        /// checks the result: every name must be found, a pool-less name must not match several
        /// volumes, and when asked, every volume must be online.
        /// </summary>
        protected List<Volume> ProcessNimbleVolumeNameInputValues(List<Tuple<string, string>> NimbleVolumePoolList, bool ValidateVolumesOnline)
        {
            List<Volume> VolumesToProcess = new List<Volume>();
            if (NimbleVolumePoolList.Count > 0)
            {
                foreach (Tuple<string, string> volPool in NimbleVolumePoolList)
                {
                    PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.VERBOSE_SEARCHING_VOLUME_POOL.ToString(), volPool.Item1, volPool.Item2));
                }

                // Only these fields are fetched; a caller that reads another Volume property from
                // the result will find it unset.
                HashSet<string> Fields = new HashSet<string>()
                {
                    Volume.ID,
                    Volume.NAME,
                    Volume.SERIAL_NUMBER,
                    Volume.CLONE,
                    Volume.BASE_SNAP_ID,
                    Volume.BASE_SNAP_NAME,
                    Volume.ONLINE,
                    Volume.ACCESS_CONTROL_RECORDS,
                    Volume.TARGET_NAME,
                    Volume.PARENT_VOL_ID,
                    Volume.POOL_NAME
                };

                // The target scope field is requested only when the array supports group target
                // sets, matching the group-scoped check in ConnectVolume.
                if (VolumeHelper.IsFeatureSupported(ArrayFeature.iGroupTargetSetSupport))
                {
                    Fields.Add(Volume.ISCSI_TARGET_SCOPE);
                }

                PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.VERBOSE_SEARCHING_VOLUME_POOL_BEGIN.ToString(), StringHelper.GetVariableName(() => NimbleVolumePoolList)));

                VolumesToProcess = VolumeHelper.FindVolumes(NimbleVolumePoolList, Fields);

                PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.VERBOSE_SEARCHING_VOLUME_POOL_END.ToString(), VolumesToProcess.Count, StringHelper.GetVariableName(() => NimbleVolumePoolList)));

            }

            //Do some validation in case of duplicate entries in input like: -Name vol2 - Name vol2 -Pool default, -Pool pool1.

            foreach (Tuple<string, string> volPool in NimbleVolumePoolList)
            {
                // The match is by name only, so a name found in some other pool than the one given
                // still passes this check.
                if (!VolumesToProcess.Any(delegate(Volume vol) { return vol.Name.Equals(volPool.Item1); }))
                {
                    string strLog;
                    if (string.IsNullOrEmpty(volPool.Item2))
                    {
                        // A pair with no pool is reported as looked up in "default" in the error
                        // text.
                        strLog = NimbleResourceManager.getFormattedString(MsgID.VERBOSE_USER_INPUT_ARG_ERROR.ToString(), volPool.Item1, "default");
                    }
                    else
                    {
                        strLog = NimbleResourceManager.getFormattedString(MsgID.VERBOSE_USER_INPUT_ARG_ERROR.ToString(), volPool.Item1, volPool.Item2);
                    }
                    PSVerboseLog(strLog);
                    throw new PSArgumentException(strLog, "NimbleVolumeName");
                }
            }

            //First check if any volumes found with same name with multiple pools specified like: -volume vol -pool default, group (matching 2 volumes).
            if (VolumesToProcess.Count > NimbleVolumePoolList.Count)
            {

                //Filter all the volumes not having pool.
                List<Tuple<string, string>> volPoolEmpty = NimbleVolumePoolList.FindAll(
                    delegate(Tuple<string, string> volPool) { return string.IsNullOrEmpty(volPool.Item2); });

                //Find all the volumes not having pool but found more than 1 volume.
                List<Tuple<string, string>> matchingVolumes = volPoolEmpty.FindAll(
                    delegate(Tuple<string, string> inputVol)
                    {
                        // Counts, for each pool-less input name, how many found volumes share it.
                        // Example: input [(vol, "")] and volumes named vol in pools default and p1
                        // gives 2 volumes for 1 pair, so vol is listed and the call throws.
                        return VolumesToProcess.FindAll(delegate(Volume vol) { return vol.Name.Equals(inputVol.Item1); }).Count > 1;
                    }
                    );

                string strLog = NimbleResourceManager.getFormattedString(MsgID.VERBOSE_USER_INPUT_VOLUMES_ERROR.ToString(), string.Join(",", from volPool in matchingVolumes select volPool.Item1));
                PSVerboseLog(strLog);
                throw new PSArgumentException(strLog, "NimbleVolumeName");

            }

            //Validate offline volume last.
            if (ValidateVolumesOnline)
            {
                // Online is nullable, and a missing value is treated as offline, so such a volume
                // also fails.
                foreach (Volume vol in VolumesToProcess)
                {
                    //If volume explictly offline.
                    if (!vol.Online.GetValueOrDefault(false))
                    {
                        string strLog = NimbleResourceManager.getFormattedString(MsgID.VERBOSE_VOLUME_IS_OFFLINE.ToString(), vol.Name);
                        PSVerboseLog(strLog);
                        throw new PSArgumentException(strLog);
                    }
                }
            }

            return VolumesToProcess;
        }

        /// <summary>
        /// Resolves each pair separately so one bad pair does not stop the others; results are
        /// appended to the caller's list.
        /// </summary>
        protected void ValidateVolumesOneByOne(List<Volume> VolumesToSnap, List<Tuple<string, string>> NimbleVolumePoolList)
        {

            foreach (Tuple<string, string> volPool in NimbleVolumePoolList)
            {
                try
                {
                    List<Tuple<string, string>> volumePoolList = new List<Tuple<string, string>>();

                    volumePoolList.Add(volPool);

                    // Online state is not checked here, so offline volumes are still added.
                    List<Volume> volumes = ProcessNimbleVolumeNameInputValues(volumePoolList, false);
                    VolumesToSnap.AddRange(volumes);
                }
                catch (Exception ex)
                {
                    // Any failure, including an argument error from the checks above, is shown in
                    // red, logged, and that pair is skipped.
                    LogOnConsole(ex.Message, ConsoleColor.Red);
                    {
                        string strLog = string.Format("Ignoring Volume '{0}' ", volPool.Item1);
                        LogOnConsole(strLog, ConsoleColor.Red);
                        Log.Error(ex.Message);
                    }
                    continue;
                }
            }
        }
        /// <summary>
        /// Picks which Windows hosts to reach over WMI and connects them: the local host alone, or
        /// the up cluster nodes when ClusterAware is set and a cluster is found.
        /// </summary>
        protected void SetupWindowsNodeWMIConnections(bool ClusterAware, bool CheckClusterStateRunning)
        {
            List<WinClusterNode> winClusterNodeList = new List<WinClusterNode>();
            bool IsClusterEnabled = false;
            if (ClusterAware)
            {
                ClusterNodeManager clusterNodeMgmt = new ClusterNodeManager();
                // Cluster detection always runs against the local host, so the local machine has
                // to be a cluster member for other nodes to be used.
                IsClusterEnabled = clusterNodeMgmt.IsClusterEnabled(null); //By passing in null, local host is used as windows host

                if (IsClusterEnabled)
                {
                    winClusterNodeList = clusterNodeMgmt.GetClusterNodes(null); //By passing in null, local host is used as windows host
                    // A cluster that reports no nodes is treated as non-clustered, which also
                    // picks the non-cluster WMI namespaces below.
                    IsClusterEnabled = winClusterNodeList.Count > 0;
                }
            }

            Dictionary<WMIWindowsNodeAddress, WinClusterNode> eligibleWinClusterNodeList = new Dictionary<WMIWindowsNodeAddress, WinClusterNode>();
            if (IsClusterEnabled)
            {
                bool IsWin2008R2 = ApplicationData.IsWindows2008R2;
                foreach (WinClusterNode node in winClusterNodeList)
                {
                    WMIWindowsNodeAddress addr = new WMIWindowsNodeAddress(node.Name, null, null);
                    // Only nodes in the up state are connected; others are logged and, when
                    // CheckClusterStateRunning is set, stop the whole setup with an argument
                    // error.
                    if (WinClusterNode.CLUSTER_NODE_STATE.ClusterNodeUp == node.State)
                    {
                        if (IsWin2008R2)
                        {
                            if (addr.IsLocalHost())
                            {
                                // On Windows 2008 R2 only the local cluster node is connected even
                                // though the cluster has more.
                                eligibleWinClusterNodeList.Add(addr, node);                 
                                Log.Information("This cluster node={0} is Windows 2008R2. Adding only the local node", addr.DisplayHostName);
                            }
                            else
                            {
                                Log.Information("This cluster node={0} is Windows 2008R2. Ignoring non-local node", addr.DisplayHostName);
                            }
                        }
                        else
                        {
                            eligibleWinClusterNodeList.Add(addr, node);                                            
                        }
                    }
                    else
                    {
                        string strLog2 = NimbleResourceManager.getFormattedString(MsgID.SETUP_WIN_NODE_WMI_CLUSTER_STATE_UNKNOWN.ToString(), node.Name, node.ToString()); 
                        PSVerboseLog(strLog2);

                        if (CheckClusterStateRunning)
                        {
                            string strLog = NimbleResourceManager.getFormattedString(
                               MsgID.SETUP_WIN_NODE_WMI_CLUSTER_STATE_DOWN.ToString(),
                               node.Name,
                               WindowsUserHelper.GetCurrentWindowsUserName());
                            PSVerboseLog(strLog);
                            throw new PSArgumentException(strLog);
                        }
                    }
                }
            }
            else
            {
                // The null node value tells the loop below to take OS version flags from the local
                // machine.
                eligibleWinClusterNodeList.Add(new WMIWindowsNodeAddress(WindowsHostHelper.CurrentHostName(), null, null), null);
            }

            //Setup wmi connections
            ReadOnlyCollection<string> WMINameSpaces = WMINameSpaceFactory.Get(IsClusterEnabled);
            foreach (KeyValuePair<WMIWindowsNodeAddress, WinClusterNode> nodeNameAndClusterNode in eligibleWinClusterNodeList)
            {
                PSVerboseLog(NimbleResourceManager.getFormattedString(MsgID.SETUP_WIN_NODE_WMI_INIT.ToString(), nodeNameAndClusterNode.Key.DisplayHostName, IsClusterEnabled));

                // Each node is connected with the namespace list chosen by whether clustering is
                // in use, and the returned host becomes part of WMIHostNodes.
                WMIHost wmiHost = WMIHostNodes.Connect(nodeNameAndClusterNode.Key, WMINameSpaces);
                
              
                // Cluster nodes use their own reported major and minor version; the local-only
                // case uses the local OS flags.
                wmiHost.IsWin2012OrAbove = (nodeNameAndClusterNode.Value != null) ? ApplicationData.IsVersionWindows2012orLater(nodeNameAndClusterNode.Value.MajorVersion, nodeNameAndClusterNode.Value.MinorVersion) : ApplicationData.IsWindows2012orLater;
                wmiHost.IsWin2016OrAbove = (nodeNameAndClusterNode.Value != null) ? ApplicationData.IsVersionWindows2016orLater(nodeNameAndClusterNode.Value.MajorVersion, nodeNameAndClusterNode.Value.MinorVersion) : ApplicationData.IsWindows2016orLater;
            }

        }



        /// <summary>
        /// Builds one entry per connected WMI host with every array disk WMI reports there, keyed
        /// as GetNimbleDiskDevices returns them.
        /// </summary>
        protected Dictionary<WMIHost, Dictionary<string, WinDiskDevice>> GatherConnectedNimbleDisksOnWindowsNodes()
        {
            Dictionary<WMIHost, Dictionary<string, WinDiskDevice>> Nodes2ConnectedDisksDict = new Dictionary<WMIHost, Dictionary<string, WinDiskDevice>>();

            IEnumerator enumerator = WMIHostNodes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // Current(enumerator) is WMIHosts' way to get the host at the enumerator's
                // position; it is called again for the key so the disks and host stay paired.
                Dictionary<string, WinDiskDevice> connectedDisks = GatherConnectedNimbleDisksOnWindowsNode(WMIHostNodes.Current(enumerator));
                Nodes2ConnectedDisksDict.Add(WMIHostNodes.Current(enumerator), connectedDisks);
            }


            return Nodes2ConnectedDisksDict;

        }

        protected Dictionary<string, WinDiskDevice> GatherConnectedNimbleDisksOnWindowsNode(WMIHost WMIHostNode)
        {

            // A new disk helper is made per call, so disks are queried fresh each time.
            WMIDiskHelper diskHelper = new WMIDiskHelper(WMIHostNode);

            //Consider all Nimble disks (independent of state and type) as connected disks.
            return diskHelper.GetNimbleDiskDevices();

        }


        protected WinDiskDevice GetConnectedNimbleDiskOnWindowsNode(Volume Vol, WMIHost WMIHostNode)
        {
            WMIDiskHelper diskHelper = new WMIDiskHelper(WMIHostNode);

            //Consider all Nimble disks (independent of state and type) as connected disks.
            return diskHelper.LookupNimbleDiskBySerialNumber(Vol.SerialNumber, true);

        }

        /// <summary>
        /// For each connected host, lists the disks found for the given volumes by serial number;
        /// hosts with none still get an empty list.
        /// </summary>
        protected Dictionary<WMIHost, List<WinDiskDevice>> GetConnectedNimbleDisksOnWindowsNodes(List<Volume> Volumes)
        {
            Dictionary<WMIHost, List<WinDiskDevice>> Nodes2ConnectedDisksDict = new Dictionary<WMIHost, List<WinDiskDevice>>();

            IEnumerator enumerator = WMIHostNodes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                List<WinDiskDevice> connectedDisks = new List<WinDiskDevice>();

                foreach (Volume Vol in Volumes)
                {
                    WinDiskDevice connectedDisk = GetConnectedNimbleDiskOnWindowsNode(Vol, WMIHostNodes.Current(enumerator));
                    if (null != connectedDisk)
                    {
                        // Volumes with no disk on a host are skipped, so list positions do not
                        // line up with the Volumes list.
                        connectedDisks.Add(connectedDisk);
                    }
                }
                Nodes2ConnectedDisksDict.Add(WMIHostNodes.Current(enumerator), connectedDisks);
            }

            return Nodes2ConnectedDisksDict;
        }

        //These added to cluster resources
        protected Dictionary<Volume, Exception> AddToClusterResources(out Dictionary<Volume, string> ResourceNameAndVolumeDict, List<Volume> connectedVolumes, bool addToCSV)
        {
            // The out dictionary is assigned first, so callers get an empty map even when the
            // cluster is not enabled or nothing succeeds.
            ResourceNameAndVolumeDict = new Dictionary<Volume, string>();
            Dictionary<Volume, Exception> ExceptionsDict = new Dictionary<Volume, Exception>();

            if (!WMIHostNodes.ClusterEnabled)
            {
                return ExceptionsDict;
            }
            // One parameter object is reused and its volume fields overwritten on each loop pass;
            // all calls go through the local host.
            ClusterDiskParam clusterParams = new ClusterDiskParam();
            clusterParams.WMIHostNode = WMIHostNodes.GetLocal();
            ClusterDiskManager diskMgmt = new ClusterDiskManager();
            Win2k12Disk win2k12DiskHelper = new Win2k12Disk();

            foreach (Volume connectedVol in connectedVolumes)
            {
                clusterParams.VolName = connectedVol.Name;
                clusterParams.VolSerialNumber = connectedVol.SerialNumber;
                clusterParams.CSV = addToCSV;
                uint partstyle = 0;
                // The signature lookup runs outside the try, so an exception from it ends the
                // whole method instead of being recorded for that volume.
                clusterParams.DiskSignature = GetDiskSignatureForSerialNumber(connectedVol.SerialNumber, WMIHostNodes.GetLocal(), ref partstyle);
                clusterParams.PartStyle = partstyle;
                try
                {
                    if (!IsPSWhatIf)
                    {
                        WinClusterDiskResource resource = diskMgmt.AddClusterDiskResource(clusterParams);
                        // Under -WhatIf no resource name is stored, so
                        // BringClusterResourceOnlineByName gets nothing to bring online.
                        ResourceNameAndVolumeDict.Add(connectedVol, resource.Name);
                    }
                }
                catch (Exception exception)
                {

                    string operationName = addToCSV ? "adding to CSV" : "adding to cluster";
                    PSVerboseLog("Failed " + operationName + ". Vol Name = " + clusterParams.VolName + "; Error: " + exception.Message);

                    // Failures are collected per volume and the loop goes on with the next volume.
                    ExceptionsDict.Add(connectedVol, exception);
                }
            }

            return ExceptionsDict;

        }

        /// <summary>
        /// Removes every cluster disk resource found for each volume through the local host; a
        /// missing cluster returns an empty result.
        /// </summary>
        protected Dictionary<Volume, Exception> DeleteClusterResources(List<Volume> Volumes)
        {
            Dictionary<Volume, Exception> ExceptionsDict = new Dictionary<Volume, Exception>();
            if (!WMIHostNodes.ClusterEnabled)
            {
                return ExceptionsDict;
            }
            ClusterDiskParam clusterParams = new ClusterDiskParam();
            clusterParams.WMIHostNode = WMIHostNodes.GetLocal();
            ClusterDiskManager diskMgmt = new ClusterDiskManager();
          

            foreach (Volume connectedVol in Volumes)
            {
                clusterParams.VolName = connectedVol.Name;
                clusterParams.VolSerialNumber = connectedVol.SerialNumber;
                // The timeout is set on every pass along with the volume fields of the shared
                // parameter object.
                clusterParams.TimeoutSec = ClusterDiskParam.DEFAULT_OPERATION_TIMEOUT_SEC;
                //First get the cluster disk by volume name. Then
                //call remove cluster disk resource which is idempotent call; does not fail if cluster resource does not exists.

                List<WinClusterDiskResource> resources = null;
                try
                {
                    // If the resources cannot be listed, the error is recorded and that volume is
                    // skipped without removing anything.
                    resources = diskMgmt.GetClusterResources(clusterParams);
                }
                catch (Exception exception)
                {
                    string strLog = NimbleResourceManager.getFormattedString(MsgID.DELETE_VOL_CLUSTER_RESOURCES_EXCEPTION.ToString(), connectedVol.Name);
                    PSVerboseLog(strLog);
                    ExceptionsDict.Add(connectedVol, exception);
                    continue;
                }

                foreach (WinClusterDiskResource resource in resources)
                {
                    try
                    {
                        if (!IsPSWhatIf)
                        {
                            // Each resource is removed on its own, so one failing removal does not
                            // stop removal of the volume's other resources.
                            diskMgmt.RemoveClusterDiskResource(clusterParams, resource);
                        }
                    }
                    catch (Exception exception)
                    {
                        string strLog = NimbleResourceManager.getFormattedString(MsgID.DELETE_VOL_CLUSTER_RESOURCE_EXCEPTION.ToString(), connectedVol.Name, resource.Name);
                        PSVerboseLog(strLog);
                        ExceptionsDict.Add(connectedVol, exception);
                    }
                }
            }

            return ExceptionsDict;
        }


        /// <summary>
        /// Expects the volume-to-resource-name map that AddToClusterResources fills; each resource
        /// is brought online through the local host with a fresh parameter object.
        /// </summary>
        protected Dictionary<Volume, Exception> BringClusterResourceOnlineByName(Dictionary<Volume, string> VolumeAndClusterResourceNameMap)
        {

            Dictionary<Volume, Exception> ExceptionsDict = new Dictionary<Volume, Exception>();

            foreach (KeyValuePair<Volume, string> volumeAndResourceName in VolumeAndClusterResourceNameMap)
            {
                ClusterDiskParam clusterParams = new ClusterDiskParam();
                clusterParams.ResourceName = volumeAndResourceName.Value;
                clusterParams.WMIHostNode = WMIHostNodes.GetLocal();
                ClusterDiskManager diskMgmt = new ClusterDiskManager();
                Log.Information("Bringing cluster resource = {0} online.", clusterParams.ResourceName);
                if (!this.IsPSWhatIf)
                {
                    try
                    {
                        // Errors are caught only around the online call and stored under the
                        // volume, so the remaining resources are still tried.
                        diskMgmt.BringResourceOnline(clusterParams);
                    }
                    catch (Exception exception)
                    {
                        string strLog = NimbleResourceManager.getFormattedString(MsgID.BRING_CLUSTER_RESOURCE_ONLINE_EXCEPTION.ToString(), volumeAndResourceName.Value, volumeAndResourceName.Key.Name);

                        PSVerboseLog(strLog);
                        ExceptionsDict.Add(volumeAndResourceName.Key, exception);

                    }
                }
            }

            return ExceptionsDict;
        }

        /// <summary>
        /// Drops the connection objects and WMI hosts before the base cleanup, so the helpers above
        /// cannot be used again until SetupStorageConnection runs.
        /// </summary>
        protected override void CleanUp()
        {
            iSCSIStorgeConnection = null;
            FCStorgeConnection = null;
            WMIHostNodes = null;

            base.CleanUp();
        }
        public string GetDiskSignatureForSerialNumber(string serialNumber, WMIHost wmiHost, ref uint partStyle)
        {
            // Stays empty, with partStyle left as passed, when the local OS is neither Windows
            // 2012 or later nor 2008 R2.
            string diskSignature = "";
            WMIDiskHelper diskHelper = new WMIDiskHelper(wmiHost);
            // The branch is chosen by the local machine's OS, not by the version flags stored on
            // wmiHost.
            if (ApplicationData.IsWindows2012orLater)
            {
                diskSignature = diskHelper.GetDiskSignature(serialNumber, ref partStyle);
            }
            else if (ApplicationData.IsWindows2008R2)
            {
                // On 2008 R2 the disk's physical device path is found over WMI first, then the
                // signature and partition style are read through the VDS adapter.
                string diskPath = diskHelper.GetPhysicalDevicePathForDisk(serialNumber);
                MSVDSWrapper.VDSAdapter vdsAdapter = new MSVDSWrapper.VDSAdapter();
                diskSignature = vdsAdapter.GetDiskSignature(serialNumber, diskPath, ref partStyle);
            }
            return diskSignature;
        }
        #endregion

    }

}
