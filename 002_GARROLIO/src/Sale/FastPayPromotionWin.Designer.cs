namespace Sale
{
    partial class FastPayPromotionWin
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private PosCommons.UI.SoundButton enjoyBtn;
        private PosCommons.UI.SoundButton doNotPromoBtn;
        private PosCommons.UI.SoundButton returnBtn;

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
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.enjoyBtn = new PosCommons.UI.SoundButton();
            this.doNotPromoBtn = new PosCommons.UI.SoundButton();
            this.returnBtn = new PosCommons.UI.SoundButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(460, 35);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.label2.Location = new System.Drawing.Point(20, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(460, 35);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.label3.Location = new System.Drawing.Point(20, 110);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(460, 35);
            // 
            // enjoyBtn
            // 
            this.enjoyBtn.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.enjoyBtn.Location = new System.Drawing.Point(20, 165);
            this.enjoyBtn.Name = "enjoyBtn";
            this.enjoyBtn.Size = new System.Drawing.Size(145, 55);
            this.enjoyBtn.Text = "享受促销";
            this.enjoyBtn.Click += new System.EventHandler(this.enjoyBtn_Click);
            // 
            // doNotPromoBtn
            // 
            this.doNotPromoBtn.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.doNotPromoBtn.Location = new System.Drawing.Point(175, 165);
            this.doNotPromoBtn.Name = "doNotPromoBtn";
            this.doNotPromoBtn.Size = new System.Drawing.Size(145, 55);
            this.doNotPromoBtn.Text = "不享受促销";
            this.doNotPromoBtn.Click += new System.EventHandler(this.doNotPromoBtn_Click);
            // 
            // returnBtn
            // 
            this.returnBtn.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.returnBtn.Location = new System.Drawing.Point(330, 165);
            this.returnBtn.Name = "returnBtn";
            this.returnBtn.Size = new System.Drawing.Size(145, 55);
            this.returnBtn.Text = "返回交易";
            this.returnBtn.Click += new System.EventHandler(this.returnBtn_Click);
            // 
            // FastPayPromotionWin
            // 
            this.ClientSize = new System.Drawing.Size(500, 240);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.enjoyBtn);
            this.Controls.Add(this.doNotPromoBtn);
            this.Controls.Add(this.returnBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FastPayPromotionWin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "整单促销";
            this.Load += new System.EventHandler(this.FastPayPromotionWin_Load);
            this.ResumeLayout(false);
        }
    }
}
