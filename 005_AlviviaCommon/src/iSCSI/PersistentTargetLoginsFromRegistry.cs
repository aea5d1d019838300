/*
 * Reads and edits the persistent iSCSI login entries kept in the registry below ISCSI_CLASS_ROOT.
 * Each entry is a subkey named after a target, holding a LoginTarget key with a LoginTargetIN byte
 * array and, in some cases, a LocalIPAddress byte array. Each public instance method first calls
 * GetPersistentTargetLoginsRegKeyForTarget, which stores HKLM and the first writable
 * PersistentTargets key in two instance fields. The method then walks that key's subkeys, keeps
 * those that IsKeyForTarget accepts, and decodes fixed byte offsets of LoginTargetIN. From these
 * it deletes entries, rewrites digest bytes, or returns a matching key name. Because the keys live
 * in fields shared by all the methods, calls on one instance reuse and overwrite the same handles.
 */
using System;
using System.Text;
using static Alvivia.Common.iSCSI.WindowsBridge;
using System.Net;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Alvivia.Common.Logging;
using Alvivia.Common.Configuration;
using System.Collections.Generic;
using System.Linq;

namespace Alvivia.Common.iSCSI
{
    public class PersistentTargetLoginsFromRegistry
    {
        /// <summary>
        /// Byte offsets into the LoginTargetIN array. The digest and auth values are read as the
        /// single byte at their offset, while the target portal address takes the four bytes
        /// starting at offset 52.
        /// </summary>
        private const int InformationSpecifiedLocation = 4;
        private const int headerUlongByteLocation = 8;
        private const int dataUlongByteLocation = 12;
        private const int AuthUlongByteLocation = 32;
        private const string ISCSI_CLASS_ROOT = @"SYSTEM\CurrentControlSet\Control\Class\{4D36E97B-E325-11CE-BFC1-08002BE10318}";
        private const string PERSISTENT_TARGET_KEY = @"PersistentTargets";
        private const string LoginTargetRegKeyName = "LoginTarget";
        private const string LoginTargetINValueName = "LoginTargetIN";
        private const string LocalIPAddressValueName = "LocalIPAddress";
        private const int targetPortalByteLocation = 52;
        /// <summary>
        /// Offset of the initiator port in LoginTargetIN. FindPersistentConnection also uses it as
        /// the base for its length check on LocalIPAddress (0 + 8 bytes).
        /// </summary>
        private const int initiatorPortByteLocation = 0;

        private Dictionary<string, RegistryKey> PersistentTargetRegByPortAndTargetIp = new Dictionary<string, RegistryKey>();

        /// <summary>
        /// Holds Registry.LocalMachine as set by GetPersistentTargetLoginsRegKeyForTarget. The
        /// finally blocks of the remove and update methods close it.
        /// </summary>
        private RegistryKey _hklmRegKey;
        /// <summary>
        /// The PersistentTargets key, opened writable so entries can be deleted or rewritten. It is
        /// null when no instance subkey has one.
        /// </summary>
        private RegistryKey _persistentTargetsRegKey;
        
     
        public PersistentTargetLoginsFromRegistry()
        {

        }

