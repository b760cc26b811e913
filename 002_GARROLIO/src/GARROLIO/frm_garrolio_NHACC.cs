/*
 * Adds one supplier: the trimmed code, name, address and phone go into a single new row of
 * GARROLIO_NHACUNGCAP through the inherited db helper. Saving needs a non-blank code and name, and
 * only a successful update sets changed and closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GARROLIO
{
    /// <summary>Adds a supplier; changed tells the caller to reload its supplier list.</summary>
    public partial class frm_garrolio_NHACC : frmGlobal
    {
        public bool changed = false;

        public frm_garrolio_NHACC()
        {
            InitializeComponent();
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            // Whitespace-only text fails this check, because it is trimmed first.
            if (textEdit_ma.Text.Trim() == "" || textEdit_ten.Text.Trim() == "")
            {
                XtraMessageBox.Show("Vui lòng nhập mã và tên nhà cung cấp.", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // No row satisfies 1=0, so this yields an empty table with the supplier table's
                // schema.
                DataTable dt = db.getDataTable("select * from GARROLIO_NHACUNGCAP where 1=0");
                DataRow row = dt.NewRow();
                row["MANHACC"] = textEdit_ma.Text.Trim();
                row["TENNHACC"] = textEdit_ten.Text.Trim();
                row["DIACHI"] = textEdit_diachi.Text.Trim();
                row["DIENTHOAI"] = textEdit_dienthoai.Text.Trim();
                dt.Rows.Add(row);
                // On a false result or an exception nothing changes here: the form stays open with
                // changed false, and the exception is only logged.
                if (db.UpdateDataset(ref dt, "GARROLIO_NHACUNGCAP"))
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
