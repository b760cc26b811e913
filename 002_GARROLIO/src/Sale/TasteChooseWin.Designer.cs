namespace Sale
{
    partial class TasteChooseWin
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private PosCommons.UI.SoundButton confirmBtn;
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
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.confirmBtn = new PosCommons.UI.SoundButton();
            this.cancelBtn = new PosCommons.UI.SoundButton();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(10, 10);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(560, 360);
            // 
            // confirmBtn
            // 
            this.confirmBtn.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.confirmBtn.Location = new System.Drawing.Point(100, 385);
            this.confirmBtn.Name = "confirmBtn";
            this.confirmBtn.Size = new System.Drawing.Size(180, 55);
            this.confirmBtn.Text = "确定";
            this.confirmBtn.Click += new System.EventHandler(this.confirmBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.cancelBtn.Location = new System.Drawing.Point(300, 385);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(180, 55);
            this.cancelBtn.Text = "取消";
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // TasteChooseWin
            // 
            this.ClientSize = new System.Drawing.Size(580, 455);
            this.ControlBox = false;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.confirmBtn);
            this.Controls.Add(this.cancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TasteChooseWin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择口味";
            this.Load += new System.EventHandler(this.TasteChooseWin_Load);
            this.ResumeLayout(false);
        }
    }
}
