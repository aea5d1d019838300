using System;
using System.IO;
using Alvivia.Common.Helpers;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AlviviaCommon.Tests
{
    /// <summary>
    /// A VSS clone's connect (007) clears the shadow-copy attributes only on the partitions
    /// WMIVolumeHelper.IsPartitionShadowCopy reports, read from a host stand-in (stubs/WindowsHost).
    /// </summary>
    public class PartitionShadowCopyTests
    {
        /// <summary>
        /// Each partition is 100 MiB (104857600 bytes) and sits at number times that size, so
        /// partition 1 starts at 100 MiB and partition 2 at 200 MiB; the shadowCopy flag sets
        /// hidden, read-only and shadow copy together.
        /// </summary>
        private static JObject Partition(uint number, bool shadowCopy)
        {
            return new JObject
            {
                ["PartitionNumber"] = number, ["Offset"] = number * 104857600UL, ["Size"] = 104857600UL,
                ["IsHidden"] = shadowCopy, ["IsReadOnly"] = shadowCopy, ["IsShadowCopy"] = shadowCopy, ["AccessPaths"] = new JArray()
            };
        }

        [Fact]
        public void OnlyAShadowCopyPartitionIsReportedAsOne()
        {
            string dir = Path.Combine(Path.GetTempPath(), "alvivia-host-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("ALVIVIA_HOST_DIR", dir);
            var host = new WMIHost(null);
            new WMIDiskHelper(host).GetDiskNumber("none");   // the stand-in seeds host.json
            string file = Path.Combine(dir, "host.json");
            // The seeded state is edited in place and saved before WMIVolumeHelper is created, so
            // the helper is expected to find disk 6 beside the seeded disks.
            JObject state = JObject.Parse(File.ReadAllText(file));
            ((JArray)state["Disks"]).Add(new JObject
            {
                ["Number"] = 6u, ["Attached"] = true, ["Enabled"] = true, ["SerialNumber"] = "mbr0001", ["Size"] = 1073741824UL,
                ["Vendor"] = "ALVIVIA", ["Product"] = "Server", ["BusType"] = 9, ["InstanceSuffix"] = "1&7F6AC24&0&MBR0001",
                ["PartitionStyle"] = 1, ["Signature"] = 1234u, ["Partitions"] = new JArray(Partition(1, false), Partition(2, true))
            });
            File.WriteAllText(file, state.ToString());

            var helper = new WMIVolumeHelper(host);
            // The disk is named by the string "6", matching the Number 6 given to the added disk.
            Assert.False(helper.IsPartitionShadowCopy("6", 1));
            Assert.True(helper.IsPartitionShadowCopy("6", 2));
            Directory.Delete(dir, true);
        }
    }
}
