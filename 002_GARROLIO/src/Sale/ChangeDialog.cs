/*
 * Shows a borderless, topmost information box that is kept as one shared instance. show gets that
 * instance through getInstance, fills the title and message labels, sets the system information
 * icon and displays the box without blocking the caller. A one-second timer can count the static
 * second field down on the label and close the box.
 */
namespace Sale
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ChangeDialog : Form
    {
        public static ChangeDialog dialog;
        public string dialogResult;
        public static int second;
        public Label title;
        public PictureBox dialogImg;
        public Label message;
        public SimpleButton confirmBtn;
        private Label label1;
        public Timer timer1;
        private IContainer components = null;

        private ChangeDialog()
        {
            this.InitializeComponent();
            TopMost = true;
        }

        /// <summary>
        /// A new form is built when none is stored or the stored one was disposed, because a
        /// disposed form cannot be shown again. confirmBtn_Click disposes the form, so the next
        /// call after it creates a fresh one.
        /// </summary>
        private static ChangeDialog getInstance()
        {
            if (dialog == null)
            {
                dialog = new ChangeDialog();
            }
            else
            {
                if (dialog.IsDisposed)
                {
                    dialog = new ChangeDialog();
                }
            }
            return dialog;
        }

        public static void show(string title, string message)
        {
            ChangeDialog instance = getInstance();
            instance.title.Text = title;
            instance.message.Text = message;
            instance.dialogImg.Image = SystemIcons.Information.ToBitmap();
            instance.Show();
        }

        public static ChangeDialog GetChangeDialog()
        {
            ChangeDialog instance = getInstance();
            return instance;
        }

        private void confirmBtn_Click(object sender, EventArgs e)
        {
            Close();
            base.Dispose();
        }

        /// <summary>
        /// second is decremented before the check, so starting from 3 the label reads 2, 1 and 0,
        /// and the dialog closes on the third tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            second--;
            dialog.label1.Text = second.ToString() + "秒后自动关闭";
            if (second == 0)
            {
                dialog.Close();
                timer1.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.title = new Label();
            this.dialogImg = new PictureBox();
            this.message = new Label();
            this.confirmBtn = new SimpleButton();
            this.label1 = new Label();
            this.timer1 = new Timer();
            ((ISupportInitialize)(this.dialogImg)).BeginInit();
            this.SuspendLayout();
            // 
            // title
            // 
            this.title.BackColor = SystemColors.ActiveBorder;
            this.title.Font = new Font("微软雅黑", 12F);
            this.title.Location = new Point(0, 0);
            this.title.Margin = new Padding(0);
            this.title.Name = "title";
            this.title.Size = new Size(473, 29);
            this.title.TabIndex = 0;
            this.title.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dialogImg
            // 
            this.dialogImg.Location = new Point(38, 32);
            this.dialogImg.Name = "dialogImg";
            this.dialogImg.Size = new Size(389, 55);
            this.dialogImg.TabIndex = 1;
            this.dialogImg.TabStop = false;
            // 
            // message
            // 
            this.message.Font = new Font("微软雅黑", 15F);
            this.message.Location = new Point(38, 32);
            this.message.Margin = new Padding(2, 0, 2, 0);
            this.message.Name = "message";
            this.message.Size = new Size(389, 48);
            this.message.TabIndex = 2;
            this.message.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // confirmBtn
            // 
            this.confirmBtn.Appearance.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.confirmBtn.Appearance.Options.UseFont = true;
            this.confirmBtn.Appearance.Options.UseTextOptions = true;
            this.confirmBtn.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            this.confirmBtn.Location = new Point(169, 111);
            this.confirmBtn.Margin = new Padding(0);
            this.confirmBtn.Name = "confirmBtn";
            this.confirmBtn.Size = new Size(130, 60);
            this.confirmBtn.TabIndex = 3;
            this.confirmBtn.TabStop = false;
            this.confirmBtn.Text = "确定";
            this.confirmBtn.Click += new EventHandler(this.confirmBtn_Click);
            // 
            // label1
            // 
            this.label1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(169, 88);
            this.label1.Margin = new Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(130, 23);
            this.label1.TabIndex = 4;
            this.label1.Text = "10秒后自动关闭";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // ChangeDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(456, 180);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.confirmBtn);
            this.Controls.Add(this.message);
            this.Controls.Add(this.dialogImg);
            this.Controls.Add(this.title);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Location = new Point(245, 250);
            this.Name = "ChangeDialog";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "formMessageBox";
            ((ISupportInitialize)(this.dialogImg)).EndInit();
            this.ResumeLayout(false);
        }

        public enum MessageDialogStyle
        {
            INFO = 0,
            QUESTION = 1,
            ERROR = 2,
        }
    }
}
