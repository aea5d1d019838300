/*
 * Builds the Get-NimVolume response from the host's disk devices, recording each disk's serial
 * number, bus type, array management IP, LUN admin name and size, and attaching Fibre Channel
 * target mappings for disks on a Fibre bus. When the request asks for detail, each disk's array is
 * queried through a REST session; one session is opened per management IP and kept in a dictionary
 * for the rest of the call. Windows volumes are then tied to disks through their disk extents,
 * adding labels and mount points. Residual FC mappings are reported apart from the per-disk
 * results, and every cached REST session is disconnected in DoWork's finally block.
 */
namespace Alvivia.Powershell.PSOperations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;
    using MellaTia;
    using Alvivia.Common;
    using Alvivia.Common.DataType;
    using Alvivia.Common.Logging;
    using Alvivia.RestHelper;
    using Alvivia.Powershell.DataObjects;
    using Alvivia.Powershell.Cmdlets;
    using Alvivia.Common.iSCSI;
    using Alvivia.Common.FCHBA;
    using System.Net;
    using PelreRix.WS.V1;

    /// <summary>
    /// Signature for handlers of progress events that carry a ProgressChangedEventArgs.
    /// </summary>
    public delegate void ProgressChangedHandler(object sender, ProgressChangedEventArgs e);

    /// <summary>
    /// The following class contains the POCO operation required to get information about all the
    /// Nimble volumes
    /// </summary>
    public class GetNimVolOperation : PSOperation
    {
        /// <summary>
        /// Name of the Cmdlet
        /// </summary>
        public static string cmdletName = "Get-NimVolume";

        /// <summary>
        /// Hash get get the RESTSession objects
        /// </summary>
        private Dictionary<string, PSGetNimVolOperationRESTSession> RESTSessionDictionary = new Dictionary<string, PSGetNimVolOperationRESTSession>();

        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="request"> Request object </param>
        public GetNimVolOperation(GetNimVolRequest request)
        {
            // Response stays null until DoWork replaces it with a GetNimVolResponse as its first
            // step, before any enumeration can fail.
            this.Response = null;
            this.Request = request;
        }

        /// <summary>
        /// This method does the actual work completely and returns
        /// the response object.
        /// </summary>
        public override void DoWork()
        {
            // Variable Declaration
            String mgmtIP = null;
            // Filled per disk through an out parameter, so each call assigns it afresh and it
            // needs no reset inside the loop, unlike mgmtIP.
            String LUAdminName = null;
            // Dict of Key as device name and Value being nimble Volume Object
            Dictionary<string, NimbleVolume> NimbleVolumes = new Dictionary<string, NimbleVolume>(StringComparer.OrdinalIgnoreCase);
            List<Win32_Volume> win32Volumes;
            List<FCMapping> validMappings = null;
            List<string> mountPoints = new List<string>();
            HBAApiHelper hbaHelperObj = new HBAApiHelper();
            WindowsBridge.BusType busType = default(WindowsBridge.BusType);
            WindowsBridge.IscsiError status = WindowsBridge.IscsiError.NoError;
            ProgressChangedEventArgs progressChangedArgs = new ProgressChangedEventArgs();
            PSGetNimVolOperationRESTSession PSRESTCmdletObj = null;
            // Management IPs whose detail lookup has already been reported as failing, so the
            // console message appears once per array rather than once per disk on it.
            List<String> VolumeCollAccessError = new List<string>();
            Dictionary<string, DiskDevice> diskDevices;

            try
            {
                // The response holds the same NimbleVolumes dictionary that the loop below fills,
                // so disks added later appear in the response, and those added before an exception
                // stay in it.
                this.Response = new GetNimVolResponse();
                GetNimVolResponse response = this.Response as GetNimVolResponse;
                response.NimbleVolumes = NimbleVolumes;
                // Remains null unless residual FC mappings are found below.
                response.ResidualMapping = null;

                this.RaiseProgressChanged(MsgID.GetNimVol_progei_EnumerateNimble);
                // enumerate NimbleVolumes
                status = DiskDevice.GetDiskDevices(out diskDevices);
                // The Fibre Channel mappings are refreshed before any lookups so the residual and
                // per-disk mapping queries below see current data.
                this.RaiseProgressChanged(MsgID.GetNimVol_progei_EnumerateWin32VolumesMounted);

                // Throw away the old mappinngs
                hbaHelperObj.RefreshFCTargetMappings();

                // Check if there are any residual mappings (i.e. mappings to volumes that 
                // no longer exist or physical host access to existing volumes that should
                // have been already removed).  This is possible if FC tools volume
                // removal script is run with volumes alreay offlined and LUNs removed.
                List<String> diskSerialNumbers = new List<string>();
                // Serials are lowercased, the same form stored on each NimbleVolume in the main
                // loop.
                foreach (KeyValuePair<string, DiskDevice> kvp in diskDevices)
                {
                    diskSerialNumbers.Add(kvp.Value.SerialNumber.ToLower());
                }
                List<FCMapping> residualMappings;
                // Residual mappings are computed from the serials of all disks found here, before
                // the enumeration status is checked.
                hbaHelperObj.GetResidualMappings(diskSerialNumbers, out residualMappings);
                
                // The residual mappings are carried in a NimbleVolume whose only field set here is
                // FCTargetMappings; it is attached to the response only when the list is
                // non-empty.
                NimbleVolume resMapping = new NimbleVolume();
                if (residualMappings.Count > 0)
                {
                    Log.Warning("Residual mapping found on the host.");
                    resMapping.FCTargetMappings = residualMappings;
                    response.ResidualMapping = resMapping;
                }

                // Enumerate all the volumes present on the system and with the details                 
                if (status == WindowsBridge.IscsiError.NoError)
                {
                    // Each disk device, keyed by its device path, becomes one NimbleVolume in the
                    // response, with the same key.
                    foreach (KeyValuePair<string, DiskDevice> kvp in diskDevices)
                    {                       
                        NimbleVolume volObject = new NimbleVolume();
                        volObject.SerialNumber = kvp.Value.SerialNumber.ToLower();
                        // busType is declared outside the loop and passed by ref, so it is reset
                        // first: a disk whose bus type cannot be read does not take the previous one.
                        busType = default(WindowsBridge.BusType);
                        // The bus type decides below whether FC target mappings are looked up; its
                        // string form is also stored on the volume.
                        WindowsBridge.GetBusTypeForDisk(kvp.Key, ref busType);

                        // Only Fibre Channel disks get target mappings; the lookup uses the serial
                        // number as the device reports it, not the lowercased copy.
                        if (busType == WindowsBridge.BusType.BusTypeFibre)
                        {
                            // Populate the FC fabric mappings
                            hbaHelperObj.GetTargetMappings(kvp.Value.SerialNumber, out validMappings);
                            volObject.updateHBAInfo(validMappings);
                        }

                        volObject.DeviceName = kvp.Key;
                        volObject.BusType = busType.ToString();
                        // mgmtIP is reused across disks by ref, so it is cleared first: a disk the
                        // driver does not know keeps no array IP or name from an earlier disk.
                        mgmtIP = null;
                        // The management IP, when found, is both reported on the volume and used
                        // to pick the REST session for detailed lookups.
                        WindowsBridge.GetMgmtIPForDisk(volObject.DeviceName, ref mgmtIP);

                        // populating managementIP address
                        if (!string.IsNullOrEmpty(mgmtIP))
                        {
                            volObject.GroupManagementIP = mgmtIP;
                        }

                        // populating LUN_ADMIN name
                        WindowsBridge.GetLUAdminName(volObject.DeviceName, out LUAdminName);
                        // Empty or null names leave the NimbleVolume's own default name in place.
                        if (!string.IsNullOrEmpty(LUAdminName))
                        {
                            volObject.NimbleVolumeName = LUAdminName;
                        }

                        // The device size is divided by 1024 as a double, so a size of 10485760
                        // becomes 10240.0.
                        volObject.DiskSize = ((Double)kvp.Value.Size) / 1024;

                        GetNimVolRequest request = this.Request as GetNimVolRequest;
                        // Detailed mode adds array-side fields fetched over REST; without it only
                        // host-side data is returned.
                        if (request.Detailed)
                        {
                            // In this mode only arrays whose management IP is found in the
                            // configured registry key are queried, and any failure is caught so
                            // the remaining disks are still enumerated.
                            if (request.GetDetailsForSpecificMgmtIp)
                            {
                                try
                                {
                                    if (NimPSVolSnapCmdletBase.IsArrayMgmtIPPresentInRegKey(volObject.GroupManagementIP))
                                    {
                                        PSRESTCmdletObj = SetupPSRESTCmdlet(volObject);
                                        if (null != PSRESTCmdletObj)
                                        {
                                            UpdateNimbleVolumeExtendedInfo(volObject, PSRESTCmdletObj);
                                        }
                                    }
                                    else
                                    {
                                        // With three disks on one unconfigured array, the error is
                                        // logged for the first and its IP recorded, so the next
                                        // two stay silent.
                                        if (!VolumeCollAccessError.Contains(volObject.GroupManagementIP))
                                        {
                                            LogVolumeFetchError(volObject);
                                            VolumeCollAccessError.Add(volObject.GroupManagementIP);
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    if (!VolumeCollAccessError.Contains(volObject.GroupManagementIP))
                                    {
                                        LogVolumeFetchError(volObject, e);
                                        VolumeCollAccessError.Add(volObject.GroupManagementIP);
                                    }
                                }
                            }
                            else
                            {
                                // Here exceptions from connecting or querying are not caught
                                // locally, so they reach the outer catch and end the enumeration
                                // with InternalError.
                                PSRESTCmdletObj = SetupPSRESTCmdlet(volObject);
                                if (null != PSRESTCmdletObj)
                                {
                                    UpdateNimbleVolumeExtendedInfo(volObject, PSRESTCmdletObj);
                                }
                            }
                        }

                        Log.Verbose("Adding Vol serial no '{0}' vol coll name '{1}, dev name '{2}' to list", volObject.SerialNumber, volObject.VolCollName, volObject.DeviceName);
                        // Keys match the diskDevices keys, which is what the extent lookup below
                        // relies on.
                        NimbleVolumes.Add(kvp.Key, volObject);
                    }

                    this.RaiseProgressChanged(MsgID.GetNimVol_progei_EnumerateWin32NimbleVolumes);

                    // enumerate windows volumes
                    status = Win32_Volume.GetWin32Volumes(out win32Volumes);

                    // Each Windows volume is matched to the disks it occupies through its disk
                    // extents.
                    foreach (Win32_Volume volume in win32Volumes)
                    {
                        List<WindowsBridge.DISK_EXTENT> extentArray;
                        WindowsBridge.GetVolumeDiskExtents(volume.DeviceId, out extentArray);
                        foreach (WindowsBridge.DISK_EXTENT discKExtent in extentArray)
                        {
                            // Extents name disks by number, so the key is rebuilt as a device
                            // path; disk number 2 gives \\.\PHYSICALDRIVE2, looked up
                            // case-insensitively.
                            String deviceKey = @"\\.\PHYSICALDRIVE" + discKExtent.DiskNumber;
                            NimbleVolume tempVolume;
                            // Extents on disks not in NimbleVolumes are skipped; a volume spanning
                            // two listed disks is added to both.
                            if (NimbleVolumes.TryGetValue(deviceKey, out tempVolume))
                            {
                                VolumeInfo volInfo = new VolumeInfo();
                                volInfo.DeviceID = volume.DeviceId;
                                volInfo.Label = volume.Label;
                                // Mount points are fetched for every matching extent of the
                                // volume, and each match stores the list returned by that call.
                                mountPoints = WindowsBridge.GetMountPointsForVolume(volume.DeviceId);
                                volInfo.MountPoints = mountPoints;
                                tempVolume.WindowsVolumes.Add(volInfo);
                            }

                        }
                    }
                }
                else
                {
                    // Device enumeration failed, yet any residual mappings found above stay on the
                    // response.
                    this.Response.ErrorCode = MsgID.CannotEnumerateDevices;
                }
            }
            catch (Exception e)
            {
                // Any exception outside the per-disk catch turns into InternalError with the
                // exception text, while disks already added remain in NimbleVolumes.
                Log.Error("Failed to get Nimble volume information with exception={0}", e);
                this.Response.ErrorCode = MsgID.InternalError;
                this.Response.InternalErrorMessage = e.Message;
            }
            finally
            {
                // Passing true makes disconnect failures only logged, so cleanup cannot replace
                // the outcome already set on the response.
                CleanupRESTSessions(true);
            }
        }

        /// <summary>
        /// Handles the error messages printed when Detailed=true is passed and Volume Information is obtaining failed on that 
        /// GroupMgmtIP     
        /// </summary>
        /// <param name="nimVolData"></param>
        /// <param name="ex"></param>
        private static void LogVolumeFetchError(NimbleVolume nimVolData,Exception ex = null)
        {
            // The console text tells the user how to configure the array; the log entry below
            // carries the exception instead.
            string ErrorString = string.Format("Failed to get Detailed volume information for All Volumes Present on GroupMgmt IP '{0}'." +
                                                "Please Run Set-NWTconfiguration to Configure this Array." +
                                                "Continuing with next Group mgmt Ip", nimVolData.GroupManagementIP);

            Log.Error("Failed to get Detailed volume information for All Volumes Present on GroupMgmt IP '{0}'." +
                                                        "Exception={1}. Continuing with next Group mgmt Ip", nimVolData.GroupManagementIP, ex);
            NimPSVolSnapCmdletBase.LogOnConsole(ErrorString, ConsoleColor.Red);
        }
        
        /// <summary>
        /// Fills array-side fields for one disk: first as a volume found by serial number, and
        /// failing that as a snapshot with that serial.
        /// </summary>
        private void UpdateNimbleVolumeExtendedInfo(NimbleVolume NimbleVolumeObj, PSGetNimVolOperationRESTSession PSRESTCmdletObj)
        {
            GetNimVolRequest request = this.Request as GetNimVolRequest;
            HashSet<String> projectionFields;
            // Both DoWork call sites run only when Detailed is set, so from there the volume
            // collection fields are always requested.
            if (request.GetVolcollDetails || request.Detailed)
            {
                projectionFields = new HashSet<String>() { 
                    Volume.CLONE, Volume.BASE_SNAP_NAME, Volume.PARENT_VOL_NAME, Volume.POOL_NAME, Volume.VOLCOLL_NAME, Volume.VOLCOLL_ID
                };
            }
            else
            {
                projectionFields = new HashSet<String>() { 
                    Volume.CLONE, Volume.BASE_SNAP_NAME, Volume.PARENT_VOL_NAME, Volume.POOL_NAME
                };
            }
            // The target scope field is requested only from arrays that report access protocol
            // support.
            if (PSRESTCmdletObj.VolumeHelperObj.IsFeatureSupported(ArrayFeature.AccessProtocolSupport))
            {
                projectionFields.Add(Volume.ISCSI_TARGET_SCOPE);
            }
            Volume volObj = PSRESTCmdletObj.VolumeHelperObj.GetVolumeObjectBySerialNum(NimbleVolumeObj.SerialNumber, projectionFields);
            if (null != volObj)
            {
                NimbleVolumeObj.Clone = volObj.Clone;
                // Found as a volume, so the disk is not marked as a snapshot.
                NimbleVolumeObj.Snapshot = false;
                NimbleVolumeObj.BaseSnapshotName = volObj.BaseSnapName;
                NimbleVolumeObj.ParentVolumeName = volObj.ParentVolName;
                NimbleVolumeObj.PoolName = volObj.PoolName;
                if (request.GetVolcollDetails || request.Detailed)
                {
                    NimbleVolumeObj.VolCollID = volObj.VolcollId;
                    NimbleVolumeObj.VolCollName = volObj.VolcollName;
                }
                if (PSRESTCmdletObj.VolumeHelperObj.IsFeatureSupported(ArrayFeature.AccessProtocolSupport))
                {
                    NimbleVolumeObj.ISCSITargetScope = volObj.IscsiTargetScope.ToString();
                }
                else
                {
                    // Arrays without access protocol support are reported with VOLUME scope.
                    NimbleVolumeObj.ISCSITargetScope = NsTargetScope.VOLUME.ToString();
                }
            }
            else
            {
                //
                // Volume not found.  See if we can find a snapshot with this serial number.
                //
                HashSet<String> snapProjectionFields = new HashSet<String>() { Snapshot.ID, Snapshot.NAME, Snapshot.VOL_NAME, Snapshot.VOL_ID };
                // The snapshot's pool name is requested only when the array supports volume
                // placement movement; otherwise the pool is taken from the parent volume below.
                if (PSRESTCmdletObj.VolumeHelperObj.IsFeatureSupported(ArrayFeature.VolumePlacementMovement))
                {
                    snapProjectionFields.Add(Snapshot.POOL_NAME);
                }
                Snapshot snapObj = PSRESTCmdletObj.SnapshotHelperObj.GetSnapshotBySerialNum(NimbleVolumeObj.SerialNumber, snapProjectionFields);
                if (null != snapObj)
                {
                    // A disk backed by a snapshot is reported as a snapshot, never as a clone,
                    // with the parent volume's name.
                    NimbleVolumeObj.Clone = false;
                    NimbleVolumeObj.Snapshot = true;
                    NimbleVolumeObj.BaseSnapshotName = snapObj.Name;
                    NimbleVolumeObj.ParentVolumeName = snapObj.VolName;
                    if (PSRESTCmdletObj.VolumeHelperObj.IsFeatureSupported(ArrayFeature.VolumePlacementMovement))
                    {
                        NimbleVolumeObj.PoolName = snapObj.PoolName;
                    }
                    else
                    {
                        // A second lookup fetches only the parent volume's pool name, by the
                        // volume id read from the snapshot.
                        Volume tempVolObj = PSRESTCmdletObj.VolumeHelperObj.GetVolumeObjectById(snapObj.VolId, new HashSet<String>() { Volume.POOL_NAME });
                        NimbleVolumeObj.PoolName = tempVolObj.PoolName;
                    }
                }
            }
        } 

        /// <summary>
        /// Returns the cached session for the disk's management IP, or creates, connects and caches
        /// one; returns null when the IP is empty or still NimbleVolume.INITIAL_STRING_VALUE.
        /// </summary>
        private PSGetNimVolOperationRESTSession SetupPSRESTCmdlet(NimbleVolume NimbleVolumeObj)
        {
            PSGetNimVolOperationRESTSession SessionObj = null;

            RESTSessionDictionary.TryGetValue(NimbleVolumeObj.GroupManagementIP, out SessionObj);
            if (null == SessionObj)
            {
                if (!string.IsNullOrEmpty(NimbleVolumeObj.GroupManagementIP) &&
                    !NimbleVolumeObj.GroupManagementIP.Equals(NimbleVolume.INITIAL_STRING_VALUE))
                {
                    // IPAddress.Parse throws a FormatException for text that is not an IP address,
                    // which propagates to the caller.
                    SessionObj = new PSGetNimVolOperationRESTSession(IPAddress.Parse(NimbleVolumeObj.GroupManagementIP));

                    try
                    {
                        SessionObj.Connect();
                    }
                    catch (Exception e)
                    {
                        Log.Error("Failed to Connect REST Session in SetupPSRESTCmdlet for GroupMgmtIP={0}", NimbleVolumeObj.GroupManagementIP, e);
                        // The failed session is not cached, so a later disk on the same IP makes a
                        // new connection attempt.
                        throw;
                    }
                    // Array features are loaded right after connecting and before caching, since
                    // UpdateNimbleVolumeExtendedInfo checks them on every call.
                    SessionObj.SetupArrayExtFeatures();
                    RESTSessionDictionary.Add(NimbleVolumeObj.GroupManagementIP, SessionObj);
                }
            }

            return SessionObj;
        }

        /// <summary>
        /// Disconnects every cached session; with IgnoreErrors false the first failure is rethrown
        /// and the dictionary is left uncleared.
        /// </summary>
        private void CleanupRESTSessions(bool IgnoreErrors)
        {
            foreach (KeyValuePair<string, PSGetNimVolOperationRESTSession> item in RESTSessionDictionary)
            {
                try
                {
                    item.Value.Disconnect();
                }
                catch (Exception e)
                {
                    Log.Error("Failed to Diconnect Session for GroupMgmtIP={0}", item.Key, e);
                    if (!IgnoreErrors)
                    {
                        throw;
                    }
                }
            }
            // Clearing leaves no closed sessions to be reused if the operation runs again.
            RESTSessionDictionary.Clear();
        }
    }

    /// <summary>
    /// Opens one REST session to a single array through the shared cmdlet base, exposing its volume
    /// and snapshot helpers to GetNimVolOperation.
    /// </summary>
    internal class PSGetNimVolOperationRESTSession : NimPSVolSnapCmdletBase
    {
        private IPAddress GroupManagementIP;

        public PSGetNimVolOperationRESTSession(IPAddress GroupMgmtIP) :
            base(GetNimVolOperation.cmdletName, MsgID.Common_progri_This_may_take_some_time)
        {
            // The address is kept so Connect can open the session later, after construction.
            GroupManagementIP = GroupMgmtIP;
        }

        public RESTVolumeHelper VolumeHelperObj
        {
            get
            {
                return this.VolumeHelper;
            }
        }

        public RESTSnapshotHelper SnapshotHelperObj
        {
            get
            {
                return this.SnapshotHelper;
            }
        }

        /// <summary>
        /// Must run before the helpers or SetupArrayExtFeatures are used, as SetupPSRESTCmdlet
        /// does.
        /// </summary>
        public void Connect()
        {
            SetupNimSession(GroupManagementIP);
        }

        /// <summary>
        /// Called only from CleanupRESTSessions, for sessions that connected and were cached.
        /// </summary>
        public void Disconnect()
        {
            CloseNimSession();
        }

        /// <summary>
        /// Loads feature flags into both helpers so IsFeatureSupported answers for this array.
        /// </summary>
        public void SetupArrayExtFeatures()
        {
            this.VolumeHelper.SetArrayFeatures();
            this.SnapshotHelper.SetArrayFeatures();
        }
    }
}
