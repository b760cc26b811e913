namespace PosCommons.CustomerScreen
{
    partial class CustomerScreen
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
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colProductName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSaleNum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRealPay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.proName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.unitPrice = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.proWeight = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tareCount = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.amount = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label_totalAmount = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label_discountAmount = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label_shouldPayAmount = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(12, 12);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(560, 420);
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colProductName,
            this.colSaleNum,
            this.colUnitPrice,
            this.colRealPay});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            // 
            // colProductName
            // 
            this.colProductName.Caption = "商品";
            this.colProductName.FieldName = "productName";
            this.colProductName.Name = "colProductName";
            this.colProductName.Visible = true;
            this.colProductName.VisibleIndex = 0;
            this.colProductName.Width = 220;
            // 
            // colSaleNum
            // 
            this.colSaleNum.Caption = "数量";
            this.colSaleNum.FieldName = "saleNum";
            this.colSaleNum.Name = "colSaleNum";
            this.colSaleNum.Visible = true;
            this.colSaleNum.VisibleIndex = 1;
            // 
            // colUnitPrice
            // 
            this.colUnitPrice.Caption = "单价";
            this.colUnitPrice.FieldName = "unitPrice";
            this.colUnitPrice.Name = "colUnitPrice";
            this.colUnitPrice.Visible = true;
            this.colUnitPrice.VisibleIndex = 2;
            // 
            // colRealPay
            // 
            this.colRealPay.Caption = "金额";
            this.colRealPay.FieldName = "realPay";
            this.colRealPay.Name = "colRealPay";
            this.colRealPay.Visible = true;
            this.colRealPay.VisibleIndex = 3;
            // 
            // product being added: name, unit price, weight, tare, amount, line amount
            // 
            this.label1.Location = new System.Drawing.Point(590, 12);
            this.label1.Size = new System.Drawing.Size(80, 30);
            this.label1.Text = "商品:";
            this.proName.Location = new System.Drawing.Point(680, 12);
            this.proName.Name = "proName";
            this.proName.Size = new System.Drawing.Size(200, 30);
            this.label2.Location = new System.Drawing.Point(590, 52);
            this.label2.Size = new System.Drawing.Size(80, 30);
            this.label2.Text = "单价:";
            this.unitPrice.Location = new System.Drawing.Point(680, 52);
            this.unitPrice.Name = "unitPrice";
            this.unitPrice.Size = new System.Drawing.Size(200, 30);
            this.unitPrice.Text = "0.00";
            this.label4.Location = new System.Drawing.Point(590, 92);
            this.label4.Size = new System.Drawing.Size(80, 30);
            this.label4.Text = "重量:";
            this.proWeight.Location = new System.Drawing.Point(680, 92);
            this.proWeight.Name = "proWeight";
            this.proWeight.Size = new System.Drawing.Size(200, 30);
            this.proWeight.Text = "0.000";
            this.label5.Location = new System.Drawing.Point(590, 132);
            this.label5.Size = new System.Drawing.Size(80, 30);
            this.label5.Text = "皮重:";
            this.tareCount.Location = new System.Drawing.Point(680, 132);
            this.tareCount.Name = "tareCount";
            this.tareCount.Size = new System.Drawing.Size(200, 30);
            this.tareCount.Text = "0.000";
            this.label6.Location = new System.Drawing.Point(590, 172);
            this.label6.Size = new System.Drawing.Size(80, 30);
            this.label6.Text = "金额:";
            this.amount.Location = new System.Drawing.Point(680, 172);
            this.amount.Name = "amount";
            this.amount.Size = new System.Drawing.Size(200, 30);
            this.amount.Text = "0.00";
            this.label8.Location = new System.Drawing.Point(590, 212);
            this.label8.Size = new System.Drawing.Size(80, 30);
            this.label8.Text = "小计:";
            this.label10.Location = new System.Drawing.Point(680, 212);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(200, 30);
            this.label10.Text = "0.00";
            // 
            // totals
            // 
            this.label3.Location = new System.Drawing.Point(12, 444);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 30);
            this.label3.Text = "合计:";
            this.label_totalAmount.Location = new System.Drawing.Point(72, 444);
            this.label_totalAmount.Name = "label_totalAmount";
            this.label_totalAmount.Size = new System.Drawing.Size(110, 30);
            this.label_totalAmount.Text = "0.00";
            this.label11.Location = new System.Drawing.Point(192, 444);
            this.label11.Size = new System.Drawing.Size(60, 30);
            this.label11.Text = "优惠:";
            this.label_discountAmount.Location = new System.Drawing.Point(252, 444);
            this.label_discountAmount.Name = "label_discountAmount";
            this.label_discountAmount.Size = new System.Drawing.Size(110, 30);
            this.label_discountAmount.Text = "0.00";
            this.label12.Location = new System.Drawing.Point(372, 444);
            this.label12.Size = new System.Drawing.Size(60, 30);
            this.label12.Text = "应付:";
            this.label_shouldPayAmount.Location = new System.Drawing.Point(432, 444);
            this.label_shouldPayAmount.Name = "label_shouldPayAmount";
            this.label_shouldPayAmount.Size = new System.Drawing.Size(140, 30);
            this.label_shouldPayAmount.Text = "0.00";
            // 
            // label7, label9: total and change after a sale, in the grid's place
            // 
            this.label7.Font = new System.Drawing.Font("微软雅黑", 24F);
            this.label7.Location = new System.Drawing.Point(40, 120);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(500, 60);
            this.label7.Visible = false;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 24F);
            this.label9.Location = new System.Drawing.Point(40, 200);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(500, 60);
            this.label9.Visible = false;
            // 
            // pictureBox1: the rating QR code
            // 
            this.pictureBox1.Location = new System.Drawing.Point(680, 260);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(200, 200);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // timer1, timer2
            // 
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.timer2.Interval = 60000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // CustomerScreen
            // 
            this.ClientSize = new System.Drawing.Size(900, 490);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.proName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.unitPrice);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.proWeight);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tareCount);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.amount);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label_totalAmount);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label_discountAmount);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label_shouldPayAmount);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CustomerScreen";
            this.ShowInTaskbar = false;
            this.Text = "客显";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        public DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colProductName;
        private DevExpress.XtraGrid.Columns.GridColumn colSaleNum;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colRealPay;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label proName;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label unitPrice;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label proWeight;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label tareCount;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label amount;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.Label label10;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label label_totalAmount;
        private System.Windows.Forms.Label label11;
        public System.Windows.Forms.Label label_discountAmount;
        private System.Windows.Forms.Label label12;
        public System.Windows.Forms.Label label_shouldPayAmount;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Timer timer2;
    }
}
