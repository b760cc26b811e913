namespace Sale
{
    partial class SalePanel
    {
        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label6 = new System.Windows.Forms.Label();
            this.timeLable1 = new PosCommons.UI.TimeLable();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.label1 = new System.Windows.Forms.Label();
            this.totalCount = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.shouldPay = new System.Windows.Forms.Label();
            this.discountPay = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.realPay = new System.Windows.Forms.Label();
            this.goodsId = new System.Windows.Forms.TextBox();
            this.alertInfo = new System.Windows.Forms.Label();
            this.itemUp = new PosCommons.UI.SoundButton();
            this.itemDown = new PosCommons.UI.SoundButton();
            this.soundButton7 = new PosCommons.UI.SoundButton();
            this.soundButton12 = new PosCommons.UI.SoundButton();
            this.posterOrder = new DevExpress.XtraEditors.SimpleButton();
            this.takeOrder = new PosCommons.UI.SoundButton();
            this.soundButton13 = new PosCommons.UI.SoundButton();
            this.soundButton11 = new PosCommons.UI.SoundButton();
            this.soundButton14 = new PosCommons.UI.SoundButton();
            this.FastPayment = new PosCommons.UI.SoundButton();
            this.quickTypeInBtn = new PosCommons.UI.SoundButton();
            this.soundButton8 = new PosCommons.UI.SoundButton();
            this.soundButton9 = new PosCommons.UI.SoundButton();
            this.returnDashboard = new PosCommons.UI.SoundButton();
            this.storeSale = new PosCommons.UI.SoundButton();
            this.wakeSale = new PosCommons.UI.SoundButton();
            this.takeOutOrder = new PosCommons.UI.SoundButton();
            this.promotionBtn = new PosCommons.UI.SoundButton();
            this.soundButton3 = new PosCommons.UI.SoundButton();
            this.categoryBtn1 = new PosCommons.UI.SoundButton();
            this.categoryBtn2 = new PosCommons.UI.SoundButton();
            this.categoryBtn3 = new PosCommons.UI.SoundButton();
            this.categoryBtn4 = new PosCommons.UI.SoundButton();
            this.categoryBtn5 = new PosCommons.UI.SoundButton();
            this.categoryBtn6 = new PosCommons.UI.SoundButton();
            this.upDownButton2 = new PosCommons.UI.UpDownButton();
            this.proBtnPan1 = new PosCommons.UI.ProBtnPan();
            this.upDownButton1 = new PosCommons.UI.UpDownButton();
            this.allProducts = new PosCommons.UI.SoundButton();
            this.soundButton10 = new PosCommons.UI.SoundButton();
            this.memberStorage = new PosCommons.UI.SoundButton();
            this.pickupNumber = new PosCommons.UI.SoundButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.numBtn7 = new DevExpress.XtraEditors.SimpleButton();
            this.numBtn8 = new DevExpress.XtraEditors.SimpleButton();
            this.numBtn9 = new DevExpress.XtraEditors.SimpleButton();
            this.backspaceBtn = new DevExpress.XtraEditors.SimpleButton();
            this.numBtn4 = new DevExpress.XtraEditors.SimpleButton();
            this.numBtn5 = new DevExpress.XtraEditors.SimpleButton();
            this.numBtn6 = new DevExpress.XtraEditors.SimpleButton();
            this.clearBtn = new DevExpress.XtraEditors.SimpleButton();
            this.numBtn1 = new DevExpress.XtraEditors.SimpleButton();
            this.numBtn2 = new DevExpress.XtraEditors.SimpleButton();
            this.numBtn3 = new DevExpress.XtraEditors.SimpleButton();
            this.okBtn = new DevExpress.XtraEditors.SimpleButton();
            this.numBtn0 = new DevExpress.XtraEditors.SimpleButton();
            this.numBtn00 = new DevExpress.XtraEditors.SimpleButton();
            this.numPointBtn = new DevExpress.XtraEditors.SimpleButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.soundButton1 = new PosCommons.UI.SoundButton();
            this.soundButton5 = new PosCommons.UI.SoundButton();
            this.stopConn = new PosCommons.UI.SoundButton();
            this.btnClean = new PosCommons.UI.SoundButton();
            this.productSort = new PosCommons.UI.SoundButton();
            this.citySort = new PosCommons.UI.SoundButton();
            this.connReader = new PosCommons.UI.SoundButton();
            this.updateGoods = new PosCommons.UI.SoundButton();
            this.soundButton6 = new PosCommons.UI.SoundButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.lb_date = new System.Windows.Forms.Label();
            this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(10, 5);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 28);
            this.label6.Text = "会员";
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Visible = false;
            // 
            // timeLable1
            // 
            this.timeLable1.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.timeLable1.Location = new System.Drawing.Point(140, 5);
            this.timeLable1.Name = "timeLable1";
            this.timeLable1.Size = new System.Drawing.Size(290, 28);
            this.timeLable1.Paint += new System.Windows.Forms.PaintEventHandler(this.timeLable1_Paint);
            // 
            // gridControl1
            // 
            this.gridControl1.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.gridControl1.Location = new System.Drawing.Point(10, 38);
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(420, 360);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1});
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label1.Location = new System.Drawing.Point(10, 402);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 28);
            this.label1.Text = "件数";
            // 
            // totalCount
            // 
            this.totalCount.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.totalCount.Location = new System.Drawing.Point(60, 402);
            this.totalCount.Name = "totalCount";
            this.totalCount.Size = new System.Drawing.Size(60, 28);
            this.totalCount.Text = "0";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label4.Location = new System.Drawing.Point(125, 402);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 28);
            this.label4.Text = "应收";
            // 
            // shouldPay
            // 
            this.shouldPay.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.shouldPay.Location = new System.Drawing.Point(175, 402);
            this.shouldPay.Name = "shouldPay";
            this.shouldPay.Size = new System.Drawing.Size(80, 28);
            this.shouldPay.Text = "0.00";
            // 
            // discountPay
            // 
            this.discountPay.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.discountPay.Location = new System.Drawing.Point(260, 402);
            this.discountPay.Name = "discountPay";
            this.discountPay.Size = new System.Drawing.Size(170, 28);
            this.discountPay.Text = "总优惠：0";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label5.Location = new System.Drawing.Point(10, 434);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 36);
            this.label5.Text = "实收";
            // 
            // realPay
            // 
            this.realPay.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold);
            this.realPay.Location = new System.Drawing.Point(70, 430);
            this.realPay.Name = "realPay";
            this.realPay.Size = new System.Drawing.Size(360, 40);
            this.realPay.Text = "0.00";
            this.realPay.ForeColor = System.Drawing.Color.Red;
            // 
            // goodsId
            // 
            this.goodsId.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.goodsId.Location = new System.Drawing.Point(10, 475);
            this.goodsId.Name = "goodsId";
            this.goodsId.Size = new System.Drawing.Size(250, 30);
            this.goodsId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.goodsId_KeyDown);
            // 
            // alertInfo
            // 
            this.alertInfo.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.alertInfo.Location = new System.Drawing.Point(265, 478);
            this.alertInfo.Name = "alertInfo";
            this.alertInfo.Size = new System.Drawing.Size(165, 26);
            this.alertInfo.ForeColor = System.Drawing.Color.Red;
            // 
            // itemUp
            // 
            this.itemUp.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.itemUp.Location = new System.Drawing.Point(10, 512);
            this.itemUp.Name = "itemUp";
            this.itemUp.Size = new System.Drawing.Size(100, 45);
            this.itemUp.Text = "上翻";
            this.itemUp.Click += new System.EventHandler(this.itemUp_Click);
            // 
            // itemDown
            // 
            this.itemDown.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.itemDown.Location = new System.Drawing.Point(115, 512);
            this.itemDown.Name = "itemDown";
            this.itemDown.Size = new System.Drawing.Size(100, 45);
            this.itemDown.Text = "下翻";
            this.itemDown.Click += new System.EventHandler(this.itemDown_Click);
            // 
            // soundButton7
            // 
            this.soundButton7.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.soundButton7.Location = new System.Drawing.Point(220, 512);
            this.soundButton7.Name = "soundButton7";
            this.soundButton7.Size = new System.Drawing.Size(100, 45);
            this.soundButton7.Text = "删除商品";
            this.soundButton7.Click += new System.EventHandler(this.soundButton7_Click);
            // 
            // soundButton12
            // 
            this.soundButton12.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.soundButton12.Location = new System.Drawing.Point(325, 512);
            this.soundButton12.Name = "soundButton12";
            this.soundButton12.Size = new System.Drawing.Size(100, 45);
            this.soundButton12.Text = "整单取消";
            this.soundButton12.Click += new System.EventHandler(this.soundButton12_Click);
            // 
            // posterOrder
            // 
            this.posterOrder.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.posterOrder.Location = new System.Drawing.Point(10, 562);
            this.posterOrder.Name = "posterOrder";
            this.posterOrder.Size = new System.Drawing.Size(100, 45);
            this.posterOrder.Text = "挂单";
            this.posterOrder.Click += new System.EventHandler(this.posterOrder_Click);
            // 
            // takeOrder
            // 
            this.takeOrder.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.takeOrder.Location = new System.Drawing.Point(115, 562);
            this.takeOrder.Name = "takeOrder";
            this.takeOrder.Size = new System.Drawing.Size(100, 45);
            this.takeOrder.Text = "提单";
            this.takeOrder.Click += new System.EventHandler(this.takeOrder_Click);
            // 
            // soundButton13
            // 
            this.soundButton13.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.soundButton13.Location = new System.Drawing.Point(220, 562);
            this.soundButton13.Name = "soundButton13";
            this.soundButton13.Size = new System.Drawing.Size(100, 45);
            this.soundButton13.Text = "会员";
            this.soundButton13.Click += new System.EventHandler(this.soundButton13_Click);
            // 
            // soundButton11
            // 
            this.soundButton11.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.soundButton11.Location = new System.Drawing.Point(325, 562);
            this.soundButton11.Name = "soundButton11";
            this.soundButton11.Size = new System.Drawing.Size(100, 45);
            this.soundButton11.Text = "折扣";
            this.soundButton11.Click += new System.EventHandler(this.soundButton4_Click);
            // 
            // soundButton14
            // 
            this.soundButton14.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold);
            this.soundButton14.Location = new System.Drawing.Point(10, 612);
            this.soundButton14.Name = "soundButton14";
            this.soundButton14.Size = new System.Drawing.Size(205, 60);
            this.soundButton14.Text = "收银";
            this.soundButton14.Click += new System.EventHandler(this.soundButton14_Click);
            // 
            // FastPayment
            // 
            this.FastPayment.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold);
            this.FastPayment.Location = new System.Drawing.Point(225, 612);
            this.FastPayment.Name = "FastPayment";
            this.FastPayment.Size = new System.Drawing.Size(205, 60);
            this.FastPayment.Text = "快捷支付";
            this.FastPayment.Click += new System.EventHandler(this.FastPayment_Click);
            // 
            // quickTypeInBtn
            // 
            this.quickTypeInBtn.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.quickTypeInBtn.Location = new System.Drawing.Point(10, 680);
            this.quickTypeInBtn.Name = "quickTypeInBtn";
            this.quickTypeInBtn.Size = new System.Drawing.Size(100, 45);
            this.quickTypeInBtn.Text = "快速输入";
            this.quickTypeInBtn.Click += new System.EventHandler(this.quickTypeInBtn_Click);
            // 
            // soundButton8
            // 
            this.soundButton8.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.soundButton8.Location = new System.Drawing.Point(115, 680);
            this.soundButton8.Name = "soundButton8";
            this.soundButton8.Size = new System.Drawing.Size(100, 45);
            this.soundButton8.Text = "更多功能";
            this.soundButton8.Click += new System.EventHandler(this.soundButton8_Click);
            // 
            // soundButton9
            // 
            this.soundButton9.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.soundButton9.Location = new System.Drawing.Point(220, 680);
            this.soundButton9.Name = "soundButton9";
            this.soundButton9.Size = new System.Drawing.Size(100, 45);
            this.soundButton9.Text = "重打小票";
            this.soundButton9.Click += new System.EventHandler(this.soundButton9_Click);
            // 
            // returnDashboard
            // 
            this.returnDashboard.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.returnDashboard.Location = new System.Drawing.Point(325, 680);
            this.returnDashboard.Name = "returnDashboard";
            this.returnDashboard.Size = new System.Drawing.Size(100, 45);
            this.returnDashboard.Text = "返回";
            this.returnDashboard.Click += new System.EventHandler(this.returnDashboard_Click);
            // 
            // storeSale
            // 
            this.storeSale.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.storeSale.Location = new System.Drawing.Point(440, 5);
            this.storeSale.Name = "storeSale";
            this.storeSale.Size = new System.Drawing.Size(110, 40);
            this.storeSale.Text = "门店销售";
            this.storeSale.Click += new System.EventHandler(this.storeSale_Click);
            // 
            // wakeSale
            // 
            this.wakeSale.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.wakeSale.Location = new System.Drawing.Point(555, 5);
            this.wakeSale.Name = "wakeSale";
            this.wakeSale.Size = new System.Drawing.Size(110, 40);
            this.wakeSale.Text = "外卖销售";
            this.wakeSale.Click += new System.EventHandler(this.wakeSale_Click);
            // 
            // takeOutOrder
            // 
            this.takeOutOrder.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.takeOutOrder.Location = new System.Drawing.Point(670, 5);
            this.takeOutOrder.Name = "takeOutOrder";
            this.takeOutOrder.Size = new System.Drawing.Size(110, 40);
            this.takeOutOrder.Text = "外卖订单";
            this.takeOutOrder.Click += new System.EventHandler(this.takeOutOrder_Click);
            // 
            // promotionBtn
            // 
            this.promotionBtn.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.promotionBtn.Location = new System.Drawing.Point(785, 5);
            this.promotionBtn.Name = "promotionBtn";
            this.promotionBtn.Size = new System.Drawing.Size(110, 40);
            this.promotionBtn.Text = "促销信息";
            this.promotionBtn.Click += new System.EventHandler(this.promotionBtn_Click);
            // 
            // soundButton3
            // 
            this.soundButton3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.soundButton3.Location = new System.Drawing.Point(900, 5);
            this.soundButton3.Name = "soundButton3";
            this.soundButton3.Size = new System.Drawing.Size(110, 40);
            this.soundButton3.Text = "欢迎语";
            this.soundButton3.Click += new System.EventHandler(this.soundButton3_Click);
            // 
            // categoryBtn1
            // 
            this.categoryBtn1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.categoryBtn1.Location = new System.Drawing.Point(440, 50);
            this.categoryBtn1.Name = "categoryBtn1";
            this.categoryBtn1.Size = new System.Drawing.Size(80, 60);
            this.categoryBtn1.Text = "";
            // 
            // categoryBtn2
            // 
            this.categoryBtn2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.categoryBtn2.Location = new System.Drawing.Point(525, 50);
            this.categoryBtn2.Name = "categoryBtn2";
            this.categoryBtn2.Size = new System.Drawing.Size(80, 60);
            this.categoryBtn2.Text = "";
            // 
            // categoryBtn3
            // 
            this.categoryBtn3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.categoryBtn3.Location = new System.Drawing.Point(610, 50);
            this.categoryBtn3.Name = "categoryBtn3";
            this.categoryBtn3.Size = new System.Drawing.Size(80, 60);
            this.categoryBtn3.Text = "";
            // 
            // categoryBtn4
            // 
            this.categoryBtn4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.categoryBtn4.Location = new System.Drawing.Point(695, 50);
            this.categoryBtn4.Name = "categoryBtn4";
            this.categoryBtn4.Size = new System.Drawing.Size(80, 60);
            this.categoryBtn4.Text = "";
            // 
            // categoryBtn5
            // 
            this.categoryBtn5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.categoryBtn5.Location = new System.Drawing.Point(780, 50);
            this.categoryBtn5.Name = "categoryBtn5";
            this.categoryBtn5.Size = new System.Drawing.Size(80, 60);
            this.categoryBtn5.Text = "";
            // 
            // categoryBtn6
            // 
            this.categoryBtn6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.categoryBtn6.Location = new System.Drawing.Point(865, 50);
            this.categoryBtn6.Name = "categoryBtn6";
            this.categoryBtn6.Size = new System.Drawing.Size(80, 60);
            this.categoryBtn6.Text = "";
            // 
            // upDownButton2
            // 
            this.upDownButton2.Location = new System.Drawing.Point(950, 50);
            this.upDownButton2.Name = "upDownButton2";
            this.upDownButton2.Size = new System.Drawing.Size(64, 60);
            this.upDownButton2.Load += new System.EventHandler(this.upDownButton2_Load);
            // 
            // proBtnPan1
            // 
            this.proBtnPan1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.proBtnPan1.Location = new System.Drawing.Point(440, 115);
            this.proBtnPan1.Name = "proBtnPan1";
            this.proBtnPan1.Size = new System.Drawing.Size(505, 555);
            // 
            // upDownButton1
            // 
            this.upDownButton1.Location = new System.Drawing.Point(950, 115);
            this.upDownButton1.Name = "upDownButton1";
            this.upDownButton1.Size = new System.Drawing.Size(64, 555);
            this.upDownButton1.Load += new System.EventHandler(this.upDownButton1_Load);
            // 
            // allProducts
            // 
            this.allProducts.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.allProducts.Location = new System.Drawing.Point(440, 680);
            this.allProducts.Name = "allProducts";
            this.allProducts.Size = new System.Drawing.Size(125, 45);
            this.allProducts.Text = "全部商品";
            this.allProducts.Click += new System.EventHandler(this.allProducts_Click);
            // 
            // soundButton10
            // 
            this.soundButton10.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.soundButton10.Location = new System.Drawing.Point(570, 680);
            this.soundButton10.Name = "soundButton10";
            this.soundButton10.Size = new System.Drawing.Size(125, 45);
            this.soundButton10.Text = "产品出库";
            this.soundButton10.Click += new System.EventHandler(this.soundButton10_Click);
            // 
            // memberStorage
            // 
            this.memberStorage.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.memberStorage.Location = new System.Drawing.Point(700, 680);
            this.memberStorage.Name = "memberStorage";
            this.memberStorage.Size = new System.Drawing.Size(125, 45);
            this.memberStorage.Text = "会员储值";
            this.memberStorage.Click += new System.EventHandler(this.memberStorage_Click);
            this.memberStorage.Enabled = false;
            // 
            // pickupNumber
            // 
            this.pickupNumber.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.pickupNumber.Location = new System.Drawing.Point(830, 680);
            this.pickupNumber.Name = "pickupNumber";
            this.pickupNumber.Size = new System.Drawing.Size(125, 45);
            this.pickupNumber.Text = "取餐号";
            this.pickupNumber.Click += new System.EventHandler(this.pickupNumber_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(440, 115);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 330);
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Visible = false;
            this.panel1.Controls.Add(this.numBtn7);
            this.panel1.Controls.Add(this.numBtn8);
            this.panel1.Controls.Add(this.numBtn9);
            this.panel1.Controls.Add(this.backspaceBtn);
            this.panel1.Controls.Add(this.numBtn4);
            this.panel1.Controls.Add(this.numBtn5);
            this.panel1.Controls.Add(this.numBtn6);
            this.panel1.Controls.Add(this.clearBtn);
            this.panel1.Controls.Add(this.numBtn1);
            this.panel1.Controls.Add(this.numBtn2);
            this.panel1.Controls.Add(this.numBtn3);
            this.panel1.Controls.Add(this.okBtn);
            this.panel1.Controls.Add(this.numBtn0);
            this.panel1.Controls.Add(this.numBtn00);
            this.panel1.Controls.Add(this.numPointBtn);
            // 
            // numBtn7
            // 
            this.numBtn7.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.numBtn7.Location = new System.Drawing.Point(5, 5);
            this.numBtn7.Name = "numBtn7";
            this.numBtn7.Size = new System.Drawing.Size(70, 75);
            this.numBtn7.Text = "7";
            this.numBtn7.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // numBtn8
            // 
            this.numBtn8.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.numBtn8.Location = new System.Drawing.Point(78, 5);
            this.numBtn8.Name = "numBtn8";
            this.numBtn8.Size = new System.Drawing.Size(70, 75);
            this.numBtn8.Text = "8";
            this.numBtn8.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // numBtn9
            // 
            this.numBtn9.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.numBtn9.Location = new System.Drawing.Point(151, 5);
            this.numBtn9.Name = "numBtn9";
            this.numBtn9.Size = new System.Drawing.Size(70, 75);
            this.numBtn9.Text = "9";
            this.numBtn9.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // backspaceBtn
            // 
            this.backspaceBtn.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.backspaceBtn.Location = new System.Drawing.Point(224, 5);
            this.backspaceBtn.Name = "backspaceBtn";
            this.backspaceBtn.Size = new System.Drawing.Size(70, 75);
            this.backspaceBtn.Text = "退格";
            this.backspaceBtn.Click += new System.EventHandler(this.backspaceBtn_Click);
            // 
            // numBtn4
            // 
            this.numBtn4.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.numBtn4.Location = new System.Drawing.Point(5, 85);
            this.numBtn4.Name = "numBtn4";
            this.numBtn4.Size = new System.Drawing.Size(70, 75);
            this.numBtn4.Text = "4";
            this.numBtn4.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // numBtn5
            // 
            this.numBtn5.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.numBtn5.Location = new System.Drawing.Point(78, 85);
            this.numBtn5.Name = "numBtn5";
            this.numBtn5.Size = new System.Drawing.Size(70, 75);
            this.numBtn5.Text = "5";
            this.numBtn5.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // numBtn6
            // 
            this.numBtn6.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.numBtn6.Location = new System.Drawing.Point(151, 85);
            this.numBtn6.Name = "numBtn6";
            this.numBtn6.Size = new System.Drawing.Size(70, 75);
            this.numBtn6.Text = "6";
            this.numBtn6.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // clearBtn
            // 
            this.clearBtn.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.clearBtn.Location = new System.Drawing.Point(224, 85);
            this.clearBtn.Name = "clearBtn";
            this.clearBtn.Size = new System.Drawing.Size(70, 75);
            this.clearBtn.Text = "清空";
            this.clearBtn.Click += new System.EventHandler(this.clearBtn_Click);
            // 
            // numBtn1
            // 
            this.numBtn1.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.numBtn1.Location = new System.Drawing.Point(5, 165);
            this.numBtn1.Name = "numBtn1";
            this.numBtn1.Size = new System.Drawing.Size(70, 75);
            this.numBtn1.Text = "1";
            this.numBtn1.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // numBtn2
            // 
            this.numBtn2.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.numBtn2.Location = new System.Drawing.Point(78, 165);
            this.numBtn2.Name = "numBtn2";
            this.numBtn2.Size = new System.Drawing.Size(70, 75);
            this.numBtn2.Text = "2";
            this.numBtn2.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // numBtn3
            // 
            this.numBtn3.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.numBtn3.Location = new System.Drawing.Point(151, 165);
            this.numBtn3.Name = "numBtn3";
            this.numBtn3.Size = new System.Drawing.Size(70, 75);
            this.numBtn3.Text = "3";
            this.numBtn3.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // okBtn
            // 
            this.okBtn.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.okBtn.Location = new System.Drawing.Point(224, 165);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(70, 75);
            this.okBtn.Text = "确定";
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // numBtn0
            // 
            this.numBtn0.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.numBtn0.Location = new System.Drawing.Point(5, 245);
            this.numBtn0.Name = "numBtn0";
            this.numBtn0.Size = new System.Drawing.Size(70, 75);
            this.numBtn0.Text = "0";
            this.numBtn0.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // numBtn00
            // 
            this.numBtn00.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.numBtn00.Location = new System.Drawing.Point(78, 245);
            this.numBtn00.Name = "numBtn00";
            this.numBtn00.Size = new System.Drawing.Size(70, 75);
            this.numBtn00.Text = "00";
            this.numBtn00.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // numPointBtn
            // 
            this.numPointBtn.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.numPointBtn.Location = new System.Drawing.Point(151, 245);
            this.numPointBtn.Name = "numPointBtn";
            this.numPointBtn.Size = new System.Drawing.Size(70, 75);
            this.numPointBtn.Text = ".";
            this.numPointBtn.Click += new System.EventHandler(this.keyboardNumClick);
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(440, 470);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(505, 205);
            this.panel4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel4.Visible = false;
            this.panel4.Controls.Add(this.soundButton1);
            this.panel4.Controls.Add(this.soundButton5);
            this.panel4.Controls.Add(this.stopConn);
            this.panel4.Controls.Add(this.btnClean);
            this.panel4.Controls.Add(this.productSort);
            this.panel4.Controls.Add(this.citySort);
            this.panel4.Controls.Add(this.connReader);
            this.panel4.Controls.Add(this.updateGoods);
            this.panel4.Controls.Add(this.soundButton6);
            // 
            // soundButton1
            // 
            this.soundButton1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.soundButton1.Location = new System.Drawing.Point(5, 5);
            this.soundButton1.Name = "soundButton1";
            this.soundButton1.Size = new System.Drawing.Size(120, 60);
            this.soundButton1.Text = "开钱箱";
            this.soundButton1.Click += new System.EventHandler(this.soundButton1_Click);
            // 
            // soundButton5
            // 
            this.soundButton5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.soundButton5.Location = new System.Drawing.Point(130, 5);
            this.soundButton5.Name = "soundButton5";
            this.soundButton5.Size = new System.Drawing.Size(120, 60);
            this.soundButton5.Text = "去皮";
            this.soundButton5.Click += new System.EventHandler(this.soundButton5_Click);
            // 
            // stopConn
            // 
            this.stopConn.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.stopConn.Location = new System.Drawing.Point(255, 5);
            this.stopConn.Name = "stopConn";
            this.stopConn.Size = new System.Drawing.Size(120, 60);
            this.stopConn.Text = "下料队列";
            this.stopConn.Click += new System.EventHandler(this.stopConn_Click);
            // 
            // btnClean
            // 
            this.btnClean.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnClean.Location = new System.Drawing.Point(380, 5);
            this.btnClean.Name = "btnClean";
            this.btnClean.Size = new System.Drawing.Size(120, 60);
            this.btnClean.Text = "清洗下料机";
            this.btnClean.Click += new System.EventHandler(this.btnClean_Click);
            // 
            // productSort
            // 
            this.productSort.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.productSort.Location = new System.Drawing.Point(5, 70);
            this.productSort.Name = "productSort";
            this.productSort.Size = new System.Drawing.Size(120, 60);
            this.productSort.Text = "商品排序";
            this.productSort.Click += new System.EventHandler(this.productSort_Click);
            // 
            // citySort
            // 
            this.citySort.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.citySort.Location = new System.Drawing.Point(130, 70);
            this.citySort.Name = "citySort";
            this.citySort.Size = new System.Drawing.Size(120, 60);
            this.citySort.Text = "城市排序";
            this.citySort.Click += new System.EventHandler(this.citySort_Click);
            // 
            // connReader
            // 
            this.connReader.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.connReader.Location = new System.Drawing.Point(255, 70);
            this.connReader.Name = "connReader";
            this.connReader.Size = new System.Drawing.Size(120, 60);
            this.connReader.Text = "连接读卡器";
            this.connReader.Click += new System.EventHandler(this.connReader_Click);
            // 
            // updateGoods
            // 
            this.updateGoods.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.updateGoods.Location = new System.Drawing.Point(380, 70);
            this.updateGoods.Name = "updateGoods";
            this.updateGoods.Size = new System.Drawing.Size(120, 60);
            this.updateGoods.Text = "同步商品";
            this.updateGoods.Click += new System.EventHandler(this.updateGoods_Click);
            // 
            // soundButton6
            // 
            this.soundButton6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.soundButton6.Location = new System.Drawing.Point(5, 135);
            this.soundButton6.Name = "soundButton6";
            this.soundButton6.Size = new System.Drawing.Size(120, 60);
            this.soundButton6.Text = "";
            this.soundButton6.Visible = false;
            // 
            // panel5
            // 
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1024, 740);
            this.panel5.BackColor = System.Drawing.Color.Gainsboro;
            this.panel5.Visible = false;
            this.panel5.Controls.Add(this.label2);
            this.panel5.Controls.Add(this.lb_date);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.label2.Location = new System.Drawing.Point(312, 300);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(400, 40);
            this.label2.Text = "请在弹出窗口中操作";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_date
            // 
            this.lb_date.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lb_date.Location = new System.Drawing.Point(312, 345);
            this.lb_date.Name = "lb_date";
            this.lb_date.Size = new System.Drawing.Size(400, 30);
            this.lb_date.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // axWindowsMediaPlayer1
            // 
            this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(0, 0);
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(1, 1);
            this.axWindowsMediaPlayer1.Visible = false;
            this.axWindowsMediaPlayer1.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(this.axWindowsMediaPlayer1_PlayStateChange);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn9,
            this.gridColumn4,
            this.gridColumn10,
            this.gridColumn6,
            this.gridColumn11,
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn5,
            this.gridColumn12});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowHeight = 36;
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridView1_RowCellClick);
            this.gridView1.RowCountChanged += new System.EventHandler(this.gridView1_RowCountChanged);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "序号";
            this.gridColumn1.FieldName = "saleItemIndex";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 40;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "编码";
            this.gridColumn2.FieldName = "productId";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "商品";
            this.gridColumn3.FieldName = "productName";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 110;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "单价";
            this.gridColumn9.FieldName = "unitPrice";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.OptionsColumn.AllowEdit = false;
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 3;
            this.gridColumn9.Width = 55;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "数量";
            this.gridColumn4.FieldName = "saleNum";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            this.gridColumn4.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "saleNum", "{0:0.###}")});
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 4;
            this.gridColumn4.Width = 50;
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "单位";
            this.gridColumn10.FieldName = "saleUnitName";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.OptionsColumn.AllowEdit = false;
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 5;
            this.gridColumn10.Width = 40;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "应收";
            this.gridColumn6.FieldName = "shouldPay";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            this.gridColumn6.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "shouldPay", "{0:0.00}")});
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 6;
            this.gridColumn6.Width = 60;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "优惠";
            this.gridColumn11.FieldName = "saleAmount";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.OptionsColumn.AllowEdit = false;
            this.gridColumn11.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "saleAmount", "{0:0.00}")});
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "抹零";
            this.gridColumn7.FieldName = "malingAmount";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.AllowEdit = false;
            this.gridColumn7.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "malingAmount", "{0:0.00}")});
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "实收";
            this.gridColumn8.FieldName = "realPay";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsColumn.AllowEdit = false;
            this.gridColumn8.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "realPay", "{0:0.00}")});
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 9;
            this.gridColumn8.Width = 60;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "促销";
            this.gridColumn5.FieldName = "promoPlan";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.ColumnEdit = this.repositoryItemComboBox1;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 10;
            this.gridColumn5.Width = 90;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "操作号";
            this.gridColumn12.FieldName = "oprId";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // timer2
            // 
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // SalePanel
            // 
            this.ClientSize = new System.Drawing.Size(1024, 740);
            this.Controls.Add(this.axWindowsMediaPlayer1);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pickupNumber);
            this.Controls.Add(this.memberStorage);
            this.Controls.Add(this.soundButton10);
            this.Controls.Add(this.allProducts);
            this.Controls.Add(this.upDownButton1);
            this.Controls.Add(this.proBtnPan1);
            this.Controls.Add(this.upDownButton2);
            this.Controls.Add(this.categoryBtn6);
            this.Controls.Add(this.categoryBtn5);
            this.Controls.Add(this.categoryBtn4);
            this.Controls.Add(this.categoryBtn3);
            this.Controls.Add(this.categoryBtn2);
            this.Controls.Add(this.categoryBtn1);
            this.Controls.Add(this.soundButton3);
            this.Controls.Add(this.promotionBtn);
            this.Controls.Add(this.takeOutOrder);
            this.Controls.Add(this.wakeSale);
            this.Controls.Add(this.storeSale);
            this.Controls.Add(this.returnDashboard);
            this.Controls.Add(this.soundButton9);
            this.Controls.Add(this.soundButton8);
            this.Controls.Add(this.quickTypeInBtn);
            this.Controls.Add(this.FastPayment);
            this.Controls.Add(this.soundButton14);
            this.Controls.Add(this.soundButton11);
            this.Controls.Add(this.soundButton13);
            this.Controls.Add(this.takeOrder);
            this.Controls.Add(this.posterOrder);
            this.Controls.Add(this.soundButton12);
            this.Controls.Add(this.soundButton7);
            this.Controls.Add(this.itemDown);
            this.Controls.Add(this.itemUp);
            this.Controls.Add(this.alertInfo);
            this.Controls.Add(this.goodsId);
            this.Controls.Add(this.realPay);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.discountPay);
            this.Controls.Add(this.shouldPay);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.totalCount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.timeLable1);
            this.Controls.Add(this.label6);
            this.Name = "SalePanel";
            this.Text = "销售";
            this.Load += new System.EventHandler(this.SalePanel_Load);
            this.Shown += new System.EventHandler(this.SalePanel_Shown);
            this.Resize += new System.EventHandler(this.SalePanel_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
