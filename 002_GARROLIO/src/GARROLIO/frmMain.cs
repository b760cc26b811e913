/*
 * The main window of the program. Its title shows globalUser.fullName, read once when the window
 * is built, so sign-in must finish before it is created. Each menu handler builds a new instance
 * of its screen and passes it to mo, which shows it modally with this window as owner. No screen
 * keeps its state from one opening to the next.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GARROLIO
{
    /// <summary>
    /// The main window: its menu opens each screen as a dialog over it. A screen joins the menu
    /// with one item in frmMain.Designer.cs and one handler here.
    /// </summary>
    public partial class frmMain : XtraForm
    {
        public frmMain()
        {
            InitializeComponent();
            this.Icon = Properties.Resources.garrolio;
            this.Text = "GARROLIO - " + globalUser.fullName;
        }

        /// <summary>
        /// A form shown with ShowDialog is not disposed when it closes, so the using block disposes
        /// it once ShowDialog returns. Every call therefore needs a new form, as each handler below
        /// creates.
        /// </summary>
        private void mo(Form form)
        {
            using (form)
            {
                form.ShowDialog(this);
            }
        }

        private void menuBanHangNhanh_Click(object sender, EventArgs e)
        {
            mo(new frm_garrolio_BANHANG_fast());
        }

        private void menuPhieuNhap_Click(object sender, EventArgs e)
        {
            mo(new frm_garrolio_PHIEUNHAP());
        }

        private void menuNhapDauKy_Click(object sender, EventArgs e)
        {
            mo(new frm_garrolio_PHIEUNHAPDAUKY());
        }

        private void menuMuaHang_Click(object sender, EventArgs e)
        {
            mo(new frm_garrolio_MUAHANG());
        }

        private void menuPhieuXuat_Click(object sender, EventArgs e)
        {
            mo(new frm_garrolio_PHIEUXUAT());
        }

        private void menuTraHangBan_Click(object sender, EventArgs e)
        {
            mo(new frm_garrolio_TRAHANGBAN());
        }

        private void menuTraHangMua_Click(object sender, EventArgs e)
        {
            mo(new frm_garrolio_TRAHANGMUA());
        }

        private void menuHangTonKho_Click(object sender, EventArgs e)
        {
            mo(new frl_garrolio_HANGTONKHO());
        }

        private void menuTinhGiaVon_Click(object sender, EventArgs e)
        {
            mo(new frl_garrolio_TINHGIAVON());
        }

        private void menuXuatNhapTon_Click(object sender, EventArgs e)
        {
            mo(new frl_garrolio_XUATNHAPTON());
        }

        private void menuThietLap_Click(object sender, EventArgs e)
        {
            mo(new frmSetting());
        }

        private void menuCSDL_Click(object sender, EventArgs e)
        {
            // This opens the database connection settings from DataAccess, which is separate from
            // the program settings opened by menuThietLap.
            mo(new DataAccess.frmSettings());
        }

        private void menuGioiThieu_Click(object sender, EventArgs e)
        {
            mo(new frmAbout());
        }

        private void menuThoat_Click(object sender, EventArgs e)
        {
            // Closes this window. Any dialog opened from the menu is modal and has already been
            // closed by then.
            Close();
        }
    }
}
