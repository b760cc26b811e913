namespace Sale
{
    partial class DiscountWinNum
    {
        private System.ComponentModel.IContainer components = null;
        public DigitalKeyboard digitalKeyboard1;
        private System.Windows.Forms.Label label1;
        private PosCommons.UI.SoundButton cancelBtn;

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
            this.label1 = new System.Windows.Forms.Label();
            this.digitalKeyboard1 = new DigitalKeyboard();
            this.cancelBtn = new PosCommons.UI.SoundButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.Location = new System.Drawing.Point(20, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 30);
            this.label1.Text = "请输入折扣（例如 0.9 为九折）";
            // 
            // digitalKeyboard1
            // 
            this.digitalKeyboard1.Location = new System.Drawing.Point(20, 45);
            this.digitalKeyboard1.Name = "digitalKeyboard1";
            // 
            // cancelBtn
            // 
            this.cancelBtn.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.cancelBtn.Location = new System.Drawing.Point(20, 400);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(300, 55);
            this.cancelBtn.Text = "取消";
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // DiscountWinNum
            // 
            this.ClientSize = new System.Drawing.Size(340, 470);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.digitalKeyboard1);
            this.Controls.Add(this.cancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DiscountWinNum";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "整单折扣";
            this.ResumeLayout(false);
        }
    }
}
