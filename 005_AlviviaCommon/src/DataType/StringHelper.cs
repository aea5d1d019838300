using System;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace Alvivia.Common.DataType
{
    public static class StringHelper
    {
        /// <summary>
        /// Utility routine to parse a long from a string or return a default value
        /// with the option to not eat all exceptions
        /// </summary>
        /// <param name="str"></param>
        /// <param name="defaultValueOnFailOrEmpty"></param>
        /// <param name="throwOnFail"></param>
        /// <returns></returns>
        public static long ParseLong(string str, long defaultValueOnFailOrEmpty = 0, bool throwOnFail = false)
        {
            // Null or empty input returns the default. Format and overflow errors also return the
            // default unless throwOnFail is set. Parsing uses the current culture.
            var retVal = defaultValueOnFailOrEmpty;
            try
            {
                if (!String.IsNullOrEmpty(str))
                    retVal = long.Parse(str);
            }
            catch (Exception)
            {
                if (throwOnFail) throw;
            }
            return retVal;
        }

        /// <summary>
        /// Utility routine to parse an int from a string or return a default value
        /// with the option to not eat all exceptions
        /// </summary>
        /// <param name="str"></param>
        /// <param name="defaultValueOnFailOrEmpty"></param>
        /// <param name="throwOnFail"></param>
        /// <returns></returns>
        public static int ParseInt(string str, int defaultValueOnFailOrEmpty = 0, bool throwOnFail = false)
        {
            var retVal = defaultValueOnFailOrEmpty;
            try
            {
                if (!String.IsNullOrEmpty(str))
                    retVal = int.Parse(str);
            }
            catch (Exception)
            {
                if (throwOnFail) throw;
            }
            return retVal;
        }

        /// <summary>
        /// Using the magic of expression lambda, access the variable name at runtime
        /// so refactoring of the variable name is honored
        /// as well as references to the variable.
        ///  See http://stackoverflow.com/questions/2841847/getting-the-name-of-a-variable-as-a-string
        /// for details
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="expr"></param>
        /// <returns></returns>
        public static string GetVariableName<T>(Expression<Func<T>> expr)
        {
            // The cast throws InvalidCastException unless the lambda body is a member access, such
            // as () => someField.
            var body = (MemberExpression)expr.Body;

            return body.Member.Name;
        }

        /// <summary>
        /// Trim one occurance of a string from the end
        /// ref:  http://stackoverflow.com/a/2264795
        /// </summary>
        /// <param name="str"></param>
        /// <param name="substr"></param>
        /// <returns></returns>
        public static string TrimEnd(string str, string substr)
        {
            // Since str ends with substr, LastIndexOf finds the trailing occurrence, and only that
            // one is removed: ("a.txt.txt", ".txt") gives "a.txt". A null substr throws.
            if (String.IsNullOrEmpty(str) || !str.EndsWith(substr))
                return str;
            return str.Remove(str.LastIndexOf(substr));
        }

        /// <summary>
        /// Convert a string (for example, the clear text password) to a secure string
        /// </summary>
        /// <param name="plainString"></param>
        /// <returns></returns>
        public static SecureString FormatSecureString(string plainString)
        {
            // A null plainString throws. The result is made read-only so callers cannot append to
            // it.
            var securedPassword = new SecureString();
            foreach (var currentChar in plainString.ToCharArray())
            {
                securedPassword.AppendChar(currentChar);
            }
            securedPassword.MakeReadOnly();

            return securedPassword;
        }

        /// <summary>
        /// Convert an encrypted string to a clear string.
        /// Ref: http://stackoverflow.com/a/1547289
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static String SecureStringToString(SecureString value)
        {
            IntPtr valuePtr = IntPtr.Zero;
            try
            {
                // Copies the secret into unmanaged memory. The finally block zeroes and frees that
                // memory even if the copy throws, but the returned managed string stays in memory.
                valuePtr = Marshal.SecureStringToGlobalAllocUnicode(value);
                return Marshal.PtrToStringUni(valuePtr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
            }
        }

        /// <summary>
        /// Convert a byte array to a string, optionally including 
        /// a text separator between each byte value
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static string ByteToHexString(byte[] bytes, string separator)
        {
            if (bytes == null || bytes.Length == 0) return String.Empty;

            // assume each byte string is 2 chars and format it to hex as a string
            var str = new StringBuilder(bytes.Length * 2 + bytes.Length * (separator != null ? separator.Length : 0));
            foreach (var currentByte in bytes)
            {
                // The separator goes only between bytes, never first or last. Each byte is written
                // as two lowercase hex digits.
                if (!String.IsNullOrEmpty(separator) && str.Length > 0) str.Append(separator);
                str.AppendFormat("{0:x2}", currentByte);
            }
            return str.ToString();
        }
    }
}
