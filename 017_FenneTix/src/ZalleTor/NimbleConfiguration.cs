/*
 * Gathers a product's host-side settings from the HKLM registry and from the machine's network
 * interfaces, and renders them as a text report. A static key name picks the Wow6432Node path or
 * the plain path according to process pointer size. The constructor sets only defaults; private
 * readers then fill in connection counts, IP lists and interfaces, and GetUsableHostIpAddresses
 * runs GetNICs first because IP matching searches NICs. Path properties fall back from a registry
 * value to fixed folders: LogPath and InstallDirRoot never create folders, while BinPath,
 * AppendLogPath and CoresPath do. AddFullDumps and RemoveFullDumps manage Windows Error Reporting
 * LocalDumps entries for two executables.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using Microsoft.Win32;
using System.IO;

using Alvivia.Common.Helpers;


namespace ZalleTor
{
    public class NimbleConfiguration
    {

        #region Data

        // registry keys and values

        private const string _windowsErrorReportingKey = @"SOFTWARE\Microsoft\Windows\Windows Error Reporting";

        /// <summary>
        /// Member order sets the numbers written to the registry: CustomDump 0, MiniDump 1 and
        /// FullDump 2. These match the DumpType codes that Windows Error Reporting reads from
        /// LocalDumps.
        /// </summary>
        private enum DumpType
        {
            CustomDump,
            MiniDump,
            FullDump
        };
        // Above Windows Server 2008, the registry may contain keys for specific binaries that are crashing (for recovery purpose)
        private static readonly string _userModeApplicationCrashDumpCandidateKey = _windowsErrorReportingKey + "\\" + _localDumpsKey;
        /// <summary>
        /// Executable names used as subkey names under the Windows Error Reporting LocalDumps key;
        /// every dump method loops over exactly these two.
        /// </summary>
        private static readonly string[] _userModeApplicationCrashDumpCandidates = new string[] { "NimbleProt.exe", "nivssprv.exe" };
        private const string _localDumpsKey = "LocalDumps";

        /// <summary>
        /// A 64-bit process reads the product key through Wow6432Node, the 32-bit registry view,
        /// while a 32-bit process uses the plain path.
        /// </summary>
        private const string _applicationInformationRegistryKey64BitOS = @"SOFTWARE\Wow6432Node\PelreRix";
        private const string _applicationInformationRegistryKey32BitOS = @"SOFTWARE\PelreRix";
        private const string _applicationInformationRegistryPathValueName = @"PATH";

        private const string _configRegKey = @"Configuration"; // The name of the extant (not newly created) key found in the registry
        private const string _includedIpValueName = @"IncludedIps";
        private const string _excludedIpValueName = @"ExcludedIps";

        /// <summary>
        /// GetRegistrySettings reads these as DWORDs from the product key; a stored value of
        /// another type makes its int cast throw.
        /// </summary>
        private const string _maxConnectionsValueNameVST = @"MaxConnectionsPerTarget";
        private const string _maxConnectionsValueNameGST = @"MaxConnectionsPerTargetGST";
        private const string _minConnectionsValueName = @"MinConnectionsPerTarget";
        private const string _waitIntervalInMillisecsValueName = @"WaitIntervalInMillisecs";

        /// <summary>
        /// Value names that AddFullDumps writes into each new LocalDumps candidate subkey, with
        /// DumpCount set to 10.
        /// </summary>
        private const string _dumpFolderValueName = "DumpFolder";
        private const string _dumpCountValueName = "DumpCount";
        private const int _dumpCountValueDefault = 10;
        private const string _dumpTypeValueName = "DumpType";

        /// <summary>
        /// Single-entry fallback for missing IP list values. GetUsableHostInterfaces skips any
        /// entry equal to "Undefined", but IncludedIps and ExcludedIps keep it, and ToString prints
        /// it as IP 0.
        /// </summary>
        private static readonly String[] _defaultHostIpAddrsList = new String[] { "Undefined" };

        //  Defines the upper bound on the number of maximum connections values as
        // exposed in the configuration.
        private const int _upperBoundOnMaxConnections = 32;

        /// <summary>
        /// After GetNICs runs, this holds only interfaces that are up and of an Ethernet type;
        /// loopback, tunnel and other types such as wireless are removed.
        /// </summary>
        public List<NetworkInterface> NICs { get; private set; }

        // This is the connectable host interfaces
        public List<NetworkInterface> UsableHostInterfaces { get; private set; }

        // Maximum number of connections that will be created per VirtualSharedTarget
        public int MaxConnectionCountVST { get; private set; }

        // Maximum number of connections that will be created per GroupSharedTarget
        public int MaxConnectionCountGST { get; private set; }

        // Minimum number of connections per target
        public int MinConnectionCount { get; private set; }

        /// <summary>
        /// GetRegistrySettings fills these from the product key itself, not its Configuration
        /// subkey. Each call appends, so repeated calls repeat entries.
        /// </summary>
        public List<string> IncludedIps { get; private set; }
        public List<string> ExcludedIps { get; private set; }

        // Wait interval in milliseconds
        public int WaitIntervalInMillisecs { get; private set; }
        /// <summary>
        /// Chosen by process bitness, not OS bitness: the same code on 64-bit Windows returns the
        /// plain path when it runs as a 32-bit process.
        /// </summary>
        public static string NimbleRegistryKeyName
        {
            get
            {
                if ( IsRunningAs64Bit )
                {
                    return _applicationInformationRegistryKey64BitOS;
                }
                return _applicationInformationRegistryKey32BitOS;
            }
        }






        #endregion // End data

        #region Properties

        /// <summary>
        /// Example: in a 32-bit process this is SOFTWARE\PelreRix\Configuration. The bare key
        /// name is returned only if the base name is empty.
        /// </summary>
        public string NimbleRegistryConfigurationKeyName 
        { 
            get
            {
                string v = NimbleRegistryKeyName;
                if ( string.IsNullOrEmpty(v) )
                {
                    return _configRegKey;
                }
                return Path.Combine(v, _configRegKey);
            }
        }
        public string InstallPath { get; private set; }

        private const string _defaultInstallPath = @"C:\Program Files\PelreRix";
        private const string _defaultBinFileFolder = @"Bin";


        private const string _defaultLogFileFolder = @"Logs";

        /// <summary>
        /// Creates the folder if needed and returns it; for example, "D:\App" gives "D:\App\Logs".
        /// Directory.CreateDirectory throws if the folder cannot be created, for instance without
        /// write access.
        /// </summary>
        public static string AppendLogPath(string baseDirectory)
        {
            string p = Path.Combine(baseDirectory,  _defaultLogFileFolder);
            if ( !Directory.Exists(p) )
            {
                Directory.CreateDirectory(p);
            }

            return p;
        }
        
        
        /// <summary>
        /// Tries, in order, the registry value, %ProgramData%\PelreRix\Logs, then
        /// InstallPath\Logs. A candidate is used only if its folder exists. Nothing is created, and
        /// an empty string means none was found.
        /// </summary>
        public string LogPath
        {
            get
            {
                string p = null;

                // Any exception here, including a non-string value failing the cast, leaves p null
                // so the fallbacks run.
                try
                {
                    // This path is fixed and does not follow IsRunningAs64Bit, unlike
                    // NimbleRegistryKeyName.
                    string regPath = @"SOFTWARE\\" + "PelreRix" + @"\\" + NimbleConfiguration._configRegKey;
                    // The registry value name read is "Logs", the same constant used as the folder
                    // name.
                    string value   = _defaultLogFileFolder;

                    using (RegistryKey key = Registry.LocalMachine)
                    {
                        using (RegistryKey subkey = key.OpenSubKey(regPath) )
                        {
                            if (subkey != null)
                            {
                                p = (string)subkey.GetValue(value);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }


                if ( !String.IsNullOrEmpty(p) && Directory.Exists(p) )
                {
                    return p;
                }
                
                // If %ProgramData% is undefined, the text stays unexpanded, the existence check
                // fails and the next fallback runs.
                p = Environment.ExpandEnvironmentVariables(@"%ProgramData%\PelreRix\Logs");
                
                if ( Directory.Exists(p) )
                {
                    return p;
                }

                // In the case we cannot find C:\ProgramData\PelreRix\Logs , then use the old configuration.   
                p = Path.Combine(InstallPath, _defaultLogFileFolder);
                // InstallPath is the constructor default unless GetRegistrySettings has replaced
                // it with the registry PATH value.
                if ( Directory.Exists(p) )
                {
                    return p;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Follows the same fallback pattern as LogPath but reads the PATH value. It returns the
        /// registry folder if that exists, then the product folder under %ProgramFiles%, and
        /// otherwise an empty string; no folder is created. In a 32-bit process on 64-bit Windows,
        /// %ProgramFiles% expands to the x86 Program Files folder.
        /// </summary>
        public string InstallDirRoot
        {
            get
            {
                string p = null;

                try
                {
                    string regPath = @"SOFTWARE\\" + "PelreRix" + @"\\" + NimbleConfiguration._configRegKey;
                    string value = _applicationInformationRegistryPathValueName;

                    using (RegistryKey key = Registry.LocalMachine)
                    {
                        using (RegistryKey subkey = key.OpenSubKey(regPath))
                        {
                            if (subkey != null)
                            {
                                p = (string)subkey.GetValue(value);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }


                if (!String.IsNullOrEmpty(p) && Directory.Exists(p))
                {
                    return p;
                }

                p = Environment.ExpandEnvironmentVariables(@"%ProgramFiles%\PelreRix");

                if (Directory.Exists(p))
                {
                    return p;
                }

                return string.Empty;

            }
            
        }

        /// <summary>
        /// Reading this creates InstallPath\Bin if it is missing, so even report code that only
        /// checks for files can create a directory; CreateDirectory throws if that fails.
        /// </summary>
        public string BinPath
        {
            get
            {
                string p = Path.Combine(InstallPath, _defaultBinFileFolder);
                if (!Directory.Exists(p))
                {
                    Directory.CreateDirectory(p);
                }
                
                return p; 
            }
        }

        private const string _defaultCoresFileFolder = @"Cores";

        /// <summary>
        /// Creates both levels. Example: "C:\Program Files\PelreRix" gives "C:\Program
        /// Files\PelreRix\Logs\Cores".
        /// </summary>
        public static string AppendCorePath(string baseDirectory)
        {
            string p = 
                Path.Combine(
                    NimbleConfiguration.AppendLogPath(baseDirectory),
                    _defaultCoresFileFolder);
            
            if (!Directory.Exists(p))
            {
                Directory.CreateDirectory(p);
            }

            return p;
        }
        /// <summary>
        /// Reading this creates InstallPath\Logs and InstallPath\Logs\Cores if they are missing;
        /// AddFullDumps stores the result as each new DumpFolder.
        /// </summary>
        public string CoresPath
        {
            get
            {
                return NimbleConfiguration.AppendCorePath(InstallPath);
            }
        }


        #endregion // End Properties

        #region Constructor

        /// <summary>
        /// Only InstallPath and the empty lists get values here; the counts stay 0 until
        /// GetRegistrySettings runs.
        /// </summary>
        public NimbleConfiguration()
        {
            InstallPath = _defaultInstallPath;
            NICs = new List<NetworkInterface>();
            UsableHostInterfaces = new List<NetworkInterface>();
            IncludedIps = new List<string>();
            ExcludedIps = new List<string>();
        }

        /// <summary>
        /// Has three outcomes: a null key gives an empty string, a key without a PATH value gives
        /// the default install folder, and otherwise the stored value's ToString is returned.
        /// </summary>
        private static string GetInstallPath( RegistryKey key)
        {
            Object value;
            if ( key == null )
            {
                value = string.Empty;
            }
            else
            {
                value = key.GetValue(_applicationInformationRegistryPathValueName);
                if (value == null)
                {
                    value = _defaultInstallPath;
                }
            }

            string path = value.ToString();

            return path;
        }
        /// <summary>
        /// Opens the product key read-only, and the caller owns and disposes it. When the key is
        /// missing, a 64-bit process gets null back while a 32-bit process gets an exception, so
        /// callers' null checks only take effect in the 64-bit case.
        /// </summary>
        private static RegistryKey GetNimbleKey()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(NimbleRegistryKeyName);
            if (key == null)
            {
                string msg;

                if (IsRunningAs64Bit)
                {
                    msg = @"Registry path not found on 64-bit system: " + _applicationInformationRegistryKey64BitOS;
                }
                else
                {
                    key = Registry.LocalMachine.OpenSubKey(NimbleRegistryKeyName);
                    if (key == null)
                    {
                        msg = @"Registry path not found on 32-bit system: " + _applicationInformationRegistryKey32BitOS;
                        throw new Exception(@"Registry path not found on 32-bit system: " + _applicationInformationRegistryKey32BitOS);
                    }

                }
            }

            return key;
        }

        /// <summary>
        /// Reads all settings from the product key itself. Missing values take defaults: 8 for VST,
        /// 32 for GST, 0 for the minimum, and 120 * 1000 = 120000 ms (two minutes) for the wait
        /// interval.
        /// </summary>
        private void GetRegistrySettings()
        {
            using (RegistryKey key = GetNimbleKey())
            {
                if ( key != null )
                {
                    InstallPath = GetInstallPath(key);
                    // Each cast needs a DWORD value, and the two IP lists need REG_MULTI_SZ,
                    // because a plain string fails the String[] cast.
                    MaxConnectionCountVST = (int)key.GetValue( _maxConnectionsValueNameVST, 8 );
                    MaxConnectionCountGST = (int)key.GetValue(_maxConnectionsValueNameGST, _upperBoundOnMaxConnections);
                    MinConnectionCount    = (int)key.GetValue( _minConnectionsValueName, 0 );
                    WaitIntervalInMillisecs = (int)key.GetValue( _waitIntervalInMillisecsValueName, 120 * 1000 );
                    // Save IPs that should not be used
                    ExcludedIps.AddRange((String[])key.GetValue( _excludedIpValueName, _defaultHostIpAddrsList));
                    // Save IPs that should be used
                    IncludedIps.AddRange((String[])key.GetValue( _includedIpValueName, _defaultHostIpAddrsList));
                    // Only an upper cap applies: a stored 40 becomes 32, while 32 or less is kept
                    // unchanged.
                    if( MaxConnectionCountVST > _upperBoundOnMaxConnections )
                    {
                        MaxConnectionCountVST = _upperBoundOnMaxConnections;
                    }
                    if (MaxConnectionCountGST > _upperBoundOnMaxConnections)
                    {
                        MaxConnectionCountGST = _upperBoundOnMaxConnections;
                    }
                }
            }
        }

        /// <summary>
        /// Filters in place with a manual index: i advances only past kept entries, and after
        /// RemoveAt the next entry shifts into slot i. For example, [Ethernet up, Loopback,
        /// GigabitEthernet up] keeps indexes 0 and 2 and ends with two entries.
        /// </summary>
        private void GetNICs()
        {
            NICs.Clear();
            NICs.AddRange(NetworkInterface.GetAllNetworkInterfaces());
            for (int i = 0; i < NICs.Count; )
            {
                NetworkInterface ni = NICs[i];
                if (ni.OperationalStatus == OperationalStatus.Up &&
                    ni.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                    ni.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                {
                    if ((ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet) ||
                        (ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet3Megabit) ||
                        (ni.NetworkInterfaceType == NetworkInterfaceType.FastEthernetT) ||
                        (ni.NetworkInterfaceType == NetworkInterfaceType.GigabitEthernet))
                    {
                        ++i;
                        continue;
                    }
                }

                NICs.RemoveAt(i);
            }
        }
        /// <summary>
        /// Maps configured IP strings to NICs entries. Entries equal to "Undefined" or not
        /// parseable as an address are skipped. Each parsed address is compared, as ToString text,
        /// with every unicast address of each NIC, and the first NIC holding it is added. Two
        /// listed addresses on the same NIC add that NIC twice.
        /// </summary>
        private void GetUsableHostInterfaces(string[] usableHostIpAddrs)
        {
            foreach (string ipStr in usableHostIpAddrs)
            {
                // string.Compare is case-sensitive, so a lowercase "undefined" is not taken as the
                // sentinel; it then fails to parse and is skipped that way.
                if ( 0 != string.Compare(ipStr,_defaultHostIpAddrsList[0]) )
                {
                    IPAddress ipAddr;
                    if (IPAddress.TryParse(ipStr, out ipAddr))
                    {
                        bool found = false;
                        foreach (NetworkInterface ni in this.NICs)
                        {
                            foreach (IPAddressInformation uaInfo in ni.GetIPProperties().UnicastAddresses)
                            {
                                if (0 == string.Compare(ipAddr.ToString(),uaInfo.Address.ToString()))
                                {
                                    this.UsableHostInterfaces.Add(ni);
                                    found = true;
                                    break;
                                }
                            }

                            if (found)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// IncludedIps is read from the Configuration subkey only when that subkey is listed, so a
        /// missing subkey is not an error. Earlier entries in UsableHostInterfaces are kept.
        /// </summary>
        private void GetUsableHostIpAddresses()
        {
            GetNICs();
            using ( RegistryKey key = GetNimbleKey() )
            {
                if (key != null)
                {
                    List<string> subKeyNames = new List<string>(key.GetSubKeyNames());
                    if (subKeyNames.Contains(_configRegKey))
                    {
                        using ( RegistryKey configKey = key.OpenSubKey(_configRegKey))
                        { 
                            string[] usableHostIpAddrs = (string[])configKey.GetValue(_includedIpValueName, _defaultHostIpAddrsList);
                            GetUsableHostInterfaces(usableHostIpAddrs);
                        }
                    }
                }
            }
            // With no match, including the "Undefined" default or a missing Configuration subkey,
            // UsableHostInterfaces becomes the same list object as NICs, so a later GetNICs
            // changes both.
            if (UsableHostInterfaces.Count == 0)
            {
                UsableHostInterfaces = NICs;
            }
        }
        #endregion // End Constructor

        #region ToString
        static private void ToStringBuilder(StringBuilder sb, NetworkInterface ni)
        {
            sb.AppendFormat("    Host Interface '{0}', '{1}', '{2}'", ni.Name, ni.Id, ni.Description);
            sb.AppendLine();
            UnicastIPAddressInformationCollection uiic = ni.GetIPProperties().UnicastAddresses;
            if (uiic.Count == 0)
            {
                sb.AppendLine("  Zero Unicast Addresses in list.");
            }
            else
            {
                int Index = 0;
                foreach (IPAddressInformation ainfo in uiic)
                {
                    if (!ainfo.Address.IsIPv6LinkLocal)
                    {
                        sb.AppendLine(string.Format("  Address {0}: {1}", Index, ainfo.Address.ToString()));
                    }
                    ++Index;
                }
            }
        }
        /// <summary>
        /// An empty list prints "Zero IPs in list.", and a list holding only the fallback prints
        /// "IP 0: Undefined".
        /// </summary>
        private void ToStringBuilderIPs(StringBuilder sb, List<string> ips)
        {
            if (ips.Count == 0)
            {
                sb.AppendLine("Zero IPs in list.");
            }
            else
            {
                int Index = 0;
                foreach (String ip in ips)
                {
                    sb.AppendLine(string.Format("  IP {0}: {1}", Index, ip));
                    ++Index;
                }
            }
        }

        /// <summary>
        /// Writes this key's values, then recurses into every subkey with two more spaces of
        /// padding. A value with one entry prints on the name's line. Any other count prints the
        /// name alone followed by unpadded "ValueN:" lines, so an Unknown-kind value with no
        /// entries shows just its name.
        /// </summary>
        static private void DumpRegistryKey(StringBuilder sb, String padding, RegistryKey key)
        {
            sb.AppendLine(padding + key.Name + " registry entry.");
            foreach (string valueName in key.GetValueNames())
            {
                var values = RegistrySupport.GetValue(key, valueName);
                if (values.Length == 1)
                {
                    sb.AppendLine(padding + valueName + ": " + values[0]); // common case where only one value is associated with a given value name
                }
                else
                {
                    sb.AppendLine(padding + valueName);
                    // lay out the multiple values, one per ValueX related line
                    for (int i = 0; i < values.Length; i++)
                    {
                        sb.AppendLine("Value" + i + ": " + values[i]);
                    }
                }
            }
            foreach (string subKeyName in key.GetSubKeyNames())
            {
                using (RegistryKey subKey = key.OpenSubKey(subKeyName))
                {
                    DumpRegistryKey(sb, padding + "  ", subKey);
                }
            }
        }

        /// <summary>
        /// Needs write access to HKLM and acts only when WinVer reports Windows Server 2008 or
        /// later. If LocalDumps is missing, it is created under the Windows Error Reporting key,
        /// which must already exist or an exception is thrown.
        /// </summary>
        public void AddFullDumps()
        {
            if (WinVer.IsWindows2008OrLater)
            {
                // Above Windows Server 2008, the registry may contain keys for specific binaries that are crashing (for recovery purpose)
                RegistryKey rootKey = Registry.LocalMachine.OpenSubKey(_userModeApplicationCrashDumpCandidateKey, true);
                if (rootKey == null)
                {
                    using (RegistryKey errorReportingKey = Registry.LocalMachine.OpenSubKey(_windowsErrorReportingKey, true))
                    {
                        if (errorReportingKey == null)
                        {
                            throw new Exception(@"Required registry key does not exist: " + _windowsErrorReportingKey);
                        }

                        rootKey = errorReportingKey.CreateSubKey(_localDumpsKey);
                    }
                }
                // rootKey came from either OpenSubKey or CreateSubKey, and this using disposes it
                // in both cases.
                using (rootKey)
                {
                    foreach (string name in _userModeApplicationCrashDumpCandidates)
                    {
                        RegistryKey subKey = rootKey.OpenSubKey(name);
                        // Only a missing candidate subkey is created and filled: DumpFolder as
                        // REG_EXPAND_SZ from CoresPath (which creates the folders), DumpCount 10
                        // and DumpType 2 (FullDump). An existing subkey is left unchanged.
                        if (subKey == null)
                        {
                            using (subKey = rootKey.CreateSubKey(name))
                            {
                                subKey.SetValue(_dumpFolderValueName, this.CoresPath, RegistryValueKind.ExpandString);
                                subKey.SetValue(_dumpCountValueName, _dumpCountValueDefault, RegistryValueKind.DWord);
                                subKey.SetValue(_dumpTypeValueName, (int)DumpType.FullDump, RegistryValueKind.DWord);
                            }
                        }
                        else
                        {
                            using (subKey)
                            {
                                StringBuilder sb = new StringBuilder();
                                DumpRegistryKey(sb, "", subKey);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// DeleteSubKey with false ignores an absent candidate, and a missing LocalDumps key makes
        /// this a no-op; LocalDumps itself is kept. A candidate that has subkeys of its own makes
        /// DeleteSubKey throw.
        /// </summary>
        public void RemoveFullDumps()
        {
            if (WinVer.IsWindows2008OrLater)
            {
                // Above Windows Server 2008, the registry may contain keys for specific binaries that are crashing (for recovery purpose)
                using (RegistryKey rootKey = Registry.LocalMachine.OpenSubKey(_userModeApplicationCrashDumpCandidateKey, true))
                {
                    if (rootKey != null)
                    {
                        foreach (string name in _userModeApplicationCrashDumpCandidates)
                        {
                            rootKey.DeleteSubKey(name, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports, for each candidate, whether its executable exists in BinPath and, if it does,
        /// its LocalDumps entry. Reading BinPath creates InstallPath\Bin when it is missing.
        /// </summary>
        private void ToStringUserModeApplicationCrashDumpCandidates(StringBuilder sb)
        {
            if (WinVer.IsWindows2008OrLater)
            {
                // Above Windows Server 2008, the registry may contain keys for specific binaries that are crashing (for recovery purpose)
                using (RegistryKey rootKey = Registry.LocalMachine.OpenSubKey(_userModeApplicationCrashDumpCandidateKey))
                {
                    if (rootKey == null)
                    {
                        sb.AppendLine(@"Warning: " + WinVer.WindowsOsName + " does not contain registry key: " + _userModeApplicationCrashDumpCandidateKey);
                    }
                    else
                    {
                        sb.AppendLine(@"Registry key: " + _userModeApplicationCrashDumpCandidateKey + @" (Subkeys: " + rootKey.SubKeyCount + @")");
                        foreach (string name in _userModeApplicationCrashDumpCandidates)
                        {
                            string path = System.IO.Path.Combine(BinPath, name);
                            if (System.IO.File.Exists(path))
                            {
                                using (RegistryKey subKey = rootKey.OpenSubKey(name))
                                {
                                    if ( subKey == null )
                                    {
                                        sb.AppendLine("Warning: " + name + " no user-mode application crash dump registry entry.");
                                    }
                                    else
                                    {
                                        DumpRegistryKey(sb, "  ", subKey);
                                    }
                                }
                            }
                            else
                            {
                                sb.AppendLine(name + " not on disk so no user-mode application crash dump registry entry.");
                            }
                        }
                    }
                }
            }
            else
            {
                sb.AppendLine(WinVer.WindowsOsName + " does not support registry key: " + _userModeApplicationCrashDumpCandidateKey);
            }
        }

        /// <summary>
        /// Reports process bitness from pointer size: 8 bytes in a 64-bit process, and 4 in a
        /// 32-bit one even on 64-bit Windows.
        /// </summary>
        public static bool IsRunningAs64Bit
        {
            get
            {
                return IntPtr.Size == 8;
            }
        }
        /// <summary>
        /// Besides formatting, building the report reads the registry and can create
        /// InstallPath\Bin through BinPath. Counts print as 0 and lists as empty unless the private
        /// readers have run.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Nimble Configuration Instance");
            sb.AppendLine("  Start");
            if (IsRunningAs64Bit)
            {
                sb.AppendLine("  Running as 64-bit.");
            }
            else
            {
                sb.AppendLine("  Running as 32-bit.");
            }
            sb.AppendLine("  " + WinVer.ToStringOS());
            ToStringUserModeApplicationCrashDumpCandidates(sb);
            sb.AppendLine("  Wait Interval in Msecs = " + this.WaitIntervalInMillisecs);
            sb.AppendLine("  Min Connection Count = " + this.MinConnectionCount);
            sb.AppendLine("  Max Connection Count VST = " + this.MaxConnectionCountVST);
            sb.AppendLine("  Max Connection Count GST = " + this.MaxConnectionCountGST);
            sb.AppendLine("  Install Path = " + this.InstallPath);
            sb.AppendLine("  Log Path = " + this.LogPath);
            sb.AppendLine("  Nimble Registry Key Name = " + NimbleRegistryKeyName);
            sb.AppendLine("  Nimble Registry Configuration Key Name = " + NimbleRegistryConfigurationKeyName);
            sb.AppendLine();
            sb.AppendLine("  Usable Interfaces");
            foreach (NetworkInterface ni in this.UsableHostInterfaces)
            {
                ToStringBuilder(sb, ni);
            }
            sb.AppendLine();
            sb.AppendLine("  NICs");
            foreach (NetworkInterface ni in this.NICs)
            {
                ToStringBuilder(sb, ni);
            }
            sb.AppendLine();
            sb.AppendLine("  Included Ips");
            ToStringBuilderIPs(sb, this.IncludedIps);
            sb.AppendLine();
            sb.AppendLine("  Excluded Ips");
            ToStringBuilderIPs(sb, this.ExcludedIps);
            sb.AppendLine("  End");
            return sb.ToString();
        }
        #endregion // End ToString
    }

}
