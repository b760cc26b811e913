namespace Sale
{
    partial class PartyWindowNew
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
            this.components = new System.ComponentModel.Container();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.phoneNum = new DevExpress.XtraEditors.SimpleButton();
            this.cardId = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.digitalKeyboard_small_1 = new PosCommons.UI.DigitalKeyboard_small_();
            this.timer_query = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.AllowFocus = false;
            this.simpleButton1.Appearance.BackColor = System.Drawing.Color.Gray;
            this.simpleButton1.Appearance.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.simpleButton1.Appearance.ForeColor = System.Drawing.Color.White;
            this.simpleButton1.Appearance.Options.UseBackColor = true;
            this.simpleButton1.Appearance.Options.UseFont = true;
            this.simpleButton1.Appearance.Options.UseForeColor = true;
            this.simpleButton1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.simpleButton1.Location = new System.Drawing.Point(0, 0);
            this.simpleButton1.Margin = new System.Windows.Forms.Padding(0);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(133, 66);
            this.simpleButton1.TabIndex = 9;
            this.simpleButton1.TabStop = false;
            this.simpleButton1.Text = "实体卡号";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // phoneNum
            // 
            this.phoneNum.AllowFocus = false;
            this.phoneNum.Appearance.BackColor = System.Drawing.Color.Gray;
            this.phoneNum.Appearance.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.phoneNum.Appearance.ForeColor = System.Drawing.Color.White;
            this.phoneNum.Appearance.Options.UseBackColor = true;
            this.phoneNum.Appearance.Options.UseFont = true;
            this.phoneNum.Appearance.Options.UseForeColor = true;
            this.phoneNum.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.phoneNum.Location = new System.Drawing.Point(266, 0);
            this.phoneNum.Margin = new System.Windows.Forms.Padding(0);
            this.phoneNum.Name = "phoneNum";
            this.phoneNum.Size = new System.Drawing.Size(136, 66);
            this.phoneNum.TabIndex = 8;
            this.phoneNum.TabStop = false;
            this.phoneNum.Text = "手机号";
            this.phoneNum.Click += new System.EventHandler(this.phoneNum_Click);
            // 
            // cardId
            // 
            this.cardId.AllowFocus = false;
            this.cardId.Appearance.BackColor = System.Drawing.Color.Gray;
            this.cardId.Appearance.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.cardId.Appearance.ForeColor = System.Drawing.Color.White;
            this.cardId.Appearance.Options.UseBackColor = true;
            this.cardId.Appearance.Options.UseFont = true;
            this.cardId.Appearance.Options.UseForeColor = true;
            this.cardId.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.cardId.Location = new System.Drawing.Point(133, 0);
            this.cardId.Margin = new System.Windows.Forms.Padding(0);
            this.cardId.Name = "cardId";
            this.cardId.Size = new System.Drawing.Size(133, 66);
            this.cardId.TabIndex = 6;
            this.cardId.TabStop = false;
            this.cardId.Text = "会员码";
            this.cardId.Click += new System.EventHandler(this.cardId_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(14, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 34);
            this.label2.TabIndex = 2;
            this.label2.Text = "手机号:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.Location = new System.Drawing.Point(119, 84);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(239, 34);
            this.textBox1.TabIndex = 0;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // digitalKeyboard_small_1
            // 
            this.digitalKeyboard_small_1.BtnPanHeight = 300;
            this.digitalKeyboard_small_1.BtnPanWidth = 300;
            this.digitalKeyboard_small_1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.digitalKeyboard_small_1.Location = new System.Drawing.Point(0, 138);
            this.digitalKeyboard_small_1.Margin = new System.Windows.Forms.Padding(0);
            this.digitalKeyboard_small_1.Name = "digitalKeyboard_small_1";
            this.digitalKeyboard_small_1.Size = new System.Drawing.Size(300, 300);
            this.digitalKeyboard_small_1.TabIndex = 5;
            this.digitalKeyboard_small_1.Load += new System.EventHandler(this.digitalKeyboard_small_1_Load);
            // 
            // timer_query
            // 
            this.timer_query.Tick += new System.EventHandler(this.timer_query_Tick);
            // 
            // PartyWindowNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 500);
            this.Controls.Add(this.phoneNum);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.cardId);
            this.Controls.Add(this.digitalKeyboard_small_1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(190, 50);
            this.Name = "PartyWindowNew";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PartyWindow";
            this.Load += new System.EventHandler(this.PartyWindowNew_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox textBox1;
        private PosCommons.UI.DigitalKeyboard_small_ digitalKeyboard_small_1;
        private System.Windows.Forms.Timer timer_query;
        private DevExpress.XtraEditors.SimpleButton cardId;
        private DevExpress.XtraEditors.SimpleButton phoneNum;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
    }
}
