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
            using (frmSettings form = Settings(" srv ", "db", "u", " p "))
            {
                Assert.Equal("Server=srv;Database=db;Uid=u;Pwd=p", Ui.Call(form, "test"));
            }
            using (frmSettings form = Settings("srv", "db", " ", ""))
            {
                Assert.Equal("Server=srv;Database=db", Ui.Call(form, "test"));
            }
        }

        [Fact]
        public void CheckConnectionToNoServerWritesNothing()
        {
            string file = Path.Combine(Application.StartupPath, "db_data.NS");
            File.Delete(file);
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
