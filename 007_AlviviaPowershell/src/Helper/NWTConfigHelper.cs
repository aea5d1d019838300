using Alvivia.Common.DataType;
using Alvivia.Common.Logging;
using Alvivia.Powershell.DataObjects;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace Alvivia.Powershell.Helper
{
    /// <summary>
    /// The toolkit's configuration in the registry, HKLM\SOFTWARE\PelreRix\Configuration: the list of
    /// group management IPs (value GroupMgmtIps) and, under GrpMgmtProfileList, one subkey per
    /// credential profile (IP+WindowsUser+ArrayUser) holding UserName, Password, CreatedBy and
    /// GroupMgmtIP. The password is kept encrypted with the machine's data protection key, so the
    /// profile written for NT AUTHORITY\SYSTEM can be read by services running as that account.
    /// </summary>
    public static class NWTConfigHelper
    {
        private static readonly object profileReadLock = new object();

        /// <summary>
        /// Opens a key under HKEY_LOCAL_MACHINE; null when it does not exist.
        /// </summary>
        public static RegistryKey GetNWTRegistryKeys(string subKeyPath, bool writable, bool use64BitView)
        {
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, use64BitView ? RegistryView.Registry64 : RegistryView.Default))
            {
                return baseKey.OpenSubKey(subKeyPath, writable);
            }
        }

        private static RegistryKey CreateNWTRegistryKeys(string subKeyPath)
        {
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            {
                return baseKey.CreateSubKey(subKeyPath);
            }
        }

        /// <summary>
        /// The group management IPs in the configured list; entries that are no IP address are skipped.
        /// </summary>
        public static List<IPAddress> GetGrpMgmtIpsList()
        {
            List<IPAddress> ipList = new List<IPAddress>();
            foreach (string entry in ReadGrpMgmtIps())
            {
                IPAddress ip;
                if (IPAddress.TryParse(entry, out ip))
                {
                    ipList.Add(ip);
                }
                else
                {
                    Log.Warning("Ignoring invalid entry '{0}' in the group management IP list", entry);
                }
            }
            return ipList;
        }

        /// <summary>
        /// Adds the IP to the configured list unless it is there already.
        /// </summary>
        public static void AddEntriesToGrpMgmtIpList(string groupMgmtIP)
        {
            List<string> ips = ReadGrpMgmtIps();
            if (ips.Any(ip => string.Equals(ip, groupMgmtIP, StringComparison.OrdinalIgnoreCase)))
            {
                Log.Information("Group management IP {0} is already in the list", groupMgmtIP);
                return;
            }
            ips.Add(groupMgmtIP);
            using (RegistryKey key = CreateNWTRegistryKeys(Constants.ConfigurationRegistryKey))
            {
                key.SetValue(Constants.GroupMgmtIpListValueName, ips.ToArray(), RegistryValueKind.MultiString);
            }
            Log.Information("Added group management IP {0} to the list", groupMgmtIP);
        }

        /// <summary>
        /// All saved credential profiles, keyed by their subkey name.
        /// </summary>
        public static GroupMgmtProfileContainer GetGroupMgmtProfileContainer()
        {
            Dictionary<string, GroupMgmtProfileConfigInfo> profiles = new Dictionary<string, GroupMgmtProfileConfigInfo>();
            // Get-NimDatabaseSnapshot reads the profiles on one thread per array. Under Mono, closing
            // one handle to a key makes other open handles to it read no values, so reads take turns.
            lock (profileReadLock)
            using (RegistryKey listKey = GetNWTRegistryKeys(Constants.GroupManagementIPListPath, false, true))
            {
                if (listKey != null)
                {
                    foreach (string profileName in listKey.GetSubKeyNames())
                    {
                        using (RegistryKey profileKey = listKey.OpenSubKey(profileName))
                        {
                            IPAddress ip;
                            if (profileKey == null || !IPAddress.TryParse(profileKey.GetValue(Constants.GroupMgmtIPKeyName) as string, out ip))
                            {
                                Log.Warning("Ignoring group management profile '{0}' without a valid {1}", profileName, Constants.GroupMgmtIPKeyName);
                                continue;
                            }
                            profiles.Add(profileName, new GroupMgmtProfileConfigInfo()
                            {
                                GroupMgmtIP = ip,
                                UserName = profileKey.GetValue(Constants.UserFieldName) as string,
                                EncryptedPwdBuffer = profileKey.GetValue(Constants.PassWordFieldName) as byte[],
                                WindowsUser = profileKey.GetValue(Constants.HostUserName) as string,
                            });
                        }
                    }
                }
            }
            return new GroupMgmtProfileContainer(profiles);
        }

        /// <summary>
        /// Writes (or overwrites) the profile under the given name with the profile's IP, user,
        /// Windows user and its password (UserPwd), encrypted into EncryptedPwdBuffer.
        /// </summary>
        public static void SetConfigParametersForGrpMgmtProfile(string profileName, GroupMgmtProfileConfigInfo configInfo)
        {
            configInfo.EncryptedPwdBuffer = EncryptPassword(StringHelper.SecureStringToString(configInfo.UserPwd));
            using (RegistryKey profileKey = CreateNWTRegistryKeys(Constants.GroupManagementIPListPath + @"\" + profileName))
            {
                profileKey.SetValue(Constants.GroupMgmtIPKeyName, configInfo.GroupMgmtIP.ToString(), RegistryValueKind.String);
                profileKey.SetValue(Constants.UserFieldName, configInfo.UserName, RegistryValueKind.String);
                profileKey.SetValue(Constants.HostUserName, configInfo.WindowsUser, RegistryValueKind.String);
                profileKey.SetValue(Constants.PassWordFieldName, configInfo.EncryptedPwdBuffer, RegistryValueKind.Binary);
            }
            Log.Information("Saved group management profile '{0}' for Windows user '{1}'", profileName, configInfo.WindowsUser);
        }

        /// <summary>
        /// Deletes the named profile; with no profile name, removes the IP from the configured list.
        /// </summary>
        public static void DeleteGrpMgmtIpSetting(string groupMgmtIP, string profileName)
        {
            if (profileName != null)
            {
                using (RegistryKey listKey = GetNWTRegistryKeys(Constants.GroupManagementIPListPath, true, true))
                {
                    if (listKey != null && listKey.GetSubKeyNames().Contains(profileName))
                    {
                        listKey.DeleteSubKeyTree(profileName);
                        Log.Information("Deleted group management profile '{0}'", profileName);
                    }
                }
                return;
            }

            List<string> ips = ReadGrpMgmtIps();
            if (ips.RemoveAll(ip => string.Equals(ip, groupMgmtIP, StringComparison.OrdinalIgnoreCase)) > 0)
            {
                using (RegistryKey key = GetNWTRegistryKeys(Constants.ConfigurationRegistryKey, true, true))
                {
                    key.SetValue(Constants.GroupMgmtIpListValueName, ips.ToArray(), RegistryValueKind.MultiString);
                }
                Log.Information("Removed group management IP {0} from the list", groupMgmtIP);
            }
        }

        /// <summary>
        /// Deletes every profile and the IP list.
        /// </summary>
        public static void DeleteAllGrpMgmtIpSettings()
        {
            using (RegistryKey key = GetNWTRegistryKeys(Constants.ConfigurationRegistryKey, true, true))
            {
                if (key != null)
                {
                    key.DeleteValue(Constants.GroupMgmtIpListValueName, false);
                    key.DeleteSubKeyTree(Constants.GrpMgmtProfileListSubkey, false);
                }
            }
            Log.Information("Deleted all group management IPs and profiles");
        }

        /// <summary>
        /// Fills UserPwd from EncryptedPwdBuffer; an empty password when there is none or it cannot
        /// be decrypted on this machine.
        /// </summary>
        public static void DecryptPassword(GroupMgmtProfileConfigInfo configInfo)
        {
            string password = string.Empty;
            if (configInfo.EncryptedPwdBuffer != null && configInfo.EncryptedPwdBuffer.Length > 0)
            {
                try
                {
                    password = Encoding.Unicode.GetString(ProtectedData.Unprotect(configInfo.EncryptedPwdBuffer, null, DataProtectionScope.LocalMachine));
                }
                catch (CryptographicException e)
                {
                    Log.Error("Failed to decrypt the password of user '{0}' for {1}: {2}", configInfo.UserName, configInfo.GroupMgmtIP, e.Message);
                }
            }
            configInfo.UserPwd = StringHelper.FormatSecureString(password);
        }

        private static byte[] EncryptPassword(string password)
        {
            return ProtectedData.Protect(Encoding.Unicode.GetBytes(password ?? string.Empty), null, DataProtectionScope.LocalMachine);
        }

        private static List<string> ReadGrpMgmtIps()
        {
            using (RegistryKey key = GetNWTRegistryKeys(Constants.ConfigurationRegistryKey, false, true))
            {
                string[] ips = key == null ? null : key.GetValue(Constants.GroupMgmtIpListValueName) as string[];
                return ips == null ? new List<string>() : ips.Where(ip => !string.IsNullOrWhiteSpace(ip)).Select(ip => ip.Trim()).ToList();
            }
        }
    }
}
