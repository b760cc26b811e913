namespace Sale
{
    partial class ProductGiftWin
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label giftNum;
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
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.giftNum = new System.Windows.Forms.Label();
            this.confirmBtn = new PosCommons.UI.SoundButton();
            this.cancelBtn = new PosCommons.UI.SoundButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 33);
            this.label1.Text = "赠品：";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.comboBox1.Location = new System.Drawing.Point(120, 20);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(300, 33);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label2.Location = new System.Drawing.Point(20, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 33);
            this.label2.Text = "数量：";
            // 
            // giftNum
            // 
            this.giftNum.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.giftNum.Location = new System.Drawing.Point(120, 70);
            this.giftNum.Name = "giftNum";
            this.giftNum.Size = new System.Drawing.Size(300, 33);
            // 
            // confirmBtn
            // 
            this.confirmBtn.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.confirmBtn.Location = new System.Drawing.Point(20, 125);
            this.confirmBtn.Name = "confirmBtn";
            this.confirmBtn.Size = new System.Drawing.Size(190, 55);
            this.confirmBtn.Text = "确定";
            this.confirmBtn.Click += new System.EventHandler(this.confirmBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.cancelBtn.Location = new System.Drawing.Point(230, 125);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(190, 55);
            this.cancelBtn.Text = "不要赠品";
            // 
            // ProductGiftWin
            // 
            this.ClientSize = new System.Drawing.Size(440, 200);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.giftNum);
            this.Controls.Add(this.confirmBtn);
            this.Controls.Add(this.cancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProductGiftWin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择赠品";
            this.ResumeLayout(false);
        }
    }
}
