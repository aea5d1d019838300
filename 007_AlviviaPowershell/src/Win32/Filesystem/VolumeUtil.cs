using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;

namespace Alvivia.Win32.Filesystem
{
    /// <summary>
    /// Maps file-system paths to the host's volumes and back, from the access paths of the
    /// partitions (MSFT_Partition): drive letter and folder mount points, then the unique volume
    /// name (\\?\Volume{guid}\).
    /// </summary>
    public static class VolumeUtil
    {
        private const string StorageNamespace = @"root\Microsoft\Windows\Storage";
        private const string VolumeNamePrefix = @"\\?\";

        /// <summary>
        /// Unique volume name of the volume that holds the path: the volume mounted at the longest
        /// access path the path starts with.
        /// </summary>
        public static string GetUniqueVolumeNameForPath(string volumePath, bool throwIfNotFound)
        {
            string path = AppendBackslash(volumePath);
            string bestMountPoint = null;
            string volumeName = null;
            foreach (string[] accessPaths in PartitionAccessPaths())
            {
                string uniqueName = accessPaths.FirstOrDefault(a => a.StartsWith(VolumeNamePrefix, StringComparison.Ordinal));
                if (uniqueName == null)
                {
                    continue;
                }
                foreach (string mountPoint in accessPaths.Where(a => !a.StartsWith(VolumeNamePrefix, StringComparison.Ordinal)))
                {
                    string mp = AppendBackslash(mountPoint);
                    if (path.StartsWith(mp, StringComparison.OrdinalIgnoreCase) && (bestMountPoint == null || mp.Length > bestMountPoint.Length))
                    {
                        bestMountPoint = mp;
                        volumeName = uniqueName;
                    }
                }
            }
            if (volumeName == null && throwIfNotFound)
            {
                throw new FileNotFoundException(string.Format("No volume holds the path '{0}'.", volumePath), volumePath);
            }
            return volumeName;
        }

        /// <summary>
        /// Display name of a volume: its first mount point (drive letter first), or the unique volume
        /// name when it is not mounted.
        /// </summary>
        public static string GetDisplayNameForVolume(string volumeName)
        {
            string name = AppendBackslash(volumeName);
            string[] accessPaths = PartitionAccessPaths().FirstOrDefault(paths => paths.Any(a => string.Equals(a, name, StringComparison.OrdinalIgnoreCase)));
            if (accessPaths == null)
            {
                throw new FileNotFoundException(string.Format("The volume '{0}' does not exist.", volumeName), volumeName);
            }
            return accessPaths.FirstOrDefault(a => !a.StartsWith(VolumeNamePrefix, StringComparison.Ordinal)) ?? name;
        }

        private static List<string[]> PartitionAccessPaths()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(StorageNamespace, "SELECT AccessPaths FROM MSFT_Partition"))
            {
                return searcher.Get().Cast<ManagementBaseObject>().Select(p => (string[])p["AccessPaths"]).Where(a => a != null).ToList();
            }
        }

        private static string AppendBackslash(string path)
        {
            return path.EndsWith("\\") ? path : path + "\\";
        }
    }
}
