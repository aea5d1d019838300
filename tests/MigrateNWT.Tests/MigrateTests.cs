using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security;
using Alvivia.Common.Helpers;
using Alvivia.Powershell.DataObjects;
using Alvivia.Powershell.Helper;
using Microsoft.Win32;
using Xunit;

namespace MigrateNWT.Tests
{
    public class MigrateTests
    {
        static readonly string Scratch = Path.Combine(Path.GetTempPath(), "migrate-tests-" + Guid.NewGuid().ToString("N"));

        static MigrateTests()
        {
            // A registry of its own, whose Logs value (stored as 002 /CreateConfig does, with no trailing
            // separator) puts MigrateNWT.log in the scratch folder.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Scratch, "registry"));
            // Creates the Configuration key in the scratch registry; its Logs value is the folder
            // the log file is written to.
            using (RegistryKey config = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\PelreRix\Configuration"))
                config.SetValue("Logs", Scratch);
        }

        /// <summary>Runs Migrate.Main as the program starts it; returns the exit code and what it printed.</summary>
        static Tuple<int, string> RunMain()
        {
            // Main is private and static, so it is reached by reflection. Exceptions from it
            // arrive wrapped in TargetInvocationException.
            MethodInfo main = Assembly.Load("MigrateNWT").GetType("MigrateNWT.Migrate").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            TextWriter console = Console.Out;
            var output = new StringWriter();
            // Console output is captured so the test can check what Main printed; the finally
            // restores it even when Main throws.
            Console.SetOut(output);
            try
            {
                return Tuple.Create((int)main.Invoke(null, new object[] { new string[0] }), output.ToString());
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        [Fact]
        public void ReportsTheStoredProfilesOrThatThereAreNone()
        {
            // The scratch registry lives as long as the test run, so earlier profiles are cleared
            // before checking the empty case.
            NWTConfigHelper.DeleteAllGrpMgmtIpSettings();
            var none = RunMain();
            Assert.Equal(0, none.Item1);
            Assert.Contains("No Group Management IP to Migrate", none.Item2);
            Assert.DoesNotContain("Successfully Done", none.Item2);

            // Set-NWTConfiguration stores the profile for the Windows user and for the system account.
            foreach (string windowsUser in new[] { WindowsUserHelper.GetCurrentWindowsUserName(), @"NT AUTHORITY\SYSTEM" })
            {
                var info = new GroupMgmtProfileConfigInfo { GroupMgmtIP = IPAddress.Parse("127.0.0.1"), UserName = "admin", WindowsUser = windowsUser, UserPwd = new SecureString() };
                info.UserPwd.AppendChar('x');
                NWTConfigHelper.SetConfigParametersForGrpMgmtProfile(GroupMgmtProfileConfigInfo.FormatGroupMgmtProfileRegKeyValueName(info.GroupMgmtIP, windowsUser, "admin"), info);
            }
            var two = RunMain();
            Assert.Equal(0, two.Item1);
            Assert.Contains("Successfully Done", two.Item2);
            Assert.Contains("Successfully Migrated", File.ReadAllText(Path.Combine(Scratch, "MigrateNWT.log")));
        }
    }
}