        /// <summary>
        /// Deletes at most one persistent entry for the login's target: the first whose initiator
        /// port and target portal address equal those of persistentLogin. Errors are printed to the
        /// console and not rethrown, so the caller cannot tell whether anything was removed.
        /// </summary>
        public void RemovePersistentLogin(PERSISTENT_ISCSI_LOGIN_INFO persistentLogin)
        {
            try
            {
                string targetName = persistentLogin.TargetName;
                uint initiatorPort = persistentLogin.InitiatorPortNumber;
                string targetPortalIP = persistentLogin.TgtPortal.Address;

                // Fills _hklmRegKey and _persistentTargetsRegKey. The rest of the method works
                // only through those fields.
                this.GetPersistentTargetLoginsRegKeyForTarget(targetName);

                if (_persistentTargetsRegKey != null)
                {
                    if (_persistentTargetsRegKey.SubKeyCount > 0)
                    {
                        string[] subKeyNames = _persistentTargetsRegKey.GetSubKeyNames();

                        foreach (string keyName in subKeyNames)
                        {
                            // OpenSubKey doesn't work because '*' is a wildcard character.  
                            // Instead, manually match the sub-key with a StartsWith() method.
                            if (IsKeyForTarget(keyName, targetName))
                            {
                                using (RegistryKey theRegKey = _persistentTargetsRegKey.OpenSubKey(keyName))
                                {
                                    using (RegistryKey loginToTargetRegKey = theRegKey.OpenSubKey(LoginTargetRegKeyName, true))
                                    {
                                        byte[] loginToTargetIN_value = (byte[])loginToTargetRegKey.GetValue(LoginTargetINValueName);

                                        // The initiator port is read from offset 0 and compared as
                                        // unsigned with the login's InitiatorPortNumber.
                                        uint regInitPort = (uint)Marshal.ReadInt32(loginToTargetIN_value, initiatorPortByteLocation);

                                        string strRegtargetAddress = GetTargetPortalIpAddressString(loginToTargetIN_value);

                                        if (initiatorPort == regInitPort && string.Compare(targetPortalIP, strRegtargetAddress) == 0)
                                        {
                                            // Traces the four port bytes and the four address
                                            // bytes of the entry about to be deleted.
                                            Log.Verbose(string.Format("    Before 0: {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}", 
                                                loginToTargetIN_value[0], loginToTargetIN_value[1], loginToTargetIN_value[2], loginToTargetIN_value[3],
                                                loginToTargetIN_value[52], loginToTargetIN_value[53], loginToTargetIN_value[54], loginToTargetIN_value[55]));

                                            // Passing false means a subkey that has already
                                            // disappeared raises no exception. The break that
                                            // follows limits each call to one deletion.
                                            _persistentTargetsRegKey.DeleteSubKeyTree(keyName, false);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                }

            }
            catch (Exception e1)
            {
                Console.WriteLine("Exception: {0}", e1.Message);
            }
            finally
            {
                // Releases both field handles whether the search succeeded or threw.
                if (_hklmRegKey != null)
                {
                    _hklmRegKey.Close();
                    _hklmRegKey.Dispose();
                }

                if (_persistentTargetsRegKey != null)
                {
                    _persistentTargetsRegKey.Close();
                    _persistentTargetsRegKey.Dispose();
                }
            }

        }               
        
        /// <summary>
        /// Deletes persistent entries of Target that match none of its live sessions. Deletion
        /// continues while more entries than applicationData.MinConnectionCount remain, or without
        /// limit when OkRemoveAll is true. Entries are handled newest first, and each session can
        /// keep at most one entry. All failures are logged as a warning and stop the pass.
        /// </summary>
        public void RemoveInvalidPersistentConnections(ApplicationData applicationData, ConnectedTarget Target, bool OkRemoveAll = false)
        {
            try
            {
                // Build a dictionary of the current persistent connections on this host below this target name, the dictionary is built
                // so the registry keys can be later enumerated in last-login reverse order.
                Dictionary<string, long> PersistentKeyToLastLogingTimes = new Dictionary<string, long>();
                // Fills _persistentTargetsRegKey; both loops below read entries through it.
                this.GetPersistentTargetLoginsRegKeyForTarget(Target.TargetName);
                if (_persistentTargetsRegKey != null)
                {
                    if (_persistentTargetsRegKey.SubKeyCount > 0)
                    {
                        string[] subKeyNames = _persistentTargetsRegKey.GetSubKeyNames();
                        foreach (string keyName in subKeyNames)
                        {
                            // OpenSubKey doesn't work because '*' is a wildcard character.  
                            // Instead, manually match the sub-key with a StartsWith() method.
                            if (IsKeyForTarget(keyName, Target.TargetName))
                            {
                                using (RegistryKey theRegKey = _persistentTargetsRegKey.OpenSubKey(keyName))
                                {
                                    long timeKey = 0;
                                    int hr = WindowsBridge.RegQueryInfoKey(theRegKey, (IntPtr)0, (IntPtr)0, (IntPtr)0, (IntPtr)0, (IntPtr)0, (IntPtr)0, (IntPtr)0, (IntPtr)0, (IntPtr)0, (IntPtr)0, out timeKey);
                                    if (hr == 0)
                                    {
                                        PersistentKeyToLastLogingTimes[keyName] = timeKey;
                                    }
                                    else
                                    {
                                        if (Log.IsSeverityVerbose)
                                        {
                                            Log.Verbose("WindowsBridge.RegQueryInfoKey on {0} failed with {1}", keyName, hr);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Iterate through the persistent logins.
                // - Keep persistent logins that match a current session of the Target (host address, target address and digest settings).
                // - Remove the others while the remaining count exceeds the minimum connection count, or always when OkRemoveAll is set.

                {
                    // Sorts by timestamp, newest first. When two entries match the same single
                    // session, the newer one claims it and the older one becomes a removal
                    // candidate.
                    var preferredPersistentConnections = PersistentKeyToLastLogingTimes.OrderByDescending(x => x.Value);
                    // Starts as the number of timed entries, including those that will match a
                    // session. It only drops when an entry is deleted.
                    var connectionCount = preferredPersistentConnections.Count();
                    // Holds the indexes of sessions already matched to a registry entry, not
                    // connections to remove. It ensures one session justifies at most one entry.
                    List<int> connectionToRemove = new List<int>();
                    // Descriptions of every decoded entry. They are logged only when at least one
                    // entry went unmatched.
                    List<string> invalidPersistentLoginRegistrySettings = new List<string>();
                    List<string> removalLogEntries = new List<string>();
                    foreach (KeyValuePair<string, long> kvp in preferredPersistentConnections)
                    {
                        using (RegistryKey theRegKey = _persistentTargetsRegKey.OpenSubKey(kvp.Key))
                        {
                            // Entries whose subkey, LoginTarget key or LoginTargetIN value is
                            // missing or too short are skipped without deletion. They still count
                            // in connectionCount.
                            if (theRegKey == null)
                                continue;

                            using (RegistryKey loginToTargetRegKey = theRegKey.OpenSubKey(LoginTargetRegKeyName, true))
                            {
                                if (loginToTargetRegKey == null)
                                    continue;

                                byte[] loginToTargetIN_value = (byte[])loginToTargetRegKey.GetValue(LoginTargetINValueName);
                                if (loginToTargetIN_value == null || loginToTargetIN_value.Count() < targetPortalByteLocation)
                                    continue;

                                uint targetAddress = System.BitConverter.ToUInt32(loginToTargetIN_value, targetPortalByteLocation);
                                string strRegtargetAddress = new IPAddress(System.BitConverter.GetBytes(targetAddress)).ToString();

                                // DigestSettings
                                ISCSI_DIGEST_TYPES headerDigest = (ISCSI_DIGEST_TYPES)loginToTargetIN_value[headerUlongByteLocation];
                                // Only the single byte at each offset is read and cast to the
                                // digest enum.
                                ISCSI_DIGEST_TYPES dataDigest = (ISCSI_DIGEST_TYPES)loginToTargetIN_value[dataUlongByteLocation];

                                // HostAddress
                                byte[] localIpAddressBytes = (byte[])loginToTargetRegKey.GetValue(LocalIPAddressValueName);
                                string strLocalIpAddress = "0.0.0.0";
                                if (localIpAddressBytes != null && localIpAddressBytes.Count() >= 8)
                                {
                                    // The host address is taken from bytes 4..7 of LocalIPAddress,
                                    // and the first four bytes are skipped. The targetAddress
                                    // variable is reused for it.
                                    targetAddress = System.BitConverter.ToUInt32(localIpAddressBytes, 4);
                                    strLocalIpAddress = new IPAddress(System.BitConverter.GetBytes(targetAddress)).ToString();
                                }

                                invalidPersistentLoginRegistrySettings.Add(string.Format("Persistent Login, Registry Setting, Target={0}, HostAddress={1}, TargetAddress={2}, HeaderDigest={3}, DataDigest={4}",
                                    kvp.Key,
                                    strLocalIpAddress,
                                    strRegtargetAddress,
                                    headerDigest,
                                    dataDigest));

                                bool FoundTargetSession = false;
                                // A session matches when its first connection has the same
                                // initiator and target addresses, its digests equal the entry's,
                                // and no earlier entry has claimed it. The first such session is
                                // claimed.
                                for (int i = 0; i < Target.TargetSessions.Count; i++)
                                {
                                    WindowsBridge.TargetSession persistentSession = Target.TargetSessions[i];

                                    if (persistentSession.ConnectionCount != 0 &&
                                        persistentSession.Connections[0].InitiatorAddr == strLocalIpAddress &&
                                        persistentSession.Connections[0].TargetAddr == strRegtargetAddress &&
                                        persistentSession.HeaderDigest == headerDigest &&
                                        persistentSession.DataDigest == dataDigest &&
                                        !connectionToRemove.Contains(i))
                                    {
                                        FoundTargetSession = true;
                                        connectionToRemove.Add(i);
                                        break;
                                    }
                                }

                                // A matched entry is kept and gets no removal or leaving log line.
                                if (FoundTargetSession)
                                    continue;

                                DateTime lastLoginDate = DateTime.FromFileTime(kvp.Value);

                                // Worked example: three entries, MinConnectionCount 2, and only
                                // the newest entry A matches a session. A is kept and the count
                                // stays 3. The next entry B is deleted because 3 > 2, and the
                                // count falls to 2. The oldest entry C is left because 2 > 2 is
                                // false.
                                if (connectionCount > applicationData.MinConnectionCount || OkRemoveAll)
                                {
                                    // Without the false flag, a subkey that has vanished throws.
                                    // That exception reaches the outer catch and ends the pass for
                                    // the remaining entries.
                                    _persistentTargetsRegKey.DeleteSubKeyTree(kvp.Key);
                                    connectionCount--;
                                    removalLogEntries.Add(string.Format("Persistent Login, Removing Login, Target={0}, HostAddress={1}, TargetAddress={2}, HeaderDigest={3}, DataDigest={4}, TimeKeyLastWritten={5}, RemainingPersistentConnections={6}",
                                        kvp.Key,
                                        strLocalIpAddress,
                                        strRegtargetAddress,
                                        headerDigest,
                                        dataDigest,
                                        lastLoginDate.ToString(),
                                        connectionCount));
                                }
                                else
                                {
                                    removalLogEntries.Add(string.Format("Persistent Login, Leaving Login, Target={0}, HostAddress={1}, TargetAddress={2}, HeaderDigest={3}, DataDigest={4}, TimeKeyLastWritten={5}, RemainingPersistentConnections={6}",
                                        kvp.Key,
                                        strLocalIpAddress,
                                        strRegtargetAddress,
                                        headerDigest,
                                        dataDigest,
                                        lastLoginDate.ToString(),
                                        connectionCount));
                                }

                            }
                        }

                    }

                    // Detailed logging runs only when some entry went unmatched, whether it was
                    // deleted or left in place. The log shows every decoded entry, every live
                    // session and then each decision.
                    if (removalLogEntries.Count > 0)
                    {
                        foreach (string pl in invalidPersistentLoginRegistrySettings)
                        {
                            Log.Information(pl);
                        }

                        if (Target.TargetSessions != null)
                        {
                            Log.Information("Persistent Login, Target Session, SessionCount={0}, Target={1}",
                                Target.TargetSessions.Count,
                                Target.TargetName);
                        }

                        // Sessions with no connections are logged with "?" for both addresses.
                        for (int i = 0; Target.TargetSessions != null && i < Target.TargetSessions.Count; i++)
                        {
                            WindowsBridge.TargetSession persistentSession = Target.TargetSessions[i];

                            string strLocalIpAddress = (persistentSession.ConnectionCount == 0) ?
                                "?" :
                                persistentSession.Connections[0].InitiatorAddr;

                            string strRegtargetAddress = (persistentSession.ConnectionCount == 0) ?
                                "?" :
                                persistentSession.Connections[0].TargetAddr;

                            Log.Information("Persistent Login, Target Session, Session {0} of {1}, Target={2}, HostAddress={3}, TargetAddress={4}, HeaderDigest={5}, DataDigest={6}",
                                i + 1,
                                Target.TargetSessions.Count,
                                Target.TargetName,
                                strLocalIpAddress,
                                strRegtargetAddress,
                                persistentSession.HeaderDigest,
                                persistentSession.DataDigest);
                        }

                        foreach (string cle in removalLogEntries)
                        {
                            Log.Information(cle);
                        }
                    }
                }
            }
            catch(Exception e)
            {
                // Any exception is reported only as a warning. Entries not yet reached stay
                // untouched.
                Log.Warning(string.Format("Unexpected failure searching for invalid persistent connections, {0}", e.Message));
            }
            finally
            {
                // Closes both field handles filled at the start of the method.
                if (_hklmRegKey != null)
                {
                    _hklmRegKey.Close();
                    _hklmRegKey.Dispose();
                }

                if (_persistentTargetsRegKey != null)
                {
                    _persistentTargetsRegKey.Close();
                    _persistentTargetsRegKey.Dispose();
                }
            }
        }

        /// <summary>
        /// Sets the header and data digest bytes of every persistent entry for iqn; there is no
        /// early exit after the first match. For each entry it also sets the two low bits of the
        /// byte at InformationSpecifiedLocation, then writes the whole array back. Other bytes keep
        /// their stored values. Errors are printed to the console and swallowed.
        /// </summary>
        public void UpdatePersistentTargetDigestOptions(string iqn, bool enableHeaderDigests, bool enableDataDigests)
        {
            try
            {
                this.GetPersistentTargetLoginsRegKeyForTarget(iqn);

                if(_persistentTargetsRegKey.SubKeyCount > 0)
                {
                    string[] subKeyNames = _persistentTargetsRegKey.GetSubKeyNames();

                    foreach (string keyName in subKeyNames)
                    {
                        // OpenSubKey doesn't work because '*' is a wildcard character.  
                        // Instead, manually match the sub-key with a StartsWith() method.
                        if (IsKeyForTarget(keyName, iqn))
                        {
                            using (RegistryKey theRegKey = _persistentTargetsRegKey.OpenSubKey(keyName))
                            {
                                using (RegistryKey loginToTargetRegKey = theRegKey.OpenSubKey(LoginTargetRegKeyName, true))
                                {
                                    byte[] loginToTargetIN_value = (byte[])loginToTargetRegKey.GetValue(LoginTargetINValueName);

                                    // Traces the three bytes this method changes, before the
                                    // change.
                                    Log.Verbose(string.Format("    Before HeaderDigest: Byte {0}={1}, DataDigest Byte {2}={3} InformationSpecified {4}={5}",
                                        headerUlongByteLocation, loginToTargetIN_value[headerUlongByteLocation],
                                        dataUlongByteLocation, loginToTargetIN_value[dataUlongByteLocation],
                                        InformationSpecifiedLocation, loginToTargetIN_value[InformationSpecifiedLocation]));
                                    if (enableHeaderDigests)
                                    {
                                        // Offset 8 is the same as headerUlongByteLocation, and
                                        // offset 12 below is the same as dataUlongByteLocation.
                                        // Only that one byte is written, as 1 or 0.
                                        loginToTargetIN_value[8] = 1;
                                    }
                                    else
                                    {
                                        loginToTargetIN_value[8] = 0;
                                    }

                                    if (enableDataDigests)
                                    {
                                        loginToTargetIN_value[12] = 1;
                                    }
                                    else
                                    {
                                        loginToTargetIN_value[12] = 0;
                                    }

                                    // ORs in bits 0x1 and 0x2 and keeps every other bit. For
                                    // example, a byte of 0x0C becomes 0x0F, and a byte that
                                    // already holds 0x03 is unchanged.
                                    loginToTargetIN_value[InformationSpecifiedLocation] |= 0x1;
                                    loginToTargetIN_value[InformationSpecifiedLocation] |= 0x2;
                                    Log.Verbose(string.Format("    After HeaderDigest:  Byte {0}={1}, DataDigest Byte {2}={3} InformationSpecified {4}={5}",
                                        headerUlongByteLocation, loginToTargetIN_value[headerUlongByteLocation],
                                        dataUlongByteLocation, loginToTargetIN_value[dataUlongByteLocation],
                                        InformationSpecifiedLocation, loginToTargetIN_value[InformationSpecifiedLocation]));

                                    // Stores the edited array back under the same value name.
                                    // LoginTarget was opened writable for this.
                                    loginToTargetRegKey.SetValue(LoginTargetINValueName, loginToTargetIN_value);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                Console.WriteLine("Exception: {0}", e1.Message);
            }
            finally
            {
                if (this._hklmRegKey != null)
                {
                    _hklmRegKey.Close();
                    _hklmRegKey.Dispose();
                }

                if (_persistentTargetsRegKey != null)
                {
                    _persistentTargetsRegKey.Close();
                    _persistentTargetsRegKey.Dispose();
                }
            }
        }


        /// <summary>
        /// True when the key name is the target name itself or the target name followed by a
        /// character that cannot be part of an iSCSI name.
        /// </summary>
        public static bool IsKeyForTarget(string keyName, string targetName)
        {
            // Worked example: "iqn.x:t1*0" is accepted for "iqn.x:t1" because '*' cannot continue
            // an iSCSI name. "iqn.x:t10" is rejected because '0' continues it. This is needed
            // because a plain prefix test would also match longer target names.
            if (!keyName.StartsWith(targetName))
                return false;
            if (keyName.Length == targetName.Length)
                return true;
            char next = keyName[targetName.Length];
            return !(char.IsLetterOrDigit(next) || next == '.' || next == '-' || next == ':');
        }

        private string GetTargetPortalIpAddressString(byte[] loginToTargetIN_value)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(loginToTargetIN_value[52]);
            sb.Append(".");
            sb.Append(loginToTargetIN_value[53]);
            sb.Append(".");
            sb.Append(loginToTargetIN_value[54]);
            sb.Append(".");
            sb.Append(loginToTargetIN_value[55]);

            return sb.ToString();
        }
        /// <summary>
        /// Locate the first PersistentTargets registry key below the SCSI adapter device class.
        ///
        /// GUID_DEVCLASS_SCSIADAPTER 	{4D36E97B-E325-11CE-BFC1-08002BE10318}
        /// </summary>
        private void GetPersistentTargetLoginsRegKeyForTarget(string iqn)
        {
            try
            {
                // This same HKLM reference is later closed by the finally blocks of the callers.
                _hklmRegKey = Registry.LocalMachine;

                using(RegistryKey iscsiClassRootKey = Registry.LocalMachine.OpenSubKey(ISCSI_CLASS_ROOT))
                {
                    // Instance subkeys are tried in enumeration order, and the first with an
                    // openable PersistentTargets child wins. If none has one, the field ends up
                    // null. If ISCSI_CLASS_ROOT cannot be opened, the null reference throws, and
                    // the rethrow below passes the exception to the caller's catch.
                    foreach (string name in iscsiClassRootKey.GetSubKeyNames())
                    {
                        string curKey = String.Format(@"{0}\{1}\{2}", ISCSI_CLASS_ROOT, name, PERSISTENT_TARGET_KEY);
                        // Opened with write access so callers can delete subkeys and set values.
                        // Without write permission on HKLM this throws, and the exception
                        // propagates to the caller.
                        _persistentTargetsRegKey = _hklmRegKey.OpenSubKey(curKey, true);

                        if (_persistentTargetsRegKey != null)
                        {
                            break;
                        }
                    }
                }
                
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the name of the first persistent entry whose target portal address, header
        /// digest, data digest, auth type and host address all equal those of the session's first
        /// connection. It returns null when there is no match, when the session has no connections,
        /// or on error.
        /// </summary>
        public string FindPersistentConnection(WindowsBridge.TargetSession session, List<string> ExcludeKeys = null)
        {
            try
            {
                if (session == null || session.Connections == null || session.Connections.Count == 0)
                {
                    return null;
                }

                this.GetPersistentTargetLoginsRegKeyForTarget(session.TargetNodeName);
                if (_persistentTargetsRegKey != null)
                {
                    if (_persistentTargetsRegKey.SubKeyCount > 0)
                    {
                        string[] subKeyNames = _persistentTargetsRegKey.GetSubKeyNames();

                        foreach (string keyName in subKeyNames)
                        {
                            // OpenSubKey doesn't work because '*' is a wildcard character.  
                            // Instead, manually match the sub-key with a StartsWith() method.
                            if (IsKeyForTarget(keyName, session.TargetNodeName) && (ExcludeKeys == null || !ExcludeKeys.Contains(keyName)))
                            {
                                using (RegistryKey theRegKey = _persistentTargetsRegKey.OpenSubKey(keyName))
                                {
                                    using (RegistryKey loginToTargetRegKey = theRegKey.OpenSubKey(LoginTargetRegKeyName, true))
                                    {
                                        byte[] loginToTargetIN_value = (byte[])loginToTargetRegKey.GetValue(LoginTargetINValueName);
                                        // The continue leaves both using blocks, which releases
                                        // the opened keys before the next entry.
                                        if (loginToTargetIN_value == null || loginToTargetIN_value.Count() < targetPortalByteLocation)
                                            continue;

                                        uint targetAddress = System.BitConverter.ToUInt32(loginToTargetIN_value, targetPortalByteLocation);
                                        string strRegtargetAddress = new IPAddress(System.BitConverter.GetBytes(targetAddress)).ToString();

                                        ISCSI_DIGEST_TYPES headerDigest = (ISCSI_DIGEST_TYPES)loginToTargetIN_value[headerUlongByteLocation];
                                        ISCSI_DIGEST_TYPES dataDigest = (ISCSI_DIGEST_TYPES)loginToTargetIN_value[dataUlongByteLocation];
                                        // The auth type is the single byte at offset 32. It must
                                        // equal session.AuthType for the entry to match.
                                        ISCSI_AUTH_TYPES authType = (ISCSI_AUTH_TYPES)loginToTargetIN_value[AuthUlongByteLocation];

                                        if (string.Compare(session.Connections[0].TargetAddr, strRegtargetAddress) == 0 &&
                                            headerDigest == session.HeaderDigest && dataDigest == session.DataDigest &&
                                            authType == session.AuthType)
                                        {
                                            byte[] localIpAddressBytes = (byte[])loginToTargetRegKey.GetValue(LocalIPAddressValueName);

                                            // Match the initiator port to the local registry LocalIPAddress value name
                                            // NOTE: when the LocalIPAddress value isn't available, return the first iscsi target portal match
                                            if (localIpAddressBytes == null && session.Connections[0].InitiatorAddr == "0.0.0.0")
                                            {
                                                return keyName;
                                            }
                                            else if (localIpAddressBytes != null && localIpAddressBytes.Count() >= initiatorPortByteLocation + 8)
                                            {
                                                targetAddress = System.BitConverter.ToUInt32(localIpAddressBytes, 4);
                                                // The host address is built from bytes 4..7 with the
                                                // IPAddress(long) constructor. It must equal the
                                                // first connection's InitiatorAddr as a string.
                                                string strHostAddress = new IPAddress(targetAddress).ToString();
                                                if (strHostAddress == session.Connections[0].InitiatorAddr)
                                                {
                                                    return keyName;
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception e1)
            {
                // Errors are logged and the method falls through to return null, the same result
                // as "no match".
                Log.Error(e1);
            }

            return null;
        }
    }
}
