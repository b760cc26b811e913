/*
 * Provides a settings dialog that collects a SQL Server name, database name, user name and
 * password, and checks them by opening a SqlConnection. Both buttons get their connection string
 * from test(), so the mapping from fields to connection keys lives in one place. After a
 * successful open, the test button writes the values as XML into a one-row DataTable and passes
 * that text through SECURITY.Encription.encryptByte_1. It then writes the resulting bytes to
 * dbDataOutput and sets DialogResult to OK. The confirm button only attempts the connection and
 * shows a message.
 */
namespace DataAccess
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class frmSettings : XtraForm
    {
        /// <summary>
        /// Full path of the saved settings file; each successful test overwrites it.
        /// </summary>
        private string dbDataOutput;
        private IContainer components;
        private GroupControl groupControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private LabelControl labelControl6;
        private LayoutControlItem layoutControlItem1;
        private PanelControl panelControl1;
        private TextEdit tb_password;
        private TextEdit tb_server;
        private TextEdit tb_table;
        private SimpleButton tbn_test;
        private SimpleButton tbn_yes;
        private TextEdit tb_userName;

        public frmSettings()
        {
            // Resolved before InitializeComponent runs; only tbn_test_Click reads it.
            this.dbDataOutput = Application.StartupPath + @"\db_data.NS";
            this.components = null;
            this.InitializeComponent();
        }

        private void frmSettings_Load(object sender, EventArgs e)
        {
        }

        private void frmSettings_KeyDown(object sender, KeyEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The constructor sets components to null and InitializeComponent never assigns it, so
            // in practice only base.Dispose does work here.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text box tb_table supplies the Database key and the DATABASE column, not a table
        /// name.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmSettings));
            this.tb_table = new TextEdit();
            this.tb_password = new TextEdit();
            this.tb_userName = new TextEdit();
            this.tb_server = new TextEdit();
            this.layoutControlItem1 = new LayoutControlItem();
            this.tbn_test = new SimpleButton();
            this.tbn_yes = new SimpleButton();
            this.groupControl1 = new GroupControl();
            this.labelControl6 = new LabelControl();
            this.labelControl4 = new LabelControl();
            this.labelControl3 = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.panelControl1 = new PanelControl();
            this.tb_table.Properties.BeginInit();
            this.tb_password.Properties.BeginInit();
            this.tb_userName.Properties.BeginInit();
            this.tb_server.Properties.BeginInit();
            this.layoutControlItem1.BeginInit();
            this.groupControl1.BeginInit();
            this.groupControl1.SuspendLayout();
            this.panelControl1.BeginInit();
            this.panelControl1.SuspendLayout();
            base.SuspendLayout();
            this.tb_table.EditValue = "";
            this.tb_table.Location = new Point(0x73, 0x3a);
            this.tb_table.Name = "tb_table";
            this.tb_table.Size = new Size(214, 0x14);
            this.tb_table.TabIndex = 1;
            this.tb_password.Location = new Point(0x73, 0x6e);
            this.tb_password.Name = "tb_password";
            this.tb_password.Properties.PasswordChar = '*';
            this.tb_password.Size = new Size(214, 0x14);
            this.tb_password.TabIndex = 3;
            this.tb_userName.Location = new Point(0x73, 0x54);
            this.tb_userName.Name = "tb_userName";
            this.tb_userName.Size = new Size(214, 0x14);
            this.tb_userName.TabIndex = 2;
            this.tb_server.Location = new Point(0x73, 0x20);
            this.tb_server.Name = "tb_server";
            this.tb_server.Size = new Size(214, 0x14);
            this.tb_server.TabIndex = 0;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(0x19c, 0x1f);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new Size(0x5d, 20);
            this.layoutControlItem1.TextToControlDistance = 5;
            this.tbn_test.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tbn_test.Image = (Image) manager.GetObject("tbn_test.Image");
            this.tbn_test.Location = new Point(0xe0, 5);
            this.tbn_test.Name = "tbn_test";
            this.tbn_test.Size = new Size(0x69, 0x17);
            this.tbn_test.TabIndex = 1;
            this.tbn_test.Text = "بررسي ارتباط";
            this.tbn_test.Click += new EventHandler(this.tbn_test_Click);
            this.tbn_yes.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tbn_yes.Image = (Image) manager.GetObject("tbn_yes.Image");
            this.tbn_yes.Location = new Point(0x73, 5);
            this.tbn_yes.Name = "tbn_yes";
            this.tbn_yes.Size = new Size(0x67, 0x17);
            this.tbn_yes.TabIndex = 0;
            this.tbn_yes.Text = "تائيد";
            this.tbn_yes.Click += new EventHandler(this.tbn_yes_Click);
            this.groupControl1.AppearanceCaption.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.tb_password);
            this.groupControl1.Controls.Add(this.tb_server);
            this.groupControl1.Controls.Add(this.tb_table);
            this.groupControl1.Controls.Add(this.tb_userName);
            this.groupControl1.Location = new Point(4, 4);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new Size(0x15b, 140);
            this.groupControl1.TabIndex = 3;
            this.groupControl1.Text = "مشخصات سرور داده";
            this.labelControl6.Location = new Point(0x12, 0x23);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new Size(0x4c, 13);
            this.labelControl6.TabIndex = 0;
            this.labelControl6.Text = "نام سرور داده :";
            this.labelControl4.Location = new Point(0x12, 0x3d);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(0x2b, 13);
            this.labelControl4.TabIndex = 0;
            this.labelControl4.Text = "نام جدول :";
            this.labelControl3.Location = new Point(0x12, 0x56);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(0x40, 13);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "نام کاربري :";
            this.labelControl2.Location = new Point(0x11, 0x70);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(0x3e, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "کلمه عبور :";
            this.panelControl1.Controls.Add(this.tbn_yes);
            this.panelControl1.Controls.Add(this.tbn_test);
            this.panelControl1.Location = new Point(4, 0x91);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(0x15b, 0x20);
            this.panelControl1.TabIndex = 4;
            base.ClientSize = new Size(0x162, 0xb5);
            base.Controls.Add(this.panelControl1);
            base.Controls.Add(this.groupControl1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmSettings";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = " تنظيمات برنامه";
            base.Load += new EventHandler(this.frmSettings_Load);
            base.KeyDown += new KeyEventHandler(this.frmSettings_KeyDown);
            this.tb_table.Properties.EndInit();
            this.tb_password.Properties.EndInit();
            this.tb_userName.Properties.EndInit();
            this.tb_server.Properties.EndInit();
            this.layoutControlItem1.EndInit();
            this.groupControl1.EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.panelControl1.EndInit();
            this.panelControl1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void tbn_test_Click(object sender, EventArgs e)
        {
            // Records whether Open succeeded, so the settings are saved only after a working
            // connection.
            bool flag = true;
            SqlConnection connection = new SqlConnection();
            connection.ConnectionString = this.test();
            try
            {
                connection.Open();
            }
            catch
            {
                // Any exception from Open lands here, including an unreachable server or a
                // rejected login.
                flag = false;
                XtraMessageBox.Show(this, @" ارتباط با سرور داده موفقيت آميز نبود.
لطفا تنظيمات ارتباط با سرور داده را بررسي نماييد.", "عدم موفقيت", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            if (flag)
            {
                // The TABLE column always holds the literal DBDATA rather than any form value, so
                // code that reads the file sees a fixed value there.
                DataTable table = new DataTable();
                table.TableName = "DB_DATA";
                table.Columns.Add("SERVER", typeof(string));
                table.Columns.Add("DATABASE", typeof(string));
                table.Columns.Add("USERNAME", typeof(string));
                table.Columns.Add("PASSWORD", typeof(string));
                table.Columns.Add("TABLE", typeof(string));
                DataRow row = table.NewRow();
                row["SERVER"] = this.tb_server.Text.Trim();
                row["DATABASE"] = this.tb_table.Text.Trim();
                row["USERNAME"] = this.tb_userName.Text.Trim();
                row["PASSWORD"] = this.tb_password.Text.Trim();
                row["TABLE"] = "DBDATA";
                table.Rows.Add(row);
                try
                {
                    MemoryStream stream = new MemoryStream();
                    table.WriteXml(stream);
                    // WriteXml leaves the position at the end, so without this rewind ReadToEnd
                    // would return an empty string.
                    stream.Position = 0L;
                    StreamReader reader = new StreamReader(stream);
                    string s = reader.ReadToEnd();
                    byte[] buffer = SECURITY.Encription.encryptByte_1(s);
                    // FileMode.Create replaces any existing file, so only the most recent settings
                    // are kept.
                    FileStream stream2 = new FileStream(this.dbDataOutput, FileMode.Create, FileAccess.Write);
                    stream2.Write(buffer, 0, buffer.Length);
                    stream2.Close();
                    XtraMessageBox.Show("ارتباط با سرور داده موفقيت آميز و تنظيمات ارتباط موقتا ذخيره  شد.", "موفق", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // On a form shown with ShowDialog, setting this closes the dialog and reports
                    // OK to the caller.
                    base.DialogResult = DialogResult.OK;
                }
                catch
                {
                    XtraMessageBox.Show(@"خطايي در ذخيره   تنظيمات ارتباط موقت وجود دارد.
لطفا در صورت بروز مشکل به مسئول مربوطه اطلاع دهيد.", "عدم موفقيت", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Unlike tbn_test_Click, this writes no file and leaves DialogResult unchanged.
        /// </summary>
        private void tbn_yes_Click(object sender, EventArgs e)
        {
            SqlConnection connection = new SqlConnection();
            connection.ConnectionString = this.test();
            try
            {
                connection.Open();
                XtraMessageBox.Show("ارتباط با سرور داده موفقيت آميز و تنظيمات ارتباط دائمي ذخيره  شد.", "موفق", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch
            {
                XtraMessageBox.Show(@"خطايي در برقراري ارتباط با سرور داده وجود دارد.
لطفا ابتدا بررسي ارتباط را انجام دهيد.", "عدم موفقيت", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// For example, server "srv", database "db" and a blank user and password give
        /// "Server=srv;Database=db". Uid and Pwd are added only when their trimmed text is
        /// non-empty.
        /// </summary>
        private string test()
        {
            string str = "";
            str = "Server=" + this.tb_server.Text.Trim();
            str = str + ";Database=" + this.tb_table.Text.Trim();
            if (this.tb_userName.Text.Trim() != "")
            {
                str = str + ";Uid=" + this.tb_userName.Text.Trim();
            }
            if (this.tb_password.Text.Trim() != "")
            {
                str = str + ";Pwd=" + this.tb_password.Text.Trim();
            }
            return str;
        }
    }
}
