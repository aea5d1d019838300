/*
 * Reads, repairs and persists host settings for iSCSI connection handling: connection-count
 * limits, wait intervals, excluded IP addresses, install and log paths, and header and data digest
 * policies. The constructor stores a DataIssues mode and snapshots the active network interfaces.
 * It then reads the Connections and Configuration subkeys under NimbleRegistryKeyName in
 * HKEY_LOCAL_MACHINE, and finally loads the global digest flags from the registry and per-target
 * policies from an XML file under %ProgramData%. Each Construct step validates what it read and,
 * depending on the mode, writes defaults back through Set, keeps defaults only in memory, or
 * rethrows NWTConfigurationIssueException. UpdateTargetSpecificPolicyDictionary and
 * CleanUpTargetDigestPolicy change per-target policies under a lock on the dictionary and rewrite
 * the whole XML file, while static helpers read other registry values, manage Windows Error
 * Reporting local-dump keys and forward operating-system version checks to WinVer.
 */
using Alvivia.Common.Exceptions;
using Alvivia.Common.Helpers;
using Alvivia.Common.Logging;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.XPath;


namespace Alvivia.Common.Configuration
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets PolicyInjection.Create, used by Create, hand back an
    /// intercepting proxy; calling the public constructor directly gives an unwrapped instance. The
    /// constructor fills in all instance state once, and afterwards it changes only through the
    /// setters and the digest policy methods.
    /// </summary>
    public class ApplicationData : System.MarshalByRefObject
    {
        #region Enums, Delegates

        /// <summary>
        /// The CrashDumpEnabled parameter can take the following values:
        /// 0 - no debugging information; 
        /// 1 (complete memory dump), 
        /// 2 (kernel memory dump), or 
        /// 3 (small memory dump). 
        /// If CrashDumpEnabled is 1, 2, or 3, Windows is configured to write the relevant debugging information to
        /// the file specified in the DumpFile parameter. 
        /// The default value is 1. 
        /// CrashDumpEnabled is supported on Windows 2000, Windows Server 2003, and Windows XP.
        /// </summary>
        private enum CrashDumpEnabled
        {
            None = 0,
            CompleteMemoryDump,
            KernelMemoryDUmp,
            SmallMemoryDUmp
        }

        //
        // DataIssues
        //
        // FixDataIfMissing - Will create registry keys and values if needed. This is a safe way to use when software is started without going
        //  through the installation process.
        // UseDefaultDataIfMissing - Will use default values if keys or values are missing.
        // ThrowAnError - Throws an exception if there are any configuration issues.
        public enum DataIssues
        {
            /// <summary>
            /// FixDataIfMissing is the only mode in which GetNimbleRootRegistryKey and GetChildKey
            /// create absent registry keys. Under the other two modes those helpers throw, and each
            /// Construct step then either turns the exception into in-memory defaults or passes it
            /// on.
            /// </summary>
            FixDataIfMissing,
            UseDefaultDataIfMissing,
            ThrowAnError
        }

        /// <summary>
        /// https://msdn.microsoft.com/en-us/library/windows/desktop/bb787181(v=vs.85).aspx Creating Dump Files.
        /// </summary>
        private enum DumpType
        {
            CustomDump,
            MiniDump,
            /// <summary>
            /// Members take 0, 1 and 2 in declaration order; AddUserModeFullDumps writes
            /// (int)FullDump, which is 2, as the DumpType DWORD of each per-application local-dump
            /// subkey.
            /// </summary>
            FullDump
        }

        /// <summary>
        /// Set receives GetNcmNcsRegistryKey or GetConfigurationRegistryKey through this delegate
        /// and calls it with the current _dataIssues, so one write path serves both subkeys and
        /// follows the same create-or-throw rule.
        /// </summary>
        private delegate RegistryKey GetRegistryKey(DataIssues dataIssues);

        /// <summary> Flags of the global iSCSI digest policy stored in the registry. </summary>
        [Flags]
        private enum ISCSIGlobalDigestPolicyEnum
        {
            None = 0,
            HeaderDigest = 1,
            /// <summary>
            /// The bits combine, so a stored DWORD of 3 means both header and data digests;
            /// WriteGlobalDigestPolicyToRegistry builds that value and
            /// ReadGlobalDigestPolicyFromRegistry splits it again with HasFlag.
            /// </summary>
            DataDigest = 2
        }

        #endregion

        #region Statics, Constants, Readonly

        /// <summary> The installed software location. </summary>

        public static string ExecutablePath
        {
            get
            {
                // GetExecutingAssembly names the assembly holding this code, so the result is the
                // folder this library was loaded from, which need not be the folder of the
                // process's entry executable. ConstructInstallPath compares it with the install
                // path plus Bin and uses its parent as a fallback install path.
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }

        private const string WindowsMemoryDumpRegistryKeyName = "System\\CurrentControlSet\\Control\\CrashControl";
        private const string CrashDumpEnabledRegistryKeyName = "CrashDumpEnabled";
        /// <summary>
        /// Read by GetDefaultLogPath; when the variable is set, the log folder is built beneath it
        /// rather than beneath the registry install path.
        /// </summary>
        private const string ProgramDataEnvironmentVariableName = "ProgramData";
        /// <summary>
        /// Inserted between a root folder and the Logs folder by AppendLogPath and
        /// GetDefaultLogPath, so those log folders sit one level below this company folder.
        /// </summary>
        private const string CompanyName = "PelreRix";

        private const string WindowsErrorReportingRegistryKeyName = "SOFTWARE\\Microsoft\\Windows\\Windows Error Reporting";
        private const string LocalDumpsRegistryKeyName = "LocalDumps";
        /// <summary>
        /// Relative to HKEY_LOCAL_MACHINE this is the Windows Error Reporting LocalDumps key; each
        /// executable name below gets its own subkey there, which scopes dump settings to that one
        /// application.
        /// </summary>
        private static readonly string _userModeApplicationCrashDumpCandidateKey = Path.Combine(WindowsErrorReportingRegistryKeyName, LocalDumpsRegistryKeyName);
        /// <summary>
        /// AddUserModeFullDumps, RemoveUserModeFullDumps and
        /// ToStringUserModeApplicationCrashDumpCandidates all walk this array, so adding a name
        /// here enrolls that executable in all three.
        /// </summary>
        private static readonly string[] UserModeApplicationCrashDumpCandidates =
            new string[] { "Nimble.VssProvider.exe", "Nimble.VssRequestor.exe"};

        /// <summary>
        /// Mutable static fallback returned by GetCSharpRestSDKConfiguration when the GmdRestPort
        /// value is absent or zero; changing it at run time changes that fallback for every later
        /// call.
        /// </summary>
        public static ushort GMD_REST_PORT = 5392;
        public static readonly string[] DefaultHostIpAddrsList = new string[0];

        /// <summary>
        /// GetNimbleRootRegistryKey opens this key under HKEY_LOCAL_MACHINE with write access, so
        /// building an instance requires rights to open the key writable even when it only reads
        /// settings.
        /// </summary>
        public const string NimbleRegistryKeyName = "SOFTWARE\\PelreRix";
        /// <summary>
        /// Subkey of the root holding the connection counts, wait intervals, excluded IPs and iSCSI
        /// working-connection cap that ConstructConnectionValues reads.
        /// </summary>
        private const string NcmNcsRegistryKeyName = "Connections";
        private const string DefaultBinFileFolder = "Bin";
        private const string DefaultLogFileFolder = "Logs";

        /// <summary>
        /// Subkey of the root holding Path, Logs, the global digest flags, the volume arrival
        /// timeout and the REST client settings.
        /// </summary>
        public const string ConfigurationRegistryKeyName = "Configuration";
        private const string ConfigurationLogValueName = "Logs";
        private const string ConfigurationPathValueName = "Path";

        /// <summary>
        /// Stored as a multi-string value; ConstructExcludedIps casts it to string[] and Set writes
        /// a List&lt;string&gt; back as an array.
        /// </summary>
        private const string ExcludedIpRegistryKeyName = "ExcludedIps";
        
        #region Max & Min connection count support

        private const string MaxConnectionsRegistryKeyNameVST = "MaxConnectionsPerTarget";
        private const string MaxConnectionsRegistryKeyNameGST = "MaxConnectionsPerTargetGST";
        private const string MinConnectionsRegistryKeyName = "MinConnectionsPerTarget";

        #endregion

        /// <summary>
        /// The three names below are values in the Connections subkey; the first caps iSCSI working
        /// connections and the other two are intervals in milliseconds.
        /// </summary>
        private const string MaxWorkingIscsiConnectionsRegistryKeyName = "MaxWorkingIscsiConnections";
        private const string WaitIntervalInMillisecondsRegistryKeyName = "WaitIntervalInMilliseconds";
        private const string WaitIntervalIPChangeRegistryKeyName = "WaitIntervalIPChange";

        /// <summary>
        /// Notes for DumpType:
        /// 0 = custom dump
        /// 1 = minidump
        /// 2 = full dump
        /// 
        /// Notes for DumpCount:
        /// Count of total number process dumps to keep in the given directory.
        /// After this number, new dump will overwrite the oldest dump files
        /// in the given DumpFolder .
        /// 
        /// Notes on DumpFolder:
        /// Folder padth where dump files must be created. Folders in the path
        /// should be created in advance, this path cannot be created on demand.
        /// </summary>
        private const string DumpFolderValueName = "DumpFolder";  // The path for storing process dump files.
        private const string DumpCountValueName = "DumpCount";    // Number of maintained process dump files.
        private const string DumpTypeValueName = "DumpType";     // The type of process dump to be created.

        // The filter params for iscsi target digest settings
        private const string DEFAULT_ISCSI_DIGEST_DIR_PATH = @"%ProgramData%\PelreRix";
        private const string NimbleISCSIDigestSettingFileName = @"NimbleISCSIDigestSettings.xml";
        private const string NimbleSettingsElementName = "NimbleSettings";
        private const string DigestPoliciesElementName = "DigestPolicies";
        public const string DigestPolicyElementName = "DigestPolicy";
        public const string GlobalDigestPolicyName = "GlobalDigestPolicy";
        public const string HeaderDigestsAttributeName = "HeaderDigests";
        public const string DataDigestsAttributeName = "DataDigests";
        /// <summary>
        /// Besides the DumpCount written for each local-dump key, this 10 also bounds the number of
        /// attempts in the digest settings read and write loops.
        /// </summary>
        private const int DumpCountValueDefault = 10; // 10 process dump files existing on disk at any point in time. Overwrite the oldest dump file

        /// <summary>
        /// DWORD of ISCSIGlobalDigestPolicyEnum flags under the Configuration key; when it is
        /// absent, ReadGlobalDigestPolicyFromRegistry yields no global policy.
        /// </summary>
        private const string GlobalDigestPolicyRegKeyName = "ISCSIGlobalDigestPolicy";

        /// <summary>
        /// GetCSharpRestSDKConfiguration reads all six values below from the Configuration key, and
        /// each falls back to its default when absent.
        /// </summary>
        private const string GmdRestPortKey = @"GmdRestPort";
        private const string SSLTrustCertificateKey = @"SSLTrustCertificate";
        private const string RestSharpTimeoutKey = @"RestSharpTimeout";
        private const string RestSharpReadWriteTimeoutKey = @"RestSharpReadWriteTimeout";
        private const string RESTDebugEnabledKey = @"RESTDebugEnabled";
        private const string RESTTraceEnabledKey = @"RESTTraceEnabled";

        // The environment variable for defined log dir
        private const string NimbleLogsDirEnvironmentVariableName = "NIMBLELOGSDIR";

        /// <summary>
        /// Check Connected Volume Timeout Value
        /// </summary>
        private const int DEFAULT_CHECK_CONNECTED_VOLUME_TIMEOUT_MSEC = 5 * 60 * 1000;   //default to 5 minutes
        /// <summary>
        /// Stored in seconds; GetVolumeArrivalTimeoutMSec multiplies it by 1000, while the default
        /// above is already in milliseconds.
        /// </summary>
        private const string VolumeArrivalTimeoutValueName = "VolumeArrivalTimeoutSec";

        #endregion

        #region public const declaration


        /// <summary> Key value not set. </summary>

        public const int KeyValueNotSet = -1;

        /// <summary> Minimum MinConnections value must be between MinumMinConnections and DefaultMaxConnections. </summary>

        public const int MinimumMinConnections = 2;

        /// <summary> Maximum MaxConnections value, can be greater than MaxParallelConnections since there are some limits. </summary>

        public const int MaximumMaxConnections = 32;

        /// <summary> Minimum MaxConnections must be greater than MinimumMinConnections. </summary>

        public const int MinimumMaxConnections = 2;

        /// <summary> Default VST max connections. </summary>

        public const int DefaultMaxConnectionsVST = 8;

        /// <summary> Default GST max connections. </summary>

        public const int DefaultMaxConnectionsGST = 32;

        /// <summary> Default min connections. </summary>

        public const int DefaultMinConnections = 2;

        /// <summary> The default maximum iscsi connections. </summary>

        private const int DefaultMaxWorkingIscsiConnections = 250;

        /// <summary> MaximumMaxWaitIntervalMilliseconds. </summary>

        public const int MaximumWaitIntervalMilliseconds = 1000 * 60 * 10;  // 10 minutes.

        /// <summary> The minimum wait interval milliseconds. </summary>

        public const int MinimumWaitIntervalMilliseconds = 1000 * 10; // 10 seconds.

        /// <summary> The default wait interval milliseconds. May need to be changed for testing</summary>

        public const int DefaultWaitIntervalMilliseconds = 1000 * 60 * 3; // 3 minutes.

        /// <summary> The default wait interval after an IP change in milliseconds.</summary>
        public const int DefaultWaitIntervalIPChange = 1000 * 10; // 10 seconds.

        /// <summary> Default cores file folder. </summary>

        private const string _defaultCoresFileFolder = "Cores";

        #endregion

        #region Member Fields

        /// <summary> The install path. </summary>

        private string _installPath;

        #endregion

        #region Instance Members

        /// <summary>
        /// Set once in the constructor before any registry access, because Set, the InstallPath
        /// setter, BinPath and each Construct step branch on it.
        /// </summary>
        private ApplicationData.DataIssues _dataIssues;
        /// <summary>
        /// Null when the registry holds no digest flags; GetDigestSettings then reports found only
        /// for targets present in the dictionary.
        /// </summary>
        private DigestPolicy _globalDigestPolicy;

        /// <summary>
        /// These start at the public defaults; ConstructRegistryMaxAndMinConnections and
        /// ConstructRegistryWaitIntervalInMilliseconds overwrite them with validated registry
        /// values or defaults.
        /// </summary>
        private int _maxConnectionCountVST = DefaultMaxConnectionsVST;
        private int _maxConnectionCountGST = DefaultMaxConnectionsGST;
        private int _minConnectionCount = DefaultMinConnections;
        private int _waitIntervalInMilliseconds = DefaultWaitIntervalMilliseconds;
        /// <summary>
        /// DeserializeNimbleSettings and its reset path each assign a fresh dictionary, and
        /// UpdateTargetSpecificPolicyDictionary and CleanUpTargetDigestPolicy lock on this object,
        /// so replacing it after construction would change which object those locks use.
        /// </summary>
        private Dictionary<string, DigestPolicy> _targetDigestPolicyDictionary = new Dictionary<string, DigestPolicy>();

        /// <summary>Gets or sets the global digest policy.</summary>
        /// <value>The global digest policy.</value>
        public DigestPolicy GlobalDigestPolicy { get {return this._globalDigestPolicy;} set {this._globalDigestPolicy = value;}}

        /// <summary>Gets the target digest policy dictionary.</summary>
        /// <value>The target digest policy dictionary.</value>
        
        public Dictionary<string, DigestPolicy> TargetDigestPolicyDictionary
        {
            get
            {
                // Returns the live dictionary, not a copy; a caller that changes it directly skips
                // the lock and the file rewrite done by UpdateTargetSpecificPolicyDictionary.
                return _targetDigestPolicyDictionary;
            }
        }

        #region All host network cards

        /// <summary>
        /// The constructor takes this snapshot before reading the registry, so
        /// ValidateExcludedIpsFormat can compare excluded addresses against it. It is not refreshed
        /// later, unlike IncludedIps, which queries the interfaces on each read.
        /// </summary>
        private List<NetworkInterface> _nics = new List<NetworkInterface>();

        /// <summary>
        /// All network cards.
        /// </summary>

        public IEnumerable<NetworkInterface> NICs
        {
            get
            {
                return _nics;
            }
        }

        #endregion

        #region Host interfaces for iSCSI data connections.

        /// <summary>
        /// Rebuilt by ConstructUsableHostInterfaces from its own GetNics call, with every interface
        /// whose first address is excluded removed.
        /// </summary>
        private List<NetworkInterface> _usableHostInterfaces = new List<NetworkInterface>();

        /// <summary> All network cards we can use for data traffic. </summary>

        public IEnumerable<NetworkInterface> UsableHostInterfaces
        {
            get
            {
                return _usableHostInterfaces;
            }
        }

        /// <summary>
        /// Usable host interface addresses.
        /// </summary>

        public List<string> UsableHostInterfaceIps
        {
            get
            {
                // Computed on each read from the stored list, one string per interface; the string
                // is empty for an interface with no address other than IPv6 link-local ones.
                return GetIps(_usableHostInterfaces);
            }
        }

        #endregion

        /// <summary> Sets the value and if there are issues store defaults. </summary>

        private T Set<T>(GetRegistryKey getRegistryKey, string valueName, T value)
        {
            // Opening the key with the current _dataIssues means a missing Connections or
            // Configuration key is created under FixDataIfMissing and throws otherwise; the using
            // block closes the handle after the single write.
            using (RegistryKey key = getRegistryKey(_dataIssues))
            {
                // A List<string> is written as a string[], which the registry stores as a
                // multi-string. Any other T goes to SetValue as is, so an int becomes a DWORD and
                // a string becomes a plain string value.
                List<string> asString = value as List<string>;
                if (asString == null)
                {
                    key.SetValue(valueName, value);
                }
                else
                {
                    key.SetValue(valueName, asString.ToArray());
                }
            }

            // Returning the same value lets each setter assign its field only after the registry
            // write has succeeded; if the write throws, the field keeps its old value.
            return value;
        }

        #region MaxConnectionCount

        /// <summary>
        /// How many connections is allowed for VST targets.
        /// </summary>

        public int MaxConnectionCountVST
        {
            get
            {
                return _maxConnectionCountVST;
            }

            set
            {
                // Writes the registry value first and then stores it in the field. No range check
                // is made here; ValidatedMaxConnectionCount and ValidateMinAndMaxConnectionCount
                // hold the allowed range of 2 to 32.
                _maxConnectionCountVST = Set<int>(GetNcmNcsRegistryKey, MaxConnectionsRegistryKeyNameVST, value);
            }
        }

        /// <summary>
        /// How many connections is allowed for GST targets.
        /// </summary>

        public int MaxConnectionCountGST
        {
            get
            {
                return _maxConnectionCountGST;
            }

            set
            {
                _maxConnectionCountGST = Set<int>(GetNcmNcsRegistryKey, MaxConnectionsRegistryKeyNameGST, value);
            }
        }
        #endregion

        #region MinConnectionCount

        /// <summary>
        /// How many connections is allowed
        /// </summary>

        public int MinConnectionCount
        {
            get
            {
                return _minConnectionCount;
            }

            set
            {
                // Same write-then-store pattern; ConstructRegistryMaxAndMinConnections calls this
                // setter to persist corrected values.
                _minConnectionCount = Set<int>(GetNcmNcsRegistryKey, MinConnectionsRegistryKeyName, value);
            }
        }

        #endregion

        #region WaitIntervalInMilliseconds

        /// <summary>
        /// The wait interval in milliseconds.
        /// </summary>

        public int WaitIntervalInMilliseconds
        {
            get
            {
                return _waitIntervalInMilliseconds;
            }

            set
            {
                // The FixDataIfMissing branch of ConstructRegistryWaitIntervalInMilliseconds also
                // uses this setter to write the 3-minute default back to the registry.
                _waitIntervalInMilliseconds = Set<int>(GetNcmNcsRegistryKey, WaitIntervalInMillisecondsRegistryKeyName, value);
            }
        }
        #endregion

        #region WaitIntervalIPChange

        /// <summary>
        /// The wait interval after an IP change.
        /// </summary>

        private int _WaitIntervalIPChange = DefaultWaitIntervalIPChange; // Default is 10 secs.

        /// <summary>
        /// Read-only. Its value comes only from the WaitIntervalIPChange registry value, read
        /// during ConstructRegistryWaitIntervalInMilliseconds and taken as is without a range
        /// check. It stays at 10 seconds when that read is skipped because the main interval failed
        /// validation.
        /// </summary>
        public int WaitIntervalIPChange
        {
            get
            {
                return _WaitIntervalIPChange;
            }
        }
        #endregion

        #region MaxWorkingIscsiConnections

        /// <summary>
        /// Starts at 250, which is also the highest value ValidateMaxIscsiWorkingConnections
        /// accepts.
        /// </summary>
        private int _maxWorkingIscsiConnections = DefaultMaxWorkingIscsiConnections;

        /// <summary>
        /// The maximum iscsi connections.
        /// </summary>

        public int MaxWorkingIscsiConnections
        {
            get
            {
                return _maxWorkingIscsiConnections;
            }

            internal set
            {
                // The internal setter writes the registry first;
                // ConstructMaxIscsiWorkingConnections uses it to persist the default of 250 when
                // repairing.
                _maxWorkingIscsiConnections = Set<int>(GetNcmNcsRegistryKey, MaxWorkingIscsiConnectionsRegistryKeyName, value);
            }
        }

        #endregion

        #region Included ips.

        /// <summary>
        /// Ip addresses included.
        /// </summary>

        public IEnumerable<string> IncludedIps
        {
            get
            {
                List<string> included = new List<string>();
                foreach (string ip in GetNicsIps())
                {
                    // Each interface contributes only its first non-link-local address, so an
                    // exclusion that matches a second address on an interface has no effect here.
                    if (!_excludedIps.Contains(ip)) { included.Add(ip); }
                }

                return included;
            }
        }

        /// <summary>
        /// Holds addresses exactly as validated from the registry, in registry order, duplicates
        /// included.
        /// </summary>
        private List<string> _excludedIps = new List<string>();

        /// <summary>
        /// Ip addresses excluded.
        /// </summary>

        public IEnumerable<string> ExcludedIps
        {
            get
            {
                return _excludedIps;
            }

            internal set
            {
                // Copies the input into a new list, writes it as a multi-string and stores the
                // copy. It does not validate the addresses and does not rebuild the usable
                // interface list, which only ConstructConnectionValues does.
                _excludedIps = Set(GetNcmNcsRegistryKey, ExcludedIpRegistryKeyName, new List<string>(value));
            }
        }

        #endregion

        #region Path

        /// <summary>
        /// Install path for the ivmrg software. You would think this is the install.
        /// But it can be where you entend the software to be installed and where
        /// the software is executed from.
        /// </summary>

        public string InstallPath
        {
            get
            {
                return _installPath;
            }

            private set
            {
                // The registry value is written before the folder check, so under ThrowAnError the
                // new path is already stored when the exception is raised. Under
                // UseDefaultDataIfMissing a missing folder is accepted without any action.
                _installPath = Set<string>(GetConfigurationRegistryKey, ConfigurationPathValueName, value);
                if (!Directory.Exists(_installPath))
                {
                    switch (_dataIssues)
                    {
                        case DataIssues.FixDataIfMissing:
                            Directory.CreateDirectory(_installPath);
                            break;
                        case DataIssues.ThrowAnError:
                            throw new NWTException(
                                "Install path folder does not exist: " + _installPath);
                    }
                }
            }
        }

        public static string AppendLogPath(string rootFolder)
        {
            string path = Path.Combine(rootFolder, CompanyName);
            path = Path.Combine(path, DefaultLogFileFolder);
            // Creates the folder as a side effect. For example, a root of C:\Data gives
            // C:\Data\PelreRix\Logs.
            if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }
            return path;
        }

        public static void Initialize()
        {
            // Used just for instantiate the static class and have the static constructor called
        }

        /// <summary>
        /// Empty until ConstructLogPath, or one of the default-path branches, assigns it.
        /// </summary>
        private string _logPath = string.Empty;

        public string LogPath
        {
            get
            {
                return _logPath;
            }

            private set
            {
                // Writes the Logs value through Set; unlike InstallPath, no folder is checked or
                // created.
                _logPath = Set<string>(GetConfigurationRegistryKey, ConfigurationLogValueName, value);
            }
        }

        public string BinPath()
        {
            // As in the InstallPath setter, a missing folder is created only under
            // FixDataIfMissing, raised under ThrowAnError and returned as is under
            // UseDefaultDataIfMissing. ToStringUserModeApplicationCrashDumpCandidates calls this
            // method, so producing that report can also create the folder or throw.
            string binPath = Path.Combine(InstallPath, DefaultBinFileFolder);
            if (!Directory.Exists(binPath))
            {
                switch (_dataIssues)
                {
                    case DataIssues.FixDataIfMissing:
                        Directory.CreateDirectory(binPath);
                        break;
                    case DataIssues.ThrowAnError:
                        throw new NWTException(
                            "Bin folder does not exist: " + binPath);
                }
            }

            return binPath;
        }

        public static string AppendCorePath(string baseDirectory)
        {
            // Cores sit inside the log folder, for example root\PelreRix\Logs\Cores, and both
            // levels are created if absent.
            string path = Path.Combine(AppendLogPath(baseDirectory), _defaultCoresFileFolder);
            if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }
            return path;
        }

        public string CoresPath
        {
            get
            {
                // Calls AppendCorePath on each read, so reading this property creates the company,
                // Logs and Cores folders under InstallPath when they are missing;
                // AddUserModeFullDumps stores the result as the dump folder.
                return AppendCorePath(InstallPath);
            }
        }

        #endregion

        #endregion

        #region Constructors

        public static ApplicationData Create(ApplicationData.DataIssues dataIssues)
        {
            // Passes the mode as the single constructor argument; the Policy Injection Application
            // Block builds the returned object instead of a direct new.
            return PolicyInjection.Create<ApplicationData>(new object[] { dataIssues });
        }

        public ApplicationData(ApplicationData.DataIssues dataIssues)
        {
            // Must come first, since ConstructRegistrySettings, Set and DeserializeNimbleSettings
            // all read the mode.
            this._dataIssues = dataIssues;
            // Taken before the registry is read, so the excluded-IP check in
            // ValidateExcludedIpsFormat has host addresses to compare against.
            _nics = GetNics();
            // An exception rethrown from here aborts construction before any digest settings are
            // loaded.
            ConstructRegistrySettings();
            DeserializeNimbleSettings(); // Must be after '_dataIssues = dataIssues;'
        }

        #endregion

        #region static methods

        private static string ErrorMessageRegistryPathNotFound(string keyName)
        {
            // The method itself throws NWTConfigurationIssueException, with a message naming the
            // key, and never returns, so that exception is what surfaces at every call site.
            string error = "Registry path not found: " + keyName;
            throw new NWTConfigurationIssueException(error);
        }

        private static RegistryKey GetChildKey(RegistryKey parentKey, string keyName, DataIssues dataIssues)
        {
            // Opens the child writable. Under FixDataIfMissing a missing child is created; in
            // every other mode the missing key raises NWTConfigurationIssueException. The caller
            // owns the returned key and must dispose it.
            RegistryKey key = parentKey.OpenSubKey(keyName, true);
            if (key == null)
            {
                switch (dataIssues)
                {
                    case DataIssues.FixDataIfMissing:
                        key = parentKey.CreateSubKey(keyName);
                        break;
                    default:
                        throw new NWTConfigurationIssueException(ErrorMessageRegistryPathNotFound(keyName));
                }
            }

            return key;
        }

        private static RegistryKey GetNimbleRootRegistryKey(DataIssues dataIssues)
        {
            // Same create-or-throw rule as GetChildKey, applied to the root key under
            // HKEY_LOCAL_MACHINE; callers dispose the returned key.
            RegistryKey rootKey = Registry.LocalMachine.OpenSubKey(NimbleRegistryKeyName, true);
            if (rootKey == null)
            {
                switch (dataIssues)
                {
                    case DataIssues.FixDataIfMissing:
                        rootKey = Registry.LocalMachine.CreateSubKey(NimbleRegistryKeyName);
                        break;
                    default:
                        throw new NWTConfigurationIssueException(ErrorMessageRegistryPathNotFound(NimbleRegistryKeyName));
                }
            }

            return rootKey;
        }

        #endregion

        #region Methods

        public static string GetLogPath()
        {
            string logPath = string.Empty;
            // Static and read-only: it opens the keys without write access, never creates them and
            // has no fallback, so a missing root key, Configuration key or Logs value each raises
            // NWTConfigurationIssueException. GetDefaultLogPath is the fallback-based alternative.
            using (RegistryKey rootKey = Registry.LocalMachine.OpenSubKey(NimbleRegistryKeyName))
            {
                if (rootKey == null)
                {
                    throw new NWTConfigurationIssueException(ErrorMessageRegistryPathNotFound(NimbleRegistryKeyName));
                }
                else
                {
                    using (RegistryKey configuration = rootKey.OpenSubKey(ConfigurationRegistryKeyName))
                    {
                        if (configuration == null)
                        {
                            throw new NWTConfigurationIssueException(
                                ErrorMessageRegistryPathNotFound(Path.Combine(NimbleRegistryKeyName, ConfigurationRegistryKeyName)));
                        }
                        else
                        {
                            // An absent value comes back as the empty-string default and is
                            // rejected by the check below.
                            logPath = (string)configuration.GetValue(ConfigurationLogValueName, string.Empty);
                            if (string.IsNullOrEmpty(logPath))
                            {
                                throw new NWTConfigurationIssueException("Log path not found: " + ConfigurationLogValueName + ".");
                            }
                        }
                    }
                }
            }

            return logPath;
        }

        protected int ValidatedMinConnectionCount(int minConnectionCount, out string message)
        {
            // The result is always within 2 to 32, and message is non-null exactly when the input
            // was changed; callers log the message or turn it into an exception.
            int validatedValue = minConnectionCount;
            message = null;

            // The not-set sentinel is tested first; -1 would also fail the lower-bound test below,
            // but it gets its own message here.
            if (minConnectionCount == KeyValueNotSet)
            {
                validatedValue = ApplicationData.MinimumMinConnections;
                message = string.Format(
                    "MinConnectionCount not specified in the registry. " +
                    "Defaulting to {0}",
                    validatedValue);
            }
            else if (minConnectionCount > MaximumMaxConnections)
            {
                // Values above MaximumMaxConnections, for example 40, are replaced by
                // DefaultMinConnections, which is 2.
                validatedValue = ApplicationData.DefaultMinConnections;
                message = string.Format(
                    "Minimum connection count ({0}) must be less than maximum " +
                    "connection count ({1}). Defaulting to {2}",
                    minConnectionCount,
                    ApplicationData.MaximumMaxConnections,
                    validatedValue);
            }
            else if (minConnectionCount < ApplicationData.MinimumMinConnections)
            {
                // Values 0 and 1, and any negative other than -1, also end at 2; in-range values
                // such as 4 pass through unchanged with message left null.
                validatedValue = ApplicationData.DefaultMinConnections;
                message = string.Format(
                    "Minimum connection value count ({0}) must be greater than or equal to {1}.",
                    minConnectionCount, validatedValue);
            }

            return validatedValue;
        }

        protected int ValidatedMaxConnectionCount(int maxConnectionCount, bool bGST, out string message)
        {
            int validatedValue = maxConnectionCount;
            // VST and GST share the range checks but differ in default: 8 for VST and 32 for GST.
            int iDefMaxConnections = (bGST) ? DefaultMaxConnectionsGST : DefaultMaxConnectionsVST;
                
            message = null;

            // -1 means the registry value is absent, because the caller passes that sentinel as
            // the GetValue default.
            if (maxConnectionCount == KeyValueNotSet)
            {
                validatedValue = iDefMaxConnections;
                message = string.Format(
                    "MaxConnectionCount not specified in the registry. " +
                    "Defaulting to {0}",
                    validatedValue);
            }
            else if (maxConnectionCount < ApplicationData.MinimumMaxConnections)
            {
                // Values below MinimumMaxConnections fall back to the type's default rather than
                // being raised to the minimum, so a VST value of 1 becomes 8.
                validatedValue = iDefMaxConnections;
                message = string.Format(
                    "Maximum connection count ({0}) must be less than maximum " +
                    "connection count ({1}). Defaulting to {2}",
                    maxConnectionCount,
                    iDefMaxConnections,
                    validatedValue);
            }
            else if (maxConnectionCount > ApplicationData.MaximumMaxConnections)
            {
                // Values that are too large are clamped instead: a GST value of 50 becomes 32, and
                // in-range values such as 16 are returned with message null.
                validatedValue = ApplicationData.MaximumMaxConnections;
                message = string.Format(
                    "Maximum connection count value ({0}) must be less than or " +
                    "equal to {1}. Setting to {2}",
                    maxConnectionCount,
                    ApplicationData.MaximumMaxConnections,
                    validatedValue);
            }

            return validatedValue;
        }

        /// <summary>
        /// Resets the fields only, with no registry writes; MinimumMinConnections and
        /// DefaultMinConnections are both 2, so the minimum matches the other default paths.
        /// </summary>
        private void UseDefaultMinMaxConnectionCount()
        {
            _maxConnectionCountVST = DefaultMaxConnectionsVST;
            _maxConnectionCountGST = DefaultMaxConnectionsGST;
            _minConnectionCount = ApplicationData.MinimumMinConnections;
        }

        private void ConstructRegistryMaxAndMinConnections(RegistryKey key)
        {
            // The unboxing casts need DWORD values; absent values come back as the boxed -1
            // default and reach the validators as not set.
            int uncheckedMinConnectionCount = (int)key.GetValue(MinConnectionsRegistryKeyName, KeyValueNotSet);
            int uncheckedMaxConnectionCountVST = (int)key.GetValue(MaxConnectionsRegistryKeyNameVST, KeyValueNotSet);
            int uncheckedMaxConnectionCountGST = (int) key.GetValue(MaxConnectionsRegistryKeyNameGST, KeyValueNotSet);
            string message;

            int checkedMinConnectionCount = ValidatedMinConnectionCount(uncheckedMinConnectionCount, out message);
            // Writes back when the validated value differs from either the current property or the
            // raw registry value. A missing value, raw -1 validated to 2, therefore gets 2 written
            // to the registry even though the property already holds 2. This write happens under
            // every DataIssues mode.
            if ((MinConnectionCount != checkedMinConnectionCount) || (uncheckedMinConnectionCount != checkedMinConnectionCount))
            {
                MinConnectionCount = checkedMinConnectionCount;
            }

            // message is reused across the three checks, so each warning must be logged before the
            // next validator overwrites it.
            if (message != null)
            {
                string log = string.Format("Fixed configuration information due to: {0}.", message);
                Logging.Log.Warning(log);
            }

            int checkedMaxConnectionCountVST = ValidatedMaxConnectionCount(uncheckedMaxConnectionCountVST, false, out message);
            if ((MaxConnectionCountVST != checkedMaxConnectionCountVST) || (uncheckedMaxConnectionCountVST != checkedMaxConnectionCountVST))
            {
                MaxConnectionCountVST = checkedMaxConnectionCountVST;
            }

            if (message != null)
            {
                string log = string.Format("Fixed configuration information due to: {0}.", message);
                Logging.Log.Warning(log);
            }

            int checkedMaxConnectionCountGST = ValidatedMaxConnectionCount(uncheckedMaxConnectionCountGST, true, out message);
            if ((MaxConnectionCountGST != checkedMaxConnectionCountGST) || (uncheckedMaxConnectionCountGST != checkedMaxConnectionCountGST))
            {
                MaxConnectionCountGST = checkedMaxConnectionCountGST;
            }

            if (message != null)
            {
                string log = string.Format("Fixed configuration information due to: {0}.", message);
                Logging.Log.Warning(log);
            }

            // This cross-check runs after each value is individually valid. With min 10, VST 8 and
            // GST 32, 10 exceeds the smaller maximum 8, so all three are reset to 2, 8 and 32 and
            // written back through the setters.
            if (checkedMinConnectionCount > Math.Min(checkedMaxConnectionCountVST, checkedMaxConnectionCountGST))
            {
                string log = string.Format("Fixed configuration information due to Minumim Connection Count:{0} is greater than Maximum Connection Count: VST={1} GST={2}",
                    checkedMinConnectionCount, checkedMaxConnectionCountVST, checkedMaxConnectionCountGST);
                Logging.Log.Warning(log);
                MinConnectionCount = DefaultMinConnections;
                MaxConnectionCountVST = DefaultMaxConnectionsVST;
                MaxConnectionCountGST = DefaultMaxConnectionsGST;
                log = string.Format("Setting Minimum Connection Count:{0} and Maximum Connection Count:  VST={1} GST={2}",
                    MinConnectionCount, MaxConnectionCountVST, MaxConnectionCountGST);
                Logging.Log.Warning(log);

            }
        }

        protected void ValidateMinAndMaxConnectionCount(int minConnectionCount, int maxConnectionCount)
        {
            // The ranges are those ValidatedMinConnectionCount and ValidatedMaxConnectionCount repair;
            // here a value outside them, or a minimum above the maximum, is refused.
            string message;
            // Only the first failing check is reported: the maximum is checked only if the minimum
            // passed, and the ordering test runs only if both passed. The maximum is checked with
            // the VST default, and any message, including the not-set one for -1, becomes an
            // NWTConfigurationIssueException.
            ValidatedMinConnectionCount(minConnectionCount, out message);
            if (message == null)
            {
                ValidatedMaxConnectionCount(maxConnectionCount, false, out message);
            }
            // For example, min 6 with max 4 passes both range checks but fails here.
            if (message == null && minConnectionCount > maxConnectionCount)
            {
                message = string.Format(
                    "Minimum connection count ({0}) must be less than or equal to maximum connection count ({1}).",
                    minConnectionCount, maxConnectionCount);
            }
            if (message != null)
            {
                throw new NWTConfigurationIssueException(message);
            }
        }

        protected void ValidateWaitIntervalInMilliseconds(int waitIntervalInMilliseconds)
        {
            // -1 is treated as absent; otherwise the accepted range is 10000 to 600000 inclusive,
            // so 5000 and 700000 both throw while 180000 passes.
            if (waitIntervalInMilliseconds == KeyValueNotSet)
            {
                throw new NWTConfigurationIssueException(
                    string.Format("WaitIntervalInMilliseconds {0} not specified in the registry.",
                        WaitIntervalInMilliseconds));
            }
            else if (waitIntervalInMilliseconds < ApplicationData.MinimumWaitIntervalMilliseconds)
            {
                throw new NWTConfigurationIssueException(
                    string.Format("Wait interval milliseconds ({0}) must be greater than or equal to {1}.",
                        waitIntervalInMilliseconds, ApplicationData.MinimumWaitIntervalMilliseconds));
            }
            else if (waitIntervalInMilliseconds > ApplicationData.MaximumWaitIntervalMilliseconds)
            {
                throw new NWTConfigurationIssueException(
                    string.Format("Wait interval milliseconds ({0}) must be lessage than or equal to {1}.",
                        waitIntervalInMilliseconds, ApplicationData.MaximumWaitIntervalMilliseconds));
            }
        }

        private static string FixedToDefaultMessage(NWTConfigurationIssueException configurationIssueException)
        {
            // FixedToDefaultMessage and SetToDefaultMessage differ only in wording, marking
            // whether the default was written back or only used in memory; the exception is
            // formatted through its ToString.
            return string.Format("Fixed configuration information due to: {0}.", configurationIssueException);
        }

        private static string SetToDefaultMessage(NWTConfigurationIssueException configurationIssueException)
        {
            return string.Format("Using default data due to: {0}.", configurationIssueException);
        }

        private void UseDefaultWaitIntervalInMilliseconds()
        {
            _waitIntervalInMilliseconds = DefaultWaitIntervalMilliseconds;
        }

        private void ConstructRegistryWaitIntervalInMilliseconds(RegistryKey key)
        {
            try
            {
                // An absent value yields -1, which the validator rejects, so a missing value goes
                // through the same mode-dependent repair as an out-of-range one.
                int waitIntervalInMilliseconds = (int)key.GetValue(
                    WaitIntervalInMillisecondsRegistryKeyName,
                    ApplicationData.KeyValueNotSet);

                ValidateWaitIntervalInMilliseconds(waitIntervalInMilliseconds);
                _waitIntervalInMilliseconds = waitIntervalInMilliseconds;
                // Read only after the main interval has validated; a missing value gives the
                // 10-second default, and a stored value is taken without range checks.
                _WaitIntervalIPChange = (int)key.GetValue(
                    WaitIntervalIPChangeRegistryKeyName,
                    ApplicationData.DefaultWaitIntervalIPChange);


            }
            catch (NWTConfigurationIssueException configurationIssueException)
            {
                // FixDataIfMissing logs the issue and writes the 3-minute default through the
                // property, ThrowAnError rethrows, and UseDefaultDataIfMissing only resets the
                // field. In all three branches the IP-change interval is not read.
                switch (_dataIssues)
                {
                    case DataIssues.FixDataIfMissing:
                        Log.Error(FixedToDefaultMessage(configurationIssueException));
                        WaitIntervalInMilliseconds = DefaultWaitIntervalMilliseconds;
                        break;
                    case DataIssues.ThrowAnError:
                        throw;
                    default:
                        Log.Error(SetToDefaultMessage(configurationIssueException));
                        UseDefaultWaitIntervalInMilliseconds();
                        break;
                }
            }
        }

        protected List<string> ValidateExcludedIpsFormat(string[] excludedIpsValue)
        {
            List<string> valueList = new List<string>();
            // Uses the NICs snapshot from construction, so the constructor must set _nics before
            // ConstructRegistrySettings runs.
            List<string> nicsIps = GetIps(NICs);

            // Remove empty entries
            List<string> values = new List<string>();
            if (excludedIpsValue != null)
            {
                foreach (string value in excludedIpsValue)
                {
                    // Blank and whitespace-only entries are dropped, but kept entries are stored
                    // without trimming.
                    if (!string.IsNullOrEmpty(value.Trim())) { values.Add(value); }
                }
            }

            foreach (string ip in values)
            {
                IPAddress ipAddress;
                // Any entry that does not parse as an address fails the whole list, which the
                // caller then replaces according to the mode.
                if (!IPAddress.TryParse(ip, out ipAddress))
                {
                    throw new NWTConfigurationIssueException(
                        string.Format("Invalid excluded IP Address specified (value = {0})", ip));
                }

                if (valueList.Contains(ip))
                {
                    Log.Warning("Duplicate excluded IP Address specified (value = {0})", ip);
                }

                // Do not fail this for the host could have crashed from loss of network during the operation.
                if (!nicsIps.Contains(ip))
                {
                    Log.Information("Excluded IP Address specified not associated with a host interface (value = {0})", ip);
                }
                // Addresses present on no host interface are kept as well.
                valueList.Add(ip);
            }

            return valueList;
        }

        private void UseDefaultIncludedIps()
        {
            // Clears exclusions in memory only, so every interface counts as usable when
            // ConstructUsableHostInterfaces next runs.
            _excludedIps = new List<string>();
        }

        public static string GetIpFromNetworkInterface(NetworkInterface networkInterface)
        {
            string ip = string.Empty;
            // Returns the first unicast address that is not IPv6 link-local, in the order the
            // adapter reports them; it may be an IPv4 or a global IPv6 address. An interface with
            // no such address yields an empty string.
            foreach (UnicastIPAddressInformation uipi in networkInterface.GetIPProperties().UnicastAddresses)
            {
                if (!uipi.Address.IsIPv6LinkLocal)
                {
                    ip = uipi.Address.ToString();
                    break;
                }
            }

            return ip;
        }

        protected void ValidateMaxIscsiWorkingConnections(int maxIscsiWorkingConnections)
        {
            // The accepted range is 0 to DefaultMaxWorkingIscsiConnections, which is 250,
            // inclusive, so the default also serves as the ceiling; -1 marks an absent value, and
            // 300 is rejected.
            if (maxIscsiWorkingConnections == KeyValueNotSet)
            {
                throw new NWTConfigurationIssueException(
                    string.Format("Maximum Iscsi Working Connections {0} not specified in the registry.",
                        MaxWorkingIscsiConnections));
            }
            else if (maxIscsiWorkingConnections < 0)
            {
                throw new NWTConfigurationIssueException(
                    string.Format("Maximum Iscsi Working Connections ({0}) must be greater than or equal to {1}.",
                        maxIscsiWorkingConnections, 0));
            }
            else if (maxIscsiWorkingConnections > DefaultMaxWorkingIscsiConnections)
            {
                throw new NWTConfigurationIssueException(
                    string.Format("Maximum Iscsi Working Connections ({0}) must be less than or equal to {1}.",
                        maxIscsiWorkingConnections, DefaultMaxWorkingIscsiConnections));
            }
        }

        private void ConstructMaxIscsiWorkingConnections(RegistryKey subKey)
        {
            try
            {
                // Same pattern as the wait interval: an absent value becomes -1, which the
                // validator rejects.
                int maxIscsiWorkingConnections = (int)subKey.GetValue(
                    MaxWorkingIscsiConnectionsRegistryKeyName,
                    ApplicationData.KeyValueNotSet);

                ValidateMaxIscsiWorkingConnections(maxIscsiWorkingConnections);
                _maxWorkingIscsiConnections = maxIscsiWorkingConnections;
            }
            catch (NWTConfigurationIssueException configurationIssueException)
            {
                // FixDataIfMissing writes 250 to the registry through the internal setter,
                // ThrowAnError rethrows, and the default branch only sets the field.
                switch (_dataIssues)
                {
                    case DataIssues.FixDataIfMissing:
                        Log.Error(FixedToDefaultMessage(configurationIssueException));
                        MaxWorkingIscsiConnections = DefaultMaxWorkingIscsiConnections;
                        break;
                    case DataIssues.ThrowAnError:
                        throw;
                    default:
                        Log.Error(SetToDefaultMessage(configurationIssueException));
                        UseDefaultMaxIscsiConnections();
                        break;
                }
            }
        }

        private void UseDefaultMaxIscsiConnections()
        {
            _maxWorkingIscsiConnections = DefaultMaxWorkingIscsiConnections;
        }

        private void ConstructUsableHostInterfaces()
        {
            // Uses its own GetNics query rather than the _nics snapshot.
            List<NetworkInterface> usableHostInterfaces = GetNics();
            // Walks backwards so RemoveAt does not shift entries not yet visited; only the first
            // address of each interface is compared with the exclusions.
            for (int i = usableHostInterfaces.Count - 1; i >= 0; i--)
            {
                NetworkInterface networkInterface = usableHostInterfaces[i];
                string ip = GetIpFromNetworkInterface(networkInterface);
                if (_excludedIps.Contains(ip))
                {
                    usableHostInterfaces.RemoveAt(i);
                }
            }

            _usableHostInterfaces = usableHostInterfaces;
        }

        protected void ConstructExcludedIps(RegistryKey key)
        {
            try
            {
                // An absent value gives null, which ValidateExcludedIpsFormat turns into an empty
                // list.
                string[] excludedIpsValue = (string[])key.GetValue(ExcludedIpRegistryKeyName, null);
                _excludedIps = ValidateExcludedIpsFormat(excludedIpsValue);
            }
            catch (NWTConfigurationIssueException configurationIssueException)
            {
                switch (_dataIssues)
                {
                    // Both FixDataIfMissing and the default branch only reset the in-memory list
                    // to empty; unlike the other repair branches, nothing is written to the
                    // registry.
                    case DataIssues.FixDataIfMissing:
                        Log.Error(FixedToDefaultMessage(configurationIssueException));
                        _excludedIps = new List<string>();
                        break;
                    case DataIssues.ThrowAnError:
                        throw;
                    default:
                        Log.Error(SetToDefaultMessage(configurationIssueException));
                        UseDefaultIncludedIps();
                        break;
                }
            }
        }

        private void ConstructInstallPath(RegistryKey key)
        {
            try
            {
                // A missing Path value and a Path pointing at a folder that does not exist are
                // both treated as configuration issues and routed to the mode switch below.
                string installPath = (string)key.GetValue(ConfigurationPathValueName, string.Empty);
                if (string.IsNullOrEmpty(installPath))
                {
                    throw new NWTConfigurationIssueException("Install path not found: Path.");
                }

                if (!Directory.Exists(installPath))
                {
                    throw new NWTConfigurationIssueException("Install path folder does not exist on disk: " + installPath + ".");
                }

                _installPath = installPath;
                string binPath = Path.Combine(_installPath, DefaultBinFileFolder);
                // The comparison ignores case, and a mismatch is only logged, for example Path
                // C:\App while this library was loaded from C:\Other\Bin.
                if (string.Compare(binPath, ExecutablePath, true) != 0)
                {
                    Log.Information("Executable path {0} differs from install path {1}.", ExecutablePath, binPath);
                }
            }
            catch (NWTConfigurationIssueException configurationIssueException)
            {
                switch (_dataIssues)
                {
                    case DataIssues.FixDataIfMissing:
                        Log.Error(FixedToDefaultMessage(configurationIssueException));
                        // Uses the parent of the library's folder, so C:\App\Bin gives C:\App; the
                        // setter writes it to the registry and creates the folder if needed.
                        // UseDefaultInstallPath picks the same folder without writing anything.
                        InstallPath = Path.GetDirectoryName(ExecutablePath);
                        break;
                    case DataIssues.ThrowAnError:
                        throw;
                    default:
                        Log.Error(SetToDefaultMessage(configurationIssueException));
                        UseDefaultInstallPath();
                        break;
                }
            }
        }


        public static int GetVolumeArrivalTimeoutMSec()
        {
            // Starts at 300000 ms, 5 minutes, which is returned whenever the registry gives
            // nothing usable.
            int timeout = DEFAULT_CHECK_CONNECTED_VOLUME_TIMEOUT_MSEC;

            try
            {
                // ThrowAnError means a missing root or Configuration key raises an exception,
                // which the catch below turns into a warning and the default; the null check is a
                // second guard.
                using (RegistryKey configuration = GetConfigurationRegistryKey(DataIssues.ThrowAnError))
                {
                    if (configuration != null)
                    {
                        object timeoutValue = configuration.GetValue(VolumeArrivalTimeoutValueName);
                        if (timeoutValue != null)
                        {
                            Log.Information("Retrieved value for {0}: {1}.",VolumeArrivalTimeoutValueName, (int)timeoutValue);
                            // Registry seconds become milliseconds, so a stored 120 gives 120000.
                            timeout = (int)timeoutValue * 1000;
                        }
                    }
                    else
                    {
                        Log.Warning("Failed to open '{0}' key.", ConfigurationRegistryKeyName);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including a non-DWORD value that fails the cast, is only logged and
                // leaves the default.
                Log.Warning("Retrieving Checking Connected Volume Timeout failed: '" + e.Message + "'.");
            }

            return timeout;
        }

        private void ConstructLogPath(RegistryKey key)
        {
            try
            {
                // Only the presence of the value is checked; the folder is neither checked nor
                // created here.
                string logPath = (string)key.GetValue(ConfigurationLogValueName, string.Empty);
                if (string.IsNullOrEmpty(logPath))
                {
                    throw new NWTConfigurationIssueException("Log path not found: " + ConfigurationLogValueName + ".");
                }
                _logPath = logPath;
            }
            catch (NWTConfigurationIssueException configurationIssueException)
            {
                switch (_dataIssues)
                {
                    case DataIssues.FixDataIfMissing:
                        Log.Error(FixedToDefaultMessage(configurationIssueException));
                        // Writes the computed default log path into the registry through LogPath;
                        // the default branch uses the same path without writing it.
                        LogPath = GetDefaultLogPath();
                        break;
                    case DataIssues.ThrowAnError:
                        throw;
                    default:
                        Log.Error(SetToDefaultMessage(configurationIssueException));
                        UseDefaultLogPath();
                        break;
                }
            }
        }

        private void ConstructConfigurationValues()
        {
            try
            {
                // One handle serves both reads; under any mode other than FixDataIfMissing, a
                // missing Configuration key throws before either step runs.
                using (RegistryKey configuration = GetConfigurationRegistryKey(_dataIssues))
                {
                    ConstructInstallPath(configuration);
                    ConstructLogPath(configuration);
                }
            }
            catch (NWTConfigurationIssueException configurationIssueException)
            {
                // Only UseDefaultDataIfMissing recovers here, which covers the missing-key case,
                // since in that mode the inner steps already absorb their own issues; the other
                // modes rethrow.
                if (_dataIssues == DataIssues.UseDefaultDataIfMissing)
                {
                    Logging.Log.Error(configurationIssueException);
                    UseDefaultConfigurationSettings();
                }
                else
                {
                    throw;
                }
            }
        }

        private static RegistryKey GetNcmNcsRegistryKey(DataIssues dataIssues)
        {
            // The root handle is closed once the child is open; the returned child has its own
            // handle, which the caller disposes.
            using (RegistryKey rootKey = GetNimbleRootRegistryKey(dataIssues))
            {
                return GetChildKey(rootKey, NcmNcsRegistryKeyName, dataIssues);
            }
        }

        private static RegistryKey GetConfigurationRegistryKey(DataIssues dataIssues)
        {
            using (RegistryKey rootKey = GetNimbleRootRegistryKey(dataIssues))
            {
                return GetChildKey(rootKey, ConfigurationRegistryKeyName, dataIssues);
            }
        }

        private void ConstructConnectionValues()
        {
            try
            {
                // The steps run in this order on one handle: counts, wait interval, excluded IPs,
                // then the iSCSI cap; a step that rethrows under ThrowAnError stops the rest.
                using (RegistryKey ncmNcs = GetNcmNcsRegistryKey(_dataIssues))
                {
                    ConstructRegistryMaxAndMinConnections(ncmNcs);
                    ConstructRegistryWaitIntervalInMilliseconds(ncmNcs);
                    ConstructExcludedIps(ncmNcs);
                    ConstructMaxIscsiWorkingConnections(ncmNcs);
                }
            }
            catch (NWTConfigurationIssueException configurationIssueException)
            {
                // UseDefaultConnectionSettings resets counts, interval and exclusions, but not the
                // iSCSI working-connection cap, which keeps its current value.
                if (_dataIssues == DataIssues.UseDefaultDataIfMissing)
                {
                    Logging.Log.Error(configurationIssueException);
                    UseDefaultConnectionSettings();
                }
                else
                {
                    throw;
                }
            }

            // Runs whenever no exception escapes the block above, so the usable list reflects the
            // exclusions then in effect, defaults included.
            ConstructUsableHostInterfaces();
        }

        private void UseDefaultInstallPath()
        {
            // ExecutablePath is already a folder, so its directory is the parent, the same rule as
            // the FixDataIfMissing branch of ConstructInstallPath; nothing is written to the
            // registry.
            string potentialInstallPath = Path.GetDirectoryName(ExecutablePath);
            _installPath = potentialInstallPath;
        }

        public static string GetDefaultLogPath()
        {
            // Search order is %ProgramData%\PelreRix\Logs, then the registry install path plus
            // \Logs, then the executable folder's parent plus \Logs, and finally the executable
            // folder itself. None of these is created here.
            string logPath = Environment.GetEnvironmentVariable(ProgramDataEnvironmentVariableName) ?? string.Empty;

            if (string.IsNullOrEmpty(logPath))
            {
                string installPath = string.Empty;
                try
                {
                    using (RegistryKey configuration = GetConfigurationRegistryKey(DataIssues.ThrowAnError))
                    {
                        installPath = (string)configuration.GetValue(ConfigurationPathValueName, string.Empty);
                        if (string.IsNullOrEmpty(installPath))
                        {
                            // Thrown only to reach the catch below, which moves on to the
                            // executable-based fallback; any other exception, such as a missing
                            // key under ThrowAnError, takes the same route.
                            throw new Exception("Fall back on executaple path");
                        }

                        logPath = Path.Combine(installPath, DefaultLogFileFolder);
                    }
                }
                catch
                {
                    // Last resort
                    string exePath = ExecutablePath;
                    try
                    {
                        installPath = Path.GetDirectoryName(exePath);
                        logPath = Path.Combine(installPath, DefaultLogFileFolder);
                    }
                    catch
                    {
                        logPath = exePath;
                    }
                }
            }
            else
            {
                // For example, with ProgramData set to C:\ProgramData the result is
                // C:\ProgramData, then the CompanyName folder, then Logs.
                logPath = Path.Combine(logPath, CompanyName);
                logPath = Path.Combine(logPath, DefaultLogFileFolder);
            }

            return logPath;
        }

        private void UseDefaultLogPath()
        {
            // Computes the path without creating the folder and without writing the registry.
            _logPath = GetDefaultLogPath();
        }

        private void UseDefaultConfigurationSettings()
        {
            // Both defaults are set in memory only.
            UseDefaultInstallPath();
            UseDefaultLogPath();
        }

        private void UseDefaultConnectionSettings()
        {
            UseDefaultMinMaxConnectionCount();
            UseDefaultWaitIntervalInMilliseconds();
            UseDefaultIncludedIps();
        }

        private void ConstructRegistrySettings()
        {
            try
            {
                // Connection values are read before configuration values; under
                // UseDefaultDataIfMissing a failure in either is absorbed and both groups are
                // reset to defaults.
                ConstructConnectionValues();
                ConstructConfigurationValues();
            }
            catch (NWTConfigurationIssueException configurationIssueException)
            {
                if (_dataIssues == DataIssues.UseDefaultDataIfMissing)
                {
                    Logging.Log.Error(configurationIssueException);
                    UseDefaultConnectionSettings();
                    UseDefaultConfigurationSettings();
                }
                else
                {
                    throw;
                }
            }

            // Connection values are read a second time here, on both the normal and the default
            // path, so the final counts, interval, exclusions and usable interfaces come from this
            // second read.
            ConstructConnectionValues();
        }

        private static List<string> GetIps(IEnumerable<NetworkInterface> networkInterfaces)
        {
            List<string> ips = new List<string>();
            foreach (NetworkInterface nic in networkInterfaces)
            {
                // Adds one entry per interface, in input order, so an interface without a usable
                // address adds an empty string.
                ips.Add(GetIpFromNetworkInterface(nic));
            }

            return ips;
        }

        public static List<NetworkInterface> GetNics()
        {
            List<NetworkInterface> nics = new List<NetworkInterface>();
            // Queries the system on each call and returns a new list that the caller may modify.
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Interfaces that are down, and loopback or tunnel adapters, never reach the list.
                if (networkInterface.OperationalStatus == OperationalStatus.Up &&
                     networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                     networkInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                {
                    // BTW: NetworkInterfaceType.Ethernet == NetworkInterfaceType.GigabitEthernet.
                    if ((networkInterface.NetworkInterfaceType != NetworkInterfaceType.Ethernet)
                    || (networkInterface.NetworkInterfaceType != NetworkInterfaceType.Ethernet3Megabit)
                    || (networkInterface.NetworkInterfaceType != NetworkInterfaceType.FastEthernetT)
                    || (networkInterface.NetworkInterfaceType != NetworkInterfaceType.GigabitEthernet))
                    {
                        nics.Add(networkInterface);
                    }
                }
            }

            return nics;
        }

        private static List<IPAddress> GetIPAddresses(IEnumerable<NetworkInterface> networkInterfaces)
        {
            List<IPAddress> nics = new List<IPAddress>();
            // Null input gives an empty list; unlike GetIps, every unicast address of each
            // interface is included, IPv6 link-local ones too.
            if (networkInterfaces != null)
            {
                foreach (NetworkInterface networkInterface in networkInterfaces)
                {
                    foreach (UnicastIPAddressInformation unicastIPAddressInformation in networkInterface.GetIPProperties().UnicastAddresses)
                    {
                        nics.Add(unicastIPAddressInformation.Address);
                    }
                }
            }

            return nics;
        }

        public static List<IPAddress> GetNicsIPAddresses()
        {
            return GetIPAddresses(GetNics());
        }

        public static List<string> GetNicsIps()
        {
            return GetIps(GetNics());
        }

        private static void ToStringBuilder(StringBuilder sb, NetworkInterface ni)
        {
            UnicastIPAddressInformationCollection unicastAddresses = ni.GetIPProperties().UnicastAddresses;

            sb.AppendFormat(
                "Host Interface '{0}', '{1}', '{2}', OperationalStatus={3}",
                ni.Name, ni.Id, ni.Description, ni.OperationalStatus.ToString());
            sb.AppendLine();
            // An interface without unicast addresses gets one marker line and nothing else.
            if (unicastAddresses.Count == 0)
            {
                sb.AppendLine("Zero Unicast Addresses in list.");
                return;
            }

            int addressIndex = 0;
            foreach (UnicastIPAddressInformation uipi in unicastAddresses)
            {
                if (!uipi.Address.IsIPv6LinkLocal)
                {
                    sb.AppendLine(string.Format("Address {0}: {1}, Subnet Mask {2}", addressIndex, uipi.Address.ToString(), uipi.IPv4Mask.ToString()));
                }
                // The index also advances for skipped link-local addresses, so printed numbers can
                // have gaps, such as Address 0 followed by Address 2.
                ++addressIndex;
            }
        }

        private void ToStringBuilderIps(StringBuilder sb, IEnumerable<string> ips)
        {
            int addressIndex = 0;
            foreach (string ip in ips)
            {
                sb.AppendLine(string.Format("  IP {0}: {1}", addressIndex, ip));
                ++addressIndex;
            }

            // A counter still at zero after the loop means the sequence was empty.
            if (addressIndex == 0)
            {
                sb.AppendLine("Zero Ips in list.");
            }
        }

        private static void DumpRegistryKey(StringBuilder sb, string padding, RegistryKey key)
        {
            // Writes the key's full name, then its values, then recurses into each subkey with two
            // more spaces of padding.
            sb.AppendLine(padding + key.Name + " registry entry.");
            foreach (string valueName in key.GetValueNames())
            {
                string[] values = RegistrySupport.GetValue(key, valueName);
                // A single-element result goes on one line as name: value; otherwise the name
                // stands alone and each element follows on its own ValueN line without the
                // padding.
                if (values.Length == 1)
                {
                    sb.AppendLine(padding + valueName +": " + values[0]);
                }
                else
                {
                    sb.AppendLine(padding + valueName);
                    for (int i = 0; i < values.Length; ++i)
                    {
                        sb.AppendLine("Value" + i.ToString() + ": " + values[i]);
                    }
                }
            }

            foreach (string subKeyName in key.GetSubKeyNames())
            {
                using (RegistryKey subKey = key.OpenSubKey(subKeyName))
                {
                    // Each subkey is opened read-only and disposed after its subtree is written.
                    DumpRegistryKey(sb, padding + "  ", subKey);
                }
            }
        }

        public void AddUserModeFullDumps()
        {
            // On earlier Windows versions the method does nothing.
            if (WinVer.IsWindows2008OrLater)
            {
                // Opened writable without a using block because the using below takes over the
                // key, disposing it on both the open path and the create path.
                RegistryKey userModeApplicationCrash = Registry.LocalMachine.OpenSubKey(_userModeApplicationCrashDumpCandidateKey, true);
                if (userModeApplicationCrash == null)
                {
                    using (RegistryKey windowsErrorReporting
                        = Registry.LocalMachine.OpenSubKey(WindowsErrorReportingRegistryKeyName, true))
                    {
                        if (windowsErrorReporting == null)
                        {
                            // A missing Windows Error Reporting key is raised as an error rather
                            // than created, unlike its LocalDumps child.
                            throw new NWTException("Required registry key does not exist: " + WindowsErrorReportingRegistryKeyName);
                        }

                        Log.Information("Creating key: " + _userModeApplicationCrashDumpCandidateKey);
                        // The new LocalDumps key comes back writable, which the per-application
                        // CreateSubKey calls below need.
                        userModeApplicationCrash = windowsErrorReporting.CreateSubKey(LocalDumpsRegistryKeyName);
                    }
                }

                using (RegistryKey registryKey = userModeApplicationCrash)
                {
                    foreach (string applicationName in ApplicationData.UserModeApplicationCrashDumpCandidates)
                    {
                        // Existing per-application keys are left unchanged and only their contents
                        // are logged; only newly created keys get the three values below.
                        RegistryKey applicationKey = userModeApplicationCrash.OpenSubKey(applicationName, true);
                        if (applicationKey == null)
                        {
                            Log.Information("Creating registry key: " + _userModeApplicationCrashDumpCandidateKey + "\\" + applicationName);
                            using (applicationKey = userModeApplicationCrash.CreateSubKey(applicationName))
                            {
                                // The folder is stored as an expandable string; reading CoresPath
                                // also creates the Cores folder, which meets the existing-folder
                                // requirement noted on DumpFolderValueName.
                                applicationKey.SetValue(DumpFolderValueName, CoresPath, RegistryValueKind.ExpandString);
                                applicationKey.SetValue(DumpCountValueName, ApplicationData.DumpCountValueDefault, RegistryValueKind.DWord);
                                applicationKey.SetValue(DumpTypeValueName, (int)DumpType.FullDump, RegistryValueKind.DWord);
                            }
                        }
                        else
                        {
                            // Log this.

                            // This could have been done in the loop this method is in, but there
                            // might be concern for changing the values if they already existed.
                            using (applicationKey)
                            {
                                StringBuilder sb = new StringBuilder();
                                DumpRegistryKey(sb, "", applicationKey);
                                Log.Information(sb.ToString());
                            }
                        }
                    }
                }
            }
        }

        public void RemoveUserModeFullDumps()
        {
            if (WinVer.IsWindows2008OrLater)
            {
                using (RegistryKey userModeApplicationCrash = Registry.LocalMachine.OpenSubKey(_userModeApplicationCrashDumpCandidateKey, true))
                {
                    if (userModeApplicationCrash != null)
                    {
                        foreach (string applicationName in ApplicationData.UserModeApplicationCrashDumpCandidates)
                        {
                            // The false argument makes a missing application key a no-op instead
                            // of an error; the LocalDumps key itself is kept.
                            userModeApplicationCrash.DeleteSubKeyTree(applicationName, false);
                        }
                    }
                }
            }
        }

        private void ToStringUserModeApplicationCrashDumpCandidates(StringBuilder sb)
        {
            if (WinVer.IsWindows2008OrLater)
            {
                // Opened read-only, since this method only reports.
                using (RegistryKey userModeApplicationCrash = Registry.LocalMachine.OpenSubKey(_userModeApplicationCrashDumpCandidateKey))
                {
                    if (userModeApplicationCrash == null)
                    {
                        sb.AppendLine("Warning: " + WinVer.WindowsOsName + " does not contain registry key: " + _userModeApplicationCrashDumpCandidateKey);
                    }
                    else
                    {
                        sb.AppendLine("Registry key: " + _userModeApplicationCrashDumpCandidateKey + " (Subkeys: "
                            + userModeApplicationCrash.SubKeyCount.ToString() + ")");
                        foreach (string applicationName in ApplicationData.UserModeApplicationCrashDumpCandidates)
                        {
                            // Only applications whose executable exists in BinPath are reported;
                            // reaching BinPath may create the Bin folder or throw, depending on
                            // the mode.
                            string executablePath = Path.Combine(BinPath(), applicationName);
                            if (File.Exists(executablePath))
                            {
                                using (RegistryKey applicationCrash = userModeApplicationCrash.OpenSubKey(applicationName))
                                {
                                    if (applicationCrash == null)
                                    {
                                        sb.AppendLine("Warning: " + applicationName + " no user-mode application crash dump registry entry.");
                                    }
                                    else
                                    {
                                        DumpRegistryKey(sb, "  ", applicationCrash);
                                    }
                                }
                            }
                            else
                            {
                                sb.AppendLine(applicationName + " not on disk so no user-mode application crash dump registry entry.");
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
        /// Forwards to WinVer unchanged, as do the version wrappers below.
        /// </summary>
        public static string WindowsOsName
        {
            get
            {
                return WinVer.WindowsOsName;
            }
        }

        public static bool IsWindows2012orLater
        {
            get
            {
                return WinVer.IsWindows2012orLater;
            }
        }

        public static bool IsWindows2016orLater
        {
            get
            {
                return WinVer.IsWindows2016orLater;
            }
        }

        public static bool IsVersionWindows2012orLater(uint Major, uint Minor)
        {
            return WinVer.IsVersionWindows2012orLater(Major, Minor);
        }

        public static bool IsVersionWindows2016orLater(uint Major, uint Minor)
        {
            return WinVer.IsVersionWindows2016orLater(Major, Minor);
        }

        public static bool IsWindows2012
        {
            get
            {
                return WinVer.IsWindows2012;
            }
        }

        /// <summary> Query if this operating system is Windows 2008 R2. </summary>
        /// <returns>true if windows 2008 R2, false if not.</returns>

        public static bool IsWindows2008R2
        {
            get
            {
                return WinVer.IsWindows2008R2;
            }
        }

        /// <summary> Query if this operating system is Windows 2008. </summary>
        /// <returns>true if windows 2008, false if not.</returns>

        public static bool IsWindows2008
        {
            get
            {
                return WinVer.IsWindows2008;
            }
        }

        /// <summary> Query if this operating system is Windows 2008 or later. </summary>
        /// <returns>true if windows 2008 or later, false if not.</returns>

        public static bool IsWindows2008OrLater
        {
            get
            {
                return WinVer.IsWindows2008OrLater;
            }
        }

        /// <summary> Query if this operating system is Windows 2003. </summary>
        /// <returns>true if windows 2003, false if not.</returns>

        public static bool IsWindows2003
        {
            get
            {
                return WinVer.IsWindows2003;
            }
        }

        public static bool IsWindowsXP
        {
            get
            {
                return WinVer.IsWindowsXP;
            }
        }

        public static bool IsWindows2000
        {
            get
            {
                return WinVer.IsWindows2000;
            }
        }

        public static bool IsRunningAs64Bit
        {
            get
            {
                // Reports the bitness of the process, not of the operating system.
                return Environment.Is64BitProcess;
            }
        }

        public static string ToStringOS()
        {
            return WinVer.ToStringOS();
        }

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
            sb.AppendLine("  Nimble Registry NCM/NCS Key Name = " + Path.Combine(NimbleRegistryKeyName, NcmNcsRegistryKeyName));
            sb.AppendLine("  Wait Interval in Msecs = " + WaitIntervalInMilliseconds.ToString());
            sb.AppendLine("  Min Connection Count = " + MinConnectionCount.ToString());
            sb.AppendLine("  Max Connection Count VST = " + MaxConnectionCountVST.ToString());
            sb.AppendLine("  Max Connection Count GST = " + MaxConnectionCountGST.ToString());

            sb.AppendLine("  Included Ips");
            // Included addresses come from a live interface query, while the NICs section below
            // prints the snapshot taken at construction, so the two can disagree.
            ToStringBuilderIps(sb, IncludedIps);
            sb.AppendLine();
            sb.AppendLine("  Excluded Ips");
            ToStringBuilderIps(sb, ExcludedIps);
            sb.AppendLine("  Usable Ips");
            ToStringBuilderIps(sb, UsableHostInterfaceIps);

            sb.AppendLine("  End");
            sb.AppendLine("  Nimble Registry Key Name = " + NimbleRegistryKeyName);
            sb.AppendLine("  Nimble Registry Configuration Key Name = " + Path.Combine(NimbleRegistryKeyName, ConfigurationRegistryKeyName));
            sb.AppendLine("  Install Path = " + InstallPath);
            sb.AppendLine("  Log Path = " + LogPath);
            sb.AppendLine();

            sb.AppendLine("  NICs");
            foreach (NetworkInterface networkInterface in NICs)
            {
                ApplicationData.ToStringBuilder(sb, networkInterface);
            }

            return sb.ToString();
        }

        #endregion

        /// <summary>digest global members</summary>
        /// extracts configuration info. from NimbleISCSIDigestSettings.xml
        private void DeserializeNimbleSettings()
        {
            // Set true on any load failure; the finally block then replaces both the global and
            // the per-target policies with a non-null global policy that has both digests off and
            // an empty dictionary.
            bool bResetPolicies = false;

            try
            {
                // A missing root or Configuration key makes GetConfigurationRegistryKey throw
                // NWTConfigurationIssueException, which the catch below logs before resetting; an
                // absent flags value only yields null.
                _globalDigestPolicy = ReadGlobalDigestPolicyFromRegistry();
                //Initialize: helpful if we need to apply policy without a global policy
                _targetDigestPolicyDictionary = new Dictionary<string, DigestPolicy>();

                // SerializeDigestPolicies builds the same path, so reads and writes target one
                // file.
                string xmlFilePath = Path.Combine(DEFAULT_ISCSI_DIGEST_DIR_PATH, NimbleISCSIDigestSettingFileName);
                xmlFilePath = Environment.ExpandEnvironmentVariables(xmlFilePath);
                string dirToCreate = Path.GetDirectoryName(xmlFilePath);
                // The folder is created here even when the code only reads.
                if (!Directory.Exists(dirToCreate)) { Directory.CreateDirectory(dirToCreate); }

                //Read xml file from disk
                if (File.Exists(xmlFilePath))
                {
                    XmlDocument doc = null;
                    // Up to 10 attempts; the loop stops early on success, on a missing file, or
                    // once a failure has set bResetPolicies.
                    for (int retryCopyIndex = 0; retryCopyIndex < DumpCountValueDefault && !bResetPolicies; retryCopyIndex++) // try 10 times
                    {
                        try
                        {
                            if (File.Exists(xmlFilePath)) // if file exists
                            {
                                // FileShare.ReadWrite tolerates other readers and writers, but
                                // SerializeDigestPolicies holds the file with FileShare.None, so a
                                // read during a save fails with a sharing violation that the retry
                                // below absorbs.
                                using (FileStream file = new FileStream(xmlFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                                {
                                    if (file != null)
                                    {
                                        doc = new XmlDocument();
                                        doc.Load(file);
                                    }
                                }

                                bResetPolicies = false;
                                break;
                            }
                            else break;
                        }
                        catch (IOException ioe)
                        {
                            // Failure copying file can occur if file is in use (non-recoverable)
                            // or due to timing (recoverable, because file status & accessibility
                            // will change within a short time window)
                            doc = null;
                            // A locked file is retried after 100 ms on attempts 0 through 8; the
                            // tenth failure, or any other I/O error, is logged and resets the
                            // policies. A file that has vanished also loops, and the next pass
                            // leaves through the existence check.
                            if (File.Exists(xmlFilePath) == false || (IsFileLocked(ioe) && retryCopyIndex < 9))
                            {
                                Thread.Sleep(100);
                                continue;
                            }
                            else
                            {
                                Log.Warning(String.Format("Could not load digest settings file {0} due to IO exception:{1}.", xmlFilePath, ioe.Message));
                                bResetPolicies = true;
                                break;
                            }
                        }
                        catch (XmlException xe)
                        {
                            doc = null;
                            // Renaming moves a malformed file aside so the next start does not
                            // fail on it again; an older -BAD copy is deleted first because
                            // File.Move fails when the destination exists.
                            string badSavedName = xmlFilePath + "-BAD";
                            Log.Warning(String.Format("Could not load digest settings file {0} due to invalid XML file " +
                                            "exception:{1}, Line:{2} LinePosition:{3}. Attempting to rename file to {4} to avoid poison loop",
                                            xmlFilePath, xe.Message, xe.LineNumber, xe.LinePosition, badSavedName));
                            try
                            {
                                if (File.Exists(badSavedName)) File.Delete(badSavedName);
                                File.Move(xmlFilePath, badSavedName);
                            }
                            catch (IOException ioe)
                            {
                                Log.Warning(String.Format("Could not rename file {0} to {1}. Error={2}", xmlFilePath, badSavedName, ioe.Message));
                            }
                            // A failed rename is only logged; the policies are reset either way.
                            bResetPolicies = true;
                            break;
                        }
                        catch (System.Exception e)
                        {
                            doc = null;
                            Log.Warning(String.Format("Could not load digest settings file {0} due to exception:{1}.", xmlFilePath, e.Message));
                            bResetPolicies = true;
                            break;
                        }
                    }
                    if (doc != null)
                    {
                        XPathNavigator docNavigator = doc.CreateNavigator();
                        // The document needs a root named by NimbleSettingsElementName with a
                        // DigestPolicies child, the shape InitializeXmlDocument writes; the
                        // policies found there are added to the dictionary created above.
                        XPathNavigator root = docNavigator.SelectSingleNode(NimbleSettingsElementName);
                        XPathNavigator digestPoliciesNav = root.SelectSingleNode(DigestPoliciesElementName);
                        DeserializeDigestPolicies(digestPoliciesNav);
                    }
                }
            }
            catch (NWTConfigurationIssueException ie) // intentionel
            {
                // Only configuration issues are caught here; other exceptions leave the
                // constructor once the finally block has run.
                Log.Error(ie);
                bResetPolicies = true;
            }
            finally
            {
                // When no load failure occurred, for example when the XML file is simply missing,
                // the registry global policy and an empty target dictionary remain.
                if (bResetPolicies) // Preserve iscsi policies after digest policy extraction from XML fails
                {
                    Log.Warning("Digest initialization failure detected - Resetting digest policies to default settings");
                    // The reset global policy is non-null, so GetDigestSettings still reports
                    // found, with both digests off, for every target afterwards.
                    _globalDigestPolicy = new DigestPolicy(GlobalDigestPolicyName, false, false);
                    _targetDigestPolicyDictionary = new Dictionary<string, DigestPolicy>();
                }
            }
        }

        /// <summary>Deserialize digest policiesse.</summary>
        /// <param name="digestPoliciesNav">The digest policies navigator.</param>
        private void DeserializeDigestPolicies(XPathNavigator digestPoliciesNav)
        {
            Debug.Assert(digestPoliciesNav != null);
            // The navigator passed in is itself moved from child to child, so after the loop it no
            // longer points at the DigestPolicies element.
            if (digestPoliciesNav.HasChildren)
            {
            	if (digestPoliciesNav.MoveToFirstChild())
                {
                    DeserializeDigestPolicy(digestPoliciesNav);
                }
                while (digestPoliciesNav.MoveToNext())
                {
                    DeserializeDigestPolicy(digestPoliciesNav);
                }
            }
        }

        /// <summary>Deserialize digest policy.</summary>
        /// 
        /// Each policy has a target iqn and a perf file associated with it.
        /// <param name="digestPoliciesNav">The digest policies navigator.</param>
        private void DeserializeDigestPolicy(XPathNavigator digestPoliciesNav)
        {
            string perfFilePath;
            DigestPolicy digestPolicy;

            // Each child is handed over as a clone, so DigestPolicy.Deserialze can move freely
            // without disturbing the sibling walk.
            XPathNavigator navClone = digestPoliciesNav.Clone();
            DigestPolicy.Deserialze(navClone, out perfFilePath, out digestPolicy);
            DigestPolicy temp = null;
            // A null result is skipped, and for a repeated name the first policy in file order is
            // kept; the perf file path is not stored.
            if (digestPolicy!= null && !_targetDigestPolicyDictionary.TryGetValue(digestPolicy.Name, out temp))
            {
                _targetDigestPolicyDictionary.Add(digestPolicy.Name, digestPolicy);
            }
        }

        /// <summary>Reads the global digest policy from registry.</summary>
        /// <returns>The returned global digest policy.</returns>
        private DigestPolicy ReadGlobalDigestPolicyFromRegistry()
        {
            DigestPolicy global = null;

            try
            {
                using (RegistryKey configuration = GetConfigurationRegistryKey(DataIssues.ThrowAnError))
                {
                    // An absent value comes back as null, and unboxing null to the enum throws
                    // NullReferenceException, which the catch turns into a null global policy.
                    ISCSIGlobalDigestPolicyEnum globalFlags = (ISCSIGlobalDigestPolicyEnum)configuration.GetValue(GlobalDigestPolicyRegKeyName);
                    // For example, a stored 2 gives header digests off and data digests on.
                    global = new DigestPolicy(GlobalDigestPolicyName, globalFlags.HasFlag(ISCSIGlobalDigestPolicyEnum.HeaderDigest),
                        globalFlags.HasFlag(ISCSIGlobalDigestPolicyEnum.DataDigest));
                }
            }
            catch(NullReferenceException)
            {}

            // Null means no global policy, so GetDigestSettings returns false for any target not
            // in the dictionary.
            return global;
        }

        /// <summary>Writes the global digest policy to registry.</summary>
        /// <param name="global">The global digest policy.</param>
        private void WriteGlobalDigestPolicyToRegistry(DigestPolicy global)
        {
            if (global != null)
            {
                // ThrowAnError means a missing root or Configuration key raises
                // NWTConfigurationIssueException to the caller instead of being created.
                using (RegistryKey configuration = GetConfigurationRegistryKey(DataIssues.ThrowAnError))
                {
                    // Header digests map to bit 1 and data digests to bit 2, so a policy with both
                    // enabled is stored as 3 and one with neither as 0.
                    ISCSIGlobalDigestPolicyEnum globalFlags = global.EnableHeaderDigests ? ISCSIGlobalDigestPolicyEnum.HeaderDigest : ISCSIGlobalDigestPolicyEnum.None;
                    if (global.EnableDataDigests)
                        globalFlags |= ISCSIGlobalDigestPolicyEnum.DataDigest;

                    configuration.SetValue(GlobalDigestPolicyRegKeyName, (int)globalFlags, RegistryValueKind.DWord);
                }
            }
        }

        /// <summary>Serialize digest policies to disk</summary>
        public void SerializeDigestPolicies()
        {
            // The global policy goes to the registry, not to the XML file; a null global policy
            // leaves the registry value as it was.
            if (_globalDigestPolicy != null)
            {
               WriteGlobalDigestPolicyToRegistry(_globalDigestPolicy);
            }

            // The document is rebuilt from scratch on every call, so the saved file holds exactly
            // the current dictionary and nothing else from the old file.
            XmlDocument doc = InitializeXmlDocument();
            XPathNavigator docNavigator = doc.CreateNavigator();
            XPathNavigator root = docNavigator.SelectSingleNode(@"NimbleSettings");
            XPathNavigator digestPoliciesNav = root.SelectSingleNode("DigestPolicies");

            // No lock is taken here; UpdateTargetSpecificPolicyDictionary and
            // CleanUpTargetDigestPolicy call this method while holding the dictionary lock.
            foreach (KeyValuePair<string, DigestPolicy> target in _targetDigestPolicyDictionary)
            {
                DigestPolicy targetPolicy = target.Value;
                targetPolicy.Serialize(doc, digestPoliciesNav);
            }

            string xmlFilePath = Path.Combine(DEFAULT_ISCSI_DIGEST_DIR_PATH, NimbleISCSIDigestSettingFileName);
            xmlFilePath = Environment.ExpandEnvironmentVariables(xmlFilePath);
            string dirToCreate = Path.GetDirectoryName(xmlFilePath);
            if (!Directory.Exists(dirToCreate)) { Directory.CreateDirectory(dirToCreate); }
            for (int retryCopyIndex = 0; retryCopyIndex < DumpCountValueDefault; retryCopyIndex++)
            {
                // try 10 times
                try
                {
                    // FileMode.Create truncates an existing file, and FileShare.None keeps other
                    // openers out while the document is written.
                    using (FileStream fs = new FileStream(xmlFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        doc.Save(fs);
                        fs.Flush();
                    }
                }
                catch (IOException ioe)
                {
                    // Failure copying file can occur if file is in use (non-recoverable)
                    // or due to timing (recoverable, because file status & accessibility
                    // will change within a short time window)
                    if (IsFileLocked(ioe) && retryCopyIndex < 9)
                    {
                        // Sharing violations on attempts 0 through 8 wait 100 ms and retry; on the
                        // tenth attempt, or for any other I/O error, the warning is logged and the
                        // exception is rethrown to the caller.
                        Thread.Sleep(100);
                        continue;
                    }
                    else
                    {
                        Log.Warning(String.Format("Could not save digest settings file {0} due to IO error:{1}.", xmlFilePath, ioe.Message));
                        throw;
                    }
                }
                catch (System.Exception e)
                {
                    Log.Warning(String.Format("Could not save digest settings file {0} due to:{1}.", xmlFilePath, e.Message));
                    throw;
                }
                // Reached only after a successful save, ending the loop; every failure path either
                // continues or throws.
                break;
            }
        }

        /// <summary>Initializes the XML document.</summary>
        /// <returns>The new xml document instance..</returns>
        private static XmlDocument InitializeXmlDocument()
        {
            XmlDocument doc = new XmlDocument();

            // begining xml declaration section
            XmlDeclaration xmldecl;
            // Create the xml declaration element
            xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);

            // create NimbleSettings and DigestPolicies elements
            XmlElement nimbleSettingsElem, targetPolicyElem;
            // The result is an XML declaration for version 1.0 and UTF-8 followed by a root
            // element holding one empty DigestPolicies element, which SerializeDigestPolicies
            // fills and DeserializeNimbleSettings expects.
            nimbleSettingsElem = doc.CreateElement(NimbleSettingsElementName);
            targetPolicyElem = doc.CreateElement(DigestPoliciesElementName);
            nimbleSettingsElem.AppendChild(targetPolicyElem);
            doc.AppendChild(nimbleSettingsElem);
            // Insert the xml declaration before nimbleSettingsElem
            doc.InsertBefore(xmldecl, nimbleSettingsElem);
            // ends xml declaration section

            return doc;
        }

        #region State Methods

        private static bool Diff(List<NetworkInterface> lhs, List<NetworkInterface> rhs)
        {
            // The result is true when the lists are equal: both null, or the same count with every
            // right-hand interface Id also present on the left.
            if (lhs == null && rhs == null)
            {
                return true;
            }
            if (rhs == null || lhs == null)
            {
                return false;
            }

            // The Id containment test below runs only one way, so the count check is what makes it
            // a full comparison: {A, B} and {B, A} compare equal, while {A} and {A, B} do not.
            if (lhs.Count != rhs.Count)
            {
                return false;
            }

            List<string> guids = new List<string>();
            foreach (NetworkInterface nic in lhs)
            {
                guids.Add(nic.Id);
            }

            foreach (NetworkInterface nic in rhs)
            {
                if (!guids.Contains(nic.Id)) { return false; }
            }

            return true;
        }

        public bool Diff(object obj)
        {
            // This is a test function,
            // it does not check that the objects are the same type.

            if (obj == null)
            {
                return false;
            }

            // The cast throws InvalidCastException for any other type.
            ApplicationData ad = (ApplicationData)obj;
            // Returns true only when these fields match; the log path, the iSCSI
            // working-connection cap, the IP-change interval and the digest policies are not
            // compared.
            if (ad._installPath != _installPath ||
                ad._maxConnectionCountVST != _maxConnectionCountVST ||
                ad._maxConnectionCountGST != _maxConnectionCountGST ||
                ad._minConnectionCount != MinConnectionCount ||
                ad._waitIntervalInMilliseconds != _waitIntervalInMilliseconds)
            {
                return false;
            }

            if (ad._excludedIps.Count != _excludedIps.Count)
            {
                return false;
            }

            // Excluded addresses are compared by position, so the same addresses in a different
            // order count as different.
            for (int idx = 0; idx < _excludedIps.Count; idx++)
            {
                if (ad._excludedIps[idx] != _excludedIps[idx])
                {
                    return false;
                }
            }

            // Interface lists are compared by Id only, regardless of order.
            if (!Diff(_nics, ad._nics))
            {
                return false;
            }

            if (!Diff(_usableHostInterfaces, ad._usableHostInterfaces))
            {
                return false;
            }

            return true;
        }

#endregion

        #region Unit Test, Only Methods

        /// <summary>
        /// Destroys the nimble root key.
        /// </summary>
        /// <returns>pathDestroyed</returns>

        protected internal static string TestingPurposesOnlyDestroyNimbleRootKey()
        {
            string pathDestroyed = NimbleRegistryKeyName;
            // The false argument makes a missing root a no-op rather than an error; the whole tree
            // is removed, Connections and Configuration included.
            Registry.LocalMachine.DeleteSubKeyTree(pathDestroyed, false);
            return pathDestroyed;
        }


        /// <summary>
        /// Destroys the configuration key under the nimble root key.
        /// </summary>
        /// <returns>The path destroyed.</returns>

        protected internal static string TestingPurposesOnlyDestroyNimbleRoot_ConfigurationKey(DataIssues dataIssues)
        {
            string configurationRegistryKeyName = "Configuration";
            // Under FixDataIfMissing the root is created first if absent; the returned path starts
            // with the full key name, HKEY_LOCAL_MACHINE included.
            using (RegistryKey rootKey = GetNimbleRootRegistryKey(dataIssues))
            {
                rootKey.DeleteSubKeyTree(configurationRegistryKeyName, false);
                return Path.Combine(rootKey.Name, configurationRegistryKeyName);
            }
        }

        /// <summary>
        /// Destroys the install path value of the configuration key.
        /// </summary>
        /// <returns>The path destroyed.</returns>

        protected internal static string TestingPurposesOnlyDestroyNimbleRoot_Configuration_InstallPathValue(DataIssues dataIssues)
        {
            string pathPathIdentifier = ConfigurationPathValueName;
            using (RegistryKey configuration = GetConfigurationRegistryKey(dataIssues))
            {
                // Deletes only the Path value; the false argument makes a missing value a no-op.
                configuration.DeleteValue(pathPathIdentifier, false);
                return Path.Combine(configuration.Name, pathPathIdentifier);
            }
        }

        /// <summary>
        /// Destroys the install path subkey of the configuration key.
        /// </summary>
        /// <returns>The path destroyed.</returns>

        protected internal static string TestingPurposesOnlyDestroyNimbleRoot_Configuration_InstallPathKey(DataIssues dataIssues)
        {
            string pathPathIdentifier = ConfigurationPathValueName;
            using (RegistryKey configuring = GetConfigurationRegistryKey(dataIssues))
            {
                // Deletes a subkey named like the Path value, not the value itself; the false
                // argument tolerates its absence.
                configuring.DeleteSubKeyTree(pathPathIdentifier, false);
                return Path.Combine(configuring.Name, pathPathIdentifier);
            }
        }

        /// <summary>
        /// Destroys the connections key under the nimble root key.
        /// </summary>
        /// <returns>The path destroyed.</returns>

        protected internal static string TestingPurposesOnlyDestroyNimbleRoot_ConnectionsKey(DataIssues dataIssues)
        {
            string connectionsRegistryKeyName = NcmNcsRegistryKeyName;
            using (RegistryKey rootKey = GetNimbleRootRegistryKey(dataIssues))
            {
                rootKey.DeleteSubKeyTree(connectionsRegistryKeyName, false);
                return Path.Combine(rootKey.Name, connectionsRegistryKeyName);
            }
        }

        /// <summary>
        /// Destroys the excluded IPs subkey of the connections key.
        /// </summary>
        /// <returns>The path destroyed.</returns>

        protected internal static string TestingPurposesOnlyDestroyNimbleRoot_Connections_IncludedIPsKey(DataIssues dataIssues)
        {
            string includedIPsIdentifier = ExcludedIpRegistryKeyName;
            using (RegistryKey ncmNcs = GetNcmNcsRegistryKey(dataIssues))
            {
                // The pairs below split the same way: each Key method deletes a subkey bearing the
                // value's name, and each Value method deletes the value itself.
                ncmNcs.DeleteSubKeyTree(includedIPsIdentifier, false);
                return Path.Combine(ncmNcs.Name, includedIPsIdentifier);
            }
        }

        /// <summary>
        /// Destroys the excluded IPs value of the connections key.
        /// </summary>
        /// <returns>The path destroyed.</returns>
        protected internal static string TestingPurposesOnlyDestroyNimbleRoot_Connections_IncludedIPsValue(DataIssues dataIssues)
        {
            string includedIPsIdentifier = ExcludedIpRegistryKeyName;
            using (RegistryKey ncmNcs = GetNcmNcsRegistryKey(dataIssues))
            {
                ncmNcs.DeleteValue(includedIPsIdentifier, false);
                return Path.Combine(ncmNcs.Name, includedIPsIdentifier);
            }
        }

        /// <summary>
        /// Destroys the wait interval subkey of the connections key.
        /// </summary>
        /// <returns>The path destroyed.</returns>

        protected internal static string TestingPurposesOnlyDestroyNimbleRoot_Connections_WaitIntervalInMillisecondsKey(DataIssues dataIssues)
        {
            string includedIPsIdentifier = WaitIntervalInMillisecondsRegistryKeyName;
            using (RegistryKey ncmNcs = GetNcmNcsRegistryKey(dataIssues))
            {
                ncmNcs.DeleteSubKeyTree(includedIPsIdentifier, false);
                return Path.Combine(ncmNcs.Name, includedIPsIdentifier);
            }
        }

        /// <summary>
        /// Destroys the wait interval value of the connections key.
        /// </summary>
        /// <returns>The path destroyed.</returns>
        protected internal static string TestingPurposesOnlyDestroyNimbleRoot_Connections_WaitIntervalInMillisecondsValue(DataIssues dataIssues)
        {
            string includedIPsIdentifier = WaitIntervalInMillisecondsRegistryKeyName;
            using (RegistryKey ncmNcs = GetNcmNcsRegistryKey(dataIssues))
            {
                ncmNcs.DeleteValue(includedIPsIdentifier, false);
                return Path.Combine(ncmNcs.Name, includedIPsIdentifier);
            }
        }

        /// <summary>
        /// Destroys the VST max connections subkey of the connections key.
        /// </summary>
        /// <returns>The path destroyed.</returns>

        protected internal static string TestingPurposesOnlyDestroyNimbleRoot_Connections_MaxConnectionsKeyVST(DataIssues dataIssues)
        {
            string minsID = MaxConnectionsRegistryKeyNameVST;
            using (RegistryKey ncmNcs = GetNcmNcsRegistryKey(dataIssues))
            {
                ncmNcs.DeleteSubKeyTree(minsID, false);
                return Path.Combine(ncmNcs.Name, minsID);
            }
        }

        /// <summary>
        /// Destroys the VST max connections value of the connections key.
        /// </summary>
        /// <returns>The path destroyed.</returns>
        protected internal static string TestingPurposesOnlyDestroyNimbleRoot_Connections_MaxConnectionsValueVST(DataIssues dataIssues)
        {
            string minsID = MaxConnectionsRegistryKeyNameVST;
            using (RegistryKey ncmNcs = GetNcmNcsRegistryKey(dataIssues))
            {
                ncmNcs.DeleteValue(minsID, false);
                return Path.Combine(ncmNcs.Name, minsID);
            }
        }

        /// <summary>
        /// Destroys the GST max connections subkey of the connections key.
        /// </summary>
        /// <returns>The path destroyed.</returns>

        protected internal static string TestingPurposesOnlyDestroyNimbleRoot_Connections_MaxConnectionsKeyGST(DataIssues dataIssues)
        {
            string minsID = MaxConnectionsRegistryKeyNameGST;
            using (RegistryKey ncmNcs = GetNcmNcsRegistryKey(dataIssues))
            {
                ncmNcs.DeleteSubKeyTree(minsID, false);
                return Path.Combine(ncmNcs.Name, minsID);
            }
        }

        /// <summary>
        /// Destroys the GST max connections value of the connections key.
        /// </summary>
        /// <returns>The path destroyed.</returns>
        protected internal static string TestingPurposesOnlyDestroyNimbleRoot_Connections_MaxConnectionsValueGST(DataIssues dataIssues)
        {
            string minsID = MaxConnectionsRegistryKeyNameGST;
            using (RegistryKey ncmNcs = GetNcmNcsRegistryKey(dataIssues))
            {
                ncmNcs.DeleteValue(minsID, false);
                return Path.Combine(ncmNcs.Name, minsID);
            }
        }

        /// <summary>
        /// Destroys the min connections subkey of the connections key.
        /// </summary>
        /// <returns>The path destroyed.</returns>

        protected internal static string TestingPurposesOnlyDestroyNimbleRoot_Connections_MinConnectionsKey(DataIssues dataIssues)
        {
            string minsID = MinConnectionsRegistryKeyName;
            using (RegistryKey ncmNcs = GetNcmNcsRegistryKey(dataIssues))
            {
                ncmNcs.DeleteSubKeyTree(minsID, false);
                return Path.Combine(ncmNcs.Name, minsID);
            }
        }

        /// <summary>
        /// Destroys the min connections value of the connections key.
        /// </summary>
        /// <returns>The path destroyed.</returns>
        protected internal static string TestingPurposesOnlyDestroyNimbleRoot_Connections_MinConnectionsValue(DataIssues dataIssues)
        {
            string minsID = MinConnectionsRegistryKeyName;
            using (RegistryKey ncmNcs = GetNcmNcsRegistryKey(dataIssues))
            {
                ncmNcs.DeleteValue(minsID, false);
                return Path.Combine(ncmNcs.Name, minsID);
            }
        }

        #endregion

        /// <summary>Updates the target specific policy dictionary, including persisting change to disk. </summary>
        /// <param name="digestPolicy">The digest policy to apply</param>
        /// <param name="remove">True to remove the target policy from the policy dictionary without adding it back</param>
        public void UpdateTargetSpecificPolicyDictionary(DigestPolicy digestPolicy, bool remove)
        {
            DigestPolicy existingPolicy;
            // A null policy is ignored without touching the dictionary or the file.
            if (digestPolicy != null)
            {
                lock (TargetDigestPolicyDictionary) // prevent multiple threads from updating shared policy dictionary/file at once
                {
                    // Replacement is done as remove-then-add because Dictionary.Add throws for an
                    // existing key.
                    if (TargetDigestPolicyDictionary.TryGetValue(digestPolicy.Name, out existingPolicy))
                    {
                        TargetDigestPolicyDictionary.Remove(digestPolicy.Name);
                    }
                    // retain the existing target policy only if remove == false
                    if (!remove)
                    {
                         // With remove false the new policy replaces any old one; with remove true
                         // the entry ends up absent either way. The file is rewritten after every
                         // call, even when nothing changed.
                         TargetDigestPolicyDictionary.Add(digestPolicy.Name, digestPolicy);
                    }
                    // Serialize the xml file after every policy change
                    SerializeDigestPolicies();
                }
            }
        }
        
        /// <summary>Gets the target digest settings or uses the default global settings if no specific target was found.</summary>
        /// <param name="targetIqn">The target TQN for lookup in the policy dictionary or NULL for global policy.</param>
        /// <param name="enableHdrDigests">OUT only, set to true if header digests are enabled, false otherwise.</param>
        /// <param name="enableDataDigests">OUT only, set to true if data digests are enabled, false otherwise.</param>
        /// <returns>Returns the true if settings were found in the target dictionary or global policy, false otherwise with header/data digest settings undefined.</returns>
        public bool GetDigestSettings(string targetIqn, out bool enableHdrDigests, out bool enableDataDigests)
        {
            bool found = false;

            // Both outputs start false, so they are defined even when the method returns false.
            enableHdrDigests = false;
            enableDataDigests = false;

            DigestPolicy policy;
            // A target-specific policy takes precedence over the global one. For example, with
            // target T stored as header-only and a global policy enabling both digests, T gets
            // header true and data false, while any other target gets both.
            if (targetIqn != null && _targetDigestPolicyDictionary.TryGetValue(targetIqn, out policy))
            {
                enableHdrDigests = policy.EnableHeaderDigests;
                enableDataDigests = policy.EnableDataDigests;
                found = true;
            }
            else if(GlobalDigestPolicy != null)
            {
                enableHdrDigests = GlobalDigestPolicy.EnableHeaderDigests;
                enableDataDigests = GlobalDigestPolicy.EnableDataDigests;
                found = true;
            }

            return found;
        }
        /// <summary>Cleans up the target digest policy. </summary>
        /// <param name="retainIQNList">The List of Target IQNs of Volumes to be retained in the CS Digest Policy Dictionary</param>
        /// <returns>Number of digest policies that were cleaned up.</returns>
        public int CleanUpTargetDigestPolicy(List<string> retainIQNList)
        {
            int numberOfPoliciesRemoved = 0;

            lock (TargetDigestPolicyDictionary)
            {
                // The keys are copied first because a Dictionary cannot be changed while it is
                // being enumerated.
                List<string> existingList = new List<string>(TargetDigestPolicyDictionary.Keys);
                foreach (string existingTarget in existingList)
                {
                    // Matching uses List.Contains, so names must match exactly, including case.
                    if (!retainIQNList.Contains(existingTarget))
                    {
                        TargetDigestPolicyDictionary.Remove(existingTarget);
                        Log.Information("Cleaning up {0} target IQN from digest settings policy", existingTarget);
                        numberOfPoliciesRemoved++;
                    }
                }
                // The file is rewritten only when at least one policy was removed.
                if (numberOfPoliciesRemoved > 0)
                {
                    SerializeDigestPolicies();
                }
            }

            return numberOfPoliciesRemoved;
        }

        #region PDO Remove Period
        /// <summary>
        /// Checks if the file is currently locked
        /// </summary>
        /// <param name="ioexp">The exception returned by the file system I/O operation against the file</param>
        /// <returns>true if the file is locked, false otherwise</returns>
        private static bool IsFileLocked(IOException ioexp)
        {
            // The low 16 bits of the HRESULT carry the Win32 error code, so a sharing-violation
            // HRESULT of 0x80070020 gives 32.
            int errorCode = Marshal.GetHRForException(ioexp) & ((1 << 16) - 1);
            return errorCode == 32 || errorCode == 33; // Windows error 32/33 represent sharing violations that indicate locked file
        }

        public static void GetCSharpRestSDKConfiguration(out ushort Port,
                                                     out bool SSLTrustCertificate,
                                                     out ulong Timeout,
                                                     out ulong ReadWriteTimeout,
                                                     out bool RESTDebugEnabled,
                                                     out bool RESTTraceEnabled)
        {
            // set default values
            Port = GMD_REST_PORT;
            // SSL certificate trust defaults to true, the timeouts to 0 and both REST logging
            // flags to false; these stay in place for every value the Configuration key does not
            // hold.
            SSLTrustCertificate = true;
            Timeout = 0;
            ReadWriteTimeout = 0;
            RESTDebugEnabled = false;
            RESTTraceEnabled = false;
            try
            {
                using (RegistryKey configuration = GetConfigurationRegistryKey(DataIssues.ThrowAnError))
                {
                    // An absent value returns the boxed ushort default, which Convert.ToUInt16
                    // accepts as readily as a stored DWORD; a stored value outside 0 to 65535
                    // makes it throw OverflowException.
                    object restPortObj = configuration.GetValue(GmdRestPortKey, GMD_REST_PORT);
                    Port = Convert.ToUInt16(restPortObj);
                    // A stored 0 also falls back to the default port.
                    if (Port == 0) { Port = GMD_REST_PORT; };
                    // The flags are DWORDs in which any nonzero value means true; the defaults are
                    // boxed as int, so absent values pass the int cast.
                    SSLTrustCertificate = !((int)configuration.GetValue(SSLTrustCertificateKey, Convert.ToInt32(SSLTrustCertificate)) == 0);
                    // Absent timeouts return the boxed ulong default of 0, so the cast succeeds in
                    // that case.
                    Timeout = (ulong)configuration.GetValue(RestSharpTimeoutKey, Timeout);
                    ReadWriteTimeout = (ulong)configuration.GetValue(RestSharpReadWriteTimeoutKey, ReadWriteTimeout);
                    RESTDebugEnabled = !((int)configuration.GetValue(RESTDebugEnabledKey, Convert.ToInt32(RESTDebugEnabled)) == 0);
                    RESTTraceEnabled = !((int)configuration.GetValue(RESTTraceEnabledKey, Convert.ToInt32(RESTTraceEnabled)) == 0);
                }
            }
            catch (NullReferenceException)
            {
                // do nothing and use default values assigned above
            }
        }
        #endregion

        #region PDO Remove Period
        public static int GetPDORemovePeriodSecRegValue()
        {
            // Starts at 0, which is returned when neither key holds the value or when reading
            // fails.
            int PDORemovePeriod = 0;

            try
            {
                // The first service key is tried first and the mpio key only when it gives no
                // value; Registry.GetValue returns the null default both when the value is absent
                // and when the key is missing.
                object pdoRemoveValue = Registry.GetValue("HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\PeltaNo\\Parameters", "PDORemovePeriod", null);
                if (pdoRemoveValue != null)
                {
                    PDORemovePeriod = (int)pdoRemoveValue;
                }
                else
                {
                    pdoRemoveValue = Registry.GetValue("HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\mpio\\Parameters", "PDORemovePeriod", null);
                    if (pdoRemoveValue != null)
                    {
                        PDORemovePeriod = (int)pdoRemoveValue;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a non-DWORD value failing the cast, is logged at
                // information level and 0 is returned.
                Log.Information("GetPDORemovePeriodSecRegValue failed", e);
            }

            return PDORemovePeriod;
        }
        #endregion

        #region Disk TimeoutSec
        public static int GetDiskTimeoutSecRegValue()
        {
            int timeout = 0;

            try
            {
                // Reads the disk service's TimeOutValue and returns 0 when it is absent or cannot
                // be read as an int.
                object diskTimeoutValue = Registry.GetValue("HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\disk", "TimeOutValue", null);
                if (diskTimeoutValue != null)
                {
                    timeout = (int)diskTimeoutValue;
                }
            }
            catch (Exception e)
            {
                Log.Information("GetDiskTimeoutSecRegValue failed", e);
            }

            return timeout;
        }
        #endregion

        public static string GetCurrentWindowsUserName()
        {
            string domain = Environment.UserDomainName;
            // An empty domain becomes ".", the local-machine prefix, so user svc without a domain
            // name gives .\svc, while domain CORP gives CORP\svc.
            if (string.IsNullOrEmpty(domain)) { domain = "."; };
            domain += "\\";
            return domain + Environment.UserName;
        }
    }
}
