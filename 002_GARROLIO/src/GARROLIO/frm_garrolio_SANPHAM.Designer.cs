namespace GARROLIO
{
    partial class frm_garrolio_SANPHAM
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_ma = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_ten = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_mavach = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEdit_dvt = new DevExpress.XtraEditors.LookUpEdit();
            this.spinEdit_gianhap = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_giaban = new DevExpress.XtraEditors.SpinEdit();
            this.btnLuu = new DevExpress.XtraEditors.SimpleButton();
            this.btnThoat = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ma.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ten.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_mavach.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_dvt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_gianhap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_giaban.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Mã sản phẩm:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 41);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "Tên sản phẩm:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 67);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "Mã vạch:";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(12, 93);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Text = "Đơn vị tính:";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(12, 119);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Text = "Giá nhập:";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 145);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Text = "Giá bán:";
            // 
            // textEdit_ma
            // 
            this.textEdit_ma.Location = new System.Drawing.Point(100, 12);
            this.textEdit_ma.Name = "textEdit_ma";
            this.textEdit_ma.Size = new System.Drawing.Size(150, 20);
            this.textEdit_ma.TabIndex = 0;
            // 
            // textEdit_ten
            // 
            this.textEdit_ten.Location = new System.Drawing.Point(100, 38);
            this.textEdit_ten.Name = "textEdit_ten";
            this.textEdit_ten.Size = new System.Drawing.Size(280, 20);
            this.textEdit_ten.TabIndex = 1;
            // 
            // textEdit_mavach
            // 
            this.textEdit_mavach.Location = new System.Drawing.Point(100, 64);
            this.textEdit_mavach.Name = "textEdit_mavach";
            this.textEdit_mavach.Size = new System.Drawing.Size(150, 20);
            this.textEdit_mavach.TabIndex = 2;
            // 
            // lookUpEdit_dvt
            // 
            this.lookUpEdit_dvt.Location = new System.Drawing.Point(100, 90);
            this.lookUpEdit_dvt.Name = "lookUpEdit_dvt";
            this.lookUpEdit_dvt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_dvt.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TENDONVITINH", "Đơn vị tính")});
            this.lookUpEdit_dvt.Properties.DisplayMember = "TENDONVITINH";
            this.lookUpEdit_dvt.Properties.NullText = "";
            this.lookUpEdit_dvt.Properties.ShowHeader = false;
            this.lookUpEdit_dvt.Properties.ValueMember = "ID";
            this.lookUpEdit_dvt.Size = new System.Drawing.Size(150, 20);
            this.lookUpEdit_dvt.TabIndex = 3;
            // 
            // spinEdit_gianhap
            // 
            this.spinEdit_gianhap.Location = new System.Drawing.Point(100, 116);
            this.spinEdit_gianhap.Name = "spinEdit_gianhap";
            this.spinEdit_gianhap.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_gianhap.Properties.Mask.EditMask = "n0";
            this.spinEdit_gianhap.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEdit_gianhap.Size = new System.Drawing.Size(150, 20);
            this.spinEdit_gianhap.TabIndex = 4;
            // 
            // spinEdit_giaban
            // 
            this.spinEdit_giaban.Location = new System.Drawing.Point(100, 142);
            this.spinEdit_giaban.Name = "spinEdit_giaban";
            this.spinEdit_giaban.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_giaban.Properties.Mask.EditMask = "n0";
            this.spinEdit_giaban.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEdit_giaban.Size = new System.Drawing.Size(150, 20);
            this.spinEdit_giaban.TabIndex = 5;
            // 
            // btnLuu
            // 
            this.btnLuu.Location = new System.Drawing.Point(200, 176);
            this.btnLuu.Name = "btnLuu";
            this.btnLuu.Size = new System.Drawing.Size(85, 23);
            this.btnLuu.TabIndex = 6;
            this.btnLuu.Text = "&Lưu";
            this.btnLuu.Click += new System.EventHandler(this.btnLuu_Click);
            // 
            // btnThoat
            // 
            this.btnThoat.Location = new System.Drawing.Point(295, 176);
            this.btnThoat.Name = "btnThoat";
            this.btnThoat.Size = new System.Drawing.Size(85, 23);
            this.btnThoat.TabIndex = 7;
            this.btnThoat.Text = "Thoát";
            this.btnThoat.Click += new System.EventHandler(this.btnThoat_Click);
            // 
            // frm_garrolio_SANPHAM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 211);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.textEdit_ma);
            this.Controls.Add(this.textEdit_ten);
            this.Controls.Add(this.textEdit_mavach);
            this.Controls.Add(this.lookUpEdit_dvt);
            this.Controls.Add(this.spinEdit_gianhap);
            this.Controls.Add(this.spinEdit_giaban);
            this.Controls.Add(this.btnLuu);
            this.Controls.Add(this.btnThoat);
            this.Name = "frm_garrolio_SANPHAM";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Thêm sản phẩm";
            this.Load += new System.EventHandler(this.frm_garrolio_SANPHAM_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ma.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ten.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_mavach.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_dvt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_gianhap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_giaban.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit textEdit_ma;
        private DevExpress.XtraEditors.TextEdit textEdit_ten;
        private DevExpress.XtraEditors.TextEdit textEdit_mavach;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_dvt;
        private DevExpress.XtraEditors.SpinEdit spinEdit_gianhap;
        private DevExpress.XtraEditors.SpinEdit spinEdit_giaban;
        private DevExpress.XtraEditors.SimpleButton btnLuu;
        private DevExpress.XtraEditors.SimpleButton btnThoat;
    }
}
