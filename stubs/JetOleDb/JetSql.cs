// Stands in for the SQL dialect of Access/Jet OLE DB (and the T-SQL the code also sends on it): rewrites the
// command text into SQLite SQL. TOP n -> LIMIT n, IsNull(x) -> (x IS NULL), IsNull(a,b) -> ifnull(a,b),
// Left/Right/Mid -> jet_left/jet_right/substr, the part or type argument of convert/datediff/dateadd
// -> a text literal, #date# -> 'yyyy-MM-dd HH:mm:ss', dbo. dropped, a + b -> jet_add(a, b) (joins text, adds
// numbers), & -> ||, select-list aliases used inside the same select list (Jet allows it) -> their expression,
// DELETE t and TRUNCATE TABLE t -> DELETE FROM t, UPDATE a, b SET a.x = b.y -> UPDATE a SET x = b.y FROM b, and a T-SQL batch gets ;
// between its statements.
// The functions named here are registered by JetFunctions.cs; [names], @name and ? are SQLite's own.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "select", "from", "where", "and", "or", "not", "is", "null", "in", "like", "between", "exists", "on",
            "join", "inner", "left", "right", "outer", "full", "cross", "as", "when", "then", "else", "end", "case",
            "order", "group", "by", "having", "union", "all", "set", "values", "into", "insert", "update", "delete",
            "distinct", "top", "percent", "asc", "desc", "limit", "escape", "except", "intersect", "using" };

        class Unit { public string Text; public char Kind; public Unit(string t, char k) { Text = t; Kind = k; } }

        /// <summary>The SQLite text of a Jet/T-SQL command; positional tells whether it uses ? parameters.</summary>
        public static string Rewrite(string sql, out bool positional)
        {
            List<string> tokens = Tokenize(sql ?? "");
            positional = tokens.Contains("?");
            int i = 0;
            List<object> root = Group(tokens, ref i);
            UpdateForms(root);
            return Level(root, true);
        }

        // The UPDATE forms SQLite lacks: Jet's "UPDATE a, b SET a.x = b.y WHERE ..." and T-SQL's "UPDATE a SET a.x = ..."
        // become "UPDATE a SET x = b.y FROM b WHERE ...".
        static void UpdateForms(List<object> g)
        {
            string[] ends = { "where", "from", "update", "insert", "delete", "select", ";" };
            for (int k = 0; k + 2 < g.Count; k++)
            {
                if (!Word(g[k]).Equals("update", StringComparison.OrdinalIgnoreCase)) continue;
                string target = Word(g[k + 1]);
                var joined = new List<object>();
                while (k + 3 < g.Count && Word(g[k + 2]) == ",") { joined.AddRange(g.GetRange(k + 2, 2)); g.RemoveRange(k + 2, 2); }
                int i = k + 2;
                if (i >= g.Count || !Word(g[i]).Equals("set", StringComparison.OrdinalIgnoreCase)) continue;
                for (i++; i < g.Count && !ends.Contains(Word(g[i]).ToLowerInvariant()); i++)
                    if (Word(g[i]).Equals(target, StringComparison.OrdinalIgnoreCase) && i + 3 < g.Count && Word(g[i + 1]) == "." && Word(g[i + 3]) == "=")
                        g.RemoveRange(i, 2);
                if (joined.Count > 0) { joined[0] = "FROM"; g.InsertRange(i, joined); }
            }
        }

        static List<string> Tokenize(string s)
        {
            var list = new List<string>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i]; int start = i++;
                if (char.IsWhiteSpace(c)) continue;
                if (c == '\'' || c == '"')
                    for (; i < s.Length; i++) { if (s[i] == c) { if (i + 1 < s.Length && s[i + 1] == c) i++; else { i++; break; } } }
                else if (c == '[' || (c == '#' && i < s.Length && char.IsDigit(s[i])))
                {
                    int e = s.IndexOf(c == '[' ? ']' : '#', i);
                    i = e < 0 ? s.Length : e + 1;
                }
                else if (char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '$')
                    while (i < s.Length && !(char.IsDigit(c) && char.IsLetter(s[i])) && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '$'
                           || (s[i] == '.' && char.IsDigit(c) && i + 1 < s.Length && char.IsDigit(s[i + 1])))) i++;
                else if (i < s.Length && "<>!|".IndexOf(c) >= 0 && "=>|".IndexOf(s[i]) >= 0) i++;
                list.Add(s.Substring(start, i - start));
            }
            return list;
        }

        // A group holds tokens (string) and parenthesised sub-groups (List<object>).
        static List<object> Group(List<string> tokens, ref int i)
        {
            var g = new List<object>();
            while (i < tokens.Count)
            {
                string t = tokens[i++];
                if (t == "(") g.Add(Group(tokens, ref i));
                else if (t == ")") break;
                else g.Add(t);
            }
            return g;
        }

        static string Word(object o) => o as string ?? "";
        static bool IsName(string t) => t.Length > 0 && (char.IsLetter(t[0]) || t[0] == '_' || t[0] == '[');

        static List<List<object>> Args(List<object> g)
        {
            var args = new List<List<object>> { new List<object>() };
            foreach (object o in g) { if (Word(o) == ",") args.Add(new List<object>()); else args.Last().Add(o); }
            return args;
        }

        static string Raw(List<object> g) => string.Join(" ", g.Select(o => o is List<object> l ? "(" + Raw(l) + ")" : (string)o));

        static string Call(string name, List<List<object>> args) => name + "(" + string.Join(", ", args.Select(a => Level(a))) + ")";

        // Rewrites the inside of one pair of parentheses, or the whole text (root), where T-SQL batches
        // ("DELETE A ... DELETE B ...", "SELECT ... SELECT ...") get the ; that SQLite needs between statements.
        static string Level(List<object> g, bool root = false)
        {
            InlineAliases(g);
            var units = new List<Unit>();
            string limit = null, statement = null;
            for (int k = 0; k < g.Count; k++)
            {
                object o = g[k];
                string t = Word(o), lower = t.ToLowerInvariant();
                List<object> call = k + 1 < g.Count ? g[k + 1] as List<object> : null;
                string before = units.Count > 0 ? units.Last().Text.ToLowerInvariant() : "";
                bool split = lower == ";" || statement != null && (lower == "insert" || lower == "update" || lower == "delete"
                    || lower == "select" && statement != "insert" && !new[] { "union", "all", "except", "intersect" }.Contains(before));
                if (root && split)
                {
                    if (limit != null) units.Add(new Unit("LIMIT " + limit, 'x'));
                    if (units.Count > 0) units.Add(new Unit(";", 'x'));
                    limit = statement = null;
                    if (lower == ";") continue;
                }
                if (lower == "select" && statement == "insert") statement = "insert select";
                if (root && statement == null && (lower == "select" || lower == "insert" || lower == "update" || lower == "delete")) statement = lower;
                if (lower == "delete" && Word(k + 1 < g.Count ? g[k + 1] : null) == "*") k++; // Jet: DELETE * FROM t
                if (lower == "truncate" && Word(k + 1 < g.Count ? g[k + 1] : null).ToLowerInvariant() == "table") { lower = "delete"; k++; }
                if (lower == "delete" && Word(k + 1 < g.Count ? g[k + 1] : null).ToLowerInvariant() != "from") units.Add(new Unit("DELETE FROM", 'x'));
                else if (o is List<object> sub) units.Add(new Unit("(" + Level(sub) + ")", 'o'));
                else if ((lower == "dbo" || lower == "[dbo]") && Word(k + 1 < g.Count ? g[k + 1] : null) == ".") k++;
                else if (lower == "select")
                {
                    units.Add(new Unit(t, 'x'));
                    if (Word(k + 1 < g.Count ? g[k + 1] : null).ToLowerInvariant() == "distinct") units.Add(new Unit((string)g[++k], 'x'));
                    if (k + 2 < g.Count && Word(g[k + 1]).ToLowerInvariant() == "top")
                    {
                        object n = g[k + 2]; k += 2;
                        if (k + 1 < g.Count && Word(g[k + 1]).ToLowerInvariant() == "percent") k++;
                        else limit = n is List<object> nl ? Level(nl) : (string)n;
                    }
                }
                else if (lower == "case")
                {
                    int depth = 0, e = k;
                    for (; e + 1 < g.Count; e++)
                    {
                        string w = Word(g[e + 1]).ToLowerInvariant();
                        if (w == "case") depth++;
                        else if (w == "end" && depth-- == 0) break;
                    }
                    units.Add(new Unit(t + " " + Level(g.GetRange(k + 1, e - k)) + " END", 'o'));
                    k = e + 1;
                }
                else if (call != null && IsName(t) && !Keywords.Contains(t) || call != null && (lower == "left" || lower == "right"))
                {
                    var args = Args(call);
                    k++;
                    if (lower == "isnull" && args.Count == 1) units.Add(new Unit("(" + Level(args[0]) + " IS NULL)", 'o'));
                    else if (lower == "isnull") units.Add(new Unit(Call("ifnull", args), 'o'));
                    else if (lower == "left" || lower == "right") units.Add(new Unit(Call("jet_" + lower, args), 'o'));
                    else if (lower == "mid") units.Add(new Unit(Call("substr", args), 'o'));
                    else if (lower == "convert" || lower == "datediff" || lower == "dateadd")
                    {
                        string first = Raw(args[0]).Replace(" ", "");
                        if (!first.StartsWith("'")) first = "'" + first.Replace("'", "''").Trim('"') + "'";
                        units.Add(new Unit(t + "(" + string.Join(", ", new[] { first }.Concat(args.Skip(1).Select(a => Level(a)))) + ")", 'o'));
                    }
                    else units.Add(new Unit(t + "(" + Level(call) + ")", 'o'));
                }
                else if (t.StartsWith("#") && t.Length > 2)
                    units.Add(new Unit("'" + DateTime.Parse(t.Trim('#'), CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss") + "'", 'o'));
                else if (IsName(t) && !Keywords.Contains(t))
                {
                    while (k + 2 < g.Count && Word(g[k + 1]) == "." && !(g[k + 2] is List<object>)) { t += "." + g[k + 2]; k += 2; }
                    units.Add(new Unit(t, 'o'));
                }
                else if (t.Length > 0 && (char.IsDigit(t[0]) || t[0] == '\'' || t[0] == '"' || t[0] == '@' || t == "?"))
                    units.Add(new Unit(t, 'o'));
                else if (t.Length == 1 && "+-*/%&".IndexOf(t[0]) >= 0) units.Add(new Unit(t, t[0]));
                else units.Add(new Unit(t, 'x'));
            }
            if (limit != null) units.Add(new Unit("LIMIT " + limit, 'x'));
            return string.Join(" ", Additions(units));
        }

        // Runs of operands joined by + - * / % &: a + b -> jet_add(a, b) (T-SQL/Jet join text with +), & -> ||.
        static List<string> Additions(List<Unit> units)
        {
            for (int i = units.Count - 2; i >= 0; i--) // a sign after an operator or a keyword belongs to its operand
                if ((units[i].Kind == '+' || units[i].Kind == '-') && units[i + 1].Kind == 'o' && (i == 0 || units[i - 1].Kind != 'o'))
                {
                    units[i] = new Unit(units[i].Text + units[i + 1].Text, 'o');
                    units.RemoveAt(i + 1);
                }
            var output = new List<string>();
            for (int i = 0; i < units.Count;)
            {
                if (units[i].Kind != 'o') { output.Add(units[i++].Text); continue; }
                var terms = new List<string> { units[i++].Text };
                var ops = new List<char>();
                for (; i + 1 < units.Count && "+-*/%&".IndexOf(units[i].Kind) >= 0 && units[i + 1].Kind == 'o'; i += 2)
                {
                    if ("+-&".IndexOf(units[i].Kind) >= 0) { ops.Add(units[i].Kind); terms.Add(units[i + 1].Text); }
                    else terms[terms.Count - 1] += " " + units[i].Text + " " + units[i + 1].Text;
                }
                string acc = terms[0];
                var pieces = new List<string>();
                for (int j = 0; j < ops.Count; j++)
                {
                    if (ops[j] == '&') { pieces.Add(acc); acc = terms[j + 1]; }
                    else acc = ops[j] == '+' ? "jet_add(" + acc + ", " + terms[j + 1] + ")" : acc + " - " + terms[j + 1];
                }
                pieces.Add(acc);
                output.Add(pieces.Count == 1 ? acc : "(" + string.Join(") || (", pieces) + ")");
            }
            return output;
        }

        // Jet lets a select list use an alias defined in the same list ("a - b AS n, x / n AS m"): put the
        // expression, in parentheses, in place of such a use (a few passes, for aliases built on aliases).
        static void InlineAliases(List<object> g)
        {
            int from = g.FindIndex(o => Word(o).Equals("from", StringComparison.OrdinalIgnoreCase));
            if (g.Count == 0 || !Word(g[0]).Equals("select", StringComparison.OrdinalIgnoreCase) || from < 0) return;
            for (int pass = 0; pass < 3; pass++)
            {
                var aliases = new Dictionary<string, Tuple<List<object>, int>>(StringComparer.OrdinalIgnoreCase);
                for (int i = 1, start = 1, item = 0; i < from; i++)
                {
                    if (Word(g[i]) == ",") { start = i + 1; item++; }
                    else if (Word(g[i]).Equals("as", StringComparison.OrdinalIgnoreCase) && i + 2 <= from && (i + 2 == from || Word(g[i + 2]) == ",")
                             && !g.GetRange(start, i - start).All(o => Word(o) == "." || IsName(Word(o))))
                        aliases[Word(g[i + 1])] = Tuple.Create(g.GetRange(start, i - start), item);
                }
                bool changed = false;
                for (int i = 1, item = 0; i < from; i++)
                {
                    if (Word(g[i]) == ",") item++;
                    changed |= Substitute(g, i, aliases, item);
                }
                if (!changed) return;
            }
        }

        // Puts the alias's expression for a bare use of the alias at list[i] (or inside it), except in the alias's own item.
        static bool Substitute(List<object> list, int i, Dictionary<string, Tuple<List<object>, int>> aliases, int item)
        {
            bool changed = false;
            if (list[i] is List<object> sub)
                for (int j = 0; j < sub.Count; j++) changed |= Substitute(sub, j, aliases, item);
            else if (aliases.TryGetValue(Word(list[i]), out var alias) && alias.Item2 != item
                     && (i == 0 || (Word(list[i - 1]) != "." && !Word(list[i - 1]).Equals("as", StringComparison.OrdinalIgnoreCase)))
                     && (i + 1 >= list.Count || Word(list[i + 1]) != "."))
            {
                list[i] = new List<object>(alias.Item1);
                changed = true;
            }
            return changed;
        }
    }
}
