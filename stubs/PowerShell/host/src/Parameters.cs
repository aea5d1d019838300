// Stand-in for PowerShell's command metadata (CommandMetadata/ParameterSetMetadata): a cmdlet's
// parameters read from its [Parameter], [Alias] and Validate* attributes, with their parameter sets,
// and the common parameters (-Verbose, -Debug, -ErrorAction, -WarningAction; -WhatIf and -Confirm on
// a cmdlet that SupportsShouldProcess, which 007 reads from MyInvocation.BoundParameters).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Reflection;

namespace PowerShellHost
{
    internal class ParameterMetadata
    {
        public string Name;
        public Type Type;
        public string[] Aliases = new string[0];
        public bool IsCommon;
        public MemberInfo Member;
        public Dictionary<string, ParameterAttribute> Sets = new Dictionary<string, ParameterAttribute>(StringComparer.OrdinalIgnoreCase);
        public List<ValidateArgumentsAttribute> Validators = new List<ValidateArgumentsAttribute>();

        public bool IsSwitch
        {
            get { return Type == typeof(SwitchParameter); }
        }

        public bool InSet(string setName)
        {
            return IsCommon || Sets.ContainsKey(ParameterAttribute.AllParameterSets) || Sets.ContainsKey(setName);
        }

        public ParameterAttribute For(string setName)
        {
            ParameterAttribute attribute;
            if (Sets.TryGetValue(setName, out attribute) || Sets.TryGetValue(ParameterAttribute.AllParameterSets, out attribute))
            {
                return attribute;
            }
            return null;
        }

        public void SetValue(object target, object value)
        {
            try
            {
                PropertyInfo property = Member as PropertyInfo;
                if (property != null)
                {
                    property.SetValue(target, value, null);
                }
                else
                {
                    ((FieldInfo)Member).SetValue(target, value);
                }
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public object GetValue(object target)
        {
            PropertyInfo property = Member as PropertyInfo;
            if (property != null)
            {
                return property.CanRead ? property.GetValue(target, null) : null;
            }
            return ((FieldInfo)Member).GetValue(target);
        }

        /// <summary>Runs the Validate* attributes on a value about to be bound.</summary>
        public void Validate(object value, string commandName)
        {
            foreach (ValidateArgumentsAttribute validator in Validators)
            {
                try
                {
                    validator.Validate(value);
                }
                catch (Exception e)
                {
                    throw new HostException("ParameterArgumentValidationError", ErrorCategory.InvalidData, commandName,
                        string.Format("Cannot validate argument on parameter '{0}'. {1}", Name, e.Message));
                }
            }
        }

        /// <summary>Reads the parameters of a cmdlet class, the most derived declaration of each name.</summary>
        public static List<ParameterMetadata> Read(Type cmdletType, bool supportsShouldProcess)
        {
            Dictionary<string, ParameterMetadata> byName = new Dictionary<string, ParameterMetadata>(StringComparer.OrdinalIgnoreCase);
            for (Type type = cmdletType; type != null && type != typeof(PSCmdlet) && type != typeof(Cmdlet); type = type.BaseType)
            {
                MemberInfo[] members = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Cast<MemberInfo>()
                    .Concat(type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)).ToArray();
                foreach (MemberInfo member in members)
                {
                    if (byName.ContainsKey(member.Name))
                    {
                        continue;
                    }
                    ParameterAttribute[] parameterAttributes = (ParameterAttribute[])Attribute.GetCustomAttributes(member, typeof(ParameterAttribute), true);
                    if (parameterAttributes.Length == 0)
                    {
                        continue;
                    }
                    ParameterMetadata parameter = new ParameterMetadata
                    {
                        Name = member.Name,
                        Member = member,
                        Type = member is PropertyInfo ? ((PropertyInfo)member).PropertyType : ((FieldInfo)member).FieldType
                    };
                    foreach (ParameterAttribute attribute in parameterAttributes)
                    {
                        parameter.Sets[attribute.ParameterSetName ?? ParameterAttribute.AllParameterSets] = attribute;
                    }
                    AliasAttribute alias = (AliasAttribute)Attribute.GetCustomAttribute(member, typeof(AliasAttribute), true);
                    if (alias != null)
                    {
                        parameter.Aliases = alias.AliasNames.ToArray();
                    }
                    parameter.Validators.AddRange((ValidateArgumentsAttribute[])Attribute.GetCustomAttributes(member, typeof(ValidateArgumentsAttribute), true));
                    byName[member.Name] = parameter;
                }
            }

            List<ParameterMetadata> parameters = byName.Values.ToList();
            // Only these common parameters exist in this stub. The real engine also adds
            // ErrorVariable, WarningVariable, OutVariable, OutBuffer and others, and this list has
            // no entry for them.
            parameters.Add(Common("Verbose", typeof(SwitchParameter), "vb"));
            parameters.Add(Common("Debug", typeof(SwitchParameter), "db"));
            parameters.Add(Common("ErrorAction", typeof(ActionPreference), "ea"));
            parameters.Add(Common("WarningAction", typeof(ActionPreference), "wa"));
            if (supportsShouldProcess)
            {
                parameters.Add(Common("WhatIf", typeof(SwitchParameter), "wi"));
                parameters.Add(Common("Confirm", typeof(SwitchParameter), "cf"));
            }
            return parameters;
        }

        private static ParameterMetadata Common(string name, Type type, string alias)
        {
            return new ParameterMetadata { Name = name, Type = type, Aliases = new[] { alias }, IsCommon = true };
        }
    }
}
