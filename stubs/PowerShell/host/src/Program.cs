// Stand-in for the PowerShell console host (powershell.exe with Import-Module): loads a binary module,
// finds the cmdlets named on the command line by the Verb-Noun of their [Cmdlet] attributes, binds the
// arguments and runs them as one pipeline ("|" between commands). Exit code 1 when the pipeline
// reported an error, as powershell.exe -Command does.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Reflection;

namespace PowerShellHost
{
    public static class Program
    {
        private const string Usage =
            "usage: PowerShellHost.exe [-Module <module.dll>] <Verb-Noun> [-Name value] [-Switch] [-Array a,b] [-Credential user:password] [| <Verb-Noun> ...]";

        private static string moduleDirectory;

        public static int Main(string[] args)
        {
            List<string> tokens = args.ToList();
            string modulePath = ConfigurationManager.AppSettings["ModulePath"];
            if (tokens.Count >= 2 && string.Equals(tokens[0], "-Module", StringComparison.OrdinalIgnoreCase))
            {
                modulePath = tokens[1];
                tokens.RemoveRange(0, 2);
            }
            if (string.IsNullOrEmpty(modulePath))
            {
                Console.Error.WriteLine("No module: give -Module <module.dll> or set ModulePath in PowerShellHost.exe.config.");
                Console.Error.WriteLine(Usage);
                return 1;
            }
            modulePath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, modulePath));
            if (!File.Exists(modulePath))
            {
                Console.Error.WriteLine("Import-Module : The specified module '{0}' was not loaded because no valid module file was found.", modulePath);
                return 1;
            }

            Dictionary<string, Type> cmdlets = ImportModule(modulePath);
            if (tokens.Count == 0)
            {
                Console.WriteLine(Usage);
                Console.WriteLine();
                Console.WriteLine("Cmdlets of {0}:", Path.GetFileName(modulePath));
                foreach (string name in cmdlets.Keys.OrderBy(n => n, StringComparer.OrdinalIgnoreCase))
                {
                    Console.WriteLine("  " + name);
                }
                return 0;
            }

            Pipeline pipeline = new Pipeline(new ConsoleUI());
            foreach (List<string> segment in SplitPipeline(tokens))
            {
                Type cmdletType = null;
                try
                {
                    if (segment.Count == 0 || !cmdlets.TryGetValue(segment[0], out cmdletType))
                    {
                        string name = segment.Count == 0 ? string.Empty : segment[0];
                        // This message names only cmdlets of the module. PowerShell's text for an
                        // unknown term also mentions functions, script files and operable
                        // programs. The lookup here knows only the Verb-Noun keys from
                        // ImportModule and has no aliases or functions.
                        throw new HostException("CommandNotFoundException", ErrorCategory.ObjectNotFound, name,
                            string.Format("The term '{0}' is not recognized as the name of a cmdlet of the module. Check the spelling of the name and try again.", name));
                    }
                    pipeline.Add(new CommandProcessor(cmdletType, segment, string.Join(" ", tokens), pipeline));
                }
                catch (HostException e)
                {
                    pipeline.UI.WriteErrorRecord(e.Record, e.CommandName, cmdletType);
                    return 1;
                }
            }
            return pipeline.Invoke() ? 0 : 1;
        }

        /// <summary>
        /// Loads the module and lists its cmdlets by Verb-Noun. References to System.Management.Automation
        /// (compiled against the real engine) are answered with this host's engine assembly.
        /// </summary>
        private static Dictionary<string, Type> ImportModule(string modulePath)
        {
            moduleDirectory = Path.GetDirectoryName(modulePath);
            Assembly engine = typeof(Cmdlet).Assembly;
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string name = new AssemblyName(e.Name).Name;
                if (string.Equals(name, engine.GetName().Name, StringComparison.OrdinalIgnoreCase))
                {
                    return engine;
                }
                foreach (string extension in new[] { ".dll", ".exe" })
                {
                    string candidate = Path.Combine(moduleDirectory, name + extension);
                    if (File.Exists(candidate))
                    {
                        return Assembly.LoadFrom(candidate);
                    }
                }
                return null;
            };

            Assembly module = Assembly.LoadFrom(modulePath);
            Type[] types;
            try
            {
                types = module.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }

            Dictionary<string, Type> cmdlets = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
            foreach (Type type in types)
            {
                if (type.IsAbstract || !typeof(Cmdlet).IsAssignableFrom(type))
                {
                    continue;
                }
                CmdletAttribute attribute = (CmdletAttribute)Attribute.GetCustomAttribute(type, typeof(CmdletAttribute), false);
                if (attribute != null)
                {
                    cmdlets[attribute.VerbName + "-" + attribute.NounName] = type;
                }
            }
            return cmdlets;
        }

        private static IEnumerable<List<string>> SplitPipeline(List<string> tokens)
        {
            List<string> segment = new List<string>();
            foreach (string token in tokens)
            {
                // Only a "|" that is an argument of its own splits commands. PowerShell's parser
                // also splits at an unquoted "|" inside a word such as a|b.
                if (token == "|")
                {
                    yield return segment;
                    segment = new List<string>();
                }
                else
                {
                    segment.Add(token);
                }
            }
            yield return segment;
        }
    }

    /// <summary>An error the host itself reports before a cmdlet runs (an unknown command, a binding error).</summary>
    internal class HostException : Exception
    {
        public HostException(string errorId, ErrorCategory category, string commandName, string message)
            : base(message)
        {
            CommandName = commandName;
            Record = new ErrorRecord(new RuntimeException(message), errorId, category, null);
        }

        public string CommandName { get; private set; }

        public ErrorRecord Record { get; private set; }
    }
}
