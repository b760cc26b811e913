// Stand-in for SQL Server: one SQL Server database is one PostgreSQL database, created with the prelude on first use.
using System.Collections.Generic;
using Npgsql;

namespace SqlServerStandIn
{
    static class Databases
    {
        public static string PgConnection = "Host=127.0.0.1;Port=5432;Username=postgres;Password=postgres";
        static readonly HashSet<string> ready = new HashSet<string>();
        static readonly object gate = new object();

        static string ConnectionFor(string db)
        {
            var b = new NpgsqlConnectionStringBuilder(PgConnection) { Database = db, Enlist = false, IncludeErrorDetail = true };
            return b.ConnectionString;
        }

        public static string PgName(string db) => string.IsNullOrEmpty(db) ? "master" : db.ToLowerInvariant();

        public static NpgsqlConnection Open(string db)
        {
            db = PgName(db);
            lock (gate)
            {
                // A database that does not exist is created here on its first open, unlike SQL
                // Server, which refuses a login to an unknown database. Names are lowercased
                // first, so Shop and shop open one database.
                if (!ready.Contains(db))
                {
                    Prepare(db);
                    ready.Add(db);
                }
            }
            var c = new NpgsqlConnection(ConnectionFor(db));
            c.Open();
            return c;
        }

        static void Prepare(string db)
        {
            using (var admin = new NpgsqlConnection(ConnectionFor("postgres")))
            {
                admin.Open();
                using var check = new NpgsqlCommand("SELECT 1 FROM pg_database WHERE datname = $1", admin);
                check.Parameters.Add(new NpgsqlParameter { Value = db });
                if (check.ExecuteScalar() == null)
                {
                    var q = "\"" + db.Replace("\"", "\"\"") + "\"";
                    // ICU ordering sorts as SQL Server's case-insensitive collations do (a A ă b B); equality stays exact.
                    try
                    {
                        try
                        {
                            Run(admin, "CREATE DATABASE " + q + " TEMPLATE template0 ENCODING 'UTF8' LOCALE_PROVIDER icu ICU_LOCALE 'und' LOCALE 'C.UTF-8'");
                        }
                        catch (PostgresException e) when (e.SqlState != "42P04")
                        {
                            Run(admin, "CREATE DATABASE " + q + " TEMPLATE template0 ENCODING 'UTF8'");
                        }
                        Run(admin, "ALTER DATABASE " + q + " SET search_path = public, pg_catalog");
                        Run(admin, "ALTER DATABASE " + q + " SET datestyle = 'ISO, MDY'");
                        Run(admin, "ALTER DATABASE " + q + " SET lc_messages = 'C'");
                    }
                    catch (PostgresException e) when (e.SqlState == "42P04")
                    {
                        // Another process created it at the same time.
                    }
                }
            }
            using var c = new NpgsqlConnection(ConnectionFor(db));
            c.Open();
            using var has = new NpgsqlCommand("SELECT to_regproc('public." + Prelude.Marker + "') IS NOT NULL", c);
            if (!(bool)has.ExecuteScalar())
            {
                Run(c, Prelude.Sql);
            }
        }

        static void Run(NpgsqlConnection c, string sql)
        {
            using var cmd = new NpgsqlCommand(sql, c);
            cmd.ExecuteNonQuery();
        }
    }
}
