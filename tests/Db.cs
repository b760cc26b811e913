namespace Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;
    using DataAccess;
    using DevExpress.XtraEditors;
    using Xunit;

    /// <summary>Databases of the tests on the running SQL Server stand-in (127.0.0.1).</summary>
    public static class Db
    {
        public const string Server = "127.0.0.1";

        public static string Root
        {
            get { return Path.GetFullPath(Path.Combine(Application.StartupPath, "..", "..", "..")); }
        }

        /// <summary>Saves the connection to database through frmSettings' "check connection", as a user does.</summary>
        public static void Connect(string database)
        {
            using (frmSettings form = new frmSettings())
            {
                Ui.Field<TextEdit>(form, "tb_server").Text = Server;
                Ui.Field<TextEdit>(form, "tb_table").Text = database;
                Ui.Field<TextEdit>(form, "tb_userName").Text = "sa";
                Ui.Field<TextEdit>(form, "tb_password").Text = "sa";
                form.Show();
                Assert.Equal(new[] { "موفق" }, Ui.Answering(() => Ui.Field<SimpleButton>(form, "tbn_test").PerformClick()));
            }
        }

        /// <summary>A database name of its own for this run, so that reruns start empty.</summary>
        public static string Fresh(string prefix)
        {
            return prefix + "_" + DateTime.Now.ToString("MMddHHmmssfff");
        }

        /// <summary>Loads T-SQL scripts (paths from the repository root) into a new database through the stand-in.</summary>
        public static void Load(string database, params string[] scripts)
        {
            string dll = Path.Combine(Root, "stubs", "SqlServer", "bin", "Release", "net10.0", "SqlServer.dll");
            foreach (string script in scripts)
            {
                Process process = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" --load " + database + " \"" + Path.Combine(Root, script) + "\"") { UseShellExecute = false });
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }
    }
}
