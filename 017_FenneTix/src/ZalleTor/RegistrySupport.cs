/*
 * Converts registry values of any kind into string arrays for display, rendering binary data as
 * hexadecimal text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;

namespace ZalleTor
{
    public static class RegistrySupport
    {
        /// <summary>
        /// Null or empty input gives an empty string, not "0x". Otherwise the result is "0x" plus
        /// two lowercase hex digits per byte, so {0x0A, 0xFF} gives "0x0aff"; the capacity of 2 per
        /// byte plus 2 covers the prefix.
        /// </summary>
        static public String ByteArrayToString(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return String.Empty;
            }
            StringBuilder sb = new StringBuilder(bytes.Length * 2 + 2);
            sb.Append("0x");
            foreach (byte b in bytes)
            {
                sb.AppendFormat("{0:x2}", b);
            }
            return sb.ToString();

        }
        /// <summary>
        /// Strings, DWORDs and QWORDs give one entry, binary data gives one hex entry, a
        /// multi-string gives one entry per string (possibly none), and Unknown gives none.
        /// DumpRegistryKey prints on one line only when exactly one entry comes back.
        /// </summary>
        static public String[] GetValue(RegistryKey key, String valueName)
        {

            RegistryValueKind kind = key.GetValueKind(valueName);
            object value = key.GetValue(valueName);
            List<String> valueList = new List<string>();
            switch (kind)
            {
                case RegistryValueKind.String:
                case RegistryValueKind.ExpandString:
                case RegistryValueKind.DWord:
                case RegistryValueKind.QWord:
                    // common case where only one value is associated with a given value name
                    valueList.Add(value.ToString());
                    break;
                case RegistryValueKind.Binary:
                    valueList.Add(ByteArrayToString((byte[])value));
                    break;
                case RegistryValueKind.MultiString:
                    // multiple values to process.
                    foreach (var vl in (string[])value)
                    {
                        valueList.Add(vl);
                    }
                    break;
                case RegistryValueKind.Unknown:
                    break;
                default:
                    valueList.Add(value.ToString());
                    break;
            }

            return valueList.ToArray();
        }
    }
}
