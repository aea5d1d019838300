/*
 * Exercises the PowerShell cmdlets end to end through the StandIns fixture: Ps runs a command
 * line, optionally answering a prompt, and gives exit code and output; Array sends a method and
 * REST path and returns JSON whose data field holds the result; HostState and SaveHostState read
 * and replace the host's disks and SQL instances as JSON. Most tests call Configure first so
 * cmdlets have a group IP and credentials. Because the fixture is shared, each test uses its own
 * name prefix and checks cmdlet output against array or host state.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AlviviaPowershell.Tests
{
    /// <summary>
    /// Tests of one collection run one at a time and receive the same StandIns instance, so state
    /// left by one test is visible to the next.
    /// </summary>
    [Collection("stand-ins")]
    public class CmdletTests
    {
        private readonly StandIns s;

        public CmdletTests(StandIns standIns)
        {
            s = standIns;
        }

        /// <summary>The group's IP and the administrator's credentials, checked by a login.</summary>
        private void Configure()
        {
            // Passing r.ToString() as the message puts the whole result into the failure report.
            var r = s.Ps("Set-NWTConfiguration -GroupMgmtIP 127.0.0.1 -CredentialObj admin:admin");
            Assert.True(r.ExitCode == 0, r.ToString());
        }

        private JArray Volumes()
        {
            // Requests only the name and access_control_records fields, the two the tests read.
            return (JArray)s.Array("GET", "v1/volumes/detail?fields=name,access_control_records")["data"];
        }

        /// <summary>A volume collection of new volumes; returns their serial numbers.</summary>
        private string[] CreateVolumeCollection(string name, int sizeMiB, params string[] volumes)
        {
            // The collection is created first; its id is then written into each new volume's
            // volcoll_id.
            string vc = (string)s.Array("POST", "v1/volume_collections", new { name = name })["data"]["id"];
            // Select is lazy; ToArray runs the lambda for every name here, in order, so the
            // serials line up with the names given.
            return volumes.Select(volume =>
            {
                string serial = s.CreateVolume(volume, sizeMiB);
                // CreateVolume yields the serial, so the array id needed for the PUT is looked up
                // by name and taken from the first match.
                string id = (string)s.Array("GET", "v1/volumes?name=" + volume)["data"][0]["id"];
                s.Array("PUT", "v1/volumes/" + id, new { volcoll_id = vc });
                return serial;
            }).ToArray();
        }

        [Fact]
        public void NWTConfigurationKeepsIPsAndCheckedCredentials()
        {
            // An IP list is accepted without credentials; the IPv6 address ::1 below gets exit
            // code 1.
            Assert.Equal(0, s.Ps("Set-NWTConfiguration -GroupMgmtIPList 127.0.0.1,10.20.30.40").ExitCode);
            Configure();
            // A wrong password fails the login check with exit code 1 and GROUP_CONNECT_FAILED;
            // the earlier admin profile still shows below.
            var wrong = s.Ps("Set-NWTConfiguration -GroupMgmtIP 127.0.0.1 -CredentialObj admin:wrong");
            Assert.Equal(1, wrong.ExitCode);
            Assert.Contains("GROUP_CONNECT_FAILED", wrong.Output);
            Assert.Equal(1, s.Ps("Set-NWTConfiguration -GroupMgmtIPList ::1").ExitCode);

            string config = s.Ps("Get-NWTConfiguration").Output;
            // The IP list prints as {a, b}; a profile prints as [IP,user,account].
            Assert.Contains("{127.0.0.1, 10.20.30.40}", config);
            Assert.Contains("[127.0.0.1,admin,NT AUTHORITY\\SYSTEM]", config);

            Assert.Equal(0, s.Ps("Clear-NWTConfiguration -GroupMgmtIP 10.20.30.40 -Force").ExitCode);
            config = s.Ps("Get-NWTConfiguration").Output;
            Assert.DoesNotContain("10.20.30.40", config);
            Assert.Contains("[127.0.0.1,admin,", config);

            // Declining the prompt keeps everything; confirming clears every IP and profile.
            s.Ps("Clear-NWTConfiguration", "n");
            Assert.Contains("127.0.0.1", s.Ps("Get-NWTConfiguration").Output);
            // The second argument answers the confirmation prompt.
            s.Ps("Clear-NWTConfiguration", "y");
            Assert.DoesNotContain("127.0.0.1", s.Ps("Get-NWTConfiguration").Output);
        }

        [Fact]
        public void VolumesAreConnectedListedDisconnectedAndRemoved()
        {
            Configure();
            s.CreateHostInitiatorGroup("conngrp");
            string serial1 = s.CreateVolume("conn1", 1024);
            string serial2 = s.CreateVolume("conn2", 2048);
            // Sizes here are bytes: 1024UL << 20 is 1,073,741,824, the 1024 MiB given to
            // CreateVolume.
            s.FormatArrayDisk(serial1, 1024UL << 20, "conn1");
            s.FormatArrayDisk(serial2, 2048UL << 20, "conn2");

            // A volume without access records needs an initiator group.
            Assert.Contains("VolumeHasNoAccessControlRecordsAndNoInitiatorGroup", s.Ps("Connect-NimVolume -AlviviaVolumeName conn1 -GroupMgmtIP 127.0.0.1").Output);
            // -AssignDriveLetter and -AccessPath together are rejected as conflicting.
            Assert.Contains("AssignDriveLetterAccessPathOptionCoExist", s.Ps("Connect-NimVolume -AlviviaVolumeName conn1 -GroupMgmtIP 127.0.0.1 -InitiatorGroup conngrp -AssignDriveLetter -AccessPath C:\\x").Output);
            // The host stand-in is no cluster node.
            Assert.Contains("InputWindowsHostToCmdletNotClusterEnabled", s.Ps("Connect-NimVolume -AlviviaVolumeName conn1 -GroupMgmtIP 127.0.0.1 -InitiatorGroup conngrp -AddToCluster").Output);

            var connect = s.Ps("Connect-NimVolume -AlviviaVolumeName conn1,conn2 -GroupMgmtIP 127.0.0.1 -InitiatorGroup conngrp -AssignDriveLetter");
            Assert.True(connect.ExitCode == 0, connect.ToString());
            string listed = s.Ps("Get-NimVolume -Detailed").Output;
            Assert.Contains("NimbleVolumeName  : conn1", listed);
            Assert.Contains("NimbleVolumeName  : conn2", listed);
            Assert.Contains("PoolName          : default", listed);
            // Both disks must show as attached on the host, matched by the serials returned at
            // creation.
            Assert.Equal(2, s.HostState()["Disks"].Count(d => (bool)d["Attached"] && ((string)d["SerialNumber"] == serial1 || (string)d["SerialNumber"] == serial2)));
            // A second connect of conn1 is refused as already connected.
            Assert.Contains("VOLUME_ALREADY_CONNECTED", s.Ps("Connect-NimVolume -AlviviaVolumeName conn1 -GroupMgmtIP 127.0.0.1 -InitiatorGroup conngrp").Output);

            // An unknown initiator group is refused even with -Force.
            Assert.Contains("COMMON_VERBOSE_INVALID_VALUE", s.Ps("Disconnect-NimVolume -NimbleVolumeName conn2 -GroupMgmtIP 127.0.0.1 -InitiatorGroup nosuch -Force").Output);
            var disconnect = s.Ps("Disconnect-NimVolume -NimbleVolumeName conn2 -GroupMgmtIP 127.0.0.1 -InitiatorGroup conngrp -Force");
            Assert.True(disconnect.ExitCode == 0, disconnect.ToString());
            Assert.DoesNotContain("conn2", s.Ps("Get-NimVolume").Output);
            // Disconnecting drops the volume from Get-NimVolume and leaves it with no access
            // control records on the array.
            Assert.Empty(Volumes().Single(v => (string)v["name"] == "conn2")["access_control_records"]);

            Assert.Equal(0, s.Ps("Remove-NimVolume -NimbleVolumeName conn1,conn2 -GroupMgmtIP 127.0.0.1 -Force").ExitCode);
            Assert.DoesNotContain(Volumes(), v => ((string)v["name"]).StartsWith("conn"));
            // -Force removes without a prompt; the array keeps no conn volume and the host no
            // attached disk with serial1.
            Assert.DoesNotContain(s.HostState()["Disks"], d => (bool)d["Attached"] && (string)d["SerialNumber"] == serial1);
            // Removing an already removed volume is an argument error.
            Assert.Contains("VERBOSE_USER_INPUT_ARG_ERROR", s.Ps("Remove-NimVolume -NimbleVolumeName conn1 -GroupMgmtIP 127.0.0.1 -Force").Output);
        }

        [Fact]
        public void SnapshotsOfVolumesAndVolumeCollections()
        {
            Configure();
            // The serials are not needed; snap1 and snap2 only have to exist inside snapvc.
            CreateVolumeCollection("snapvc", 512, "snap1", "snap2");

            string snaps = s.Ps("Invoke-NimSnapVolume -NimbleVolumeName snap1,snap2 -GroupMgmtIP 127.0.0.1 -SnapshotName daily").Output;
            // Counts lines that begin with Name and hold ': daily': one per volume snapshot, so 2.
            Assert.Equal(2, snaps.Split('\n').Count(l => l.StartsWith("Name") && l.Contains(": daily")));
            Assert.Contains("Name                 : weekly", s.Ps("Invoke-NimSnapVolumeCollection -VolumeCollectionName snapvc -GroupMgmtIP 127.0.0.1 -SnapshotCollectionName weekly").Output);

            string ofSnap1 = s.Ps("Get-NimSnapshot -NimbleVolumeName snap1 -GroupMgmtIP 127.0.0.1").Output;
            // snap1's list includes both its own daily snapshot and its member of the weekly
            // collection snapshot.
            Assert.Contains("SnapshotCollectionName   : weekly", ofSnap1);
            Assert.Contains("Name                     : daily", ofSnap1);
            Assert.Contains("Name                 : weekly", s.Ps("Get-NimSnapshotCollection -VolumeCollectionName snapvc -GroupMgmtIP 127.0.0.1").Output);
            Assert.Contains("VOLUME_NOT_FOUND_ERROR_MSG", s.Ps("Get-NimSnapshot -NimbleVolumeName nosuch -GroupMgmtIP 127.0.0.1").Output);

            // Declining, or a preview, deletes nothing and reports no deletion.
            Assert.DoesNotContain("Successfully deleted", s.Ps("Remove-NimSnapshot -AlviviaVolumeName snap1,snap2 -SnapshotName daily,daily -GroupMgmtIP 127.0.0.1", "n").Output);
            Assert.DoesNotContain("Successfully deleted", s.Ps("Remove-NimSnapshot -AlviviaVolumeName snap1 -SnapshotName daily -GroupMgmtIP 127.0.0.1 -WhatIf").Output);
            // -Force skips the prompt that the 'n' run above declined.
            Assert.Equal(0, s.Ps("Remove-NimSnapshot -AlviviaVolumeName snap1,snap2 -SnapshotName daily,daily -GroupMgmtIP 127.0.0.1 -Force").ExitCode);
            JArray left = (JArray)s.Array("GET", "v1/snapshots/detail?fields=name,vol_name")["data"];
            Assert.DoesNotContain(left, x => (string)x["name"] == "daily");
            // The collection snapshot left one weekly snapshot per member volume, 2 in all.
            Assert.Equal(2, left.Count(x => (string)x["name"] == "weekly"));
        }

        [Fact]
        public void ClonesOfVolumesAndVolumeCollections()
        {
            Configure();
            s.CreateHostInitiatorGroup("clonegrp");
            string[] serials = CreateVolumeCollection("clonevc", 512, "base1", "base2");
            // Only base1's disk is formatted, so the label check below concerns its clone alone.
            s.FormatArrayDisk(serials[0], 512UL << 20, "base1");

            // The clone's disk carries its parent's layout; it is connected and labelled with its name.
            var clone = s.Ps("Invoke-CloneNimVolume -AlviviaVolumeName base1 -GroupMgmtIP 127.0.0.1 -Suffix c1 -InitiatorGroup clonegrp -AssignDriveLetter");
            Assert.True(clone.ExitCode == 0, clone.ToString());
            Assert.Contains("ParentVolumeName  : base1", clone.Output);
            Assert.Contains(s.HostState()["Disks"], d => (bool)d["Attached"] && (string)d["ArrayVolume"] == "base1c1" && d.SelectTokens("Partitions[*].Volume.Label").Any(l => (string)l == "base1c1"));
            // -DoNotConnect still creates base2c2 and reports it in the output.
            Assert.Contains("NimbleVolumeName  : base2c2", s.Ps("Invoke-CloneNimVolume -AlviviaVolumeName base2 -GroupMgmtIP 127.0.0.1 -Suffix c2 -DoNotConnect").Output);
            Assert.Equal(0, s.Ps("Invoke-NimSnapVolumeCollection -VolumeCollectionName clonevc -GroupMgmtIP 127.0.0.1 -SnapshotCollectionName nightly").ExitCode);
            // Clones every member of clonevc from the nightly snapshot collection with suffix cc,
            // giving base1cc and base2cc.
            string collClones = s.Ps("Invoke-CloneNimVolumeCollection -VolumeCollectionName clonevc -SnapshotCollectionName nightly -GroupMgmtIP 127.0.0.1 -Suffix cc -DoNotConnect").Output;
            Assert.Contains("NimbleVolumeName  : base2cc", collClones);
            Assert.Contains("BaseSnapshotName  : nightly", collClones);

            var names = Volumes().Select(v => (string)v["name"]).ToList();
            // xUnit's Subset checks that the second set lies inside the first: all four clone
            // names must be among the array's volumes.
            Assert.Subset(new System.Collections.Generic.HashSet<string>(names), new System.Collections.Generic.HashSet<string> { "base1c1", "base2c2", "base1cc", "base2cc" });
        }

        [Fact]
        public void SetNimVolumeChangesTheDiskAndVolumeFlags()
        {
            // No Configure call: this test uses the first disk already in the host state and
            // expects -DiskID 0 to address that same disk.
            string serial = (string)s.HostState()["Disks"][0]["SerialNumber"];
            Assert.Equal(0, s.Ps("Set-NimVolume -SerialNumber " + serial + " -ReadOnly $true -ShadowCopy $true").ExitCode);
            // The flags are read from the disk's last partition.
            JToken data = s.HostState()["Disks"][0]["Partitions"].Last();
            Assert.True((bool)data["IsReadOnly"]);
            Assert.True((bool)data["IsShadowCopy"]);
            Assert.Equal(0, s.Ps("Set-NimVolume -DiskID 0 -ReadOnly $false -ShadowCopy $false").ExitCode);
            data = s.HostState()["Disks"][0]["Partitions"].Last();
            Assert.False((bool)data["IsReadOnly"]);
            // An unknown serial surfaces the VDS not-found error.
            Assert.Contains("VDS_E_OBJECT_NOT_FOUND", s.Ps("Set-NimVolume -SerialNumber 0000 -ReadOnly $true").Output);
            // Giving both -SerialNumber and -DiskID leaves PowerShell unable to pick a parameter
            // set.
            Assert.Contains("AmbiguousParameterSet", s.Ps("Set-NimVolume -SerialNumber " + serial + " -DiskID 0 -ReadOnly $true").Output);
        }

        [Fact]
        public void DatabasesAreFoundThroughTheSqlWriterOnArrayVolumes()
        {
            Configure();
            s.CreateHostInitiatorGroup("dbgrp");
            string[] serials = CreateVolumeCollection("dbvc", 1024, "dbdata", "dblog");
            s.FormatArrayDisk(serials[0], 1024UL << 20, "dbdata");
            s.FormatArrayDisk(serials[1], 1024UL << 20, "dblog");
            // Each volume gets the access path at the same position, dbdata under C:\mnt\dbdata
            // and dblog under C:\mnt\dblog, which the database file paths below use.
            var connect = s.Ps("Connect-NimVolume -AlviviaVolumeName dbdata,dblog -GroupMgmtIP 127.0.0.1 -InitiatorGroup dbgrp -AccessPath C:\\mnt\\dbdata,C:\\mnt\\dblog");
            Assert.True(connect.ExitCode == 0, connect.ToString());

            JObject state = s.HostState();
            string master = @"C:\Program Files\Microsoft SQL Server\MSSQL13.MSSQLSERVER\MSSQL\DATA\";
            // Three databases: master's files sit outside the array volumes and it is expected to
            // be left out; sales spans dbdata and dblog, hence DbHostVolumeCount 2; hr keeps both
            // files on dbdata.
            state["SqlInstances"] = JArray.FromObject(new[]
            {
                new { Name = "MSSQLSERVER", Databases = new[]
                {
                    new { Name = "master", Files = new[] { master + "master.mdf", master + "mastlog.ldf" } },
                    new { Name = "sales", Files = new[] { @"C:\mnt\dbdata\sales.mdf", @"C:\mnt\dblog\sales_log.ldf" } },
                    new { Name = "hr", Files = new[] { @"C:\mnt\dbdata\hr.mdf", @"C:\mnt\dbdata\hr_log.ldf" } },
                } },
            });
            // Written back before Get-NimDatabase runs so the cmdlet sees the SQL instance.
            s.SaveHostState(state);

            string dbs = s.Ps("Get-NimDatabase").Output;
            // Passing dbs as the message shows the full output if sales is missing.
            Assert.True(dbs.Contains("DbName               : sales"), dbs);
            Assert.Contains("DbName               : hr", dbs);
            Assert.Contains("VolCollName          : dbvc", dbs);
            Assert.Contains("DbVersion            : sql2016", dbs);
            Assert.Contains("DbHostVolumeCount    : 2", dbs);
            Assert.DoesNotContain("DbName               : master", dbs);
            // Database names with the metadata's delimiters are refused.
            Assert.Contains("having special characters", s.Ps("Get-NimDatabase -DBName \"sa;les\"").Output);

            // The reported snapshot name starts with the database name followed by @.
            Assert.Contains("'sales@", s.Ps("Invoke-NimDatabaseSnapshot -DBName sales -CrashConsistent").Output);
            JArray snapColls = (JArray)s.Array("GET", "v1/snapshot_collections/detail?fields=name,metadata&volcoll_name=dbvc")["data"];
            // Some snapshot collection of dbvc must carry metadata whose value names sales.
            Assert.Contains(snapColls, c => c["metadata"].Any(m => ((string)m["value"]).Contains("sales")));
            Assert.Contains("VolumeCollectionName     : dbvc", s.Ps("Get-NimDatabaseSnapshot").Output);

            // -BaseAccessPath and -AssignDriveLetter cannot be combined; the assertion matches the
            // output's wording as printed.
            Assert.Contains("Mutually Exlusive", s.Ps("Invoke-NimDatabaseClone -DBName sales -BaseAccessPath C:\\clones -AssignDriveLetter").Output);
            // Suffix dc is appended to each of the database's volumes, giving dbdatadc and
            // dblogdc.
            var clone = s.Ps("Invoke-NimDatabaseClone -DBName sales -CrashConsistent -Suffix dc -AssignDriveLetter");
            Assert.True(clone.ExitCode == 0, clone.ToString());
            Assert.Contains("NimbleVolumeName  : dbdatadc", clone.Output);
            Assert.Contains("NimbleVolumeName  : dblogdc", clone.Output);
        }
    }
}
