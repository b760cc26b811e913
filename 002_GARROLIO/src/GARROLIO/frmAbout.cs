/*
 * Shows an about dialog whose load step reads an encrypted license file from the startup folder,
 * decrypts it to XML and loads it into a DataSet. From the first table it takes a license type, an
 * expiry date and a remaining count, each from the first row matching its filter. It then picks
 * one of four messages for labelControl_lis and writes the assembly version into lblVersion. Any
 * failure is swallowed, leaving the designer text in whichever labels were not yet set.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace GARROLIO
{
    public class frmAbout : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmAbout()
        {
            InitializeComponent();
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            loadLicense();
        }

        /// <summary>
        /// The defaults matter when the file or its rows are absent: an empty type routes to the
        /// expiry branch, and expiryDate stays at now, so the label shows today's date as the
        /// expiry.
        /// </summary>
        public void loadLicense()
        {
            try
            {
                string licenseType = "";
                DateTime expiryDate = DateTime.Now;
                int remaining = 0;
                string path = Application.StartupPath + "LICENSE_FILE";
                FileInfo file = new FileInfo(path);
                if (file.Exists)
                {
                    byte[] data = File.ReadAllBytes(path);
                    string xml = SECURITY.Encription.decryptByte(data);
                    MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(xml));
                    DataSet ds = new DataSet();
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // DTDs are rejected and no resolver is set, so the reader loads no external
                    // entities or schemas.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(stream, settings))
                    {
                        ds.ReadXml(reader);
                    }
                    if (ds.Tables.Count > 0)
                    {
                        DataRow[] rows = ds.Tables[0].Select("LICENSE_TYPE_FILTER");
                        if (rows.Length > 0) licenseType = rows[0]["LICENSE_VALUE_COLUMN"] + "";

                        rows = ds.Tables[0].Select("LICENSE_EXPIRY_FILTER");
                        // Convert throws on a value that is not a date or integer; the empty catch
                        // then ends loading here and leaves the later labels unchanged.
                        if (rows.Length > 0) expiryDate = Convert.ToDateTime(rows[0]["LICENSE_VALUE_COLUMN"]);

                        rows = ds.Tables[0].Select("LICENSE_COUNT_FILTER");
                        if (rows.Length > 0) remaining = Convert.ToInt32(rows[0]["LICENSE_VALUE_COLUMN"]);
                    }
                }

                if (licenseType == "LICENSE_TYPE_COUNT")
                {
                    // A count of -1 selects the unlimited-count message.
                    if (remaining != -1)
                        labelControl_lis.Text = string.Format("LICENSE_COUNT_TEXT {0}", remaining);
                    else
                        labelControl_lis.Text = string.Format("LICENSE_COUNT_UNLIMITED_TEXT {0}", remaining);
                }
                else
                {
                    // An expiry year of 2050 selects the no-expiry message instead of a date.
                    if (expiryDate.Year != 2050)
                        labelControl_lis.Text = string.Format("LICENSE_EXPIRY_TEXT {0}", expiryDate.ToString("LICENSE_DATE_FORMAT"));
                    else
                        labelControl_lis.Text = string.Format("LICENSE_EXPIRY_UNLIMITED_TEXT");
                }

                // Only Major, Minor and Build are shown; Revision is dropped.
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                lblVersion.Text = "VERSION_PREFIX" + version.Major + "VERSION_SEPARATOR" + version.Minor
                    + "VERSION_SEPARATOR" + version.Build;
            }
            catch
            {
            }
        }

		#region Windows Form Designer generated code

		/// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblVersion = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_lis = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = ((object)(resources.GetObject("pictureEdit1.EditValue")));
            this.pictureEdit1.Location = new System.Drawing.Point(16, 9);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ReadOnly = true;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit1.Size = new System.Drawing.Size(150, 149);
            this.pictureEdit1.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.labelControl1.Location = new System.Drawing.Point(197, 21);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(243, 17);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Phần mềm quản lí bán lẻ Siêu thị Bình Minh";
            // 
            // lblVersion
            // 
            this.lblVersion.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblVersion.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.lblVersion.Location = new System.Drawing.Point(197, 42);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(192, 13);
            this.lblVersion.TabIndex = 4;
            this.lblVersion.Text = "Phiên bản \"V.1.0.7.2015\"";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(197, 85);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(226, 65);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "Phòng CNTT\r\nCông ty Phần mềm Hải Đăng";
            // 
            // labelControl_lis
            // 
            this.labelControl_lis.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.labelControl_lis.Location = new System.Drawing.Point(198, 60);
            this.labelControl_lis.Name = "labelControl_lis";
            this.labelControl_lis.Size = new System.Drawing.Size(143, 13);
            this.labelControl_lis.TabIndex = 4;
            this.labelControl_lis.Text = "Phần mềm có giá trị sử dụng....";
            // 
            // frmAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 176);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl_lis);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.pictureEdit1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Giới thiệu";
            this.Load += new System.EventHandler(this.frmAbout_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblVersion;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl_lis;

    }
}
