// Stand-in for PowerShell's command processor and parameter binder: binds one command's arguments to
// its cmdlet (named, positional, from the pipeline), resolves the parameter set, checks mandatory
// parameters and Validate* attributes, and runs BeginProcessing / ProcessRecord / EndProcessing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

namespace PowerShellHost
{
    internal class CommandProcessor
    {
        private readonly Pipeline pipeline;
        private readonly List<ParameterMetadata> parameters;
        private readonly CmdletAttribute attribute;
        private readonly List<string> setNames;
        private readonly Dictionary<ParameterMetadata, object> bound = new Dictionary<ParameterMetadata, object>();
        private readonly Dictionary<ParameterMetadata, object> defaults = new Dictionary<ParameterMetadata, object>();
        private List<ParameterMetadata> pipelineBound = new List<ParameterMetadata>();

        public CommandProcessor(Type cmdletType, List<string> tokens, string line, Pipeline pipeline)
        {
            this.pipeline = pipeline;
            CommandType = cmdletType;
            attribute = (CmdletAttribute)Attribute.GetCustomAttribute(cmdletType, typeof(CmdletAttribute), false);
            Name = attribute.VerbName + "-" + attribute.NounName;
            parameters = ParameterMetadata.Read(cmdletType, attribute.SupportsShouldProcess);
            setNames = parameters.SelectMany(p => p.Sets.Keys)
                .Where(s => s != ParameterAttribute.AllParameterSets).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            if (attribute.DefaultParameterSetName != null && !setNames.Contains(attribute.DefaultParameterSetName, StringComparer.OrdinalIgnoreCase))
            {
                setNames.Add(attribute.DefaultParameterSetName);
            }

            try
            {
                Cmdlet = (Cmdlet)Activator.CreateInstance(cmdletType);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                throw new HostException("CmdletInvocationException", ErrorCategory.NotSpecified, Name, e.InnerException.Message);
            }
            foreach (ParameterMetadata parameter in parameters.Where(p => !p.IsCommon))
            {
                defaults[parameter] = parameter.GetValue(Cmdlet);
            }

            Runtime = new CommandRuntime(this, pipeline);
            Cmdlet.CommandRuntime = Runtime;
            PSCmdlet psCmdlet = Cmdlet as PSCmdlet;
            if (psCmdlet != null)
            {
                InvocationInfo invocation = psCmdlet.MyInvocation;
                invocation.InvocationName = tokens[0];
                invocation.Line = line;
                invocation.CommandOrigin = CommandOrigin.Runspace;
            }
            BindArguments(tokens.Skip(1).ToList());
        }

        public string Name { get; private set; }

        public Type CommandType { get; private set; }

        public Cmdlet Cmdlet { get; private set; }

        public CommandRuntime Runtime { get; private set; }

        /// <summary>The next command of the pipeline, which gets this one's output; null for the last.</summary>
        public CommandProcessor Downstream { get; set; }

        public bool IsFirst { get; set; }

        public T Common<T>(string name, T otherwise)
        {
            KeyValuePair<ParameterMetadata, object> entry = bound.FirstOrDefault(b => b.Key.IsCommon && b.Key.Name == name);
            return entry.Key == null ? otherwise : (T)entry.Value;
        }

        public void Begin()
        {
            Run(() =>
            {
                // The first command has all its arguments now; later ones may still get some from the pipeline.
                string setName = ResolveParameterSet(bound.Keys, IsFirst);
                if (IsFirst)
                {
                    CheckMandatory(setName);
                }
                Assign(setName, bound);
                Cmdlet.DoBeginProcessing();
            });
        }

        public void ProcessWithoutInput()
        {
            Run(() => Cmdlet.DoProcessRecord());
        }

        /// <summary>Binds one object from the pipeline and runs ProcessRecord for it.</summary>
        public void ProcessInput(object input)
        {
            Run(() =>
            {
                Dictionary<ParameterMetadata, object> recordBound = new Dictionary<ParameterMetadata, object>(bound);
                BindPipelineInput(input, recordBound);
                string setName = ResolveParameterSet(recordBound.Keys, true);
                CheckMandatory(setName, recordBound);
                // Parameters the previous record bound go back to their defaults first.
                foreach (ParameterMetadata parameter in pipelineBound.Where(p => !recordBound.ContainsKey(p)))
                {
                    parameter.SetValue(Cmdlet, defaults[parameter]);
                }
                pipelineBound = recordBound.Keys.Where(p => !bound.ContainsKey(p)).ToList();
                Assign(setName, recordBound, true);
                Cmdlet.DoProcessRecord();
            });
        }

