namespace dashboard
{
    partial class Dashboard
    {
        private System.ComponentModel.IContainer components = null;
        private PosCommons.UI.SoundButton saleBtn;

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
            this.saleBtn = new PosCommons.UI.SoundButton();
            this.SuspendLayout();
            // 
            // saleBtn
            // 
            this.saleBtn.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.saleBtn.Location = new System.Drawing.Point(100, 80);
            this.saleBtn.Name = "saleBtn";
            this.saleBtn.Size = new System.Drawing.Size(200, 80);
            this.saleBtn.Text = "销售";
            this.saleBtn.Click += new System.EventHandler(this.saleBtn_Click);
            // 
            // Dashboard
            // 
            this.ClientSize = new System.Drawing.Size(400, 240);
            this.Controls.Add(this.saleBtn);
            this.Name = "Dashboard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "控制台";
            this.ResumeLayout(false);
        }
    }
}
