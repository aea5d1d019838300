using Alvivia.Common.Logging;
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Management;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Principal;
using System.DirectoryServices;
using Microsoft.Win32;
using System.IO;
namespace Alvivia.Common.CHAP
{
    /// <summary>
    /// Wraps the native commonclasses.dll encrypt and decrypt for CHAP and other secrets, plus AES
    /// encryption of the management password.
    /// </summary>
    public class CHAPEncryptionHelper
    {
        public static int VALUE_DATA_BUF_SIZE = 1024;
        public static int MAX_VALUE_LEN_SUPPORTED = 256;
        #region Enums

        public enum EncryptionContext
        {
            CurrentUser = 0,
            LocalMachine = 1,
            UIforbidden = 2   
        }

        #endregion // Enums

        #region Encryption/Decryption Native Functions
        /// <summary>
        /// Cdecl and BStr marshalling have to match the native exports. A mismatch corrupts the
        /// stack or the strings.
        /// </summary>
        internal class NativeMethods
        {
            [DllImport(@"commonclasses.dll", EntryPoint = "Encrypt", SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
            public static extern int Encrypt([MarshalAs(UnmanagedType.BStr)] string InputValue, IntPtr lpOutBuffer, int nOutBufferSize, int context, ref int lpBytesReturned);

            [DllImport(@"commonclasses.dll", EntryPoint = "Decrypt", SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
            public static extern Int32 Decrypt(IntPtr lpInputBuffer,
                                                          Int32 nInBufferSize, 
                                                          [MarshalAs(UnmanagedType.BStr)]out string OutValue);
        }
        #endregion

        #region Constants

        public const string ConfigurationRegistryKey = @"SOFTWARE\Alvivia Storage\Configuration";

        public const string SaltKey = "SaltKey";


        #endregion // Constants
        private const string m_encryptionKey = "<ENCRYPTION_KEY>";

        public static string EncryptionKey
        {
            get
            {
                // Reads the SID of the first local account and appends its machine domain SID to
                // the constant. The derived key is therefore tied to this machine, and data
                // encrypted here cannot be decrypted on another host.
                DirectoryEntry machine = new DirectoryEntry($"WinNT://{System.Environment.MachineName},Computer");
                DirectoryEntry obj = machine.Children.Cast<DirectoryEntry>().First();
                byte[] sidBytes = (byte[])obj.InvokeGet("objectSID");
                SecurityIdentifier sid = new SecurityIdentifier(sidBytes, 0);
                return m_encryptionKey + sid.AccountDomainSid;
            }
        }

        /// <summary>Salt for the Encryption Key; <para> Get the salt from the Registry Data</para></summary>
        private static byte[] salt;
        /// <summary>
        /// The registry is read on every access and the value is not cached. Both AES methods
        /// therefore see the same persisted salt once it exists.
        /// </summary>
        public static byte[] Salt
        {
            get
            {
                salt = GetSalt();
                return salt;
            }
        }


        // get salt value from the registry key if not exists create and return that
        private static byte[] GetSalt()
        {
            try
            {
                RegistryKey configurationKey;
                configurationKey = Registry.LocalMachine.OpenSubKey(ConfigurationRegistryKey, true);
                // Needs write access to HKLM, so it fails without admin rights. A missing key
                // makes configurationKey null, which ends up in the catch below.
                salt = (byte[])configurationKey.GetValue(SaltKey);
                if (salt == null) // check salt is present or not
                {
                    //generate salt key
                    byte[] buffer = new byte[32];
                    using (var rng = new RNGCryptoServiceProvider())
                    {
                        // The salt is created only on first use and then persisted. If it is
                        // deleted or changed, every stored AES ciphertext becomes unreadable.
                        rng.GetNonZeroBytes(buffer);
                    }
                    configurationKey.SetValue(SaltKey, buffer, RegistryValueKind.Binary);
                    return buffer;
                }
                return salt;

            }
            catch (Exception ex)
            {
                // The message is a fixed string and its "{0}" is not formatted. The original
                // exception is kept only as InnerException.
                throw new Exception("salt key not present. failed with exception '{0}'", ex);
            }
        }

        /// <summary>
        /// Joins the name and password with a newline, so a username containing "\n" will not split
        /// back correctly in DecryptCHAPUser.
        /// </summary>
        public static int EncryptCHAPUser(string CHAPUserName, string CHAPPassword, out byte[] OutBuffer)
        {
            int ret = 0;
            OutBuffer = null;
            IntPtr ValueDataBuffer = IntPtr.Zero;

            try
            {
                string inputString = CHAPUserName + "\n" + CHAPPassword;
                Int32 lValueDataBufSize = VALUE_DATA_BUF_SIZE;
                // The 1024-byte fixed output buffer limits the encrypted size. The native call
                // reports the actual length in lReturned, and OutBuffer stays null whenever ret is
                // nonzero.
                ValueDataBuffer = Marshal.AllocHGlobal(lValueDataBufSize);
                int lReturned = 0;
                // Always uses the LocalMachine context, so any account on this machine can decrypt
                // the result, not just the calling user.
                ret = NativeMethods.Encrypt(inputString, ValueDataBuffer, lValueDataBufSize, (int)EncryptionContext.LocalMachine, ref lReturned);
                if (ret == 0)
                {
                    OutBuffer = new byte[lReturned];
                    Marshal.Copy(ValueDataBuffer, OutBuffer, 0, lReturned);
                }
            }
            finally
            {
                if (ValueDataBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ValueDataBuffer);
                    ValueDataBuffer = IntPtr.Zero;
                }
            }
            return ret;
        }

        /// <summary>Encrypt method to get the encrypted data for the inputString using API DPAPI</summary>
        /// <param name="inputString">Input data to encrypt</param>
        /// <param name="context">context to be used to encrypt workinguser or workingmachine</param>
        /// <param name="OutBuffer">encrypted data</param>
        /// <returns>encrypted data in byte</returns>
        public static int Encrypt(string inputString, int context, out byte[] OutBuffer)
        {
            int ret = 0;
            OutBuffer = null;
            IntPtr ValueDataBuffer = IntPtr.Zero;
            Log.Information("Entered Encrypt method ");
            try
            {
                //Allocate memory for ValueDataBuffer             
                Int32 lValueDataBufSize = VALUE_DATA_BUF_SIZE;
                ValueDataBuffer = Marshal.AllocHGlobal(lValueDataBufSize);
                //Call the Native Interface to get the Encrypted Key Value for the input string
                int lReturned = 0;
                ret = NativeMethods.Encrypt(inputString, ValueDataBuffer, lValueDataBufSize, context, ref lReturned);
                if (ret == 0)
                {
                    //Setup out buffer to return the encrypted data
                    OutBuffer = new byte[lReturned];
                    Marshal.Copy(ValueDataBuffer, OutBuffer, 0, lReturned);
                }
            }
            finally
            {
                //Free the memory Allocated for ValueDataBuffer
                if (ValueDataBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ValueDataBuffer);
                    ValueDataBuffer = IntPtr.Zero;
                }
            }
            Log.Information("Exit Encrypt method in Set-NwtConfiguration cmdlet");
            return ret;

        }


        #region AES 256 encrypt and decrypt for mgmt password

        /// <summary>AESEncrypt method to get the encrypted data for the inputString using AES</summary>
        /// <param name="inputString">Input data to encrypt</param>
        /// <param name="encryptedBuffer">out encrypted data</param>
        public static void AESEncrypt(string inputString, out string encryptedBuffer)
        {
            byte[] buffer = System.Text.Encoding.Unicode.GetBytes(inputString);
            using (Aes aes = Aes.Create())
            {
                using (var pwdEncrypt = new Rfc2898DeriveBytes(EncryptionKey, Salt))
                {
                    // The Key and IV are taken in this order from one derivation stream.
                    // AESDecrypt must use exactly the same sequence to rebuild the identical pair.
                    aes.Key = pwdEncrypt.GetBytes(32);
                    aes.IV = pwdEncrypt.GetBytes(16);
                }
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        csEncrypt.Write(buffer, 0, buffer.Length);
                        // Close flushes the final padded block before ToArray. Reading the stream
                        // earlier would drop the last block.
                        csEncrypt.Close();
                    }
                    encryptedBuffer = Convert.ToBase64String(msEncrypt.ToArray());
                }
            }
        }


