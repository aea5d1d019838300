// Stand-in for Windows/WMI: how the host names its devices (PnP ids, device paths, volume paths)
// and the work behind the disk and volume methods (online/offline, access paths, drive letters).
using System.Collections.Generic;
using System.Linq;

namespace System.Management.Host
{
    internal static class HostModel
    {
        public const string DiskInterfaceGuid = "{53f56307-b6bf-11d0-94f2-00a0c91efb8b}";
        public const string BasicDataGpt = "{ebd0a0a2-b9e5-4433-87c0-68b6b72699c7}";
        public const string ReservedGpt = "{e3c9e316-0b5c-4db8-817d-f92df00215ae}";

        public static bool IsArrayDisk(Disk d)
        {
            return !string.IsNullOrEmpty(d.TargetNodeAddress);
        }

        /// <summary>PnP device id: MPIO\DISK&amp;VEN_x&amp;PROD_y&amp;REV_z\... for array disks (claimed by
        /// the multipath driver), SCSI\DISK&amp;VEN_x&amp;PROD_y\... for the others.</summary>
        public static string PnpDeviceId(Disk d)
        {
            string ven = Clean(d.Vendor);
            string prod = Clean(d.Product);
            if (IsArrayDisk(d))
            {
                return @"MPIO\DISK&VEN_" + ven + "&PROD_" + prod + "&REV_" + Clean(d.Revision) + @"\" + d.InstanceSuffix;
            }
            return @"SCSI\DISK&VEN_" + ven + "&PROD_" + prod + @"\" + d.InstanceSuffix;
        }

        /// <summary>The disk's device interface path (MSFT_Disk.Path and, on 2012 R2, ObjectId).</summary>
        public static string DevicePath(Disk d)
        {
            return (@"\\?\" + PnpDeviceId(d).Replace('\\', '#') + "#" + DiskInterfaceGuid).ToLowerInvariant().Replace(DiskInterfaceGuid.ToLowerInvariant(), DiskInterfaceGuid);
        }

        public static string Model(Disk d)
        {
            return d.Vendor + " " + d.Product + (IsArrayDisk(d) ? " Multi-Path Disk Device" : " SCSI Disk Device");
        }

        private static string Clean(string s)
        {
            return (s ?? string.Empty).Trim().Replace(' ', '_').ToUpperInvariant();
        }

        public static string VolumePath(Volume v)
        {
            return @"\\?\Volume" + v.VolumeGuid + @"\";
        }

        /// <summary>The access paths WMI reports: the drive letter and folders, then the volume path.</summary>
        public static string[] AccessPaths(Partition p)
        {
            List<string> list = new List<string>(p.AccessPaths);
            if (p.Volume != null)
            {
                list.Add(VolumePath(p.Volume));
            }
            return list.ToArray();
        }

        public static string DriveLetterPath(Partition p)
        {
            return p.AccessPaths.FirstOrDefault(a => a.Length == 3 && a[1] == ':' && char.IsLetter(a[0]));
        }

        public static char? DriveLetter(Partition p)
        {
            string dl = DriveLetterPath(p);
            return dl == null ? (char?)null : char.ToUpperInvariant(dl[0]);
        }

        /// <summary>Normalises an access path as Windows keeps it: "E:\" or a folder ending in "\".</summary>
        public static string NormalizeAccessPath(string path)
        {
            string p = (path ?? string.Empty).Trim().Replace('/', '\\');
            if (p.Length == 2 && p[1] == ':')
            {
                p += @"\";
            }
            if (!p.EndsWith(@"\"))
            {
                p += @"\";
            }
            if (p.Length >= 3 && p[1] == ':')
            {
                p = char.ToUpperInvariant(p[0]) + p.Substring(1);
            }
            return p;
        }

        public static IEnumerable<Partition> MountedPartitions(HostState s)
        {
            return s.AttachedDisks.Where(d => !d.IsOffline).SelectMany(d => d.Partitions).Where(p => p.Volume != null);
        }

        public static IEnumerable<char> UsedLetters(HostState s)
        {
            return s.AttachedDisks.Where(d => !d.IsOffline).SelectMany(d => d.Partitions).Select(DriveLetter).Where(c => c.HasValue).Select(c => c.Value);
        }

        /// <summary>The first free letter from D: on, as mountmgr assigns them (C: is the boot volume).</summary>
        public static char? FreeLetter(HostState s)
        {
            HashSet<char> used = new HashSet<char>(UsedLetters(s));
            for (char c = 'D'; c <= 'Z'; c++)
            {
                if (!used.Contains(c))
                {
                    return c;
                }
            }
            return null;
        }

        public static uint LowestFreeDiskNumber(HostState s)
        {
            HashSet<uint> used = new HashSet<uint>(s.Disks.Where(d => d.Attached).Select(d => d.Number));
            uint n = 0;
            while (used.Contains(n))
            {
                n++;
            }
            return n;
        }

        /// <summary>Takes a disk (and its partitions) offline or brings it online; its partitions keep
        /// their access paths, which show again once it is online.</summary>
        public static void SetOffline(Disk d, bool offline)
        {
            d.IsOffline = offline;
            d.OfflineReason = 0;
            foreach (Partition p in d.Partitions)
            {
                p.IsOffline = offline;
            }
        }
    }
}
