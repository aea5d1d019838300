/*
 * Runs the module's cmdlets against the shared StandIns fixture to check three things. A database
 * lookup by name must not match a longer name with the same prefix. A snapshot listing must not
 * leave an array session behind. A per-user configuration clear must keep addresses that other
 * users saved.
 */
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AlviviaPowershell.Tests
{
    /// <summary>
    /// The collection makes xUnit give every class in it one shared StandIns instance and run those
    /// classes one at a time, so state one test writes is visible to the next.
    /// </summary>
    [Collection("stand-ins")]
    public class DatabaseAndProfileTests
    {
        private readonly StandIns s;

        public DatabaseAndProfileTests(StandIns standIns)
        {
            s = standIns;
        }

        /// <summary>
        /// Counts the session tokens the array keeps in its state file, so a test can compare the
        /// count before and after a cmdlet.
        /// </summary>
        private int Tokens()
        {
            return JObject.Parse(File.ReadAllText(Path.Combine(s.Dir, "array", "state.json")))["tokens"].Count();
        }

        [Fact]
        public void ADatabaseIsNotTakenForAnotherWhoseNameItBegins()
        {
            Assert.Equal(0, s.Ps("Set-NWTConfiguration -GroupMgmtIP 127.0.0.1 -CredentialObj admin:admin").ExitCode);
            s.CreateHostInitiatorGroup("pfxgrp");
            string vc = (string)s.Array("POST", "v1/volume_collections", new { name = "pfxvc" })["data"]["id"];
            foreach (string volume in new[] { "pfxa", "pfxb" })
            {
                s.FormatArrayDisk(s.CreateVolume(volume, 512), 512UL << 20, volume);
                s.Array("PUT", "v1/volumes/" + (string)s.Array("GET", "v1/volumes?name=" + volume)["data"][0]["id"], new { volcoll_id = vc });
            }
            Assert.Equal(0, s.Ps("Connect-NimVolume -AlviviaVolumeName pfxa,pfxb -GroupMgmtIP 127.0.0.1 -InitiatorGroup pfxgrp -AccessPath C:\\mnt\\pfxa,C:\\mnt\\pfxb").ExitCode);

            // orders2 is listed first and lives on the other volume, so a lookup that took any
            // database whose name begins with "orders" would report pfxb's file and volume
            // instead.
            JObject state = s.HostState();
            state["SqlInstances"] = JArray.FromObject(new[]
            {
                new { Name = "MSSQLSERVER", Databases = new[]
                {
                    new { Name = "orders2", Files = new[] { @"C:\mnt\pfxb\orders2.mdf" } },
                    new { Name = "orders", Files = new[] { @"C:\mnt\pfxa\orders.mdf" } },
                } },
            });
            s.SaveHostState(state);

            string orders = s.Ps("Get-NimDatabase -DBName orders").Output;
            Assert.Contains(@"DbFiles              : {C:\mnt\pfxa\orders.mdf}", orders);
            Assert.Contains("name=pfxa", orders);
        }

        [Fact]
        public void ListingDatabaseSnapshotsLogsOutOfTheArray()
        {
            Assert.Equal(0, s.Ps("Set-NWTConfiguration -GroupMgmtIP 127.0.0.1 -CredentialObj admin:admin").ExitCode);
            // An unchanged count means the cmdlet deleted the session token it created when it
            // logged in.
            int before = Tokens();
            s.Ps("Get-NimDatabaseSnapshot");
            Assert.Equal(before, Tokens());
        }

        [Fact]
        public void ClearingTheCurrentUsersProfilesKeepsAnAddressOtherUsersSaved()
        {
            Assert.Equal(0, s.Ps("Set-NWTConfiguration -GroupMgmtIPList 127.0.0.1,10.9.9.9").ExitCode);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\PelreRix\Configuration\GrpMgmtProfileList\10.9.9.9+OTHER-bob+admin"))
            {
                key.SetValue("GroupMgmtIP", "10.9.9.9");
                key.SetValue("UserName", "admin");
                key.SetValue("CreatedBy", @"OTHER\bob");
            }

            Assert.Equal(0, s.Ps("Clear-NWTConfiguration -GroupMgmtIP 10.9.9.9 -CurrentWindowsUser -Force").ExitCode);
            // The address must still appear in the GroupMgmtIPList line, because the other user's
            // profile survives the per-user clear.
            Assert.Contains("10.9.9.9", s.Ps("Get-NWTConfiguration").Output.Split('\n').Single(l => l.StartsWith("GroupMgmtIPList")));
            Assert.Equal(0, s.Ps("Clear-NWTConfiguration -GroupMgmtIP 10.9.9.9 -Force").ExitCode);
        }
    }
}
