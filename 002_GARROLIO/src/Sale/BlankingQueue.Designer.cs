namespace sale
{
    partial class BlankingQueue
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridView1;
        private PosCommons.UI.SoundButton closeBtn;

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
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.closeBtn = new PosCommons.UI.SoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(10, 10);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(620, 360);
            // 
            // closeBtn
            // 
            this.closeBtn.Location = new System.Drawing.Point(480, 380);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(150, 45);
            this.closeBtn.Text = "关闭";
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
            // 
            // BlankingQueue
            // 
            this.ClientSize = new System.Drawing.Size(640, 440);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.closeBtn);
            this.Name = "BlankingQueue";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "下料队列";
            this.Load += new System.EventHandler(this.BlankingQueue_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
