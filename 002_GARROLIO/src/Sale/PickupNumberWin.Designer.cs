namespace Sale
{
    partial class PickupNumberWin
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
            this.title = new System.Windows.Forms.Label();
            this.digitalKeyboard_small_1 = new PosCommons.UI.DigitalKeyboard_small_();
            this.txtStart = new System.Windows.Forms.TextBox();
            this.txtEnd = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // title
            // 
            this.title.BackColor = System.Drawing.Color.Transparent;
            this.title.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.title.ForeColor = System.Drawing.SystemColors.ControlText;
            this.title.Location = new System.Drawing.Point(11, 27);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(128, 35);
            this.title.TabIndex = 1;
            this.title.Text = "取餐号起:";
            this.title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // digitalKeyboard_small_1
            // 
            this.digitalKeyboard_small_1.BtnPanHeight = 300;
            this.digitalKeyboard_small_1.BtnPanWidth = 300;
            this.digitalKeyboard_small_1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.digitalKeyboard_small_1.Location = new System.Drawing.Point(1, 187);
            this.digitalKeyboard_small_1.Margin = new System.Windows.Forms.Padding(0);
            this.digitalKeyboard_small_1.Name = "digitalKeyboard_small_1";
            this.digitalKeyboard_small_1.Size = new System.Drawing.Size(300, 300);
            this.digitalKeyboard_small_1.TabIndex = 6;
            this.digitalKeyboard_small_1.Load += new System.EventHandler(this.digitalKeyboard_small_1_Load);
            // 
            // txtStart
            // 
            this.txtStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtStart.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.txtStart.Location = new System.Drawing.Point(142, 25);
            this.txtStart.Margin = new System.Windows.Forms.Padding(0);
            this.txtStart.MaxLength = 3;
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(132, 34);
            this.txtStart.TabIndex = 7;
            this.txtStart.Click += new System.EventHandler(this.txtStart_Click);
            this.txtStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // txtEnd
            // 
            this.txtEnd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEnd.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.txtEnd.Location = new System.Drawing.Point(142, 70);
            this.txtEnd.Margin = new System.Windows.Forms.Padding(0);
            this.txtEnd.MaxLength = 3;
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new System.Drawing.Size(132, 34);
            this.txtEnd.TabIndex = 9;
            this.txtEnd.Click += new System.EventHandler(this.txtEnd_Click);
            this.txtEnd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(11, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 35);
            this.label1.TabIndex = 8;
            this.label1.Text = "取餐号止:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.IndianRed;
            this.label3.Location = new System.Drawing.Point(2, 108);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(302, 74);
            this.label3.TabIndex = 11;
            this.label3.Text = "必须维护三位数取餐码\r\n开头不能用0 例如 100-999";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PickupNumberWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(303, 488);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtEnd);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtStart);
            this.Controls.Add(this.digitalKeyboard_small_1);
            this.Controls.Add(this.title);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PickupNumberWin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "StocktakingTypeWin";
            this.Load += new System.EventHandler(this.PickupNumberWin_Load);
            this.Resize += new System.EventHandler(this.StocktakingRangeWin_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label title;
        private PosCommons.UI.DigitalKeyboard_small_ digitalKeyboard_small_1;
        public System.Windows.Forms.TextBox txtStart;
        public System.Windows.Forms.TextBox txtEnd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
    }
}