        public void End()
        {
            Run(() => Cmdlet.DoEndProcessing());
        }

        public void Stop()
        {
            Cmdlet.DoStopProcessing();
        }

        /// <summary>
        /// Runs one step. An exception the cmdlet lets out becomes the pipeline's terminating error
        /// and stops the pipeline, as the engine does with a CmdletInvocationException.
        /// </summary>
        private void Run(Action step)
        {
            try
            {
                step();
            }
            catch (PipelineStoppedException)
            {
                throw;
            }
            catch (HostException e)
            {
                pipeline.SetTerminatingError(e.Record, this);
                throw new PipelineStoppedException();
            }
            catch (Exception e)
            {
                string errorId = e.GetType().Name;
                ErrorCategory category = ErrorCategory.NotSpecified;
                if (e is PSArgumentException || e is PSArgumentNullException || e is PSArgumentOutOfRangeException)
                {
                    errorId = "Argument";
                    category = ErrorCategory.InvalidArgument;
                }
                pipeline.SetTerminatingError(new ErrorRecord(e, errorId, category, null), this);
                throw new PipelineStoppedException();
            }
        }

        private void BindArguments(List<string> args)
        {
            List<string> positional = new List<string>();
            for (int i = 0; i < args.Count; i++)
            {
                string token = args[i];
                if (token.Length < 2 || token[0] != '-' || char.IsDigit(token[1]) || token[1] == '.')
                {
                    positional.Add(token);
                    continue;
                }
                string name = token.Substring(1);
                string value = null;
                int colon = name.IndexOf(':');
                if (colon >= 0)
                {
                    value = name.Substring(colon + 1);
                    name = name.Substring(0, colon);
                }
                ParameterMetadata parameter = Find(name);
                if (bound.ContainsKey(parameter))
                {
                    throw BindingError("ParameterAlreadyBound", string.Format(
                        "Cannot bind parameter because parameter '{0}' is specified more than once. To provide multiple values to parameters that can accept multiple values, use the array syntax. For example, \"-parameter value1,value2,value3\".", parameter.Name));
                }
                if (value == null && parameter.IsSwitch)
                {
                    value = "$true";
                }
                else if (value == null)
                {
                    // The token after the name becomes the value whatever it is, even one that
                    // starts with '-'; PowerShell instead reports a missing argument when the next
                    // token is itself a parameter name.
                    if (i + 1 >= args.Count || args[i + 1] == "|")
                    {
                        throw BindingError("MissingArgument", string.Format(
                            "Missing an argument for parameter '{0}'. Specify a parameter of type '{1}' and try again.", parameter.Name, TypeName(parameter.Type)));
                    }
                    value = args[++i];
                }
                Bind(parameter, value);
            }

            // An argument without a name goes to the unbound parameter with the lowest Position in the
            // sets still possible, the default set's first.
            foreach (string text in positional)
            {
                List<string> sets = CandidateSets(bound.Keys);
                var next = parameters
                    .Where(p => !p.IsCommon && !bound.ContainsKey(p))
                    .SelectMany(p => sets.Where(s => p.For(s) != null && p.For(s).Position >= 0)
                        .Select(s => new { Parameter = p, p.For(s).Position, IsDefault = string.Equals(s, attribute.DefaultParameterSetName, StringComparison.OrdinalIgnoreCase) }))
                    .OrderBy(x => x.Position).ThenBy(x => x.IsDefault ? 0 : 1).FirstOrDefault();
                if (next == null)
                {
                    throw BindingError("PositionalParameterNotFound", string.Format(
                        "A positional parameter cannot be found that accepts argument '{0}'.", text));
                }
                Bind(next.Parameter, text);
            }
            CandidateSets(bound.Keys);
        }

        private void Bind(ParameterMetadata parameter, string text, Dictionary<ParameterMetadata, object> target = null)
        {
            object value;
            try
            {
                value = ArgumentConverter.FromText(text, parameter.Type, parameter.Name, pipeline.UI);
            }
            catch (Exception e)
            {
                throw BindingError("CannotConvertArgumentNoMessage", string.Format(
                    "Cannot bind parameter '{0}'. Cannot convert value \"{1}\" to type \"{2}\". Error: \"{3}\"", parameter.Name, text, TypeName(parameter.Type), e.Message));
            }
            parameter.Validate(value, Name);
            (target ?? bound)[parameter] = value;
        }

