namespace Sale
{
    partial class PartyInfoWin
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label caption1;
        public System.Windows.Forms.Label partyName;
        private System.Windows.Forms.Label caption2;
        public System.Windows.Forms.Label partyLevel;
        private System.Windows.Forms.Label caption3;
        public System.Windows.Forms.Label partyIntegral;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label cardAmount;
        private PosCommons.UI.SoundButton confirmBtn;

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
            this.caption1 = new System.Windows.Forms.Label();
            this.partyName = new System.Windows.Forms.Label();
            this.caption2 = new System.Windows.Forms.Label();
            this.partyLevel = new System.Windows.Forms.Label();
            this.caption3 = new System.Windows.Forms.Label();
            this.partyIntegral = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cardAmount = new System.Windows.Forms.Label();
            this.confirmBtn = new PosCommons.UI.SoundButton();
            this.SuspendLayout();
            // 
            // caption1
            // 
            this.caption1.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.caption1.Location = new System.Drawing.Point(20, 15);
            this.caption1.Name = "caption1";
            this.caption1.Size = new System.Drawing.Size(120, 32);
            this.caption1.Text = "会员：";
            // 
            // partyName
            // 
            this.partyName.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.partyName.Location = new System.Drawing.Point(140, 15);
            this.partyName.Name = "partyName";
            this.partyName.Size = new System.Drawing.Size(280, 32);
            this.partyName.Text = "";
            // 
            // caption2
            // 
            this.caption2.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.caption2.Location = new System.Drawing.Point(20, 55);
            this.caption2.Name = "caption2";
            this.caption2.Size = new System.Drawing.Size(120, 32);
            this.caption2.Text = "会员等级：";
            // 
            // partyLevel
            // 
            this.partyLevel.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.partyLevel.Location = new System.Drawing.Point(140, 55);
            this.partyLevel.Name = "partyLevel";
            this.partyLevel.Size = new System.Drawing.Size(280, 32);
            this.partyLevel.Text = "";
            // 
            // caption3
            // 
            this.caption3.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.caption3.Location = new System.Drawing.Point(20, 95);
            this.caption3.Name = "caption3";
            this.caption3.Size = new System.Drawing.Size(120, 32);
            this.caption3.Text = "积分：";
            // 
            // partyIntegral
            // 
            this.partyIntegral.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.partyIntegral.Location = new System.Drawing.Point(140, 95);
            this.partyIntegral.Name = "partyIntegral";
            this.partyIntegral.Size = new System.Drawing.Size(280, 32);
            this.partyIntegral.Text = "";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.label3.Location = new System.Drawing.Point(20, 135);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 32);
            this.label3.Text = "卡余额：";
            this.label3.Visible = false;
            // 
            // cardAmount
            // 
            this.cardAmount.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.cardAmount.Location = new System.Drawing.Point(140, 135);
            this.cardAmount.Name = "cardAmount";
            this.cardAmount.Size = new System.Drawing.Size(280, 32);
            this.cardAmount.Text = "";
            this.cardAmount.Visible = false;
            // 
            // confirmBtn
            // 
            this.confirmBtn.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.confirmBtn.Location = new System.Drawing.Point(140, 185);
            this.confirmBtn.Name = "confirmBtn";
            this.confirmBtn.Size = new System.Drawing.Size(160, 55);
            this.confirmBtn.Text = "确定";
            this.confirmBtn.Click += new System.EventHandler(this.confirmBtn_Click);
            // 
            // PartyInfoWin
            // 
            this.ClientSize = new System.Drawing.Size(440, 260);
            this.Controls.Add(this.caption1);
            this.Controls.Add(this.partyName);
            this.Controls.Add(this.caption2);
            this.Controls.Add(this.partyLevel);
            this.Controls.Add(this.caption3);
            this.Controls.Add(this.partyIntegral);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cardAmount);
            this.Controls.Add(this.confirmBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PartyInfoWin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员信息";
            this.ResumeLayout(false);
        }
    }
}
