// Stand-in for Windows/WMI (System.Management): WMI objects, their properties and methods, the
// searcher and its result collection, and the WMI exception. Every object is read from and every
// method is carried out on the one host model behind Host.HostProvider.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace System.Management
{
    /// <summary>A WMI error, carrying the WBEM status of the failed call.</summary>
    [Serializable]
    public class ManagementException : SystemException
    {
        private readonly ManagementStatus _errorCode = ManagementStatus.Failed;

        public ManagementException()
            : this(string.Empty)
        {
        }

        public ManagementException(string message)
            : base(message)
        {
        }

        public ManagementException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected ManagementException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _errorCode = (ManagementStatus)info.GetInt32("errorCode");
        }

        internal ManagementException(ManagementStatus errorCode, string detail)
            : base(TextOf(errorCode) + (string.IsNullOrEmpty(detail) ? string.Empty : "(" + detail + ")"))
        {
            _errorCode = errorCode;
        }

        /// <summary>The WBEM status of the failed call.</summary>
        public ManagementStatus ErrorCode
        {
            get { return _errorCode; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("errorCode", (int)_errorCode);
        }

        /// <summary>The message Windows gives for a status (with its trailing space).</summary>
        internal static string TextOf(ManagementStatus status)
        {
            switch (status)
            {
                case ManagementStatus.Failed: return "Generic failure ";
                case ManagementStatus.NotFound: return "Not found ";
                case ManagementStatus.AccessDenied: return "Access denied ";
                case ManagementStatus.ProviderFailure: return "Provider failure ";
                case ManagementStatus.TypeMismatch: return "Type mismatch ";
                case ManagementStatus.InvalidParameter: return "Invalid parameter ";
                case ManagementStatus.NotSupported: return "Not supported ";
                case ManagementStatus.InvalidNamespace: return "Invalid namespace ";
                case ManagementStatus.InvalidObject: return "Invalid object ";
                case ManagementStatus.InvalidClass: return "Invalid class ";
                case ManagementStatus.InvalidQuery: return "Invalid query ";
                case ManagementStatus.AlreadyExists: return "Already exists ";
                case ManagementStatus.InvalidMethod: return "Invalid method ";
                case ManagementStatus.InvalidMethodParameters: return "Invalid method Parameter(s) ";
                case ManagementStatus.InvalidObjectPath: return "Invalid object path ";
                default: return status.ToString() + " ";
            }
        }
    }

    /// <summary>One property of a WMI object.</summary>
    public class PropertyData
    {
        private object _value;

        internal PropertyData(string name, CimType type, bool isArray, object value)
        {
            Name = name;
            Type = type;
            IsArray = isArray;
            _value = value;
        }

        public string Name { get; private set; }

        public CimType Type { get; private set; }

        public bool IsArray { get; private set; }

        public object Value
        {
            get { return _value; }
            set { _value = Host.CimValue.Convert(value, Type, IsArray); }
        }
    }

    /// <summary>The properties of a WMI object, looked up by name without regard to case.</summary>
    public class PropertyDataCollection : IEnumerable
    {
        private readonly List<PropertyData> _items = new List<PropertyData>();

        internal PropertyDataCollection()
        {
        }

        public virtual PropertyData this[string propertyName]
        {
            get
            {
                PropertyData found = Find(propertyName);
                if (found == null)
                {
                    throw new ManagementException(ManagementStatus.NotFound, null);
                }
                return found;
            }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public PropertyDataEnumerator GetEnumerator()
        {
            return new PropertyDataEnumerator(_items);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal PropertyData Find(string name)
        {
            foreach (PropertyData p in _items)
            {
                if (string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return p;
                }
            }
            return null;
        }

        internal void Add(PropertyData property)
        {
            _items.Add(property);
        }

        /// <summary>Enumerates the properties of a WMI object.</summary>
        public class PropertyDataEnumerator : IEnumerator
        {
            private readonly List<PropertyData> _items;
            private int _index = -1;

            internal PropertyDataEnumerator(List<PropertyData> items)
            {
                _items = items;
            }

            public PropertyData Current
            {
                get { return _items[_index]; }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public bool MoveNext()
            {
                return ++_index < _items.Count;
            }

            public void Reset()
            {
                _index = -1;
            }
        }
    }

    /// <summary>One method of a WMI class with its parameter objects.</summary>
    public class MethodData
    {
        internal MethodData(string name, ManagementBaseObject inParameters, ManagementBaseObject outParameters)
        {
            Name = name;
            InParameters = inParameters;
            OutParameters = outParameters;
        }

        public string Name { get; private set; }
        public ManagementBaseObject InParameters { get; private set; }
        public ManagementBaseObject OutParameters { get; private set; }
    }

    /// <summary>The methods of a WMI class.</summary>
    public class MethodDataCollection : IEnumerable
    {
        private readonly List<MethodData> _items;

        internal MethodDataCollection(List<MethodData> items)
        {
            _items = items;
        }

        public virtual MethodData this[string methodName]
        {
            get
            {
                foreach (MethodData m in _items)
                {
                    if (string.Equals(m.Name, methodName, StringComparison.OrdinalIgnoreCase))
                    {
                        return m;
                    }
                }
                throw new ManagementException(ManagementStatus.NotFound, null);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    /// <summary>A WMI object: a class, an instance, an embedded object or a parameter set.</summary>
    public class ManagementBaseObject : Component, ICloneable
    {
        private PropertyDataCollection _properties = new PropertyDataCollection();

        internal ManagementBaseObject(string serverName, string namespacePath, string className)
        {
            ServerName = serverName;
            NamespaceName = namespacePath;
            ClassNameOf = className;
        }

        internal string ServerName { get; set; }
        internal string NamespaceName { get; set; }
        internal string ClassNameOf { get; set; }

        /// <summary>The relative path (Class.Key='value') of an instance; empty for other objects.</summary>
        internal string RelativePathOf { get; set; } = string.Empty;

        public virtual PropertyDataCollection Properties
        {
            get
            {
                EnsureLoaded();
                return _properties;
            }
        }

        public object this[string propertyName]
        {
            get { return GetPropertyValue(propertyName); }
            set { SetPropertyValue(propertyName, value); }
        }

        public virtual ManagementPath ClassPath
        {
            get { return new ManagementPath(@"\\" + ServerName + @"\" + NamespaceName + ":" + ClassNameOf); }
        }

        public object GetPropertyValue(string propertyName)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }
            EnsureLoaded();
            if (propertyName.StartsWith("__", StringComparison.Ordinal))
            {
                return SystemProperty(propertyName);
            }
            PropertyData p = _properties.Find(propertyName);
            if (p == null)
            {
                throw new ManagementException(ManagementStatus.NotFound, null);
            }
            return p.Value;
        }

        public void SetPropertyValue(string propertyName, object propertyValue)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }
            EnsureLoaded();
            PropertyData p = _properties.Find(propertyName);
            if (p == null)
            {
                // As on a class object, setting an unknown name adds the property.
                p = new PropertyData(propertyName, Host.CimValue.TypeOf(propertyValue), propertyValue is Array && !(propertyValue is byte[]), null);
                // This also happens on an instance. System.Management, by contrast, throws a
                // ManagementException with the Not found status when an unknown property is set on
                // an instance.
                _properties.Add(p);
            }
            p.Value = propertyValue;
        }

        public virtual object Clone()
        {
            ManagementBaseObject copy = new ManagementBaseObject(ServerName, NamespaceName, ClassNameOf);
            copy.RelativePathOf = RelativePathOf;
            foreach (PropertyData p in Properties)
            {
                copy._properties.Add(new PropertyData(p.Name, p.Type, p.IsArray, p.Value));
            }
            return copy;
        }

        internal virtual void EnsureLoaded()
        {
        }

        internal void AddProperty(string name, CimType type, bool isArray, object value)
        {
            _properties.Add(new PropertyData(name, type, isArray, value));
        }

        internal void ReplaceProperties(PropertyDataCollection properties)
        {
            _properties = properties;
        }

        internal PropertyDataCollection RawProperties
        {
            get { return _properties; }
        }

        private object SystemProperty(string name)
        {
            // Only these five system properties are answered. WMI's other system properties, such
            // as __GENUS, __SUPERCLASS, __DYNASTY, __DERIVATION and __PROPERTY_COUNT, throw Not
            // found here, although System.Management returns values for them.
            switch (name.ToUpperInvariant())
            {
                case "__CLASS": return ClassNameOf;
                case "__NAMESPACE": return NamespaceName;
                case "__SERVER": return ServerName;
                case "__RELPATH": return string.IsNullOrEmpty(RelativePathOf) ? null : RelativePathOf;
                case "__PATH": return string.IsNullOrEmpty(RelativePathOf) ? null : @"\\" + ServerName + @"\" + NamespaceName + ":" + RelativePathOf;
                default: throw new ManagementException(ManagementStatus.NotFound, null);
            }
        }
    }

    /// <summary>A WMI instance (or class) bound to a path in a scope.</summary>
    public class ManagementObject : ManagementBaseObject
    {
        private ManagementScope _scope;
        private ManagementPath _path;
        private bool _loaded;

        public ManagementObject()
            : this(new ManagementScope(), new ManagementPath(), null)
        {
        }

        public ManagementObject(string path)
            : this(new ManagementPath(path), null)
        {
        }

        public ManagementObject(ManagementPath path)
            : this(path, null)
        {
        }

        public ManagementObject(ManagementPath path, ObjectGetOptions options)
            : this(ScopeOfPath(path), path, options)
        {
        }

        public ManagementObject(string scopeString, string pathString, ObjectGetOptions options)
            : this(new ManagementScope(scopeString), new ManagementPath(pathString), options)
        {
        }

        public ManagementObject(ManagementScope scope, ManagementPath path, ObjectGetOptions options)
            : base(string.Empty, string.Empty, string.Empty)
        {
            // The options argument is not kept. System.Management stores it as the object's
            // Options and applies it when the object is read.
            _scope = scope ?? new ManagementScope();
            _path = path ?? new ManagementPath();
            Bind();
        }

        /// <summary>An object returned by a query or a method: already read.</summary>
        internal ManagementObject(ManagementScope scope, ManagementBaseObject read)
            : base(read.ServerName, read.NamespaceName, read.ClassNameOf)
        {
            _scope = scope;
            RelativePathOf = read.RelativePathOf;
            _path = new ManagementPath(@"\\" + read.ServerName + @"\" + read.NamespaceName + ":" +
                (string.IsNullOrEmpty(read.RelativePathOf) ? read.ClassNameOf : read.RelativePathOf));
            ReplaceProperties(read.RawProperties);
            _loaded = true;
        }

        public ManagementScope Scope
        {
            get { return _scope; }
            set
            {
                _scope = value ?? new ManagementScope();
                Bind();
            }
        }

        public virtual ManagementPath Path
        {
            get { return _path; }
            set
            {
                _path = value ?? new ManagementPath();
                Bind();
            }
        }

        /// <summary>Reads the object from the host.</summary>
        public void Get()
        {
            ManagementBaseObject read = Host.HostProvider.GetObject(_scope, _path);
            ReplaceProperties(read.RawProperties);
            ServerName = read.ServerName;
            NamespaceName = read.NamespaceName;
            ClassNameOf = read.ClassNameOf;
            RelativePathOf = read.RelativePathOf;
            _loaded = true;
        }

        /// <summary>Writes the changed writable properties of the instance to the host.</summary>
        public ManagementPath Put()
        {
            EnsureLoaded();
            Host.HostProvider.PutObject(_scope, this);
            return _path;
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            return Host.HostProvider.GetMethodParameters(_scope, ClassOfPath(), methodName, true);
        }

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            // The options argument is ignored here. In System.Management, the options' timeout and
            // context apply to the call.
            return Host.HostProvider.InvokeMethod(_scope, _path, ClassOfPath(), methodName, inParameters);
        }

        /// <summary>Calls a method with its in-parameters in declared order; out-parameters are
        /// written back into args and ReturnValue is returned.</summary>
        public object InvokeMethod(string methodName, object[] args)
        {
            ManagementBaseObject inParams = Host.HostProvider.GetMethodParameters(_scope, ClassOfPath(), methodName, true);
            int i = 0;
            if (inParams != null && args != null)
            {
                foreach (PropertyData p in inParams.Properties)
                {
                    if (i < args.Length && args[i] != null)
                    {
                        p.Value = args[i];
                    }
                    i++;
                }
            }
            ManagementBaseObject outParams = InvokeMethod(methodName, inParams, null);
            object result = null;
            foreach (PropertyData p in outParams.Properties)
            {
                if (string.Equals(p.Name, "ReturnValue", StringComparison.OrdinalIgnoreCase))
                {
                    result = p.Value;
                }
                else if (args != null && i < args.Length)
                {
                    args[i++] = p.Value;
                }
            }
            return result;
        }

        public override object Clone()
        {
            EnsureLoaded();
            ManagementObject copy = new ManagementObject(_scope, (ManagementBaseObject)base.Clone());
            return copy;
        }

        internal override void EnsureLoaded()
        {
            if (!_loaded)
            {
                Get();
            }
        }

        internal string ClassOfPath()
        {
            return string.IsNullOrEmpty(_path.ClassName) ? ClassNameOf : _path.ClassName;
        }

        private void Bind()
        {
            _loaded = false;
            ServerName = _scope.Server;
            NamespaceName = string.IsNullOrEmpty(_path.NamespacePath) ? _scope.Namespace : ManagementScope.NamespaceOf(_path);
            ClassNameOf = _path.ClassName;
            RelativePathOf = _path.IsInstance ? _path.RelativePath : string.Empty;
        }

        private static ManagementScope ScopeOfPath(ManagementPath path)
        {
            if (path == null || string.IsNullOrEmpty(path.NamespacePath))
            {
                return new ManagementScope();
            }
            return new ManagementScope((path.Server.Length > 0 ? @"\\" + path.Server + @"\" : string.Empty) + path.NamespacePath);
        }
    }

    /// <summary>A WMI class: its instances, its methods and its static method calls.</summary>
    public class ManagementClass : ManagementObject
    {
        public ManagementClass()
        {
        }

        public ManagementClass(string path)
            : base(path)
        {
        }

        public ManagementClass(ManagementPath path)
            : base(path)
        {
        }

        public ManagementClass(ManagementPath path, ObjectGetOptions options)
            : base(path, options)
        {
        }

        public ManagementClass(string scope, string path, ObjectGetOptions options)
            : base(scope, path, options)
        {
        }

        public ManagementClass(ManagementScope scope, ManagementPath path, ObjectGetOptions options)
            : base(scope, path, options)
        {
        }

        /// <summary>The methods of the class with their parameter objects.</summary>
        public MethodDataCollection Methods
        {
            get { return Host.HostProvider.GetMethods(Scope, ClassOfPath()); }
        }

        /// <summary>All instances of the class.</summary>
        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectSearcher(Scope, new ObjectQuery("SELECT * FROM " + ClassOfPath())).Get();
        }

        internal override void EnsureLoaded()
        {
            // A class object has no instance values; its properties come from the class definition.
            if (RawProperties.Count == 0)
            {
                ReplaceProperties(Host.HostProvider.GetClassObject(Scope, ClassOfPath()).RawProperties);
            }
        }
    }

    /// <summary>Runs a WQL query against a scope.</summary>
    public class ManagementObjectSearcher : Component
    {
        public ManagementObjectSearcher()
            : this(new ManagementScope(), new ObjectQuery(), null)
        {
        }

        public ManagementObjectSearcher(string queryString)
            : this(new ManagementScope(), new ObjectQuery(queryString), null)
        {
        }

        public ManagementObjectSearcher(ObjectQuery query)
            : this(new ManagementScope(), query, null)
        {
        }

        public ManagementObjectSearcher(string scope, string queryString)
            : this(new ManagementScope(scope), new ObjectQuery(queryString), null)
        {
        }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
            : this(scope, query, null)
        {
        }

        public ManagementObjectSearcher(string scope, string queryString, EnumerationOptions options)
            : this(new ManagementScope(scope), new ObjectQuery(queryString), options)
        {
        }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query, EnumerationOptions options)
        {
            Scope = scope ?? new ManagementScope();
            Query = query ?? new ObjectQuery();
            Options = options ?? new EnumerationOptions();
        }

        public ManagementScope Scope { get; set; }
        public ObjectQuery Query { get; set; }
        public EnumerationOptions Options { get; set; }

        /// <summary>Runs the query on the host's current state.</summary>
        public ManagementObjectCollection Get()
        {
            // Options is not passed to the host, so its settings have no effect on the result in
            // this stub. These include the timeout, block size and rewindability that
            // System.Management applies to the enumeration.
            List<ManagementBaseObject> rows = Host.HostProvider.Query(Scope, Query.QueryString);
            List<ManagementBaseObject> result = new List<ManagementBaseObject>(rows.Count);
            foreach (ManagementBaseObject row in rows)
            {
                result.Add(new ManagementObject(Scope, row));
            }
            return new ManagementObjectCollection(result);
        }
    }

    /// <summary>The objects a query returned.</summary>
    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementBaseObject> _items;

        internal ManagementObjectCollection(List<ManagementBaseObject> items)
        {
            _items = items;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        /// <summary>
        /// Nothing is released here. In System.Management, Dispose frees the enumerator that lies
        /// under the collection.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
