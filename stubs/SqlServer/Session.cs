// Stand-in for SQL Server: one client connection: pre-login, login, SQL batches, RPC calls and transaction requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Npgsql;

namespace SqlServerStandIn
{
    /// <summary>
    /// Answers client messages one at a time on one thread and runs the SQL against PostgreSQL
    /// through Npgsql, where SQL Server uses its own engine.
    /// </summary>
    sealed class Session
    {
        readonly TcpClient client;
        TdsStream io;
        readonly Engine eng = new Engine();
        string database;

        public Session(TcpClient c)
        {
            client = c;
        }

        public void Run()
        {
            try
            {
                io = new TdsStream(client.GetStream());
                while (true)
                {
                    var data = io.ReadMessage(out var type, out var status);
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: Login(data); break;
                        case 0x01: Request(status, false, () => Batch(data)); break;
                        case 0x03: Request(status, true, () => Rpc(data)); break;
                        case 0x0E: Request(status, false, () => Transaction(data)); break;
                        // An attention is read only after the previous request has finished, so
                        // nothing is cancelled; the stub just replies DONE with the attention bit,
                        // where SQL Server stops the running request.
                        case 0x06:
                            var w = new TokenWriter();
                            w.Done(0xFD, 0x20, 0, 0);
                            io.WriteMessage(0x04, w.Buf.ToArray());
                            break;
                        default:
                            throw new IOException("Unknown TDS message type " + type);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is EndOfStreamException || e is SocketException || e is ObjectDisposedException)
            {
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("session: " + e);
            }
            finally
            {
                eng.Pg?.Dispose();
                client.Dispose();
            }
        }

        void PreLogin()
        {
            // VERSION, ENCRYPTION = not supported, INSTOPT, THREADID, MARS = off.
            var opts = new (int token, byte[] data)[]
            {
                (0, new byte[] { 12, 0, 0x10, 0x00, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[0]), (4, new byte[] { 0 })
            };
            var ms = new MemoryStream();
            int off = opts.Length * 5 + 1;
            foreach (var (token, d) in opts)
            {
                ms.WriteByte((byte)token);
                ms.WriteByte((byte)(off >> 8));
                ms.WriteByte((byte)off);
                ms.WriteByte((byte)(d.Length >> 8));
                ms.WriteByte((byte)d.Length);
                off += d.Length;
            }
            ms.WriteByte(0xFF);
            foreach (var (_, d) in opts) ms.Write(d, 0, d.Length);
            io.WriteMessage(0x04, ms.ToArray());
        }

        void Login(byte[] d)
        {
            // The user name and password in the login record are never read, so any login succeeds
            // once the database opens; SQL Server checks them and fails with error 18456.
            int packetSize = BitConverter.ToInt32(d, 8);
            string Str(int at) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, at), BitConverter.ToUInt16(d, at + 2) * 2);
            database = Str(68);
            if (database.Length == 0) database = "master";
            var w = new TokenWriter();
            try
            {
                eng.Pg = Databases.Open(database);
                eng.Db = Databases.PgName(database);
            }
            catch (Exception e)
            {
                w.Message(true, 4060, 11, "Cannot open database \"" + database + "\" requested by the login: " + e.Message, "", 1);
                w.Done(0xFD, 0x02, 0, 0);
                io.WriteMessage(0x04, w.Buf.ToArray());
                throw new IOException("login failed");
            }
            if (packetSize < 512 || packetSize > 32767) packetSize = 8000;
            w.EnvChange(1, database, "master");
            w.CollationEnv();
            w.EnvChange(2, "us_english", "");
            w.LoginAck();
            w.EnvChange(4, packetSize.ToString(), "4096");
            w.Done(0xFD, 0, 0, 0);
            io.WriteMessage(0x04, w.Buf.ToArray());
            io.PacketSize = packetSize;
        }

        void Request(byte status, bool rpc, Action body)
        {
            eng.Out = new TokenWriter();
            if ((status & 0x08) != 0) Reset();
            try
            {
                body();
                if (!rpc) eng.Out.Done(0xFD, 0, 0, 0);
            }
            catch (Exception e)
            {
                if (!(e is SqlError || e is PostgresException)) Console.Error.WriteLine("request: " + e);
                WriteError(eng.Out, e);
                eng.Out.Done(rpc ? 0xFE : 0xFD, 0x02, 0, 0);
            }
            io.WriteMessage(0x04, eng.Out.Buf.ToArray());
        }

