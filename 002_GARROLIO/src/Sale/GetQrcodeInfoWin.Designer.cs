namespace Sale
{
    partial class GetQrcodeInfoWin
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label2;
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
            this.confirmBtn = new PosCommons.UI.SoundButton();
            this.cancelBtn = new PosCommons.UI.SoundButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(20, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(360, 35);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.label2.Location = new System.Drawing.Point(20, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(360, 35);
            // 
            // confirmBtn
            // 
            this.confirmBtn.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.confirmBtn.Location = new System.Drawing.Point(60, 160);
            this.confirmBtn.Name = "confirmBtn";
            this.confirmBtn.Size = new System.Drawing.Size(120, 50);
            this.confirmBtn.Text = "确定";
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.cancelBtn.Location = new System.Drawing.Point(220, 160);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(120, 50);
            this.cancelBtn.Text = "取消";
            // 
            // GetQrcodeInfoWin
            // 
            this.ClientSize = new System.Drawing.Size(400, 240);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.confirmBtn);
            this.Controls.Add(this.cancelBtn);
            this.Name = "GetQrcodeInfoWin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "二维码商品";
            this.ResumeLayout(false);
        }
    }
}
