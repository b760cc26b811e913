/*
 * Collects a product's code, name, optional barcode, unit and buying and selling prices, and saves
 * them as one new row in GARROLIO_SANPHAM through db. Load fills the unit list. The save handler
 * checks the required fields, builds the row from an empty query's schema, and on a successful
 * update sets changed before closing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GARROLIO
{
    /// <summary>Adds a product; changed tells the caller to reload its product list.</summary>
    public partial class frm_garrolio_SANPHAM : frmGlobal
    {
        public bool changed = false;

        public frm_garrolio_SANPHAM()
        {
            InitializeComponent();
        }

        private void frm_garrolio_SANPHAM_Load(object sender, EventArgs e)
        {
            // The unit editor's ValueMember is ID, so its EditValue is the unit ID that later goes
            // into DONVITINH.
            lookUpEdit_dvt.Properties.DataSource = db.getDataTable("select ID, TENDONVITINH from DMDONVITINH order by ID");
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            // Appending "" turns a null EditValue into an empty string, so having no unit selected
            // fails this check.
            if (textEdit_ma.Text.Trim() == "" || textEdit_ten.Text.Trim() == "" || lookUpEdit_dvt.EditValue + "" == "")
            {
                XtraMessageBox.Show("Vui lòng nhập mã, tên và đơn vị tính.", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // The condition 1=0 returns no rows but keeps the table's columns, giving NewRow
                // the right schema.
                DataTable dt = db.getDataTable("select * from GARROLIO_SANPHAM where 1=0");
                DataRow row = dt.NewRow();
                row["MASANPHAM"] = textEdit_ma.Text.Trim();
                row["TENSANPHAM"] = textEdit_ten.Text.Trim();
                // A blank barcode is stored as DBNull rather than an empty string.
                row["MAVACH"] = textEdit_mavach.Text.Trim() != "" ? (object)textEdit_mavach.Text.Trim() : DBNull.Value;
                row["DONVITINH"] = lookUpEdit_dvt.EditValue;
                row["GIANHAP"] = spinEdit_gianhap.Value;
                row["GIABAN"] = spinEdit_giaban.Value;
                dt.Rows.Add(row);
                // Unless the update reports success, the form stays open with the entered values.
                if (db.UpdateDataset(ref dt, "GARROLIO_SANPHAM"))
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
