// Stand-in for Windows/WMI: CIM value typing. Values are kept in the .NET types System.Management
// hands out for each CIM type (uint32 -> uint, char16 -> char, datetime -> DMTF string, object ->
// ManagementBaseObject), so callers' unboxing casts behave as on Windows.
using System.Collections.Generic;
using System.Globalization;

namespace System.Management.Host
{
    internal static class CimValue
    {
        /// <summary>Converts a value to the .NET type of a CIM type, as WMI does on Put.</summary>
        public static object Convert(object value, CimType type, bool isArray)
        {
            if (value == null)
            {
                return null;
            }
            if (isArray)
            {
                if (type == CimType.UInt8 && value is byte[])
                {
                    return value;
                }
                Array source = value as Array;
                if (source == null)
                {
                    source = new[] { value };
                }
                Array target = Array.CreateInstance(ElementType(type), source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    target.SetValue(Convert(source.GetValue(i), type, false), i);
                }
                return target;
            }
            if (type == CimType.None || type == CimType.Object)
            {
                return value;
            }
            if (type == CimType.String || type == CimType.DateTime || type == CimType.Reference)
            {
                return value as string ?? System.Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            if (type == CimType.Char16)
            {
                if (value is char)
                {
                    return value;
                }
                string s = value as string;
                if (s != null)
                {
                    return s.Length == 0 ? '\0' : s[0];
                }
                return System.Convert.ToChar(System.Convert.ToUInt16(value, CultureInfo.InvariantCulture));
            }
            if (type == CimType.Boolean)
            {
                string s = value as string;
                if (s != null)
                {
                    return string.Equals(s.Trim(), "true", StringComparison.OrdinalIgnoreCase) || s.Trim() == "1";
                }
                return System.Convert.ToBoolean(value, CultureInfo.InvariantCulture);
            }
            return System.Convert.ChangeType(value is bool ? ((bool)value ? 1 : 0) : value, ElementType(type), CultureInfo.InvariantCulture);
        }

        /// <summary>The .NET type System.Management uses for a CIM type.</summary>
        public static Type ElementType(CimType type)
        {
            switch (type)
            {
                case CimType.SInt8: return typeof(sbyte);
                case CimType.UInt8: return typeof(byte);
                case CimType.SInt16: return typeof(short);
                case CimType.UInt16: return typeof(ushort);
                case CimType.SInt32: return typeof(int);
                case CimType.UInt32: return typeof(uint);
                case CimType.SInt64: return typeof(long);
                case CimType.UInt64: return typeof(ulong);
                case CimType.Real32: return typeof(float);
                case CimType.Real64: return typeof(double);
                case CimType.Boolean: return typeof(bool);
                case CimType.Char16: return typeof(char);
                case CimType.Object: return typeof(ManagementBaseObject);
                default: return typeof(string);
            }
        }

        /// <summary>The CIM type of a .NET value (for properties added by callers).</summary>
        public static CimType TypeOf(object value)
        {
            if (value == null)
            {
                return CimType.None;
            }
            Type t = value.GetType();
            if (t.IsArray && t != typeof(byte[]))
            {
                t = t.GetElementType();
            }
            if (t == typeof(byte[]) || t == typeof(byte)) return CimType.UInt8;
            if (t == typeof(sbyte)) return CimType.SInt8;
            if (t == typeof(short)) return CimType.SInt16;
            if (t == typeof(ushort)) return CimType.UInt16;
            if (t == typeof(int)) return CimType.SInt32;
            if (t == typeof(uint)) return CimType.UInt32;
            if (t == typeof(long)) return CimType.SInt64;
            if (t == typeof(ulong)) return CimType.UInt64;
            if (t == typeof(float)) return CimType.Real32;
            if (t == typeof(double)) return CimType.Real64;
            if (t == typeof(bool)) return CimType.Boolean;
            if (t == typeof(char)) return CimType.Char16;
            if (typeof(ManagementBaseObject).IsAssignableFrom(t)) return CimType.Object;
            return CimType.String;
        }

        /// <summary>Formats a time as a CIM datetime (yyyymmddHHMMSS.mmmmmm+UUU).</summary>
        public static string DateTime(DateTime time)
        {
            DateTime local = time.ToLocalTime();
            int offset = (int)TimeZoneInfo.Local.GetUtcOffset(local).TotalMinutes;
            return local.ToString("yyyyMMddHHmmss.ffffff", CultureInfo.InvariantCulture) + (offset >= 0 ? "+" : "-") + Math.Abs(offset).ToString("000", CultureInfo.InvariantCulture);
        }

        /// <summary>Compares a property value with a WQL literal; null when they cannot be compared.</summary>
        public static int? Compare(object property, object literal)
        {
            if (property == null || literal == null || property is Array)
            {
                return null;
            }
            if (property is string || property is char)
            {
                string left = property.ToString();
                string right = literal is bool ? ((bool)literal ? "TRUE" : "FALSE") : System.Convert.ToString(literal, CultureInfo.InvariantCulture);
                return string.Compare(left, right, StringComparison.OrdinalIgnoreCase);
            }
            if (property is bool)
            {
                bool? right = ToBool(literal);
                if (right == null)
                {
                    return null;
                }
                return ((bool)property).CompareTo(right.Value);
            }
            decimal l;
            decimal r;
            if (!TryNumber(property, out l) || !TryNumber(literal, out r))
            {
                return null;
            }
            return l.CompareTo(r);
        }

        private static bool? ToBool(object literal)
        {
            if (literal is bool)
            {
                return (bool)literal;
            }
            string s = System.Convert.ToString(literal, CultureInfo.InvariantCulture).Trim();
            if (string.Equals(s, "true", StringComparison.OrdinalIgnoreCase) || s == "1" || s == "-1")
            {
                return true;
            }
            if (string.Equals(s, "false", StringComparison.OrdinalIgnoreCase) || s == "0")
            {
                return false;
            }
            return null;
        }

        private static bool TryNumber(object value, out decimal number)
        {
            number = 0;
            if (value is bool)
            {
                number = (bool)value ? 1 : 0;
                return true;
            }
            string s = value as string;
            if (s != null)
            {
                s = s.Trim();
                if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                {
                    ulong hex;
                    if (ulong.TryParse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out hex))
                    {
                        number = hex;
                        return true;
                    }
                    return false;
                }
                return decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
            }
            try
            {
                number = System.Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>One property of a WMI class definition.</summary>
    internal sealed class PropDef
    {
        public PropDef(string name, CimType type, bool isArray = false, bool writable = false)
        {
            Name = name;
            Type = type;
            IsArray = isArray;
            Writable = writable;
        }

        public string Name { get; private set; }
        public CimType Type { get; private set; }
        public bool IsArray { get; private set; }
        public bool Writable { get; private set; }
    }

    /// <summary>An instance row: property name to value, case-insensitive.</summary>
    internal sealed class Row : Dictionary<string, object>
    {
        public Row()
            : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        /// <summary>The host entity behind the row (a disk, a session ...), for methods and Put.</summary>
        public object Entity { get; set; }
    }
}
