using System;
using System.Windows.Forms;

namespace GARROLIO
{
    /// <summary>
    /// The price tool of the voucher screens: the caller reprices every line with the choices read
    /// from these fields after OK (take a price, raise or lower it, set discount or VAT).
    /// </summary>
    public partial class frmCHONGIA : DevExpress.XtraEditors.XtraForm
    {
        public bool laygia, tanggia, giamgia, taochietkhau, datlaichieukhau, giugiachietkhau, taovat, datlaivat, giugiavat;
        // 0 base price, 1 wholesale, 2 retail; 0 a fixed amount, 1 a percentage.
        public int loailaygia, loaitanggiam;
        public decimal sotien, pttanggiam, ptchieukhau, ptvat;

        public frmCHONGIA()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            laygia = checkEdit_laygia.Checked;
            loailaygia = radioGroup_loaigia.SelectedIndex;
            tanggia = checkEdit_tanggia.Checked;
            giamgia = checkEdit_giamgia.Checked;
            loaitanggiam = radioGroup_tanggiam.SelectedIndex;
            sotien = spinEdit_sotien.Value;
            pttanggiam = spinEdit_sotien.Value;
            taochietkhau = checkEdit_taochietkhau.Checked;
            datlaichieukhau = checkEdit_datlaichietkhau.Checked;
            giugiachietkhau = checkEdit_giugiachietkhau.Checked;
            ptchieukhau = spinEdit_ptchietkhau.Value;
            taovat = checkEdit_taovat.Checked;
            datlaivat = checkEdit_datlaivat.Checked;
            giugiavat = checkEdit_giugiavat.Checked;
            ptvat = spinEdit_ptvat.Value;
            DialogResult = DialogResult.OK;
        }
    }
}