        public static int ErrorNumber(Exception e)
        {
            if (e is SqlError s) return s.Number;
            // Only the PostgreSQL states listed map to SQL Server numbers; other states and other
            // exceptions all give 50000, not the number SQL Server would report.
            if (!(e is PostgresException p)) return 50000;
            switch (p.SqlState)
            {
                case "23505": return 2627;
                case "23503": return 547;
                case "23502": return 515;
                case "22001": return 8152;
                case "22012": return 8134;
                case "42P01": return 208;
                case "42703": return 207;
                case "42601": return 102;
                case "42P07": return 2714;
                case "40P01": return 1205;
                default: return 50000;
            }
        }

        static void WriteError(TokenWriter w, Exception e)
        {
            var msg = e is PostgresException p ? p.MessageText + (p.Detail != null ? " (" + p.Detail + ")" : "") : e.Message;
            // Severity is always 16 and state and line always 1, where SQL Server reports the real
            // ones.
            w.Message(true, ErrorNumber(e), 16, msg, "", 1);
        }

        void Reset()
        {
            if (eng.InTx)
            {
                eng.InTx = false;
                Simple("ROLLBACK");
            }
            Simple("DISCARD TEMP");
            eng.NoCount = false;
            eng.FmtOnly = false;
        }

        void Simple(string sql)
        {
            using var cmd = new NpgsqlCommand(sql, eng.Pg);
            cmd.ExecuteNonQuery();
        }

        void Batch(byte[] d)
        {
            var r = new TdsReader(d);
            r.SkipAllHeaders();
            var text = Encoding.Unicode.GetString(d, r.Pos, d.Length - r.Pos);
            if (Program.Verbose) Console.Error.WriteLine("batch> " + text);
            eng.RunBatch(text, new Scope());
        }

        void Rpc(byte[] d)
        {
            var r = new TdsReader(d);
            r.SkipAllHeaders();
            while (!r.Eof)
            {
                int nameLen = r.U16();
                int procId = 0;
                string proc = null;
                if (nameLen == 0xFFFF) procId = r.U16();
                else proc = r.Ucs2(nameLen);
                r.U16();
                var args = new List<Engine.Arg>();
                while (!r.Eof)
                {
                    int peek = d[r.Pos];
                    if (peek == 0x80 || peek == 0xFF)
                    {
                        r.Pos++;
                        break;
                    }
                    var name = r.BVarChar();
                    int st = r.U8();
                    var v = r.TypedValue(out var pgType);
                    args.Add(new Engine.Arg { Name = name.Length == 0 ? null : name, Value = v, Type = pgType, Output = (st & 1) != 0 });
                }
                Call(procId, proc, args);
            }
        }

        void Call(int procId, string proc, List<Engine.Arg> args)
        {
            var name = (proc ?? "").ToLowerInvariant();
            int dot = name.LastIndexOf('.');
            if (dot >= 0) name = name.Substring(dot + 1);
            name = name.Trim('[', ']');
            if (Program.Verbose) Console.Error.WriteLine("rpc> " + (proc ?? procId.ToString()) + " " + string.Join(", ", args.Select(a => a.Name + "=" + a.Value)));
            int status = 0;
            var outputs = new List<(Engine.Arg, string)>();
            // Only procedure id 10 is handled by number; other numbered system procedures, such as
            // sp_prepare, reach CallProc with an empty name.
            if (procId == 10 || name == "sp_executesql")
            {
                outputs = ExecuteSql(args[0].Value as string, args.Count > 1 ? args[1].Value as string : null, args.Skip(2).ToList());
            }
            else
            {
                status = eng.CallProc(name, args, out outputs);
            }
            eng.Out.ReturnStatus(status);
            int ordinal = 0;
            foreach (var (a, type) in outputs)
            {
                WriteReturnValue(ordinal++, a, type);
            }
            eng.Out.Done(0xFE, 0, 0xE0, 0);
        }

