namespace GARROLIO
{
    partial class frmCHONGIA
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
            this.checkEdit_laygia = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_tanggia = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_giamgia = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_taochietkhau = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_datlaichietkhau = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_giugiachietkhau = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_taovat = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_datlaivat = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_giugiavat = new DevExpress.XtraEditors.CheckEdit();
            this.radioGroup_loaigia = new DevExpress.XtraEditors.RadioGroup();
            this.radioGroup_tanggiam = new DevExpress.XtraEditors.RadioGroup();
            this.spinEdit_sotien = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_ptchietkhau = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_ptvat = new DevExpress.XtraEditors.SpinEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnHuy = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // checkEdit_laygia
            // 
            this.checkEdit_laygia.Location = new System.Drawing.Point(10, 12);
            this.checkEdit_laygia.Name = "checkEdit_laygia";
            this.checkEdit_laygia.Properties.Caption = "Lấy giá";
            this.checkEdit_laygia.Size = new System.Drawing.Size(150, 19);
            // 
            // checkEdit_tanggia
            // 
            this.checkEdit_tanggia.Location = new System.Drawing.Point(10, 70);
            this.checkEdit_tanggia.Name = "checkEdit_tanggia";
            this.checkEdit_tanggia.Properties.Caption = "Tăng giá";
            this.checkEdit_tanggia.Size = new System.Drawing.Size(150, 19);
            // 
            // checkEdit_giamgia
            // 
            this.checkEdit_giamgia.Location = new System.Drawing.Point(100, 70);
            this.checkEdit_giamgia.Name = "checkEdit_giamgia";
            this.checkEdit_giamgia.Properties.Caption = "Giảm giá";
            this.checkEdit_giamgia.Size = new System.Drawing.Size(150, 19);
            // 
            // checkEdit_taochietkhau
            // 
            this.checkEdit_taochietkhau.Location = new System.Drawing.Point(10, 128);
            this.checkEdit_taochietkhau.Name = "checkEdit_taochietkhau";
            this.checkEdit_taochietkhau.Properties.Caption = "Chiết khấu (%)";
            this.checkEdit_taochietkhau.Size = new System.Drawing.Size(150, 19);
            // 
            // checkEdit_datlaichietkhau
            // 
            this.checkEdit_datlaichietkhau.Location = new System.Drawing.Point(30, 154);
            this.checkEdit_datlaichietkhau.Name = "checkEdit_datlaichietkhau";
            this.checkEdit_datlaichietkhau.Properties.Caption = "Đặt lại chiết khấu";
            this.checkEdit_datlaichietkhau.Size = new System.Drawing.Size(150, 19);
            // 
            // checkEdit_giugiachietkhau
            // 
            this.checkEdit_giugiachietkhau.Location = new System.Drawing.Point(180, 154);
            this.checkEdit_giugiachietkhau.Name = "checkEdit_giugiachietkhau";
            this.checkEdit_giugiachietkhau.Properties.Caption = "Giữ nguyên thành tiền";
            this.checkEdit_giugiachietkhau.Size = new System.Drawing.Size(150, 19);
            // 
            // checkEdit_taovat
            // 
            this.checkEdit_taovat.Location = new System.Drawing.Point(10, 186);
            this.checkEdit_taovat.Name = "checkEdit_taovat";
            this.checkEdit_taovat.Properties.Caption = "VAT (%)";
            this.checkEdit_taovat.Size = new System.Drawing.Size(150, 19);
            // 
            // checkEdit_datlaivat
            // 
            this.checkEdit_datlaivat.Location = new System.Drawing.Point(30, 212);
            this.checkEdit_datlaivat.Name = "checkEdit_datlaivat";
            this.checkEdit_datlaivat.Properties.Caption = "Đặt lại VAT";
            this.checkEdit_datlaivat.Size = new System.Drawing.Size(150, 19);
            // 
            // checkEdit_giugiavat
            // 
            this.checkEdit_giugiavat.Location = new System.Drawing.Point(180, 212);
            this.checkEdit_giugiavat.Name = "checkEdit_giugiavat";
            this.checkEdit_giugiavat.Properties.Caption = "Giữ nguyên thành tiền";
            this.checkEdit_giugiavat.Size = new System.Drawing.Size(150, 19);
            // 
            // radioGroup_loaigia
            // 
            this.radioGroup_loaigia.EditValue = 0;
            this.radioGroup_loaigia.Location = new System.Drawing.Point(30, 36);
            this.radioGroup_loaigia.Name = "radioGroup_loaigia";
            this.radioGroup_loaigia.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Giá gốc"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Giá sỉ"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Giá lẻ")});
            this.radioGroup_loaigia.Size = new System.Drawing.Size(190, 24);
            // 
            // radioGroup_tanggiam
            // 
            this.radioGroup_tanggiam.EditValue = 0;
            this.radioGroup_tanggiam.Location = new System.Drawing.Point(30, 96);
            this.radioGroup_tanggiam.Name = "radioGroup_tanggiam";
            this.radioGroup_tanggiam.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Số tiền"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Phần trăm")});
            this.radioGroup_tanggiam.Size = new System.Drawing.Size(190, 24);
            // 
            // spinEdit_sotien
            // 
            this.spinEdit_sotien.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_sotien.Location = new System.Drawing.Point(230, 96);
            this.spinEdit_sotien.Name = "spinEdit_sotien";
            this.spinEdit_sotien.Size = new System.Drawing.Size(160, 20);
            // 
            // spinEdit_ptchietkhau
            // 
            this.spinEdit_ptchietkhau.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_ptchietkhau.Location = new System.Drawing.Point(230, 126);
            this.spinEdit_ptchietkhau.Name = "spinEdit_ptchietkhau";
            this.spinEdit_ptchietkhau.Size = new System.Drawing.Size(160, 20);
            // 
            // spinEdit_ptvat
            // 
            this.spinEdit_ptvat.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_ptvat.Location = new System.Drawing.Point(230, 184);
            this.spinEdit_ptvat.Name = "spinEdit_ptvat";
            this.spinEdit_ptvat.Size = new System.Drawing.Size(160, 20);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(220, 245);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.Text = "Đồng ý";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnHuy
            // 
            this.btnHuy.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnHuy.Location = new System.Drawing.Point(310, 245);
            this.btnHuy.Name = "btnHuy";
            this.btnHuy.Size = new System.Drawing.Size(80, 23);
            this.btnHuy.Text = "Hủy";
            // 
            // frmCHONGIA
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnHuy;
            this.ClientSize = new System.Drawing.Size(404, 280);
            this.Controls.Add(this.checkEdit_laygia);
            this.Controls.Add(this.checkEdit_tanggia);
            this.Controls.Add(this.checkEdit_giamgia);
            this.Controls.Add(this.checkEdit_taochietkhau);
            this.Controls.Add(this.checkEdit_datlaichietkhau);
            this.Controls.Add(this.checkEdit_giugiachietkhau);
            this.Controls.Add(this.checkEdit_taovat);
            this.Controls.Add(this.checkEdit_datlaivat);
            this.Controls.Add(this.checkEdit_giugiavat);
            this.Controls.Add(this.radioGroup_loaigia);
            this.Controls.Add(this.radioGroup_tanggiam);
            this.Controls.Add(this.spinEdit_sotien);
            this.Controls.Add(this.spinEdit_ptchietkhau);
            this.Controls.Add(this.spinEdit_ptvat);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnHuy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmCHONGIA";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chọn giá";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit checkEdit_laygia;
        private DevExpress.XtraEditors.CheckEdit checkEdit_tanggia;
        private DevExpress.XtraEditors.CheckEdit checkEdit_giamgia;
        private DevExpress.XtraEditors.CheckEdit checkEdit_taochietkhau;
        private DevExpress.XtraEditors.CheckEdit checkEdit_datlaichietkhau;
        private DevExpress.XtraEditors.CheckEdit checkEdit_giugiachietkhau;
        private DevExpress.XtraEditors.CheckEdit checkEdit_taovat;
        private DevExpress.XtraEditors.CheckEdit checkEdit_datlaivat;
        private DevExpress.XtraEditors.CheckEdit checkEdit_giugiavat;
        private DevExpress.XtraEditors.RadioGroup radioGroup_loaigia;
        private DevExpress.XtraEditors.RadioGroup radioGroup_tanggiam;
        private DevExpress.XtraEditors.SpinEdit spinEdit_sotien;
        private DevExpress.XtraEditors.SpinEdit spinEdit_ptchietkhau;
        private DevExpress.XtraEditors.SpinEdit spinEdit_ptvat;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnHuy;
    }
}
