/*
 * Handles barcode entry, payment split, discount toggling and printing for a goods-return form. A
 * scanned code is matched against dtSanPham. The match is parked in control Tag values: product
 * id, main unit, price and conversion factor. addSPmavach later reads those Tags to merge a line
 * into the grid's DataTable, then calls TinhThue. sudungmavach clears the Tags so the next scan
 * starts fresh. The print handlers need _is_print and a saved slip id in a Tag, and open
 * frmPrintPhieu with different type, size and copy settings.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Resources;
using Microsoft.VisualBasic;
using DevExpress.XtraEditors.Repository;


namespace GARROLIO
{
    public partial class frm_garrolio_TRAHANGBAN : frmGlobal
    {
        /// <summary>
        /// Splits spinEdit_tienthanhtoan into a paid part and a debt part according to the code in
        /// lookUpEdit_tt. For "280" the whole amount is paid and debt is zero. For "282" nothing is
        /// paid and everything is debt. For "281" the paid amount is user-entered and debt is the
        /// remainder, e.g. total 500, paid 200 gives debt 300. Any other value leaves both fields
        /// untouched.
        /// </summary>
        private void tinhthanhtoan()
        {
            if (lookUpEdit_tt.EditValue + "" == "280")
            {
                spinEdit_sotien_tt.EditValue = spinEdit_tienthanhtoan.EditValue;
                spinEdit_sotien_no.EditValue = 0;
            }
            else
           if (lookUpEdit_tt.EditValue + "" == "282")
            {
                spinEdit_sotien_tt.EditValue = 0;
                spinEdit_sotien_no.EditValue = spinEdit_tienthanhtoan.EditValue;
            }
            else
            if (lookUpEdit_tt.EditValue + "" == "281")
            {
                spinEdit_sotien_no.EditValue = spinEdit_tienthanhtoan.Value - spinEdit_sotien_tt.Value;
            }
        }
        

        /// <summary>
        /// Resets the barcode panel for the next scan. The code text is selected so that a new scan
        /// overwrites it. All scratch Tags are emptied, which keeps addSPmavach from re-adding the
        /// previous product until a new match fills them again.
        /// </summary>
        private void sudungmavach()
        {
            layoutControlGroup2.Expanded = true;
            textEdit_mv_mavach.Tag = "";
            textEdit_mv_mavach.SelectionStart = 0;
            textEdit_mv_mavach.SelectionLength = textEdit_mv_mavach.Text.Length;
            textEdit_mv_mavach.Focus();
            textEdit_mv_mavach.Select();

            spinEdit_mv_soluong.Value = 0;
            spinEdit_mv_soluong.Tag = "";
            lookUpEdit_mv_dvt.EditValue = null;
            lookUpEdit_mv_dvt.Tag = "";
            textEdit_mv_tensp.Text = "";
            textEdit_mv_tensp.Tag = "";

        }

        private void textEdit_mv_mavach_EditValueChanged(object sender, EventArgs e)
        {
            
                // Runs on every keystroke or scanner character, but nothing happens until the
                // whole trimmed text equals some product's mavach.
                loadSPmavach();
            
        }

        private void loadSPmavach()
        {
            try
            {
                // Apostrophes are removed because the code is placed inside a quoted
                // DataTable.Select filter; an empty code stops here without any lookup.
                string timmavach = textEdit_mv_mavach.Text.Trim().Replace("'", "");
                if (timmavach == "")
                    return;
                DataRow[] rArr = dtSanPham.Select("mavach='" + timmavach + "'");
                if (rArr.Length > 0)
                {
                    // Scratch state read later by addSPmavach: product id on the code box, retail
                    // price on the quantity box, main unit on the unit lookup, conversion factor
                    // on the name box.
                    textEdit_mv_mavach.Tag = rArr[0]["masp"];
                    textEdit_mv_tensp.Text = rArr[0]["tensp"] + "";
                    spinEdit_mv_soluong.EditValue = 1;
                    spinEdit_mv_soluong.Tag = rArr[0]["mvt_le"];
                    lookUpEdit_mv_dvt.Tag = rArr[0]["mvt"];
                    textEdit_mv_tensp.Tag = rArr[0]["mv_le_quydoi"];


                    // The list holds the product's unit and second unit.
                    string tbl = rArr[0]["mvt"] + (rArr[0]["ma_dvt_phu"] + "" != "" ? "," + rArr[0]["ma_dvt_phu"] : "");
                    // Limits the unit lookup to the comma list just built, i.e. the main unit plus
                    // the second unit when the product has one.
                    DataTable tbDVT = db.getDataTable("select MA_DVT mvt, TEN_DVT tendvt from GARROLIO_DVT where MA_DVT in (" + tbl + ")");
                    lookUpEdit_mv_dvt.Properties.DataSource = tbDVT;
                    lookUpEdit_mv_dvt.EditValue = rArr[0]["mvt"];
                    // With sdMV on, a match is added at once with quantity 1; otherwise focus
                    // moves to quantity so the user can adjust before pressing Enter.
                    if (globalSetting.sdMV)
                        addSPmavach();
                    else
                        spinEdit_mv_soluong.Focus();
                }

            }
            catch
            {
            }
        }
        /// <summary>
        /// Adds the scanned product to the detail grid, or merges it into an existing line, using
        /// the Tags set by loadSPmavach. It does nothing in read-only mode or when product, grid
        /// source or unit is missing. Any exception is swallowed.
        /// </summary>
        private void addSPmavach()
        {

            try
            {
                if (isReadOnly)
                    return;
                if (textEdit_mv_mavach.Tag + "" != "" && gridControl_dm.DataSource != null && lookUpEdit_mv_dvt.EditValue + "" != "")
                {

                    DataTable dtMavach = (DataTable)gridControl_dm.DataSource;
                    // masp is spliced into the filter unquoted, so it must be numeric. Only the
                    // first match in the same unit is updated.
                    DataRow[] rows = dtMavach.Select("sanpham_id=" + textEdit_mv_mavach.Tag + " and dvt='" + lookUpEdit_mv_dvt.EditValue + "'");
                    // A line with the same product and unit already exists, so the scanned
                    // quantity is added to it, e.g. 2 existing plus 1 scanned gives 3.
                    if (rows.Length > 0)
                    {

                        rows[0]["dvt"] = lookUpEdit_mv_dvt.EditValue;
                        rows[0]["tendvt"] = lookUpEdit_mv_dvt.GetColumnValue("tendvt") + "";

                        rows[0]["soluong"] =
                            spinEdit_mv_soluong.EditValue + "" != "" ? spinEdit_mv_soluong.Value + Convert.ToDecimal(rows[0]["soluong"]) : rows[0]["soluong"];


                        // Price depends on the unit. In the main unit the retail price is used as
                        // is. In the second unit the price is divided by the conversion factor,
                        // e.g. 120 / 12 = 10 per piece.
                        if (rows[0]["dvt"] + "" == lookUpEdit_mv_dvt.Tag + "")
                        {
                            rows[0]["dongia"] = spinEdit_mv_soluong.Tag;// gia ban buon
                        }
                        else
                        {
                            rows[0]["dongia"] = spinEdit_mv_soluong.Tag + "" != "" && textEdit_mv_tensp.Tag + "" != "" ? Convert.ToDecimal(spinEdit_mv_soluong.Tag) / Convert.ToDecimal(textEdit_mv_tensp.Tag) : 0;

                        }
                        // Line total is quantity times unit price, e.g. 3 × 10 = 30; it is skipped
                        // if either is blank.
                        if (rows[0]["soluong"] + "" != "" && rows[0]["dongia"] + "" != "")
                        {
                            rows[0]["thanhtien"] = Convert.ToDecimal(rows[0]["soluong"]) * Convert.ToDecimal(rows[0]["dongia"]);

                        }
                        // heso records how many main units one chosen unit is worth: 1 for the
                        // main unit, otherwise the conversion factor.
                        rows[0]["heso"] = rows[0]["dvt"] + "" == lookUpEdit_mv_dvt.Tag + "" ? 1 : textEdit_mv_tensp.Tag;
                    }
                    else
                    {
                        DataRow dr = dtMavach.NewRow();
                        dr["sanpham_id"] = textEdit_mv_mavach.Tag;
                        dr["dvt"] = lookUpEdit_mv_dvt.EditValue;
                        dr["tendvt"] = lookUpEdit_mv_dvt.GetColumnValue("tendvt") + "";
                        // A blank quantity defaults to 1 for a new line.
                        dr["soluong"] = spinEdit_mv_soluong.EditValue + "" != "" ? spinEdit_mv_soluong.EditValue : 1;

                        if (dr["dvt"] + "" == lookUpEdit_mv_dvt.Tag + "")
                        {
                            dr["dongia"] = spinEdit_mv_soluong.Tag;// gia ban buon
                        }
                        else
                        {
                            dr["dongia"] = spinEdit_mv_soluong.Tag + "" != "" && textEdit_mv_tensp.Tag + "" != "" ? Convert.ToDecimal(spinEdit_mv_soluong.Tag) / Convert.ToDecimal(textEdit_mv_tensp.Tag) : 0;
                        }
                        if (dr["soluong"] + "" != "" && dr["dongia"] + "" != "")
                        {
                            dr["thanhtien"] = Convert.ToDecimal(dr["soluong"]) * Convert.ToDecimal(dr["dongia"]);

                        }
                        dr["heso"] = dr["dvt"] + "" == lookUpEdit_mv_dvt.Tag + "" ? 1 : textEdit_mv_tensp.Tag;
                        // New lines start with zero VAT and zero discount; TinhThue below
                        // recomputes totals from these columns.
                        dr["vat"] = 0;
                        dr["chietkhau"] = 0;
                        dtMavach.Rows.Add(dr);
                    }
                    // Focuses the first grid row carrying this product id, which may be a line in
                    // another unit of the same product.
                    int iRow = gridView_dm.LocateByValue("sanpham_id", textEdit_mv_mavach.Tag);
                    gridView_dm.ClearSelection();
                    gridView_dm.FocusedRowHandle = iRow;
                    gridView_dm.SelectRow(iRow);
                    TinhThue();

                    // Resetting last prepares the panel for the next scan, after totals are
                    // updated.
                    sudungmavach();
                }
            }
            catch
            {
            }
        }

        private void spinEdit_mv_soluong_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
            {
                lookUpEdit_mv_dvt.Focus();
            }
            else
            if (e.KeyCode == Keys.Return)
            {
                addSPmavach();
            }
        }

        private void lookUpEdit_mv_dvt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                addSPmavach();
            }
        }

        /// <summary>
        /// Only in manual mode does Right or Enter jump to quantity; in sdMV mode the scan itself
        /// adds the line.
        /// </summary>
        private void textEdit_mv_mavach_KeyDown(object sender, KeyEventArgs e)
        {
            if (!globalSetting.sdMV)
                if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return)
                {
                    spinEdit_mv_soluong.Focus();
                    spinEdit_mv_soluong.SelectAll();
                }
        }

        private void comboBoxEdit_tinhCK_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 locks the discount amount field; any other choice lets the user type it.
            // Totals are recomputed either way.
            spinEdit_tienchietkhau.Properties.ReadOnly = comboBoxEdit_tinhCK.SelectedIndex == 0 ? true : false;
            TinhThue();
        }

        private void spinEdit_tienchietkhau_EditValueChanged(object sender, EventArgs e)
        {
            TinhThue();
        }

        private void dropDownButton1_Click(object sender, EventArgs e)
        {
            dropDownButton_print.ShowDropDown();
        }

        /// <summary>
        /// Prints the goods slip with type 12 in default size; the slip id must already be stored
        /// in textEdit_sophieu.Tag.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintPhieu frm = new frmPrintPhieu();
                frm.type = 12;
                frm.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                frm.ShowDialog();

            }

        }

        /// <summary>
        /// Same slip as type 12 but with size 1.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintPhieu frm = new frmPrintPhieu();
                frm.type = 12;
                frm.size = 1;
                frm.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                frm.ShowDialog();


            }
        }

        /// <summary>
        /// Same goods slip printed as type 1 in default size.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintPhieu frm = new frmPrintPhieu();
                frm.type = 1;
                frm.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                frm.ShowDialog();

            }
        }

        /// <summary>
        /// Type 1 with size 1.
        /// </summary>
        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintPhieu frm = new frmPrintPhieu();
                frm.type = 1;
                frm.size = 1;
                frm.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                frm.ShowDialog();

            }
        }

        /// <summary>
        /// Prints the receipt/payment slip linked through textEdit_sophieu_thu.Tag as type 3 with
        /// is2lien false.
        /// </summary>
        private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (textEdit_sophieu_thu.Tag + "" != "")
            {
                frmPrintPhieu frm = new frmPrintPhieu();
                frm.type = 3;
                frm.is2lien = false;
                frm.ID_PHIEU_THUCHI = textEdit_sophieu_thu.Tag;
                frm.ShowDialog();

            }
        }

        /// <summary>
        /// Type 3 receipt with is2lien true.
        /// </summary>
        private void barButtonItem6_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (textEdit_sophieu_thu.Tag + "" != "")
            {
                frmPrintPhieu frm = new frmPrintPhieu();
                frm.type = 3;
                frm.is2lien = true;
                frm.ID_PHIEU_THUCHI = textEdit_sophieu_thu.Tag;
                frm.ShowDialog();


            }
        }

        /// <summary>
        /// Type 3 receipt, is2lien false, size 1.
        /// </summary>
        private void barButtonItem7_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (textEdit_sophieu_thu.Tag + "" != "")
            {
                frmPrintPhieu frm = new frmPrintPhieu();
                frm.type = 3;
                frm.is2lien = false;
                frm.size = 1;
                frm.ID_PHIEU_THUCHI = textEdit_sophieu_thu.Tag;
                frm.ShowDialog();


            }
        }

        /// <summary>
        /// Type 3 receipt, is2lien true, size 1.
        /// </summary>
        private void barButtonItem8_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (textEdit_sophieu_thu.Tag + "" != "")
            {
                frmPrintPhieu frm = new frmPrintPhieu();
                frm.type = 3;
                frm.is2lien = true;
                frm.size = 1;
                frm.ID_PHIEU_THUCHI = textEdit_sophieu_thu.Tag;
                frm.ShowDialog();


            }
        }

        private void btnRef_Click(object sender, EventArgs e)
        {
            loadData();
        }

        /// <summary>
        /// Re-splits payment whenever the paid amount changes, which matters mostly for the "281"
        /// case, where debt follows the paid value.
        /// </summary>
        private void spinEdit_sotien_tt_EditValueChanged(object sender, EventArgs e)
        {
            tinhthanhtoan();
        }

        private void gridLookUpEdit_khachhang_EditValueChanged(object sender, EventArgs e)
        {
            loadPhieuCu();
        }

        private void repositoryItemGridLookUpEdit_sanpham_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the button tagged "new" opens the product form. The product list is reloaded
            // only if that form reports a change, so newly created products can be picked without
            // refreshing the whole form.
            if (e.Button.Tag + "" == "new")
            {
                frm_garrolio_SANPHAM frm = new frm_garrolio_SANPHAM();
                frm.ShowDialog();
                if (frm.changed)
                    loadSanpham();
            }
        }
    }
}
