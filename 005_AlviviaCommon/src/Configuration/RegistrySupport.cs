using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;

namespace Alvivia.Common.Configuration
{
    /// <summary>
    /// Caller provides registry key, value name to RegistrySupport.GetValue(...)
    /// and it returns a list of values.
    /// Caller is responsible for closing the registry key.
    /// </summary>
    public static class RegistrySupport
    {

        /// <summary>
        /// Convert byte[] to 0x expressed string. For example: byte []{0x12, 0x34} to
        /// "0x1234".
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns>0x expresesed string</returns>
        public static string ByteArrayToString(byte[] bytes)
        {
            // Null and empty input both give an empty string rather than "0x".
            if (bytes == null || bytes.Length == 0)
                return string.Empty;
            // Two hex digits per byte plus the prefix, so two bytes need 6 characters.
            StringBuilder hex = new StringBuilder(bytes.Length * 2 + 2);
            hex.Append("0x");
            foreach (byte b in bytes)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }

        /// <summary>
        /// Returns one entry per value. MultiString is the exception, giving one entry per string,
        /// and Unknown gives an empty array. GetValueKind throws when valueName does not exist
        /// under key.
        /// </summary>
        public static string[] GetValue(RegistryKey key, string valueName)
        {
            RegistryValueKind valueKind = key.GetValueKind(valueName);
            object value = key.GetValue(valueName);

            List<string> values = new List<string>();
            switch (valueKind)
            {
                case RegistryValueKind.String:
                case RegistryValueKind.ExpandString:
                // DWord and QWord come back as the integer's decimal text.
                case RegistryValueKind.DWord:
                case RegistryValueKind.QWord:
                    {
                        // 8 byte Qword strings converted to ...
                        values.Add(value.ToString());
                    }
                    break;
                case RegistryValueKind.Binary:
                    {
                        // 0x expressed strings.
                        values.Add(ByteArrayToString((byte []) value));
                    }
                    break;
                case RegistryValueKind.MultiString:
                    {
                        values.AddRange((string[])value);
                    }
                    break;
                case RegistryValueKind.Unknown:
                    {
                    }
                    break;
                default:
                    {
                        values.Add(value.ToString());
                    }
                    break;
            }
            return values.ToArray();
        }
    }
}
