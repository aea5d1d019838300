using System;
using System.Diagnostics;
using System.IO;
using Bonjour;
using Xunit;

namespace Bonjour.Tests
{
    public class BrowseTests
    {
        /// <summary>
        /// The example browses "_ws._tcp" as the Connection Manager does (Browse, Resolve on each
        /// service found, GetAddrInfo on the resolved host), inside a network namespace of its own
        /// (stubs/ZeroConf/netns.sh), against two services it advertises itself.
        /// </summary>
        [Fact]
        public void BrowseResolvesOnlyArraysWithTheirTxtRecordAndAddress()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string repo = bin;
            while (!File.Exists(Path.Combine(repo, "stubs/ZeroConf/netns.sh")))
            {
                repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            }
            string exe = Path.Combine(bin, "BonjourExample.exe");
            var psi = new ProcessStartInfo("sh",
                "\"" + Path.Combine(repo, "stubs/ZeroConf/netns.sh") + "\" mono \"" + exe + "\" --seconds 5" +
                " --advertise \"Alvivia Array - grp1\" --advertise \"Other Printer - p1\"" +
                " --txt Role=Leader --txt Group_Name=grp1 --txt Discovery_Ip=169.254.77.1")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            string output;
            using (var p = Process.Start(psi))
            {
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, output);
            }

            Assert.Contains("found    'Alvivia Array - grp1' type _ws._tcp host grp1.local.", output);
            Assert.Contains("resolved 'Alvivia Array - grp1' host grp1 port 5392 txt Discovery_Ip=169.254.77.1 Group_Name=grp1 Role=Leader", output);
            Assert.Contains("address  grp1 169.254.77.1", output);
            Assert.Contains("lost     'Alvivia Array - grp1'", output);
            Assert.DoesNotContain("Other Printer", output.Replace("advertised 'Other Printer - p1'", ""));
        }
    }
}
