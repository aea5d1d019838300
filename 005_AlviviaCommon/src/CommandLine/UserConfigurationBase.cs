using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Alvivia.Common.CommandLine
{
    /// <summary>
    /// Binds a command line to the properties of the derived class that carry a
    /// UserConfigurationAtribute. An argument is /Name or /Name=value (also -Name, and ':' in place
    /// of '='); names are matched ignoring case. /Name alone sets a bool property to true. A
    /// property not given keeps its attribute's Default when that is not null. An unknown name or
    /// a value its attribute cannot parse is an error: IsHelp is then set and Usage() starts with
    /// the error. /? and /Help ask for help. The running program's own path, which
    /// Environment.GetCommandLineArgs() puts first, is skipped, and under mono-service also its options
    /// and the service's assembly.
    /// </summary>
    public abstract class UserConfigurationBase
    {
        private readonly HashSet<string> _assigned = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private string _preUsageErrorMessage = string.Empty;

        [UserConfigurationBoolAtribute(AssignName = "LogOnly", Description = "Write a set of test messages at each log level, then exit.", Default = false, DisplayInHelp = false)]
        public bool IsLogOnly { get; set; }

        public bool IsHelp { get; private set; }

        protected UserConfigurationBase(string[] args)
        {
            var options = new Dictionary<string, KeyValuePair<PropertyInfo, UserConfigurationAtribute>>(StringComparer.OrdinalIgnoreCase);
            foreach (var option in Options())
            {
                options[option.Value.AssignName] = option;
                if (option.Value.Default != null)
                {
                    option.Key.SetValue(this, option.Value.Default, null);
                }
            }

            string programPath = Environment.GetCommandLineArgs()[0];
            int start = 0;
            if (args.Length > 0 && args[0] == programPath && programPath.EndsWith("mono-service.exe", StringComparison.OrdinalIgnoreCase))
            {
                // Run as a service by mono-service: its own options and the service's assembly come first.
                start = Array.FindIndex(args, 1, a => !a.StartsWith("-")) + 1;
            }
            for (int i = start; i < args.Length; i++)
            {
                string arg = args[i];
                if ((i == 0 && arg == programPath) || string.IsNullOrWhiteSpace(arg))
                {
                    continue;
                }

                string name = arg.TrimStart('/', '-');
                string value = null;
                int separator = name.IndexOfAny(new[] { '=', ':' });
                if (separator >= 0)
                {
                    value = name.Substring(separator + 1);
                    name = name.Substring(0, separator);
                }

                KeyValuePair<PropertyInfo, UserConfigurationAtribute> target;
                object parsed;
                if (name == "?" || string.Equals(name, "Help", StringComparison.OrdinalIgnoreCase))
                {
                    IsHelp = true;
                }
                else if ((arg[0] != '/' && arg[0] != '-') || !options.TryGetValue(name, out target))
                {
                    SetPreUsageErrorMessage(string.Format("Unknown argument {0}.", arg));
                }
                else if (!target.Value.TryParse(value, out parsed))
                {
                    SetPreUsageErrorMessage(string.Format("{0} assigned invalid value {1}.", target.Value.AssignName, value));
                }
                else
                {
                    target.Key.SetValue(this, parsed, null);
                    _assigned.Add(target.Value.AssignName);
                }
            }
        }

        /// <summary>
        /// The attributed properties, in declaration order (the derived class's first).
        /// </summary>
        private IEnumerable<KeyValuePair<PropertyInfo, UserConfigurationAtribute>> Options()
        {
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                var attribute = (UserConfigurationAtribute)Attribute.GetCustomAttribute(property, typeof(UserConfigurationAtribute));
                if (attribute != null && attribute.AssignName != "")
                {
                    yield return new KeyValuePair<PropertyInfo, UserConfigurationAtribute>(property, attribute);
                }
            }
        }

        /// <summary>
        /// True when the argument was given on the command line.
        /// </summary>
        public bool IsAssigned(string assignName)
        {
            return _assigned.Contains(assignName);
        }

        /// <summary>
        /// Records an error (after any earlier one) to show before the usage text, and asks for help.
        /// </summary>
        public void SetPreUsageErrorMessage(string message)
        {
            _preUsageErrorMessage += (_preUsageErrorMessage == "" ? "" : Environment.NewLine) + message;
            IsHelp = true;
        }

        public string Usage()
        {
            StringBuilder usage = new StringBuilder();
            if (_preUsageErrorMessage != "")
            {
                usage.AppendLine(_preUsageErrorMessage);
                usage.AppendLine();
            }
            usage.AppendLine("Usage:");
            foreach (var option in Options().Where(o => o.Value.DisplayInHelp))
            {
                usage.Append(option.Value.ToString());
            }
            return usage.ToString();
        }
    }

    public class UserConfigurationBoolAtribute : UserConfigurationAtribute
    {
        public override string ToString()
        {
            return Usage(base.ToString(), this, "[=True|False]");
        }

        /// <summary>
        /// The description, the switch with its value form, and the default when there is one.
        /// </summary>
        internal static string Usage(string description, UserConfigurationAtribute option, string valueForm)
        {
            StringBuilder s = new StringBuilder(description);
            s.Append("/");
            s.Append(option.AssignName);
            s.AppendLine(valueForm);
            if (option.Default != null)
            {
                s.Append("Default values is: ");
                s.AppendLine(option.Default.ToString());
            }
            s.AppendLine();
            return s.ToString();
        }

        /// <summary>
        /// No value means true.
        /// </summary>
        public override bool TryParse(string data, out object o)
        {
            bool value = true;
            bool parsed = string.IsNullOrEmpty(data) || bool.TryParse(data, out value);
            o = value;
            return parsed;
        }
    }

    public class UserConfigurationInt32Atribute : UserConfigurationAtribute
    {
        public override string ToString()
        {
            return UserConfigurationBoolAtribute.Usage(base.ToString(), this, "=<number>");
        }

        public override bool TryParse(string data, out object o)
        {
            int value;
            bool parsed = int.TryParse(data, out value);
            o = value;
            return parsed;
        }
    }
}
