namespace Sale
{
    partial class FastPayChoose
    {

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
            this.label23 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label_paid = new System.Windows.Forms.Label();
            this.simpleButton_return = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.simpleButton10 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton27 = new DevExpress.XtraEditors.SimpleButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_MemberPayCode = new System.Windows.Forms.TextBox();
            this.simpleButton26 = new DevExpress.XtraEditors.SimpleButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.simpleButton7 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton8 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton9 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonBackSpace = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton6 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton0 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton00 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonPoint = new DevExpress.XtraEditors.SimpleButton();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.simpleButton42 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton45 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton44 = new DevExpress.XtraEditors.SimpleButton();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.simpleButton12 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton13 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton14 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton15 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton16 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton17 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton18 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton19 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton20 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton21 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton22 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton23 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton24 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton25 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton11 = new DevExpress.XtraEditors.SimpleButton();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 30);
            this.label1.Text = "应付金额";
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.label23.Location = new System.Drawing.Point(130, 5);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(200, 40);
            this.label23.Text = "0.00";
            this.label23.ForeColor = System.Drawing.Color.Red;
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label16.Location = new System.Drawing.Point(340, 10);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(100, 30);
            this.label16.Text = "已付";
            // 
            // label_paid
            // 
            this.label_paid.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.label_paid.Location = new System.Drawing.Point(440, 5);
            this.label_paid.Name = "label_paid";
            this.label_paid.Size = new System.Drawing.Size(150, 40);
            this.label_paid.Text = "0.00";
            // 
            // simpleButton_return
            // 
            this.simpleButton_return.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.simpleButton_return.Location = new System.Drawing.Point(650, 5);
            this.simpleButton_return.Name = "simpleButton_return";
            this.simpleButton_return.Size = new System.Drawing.Size(130, 45);
            this.simpleButton_return.Text = "返回";
            this.simpleButton_return.Click += new System.EventHandler(this.simpleButton_return_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.gridControl1.Location = new System.Drawing.Point(10, 55);
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(300, 380);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label18.Location = new System.Drawing.Point(10, 440);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(110, 30);
            this.label18.Text = "优惠合计";
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label17.Location = new System.Drawing.Point(120, 440);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(190, 30);
            this.label17.Text = "0.00";
            // 
            // simpleButton10
            // 
            this.simpleButton10.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.simpleButton10.Location = new System.Drawing.Point(10, 475);
            this.simpleButton10.Name = "simpleButton10";
            this.simpleButton10.Size = new System.Drawing.Size(145, 45);
            this.simpleButton10.Text = "上翻";
            this.simpleButton10.Click += new System.EventHandler(this.simpleButton10_Click);
            // 
            // simpleButton27
            // 
            this.simpleButton27.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.simpleButton27.Location = new System.Drawing.Point(165, 475);
            this.simpleButton27.Name = "simpleButton27";
            this.simpleButton27.Size = new System.Drawing.Size(145, 45);
            this.simpleButton27.Text = "下翻";
            this.simpleButton27.Click += new System.EventHandler(this.simpleButton27_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.tabControl1.Location = new System.Drawing.Point(320, 55);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(470, 480);
            this.tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl1.ItemSize = new System.Drawing.Size(120, 40);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl1_DrawItem);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 44);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(462, 432);
            this.tabPage1.Text = "移动支付";
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.textBox_MemberPayCode);
            this.tabPage1.Controls.Add(this.simpleButton26);
            this.tabPage1.Controls.Add(this.panel4);
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 44);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(462, 432);
            this.tabPage2.Text = "现金";
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.textEdit1);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.label15);
            this.tabPage2.Controls.Add(this.simpleButton42);
            this.tabPage2.Controls.Add(this.simpleButton45);
            this.tabPage2.Controls.Add(this.simpleButton44);
            this.tabPage2.Controls.Add(this.button1);
            this.tabPage2.Controls.Add(this.button2);
            this.tabPage2.Controls.Add(this.simpleButton12);
            this.tabPage2.Controls.Add(this.simpleButton13);
            this.tabPage2.Controls.Add(this.simpleButton14);
            this.tabPage2.Controls.Add(this.simpleButton15);
            this.tabPage2.Controls.Add(this.simpleButton16);
            this.tabPage2.Controls.Add(this.simpleButton17);
            this.tabPage2.Controls.Add(this.simpleButton18);
            this.tabPage2.Controls.Add(this.simpleButton19);
            this.tabPage2.Controls.Add(this.simpleButton20);
            this.tabPage2.Controls.Add(this.simpleButton21);
            this.tabPage2.Controls.Add(this.simpleButton22);
            this.tabPage2.Controls.Add(this.simpleButton23);
            this.tabPage2.Controls.Add(this.simpleButton24);
            this.tabPage2.Controls.Add(this.simpleButton25);
            this.tabPage2.Controls.Add(this.simpleButton11);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label2.Location = new System.Drawing.Point(10, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 35);
            this.label2.Text = "支付金额";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.label3.Location = new System.Drawing.Point(130, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(200, 40);
            this.label3.Text = "0.00";
            this.label3.ForeColor = System.Drawing.Color.Red;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label5.Location = new System.Drawing.Point(10, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 30);
            this.label5.Text = "付款码";
            // 
            // textBox_MemberPayCode
            // 
            this.textBox_MemberPayCode.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.textBox_MemberPayCode.Location = new System.Drawing.Point(130, 52);
            this.textBox_MemberPayCode.Name = "textBox_MemberPayCode";
            this.textBox_MemberPayCode.Size = new System.Drawing.Size(230, 35);
            this.textBox_MemberPayCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_MemberPayCode_KeyDown);
            // 
            // simpleButton26
            // 
            this.simpleButton26.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.simpleButton26.Location = new System.Drawing.Point(365, 50);
            this.simpleButton26.Name = "simpleButton26";
            this.simpleButton26.Size = new System.Drawing.Size(90, 40);
            this.simpleButton26.Text = "键盘";
            this.simpleButton26.Click += new System.EventHandler(this.simpleButton26_Click);
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(10, 95);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(440, 330);
            this.panel4.Visible = false;
            this.panel4.Controls.Add(this.simpleButton7);
            this.panel4.Controls.Add(this.simpleButton8);
            this.panel4.Controls.Add(this.simpleButton9);
            this.panel4.Controls.Add(this.simpleButtonBackSpace);
            this.panel4.Controls.Add(this.simpleButton4);
            this.panel4.Controls.Add(this.simpleButton5);
            this.panel4.Controls.Add(this.simpleButton6);
            this.panel4.Controls.Add(this.simpleButtonClear);
            this.panel4.Controls.Add(this.simpleButton1);
            this.panel4.Controls.Add(this.simpleButton2);
            this.panel4.Controls.Add(this.simpleButton3);
            this.panel4.Controls.Add(this.simpleButtonOK);
            this.panel4.Controls.Add(this.simpleButton0);
            this.panel4.Controls.Add(this.simpleButton00);
            this.panel4.Controls.Add(this.simpleButtonPoint);
            // 
            // simpleButton7
            // 
            this.simpleButton7.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.simpleButton7.Location = new System.Drawing.Point(0, 0);
            this.simpleButton7.Name = "simpleButton7";
            this.simpleButton7.Size = new System.Drawing.Size(104, 76);
            this.simpleButton7.Text = "7";
            this.simpleButton7.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton8
            // 
            this.simpleButton8.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.simpleButton8.Location = new System.Drawing.Point(108, 0);
            this.simpleButton8.Name = "simpleButton8";
            this.simpleButton8.Size = new System.Drawing.Size(104, 76);
            this.simpleButton8.Text = "8";
            this.simpleButton8.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton9
            // 
            this.simpleButton9.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.simpleButton9.Location = new System.Drawing.Point(216, 0);
            this.simpleButton9.Name = "simpleButton9";
            this.simpleButton9.Size = new System.Drawing.Size(104, 76);
            this.simpleButton9.Text = "9";
            this.simpleButton9.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButtonBackSpace
            // 
            this.simpleButtonBackSpace.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.simpleButtonBackSpace.Location = new System.Drawing.Point(324, 0);
            this.simpleButtonBackSpace.Name = "simpleButtonBackSpace";
            this.simpleButtonBackSpace.Size = new System.Drawing.Size(104, 76);
            this.simpleButtonBackSpace.Text = "退格";
            this.simpleButtonBackSpace.Click += new System.EventHandler(this.simpleButtonBackSpace_Click);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.simpleButton4.Location = new System.Drawing.Point(0, 80);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(104, 76);
            this.simpleButton4.Text = "4";
            this.simpleButton4.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton5
            // 
            this.simpleButton5.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.simpleButton5.Location = new System.Drawing.Point(108, 80);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(104, 76);
            this.simpleButton5.Text = "5";
            this.simpleButton5.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton6
            // 
            this.simpleButton6.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.simpleButton6.Location = new System.Drawing.Point(216, 80);
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Size = new System.Drawing.Size(104, 76);
            this.simpleButton6.Text = "6";
            this.simpleButton6.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButtonClear
            // 
            this.simpleButtonClear.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.simpleButtonClear.Location = new System.Drawing.Point(324, 80);
            this.simpleButtonClear.Name = "simpleButtonClear";
            this.simpleButtonClear.Size = new System.Drawing.Size(104, 76);
            this.simpleButtonClear.Text = "清空";
            this.simpleButtonClear.Click += new System.EventHandler(this.simpleButtonClear_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.simpleButton1.Location = new System.Drawing.Point(0, 160);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(104, 76);
            this.simpleButton1.Text = "1";
            this.simpleButton1.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.simpleButton2.Location = new System.Drawing.Point(108, 160);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(104, 76);
            this.simpleButton2.Text = "2";
            this.simpleButton2.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.simpleButton3.Location = new System.Drawing.Point(216, 160);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(104, 76);
            this.simpleButton3.Text = "3";
            this.simpleButton3.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.simpleButtonOK.Location = new System.Drawing.Point(324, 160);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(104, 76);
            this.simpleButtonOK.Text = "确认支付";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // simpleButton0
            // 
            this.simpleButton0.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.simpleButton0.Location = new System.Drawing.Point(0, 240);
            this.simpleButton0.Name = "simpleButton0";
            this.simpleButton0.Size = new System.Drawing.Size(104, 76);
            this.simpleButton0.Text = "0";
            this.simpleButton0.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton00
            // 
            this.simpleButton00.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.simpleButton00.Location = new System.Drawing.Point(108, 240);
            this.simpleButton00.Name = "simpleButton00";
            this.simpleButton00.Size = new System.Drawing.Size(104, 76);
            this.simpleButton00.Text = "00";
            this.simpleButton00.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButtonPoint
            // 
            this.simpleButtonPoint.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.simpleButtonPoint.Location = new System.Drawing.Point(216, 240);
            this.simpleButtonPoint.Name = "simpleButtonPoint";
            this.simpleButtonPoint.Size = new System.Drawing.Size(104, 76);
            this.simpleButtonPoint.Text = ".";
            this.simpleButtonPoint.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.label6.Location = new System.Drawing.Point(10, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 30);
            this.label6.Text = "应收";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.label4.Location = new System.Drawing.Point(100, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 38);
            this.label4.Text = "0.00";
            this.label4.ForeColor = System.Drawing.Color.Red;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.label7.Location = new System.Drawing.Point(230, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 30);
            this.label7.Text = "抹零";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.label8.Location = new System.Drawing.Point(320, 5);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 38);
            this.label8.Text = "0.00";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.label9.Location = new System.Drawing.Point(10, 50);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(90, 30);
            this.label9.Text = "实收";
            // 
            // textEdit1
            // 
            this.textEdit1.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.textEdit1.Location = new System.Drawing.Point(100, 47);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new System.Drawing.Size(120, 35);
            this.textEdit1.TextChanged += new System.EventHandler(this.textEdit1_TextChanged);
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.label11.Location = new System.Drawing.Point(230, 50);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(90, 30);
            this.label11.Text = "找零";
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.label15.Location = new System.Drawing.Point(320, 45);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(120, 38);
            this.label15.Text = "0.00";
            // 
            // simpleButton42
            // 
            this.simpleButton42.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.simpleButton42.Location = new System.Drawing.Point(10, 90);
            this.simpleButton42.Name = "simpleButton42";
            this.simpleButton42.Size = new System.Drawing.Size(100, 45);
            this.simpleButton42.Text = "";
            this.simpleButton42.Click += new System.EventHandler(this.jineNum_Click);
            // 
            // simpleButton45
            // 
            this.simpleButton45.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.simpleButton45.Location = new System.Drawing.Point(115, 90);
            this.simpleButton45.Name = "simpleButton45";
            this.simpleButton45.Size = new System.Drawing.Size(100, 45);
            this.simpleButton45.Text = "";
            this.simpleButton45.Click += new System.EventHandler(this.simpleButton45_Click);
            // 
            // simpleButton44
            // 
            this.simpleButton44.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.simpleButton44.Location = new System.Drawing.Point(220, 90);
            this.simpleButton44.Name = "simpleButton44";
            this.simpleButton44.Size = new System.Drawing.Size(100, 45);
            this.simpleButton44.Text = "";
            this.simpleButton44.Click += new System.EventHandler(this.simpleButton44_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.button1.Location = new System.Drawing.Point(325, 90);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(60, 45);
            this.button1.Text = "抹分";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.button2.Location = new System.Drawing.Point(390, 90);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(60, 45);
            this.button2.Text = "抹零";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // simpleButton12
            // 
            this.simpleButton12.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.simpleButton12.Location = new System.Drawing.Point(10, 145);
            this.simpleButton12.Name = "simpleButton12";
            this.simpleButton12.Size = new System.Drawing.Size(76, 64);
            this.simpleButton12.Text = "7";
            this.simpleButton12.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton13
            // 
            this.simpleButton13.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.simpleButton13.Location = new System.Drawing.Point(90, 145);
            this.simpleButton13.Name = "simpleButton13";
            this.simpleButton13.Size = new System.Drawing.Size(76, 64);
            this.simpleButton13.Text = "8";
            this.simpleButton13.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton14
            // 
            this.simpleButton14.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.simpleButton14.Location = new System.Drawing.Point(170, 145);
            this.simpleButton14.Name = "simpleButton14";
            this.simpleButton14.Size = new System.Drawing.Size(76, 64);
            this.simpleButton14.Text = "9";
            this.simpleButton14.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton15
            // 
            this.simpleButton15.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.simpleButton15.Location = new System.Drawing.Point(250, 145);
            this.simpleButton15.Name = "simpleButton15";
            this.simpleButton15.Size = new System.Drawing.Size(76, 64);
            this.simpleButton15.Text = "退格";
            this.simpleButton15.Click += new System.EventHandler(this.simpleButtonBackSpace_Click);
            // 
            // simpleButton16
            // 
            this.simpleButton16.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.simpleButton16.Location = new System.Drawing.Point(10, 213);
            this.simpleButton16.Name = "simpleButton16";
            this.simpleButton16.Size = new System.Drawing.Size(76, 64);
            this.simpleButton16.Text = "4";
            this.simpleButton16.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton17
            // 
            this.simpleButton17.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.simpleButton17.Location = new System.Drawing.Point(90, 213);
            this.simpleButton17.Name = "simpleButton17";
            this.simpleButton17.Size = new System.Drawing.Size(76, 64);
            this.simpleButton17.Text = "5";
            this.simpleButton17.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton18
            // 
            this.simpleButton18.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.simpleButton18.Location = new System.Drawing.Point(170, 213);
            this.simpleButton18.Name = "simpleButton18";
            this.simpleButton18.Size = new System.Drawing.Size(76, 64);
            this.simpleButton18.Text = "6";
            this.simpleButton18.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton19
            // 
            this.simpleButton19.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.simpleButton19.Location = new System.Drawing.Point(250, 213);
            this.simpleButton19.Name = "simpleButton19";
            this.simpleButton19.Size = new System.Drawing.Size(76, 64);
            this.simpleButton19.Text = "清空";
            this.simpleButton19.Click += new System.EventHandler(this.simpleButtonClear_Click);
            // 
            // simpleButton20
            // 
            this.simpleButton20.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.simpleButton20.Location = new System.Drawing.Point(10, 281);
            this.simpleButton20.Name = "simpleButton20";
            this.simpleButton20.Size = new System.Drawing.Size(76, 64);
            this.simpleButton20.Text = "1";
            this.simpleButton20.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton21
            // 
            this.simpleButton21.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.simpleButton21.Location = new System.Drawing.Point(90, 281);
            this.simpleButton21.Name = "simpleButton21";
            this.simpleButton21.Size = new System.Drawing.Size(76, 64);
            this.simpleButton21.Text = "2";
            this.simpleButton21.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton22
            // 
            this.simpleButton22.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.simpleButton22.Location = new System.Drawing.Point(170, 281);
            this.simpleButton22.Name = "simpleButton22";
            this.simpleButton22.Size = new System.Drawing.Size(76, 64);
            this.simpleButton22.Text = "3";
            this.simpleButton22.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton23
            // 
            this.simpleButton23.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.simpleButton23.Location = new System.Drawing.Point(250, 281);
            this.simpleButton23.Name = "simpleButton23";
            this.simpleButton23.Size = new System.Drawing.Size(76, 64);
            this.simpleButton23.Text = "00";
            this.simpleButton23.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton24
            // 
            this.simpleButton24.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.simpleButton24.Location = new System.Drawing.Point(10, 349);
            this.simpleButton24.Name = "simpleButton24";
            this.simpleButton24.Size = new System.Drawing.Size(76, 64);
            this.simpleButton24.Text = "0";
            this.simpleButton24.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton25
            // 
            this.simpleButton25.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.simpleButton25.Location = new System.Drawing.Point(90, 349);
            this.simpleButton25.Name = "simpleButton25";
            this.simpleButton25.Size = new System.Drawing.Size(76, 64);
            this.simpleButton25.Text = ".";
            this.simpleButton25.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // simpleButton11
            // 
            this.simpleButton11.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.simpleButton11.Location = new System.Drawing.Point(330, 349);
            this.simpleButton11.Name = "simpleButton11";
            this.simpleButton11.Size = new System.Drawing.Size(120, 64);
            this.simpleButton11.Text = "现金收款";
            this.simpleButton11.Click += new System.EventHandler(this.simpleButton11_Click);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowHeight = 34;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "优惠名称";
            this.gridColumn1.FieldName = "orderPromoName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 170;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "优惠金额";
            this.gridColumn2.FieldName = "disCountAmount";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "disCountAmount", "{0:0.00}")});
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 110;
            // 
            // FastPayChoose
            // 
            this.ClientSize = new System.Drawing.Size(800, 545);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label_paid);
            this.Controls.Add(this.simpleButton_return);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.simpleButton10);
            this.Controls.Add(this.simpleButton27);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FastPayChoose";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "快捷支付";
            this.Load += new System.EventHandler(this.FastPayChoose_Load);
            this.Resize += new System.EventHandler(this.FastPayChoose_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
