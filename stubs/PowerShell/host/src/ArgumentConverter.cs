// Stand-in for PowerShell's argument conversion (LanguagePrimitives.ConvertTo as the parameter binder
// uses it): command-line text and pipeline objects to a parameter's type — $true/$false/$null,
// numbers with KB/MB/GB/TB suffixes, enums by name, types with a static Parse(string) or a string
// constructor (IPAddress, ...), comma lists for arrays, switches, and "user:password" for a PSCredential.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Management.Automation;
using System.Reflection;
using System.Security;

namespace PowerShellHost
{
    internal static class ArgumentConverter
    {
        /// <summary>Converts the text typed after a parameter name to the parameter's type.</summary>
        public static object FromText(string text, Type type, string parameterName, ConsoleUI ui)
        {
            if (type.IsArray)
            {
                Type elementType = type.GetElementType();
                string[] parts = text.Split(',');
                Array array = Array.CreateInstance(elementType, parts.Length);
                for (int i = 0; i < parts.Length; i++)
                {
                    array.SetValue(FromText(parts[i].Trim(), elementType, parameterName, ui), i);
                }
                return array;
            }
            if (text == "$null")
            {
                // Here $null for a non-nullable value type throws. LanguagePrimitives.ConvertTo
                // turns null into that type's default, such as 0 or false.
                if (type.IsValueType && Nullable.GetUnderlyingType(type) == null)
                {
                    throw new InvalidCastException(string.Format("Cannot convert null to type \"{0}\".", type.FullName));
                }
                return null;
            }
            if (type == typeof(PSCredential))
            {
                return ToCredential(text, parameterName, ui);
            }
            return ConvertScalar(text, type);
        }

        /// <summary>Converts an object from the pipeline (or a property of it) to the parameter's type.</summary>
        public static object FromObject(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type.IsArray)
            {
                Type elementType = type.GetElementType();
                List<object> items = new List<object>();
                if (value is IEnumerable && !(value is string))
                {
                    foreach (object item in (IEnumerable)value)
                    {
                        items.Add(FromObject(item, elementType));
                    }
                }
                else
                {
                    items.Add(FromObject(value, elementType));
                }
                Array array = Array.CreateInstance(elementType, items.Count);
                for (int i = 0; i < items.Count; i++)
                {
                    array.SetValue(items[i], i);
                }
                return array;
            }
            return ConvertScalar(Convert.ToString(value, CultureInfo.InvariantCulture), type);
        }

        private static object ConvertScalar(string text, Type type)
        {
            Type underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null)
            {
                type = underlying;
            }
            if (type == typeof(string) || type == typeof(object))
            {
                return text;
            }
            if (type == typeof(SwitchParameter))
            {
                return new SwitchParameter(ToBool(text));
            }
            if (type == typeof(bool))
            {
                return ToBool(text);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text.Trim(), true);
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                return ToNumber(text.Trim(), type);
            }
            if (type == typeof(DateTime))
            {
                // The date is read in the current culture here. PowerShell converts a string to
                // DateTime with the invariant culture.
                return DateTime.Parse(text, CultureInfo.CurrentCulture);
            }
            MethodInfo parse = type.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string) }, null);
            if (parse != null && type.IsAssignableFrom(parse.ReturnType))
            {
                try
                {
                    return parse.Invoke(null, new object[] { text });
                }
                catch (TargetInvocationException e)
                {
                    throw e.InnerException;
                }
            }
            ConstructorInfo constructor = type.GetConstructor(new[] { typeof(string) });
            if (constructor != null)
            {
                try
                {
                    return constructor.Invoke(new object[] { text });
                }
                catch (TargetInvocationException e)
                {
                    throw e.InnerException;
                }
            }
            throw new InvalidCastException(string.Format("Cannot convert the \"{0}\" value of type \"System.String\" to type \"{1}\".", text, type.FullName));
        }

        private static bool ToBool(string text)
        {
            // Only these six spellings are accepted. PowerShell takes any number for a Boolean
            // parameter and treats nonzero as true, so "2" fails here but gives true there.
            switch (text.Trim().ToLowerInvariant())
            {
                case "$true":
                case "true":
                case "1":
                    return true;
                case "$false":
                case "false":
                case "0":
                    return false;
            }
            throw new InvalidCastException(string.Format(
                "Cannot convert value \"{0}\" to type \"System.Boolean\". Boolean parameters accept only Boolean values and numbers, such as $True, $False, 1 or 0.", text));
        }

        private static object ToNumber(string text, Type type)
        {
            decimal multiplier = 1;
            string[] suffixes = { "kb", "mb", "gb", "tb", "pb" };
            for (int i = 0; i < suffixes.Length; i++)
            {
                if (text.EndsWith(suffixes[i], StringComparison.OrdinalIgnoreCase))
                {
                    multiplier = (decimal)Math.Pow(1024, i + 1);
                    text = text.Substring(0, text.Length - 2);
                    break;
                }
            }
            decimal number;
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                number = ulong.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            else
            {
                number = decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            number *= multiplier;
            if (type != typeof(float) && type != typeof(double) && type != typeof(decimal) && decimal.Truncate(number) != number)
            {
                // PowerShell rounds a fraction given to an integer parameter to the nearest even value.
                number = decimal.Round(number, MidpointRounding.ToEven);
            }
            return Convert.ChangeType(number, type, CultureInfo.InvariantCulture);
        }

        /// <summary>"user:password", or "user" and the password asked on the console.</summary>
        private static PSCredential ToCredential(string text, string parameterName, ConsoleUI ui)
        {
            string user = text;
            string password = null;
            int colon = text.IndexOf(':');
            if (colon >= 0)
            {
                user = text.Substring(0, colon);
                password = text.Substring(colon + 1);
            }
            else
            {
                password = ui.ReadPassword(string.Format("Password for user {0}: ", user));
                if (password == null)
                {
                    throw new InvalidCastException("No password was given for the credential of parameter " + parameterName + ".");
                }
            }
            SecureString secure = new SecureString();
            foreach (char c in password)
            {
                secure.AppendChar(c);
            }
            secure.MakeReadOnly();
            return new PSCredential(user, secure);
        }
    }
}
