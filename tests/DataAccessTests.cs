/*
 * Checks the database settings window against the common data class. frmSettings builds a
 * connection string from its server, database, user and password boxes, and a successful
 * check-connection click saves it. A new common then connects with exactly that string to run
 * queries, fill tables and write changes back. Both classes share the ui collection, and the
 * assembly turns off parallel test runs.
 */
namespace Tests
{
    using System.IO;
    using System.Windows.Forms;
    using DataAccess;
    using DevExpress.XtraEditors;
    using Xunit;

    [Collection("ui")]
    public class DataAccessTests
    {
        /// <summary>
        /// Fills the boxes of a new frmSettings without showing it; tests that click its buttons
        /// call Show first.
        /// </summary>
        private static frmSettings Settings(string server, string database, string user, string password)
        {
            frmSettings form = new frmSettings();
            Ui.Field<TextEdit>(form, "tb_server").Text = server;
            Ui.Field<TextEdit>(form, "tb_table").Text = database;
            Ui.Field<TextEdit>(form, "tb_userName").Text = user;
            Ui.Field<TextEdit>(form, "tb_password").Text = password;
            return form;
        }

        [Fact]
        public void ConnectionStringComesFromTheBoxesWithoutBlankUserOrPassword()
        {
            // Padded values come out trimmed: " srv " and " p " give Server=srv and Pwd=p.
            using (frmSettings form = Settings(" srv ", "db", "u", " p "))
            {
                Assert.Equal("Server=srv;Database=db;Uid=u;Pwd=p", Ui.Call(form, "test"));
            }
            // A blank user and an empty password drop the Uid and Pwd parts entirely rather than
            // writing them empty.
            using (frmSettings form = Settings("srv", "db", " ", ""))
            {
                Assert.Equal("Server=srv;Database=db", Ui.Call(form, "test"));
            }
        }

        [Fact]
        public void CheckConnectionToNoServerWritesNothing()
        {
            // Deleting the settings file first means its absence afterwards shows that the failed
            // check wrote nothing.
            string file = Path.Combine(Application.StartupPath, "db_data.NS");
            File.Delete(file);
            // The server is written as server,port and names port 1 on the local machine, where
            // the test expects nothing to answer.
            using (frmSettings form = Settings("127.0.0.1,1", "none", "sa", "x"))
            {
                form.Show();
                var captions = Ui.Answering(() => Ui.Field<SimpleButton>(form, "tbn_test").PerformClick());
                Assert.Equal(new[] { "عدم موفقيت" }, captions);
            }
            Assert.False(File.Exists(file));
        }
    }
}

namespace Tests
{
    using System;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using DataAccess;
    using DevExpress.XtraEditors;
    using Xunit;

    [Collection("ui")]
    public class CommonTests
    {
        [Fact]
        public void CheckConnectionWritesWhatCommonReads()
        {
            string database = Db.Fresh("dataaccess");
            using (frmSettings form = new frmSettings())
            {
                Ui.Field<TextEdit>(form, "tb_server").Text = Db.Server;
                Ui.Field<TextEdit>(form, "tb_table").Text = database;
                Ui.Field<TextEdit>(form, "tb_userName").Text = "sa";
                form.Show();
                Assert.Equal(new[] { "موفق" }, Ui.Answering(() => Ui.Field<SimpleButton>(form, "tbn_test").PerformClick()));
                // A successful check leaves DialogResult OK, and common's string equals the one
                // test() builds. No password is typed here, so that string has no Pwd part.
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(Ui.Call(form, "test"), new common().connectionString);
            }
            Assert.Equal(1, new common().getObject("SELECT 1"));
        }

        [Fact]
        public void CommonReadsAndWritesThroughTheServer()
        {
            Db.Connect(Db.Fresh("common"));
            common db = new common();
            db.executeNonQuery("CREATE TABLE [hang] (id int IDENTITY(1,1) PRIMARY KEY, ten nvarchar(50), gia money)", false);
            // The 1=0 filter returns only the schema, giving an empty table to add rows to.
            DataTable table = db.getDataTable("select * from hang where 1=0");
            table.Rows.Add(DBNull.Value, "Bút", 1500m);
            table.Rows.Add(DBNull.Value, "Vở", 7000m);
            DataTable changes = table.GetChanges();
            Assert.True(db.UpdateDataset(ref changes, "select * from hang where 1=0"));
            // The changes table is passed by ref and gets the server's identity values back, so
            // the second inserted row reads id 2.
            Assert.Equal(2, changes.Rows[1]["id"]);

            table = db.getDataTable("select * from hang order by id");
            table.Rows[0]["gia"] = 2000m;
            table.Rows[1].Delete();
            changes = table.GetChanges();
            // This call passes the bare table name instead of a select. It writes the first row's
            // new price and deletes the second row.
            Assert.True(db.UpdateDataset(ref changes, "hang"));

            DataSet ds = db.getDataSet("select ten, gia from hang; select count(*) as n from hang");
            Assert.Equal(2, ds.Tables.Count);
            Assert.Equal("Bút", ds.Tables[0].Rows[0]["ten"]);
            Assert.Equal(2000m, ds.Tables[0].Rows[0]["gia"]);
            Assert.Equal(1, ds.Tables[1].Rows[0]["n"]);
            Assert.True(db.delete("hang", 1));
            Assert.Equal(0, db.getObject("select count(*) from hang"));
            // A query on a table that does not exist returns null instead of throwing.
            Assert.Null(db.getDataTable("select * from khong_co"));
            Assert.True(Math.Abs((db.GetServerDateTime() - DateTime.Now).TotalMinutes) < 5);
        }
    }
}
