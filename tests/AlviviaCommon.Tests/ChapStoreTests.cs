using System;
using System.IO;
using Alvivia.Common.CHAP;
using Xunit;

namespace AlviviaCommon.Tests
{
    /// <summary>
    /// CHAP credentials the Connection Manager stores (CHAPManager.Write, encrypted by the
    /// commonclasses stand-in) are read back by a service that already has the store loaded.
    /// </summary>
    public class ChapStoreTests
    {
        [Fact]
        public void EntryAddedByAnotherProcessIsReadBackDecrypted()
        {
            Environment.SetEnvironmentVariable("ProgramData", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            ICHAPManager manager = CHAPManagerFactory.Get();
            manager.Write("iqn.2007-11.com.example:a", "alice", "alice-secret1");

            // another process's write: one more row of the same file
            byte[] blob;
            Assert.Equal(0, CHAPEncryptionHelper.EncryptCHAPUser("bob", "bob-secret123", out blob));
            File.AppendAllText(manager.GetFilePath(), "iqn.2007-11.com.example:b," + BitConverter.ToString(blob).Replace("-", "") + "\r\n");

            string user, password;
            Assert.True(manager.Read("iqn.2007-11.com.example:b", out user, out password));
            Assert.Equal("bob", user);
            Assert.Equal("bob-secret123", password);

            // a damaged row fails the cipher's check, and Read says so
            blob[blob.Length / 2] ^= 1;
            File.AppendAllText(manager.GetFilePath(), "iqn.2007-11.com.example:c," + BitConverter.ToString(blob).Replace("-", "") + "\r\n");
            Assert.Throws<Alvivia.Common.Exceptions.NWTException>(() => manager.Read("iqn.2007-11.com.example:c", out user, out password));
        }
    }
}
