// Stand-in for the PowerShell console host's UI: prints the objects a pipeline ends with as
// Format-List does (each public property and field, "Name : Value"), the WARNING:/VERBOSE:/DEBUG:
// streams, error records in PowerShell's layout, and asks the confirmation, parameter and credential prompts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using System.Reflection;
using System.Text;

namespace PowerShellHost
{
    internal class ConsoleUI
    {
        /// <summary>How many elements of a collection a property shows ($FormatEnumerationLimit).</summary>
        private const int EnumerationLimit = 4;

        private readonly object consoleLock = new object();

        public void WriteOutput(object value)
        {
            lock (consoleLock)
            {
                if (value == null)
                {
                    return;
                }
                if (IsScalar(value))
                {
                    Console.WriteLine(FormatValue(value));
                    return;
                }
                // Every object that is not scalar is printed as a list, and a dictionary as key :
                // value rows; PowerShell instead picks a formatting view, a table for objects with
                // four or fewer properties, and a Name/Value table for a hashtable.
                List<KeyValuePair<string, string>> rows = new List<KeyValuePair<string, string>>();
                IDictionary dictionary = value as IDictionary;
                if (dictionary != null)
                {
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        rows.Add(new KeyValuePair<string, string>(Convert.ToString(entry.Key, CultureInfo.CurrentCulture), FormatValue(entry.Value)));
                    }
                }
                else
                {
                    foreach (PropertyInfo property in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    {
                        if (!property.CanRead || property.GetIndexParameters().Length > 0)
                        {
                            continue;
                        }
                        string text;
                        try
                        {
                            text = FormatValue(property.GetValue(value, null));
                        }
                        catch (Exception)
                        {
                            text = string.Empty;
                        }
                        rows.Add(new KeyValuePair<string, string>(property.Name, text));
                    }
                    foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    {
                        rows.Add(new KeyValuePair<string, string>(field.Name, FormatValue(field.GetValue(value))));
                    }
                }
                if (rows.Count == 0)
                {
                    Console.WriteLine(FormatValue(value));
                    return;
                }
                int width = rows.Max(r => r.Key.Length);
                Console.WriteLine();
                foreach (KeyValuePair<string, string> row in rows)
                {
                    string[] lines = row.Value.Replace("\r\n", "\n").Split('\n');
                    Console.WriteLine(row.Key.PadRight(width) + " : " + lines[0]);
                    for (int i = 1; i < lines.Length; i++)
                    {
                        Console.WriteLine(new string(' ', width + 3) + lines[i]);
                    }
                }
                Console.WriteLine();
            }
        }

        public void WriteWarning(string text)
        {
            WriteStream("WARNING: ", text, ConsoleColor.Yellow);
        }

        public void WriteVerbose(string text)
        {
            WriteStream("VERBOSE: ", text, ConsoleColor.Yellow);
        }

        public void WriteDebug(string text)
        {
            WriteStream("DEBUG: ", text, ConsoleColor.Yellow);
        }

        /// <summary>Prints an error record as the console host does, to standard error.</summary>
        public void WriteErrorRecord(ErrorRecord record, string commandName, Type commandType = null)
        {
            object target = record.TargetObject;
            string targetName = target == null ? string.Empty : Convert.ToString(target, CultureInfo.CurrentCulture);
            string targetType = target == null ? string.Empty : target.GetType().Name;
            string errorId = record.FullyQualifiedErrorId;
            if (commandType != null)
            {
                errorId += "," + commandType.FullName;
            }
            StringBuilder text = new StringBuilder();
            text.Append(string.IsNullOrEmpty(commandName) ? string.Empty : commandName + " : ").AppendLine(record.ToString());
            text.AppendFormat("    + CategoryInfo          : {0}: ({1}:{2}) [{3}], {4}", record.Category, targetName, targetType, commandName, record.Exception.GetType().Name).AppendLine();
            text.AppendFormat("    + FullyQualifiedErrorId : {0}", errorId).AppendLine();
            lock (consoleLock)
            {
                Console.ForegroundColor = ConsoleColor.Red;
                Console.Error.Write(text.ToString());
                Console.ResetColor();
            }
        }

        /// <summary>
        /// Asks a yes/no question. The default is yes; the end of input answers no, as nobody is there
        /// to agree.
        /// </summary>
        public bool Ask(string caption, string message)
        {
            lock (consoleLock)
            {
                Console.WriteLine();
                if (!string.IsNullOrEmpty(caption))
                {
                    Console.WriteLine(caption);
                }
                Console.WriteLine(message);
                while (true)
                {
                    // Only Yes and No are offered; PowerShell's confirmation prompt also offers
                    // Yes to All, No to All, Suspend and Help.
                    Console.Write("[Y] Yes  [N] No  (default is \"Y\"): ");
                    string line = Console.ReadLine();
                    if (Console.IsInputRedirected)
                    {
                        // Show the answer that came from the redirected input, as a typed one shows.
                        Console.WriteLine(line);
                    }
                    if (line == null)
                    {
                        return false;
                    }
                    switch (line.Trim().ToUpperInvariant())
                    {
                        case "":
                        case "Y":
                            return true;
                        case "N":
                            return false;
                    }
                }
            }
        }

        /// <summary>Reads a line from the console, or null at the end of input.</summary>
        public string ReadLine(string prompt)
        {
            lock (consoleLock)
            {
                Console.Write(prompt);
                return Console.ReadLine();
            }
        }

        /// <summary>Reads a password without echo when a terminal is attached.</summary>
        public string ReadPassword(string prompt)
        {
            lock (consoleLock)
            {
                Console.Write(prompt);
                if (Console.IsInputRedirected)
                {
                    return Console.ReadLine();
                }
                StringBuilder password = new StringBuilder();
                while (true)
                {
                    // Typed characters show nothing on screen; PowerShell's console host echoes an
                    // asterisk for each one.
                    ConsoleKeyInfo key = Console.ReadKey(true);
                    if (key.Key == ConsoleKey.Enter)
                    {
                        Console.WriteLine();
                        return password.ToString();
                    }
                    if (key.Key == ConsoleKey.Backspace)
                    {
                        if (password.Length > 0)
                        {
                            password.Length--;
                        }
                    }
                    else if (key.KeyChar != '\0')
                    {
                        password.Append(key.KeyChar);
                    }
                }
            }
        }

        private void WriteStream(string prefix, string text, ConsoleColor color)
        {
            lock (consoleLock)
            {
                Console.ForegroundColor = color;
                Console.WriteLine(prefix + text);
                Console.ResetColor();
            }
        }

        private static bool IsScalar(object value)
        {
            Type type = value.GetType();
            return type.IsPrimitive || type.IsEnum || value is string || value is decimal || value is DateTime
                || value is TimeSpan || value is Guid || value is SwitchParameter;
        }

        private static string FormatValue(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (value is IEnumerable && !(value is string))
            {
                List<string> items = new List<string>();
                bool more = false;
                foreach (object item in (IEnumerable)value)
                {
                    if (items.Count == EnumerationLimit)
                    {
                        more = true;
                        break;
                    }
                    items.Add(item == null ? string.Empty : Convert.ToString(item, CultureInfo.CurrentCulture));
                }
                return "{" + string.Join(", ", items) + (more ? "..." : string.Empty) + "}";
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}
