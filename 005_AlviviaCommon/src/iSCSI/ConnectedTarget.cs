/*
 * Tracks one iSCSI target by its IQN name and keeps, per instance, the target's reported portals,
 * its sessions sorted into valid, invalid and reconnecting paths, the devices exposed on those
 * sessions and the disks they map to. Discovery runs through static WindowsBridge calls:
 * GetTargetPortals fills the portal map, UpdateTargetSessions and CategorizeCurrentConnections
 * rebuild the session lists, and RefreshDiskDevice or BuildConnectedTargetList gather devices
 * before FindMountedDisk and GetArrayInformation derive disk and array state from them.
 * AddNewSession and RemoveSession log in or out one session at a time and keep the lists and the
 * live-session count in step. The limit and least-loaded helpers decide how many paths to open and
 * over which initiator port and portal. Static helpers classify target names by their IQN text,
 * test subnets, and gather CHAP and logout settings.
 */
namespace Alvivia.Common.iSCSI
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Globalization;
    using System.Net;
    using System.Diagnostics;

    using Alvivia.Common.Configuration;
    using Alvivia.Common.Logging;
    using Alvivia.Common.CrossProcess;
    using Alvivia.Common.CHAP;
    using MellaTia;

    public class ConnectedTarget
    {
        /// <summary>
        /// Target scope values. TargetTypeEx converts the bridge's value into this enum by its
        /// number. The two Likely values come only from TargetTypeFromIqn, when the scope has to be
        /// guessed from the target name. IsLikelyVST and IsLikelyGST each accept one exact value
        /// and one guessed value.
        /// </summary>
        public enum Target_Type : uint
        {
            VolumeScoped = 0,
            GroupScoped = 1,
            Unknown = 255,
            LikelyVolumeScoped = 256,
            LikelyGroupScoped = 257
        }

        /// <summary>
        /// One generator shared by all instances. AddNewSession draws from it to choose among
        /// equally loaded initiator ports and portals, so repeated logins spread across ties
        /// instead of always taking the first.
        /// </summary>
        private static Random _rand = new Random();

        #region Initializers

        /// <summary>
        /// Builds a target from an OS target mapping; only this constructor fills _tgtMappings,
        /// which InitiatorNodeName and GetDetails read. _targetName must be set before
        /// GetTargetPortals runs, because that query is made by TargetName.
        /// </summary>
        public ConnectedTarget(WindowsBridge.TargetMapping tgtMapping)
        {
            _targetName = tgtMapping.TargetName;

            // A new instance starts with an empty portal dictionary from its field initializer, so
            // this condition holds and each construction issues one ReportTargetPortals query; on
            // failure the dictionary stays empty.
            if (_targetPortals.Count < 1)
            {
                GetTargetPortals();
            }
            _tgtMappings.Add(tgtMapping);
        }

        /// <summary>
        /// Builds a target from one active session, taking the name from the session's node name
        /// and recording the session. BuildConnectedTargetList uses this for the first session it
        /// sees for each target.
        /// </summary>
        public ConnectedTarget(WindowsBridge.TargetSession tgtSession)
        {
            _targetName = tgtSession.TargetNodeName;

            if (_targetPortals.Count < 1)
            {
                GetTargetPortals();
            }
            AddTargetSession(tgtSession);

        }

        /// <summary>
        /// Builds a target from its name alone, with no sessions or mappings; sessions arrive later
        /// through UpdateTargetSessions, AddTargetSession or AddNewSession.
        /// </summary>
        public ConnectedTarget(string tgtName)
        {
            _targetName = tgtName;

            if (_targetPortals.Count < 1)
            {
                GetTargetPortals();
            }
        }
        #endregion

        #region Class Methods
        /// <summary>
        /// Appends without checking for an entry with the same session id, so adding the same
        /// session twice lists it twice until UpdateTargetSessions replaces the list.
        /// </summary>
        public void AddTargetSession(WindowsBridge.TargetSession tgtSession)
        {
            _targetSessions.Add(tgtSession);
        }

        /// <summary>
        /// With merge false, the caller's list itself becomes the stored list, not a copy. With
        /// merge true, each incoming device is added unless a stored one has the same DeviceNumber,
        /// so sessions exposing the same disk yield one entry; duplicates within one incoming list
        /// also collapse, because items added earlier in the loop are checked too.
        /// </summary>
        public void AddDevicesOnSession(List<WindowsBridge.DeviceOnSession> devices, bool merge = false)
        {
            if(!merge)
            {
                _devicesOnSession = devices;
                return;
            }
            foreach(var d in devices)
            {
                var itemFound = false;
                foreach(var ds in _devicesOnSession)
                {
                    if(d.DeviceNumber == ds.DeviceNumber)
                    {
                        itemFound=true;
                        break;
                    }
                }
                if(!itemFound)
                {
                    _devicesOnSession.Add(d);
                }
            }
        }

        /// <summary>
        /// Clears in place, so a caller's list handed over by a non-merge AddDevicesOnSession is
        /// emptied as well.
        /// </summary>
        public void ClearDevicesOnSession()
        {
            _devicesOnSession.Clear();
        }

        /// <summary>
        /// Rebuilds _mountedDisks from the devices on this target's sessions by looking up each
        /// device's LegacyName, lower-cased, in mountedDisks, whose keys must therefore be
        /// lower-case. _validDiskDevice ends true when at least one device is found.
        /// _physicalDeviceName takes the first non-empty LegacyName, even if that device has no
        /// mounted disk.
        /// </summary>
        public void FindMountedDisk(Dictionary<string, DiskDevice> mountedDisks)
        {
            _validDiskDevice = false;
            _physicalDeviceName = null;

            // Before the list is cleared, volume names known from the previous pass are saved by
            // PnP device id, so a disk found again without a valid volume name can get its former
            // name back.
            Dictionary<string, string> volumeHints = new Dictionary<string, string>();

            foreach (var dd in _mountedDisks)
            {
                if (dd.VolumeNameValid == true && !string.IsNullOrEmpty(dd.VolumeName) && !string.IsNullOrEmpty(dd.PnPDeviceId))
                {
                    volumeHints[dd.PnPDeviceId] = dd.VolumeName;
                }
            }

            // Cleared only after the hints are taken; disks not found again in this pass drop out
            // of the list.
            _mountedDisks.Clear();

            foreach (var session in _devicesOnSession)
            {
                if (!string.IsNullOrEmpty(session.LegacyName))
                {
                    // Use first one found
                    if (_physicalDeviceName == null)
                    {
                        _physicalDeviceName = session.LegacyName;
                    }

                    var physicalDeviceName = session.LegacyName;
                    if (!string.IsNullOrEmpty(physicalDeviceName))
                    {
                        DiskDevice md;
                        string updatedVolumeName;

                        // A LegacyName with upper-case letters is looked up by its lower-case
                        // form. A hit marks the disk valid and adds it. A miss is logged as
                        // PhysicalDeviceNotFound and does not change _validDiskDevice.
                        if (mountedDisks.TryGetValue(physicalDeviceName.ToLower(), out md))
                        {
                            _validDiskDevice = true;
                            _mountedDisks.Add(md);

                            // Only a disk whose own volume name is not valid is patched, and only
                            // when the previous pass saw a valid name under the same PnP device
                            // id.
                            if (!md.VolumeNameValid && volumeHints.TryGetValue(md.PnPDeviceId, out updatedVolumeName))
                            {
                                md.UpdateVolumeName(updatedVolumeName);
                            }
                        }
                        else
                        {
                            Log.Error("PhysicalDeviceNotFound, TargetName='{0}', PhysicalDevice='{1}'", TargetName, physicalDeviceName);
                        }
                    }
                    else
                    {
                        Log.Information("{0}", physicalDeviceName);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the cached state is still fresh, or when the refresh finds at least
        /// one device that maps to a mounted disk. The cache flag is set only when every device on
        /// the sessions maps to a mounted disk and no Disk-1 is seen; otherwise the next call
        /// refreshes again, even without ForceRefresh. Example: two devices on the sessions and one
        /// mounted disk found → returns true, DevicesOnSessions=2, DevicesMounted=1, and the flag
        /// stays false.
        /// </summary>
        public bool RefreshDiskDevice(bool ForceRefresh, out int DevicesOnSessions, out int DevicesMounted, out bool DiskMinusOneDetected)
        {
            Log.Information("RefreshDiskDevice Enter, ForceRefresh={0}, TargetTypeEx={1}, _isDiskDeviceRefreshed={2}, TargetSessionsCount={3}",
                ForceRefresh, TargetTypeEx, _isDiskDeviceRefreshed, TargetSessions.Count);

            var result = false;
            WindowsBridge.IscsiError error = WindowsBridge.IscsiError.ERROR_FAIL;
            DiskMinusOneDetected = false;
            DevicesOnSessions = DevicesMounted = 0;

            if (!_isDiskDeviceRefreshed || ForceRefresh)
            {
                // Cleared before querying, so any failure below leaves the target marked as
                // needing another refresh.
                _isDiskDeviceRefreshed = false;

                if (TargetSessions.Count > 0)
                {
                    List<WindowsBridge.DeviceOnSession> devicesOnSession = null;
                    int deviceNumber;
                    // The device list is rebuilt from scratch and then merged session by session,
                    // so a disk reached over several sessions is counted once, by its
                    // DeviceNumber.
                    ClearDevicesOnSession();
                    foreach (var session in TargetSessions)
                    {
                        // Sessions with no connections are reconnecting and are skipped; their
                        // devices are not queried.
                        if (session.ConnectionCount > 0)
                        {
                            deviceNumber = Int32.MinValue;
                            error = WindowsBridge.GetDevicesForSession(session.SessionId, out devicesOnSession);
                            if (error == WindowsBridge.IscsiError.ERROR_SUCCESS)
                            {
                                if (devicesOnSession.Count > 0)
                                {
                                    // Only a list holding a PhysicalDrive device with a usable
                                    // number is merged. Otherwise the session is reported as
                                    // exposing Disk-1, and deviceNumber holds the last device
                                    // examined.
                                    if (IsDeviceValid(devicesOnSession, out deviceNumber))
                                    {
                                        AddDevicesOnSession(devicesOnSession, true);
                                        // For a likely volume-scoped target, the first session
                                        // with a valid device ends the scan, so the devices of at
                                        // most one valid session are gathered; group-scoped
                                        // targets gather from every connected session.
                                        if (IsLikelyVST)
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        DiskMinusOneDetected = true;
                                        Log.Warning("Disk-1 Found for Target={0}, DeviceNumber={1}, SessionId={2}:{3}",
                                        TargetName, deviceNumber, session.SessionId.AdapterUnique.ToString("x"), session.SessionId.AdapterSpecific.ToString("x"));
                                    }
                                }
                            }
                            else
                            {
                                // Only the generic ERROR_FAIL is treated like Disk-1; other bridge
                                // errors are logged but do not block the cache flag.
                                if (error == WindowsBridge.IscsiError.ERROR_FAIL)
                                {
                                    DiskMinusOneDetected = true;
                                }
                                Log.Warning(
                                    "GetDevicesForSession() Failed for Target={0}, Error={1}, ErrorMsg{2}, SessionId={3}:{4}",
                                    TargetName, error.ToString("x"), error, session.SessionId.AdapterUnique.ToString("x"), session.SessionId.AdapterSpecific.ToString("x"));
                            }
                        }
                    }

                    // Disk enumeration is skipped when no session produced devices, leaving result
                    // false and _mountedDisks as it was.
                    if (_devicesOnSession.Count > 0)
                    {
                        Dictionary<string, DiskDevice> mountedDisks;
                        error = DiskDevice.GetDiskDevices(out mountedDisks);
                        if (error == WindowsBridge.IscsiError.ERROR_SUCCESS && mountedDisks.Count > 0)
                        {
                            FindMountedDisk(mountedDisks);
                            if (_validDiskDevice)
                            {
                                // Example: three devices merged, three disks found and no Disk-1 →
                                // the flag is set, and later calls without ForceRefresh return
                                // true at once. If any session showed Disk-1, the flag stays false
                                // even when the counts match.
                                _isDiskDeviceRefreshed = (_devicesOnSession.Count == _mountedDisks.Count) && !DiskMinusOneDetected;
                                result = true;
                                // Array information is re-read only after a successful mapping,
                                // since GetArrayInformation queries by the serial numbers of
                                // _mountedDisks.
                                GetArrayInformation();
                            }
                        }
                    }

                }
            }
            else
            {
                // Cached path: no bridge calls are made, and the out counts come from the stored
                // lists.
                result = true;
            }
            DevicesOnSessions = _devicesOnSession.Count;
            DevicesMounted = _mountedDisks.Count;
            Log.Information("RefreshDiskDevice Exit, result={0}, DevicesOnSessions={1}, DevicesMounted={2}, DiskMinusOneDetected={3}", result, DevicesOnSessions, DevicesMounted, DiskMinusOneDetected);
            return result;
        }

        /// <summary>
        /// Overload that uses the cache (no forced refresh) and discards the counts;
        /// ConnectToTarget polls it while waiting for a new login's disk.
        /// </summary>
        public bool RefreshDiskDevice()
        {
	        int devicesOnSessions, devicesMounted;
            bool diskMinusOneDetected;

            return RefreshDiskDevice(false, out devicesOnSessions, out devicesMounted, out diskMinusOneDetected);

        }

        /// <summary>
        /// Maps each device number on this target's sessions to a Win32 volume that has an extent
        /// on that disk, clearing _win32Volume first on each call. Devices numbered UInt32.MaxValue
        /// are skipped, and a number already mapped is not searched again.
        /// </summary>
        public void GetWin32Volume(List<Win32_Volume> volumes)
        {
            int deviceNumber = -1;
            _win32Volume.Clear();
            if (_devicesOnSession.Count > 0)
            {
                foreach (var session in _devicesOnSession)
                {
                    if (session.DeviceNumber != UInt32.MaxValue)
                    {
                        deviceNumber = (int)session.DeviceNumber;

                        if (!_win32Volume.ContainsKey(deviceNumber))
                        {
                            foreach (var volume in volumes)
                            {
                                foreach (var extent in volume.Extents)
                                {
                                    // The break leaves only the extent loop, so the volume loop
                                    // goes on and a later volume with an extent on the same disk
                                    // overwrites the entry; the last matching volume in the list
                                    // is kept.
                                    if (deviceNumber == (int)extent.DiskNumber)
                                    {
                                        _win32Volume[deviceNumber] = volume;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets mode and type to Unknown, then queries array details for each mounted disk that
        /// has a serial number. Each call writes the shared fields through its out parameters, so
        /// after several disks the values from the last queried disk remain; a successful call also
        /// stores the array count on that disk. The method returns ERROR_SUCCESS whatever the calls
        /// return, so failures show only in the log.
        /// </summary>
        public WindowsBridge.IscsiError GetArrayInformation()
        {
            _arrayMode = WindowsBridge.Array_Mode.Unknown;
            _targetType = WindowsBridge.Target_Type.Unknown;
            WindowsBridge.IscsiError error = WindowsBridge.IscsiError.ERROR_SUCCESS;

            foreach (var disk in _mountedDisks)
            {
                // Since not every disk will have a serial number, do not try for disks that do not have serial numbers.
                if (!string.IsNullOrEmpty(disk.SerialNumber))
                {
                    Int32 arrayCount = 0;
                    error = WindowsBridge.GetTargetArrayCount(disk.SerialNumber, out arrayCount, out _arrayMode, out _targetType, out _arrayVersion);
                    if (error != WindowsBridge.IscsiError.ERROR_SUCCESS)
                    {
                        Log.Information("GetArrayInformation() Failed, May be a 1.x target, Target={0}, ArrayCount={1}, ArrayMode={2}, TargetType={3}, Error={4}, ErrorMsg={5}",
                            TargetName, arrayCount, _arrayMode, _targetType, error.ToString("x"), error);
                    }
                    else
                    {
                        disk.ArrayCount = arrayCount;
                        Log.Verbose("GetArrayInformation(), Target={0}, ArrayCount={1}, ArrayMode={2}, TargetType={3}",
                            TargetName, arrayCount, _arrayMode, _targetType);
                    }
                }
            }
            return WindowsBridge.IscsiError.ERROR_SUCCESS;
        }

        /// <summary>
        /// Replaces _targetPortals with the dictionary reported for TargetName. On failure the
        /// previous portals stay, and the error is logged and returned. Other methods look portals
        /// up by the keys of this dictionary.
        /// </summary>
        public WindowsBridge.IscsiError GetTargetPortals()
        {
            WindowsBridge.IscsiError error = WindowsBridge.IscsiError.ERROR_FAIL;
            Dictionary<string, WindowsBridge.TargetPortal> portals;
            error = WindowsBridge.ReportTargetPortals(TargetName, out portals);
            if (error == WindowsBridge.IscsiError.ERROR_SUCCESS)
            {
                _targetPortals = portals;
            }
            else
            {
                Log.Warning("ReportTargetPortals() Failed, Error={0}, ErrorMsg={1}, Target={2}", error.ToString("x"), error, TargetName);
            }
            return error;
        }

        /// <summary>
        /// Rebuilds the valid, invalid and reconnecting lists and the live count from the current
        /// OS sessions, and returns the number of invalid paths. itorPortsWithAccessToTargetPortals
        /// should come from GetItorPortsWithAccessToTargetPortals, because without an
        /// optimalPathMgr only those ports can make a path valid.
        /// </summary>
        public int CategorizeCurrentConnections(Dictionary<string, InitiatorPort> itorPortsWithAccessToTargetPortals,
                                                OptimalPathMgr optimalPathMgr = null)
        {
            _liveSessions = 0;
            _validPaths = new List<WindowsBridge.TargetSession>();
            _invalidPaths = new List<WindowsBridge.TargetSession>();
            _reconnectingPaths = new SortedList<DateTime, WindowsBridge.TargetSession>();

            if (optimalPathMgr != null)
            {
                // In-use marks from an earlier pass are cleared first, since MarkInUse below
                // decides validity from the marks made during this pass.
                optimalPathMgr.ResetInUseFlag();
            }

            // A null portal map is fetched again; an empty map is used as is, and then no port
            // reaches a portal, so every connected session is invalid when no path manager is
            // given.
            if (_targetPortals == null)
            {
                GetTargetPortals();
            }

            // Keyed by each initiator port's IPv4 text, which is how sessions report their
            // initiator address. Add throws if two ports share an IP, and ports with no portal in
            // their subnet are left out.
            Dictionary<string, Dictionary<string, WindowsBridge.TargetPortal>> itorPortToTargetPortalMap = new Dictionary<string, Dictionary<string, WindowsBridge.TargetPortal>>();

            foreach (KeyValuePair<string, InitiatorPort> itorPort in itorPortsWithAccessToTargetPortals)
            {
                Dictionary<string, WindowsBridge.TargetPortal> targetPortals = GetTargetPortalsForInitiatorPort(itorPort.Value);
                if (targetPortals.Count > 0)
                {
                    itorPortToTargetPortalMap.Add((itorPort.Value.IpV4Address.ToString()), targetPortals);
                }
            }

            int sessionCount;
            // The session list is re-read from the OS before categorizing, so sessions opened or
            // dropped since the last pass are included; the out count is not used here.
            UpdateTargetSessions(out sessionCount);

            #region Categorize the Valid and Reconnecting paths
            DateTime now = DateTime.Now;
            foreach (var session in _targetSessions)
            {
                if (session.ConnectionCount > 0)
                {

                    // Only the first connection of a session decides its category.
                    string itorIp = session.Connections[0].InitiatorAddr;
                    string targetIp = session.Connections[0].TargetAddr;

                    if (optimalPathMgr == null)
                    {
                        Dictionary<string, WindowsBridge.TargetPortal> portals;
                        // Without a path manager, a session is valid only when its initiator IP
                        // belongs to an accessible port and its target address is a key among that
                        // port's in-subnet portals; any other connected session is invalid.
                        if (itorPortToTargetPortalMap.TryGetValue(itorIp, out portals))
                        {
                            WindowsBridge.TargetPortal portal;
                            if (portals.TryGetValue(targetIp, out portal))
                            {
                                _validPaths.Add(session);
                                _liveSessions++;
                            }
                            else
                            {
                                _invalidPaths.Add(session);
                            }
                        }
                        else
                        {
                            _invalidPaths.Add(session);
                        }
                    }
                    else if (optimalPathMgr.MarkInUse(itorIp, targetIp))
                    {
                        // With a path manager, its MarkInUse answer alone decides between valid
                        // and invalid.
                        _validPaths.Add(session);
                        _liveSessions++;
                    }
                    else
                    {
                        _invalidPaths.Add(session);
                    }
                }
                else
                {
                    // SortedList rejects duplicate keys, so each reconnecting session gets a
                    // timestamp one tick later than the previous one: three sessions get now+1,
                    // now+2 and now+3 ticks and keep their discovery order.
                    now = now.AddTicks(1);
                    _reconnectingPaths.Add(now, session);
                }

            }

            // Handling Reconnecting paths for GST connected to VST array they will never be removed if they are not part of _invalidPaths or _validPaths.
            // We will add those reconnecting paths to _invalidPaths and remove them.
            if (optimalPathMgr != null && _validPaths.Count > 0 && _validPaths.Count == optimalPathMgr.Count && _reconnectingPaths.Count > 0)
            {
                // Reached only with a path manager, at least one valid path, a valid count equal
                // to the manager's Count, and reconnecting sessions left over; those sessions are
                // moved to the invalid list, which raises the returned count.
                foreach (var item in _reconnectingPaths)
                {
                    _invalidPaths.Add(item.Value);
                }
                _reconnectingPaths.Clear();
            }

            // Both logs are built only at verbose severity, which avoids the string work
            // otherwise.
            if (Log.IsSeverityVerbose) LogValidPaths();
            if (Log.IsSeverityVerbose) LogInvalidPaths();            
            #endregion // Categorize the Valid and Reconnecting paths

            return _invalidPaths.Count;
        }

        /// <summary>
        /// Looks for one persistent login to discard and returns it through persistentLogin. The
        /// first pass picks any login whose portal address is not a key of TargetPortals; only if
        /// none is found, the second pass picks a login whose initiator port number matches no
        /// accessible port. When false is returned, persistentLogin holds the last login scanned by
        /// the first pass, or an empty value when there are none.
        /// </summary>
        public bool IsInvalidPersistentLoginFound(Dictionary<string, InitiatorPort> itorPortsWithAccessToTargetPortals, out WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO persistentLogin)
        {
            bool result = false;
            persistentLogin = new WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO();

            foreach (WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO info in _persistentLogins)
            {
                WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO item = info;
                persistentLogin = item;
                WindowsBridge.TargetPortal tp;
                if (!this.TargetPortals.TryGetValue(item.TgtPortal.Address, out tp))
                {
                    result = true;
                    break;
                }
            }

            if (!result)
            {
                foreach (WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO info in _persistentLogins)
                {
                    uint portNumber = info.InitiatorPortNumber;
                    string ipAddress = FindIpAddressFromPortNumber(portNumber, itorPortsWithAccessToTargetPortals);
                    if (string.IsNullOrEmpty(ipAddress))
                    {
                        persistentLogin = info;
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the IPv4 text of the first port whose Port equals portNumber, or String.Empty
        /// when none matches, which IsInvalidPersistentLoginFound reads as an orphaned login.
        /// </summary>
        private static string FindIpAddressFromPortNumber(uint portNumber, Dictionary<string, InitiatorPort> itorPortsWithAccessToTargetPortals)
        {
            string result = String.Empty;

            foreach (KeyValuePair<string, InitiatorPort> itorPortWithAccess in itorPortsWithAccessToTargetPortals)
            {
                if (itorPortWithAccess.Value.Port == portNumber)
                {
                    result = itorPortWithAccess.Value.IpV4Address.ToString();
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Removes the login from the registry-backed store first, then drops the matching entry
        /// from _persistentLogins. Entries match on initiator port number and a case-sensitive
        /// portal address compare. The loop runs from the end and stops at the first hit, so only
        /// the last of several matching entries is removed.
        /// </summary>
        public void RemoveInvalidPersistentSession(WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO persistentLogin)
        {
            PersistentTargetLoginsFromRegistry savedList = new PersistentTargetLoginsFromRegistry();
            savedList.RemovePersistentLogin(persistentLogin);
           
            for (int i = _persistentLogins.Count-1; i >= 0 ; --i)
            {
                WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO pli = _persistentLogins[i];
                if (pli.InitiatorPortNumber == persistentLogin.InitiatorPortNumber && String.Compare(pli.TgtPortal.Address, persistentLogin.TgtPortal.Address) == 0)
                {
                    _persistentLogins.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Logs one new session in to this target over the least-used initiator port and portal,
        /// and records it. Nothing is tried when the target already has 32 sessions or
        /// totalConnections has reached maxWorkingSessions; the result is then ERROR_FAIL with an
        /// empty tgtSession. PreferredPath, given as "initiatorKey,portalKey", replaces the random
        /// choice.
        /// </summary>
        public WindowsBridge.IscsiError AddNewSession(Dictionary<string, InitiatorPort> itorPortsWithAccessToTargetPortals, ref int totalConnections, int maxWorkingSessions, out WindowsBridge.TargetSession tgtSession,
            bool makePersistent, bool useChap, WindowsBridge.ChapLoginInfo chapInfo, bool isHeaderChkSumEnabled, bool isDataChkSumEnabled,
            string PreferredPath = null)
        {
            WindowsBridge.IscsiError error = WindowsBridge.IscsiError.ERROR_FAIL;
            tgtSession = new WindowsBridge.TargetSession();
            // The cap of 32 sessions per target and the host-wide count are both checked as they
            // stand on entry.
            if ((TargetSessions.Count < 32) && (totalConnections < maxWorkingSessions))
            {
                WindowsBridge.ISCSI_UNIQUE_SESSION_ID sessionId;
                // Picks at random among the ports tied for the fewest valid paths; counts A=2, B=1
                // and C=1 give a choice between B and C. The dictionary must not be empty, since
                // ElementAt(0) on an empty set throws.
                Dictionary<string, InitiatorPort> minPathsItorPort = FindMinPathsItorPort(itorPortsWithAccessToTargetPortals);
                WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO persistentLogin = new WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO();
                bool isPersistentLoginInvalid = false;

                int idxRandom = _rand.Next(minPathsItorPort.Count);
                InitiatorPort initiatorPort = minPathsItorPort.ElementAt(idxRandom).Value;

                // Portals for the chosen port are narrowed by FindMinPathsPortals. An empty result
                // means no portal shares the port's subnet, and no login is tried.
                Dictionary<string, WindowsBridge.TargetPortal> minPathTargetPortals = FindMinPathsPortals(initiatorPort);
                WindowsBridge.TargetPortal targetPortal = null;
                if (minPathTargetPortals.Count > 0)
                {
                    idxRandom = _rand.Next(minPathTargetPortals.Count);
                    targetPortal = minPathTargetPortals.ElementAt(idxRandom).Value;

                    error = WindowsBridge.IscsiError.ERROR_FAIL;

                    if (PreferredPath != null)
                    {
                        // The string must split into exactly two parts. The first must be a key of
                        // itorPortsWithAccessToTargetPortals and the second a key of that port's
                        // in-subnet portals; the indexers throw if either key is missing. Any
                        // other shape keeps the random choice.
                        string[] addresses = PreferredPath.Split(new char[] { ',' });
                        if (addresses != null && addresses.Length == 2)
                        {
                            initiatorPort = itorPortsWithAccessToTargetPortals[addresses[0]];
                            minPathTargetPortals = this.GetTargetPortalsForInitiatorPort(initiatorPort);
                            targetPortal = minPathTargetPortals[addresses[1]];
                        }
                    }

                    WindowsBridge.ISCSI_UNIQUE_CONNECTION_ID connectionId;
                    bool partialSuccess = false;
                    // The connection record below is built from the chosen addresses whatever
                    // LoginTarget returns, so even a failed login yields a session object that
                    // carries them.
                    error = WindowsBridge.LoginTarget(TargetName, false, initiatorPort.InstanceName, initiatorPort.Port, targetPortal,
                        0, null, isHeaderChkSumEnabled, isDataChkSumEnabled, useChap ? chapInfo : null, 0, null, makePersistent, out sessionId, out connectionId, out partialSuccess, true);

                    WindowsBridge.Connection connection = new WindowsBridge.Connection(connectionId, initiatorPort.IpV4Address.ToString(), targetPortal.Address);
                    List<WindowsBridge.Connection> connectionList = new List<WindowsBridge.Connection>();
                    connectionList.Add(connection);

                    // The counts advance only on partialSuccess; ConnectToTarget's add loop reads
                    // the ref totalConnections to decide when the limit is reached.
                    if (partialSuccess == true)
                    {
                        totalConnections++;
                        _liveSessions++;
                    }

                    // Success and failure each write one event log entry. A failure with
                    // partialSuccess also writes the informational line with the updated counts.
                    if (error == WindowsBridge.IscsiError.ERROR_SUCCESS)
                    {
                        // The event text comes from a message template looked up by message id,
                        // filled in this order: target, both addresses, live count, serial numbers
                        // and the two digest settings.
                        string LogMessage = NimbleResourceManager.getFormattedString((ISCSI_MsgID.LOGIN_LOGOUT_SUCCESS).ToString(),
                            new object[] {TargetName, initiatorPort.IpV4Address.ToString(), targetPortal.Address,
                            _liveSessions, this.SerialNumber, isHeaderChkSumEnabled.ToString(), isDataChkSumEnabled.ToString()});
                        Log.EventLog(TraceEventType.Information , (int) ISCSI_MsgID.LOGIN_LOGOUT_SUCCESS , LogMessage );

                        Log.Information("LoginTarget() Succeeded, ValidPaths={0}, TotalPaths={1}, TotalIscsiPath={2}, HostAddress={3}, TargetAddress={4}, Target={5}, SerialNumber={6},, SessionId={7}:{8} Persist = {9}, Digests={10}/{11}",
                            _liveSessions, TargetSessions.Count, totalConnections, initiatorPort.IpV4Address.ToString(), targetPortal.Address, TargetName, this.SerialNumber,
                            sessionId.AdapterUnique.ToString("x"), sessionId.AdapterSpecific.ToString("x"), makePersistent, isHeaderChkSumEnabled, isDataChkSumEnabled);

                        if (error == WindowsBridge.IscsiError.ERROR_SUCCESS)
                        {
                            if (isPersistentLoginInvalid == true)
                            {
                                RemoveInvalidPersistentSession(persistentLogin);
                            }
                        }
                    }
                    else
                    {
                        string LogMessage = NimbleResourceManager.getFormattedString((ISCSI_MsgID.LOGIN_LOGOUT_FAILED).ToString(),
                            new object[] { TargetName, initiatorPort.IpV4Address.ToString(), targetPortal.Address,
                                error.ToString("x"), error, _liveSessions, SerialNumber});
                        Log.EventLog(TraceEventType.Warning , (int) ISCSI_MsgID.LOGIN_LOGOUT_FAILED , LogMessage );

                        if (partialSuccess == true)
                        {
                            Log.Information("LoginTarget() partially succeeded, ValidPaths={0}, TotalPaths={1}, TotalIscsiPath={2}, HostAddress={3}, TargetAddress={4}, Target={5}, SerialNumber={6},, SessionId={7}:{8} Persist = {9}, Digests={10}/{11}",
                                _liveSessions, TargetSessions.Count, totalConnections, initiatorPort.IpV4Address.ToString(), targetPortal.Address, TargetName, this.SerialNumber,
                            sessionId.AdapterUnique.ToString("x"), sessionId.AdapterSpecific.ToString("x"), makePersistent, isHeaderChkSumEnabled, isDataChkSumEnabled);
                        }
                    }

                    // The new session is appended to the valid and target session lists whether or
                    // not the login succeeded; UpdateTargetSessions and
                    // CategorizeCurrentConnections later rebuild both lists from the OS.
                    tgtSession = new WindowsBridge.TargetSession(sessionId, initiatorPort.InstanceName, TargetName, connectionList);
                    _validPaths.Add(tgtSession);
                    _targetSessions.Add(tgtSession);
                }
                else
                {
                    Log.Warning("AddNewSession(), No target portal in initiator port subnet found, TargetPortalCount={0}, Target={1}, Itor={2}",
                        TargetPortals.Count, TargetName, initiatorPort.IpV4Address.ToString());
                }
            }
            else
            {
                Log.Information("Session limit exceeded, TargetSessions={0}, TotalIscsiSessions={1}, MaxWorkingSessions={2}", TargetSessions.Count, totalConnections, maxWorkingSessions);
            }
            return error;
        }

        /// <summary>
        /// Returns the portals that pass the subnet test for itorPort, under the same keys as
        /// _targetPortals, so lookups by those keys still work.
        /// </summary>
        public Dictionary<string, WindowsBridge.TargetPortal> GetTargetPortalsForInitiatorPort(InitiatorPort itorPort)
        {
            Dictionary<string, WindowsBridge.TargetPortal> targetPortals = new Dictionary<string, WindowsBridge.TargetPortal>();

            string itorIp = itorPort.IpV4Address.ToString();

            foreach (KeyValuePair<string, WindowsBridge.TargetPortal> p in _targetPortals)
            {
                WindowsBridge.TargetPortal tp = p.Value;
                if (tp.IsPortalInSubnet(itorPort))
                {
                    targetPortals.Add(p.Key, tp);
                }
            }

            return targetPortals;
        }

        /// <summary>
        /// Re-reads the portal list, then keeps each usable initiator port, under its original key,
        /// that shares a subnet with at least one portal; the inner break stops at the first such
        /// portal. Example: with ports X and Y and portals only in X's subnet, the result holds X
        /// alone.
        /// </summary>
        public Dictionary<string, InitiatorPort> GetItorPortsWithAccessToTargetPortals(Dictionary<string, InitiatorPort> usableInitiatorPorts)
        {
            GetTargetPortals();

            Dictionary<string, InitiatorPort> itorPortsWithAccessToTargetPortals = new Dictionary<string, InitiatorPort>();

            foreach (var itorPort in usableInitiatorPorts)
            {
                InitiatorPort currentItorPort = itorPort.Value;

                foreach (var tgtPortalKvPair in TargetPortals)
                {
                    var tgtPortal = tgtPortalKvPair.Value;

                    if (tgtPortal.IsPortalInSubnet(currentItorPort))
                    {
                        itorPortsWithAccessToTargetPortals.Add(itorPort.Key, currentItorPort);
                        break;
                    }

                }
            }
            return itorPortsWithAccessToTargetPortals;
        }

        /// <summary>
        /// Counts valid paths whose first connection's initiator address equals the port's IPv4
        /// text; invalid and reconnecting sessions never count.
        /// </summary>
        public int GetInitiatorPortPaths(InitiatorPort itorPort)
        {
            int pathCount = 0;
            string itorIp = itorPort.IpV4Address.ToString();

            foreach (WindowsBridge.TargetSession session in _validPaths)
            {
                if (session.ConnectionCount > 0 && String.Compare(session.Connections[0].InitiatorAddr, itorIp) == 0)
                {
                    pathCount++;
                }
            }
            return pathCount;
        }

        /// <summary>
        /// Uses the same subnet filter as GetTargetPortalsForInitiatorPort but keys each portal by
        /// its Address, which FindMaxPathsPerTargetPortal compares with connection target
        /// addresses.
        /// </summary>
        public Dictionary<string, WindowsBridge.TargetPortal> GetTargetPortalsWithAccessFromInitiatorPort(InitiatorPort itorPort)
        {
            Dictionary<string, WindowsBridge.TargetPortal> targetPortalsWithAccess = new Dictionary<string, WindowsBridge.TargetPortal>();

            string itorIp = itorPort.IpV4Address.ToString();
            WindowsBridge.TargetPortal tgtPortal;
            foreach(KeyValuePair<string, WindowsBridge.TargetPortal> kvPair in _targetPortals)
            {
                tgtPortal = kvPair.Value;
                if (tgtPortal.IsPortalInSubnet(itorPort))
                {
                    targetPortalsWithAccess.Add(tgtPortal.Address, tgtPortal);
                }
            }
            return targetPortalsWithAccess;
        }

        /// <summary>
        /// Takes over another instance's session lists and live count. The lists are the same
        /// objects as tgt's, not copies, so later changes through either instance show in both.
        /// </summary>
        public void SetSessions(ConnectedTarget tgt)
        {
            _targetSessions = tgt.TargetSessions;
            _validPaths = tgt.ValidPaths;
            _invalidPaths = tgt.InvalidPaths;
            _reconnectingPaths = tgt.ReconnectingPaths;
            _liveSessions = tgt._liveSessions;
        }

        /// <summary>
        /// True when every session has zero connections, and also when the list is empty, because a
        /// count of 0 then equals the list size. False only for a null list or when some session is
        /// connected.
        /// </summary>
        public bool IsAllSessionsReconnecting()
        {
            bool result = false;
            uint count = 0;
            if (_targetSessions != null)
            {
                foreach (WindowsBridge.TargetSession session in _targetSessions)
                {
                    if (session.ConnectionCount == 0)
                    {
                        count++;
                    }
                }

                result = (count == _targetSessions.Count);
            }
            return result;
        }

        /// <summary>
        /// Updates Target sessions with active target sessions.
        /// </summary>
        /// <param name="totalIscsiSessions">No. of active target sessions</param>
        /// <returns>Target sessions count for the active target sessions</returns>
        /// <remarks>
        /// If there are no active target sessions, sets 
        /// _isDiskDeviceRefreshed = false 
        /// _validDiskDevice = false
        /// </remarks>
        public int UpdateTargetSessions(out int totalIscsiSessions)
        {
            // A session belongs to this target when its node name equals TargetName under a
            // case-sensitive compare. totalIscsiSessions counts every active session on the host,
            // for all targets.
            WindowsBridge.IscsiError error = WindowsBridge.IscsiError.ERROR_SUCCESS;
            List<WindowsBridge.TargetSession> sessions = new List<WindowsBridge.TargetSession>();
            totalIscsiSessions = 0;

            List<WindowsBridge.TargetSession> activeSessions;
            error = WindowsBridge.GetActiveTargetSessions(out activeSessions);
            if (error == WindowsBridge.IscsiError.ERROR_SUCCESS)
            {
                totalIscsiSessions = activeSessions.Count;
                foreach (WindowsBridge.TargetSession tgtSession in activeSessions)
                {
                    if (String.Compare(TargetName, tgtSession.TargetNodeName) == 0)
                    {
                        sessions.Add(tgtSession);
                    }
                }

                // Only a successful query replaces _targetSessions. On failure the old list stays,
                // but the method still returns 0 and clears both disk flags, because the local
                // list is empty.
                _targetSessions = sessions;
            }

            // If no active sessions, then DiskDevice is not valid
            // Safety code to prevent Workspace displaying (bad) stale DiskDevice      
            if (sessions.Count == 0)
            {
                _isDiskDeviceRefreshed = false;
                _validDiskDevice = false;
            }

            return sessions.Count;

        }

        /// <summary>
        /// Stores the caller's list itself; RemoveInvalidPersistentSession later removes entries
        /// from that same list.
        /// </summary>
        public void SetPersistentLogins(List<WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO> persistentLogins)
        {
            _persistentLogins = persistentLogins;
        }

        /// <summary>
        /// Returns how many sessions this target should have. A target that is not likely
        /// volume-scoped, or whose array mode is Static or Unknown, gets 1 under policy "a"
        /// (case-insensitive), otherwise one per port-portal subnet pair with MinConnectionCount as
        /// the floor. Otherwise the array count comes from the first mounted disk, with 0 or no
        /// disk read as 1: policy "a" gives that count, any other policy gives ports × count, or 2
        /// × count with a single port. The result is then capped at the VST or GST maximum, or
        /// raised to the minimum.
        /// </summary>
        public int CalculateConnectionLimits(Dictionary<string, InitiatorPort> itorPortsWithAccessToTargetPortals, 
            ApplicationData applicationData, string policy)
        {
            int connectionLimit;
            int itorPortCount = itorPortsWithAccessToTargetPortals.Count;
            connectionLimit = 0;

            if (!IsLikelyVST || ArrayMode == WindowsBridge.Array_Mode.Static
                                || ArrayMode == WindowsBridge.Array_Mode.Unknown)
            {
                if (string.Compare(policy, "a", true) == 0)
                {
                    connectionLimit = 1;
                }
                else
                {
                    connectionLimit = Calculate1xOptimalConnections(itorPortsWithAccessToTargetPortals, applicationData.MinConnectionCount);
                }
            }
            else if (IsArray2xOrGreater())
            {
                // Example: two ports and an array count of 3 give 6 under a non-"a" policy. One
                // port with the same count also gives 2 × 3 = 6, and an array count of 0 is read
                // as 1, giving 2.
                int arrayCount = (_mountedDisks.Count>0) ? _mountedDisks[0].ArrayCount : 1;
                if(arrayCount == 0)
                {
                    arrayCount = 1;
                }

                if (string.Compare(policy, "a", true) == 0)
                {
                    // every controller blade's port
                    connectionLimit = arrayCount;
                }
                else
                {
                    // every controller blade's port
                    connectionLimit = itorPortCount * arrayCount;
                    // minimum mpio
                    if (itorPortCount == 1)
                    {
                        connectionLimit = 2 * arrayCount;
                    }
                }
            }
            else // STIC targets
            {
                connectionLimit = itorPortCount;
            }

            int maxConnectionCount = (IsLikelyVST)
                                                ? applicationData.MaxConnectionCountVST
                                                : applicationData.MaxConnectionCountGST;

            // The cap is checked first, so when the minimum exceeds the maximum a larger limit is
            // cut to the maximum. Examples: limit 6 with max 4 → 4; limit 1 with min 2 → 2.
            if (connectionLimit > maxConnectionCount)
            {
                connectionLimit = maxConnectionCount;
            }
            else if(connectionLimit < applicationData.MinConnectionCount)
            {
                connectionLimit = applicationData.MinConnectionCount;
            }

            return connectionLimit;
        }

        /// <summary>
        /// Counts every pair of an accessible initiator port and a portal in that port's subnet,
        /// and returns the larger of that count and minConnections. Example: two ports, each in the
        /// subnet of two portals, give 4, so with minConnections 2 the result is 4.
        /// </summary>
        private int Calculate1xOptimalConnections(Dictionary<string, InitiatorPort> itorPortsWithAccessToTargetPortals, int minConnections)
        {
            int connections = minConnections;
            int count = 0;

            foreach (var itorPort in itorPortsWithAccessToTargetPortals)
            {
                InitiatorPort currentItorPort = itorPort.Value;

                foreach (var tgtPortalKvPair in TargetPortals)
                {
                    var tgtPortal = tgtPortalKvPair.Value;

                    if (tgtPortal.IsPortalInSubnet(currentItorPort))
                    {
                        count++;
                    }
                }
            }

            if (count > connections)
            {
                connections = count;
            }

            return connections;
        }

        /// <summary>
        /// Replaces the field with a new empty list, which leaves a list handed in earlier by
        /// SetPersistentLogins untouched.
        /// </summary>
        public void ResetPersistentLogins()
        {
            _persistentLogins = new List<WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO>();
        }

        /// <summary>
        /// Both version checks return constants, so for a likely volume-scoped target with a known,
        /// non-static mode CalculateConnectionLimits takes its array-count branch.
        /// </summary>
        public bool IsArray1x()
        {
            return false;
        }

        public bool IsArray2xOrGreater()
        {
            return true;
        }

        /// <summary>
        /// Cleanly Logout an iSCSI Connection and update the session lists.
        /// </summary>
        /// <param name="session">session to Logout</param>
        /// <returns>A Status code defined by WindowBridgeDll.DLL  ISCSI_ERROR</returns>
        public WindowsBridge.IscsiError RemoveSession(WindowsBridge.TargetSession session, bool valid, int timeout)
        {
            // Logs the session out through the bridge with the given timeout and updates the local
            // lists only on success. A connected session is removed from the valid list, lowering
            // the live count, or from the invalid list, according to valid, and in both cases from
            // _targetSessions. A busy device or any other error leaves every list unchanged.
            LogoutSessionThreadParameter p = new LogoutSessionThreadParameter(timeout, session, valid);
            WindowsBridge.IscsiError Error = WindowsBridge.LogoutSession(p);

            if (Error == WindowsBridge.IscsiError.ERROR_SUCCESS)
            {
                if (session.ConnectionCount > 0)
                {
                    string excMsg = NimbleResourceManager.getFormattedString((ISCSI_MsgID.LOGOUT_SUCCESS).ToString(), new object[]{TargetName, session.Connections[0].InitiatorAddr, 
                            session.Connections[0].TargetAddr, this.SerialNumber});
                    Log.EventLog(TraceEventType.Information , (int) ISCSI_MsgID.LOGOUT_SUCCESS , excMsg );
                    
                    Log.Information("LogoutSession() Succeeded, Removed path for Target={0}, HostAddress={1}, TargetAddress={2}, SessionId={3},{4}, SerialNumber={5}",
                    TargetName, session.Connections[0].InitiatorAddr, session.Connections[0].TargetAddr,
                    session.SessionId.AdapterUnique.ToString("x"), session.SessionId.AdapterSpecific.ToString("x"), this.SerialNumber);

                    if (valid == true)
                    {
                        RemoveSessionFromValidList(session);
                        // _liveSessions falls by one only for a connected session logged out as
                        // valid, matching the increments in CategorizeCurrentConnections and
                        // AddNewSession.
                        _liveSessions--;
                    }
                    else
                    {
                        RemoveSessionFromInvalidList(session);
                    }
                }
                else
                {
                    // For a session with no connections, only a likely group-scoped target drops
                    // it from the invalid and session lists. Its timestamped reconnecting entry
                    // stays until RemoveSessionFromReconnectingList is called.
                    if (this.IsLikelyGST)
                    {
                        RemoveSessionFromInvalidList(session);
                    }
                    string excMsg = NimbleResourceManager.getFormattedString((ISCSI_MsgID.LOGOUT_SUCCESS_RECONNECT).ToString(), new object[]{TargetName, session.SessionId.AdapterUnique.ToString("x"),
                    session.SessionId.AdapterSpecific.ToString("x"), this.SerialNumber});
                    Log.EventLog(TraceEventType.Information , (int) ISCSI_MsgID.LOGOUT_SUCCESS_RECONNECT , excMsg );

                    Log.Information("LogoutSession() Succeeded, Reconnecting path for Target={0}, PathCount={1}, SessionId={2},{3}, SerialNumber={4}",
                    TargetName, session.ConnectionCount, session.SessionId.AdapterUnique.ToString("x"), session.SessionId.AdapterSpecific.ToString("x"), this.SerialNumber);
                }
            }
            else if (Error == WindowsBridge.IscsiError.ISDSC_DEVICE_BUSY_ON_SESSION)
            {
                // The busy case is logged only as a warning; DisconnectTarget reports it apart
                // from other failures.
                if (session.ConnectionCount > 0 && session.Connections != null)
                {
                    Log.Warning("LogoutSession() Failed, Target={0}, Error={1}, ErrorMsg={2}, HostAddress={3}, TargetAddress={4}, SessionId={5}:{6}, SerialNumber={7}",
                    TargetName, Error.ToString("x"), Error, session.Connections[0].InitiatorAddr,
                    session.Connections[0].TargetAddr, session.SessionId.AdapterUnique.ToString("x"), session.SessionId.AdapterSpecific.ToString("x"), this.SerialNumber);
                }
                else
                {
                    Log.Warning("LogoutSession() Failed, Target={0}, Error={1}, ErrorMsg={2}, ConnectionCount={3}, SessionId={4}:{5}, SerialNumber={6}",
                    TargetName, Error.ToString("x"), Error, session.ConnectionCount, session.SessionId.AdapterUnique.ToString("x"), session.SessionId.AdapterSpecific.ToString("x"), this.SerialNumber);
                }
            }
            else 
            {
                // Other errors write an event entry and an error log line, and the session stays
                // in every list, so DisconnectTarget's second pass tries it again.
                if (session.ConnectionCount > 0)
                {
                    string excMsg = NimbleResourceManager.getFormattedString((ISCSI_MsgID.LOGOUT_FAILED).ToString(), new object[]{TargetName, Error.ToString("x"), Error,
                    session.Connections[0].InitiatorAddr, session.Connections[0].TargetAddr, this.SerialNumber});
                    Log.EventLog(TraceEventType.Information , (int) ISCSI_MsgID.LOGOUT_FAILED , excMsg );
                    Log.Error("LogoutSession() Failed, Target={0}, Error={1}, ErrorMsg={2}, HostAddress={3}, TargetAddress={4}, SessionId={5}:{6}, SerialNumber={7}",
                    TargetName, Error.ToString("x"), Error, session.Connections[0].InitiatorAddr,
                    session.Connections[0].TargetAddr, session.SessionId.AdapterUnique.ToString("x"), session.SessionId.AdapterSpecific.ToString("x"), this.SerialNumber);
                }
                else
                {
                    string excMsg = NimbleResourceManager.getFormattedString((ISCSI_MsgID.LOGOUT_FAILED_RECONNET ).ToString(), new object[]{TargetName, session.SessionId.AdapterUnique.ToString("x"),
                    session.SessionId.AdapterSpecific.ToString("x"), this.SerialNumber});
                    Log.EventLog(TraceEventType.Information , (int) ISCSI_MsgID.LOGOUT_FAILED_RECONNET , excMsg );

                    Log.Information("LogoutSession() Failed, Reconnecting path for Target={0}, ConnectionCount={1}, SessionId={2},{3}, SerialNumber={4}",
                    TargetName, session.ConnectionCount, session.SessionId.AdapterUnique.ToString("x"), session.SessionId.AdapterSpecific.ToString("x"),
                    this.SerialNumber);
                }
            }
            return Error;
        }

        /// <summary>
        /// Matches on both halves of the session id and removes the first match from the invalid
        /// list, then from _targetSessions, even when the invalid list had no match.
        /// </summary>
        private void RemoveSessionFromInvalidList(WindowsBridge.TargetSession session)
        {
            for (int i = 0; i < _invalidPaths.Count; i++)
            {
                WindowsBridge.TargetSession s = _invalidPaths[i];
                if (s.SessionId.AdapterUnique == session.SessionId.AdapterUnique &&
                    s.SessionId.AdapterSpecific == session.SessionId.AdapterSpecific)
                {
                    _invalidPaths.RemoveAt(i);
                    break;
                }
            }

            RemoveSessionFromSessionList(session);
        }

        /// <summary>
        /// Removes the first session whose id halves both match; nothing changes when none does.
        /// </summary>
        private void RemoveSessionFromSessionList(WindowsBridge.TargetSession session)
        {
            for (int i = 0; i < _targetSessions.Count; i++)
            {
                WindowsBridge.TargetSession s = _targetSessions[i];
                if (s.SessionId.AdapterUnique == session.SessionId.AdapterUnique &&
                    s.SessionId.AdapterSpecific == session.SessionId.AdapterSpecific)
                {
                    _targetSessions.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Works like RemoveSessionFromInvalidList but on the valid list; _liveSessions is adjusted
        /// by RemoveSession, not here.
        /// </summary>
        private void RemoveSessionFromValidList(WindowsBridge.TargetSession session)
        {
            for (int i = 0; i < _validPaths.Count; i++)
            {
                WindowsBridge.TargetSession s = _validPaths[i];
                if (s.SessionId.AdapterUnique == session.SessionId.AdapterUnique &&
                    s.SessionId.AdapterSpecific == session.SessionId.AdapterSpecific)
                {
                    _validPaths.RemoveAt(i);
                    break;
                }
            }

            RemoveSessionFromSessionList(session);
        }

        /// <summary>
        /// Removes the first reconnecting entry with a matching session id. ElementAt is used
        /// because the sorted list is keyed by timestamp, not by session.
        /// </summary>
        public void RemoveSessionFromReconnectingList(WindowsBridge.TargetSession session)
        {
            for (int i = 0; i < _reconnectingPaths.Count; i++)
            {
                KeyValuePair<DateTime, WindowsBridge.TargetSession> p = _reconnectingPaths.ElementAt(i);
                WindowsBridge.TargetSession item = p.Value;
                if (item.SessionId.AdapterUnique == session.SessionId.AdapterUnique &&
                    item.SessionId.AdapterSpecific == session.SessionId.AdapterSpecific)
                {
                    _reconnectingPaths.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Connects the target end to end and returns a text report of each step instead of
        /// throwing. It makes one initial login, waits for the disk device, then adds logins up to
        /// the computed connection limit. The named cross-process event is reset for the whole run
        /// and set again in finally, so it is restored even after an exception. A retries value of
        /// zero or less becomes 5 and bounds both the disk wait and the failed logins.
        /// </summary>
        [Obsolete("This method is now obsolete and should not be used!")]
        public string ConnectToTarget(ApplicationData appData, bool persistTargetSessions,
                                    bool enableHeaderDigests, bool enableDataDigests,
                                    string userName, string passWord, int retries)
        {
            int totalConnectionCount = 0;
            int totalIscsiConnC = 0;
            int attempts = 0;
            int successful = 0;
            int failedAttempts = 0;

            Dictionary<string, InitiatorPort> usableItorPorts = null;
            StringBuilder resultBuilder = new StringBuilder();
            string logline = string.Empty;

            if (retries <= 0)
            {
                retries = 5;
            }

            WindowsBridge.IscsiError error = WindowsBridge.IscsiError.ERROR_SUCCESS;
            WindowsBridge.IscsiError loginError = WindowsBridge.IscsiError.ERROR_SUCCESS;

            logline = string.Format("Connect Target={0}", TargetName);
            resultBuilder.AppendLine(logline);

            WindowsBridge.TargetSession tgtSession;
            CrossProcessWaitEvent mutex = null;

            // Do Connect Target           
            try
            {
                mutex = new CrossProcessWaitEvent(CrossProcessWaitEvent.NcmNcsEventName, true);
                mutex.Reset();

                // Initiator ports are filtered by the caller's excluded IPs before the settings
                // are reloaded below, so the reloaded settings do not change that exclusion.
                error = InitiatorPort.GetInitiatorPorts(appData.ExcludedIps, out usableItorPorts);
                if (error == WindowsBridge.IscsiError.ERROR_SUCCESS)
                {
                    var itorPortsWithAccessToTargetPortals = GetItorPortsWithAccessToTargetPortals(usableItorPorts);
                    if (itorPortsWithAccessToTargetPortals.Count > 0)
                    {
                        // Reload config settings
                        appData = new ApplicationData(ApplicationData.DataIssues.FixDataIfMissing);

                        // Pad in connections to grow towards target session and working connection counts
                        totalConnectionCount = UpdateTargetSessions(out totalIscsiConnC);

                        // The 32 here matches the per-target session cap in AddNewSession.
                        if (totalConnectionCount < 32 &&
                            totalIscsiConnC < appData.MaxWorkingIscsiConnections)
                        {
                            WindowsBridge.ChapLoginInfo chapInfo = null;
                            bool useChap = false;
                            // CHAP is used only when a user name is given, and the password is
                            // passed as is.
                            if (!String.IsNullOrEmpty(userName))
                            {
                                useChap = true;
                                chapInfo = new WindowsBridge.ChapLoginInfo(userName, passWord);
                            }

                            error = AddNewSession(itorPortsWithAccessToTargetPortals, ref totalConnectionCount, appData.MaxWorkingIscsiConnections, out tgtSession,
                                        persistTargetSessions, useChap,
                                        chapInfo, enableHeaderDigests, enableDataDigests);

                            if (error == WindowsBridge.IscsiError.ERROR_SUCCESS)
                            {
                                successful++;
                                totalIscsiConnC++;

                                resultBuilder.Append("  Connection succeeded");

                                // Get the DiskDevice if you can, retrying if necessary
                                attempts = 0;
                                // Each attempt sleeps one second, refreshes, then sleeps one more
                                // second on failure, so retries=5 waits up to about ten seconds
                                // before giving up on the disk.
                                while (ValidDiskDevice == false && attempts < retries)
                                {
                                    System.Threading.Thread.Sleep(1000);
                                    if (RefreshDiskDevice())
                                    {
                                        break;
                                    }

                                    attempts++;

                                    // wait a little more - for 2 x we do not know if the disk device becomes available
                                    // after the first or the second login.
                                    System.Threading.Thread.Sleep(1000);
                                }

                                // Array details are read before the limit is computed, because
                                // CalculateConnectionLimits depends on ArrayMode and the mounted
                                // disks' array counts.
                                if (ValidDiskDevice)
                                {
                                    List<Win32_Volume> volumes;
                                    Win32_Volume.GetWin32Volumes(out volumes);
                                    GetWin32Volume(volumes);
                                    GetArrayInformation();

                                    // Update target session for most up to date session list
                                    UpdateTargetSessions(out totalIscsiConnC);

                                    // Categorizing without a path manager rebuilds _validPaths,
                                    // which the least-loaded choices in the following
                                    // AddNewSession calls count from.
                                    CategorizeCurrentConnections(itorPortsWithAccessToTargetPortals, null);

                                    // "m*a" is not "a", so CalculateConnectionLimits takes its
                                    // per-port branches; for a likely volume-scoped target with
                                    // two ports and an array count of 1, the limit is 2 before
                                    // clamping.
                                    String policy = "m*a";
                                    int connectionLimit = CalculateConnectionLimits(itorPortsWithAccessToTargetPortals, appData, policy);

                                    // Mount and add remaining paths
                                    while (totalConnectionCount < connectionLimit &&
                                            totalIscsiConnC < appData.MaxWorkingIscsiConnections)
                                    {
                                        // The loop ends at the limit or at the working-connection
                                        // maximum, or once failed logins reach retries. A login
                                        // that fails without partialSuccess leaves
                                        // totalConnectionCount unchanged, so only the failure
                                        // counter moves the loop toward its end.
                                        error = AddNewSession(itorPortsWithAccessToTargetPortals, ref totalConnectionCount, appData.MaxWorkingIscsiConnections, out tgtSession,
                                                    persistTargetSessions, useChap,
                                                    chapInfo, enableHeaderDigests, enableDataDigests);

                                        if (error == WindowsBridge.IscsiError.ERROR_SUCCESS)
                                        {                                          
                                            successful++;
                                            totalIscsiConnC++;
                                        }
                                        else
                                        {
                                            // Only record last login error if there was a failure
                                            loginError = error;
                                            failedAttempts++;
                                            if (failedAttempts >= retries)
                                            {
                                                break;
                                            }
                                        }

                                        System.Threading.Thread.Sleep(1000);
                                    }

                                    // Done with mount, and add, check on how well we did

                                    logline = string.Format("  ArrayCount={0}, InitiatorPorts={1}, OptimalPathCount={2}, ConnectionCount={3}, FailedAttempts={4}",
                                                    (_mountedDisks.Count == 0) ? 1 : _mountedDisks[0].ArrayCount, itorPortsWithAccessToTargetPortals.Count, connectionLimit, ValidPaths.Count, failedAttempts);
                                    resultBuilder.AppendLine(logline);
                                    if (loginError != WindowsBridge.IscsiError.ERROR_SUCCESS)
                                    {
                                        logline = string.Format("  Error={0}, ErrorMsg={1}", loginError.ToString("x"), loginError);
                                        resultBuilder.AppendLine(logline);
                                    }
                                    else
                                    {
                                        // When no login failed, the report notes whether the
                                        // host-wide working-connection maximum stopped the loop.
                                        if (totalIscsiConnC >= appData.MaxWorkingIscsiConnections)
                                        {
                                            logline = string.Format("  Maximum connections ({0}) or maximum working iSCSI connections ({1}) reached.",
                                                32, appData.MaxWorkingIscsiConnections);
                                            resultBuilder.AppendLine(logline);
                                        }
                                    }
                                }
                                else if (TargetSessions.Count == 1)
                                {
                                    // Only report error if this was the first login
                                    logline = string.Format("  Unable to get Disk Device for target, Attempts={0}", attempts);
                                    resultBuilder.AppendLine(logline);
                                }
                            }
                            else
                            {
                                logline = string.Format("  Connection attempt failed! Error={0}, ErrorMsg={1}, failed attempts={2}", error.ToString("X"), error, failedAttempts);
                                resultBuilder.AppendLine(logline);
                            }
                        }
                        else
                        {
                            logline = string.Format("  Maximum connections ({0}) or maximum working iSCSI connections ({1}) reached.",
                                        32, appData.MaxWorkingIscsiConnections);
                            resultBuilder.AppendLine(logline);
                        }
                    }
                    else if (TargetPortals.Count > 0)
                    {
                        logline = string.Format("  No host NICs in volume's data subnet(s)");
                        resultBuilder.AppendLine(logline);
                    }
                    else
                    {
                        logline = string.Format("  No target portal IPs reported for target");
                        resultBuilder.AppendLine(logline);
                    }
                }
                else
                {
                    logline = string.Format("  GetInitiatorPorts() failed!, Error={0}, ErrorMsg={1}", error.ToString("X"), error);
                    resultBuilder.AppendLine(logline);
                }
            }
            catch (Exception e)
            {
                logline = string.Format("  Exception: {0}", e.Message);
                resultBuilder.AppendLine(logline);
            }
            finally
            {

                mutex?.Set();
                mutex?.Dispose();
            }

            return resultBuilder.ToString();

        }

        /// <summary>
        /// Logs out every session of the target in up to two passes and returns a text report.
        /// Every session is logged out as valid, so connected ones also lower _liveSessions. The
        /// loop stops early once the successful logouts, counted across both passes, equal the
        /// session count found at the start.
        /// </summary>
        public string DisconnectTarget()
        {
            int sessionCount, totalIscsiCount;
            int attempts = 0;
            int disconnected = 0;
            WindowsBridge.IscsiError error = WindowsBridge.IscsiError.ERROR_SUCCESS;
            StringBuilder resultBuilder = new StringBuilder();
            string logline = string.Empty;

            CrossProcessWaitEvent mutex = null;
            // The event is created before the try but reset only when sessions exist; finally sets
            // and disposes it either way.
            mutex = new CrossProcessWaitEvent(CrossProcessWaitEvent.NcmNcsEventName, true);
            try
            {
                sessionCount = UpdateTargetSessions(out totalIscsiCount);

                if (sessionCount > 0)
                {
                    // Read once per disconnect and used for every logout in both passes.
                    int logoutTimeout = GetLogoutTimeoutConfigValue();                   

                    mutex.Reset();

                    attempts = 0;
                    while (attempts < 2)
                    {
                        attempts++;

                        // Remove all sessions for target
                        for (int i = TargetSessions.Count - 1; i >= 0; i--)
                        {
                            // Walking backwards keeps the remaining indices correct, because a
                            // successful RemoveSession can take the session out of TargetSessions.
                            WindowsBridge.TargetSession session = TargetSessions[i];
                            // To be consistent with how we handle the valid paths, we will always mark reconnecting paths as valid paths when logging out.
                            error = RemoveSession(session, true, logoutTimeout);
                            if (error == WindowsBridge.IscsiError.ERROR_SUCCESS)
                            {
                                disconnected++;

                                if (session.ConnectionCount > 0)
                                {
                                    logline = string.Format("  Disconnected from HostAddr={0} to TargetAddr={1}", session.Connections[0].InitiatorAddr,
                                                session.Connections[0].TargetAddr);
                                    resultBuilder.AppendLine(logline);
                                }
                                else
                                {
                                    logline = string.Format("  Disconnected Reconnecting session");
                                    resultBuilder.AppendLine(logline);
                                }
                            }
                            else if (error != WindowsBridge.IscsiError.ISDSC_DEVICE_BUSY_ON_SESSION)
                            {
                                if (session.ConnectionCount > 0)
                                {
                                    logline = string.Format("  Logout() failed, {0}, HostAddr={1} to TargetAddr={2}", error.ToString(),
                                                session.Connections[0].InitiatorAddr, session.Connections[0].TargetAddr);
                                    resultBuilder.AppendLine(logline);
                                }
                                else
                                {
                                    logline = string.Format("Logout() failed, Reconnecting session, {0}", error.ToString());
                                    resultBuilder.AppendLine(logline);
                                }
                            }
                            else
                            {
                                if (session.ConnectionCount > 0)
                                {
                                    logline = string.Format("Logout() failed, HostAddr={0}, TargetAddr={1}, Error={2}",
                                                    session.Connections[0].InitiatorAddr, session.Connections[0].TargetAddr, error);
                                    resultBuilder.AppendLine(logline);
                                }
                                else
                                {
                                    logline = string.Format("Logout() failed, Error={0}", error);
                                    resultBuilder.AppendLine(logline);
                                }
                            }
                        }

                        // This logic assumes we cannot logout live sessions that are currently busy
                        // Hence there is no point to try logging out Valid paths again - this is why we only try 2x
                        if (sessionCount == disconnected)
                            break;
                        // A 100 ms pause separates the passes; disconnected is not reset, so
                        // logouts from the first pass still count toward the stop check after the
                        // second.
                        System.Threading.Thread.Sleep(100);
                    }

                }
                else
                {
                    logline = string.Format("  No iSCSI sessions found for {0}", TargetName);
                    resultBuilder.AppendLine(logline);
                }
            }
            finally
            {
                mutex.Set();
                mutex.Dispose();
            }
            return resultBuilder.ToString();
        }

        /// <summary>
        /// Returns every port whose valid-path count equals the smallest count, ties included.
        /// Example: A=2, B=1, C=1 gives {B, C}; an empty input gives an empty result. Each port's
        /// count is computed once per pass.
        /// </summary>
        public Dictionary<string, InitiatorPort> FindMinPathsItorPort(Dictionary<string, InitiatorPort> itorPorts)
        {
            Dictionary<string, InitiatorPort> minPaths = new Dictionary<string, InitiatorPort>();
            int minItorPortNum = int.MaxValue;
            int pathCount;

            foreach (KeyValuePair<string, InitiatorPort> p in itorPorts)
            {
                pathCount = GetInitiatorPortPaths(p.Value);
                if (pathCount < minItorPortNum)
                {
                    minItorPortNum = pathCount;
                }
            }
            foreach (KeyValuePair<string, InitiatorPort> p in itorPorts)
            {
                pathCount = GetInitiatorPortPaths(p.Value);
                if (pathCount <= minItorPortNum)
                {
                    minPaths.Add(p.Key, p.Value);
                }
            }
            return minPaths;
        }

        /// <summary>
        /// Mirror of FindMinPathsItorPort: returns every port tied for the largest valid-path count
        /// and reports that count. With no ports, the count stays Int32.MinValue and the result is
        /// empty.
        /// </summary>
        public Dictionary<string, InitiatorPort> FindMaxPathsItorPort(Dictionary<string, InitiatorPort> itorPorts, out int count)
        {
            Dictionary<string, InitiatorPort> maxPaths = new Dictionary<string, InitiatorPort>();
            count = Int32.MinValue;
            int pathCount;

            foreach (KeyValuePair<string, InitiatorPort> p in itorPorts)
            {
                pathCount = GetInitiatorPortPaths(p.Value);
                if (pathCount > count)
                {
                    count = pathCount;
                }
            }
            foreach (KeyValuePair<string, InitiatorPort> p in itorPorts)
            {
                pathCount = GetInitiatorPortPaths(p.Value);
                if (pathCount >= count)
                {
                    maxPaths.Add(p.Key, p.Value);
                }
            }
            return maxPaths;
        }

        /// <summary>
        /// Chooses one valid session on the busiest path. It takes the port with the most valid
        /// paths, then, among that port's in-subnet portals, the one with the most valid paths from
        /// any port, then the first valid session on that initiator and portal pair. The port's key
        /// is compared with connection initiator addresses, so a session matches only when the key
        /// text equals that address; otherwise null is returned.
        /// </summary>
        public WindowsBridge.TargetSession FindMaxPathsPerTargetPortal(Dictionary<string, InitiatorPort> itorPorts)
        {
            WindowsBridge.TargetSession sessionSelected = null;

            // Get active path count for each itor port
            Dictionary<string, int> itorPortConnectionCount = new Dictionary<string, int>();
            Dictionary<string, int> tgtPortalConnectionCount;

            foreach (KeyValuePair<string, InitiatorPort> p in itorPorts)
            {
                itorPortConnectionCount[p.Key] = GetInitiatorPortPaths(p.Value);
            }

            // Find itor port with most connections
            int maxConnectionCount = 0;
            string maxPathItorPort = String.Empty;

            // Only counts above zero can win, and a tie keeps the first port in enumeration order.
            // When no port has a valid path the key stays empty, the lookup below fails and null
            // is returned.
            foreach (KeyValuePair<string, int> p in itorPortConnectionCount)
            {
                if (p.Value > maxConnectionCount)
                {
                    maxConnectionCount = p.Value;
                    maxPathItorPort = p.Key;
                }
            }

            // get the portals with access
            InitiatorPort itorPort;
            if (itorPorts.TryGetValue(maxPathItorPort, out itorPort))
            {
                Dictionary<string, WindowsBridge.TargetPortal> tgtPortals = GetTargetPortalsWithAccessFromInitiatorPort(itorPort);
                tgtPortalConnectionCount = new Dictionary<string, int>();
                foreach (KeyValuePair<string, WindowsBridge.TargetPortal> p in tgtPortals)
                {
                    tgtPortalConnectionCount[p.Key] = 0;
                }

                // For each portal count the valid paths
                int pathCount = 0;
                foreach (WindowsBridge.TargetSession ses in this._validPaths)
                {
                    // Portal counts include valid paths from every initiator port, not only the
                    // chosen one.
                    if (ses.Connections.Count > 0 && tgtPortalConnectionCount.TryGetValue(ses.Connections[0].TargetAddr, out pathCount))
                    {
                        tgtPortalConnectionCount[ses.Connections[0].TargetAddr] = pathCount + 1;
                    }
                }
                // Find portal with most connections
                string maxPathTgtPortal = String.Empty;
                int maxConnectionCountPerTgtPortal = 0;

                // A portal with no paths is never chosen; on ties the first portal in enumeration
                // order wins.
                foreach (KeyValuePair<string, int> p in tgtPortalConnectionCount)
                {
                    if (p.Value > maxConnectionCountPerTgtPortal)
                    {
                        maxConnectionCountPerTgtPortal = p.Value;
                        maxPathTgtPortal = p.Key;
                    }
                }

                // pick the session
                foreach (WindowsBridge.TargetSession ses in this._validPaths)
                {
                    if (ses.Connections.Count > 0 && String.Compare(ses.Connections[0].InitiatorAddr, maxPathItorPort) == 0 && String.Compare(ses.Connections[0].TargetAddr, maxPathTgtPortal) == 0)
                    {
                        sessionSelected = ses;
                        break;
                    }
                }
            }
            return sessionSelected;
        }

        /// <summary>
        /// Returns the first connected valid session whose header or data digest setting differs
        /// from the requested pair, or null when all match.
        /// </summary>
        public WindowsBridge.TargetSession FindNonConformingDigestPolicySession(bool enableHdrDigests, bool enableDataDigests)
        {
            WindowsBridge.TargetSession selectedSession = null;
            bool hdrDigests = false, dataDigests = false;

            foreach (WindowsBridge.TargetSession ses in this._validPaths)
            {
                if (ses.Connections.Count > 0)
                {
                    ses.GetSessionDigestSettings(out hdrDigests, out dataDigests);
                    if (enableHdrDigests != hdrDigests || enableDataDigests != dataDigests)
                    {
                        selectedSession = ses;
                        break;
                    }
                }
            }

            return selectedSession;
        }

        /// <summary>
        /// Chooses the portals for a new path from itorPort. It takes the in-subnet portals with
        /// the fewest valid paths from any port, then those with the fewest valid paths from this
        /// port, and returns the portals in both sets. When the sets share none, the first portal
        /// of the first set is returned alone, keyed by its Address. With no in-subnet portal the
        /// result is empty.
        /// </summary>
        public Dictionary<string, WindowsBridge.TargetPortal> FindMinPathsPortals(InitiatorPort itorPort)
        {
            Dictionary<string, WindowsBridge.TargetPortal> minPathsPortals = new Dictionary<string, WindowsBridge.TargetPortal>();
            Dictionary<string, WindowsBridge.TargetPortal> minPaths = new Dictionary<string, WindowsBridge.TargetPortal>();
            Dictionary<string, WindowsBridge.TargetPortal> itorPortToTargetPortalMap = new Dictionary<string, WindowsBridge.TargetPortal>();

            Dictionary<string, WindowsBridge.TargetPortal> tgtPortals = GetTargetPortalsForInitiatorPort(itorPort);
            if (tgtPortals.Count > 0)
            {
                Dictionary<string, int> tgtPortalMap = new Dictionary<string, int>();
                foreach (KeyValuePair<string, WindowsBridge.TargetPortal> p in tgtPortals)
                {
                    tgtPortalMap[p.Key] = 0;
                }

                int numPaths = 0;
                string tgtIpAddr;
                foreach (WindowsBridge.TargetSession session in _validPaths)
                {
                    if (session.Connections.Count > 0)
                    {
                        numPaths = 0;

                        tgtIpAddr = session.Connections[0].TargetAddr;
                        if (tgtPortalMap.TryGetValue(tgtIpAddr, out numPaths))
                        {
                            tgtPortalMap[tgtIpAddr] = numPaths + 1;
                        }
                    }
                }

                int minNumPaths = int.MaxValue;
                foreach (KeyValuePair<string, int> p in tgtPortalMap)
                {
                    if (p.Value < minNumPaths)
                    {
                        minNumPaths = p.Value;
                    }
                }

                WindowsBridge.TargetPortal tp;
                foreach (KeyValuePair<string, int> p in tgtPortalMap)
                {
                    // Example: portals P1 and P2 with overall counts P1=1 and P2=2 give the set
                    // {P1}. If the counts from this port are P1=1 and P2=0, the second set is
                    // {P2}, the intersection is empty, and the fallback returns P1.
                    if (p.Value <= minNumPaths && _targetPortals.TryGetValue(p.Key, out tp))
                    {
                        minPathsPortals.Add(p.Key, tp);
                    }
                }

                // This second map is also keyed by portal, but it counts only valid paths whose
                // initiator address is this port's IPv4 text.
                Dictionary<string, int> itorPortsMap = new Dictionary<string, int>();
                foreach (KeyValuePair<string, WindowsBridge.TargetPortal> p in tgtPortals)
                {
                    itorPortsMap[p.Key] = 0;
                }


                string itorIpAddr;
                foreach (WindowsBridge.TargetSession session in _validPaths)
                {
                    if (session.Connections.Count > 0)
                    {
                        numPaths = 0;

                        itorIpAddr = session.Connections[0].InitiatorAddr;
                        if (String.Compare(itorIpAddr, itorPort.IpV4Address.ToString()) == 0)
                        {
                            tgtIpAddr = session.Connections[0].TargetAddr;
                            if (itorPortsMap.TryGetValue(tgtIpAddr, out numPaths))
                            {
                                itorPortsMap[session.Connections[0].TargetAddr] = numPaths + 1;
                            }
                        }
                    }
                }

                minNumPaths = int.MaxValue;
                foreach (KeyValuePair<string, int> p in itorPortsMap)
                {
                    if (p.Value < minNumPaths)
                    {
                        minNumPaths = p.Value;
                    }
                }


                WindowsBridge.TargetPortal targetPortal;
                foreach (KeyValuePair<string, int> p in itorPortsMap)
                {
                    if (p.Value <= minNumPaths && _targetPortals.TryGetValue(p.Key, out targetPortal))
                    {
                        itorPortToTargetPortalMap.Add(p.Key, targetPortal);
                    }
                }

                string tmpTargetPortalIpAddress;
                WindowsBridge.TargetPortal tmpTargetPortal;
                foreach (KeyValuePair<string, WindowsBridge.TargetPortal> p in itorPortToTargetPortalMap)
                {
                    tmpTargetPortalIpAddress = p.Key;

                    if (minPathsPortals.TryGetValue(tmpTargetPortalIpAddress, out tmpTargetPortal))
                    {
                        minPaths.Add(tmpTargetPortalIpAddress, tmpTargetPortal);
                    }
                }
            }
         
            // The fallback keeps one least-used portal overall, so a caller gets a candidate
            // whenever any in-subnet portal exists.
            if (minPaths.Count <= 0 && minPathsPortals.Count > 0)
            {
                WindowsBridge.TargetPortal targetPortal = minPathsPortals.ElementAt(0).Value;
                minPaths.Add(targetPortal.Address, targetPortal);
            }

            return minPaths;
        }

        /// <summary>
        /// Builds a multi-line dump of the mappings, paths, devices and disks for logging. Only the
        /// disk section holds a lock on _mountedDisks, and the text is returned from inside that
        /// lock.
        /// </summary>
        public string GetDetails()
        {
            StringBuilder strBldr = new StringBuilder();
            strBldr.AppendLine();
            strBldr.AppendLine("_____________________________________________________");
            strBldr.AppendLine(String.Format("ArrayMode={0}, TargetName='{1}'", ArrayMode, TargetName));
            strBldr.AppendLine(String.Format("  PhysicalDeviceName='{0}', TargetMappingCount={1}, SessionCount={2}", _physicalDeviceName, _tgtMappings.Count, _targetSessions.Count));

            strBldr.AppendLine("  Target Mappings");
            foreach (WindowsBridge.TargetMapping tm in _tgtMappings)
            {
                strBldr.AppendLine("   __________________________________________________");
                strBldr.AppendLine(String.Format("  InitiatorNodeName='{0}'", tm.InitiatorNodeName));
                strBldr.AppendLine(String.Format("  OSBusNumber={0}, OSTargetNumber={1}, LUNCount={2}", tm.OSBusNumber, tm.OSTargetNumber, tm.LUNCount));
                strBldr.AppendLine(String.Format("  OSDeviceName='{0}, SessionId.AdapterUnique={1}, SessionId.AdapterSpecific'{2}"
                                    , tm.OSDeviceName, tm.SessionId.AdapterUnique.ToString("x"), tm.SessionId.AdapterSpecific.ToString("x")));
            }

            strBldr.AppendLine(String.Format("  Valid Paths, Count={0}", _validPaths.Count));
            foreach (var path in _validPaths)
            {
                strBldr.AppendLine("  --------------------------------------------------");
                strBldr.AppendLine(String.Format("  ConnectionCount={0}, SessionId.AdapterSpecific={1}, SessionId.AdapterUnique={2}", path.ConnectionCount, path.SessionId.AdapterSpecific.ToString("x"), path.SessionId.AdapterUnique.ToString("x")));
                foreach (var conn in path.Connections)
                {
                    strBldr.AppendLine("    ==================================================");
                    strBldr.AppendLine(String.Format("    ConnectionId.AdapterUnique={0}, ConnectionId.AdapterSpecific={1}", conn.ConnectionId.AdapterUnique.ToString("x"), conn.ConnectionId.AdapterSpecific.ToString("x")));
                    strBldr.AppendLine(String.Format("    InitiatorAddress='{0}', InitiatorSocket={1}, TargetAddr='{2}', TargetSocket={3}", conn.InitiatorAddr, conn.InitiatorSocket, conn.TargetAddr, conn.TargetSocket));
                }
            }

            strBldr.AppendLine(String.Format("  Invalid Paths, Count={0}", _invalidPaths.Count));
            foreach (var path in _invalidPaths)
            {
                strBldr.AppendLine("  --------------------------------------------------");
                strBldr.AppendLine(String.Format("  ConnectionCount={0}, SessionId.AdapterSpecific={1}, SessionId.AdapterUnique={2}", path.ConnectionCount, path.SessionId.AdapterSpecific.ToString("x"), path.SessionId.AdapterUnique.ToString("x")));
                foreach (var conn in path.Connections)
                {
                    strBldr.AppendLine("    ==================================================");
                    strBldr.AppendLine(String.Format("    ConnectionId.AdapterUnique={0}, ConnectionId.AdapterSpecific={1}", conn.ConnectionId.AdapterUnique.ToString("x"), conn.ConnectionId.AdapterSpecific.ToString("x")));
                    strBldr.AppendLine(String.Format("    InitiatorAddress='{0}', InitiatorSocket={1}, TargetAddr='{2}', TargetSocket={3}", conn.InitiatorAddr, conn.InitiatorSocket, conn.TargetAddr, conn.TargetSocket));
                }
            }

            strBldr.AppendLine(String.Format("  Reconnecting Paths, Count={0}", _reconnectingPaths.Count));
            foreach (var path in _reconnectingPaths)
            {
                strBldr.AppendLine("  --------------------------------------------------");
                strBldr.AppendLine(String.Format("  ConnectionCount={0}, SessionId.AdapterSpecific={1}, SessionId.AdapterUnique={2}", path.Value.ConnectionCount, path.Value.SessionId.AdapterSpecific.ToString("x"), path.Value.SessionId.AdapterUnique.ToString("x")));
            }

            strBldr.AppendLine(String.Format("  iSCSI Devices"));
            foreach (var s in _devicesOnSession)
            {
                strBldr.AppendLine("    ++++++++++++++++++++++++++++++++++++++++++++++++++");
                strBldr.AppendLine(String.Format("    LegacyName='{0}'", s.LegacyName));
                strBldr.AppendLine(String.Format("    DeviceInterfaceName='{0}'", s.DeviceInterfaceName));
                strBldr.AppendLine(String.Format("    DeviceInstance={0}, DeviceInterfaceType{1}, DeviceNumber={2}, DeviceType={3}", s.DeviceInstance, s.DeviceInterfaceType, s.DeviceNumber, s.DeviceType));
                strBldr.AppendLine(String.Format("    PartitionNumber={0}, Lun={1}, PathId={2}, PortNumber={3}, TargetId={4}", s.PartitionNumber, s.ScsiAddress.Lun, s.ScsiAddress.PathId, s.ScsiAddress.PortNumber, s.ScsiAddress.TargetId));
            }

            strBldr.AppendLine(String.Format("  Disk Device"));
            lock (_mountedDisks)
            {
                foreach (DiskDevice b in _mountedDisks)
                {
                    strBldr.AppendLine("    ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
                    strBldr.AppendLine(String.Format("    PnPDeviceId='{0}'", b.PnPDeviceId));
                    strBldr.AppendLine(String.Format("    ArrayCount='{0}'", b.ArrayCount));
                    strBldr.AppendLine(String.Format("    DeviceId='{0}'", b.DeviceId));
                    strBldr.AppendLine(String.Format("    InterfaceType='{0}'", b.InterfaceType));
                    strBldr.AppendLine(String.Format("    Index={0}, ScsiBus={1}, ScsiLun={2}, ScsiPort={3}, ScsiTargetId={4}, Size={5}", b.Index, b.ScsiBus, b.ScsiLun, b.ScsiPort, b.ScsiTargetId, b.Size));
                }

                return strBldr.ToString();
            }
        }

        public void LogValidPaths()
        {

            // The heading shows _liveSessions rather than the list size, and only the first
            // connection of each valid session is listed.
            StringBuilder strBldr = new StringBuilder(String.Format("ValidPathCount={0}, Target={1}", _liveSessions, TargetName));
            strBldr.AppendLine(" ");
            foreach (var path in _validPaths)
            {
                if (path.Connections.Count > 0)
                {
                    strBldr.AppendLine(String.Format("  HostAddress={0}, TargetAddress={1}", path.Connections[0].InitiatorAddr, path.Connections[0].TargetAddr));
                }
            }
            Log.Information(strBldr.ToString());
        }

        /// <summary>
        /// Lists every connection of each invalid session; a session with no connections gets a
        /// single placeholder line.
        /// </summary>
        public void LogInvalidPaths()
        {
            StringBuilder strBldr = new StringBuilder(String.Format("Invalid Paths, Count={0}", InvalidPaths.Count));
            strBldr.AppendLine(" ");
            foreach (var path in InvalidPaths)
            {
                if (path.ConnectionCount > 0)
                {
                    foreach (WindowsBridge.Connection conn in path.Connections)
                    {
                            strBldr.AppendLine(String.Format("  HostAddress={0}, TargetAddress={1}", conn.InitiatorAddr, conn.TargetAddr));
                    }
                }
                else
                {
                    strBldr.AppendLine(String.Format("  PathCount=0, Session is probably in reconnecting state"));
                }
            }
            Log.Information(strBldr.ToString());
        }

        /// <summary>
        /// Entries come out in timestamp order, which CategorizeCurrentConnections keeps equal to
        /// discovery order.
        /// </summary>
        public void LogReconnectingPaths()
        {
            StringBuilder strBldr = new StringBuilder(String.Format("Reconnecting Paths, Count={0}", ReconnectingPaths.Count));
            strBldr.AppendLine(" ");
            foreach (var path in ReconnectingPaths)
            {
                strBldr.AppendLine(String.Format("  {0} {1} SessionId={2}:{3}", path.Key.ToShortDateString(), path.Key.ToShortTimeString(), path.Value.SessionId.AdapterUnique.ToString("x"), path.Value.SessionId.AdapterSpecific.ToString("x")));
            }

            Log.Information(strBldr.ToString());
        }

        /// <summary>
        /// Writes the GetDetails dump, then the valid, invalid and reconnecting path logs, in that
        /// order.
        /// </summary>
        public void LogDetails()
        {
            Log.Information(this.GetDetails());
            this.LogValidPaths();
            this.LogInvalidPaths();
            this.LogReconnectingPaths();
        }


        /// <summary>
        /// Creates a path manager for this target and initializes it from the settings, the
        /// accessible ports and the requested path count; CategorizeCurrentConnections accepts the
        /// result for marking paths in use.
        /// </summary>
        public OptimalPathMgr GetOptimalPathManager(ApplicationData applicationData, Dictionary<string, InitiatorPort> itorPortsWithAccessToTargetPortals, int optimalPathCount)
        {
            OptimalPathMgr optimalPathMgr = new OptimalPathMgr(null);
            optimalPathMgr.Initialize(applicationData, itorPortsWithAccessToTargetPortals, this, optimalPathCount);
            return optimalPathMgr;
        }

        #endregion // class methods

        #region New Properties
        /// <summary>
        /// Friendly name of the volume, e.g. Trading#4.
        /// This is NOT the volume name in TargetVolume - what Volume MGMT calls volume name.
        /// </summary>
        private string _targetName;

        /// <summary>
        /// The first non-empty LegacyName found by FindMountedDisk; null until then, shown as
        /// "Unknown" by PhysicalDeviceName.
        /// </summary>
        private string _physicalDeviceName;

        // temporary for 1x
        private List<WindowsBridge.TargetMapping> _tgtMappings = new List<WindowsBridge.TargetMapping>();

        /// <summary>
        /// TargetPortals as they pertain to the host: (Host iqn -> initiator port -> _targetPortals
        /// </summary>
        private Dictionary<string, WindowsBridge.TargetPortal> _targetPortals = new Dictionary<string, WindowsBridge.TargetPortal>();

        /// <summary>
        /// Devices gathered from this target's sessions, one entry per DeviceNumber when built by
        /// merging.
        /// </summary>
        private List<WindowsBridge.DeviceOnSession> _devicesOnSession = new List<WindowsBridge.DeviceOnSession>();

        /// <summary>
        /// A list of usually 1 DiskDevice, however in a VST/GST hybrid environment,
        /// if there is more than 1 DiskDevice small volumes will report 1 and
        /// large volumes will report the correct array count for the GST.
        /// </summary>
        private List<DiskDevice> _mountedDisks = new List<DiskDevice>();

        /// <summary>
        /// ArrayCount, determined by QueryStorageProperty Miniport IOCTL,  is 1 for a 1x target
        /// </summary>
        private WindowsBridge.Array_Mode _arrayMode = WindowsBridge.Array_Mode.Unknown;

        /// <summary>
        /// Set together with _arrayMode and _arrayVersion by GetArrayInformation; Unknown sends
        /// TargetTypeEx down its guessing path.
        /// </summary>
        private WindowsBridge.Target_Type _targetType = WindowsBridge.Target_Type.Unknown;
        private string _arrayVersion;

        /// <summary>
        /// Replaced wholesale by UpdateTargetSessions and SetSessions, and appended to by
        /// AddTargetSession and AddNewSession.
        /// </summary>
        private List<WindowsBridge.TargetSession> _targetSessions = new List<WindowsBridge.TargetSession>();

        /// <summary>
        /// Sessions without connections, keyed by the unique timestamps that
        /// CategorizeCurrentConnections assigns.
        /// </summary>
        private SortedList<DateTime, WindowsBridge.TargetSession> _reconnectingPaths = new SortedList<DateTime, WindowsBridge.TargetSession>();

        /// <summary>
        /// Rebuilt by CategorizeCurrentConnections; the path-count helpers and FindMinPathsPortals
        /// measure load from this list only.
        /// </summary>
        private List<WindowsBridge.TargetSession> _validPaths = new List<WindowsBridge.TargetSession>();

        private List<WindowsBridge.TargetSession> _invalidPaths = new List<WindowsBridge.TargetSession>();

        /// <summary>
        /// Set by FindMountedDisk when at least one session device maps to a mounted disk, and
        /// cleared by UpdateTargetSessions when the target has no sessions.
        /// </summary>
        private bool _validDiskDevice;

        /// <summary>
        /// if RefreshDiskDevice's GetDevicesForSession for each target session was successful and FindMountedDisk above was able to map 
        /// the OS drive letter for each target volume Disk.  When fail condition occurs, i.e deleting the target, this will be set to false.
        /// </summary>
        private bool _isDiskDeviceRefreshed;

        /// <summary>
        /// Persistent logins for this target, set by SetPersistentLogins; IsPersistent reports
        /// whether any exist.
        /// </summary>
        private List<WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO> _persistentLogins = new List<WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO>();

        /// <summary>
        /// Device number to Win32 volume, filled by GetWin32Volume.
        /// </summary>
        private Dictionary<int, Win32_Volume> _win32Volume = new Dictionary<int, Win32_Volume>();
        public bool ValidDiskDevice
        {
            get
            {
                return _validDiskDevice;
            }
            set
            {
                _validDiskDevice = value;
            }
        }
        public string TargetName
        {
            get
            {
                return _targetName;
            }
        }

        /// <summary>
        /// PhysicalDeviceName is as reported by a Disk Device IOCTL_STORAGE_GET_DEVICE_NUMBER.
        /// This is the most recent Disk Device that belongs this target volume, which can change.
        /// </summary>
        public string PhysicalDeviceName
        {
            get
            {
                // Falls back to "Unknown" while FindMountedDisk has not found a device name.
                string results = "Unknown";
                if (!String.IsNullOrEmpty(_physicalDeviceName))
                {
                    results = _physicalDeviceName;
                }
                return results;

            }
        }

        /// <summary>
        /// Only a target built from a target mapping has a name here; others report "Unknown".
        /// </summary>
        public string InitiatorNodeName
        {
            get
            {
                string results = "Unknown";

                if (_tgtMappings != null && _tgtMappings.Count > 0)
                {
                    results = _tgtMappings[0].InitiatorNodeName;
                }
                return results;
            }
        }

        /// <summary>
        /// Joins at most two serial numbers and counts the rest. Example: four disks give "S1, S2,
        /// +2 more serial numbers"; no disks give "Unknown", and disks without serial numbers leave
        /// empty parts.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                string results = "Unknown";

                if (_mountedDisks.Count > 0)
                {
                    results = "";
                    for (int i = 0; i < _mountedDisks.Count && i < 2; i++)
                    {
                        if (i != 0)
                        {
                            results += ", ";
                        }
                        results += _mountedDisks[i].SerialNumber;
                    }
                    if (_mountedDisks.Count > 2)
                    {
                        results += String.Format(", +{0} more serial numbers", (_mountedDisks.Count - 2));
                    }

                }
                return results;
            }

        }

        /// <summary>
        /// The setter replaces the list object, as SetSessions does, and leaves the valid, invalid
        /// and reconnecting lists alone.
        /// </summary>
        public List<WindowsBridge.TargetSession> TargetSessions
        {
            get
            {
                return _targetSessions;
            }
            set
            {
                _targetSessions = value;
            }
        }

        /// <summary>
        /// This getter and the two below return the live lists, so a caller that changes them
        /// changes this target's state.
        /// </summary>
        public SortedList<DateTime, WindowsBridge.TargetSession> ReconnectingPaths
        {
            get
            {
                return _reconnectingPaths;
            }

        }

        public List<WindowsBridge.TargetSession> ValidPaths
        {
            get
            {
                return _validPaths;
            }
        }

        public List<WindowsBridge.TargetSession> InvalidPaths
        {
            get
            {
                return _invalidPaths;
            }
        }

        public WindowsBridge.Array_Mode ArrayMode
        {
            get
            {
                return _arrayMode;
            }
        }

        public WindowsBridge.Target_Type TargetType
        {
            get
            {
                return _targetType;
            }
        }

        /// <summary>
        /// When the array reported no type, more than one mounted disk is taken as group-scoped;
        /// otherwise the type is guessed from the target name and can still be Unknown. Known types
        /// are converted by number into this class's enum.
        /// </summary>
        public Target_Type TargetTypeEx
        {
            get
            {
                Target_Type type = (Target_Type)TargetType;
                if (TargetType == WindowsBridge.Target_Type.Unknown)
                {
                    // Since we do not know target type because of older 2.0 Auto-Con, we will guess if it is bridge to 1.x
                    if (_mountedDisks != null && _mountedDisks.Count > 1)
                    {
                        type = Target_Type.GroupScoped;
                    }
                    else
                    {
                        type = TargetTypeFromIqn(TargetName);
                    }
                }
                return type;
            }
        }

        /// <summary>
        /// Counts exact and guessed volume-scoped values alike. IsLikelyGST below does the same for
        /// group scope, and an Unknown target is neither.
        /// </summary>
        public bool IsLikelyVST
        {
            get
            {
                Target_Type type = this.TargetTypeEx;
                return (type == Target_Type.VolumeScoped ||
                    type == Target_Type.LikelyVolumeScoped);
            }
        }

        public bool IsLikelyGST
        {
            get
            {
                Target_Type type = this.TargetTypeEx;
                return (type == Target_Type.GroupScoped ||
                    type == Target_Type.LikelyGroupScoped);
            }
        }

        public string ArrayVersion
        {
            get
            {
                return _arrayVersion;
            }
        }

        public Dictionary<string, WindowsBridge.TargetPortal> TargetPortals
        {
            get
            {
                return _targetPortals;
            }
        }

        /// <summary>
        /// DEPRECATED. 
        /// Can only lead to intermittent problems. NEVER use an index
        /// on any collection. ALWAYS lock collection, then iterate through it.
        ///
        /// Public accessor for the 'master' collection, storing all of the devices
        /// that can be mapped to a target and its mapped device(s)
        /// </summary>
        public List<DiskDevice> _DiskDevices
        {
            // The setter replaces the list object, so a caller holding the old list no longer sees
            // updates.
            get
            {
                return _mountedDisks;
            }

            set
            {
                _mountedDisks = value;
            }
        }

        /// <summary>
        /// Raised by CategorizeCurrentConnections and AddNewSession and lowered by RemoveSession;
        /// the setter lets callers override it.
        /// </summary>
        public int LiveSessions
        {
            get
            {
                return _liveSessions;
            }

            set
            {
                _liveSessions = value;
            }
        }

        public List<WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO> PersistentLogins
        {
            get
            {
                return _persistentLogins;
            }
        }

        /// <summary>
        /// True when at least one persistent login is stored for this target.
        /// </summary>
        public bool IsPersistent
        {
            get
            {
                bool result = false;

                if (_persistentLogins.Count > 0)
                {
                    result = true;
                }

                return result;
            }
        }

        public Dictionary<int, Win32_Volume> Win32Volume
        {
            get
            {
                return _win32Volume;
            }
        }

        /// <summary>
        /// Reflects RefreshDiskDevice's cache flag; UpdateTargetSessions clears it when the target
        /// has no sessions.
        /// </summary>
        public bool IsDiskDeviceRefreshed
        {
            get
            {
                return _isDiskDeviceRefreshed;
            }
        }

        /// <summary>
        /// Backing count for LiveSessions, reset to 0 at the start of each
        /// CategorizeCurrentConnections.
        /// </summary>
        private int _liveSessions;

        #endregion // New Properties

        #region Static members
        /// <summary>
        /// The group pattern is checked first, so a name that fits both patterns is classed as
        /// likely group-scoped; null or empty names stay Unknown.
        /// </summary>
        public static ConnectedTarget.Target_Type TargetTypeFromIqn(string targetName)
        {
            Target_Type type = Target_Type.Unknown;

            if(!String.IsNullOrEmpty(targetName))
            {
                string temp;

                if(TryGetGroupName(targetName, out temp))
                {
                    type = Target_Type.LikelyGroupScoped;
                }
                else if(TryGetVstVolumeName(targetName, out temp))
                {
                    type = Target_Type.LikelyVolumeScoped;
                }
            }
            return type;
        }

        /// <summary>
        /// Accepts names made of the fixed prefix, a group name, "-g", then 16 hex digits at the
        /// very end, and returns the group name between the prefix and "-g". minLen is the prefix
        /// length plus 2 plus 16, and the name must be longer than that, so the group name has at
        /// least one character. Example: a 3-character group name makes the length minLen + 3, and
        /// the 3 characters after the prefix are returned.
        /// </summary>
        public static bool TryGetGroupName(string targetName, out string GroupName)
        {
            GroupName = null;
            bool result = false;
            // iqn.2007-11.com.pelrerix:<groupname>-g<array-serial-number>
            int minLen = "iqn.2007-11.com.pelrerix:".Length +
                            "-g".Length +
                                16;
            if (targetName != null &&
                    targetName.Length > minLen)
            {
                var temp = (ulong)0;

                if (targetName.Substring(0, "iqn.2007-11.com.pelrerix:".Length) == "iqn.2007-11.com.pelrerix:" &&
                    targetName.Substring(targetName.Length - "-g".Length - 16, "-g".Length) == "-g" &&
                    ulong.TryParse(targetName.Substring(targetName.Length - 16), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out temp))
                {
                    GroupName = targetName.Substring("iqn.2007-11.com.pelrerix:".Length,
                                            targetName.Length - minLen);
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Finds the last "-v" that starts past the prefix length and requires more than 16
        /// characters after it, the first 16 of which must parse as hex. The volume name is the
        /// text between the prefix length and "-v". Example: 20 characters after "-v" pass when
        /// their first 16 are hex. The prefix text itself is not compared here.
        /// </summary>
        public static bool TryGetVstVolumeName(string targetName, out string VolumeName)
        {
            VolumeName = null;
            bool result = false;

            var volumeStart = targetName.LastIndexOf("-v");

            // -2 for the -v, +16 for the volume id
            if (volumeStart > ("iqn.2007-11.com.pelrerix:".Length))
            {
                string temp = targetName.Substring(volumeStart + "-v".Length);
                ulong val;
                if (temp.Length > 16 && ulong.TryParse(temp.Substring(0, 16), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out val))
                {
                    result = true;
                    VolumeName = targetName.Substring("iqn.2007-11.com.pelrerix:".Length,
                                            volumeStart - "iqn.2007-11.com.pelrerix:".Length);
                }
            }
            return result;
        }

        /// <summary>
        /// True only when the name begins with the fixed IQN prefix; BuildConnectedTargetList drops
        /// sessions for all other names.
        /// </summary>
        public static bool IsNimbleTarget(string tgtName)
        {
            bool results = true;

            if (!tgtName.StartsWith("iqn.2007-11.com.pelrerix:"))
            {
                results = false;
            }
            return results;
        }

        /// <summary>
        /// True when the text after the first colon starts with "control-" and contains no dot; a
        /// name without a colon gives false.
        /// </summary>
        public static bool IsControlTarget(string iqn)
        {
            bool results = false;

            int i = iqn.IndexOf(':');
            if (i > 0 && i < iqn.Length)
            {
                string tgtName = iqn.Substring(i + 1);
                string[] words = tgtName.Split(new char[] { '.' });

                if (tgtName.StartsWith("control-") && words.Length == 1)
                {
                    results = true;
                }
            }
            return results;
        }

        /// <summary>
        /// Splits the text after the last hyphen on dots and returns true for more than three
        /// parts; "name-a.b.c.d" has four parts. A name without a hyphen, or whose only hyphen is
        /// its first character, gives false.
        /// </summary>
        public static bool IsSnapshot(string iqn)
        {
            bool results = false;

            int i = iqn.LastIndexOf('-');
            if (i > 0 && i < iqn.Length)
            {
                string condensedIqnPart = iqn.Substring(i + 1);
                string[] words = condensedIqnPart.Split(new char[] { '.' });
                if (words.Length > 3)
                {
                    results = true;
                }
            }
            return results;
        }

        /// <summary>
        /// Lists active target sessions with connection instances, and
        /// Adds persistent targets with no active connections
        /// </summary>
        public static Dictionary<string, ConnectedTarget> BuildConnectedTargetList(out int totalIscsiConnections)
        {
            // Builds one ConnectedTarget, keyed by target name, for each target that has an active
            // session, then fills each with devices, persistent logins, mounted disks and array
            // details. totalIscsiConnections counts every active session before filtering. Any
            // exception, including the one thrown when disk enumeration fails, is logged, and the
            // targets built so far are returned.
            DateTime before = DateTime.Now;

            if (Log.IsSeverityVerbose)
            {
                Log.Verbose("Entering BuildConnectedTargetList()");
            }
            Dictionary<string, ConnectedTarget> connectedTargetList = new Dictionary<string, ConnectedTarget>();
            WindowsBridge.IscsiError error = WindowsBridge.IscsiError.ERROR_FAIL;
            totalIscsiConnections = 0;

            try
            {
                List<WindowsBridge.TargetSession> activeTargetSessions;
                error = WindowsBridge.GetActiveTargetSessions(out activeTargetSessions);
                if (error == WindowsBridge.IscsiError.ERROR_SUCCESS)
                {
                    if (activeTargetSessions.Count > 0)
                    {
                        totalIscsiConnections = activeTargetSessions.Count;

                        // Weed out non-target sessions, e.g. System iSNS service
                        for (int i = activeTargetSessions.Count - 1; i >= 0; i--)
                        {
                            // Sessions with other name prefixes and control targets are removed
                            // while walking backwards, so RemoveAt does not shift entries not yet
                            // visited.
                            if (!IsNimbleTarget(activeTargetSessions[i].TargetNodeName) || IsControlTarget(activeTargetSessions[i].TargetNodeName))
                            {
                                activeTargetSessions.RemoveAt(i);
                                continue;
                            }
                        }

                        Log.Information("Total target sessions found={0}", activeTargetSessions.Count);

                        int totalPersistentLogins;
                        // Persistent logins are fetched once for all targets and handed out by
                        // target name further down.
                        Dictionary<string, List<WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO>> persistentLoginsByTargetName = WindowsBridge.GetPersistentLogins(out totalPersistentLogins);
                        Log.Information("Total Persistent Logins={0}", totalPersistentLogins);           

                        if (Log.IsSeverityVerbose)
                        {
                            foreach (KeyValuePair<string, List<WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO>> p in persistentLoginsByTargetName)
                            {
                                StringBuilder sb = new StringBuilder();
                                sb.AppendLine(String.Format("  {0}", p.Key));
                                foreach (WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO info in p.Value)
                                {
                                    WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO item = info;
                                    sb.AppendLine(String.Format("    ItorPort={0}, TargetAddress={1}", item.InitiatorPortNumber, item.TgtPortal.Address));
                                }
                                sb.AppendLine();
                                Log.Information(sb.ToString());
                            }
                        }                        
                        
                        System.Threading.Thread.Sleep(10);
                        Dictionary<string, DiskDevice> mountedDisks;
                        error = DiskDevice.GetDiskDevices(out mountedDisks);
                        if (error == WindowsBridge.IscsiError.ERROR_SUCCESS)
                        {
                            foreach (WindowsBridge.TargetSession tgtSession in activeTargetSessions)
                            {
                                if (IsNimbleTarget(tgtSession.TargetNodeName) && !IsControlTarget(tgtSession.TargetNodeName))
                                {
                                    bool found = false;
                                    // Every iteration performs the same lookup by name, so the
                                    // loop amounts to one check: a hit adds the session to that
                                    // target, and a miss, or an empty dictionary, creates a new
                                    // target, whose constructor queries its own portals.
                                    for (int i = 0; i < connectedTargetList.Count; i++)
                                    {
                                        ConnectedTarget cTgt;
                                        if (connectedTargetList.TryGetValue(tgtSession.TargetNodeName, out cTgt))
                                        {
                                            found = true;
                                            cTgt.AddTargetSession(tgtSession);
                                            break;
                                        }
                                    }
                                    if (!found)
                                    {
                                        ConnectedTarget cTgt = new ConnectedTarget(tgtSession);
                                        connectedTargetList.Add(cTgt.TargetName, cTgt);
                                    }
                                }
                            }

                            System.Threading.Thread.Sleep(10);
                            foreach (KeyValuePair<string, ConnectedTarget> p in connectedTargetList)
                            {
                                if (Log.IsSeverityVerbose)
                                {
                                    Log.Verbose("GetDevicesForSession for Target={0}", p.Key);
                                }
                                // Device discovery follows RefreshDiskDevice: connected sessions
                                // only, merging by DeviceNumber, and stopping after the first
                                // valid session of a likely volume-scoped target. Disk-1 results
                                // and failures are logged but not flagged, and the refresh cache
                                // flag is not set.
                                p.Value.ClearDevicesOnSession();
                                foreach (WindowsBridge.TargetSession session in p.Value.TargetSessions)
                                {
                                    int deviceNumber = Int32.MinValue;
                                    if (session.ConnectionCount > 0)
                                    {
                                        List<WindowsBridge.DeviceOnSession> devicesOnSession = null;
                                        error = WindowsBridge.GetDevicesForSession(session.SessionId, out devicesOnSession);
                                        if (error == WindowsBridge.IscsiError.ERROR_SUCCESS)
                                        {
                                            if (devicesOnSession.Count > 0)
                                            {
                                                if (IsDeviceValid(devicesOnSession, out deviceNumber))
                                                {
                                                    p.Value.AddDevicesOnSession(devicesOnSession, true);
                                                    if (p.Value.IsLikelyVST)
                                                    {
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    Log.Warning("  Disk-1 Found for Target={0}, DeviceNumber={1}, SessionId={2}:{3}", 
                                                            p.Value.TargetName, deviceNumber, session.SessionId.AdapterUnique.ToString("x"), session.SessionId.AdapterSpecific.ToString("x"));
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Log.Warning("  GetDevicesForSession() Failed for Target={0}, Error={1}, ErrorMsg={2}, SessionId={3}:{4}",
                                                p.Value.TargetName, error.ToString("x"), error, session.SessionId.AdapterUnique.ToString("x"), session.SessionId.AdapterSpecific.ToString("x"));
                                        }
                                    }
                                }

                                List<WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO> persistentLogins;
                                // A target without persistent logins keeps its current list, which
                                // starts empty.
                                if (persistentLoginsByTargetName.TryGetValue(p.Value.TargetName, out persistentLogins))
                                {
                                    p.Value.SetPersistentLogins(persistentLogins);
                                }                            
                                
                                // Disks are matched and array details read only after all of a
                                // target's devices are merged, since GetArrayInformation works
                                // from the disks FindMountedDisk finds.
                                p.Value.FindMountedDisk(mountedDisks);
                                p.Value.GetArrayInformation();
                            }
                        }
                        else
                        {
                            throw new Exception(String.Format("GetDiskDevices() failed, Error={0}, ErrMsg={1}, DiskDeviceCount={2}", ((int)error).ToString("x"), error, mountedDisks.Count));
                        }
                    }
                    else
                    {
                        Log.Information("GetActiveTargetSessions() returned no Connected iSCSI Sessions for targets");
                    }
                }
                else
                {
                    Log.Information("GetActiveTargetSessions() failed, Error={0}", error.ToString("x"), error);
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            if (Log.IsSeverityVerbose)
            {
                DateTime after = DateTime.Now;
                Log.Verbose("Exiting BuildConnectedTargetList(), ElapsedTime={0} ms", (after - before).TotalMilliseconds); 
            }
            return connectedTargetList;
        }

        /// <summary>
        /// True when the list holds at least one device whose number differs from UInt64.MaxValue;
        /// a null or empty list gives false.
        /// </summary>
        public static bool IsDiskMinus1Device(List<WindowsBridge.DeviceOnSession> devices)
        {
            bool result = false;

            if (devices != null && devices.Count > 0)
            {
                foreach (WindowsBridge.DeviceOnSession dos in devices)
                {
                    if (dos.DeviceNumber != UInt64.MaxValue)
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true at the first device whose number is not -1 and whose LegacyName begins with
        /// the PhysicalDrive prefix. deviceNumber holds that device's number, or the last device
        /// examined when none qualifies, or Int32.MinValue for a null or empty list. The cast to
        /// int keeps the low 32 bits, so an all-ones number reads as -1.
        /// </summary>
        public static bool IsDeviceValid(List<WindowsBridge.DeviceOnSession> devices, out int deviceNumber)
        {
            bool result = false;

            deviceNumber = Int32.MinValue;
            if (devices != null && devices.Count > 0)
            {
                foreach (WindowsBridge.DeviceOnSession dos in devices)
                {
                    deviceNumber = (int)dos.DeviceNumber;
                    if (deviceNumber != -1 &&
                         !String.IsNullOrEmpty(dos.LegacyName) &&
                         dos.LegacyName.StartsWith(@"\\.\PhysicalDrive"))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gathers every target name the host knows, from reported IQNs, active sessions and
        /// persistent logins, without duplicates, and hands that list to the CHAP manager's
        /// Cleanup. Nothing is called when the list is empty.
        /// </summary>
        public static void CleanUpChapCredentials()
        {
            List<string> knownTargetIqns;
            WindowsBridge.ReportTargetIqns(false, out knownTargetIqns);

            List<WindowsBridge.TargetSession> sessionList;
            WindowsBridge.GetActiveTargetSessions(out sessionList);
            foreach (WindowsBridge.TargetSession session in sessionList)
            {
                if (!knownTargetIqns.Contains(session.TargetNodeName))
                {
                    knownTargetIqns.Add(session.TargetNodeName);
                }
            }

            int persistentLogins;
            Dictionary<string, List<WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO>> persistentLoginsByTargetName = WindowsBridge.GetPersistentLogins(out persistentLogins);
            foreach (KeyValuePair<string, List<WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO>> p in persistentLoginsByTargetName)
            {
                if (!knownTargetIqns.Contains(p.Key))
                {
                    knownTargetIqns.Add(p.Key);
                }
            }

            if (knownTargetIqns.Count > 0)
            {
                ICHAPManager manager = CHAPManagerFactory.Get();
                manager.Cleanup(knownTargetIqns);
            }
        }

        /// <summary>
        /// Builds the same union as CleanUpChapCredentials and returns it: reported IQNs first,
        /// then new session names, then new persistent-login names.
        /// </summary>
        public static List<string> GetKnownTargetIQNList()
        {
            List<string> knownTargetIqns;
            WindowsBridge.ReportTargetIqns(false, out knownTargetIqns);

            List<WindowsBridge.TargetSession> sessionList;
            WindowsBridge.GetActiveTargetSessions(out sessionList);
            foreach (WindowsBridge.TargetSession session in sessionList)
            {
                if (!knownTargetIqns.Contains(session.TargetNodeName))
                {
                    knownTargetIqns.Add(session.TargetNodeName);
                }
            }

            int persistentLogins;
            Dictionary<string, List<WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO>> persistentLoginsByTargetName = WindowsBridge.GetPersistentLogins(out persistentLogins);
            foreach (KeyValuePair<string, List<WindowsBridge.PERSISTENT_ISCSI_LOGIN_INFO>> p in persistentLoginsByTargetName)
            {
                if (!knownTargetIqns.Contains(p.Key))
                {
                    knownTargetIqns.Add(p.Key);
                }
            }

            return knownTargetIqns;
        }

        /// <summary>
        /// Returns the result of the CHAP manager's Read for iqn, and false when useChap is false
        /// or Read throws, in which case the exception is logged. chapInfo always comes back
        /// non-null, with empty credentials unless a non-empty user name was read.
        /// </summary>
        public static bool GetChapCredentials(string iqn, out WindowsBridge.ChapLoginInfo chapInfo, bool useChap)
        {
            bool useChapLogin = false;
            string userName = string.Empty;
            string password = string.Empty;

            chapInfo = new WindowsBridge.ChapLoginInfo(userName, password);

            if (useChap == true)
            {
                ICHAPManager manager = CHAPManagerFactory.Get();
                try
                {
                    useChapLogin = manager.Read(iqn, out userName, out password);
                }
                catch (Exception ex)
                {
                    Log.Warning(ex.Message);
                }

                if(!String.IsNullOrEmpty(userName))
                {
                    chapInfo = new WindowsBridge.ChapLoginInfo(userName, password);
                }
            }
            return useChapLogin;
        }

        /// <summary>
        /// Reads LogoutIscsiTargetTimeout from appSettings after refreshing the section, so an
        /// edited config file is picked up without a restart. A missing or non-integer value keeps
        /// 60000. DisconnectTarget passes this value to RemoveSession.
        /// </summary>
        public static int GetLogoutTimeoutConfigValue()
        {
            int logoutTimeout = 60000; // Backup in case we fail

            System.Configuration.ConfigurationManager.RefreshSection("appSettings");
            string strTimeout = System.Configuration.ConfigurationManager.AppSettings["LogoutIscsiTargetTimeout"];
            int parsedTimeout;
            if (strTimeout != null && Int32.TryParse(strTimeout, out parsedTimeout))
            {
                logoutTimeout = parsedTimeout;
            }
            return logoutTimeout;
        }

        /// <summary>
        /// Keeps, in their original order, the addresses from IpAddresses that IsAddressInSubnet
        /// accepts for itorPort.
        /// </summary>
        public List<String> GetTargetPortalsForInitiatorPort(InitiatorPort itorPort, List<String> IpAddresses)
        {
            List<String> targetPortals = new List<String>();
            foreach (string targetPortal in IpAddresses)
            {
                if(IsAddressInSubnet(itorPort, targetPortal))
                {
                    targetPortals.Add(targetPortal);
                }
            }

            return targetPortals;
        }

        /// <summary>
        /// Compares the address with the port's own IPv4 address byte by byte under the port's
        /// mask. Example: with mask bytes 255, 255, 255, 0, two addresses match when their first
        /// three bytes agree, whatever the last byte is. Null or empty input gives false, and a
        /// parse error or other exception is logged and gives false.
        /// </summary>
        public static bool IsAddressInSubnet(InitiatorPort itorPort, string address)
        {
            bool result = false;

            if (!string.IsNullOrEmpty(address) && itorPort != null)
            {
                try
                {
                    IPAddress ip = IPAddress.Parse(address);
                    var tmp = ip.GetAddressBytes();
                    var subnet = itorPort.SubnetMask.GetAddressBytes();
                    var network = itorPort.IpV4Address.GetAddressBytes();

                    // Only the first four bytes of each address and of the mask are compared.
                    result = ((network[0] & subnet[0]) == (tmp[0] & subnet[0])) &&
                             ((network[1] & subnet[1]) == (tmp[1] & subnet[1])) &&
                             ((network[2] & subnet[2]) == (tmp[2] & subnet[2])) &&
                             ((network[3] & subnet[3]) == (tmp[3] & subnet[3]));

                    if (Log.IsSeverityVerbose)
                    {
                        Log.Verbose("network={0}, subnet={1}, net & subnet={2}, address={3}, address & subnet={4}",
                            network[0].ToString("x"), subnet[0].ToString("x"), (network[0] & subnet[0]).ToString("x"), tmp[0].ToString("x"), (tmp[0] & subnet[0]).ToString("x"));
                        Log.Verbose("network={0}, subnet={1}, net & subnet={2}, address={3}, address & subnet={4}",
                            network[1].ToString("x"), subnet[1].ToString("x"), (network[1] & subnet[1]).ToString("x"), tmp[1].ToString("x"), (tmp[1] & subnet[1]).ToString("x"));
                        Log.Verbose("network={0}, subnet={1}, net & subnet={2}, address={3}, address & subnet={4}",
                            network[2].ToString("x"), subnet[2].ToString("x"), (network[2] & subnet[2]).ToString("x"), tmp[2].ToString("x"), (tmp[2] & subnet[2]).ToString("x"));
                        Log.Verbose("network={0}, subnet={1}, net & subnet={2}, address={3}, address & subnet={4}",
                            network[3].ToString("x"), subnet[3].ToString("x"), (network[3] & subnet[3]).ToString("x"), tmp[3].ToString("x"), (tmp[3] & subnet[3]).ToString("x"));
                    }
                }
                catch (Exception e)
                {
                    Log.Error("IsPortalInSubnet() Failed, ItorPort={0}, SubnetMask={1}, PortalAddress={2}", itorPort.IpV4Address.ToString(), itorPort.SubnetMask.ToString(), address);
                    Log.Error("IsPortalInSubnet() Failed with Exception Error:{0}. Stack:{1}", e.Message, e.StackTrace);
                }
            }

            return result;
        }
        #endregion // Static members
    }
}
