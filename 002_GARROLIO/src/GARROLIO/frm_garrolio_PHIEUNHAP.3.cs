/*
 * Handles user actions on the receipt form. These cover scanning barcodes, importing an Excel
 * sheet, removing lines and printing, and each change to lines lands in the DataTable bound to
 * gridControl_dm. A barcode lookup in dtSanPham fills the mv_ editors and parks the product data
 * in their Tag properties. addSPmavach then reads those Tags to merge into an existing line or
 * append a new one, and sudungmavach clears them for the next scan. Excel import follows a similar
 * merge-or-append path, and each path that changes lines ends by calling TinhThue. Print handlers
 * act only when _is_print is set and textEdit_sophieu.Tag holds an ID.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DataAccess;

namespace GARROLIO
{
    public partial class frm_garrolio_PHIEUNHAP : frmGlobal
    {
        private void listBoxControl_donvitinh_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Pressing Enter in the unit list reuses the double-click handler, so the keyboard and
            // the mouse pick a unit the same way.
            if (e.KeyCode == Keys.Return)
            {
                listBoxControl_donvitinh_DoubleClick(sender, e);
            }
        }

        private void gridControl_dm_EmbeddedNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            if (e.Button.ButtonType == NavigatorButtonType.Remove)
            {
                // Marking the event handled skips the navigator's default removal. The row is then
                // removed once through DoAction, and TinhThue runs after it so the totals no
                // longer count the deleted line.
                e.Handled = true;
                gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.Remove);
                TinhThue();
            }
        }
        
        private void printHoaDon()
        {
            // printHoaDon opens frmPrintPhieu with type 2 and printPhieuNhap with type 1. Both
            // return silently when printing is not allowed.
            if (!_is_print) return;
            // Tag + "" turns a null Tag into "", so both a null and an empty receipt ID skip the
            // dialog.
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 2;
                f.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                f.ShowDialog();
            }
        }

        private void printPhieuNhap()
        {
            if (!_is_print) return;
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 1;
                f.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                f.ShowDialog();
            }
        }

        private void btnPrint_hoadon_Click(object sender, EventArgs e)
        {
            printHoaDon();
        }

        private void btnPrint_phieunhap_Click(object sender, EventArgs e)
        {
            printPhieuNhap();
        }

        private void sudungmavach()
        {
            // Resets the scanning panel. The barcode text is selected so the next scan overwrites
            // it, and every Tag that addSPmavach reads is cleared. With textEdit_mv_mavach.Tag
            // empty, addSPmavach does nothing until a new lookup succeeds.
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

        private void textEdit_mv_mavach_EditValueChanged(object sender, System.EventArgs e)
        {
            // The lookup runs on every change of the barcode text, so partial input simply finds
            // no exact MAVACH match and leaves the panel as it is.
            loadSPmavach();
        }

        private void loadSPmavach()
        {
            try
            {
                // Single quotes are stripped because the value is placed inside a quoted
                // DataTable.Select literal, where a quote would end the string.
                string strMavach = textEdit_mv_mavach.Text.Trim().Replace("'", "");
                if (strMavach == "") return;
                // When several products share a barcode, only the first matching row is used.
                DataRow[] RowSanPham = dtSanPham.Select("MAVACH='" + strMavach + "'");
                if (RowSanPham.Length > 0)
                {
                    // The Tags hand the product to addSPmavach: mavach Tag is the product ID,
                    // soluong Tag is SOLUONG_DONVI1 (the base-unit DONGIA), dvt Tag is the base
                    // unit ID, and tensp Tag is the SOLUONG_DONVI2_QUYDOI factor.
                    textEdit_mv_mavach.Tag = RowSanPham[0]["ID_SANPHAM"];
                    textEdit_mv_tensp.Text = RowSanPham[0]["TEN_SANPHAM"] + "";
                    spinEdit_mv_soluong.EditValue = 1;
                    spinEdit_mv_soluong.Tag = RowSanPham[0]["SOLUONG_DONVI1"];
                    lookUpEdit_mv_dvt.Tag = RowSanPham[0]["ID_DVT"];
                    textEdit_mv_tensp.Tag = RowSanPham[0]["SOLUONG_DONVI2_QUYDOI"];

                    // Builds the IN list for the unit query, e.g. "3" alone or "3,7" when
                    // ID_TYLEQUYDOI is set, so the unit dropdown offers only those units.
                    string idchuyenno = RowSanPham[0]["ID_DVT"] + (RowSanPham[0]["ID_TYLEQUYDOI"] + "" != "" ? "," + RowSanPham[0]["ID_TYLEQUYDOI"] : "");
                    DataTable dtChuyendoi = db.getDataTable("SELECT ID_DVT, TEN_DVT FROM GARROLIO_VIEW_DVT WHERE ID_DVT IN (" + idchuyenno + ") ORDER BY ID_DVT");
                    lookUpEdit_mv_dvt.Properties.DataSource = dtChuyendoi;
                    // Preselecting the base unit makes DONVITINH equal lookUpEdit_mv_dvt.Tag, so
                    // the price is SOLUONG_DONVI1 unless the user picks the other unit.
                    lookUpEdit_mv_dvt.EditValue = RowSanPham[0]["ID_DVT"];

                    // With globalSetting.sdMV set, the product is added at once with quantity 1.
                    // Otherwise focus moves to the quantity editor, where Enter adds it.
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

        private void addSPmavach()
        {
            try
            {
                // A read-only form ignores adds.
                if (isReadOnly) return;
                // An add needs a looked-up product, a table bound to the grid and a chosen unit.
                if (textEdit_mv_mavach.Tag + "" != "" && gridControl_dm.DataSource != null && lookUpEdit_mv_dvt.EditValue + "" != "")
                {
                    DataTable dt = (DataTable)gridControl_dm.DataSource;
                    // Matching on both product ID and unit means the same product in a different
                    // unit becomes a separate line.
                    DataRow[] dtRows = dt.Select("GARROLIO_SANPHAM_ID='" + textEdit_mv_mavach.Tag + "' and DONVITINH='" + lookUpEdit_mv_dvt.EditValue + "'");
                    if (dtRows.Length > 0)
                    {
                        dtRows[0]["DONVITINH"] = lookUpEdit_mv_dvt.EditValue;
                        dtRows[0]["TENDONVITINH"] = lookUpEdit_mv_dvt.GetColumnValue("TEN_DVT") + "";
                        // A product already on the receipt in the same unit is merged into its
                        // existing line, not duplicated. The scanned quantity is added to the old
                        // one, e.g. 4 on the line plus 1 scanned gives 5.
                        dtRows[0]["SOLUONG"] = spinEdit_mv_soluong.EditValue + "" != "" ? (spinEdit_mv_soluong.Value + Convert.ToDecimal(dtRows[0]["SOLUONG"])) : dtRows[0]["SOLUONG"];
                        // In the product's base unit, DONGIA is SOLUONG_DONVI1 unchanged.
                        // In the other unit it is SOLUONG_DONVI1 divided by SOLUONG_DONVI2_QUYDOI,
                        // e.g. 24 / 6 = 4. It falls back to 0 when either value is empty.
                        if (dtRows[0]["DONVITINH"] + "" == lookUpEdit_mv_dvt.Tag + "")
                        {
                            dtRows[0]["DONGIA"] = spinEdit_mv_soluong.Tag;
                        }
                        else
                        {
                            dtRows[0]["DONGIA"] = spinEdit_mv_soluong.Tag + "" != "" && textEdit_mv_tensp.Tag + "" != "" ? Convert.ToDecimal(spinEdit_mv_soluong.Tag) / Convert.ToDecimal(textEdit_mv_tensp.Tag) : 0;
                        }

                        if (dtRows[0]["SOLUONG"] + "" != "" && dtRows[0]["DONGIA"] + "" != "")
                        {
                            // THANHTIEN = SOLUONG × DONGIA, e.g. 5 × 4 = 20. It is
                            // recomputed on every merge so it follows the new total.
                            dtRows[0]["THANHTIEN"] = Convert.ToDecimal(dtRows[0]["SOLUONG"]) * Convert.ToDecimal(dtRows[0]["DONGIA"]);
                        }

                        // HESO is 1 in the base unit and otherwise the conversion factor, e.g. 6
                        // when 24 is priced at 4 per unit.
                        dtRows[0]["HESO"] = dtRows[0]["DONVITINH"] + "" == lookUpEdit_mv_dvt.Tag + "" ? 1 : textEdit_mv_tensp.Tag;
                    }
                    else
                    {
                        DataRow row = dt.NewRow();
                        row["GARROLIO_SANPHAM_ID"] = textEdit_mv_mavach.Tag;
                        row["DONVITINH"] = lookUpEdit_mv_dvt.EditValue;
                        row["TENDONVITINH"] = lookUpEdit_mv_dvt.GetColumnValue("TEN_DVT") + "";
                        // The cast to object lets both branches of the conditional share one type.
                        // An empty quantity editor gives a quantity of 1.
                        row["SOLUONG"] = spinEdit_mv_soluong.EditValue + "" != "" ? (object)spinEdit_mv_soluong.EditValue : 1;
                        if (row["DONVITINH"] + "" == lookUpEdit_mv_dvt.Tag + "")
                        {
                            row["DONGIA"] = spinEdit_mv_soluong.Tag;
                        }
                        else
                        {
                            row["DONGIA"] = spinEdit_mv_soluong.Tag + "" != "" && textEdit_mv_tensp.Tag + "" != "" ? Convert.ToDecimal(spinEdit_mv_soluong.Tag) / Convert.ToDecimal(textEdit_mv_tensp.Tag) : 0;
                        }

                        if (row["SOLUONG"] + "" != "" && row["DONGIA"] + "" != "")
                        {
                            row["THANHTIEN"] = Convert.ToDecimal(row["SOLUONG"]) * Convert.ToDecimal(row["DONGIA"]);
                        }

                        row["HESO"] = row["DONVITINH"] + "" == lookUpEdit_mv_dvt.Tag + "" ? 1 : textEdit_mv_tensp.Tag;
                        // New lines start with PHI and THUE at 0.
                        row["PHI"] = 0;
                        row["THUE"] = 0;

                        dt.Rows.Add(row);
                    }

                    // Focuses and selects the first grid row that carries this product ID.
                    int indx = gridView_dm.LocateByValue("GARROLIO_SANPHAM_ID", textEdit_mv_mavach.Tag);
                    gridView_dm.ClearSelection();
                    gridView_dm.FocusedRowHandle = indx;
                    gridView_dm.SelectRow(indx);
                    // Totals are recomputed before sudungmavach clears the Tags that this method
                    // just read.
                    TinhThue();
                    sudungmavach();
                }
            }
            catch
            {
            }
        }

        private void spinEdit_mv_soluong_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Right arrow moves to the unit editor and Enter adds the line.
            if (e.KeyCode == Keys.Right)
                lookUpEdit_mv_dvt.Focus();
            else if (e.KeyCode == Keys.Return)
                addSPmavach();
        }

        private void lookUpEdit_mv_dvt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                addSPmavach();
        }

        private void textEdit_mv_mavach_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only when sdMV is off do Right and Enter jump to the quantity and select its text.
            // When it is on, the lookup has already added the line.
            if (!globalSetting.sdMV)
                if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return)
                {
                    spinEdit_mv_soluong.Focus();
                    spinEdit_mv_soluong.SelectAll();
                }
        }

        private void dropDownButton1_Click(object sender, EventArgs e)
        {
            // Opens the print menu whose items are handled below.
            dropDownButton_print.ShowDropDown();
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same checks as printHoaDon. Item 1 uses type 2, item 2 type 2 with size 1, item 3
            // type 1, and item 4 type 1 with size 1.
            if (!_is_print) return;
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 2;
                f.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                f.ShowDialog();
            }
        }

        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 2;
                f.size = 1;
                f.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                f.ShowDialog();
            }
        }

        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 1;
                f.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                f.ShowDialog();
            }
        }

        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 1;
                f.size = 1;
                f.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                f.ShowDialog();
            }
        }

        private void btnRef_Click(object sender, EventArgs e)
        {
            // Reloads the form's data through loadData.
            loadData();
        }

        private void hyperLinkEdit_import_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // The column layout is shown before anything else. Column 1 is read as the barcode,
            // column 2 as the quantity and column 3 as the price.
            DevExpress.XtraEditors.XtraMessageBox.Show("File excel chứa dữ liệu nhập phải sắp xếp: Cột 1 chứa MÃ VẠCH - Cột 2 chứa SỐ LƯỢNG - Cột 3 chứa GIÁ", "Nhập từ File excel", MessageBoxButtons.OK, MessageBoxIcon.Information);
            DataTable dtData = (DataTable)gridControl_dm.DataSource;
            // With no table bound to the grid, the method returns after the message and no file
            // dialog opens.
            if (dtData == null) return;

            openFileDialog1.Title = "Nhập từ File excel";
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "File excel (*.xls)|*.xls";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Any earlier wait dialog is disposed before a new one is made. The finally block
                // disposes it after both success and failure.
                if (wd != null) wd.Dispose();
                wd = new DevExpress.Utils.WaitDialogForm("Đang nhập dữ liệu...", "Vui lòng chờ!");
                try
                {
                    ConnectExcel cEx = new ConnectExcel();
                    // Only the first table of the returned data set is read.
                    DataTable dtFileExcel = cEx.getDataset(openFileDialog1.FileName, "").Tables[0];

                    for (int i = 0; i < dtFileExcel.Rows.Count; i++)
                    {
                        // Concatenating "" turns a null cell into "", so rows with no barcode fail
                        // the check below.
                        object mavach = dtFileExcel.Rows[i][0] + "";
                        object soluong = dtFileExcel.Rows[i][1];
                        object gia = dtFileExcel.Rows[i][2];
                        mavach = mavach.ToString().Trim().Replace("'", "");

                        decimal soluongvalid = 0;
                        decimal sovalid = 0;

                        // Rows with an empty barcode or a non-numeric quantity or price are
                        // skipped. For example, a header row with text in column 2 fails TryParse.
                        if (mavach + "" != "" && decimal.TryParse(soluong + "", out soluongvalid) && decimal.TryParse(gia + "", out sovalid))
                        {
                            // A barcode that matches no product in dtSanPham is skipped.
                            DataRow[] drFounds = dtSanPham.Select(" MAVACH = '" + mavach + "'");
                            if (drFounds.Length > 0)
                            {
                                // Unlike scanning, this matches on product ID alone, in any unit.
                                // A line that already exists keeps its DONGIA, and the sheet price
                                // is ignored for it.
                                DataRow[] dtRows = dtData.Select("GARROLIO_SANPHAM_ID='" + drFounds[0]["ID_SANPHAM"] + "'");
                                if (dtRows.Length > 0)
                                {
                                    // An empty existing quantity counts as 0, so blank plus 3
                                    // gives 3.
                                    dtRows[0]["SOLUONG"] = (dtRows[0]["SOLUONG"] + "" != "" ? Convert.ToDecimal(dtRows[0]["SOLUONG"]) : 0) + soluongvalid;
                                    if (dtRows[0]["SOLUONG"] + "" != "" && dtRows[0]["DONGIA"] + "" != "")
                                    {
                                        dtRows[0]["THANHTIEN"] = Convert.ToDecimal(dtRows[0]["SOLUONG"]) * Convert.ToDecimal(dtRows[0]["DONGIA"]);
                                    }
                                }
                                else
                                {
                                    DataRow row = dtData.NewRow();
                                    row["GARROLIO_SANPHAM_ID"] = drFounds[0]["ID_SANPHAM"];
                                    // A new line takes the product's base unit ID and unit name
                                    // from dtSanPham.
                                    row["DONVITINH"] = drFounds[0]["ID_DVT"];
                                    row["TENDONVITINH"] = drFounds[0]["TEN_DVT"];
                                    row["SOLUONG"] = soluongvalid;
                                    // A new imported line takes the sheet's price and factor 1 in
                                    // the product's base unit, so THANHTIEN is quantity × price.
                                    row["DONGIA"] = sovalid;
                                    if (row["SOLUONG"] + "" != "" && row["DONGIA"] + "" != "")
                                    {
                                        row["THANHTIEN"] = Convert.ToDecimal(row["SOLUONG"]) * Convert.ToDecimal(row["DONGIA"]);
                                    }
                                    row["HESO"] = 1;
                                    row["PHI"] = 0;
                                    row["THUE"] = 0;
                                    dtData.Rows.Add(row);
                                }
                            }

                        }
                    }

                    // Totals are recomputed once after all rows. If an exception stops the loop,
                    // it is logged, rows already added stay in the table and this call is not
                    // reached.
                    TinhThue();
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
                finally
                {
                    if (wd != null) wd.Dispose();
                }
            }
        }

        private void gridLookUpEdit_nhacc_EditValueChanged(object sender, EventArgs e)
        {
            // Changing the gridLookUpEdit_nhacc selection reloads through loadPhieuCu.
            loadPhieuCu();
        }

        private void repositoryItemGridLookUpEdit_sanpham_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the button tagged "ADD" opens the product form. The product list is reloaded
            // only when that form reports changed, so a newly added product becomes selectable.
            if (e.Button.Tag + "" == "ADD")
            {
                frm_garrolio_SANPHAM frm = new frm_garrolio_SANPHAM();
                frm.ShowDialog();

                if (frm.changed)
                    loadSanpham();
            }
        }

        private void barButtonItem9_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Barcode printing uses the same checks and passes the receipt ID to frmPrintBarcode
            // with kind 1.
            if (!_is_print) return;
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintBarcode f = new frmPrintBarcode();
                f.kind = 1;
                f.ID_PHIEU = textEdit_sophieu.Tag;
                f.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only when disposing is true. The base class then
            // finishes disposal.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


   }
}
