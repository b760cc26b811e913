/*
 * Keeps a grid of line rows and their money totals in step as the user edits them. When a row's
 * SANPHAM_ID, DONVITINH_ID, SOLUONG or GIANHAP cell changes, the row is refilled from the matching
 * dtSanPham record and THANHTIEN is recomputed. TinhThue then sums every live row into the total
 * spin editors, and tinhthanhtoan splits the payable amount between sotien_tt and sotien_no
 * according to lookUpEdit_tt. A popup list offers the units allowed for the focused row's product,
 * and picking one repeats the unit-change pricing. Print buttons open frmPrintPhieu for the id
 * held in a text box Tag.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrintingLinks;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraEditors.Mask;
using System.Collections.Generic;
using DevExpress.XtraNavBar;
using log4net;
using System.Text.RegularExpressions;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System.Drawing.Printing;
using DevExpress.XtraGrid.Views.Grid;

namespace GARROLIO
{
    public partial class frm_garrolio_TRAHANGMUA : GARROLIO.frmGlobal
    {
        /// <summary>
        /// Runs after each grid cell edit and branches on the column name. Each branch commits the
        /// editor first with EndEdit so the new value is already in the DataRow it reads. Every
        /// branch ends in TinhThue so the form totals follow the row.
        /// </summary>
        private void gridView_dm_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                // A new product fills in its base unit, price and defaults. For example, with no
                // SOLUONG yet and CHI_TIET 20000, the row gets SOLUONG 1, GIANHAP 20000, THANHTIEN
                // 20000 and SOLUONGQUYDOI 1.
                if (e.Column.Name == "SANPHAM_ID")
                {
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.EndEdit);
                    DataRow ds = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                    if (ds != null)
                    {
                        if (ds == null || ds["SANPHAM_ID"].ToString() == "") return;
                        // dtSanPham is filtered in memory by appending the row's SANPHAM_ID to an
                        // "ID=" expression, and only the first match is used.
                        DataRow[] rows = dtSanPham.Select("ID=" + ds["SANPHAM_ID"]);
                        if (rows.Length > 0)
                        {
                            ds["DONVITINH_ID"] = rows[0]["DON_VI_TINH"];
                            ds["TEN_"] = rows[0]["DVT"];
                            // An existing SOLUONG is kept, so changing the product on a row does
                            // not reset the amount already typed.
                            ds["SOLUONG"] = ds["SOLUONG"].ToString() != "" ? ds["SOLUONG"] : 1;
                            ds["GIANHAP"] = rows[0]["CHI_TIET"];
                            if (ds["SOLUONG"].ToString() != "" && ds["GIANHAP"].ToString() != "")
                            {
                                ds["THANHTIEN"] = Convert.ToDecimal(ds["SOLUONG"]) * Convert.ToDecimal(ds["GIANHAP"]);
                            }
                            ds["SOLUONGQUYDOI"] = 1;
                            // Blank rates become 0 so that TinhThue converts numbers rather than
                            // falling back row by row.
                            ds["TILETHUEVAT"] = ds["TILETHUEVAT"].ToString() != "" ? ds["TILETHUEVAT"] : 0;
                            ds["TILECHIETKHAU"] = ds["TILECHIETKHAU"].ToString() != "" ? ds["TILECHIETKHAU"] : 0;
                            TinhThue();
                        }
                    }
                }
                else if (e.Column.Name == "DONVITINH_ID")
                {
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.EndEdit);
                    DataRow ds = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                    if (ds == null || ds["SANPHAM_ID"].ToString() == "") return;
                    DataRow[] rows = dtSanPham.Select("ID=" + ds["SANPHAM_ID"]);
                    if (rows.Length > 0)
                    {
                        if (ds["DONVITINH_ID"].ToString() == rows[0]["DON_VI_TINH"].ToString())
                        {
                            ds["GIANHAP"] = rows[0]["CHI_TIET"];
                        }
                        else
                        {
                            // If either CHI_TIET or HE_SO is blank, the price becomes 0 instead of
                            // a converted value.
                            ds["GIANHAP"] = (rows[0]["CHI_TIET"].ToString() != "" && rows[0]["HE_SO"].ToString() != "") ? Convert.ToDecimal(rows[0]["CHI_TIET"]) / Convert.ToDecimal(rows[0]["HE_SO"]) : 0;
                        }
                        if (ds["SOLUONG"].ToString() != "" && ds["GIANHAP"].ToString() != "")
                        {
                            ds["THANHTIEN"] = Convert.ToDecimal(ds["SOLUONG"]) * Convert.ToDecimal(ds["GIANHAP"]);
                        }
                        ds["SOLUONGQUYDOI"] = ds["DONVITINH_ID"].ToString() == rows[0]["DON_VI_TINH"].ToString() ? 1 : rows[0]["HE_SO"];
                        TinhThue();
                    }
                }
                else if (e.Column.Name == "SOLUONG" || e.Column.Name == "GIANHAP")
                {
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.EndEdit);
                    DataRow ds = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                    if (ds == null) return;
                    // Blanks are written back as 0, so the check below always passes and THANHTIEN
                    // becomes the plain product, e.g. 3 × 15000 = 45000.
                    if (ds["SOLUONG"].ToString() == "") ds["SOLUONG"] = 0;
                    if (ds["GIANHAP"].ToString() == "") ds["GIANHAP"] = 0;
                    if (ds["SOLUONG"].ToString() != "" && ds["GIANHAP"].ToString() != "")
                    {
                        ds["THANHTIEN"] = Convert.ToDecimal(ds["SOLUONG"]) * Convert.ToDecimal(ds["GIANHAP"]);
                        TinhThue();
                    }
                }
                else if (e.Column.Name == "TILECHIETKHAU" || e.Column.Name == "TILETHUEVAT")
                {
                    TinhThue();
                }
            }
            catch (Exception ex)
            {
                // Errors from any branch are logged, and the row keeps whatever values were set
                // before the failure.
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Recomputes the form totals from the grid's DataTable and writes the per-row THUEVAT and
        /// CHIETKHAU. Any exception is discarded, leaving the totals as they were. It ends by
        /// calling tinhthanhtoan so the paid/owed split follows the new total.
        /// </summary>
        private void TinhThue()
        {
            try
            {
                if (gridControl_dm.DataSource == null) return;
                gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.EndEdit);
                DataTable dt = (DataTable)gridControl_dm.DataSource;
                decimal tienhang = 0;
                decimal tienthue = 0;
                decimal tienck = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Fields of deleted DataRows cannot be read, so removed rows are skipped; rows
                    // without SANPHAM_ID are also left out of all sums.
                    if (dt.Rows[i].RowState == DataRowState.Deleted)
                    {
                        continue;
                    }

                    if (dt.Rows[i]["SANPHAM_ID"].ToString() == "") continue;

                    decimal tientmp = dt.Rows[i]["THANHTIEN"].ToString() != "" ? Convert.ToDecimal(dt.Rows[i]["THANHTIEN"]) : 0;
                    tienhang += tientmp;

                    decimal thueTMP = dt.Rows[i]["TILETHUEVAT"].ToString() != "" ? Convert.ToDecimal(dt.Rows[i]["TILETHUEVAT"]) : 0;

                    // With VATsauCK, tax is charged on the amount after the row's discount. For
                    // example, THANHTIEN 100000 at 10% discount and 10% rate gives THUEVAT (100000
                    // − 10000) × 10 / 100 = 9000, against 10000 otherwise.
                    if (globalSetting.VATsauCK)
                    {
                        // The row's discount is only used when comboBoxEdit_tinhCK index 0 is
                        // chosen; in the other mode, tax is taken on the full THANHTIEN.
                        decimal ck = comboBoxEdit_tinhCK.SelectedIndex == 0 && dt.Rows[i]["TILECHIETKHAU"].ToString() != "" ? Convert.ToDecimal(dt.Rows[i]["TILECHIETKHAU"]) : 0;
                        ck = tientmp * ck / 100;
                        tienthue += (tientmp - ck) * thueTMP / 100;
                        dt.Rows[i]["THUEVAT"] = (tientmp - ck) * thueTMP / 100;
                    }
                    else
                    {
                        tienthue += tientmp * thueTMP / 100;
                        dt.Rows[i]["THUEVAT"] = tientmp * thueTMP / 100;
                    }

                    // Index 0 means a per-row percentage discount summed into tienck. Any other
                    // index clears the row rates, and the discount comes as one amount from
                    // spinEdit_tienchietkhau.
                    if (comboBoxEdit_tinhCK.SelectedIndex == 0)
                    {
                        decimal tienck_dong = dt.Rows[i]["TILECHIETKHAU"].ToString() != "" ? Convert.ToDecimal(dt.Rows[i]["TILECHIETKHAU"]) : 0;
                        tienck += tientmp * tienck_dong / 100;
                        dt.Rows[i]["CHIETKHAU"] = tientmp * tienck_dong / 100;
                    }
                    else
                    {
                        dt.Rows[i]["TILECHIETKHAU"] = 0;
                        dt.Rows[i]["CHIETKHAU"] = 0;
                    }
                }
                if (comboBoxEdit_tinhCK.SelectedIndex != 0)
                {
                    tienck = spinEdit_tienchietkhau.Value;
                    // A whole-order discount larger than the goods total is reset to 0 in both the
                    // variable and the editor. For example, tienhang 50000 with 60000 entered
                    // gives 0.
                    if (tienck > tienhang)
                        tienck = spinEdit_tienchietkhau.Value = 0;
                }
                else
                {
                    spinEdit_tienchietkhau.Value = tienck;
                }

                spinEdit_tienhang.Value = tienhang;
                spinEdit_tienvat.Value = tienthue;
                // Payable = goods + tax − discount, e.g. 100000 + 9000 − 10000 = 99000.
                spinEdit_tienthanhtoan.EditValue = tienhang + tienthue - tienck;

                tinhthanhtoan();
            }
            catch { }
        }


        /// <summary>
        /// Fills the unit popup just before it opens with the focused product's base unit and any
        /// DVT_KHAC_ID units. A row without a product or a matching dtSanPham record shows an empty
        /// list.
        /// </summary>
        private void repositoryItemPopupContainerEdit_donvitinh_QueryPopUp(object sender, CancelEventArgs e)
        {
            try
            {
                DataRow ds = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);

                if (ds != null)
                {
                    if (ds == null || ds["SANPHAM_ID"].ToString() == "") return;
                    DataRow[] rows = dtSanPham.Select("ID=" + ds["SANPHAM_ID"]);
                    if (rows.Length > 0)
                    {
                        // Builds a comma-separated id list such as "5,7,9", with the base unit
                        // first and the other units appended when present.
                        string temp = rows[0]["DON_VI_TINH"] +
                            (rows[0]["DVT_KHAC_ID"].ToString() != "" ? ("," + rows[0]["DVT_KHAC_ID"]) : "");

                        // The list is placed inside the SQL IN clause only when it holds nothing
                        // but digits, commas and whitespace; any other text empties the popup
                        // instead.
                        if (!Regex.IsMatch(temp, @"^[0-9,\s]+$"))
                        {
                            listBoxControl_donvitinh.DataSource = null;
                            return;
                        }

                        // Each id's display NAME is the VALUE of the first active SYS_OPTION_ITEM
                        // whose DATA_VALUE equals that id.
                        DataTable dt = db.getDataTable("SELECT DISTINCT ID,(SELECT TOP 1 VALUE FROM dbo.SYS_OPTION_ITEM WHERE DATA_VALUE=ID AND _FLAG=1) AS NAME " +
                            "FROM dbo.SYS_OPTION_ITEM WHERE ID IN(" + temp + ") AND _FLAG=1");

                        listBoxControl_donvitinh.DataSource = dt;
                    }
                    else
                        listBoxControl_donvitinh.DataSource = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Applies the chosen unit's id and text to the focused row, commits them, then reprices
        /// the row the same way as the DONVITINH_ID branch of the cell handler. The editor is then
        /// closed and focus returns to the grid.
        /// </summary>
        private void listBoxControl_donvitinh_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                DataRow ds = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                if (ds != null)
                {
                    ds["DONVITINH_ID"] = listBoxControl_donvitinh.GetItemValue(listBoxControl_donvitinh.SelectedIndex);
                    ds["TEN_"] = listBoxControl_donvitinh.GetItemText(listBoxControl_donvitinh.SelectedIndex);
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.EndEdit);

                    // The row is fetched again after EndEdit so the pricing reads the committed
                    // unit.
                    DataRow ds1 = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                    if (ds1 == null || ds1["SANPHAM_ID"].ToString() == "") return;
                    DataRow[] rows = dtSanPham.Select("ID=" + ds1["SANPHAM_ID"]);
                    if (rows.Length > 0)
                    {
                        if (ds1["DONVITINH_ID"].ToString() == rows[0]["DON_VI_TINH"].ToString())
                        {
                            ds1["GIANHAP"] = rows[0]["CHI_TIET"];
                        }
                        else
                        {
                            ds1["GIANHAP"] = (rows[0]["CHI_TIET"].ToString() != "" && rows[0]["HE_SO"].ToString() != "") ? Convert.ToDecimal(rows[0]["CHI_TIET"]) / Convert.ToDecimal(rows[0]["HE_SO"]) : 0;
                        }

                        if (ds1["SOLUONG"].ToString() != "" && ds1["GIANHAP"].ToString() != "")
                        {
                            ds1["THANHTIEN"] = Convert.ToDecimal(ds1["SOLUONG"]) * Convert.ToDecimal(ds1["GIANHAP"]);
                        }

                        ds1["SOLUONGQUYDOI"] = ds1["DONVITINH_ID"].ToString() == rows[0]["DON_VI_TINH"].ToString() ? 1 : rows[0]["HE_SO"];
                        TinhThue();
                    }
                }
                gridControl_dm.FocusedView.HideEditor();
                gridControl_dm.Focus();
            }
            catch { }
        }

        /// <summary>
        /// Enter acts as a double-click, so a unit can be picked from the keyboard.
        /// </summary>
        private void listBoxControl_donvitinh_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                listBoxControl_donvitinh_DoubleClick(sender, e);
            }
        }

        /// <summary>
        /// Removal is handled here so that the totals can be recomputed right after the row goes
        /// away.
        /// </summary>
        private void gridControl_dm_EmbeddedNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            if (e.Button.ButtonType == DevExpress.XtraEditors.NavigatorButtonType.Remove)
            {
                // Marking the click handled stops the navigator from running its own Remove on top
                // of the one invoked below.
                e.Handled = true;
                gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.Remove);
                TinhThue();
            }
        }
        #region Print Hóa Đơn

        /// <summary>
        /// Printing does nothing unless _is_print is set and the voucher number's Tag holds an id;
        /// the same gate applies to the other print methods.
        /// </summary>
        private void printHoaDon()
        {
            if (!_is_print) return;
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintPhieu frm = new frmPrintPhieu();
                // The type value selects what frmPrintPhieu prints and is passed as is.
                frm.type = 11;
                frm.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                frm.ShowDialog();
            }
        }

        private void printPhieuNhap()
        {
            if (!_is_print) return;
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintPhieu frm = new frmPrintPhieu();
                frm.type = 6;
                frm.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// is2lien is handed to frmPrintPhieu together with the id taken from the Tag of
        /// textEdit_sophieu_thu rather than textEdit_sophieu.
        /// </summary>
        private void printPhieuChi(bool is2lien)
        {
            if (!_is_print) return;
            if (textEdit_sophieu_thu.Tag + "" != "")
            {
                frmPrintPhieu frm = new frmPrintPhieu();
                frm.type = 8;
                frm.is2lien = is2lien;
                frm.ID_PHIEU_THUCHI = textEdit_sophieu_thu.Tag;
                frm.ShowDialog();
            }
        }

        #endregion
        private void btnPrint_hoadon_Click(object sender, EventArgs e)
        {
            printHoaDon();
        }

        private void btnPrint_phieunhap_Click(object sender, EventArgs e)
        {
            printPhieuNhap();
        }

        private void btnPrint_phieuchi_Click(object sender, EventArgs e)
        {
            printPhieuChi(false);
        }

        private void btnPrint_phieuchi2_Click(object sender, EventArgs e)
        {
            printPhieuChi(true);
        }

        /// <summary>
        /// Reconfigures the payment controls for the chosen lookUpEdit_tt value and then recomputes
        /// the split.
        /// </summary>
        private void lookUpEdit_tt_EditValueChanged(object sender, EventArgs e)
        {
            xtraTabPage_phieuthu.PageVisible = (lookUpEdit_tt.EditValue + "" == "131" || lookUpEdit_tt.EditValue + "" == "341") ? true : false;
            lookUpEdit_tienmat.Enabled = (lookUpEdit_tt.EditValue + "" == "131" || lookUpEdit_tt.EditValue + "" == "341") ? true : false;
            // The paid amount is read-only for "131" and "331", because tinhthanhtoan fills it
            // itself for those values.
            spinEdit_sotien_tt.Properties.ReadOnly = (lookUpEdit_tt.EditValue + "" == "131" || lookUpEdit_tt.EditValue + "" == "331") ? true : false;
            // For "341", a paid amount stored earlier in the Tag is restored before the debt is
            // recomputed.
            if (spinEdit_sotien_tt.Tag + "" != "" && lookUpEdit_tt.EditValue + "" == "341")
                spinEdit_sotien_tt.EditValue = spinEdit_sotien_tt.Tag;
            tinhthanhtoan();
        }

        /// <summary>
        /// Splits the payable total by lookUpEdit_tt. "131" puts all of it into sotien_tt, and
        /// "331" puts all of it into sotien_no. "341" keeps the typed paid amount and owes the
        /// rest, e.g. 99000 − 40000 = 59000. Any other value leaves both fields unchanged.
        /// </summary>
        private void tinhthanhtoan()
        {
            if (lookUpEdit_tt.EditValue + "" == "131")
            {
                spinEdit_sotien_tt.EditValue = spinEdit_tienthanhtoan.EditValue;
                spinEdit_sotien_no.EditValue = 0;
            }
            else if (lookUpEdit_tt.EditValue + "" == "331")
            {
                spinEdit_sotien_tt.EditValue = 0;
                spinEdit_sotien_no.EditValue = spinEdit_tienthanhtoan.EditValue;
            }
            else if (lookUpEdit_tt.EditValue + "" == "341")
            {
                spinEdit_sotien_no.EditValue = spinEdit_tienthanhtoan.Value - spinEdit_sotien_tt.Value;
            }
        }

        /// <summary>
        /// Prepares for a new barcode entry. The barcode group is expanded and its text is selected
        /// so the next input replaces it, and the quantity, unit and name fields and their Tags are
        /// cleared.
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

        /// <summary>
        /// Every text change, including each typed character, calls loadSPmavach.
        /// </summary>
        private void textEdit_mv_mavach_EditValueChanged(object sender, EventArgs e)
        {
            loadSPmavach();
        }
    }
}
