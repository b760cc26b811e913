/*
 * Keeps the detail grid's figures in step with its lines, lets the user pick a unit per line, adds
 * products by barcode and opens the print dialog. TinhThue walks the grid's DataTable, writes
 * per-line percentage amounts and fills four total editors. Every path that changes lines or
 * prices ends by calling it. loadSPmavach finds a barcode in dtSanPham and parks the product id,
 * quy_cach, base unit id and heso in the Tags of the entry controls. addSPmavach reads those Tags
 * to merge into an existing line or add a new one, then sudungmavach clears them for the next
 * scan.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.Security.Cryptography;

namespace GARROLIO
{
    public partial class frm_garrolio_PHIEUXUAT : frmGlobal
    {
        /// <summary>
        /// For each live row it adds up thanhtien, thanhtien*thuevat/100 and
        /// thanhtien*chietkhau/100, and stores the last two in tienthue and tienchietkhau. For
        /// example, thanhtien 200,000 with thuevat 10 and chietkhau 5 gives 20,000 and 10,000, so
        /// tienthanhtoan becomes 210,000. Any exception ends the pass silently: rows already
        /// visited keep their new values and the editors keep their old ones.
        /// </summary>
        private void TinhThue()
        {
            try
            {
                if (this.gridControl_dm.DataSource == null) return;
                // Commits the cell being edited into the DataTable first; without this the value
                // still being typed would be left out of the sums.
                this.gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.EndEdit);
                DataTable dt = (DataTable)this.gridControl_dm.DataSource;
                decimal thanhtien = 0;
                decimal tienthue = 0;
                decimal tienck = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Reading the columns of a deleted row throws, so those rows are skipped; a
                    // removed line then drops out of the totals.
                    if (dt.Rows[i].RowState == DataRowState.Deleted) continue;
                    // A line with no product, such as a blank new row, adds nothing and is not
                    // written to.
                    if ("" + dt.Rows[i]["idhanghoa"] == "") continue;
                    // An empty or DBNull cell becomes "" when concatenated and counts as 0, and
                    // the same holds for the two percentage columns below.
                    decimal thanhtien_hd = "" + dt.Rows[i]["thanhtien"] != "" ? System.Convert.ToDecimal(dt.Rows[i]["thanhtien"]) : 0;
                    thanhtien += thanhtien_hd;
                    decimal phantramthue = "" + dt.Rows[i]["thuevat"] != "" ? System.Convert.ToDecimal(dt.Rows[i]["thuevat"]) : 0;
                    tienthue += thanhtien_hd * phantramthue / 100;
                    decimal chietkhau = "" + dt.Rows[i]["chietkhau"] != "" ? System.Convert.ToDecimal(dt.Rows[i]["chietkhau"]) : 0;
                    tienck += thanhtien_hd * chietkhau / 100;
                    dt.Rows[i]["tienthue"] = thanhtien_hd * phantramthue / 100;
                    dt.Rows[i]["tienchietkhau"] = thanhtien_hd * chietkhau / 100;
                }
                this.spinEdit_tienhang.Value = thanhtien;
                this.spinEdit_tienvat.Value = tienthue;
                this.spinEdit_tienchietkhau.Value = tienck;
                this.spinEdit_tienthanhtoan.EditValue = thanhtien + tienthue - tienck;
            }
            catch { }
        }

        /// <summary>
        /// Fills the unit list for the focused line before the popup opens. With no focused row the
        /// list keeps its previous contents. If the product is not in dtSanPham the list is
        /// cleared.
        /// </summary>
        private void repositoryItemPopupContainerEdit_donvitinh_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                DataRow row = this.gridView_dm.GetDataRow(this.gridView_dm.FocusedRowHandle);
                if (row != null)
                {
                    // A line with no product returns early and the list is left as it was.
                    if (row == null || "" + row["idhanghoa"] == "") return;
                    DataRow[] rows = this.dtSanPham.Select("id_hang=" + row["idhanghoa"]);
                    if (rows.Length > 0)
                    {
                        // chon is the base unit id, followed by the conversion unit id when there
                        // is one, e.g. "3" or "3,7". It feeds the IN clause and is also returned
                        // as the quydinh column.
                        string chon = "" + rows[0]["id_dvt"] + ("" + rows[0]["id_qddvt"] != "" ? "," + rows[0]["id_qddvt"] : "");
                        DataTable dt = db.getDataTable("select plugin_dvt_QD.*,ten_dvt,ten_qddvt, '" + chon + "' as quydinh from plugin_dvt_QD left join plugin_dvt on plugin_dvt_QD.id_dvt=plugin_dvt.id_dvt left join plugin_qd_dvt on plugin_dvt_QD.id_qddvt=plugin_qd_dvt.id_qddvt where plugin_dvt_QD.id_dvt in(" + chon + ")");
                        this.listBoxControl_donvitinh.DataSource = dt;
                    }
                    else this.listBoxControl_donvitinh.DataSource = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes the chosen unit's value and text into the focused line, commits, then reprices
        /// the line from dtSanPham and refreshes the totals.
        /// </summary>
        private void listBoxControl_donvitinh_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataRow row = this.gridView_dm.GetDataRow(this.gridView_dm.FocusedRowHandle);
                if (row != null)
                {
                    row["donvitinh"] = this.listBoxControl_donvitinh.GetItemValue(this.listBoxControl_donvitinh.SelectedIndex);
                    row["tendvt"] = this.listBoxControl_donvitinh.GetItemText(this.listBoxControl_donvitinh.SelectedIndex);
                    this.gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.EndEdit);
                    // The focused row is read again after the commit, and only that row is
                    // repriced.
                    DataRow row1 = this.gridView_dm.GetDataRow(this.gridView_dm.FocusedRowHandle);
                    if (row1 == null || "" + row1["idhanghoa"] == "") return;
                    DataRow[] rows = this.dtSanPham.Select("id_hang=" + row1["idhanghoa"]);
                    if (rows.Length > 0)
                    {
                        // The base unit takes quy_cach unchanged as its price.
                        if ("" + row1["donvitinh"] == "" + rows[0]["id_dvt"])
                        {
                            row1["dongia"] = rows[0]["quy_cach"];
                        }
                        else
                        {
                            // In the converted unit the per-unit value is quy_cach divided by the
                            // factor, e.g. 120,000 / 12 = 10,000; 0 when either is empty.
                            row1["dongia"] = ("" + rows[0]["quy_cach"] != "" && "" + rows[0]["heso"] != "") ? System.Convert.ToDecimal(rows[0]["quy_cach"]) / System.Convert.ToDecimal(rows[0]["heso"]) : 0;
                        }
                        // thanhtien is recomputed only when both quantity and price are present;
                        // otherwise the old amount stays.
                        if ("" + row1["soluong"] != "" && "" + row1["dongia"] != "")
                        {
                            row1["thanhtien"] = System.Convert.ToDecimal(row1["soluong"]) * System.Convert.ToDecimal(row1["dongia"]);
                        }
                        // heso on the line keeps the conversion factor in use, which is 1 for the
                        // base unit.
                        row1["heso"] = ("" + row1["donvitinh"] == "" + rows[0]["id_dvt"]) ? 1 : rows[0]["heso"];
                        this.TinhThue();
                    }
                }
                // Runs only when there was no focused row or repricing finished. The early return
                // above skips it and leaves the editor open.
                this.gridControl_dm.FocusedView.HideEditor();
                this.gridControl_dm.Focus();
            }
            catch { }
        }

        /// <summary>
        /// Enter in the unit list acts the same as a double-click.
        /// </summary>
        private void listBoxControl_donvitinh_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.listBoxControl_donvitinh_DoubleClick(sender, e);
            }
        }

        /// <summary>
        /// Only Remove is intercepted. Handled stops the navigator's own handling, the removal is
        /// performed here, and TinhThue then drops the line from the totals.
        /// </summary>
        private void gridControl_dm_EmbeddedNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            if (e.Button.ButtonType == DevExpress.XtraEditors.NavigatorButtonType.Remove)
            {
                e.Handled = true;
                this.gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.Remove);
                this.TinhThue();
            }
        }

        /// <summary>
        /// Does nothing unless _is_print is set and textEdit_sophieu.Tag holds a value. It then
        /// opens frmPrintPhieu modally with type 7 for that Tag.
        /// </summary>
        private void printHoaDon()
        {
            if (!_is_print) return;
            if ("" + this.textEdit_sophieu.Tag != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 7;
                f.ID_PHIEU_HANG = this.textEdit_sophieu.Tag;
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Same guards as printHoaDon, but opens frmPrintPhieu with type 6.
        /// </summary>
        private void printPhieuNhap()
        {
            if (!_is_print) return;
            if ("" + this.textEdit_sophieu.Tag != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 6;
                f.ID_PHIEU_HANG = this.textEdit_sophieu.Tag;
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

        /// <summary>
        /// Resets the barcode panel for the next scan. Selecting the old code lets the next scan
        /// overwrite it. Clearing the mavach Tag makes addSPmavach do nothing until a new lookup
        /// succeeds.
        /// </summary>
        private void sudungmavach()
        {
            this.layoutControlGroup2.Expanded = true;
            this.textEdit_mv_mavach.Tag = "";
            this.textEdit_mv_mavach.SelectionStart = 0;
            this.textEdit_mv_mavach.SelectionLength = this.textEdit_mv_mavach.Text.Length;
            this.textEdit_mv_mavach.Focus();
            this.textEdit_mv_mavach.Select();
            this.spinEdit_mv_soluong.Value = 0;
            this.spinEdit_mv_soluong.Tag = "";
            this.lookUpEdit_mv_dvt.EditValue = null;
            this.lookUpEdit_mv_dvt.Tag = "";
            this.textEdit_mv_tensp.Text = "";
            this.textEdit_mv_tensp.Tag = "";
        }

        /// <summary>
        /// Every text change triggers a lookup, so scanner input is checked as it arrives; only a
        /// complete exact code matches.
        /// </summary>
        private void textEdit_mv_mavach_EditValueChanged(object sender, EventArgs e)
        {
            this.loadSPmavach();
        }

        private void loadSPmavach()
        {
            try
            {
                // Apostrophes are removed so the code cannot break the quoted literal in the
                // Select filter below.
                string mavach = this.textEdit_mv_mavach.Text.Trim().Replace("'","");
                if (mavach == "") return;
                DataRow[] rows = this.dtSanPham.Select("mavach='" + mavach + "'");
                // With no match nothing changes, and Tags filled by an earlier match stay in
                // place.
                if (rows.Length > 0)
                {
                    this.textEdit_mv_mavach.Tag = rows[0]["id_hang"];
                    this.textEdit_mv_tensp.Text = "" + rows[0]["ten_hang"];
                    // A match starts the quantity at 1.
                    this.spinEdit_mv_soluong.EditValue = 1;
                    this.spinEdit_mv_soluong.Tag = rows[0]["quy_cach"];
                    this.lookUpEdit_mv_dvt.Tag = rows[0]["id_dvt"];
                    // The factor, which addSPmavach divides by.
                    this.textEdit_mv_tensp.Tag = rows[0]["heso"];
                    string chon = "" + rows[0]["id_dvt"] + ("" + rows[0]["id_qddvt"] != "" ? "," + rows[0]["id_qddvt"] : "");                    
                    DataTable dt = db.getDataTable("select plugin_dvt_QD.*,ten_dvt,ten_qddvt, '" + chon + "' as quydinh from plugin_dvt_QD left join plugin_dvt on plugin_dvt_QD.id_dvt=plugin_dvt.id_dvt left join plugin_qd_dvt on plugin_dvt_QD.id_qddvt=plugin_qd_dvt.id_qddvt where plugin_dvt_QD.id_dvt in(" + chon + ")");
                    this.lookUpEdit_mv_dvt.Properties.DataSource = dt;
                    // The base unit is preselected. addSPmavach compares the chosen unit with
                    // lookUpEdit_mv_dvt.Tag to choose the price rule.
                    this.lookUpEdit_mv_dvt.EditValue = rows[0]["id_dvt"];
                    // With globalSetting.sdMV on, a match is added at once; otherwise focus moves
                    // to the quantity so the user can confirm it.
                    if (globalSetting.sdMV) addSPmavach(); else this.spinEdit_mv_soluong.Focus();
                }
            }
            catch { }
        }

        /// <summary>
        /// Needs a looked-up product id, a grid source and a chosen unit, and does nothing on a
        /// read-only form. Afterwards it focuses the product's line, refreshes totals and resets
        /// the panel.
        /// </summary>
        private void addSPmavach()
        {
            try
            {
                if (isReadOnly) return;
                if ("" + this.textEdit_mv_mavach.Tag != "" && this.gridControl_dm.DataSource != null && "" + this.lookUpEdit_mv_dvt.EditValue != "")
                {
                    DataTable dt = (DataTable)this.gridControl_dm.DataSource;
                    // Only the first line with this product in the same unit is merged into;
                    // repeated scans add to its quantity rather than creating new lines.
                    DataRow[] rows = dt.Select("idhanghoa=" + this.textEdit_mv_mavach.Tag + " and donvitinh='" + this.lookUpEdit_mv_dvt.EditValue + "'");
                    if (rows.Length > 0)
                    {
                        rows[0]["donvitinh"] = this.lookUpEdit_mv_dvt.EditValue;
                        rows[0]["tendvt"] = "" + this.lookUpEdit_mv_dvt.GetColumnValue("ten_dvt");
                        // The scanned quantity is added to the existing quantity.
                        rows[0]["soluong"] = "" + this.spinEdit_mv_soluong.EditValue != "" ? this.spinEdit_mv_soluong.Value + System.Convert.ToDecimal(rows[0]["soluong"]) : rows[0]["soluong"];
                        // Same price rule as the unit popup, using the values parked by
                        // loadSPmavach. For example, quy_cach 240,000 with heso 24 in the other
                        // unit gives 10,000, and 3 of them give thanhtien 30,000.
                        if ("" + rows[0]["donvitinh"] == "" + this.lookUpEdit_mv_dvt.Tag)
                        {
                            rows[0]["dongia"] = this.spinEdit_mv_soluong.Tag;
                        }
                        else
                        {
                            rows[0]["dongia"] = ("" + this.spinEdit_mv_soluong.Tag != "" && "" + this.textEdit_mv_tensp.Tag != "") ? System.Convert.ToDecimal(this.spinEdit_mv_soluong.Tag) / System.Convert.ToDecimal(this.textEdit_mv_tensp.Tag) : 0;
                        }
                        if ("" + rows[0]["soluong"] != "" && "" + rows[0]["dongia"] != "")
                        {
                            rows[0]["thanhtien"] = System.Convert.ToDecimal(rows[0]["soluong"]) * System.Convert.ToDecimal(rows[0]["dongia"]);
                        }
                        // The line's heso becomes 1 for the base unit; otherwise it is the
                        // product's factor.
                        rows[0]["heso"] = ("" + rows[0]["donvitinh"] == "" + this.lookUpEdit_mv_dvt.Tag) ? 1 : (object)this.textEdit_mv_tensp.Tag;
                    }
                    else
                    {
                        DataRow row = dt.NewRow();
                        row["idhanghoa"] = this.textEdit_mv_mavach.Tag;
                        row["donvitinh"] = this.lookUpEdit_mv_dvt.EditValue;
                        row["tendvt"] = "" + this.lookUpEdit_mv_dvt.GetColumnValue("ten_dvt");
                        // An empty quantity editor gives the new line a quantity of 1.
                        row["soluong"] = "" + this.spinEdit_mv_soluong.EditValue != "" ? this.spinEdit_mv_soluong.EditValue : 1;
                        if ("" + row["donvitinh"] == "" + this.lookUpEdit_mv_dvt.Tag)
                        {
                            row["dongia"] = this.spinEdit_mv_soluong.Tag;
                        }
                        else
                        {
                            row["dongia"] = ("" + this.spinEdit_mv_soluong.Tag != "" && "" + this.textEdit_mv_tensp.Tag != "") ? System.Convert.ToDecimal(this.spinEdit_mv_soluong.Tag) / System.Convert.ToDecimal(this.textEdit_mv_tensp.Tag) : 0;
                        }
                        if ("" + row["soluong"] != "" && "" + row["dongia"] != "")
                        {
                            row["thanhtien"] = System.Convert.ToDecimal(row["soluong"]) * System.Convert.ToDecimal(row["dongia"]);
                        }
                        row["heso"] = ("" + row["donvitinh"] == "" + this.lookUpEdit_mv_dvt.Tag) ? 1 : (object)this.textEdit_mv_tensp.Tag;
                        // New lines start with both percentages at 0, so TinhThue adds nothing for
                        // them until they are edited.
                        row["chietkhau"] = 0;
                        row["thuevat"] = 0;
                        dt.Rows.Add(row);
                    }
                    // The search is by product id alone, so it focuses the first line for that
                    // product whatever its unit.
                    int rowHandle = this.gridView_dm.LocateByValue("idhanghoa", this.textEdit_mv_mavach.Tag);
                    this.gridView_dm.ClearSelection();
                    this.gridView_dm.FocusedRowHandle = rowHandle;
                    this.gridView_dm.SelectRow(rowHandle);
                    this.TinhThue();
                    this.sudungmavach();
                }
            }
            catch { }
        }

        /// <summary>
        /// Right arrow moves on to the unit lookup; Enter adds the product.
        /// </summary>
        private void spinEdit_mv_soluong_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right) this.lookUpEdit_mv_dvt.Focus();
            else if (e.KeyCode == Keys.Return) addSPmavach();
        }

        /// <summary>
        /// Enter in the unit lookup adds the product with the chosen unit.
        /// </summary>
        private void lookUpEdit_mv_dvt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) addSPmavach();
        }

        /// <summary>
        /// Only when sdMV is off, since then a match waits for confirmation. Right or Enter moves
        /// to the quantity and selects it so typing replaces it.
        /// </summary>
        private void textEdit_mv_mavach_KeyDown(object sender, KeyEventArgs e)
        {
            // The brace-less if applies to the whole if statement that follows.
            if (!globalSetting.sdMV)
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return)
            {
                this.spinEdit_mv_soluong.Focus();
                this.spinEdit_mv_soluong.SelectAll();
            }
        }

        /// <summary>
        /// Opens the print dropdown.
        /// </summary>
        private void dropDownButton1_Click(object sender, EventArgs e)
        {
            this.dropDownButton_print.ShowDropDown();
        }

        /// <summary>
        /// Same as printHoaDon: type 7 with the default size.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if ("" + this.textEdit_sophieu.Tag != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 7;
                f.ID_PHIEU_HANG = this.textEdit_sophieu.Tag;
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Type 7 with size set to 1.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if ("" + this.textEdit_sophieu.Tag != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 7;
                f.size = 1;
                f.ID_PHIEU_HANG = this.textEdit_sophieu.Tag;
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Same as printPhieuNhap: type 6 with the default size.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if ("" + this.textEdit_sophieu.Tag != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 6;
                f.ID_PHIEU_HANG = this.textEdit_sophieu.Tag;
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Type 6 with size set to 1.
        /// </summary>
        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if ("" + this.textEdit_sophieu.Tag != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 6;
                f.size = 1;
                f.ID_PHIEU_HANG = this.textEdit_sophieu.Tag;
                f.ShowDialog();
            }
        }

        private void btnRef_Click(object sender, EventArgs e)
        {
            loadData();
        }

        /// <summary>
        /// Each change of this lookup's value calls loadPhieuCu.
        /// </summary>
        private void gridLookUpEdit_khachhang_EditValueChanged(object sender, EventArgs e)
        {
            this.loadPhieuCu();
        }
    }
}
