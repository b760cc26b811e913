// Stand-in for SQL Server: runs T-SQL batches (control flow, variables, procedures) on PostgreSQL and writes TDS tokens.
using System;
using System.Collections.Generic;
using System.Linq;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    sealed class Var
    {
        public object Value;
        public string Type;
    }

    sealed class Scope
    {
        public readonly Dictionary<string, Var> Vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
        public int ReturnStatus;
        public bool Returned, Break, Continue;
    }

    abstract class Stmt { }
    sealed class SqlStmt : Stmt { public List<Tok> T; }
    sealed class BlockStmt : Stmt { public List<Stmt> Body = new List<Stmt>(); }
    sealed class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; }
    sealed class WhileStmt : Stmt { public List<Tok> Cond; public Stmt Body; }

    sealed class Engine
    {
        public NpgsqlConnection Pg;
        public string Db;
        Rewriter spelling;
        static readonly Dictionary<string, Dictionary<string, string>> declaredNames = new Dictionary<string, Dictionary<string, string>>();
        public TokenWriter Out;
        public bool NoCount;
        public bool FmtOnly;
        public bool InTx;
        public long TxId;
        public long RowCount;
        int depth;
        static long txCounter;

        static readonly HashSet<string> Starts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "select", "insert", "update", "delete", "set", "declare", "if", "else", "while", "begin", "end", "exec", "execute",
            "create", "alter", "drop", "truncate", "return", "print", "raiserror", "throw", "commit", "rollback", "use", "break",
            "continue", "grant", "revoke", "deny", "save", "merge", "open", "close", "fetch", "deallocate", "dbcc", "checkpoint"
        };

        static readonly HashSet<string> IgnoredProcs = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "sp_addextendedproperty", "sp_updateextendedproperty", "sp_dropextendedproperty", "sp_dbcmptlevel", "sp_dboption",
            "sp_fulltext_database", "sp_addrolemember", "sp_grantdbaccess", "sp_changedbowner", "sp_bindrule", "sp_bindefault",
            "sp_addlogin", "sp_adduser", "sp_defaultdb", "sp_configure"
        };

        // ---- splitting and parsing ----

        static List<List<Tok>> Segments(List<Tok> t)
        {
            var segs = new List<List<Tok>>();
            var cur = new List<Tok>();
            int paren = 0, cases = 0;
            bool insertBody = false, updateSet = false, wholeRest = false;
            foreach (var x in t)
            {
                if (wholeRest) { cur.Add(x); continue; }
                if (x.K == TK.LP) paren++;
                if (x.K == TK.RP) paren--;
                if (paren == 0 && x.Is("case")) cases++;
                bool split = false;
                if (paren == 0 && x.K == TK.Semi)
                {
                    if (cur.Count > 0) segs.Add(cur);
                    cur = new List<Tok>();
                    insertBody = updateSet = false;
                    continue;
                }
                if (paren == 0 && x.Is("end") && cases > 0)
                {
                    cases--;
                }
                else if (paren == 0 && cases == 0 && x.K == TK.Word && Starts.Contains(x.T) && cur.Count > 0)
                {
                    var prev = cur[cur.Count - 1];
                    var head = cur[0];
                    split = true;
                    if (x.Is("select") && (prev.Is("union") || prev.Is("all") || prev.Is("except") || prev.Is("intersect") || prev.Is("for"))) split = false;
                    if (head.Is("insert") && !insertBody && (x.Is("select") || x.Is("exec") || x.Is("execute"))) split = false;
                    if (head.Is("update") && !updateSet && x.Is("set")) split = false;
                    if (head.Is("with") && prev.K == TK.RP) split = false;
                    if (head.Is("alter") && (x.Is("alter") || x.Is("drop") || x.Is("set"))) split = false;
                    if ((head.Is("alter") || head.Is("create")) && prev.Is("on") && (x.Is("delete") || x.Is("update")) || head.Is("grant") || head.Is("revoke") || head.Is("deny")) split = false;
                    if ((head.Is("begin") || head.Is("commit") || head.Is("rollback") || head.Is("save")) && cur.Count == 1 && !x.IsName) split = false;
                    if (x.Is("end") && head.Is("begin") && cur.Count == 1) split = true;
                }
                if (split)
                {
                    segs.Add(cur);
                    cur = new List<Tok>();
                    insertBody = updateSet = false;
                }
                if (cur.Count > 0 && paren == 0 && cur[0].Is("insert") && (x.Is("values") || x.Is("select") || x.Is("exec") || x.Is("execute"))) insertBody = true;
                if (cur.Count > 0 && paren == 0 && cur[0].Is("update") && x.Is("set")) updateSet = true;
                cur.Add(x);
                if (cur.Count == 2 && (cur[0].Is("create") || cur[0].Is("alter"))
                    && (x.Is("proc") || x.Is("procedure") || x.Is("function") || x.Is("trigger") || x.Is("view"))) wholeRest = true;
                if (cur.Count == 4 && cur[0].Is("create") && cur[1].Is("or") && cur[2].Is("alter")) wholeRest = true;
            }
            if (cur.Count > 0) segs.Add(cur);
            return segs;
        }

        public static List<Stmt> Parse(List<Tok> t)
        {
            var segs = Segments(t);
            int k = 0;
            var r = new List<Stmt>();
            while (k < segs.Count) r.Add(ParseOne(segs, ref k));
            return r;
        }

        static Stmt ParseOne(List<List<Tok>> segs, ref int k)
        {
            var seg = segs[k++];
            var f = seg[0];
            if (f.Is("begin") && seg.Count == 1)
            {
                return ParseBlock(segs, ref k);
            }
            if (f.Is("if") || f.Is("while"))
            {
                var cond = seg.Skip(1).ToList();
                if (k >= segs.Count) throw new SqlError(102, "Incorrect syntax near '" + f.T + "'.");
                var then = ParseOne(segs, ref k);
                if (f.Is("while")) return new WhileStmt { Cond = cond, Body = then };
                var s = new IfStmt { Cond = cond, Then = then };
                if (k < segs.Count && segs[k][0].Is("else"))
                {
                    var e = segs[k];
                    if (e.Count > 1) segs[k] = e.Skip(1).ToList();
                    else k++;
                    s.Else = ParseOne(segs, ref k);
                }
                return s;
            }
            return new SqlStmt { T = seg };
        }

        static BlockStmt ParseBlock(List<List<Tok>> segs, ref int k)
        {
            var b = new BlockStmt();
            while (k < segs.Count)
            {
                var s = segs[k];
                if (s[0].Is("end"))
                {
                    k++;
                    return b;
                }
                b.Body.Add(ParseOne(segs, ref k));
            }
            throw new SqlError(102, "Incorrect syntax: missing END.");
        }

        // ---- running ----

        // Runs a batch of T-SQL text. Statements that are a bare procedure name at the start are calls.
        public void RunBatch(string text, Scope sc)
        {
            var toks = Lexer.Lex(text);
            if (toks.Count > 0 && toks[0].K == TK.Word && !Starts.Contains(toks[0].T) && !toks[0].Is("with"))
            {
                toks.Insert(0, new Tok(TK.Word, "EXEC"));
            }
            foreach (var s in Parse(toks))
            {
                Run(s, sc);
                if (sc.Returned) break;
            }
        }

        public void RunInProc(string text, Scope sc)
        {
            depth++;
            try
            {
                RunBatch(text, sc);
            }
            finally
            {
                depth--;
            }
        }

        void Run(Stmt s, Scope sc)
        {
            switch (s)
            {
                case BlockStmt b:
                    foreach (var x in b.Body)
                    {
                        Run(x, sc);
                        if (sc.Returned || sc.Break || sc.Continue) break;
                    }
                    break;
                case IfStmt i:
                    if (EvalBool(i.Cond, sc)) Run(i.Then, sc);
                    else if (i.Else != null) Run(i.Else, sc);
                    break;
                case WhileStmt w:
                    // The loop stops silently after ten million passes even while its condition
                    // still holds, whereas SQL Server has no such cap and keeps looping.
                    for (int n = 0; n < 10000000 && EvalBool(w.Cond, sc); n++)
                    {
                        Run(w.Body, sc);
                        sc.Continue = false;
                        if (sc.Break || sc.Returned) break;
                    }
                    sc.Break = false;
                    break;
                case SqlStmt q:
                    Statement(q.T, sc);
                    break;
            }
        }

        void Statement(List<Tok> t, Scope sc)
        {
            var f = t[0].Lower;
            var s1 = t.Count > 1 ? t[1].Lower : "";
            switch (f)
            {
                case "set":
                    // Any other SET option, such as XACT_ABORT, ANSI_NULLS or TRANSACTION
                    // ISOLATION LEVEL, is accepted and has no effect, where SQL Server applies it.
                    // IDENTITY_INSERT ON is ignored as well, and only OFF does anything,
                    // resynchronising the sequence.
                    if (t.Count > 1 && t[1].K == TK.Var) SetVar(t, sc);
                    else if (s1 == "nocount") NoCount = t.Count > 2 && t[2].Is("on");
                    else if (s1 == "fmtonly") FmtOnly = t.Count > 2 && t[2].Is("on");
                    else if (s1 == "identity_insert" && t[t.Count - 1].Is("off")) ResyncIdentity(t[t.Count - 2].T);
                    return;
                case "declare":
                    Declare(t, sc);
                    return;
                case "exec":
                case "execute":
                    ExecStatement(t, 1, sc);
                    return;
                case "print":
                {
                    var v = Eval(t.Skip(1).ToList(), sc, "text");
                    Out.Message(false, 0, 0, v?.ToString() ?? "", "", 1);
                    return;
                }
                case "return":
                    if (t.Count > 1) sc.ReturnStatus = Convert.ToInt32(Eval(t.Skip(1).ToList(), sc, "int") ?? 0);
                    sc.Returned = true;
                    return;
                case "break":
                    sc.Break = true;
                    return;
                case "continue":
                    sc.Continue = true;
                    return;
                case "begin":
                    BeginTx();
                    return;
                case "commit":
                    CommitTx();
                    return;
                case "rollback":
                    RollbackTx();
                    return;
                // These statements do nothing here. SQL Server would set a savepoint for SAVE
                // TRANSACTION, switch the database for USE, change permissions for GRANT, REVOKE
                // and DENY, and run the DBCC or CHECKPOINT command.
                case "save":
                case "use":
                case "grant":
                case "revoke":
                case "deny":
                case "dbcc":
                case "checkpoint":
                    return;
            }
            if ((f == "create" || f == "alter") && (s1 == "proc" || s1 == "procedure" || (s1 == "or" && t.Count > 3 && (t[3].Is("proc") || t[3].Is("procedure")))))
            {
                StoreProc(t.Skip(s1 == "or" ? 4 : 2).ToList(), f == "create" && s1 != "or");
                return;
            }
            // CREATE or ALTER of a database, login, user or role succeeds without doing anything,
            // while SQL Server creates or changes the object.
            if ((f == "create" || f == "alter") && (s1 == "database" || s1 == "login" || s1 == "user" || s1 == "role")) return;
            if (f == "select" && IsAssignSelect(t))
            {
                SelectAssign(t, sc);
                return;
            }
            if (FmtOnly && f != "select") return;
            var ps = new List<NpgsqlParameter>();
            var rw = new Rewriter(v => Bind(v, sc, ps));
            var sql = rw.Statement(t);
            if (sql == null) return;
            int cmd = f == "insert" ? 0xC3 : f == "delete" ? 0xC4 : f == "update" ? 0xC5 : f == "select" ? 0xC1 : 0;
            spelling = rw;
            LoadNames();
            try
            {
                Execute(sql, ps, cmd, true);
            }
            finally
            {
                spelling = null;
            }
            if (rw.Declared.Count > 0) Declare(rw.Declared);
        }

        // Remembers the spelling of declared column names, so that result columns come back as SQL Server spells them.
        void Declare(List<string> names)
        {
            var ps = new List<NpgsqlParameter> { new NpgsqlParameter { Value = names.ToArray() } };
            Execute("INSERT INTO tsql_names (name, spelled) SELECT DISTINCT ON (lower(n)) lower(n), n FROM unnest($1::text[]) n ON CONFLICT (name) DO NOTHING", ps, 0, false);
            lock (declaredNames) declaredNames.Remove(Db ?? "");
        }

        Dictionary<string, string> known;

        static readonly Dictionary<string, DateTime> namesLoaded = new Dictionary<string, DateTime>();

        // Loads the declared spellings of this database, again when they are more than two seconds old
        // (another process, such as --load, may have added names).
        void LoadNames()
        {
            var key = Db ?? "";
            lock (declaredNames)
            {
                if (declaredNames.TryGetValue(key, out known) && namesLoaded[key] > DateTime.UtcNow.AddSeconds(-2)) return;
            }
            var fresh = new Dictionary<string, string>();
            using (var cmd = new NpgsqlCommand("SELECT name, spelled FROM tsql_names", Pg))
            using (var rd = cmd.ExecuteReader())
            {
                while (rd.Read()) fresh[rd.GetString(0)] = rd.GetString(1);
            }
            lock (declaredNames)
            {
                declaredNames[key] = fresh;
                namesLoaded[key] = DateTime.UtcNow;
                known = fresh;
            }
        }

        string Spelled(string name)
        {
            if (spelling != null && spelling.Aliases.TryGetValue(name, out var a)) return a;
            if (known != null && known.TryGetValue(name, out var k)) return k;
            if (spelling != null && spelling.Idents.TryGetValue(name, out var i)) return i;
            return name;
        }

        string Bind(Tok v, Scope sc, List<NpgsqlParameter> ps)
        {
            var name = v.T;
            Var var;
            if (name.Equals("@@rowcount", StringComparison.OrdinalIgnoreCase)) var = new Var { Value = (int)RowCount, Type = "int" };
            else if (name.Equals("@@trancount", StringComparison.OrdinalIgnoreCase)) var = new Var { Value = InTx ? 1 : 0, Type = "int" };
            else if (!sc.Vars.TryGetValue(name, out var)) throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".");
            if (var.Type == "table") return "\"#" + name.ToLowerInvariant() + "\"";
            var p = ToParam(var);
            p.SourceColumn = name;
            for (int i = 0; i < ps.Count; i++)
            {
                if (string.Equals(ps[i].SourceColumn, name, StringComparison.OrdinalIgnoreCase)) return "$" + (i + 1);
            }
            ps.Add(p);
            return "$" + ps.Count;
        }

        static NpgsqlParameter ToParam(Var v)
        {
            var p = new NpgsqlParameter { Value = v.Value ?? DBNull.Value };
            switch (v.Value)
            {
                case string _: p.NpgsqlDbType = NpgsqlDbType.Unknown; break;
                case short _: p.NpgsqlDbType = NpgsqlDbType.Smallint; break;
                case int _: p.NpgsqlDbType = NpgsqlDbType.Integer; break;
                case long _: p.NpgsqlDbType = NpgsqlDbType.Bigint; break;
                case decimal _: p.NpgsqlDbType = NpgsqlDbType.Numeric; break;
                case double _: p.NpgsqlDbType = NpgsqlDbType.Double; break;
                case float _: p.NpgsqlDbType = NpgsqlDbType.Real; break;
                case DateTime _: p.NpgsqlDbType = NpgsqlDbType.Timestamp; break;
                case TimeSpan _: p.NpgsqlDbType = NpgsqlDbType.Time; break;
                case Guid _: p.NpgsqlDbType = NpgsqlDbType.Uuid; break;
                case byte[] _: p.NpgsqlDbType = NpgsqlDbType.Bytea; break;
                case bool _: p.NpgsqlDbType = NpgsqlDbType.Boolean; break;
                case null:
                    var ty = (v.Type ?? "").ToLowerInvariant();
                    p.NpgsqlDbType = ty == "int" || ty == "int4" ? NpgsqlDbType.Integer : ty == "int2" ? NpgsqlDbType.Smallint
                        : ty == "bigint" || ty == "int8" ? NpgsqlDbType.Bigint : ty.StartsWith("numeric") ? NpgsqlDbType.Numeric
                        : ty.StartsWith("double") || ty == "float8" ? NpgsqlDbType.Double : ty == "real" || ty == "float4" ? NpgsqlDbType.Real
                        : ty.StartsWith("timestamp") ? NpgsqlDbType.Timestamp : ty == "date" ? NpgsqlDbType.Date
                        : ty == "uuid" ? NpgsqlDbType.Uuid : ty == "bytea" ? NpgsqlDbType.Bytea
                        : ty == "text" || ty.StartsWith("varchar") || ty.StartsWith("char") ? NpgsqlDbType.Text : NpgsqlDbType.Unknown;
                    break;
                default: p.Value = v.Value.ToString(); p.NpgsqlDbType = NpgsqlDbType.Unknown; break;
            }
            return p;
        }

        // Runs one PostgreSQL statement; sends its rows (when send) or returns them.
        public List<object[]> Execute(string sql, List<NpgsqlParameter> ps, int curCmd, bool send)
        {
            if (InTx) Simple("SAVEPOINT tsql_sp");
            try
            {
                List<object[]> rows;
                try
                {
                    rows = ExecuteOnce(sql, ps, curCmd, send);
                }
                catch (PostgresException e) when (ps.Count > 0 && (e.SqlState == "42883" || e.SqlState == "42804" || e.SqlState == "42P18" || e.SqlState == "42P08"))
                {
                    // Type trouble with the parameters: send them again as text of unknown type (as literals are), or, when
                    // PostgreSQL could not tell a type, the untyped NULLs as text.
                    if (InTx) Simple("ROLLBACK TO SAVEPOINT tsql_sp");
                    bool asLiterals = e.SqlState != "42P18" && e.SqlState != "42P08";
                    var loose = ps.Select(p => asLiterals
                        ? new NpgsqlParameter { Value = p.Value == DBNull.Value ? p.Value : TokenWriter.ToText(p.Value), NpgsqlDbType = NpgsqlDbType.Unknown }
                        : new NpgsqlParameter { Value = p.Value, NpgsqlDbType = p.NpgsqlDbType == NpgsqlDbType.Unknown ? NpgsqlDbType.Text : p.NpgsqlDbType }).ToList();
                    rows = ExecuteOnce(sql, loose, curCmd, send);
                }
                if (InTx) Simple("RELEASE SAVEPOINT tsql_sp");
                return rows;
            }
            catch (PostgresException)
            {
                if (InTx) Simple("ROLLBACK TO SAVEPOINT tsql_sp");
                throw;
            }
        }

        List<object[]> ExecuteOnce(string sql, List<NpgsqlParameter> ps, int curCmd, bool send)
        {
            if (Program.Verbose) Console.Error.WriteLine("pg> " + sql);
            using var cmd = new NpgsqlCommand(sql, Pg);
            foreach (var p in ps) cmd.Parameters.Add(p.Clone());
            using var rd = cmd.ExecuteReader();
            if (rd.FieldCount == 0)
            {
                RowCount = Math.Max(0, rd.RecordsAffected);
                bool dml = curCmd == 0xC3 || curCmd == 0xC4 || curCmd == 0xC5;
                if (send && dml) Out.Done(depth > 0 ? 0xFF : 0xFD, 0x01 | (NoCount ? 0 : 0x10), curCmd, RowCount);
                return null;
            }
            var cols = new List<Column>();
            var oids = new uint[rd.FieldCount];
            for (int i = 0; i < rd.FieldCount; i++)
            {
                oids[i] = rd.GetDataTypeOID(i);
                var name = rd.GetName(i);
                cols.Add(new Column { Name = name == "?column?" ? "" : Spelled(name), Kind = KindOf(oids[i]) });
            }
            var rows = new List<object[]>();
            while (rd.Read())
            {
                var row = new object[cols.Count];
                for (int i = 0; i < cols.Count; i++) row[i] = ReadValue(rd, i, cols[i]);
                rows.Add(row);
            }
            RowCount = rows.Count;
            if (!send) return rows;
            for (int i = 0; i < cols.Count; i++)
            {
                if (cols[i].Kind != Kind.Decimal) continue;
                int scale = 0, digits = 1;
                foreach (var r in rows)
                {
                    if (r[i] is decimal d)
                    {
                        scale = Math.Max(scale, (d.Scale));
                        digits = Math.Max(digits, Math.Truncate(Math.Abs(d)).ToString(System.Globalization.CultureInfo.InvariantCulture).Length);
                    }
                }
                // SQL Server reports the scale declared for the column, but here it is the largest
                // scale among the returned values, capped so that digits plus scale stay within
                // 28. For example, 12.5 and 3.125 give digits 2 and scale 3, so min(3, 26) is 3,
                // and an empty result gives scale 0.
                cols[i].Scale = (byte)Math.Min(scale, Math.Max(0, 28 - digits));
            }
            Out.ColMetaData(cols);
            if (FmtOnly) rows.Clear();
            foreach (var r in rows) Out.Row(cols, r);
            Out.Done(depth > 0 ? 0xFF : 0xFD, 0x01 | (NoCount ? 0 : 0x10), 0xC1, rows.Count);
            return rows;
        }

        static Kind KindOf(uint oid)
        {
            switch (oid)
            {
                case 16: case 21: return Kind.Bit;
                case 23: case 26: return Kind.Int4;
                case 20: return Kind.Int8;
                case 700: return Kind.Real;
                case 701: return Kind.Float;
                case 1700: case 790: return Kind.Decimal;
                case 1082: case 1114: case 1184: return Kind.DateTime;
                case 2950: return Kind.Guid;
                case 17: return Kind.VarBinary;
                default: return Kind.NVarChar;
            }
        }

        static object ReadValue(NpgsqlDataReader rd, int i, Column c)
        {
            if (rd.IsDBNull(i)) return null;
            switch (c.Kind)
            {
                case Kind.Decimal:
                    try { return rd.GetDecimal(i); }
                    catch (Exception) { return (decimal)rd.GetDouble(i); }
                case Kind.DateTime:
                    var dt = rd.GetDateTime(i);
                    return dt.Kind == DateTimeKind.Utc ? DateTime.SpecifyKind(dt.ToLocalTime(), DateTimeKind.Unspecified) : dt;
                case Kind.NVarChar:
                    var v = rd.GetValue(i);
                    return v is string ? v : TokenWriter.ToText(v);
                default:
                    return rd.GetValue(i);
            }
        }

        // Moves identity sequences past the largest value in their columns (after explicit identity values).
        public void ResyncIdentity(string table)
        {
            Execute("SELECT 1 FROM tsql_resync($1)", new List<NpgsqlParameter> { new NpgsqlParameter { Value = (object)table ?? DBNull.Value, NpgsqlDbType = NpgsqlDbType.Text } }, 0, false);
        }

        void Simple(string sql)
        {
            using var cmd = new NpgsqlCommand(sql, Pg);
            cmd.ExecuteNonQuery();
        }

        // Evaluates a scalar expression, cast to type when type is given.
        object Eval(List<Tok> expr, Scope sc, string type)
        {
            var ps = new List<NpgsqlParameter>();
            var rw = new Rewriter(v => Bind(v, sc, ps));
            var e = Lexer.Emit(rw.Seq(expr, 0, expr.Count));
            var sql = type == null ? "SELECT (" + e + ")" : "SELECT CAST((" + e + ") AS " + type + ")";
            var rows = Execute(sql, ps, 0, false);
            return rows.Count > 0 ? Normalize(rows[0][0]) : null;
        }

        static object Normalize(object v) => v is DBNull ? null : v;

        bool EvalBool(List<Tok> cond, Scope sc)
        {
            var ps = new List<NpgsqlParameter>();
            var e = Lexer.Emit(new Rewriter(v => Bind(v, sc, ps)).Seq(cond, 0, cond.Count));
            var rows = Execute("SELECT CASE WHEN " + e + " THEN 1 ELSE 0 END", ps, 0, false);
            return Convert.ToInt32(rows[0][0]) == 1;
        }

        void Declare(List<Tok> t, Scope sc)
        {
            foreach (var (a, b) in Rewriter.SplitCommas(t, 1, t.Count))
            {
                var name = t[a].T;
                int ts = a + 1;
                if (ts < b && t[ts].Is("as")) ts++;
                if (ts < b && t[ts].Is("table"))
                {
                    // A table variable is a temporary table named #@name.
                    var temp = "#" + name;
                    Simple("DROP TABLE IF EXISTS \"" + temp.ToLowerInvariant() + "\"");
                    var ddl = new List<Tok> { new Tok(TK.Word, "CREATE"), new Tok(TK.Word, "TABLE"), new Tok(TK.Word, temp) };
                    ddl.AddRange(t.Skip(ts + 1).Take(b - ts - 1));
                    Execute(new Rewriter(v => Bind(v, sc, new List<NpgsqlParameter>())).Statement(ddl), new List<NpgsqlParameter>(), 0, false);
                    sc.Vars[name] = new Var { Type = "table" };
                    continue;
                }
                if (ts < b && t[ts].Is("cursor")) throw new SqlError(102, "DECLARE CURSOR is not carried by the stand-in.");
                int eq = ts;
                while (eq < b && !(t[eq].K == TK.Op && t[eq].T == "=")) eq++;
                var type = Rewriter.MapType(t, ts, eq, false);
                object val = null;
                if (eq < b) val = Eval(t.Skip(eq + 1).Take(b - eq - 1).ToList(), sc, type);
                sc.Vars[name] = new Var { Value = val, Type = type };
            }
        }

        void SetVar(List<Tok> t, Scope sc)
        {
            var name = t[1].T;
            if (!sc.Vars.TryGetValue(name, out var v)) throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".");
            var op = t[2].T;
            var expr = t.Skip(3).ToList();
            if (op.Length == 2)
            {
                expr.Insert(0, new Tok(TK.LP, "("));
                expr.Add(new Tok(TK.RP, ")"));
                expr.Insert(0, new Tok(TK.Op, op.Substring(0, 1)));
                expr.Insert(0, t[1]);
            }
            v.Value = Eval(expr, sc, v.Type);
        }

        static bool IsAssignSelect(List<Tok> t)
        {
            for (int i = 1; i + 1 < t.Count && i < 6; i++)
            {
                if (t[i].K == TK.Var && t[i + 1].K == TK.Op && t[i + 1].T == "=") return true;
            }
            return false;
        }

        // SELECT @a = x, @b = y FROM ..: the last row's values go into the variables.
        void SelectAssign(List<Tok> t, Scope sc)
        {
            int end = t.Count;
            foreach (var w in new[] { "from", "where", "group", "order", "having", "union" })
            {
                int p = Rewriter.FindWord(t, 1, t.Count, w);
                if (p > 0 && p < end) end = p;
            }
            var targets = new List<Var>();
            var list = new List<Tok> { t[0] };
            foreach (var (a, b) in Rewriter.SplitCommas(t, 1, end))
            {
                int v = a;
                while (v < b && !(t[v].K == TK.Var && v + 1 < b && t[v + 1].T == "=")) v++;
                if (v == b) throw new SqlError(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
                if (!sc.Vars.TryGetValue(t[v].T, out var target)) throw new SqlError(137, "Must declare the scalar variable \"" + t[v].T + "\".");
                if (list.Count > 1) list.Add(new Tok(TK.Comma, ","));
                list.AddRange(t.Skip(a).Take(v - a));
                list.Add(new Tok(TK.Word, "CAST"));
                list.Add(new Tok(TK.LP, "("));
                list.AddRange(t.Skip(v + 2).Take(b - v - 2));
                list.Add(new Tok(TK.Word, "AS"));
                list.AddRange(Lexer.Lex(target.Type));
                list.Add(new Tok(TK.RP, ")"));
                targets.Add(target);
            }
            list.AddRange(t.Skip(end));
            var ps = new List<NpgsqlParameter>();
            var sql = new Rewriter(x => Bind(x, sc, ps)).Statement(list);
            var rows = Execute(sql, ps, 0, false);
            if (rows.Count > 0)
            {
                var last = rows[rows.Count - 1];
                for (int i = 0; i < targets.Count; i++) targets[i].Value = Normalize(last[i]);
            }
        }

        // ---- procedures ----

        void EnsureProcTable()
        {
            Simple("CREATE TABLE IF NOT EXISTS tsql_procs (name text PRIMARY KEY, source text NOT NULL)");
        }

        static string ProcName(List<Tok> t, ref int i)
        {
            var name = t[i].T;
            // Only the last dotted part is kept, so dbo.p and other.p name the same procedure,
            // whereas SQL Server keeps procedures of different schemas apart.
            while (i + 2 < t.Count && t[i + 1].K == TK.Dot)
            {
                name = t[i + 2].T;
                i += 2;
            }
            i++;
            return name.ToLowerInvariant();
        }

        void StoreProc(List<Tok> t, bool create)
        {
            int i = 0;
            var name = ProcName(t, ref i);
            var src = EmitTsql(t.Skip(i).ToList());
            var ps = new List<NpgsqlParameter>
            {
                new NpgsqlParameter { Value = name }, new NpgsqlParameter { Value = src }
            };
            if (create && LoadProc(name) != null) throw new SqlError(2714, "There is already an object named '" + name + "' in the database.");
            Execute("INSERT INTO tsql_procs (name, source) VALUES ($1, $2) ON CONFLICT (name) DO UPDATE SET source = EXCLUDED.source", ps, 0, false);
        }

        string LoadProc(string name)
        {
            EnsureProcTable();
            var rows = Execute("SELECT source FROM tsql_procs WHERE name = $1", new List<NpgsqlParameter> { new NpgsqlParameter { Value = name } }, 0, false);
            return rows.Count > 0 ? (string)rows[0][0] : null;
        }

        static string EmitTsql(List<Tok> t)
        {
            return string.Join(" ", t.Select(x => x.K == TK.Str ? "N'" + x.T.Replace("'", "''") + "'"
                : x.K == TK.Quoted ? "[" + x.T.Replace("]", "]]") + "]" : x.K == TK.Bin ? "0x" + x.T : x.T));
        }

        public sealed class Arg
        {
            public string Name;
            public object Value;
            public string Type;
            public bool Output;
            public bool Default;
            public List<Tok> Expr;
            public Var Target;
        }

        // EXEC [@r =] name args, starting at t[i].
        void ExecStatement(List<Tok> t, int i, Scope sc)
        {
            Var retTarget = null;
            // When @r was never declared, the return status is dropped without an error, unlike
            // SQL Server, which fails with error 137.
            if (t[i].K == TK.Var && i + 1 < t.Count && t[i + 1].T == "=")
            {
                sc.Vars.TryGetValue(t[i].T, out retTarget);
                i += 2;
            }
            if (t[i].K == TK.LP || t[i].K == TK.Str || t[i].K == TK.Var)
            {
                var text = Eval(t.Skip(i).ToList(), sc, "text")?.ToString() ?? "";
                RunBatch(text, new Scope());
                return;
            }
            var name = ProcName(t, ref i);
            var args = new List<Arg>();
            if (i < t.Count)
            {
                foreach (var (a, b) in Rewriter.SplitCommas(t, i, t.Count))
                {
                    var arg = new Arg();
                    int s = a, e = b;
                    if (t[s].K == TK.Var && s + 1 < e && t[s + 1].T == "=")
                    {
                        arg.Name = t[s].T;
                        s += 2;
                    }
                    if (e - 1 > s && (t[e - 1].Is("output") || t[e - 1].Is("out")))
                    {
                        arg.Output = true;
                        e--;
                    }
                    if (e - s == 1 && t[s].Is("default")) arg.Default = true;
                    else if (e - s == 1 && t[s].K == TK.Var && sc.Vars.TryGetValue(t[s].T, out var v))
                    {
                        arg.Value = v.Value;
                        arg.Type = v.Type;
                        if (arg.Output) arg.Target = v;
                    }
                    else arg.Expr = t.Skip(s).Take(e - s).ToList();
                    args.Add(arg);
                }
            }
            if (name == "sp_executesql")
            {
                ExecuteSql(args, sc);
                return;
            }
            // These system procedures are accepted and do nothing, and @r keeps its old value. SQL
            // Server would change the configuration, logins, users or extended properties.
            if (IgnoredProcs.Contains(name)) return;
            foreach (var a in args.Where(a => a.Expr != null))
            {
                a.Value = Eval(a.Expr, sc, null);
                a.Expr = null;
            }
            int status = CallProc(name, args, out _);
            if (retTarget != null) retTarget.Value = status;
            foreach (var a in args.Where(a => a.Target != null)) a.Target.Value = a.Value;
        }

        // EXEC sp_executesql N'stmt', N'@a int, ...', @a = 1, ...
        void ExecuteSql(List<Arg> args, Scope sc)
        {
            foreach (var a in args.Where(a => a.Expr != null))
            {
                a.Value = Eval(a.Expr, sc, null);
            }
            var inner = new Scope();
            if (args.Count > 1 && args[1].Value is string decl && decl.Trim().Length > 0)
            {
                var dt = Lexer.Lex(decl);
                var pos = 2;
                foreach (var (a, b) in Rewriter.SplitCommas(dt, 0, dt.Count))
                {
                    int e = b;
                    if (dt[e - 1].Is("output") || dt[e - 1].Is("out")) e--;
                    var pname = dt[a].T;
                    // A declared parameter with no matching argument gets NULL here, where SQL
                    // Server raises an error that it was not supplied. Values the batch leaves in
                    // OUTPUT parameters are also not copied back to the caller's variables, as SQL
                    // Server would do.
                    var given = args.Skip(2).FirstOrDefault(x => string.Equals(x.Name, pname, StringComparison.OrdinalIgnoreCase))
                        ?? (pos < args.Count && args[pos].Name == null ? args[pos] : null);
                    pos++;
                    inner.Vars[pname] = new Var { Value = given?.Value, Type = Rewriter.MapType(dt, a + 1, e, false) };
                }
            }
            RunBatch(args[0].Value?.ToString() ?? "", inner);
        }

        // Runs a stored procedure; returns its return status and fills output arguments' values.
        public int CallProc(string name, List<Arg> args, out List<(Arg, string)> outputs)
        {
            outputs = new List<(Arg, string)>();
            if (name.StartsWith("sp_") && IgnoredProcs.Contains(name)) return 0;
            var src = LoadProc(name);
            if (src == null) throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
            var t = Lexer.Lex(src);
            int asAt = Rewriter.FindWord(t, 0, t.Count, "as");
            if (asAt < 0) throw new SqlError(102, "Incorrect syntax in procedure '" + name + "'.");
            int ps = 0, pe = asAt;
            int with = Rewriter.FindWord(t, 0, asAt, "with");
            if (with >= 0) pe = with;
            if (ps < pe && t[ps].K == TK.LP && Rewriter.Match(t, ps) == pe - 1) { ps++; pe--; }
            var decls = Params(t, ps, pe);
            var sc = new Scope();
            var values = new List<NpgsqlParameter>();
            var selects = new List<string>();
            var defScope = new Scope();
            var bound = new List<Arg>();
            for (int k = 0; k < decls.Count; k++)
            {
                var d = decls[k];
                var arg = args.FirstOrDefault(a => string.Equals(a.Name, d.name, StringComparison.OrdinalIgnoreCase))
                    ?? (k < args.Count && args[k].Name == null ? args[k] : null);
                bound.Add(arg);
                if (arg != null && !arg.Default)
                {
                    values.Add(ToParam(new Var { Value = arg.Value, Type = arg.Type }));
                    selects.Add("CAST($" + values.Count + " AS " + d.type + ")");
                }
                else if (d.def != null)
                {
                    var rw = new Rewriter(v => Bind(v, defScope, values));
                    selects.Add("CAST(" + Lexer.Emit(rw.Seq(d.def, 0, d.def.Count)) + " AS " + d.type + ")");
                }
                else if (d.output)
                {
                    selects.Add("CAST(NULL AS " + d.type + ")");
                }
                else
                {
                    throw new SqlError(201, "Procedure or function '" + name + "' expects parameter '" + d.name + "', which was not supplied.");
                }
            }
            if (selects.Count > 0)
            {
                var row = Execute("SELECT " + string.Join(", ", selects), values, 0, false)[0];
                for (int k = 0; k < decls.Count; k++) sc.Vars[decls[k].name] = new Var { Value = Normalize(row[k]), Type = decls[k].type };
            }
            depth++;
            bool savedNoCount = NoCount;
            try
            {
                foreach (var s in Parse(t.Skip(asAt + 1).ToList()))
                {
                    Run(s, sc);
                    if (sc.Returned) break;
                }
            }
            finally
            {
                depth--;
                NoCount = savedNoCount;
            }
            for (int k = 0; k < decls.Count; k++)
            {
                if (decls[k].output && bound[k] != null && bound[k].Output)
                {
                    bound[k].Value = sc.Vars[decls[k].name].Value;
                    outputs.Add((bound[k], decls[k].type));
                }
            }
            return sc.ReturnStatus;
        }

        // Parameter declarations @p [AS] type [VARYING] [= default] [OUT|OUTPUT] [READONLY] in t[ps, pe).
        static List<(string name, string type, List<Tok> def, bool output)> Params(List<Tok> t, int ps, int pe)
        {
            var decls = new List<(string name, string type, List<Tok> def, bool output)>();
            if (pe > ps)
            {
                foreach (var (a, b) in Rewriter.SplitCommas(t, ps, pe))
                {
                    int e = b;
                    bool output = false;
                    while (e > a + 1 && (t[e - 1].Is("output") || t[e - 1].Is("out") || t[e - 1].Is("readonly")))
                    {
                        output |= !t[e - 1].Is("readonly");
                        e--;
                    }
                    int ts = a + 1;
                    if (t[ts].Is("as")) ts++;
                    int eq = ts;
                    while (eq < e && !(t[eq].K == TK.Op && t[eq].T == "=")) eq++;
                    int te = eq;
                    if (te > ts && t[te - 1].Is("varying")) te--;
                    decls.Add((t[a].T, Rewriter.MapType(t, ts, te, false), eq < e ? t.Skip(eq + 1).Take(e - eq - 1).ToList() : null, output));
                }
            }
            return decls;
        }

        // ---- transactions ----

        public byte[] Descriptor => BitConverter.GetBytes(TxId);

        public void BeginTx()
        {
            // A BEGIN TRANSACTION inside a transaction does nothing, so the first COMMIT ends the
            // whole transaction. In SQL Server a nested BEGIN raises @@TRANCOUNT and each COMMIT
            // lowers it by one.
            if (InTx) return;
            Simple("BEGIN");
            InTx = true;
            TxId = System.Threading.Interlocked.Increment(ref txCounter);
            Out.EnvChangeBytes(8, Descriptor, new byte[0]);
        }

        public void CommitTx()
        {
            if (!InTx) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            var old = Descriptor;
            InTx = false;
            Simple("COMMIT");
            Out.EnvChangeBytes(9, new byte[0], old);
        }

        public void RollbackTx()
        {
            if (!InTx) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            var old = Descriptor;
            InTx = false;
            Simple("ROLLBACK");
            Out.EnvChangeBytes(10, new byte[0], old);
        }
    }
}
