using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Security;
using Alvivia.Common.Helpers;
using Alvivia.Powershell.DataObjects;
using Alvivia.Powershell.Helper;
using Alvivia.RestHelper;
using CsharpInterface;
using GarteVo;
using Microsoft.Win32;
using Xunit;

namespace CsharpInterface.Tests
{
    /// <summary>
    /// The calls the native VSS requestor makes, answered through the CsharpWrapper.dll stand-in's
    /// callbacks; the host is a fresh host stand-in, the registry a scratch one.
    /// </summary>
    public class RequestorCallTests
    {
        static readonly string Scratch = Path.Combine(Path.GetTempPath(), "csharpinterface-tests-" + Guid.NewGuid().ToString("N"));

        [DllImport("CsharpWrapper.dll")]
        static extern IntPtr CsharpWrapperValue(string name);

        static string Received(string name) { return Marshal.PtrToStringAnsi(CsharpWrapperValue(name)); }

        static RequestorCallTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Scratch, "registry"));
            Environment.SetEnvironmentVariable("ALVIVIA_HOST_DIR", Path.Combine(Scratch, "host"));
            using (RegistryKey config = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\PelreRix\Configuration"))
                config.SetValue("Logs", Scratch + Path.DirectorySeparatorChar);
        }

        [Fact]
        public void GetCredentialHandsBackTheStoredProfileOrEmptyCredentials()
        {
            var info = new GroupMgmtProfileConfigInfo { GroupMgmtIP = IPAddress.Parse("127.0.0.1"), UserName = "vssuser", WindowsUser = WindowsUserHelper.GetCurrentWindowsUserName(), UserPwd = new SecureString() };
            foreach (char c in "s3cret") info.UserPwd.AppendChar(c);
            NWTConfigHelper.SetConfigParametersForGrpMgmtProfile(GroupMgmtProfileConfigInfo.FormatGroupMgmtProfileRegKeyValueName(info.GroupMgmtIP, info.WindowsUser, info.UserName), info);

            using (var wrapper = new CsharpWrapper())
            {
                wrapper.GetCredential("127.0.0.1");
                Assert.Equal("vssuser", Received("Username"));
                Assert.Equal("s3cret", Received("Password"));

                // No profile for the address: the requestor still gets its callback, empty.
                wrapper.GetCredential("127.0.0.9");
                Assert.Equal("", Received("Username"));
                Assert.Equal("", Received("Password"));
            }
        }

        [Fact]
        public void WithoutConnectedArrayVolumesAllDatabasesAreQuiescedAndNoClusterIsNamed()
        {
            using (var metadata = new MetadataHelperWrapper())
            {
                Assert.False(metadata.IsVolCollAppAware("6ffedbaecd0f40978e4a21d987db517a", "sql"));
                Assert.StartsWith("Could not find the groupmgmt IP", metadata.GetLastErrorMsg[0].errorMsg);

                Assert.True(metadata.GetDataBaseToQueisce("6ffedbaecd0f40978e4a21d987db517a"));
                Assert.Equal("ALL_DB", Received("FileName"));

                metadata.GetClusterName("MSSQLSERVER");
                Assert.Equal("", Received("SqlClusterName"));
            }
        }

        [Fact]
        public void ASnapshotFromPowerShellSendsTheRequestorToTheVolumeCollectionsList()
        {
            var helper = new RESTVolumeHelper();
            helper.AddPSSnapshotInProgressKey();
            try
            {
                // The list comes from the volume collection, which needs a connected array volume:
                // without one the call fails instead of quiescing ALL_DB.
                using (var metadata = new MetadataHelperWrapper())
                    Assert.False(metadata.GetDataBaseToQueisce("6ffedbaecd0f40978e4a21d987db517a"));
            }
            finally
            {
                helper.RemovePSSnapshotInProgressKey();
            }
        }
    }
}
