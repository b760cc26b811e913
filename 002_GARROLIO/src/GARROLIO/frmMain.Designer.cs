namespace GARROLIO
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuHeThong;
        private System.Windows.Forms.ToolStripMenuItem menuThietLap;
        private System.Windows.Forms.ToolStripMenuItem menuCSDL;
        private System.Windows.Forms.ToolStripMenuItem menuThoat;
        private System.Windows.Forms.ToolStripMenuItem menuBanHang;
        private System.Windows.Forms.ToolStripMenuItem menuBanHangNhanh;
        private System.Windows.Forms.ToolStripMenuItem menuPhieuXuat;
        private System.Windows.Forms.ToolStripMenuItem menuTraHangBan;
        private System.Windows.Forms.ToolStripMenuItem menuTraHangMua;
        private System.Windows.Forms.ToolStripMenuItem menuKho;
        private System.Windows.Forms.ToolStripMenuItem menuHangTonKho;
        private System.Windows.Forms.ToolStripMenuItem menuTinhGiaVon;
        private System.Windows.Forms.ToolStripMenuItem menuXuatNhapTon;
        private System.Windows.Forms.ToolStripMenuItem menuPhieuNhap;
        private System.Windows.Forms.ToolStripMenuItem menuNhapDauKy;
        private System.Windows.Forms.ToolStripMenuItem menuMuaHang;
        private System.Windows.Forms.ToolStripMenuItem menuTroGiup;
        private System.Windows.Forms.ToolStripMenuItem menuGioiThieu;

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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuHeThong = new System.Windows.Forms.ToolStripMenuItem();
            this.menuThietLap = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCSDL = new System.Windows.Forms.ToolStripMenuItem();
            this.menuThoat = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBanHang = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBanHangNhanh = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPhieuXuat = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTraHangBan = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTraHangMua = new System.Windows.Forms.ToolStripMenuItem();
            this.menuKho = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHangTonKho = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTinhGiaVon = new System.Windows.Forms.ToolStripMenuItem();
            this.menuXuatNhapTon = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPhieuNhap = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNhapDauKy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMuaHang = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTroGiup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGioiThieu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHeThong,
            this.menuBanHang,
            this.menuKho,
            this.menuTroGiup});
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.TabIndex = 0;
            // 
            // menuHeThong
            // 
            this.menuHeThong.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuThietLap,
            this.menuCSDL,
            this.menuThoat});
            this.menuHeThong.Name = "menuHeThong";
            this.menuHeThong.Text = "Hệ thống";
            // 
            // menuThietLap
            // 
            this.menuThietLap.Name = "menuThietLap";
            this.menuThietLap.Text = "Thiết lập";
            this.menuThietLap.Click += new System.EventHandler(this.menuThietLap_Click);
            // 
            // menuCSDL
            // 
            this.menuCSDL.Name = "menuCSDL";
            this.menuCSDL.Text = "Kết nối cơ sở dữ liệu";
            this.menuCSDL.Click += new System.EventHandler(this.menuCSDL_Click);
            // 
            // menuThoat
            // 
            this.menuThoat.Name = "menuThoat";
            this.menuThoat.Text = "Thoát";
            this.menuThoat.Click += new System.EventHandler(this.menuThoat_Click);
            // 
            // menuBanHang
            // 
            this.menuBanHang.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuBanHangNhanh,
            this.menuPhieuXuat,
            this.menuTraHangBan});
            this.menuBanHang.Name = "menuBanHang";
            this.menuBanHang.Text = "Bán hàng";
            // 
            // menuBanHangNhanh
            // 
            this.menuBanHangNhanh.Name = "menuBanHangNhanh";
            this.menuBanHangNhanh.Text = "Bán hàng nhanh";
            this.menuBanHangNhanh.Click += new System.EventHandler(this.menuBanHangNhanh_Click);
            // 
            // menuPhieuXuat
            // 
            this.menuPhieuXuat.Name = "menuPhieuXuat";
            this.menuPhieuXuat.Text = "Phiếu xuất kho";
            this.menuPhieuXuat.Click += new System.EventHandler(this.menuPhieuXuat_Click);
            // 
            // menuTraHangBan
            // 
            this.menuTraHangBan.Name = "menuTraHangBan";
            this.menuTraHangBan.Text = "Khách trả hàng";
            this.menuTraHangBan.Click += new System.EventHandler(this.menuTraHangBan_Click);
            // 
            // menuKho
            // 
            this.menuKho.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPhieuNhap,
            this.menuNhapDauKy,
            this.menuMuaHang,
            this.menuTraHangMua,
            this.menuHangTonKho,
            this.menuTinhGiaVon,
            this.menuXuatNhapTon});
            this.menuKho.Name = "menuKho";
            this.menuKho.Text = "Kho";
            // 
            // menuHangTonKho
            // 
            this.menuHangTonKho.Name = "menuHangTonKho";
            this.menuHangTonKho.Text = "Hàng tồn kho";
            this.menuHangTonKho.Click += new System.EventHandler(this.menuHangTonKho_Click);
            // 
            // menuTinhGiaVon
            // 
            this.menuTinhGiaVon.Name = "menuTinhGiaVon";
            this.menuTinhGiaVon.Text = "Tính giá vốn";
            this.menuTinhGiaVon.Click += new System.EventHandler(this.menuTinhGiaVon_Click);
            // 
            // menuXuatNhapTon
            // 
            this.menuXuatNhapTon.Name = "menuXuatNhapTon";
            this.menuXuatNhapTon.Text = "Xuất nhập tồn";
            this.menuXuatNhapTon.Click += new System.EventHandler(this.menuXuatNhapTon_Click);
            // 
            // menuTraHangMua
            // 
            this.menuTraHangMua.Name = "menuTraHangMua";
            this.menuTraHangMua.Text = "Trả hàng nhà cung cấp";
            this.menuTraHangMua.Click += new System.EventHandler(this.menuTraHangMua_Click);
            // 
            // menuPhieuNhap
            // 
            this.menuPhieuNhap.Name = "menuPhieuNhap";
            this.menuPhieuNhap.Text = "Phiếu nhập kho";
            this.menuPhieuNhap.Click += new System.EventHandler(this.menuPhieuNhap_Click);
            // 
            // menuNhapDauKy
            // 
            this.menuNhapDauKy.Name = "menuNhapDauKy";
            this.menuNhapDauKy.Text = "Nhập tồn đầu kỳ";
            this.menuNhapDauKy.Click += new System.EventHandler(this.menuNhapDauKy_Click);
            // 
            // menuMuaHang
            // 
            this.menuMuaHang.Name = "menuMuaHang";
            this.menuMuaHang.Text = "Mua hàng";
            this.menuMuaHang.Click += new System.EventHandler(this.menuMuaHang_Click);
            // 
            // menuTroGiup
            // 
            this.menuTroGiup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuGioiThieu});
            this.menuTroGiup.Name = "menuTroGiup";
            this.menuTroGiup.Text = "Trợ giúp";
            // 
            // menuGioiThieu
            // 
            this.menuGioiThieu.Name = "menuGioiThieu";
            this.menuGioiThieu.Text = "Giới thiệu";
            this.menuGioiThieu.Click += new System.EventHandler(this.menuGioiThieu_Click);
            // 
            // frmMain
            // 
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
