// Stand-in for SQL Server: a TDS server on 127.0.0.1 that runs T-SQL on PostgreSQL through Npgsql.
//
// Usage:
//   dotnet SqlServer.dll [--port 1433] [--pg "Host=127.0.0.1;Port=5432;Username=postgres;Password=postgres"] [--verbose]
//       serves on 127.0.0.1:port until stopped.
//   dotnet SqlServer.dll [--pg ...] --load DATABASE FILE.sql
//       runs the T-SQL script (batches split on lines that are just GO) in DATABASE, then exits;
//       the exit code is 1 when a batch failed (every batch is tried).
// The PostgreSQL connection defaults to the environment variable PGSTANDIN, else the string above.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        public static bool Verbose;

        static int Main(string[] args)
        {
            int port = 1433;
            string loadDb = null, loadFile = null;
            var env = Environment.GetEnvironmentVariable("PGSTANDIN");
            if (!string.IsNullOrEmpty(env)) Databases.PgConnection = env;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--pg": Databases.PgConnection = args[++i]; break;
                    case "--verbose": Verbose = true; break;
                    case "--load": loadDb = args[++i]; loadFile = args[++i]; break;
                    default:
                        Console.Error.WriteLine("usage: SqlServer [--port N] [--pg CONNECTION] [--verbose] [--load DATABASE FILE]");
                        return 2;
                }
            }
            if (loadDb != null) return Load(loadDb, loadFile);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                var c = listener.AcceptTcpClient();
                c.NoDelay = true;
                new Thread(new Session(c).Run) { IsBackground = true }.Start();
            }
        }

        static int Load(string db, string file)
        {
            var text = File.ReadAllText(file);
            var batches = Regex.Split(text, @"^[ \t]*GO[ \t]*(?:\d+[ \t]*)?\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            var eng = new Engine { Pg = Databases.Open(db), Db = Databases.PgName(db), Out = new TokenWriter() };
            int failed = 0, run = 0;
            foreach (var b in batches)
            {
                if (b.Trim().Length == 0) continue;
                run++;
                try
                {
                    eng.Out = new TokenWriter();
                    eng.RunBatch(b, new Scope());
                }
                catch (Exception e)
                {
                    failed++;
                    var msg = e is Npgsql.PostgresException p ? p.MessageText : e.Message;
                    if (Verbose) Console.Error.WriteLine(e);
                    Console.Error.WriteLine("batch " + run + " failed: " + msg + "\n    " + b.Trim().Split('\n')[0].Trim());
                    if (eng.InTx)
                    {
                        eng.RollbackTx();
                    }
                }
            }
            eng.ResyncIdentity(null);
            Console.WriteLine("loaded " + file + " into " + Databases.PgName(db) + ": " + run + " batches, " + failed + " failed");
            return failed == 0 ? 0 : 1;
        }
    }
}
