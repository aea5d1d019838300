using System;
using System.IO;
using Alvivia.HotfixChecker;
using Xunit;

// The host check sets the process's working directory and MsHotfixChecker's static feature table, which
// the other tests of this assembly read: run the classes one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlviviaHotfixChecker.Tests
{
    /// <summary>
    /// The hotfix check against the Windows host stand-in (stubs/WindowsHost): the host's file versions
    /// come from the PE files in its system folder (Environment.SystemDirectory is empty under Mono, so
    /// the check runs with that folder as working directory), the server edition from WMI.
    /// </summary>
    public class HostFileVersionTests
    {
        const string HotfixXml = @"<root>
  <hotfixes version=""3"" timestamp=""2026-12-01"" minosversion=""6.2"">
    <ms>
      <hotfix name=""KB_NEWER"" link=""http://kb/newer"" description=""storport update"">
        <files><file name=""storport.sys"" version=""6.3.9600.99999"" /></files>
      </hotfix>
      <hotfix name=""KB_SAME"" link=""http://kb/same"" description=""kernel update already in"">
        <files><file name=""kernel32.dll"" version=""6.3.9600.1"" /></files>
      </hotfix>
    </ms>
  </hotfixes>
</root>";

        [Fact]
        public void OlderHostFileCountsAsMissing()
        {
            string hostDir = Path.Combine(Path.GetTempPath(), "alvivia-host-" + Guid.NewGuid().ToString("N"));
            string xml = Path.Combine(hostDir, "hotfix.xml");
            string oldDir = Environment.GetEnvironmentVariable("ALVIVIA_HOST_DIR");
            string oldCwd = Directory.GetCurrentDirectory();
            Environment.SetEnvironmentVariable("ALVIVIA_HOST_DIR", hostDir);
            try
            {
                // The first WMI call seeds the host (Windows Server 2012 R2) and writes its system folder.
                Assert.True(ProcessHotfixInput.IsWindowsServer());
                File.WriteAllText(xml, HotfixXml);
                Directory.SetCurrentDirectory(Path.Combine(hostDir, "system32"));

                ProcessHotfixInput input = new ProcessHotfixInput(xml);
                Assert.Null(input.LastException);
                MissingHotfixData data = input.ReportMissingHotfixes();

                Assert.Null(data.LastException);
                Assert.Equal(new[] { "KB_NEWER" }, data.MissingHotfixes["ms"].Keys);
                Assert.Contains("http://kb/newer", data.HtmlHotfixReport);
                Assert.DoesNotContain("http://kb/same", data.HtmlHotfixReport);
            }
            finally
            {
                Directory.SetCurrentDirectory(oldCwd);
                Environment.SetEnvironmentVariable("ALVIVIA_HOST_DIR", oldDir);
                Directory.Delete(hostDir, true);
            }
        }

        [Fact]
        public void ReportAfterFailedInputKeepsTheFailure()
        {
            ProcessHotfixInput input = new ProcessHotfixInput(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "hotfix.xml"));
            Exception failure = input.LastException;
            Assert.IsType<ProcessingHotfixException>(failure);
            Assert.Same(failure, input.ReportMissingHotfixes().LastException);
        }

        [Fact]
        public void FailedInputReadsAsHavingNoMetadata()
        {
            ProcessHotfixInput input = new ProcessHotfixInput(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "hotfix.xml"));
            Assert.Equal(-1, input.Version);
            Assert.Equal(DateTime.MinValue, input.Timestamp);
            Assert.Equal(new Version(0, 0, 0), input.MinOsVersion);
        }
    }
}
