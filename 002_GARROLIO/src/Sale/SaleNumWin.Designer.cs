namespace Sale
{
    partial class SaleNumWin
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox NumText;
        public PosCommons.UI.SoundButton Ensure;
        private PosCommons.UI.SoundButton cancelBtn;
        public System.Windows.Forms.Timer timer1;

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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.NumText = new System.Windows.Forms.TextBox();
            this.Ensure = new PosCommons.UI.SoundButton();
            this.cancelBtn = new PosCommons.UI.SoundButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(20, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 35);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label4.Location = new System.Drawing.Point(20, 55);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(200, 30);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Strikeout);
            this.label5.ForeColor = System.Drawing.Color.Gray;
            this.label5.Location = new System.Drawing.Point(220, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(200, 27);
            // 
            // NumText
            // 
            this.NumText.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.NumText.Location = new System.Drawing.Point(20, 95);
            this.NumText.Name = "NumText";
            this.NumText.Size = new System.Drawing.Size(200, 42);
            this.NumText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NumText_KeyDown);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label6.Location = new System.Drawing.Point(230, 100);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(190, 30);
            // 
            // Ensure
            // 
            this.Ensure.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.Ensure.Location = new System.Drawing.Point(20, 155);
            this.Ensure.Name = "Ensure";
            this.Ensure.Size = new System.Drawing.Size(190, 55);
            this.Ensure.Text = "确定";
            // 
            // cancelBtn
            // 
            this.cancelBtn.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.cancelBtn.Location = new System.Drawing.Point(230, 155);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(190, 55);
            this.cancelBtn.Text = "取消";
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // SaleNumWin
            // 
            this.ClientSize = new System.Drawing.Size(440, 230);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.NumText);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.Ensure);
            this.Controls.Add(this.cancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SaleNumWin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数量";
            this.Shown += new System.EventHandler(this.SaleNumWin_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
