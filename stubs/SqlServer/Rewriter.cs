// Stand-in for SQL Server: rewrites one T-SQL statement (as tokens) into PostgreSQL text.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SqlServerStandIn
{
    /// <summary>
    /// Turns one T-SQL statement, given as tokens, into PostgreSQL text, or into null when it is
    /// skipped. Statement chooses the path from the first two words: table, index, view and ALTER
    /// TABLE statements and UPDATE and DELETE get their own rewrites, and everything else goes
    /// through Seq. Seq walks the tokens, maps functions, types, TOP and variables, and quotes the
    /// names PostgreSQL reserves. Match, SplitCommas and FindWord step over parenthesised groups,
    /// so only top-level tokens count. Aliases, the names seen and the declared names are recorded
    /// in the public collections as rewriting goes.
    /// </summary>
    sealed class Rewriter
    {
        // Words that are T-SQL keywords (never function calls) or that introduce a table name.
        public static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "select", "from", "where", "and", "or", "not", "in", "exists", "values", "as", "on", "over", "join", "when", "then",
            "else", "case", "end", "is", "by", "having", "union", "all", "any", "some", "set", "into", "table", "key", "references",
            "check", "default", "include", "partition", "returns", "like", "between", "top", "distinct", "with", "using", "return",
            "if", "while", "primary", "unique", "foreign", "output", "exec", "execute", "insert", "update", "delete", "order",
            "group", "inner", "left", "right", "outer", "full", "cross", "apply", "view", "procedure", "proc", "function",
            "index", "constraint", "begin", "declare", "print", "raiserror", "null", "identity", "escape", "except", "intersect"
        };

        // Words that are reserved in PostgreSQL but plain names in T-SQL: they are quoted.
        static readonly HashSet<string> PgReserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "limit", "offset", "only", "both", "leading", "trailing", "do", "window", "lateral", "verbose", "analyze", "analyse",
            "array", "symmetric", "asymmetric", "placing", "returning", "variadic", "initially", "deferrable", "localtime",
            "localtimestamp", "true", "false", "binary", "collation", "concurrently", "freeze", "ilike", "isnull", "notnull",
            "overlaps", "similar", "tablesample", "current_schema", "current_role", "current_catalog", "fetch", "authorization"
        };

        static readonly HashSet<string> TableHints = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "nolock", "readpast", "rowlock", "updlock", "holdlock", "tablock", "tablockx", "xlock", "nowait", "readuncommitted",
            "readcommitted", "serializable", "repeatableread", "paglock", "noexpand", "forceseek", "index"
        };

        static readonly Dictionary<string, string> Renames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "isnull", "coalesce" }, { "char", "chr" }, { "nchar", "chr" }, { "unicode", "ascii" }, { "log", "ln" },
            { "log10", "log" }, { "stdev", "stddev" }, { "stdevp", "stddev_pop" }, { "var", "variance" }, { "len", "len" },
            { "datalength", "octet_length" }, { "ceiling", "ceiling" }, { "count_big", "count" }
        };

        static readonly Dictionary<string, string> DateParts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "year", "year" }, { "yy", "year" }, { "yyyy", "year" }, { "quarter", "quarter" }, { "qq", "quarter" }, { "q", "quarter" },
            { "month", "month" }, { "mm", "month" }, { "m", "month" }, { "dayofyear", "dayofyear" }, { "dy", "dayofyear" }, { "y", "dayofyear" },
            { "day", "day" }, { "dd", "day" }, { "d", "day" }, { "week", "week" }, { "wk", "week" }, { "ww", "week" },
            { "weekday", "weekday" }, { "dw", "weekday" }, { "hour", "hour" }, { "hh", "hour" }, { "minute", "minute" }, { "mi", "minute" },
            { "n", "minute" }, { "second", "second" }, { "ss", "second" }, { "s", "second" }, { "millisecond", "millisecond" }, { "ms", "millisecond" }
        };

        readonly Func<Tok, string> bind;

        // Spellings seen in the statement: aliases (after AS), other names, and the names that DDL declares.
        public readonly Dictionary<string, string> Aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, string> Idents = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public readonly List<string> Declared = new List<string>();

        public Rewriter(Func<Tok, string> bindVariable)
        {
            bind = bindVariable;
        }

        static Tok W(string s) => new Tok(TK.Word, s);
        static Tok Raw(string s) => new Tok(TK.Raw, s);

        public static int Match(List<Tok> t, int lp)
        {
            int depth = 0;
            for (int i = lp; i < t.Count; i++)
            {
                if (t[i].K == TK.LP) depth++;
                else if (t[i].K == TK.RP && --depth == 0) return i;
            }
            throw new SqlError(102, "Incorrect syntax: missing ')'.");
        }

        // Splits [from, to) on top-level commas.
        public static List<(int, int)> SplitCommas(List<Tok> t, int from, int to)
        {
            var r = new List<(int, int)>();
            int st = from;
            for (int i = from; i < to; i++)
            {
                if (t[i].K == TK.LP) i = Match(t, i);
                else if (t[i].K == TK.Comma) { r.Add((st, i)); st = i + 1; }
            }
            if (to > st || r.Count > 0) r.Add((st, to));
            return r;
        }

        public static int FindWord(List<Tok> t, int from, int to, string word)
        {
            for (int i = from; i < to; i++)
            {
                if (t[i].K == TK.LP) i = Match(t, i);
                else if (t[i].Is(word)) return i;
            }
            return -1;
        }

        // Rewrites a whole statement; returns null when the statement has no PostgreSQL counterpart and is skipped.
        public string Statement(List<Tok> t)
        {
            if (t.Count == 0) return null;
            t = CleanDdl(t);
            var first = t[0].Lower;
            var second = t.Count > 1 ? t[1].Lower : "";
            if (first == "create" && second == "table") return CreateTable(t);
            if (first == "create" && (t.Any(x => x.Is("index")) && FindWord(t, 0, t.Count, "index") <= 3)) return CreateIndex(t);
            if ((first == "create" || first == "alter") && second == "view")
            {
                int asAt = FindWord(t, 2, t.Count, "as");
                var name = Seq(t, 2, asAt);
                if (t[asAt - 1].IsName) Declared.Add(t[asAt - 1].T);
                var body = Seq(t, asAt + 1, t.Count);
                Declared.AddRange(Aliases.Values);
                return "CREATE OR REPLACE VIEW " + Lexer.Emit(name) + " AS " + Lexer.Emit(body);
            }
            if (first == "alter" && second == "table") return AlterTable(t);
            // DROP INDEX is skipped, so the index stays in place, unlike SQL Server, which drops
            // it.
            if (first == "drop" && second == "index") return null;
            if (first == "delete" && t.Count > 1 && !t[1].Is("from")) t.Insert(1, W("FROM"));
            if (first == "insert" && t.Count > 1 && !t[1].Is("into")) t.Insert(1, W("INTO"));
            if (first == "insert") t = OutputToReturning(t);
            if (first == "select") t = AliasAssignments(t);
            if (first == "update") return Update(t);
            if (first == "delete") return Delete(t);
            return Lexer.Emit(Seq(t, 0, t.Count));
        }

        // SELECT name = expr, .. -> SELECT expr AS name, ..
        static List<Tok> AliasAssignments(List<Tok> t)
        {
            int st = 1;
            if (st < t.Count && (t[st].Is("distinct") || t[st].Is("all"))) st++;
            if (st < t.Count && t[st].Is("top"))
            {
                st += t[st + 1].K == TK.LP ? 0 : 1;
                st = t[st + 1].K == TK.LP ? Match(t, st + 1) + 1 : st + 1;
                if (st < t.Count && t[st].Is("percent")) st++;
            }
            int end = t.Count;
            foreach (var w in new[] { "from", "into", "where", "group", "order", "union" })
            {
                int p = FindWord(t, st, t.Count, w);
                if (p > 0 && p < end) end = p;
            }
            var items = SplitCommas(t, st, end);
            if (!items.Any(ab => ab.Item2 - ab.Item1 > 2 && (t[ab.Item1].K == TK.Quoted || t[ab.Item1].K == TK.Str || (t[ab.Item1].K == TK.Word && !Keywords.Contains(t[ab.Item1].T)))
                && t[ab.Item1 + 1].K == TK.Op && t[ab.Item1 + 1].T == "=")) return t;
            var r = t.Take(st).ToList();
            foreach (var (a, b) in items)
            {
                if (r.Count > st) r.Add(new Tok(TK.Comma, ","));
                if (b - a > 2 && (t[a].K == TK.Quoted || t[a].K == TK.Str || (t[a].K == TK.Word && !Keywords.Contains(t[a].T))) && t[a + 1].K == TK.Op && t[a + 1].T == "=")
                {
                    r.AddRange(t.Skip(a + 2).Take(b - a - 2));
                    r.Add(W("AS"));
                    r.Add(new Tok(TK.Quoted, t[a].T));
                }
                else r.AddRange(t.Skip(a).Take(b - a));
            }
            r.AddRange(t.Skip(end));
            return r;
        }

        // Drops storage options that PostgreSQL has no use for.
        static List<Tok> CleanDdl(List<Tok> t)
        {
            bool ddl = t[0].Is("create") || t[0].Is("alter");
            if (!ddl) return t;
            var r = new List<Tok>();
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                if (x.Is("clustered") || x.Is("nonclustered") || x.Is("rowguidcol") || x.Is("sparse")) continue;
                // COLLATE and its collation name are dropped. Comparisons then follow the
                // PostgreSQL database's collation rather than the column collation that SQL Server
                // would apply.
                if (x.Is("collate") || x.Is("textimage_on")) { i++; continue; }
                if (x.Is("not") && i + 2 < t.Count && t[i + 1].Is("for") && t[i + 2].Is("replication")) { i += 2; continue; }
                if (x.Is("on") && i + 1 < t.Count && t[i + 1].IsName && t[i + 1].T.Equals("primary", StringComparison.OrdinalIgnoreCase)
                    && !(i + 2 < t.Count && t[i + 2].Is("key"))) { i++; continue; }
                if (x.Is("with") && i + 1 < t.Count && (t[i + 1].Is("check") || t[i + 1].Is("nocheck")) && !(i + 2 < t.Count && t[i + 2].Is("option"))) { i++; continue; }
                if (x.Is("with") && i + 1 < t.Count && t[i + 1].K == TK.LP)
                {
                    int e = Match(t, i + 1);
                    if (t.Skip(i + 1).Take(e - i).Any(y => y.K == TK.Op && y.T == "=")) { i = e; continue; }
                }
                if (x.Is("with") && i + 1 < t.Count && (t[i + 1].Is("schemabinding") || t[i + 1].Is("recompile") || t[i + 1].Is("encryption"))) { i++; continue; }
                if ((x.Is("asc") || x.Is("desc")) && r.Count > 0 && (r[r.Count - 1].IsName || r[r.Count - 1].K == TK.Quoted) && InKeyList(r)) continue;
                r.Add(x);
            }
            return r;
        }

        // True when the open group in r follows PRIMARY KEY or UNIQUE (column lists there take no ASC/DESC in PostgreSQL).
        static bool InKeyList(List<Tok> r)
        {
            int depth = 0;
            for (int i = r.Count - 1; i >= 0; i--)
            {
                if (r[i].K == TK.RP) depth++;
                else if (r[i].K == TK.LP)
                {
                    if (depth-- == 0) return i > 0 && (r[i - 1].Is("key") || r[i - 1].Is("unique"));
                }
            }
            return false;
        }

        public static string MapType(List<Tok> t, int from, int to, bool inDdl)
        {
            int i = from;
            if (i < to - 2 && t[i + 1].K == TK.Dot) i += 2;
            var name = t[i].Lower;
            var args = new List<string>();
            if (i + 1 < to && t[i + 1].K == TK.LP)
            {
                int e = Match(t, i + 1);
                foreach (var (a, b) in SplitCommas(t, i + 2, e))
                {
                    args.Add(string.Concat(t.Skip(a).Take(b - a).Select(x => x.T)).ToLowerInvariant());
                }
            }
            string n = args.Count > 0 ? args[0] : null;
            bool max = n == "max";
            switch (name)
            {
                // TINYINT and SMALLINT become int here, so values outside 0 to 255 or outside the
                // smallint range are accepted, unlike SQL Server, which raises an overflow error.
                case "int": case "integer": case "smallint": case "tinyint": return "int";
                case "bigint": return "bigint";
                // Unlike SQL Server bit, which stores any nonzero value as 1, int2 keeps the value
                // as given, so 5 stays 5.
                case "bit": return "int2";
                case "decimal": case "numeric": case "dec":
                    return args.Count == 0 ? "numeric(18,0)" : "numeric(" + string.Join(",", args) + ")";
                case "money": return "numeric(19,4)";
                case "smallmoney": return "numeric(10,4)";
                case "float": return n != null && int.TryParse(n, out var fp) && fp <= 24 ? "real" : "double precision";
                case "real": return "real";
                case "nvarchar": case "varchar": case "sysname":
                    if (name == "sysname") return "varchar(128)";
                    // Without a length this gives unbounded text. SQL Server uses 30 characters in
                    // CAST and CONVERT and 1 in a column definition.
                    return n == null || max ? "text" : "varchar(" + n + ")";
                case "nchar": case "char": case "character":
                    // A CHAR with no length becomes text outside DDL, where SQL Server would use
                    // 30 characters.
                    return n == null ? (inDdl ? "char(1)" : "text") : "char(" + n + ")";
                case "text": case "ntext": case "xml": case "sql_variant": case "hierarchyid": return "text";
                case "datetime": return "timestamp(3)";
                case "smalldatetime": return "timestamp(0)";
                // SQL Server accepts a precision of up to 7; here it is capped at 6, the
                // PostgreSQL maximum, so the seventh fractional digit is lost.
                case "datetime2": return n == null ? "timestamp" : "timestamp(" + Math.Min(6, int.Parse(n)) + ")";
                case "date": return "date";
                case "time": return "time";
                case "datetimeoffset": return "timestamptz";
                case "uniqueidentifier": return "uuid";
                // ROWVERSION and TIMESTAMP become plain bytea here. SQL Server fills and changes
                // these columns on every write; here nothing fills them.
                case "varbinary": case "binary": case "image": case "timestamp": case "rowversion": return "bytea";
                default: return name;
            }
        }

        // Rewrites the tokens [from, to): names, functions, TOP, hints, variables.
        public List<Tok> Seq(List<Tok> t, int from, int to)
        {
            var o = new List<Tok>();
            string limit = null;
            for (int i = from; i < to; i++)
            {
                var x = t[i];
                switch (x.K)
                {
                    case TK.LP:
                    {
                        int e = Match(t, i);
                        // Table hints in parentheses, and a WITH right before them, are removed,
                        // so locking hints such as NOLOCK or UPDLOCK have no effect, unlike SQL
                        // Server.
                        if (IsHint(t, i + 1, e))
                        {
                            if (o.Count > 0 && o[o.Count - 1].Is("with")) o.RemoveAt(o.Count - 1);
                            i = e;
                            break;
                        }
                        o.Add(x);
                        o.AddRange(Seq(t, i + 1, e));
                        o.Add(t[e]);
                        i = e;
                        break;
                    }
                    case TK.Var:
                        o.Add(Raw(Variable(x)));
                        break;
                    case TK.Word:
                    case TK.Quoted:
                    {
                        var parts = new List<Tok> { x };
                        int j = i + 1;
                        while (j + 1 < to && t[j].K == TK.Dot && (t[j + 1].IsName || t[j + 1].K == TK.Dot || (t[j + 1].K == TK.Op && t[j + 1].T == "*")))
                        {
                            if (t[j + 1].K == TK.Dot) { parts.Add(new Tok(TK.Word, "")); j++; continue; }
                            parts.Add(t[j + 1]);
                            j += 2;
                        }
                        // Everything up to the last "dbo" or empty part is cut off, so db.dbo.t
                        // and otherdb..t both name t in the connected database, unlike SQL Server,
                        // which resolves the database part.
                        int cut = parts.FindLastIndex(p => p.T == "" || p.T.Equals("dbo", StringComparison.OrdinalIgnoreCase));
                        if (cut >= 0 && cut < parts.Count - 1) parts = parts.Skip(cut + 1).ToList();
                        if (parts.Count > 1 && parts[0].T.Equals("information_schema", StringComparison.OrdinalIgnoreCase)) parts[0] = W("tsql_info");
                        i = j - 1;
                        if (parts.Count == 1 && i + 1 < to && t[i + 1].K == TK.LP && IsFunction(x, o))
                        {
                            i = Function(t, i, o);
                            break;
                        }
                        if (parts.Count == 1 && x.K == TK.Word)
                        {
                            i = Keyword(t, i, to, o, ref limit);
                            break;
                        }
                        for (int p = 0; p < parts.Count; p++)
                        {
                            Idents.TryAdd(parts[p].T, parts[p].T);
                            if (p > 0) o.Add(new Tok(TK.Dot, "."));
                            o.Add(Name(parts[p]));
                        }
                        break;
                    }
                    default:
                        o.Add(x);
                        break;
                }
            }
            if (limit != null)
            {
                o.Add(W("LIMIT"));
                o.Add(Raw(limit));
            }
            return o;
        }

        static Tok Name(Tok p)
        {
            if (p.K == TK.Quoted || p.T.StartsWith("#") || PgReserved.Contains(p.T)) return new Tok(TK.Quoted, p.T);
            return p;
        }

        static bool IsHint(List<Tok> t, int from, int to)
        {
            if (from >= to) return false;
            for (int i = from; i < to; i++)
            {
                if (t[i].K == TK.Comma) continue;
                if (t[i].K == TK.Word && TableHints.Contains(t[i].T))
                {
                    if (i + 1 < to && t[i + 1].K == TK.LP) i = Match(t, i + 1);
                    continue;
                }
                return false;
            }
            return true;
        }

        static bool IsFunction(Tok x, List<Tok> o)
        {
            if (x.K == TK.Word && Keywords.Contains(x.T) && !x.Is("left") && !x.Is("right")) return false;
            if (o.Count == 0) return true;
            var p = o[o.Count - 1];
            return !(p.Is("into") || p.Is("table") || p.Is("references") || p.Is("view") || p.Is("join") || p.Is("from")
                || p.Is("update") || p.Is("on") || p.Is("exists") || p.Is("procedure") || p.Is("proc"));
        }

        string Variable(Tok x)
        {
            switch (x.T.ToLowerInvariant())
            {
                case "@@identity": return "tsql_identity()";
                // @@ERROR is always 0 here, where SQL Server gives the error number of the last
                // statement.
                case "@@error": return "0";
                case "@@version": return "version()";
                case "@@spid": return "pg_backend_pid()";
                // @@SERVERNAME is a fixed value in this stub rather than the server's configured
                // name.
                case "@@servername": return "'standin'";
                default: return bind(x);
            }
        }

        int Keyword(List<Tok> t, int i, int to, List<Tok> o, ref string limit)
        {
            var x = t[i];
            var w = x.Lower;
            if (w == "top")
            {
                int j = i + 1;
                string n;
                if (t[j].K == TK.LP)
                {
                    int e = Match(t, j);
                    n = "(" + Lexer.Emit(Seq(t, j + 1, e)) + ")";
                    j = e + 1;
                }
                else
                {
                    n = t[j].K == TK.Var ? Variable(t[j]) : t[j].T;
                    j++;
                }
                // With PERCENT the limit is dropped, so every row is returned. SQL Server returns
                // that share of the rows.
                if (j < to && t[j].Is("percent")) { j++; n = null; }
                // WITH TIES is dropped, so rows that tie with the last row are not added, unlike
                // SQL Server.
                if (j + 1 < to && t[j].Is("with") && t[j + 1].Is("ties")) j += 2;
                limit = n;
                return j - 1;
            }
            // LIKE is always case-insensitive here, whatever the collation. SQL Server follows the
            // column or database collation.
            if (w == "like") { o.Add(W("ILIKE")); return i; }
            // In PostgreSQL, localtimestamp is fixed at the start of the transaction. SQL Server
            // CURRENT_TIMESTAMP reads the clock each time it is evaluated.
            if (w == "current_timestamp") { o.Add(Raw("localtimestamp(3)")); return i; }
            if (w == "into" && i + 1 < to && t[i + 1].T.StartsWith("#") && !(o.Count > 0 && (o[o.Count - 1].Is("insert") || o[o.Count - 1].Is("merge"))))
            {
                o.Add(W("INTO"));
                o.Add(W("TEMP"));
                return i;
            }
            if (w == "table" && i + 1 < to && t[i + 1].T.StartsWith("#") && o.Count > 0 && o[o.Count - 1].Is("create"))
            {
                o.Add(W("TEMP"));
                o.Add(x);
                return i;
            }
            if (w == "as" && i + 1 < to && (t[i + 1].IsName || t[i + 1].K == TK.Str)) Aliases[t[i + 1].T] = t[i + 1].T;
            if (w == "as" && i + 1 < to && t[i + 1].K == TK.Str)
            {
                o.Add(x);
                o.Add(new Tok(TK.Quoted, t[i + 1].T));
                return i + 1;
            }
            if (!Keywords.Contains(w)) Idents.TryAdd(x.T, x.T);
            o.Add(Keywords.Contains(w) ? x : Name(x));
            return i;
        }

        // A function call at t[i] with its argument group at t[i+1]; returns the last index consumed.
        int Function(List<Tok> t, int i, List<Tok> o)
        {
            var name = t[i].Lower;
            int lp = i + 1;
            int rp = Match(t, lp);
            var args = SplitCommas(t, lp + 1, rp);
            string Arg(int k) => Lexer.Emit(Seq(t, args[k].Item1, args[k].Item2));
            switch (name)
            {
                case "cast":
                case "try_cast":
                {
                    int asAt = -1;
                    for (int k = lp + 1; k < rp; k++)
                    {
                        if (t[k].K == TK.LP) k = Match(t, k);
                        else if (t[k].Is("as")) asAt = k;
                    }
                    if (asAt < 0) throw new SqlError(102, "Incorrect syntax near 'CAST'.");
                    o.Add(Raw("cast(" + Lexer.Emit(Seq(t, lp + 1, asAt)) + " as " + MapType(t, asAt + 1, rp, false) + ")"));
                    return rp;
                }
                case "convert":
                case "try_convert":
                {
                    var type = MapType(t, args[0].Item1, args[0].Item2, false);
                    var v = Arg(1);
                    bool toText = type == "text" || type.StartsWith("varchar") || type.StartsWith("char");
                    if (args.Count > 2 && toText) v = "tsql_fmt(" + v + ", " + Arg(2) + ")";
                    else if (args.Count > 2 && (type == "date" || type.StartsWith("timestamp"))) v = "tsql_todate(" + v + ", " + Arg(2) + ")";
                    o.Add(Raw("cast(" + v + " as " + type + ")"));
                    return rp;
                }
                case "error_severity":
                case "error_state":
                case "error_line":
                    // These give fixed values, 16 for severity and 1 for state and line, unlike
                    // SQL Server, which reports the values of the caught error.
                    o.Add(Raw(name == "error_severity" ? "16" : "1"));
                    return rp;
                case "isnull":
                    if (args.Count == 2)
                    {
                        // A number as the replacement takes the type of the first argument, as in T-SQL (ISNULL(bitcol, 0) stays bit).
                        var (a, b) = args[1];
                        var lit = b - a == 1 && t[a].K == TK.Num ? t[a].T : b - a == 2 && t[a].T == "-" && t[a + 1].K == TK.Num ? "-" + t[a + 1].T : null;
                        if (lit != null)
                        {
                            o.Add(Raw("coalesce(" + Arg(0) + ", '" + lit + "')"));
                            return rp;
                        }
                    }
                    goto default;
                case "iif":
                    o.Add(Raw("(case when " + Arg(0) + " then " + Arg(1) + " else " + Arg(2) + " end)"));
                    return rp;
                case "dateadd":
                case "datediff":
                case "datepart":
                case "datename":
                {
                    var part = t[args[0].Item1];
                    var p = DateParts.TryGetValue(part.T, out var pp) ? pp : part.T.ToLowerInvariant();
                    var rest = string.Join(", ", Enumerable.Range(1, args.Count - 1).Select(Arg));
                    o.Add(Raw(name + "('" + p + "', " + rest + ")"));
                    return rp;
                }
                case "count":
                case "count_big":
                {
                    var inner = rp > lp + 1 ? Lexer.Emit(Seq(t, lp + 1, rp)) : "*";
                    var call = "count(" + inner + ")";
                    int end = rp;
                    if (rp + 2 < t.Count && t[rp + 1].Is("over") && t[rp + 2].K == TK.LP)
                    {
                        end = Match(t, rp + 2);
                        call += " over (" + Lexer.Emit(Seq(t, rp + 3, end)) + ")";
                    }
                    o.Add(Raw(name == "count" ? "cast(" + call + " as int)" : call));
                    return end;
                }
                default:
                {
                    var fn = Renames.TryGetValue(name, out var rn) ? rn : name;
                    o.Add(Raw(fn + "(" + Lexer.Emit(Seq(t, lp + 1, rp)) + ")"));
                    return rp;
                }
            }
        }

        string CreateTable(List<Tok> t)
        {
            int lp = t.FindIndex(x => x.K == TK.LP);
            if (lp < 0) return Lexer.Emit(Seq(t, 0, t.Count));
            int rp = Match(t, lp);
            var head = Seq(t, 0, lp);
            if (t[lp - 1].IsName) Declared.Add(t[lp - 1].T);
            var items = new List<string>();
            foreach (var (a, b) in SplitCommas(t, lp + 1, rp))
            {
                var s = ColumnOrConstraint(t, a, b);
                if (s != null) items.Add(s);
            }
            return Lexer.Emit(head) + " (" + string.Join(", ", items) + ")";
        }

        string ColumnOrConstraint(List<Tok> t, int a, int b)
        {
            var f = t[a];
            // An inline INDEX clause in CREATE TABLE is dropped, so no index is made, unlike SQL
            // Server.
            if (f.Is("index")) return null;
            if (f.Is("constraint") || f.Is("primary") || f.Is("unique") || f.Is("foreign") || f.Is("check"))
            {
                return Lexer.Emit(Seq(t, a, b));
            }
            int typeEnd = a + 2;
            if (typeEnd < b && t[typeEnd].K == TK.Dot) typeEnd += 2;
            if (typeEnd < b && t[typeEnd].K == TK.LP) typeEnd = Match(t, typeEnd) + 1;
            // A computed column (name AS expression) is left out of the table entirely, unlike SQL
            // Server, where it exists and can be read.
            if (t[a + 1].Is("as"))
            {
                return null;
            }
            var type = MapType(t, a + 1, typeEnd, true);
            Declared.Add(t[a].T);
            var rest = new List<Tok>();
            string identity = null;
            for (int k = typeEnd; k < b; k++)
            {
                if (t[k].Is("identity"))
                {
                    string seed = "1", inc = "1";
                    if (k + 1 < b && t[k + 1].K == TK.LP)
                    {
                        int e = Match(t, k + 1);
                        var ab = SplitCommas(t, k + 2, e);
                        if (ab.Count == 2)
                        {
                            seed = string.Concat(t.Skip(ab[0].Item1).Take(ab[0].Item2 - ab[0].Item1).Select(x => x.T));
                            inc = string.Concat(t.Skip(ab[1].Item1).Take(ab[1].Item2 - ab[1].Item1).Select(x => x.T));
                        }
                        k = e;
                    }
                    // GENERATED BY DEFAULT accepts explicit values without SET IDENTITY_INSERT,
                    // unlike SQL Server, which rejects them.
                    identity = " generated by default as identity (start with " + seed + " increment by " + inc + ")";
                    // A non-integer identity type such as decimal(10,0), which SQL Server keeps,
                    // becomes bigint here.
                    if (!type.Contains("int")) type = "bigint";
                    continue;
                }
                rest.Add(t[k]);
            }
            return Lexer.Emit(new List<Tok> { Name(t[a]) }) + " " + type + identity + " " + Lexer.Emit(Seq(rest, 0, rest.Count));
        }

        string CreateIndex(List<Tok> t)
        {
            int ix = FindWord(t, 0, t.Count, "index");
            int on = FindWord(t, ix, t.Count, "on");
            var r = new List<Tok>();
            // Only the tokens through INDEX and from ON onward are kept, so the index name is
            // dropped and PostgreSQL picks one.
            r.AddRange(t.Take(ix + 1));
            r.AddRange(t.Skip(on));
            return Lexer.Emit(Seq(r, 0, r.Count));
        }

        string AlterTable(List<Tok> t)
        {
            int nameEnd = 3;
            while (nameEnd < t.Count && t[nameEnd].K == TK.Dot) nameEnd += 2;
            var table = Lexer.Emit(Seq(t, 2, nameEnd));
            int k = nameEnd;
            if (k >= t.Count) return null;
            // CHECK and NOCHECK CONSTRAINT are skipped, so constraints are neither disabled nor
            // re-enabled, unlike SQL Server.
            if (t[k].Is("check") || t[k].Is("nocheck")) return null;
            if (t[k].Is("add"))
            {
                int df = FindWord(t, k, t.Count, "default");
                int fo = FindWord(t, k, t.Count, "for");
                if (df > 0 && fo > df)
                {
                    var col = Lexer.Emit(Seq(t, fo + 1, t.Count));
                    return "ALTER TABLE " + table + " ALTER COLUMN " + col + " SET DEFAULT " + Lexer.Emit(Seq(t, df + 1, fo));
                }
                var f = t[k + 1];
                if (f.Is("constraint") || f.Is("primary") || f.Is("unique") || f.Is("foreign") || f.Is("check"))
                {
                    return "ALTER TABLE " + table + " ADD " + Lexer.Emit(Seq(t, k + 1, t.Count));
                }
                var cols = SplitCommas(t, k + 1, t.Count).Select(ab => "ADD " + ColumnOrConstraint(t, ab.Item1, ab.Item2));
                return "ALTER TABLE " + table + " " + string.Join(", ", cols);
            }
            if (t[k].Is("alter") && k + 1 < t.Count && t[k + 1].Is("column"))
            {
                var col = Lexer.Emit(new List<Tok> { Name(t[k + 2]) });
                int typeEnd = k + 4;
                if (typeEnd < t.Count && t[typeEnd].K == TK.LP) typeEnd = Match(t, typeEnd) + 1;
                var type = MapType(t, k + 3, typeEnd, true);
                var s = "ALTER TABLE " + table + " ALTER COLUMN " + col + " TYPE " + type + " USING " + col + "::" + type;
                if (typeEnd + 1 < t.Count && t[typeEnd].Is("not")) s += ", ALTER COLUMN " + col + " SET NOT NULL";
                else if (typeEnd < t.Count && t[typeEnd].Is("null")) s += ", ALTER COLUMN " + col + " DROP NOT NULL";
                return s;
            }
            return Lexer.Emit(Seq(t, 0, t.Count));
        }

        // INSERT .. OUTPUT INSERTED.x .. VALUES/SELECT -> INSERT .. VALUES/SELECT .. RETURNING x.
        List<Tok> OutputToReturning(List<Tok> t)
        {
            int op = FindWord(t, 0, t.Count, "output");
            if (op < 0) return t;
            int end = op + 1;
            while (end < t.Count && !t[end].Is("values") && !t[end].Is("select") && !t[end].Is("default")) end++;
            var ret = t.Skip(op + 1).Take(end - op - 1).Where(x => !x.Is("inserted") && !(x.K == TK.Dot)).ToList();
            var r = t.Take(op).Concat(t.Skip(end)).ToList();
            r.Add(W("RETURNING"));
            r.AddRange(ret);
            return r;
        }

        // UPDATE x SET a.c = .. FROM t x JOIN u ON .. WHERE .. -> UPDATE t x SET c = .. FROM u WHERE .. AND ..
        string Update(List<Tok> t)
        {
            int set = FindWord(t, 0, t.Count, "set");
            if (set < 0) return Lexer.Emit(Seq(t, 0, t.Count));
            int from = FindWord(t, set, t.Count, "from");
            int where = FindWord(t, set, t.Count, "where");
            int setEnd = from > 0 ? from : where > 0 ? where : t.Count;
            var assigns = new List<Tok>();
            foreach (var (a, b) in SplitCommas(t, set + 1, setEnd))
            {
                if (assigns.Count > 0) assigns.Add(new Tok(TK.Comma, ","));
                int s = a;
                while (s + 2 < b && t[s + 1].K == TK.Dot) s += 2;
                assigns.AddRange(t.Skip(s).Take(b - s));
            }
            var target = t.Skip(1).Take(set - 1).ToList();
            var sb = "UPDATE ";
            string whereText = where > 0 ? Lexer.Emit(Seq(t, where + 1, t.Count)) : null;
            if (from < 0)
            {
                return sb + Lexer.Emit(Seq(target, 0, target.Count)) + " SET " + Lexer.Emit(Seq(assigns, 0, assigns.Count))
                    + (whereText != null ? " WHERE " + whereText : "");
            }
            var (tableRef, others, conds) = SplitFrom(t, from + 1, where > 0 ? where : t.Count, target);
            if (tableRef == null) throw new SqlError(102, "UPDATE .. FROM: the stand-in needs the updated table in the FROM list.");
            var allConds = conds.ToList();
            if (whereText != null) allConds.Add("(" + whereText + ")");
            return sb + tableRef + " SET " + Lexer.Emit(Seq(assigns, 0, assigns.Count))
                + (others.Count > 0 ? " FROM " + string.Join(", ", others) : "")
                + (allConds.Count > 0 ? " WHERE " + string.Join(" AND ", allConds) : "");
        }

        // DELETE [FROM] x FROM t x JOIN u ON .. WHERE .. -> DELETE FROM t x USING u WHERE ..
        string Delete(List<Tok> t)
        {
            int from2 = FindWord(t, 3, t.Count, "from");
            if (from2 < 0) return Lexer.Emit(Seq(t, 0, t.Count));
            int where = FindWord(t, from2, t.Count, "where");
            var target = t.Skip(2).Take(from2 - 2).ToList();
            var (tableRef, others, conds) = SplitFrom(t, from2 + 1, where > 0 ? where : t.Count, target);
            if (tableRef == null) throw new SqlError(102, "DELETE .. FROM: the stand-in needs the deleted table in the FROM list.");
            var allConds = conds.ToList();
            if (where > 0) allConds.Add("(" + Lexer.Emit(Seq(t, where + 1, t.Count)) + ")");
            return "DELETE FROM " + tableRef + (others.Count > 0 ? " USING " + string.Join(", ", others) : "")
                + (allConds.Count > 0 ? " WHERE " + string.Join(" AND ", allConds) : "");
        }

        // Splits a FROM list of inner joins and commas into the target table reference, the other references and the join conditions.
        (string, List<string>, List<string>) SplitFrom(List<Tok> t, int from, int to, List<Tok> target)
        {
            var refs = new List<(List<Tok>, List<Tok>)>();
            var cur = new List<Tok>();
            List<Tok> cond = null;
            for (int i = from; i < to; i++)
            {
                var x = t[i];
                if (x.K == TK.LP)
                {
                    int e = Match(t, i);
                    (cond ?? cur).AddRange(t.Skip(i).Take(e - i + 1));
                    i = e;
                    continue;
                }
                bool join = x.Is("join") || x.K == TK.Comma;
                if (join || x.Is("inner"))
                {
                    if (x.Is("inner")) continue;
                    refs.Add((cur, cond));
                    cur = new List<Tok>();
                    cond = null;
                    continue;
                }
                if (x.Is("left") || x.Is("right") || x.Is("full") || x.Is("cross") || x.Is("outer"))
                {
                    // Outer and cross joins in UPDATE or DELETE ... FROM raise an error here. SQL
                    // Server runs such statements.
                    throw new SqlError(102, "UPDATE/DELETE with an outer join is not carried by the stand-in.");
                }
                if (x.Is("on") && cond == null) { cond = new List<Tok>(); continue; }
                (cond ?? cur).Add(x);
            }
            refs.Add((cur, cond));
            var tgt = target.Where(x => !x.Is("from")).Select(x => x.T.ToLowerInvariant()).LastOrDefault() ?? "";
            string tableRef = null;
            var others = new List<string>();
            var conds = new List<string>();
            foreach (var (r, c) in refs)
            {
                var names = r.Where(x => x.IsName && !x.Is("as")).Select(x => x.T.ToLowerInvariant()).ToList();
                bool isTarget = tableRef == null && names.Count > 0 && (names[names.Count - 1] == tgt || names[0] == tgt);
                var text = Lexer.Emit(Seq(r, 0, r.Count));
                if (isTarget) tableRef = text;
                else others.Add(text);
                if (c != null) conds.Add("(" + Lexer.Emit(Seq(c, 0, c.Count)) + ")");
            }
            return (tableRef, others, conds);
        }
    }
}
