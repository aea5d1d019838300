/*
 * Checks the Windows disk and volume helpers against an emulated storage WMI provider whose state
 * is a host.json file in a fresh temporary folder. xUnit creates a new instance for each test. Its
 * constructor seeds host.json through a first WMI call and adds a raw, an MBR and a GPT disk;
 * Dispose removes the folder afterwards. The tests call the helpers with a serial number or with
 * disk and partition numbers, then read the results back through WMI.
 */
using System;
using System.IO;
using System.Linq;
using System.Management;
using Alvivia.Common.Helpers;
using Alvivia.WinStorageMgmt;
using MSVDSWrapper;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AlviviaWinStorageMgmt.Tests
{
    /// <summary>
    /// 015's disk and volume rules on a host stand-in (stubs/WindowsHost) whose state holds array disks
    /// of each partition style. The state folder is process-wide, so these tests stay in one class.
    /// </summary>
    public class HostDiskTests : IDisposable
    {
        private const string BasicData = "{ebd0a0a2-b9e5-4433-87c0-68b6b72699c7}";
        /// <summary>
        /// Passed to every helper call as its WMIHostNode.
        /// </summary>
        private readonly WMIHost host = new WMIHost(null);
        private readonly string dir;

        public HostDiskTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "alvivia-host-" + Guid.NewGuid().ToString("N"));
            // The variable is process-wide, so it must be set before the first WMI call for the
            // state to land in this test's folder.
            Environment.SetEnvironmentVariable("ALVIVIA_HOST_DIR", dir);
            new WMIDiskHelper(host).GetDiskNumber("none");   // the stand-in seeds host.json
            string file = Path.Combine(dir, "host.json");
            JObject state = JObject.Parse(File.ReadAllText(file));
            JArray disks = (JArray)state["Disks"];
            // Disk 5 is raw. Disk 6 is MBR with a FAT32 volume on partition 1. Disk 7 is GPT with
            // a volume-less partition 1 and an NTFS data partition 2 marked hidden, read-only and
            // shadow copy.
            disks.Add(Disk(5, "raw0001", 0));
            disks.Add(Disk(6, "mbr0001", 1, Partition(1, null, "FAT32")));
            disks.Add(Disk(7, "gpt0001", 2, Partition(1, "{e3c9e316-0b5c-4db8-817d-f92df00215ae}", null), Partition(2, BasicData, "NTFS", true)));
            File.WriteAllText(file, state.ToString());
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static JObject Disk(uint number, string serial, ushort style, params JObject[] partitions)
        {
            // Every disk is 1 GiB on bus type 9; Signature is set only for MBR (style 1) and Guid
            // only for GPT (style 2).
            return new JObject
            {
                ["Number"] = number, ["Attached"] = true, ["Enabled"] = true, ["SerialNumber"] = serial, ["Size"] = 1073741824UL,
                ["Vendor"] = "ALVIVIA", ["Product"] = "Server", ["BusType"] = 9, ["InstanceSuffix"] = "1&7F6AC24&0&" + serial.ToUpperInvariant(),
                ["PartitionStyle"] = style, ["Signature"] = style == 1 ? 1234u : 0u, ["Guid"] = style == 2 ? "{" + Guid.NewGuid() + "}" : null,
                ["Partitions"] = new JArray(partitions)
            };
        }

        private static JObject Partition(uint number, string gptType, string fileSystem, bool vssClone = false)
        {
            // Each partition is 100 MiB at an offset of its number times 100 MiB, e.g. partition 2
            // at 209715200; a null fileSystem leaves the partition without a volume.
            return new JObject
            {
                ["PartitionNumber"] = number, ["Offset"] = number * 104857600UL, ["Size"] = 104857600UL, ["GptType"] = gptType,
                ["IsHidden"] = vssClone, ["IsReadOnly"] = vssClone, ["IsShadowCopy"] = vssClone, ["AccessPaths"] = new JArray(),
                ["Volume"] = fileSystem == null ? null : new JObject { ["VolumeGuid"] = "{" + Guid.NewGuid() + "}", ["FileSystem"] = fileSystem }
            };
        }

        private ManagementObject PartitionObject(string diskNumber, string partitionNumber)
        {
            var searcher = new ManagementObjectSearcher(new ManagementScope(WMIHelperConstants.WMIStorageNamespace),
                new ObjectQuery("SELECT * FROM MSFT_Partition WHERE DiskNumber='" + diskNumber + "' AND PartitionNumber='" + partitionNumber + "'"));
            // Single throws unless the query matches exactly one partition.
            return searcher.Get().Cast<ManagementObject>().Single();
        }

        [Theory]
        [InlineData("raw0001", "0")]
        [InlineData("mbr0001", "1")]
        [InlineData("gpt0001", "2")]
        public void DataPartitionNumberFollowsThePartitionStyle(string serial, string expected)
        {
            var diskParams = new DiskParamBase { SerialNumber = serial, WMIHostNode = host };
            // A raw disk gives "0", MBR its partition 1, and GPT partition 2, the BasicData
            // partition rather than the first one.
            Assert.Equal(expected, new Win2k12Disk().GetPartitonNumberForDisk(diskParams));
        }

        [Fact]
        public void LabelIsFittedToTheFileSystemLimit()
        {
            var volume = new Win2k12Volume();
            var volumeParams = new VolumeParamBase { DiskNumber = "6", PartitionNumber = "1", WMIHostNode = host, NimbleVolumename = "sqldata-volume-01" };
            // The volume id for disk 6, partition 1 is looked up first, because both
            // SetFileSystemLabel and the check address the volume by id.
            volumeParams.VolumeId = volume.GetVolumeIdForPartition(volumeParams);

            volume.SetFileSystemLabel(volumeParams);

            // A fresh WMI object reads the label back, so the check sees what the provider stored.
            var wmiVolume = new ManagementObject(new ManagementScope(WMIHelperConstants.WMIStorageNamespace),
                new ManagementPath("MSFT_Volume.ObjectId='" + volumeParams.VolumeId + "'"), null);
            Assert.Equal("sqldata-vol", wmiVolume["FileSystemLabel"]);   // FAT32 labels hold 11 characters
        }

        [Fact]
        public void ResettingTheSnapshotInfoOfAMissingDiskFails()
        {
            // Serial "none" matches no disk, and the helper must throw rather than return quietly.
            Assert.ThrowsAny<Exception>(() => new WindowsDisk().ResetSnapshotInfo(new DiskParamBase { SerialNumber = "none", WMIHostNode = host }));
        }

        [Fact]
        public void VssOperationsClearTheCloneFlagsAndReportTheirBits()
        {
            VDSOperationStatus status;
            // Runs against disk 7, whose data partition starts hidden and read-only.
            new WindowsDisk().DoVSSSpecificOperations(new DiskParamBase { SerialNumber = "gpt0001", WMIHostNode = host }, out status);

            ManagementObject partition = PartitionObject("7", "2");
            Assert.False((bool)partition["IsHidden"]);
            Assert.False((bool)partition["IsReadOnly"]);
            // A drive-letter path looks like "E:\", three characters with a colon in second place.
            Assert.Contains(partition["AccessPaths"] as string[], p => p.Length == 3 && p[1] == ':');
            uint expected = (uint)(VDSOperationType.CLEAR_READONLY_DISK_OR_VOLUME | VDSOperationType.ENABLE_DEVICE |
                VDSOperationType.CLEAR_NOT_VISIBLE | VDSOperationType.ASSING_DRIVE_LETTER | VDSOperationType.AUTO_ASSIGN_DRIVE_LETTER);
            // The status must report exactly these five operation bits as successful.
            Assert.Equal(expected, status.SuccessfulOperations);
        }
    }
}