        List<(Engine.Arg, string)> ExecuteSql(string stmt, string decl, List<Engine.Arg> values)
        {
            var sc = new Scope();
            var outs = new List<(Engine.Arg, string, string)>();
            if (!string.IsNullOrWhiteSpace(decl))
            {
                var dt = Lexer.Lex(decl);
                int pos = 0;
                foreach (var (a, b) in Rewriter.SplitCommas(dt, 0, dt.Count))
                {
                    int e = b;
                    bool output = false;
                    if (dt[e - 1].Is("output") || dt[e - 1].Is("out"))
                    {
                        e--;
                        output = true;
                    }
                    var pname = dt[a].T;
                    var type = Rewriter.MapType(dt, a + 1, e, false);
                    var given = values.FirstOrDefault(x => string.Equals(x.Name, pname, StringComparison.OrdinalIgnoreCase))
                        ?? (pos < values.Count && values[pos].Name == null ? values[pos] : null);
                    pos++;
                    sc.Vars[pname] = new Var { Value = given?.Value, Type = given?.Type ?? type };
                    if (output && given != null && given.Output) outs.Add((given, pname, type));
                }
            }
            if (Program.Verbose) Console.Error.WriteLine("sql> " + stmt);
            eng.RunInProc(stmt ?? "", sc);
            var r = new List<(Engine.Arg, string)>();
            foreach (var (arg, pname, type) in outs)
            {
                arg.Value = sc.Vars[pname].Value;
                r.Add((arg, type));
            }
            return r;
        }

        void WriteReturnValue(int ordinal, Engine.Arg a, string type)
        {
            var w = eng.Out;
            var col = new Column { Name = a.Name ?? "", Kind = KindOf(a.Value, type) };
            if (col.Kind == Kind.Decimal && a.Value is decimal dv) col.Scale = (byte)dv.Scale;
            w.U8(0xAC);
            w.U16(ordinal);
            w.BVarChar(col.Name);
            w.U8(0x01);
            w.U32(0);
            w.U16(0x0009);
            w.TypeInfo(col);
            w.Value(col, a.Value);
        }

        static Kind KindOf(object v, string type)
        {
            switch (v)
            {
                // Short values, which TypedValue gives for bit, tinyint and smallint, go back as
                // bit, so an output of 5 returns 1; SQL Server keeps the declared type.
                case short _: return Kind.Bit;
                case int _: return Kind.Int4;
                case long _: return Kind.Int8;
                case decimal _: return Kind.Decimal;
                case double _: return Kind.Float;
                case float _: return Kind.Real;
                case DateTime _: return Kind.DateTime;
                case Guid _: return Kind.Guid;
                case byte[] _: return Kind.VarBinary;
                case bool _: return Kind.Bit;
            }
            var t = type ?? "";
            if (v == null)
            {
                if (t == "int") return Kind.Int4;
                if (t == "bigint") return Kind.Int8;
                if (t == "int2") return Kind.Bit;
                if (t.StartsWith("numeric")) return Kind.Decimal;
                if (t.StartsWith("double")) return Kind.Float;
                if (t.StartsWith("timestamp") || t == "date") return Kind.DateTime;
                if (t == "uuid") return Kind.Guid;
                if (t == "bytea") return Kind.VarBinary;
            }
            return Kind.NVarChar;
        }

        void Transaction(byte[] d)
        {
            var r = new TdsReader(d);
            r.SkipAllHeaders();
            int type = r.U16();
            switch (type)
            {
                case 5:
                    // The isolation level byte is skipped, where SQL Server applies it to the new
                    // transaction.
                    r.U8();
                    eng.BeginTx();
                    break;
                case 7:
                case 8:
                {
                    r.BVarChar();
                    int flags = r.Eof ? 0 : r.U8();
                    if (type == 7) eng.CommitTx();
                    else eng.RollbackTx();
                    if ((flags & 1) != 0) eng.BeginTx();
                    break;
                }
                default:
                    // Every other request type, save points included, fails here, though SQL
                    // Server supports them.
                    throw new SqlError(8509, "Distributed transactions are not supported by the stand-in.");
            }
        }
    }
}
