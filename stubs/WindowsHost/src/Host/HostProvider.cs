// Stand-in for Windows/WMI: the WMI repository of the stand-in host. It knows the namespaces and
// classes the host serves (HostClasses.*.cs), answers queries and object reads from the current
// state, and carries out method calls and Put by changing that state.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace System.Management.Host
{
    /// <summary>A WMI class of the host: its properties, keys, instances and methods.</summary>
    internal sealed class ClassDef
    {
        public ClassDef(string ns, string name, params string[] keys)
        {
            Namespace = ns;
            Name = name;
            Keys = keys;
        }

        public string Namespace { get; private set; }
        public string Name { get; private set; }
        public string[] Keys { get; private set; }
        public List<PropDef> Props { get; } = new List<PropDef>();
        public Dictionary<string, MethodDef> Methods { get; } = new Dictionary<string, MethodDef>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The instances in the given state; null for embedded-only classes.</summary>
        public Func<HostState, IEnumerable<Row>> Rows { get; set; }

        /// <summary>Writes changed writable properties of an instance (Put).</summary>
        public Action<HostState, Row, Dictionary<string, object>> Put { get; set; }

        public ClassDef P(string name, CimType type, bool isArray = false, bool writable = false)
        {
            Props.Add(new PropDef(name, type, isArray, writable));
            return this;
        }

        public ClassDef M(string name, bool isStatic, PropDef[] inParams, PropDef[] outParams, Func<MethodCall, uint> body)
        {
            Methods[name] = new MethodDef(name, isStatic, inParams ?? new PropDef[0], outParams ?? new PropDef[0], body);
            return this;
        }

        public PropDef Prop(string name)
        {
            return Props.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    internal sealed class MethodDef
    {
        public MethodDef(string name, bool isStatic, PropDef[] inParams, PropDef[] outParams, Func<MethodCall, uint> body)
        {
            Name = name;
            IsStatic = isStatic;
            In = inParams;
            Out = outParams;
            Body = body;
        }

        public string Name { get; private set; }
        public bool IsStatic { get; private set; }
        public PropDef[] In { get; private set; }
        public PropDef[] Out { get; private set; }
        public Func<MethodCall, uint> Body { get; private set; }
    }

    /// <summary>One method call: the state, the instance it is called on, the in-parameters,
    /// and the out-parameters the method fills.</summary>
    internal sealed class MethodCall
    {
        public HostState State { get; set; }
        public Row Instance { get; set; }
        public Dictionary<string, object> In { get; set; }
        public Dictionary<string, object> Out { get; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public string Server { get; set; }

        public T Entity<T>() where T : class
        {
            return Instance == null ? null : Instance.Entity as T;
        }

        public object Arg(string name)
        {
            object v;
            return In.TryGetValue(name, out v) ? v : null;
        }

        public string Str(string name)
        {
            return Arg(name) as string;
        }

        public bool Flag(string name, bool dflt = false)
        {
            object v = Arg(name);
            return v == null ? dflt : (bool)v;
        }

        public bool Has(string name)
        {
            return Arg(name) != null;
        }
    }

    internal static class HostProvider
    {
        public const string CimV2 = @"root\cimv2";
        public const string Storage = @"root\Microsoft\Windows\Storage";
        public const string Wmi = @"root\WMI";
        public const string Cluster = @"root\MSCluster";

        private static readonly List<ClassDef> _classes = new List<ClassDef>();

        static HostProvider()
        {
            CimV2Classes.Register(_classes);
            StorageClasses.Register(_classes);
            WmiClasses.Register(_classes);
        }

        /// <summary>The namespaces of a host; root\MSCluster only exists on a cluster node.</summary>
        private static readonly string[] Namespaces = { "root", CimV2, Storage, Wmi, @"root\Microsoft", @"root\Microsoft\Windows" };

        public static string ServerOf(ManagementPath path)
        {
            return path == null ? "." : (string.IsNullOrEmpty(path.Server) ? "." : path.Server);
        }

        /// <summary>Checks the server (this host only) and the namespace.</summary>
        public static void CheckNamespace(string server, string ns)
        {
            CheckServer(server);
            // Real Windows hosts also have other namespaces, such as root\default and
            // root\subscription. This stub knows only the fixed list, so every other name,
            // root\MSCluster included, throws InvalidNamespace.
            if (!Namespaces.Any(n => string.Equals(n, ns, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ManagementException(ManagementStatus.InvalidNamespace, null);
            }
        }

        /// <summary>
        /// Real WMI connects to remote hosts over DCOM and treats the machine's own fully qualified
        /// name as local. This stub accepts only the local aliases below or a name equal to the
        /// state's ComputerName. Any other name fails with the RPC-unavailable COMException,
        /// including a fully qualified name that differs from ComputerName.
        /// </summary>
        private static void CheckServer(string server)
        {
            if (string.IsNullOrEmpty(server) || server == "." ||
                string.Equals(server, "localhost", StringComparison.OrdinalIgnoreCase) ||
                server == "127.0.0.1" ||
                string.Equals(server, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            string name = HostStore.Use(false, s => s.ComputerName);
            if (string.Equals(server, name, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            // Any other host cannot be reached, as for a Windows host that is down.
            throw new COMException("The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)", unchecked((int)0x800706BA));
        }

        private static ClassDef FindClass(string server, string ns, string className)
        {
            CheckNamespace(server, ns);
            ClassDef def = _classes.FirstOrDefault(c => string.Equals(c.Namespace, ns, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(c.Name, className, StringComparison.OrdinalIgnoreCase));
            if (def == null)
            {
                throw new ManagementException(ManagementStatus.InvalidClass, null);
            }
            return def;
        }

        internal static ClassDef Def(string ns, string className)
        {
            return _classes.First(c => string.Equals(c.Namespace, ns, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(c.Name, className, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Runs a WQL query on the current state.</summary>
        public static List<ManagementBaseObject> Query(ManagementScope scope, string wql)
        {
            WqlQuery q = WqlQuery.Parse(wql);
            string server = scope.Server;
            string ns = scope.Namespace;
            ClassDef def = FindClass(server, ns, q.ClassName);
            IEnumerable<string> named = (q.Properties ?? new List<string>()).Concat(q.Where == null ? new List<string>() : q.Where.Names);
            foreach (string name in named)
            {
                if (def.Prop(name) == null)
                {
                    throw new ManagementException(ManagementStatus.InvalidQuery, null);
                }
            }
            return HostStore.Use(false, state =>
            {
                List<ManagementBaseObject> result = new List<ManagementBaseObject>();
                foreach (Row row in Instances(def, state))
                {
                    if (q.Where == null || q.Where.Eval(row))
                    {
                        result.Add(ToObject(def, row, q.Properties, state.ComputerName));
                    }
                }
                return result;
            });
        }

        private static IEnumerable<Row> Instances(ClassDef def, HostState state)
        {
            return def.Rows == null ? new Row[0] : def.Rows(state).ToList();
        }

        /// <summary>Reads one instance (or a class object) by path.</summary>
        public static ManagementBaseObject GetObject(ManagementScope scope, ManagementPath path)
        {
            string server = string.IsNullOrEmpty(path.Server) ? scope.Server : path.Server;
            string ns = string.IsNullOrEmpty(path.NamespacePath) ? scope.Namespace : ManagementScope.NamespaceOf(path);
            if (string.IsNullOrEmpty(path.ClassName))
            {
                throw new ManagementException(ManagementStatus.InvalidObjectPath, null);
            }
            ClassDef def = FindClass(server, ns, path.ClassName);
            if (!path.IsInstance)
            {
                return ClassObject(def, server);
            }
            return HostStore.Use(false, state =>
            {
                Row row = FindInstance(def, state, path);
                if (row == null)
                {
                    throw new ManagementException(ManagementStatus.NotFound, null);
                }
                return ToObject(def, row, null, state.ComputerName);
            });
        }

        public static ManagementBaseObject GetClassObject(ManagementScope scope, string className)
        {
            return ClassObject(FindClass(scope.Server, scope.Namespace, className), scope.Server);
        }

        private static ManagementBaseObject ClassObject(ClassDef def, string server)
        {
            ManagementBaseObject o = new ManagementBaseObject(server, def.Namespace, def.Name);
            foreach (PropDef p in def.Props)
            {
                o.AddProperty(p.Name, p.Type, p.IsArray, null);
            }
            return o;
        }

        private static Row FindInstance(ClassDef def, HostState state, ManagementPath path)
        {
            foreach (Row row in Instances(def, state))
            {
                if (path.IsSingleton)
                {
                    return row;
                }
                bool all = true;
                foreach (PathKey key in path.Keys)
                {
                    string keyName = key.Name.Length > 0 ? key.Name : (def.Keys.Length > 0 ? def.Keys[0] : string.Empty);
                    object v;
                    if (!row.TryGetValue(keyName, out v) || v == null)
                    {
                        all = false;
                        break;
                    }
                    string text = v is bool ? ((bool)v ? "TRUE" : "FALSE") : Convert.ToString(v, Globalization.CultureInfo.InvariantCulture);
                    if (!string.Equals(text, key.Value, StringComparison.OrdinalIgnoreCase) &&
                        !string.Equals(text, key.Raw, StringComparison.OrdinalIgnoreCase))
                    {
                        all = false;
                        break;
                    }
                }
                if (all)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>Builds the object a query or read returns: the selected properties (all for null).</summary>
        internal static ManagementBaseObject ToObject(ClassDef def, Row row, List<string> selected, string server)
        {
            ManagementBaseObject o = new ManagementBaseObject(server, def.Namespace, def.Name);
            o.RelativePathOf = RelativePath(def, row);
            IEnumerable<PropDef> props = selected == null ? def.Props : selected.Select(n => def.Prop(n));
            foreach (PropDef p in props)
            {
                object v;
                row.TryGetValue(p.Name, out v);
                o.AddProperty(p.Name, p.Type, p.IsArray, CimValue.Convert(v, p.Type, p.IsArray));
            }
            return o;
        }

        /// <summary>An embedded object (or an instance used as a method's out value).</summary>
        internal static ManagementBaseObject Embedded(string ns, string className, Row row)
        {
            return ToObject(Def(ns, className), row, null, ".");
        }

        /// <summary>The full object path of an instance row, as reference properties carry it.</summary>
        internal static string Reference(string ns, string className, Row row, string server)
        {
            return @"\\" + server + @"\" + ns + ":" + RelativePath(Def(ns, className), row);
        }

        private static string RelativePath(ClassDef def, Row row)
        {
            if (def.Keys.Length == 0)
            {
                return def.Rows == null ? string.Empty : def.Name + "=@";
            }
            List<string> parts = new List<string>();
            foreach (string k in def.Keys)
            {
                object v;
                row.TryGetValue(k, out v);
                PropDef p = def.Prop(k);
                bool quoted = p == null || p.Type == CimType.String || p.Type == CimType.DateTime || p.Type == CimType.Reference || p.Type == CimType.Char16;
                string text = v is bool ? ((bool)v ? "TRUE" : "FALSE") : Convert.ToString(v, Globalization.CultureInfo.InvariantCulture);
                parts.Add(k + "=" + (quoted ? "\"" + ManagementPath.Escape(text) + "\"" : text));
            }
            return def.Name + "." + string.Join(",", parts);
        }

        /// <summary>Writes the writable properties of an instance that differ from the host's values.</summary>
        public static void PutObject(ManagementScope scope, ManagementObject obj)
        {
            ClassDef def = FindClass(scope.Server, obj.NamespaceName, obj.ClassNameOf);
            if (def.Put == null)
            {
                throw new ManagementException(ManagementStatus.NotSupported, null);
            }
            ManagementPath path = new ManagementPath(obj.RelativePathOf);
            HostStore.Use(true, state =>
            {
                Row row = FindInstance(def, state, path);
                if (row == null)
                {
                    throw new ManagementException(ManagementStatus.NotFound, null);
                }
                Dictionary<string, object> changed = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                foreach (PropertyData p in obj.RawProperties)
                {
                    PropDef pd = def.Prop(p.Name);
                    object current;
                    row.TryGetValue(p.Name, out current);
                    if (pd != null && pd.Writable && !Equals(CimValue.Convert(current, pd.Type, pd.IsArray), p.Value))
                    {
                        changed[pd.Name] = p.Value;
                    }
                }
                def.Put(state, row, changed);
                return 0;
            });
        }

        public static ManagementBaseObject GetMethodParameters(ManagementScope scope, string className, string methodName, bool inParams)
        {
            ClassDef def = FindClass(scope.Server, scope.Namespace, className);
            MethodDef m;
            if (!def.Methods.TryGetValue(methodName ?? string.Empty, out m))
            {
                throw new ManagementException(ManagementStatus.NotFound, null);
            }
            return Parameters(scope.Server, def, inParams ? m.In : m.Out, !inParams);
        }

        private static ManagementBaseObject Parameters(string server, ClassDef def, PropDef[] list, bool withReturn)
        {
            ManagementBaseObject o = new ManagementBaseObject(server, def.Namespace, "__PARAMETERS");
            if (withReturn)
            {
                o.AddProperty("ReturnValue", CimType.UInt32, false, null);
            }
            foreach (PropDef p in list)
            {
                o.AddProperty(p.Name, p.Type, p.IsArray, null);
            }
            return o;
        }

        public static MethodDataCollection GetMethods(ManagementScope scope, string className)
        {
            ClassDef def = FindClass(scope.Server, scope.Namespace, className);
            List<MethodData> list = new List<MethodData>();
            foreach (MethodDef m in def.Methods.Values)
            {
                list.Add(new MethodData(m.Name, Parameters(scope.Server, def, m.In, false), Parameters(scope.Server, def, m.Out, true)));
            }
            return new MethodDataCollection(list);
        }

        /// <summary>Calls a method on the instance at path (or on the class for a static method).</summary>
        public static ManagementBaseObject InvokeMethod(ManagementScope scope, ManagementPath path, string className, string methodName, ManagementBaseObject inParameters)
        {
            string server = string.IsNullOrEmpty(path.Server) ? scope.Server : path.Server;
            string ns = string.IsNullOrEmpty(path.NamespacePath) ? scope.Namespace : ManagementScope.NamespaceOf(path);
            ClassDef def = FindClass(server, ns, className);
            MethodDef m;
            if (!def.Methods.TryGetValue(methodName ?? string.Empty, out m))
            {
                throw new ManagementException(ManagementStatus.InvalidMethod, null);
            }

            Dictionary<string, object> args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if (inParameters != null)
            {
                foreach (PropertyData p in inParameters.RawProperties)
                {
                    PropDef pd = m.In.FirstOrDefault(d => string.Equals(d.Name, p.Name, StringComparison.OrdinalIgnoreCase));
                    if (pd == null)
                    {
                        if (p.Value == null)
                        {
                            continue;
                        }
                        throw new ManagementException(ManagementStatus.InvalidMethodParameters, null);
                    }
                    if (p.Value != null)
                    {
                        args[pd.Name] = CimValue.Convert(p.Value, pd.Type, pd.IsArray);
                    }
                }
            }
            if (!m.IsStatic && !path.IsInstance)
            {
                throw new ManagementException(ManagementStatus.InvalidMethodParameters, null);
            }

            return HostStore.Use(true, state =>
            {
                MethodCall call = new MethodCall { State = state, In = args, Server = state.ComputerName };
                if (!m.IsStatic)
                {
                    call.Instance = FindInstance(def, state, path);
                    if (call.Instance == null)
                    {
                        throw new ManagementException(ManagementStatus.NotFound, null);
                    }
                }
                uint rv = m.Body(call);
                ManagementBaseObject outParams = Parameters(state.ComputerName, def, m.Out, true);
                outParams.RawProperties["ReturnValue"].Value = rv;
                foreach (KeyValuePair<string, object> kv in call.Out)
                {
                    PropertyData p = outParams.RawProperties.Find(kv.Key);
                    if (p != null)
                    {
                        p.Value = kv.Value;
                    }
                }
                return outParams;
            });
        }
    }
}
