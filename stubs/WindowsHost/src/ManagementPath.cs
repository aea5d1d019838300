// Stand-in for Windows/WMI (System.Management): object paths, scopes, connection options and
// queries. A path reads as Windows writes it: [\\server\]namespace[:Class[.Key='value',...]].
using System.Collections.Generic;
using System.Text;

namespace System.Management
{
    /// <summary>Base of the option classes handed to WMI calls.</summary>
    public abstract class ManagementOptions : ICloneable
    {
        public TimeSpan Timeout { get; set; } = TimeSpan.MaxValue;

        public abstract object Clone();
    }

    /// <summary>Options of a WMI connection (the stand-in host accepts every identity).</summary>
    public class ConnectionOptions : ManagementOptions
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public AuthenticationLevel Authentication { get; set; } = AuthenticationLevel.Unchanged;

        public override object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>Options of a method call.</summary>
    public class InvokeMethodOptions : ManagementOptions
    {
        public override object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>Options of a query enumeration.</summary>
    public class EnumerationOptions : ManagementOptions
    {
        public bool ReturnImmediately { get; set; } = true;
        public bool Rewindable { get; set; } = true;

        public override object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>Options of binding to an object.</summary>
    public class ObjectGetOptions : ManagementOptions
    {
        public override object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>A WMI object path.</summary>
    public class ManagementPath : ICloneable
    {
        private string _path = string.Empty;

        public ManagementPath()
        {
        }

        public ManagementPath(string path)
        {
            Path = path;
        }

        /// <summary>The full path text.</summary>
        public string Path
        {
            get { return _path; }
            // This stub accepts any text, turning null into an empty path and splitting malformed
            // paths as far as it can, whereas the System.Management class throws
            // ArgumentOutOfRangeException for a path it cannot parse.
            set
            {
                _path = value ?? string.Empty;
                Parse();
            }
        }

        public string Server { get; private set; } = string.Empty;
        public string NamespacePath { get; private set; } = string.Empty;
        public string ClassName { get; private set; } = string.Empty;
        public string RelativePath { get; private set; } = string.Empty;

        public bool IsClass
        {
            get { return ClassName.Length > 0 && Keys.Count == 0 && !IsSingleton; }
        }

        public bool IsInstance
        {
            get { return ClassName.Length > 0 && (Keys.Count > 0 || IsSingleton); }
        }

        /// <summary>The key values of an instance path. Each value keeps its raw text and its
        /// unescaped text, because callers put key values into paths without escaping them.</summary>
        internal List<PathKey> Keys { get; private set; } = new List<PathKey>();

        /// <summary>
        /// In this stub IsSingleton is internal, whereas the System.Management class exposes it as
        /// a public property.
        /// </summary>
        internal bool IsSingleton { get; private set; }

        public override string ToString()
        {
            return _path;
        }

        public object Clone()
        {
            return new ManagementPath(_path);
        }

