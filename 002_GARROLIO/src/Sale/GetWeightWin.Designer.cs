namespace Sale
{
    partial class GetWeightWin
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label8;
        public System.Windows.Forms.Label label20;
        public StatusLight stableStatus;
        public TasteControl tasteControl;
        public PosCommons.UI.SoundButton confirmBtn;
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
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.stableStatus = new StatusLight();
            this.tasteControl = new TasteControl();
            this.confirmBtn = new PosCommons.UI.SoundButton();
            this.cancelBtn = new PosCommons.UI.SoundButton();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label1.Location = new System.Drawing.Point(20, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 35);
            this.label1.Text = "商品：";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(110, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(320, 35);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label3.Location = new System.Drawing.Point(20, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 40);
            this.label3.Text = "净重：";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(110, 55);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(220, 45);
            this.label4.Text = "0.000";
            // 
            // stableStatus
            // 
            this.stableStatus.Location = new System.Drawing.Point(350, 62);
            this.stableStatus.Name = "stableStatus";
            this.stableStatus.Size = new System.Drawing.Size(30, 30);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label5.Location = new System.Drawing.Point(20, 110);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 35);
            this.label5.Text = "皮重：";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label6.Location = new System.Drawing.Point(110, 110);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 35);
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label7.Location = new System.Drawing.Point(20, 155);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 35);
            this.label7.Text = "单价：";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label8.Location = new System.Drawing.Point(110, 155);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 35);
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Strikeout);
            this.label20.ForeColor = System.Drawing.Color.Gray;
            this.label20.Location = new System.Drawing.Point(240, 160);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(190, 30);
            // 
            // tasteControl
            // 
            this.tasteControl.label1.Text = "口味：";
            this.tasteControl.comboBox1.Items.AddRange(new object[] { "不辣", "微辣", "中辣", "重辣" });
            this.tasteControl.comboBox1.Width = 300;
            this.tasteControl.comboBox1.SelectedIndexChanged += new System.EventHandler(this.tasteControl_SelectedIndexChanged);
            this.tasteControl.Location = new System.Drawing.Point(-50, 200);
            this.tasteControl.Name = "tasteControl";
            this.tasteControl.Size = new System.Drawing.Size(480, 45);
            // 
            // confirmBtn
            // 
            this.confirmBtn.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.confirmBtn.Location = new System.Drawing.Point(20, 255);
            this.confirmBtn.Name = "confirmBtn";
            this.confirmBtn.Size = new System.Drawing.Size(200, 55);
            this.confirmBtn.Text = "确定";
            // 
            // cancelBtn
            // 
            this.cancelBtn.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.cancelBtn.Location = new System.Drawing.Point(230, 255);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(200, 55);
            this.cancelBtn.Text = "取消";
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // GetWeightWin
            // 
            this.ClientSize = new System.Drawing.Size(450, 330);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.stableStatus);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.tasteControl);
            this.Controls.Add(this.confirmBtn);
            this.Controls.Add(this.cancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "GetWeightWin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "称重";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GetWeightWin_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
