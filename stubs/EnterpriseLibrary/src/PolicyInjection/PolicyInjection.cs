// Stand-in for Microsoft.Practices.EnterpriseLibrary.PolicyInjection (Enterprise Library 5.0): object
// creation and wrapping with no call handlers configured (objects are handed back as they are), and
// the policyInjection configuration section that 005's Logging.Configuration edits.
using System;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.PolicyInjection
{
    public static class PolicyInjection
    {
        public static T Create<T>(params object[] args)
        {
            return (T)Activator.CreateInstance(typeof(T), args);
        }

        public static T Wrap<T>(object instance)
        {
            return (T)instance;
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration
{
    public class PolicyInjectionSettings : ConfigurationSection
    {
        [ConfigurationProperty("policies")]
        public NamedElementCollection<PolicyData> Policies
        {
            get { return (NamedElementCollection<PolicyData>)this["policies"]; }
        }
    }

    public class PolicyData : NamedConfigurationElement
    {
        [ConfigurationProperty("matchingRules")]
        public NamedElementCollection<MatchingRuleData> MatchingRules
        {
            get { return (NamedElementCollection<MatchingRuleData>)this["matchingRules"]; }
        }
    }

    public class MatchingRuleData : NamedConfigurationElement
    {
        public MatchingRuleData()
        {
        }

        public MatchingRuleData(string name, Type matchingRuleType)
        {
            Name = name;
            Type = matchingRuleType.AssemblyQualifiedName;
        }

        [ConfigurationProperty("type", DefaultValue = "")]
        public string Type
        {
            get { return (string)this["type"]; }
            set { this["type"] = value; }
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.PolicyInjection.MatchingRules
{
    /// <summary>
    /// Matches members of types in a namespace (named in configuration by its type only).
    /// </summary>
    public class NamespaceMatchingRule
    {
    }

    /// <summary>
    /// Matches members of named types (named in configuration by its type only).
    /// </summary>
    public class TypeMatchingRule
    {
    }
}
