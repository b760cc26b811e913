/*
 * Adds one customer: the trimmed code, name, address and phone become a single new row in DM12,
 * written through the inherited db helper. A blank code or name stops the save with a message, and
 * a successful write sets changed and closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GARROLIO
{
    /// <summary>Adds a customer; changed tells the caller to reload its customer list.</summary>
    public partial class frm_garrolio_KHACHHANG : frmGlobal
    {
        public bool changed = false;

        public frm_garrolio_KHACHHANG()
        {
            InitializeComponent();
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            // Text is trimmed before the check, so whitespace-only input counts as empty.
            if (textEdit_ma.Text.Trim() == "" || textEdit_ten.Text.Trim() == "")
            {
                XtraMessageBox.Show("Vui lòng nhập mã và tên khách hàng.", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // The 1=0 filter matches no rows, so this returns only DM12's columns for NewRow.
                DataTable dt = db.getDataTable("select * from DM12 where 1=0");
                DataRow row = dt.NewRow();
                row["ma"] = textEdit_ma.Text.Trim();
                row["ten"] = textEdit_ten.Text.Trim();
                row["diachi"] = textEdit_diachi.Text.Trim();
                row["dienthoai"] = textEdit_dienthoai.Text.Trim();
                dt.Rows.Add(row);
                // If this returns false or throws, the form stays open and changed stays false;
                // exceptions go only to the logger.
                if (db.UpdateDataset(ref dt, "DM12"))
                {
                    changed = true;
                    Close();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        private void btnThoat_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