        private void Parse()
        {
            Server = string.Empty;
            NamespacePath = string.Empty;
            ClassName = string.Empty;
            RelativePath = string.Empty;
            Keys = new List<PathKey>();
            IsSingleton = false;

            string rest = _path.Trim();
            if (rest.StartsWith(@"\\") || rest.StartsWith("//"))
            {
                int slash = rest.IndexOfAny(new[] { '\\', '/' }, 2);
                Server = slash < 0 ? rest.Substring(2) : rest.Substring(2, slash - 2);
                rest = slash < 0 ? string.Empty : rest.Substring(slash + 1);
            }

            // A namespace is everything before the first ':' that is outside quotes; a path
            // without ':' is a namespace when it has a backslash and no '=' or '.', else a class.
            int colon = IndexOutsideQuotes(rest, ':');
            string relative;
            if (colon >= 0)
            {
                NamespacePath = rest.Substring(0, colon);
                relative = rest.Substring(colon + 1);
            }
            else if (Server.Length > 0 || (rest.IndexOfAny(new[] { '\\', '/' }) >= 0 && IndexOutsideQuotes(rest, '=') < 0))
            {
                NamespacePath = rest;
                relative = string.Empty;
            }
            else
            {
                relative = rest;
            }

            RelativePath = relative;
            if (relative.Length == 0)
            {
                return;
            }

            int dot = IndexOutsideQuotes(relative, '.');
            int eq = IndexOutsideQuotes(relative, '=');
            if (dot < 0 && eq < 0)
            {
                ClassName = relative.Trim();
                return;
            }

            if (dot < 0 || (eq >= 0 && eq < dot))
            {
                // Class=@ (singleton) or Class='value' (single unnamed key).
                ClassName = relative.Substring(0, eq).Trim();
                string value = relative.Substring(eq + 1).Trim();
                if (value == "@")
                {
                    IsSingleton = true;
                }
                else
                {
                    int pos = 0;
                    Keys.Add(ReadKeyValue(string.Empty, value, ref pos));
                }
                return;
            }

            ClassName = relative.Substring(0, dot).Trim();
            string keyText = relative.Substring(dot + 1);
            int p = 0;
            while (p < keyText.Length)
            {
                int e = keyText.IndexOf('=', p);
                if (e < 0)
                {
                    break;
                }
                string name = keyText.Substring(p, e - p).Trim().TrimStart(',').Trim();
                int vp = e + 1;
                PathKey key = ReadKeyValue(name, keyText, ref vp);
                Keys.Add(key);
                p = vp;
                while (p < keyText.Length && (keyText[p] == ',' || char.IsWhiteSpace(keyText[p])))
                {
                    p++;
                }
            }
        }

        /// <summary>Reads one key value starting at pos: a quoted string or a bare number/word.
        /// The closing quote is the quote that is followed by the end or by ",Name=".</summary>
        private static PathKey ReadKeyValue(string name, string text, ref int pos)
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
            {
                pos++;
            }
            if (pos < text.Length && (text[pos] == '\'' || text[pos] == '"'))
            {
                char quote = text[pos];
                int start = pos + 1;
                int end = -1;
                for (int i = start; i < text.Length; i++)
                {
                    if (text[i] != quote)
                    {
                        continue;
                    }
                    string after = text.Substring(i + 1).TrimStart();
                    if (after.Length == 0 || IsNextKey(after))
                    {
                        end = i;
                        break;
                    }
                }
                if (end < 0)
                {
                    end = text.Length;
                }
                string raw = text.Substring(start, end - start);
                pos = Math.Min(text.Length, end + 1);
                return new PathKey(name, raw, Unescape(raw), true);
            }

            int comma = text.IndexOf(',', pos);
            string bare = (comma < 0 ? text.Substring(pos) : text.Substring(pos, comma - pos)).Trim();
            pos = comma < 0 ? text.Length : comma;
            return new PathKey(name, bare, bare, false);
        }

        private static bool IsNextKey(string after)
        {
            if (after[0] != ',')
            {
                return false;
            }
            int eq = after.IndexOf('=');
            if (eq < 0)
            {
                return false;
            }
            string name = after.Substring(1, eq - 1).Trim();
            if (name.Length == 0)
            {
                return false;
            }
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_')
                {
                    return false;
                }
            }
            return true;
        }

