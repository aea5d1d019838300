// Stand-in for Windows/WMI: the one Windows host behind the System.Management stand-in, kept as
// JSON in <ALVIVIA_HOST_DIR or ~/.alvivia-host>/host.json. It is seeded on first use with a plain
// Windows Server host (this machine's NICs, an iSCSI initiator, a boot disk with its C: volume,
// the services); every WMI method call changes it and every query reads it.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace System.Management.Host
{
    internal sealed class HostState
    {
        public string ComputerName { get; set; }
        public string Domain { get; set; }
        public OsInfo Os { get; set; } = new OsInfo();

        /// <summary>SAN policy of new disks (MSFT_StorageSetting.NewDiskPolicy; 2 = OfflineShared).</summary>
        public ushort NewDiskPolicy { get; set; } = 2;

        /// <summary>SCSI vendor and product ids the array's LUNs report.</summary>
        public string ArrayDiskVendor { get; set; } = "ALVIVIA";
        public string ArrayDiskProduct { get; set; } = "Server";

        public List<ServerFeature> ServerFeatures { get; set; } = new List<ServerFeature>();
        public List<ServiceInfo> Services { get; set; } = new List<ServiceInfo>();
        public List<Nic> Nics { get; set; } = new List<Nic>();
        public IscsiInitiator Initiator { get; set; } = new IscsiInitiator();
        public List<TargetPortal> Portals { get; set; } = new List<TargetPortal>();
        public List<IscsiTarget> Targets { get; set; } = new List<IscsiTarget>();
        public List<IscsiSession> Sessions { get; set; } = new List<IscsiSession>();

        /// <summary>Every disk the host has seen; array LUNs stay here (Attached = false) after a
        /// logout so their partitions and volumes come back on the next login.</summary>
        public List<Disk> Disks { get; set; } = new List<Disk>();

        /// <summary>Files of the system folder and their file versions ("kernel32.dll", "drivers\\x.sys").</summary>
        public Dictionary<string, string> SystemFiles { get; set; } = new Dictionary<string, string>();

        /// <summary>The multipath driver's trace settings and its count of target IP changes.</summary>
        public uint DsmTraceEnabled { get; set; }
        public uint DsmTraceMask { get; set; }
        public uint DsmTargetIpChangeCount { get; set; }

        /// <summary>SQL Server instances and their database files (read by the AlphaVSS stand-in as
        /// the SQL writer's metadata); none on a plain host.</summary>
        public List<SqlInstance> SqlInstances { get; set; } = new List<SqlInstance>();

        public ulong Counter { get; set; } = 1;

        /// <summary>Entries other stand-ins keep in the state file; written back as they were read.</summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> Other { get; set; }

        public ulong Next()
        {
            return Counter++;
        }

        public IEnumerable<Disk> AttachedDisks
        {
            get { return Disks.Where(d => d.Attached && d.Enabled).OrderBy(d => d.Number); }
        }
    }

    internal sealed class SqlInstance
    {
        /// <summary>"MSSQLSERVER" for the default instance, else the instance name.</summary>
        public string Name { get; set; }
        public List<SqlDatabase> Databases { get; set; } = new List<SqlDatabase>();
    }

    internal sealed class SqlDatabase
    {
        public string Name { get; set; }

        /// <summary>Full Windows paths of the database's files.</summary>
        public List<string> Files { get; set; } = new List<string>();
    }

    internal sealed class OsInfo
    {
        public string Caption { get; set; } = "Microsoft Windows Server 2012 R2 Standard";
        public string Version { get; set; } = "6.3.9600";
        public uint ProductType { get; set; } = 3;
        public string OSArchitecture { get; set; } = "64-bit";
        public string SystemDrive { get; set; } = "C:";
        public string WindowsDirectory { get; set; } = @"C:\Windows";
        public string SystemDirectory { get; set; } = @"C:\Windows\system32";
        public DateTime LastBootUpTime { get; set; } = DateTime.Now;

        /// <summary>Revision (4th part) of the files in the system folder.</summary>
        public string FileRevision { get; set; } = "17031";
    }

    internal sealed class ServerFeature
    {
        public uint ID { get; set; }
        public uint ParentID { get; set; }
        public string Name { get; set; }
    }

    internal sealed class ServiceInfo
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string ServiceType { get; set; } = "Own Process";
        public string PathName { get; set; }
        public string StartMode { get; set; } = "Auto";
        public string State { get; set; } = "Running";
        public bool AcceptPause { get; set; }
        public bool AcceptStop { get; set; } = true;
        public string Description { get; set; }
        public string StartName { get; set; } = "LocalSystem";

        /// <summary>mono-service lock file of a service that runs here (its pid inside); empty for
        /// services that are only kept in the state.</summary>
        public string LockFile { get; set; }

        /// <summary>Shell command StartService runs for a service with a lock file.</summary>
        public string StartCommand { get; set; }
    }

    internal sealed class Nic
    {
        public uint Index { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string MacAddress { get; set; }
        public List<string> IPv4 { get; set; } = new List<string>();
    }

    internal sealed class IscsiInitiator
    {
        public string NodeAddress { get; set; }
        public string InstanceName { get; set; } = @"ROOT\ISCSIPRT\0000_0";
    }

    internal sealed class TargetPortal
    {
        public string Address { get; set; }
        public ushort Port { get; set; } = 3260;
        public string InitiatorInstanceName { get; set; }
        public string InitiatorPortalAddress { get; set; }
        public bool IsHeaderDigest { get; set; }
        public bool IsDataDigest { get; set; }
        public string AuthenticationType { get; set; } = "NONE";
        public string ChapUsername { get; set; }
    }

    internal sealed class IscsiTarget
    {
        public string NodeAddress { get; set; }

        /// <summary>Discovery portal address that reported the target.</summary>
        public string DiscoveredBy { get; set; }

        /// <summary>The target's own portals, "address:port".</summary>
        public List<string> TargetPortals { get; set; } = new List<string>();
        public List<Lun> Luns { get; set; } = new List<Lun>();

        /// <summary>"volume" or "group" (a group-scoped target), as the array reports it.</summary>
        public string Scope { get; set; }

        /// <summary>The array group behind the target, as the array reports it.</summary>
        public string GroupName { get; set; }
        public string GroupId { get; set; }
        public string ArrayName { get; set; }
        public string ArrayVersion { get; set; }

        /// <summary>The array's management address (the host of the array URL).</summary>
        public string ManagementIp { get; set; }
    }

    internal sealed class Lun
    {
        public uint Number { get; set; }
        public string Serial { get; set; }
        public ulong Size { get; set; }
        public string Volume { get; set; }

        /// <summary>Serial number of the volume whose blocks the LUN starts from (a snapshot's volume, a clone's parent).</summary>
        public string DataOf { get; set; }
    }

    internal sealed class IscsiSession
    {
        public string SessionIdentifier { get; set; }
        public string InitiatorSideIdentifier { get; set; }
        public string TargetSideIdentifier { get; set; }
        public string TargetNodeAddress { get; set; }
        public string InitiatorInstanceName { get; set; }
        public string InitiatorPortalAddress { get; set; }
        public string TargetPortalAddress { get; set; }
        public ushort TargetPortalPortNumber { get; set; }
        public bool IsPersistent { get; set; }
        public bool IsHeaderDigest { get; set; }
        public bool IsDataDigest { get; set; }
        public bool IsMultipathEnabled { get; set; }
        public string AuthenticationType { get; set; } = "NONE";
        public string ChapUsername { get; set; }
        public uint ScsiPort { get; set; }
        public uint ScsiBus { get; set; }
        public ushort ScsiTargetId { get; set; }

        /// <summary>Serial numbers of the LUNs the array served to this session at its login.</summary>
        public List<string> LunSerials { get; set; }
        public List<IscsiConnection> Connections { get; set; } = new List<IscsiConnection>();
    }

    internal sealed class IscsiConnection
    {
        public string ConnectionIdentifier { get; set; }
        public string InitiatorAddress { get; set; }
        public uint InitiatorPortNumber { get; set; }
        public string TargetAddress { get; set; }
        public uint TargetPortNumber { get; set; }
    }

    /// <summary>A persistent login; kept in the registry (PersistentTargets), not in the state file.</summary>
    internal sealed class PersistentLogin
    {
        public string KeyName { get; set; }
        public uint InitiatorPortNumber { get; set; }
        public string TargetNodeAddress { get; set; }
        public string InitiatorInstanceName { get; set; }
        public string InitiatorPortalAddress { get; set; }
        public string TargetPortalAddress { get; set; }
        public ushort TargetPortalPortNumber { get; set; }
        public bool IsHeaderDigest { get; set; }
        public bool IsDataDigest { get; set; }
        public bool IsMultipathEnabled { get; set; }
        public string AuthenticationType { get; set; } = "NONE";
        public string ChapUsername { get; set; }
    }

    internal sealed class Disk
    {
        public uint Number { get; set; }
        public bool Attached { get; set; } = true;

        /// <summary>False while the PnP device is disabled (Win32_PnPEntity.Disable).</summary>
        public bool Enabled { get; set; } = true;
        public string SerialNumber { get; set; }
        public ulong Size { get; set; }
        public string Vendor { get; set; }
        public string Product { get; set; }
        public string Revision { get; set; } = "1.0";
        public ushort BusType { get; set; }
        public string InstanceSuffix { get; set; }
        public bool IsOffline { get; set; }
        public ushort OfflineReason { get; set; }
        public bool IsReadOnly { get; set; }
        public ushort PartitionStyle { get; set; }
        public uint Signature { get; set; }
        public string Guid { get; set; }
        public bool IsBoot { get; set; }
        public bool IsSystem { get; set; }

        /// <summary>Owning iSCSI session and LUN of an array disk.</summary>
        public string SessionIdentifier { get; set; }
        public string TargetNodeAddress { get; set; }
        public uint Lun { get; set; }
        public string ArrayVolume { get; set; }
        public uint ScsiPort { get; set; }
        public uint ScsiBus { get; set; }
        public ushort ScsiTargetId { get; set; }
        public List<Partition> Partitions { get; set; } = new List<Partition>();
    }

    internal sealed class Partition
    {
        public uint PartitionNumber { get; set; }
        public ulong Offset { get; set; }
        public ulong Size { get; set; }
        public string GptType { get; set; }
        public ushort MbrType { get; set; }
        public string Guid { get; set; }
        public bool IsActive { get; set; }
        public bool IsBoot { get; set; }
        public bool IsSystem { get; set; }
        public bool IsHidden { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsShadowCopy { get; set; }
        public bool IsOffline { get; set; }
        public bool NoDefaultDriveLetter { get; set; }

        /// <summary>Drive letter and mount folders ("E:\", "C:\mnt\v1\").</summary>
        public List<string> AccessPaths { get; set; } = new List<string>();

        /// <summary>The volume on the partition; null before one is created.</summary>
        public Volume Volume { get; set; }
    }

    internal sealed class Volume
    {
        /// <summary>The volume GUID, "{...}"; the volume's path is \\?\Volume{...}\.</summary>
        public string VolumeGuid { get; set; }
        public string FileSystem { get; set; } = string.Empty;
        public string Label { get; set; } = string.Empty;
        public ulong SizeRemaining { get; set; }
        public uint SerialNumber { get; set; }
        public bool PageFilePresent { get; set; }
    }

    /// <summary>Reads and writes the state file under a lock shared by all processes.</summary>
    internal static class HostStore
    {
        private static readonly object _processLock = new object();

        public static string Folder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("ALVIVIA_HOST_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".alvivia-host");
                }
                return dir;
            }
        }

        public static string StateFile
        {
            get { return Path.Combine(Folder, "host.json"); }
        }

        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            Formatting = Formatting.Indented,
            NullValueHandling = NullValueHandling.Include,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        /// <summary>Runs work on the current state; when save is true the state is written back.</summary>
        public static T Use<T>(bool save, Func<HostState, T> work)
        {
            lock (_processLock)
            {
                Directory.CreateDirectory(Folder);
                using (FileLock.Take(Path.Combine(Folder, "host.lock")))
                {
                    HostState state = Load();
                    SystemFiles.Ensure(state);
                    T result = work(state);
                    if (save)
                    {
                        Save(state);
                    }
                    return result;
                }
            }
        }

        private static HostState Load()
        {
            string file = StateFile;
            if (File.Exists(file))
            {
                HostState state = JsonConvert.DeserializeObject<HostState>(File.ReadAllText(file), Settings);
                if (state != null)
                {
                    return state;
                }
            }
            HostState seeded = HostSeed.Create();
            Save(seeded);
            return seeded;
        }

        private static void Save(HostState state)
        {
            string tmp = StateFile + ".tmp";
            File.WriteAllText(tmp, JsonConvert.SerializeObject(state, Settings));
            if (File.Exists(StateFile))
            {
                File.Replace(tmp, StateFile, null);
            }
            else
            {
                File.Move(tmp, StateFile);
            }
        }

        /// <summary>A lock file created exclusively; a lock older than 2 minutes (longer than any
        /// call, including a discovery at the array) is taken as left over by a process that died.</summary>
        private sealed class FileLock : IDisposable
        {
            private readonly string _path;
            private readonly FileStream _stream;

            private FileLock(string path, FileStream stream)
            {
                _path = path;
                _stream = stream;
            }

            public static FileLock Take(string path)
            {
                DateTime until = DateTime.UtcNow.AddSeconds(180);
                while (true)
                {
                    try
                    {
                        FileStream fs = new FileStream(path, FileMode.CreateNew, FileAccess.Write, FileShare.None);
                        return new FileLock(path, fs);
                    }
                    catch (IOException)
                    {
                        try
                        {
                            if (File.Exists(path) && DateTime.UtcNow - File.GetLastWriteTimeUtc(path) > TimeSpan.FromMinutes(2))
                            {
                                File.Delete(path);
                                continue;
                            }
                        }
                        catch (IOException)
                        {
                        }
                        if (DateTime.UtcNow > until)
                        {
                            throw new ManagementException(ManagementStatus.Failed, "host state is locked: " + path);
                        }
                        Thread.Sleep(20);
                    }
                }
            }

            public void Dispose()
            {
                _stream.Dispose();
                try
                {
                    File.Delete(_path);
                }
                catch (IOException)
                {
                }
            }
        }
    }

    /// <summary>The plain Windows Server host a new state file starts with.</summary>
    internal static class HostSeed
    {
        public static HostState Create()
        {
            HostState s = new HostState();
            s.ComputerName = Environment.MachineName.ToUpperInvariant();
            s.Domain = "WORKGROUP";
            s.Initiator.NodeAddress = "iqn.1991-05.com.microsoft:" + Environment.MachineName.ToLowerInvariant();
            s.SystemFiles = SystemFiles.Seed(s.Os);
            PersistentTargets.EnsureClassKey();

            s.ServerFeatures.Add(new ServerFeature { ID = 481, Name = "File and Storage Services" });
            s.ServerFeatures.Add(new ServerFeature { ID = 482, ParentID = 481, Name = "Storage Services" });
            s.ServerFeatures.Add(new ServerFeature { ID = 418, Name = ".NET Framework 4.5" });
            s.ServerFeatures.Add(new ServerFeature { ID = 57, Name = "Multipath I/O" });

            s.Services.Add(new ServiceInfo
            {
                Name = "msiscsi", DisplayName = "Microsoft iSCSI Initiator Service", ServiceType = "Share Process",
                PathName = @"C:\Windows\system32\svchost.exe -k netsvcs", StartMode = "Auto", State = "Running",
                Description = "Manages Internet SCSI (iSCSI) sessions from this computer to remote iSCSI target devices.",
            });
            s.Services.Add(new ServiceInfo
            {
                Name = "PeltaNo", DisplayName = "PeltaNo", ServiceType = "Kernel Driver",
                PathName = @"C:\Windows\system32\drivers\PeltaNo.sys", StartMode = "Boot", State = "Running",
                Description = "Multipath device specific module of the storage array.",
            });
            s.Services.Add(new ServiceInfo
            {
                Name = "Winmgmt", DisplayName = "Windows Management Instrumentation", ServiceType = "Share Process",
                PathName = @"C:\Windows\system32\svchost.exe -k netsvcs", StartMode = "Auto", State = "Running", AcceptPause = true,
            });

            // The toolkit's own services run here under mono-service with these lock files, from the
            // installed programs (InstallPath\Bin, see Services.Start).
            s.Services.Add(new ServiceInfo
            {
                Name = "Alvivia Connection Service", DisplayName = "Alvivia Connection Service", State = "Stopped", AcceptPause = true,
                PathName = "Alvivia.Connectionservice.exe", LockFile = Path.Combine(HostStore.Folder, "AlviviaConnectionService.lock"),
            });
            s.Services.Add(new ServiceInfo
            {
                Name = "Alvivia Hotfix Monitor", DisplayName = "Alvivia Hotfix Monitor", State = "Stopped",
                PathName = "AlviviaHotfixMonitor.exe", LockFile = Path.Combine(HostStore.Folder, "AlviviaHotfixMonitor.lock"),
            });

            uint index = 10;
            foreach (NetworkInterface ni in SafeInterfaces())
            {
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback || ni.OperationalStatus != OperationalStatus.Up)
                {
                    continue;
                }
                Nic nic = new Nic
                {
                    Index = index++,
                    Name = ni.Name,
                    Description = string.IsNullOrEmpty(ni.Description) ? ni.Name : ni.Description,
                    MacAddress = string.Join(":", ni.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2"))),
                };
                foreach (UnicastIPAddressInformation ua in ni.GetIPProperties().UnicastAddresses)
                {
                    if (ua.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        nic.IPv4.Add(ua.Address.ToString());
                    }
                }
                if (nic.IPv4.Count > 0)
                {
                    s.Nics.Add(nic);
                }
            }

            // Boot disk 0: a 100 GB GPT disk with an EFI system partition, MSR and the C: volume.
            Random rnd = new Random();
            Disk boot = new Disk
            {
                Number = 0,
                SerialNumber = "6002248" + rnd.Next(0x1000000, 0x7FFFFFFF).ToString("x8") + rnd.Next(0x1000000, 0x7FFFFFFF).ToString("x8"),
                Size = 100UL * 1024 * 1024 * 1024,
                Vendor = "Msft",
                Product = "Virtual Disk",
                BusType = 10,
                InstanceSuffix = "000000",
                PartitionStyle = 2,
                Guid = "{" + System.Guid.NewGuid() + "}",
                IsBoot = true,
                IsSystem = true,
            };
            boot.Partitions.Add(new Partition
            {
                PartitionNumber = 1, Offset = 1048576, Size = 100UL * 1024 * 1024, GptType = "{c12a7328-f81f-11d2-ba4b-00a0c93ec93b}",
                Guid = "{" + System.Guid.NewGuid() + "}", IsSystem = true, IsHidden = true, NoDefaultDriveLetter = true,
                Volume = new Volume { VolumeGuid = "{" + System.Guid.NewGuid() + "}", FileSystem = "FAT32", SizeRemaining = 70UL * 1024 * 1024, SerialNumber = (uint)rnd.Next() },
            });
            boot.Partitions.Add(new Partition
            {
                PartitionNumber = 2, Offset = 105906176, Size = 16UL * 1024 * 1024, GptType = "{e3c9e316-0b5c-4db8-817d-f92df00215ae}",
                Guid = "{" + System.Guid.NewGuid() + "}", IsHidden = true, NoDefaultDriveLetter = true,
            });
            ulong cOffset = 122683392;
            boot.Partitions.Add(new Partition
            {
                PartitionNumber = 3, Offset = cOffset, Size = boot.Size - cOffset - 1048576, GptType = "{ebd0a0a2-b9e5-4433-87c0-68b6b72699c7}",
                Guid = "{" + System.Guid.NewGuid() + "}", IsBoot = true, AccessPaths = new List<string> { @"C:\" },
                Volume = new Volume { VolumeGuid = "{" + System.Guid.NewGuid() + "}", FileSystem = "NTFS", SizeRemaining = 60UL * 1024 * 1024 * 1024, SerialNumber = (uint)rnd.Next(), PageFilePresent = true },
            });
            s.Disks.Add(boot);
            return s;
        }

        private static IEnumerable<NetworkInterface> SafeInterfaces()
        {
            try
            {
                return NetworkInterface.GetAllNetworkInterfaces();
            }
            catch (NetworkInformationException)
            {
                return new NetworkInterface[0];
            }
        }
    }
}
