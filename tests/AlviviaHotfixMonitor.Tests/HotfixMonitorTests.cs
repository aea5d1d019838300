using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading;
using Alvivia.Common.Logging;
using Alvivia.HotfixMonitor;
using Xunit;

namespace AlviviaHotfixMonitor.Tests
{
    /// <summary>
    /// The monitor's worker checks the host stand-in's files against hotfix.xml (read from the working
    /// directory) and reports missing hotfixes as HFMON events. Each case runs in its own domain whose
    /// configuration logs General and EventLog entries to one file.
    /// </summary>
    public class HotfixMonitorTests
    {
        /// <summary>
        /// {0} becomes the last part of KB1's storport.sys version, compared against the host's
        /// 6.3.9600.17031.
        /// </summary>
        const string HotfixXml = @"<root><hotfixes version=""4"" timestamp=""2026-12-01"" minosversion=""6.2""><ms>
  <hotfix name=""KB1"" link=""http://kb/1"" description=""storport rollup""><files><file name=""storport.sys"" version=""6.3.9600.{0}"" /></files></hotfix>
</ms></hotfixes></root>";

        /// <summary>
        /// Doubled braces survive string.Format as literal tokens while {0} takes the log path, so
        /// each entry reads severity|category|message, the shape the assertions search for;
        /// AutoRefreshOnSuccess supplies the 01:00:00 that StartAndStop waits to see logged.
        /// </summary>
        const string LoggingConfig = @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <configSections>
    <section name=""loggingConfiguration"" type=""Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.LoggingSettings, Microsoft.Practices.EnterpriseLibrary.Logging"" />
  </configSections>
  <appSettings>
    <add key=""AutoRefreshOnSuccess"" value=""01:00:00"" />
  </appSettings>
  <loggingConfiguration name="""" tracingEnabled=""true"" defaultCategory=""General"">
    <listeners><add name=""File"" fileName=""{0}"" formatter=""Text"" /></listeners>
    <formatters><add name=""Text"" template=""{{severity}}|{{category}}|{{message}}"" /></formatters>
    <categorySources>
      <add name=""General"" switchValue=""All""><listeners><add name=""File"" /></listeners></add>
      <add name=""EventLog"" switchValue=""All""><listeners><add name=""File"" /></listeners></add>
    </categorySources>
  </loggingConfiguration>
</configuration>";

        /// <summary>
        /// Derives from MarshalByRefObject so CreateInstanceAndUnwrap yields a proxy and its
        /// methods run inside the domain that uses the generated configuration file.
        /// </summary>
        public class Worker : MarshalByRefObject
        {
            public bool Check()
            {
                Log.Initialize();
                return new HotfixMonitor().CheckForMissingHotfixes();
            }

            /// <summary>Starts the worker, waits for its first check to be scheduled, stops it.</summary>
            public bool StartAndStop(string logFile)
            {
                Log.Initialize();
                var monitor = new HotfixMonitor();
                Assert.Equal(HotfixMonitorRtnCode.Success, monitor.Start());
                // Taken before Stop so the thread's liveness can still be read afterwards.
                Thread worker = monitor.GetWorkerThread();
                // Polls up to 100 times at 100 ms, about ten seconds, for the scheduling line;
                // Stop runs whether or not it appeared, and the result is true only if the worker
                // thread has ended.
                for (int i = 0; i < 100 && !File.ReadAllText(logFile).Contains("Next hotfix check in 01:00:00"); i++)
                {
                    Thread.Sleep(100);
                }
                Assert.Equal(HotfixMonitorRtnCode.Success, monitor.Stop());
                return !worker.IsAlive;
            }
        }

        static string RunInDomain(Func<Worker, string, bool> run, bool expected)
        {
            string folder = Path.Combine(Path.GetTempPath(), "HotfixMonitorTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string logFile = Path.Combine(folder, "monitor.log");
            string config = Path.Combine(folder, "monitor.config");
            File.WriteAllText(config, string.Format(LoggingConfig, logFile));
            // ApplicationBase matches this domain's so the new domain loads the same test and
            // product assemblies.
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            AppDomain domain = AppDomain.CreateDomain("HotfixMonitor", null, setup);
            try
            {
                var worker = (Worker)domain.CreateInstanceAndUnwrap(typeof(Worker).Assembly.FullName, typeof(Worker).FullName);
                Assert.Equal(expected, run(worker, logFile));
            }
            finally
            {
                // Unloaded in finally even when the assertion throws; the log is read and the
                // folder deleted only afterwards.
                AppDomain.Unload(domain);
            }
            string log = File.ReadAllText(logFile);
            Directory.Delete(folder, true);
            return log;
        }

        [Fact]
        public void WorkerReportsMissingHotfixesAsEventsAndACleanHostAsInformation()
        {
            string host = Path.Combine(Path.GetTempPath(), "HotfixMonitorTests-" + Guid.NewGuid().ToString("N"));
            string previousHost = Environment.GetEnvironmentVariable("ALVIVIA_HOST_DIR");
            string previousDirectory = Directory.GetCurrentDirectory();
            Environment.SetEnvironmentVariable("ALVIVIA_HOST_DIR", host);
            try
            {
                // Any WMI call lays out the host's system folder, whose storport.sys is 6.3.9600.17031.
                using (var searcher = new ManagementObjectSearcher(@"root\cimv2", "SELECT Version FROM Win32_OperatingSystem"))
                {
                    // Single enumerates the query, which is what runs it, and expects exactly one
                    // operating system row.
                    searcher.Get().Cast<ManagementBaseObject>().Single();
                }
                string system32 = Path.Combine(host, "system32");
                Directory.SetCurrentDirectory(system32);

                // 17400 is newer than the host's 17031, so KB1 is missing; StartAndStop must also
                // see the worker thread end.
                File.WriteAllText(Path.Combine(system32, "hotfix.xml"), string.Format(HotfixXml, "17400"));
                string missing = RunInDomain((w, log) => w.StartAndStop(log), true);
                Assert.Contains("Information|EventLog|Resource String not found for key HFMON_ServiceStarted", missing);
                Assert.Contains("Warning|EventLog|Resource String not found for key HFMON_MissingHotfixes", missing);
                Assert.Contains("http://kb/1, storport rollup", missing);
                Assert.Contains("Information|EventLog|Resource String not found for key HFMON_ServiceStopping", missing);

                // Equal versions leave nothing missing: Check returns true and no entry reaches
                // the EventLog category.
                File.WriteAllText(Path.Combine(system32, "hotfix.xml"), string.Format(HotfixXml, "17031"));
                string clean = RunInDomain((w, log) => w.Check(), true);
                Assert.Contains("No missing hotfixes found, hotfix.xml version 4", clean);
                Assert.DoesNotContain("|EventLog|", clean);

                // Without hotfix.xml the check returns false and an error event is logged.
                File.Delete(Path.Combine(system32, "hotfix.xml"));
                string failed = RunInDomain((w, log) => w.Check(), false);
                Assert.Contains("Error|EventLog|Resource String not found for key HFMON_LastExceptionMessage", failed);
            }
            finally
            {
                // The working directory is moved back before the host folder it points into is
                // deleted.
                Directory.SetCurrentDirectory(previousDirectory);
                Environment.SetEnvironmentVariable("ALVIVIA_HOST_DIR", previousHost);
                Directory.Delete(host, true);
            }
        }
    }
}
