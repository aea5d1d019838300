// Stand-in for Windows/WMI: the iSCSI initiator's persistent logins. As on Windows they live in the
// registry (Mono's own), under the initiator's class key
//   HKLM\SYSTEM\CurrentControlSet\Control\Class\{4D36E97B-E325-11CE-BFC1-08002BE10318}\0000\PersistentTargets
// one subkey "<target IQN>*<n>" each, whose LoginTarget subkey holds LoginTargetIN (login options: initiator
// port at 0, flags at 4, header digest at 8, data digest at 12, auth type at 32, target IPv4 at 52, target
// port at 56) and LocalIPAddress (a sockaddr_in: the initiator address at 4).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Microsoft.Win32;

namespace System.Management.Host
{
    /// <summary>
    /// Reads, writes and deletes persistent iSCSI logins as binary registry values. List decodes
    /// each subkey's LoginTargetIN and LocalIPAddress into PersistentLogin objects. Add encodes one
    /// login into a new subkey numbered one past the highest existing suffix for that target,
    /// starting at 1. Remove deletes a subkey by the KeyName that List filled in.
    /// Iscsi.AddPersistentLogin and RemovePersistentLogin call these after matching logins with
    /// SameLogin.
    /// </summary>
    internal static class PersistentTargets
    {
        private const string ClassRoot = @"SYSTEM\CurrentControlSet\Control\Class\{4D36E97B-E325-11CE-BFC1-08002BE10318}";
        private const string InitiatorKey = ClassRoot + @"\0000";
        private const string TargetsKey = InitiatorKey + @"\PersistentTargets";

        /// <summary>Creates the initiator's class key, which every Windows host with the initiator has.</summary>
        public static void EnsureClassKey()
        {
            using (RegistryKey existing = Registry.LocalMachine.OpenSubKey(TargetsKey))
            {
                if (existing != null)
                {
                    return;
                }
            }
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(InitiatorKey))
            {
                if (k.GetValue("DriverDesc") == null)
                {
                    k.SetValue("DriverDesc", "Microsoft iSCSI Initiator");
                }
                using (k.CreateSubKey("PersistentTargets"))
                {
                }
                k.Flush();
            }
        }

        public static List<PersistentLogin> List()
        {
            EnsureClassKey();
            List<PersistentLogin> result = new List<PersistentLogin>();
            using (RegistryKey root = Registry.LocalMachine.OpenSubKey(TargetsKey))
            {
                foreach (string name in root.GetSubKeyNames())
                {
                    using (RegistryKey login = root.OpenSubKey(name + @"\LoginTarget"))
                    {
                        byte[] options = login == null ? null : login.GetValue("LoginTargetIN") as byte[];
                        if (options == null || options.Length < 56)
                        {
                            continue;
                        }
                        byte[] local = login.GetValue("LocalIPAddress") as byte[];
                        string localIp = local != null && local.Length >= 8 ? new IPAddress(local.Skip(4).Take(4).ToArray()).ToString() : null;
                        int star = name.LastIndexOf('*');
                        uint auth = BitConverter.ToUInt32(options, 32);
                        result.Add(new PersistentLogin
                        {
                            KeyName = name,
                            TargetNodeAddress = star > 0 ? name.Substring(0, star) : name,
                            InitiatorPortNumber = BitConverter.ToUInt32(options, 0),
                            IsHeaderDigest = BitConverter.ToUInt32(options, 8) != 0,
                            IsDataDigest = BitConverter.ToUInt32(options, 12) != 0,
                            AuthenticationType = auth == 1 ? "ONEWAYCHAP" : auth == 2 ? "MUTUALCHAP" : "NONE",
                            TargetPortalAddress = new IPAddress(options.Skip(52).Take(4).ToArray()).ToString(),
                            TargetPortalPortNumber = options.Length >= 60 ? (ushort)BitConverter.ToUInt32(options, 56) : (ushort)3260,
                            InitiatorPortalAddress = localIp == "0.0.0.0" ? null : localIp,
                        });
                    }
                }
            }
            return result;
        }

        public static void Add(PersistentLogin p)
        {
            EnsureClassKey();
            using (RegistryKey root = Registry.LocalMachine.OpenSubKey(TargetsKey, true))
            {
                int n = 1;
                string prefix = p.TargetNodeAddress + "*";
                foreach (string name in root.GetSubKeyNames().Where(x => x.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)))
                {
                    int i;
                    if (int.TryParse(name.Substring(prefix.Length), NumberStyles.Integer, CultureInfo.InvariantCulture, out i) && i >= n)
                    {
                        n = i + 1;
                    }
                }
                byte[] options = new byte[60];
                BitConverter.GetBytes(uint.MaxValue).CopyTo(options, 0);
                BitConverter.GetBytes(3u).CopyTo(options, 4);
                BitConverter.GetBytes(p.IsHeaderDigest ? 1u : 0u).CopyTo(options, 8);
                BitConverter.GetBytes(p.IsDataDigest ? 1u : 0u).CopyTo(options, 12);
                uint auth = p.AuthenticationType == "ONEWAYCHAP" ? 1u : p.AuthenticationType == "MUTUALCHAP" ? 2u : 0u;
                BitConverter.GetBytes(auth).CopyTo(options, 32);
                IPAddress target;
                if (IPAddress.TryParse(p.TargetPortalAddress, out target))
                {
                    target.GetAddressBytes().CopyTo(options, 52);
                }
                BitConverter.GetBytes((uint)p.TargetPortalPortNumber).CopyTo(options, 56);
                byte[] local = new byte[16];
                local[0] = 2;
                IPAddress localIp;
                if (IPAddress.TryParse(p.InitiatorPortalAddress ?? string.Empty, out localIp))
                {
                    localIp.GetAddressBytes().CopyTo(local, 4);
                }
                string keyName = prefix + n.ToString("D8", CultureInfo.InvariantCulture);
                using (RegistryKey login = root.CreateSubKey(keyName + @"\LoginTarget"))
                {
                    login.SetValue("LoginTargetIN", options, RegistryValueKind.Binary);
                    login.SetValue("LocalIPAddress", local, RegistryValueKind.Binary);
                }
                root.Flush();
            }
        }

        public static void Remove(PersistentLogin p)
        {
            using (RegistryKey root = Registry.LocalMachine.OpenSubKey(TargetsKey, true))
            {
                if (root != null && root.GetSubKeyNames().Contains(p.KeyName))
                {
                    root.DeleteSubKeyTree(p.KeyName);
                    root.Flush();
                }
            }
        }
    }
}