        /// <summary>
        /// Binds an object from the pipeline: whole to a ValueFromPipeline parameter that takes its
        /// type, else by the names of its properties to ValueFromPipelineByPropertyName parameters.
        /// </summary>
        private void BindPipelineInput(object input, Dictionary<ParameterMetadata, object> recordBound)
        {
            List<string> sets = CandidateSets(recordBound.Keys);
            IEnumerable<ParameterMetadata> open = parameters.Where(p => !p.IsCommon && !recordBound.ContainsKey(p)).ToList();

            foreach (bool exactType in new[] { true, false })
            {
                foreach (ParameterMetadata parameter in open.Where(p => sets.Any(s => p.For(s) != null && p.For(s).ValueFromPipeline)))
                {
                    Type elementType = parameter.Type.IsArray ? parameter.Type.GetElementType() : parameter.Type;
                    if (exactType && !(input != null && (parameter.Type.IsInstanceOfType(input) || elementType.IsInstanceOfType(input))))
                    {
                        continue;
                    }
                    object value;
                    try
                    {
                        value = ArgumentConverter.FromObject(input, parameter.Type);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    parameter.Validate(value, Name);
                    recordBound[parameter] = value;
                    return;
                }
            }

            bool any = false;
            foreach (ParameterMetadata parameter in open.Where(p => sets.Any(s => p.For(s) != null && p.For(s).ValueFromPipelineByPropertyName)))
            {
                object propertyValue;
                if (!TryGetProperty(input, parameter, out propertyValue))
                {
                    continue;
                }
                object value;
                try
                {
                    value = ArgumentConverter.FromObject(propertyValue, parameter.Type);
                }
                catch (Exception e)
                {
                    throw BindingError("CannotConvertArgument", string.Format(
                        "Cannot bind parameter '{0}'. Cannot convert value \"{1}\" to type \"{2}\". Error: \"{3}\"", parameter.Name, propertyValue, TypeName(parameter.Type), e.Message));
                }
                parameter.Validate(value, Name);
                recordBound[parameter] = value;
                any = true;
            }
            if (!any)
            {
                throw new HostException("InputObjectNotBound", ErrorCategory.InvalidArgument, Name, string.Format(
                    "The input object cannot be bound to any parameters for the command either because the command does not take pipeline input or the input and its properties do not match any of the parameters that take pipeline input. ({0})", input));
            }
        }

        private static bool TryGetProperty(object input, ParameterMetadata parameter, out object value)
        {
            value = null;
            if (input == null)
            {
                return false;
            }
            // Only the public CLR properties and fields of the input's own type are searched, so
            // note and script properties of a PSObject are not found; PowerShell looks the name up
            // among the object's PSObject properties.
            foreach (string name in new[] { parameter.Name }.Concat(parameter.Aliases))
            {
                System.Reflection.PropertyInfo property = input.GetType().GetProperty(name,
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                if (property != null && property.GetIndexParameters().Length == 0)
                {
                    value = property.GetValue(input, null);
                    return true;
                }
                System.Reflection.FieldInfo field = input.GetType().GetField(name,
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                if (field != null)
                {
                    value = field.GetValue(input);
                    return true;
                }
            }
            return false;
        }

        /// <summary>The parameter sets that every bound parameter belongs to.</summary>
        private List<string> CandidateSets(IEnumerable<ParameterMetadata> boundParameters)
        {
            if (setNames.Count == 0)
            {
                return new List<string> { ParameterAttribute.AllParameterSets };
            }
            List<string> sets = setNames.Where(s => boundParameters.All(p => p.InSet(s))).ToList();
            if (sets.Count == 0)
            {
                throw BindingError("AmbiguousParameterSet", "Parameter set cannot be resolved using the specified named parameters.");
            }
            return sets;
        }

        /// <summary>
        /// Picks the parameter set: the only candidate, else the one candidate whose mandatory
        /// parameters are all bound, else the default set. Before pipeline input an open choice is
        /// left to the records.
        /// </summary>
        private string ResolveParameterSet(IEnumerable<ParameterMetadata> boundParameters, bool final)
        {
            List<string> sets = CandidateSets(boundParameters);
            if (sets.Count == 1)
            {
                return sets[0];
            }
            List<string> satisfied = sets.Where(s => !MissingMandatory(s, boundParameters).Any()).ToList();
            if (satisfied.Count == 1)
            {
                return satisfied[0];
            }
            string defaultSet = sets.FirstOrDefault(s => string.Equals(s, attribute.DefaultParameterSetName, StringComparison.OrdinalIgnoreCase));
            if (defaultSet != null)
            {
                return defaultSet;
            }
            if (!final)
            {
                return null;
            }
            throw BindingError("AmbiguousParameterSet", "Parameter set cannot be resolved using the specified named parameters.");
        }

        private IEnumerable<ParameterMetadata> MissingMandatory(string setName, IEnumerable<ParameterMetadata> boundParameters)
        {
            return parameters.Where(p => !p.IsCommon && p.InSet(setName) && p.For(setName) != null && p.For(setName).Mandatory && !boundParameters.Contains(p));
        }

        /// <summary>
        /// Mandatory parameters left unbound are asked for on the console, as PowerShell does; without
        /// a console (input redirected) the command fails.
        /// </summary>
        private void CheckMandatory(string setName, Dictionary<ParameterMetadata, object> target = null)
        {
            target = target ?? bound;
            List<ParameterMetadata> missing = MissingMandatory(setName, target.Keys).ToList();
            if (missing.Count == 0)
            {
                return;
            }
            if (!Console.IsInputRedirected)
            {
                // PowerShell starts this line with the word cmdlet before the command name; this
                // stub prints the name alone.
                Console.WriteLine("{0} at command pipeline position {1}", Name, pipeline.PositionOf(this));
                Console.WriteLine("Supply values for the following parameters:");
                foreach (ParameterMetadata parameter in missing)
                {
                    string text = pipeline.UI.ReadLine(parameter.Name + ": ");
                    if (string.IsNullOrEmpty(text))
                    {
                        break;
                    }
                    Bind(parameter, text, target);
                }
                missing = MissingMandatory(setName, target.Keys).ToList();
                if (missing.Count == 0)
                {
                    return;
                }
            }
            throw BindingError("MissingMandatoryParameter", string.Format(
                "Cannot process command because of one or more missing mandatory parameters: {0}.", string.Join(" ", missing.Select(p => p.Name))));
        }

        /// <summary>Sets the bound values on the cmdlet and fills MyInvocation.BoundParameters and ParameterSetName.</summary>
        private void Assign(string setName, Dictionary<ParameterMetadata, object> values, bool onlyFromPipeline = false)
        {
            PSCmdlet psCmdlet = Cmdlet as PSCmdlet;
            if (psCmdlet != null)
            {
                psCmdlet.ParameterSetName = setName ?? attribute.DefaultParameterSetName ?? ParameterAttribute.AllParameterSets;
                psCmdlet.MyInvocation.BoundParameters.Clear();
            }
            foreach (KeyValuePair<ParameterMetadata, object> entry in values)
            {
                // The command line's values are set once, before BeginProcessing; each record sets its own.
                if (!entry.Key.IsCommon && !(onlyFromPipeline && bound.ContainsKey(entry.Key)))
                {
                    entry.Key.SetValue(Cmdlet, entry.Value);
                }
                if (psCmdlet != null)
                {
                    psCmdlet.MyInvocation.BoundParameters[entry.Key.Name] = entry.Value;
                }
            }
        }

        /// <summary>Finds a parameter by name, alias or unambiguous prefix, as PowerShell does.</summary>
        private ParameterMetadata Find(string name)
        {
            ParameterMetadata exact = parameters.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)
                || p.Aliases.Any(a => string.Equals(a, name, StringComparison.OrdinalIgnoreCase)));
            if (exact != null)
            {
                return exact;
            }
            List<ParameterMetadata> matches = parameters.Where(p => p.Name.StartsWith(name, StringComparison.OrdinalIgnoreCase)
                || p.Aliases.Any(a => a.StartsWith(name, StringComparison.OrdinalIgnoreCase))).ToList();
            if (matches.Count == 1)
            {
                return matches[0];
            }
            if (matches.Count > 1)
            {
                throw BindingError("AmbiguousParameter", string.Format(
                    "Parameter cannot be processed because the parameter name '{0}' is ambiguous. Possible matches include: {1}.", name, string.Join(" ", matches.Select(p => "-" + p.Name))));
            }
            throw BindingError("NamedParameterNotFound", string.Format("A parameter cannot be found that matches parameter name '{0}'.", name));
        }

        /// <summary>A type's name as PowerShell prints it, e.g. System.Nullable`1[System.Boolean].</summary>
        internal static string TypeName(Type type)
        {
            if (!type.IsGenericType)
            {
                return type.FullName;
            }
            return type.GetGenericTypeDefinition().FullName + "[" + string.Join(",", type.GetGenericArguments().Select(TypeName)) + "]";
        }

        private HostException BindingError(string errorId, string message)
        {
            return new HostException(errorId, ErrorCategory.InvalidArgument, Name, message);
        }
    }
}
