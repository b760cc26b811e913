namespace GARROLIO
{
    partial class frm_garrolio_KHACHHANG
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
            this.textEdit_ma = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_ten = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_diachi = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_dienthoai = new DevExpress.XtraEditors.TextEdit();
            this.btnLuu = new DevExpress.XtraEditors.SimpleButton();
            this.btnThoat = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Mã KH:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 41);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "Tên KH:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 67);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "Địa chỉ:";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(12, 93);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Text = "Điện thoại:";
            // 
            // textEdit_ma
            // 
            this.textEdit_ma.Location = new System.Drawing.Point(90, 12);
            this.textEdit_ma.Name = "textEdit_ma";
            this.textEdit_ma.Size = new System.Drawing.Size(150, 20);
            this.textEdit_ma.TabIndex = 0;
            // 
            // textEdit_ten
            // 
            this.textEdit_ten.Location = new System.Drawing.Point(90, 38);
            this.textEdit_ten.Name = "textEdit_ten";
            this.textEdit_ten.Size = new System.Drawing.Size(280, 20);
            this.textEdit_ten.TabIndex = 1;
            // 
            // textEdit_diachi
            // 
            this.textEdit_diachi.Location = new System.Drawing.Point(90, 64);
            this.textEdit_diachi.Name = "textEdit_diachi";
            this.textEdit_diachi.Size = new System.Drawing.Size(280, 20);
            this.textEdit_diachi.TabIndex = 2;
            // 
            // textEdit_dienthoai
            // 
            this.textEdit_dienthoai.Location = new System.Drawing.Point(90, 90);
            this.textEdit_dienthoai.Name = "textEdit_dienthoai";
            this.textEdit_dienthoai.Size = new System.Drawing.Size(150, 20);
            this.textEdit_dienthoai.TabIndex = 3;
            // 
            // btnLuu
            // 
            this.btnLuu.Location = new System.Drawing.Point(190, 125);
            this.btnLuu.Name = "btnLuu";
            this.btnLuu.Size = new System.Drawing.Size(85, 23);
            this.btnLuu.TabIndex = 4;
            this.btnLuu.Text = "&Lưu";
            this.btnLuu.Click += new System.EventHandler(this.btnLuu_Click);
            // 
            // btnThoat
            // 
            this.btnThoat.Location = new System.Drawing.Point(285, 125);
            this.btnThoat.Name = "btnThoat";
            this.btnThoat.Size = new System.Drawing.Size(85, 23);
            this.btnThoat.TabIndex = 5;
            this.btnThoat.Text = "Thoát";
            this.btnThoat.Click += new System.EventHandler(this.btnThoat_Click);
            // 
            // frm_garrolio_KHACHHANG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 160);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.textEdit_ma);
            this.Controls.Add(this.textEdit_ten);
            this.Controls.Add(this.textEdit_diachi);
            this.Controls.Add(this.textEdit_dienthoai);
            this.Controls.Add(this.btnLuu);
            this.Controls.Add(this.btnThoat);
            this.Name = "frm_garrolio_KHACHHANG";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Thêm khách hàng";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit textEdit_ma;
        private DevExpress.XtraEditors.TextEdit textEdit_ten;
        private DevExpress.XtraEditors.TextEdit textEdit_diachi;
        private DevExpress.XtraEditors.TextEdit textEdit_dienthoai;
        private DevExpress.XtraEditors.SimpleButton btnLuu;
        private DevExpress.XtraEditors.SimpleButton btnThoat;
    }
}
