using System;
using Alvivia.Common.Helpers;
using Alvivia.WinStorageMgmt;
using Microsoft.Win32;
using Xunit;

namespace AlviviaWinStorageMgmt.Tests
{
    public class PersistentLoginTests
    {
        private const string PersistentTargets =
            @"SYSTEM\CurrentControlSet\Control\Class\{4D36E97B-E325-11CE-BFC1-08002BE10318}\0000\PersistentTargets";

        [Fact]
        public void RemovesOnlyTheLoginsOfTheTarget()
        {
            string target = "iqn.2007-11.com.alvivia:test-" + Guid.NewGuid().ToString("N");
            string other = "iqn.2007-11.com.alvivia:other-" + Guid.NewGuid().ToString("N");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(PersistentTargets))
            {
                key.CreateSubKey(target + "*0").Close();
                key.CreateSubKey(target + "*1").Close();
                key.CreateSubKey(other + "*0").Close();
            }
            try
            {
                var connection = (IiSCSIStorageConnection)StorageConnectionFactory.Create<iSCSIStorageConnectionVolParams>();
                connection.RemoveiSCSIPersistentLoginFromRegistry(
                    new iSCSIStorageConnectionVolParams { TargetName = target, WMIHostNode = new WMIHost(null) });

                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(PersistentTargets))
                {
                    string[] names = key.GetSubKeyNames();
                    Assert.DoesNotContain(target + "*0", names);
                    Assert.DoesNotContain(target + "*1", names);
                    Assert.Contains(other + "*0", names);
                }
            }
            finally
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(PersistentTargets, true))
                {
                    key.DeleteSubKeyTree(other + "*0", false);
                }
            }
        }
    }
}
