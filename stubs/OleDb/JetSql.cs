// Stand-in for the Jet/ACE SQL dialect behind System.Data.OleDb: reads the Jet SQL that the program
// sends and rewrites it for SQLite (Mono.Data.Sqlite), and registers the Jet functions it uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// A token of Jet SQL. K: 'w' word, 'b' [bracketed name], 's' string, 'n' number, 'd' #date#,
    /// 'o' operator, '(' a parenthesised group whose tokens are in Items.
    /// </summary>
    internal sealed class JetTok
    {
        public char K;
        public string S;
        public int Pos, End;
        public bool Alias;
        public List<JetTok> Items;

        public bool Is(string word) { return K == 'w' && string.Equals(S, word, StringComparison.OrdinalIgnoreCase); }
        public bool IsName { get { return K == 'w' || K == 'b'; } }
        public bool IsSelect { get { return K == '(' && Items.Count > 0 && Items[0].Is("SELECT"); } }

        public JetTok Clone()
        {
            JetTok t = (JetTok)MemberwiseClone();
            if (Items != null) t.Items = Items.ConvertAll(i => i.Clone());
            return t;
        }
    }

    internal static class JetSql
    {
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "IN", "ON", "AS", "JOIN", "BY", "SET", "VALUES", "INTO",
            "LIKE", "BETWEEN", "IS", "UNION", "HAVING", "DISTINCT", "EXISTS", "NULL" };

        /// <summary>Splits Jet SQL into tokens, nesting parenthesised groups.</summary>
        internal static List<JetTok> Parse(string s)
        {
            List<JetTok> cur = new List<JetTok>();
            Stack<List<JetTok>> outer = new Stack<List<JetTok>>();
            Stack<JetTok> groups = new Stack<JetTok>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int st = i;
                char k;
                string text = null;
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '\'' || c == '"')
                {
                    i++;
                    while (i < s.Length && (s[i] != c || (i + 1 < s.Length && s[i + 1] == c && ++i > 0))) i++;
                    if (i >= s.Length) throw Error("Syntax error in string in query expression.");
                    i++;
                    k = 's';
                    text = c == '\'' ? s.Substring(st, i - st) : Quote(s.Substring(st + 1, i - st - 2).Replace("\"\"", "\""));
                }
                else if (c == '[' || c == '#')
                {
                    i = s.IndexOf(c == '[' ? ']' : '#', i + 1);
                    if (i < 0) throw Error("Syntax error in query expression.");
                    i++;
                    k = c == '[' ? 'b' : 'd';
                    text = s.Substring(st + 1, i - st - 2);
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i + 1 < s.Length && (s[i] == 'E' || s[i] == 'e') && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '-' || s[i + 1] == '+') && i + 2 < s.Length && char.IsDigit(s[i + 2]))))
                        for (i += 2; i < s.Length && char.IsDigit(s[i]); i++) { }
                    k = 'n';
                }
                else if (char.IsLetter(c) || c == '_' || c == '@')
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@')) i++;
                    k = 'w';
                }
                else if (c == '(')
                {
                    JetTok g = new JetTok { K = '(', S = "(", Pos = i, Items = new List<JetTok>() };
                    cur.Add(g);
                    outer.Push(cur);
                    groups.Push(g);
                    cur = g.Items;
                    i++;
                    continue;
                }
                else if (c == ')')
                {
                    if (groups.Count == 0) throw Error("Syntax error: unbalanced parenthesis.");
                    groups.Pop().End = ++i;
                    cur = outer.Pop();
                    continue;
                }
                else
                {
                    i++;
                    if (i < s.Length && ((c == '<' && (s[i] == '>' || s[i] == '=')) || ((c == '>' || c == '!') && s[i] == '=') || (c == '|' && s[i] == '|'))) i++;
                    k = 'o';
                }
                cur.Add(new JetTok { K = k, S = text ?? s.Substring(st, i - st), Pos = st, End = i });
            }
            if (groups.Count != 0) throw Error("Syntax error: unbalanced parenthesis.");
            return cur;
        }

        internal static string Text(List<JetTok> l)
        {
            StringBuilder sb = new StringBuilder();
            Write(sb, l);
            return sb.ToString();
        }

        static void Write(StringBuilder sb, List<JetTok> l)
        {
            foreach (JetTok t in l)
            {
                if (sb.Length > 0 && sb[sb.Length - 1] != '(') sb.Append(' ');
                if (t.K == '(') { sb.Append('('); Write(sb, t.Items); sb.Append(')'); }
                else if (t.K == 'b') sb.Append('[').Append(t.S).Append(']');
                else sb.Append(t.S);
            }
        }

        /// <summary>Jet SQL (a statement or an expression) to SQLite SQL.</summary>
        internal static string Rewrite(List<JetTok> l)
        {
            Rewrite(l, true);
            return Text(l);
        }

        static void Rewrite(List<JetTok> l, bool statement)
        {
            // DELETE * FROM T
            if (statement && l.Count > 1 && l[0].Is("DELETE") && l[1].S == "*") l.RemoveAt(1);
            string limit = null;
            for (int i = 0; i < l.Count; i++)
                if (l[i].Is("SELECT")) limit = SelectList(l, i + 1) ?? limit;
            for (int i = 0; i < l.Count; i++)
            {
                JetTok t = l[i];
                bool call = i + 1 < l.Count && l[i + 1].K == '(';
                if (t.K == '(') Rewrite(t.Items, false);
                else if (t.K == 'd') { t.K = 's'; t.S = Quote(ParseDate(t.S).ToString(DateFormat, Inv)); }
                else if (t.K == 'b' && !t.Alias && t.S.IndexOf('.') > 0)
                {
                    string[] p = t.S.Split('.');
                    l.RemoveAt(i);
                    for (int j = p.Length - 1; j >= 0; j--)
                    {
                        l.Insert(i, new JetTok { K = 'b', S = p[j] });
                        if (j > 0) l.Insert(i, new JetTok { K = 'o', S = "." });
                    }
                    i += 2 * p.Length - 2;
                }
                else if ((t.Is("TRUE") || t.Is("FALSE")) && !call && (i == 0 || l[i - 1].S != "."))
                {
                    t.S = t.Is("TRUE") ? "-1" : "0";
                    t.K = 'n';
                }
                else if (t.Is("DATE") && call && l[i + 1].Items.Count == 0)
                {
                    l.RemoveAt(i + 1);
                    t.K = 's';
                    t.S = Quote(DateTime.Today.ToString(DateFormat, Inv));
                }
            }
            // a & b: Jet concatenation, where Null counts as an empty string.
            for (int k = l.FindIndex(t => t.K == 'o' && t.S == "&"); k > 0; k = l.FindIndex(t => t.K == 'o' && t.S == "&"))
            {
                int a = k - 1, b = k + 1;
                if (b >= l.Count) throw Error("Syntax error in query expression.");
                if (l[a].K == '(' && a > 0 && l[a - 1].K == 'w' && !Keywords.Contains(l[a - 1].S)) a--;
                while (a >= 2 && l[a - 1].S == ".") a -= 2;
                if (l[b].K == 'w' && b + 1 < l.Count && l[b + 1].K == '(') b++;
                while (b + 2 < l.Count && l[b + 1].S == ".") b += 2;
                List<JetTok> rep = IfNull(l.GetRange(a, k - a));
                rep.Add(new JetTok { K = 'o', S = "||" });
                rep.AddRange(IfNull(l.GetRange(k + 1, b - k)));
                l.RemoveRange(a, b - a + 1);
                l.InsertRange(a, rep);
            }
            // UPDATE T SET T.F = ...: SQLite takes only the bare column name.
            if (statement && l.Count > 0 && l[0].Is("UPDATE"))
            {
                // Only the table prefix before a column is removed. A Jet UPDATE over a JOIN of
                // several tables is passed on as written, and SQLite's UPDATE syntax does not
                // accept a JOIN before SET.
                int set = l.FindIndex(t => t.Is("SET"));
                for (int j = set + 1; set > 0 && j + 3 < l.Count && !l[j].Is("WHERE"); j++)
                    if ((l[j - 1].Is("SET") || l[j - 1].S == ",") && l[j].IsName && l[j + 1].S == "." && l[j + 2].IsName && l[j + 3].S == "=")
                        l.RemoveRange(j, 2);
            }
            if (limit != null)
            {
                l.Add(new JetTok { K = 'w', S = "LIMIT" });
                l.Add(new JetTok { K = 'n', S = limit });
            }
        }

        static List<JetTok> IfNull(List<JetTok> operand)
        {
            operand.Add(new JetTok { K = 'o', S = "," });
            operand.Add(new JetTok { K = 's', S = "''" });
            return new List<JetTok> { new JetTok { K = 'w', S = "IFNULL" }, new JetTok { K = '(', S = "(", Items = operand } };
        }

        /// <summary>
        /// Reworks the select list that starts at l[start]: drops TOP n (returned, to become LIMIT n),
        /// names a bare [T.F] item "T.F" and an expression without alias "Expr1000", "Expr1001"...,
        /// gives comparisons Jet's -1 for true, and puts the expression
        /// of an alias where a later item of the same list uses that alias.
        /// </summary>
        static string SelectList(List<JetTok> l, int start)
        {
            string top = null;
            while (start < l.Count && (l[start].Is("DISTINCT") || l[start].Is("DISTINCTROW") || l[start].Is("ALL"))) start++;
            // TOP becomes a plain LIMIT. Rows that tie with the last one under the ORDER BY are
            // cut off here, while Jet returns all the ties. TOP n PERCENT is not recognised.
            if (start + 1 < l.Count && l[start].Is("TOP"))
            {
                top = l[start + 1].S;
                l.RemoveRange(start, 2);
            }
            int end = start;
            while (end < l.Count && !(l[end].Is("FROM") || l[end].Is("INTO") || l[end].Is("WHERE") || l[end].Is("UNION") || l[end].Is("ORDER") || l[end].Is("GROUP") || l[end].Is("HAVING"))) end++;
            Dictionary<string, JetTok> aliases = new Dictionary<string, JetTok>(StringComparer.OrdinalIgnoreCase);
            int expr = 0;
            List<JetTok> list = new List<JetTok>();
            List<JetTok> item = new List<JetTok>();
            for (int i = start; i <= end; i++)
            {
                if (i < end && l[i].S != ",") { item.Add(l[i]); continue; }
                if (item.Count == 0) continue;
                JetTok alias = null;
                int n = item.Count;
                if (n >= 3 && item[n - 2].Is("AS")) { alias = item[n - 1]; item.RemoveRange(n - 2, 2); }
                else if (n >= 2 && item[n - 1].K == 'b' && item[n - 2].K != 'o' && !Keywords.Contains(item[n - 2].S)) { alias = item[n - 1]; item.RemoveAt(n - 1); }
                else if (n == 1 && item[0].K == 'b' && item[0].S.IndexOf('.') > 0) alias = new JetTok { K = 'b', S = item[0].S };
                else if (!item.TrueForAll(x => x.IsName || x.S == "." || x.S == "*")) alias = new JetTok { K = 'w', S = "Expr" + (1000 + expr++) };
                List<JetTok> inner = item.Count == 1 && item[0].K == '(' ? item[0].Items : item;
                if (!(inner.Count > 0 && inner[0].Is("SELECT")) && inner.Exists(IsBoolOp))
                    item = new List<JetTok> { new JetTok { K = 'o', S = "-" }, item.Count == 1 ? item[0] : new JetTok { K = '(', S = "(", Items = item } };
                Substitute(item, aliases);
                if (list.Count > 0) list.Add(new JetTok { K = 'o', S = "," });
                list.AddRange(item);
                if (alias != null)
                {
                    alias.Alias = true;
                    list.Add(new JetTok { K = 'w', S = "AS" });
                    list.Add(alias);
                    aliases[alias.S] = item.Count == 1 && item[0].K == '(' ? item[0] : new JetTok { K = '(', S = "(", Items = item };
                }
                item = new List<JetTok>();
            }
            l.RemoveRange(start, end - start);
            l.InsertRange(start, list);
            return top;
        }

        static bool IsBoolOp(JetTok t)
        {
            return (t.K == 'o' && (t.S == "=" || t.S == "<>" || t.S == "<" || t.S == ">" || t.S == "<=" || t.S == ">="))
                || t.Is("LIKE") || t.Is("IS") || t.Is("BETWEEN") || t.Is("AND") || t.Is("OR") || t.Is("NOT");
        }

        static void Substitute(List<JetTok> l, Dictionary<string, JetTok> aliases)
        {
            JetTok g;
            for (int i = 0; i < l.Count; i++)
            {
                if (l[i].K == '(' && !l[i].IsSelect) Substitute(l[i].Items, aliases);
                else if (l[i].IsName && (i == 0 || l[i - 1].S != ".") && (i + 1 == l.Count || (l[i + 1].S != "." && l[i + 1].K != '('))
                         && aliases.TryGetValue(l[i].S, out g))
                    l[i] = g.Clone();
            }
        }

        internal static string Quote(string s) { return "'" + s.Replace("'", "''") + "'"; }

        internal static OleDbException Error(string message) { return new OleDbException(message, null); }

        static readonly Regex JetDate = new Regex(@"^\s*(\d{1,4})[/.-](\d{1,2})[/.-](\d{1,4})(?:[ T]+(\d{1,2}):(\d{1,2})(?::(\d{1,2}))?\s*([AaPp])?\.?\s*[Mm]?\.?)?\s*$");

        /// <summary>The text of a #date# literal: month first (day first only when that is the sole valid reading), or year first.</summary>
        internal static DateTime ParseDate(string s)
        {
            // Only numeric year, month and day forms with an optional time match here. Jet also
            // reads month names and a time on its own, such as #10:30#.
            Match m = JetDate.Match(s);
            if (!m.Success) throw Error("Syntax error in date in query expression '#" + s + "#'.");
            int a = int.Parse(m.Groups[1].Value), b = int.Parse(m.Groups[2].Value), c = int.Parse(m.Groups[3].Value);
            int y = c, mo = a, d = b;
            if (m.Groups[1].Value.Length > 2) { y = a; mo = b; d = c; }
            else if (a > 12) { mo = b; d = a; }
            if (y < 100) y += y < 30 ? 2000 : 1900;
            int h = m.Groups[4].Success ? int.Parse(m.Groups[4].Value) : 0;
            if (m.Groups[7].Success && h < 12 && char.ToUpperInvariant(m.Groups[7].Value[0]) == 'P') h += 12;
            if (m.Groups[7].Success && h == 12 && char.ToUpperInvariant(m.Groups[7].Value[0]) == 'A') h = 0;
            return new DateTime(y, mo, d, h, m.Groups[5].Success ? int.Parse(m.Groups[5].Value) : 0, m.Groups[6].Success ? int.Parse(m.Groups[6].Value) : 0);
        }

        /// <summary>A stored or computed date: the text form kept in the file, or a Jet day number.</summary>
        internal static DateTime? ToDate(object v)
        {
            DateTime d;
            if (v is DateTime) return (DateTime)v;
            if (v is string && (DateTime.TryParseExact((string)v, DateFormat, Inv, DateTimeStyles.None, out d) || DateTime.TryParse((string)v, Inv, DateTimeStyles.None, out d)))
                return d;
            if (v is long || v is double) return DateTime.FromOADate(Convert.ToDouble(v, Inv));
            return null;
        }

        static object Date(DateTime? d) { return d.HasValue ? (object)d.Value.ToString(DateFormat, Inv) : DBNull.Value; }

        static bool registered;

        internal static void RegisterFunctions()
        {
            if (registered) return;
            registered = true;
            // Only these functions are added. Other Jet functions such as IIf, Nz, Now or Format
            // are not defined here and fail unless SQLite has a built-in function of that name.
            foreach (Type t in new[] { typeof(FnNoCase), typeof(FnLike), typeof(FnDateValue), typeof(FnYear), typeof(FnMonth), typeof(FnDay), typeof(FnDateSerial), typeof(FnDateDiff), typeof(FnDateAdd) })
                SqliteFunction.RegisterFunction(t);
        }

        /// <summary>Jet LIKE: % and _ wildcards, case ignored.</summary>
        internal static bool Like(string s, string p)
        {
            // Only % and _ act as wildcards here. Jet's bracketed character lists, such as [a-c],
            // are matched here as literal brackets.
            s = s.ToUpperInvariant();
            p = p.ToUpperInvariant();
            int si = 0, pi = 0, star = -1, mark = 0;
            while (si < s.Length)
            {
                if (pi < p.Length && (p[pi] == '_' || p[pi] == s[si])) { si++; pi++; }
                else if (pi < p.Length && p[pi] == '%') { star = pi++; mark = si; }
                else if (star >= 0) { pi = star + 1; si = ++mark; }
                else return false;
            }
            while (pi < p.Length && p[pi] == '%') pi++;
            return pi == p.Length;
        }

        /// <summary>Text columns are declared COLLATE NOCASE: Jet compares and sorts text ignoring case, also of accented letters.</summary>
        [SqliteFunction(Name = "NOCASE", FuncType = FunctionType.Collation)]
        sealed class FnNoCase : SqliteFunction
        {
            public override int Compare(string a, string b) { return string.Compare(a, b, Inv, CompareOptions.IgnoreCase); }
        }

        [SqliteFunction(Name = "like", Arguments = 2, FuncType = FunctionType.Scalar)]
        sealed class FnLike : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                if (a[0] == null || a[1] == null || a[0] is DBNull || a[1] is DBNull) return DBNull.Value;
                return Like(Convert.ToString(a[1], Inv), Convert.ToString(a[0], Inv)) ? 1L : 0L;
            }
        }

        [SqliteFunction(Name = "DATEVALUE", Arguments = 1, FuncType = FunctionType.Scalar)]
        sealed class FnDateValue : SqliteFunction
        {
            public override object Invoke(object[] a) { DateTime? d = ToDate(a[0]); return Date(d.HasValue ? d.Value.Date : d); }
        }

        [SqliteFunction(Name = "YEAR", Arguments = 1, FuncType = FunctionType.Scalar)]
        sealed class FnYear : SqliteFunction
        {
            public override object Invoke(object[] a) { DateTime? d = ToDate(a[0]); return d.HasValue ? (object)(long)d.Value.Year : DBNull.Value; }
        }

        [SqliteFunction(Name = "MONTH", Arguments = 1, FuncType = FunctionType.Scalar)]
        sealed class FnMonth : SqliteFunction
        {
            public override object Invoke(object[] a) { DateTime? d = ToDate(a[0]); return d.HasValue ? (object)(long)d.Value.Month : DBNull.Value; }
        }

        [SqliteFunction(Name = "DAY", Arguments = 1, FuncType = FunctionType.Scalar)]
        sealed class FnDay : SqliteFunction
        {
            public override object Invoke(object[] a) { DateTime? d = ToDate(a[0]); return d.HasValue ? (object)(long)d.Value.Day : DBNull.Value; }
        }

        [SqliteFunction(Name = "DATESERIAL", Arguments = 3, FuncType = FunctionType.Scalar)]
        sealed class FnDateSerial : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                if (Array.Exists(a, v => v == null || v is DBNull)) return DBNull.Value;
                // The year is taken exactly as given, so 20 means the year 20 and 0 throws. Jet's
                // DateSerial reads a year from 0 to 29 as 2000 to 2029, and 30 to 99 as 1930 to
                // 1999.
                return Date(new DateTime(Convert.ToInt32(a[0], Inv), 1, 1).AddMonths(Convert.ToInt32(a[1], Inv) - 1).AddDays(Convert.ToInt32(a[2], Inv) - 1));
            }
        }

        /// <summary>DATEDIFF(interval, d1, d2): the number of interval boundaries between the two dates.</summary>
        [SqliteFunction(Name = "DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
        sealed class FnDateDiff : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                // Because exactly three arguments are registered, Jet's optional firstdayofweek
                // and firstweekofyear arguments are not accepted, and "ww" always counts weeks
                // starting on Sunday.
                DateTime? x = ToDate(a[1]), y = ToDate(a[2]);
                if (!x.HasValue || !y.HasValue) return DBNull.Value;
                DateTime d1 = x.Value, d2 = y.Value;
                switch (Convert.ToString(a[0], Inv).ToLowerInvariant())
                {
                    case "yyyy": return (long)(d2.Year - d1.Year);
                    case "q": return (long)((d2.Year - d1.Year) * 4 + (d2.Month - 1) / 3 - (d1.Month - 1) / 3);
                    case "m": return (long)((d2.Year - d1.Year) * 12 + d2.Month - d1.Month);
                    case "d": case "y": return (long)(d2.Date - d1.Date).TotalDays;
                    case "w": return (long)(d2.Date - d1.Date).TotalDays / 7;
                    case "ww": return (long)(d2.Date.AddDays(-(int)d2.DayOfWeek) - d1.Date.AddDays(-(int)d1.DayOfWeek)).TotalDays / 7;
                    case "h": return d2.Ticks / TimeSpan.TicksPerHour - d1.Ticks / TimeSpan.TicksPerHour;
                    case "n": return d2.Ticks / TimeSpan.TicksPerMinute - d1.Ticks / TimeSpan.TicksPerMinute;
                    case "s": return d2.Ticks / TimeSpan.TicksPerSecond - d1.Ticks / TimeSpan.TicksPerSecond;
                }
                throw new ArgumentException("Invalid procedure call: DATEDIFF interval " + a[0]);
            }
        }

        /// <summary>DATEADD(interval, number, date).</summary>
        [SqliteFunction(Name = "DATEADD", Arguments = 3, FuncType = FunctionType.Scalar)]
        sealed class FnDateAdd : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                DateTime? x = ToDate(a[2]);
                if (!x.HasValue || a[1] == null || a[1] is DBNull) return DBNull.Value;
                int n = Convert.ToInt32(a[1], Inv);
                DateTime d = x.Value;
                switch (Convert.ToString(a[0], Inv).ToLowerInvariant())
                {
                    case "yyyy": return Date(d.AddYears(n));
                    case "q": return Date(d.AddMonths(3 * n));
                    case "m": return Date(d.AddMonths(n));
                    case "d": case "y": case "w": return Date(d.AddDays(n));
                    case "ww": return Date(d.AddDays(7 * n));
                    case "h": return Date(d.AddHours(n));
                    case "n": return Date(d.AddMinutes(n));
                    case "s": return Date(d.AddSeconds(n));
                }
                throw new ArgumentException("Invalid procedure call: DATEADD interval " + a[0]);
            }
        }
    }
}
