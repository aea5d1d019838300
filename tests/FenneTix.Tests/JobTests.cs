/*
 * Integration tests that run the program's jobs end to end: zip collection, help and argument
 * rejection, event-log analysis into CSV, the verbose-logging and driver-trace settings, and the
 * hotfix report. Most tests start Main through RunFenneTix in a fresh application domain and check
 * its exit code and the files it leaves behind. Tests that need registry or host state first point
 * MONO_REGISTRY_PATH or the host-folder variable at a new temporary folder and seed it. In finally
 * they restore the variable and delete the folder, because environment variables and the working
 * directory are shared by the whole process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using Alvivia.Analyzer;
using Alvivia.CheckHotfixes;
using Alvivia.Common.Configuration;
using Ionic.Zip;
using Microsoft.Win32;
using Xunit;

namespace FenneTix.Tests
{
    /// <summary>
    /// The FenneTix jobs, each started through Program.Main in its own application domain with the
    /// program's shipped FenneTix.exe.config (as `mono FenneTix.exe /...` runs them).
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// The program is loaded from the test's own base directory, so its config file is expected
        /// to sit beside it as Exe plus ".config".
        /// </summary>
        static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FenneTix.exe");

        /// <summary>
        /// Returns Main's exit code as ExecuteAssembly reports it. Because each run gets a new
        /// domain, static state and configuration are read fresh and do not carry over from earlier
        /// runs.
        /// </summary>
        static int RunFenneTix(params string[] args)
        {
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = Exe + ".config" };
            AppDomain domain = AppDomain.CreateDomain("FenneTix", null, setup);
            try
            {
                return domain.ExecuteAssembly(Exe, args);
            }
            finally
            {
                // Unloading in finally means a run whose Main throws still drops its domain, while
                // the exception itself still reaches the test.
                AppDomain.Unload(domain);
            }
        }

        static string NewFolder()
        {
            // The GUID in "N" form is 32 hex digits with no hyphens, so tests running at the same
            // time never share a folder.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "FenneTixTests-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        [Fact]
        public void CollectionZipsTheOutputAndCopiesItToTheCustomDirectory()
        {
            string share = NewFolder();
            try
            {
                // Collection gets only system information, and the package goes to the custom
                // directory. The expected exit code is 0.
                Assert.Equal(0, RunFenneTix("/CaseNo=24680", "/SystemInfo=True", "/PerformanceInfo=False", "/Upload=True", "/UploadToCustomDir=" + share));

                // Single fails unless exactly one package matching the case-number prefix was
                // written under the share's subfolder named after the case number.
                string zipPath = Directory.GetFiles(Path.Combine(share, "24680"), "24680-NWT-FenneTix*.zip").Single();
                using (var zip = ZipFile.Read(zipPath))
                {
                    var names = zip.EntryFileNames.ToList();
                    Assert.Contains("FenneTixInfo.log", names);
                    Assert.Contains("ENVVARS.log", names);
                    Assert.Contains("hostname.log", names);
                    Assert.Contains("PeltaNo.txt", names);
                }
                // The run is expected to leave a same-named copy of the package in the temp
                // folder. File.Delete raises no error if that copy is absent.
                File.Delete(Path.Combine(Path.GetTempPath(), Path.GetFileName(zipPath)));
            }
            finally
            {
                Directory.Delete(share, true);
            }
        }

        [Fact]
        public void HelpAndAWrongLengthCaseNumberCollectNothing()
        {
            Assert.Equal(0, RunFenneTix("/?"));
            // The case number here has only four digits, and the run must end with exit code 1.
            // The next assertion checks that no package was left for it.
            Assert.Equal(1, RunFenneTix("/CaseNo=1234", "/SystemInfo=True", "/PerformanceInfo=False", "/Upload=False"));
            Assert.Empty(Directory.GetFiles(Path.GetTempPath(), "1234-NWT-*.zip"));
        }

        [Fact]
        public void AnalyzeDecodesTheSystemAndPeltaNoExports()
        {
            string dir = NewFolder();
            try
            {
                string iqn = "iqn.2007-11.com.alvivia:vol1-v0123abcd.00000002.5f9a";
                // UTF-16 little-endian bytes of the iqn, followed by a two-byte terminating NUL
                // character.
                byte[] name = Encoding.Unicode.GetBytes(iqn + "\0");
                // Each binary blob is 40 zero bytes followed by a payload. The expected decoded
                // text for each row is given by the assertions below, not derived here.
                byte[] timeout = new byte[40].Concat(BitConverter.GetBytes(0xC00000B5)).Concat(name).ToArray();
                byte[] read10 = new byte[40].Concat(new byte[] { 0x28, 0, 0, 0, 0x1F, 0x40, 0, 0, 8, 0 }).Concat(name).ToArray();
                byte[] serial = new byte[40].Concat(Encoding.ASCII.GetBytes("6c9ce2b7d3ab5f1b\0")).ToArray();
                byte[] failover = new byte[40].Concat(BitConverter.GetBytes(0x77010001u)).ToArray();
                string header = "Level\tDate and Time\tSource\tEvent ID\tTask\tDescription\tEventData\tEventBinaryData\r\n";
                // Encoding.Unicode writes a UTF-16 byte-order mark, matching the encoding of the
                // exported tab-separated logs.
                File.WriteAllText(Path.Combine(dir, "EventLog-System-1.log"), header +
                    "Error\t12/13/2026 10:00:00 AM\tiSCSIPrt\t7\tNone\tNone\t\t" + DecoderRulesTests.Hex(timeout) + "\r\n" +
                    "Error\t12/13/2026 10:00:01 AM\tiSCSIPrt\t9\tNone\tNone\t\t" + DecoderRulesTests.Hex(read10) + "\r\n" +
                    "Information\t12/13/2026 10:00:02 AM\tmpio\t1\tNone\tNone\tMPIO Disk2\t" + DecoderRulesTests.Hex(serial) + "\r\n" +
                    "Warning\t12/13/2026 10:00:03 AM\tmpio\t16\tNone\tNone\tMPIO Disk2\t" + DecoderRulesTests.Hex(failover) + "\r\n", Encoding.Unicode);
                // The custom-channel export lives in a CustomEventLog subfolder, apart from the
                // System log.
                Directory.CreateDirectory(Path.Combine(dir, "CustomEventLog"));
                File.WriteAllText(Path.Combine(dir, "CustomEventLog", "EventLog-Alvivia-Storage-Windows-Toolkit-PeltaNo-Operational-1.log"), header +
                    "Warning\t12/13/2026 10:02:00 AM\tAlvivia-Storage-Windows-Toolkit-PeltaNo\t2\tNone\tPath failed\tSerialNumber:6c9ce2b7d3ab5f1b;PathId:77010001;State:Degraded\t\r\n" +
                    "Information\t12/13/2026 10:03:00 AM\tAlvivia-Storage-Windows-Toolkit-PeltaNo\t3\tNone\tPath restored\tSerialNumber:6c9ce2b7d3ab5f1b;State:Online\t\r\n", Encoding.Unicode);

                // Analysis writes each input as a CSV into an "out" subfolder, naming it after the
                // input file with "-out.csv" in place of ".log".
                AnalyzeManager.Create(dir, 0x8);

                string[] system = File.ReadAllLines(Path.Combine(dir, "out", "EventLog-System-1-out.csv"));
                // In the System output, the EventBinaryData column is replaced by four
                // BinaryDataValue columns filled from the decoded blob.
                Assert.Equal("Level,Date and Time,Source,Event ID,Task,Description,EventData,BinaryDataValue1,BinaryDataValue2,BinaryDataValue3,BinaryDataValue4", system[0]);
                Assert.EndsWith(",vol1,STATUS_IO_TIMEOUT," + iqn, system[1]);
                Assert.EndsWith(",vol1,CDB:[OpCode:SCSIOP_READ LBA:0x1f40 NumBlocks:8]," + iqn, system[2]);
                Assert.EndsWith(",MPIO Disk2,SlNum:6c9ce2b7d3ab5f1b", system[3]);
                Assert.EndsWith(",MPIO Disk2,SlNum:6c9ce2b7d3ab5f1b,Failed PathID:0x77010001", system[4]);

                // Options 0x8 keep event 3 only.
                string[] peltaNo = File.ReadAllLines(Path.Combine(dir, "out", "EventLog-Alvivia-Storage-Windows-Toolkit-PeltaNo-Operational-1-out.csv"));
                // One header line plus the single row that is kept.
                Assert.Equal(2, peltaNo.Length);
                // With only event 3 kept, its EventData keys SerialNumber and State become
                // columns. PathId, which appears only in the dropped event 2, gets no column.
                Assert.Equal("Level,Date and Time,Source,Event ID,Task,Description,EventBinaryData,SerialNumber,State", peltaNo[0]);
                Assert.EndsWith(",3,None,Path restored,,6c9ce2b7d3ab5f1b,Online", peltaNo[1]);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>Runs a test against a fresh host stand-in state folder.</summary>
        static void WithHost(Action<string> test)
        {
            // The variable is set on the process before any domain is created, so domains the test
            // starts see the same host folder. Restoring a null previous value removes the
            // variable.
            string host = NewFolder();
            string previous = Environment.GetEnvironmentVariable("ALVIVIA_HOST_DIR");
            Environment.SetEnvironmentVariable("ALVIVIA_HOST_DIR", host);
            try
            {
                test(host);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ALVIVIA_HOST_DIR", previous);
                Directory.Delete(host, true);
            }
        }

        /// <summary>Writes the install path (a domain of its own reads MONO_REGISTRY_PATH anew) and the rest of the configuration.</summary>
        static void WriteConfiguration()
        {
            // The install folder arrives through domain data set by the caller before DoCallBack,
            // since this callback runs in another domain.
            string install = (string)AppDomain.CurrentDomain.GetData("install");
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\PelreRix\Configuration"))
            {
                k.SetValue("Path", install);
                k.SetValue("Logs", install);
            }
            // The object is constructed only for its side effect, and the instance is discarded.
            new ApplicationData(ApplicationData.DataIssues.FixDataIfMissing);
        }

        [Fact]
        public void VerboseLoggingSetsTheGeneralLevelOfTheInstalledConnectionPrograms()
        {
            string install = NewFolder();
            string bin = Directory.CreateDirectory(Path.Combine(install, "Bin")).FullName;
            string previous = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            // This has to happen before the "Install" domain and the program's domain are created,
            // so that both read and write the registry under the temporary install folder.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(install, "registry"));
            try
            {
                // Both connection-program configs start as copies of the program's own config. The
                // assertion below then searches the text of one of them.
                File.Copy(Exe + ".config", Path.Combine(bin, "Alvivia.ConnectionManager.exe.config"));
                File.Copy(Exe + ".config", Path.Combine(bin, "Alvivia.Connectionservice.exe.config"));
                AppDomain domain = AppDomain.CreateDomain("Install", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
                domain.SetData("install", install);
                // A static method is passed so the callback crosses into the new domain without
                // capturing state.
                domain.DoCallBack(WriteConfiguration);
                AppDomain.Unload(domain);

                // The expected result is that the General trace source in the copied config gets
                // switchValue Verbose.
                Assert.Equal(0, RunFenneTix("/Advanced", "/VerboseLogging=NCS"));
                Assert.Contains(@"switchValue=""Verbose"" autoFlush=""True"" name=""General""", File.ReadAllText(Path.Combine(bin, "Alvivia.Connectionservice.exe.config")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", previous);
                Directory.Delete(install, true);
            }
        }

        [Fact]
        public void CollectionWithoutSystemInformationFailsWhenThePackageCannotBeMade()
        {
            string install = NewFolder();
            string previous = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(install, "registry"));
            try
            {
                AppDomain domain = AppDomain.CreateDomain("Install", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
                domain.SetData("install", install);
                domain.DoCallBack(WriteConfiguration);
                AppDomain.Unload(domain);
                // A log whose target is gone cannot be zipped.
                Process.Start("ln", "-s " + Path.Combine(install, "gone.log") + " " + Path.Combine(install, "dangling.log")).WaitForExit();

                // Exit code 1 is expected because, with no system information requested, the
                // package cannot be made from the install folder.
                Assert.Equal(1, RunFenneTix("/CaseNo=13579", "/SystemInfo=False", "/PerformanceInfo=False", "/Upload=False"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", previous);
                Directory.Delete(install, true);
            }
        }

        [Fact]
        public void AdvancedDsmEnableTraceSetsTheDriverTraceParameters()
        {
            WithHost(host =>
            {
                // The mask is given as the hex text 1F, and the assertion expects TraceMask 0x1F.
                Assert.Equal(0, RunFenneTix("/Advanced", "/DsmEnableTrace=True", "/DsmFunctionMask=1F"));

                using (var searcher = new ManagementObjectSearcher(@"root\WMI", "SELECT TraceEnabled, TraceMask FROM PELTANO_WMI_GLOBAL_METHODS"))
                {
                    // Single fails unless the query returns exactly one instance of the class.
                    ManagementBaseObject dsm = searcher.Get().Cast<ManagementBaseObject>().Single();
                    Assert.Equal(1u, (uint)dsm["TraceEnabled"]);
                    Assert.Equal(0x1Fu, (uint)dsm["TraceMask"]);
                }
            });
        }

        [Fact]
        public void CheckHotfixesReportsTheHotfixWhoseFileIsOlderOnTheHost()
        {
            WithHost(host =>
            {
                // Any WMI call lays out the host's system folder (kernel32.dll, drivers) with its versions.
                using (var searcher = new ManagementObjectSearcher(@"root\cimv2", "SELECT Version FROM Win32_OperatingSystem"))
                {
                    Assert.Equal("6.3.9600", searcher.Get().Cast<ManagementBaseObject>().Single()["Version"]);
                }
                string system32 = Path.Combine(host, "system32");
                // There are two hotfixes, each naming one file and a required version. Only KB1,
                // whose file is older on the host, is expected in the report.
                File.WriteAllText(Path.Combine(system32, "hotfix.xml"), @"<root><hotfixes version=""3"" timestamp=""2026-12-01"" minosversion=""6.2""><ms>
  <hotfix name=""KB1"" link=""http://kb/1"" description=""storport rollup""><files><file name=""storport.sys"" version=""6.3.9600.99999"" /></files></hotfix>
  <hotfix name=""KB2"" link=""http://kb/2"" description=""msdsm fix""><files><file name=""msdsm.sys"" version=""6.3.9600.17031"" /></files></hotfix>
</ms></hotfixes></root>");
                string previousDirectory = Directory.GetCurrentDirectory();
                // The current directory is process-wide, so it is switched only around the call
                // and restored in finally. Otherwise later tests would resolve relative paths
                // against the deleted host folder.
                Directory.SetCurrentDirectory(system32);
                try
                {
                    string report;
                    // The method returns its report through an out parameter, and a true result is
                    // expected.
                    Assert.True(CheckHotfixes.ReportHotfixStatus(out report));
                    Assert.Contains("hotfix.xml file version 3", report);
                    Assert.Contains("http://kb/1, storport rollup", report);
                    Assert.DoesNotContain("http://kb/2", report);
                }
                finally
                {
                    Directory.SetCurrentDirectory(previousDirectory);
                }
            });
        }
    }
}
