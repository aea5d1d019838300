// Stand-in for Microsoft.Practices.EnterpriseLibrary.Common (Enterprise Library 5.0): the named
// configuration elements and collections the logging and policy-injection sections are made of,
// the configuration sources and the container that 007's fluent logging set-up hands on.
using System;
using System.Collections.Generic;
using System.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>
    /// A configuration element identified by its name attribute.
    /// </summary>
    public class NamedConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsKey = true, DefaultValue = "")]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }
    }

    /// <summary>
    /// An add/remove/clear collection of named elements, keyed by name.
    /// </summary>
    public class NamedElementCollection<T> : ConfigurationElementCollection, IEnumerable<T>
        where T : NamedConfigurationElement, new()
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((T)element).Name;
        }

        public bool Contains(string name)
        {
            return BaseGet(name) != null;
        }

        public T Get(string name)
        {
            return (T)BaseGet(name);
        }

        public void Add(T element)
        {
            BaseAdd(element, true);
        }

        public void Remove(string name)
        {
            BaseRemove(name);
        }

        public new IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return (T)BaseGet(i);
            }
        }
    }

    /// <summary>
    /// Names the configuration data type of a listener or formatter class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ConfigurationElementTypeAttribute : Attribute
    {
        public ConfigurationElementTypeAttribute(Type configurationType)
        {
            ConfigurationType = configurationType;
        }

        public Type ConfigurationType { get; private set; }
    }

    /// <summary>
    /// Where configuration sections come from.
    /// </summary>
    public interface IConfigurationSource
    {
        ConfigurationSection GetSection(string sectionName);
    }

    /// <summary>
    /// Sections held in memory, by section name.
    /// </summary>
    public class DictionaryConfigurationSource : IConfigurationSource
    {
        readonly Dictionary<string, ConfigurationSection> _sections = new Dictionary<string, ConfigurationSection>();

        public void Add(string name, ConfigurationSection section)
        {
            _sections[name] = section;
        }

        public ConfigurationSection GetSection(string sectionName)
        {
            ConfigurationSection section;
            _sections.TryGetValue(sectionName, out section);
            return section;
        }
    }

    /// <summary>
    /// Collects sections built in code (ConfigureLogging) and hands them to a configuration source.
    /// </summary>
    public partial class ConfigurationSourceBuilder
    {
        readonly Dictionary<string, ConfigurationSection> _sections = new Dictionary<string, ConfigurationSection>();

        public void AddSection(string sectionName, ConfigurationSection section)
        {
            _sections[sectionName] = section;
        }

        /// <summary>
        /// Replaces the source's sections of the same names with the ones built here.
        /// </summary>
        public void UpdateConfigurationWithReplace(DictionaryConfigurationSource source)
        {
            foreach (var section in _sections)
            {
                source.Add(section.Key, section.Value);
            }
        }
    }

    /// <summary>
    /// The process-wide container. Logger.Writer is built from Current's configuration source when
    /// one is set, else from the running program's config file.
    /// </summary>
    public class EnterpriseLibraryContainer
    {
        EnterpriseLibraryContainer(IConfigurationSource source)
        {
            ConfigurationSource = source;
        }

        public IConfigurationSource ConfigurationSource { get; private set; }

        public static EnterpriseLibraryContainer Current { get; set; }

        public static EnterpriseLibraryContainer CreateDefaultContainer(IConfigurationSource configurationSource)
        {
            return new EnterpriseLibraryContainer(configurationSource);
        }
    }
}