        internal static string Unescape(string raw)
        {
            StringBuilder sb = new StringBuilder(raw.Length);
            for (int i = 0; i < raw.Length; i++)
            {
                char c = raw[i];
                if (c == '\\' && i + 1 < raw.Length && (raw[i + 1] == '\\' || raw[i + 1] == '\'' || raw[i + 1] == '"'))
                {
                    sb.Append(raw[i + 1]);
                    i++;
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        internal static string Escape(string value)
        {
            return (value ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        private static int IndexOutsideQuotes(string text, char wanted)
        {
            char quote = '\0';
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quote != '\0')
                {
                    if (c == quote)
                    {
                        quote = '\0';
                    }
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == wanted)
                {
                    return i;
                }
            }
            return -1;
        }
    }

    /// <summary>One key of an instance path.</summary>
    internal sealed class PathKey
    {
        public PathKey(string name, string raw, string value, bool quoted)
        {
            Name = name;
            Raw = raw;
            Value = value;
            Quoted = quoted;
        }

        public string Name { get; private set; }
        public string Raw { get; private set; }
        public string Value { get; private set; }
        public bool Quoted { get; private set; }
    }

    /// <summary>A WMI namespace on a host, e.g. \\server\root\cimv2.</summary>
    public class ManagementScope : ICloneable
    {
        private ManagementPath _path;

        public ManagementScope()
            : this(@"root\cimv2")
        {
        }

        public ManagementScope(string path)
            : this(path, null)
        {
        }

        public ManagementScope(string path, ConnectionOptions options)
        {
            _path = new ManagementPath(string.IsNullOrEmpty(path) ? @"root\cimv2" : path);
            Options = options ?? new ConnectionOptions();
        }

        public ManagementScope(ManagementPath path)
            : this(path == null ? null : path.Path, null)
        {
        }

        public ManagementPath Path
        {
            get { return _path; }
            set
            {
                _path = value ?? new ManagementPath(@"root\cimv2");
                IsConnected = false;
            }
        }

        public ConnectionOptions Options { get; set; }

        public bool IsConnected { get; private set; }

        /// <summary>Connects to the namespace; a namespace the host lacks throws "Invalid namespace".</summary>
        public void Connect()
        {
            Host.HostProvider.CheckNamespace(Host.HostProvider.ServerOf(_path), NamespaceOf(_path));
            IsConnected = true;
        }

        internal string Namespace
        {
            get { return NamespaceOf(_path); }
        }

        internal string Server
        {
            get { return Host.HostProvider.ServerOf(_path); }
        }

        internal static string NamespaceOf(ManagementPath path)
        {
            string ns = path == null ? string.Empty : path.NamespacePath;
            if (string.IsNullOrEmpty(ns))
            {
                ns = @"root\cimv2";
            }
            return ns.Replace('/', '\\').Trim('\\');
        }

        public object Clone()
        {
            return new ManagementScope(_path.Path, Options);
        }
    }

    /// <summary>A query in WQL.</summary>
    public class ObjectQuery : ICloneable
    {
        public ObjectQuery()
        {
        }

        public ObjectQuery(string query)
        {
            QueryString = query;
        }

        public ObjectQuery(string language, string query)
        {
            QueryLanguage = language;
            QueryString = query;
        }

        public virtual string QueryString { get; set; }

        public virtual string QueryLanguage { get; set; } = "WQL";

        public virtual object Clone()
        {
            return new ObjectQuery(QueryLanguage, QueryString);
        }
    }

    /// <summary>A WQL data query.</summary>
    public class WqlObjectQuery : ObjectQuery
    {
        public WqlObjectQuery()
        {
        }

        public WqlObjectQuery(string query)
            : base(query)
        {
        }

        public override object Clone()
        {
            return new WqlObjectQuery(QueryString);
        }
    }

    /// <summary>A WQL SELECT query, given as text or as a class name.</summary>
    public class SelectQuery : WqlObjectQuery
    {
        public SelectQuery()
        {
        }

        public SelectQuery(string queryOrClassName)
            : base(queryOrClassName != null && queryOrClassName.TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase)
                ? queryOrClassName
                : "select * from " + queryOrClassName)
        {
        }

        public SelectQuery(string className, string condition)
            : base("select * from " + className + (string.IsNullOrEmpty(condition) ? string.Empty : " where " + condition))
        {
        }

        public override object Clone()
        {
            return new SelectQuery(QueryString);
        }
    }
}
