namespace Sale
{
    partial class PartyInfoWinNew
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label caption1;
        public System.Windows.Forms.Label lblphone;
        public System.Windows.Forms.Label dddd;
        public System.Windows.Forms.Label lblnickname;
        private System.Windows.Forms.Label caption3;
        public System.Windows.Forms.Label lblsex;
        private System.Windows.Forms.Label caption4;
        public System.Windows.Forms.Label lblbirthday;
        private System.Windows.Forms.Label caption5;
        public System.Windows.Forms.Label lbllevel;
        private System.Windows.Forms.Label caption6;
        public System.Windows.Forms.Label lblmemberLeftMoney;
        private System.Windows.Forms.Label caption7;
        public System.Windows.Forms.Label lblpoints;
        private System.Windows.Forms.Label caption8;
        public System.Windows.Forms.Label lblisBlackCard;
        public System.Windows.Forms.Label YinPhone;
        public System.Windows.Forms.Label label1;
        public PosCommons.UI.SoundButton button1;
        private PosCommons.UI.SoundButton couponBtn;
        private PosCommons.UI.SoundButton confirmBtn;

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
            this.caption1 = new System.Windows.Forms.Label();
            this.lblphone = new System.Windows.Forms.Label();
            this.dddd = new System.Windows.Forms.Label();
            this.lblnickname = new System.Windows.Forms.Label();
            this.caption3 = new System.Windows.Forms.Label();
            this.lblsex = new System.Windows.Forms.Label();
            this.caption4 = new System.Windows.Forms.Label();
            this.lblbirthday = new System.Windows.Forms.Label();
            this.caption5 = new System.Windows.Forms.Label();
            this.lbllevel = new System.Windows.Forms.Label();
            this.caption6 = new System.Windows.Forms.Label();
            this.lblmemberLeftMoney = new System.Windows.Forms.Label();
            this.caption7 = new System.Windows.Forms.Label();
            this.lblpoints = new System.Windows.Forms.Label();
            this.caption8 = new System.Windows.Forms.Label();
            this.lblisBlackCard = new System.Windows.Forms.Label();
            this.YinPhone = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new PosCommons.UI.SoundButton();
            this.couponBtn = new PosCommons.UI.SoundButton();
            this.confirmBtn = new PosCommons.UI.SoundButton();
            this.SuspendLayout();
            // 
            // caption1
            // 
            this.caption1.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.caption1.Location = new System.Drawing.Point(20, 15);
            this.caption1.Name = "caption1";
            this.caption1.Size = new System.Drawing.Size(120, 32);
            this.caption1.Text = "手机号：";
            // 
            // lblphone
            // 
            this.lblphone.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.lblphone.Location = new System.Drawing.Point(140, 15);
            this.lblphone.Name = "lblphone";
            this.lblphone.Size = new System.Drawing.Size(280, 32);
            this.lblphone.Text = "";
            // 
            // dddd
            // 
            this.dddd.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.dddd.Location = new System.Drawing.Point(20, 53);
            this.dddd.Name = "dddd";
            this.dddd.Size = new System.Drawing.Size(120, 32);
            this.dddd.Text = "昵称：";
            this.dddd.Visible = false;
            // 
            // lblnickname
            // 
            this.lblnickname.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.lblnickname.Location = new System.Drawing.Point(140, 53);
            this.lblnickname.Name = "lblnickname";
            this.lblnickname.Size = new System.Drawing.Size(280, 32);
            this.lblnickname.Text = "";
            this.lblnickname.Visible = false;
            // 
            // caption3
            // 
            this.caption3.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.caption3.Location = new System.Drawing.Point(20, 91);
            this.caption3.Name = "caption3";
            this.caption3.Size = new System.Drawing.Size(120, 32);
            this.caption3.Text = "开卡日期：";
            // 
            // lblsex
            // 
            this.lblsex.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.lblsex.Location = new System.Drawing.Point(140, 91);
            this.lblsex.Name = "lblsex";
            this.lblsex.Size = new System.Drawing.Size(280, 32);
            this.lblsex.Text = "";
            // 
            // caption4
            // 
            this.caption4.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.caption4.Location = new System.Drawing.Point(20, 129);
            this.caption4.Name = "caption4";
            this.caption4.Size = new System.Drawing.Size(120, 32);
            this.caption4.Text = "生日：";
            // 
            // lblbirthday
            // 
            this.lblbirthday.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.lblbirthday.Location = new System.Drawing.Point(140, 129);
            this.lblbirthday.Name = "lblbirthday";
            this.lblbirthday.Size = new System.Drawing.Size(280, 32);
            this.lblbirthday.Text = "";
            // 
            // caption5
            // 
            this.caption5.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.caption5.Location = new System.Drawing.Point(20, 167);
            this.caption5.Name = "caption5";
            this.caption5.Size = new System.Drawing.Size(120, 32);
            this.caption5.Text = "会员等级：";
            // 
            // lbllevel
            // 
            this.lbllevel.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.lbllevel.Location = new System.Drawing.Point(140, 167);
            this.lbllevel.Name = "lbllevel";
            this.lbllevel.Size = new System.Drawing.Size(280, 32);
            this.lbllevel.Text = "";
            // 
            // caption6
            // 
            this.caption6.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.caption6.Location = new System.Drawing.Point(20, 205);
            this.caption6.Name = "caption6";
            this.caption6.Size = new System.Drawing.Size(120, 32);
            this.caption6.Text = "余额：";
            // 
            // lblmemberLeftMoney
            // 
            this.lblmemberLeftMoney.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.lblmemberLeftMoney.Location = new System.Drawing.Point(140, 205);
            this.lblmemberLeftMoney.Name = "lblmemberLeftMoney";
            this.lblmemberLeftMoney.Size = new System.Drawing.Size(280, 32);
            this.lblmemberLeftMoney.Text = "";
            // 
            // caption7
            // 
            this.caption7.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.caption7.Location = new System.Drawing.Point(20, 243);
            this.caption7.Name = "caption7";
            this.caption7.Size = new System.Drawing.Size(120, 32);
            this.caption7.Text = "积分：";
            // 
            // lblpoints
            // 
            this.lblpoints.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.lblpoints.Location = new System.Drawing.Point(140, 243);
            this.lblpoints.Name = "lblpoints";
            this.lblpoints.Size = new System.Drawing.Size(280, 32);
            this.lblpoints.Text = "";
            // 
            // caption8
            // 
            this.caption8.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.caption8.Location = new System.Drawing.Point(20, 281);
            this.caption8.Name = "caption8";
            this.caption8.Size = new System.Drawing.Size(120, 32);
            this.caption8.Text = "黑卡会员：";
            // 
            // lblisBlackCard
            // 
            this.lblisBlackCard.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.lblisBlackCard.Location = new System.Drawing.Point(140, 281);
            this.lblisBlackCard.Name = "lblisBlackCard";
            this.lblisBlackCard.Size = new System.Drawing.Size(280, 32);
            this.lblisBlackCard.Text = "";
            // 
            // YinPhone
            // 
            this.YinPhone.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.YinPhone.Location = new System.Drawing.Point(140, 320);
            this.YinPhone.Name = "YinPhone";
            this.YinPhone.Size = new System.Drawing.Size(10, 10);
            this.YinPhone.Text = "";
            this.YinPhone.Visible = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.label1.Location = new System.Drawing.Point(20, 325);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 30);
            this.label1.Text = "手机号、卡号查询的会员需验证码确认";
            this.label1.ForeColor = System.Drawing.Color.Red;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.button1.Location = new System.Drawing.Point(20, 365);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(125, 55);
            this.button1.Text = "验证会员";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // couponBtn
            // 
            this.couponBtn.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.couponBtn.Location = new System.Drawing.Point(155, 365);
            this.couponBtn.Name = "couponBtn";
            this.couponBtn.Size = new System.Drawing.Size(125, 55);
            this.couponBtn.Text = "优惠券";
            this.couponBtn.Click += new System.EventHandler(this.couponBtn_Click);
            // 
            // confirmBtn
            // 
            this.confirmBtn.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.confirmBtn.Location = new System.Drawing.Point(290, 365);
            this.confirmBtn.Name = "confirmBtn";
            this.confirmBtn.Size = new System.Drawing.Size(125, 55);
            this.confirmBtn.Text = "确定";
            this.confirmBtn.Click += new System.EventHandler(this.confirmBtn_Click);
            // 
            // PartyInfoWinNew
            // 
            this.ClientSize = new System.Drawing.Size(440, 440);
            this.Controls.Add(this.caption1);
            this.Controls.Add(this.lblphone);
            this.Controls.Add(this.dddd);
            this.Controls.Add(this.lblnickname);
            this.Controls.Add(this.caption3);
            this.Controls.Add(this.lblsex);
            this.Controls.Add(this.caption4);
            this.Controls.Add(this.lblbirthday);
            this.Controls.Add(this.caption5);
            this.Controls.Add(this.lbllevel);
            this.Controls.Add(this.caption6);
            this.Controls.Add(this.lblmemberLeftMoney);
            this.Controls.Add(this.caption7);
            this.Controls.Add(this.lblpoints);
            this.Controls.Add(this.caption8);
            this.Controls.Add(this.lblisBlackCard);
            this.Controls.Add(this.YinPhone);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.couponBtn);
            this.Controls.Add(this.confirmBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PartyInfoWinNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员信息";
            this.ResumeLayout(false);
        }
    }
}