        /// <summary>AESDecrypt method to get the decrypted data for the encrypted data using AES</summary>
        /// <param name="cipherText">Input data to decrypt</param>
        /// <param name="password">out decrypted data</param>
        public static void AESDecrypt(string cipherText, out string password)
        {
            // The input must be Base64. Bad Base64 throws FormatException, and a wrong key or salt
            // throws CryptographicException on Close.
            byte[] buffer = Convert.FromBase64String(cipherText);
            // Create an Aes object
            // with the specified key and IV.
            using (Aes aes = Aes.Create())
            {
                using (var pwdEncrypt = new Rfc2898DeriveBytes(EncryptionKey, Salt))
                {
                    aes.Key = pwdEncrypt.GetBytes(32);
                    aes.IV = pwdEncrypt.GetBytes(16);
                }
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, aes.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        csEncrypt.Write(buffer, 0, buffer.Length);
                        csEncrypt.Close();
                    }
                    // Uses the same UTF-16 encoding as AESEncrypt. Any other encoding would garble
                    // the password.
                    password = System.Text.Encoding.Unicode.GetString(msEncrypt.ToArray());
                }
            }
            
        }

        #endregion

        /// <summary>Decrypt method to get the decrypted data for the encrypted data using API DPAPI</summary>
        /// <param name="encryptedBuffer">Input data to decrypt</param>
        /// <param name="pwd">out decrypted data</param>
        public static int Decrypt(byte[] encryptedBuffer, out string pwd)
        {
            int ret = 0;
            pwd = null;
            IntPtr ValueDataBuffer = IntPtr.Zero;

            try
            {
                //Allocate memory for ValueDataBuffer     
                int lValueDataBufSize = encryptedBuffer.Length;
                // Sized to the input exactly. A null encryptedBuffer throws before anything is
                // allocated, so nothing leaks.
                ValueDataBuffer = Marshal.AllocHGlobal(encryptedBuffer.Length);

                //Setup input buffer to copy the encrypted data to local buffer
                Marshal.Copy(encryptedBuffer, 0, ValueDataBuffer, encryptedBuffer.Length);

               //Call the Native Interface to get the Decrypted Key Value for the input string
                ret = NativeMethods.Decrypt(ValueDataBuffer, lValueDataBufSize, out pwd);
            }
            finally
            {
                //Free the memory Allocated for ValueDataBuffer
                if (ValueDataBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ValueDataBuffer);
                }
            }

            return ret;
        }

        public static int DecryptCHAPUser(byte[] encryptedBuffer, out string CHAPUserName, out string CHAPPassword)
        {
            int ret = 0;
            CHAPUserName = CHAPPassword = null;
            IntPtr ValueDataBuffer = IntPtr.Zero;

            try
            {
                //Allocate memory for ValueDataBuffer     
                int lValueDataBufSize = encryptedBuffer.Length;
                ValueDataBuffer = Marshal.AllocHGlobal(encryptedBuffer.Length);

                //Setup input buffer to copy the encrypted data to local buffer
                Marshal.Copy(encryptedBuffer, 0, ValueDataBuffer, encryptedBuffer.Length);

                //Call the Native Interface to get the Decrypted Key Value for the input string
                string pwd = "";
                ret = NativeMethods.Decrypt(ValueDataBuffer, lValueDataBufSize, out pwd);
                if (ret == 0)
                {
                    string[] creds = pwd.Split('\n');
                    // Only the first two newline-separated parts are used. With fewer than two,
                    // both outputs stay null even though ret is 0.
                    if (creds.Length >= 2)
                    {
                        CHAPUserName = creds[0];
                        CHAPPassword = creds[1];
                    }
                }
            }
            finally
            {
                //Free the memory Allocated for ValueDataBuffer
                if (ValueDataBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ValueDataBuffer);
                }
            }

            return ret;
        }
    }
}
