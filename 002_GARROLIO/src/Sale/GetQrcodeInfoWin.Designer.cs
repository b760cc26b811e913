namespace Sale
{
    partial class GetQrcodeInfoWin
    {
        private System.ComponentModel.IContainer components = null;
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
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // GetQrcodeInfoWin
            // 
            this.ClientSize = new System.Drawing.Size(400, 240);
            this.Name = "GetQrcodeInfoWin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "二维码商品";
            this.ResumeLayout(false);
        }
    }
}
