// Stand-in for Windows/WMI: the WQL reader. It reads
//   SELECT * | prop[, prop...] FROM Class [WHERE condition]
// where a condition joins comparisons (=, <>, !=, <, >, <=, >=, LIKE, NOT LIKE, IS [NOT] NULL) with
// AND, OR, NOT and parentheses; literals are 'strings' or "strings" (backslash escapes \\ \' \"),
// numbers, TRUE, FALSE and NULL. String comparisons ignore case, as in WMI.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Management.Host
{
    internal sealed class WqlQuery
    {
        public string ClassName { get; private set; }

        /// <summary>The selected property names; null for SELECT *.</summary>
        public List<string> Properties { get; private set; }

        public WqlCondition Where { get; private set; }

        /// <summary>Reads a query; malformed text throws ManagementException InvalidQuery.</summary>
        public static WqlQuery Parse(string text)
        {
            Lexer lx = new Lexer(text ?? string.Empty);
            WqlQuery q = new WqlQuery();
            // Only SELECT queries are read. The ASSOCIATORS OF and REFERENCES OF queries that WMI
            // also accepts fail here with InvalidQuery.
            lx.ExpectWord("SELECT");
            if (lx.TryPunct("*"))
            {
                q.Properties = null;
            }
            else
            {
                q.Properties = new List<string>();
                do
                {
                    q.Properties.Add(lx.Identifier());
                }
                while (lx.TryPunct(","));
            }
            lx.ExpectWord("FROM");
            q.ClassName = lx.Identifier();
            if (lx.TryWord("WHERE"))
            {
                q.Where = ParseOr(lx);
            }
            if (!lx.AtEnd)
            {
                throw Invalid(text);
            }
            return q;
        }

        internal static ManagementException Invalid(string text)
        {
            return new ManagementException(ManagementStatus.InvalidQuery, null);
        }

        private static WqlCondition ParseOr(Lexer lx)
        {
            WqlCondition left = ParseAnd(lx);
            while (lx.TryWord("OR"))
            {
                WqlCondition a = left;
                WqlCondition b = ParseAnd(lx);
                left = new WqlCondition(row => a.Eval(row) || b.Eval(row), a.Names, b.Names);
            }
            return left;
        }

        private static WqlCondition ParseAnd(Lexer lx)
        {
            WqlCondition left = ParseNot(lx);
            while (lx.TryWord("AND"))
            {
                WqlCondition a = left;
                WqlCondition b = ParseNot(lx);
                left = new WqlCondition(row => a.Eval(row) && b.Eval(row), a.Names, b.Names);
            }
            return left;
        }

        private static WqlCondition ParseNot(Lexer lx)
        {
            if (lx.TryWord("NOT"))
            {
                WqlCondition inner = ParseNot(lx);
                return new WqlCondition(row => !inner.Eval(row), inner.Names);
            }
            if (lx.TryPunct("("))
            {
                WqlCondition inner = ParseOr(lx);
                lx.ExpectPunct(")");
                return inner;
            }
            return ParseComparison(lx);
        }

        private static WqlCondition ParseComparison(Lexer lx)
        {
            // prop op literal, or literal op prop
            object leftLiteral;
            string prop;
            bool literalFirst = false;
            if (lx.TryLiteral(out leftLiteral))
            {
                literalFirst = true;
                prop = null;
            }
            else
            {
                prop = lx.Identifier();
                leftLiteral = null;
            }

            if (!literalFirst && lx.TryWord("IS"))
            {
                bool not = lx.TryWord("NOT");
                lx.ExpectWord("NULL");
                string p = prop;
                return new WqlCondition(row => (Value(row, p) == null) != not, new[] { p });
            }

            bool notLike = false;
            string op;
            if (lx.TryWord("NOT"))
            {
                lx.ExpectWord("LIKE");
                notLike = true;
                op = "LIKE";
            }
            else if (lx.TryWord("LIKE"))
            {
                op = "LIKE";
            }
            else
            {
                // WMI's WQL also has the ISA operator. It is not among the operators read here, so
                // a query that uses it throws InvalidQuery in this stub.
                op = lx.Operator();
            }

            object literal;
            if (literalFirst)
            {
                prop = lx.Identifier();
                literal = leftLiteral;
                op = Mirror(op);
            }
            else if (!lx.TryLiteral(out literal))
            {
                throw Invalid(null);
            }

            string name = prop;
            object lit = literal;
            if (op == "LIKE")
            {
                Regex pattern = LikePattern(Convert.ToString(lit, CultureInfo.InvariantCulture));
                return new WqlCondition(row =>
                {
                    object v = Value(row, name);
                    bool match = v != null && !(v is Array) && pattern.IsMatch(Convert.ToString(v, CultureInfo.InvariantCulture));
                    return notLike ? (v != null && !match) : match;
                }, new[] { name });
            }
            string o = op;
            return new WqlCondition(row =>
            {
                object v = Value(row, name);
                if (lit == null)
                {
                    // "= NULL" is true for null values, "<> NULL" for the others.
                    return o == "=" ? v == null : (o == "<>" ? v != null : false);
                }
                int? c = CimValue.Compare(v, lit);
                if (c == null)
                {
                    return false;
                }
                switch (o)
                {
                    case "=": return c == 0;
                    case "<>": return c != 0;
                    case "<": return c < 0;
                    case ">": return c > 0;
                    case "<=": return c <= 0;
                    case ">=": return c >= 0;
                    default: return false;
                }
            }, new[] { name });
        }

        private static string Mirror(string op)
        {
            switch (op)
            {
                case "<": return ">";
                case ">": return "<";
                case "<=": return ">=";
                case ">=": return "<=";
                default: return op;
            }
        }

        private static object Value(Row row, string name)
        {
            object v;
            return row.TryGetValue(name, out v) ? v : null;
        }

        /// <summary>WQL LIKE: % any run, _ one character, [abc] / [a-z] / [^abc] a set.</summary>
        private static Regex LikePattern(string like)
        {
            StringBuilder sb = new StringBuilder("^");
            for (int i = 0; i < like.Length; i++)
            {
                char c = like[i];
                if (c == '%')
                {
                    sb.Append(".*");
                }
                else if (c == '_')
                {
                    sb.Append('.');
                }
                else if (c == '[')
                {
                    int close = like.IndexOf(']', i + 1);
                    if (close < 0)
                    {
                        sb.Append(Regex.Escape("["));
                        continue;
                    }
                    string set = like.Substring(i + 1, close - i - 1);
                    bool negate = set.StartsWith("^");
                    if (negate)
                    {
                        set = set.Substring(1);
                    }
                    sb.Append('[').Append(negate ? "^" : string.Empty).Append(set.Replace("\\", "\\\\").Replace("]", "\\]")).Append(']');
                    i = close;
                }
                else
                {
                    sb.Append(Regex.Escape(c.ToString()));
                }
            }
            sb.Append('$');
            return new Regex(sb.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
        }

        private sealed class Lexer
        {
            private readonly string _text;
            private int _pos;

            public Lexer(string text)
            {
                _text = text;
            }

            public bool AtEnd
            {
                get
                {
                    SkipSpace();
                    return _pos >= _text.Length;
                }
            }

            private void SkipSpace()
            {
                while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos]))
                {
                    _pos++;
                }
            }

            private string PeekWord()
            {
                SkipSpace();
                int p = _pos;
                while (p < _text.Length && (char.IsLetterOrDigit(_text[p]) || _text[p] == '_'))
                {
                    p++;
                }
                return _text.Substring(_pos, p - _pos);
            }

            public bool TryWord(string word)
            {
                string w = PeekWord();
                if (string.Equals(w, word, StringComparison.OrdinalIgnoreCase))
                {
                    _pos += w.Length;
                    return true;
                }
                return false;
            }

            public void ExpectWord(string word)
            {
                if (!TryWord(word))
                {
                    throw Invalid(_text);
                }
            }

            public bool TryPunct(string punct)
            {
                SkipSpace();
                if (string.CompareOrdinal(_text, _pos, punct, 0, punct.Length) == 0)
                {
                    _pos += punct.Length;
                    return true;
                }
                return false;
            }

            public void ExpectPunct(string punct)
            {
                if (!TryPunct(punct))
                {
                    throw Invalid(_text);
                }
            }

            public string Identifier()
            {
                string w = PeekWord();
                if (w.Length == 0 || char.IsDigit(w[0]))
                {
                    throw Invalid(_text);
                }
                _pos += w.Length;
                return w;
            }

            public string Operator()
            {
                foreach (string op in new[] { "<>", "!=", "<=", ">=", "=", "<", ">" })
                {
                    if (TryPunct(op))
                    {
                        return op == "!=" ? "<>" : op;
                    }
                }
                throw Invalid(_text);
            }

            public bool TryLiteral(out object value)
            {
                SkipSpace();
                value = null;
                if (_pos >= _text.Length)
                {
                    return false;
                }
                char c = _text[_pos];
                if (c == '\'' || c == '"')
                {
                    StringBuilder sb = new StringBuilder();
                    int p = _pos + 1;
                    while (p < _text.Length && _text[p] != c)
                    {
                        if (_text[p] == '\\' && p + 1 < _text.Length && (_text[p + 1] == '\\' || _text[p + 1] == '\'' || _text[p + 1] == '"'))
                        {
                            p++;
                        }
                        sb.Append(_text[p]);
                        p++;
                    }
                    if (p >= _text.Length)
                    {
                        throw Invalid(_text);
                    }
                    _pos = p + 1;
                    value = sb.ToString();
                    return true;
                }
                if (char.IsDigit(c) || ((c == '-' || c == '+') && _pos + 1 < _text.Length && char.IsDigit(_text[_pos + 1])))
                {
                    int p = _pos + 1;
                    while (p < _text.Length && (char.IsLetterOrDigit(_text[p]) || _text[p] == '.'))
                    {
                        p++;
                    }
                    value = _text.Substring(_pos, p - _pos);
                    _pos = p;
                    return true;
                }
                string w = PeekWord();
                if (string.Equals(w, "TRUE", StringComparison.OrdinalIgnoreCase) || string.Equals(w, "FALSE", StringComparison.OrdinalIgnoreCase))
                {
                    _pos += w.Length;
                    value = string.Equals(w, "TRUE", StringComparison.OrdinalIgnoreCase);
                    return true;
                }
                if (string.Equals(w, "NULL", StringComparison.OrdinalIgnoreCase))
                {
                    _pos += w.Length;
                    value = null;
                    return true;
                }
                return false;
            }
        }
    }

    /// <summary>A compiled WHERE condition and the property names it reads.</summary>
    internal sealed class WqlCondition
    {
        private readonly Func<Row, bool> _eval;

        public WqlCondition(Func<Row, bool> eval, params IEnumerable<string>[] names)
        {
            _eval = eval;
            Names = new List<string>();
            foreach (IEnumerable<string> list in names)
            {
                Names.AddRange(list);
            }
        }

        public List<string> Names { get; private set; }

        public bool Eval(Row row)
        {
            return _eval(row);
        }
    }
}
