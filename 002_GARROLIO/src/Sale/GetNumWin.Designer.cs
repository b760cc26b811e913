namespace Sale
{
    partial class GetNumWin
    {
        private System.ComponentModel.IContainer components = null;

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
            this.SuspendLayout();
            // 
            // GetNumWin
            // 
            this.ClientSize = new System.Drawing.Size(400, 240);
            this.Name = "GetNumWin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "包装数量";
            this.ResumeLayout(false);
        }
    }
}
