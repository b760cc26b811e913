namespace sale
{
    partial class Payment
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.TextBox textBox_MemberPayCode;
        private System.Windows.Forms.Label label1;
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_MemberPayCode = new System.Windows.Forms.TextBox();
            this.confirmBtn = new PosCommons.UI.SoundButton();
            this.cancelBtn = new PosCommons.UI.SoundButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(360, 30);
            this.label1.Text = "请扫描会员付款码";
            // 
            // textBox_MemberPayCode
            // 
            this.textBox_MemberPayCode.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.textBox_MemberPayCode.Location = new System.Drawing.Point(20, 60);
            this.textBox_MemberPayCode.Name = "textBox_MemberPayCode";
            this.textBox_MemberPayCode.Size = new System.Drawing.Size(360, 32);
            this.textBox_MemberPayCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_MemberPayCode_KeyDown);
            // 
            // confirmBtn
            // 
            this.confirmBtn.Location = new System.Drawing.Point(20, 120);
            this.confirmBtn.Name = "confirmBtn";
            this.confirmBtn.Size = new System.Drawing.Size(170, 50);
            this.confirmBtn.Text = "确定";
            this.confirmBtn.Click += new System.EventHandler(this.confirmBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(210, 120);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(170, 50);
            this.cancelBtn.Text = "取消";
            // 
            // Payment
            // 
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(400, 190);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_MemberPayCode);
            this.Controls.Add(this.confirmBtn);
            this.Controls.Add(this.cancelBtn);
            this.Name = "Payment";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员付款码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
