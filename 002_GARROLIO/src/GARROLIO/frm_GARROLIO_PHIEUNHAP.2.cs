/*
 * Saves a goods receipt header and its detail lines, handles the form's keyboard shortcuts, and
 * recalculates line and header amounts as the grid is edited. save() writes the header row to
 * GARROLIO_PhieuNhap first, so that its ID can be stamped onto new detail rows before they go to
 * GARROLIO_PhieuNhap_CT. Product cell edits, unit picks from the popup list and row deletions
 * reprice lines from dtSanPham and then call TinhThue, which totals the lines into the header spin
 * editors. State is shared through the mode flags _is_add, _is_edit and isReadOnly, through
 * textEdit_sophieu.Tag (the saved receipt's ID, empty for a new one), and through the DataTable
 * bound to gridControl_dm.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;



namespace GARROLIO
{
    public partial class frm_garrolio_PHIEUNHAP : frmGlobal
    {
        #region events
        /// <summary>
        /// Returns true only after the header and line changes have been sent. It returns false in
        /// read-only mode, when the mode does not match the Tag, when check() fails, when the
        /// header select yields no row, or when an exception is thrown and logged.
        /// </summary>
        bool save()
        {
            if (isReadOnly) return false;
            // Add mode needs an empty Tag and edit mode needs a saved ID, so in add mode a Tag of
            // "15" makes the method return false instead of inserting that receipt a second time.
            if ((_is_add == true && textEdit_sophieu.Tag + "" == "") || (_is_edit == true && textEdit_sophieu.Tag + "" != ""))
            {
                //pass
            }
            else
                return false;


            // The wait dialog is created anew for each save, and the finally block disposes of it
            // on every exit path.
            if (wd != null) wd.Dispose(); wd = new DevExpress.Utils.WaitDialogForm();
            this.TopMost = false;
            try
            {
                if (!check()) return false;
                // The totals are recomputed here, before the spin editor values are copied into
                // the header, so the stored amounts match the lines as they are now.
                TinhThue();
                string sql = "";
                // Tag + "" turns a null Tag into "", so a null Tag and an empty Tag both mean a
                // new receipt.
                if (textEdit_sophieu.Tag + "" != "")
                    sql = "select * from [GARROLIO_PhieuNhap] where ID=" + textEdit_sophieu.Tag;
                else
                {
                    // For a new receipt, a number is generated from the code 216 and the chosen
                    // date. The select then returns the table's columns plus SOPHIEU with no rows,
                    // which gives a schema to fill, and doubled quotes keep the number intact as a
                    // SQL literal.
                    string sophieu = clsSP.createPhieuHang(216, dateEdit_ngay.DateTime);
                    sql = "select '" + (sophieu + "").Replace("'", "''") + "' as SOPHIEU,* from [GARROLIO_PhieuNhap] where 0=1";
                    textEdit_sophieu.Text = sophieu;
                }

                DataTable dt = db.getDataTable(sql);
                // A new receipt's select finds no row (where 0=1): its row is added here.
                if (dt != null && dt.Rows.Count == 0 && textEdit_sophieu.Tag + "" == "")
                {
                    dt.Rows.Add(dt.NewRow());
                    dt.Rows[0]["SOPHIEU"] = textEdit_sophieu.Text;
                }
                // When an existing ID matches no row, nothing is saved.
                if (dt == null || dt.Rows.Count == 0)
                    return false;
                DataRow row = dt.Rows[0];
                row["NGAY"] = dateEdit_ngay.DateTime;
                row["NHANVIEN_ID"] = lookUpEdit_nhanvien.EditValue;
                row["KHO_ID"] = lookUpEdit_kho.EditValue;
                // An empty supplier selection is stored as DBNull, not as an empty string.
                row["NHACC_ID"] = (gridLookUpEdit_nhacc.EditValue + "" != "" ? gridLookUpEdit_nhacc.EditValue : DBNull.Value);

                // These header amounts come from the spin editors that TinhThue filled just above.
                row["CK"] = spinEdit_tienhang.EditValue;
                row["THUE"] = spinEdit_tienvat.EditValue;
                row["PHI"] = spinEdit_tienchietkhau.EditValue;
                row["THANHTIEN"] = spinEdit_tienthanhtoan.EditValue;

                row["MOTA"] = memoEdit_mota.Text;
                row["MODIFIEDUSER"] = globalVariables.UserName;
                row["CHUCNANG_ID"] = 251;
                row["XUATCHIET"] = false;

                // The header is written before the lines, because the lines below read row["ID"]
                // as their GARROLIO_PHIEUNHAP_ID.
                DataTable changes = dt.GetChanges();
                // The key that the server gives a new row comes back in changes.
                if (changes != null && db.UpdateDataset(ref changes, sql))
                    row["ID"] = changes.Rows[0]["ID"];


                DataTable dtCT = (DataTable)gridControl_dm.DataSource;
                if (dtCT != null)
                {
                    // The loop runs backwards because Delete on an Added row removes it from the
                    // collection, which would shift the indexes still to be visited in a forward
                    // loop.
                    for (int i = dtCT.Rows.Count - 1; i >= 0; i--)
                        if (dtCT.Rows[i].RowState == DataRowState.Added || dtCT.Rows[i].RowState == DataRowState.Modified)
                        {
                            // Lines with no product are dropped. Other lines without a header ID
                            // get the header's ID, which for a new receipt was just read back from
                            // the server.
                            if (dtCT.Rows[i]["GARROLIO_SANPHAM_ID"] + "" == "")
                                dtCT.Rows[i].Delete();
                            else if (dtCT.Rows[i]["GARROLIO_PHIEUNHAP_ID"] + "" == "")
                                dtCT.Rows[i]["GARROLIO_PHIEUNHAP_ID"] = row["ID"];
                        }
                }

                // Only the rows still changed after that cleanup are sent, and the where 0=1
                // select gives the update its column schema.
                changes = dtCT.GetChanges();
                if (changes != null)
                    db.UpdateDataset(ref changes, "select * from [GARROLIO_PhieuNhap_CT] where 0=1");

                // The saved number and key are kept in the form members type and ID once the save
                // has gone through.
                type = textEdit_sophieu.Text;
                ID = row["ID"];
                // The history text starts with "Thêm mới" when Tag was empty and with "Sửa" when
                // it held an ID.
                globalFunction.LogHistory((textEdit_sophieu.Tag + "" == "" ? "Thêm mới " : "Sửa ") + " phiếu nhập " + "[" + textEdit_sophieu.Text + "]");
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
            finally
            {
                if (wd != null) wd.Dispose();
            }
        }
        private void btnThoat_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void btnLuuMoi_Click(object sender, EventArgs e)
        {
            // Ctrl+N works only in add mode; the receipt is saved, then the form is cleared.
            if (!_is_add) return;
            // After a successful save, changed and OnDataChange report the change, and clear()
            // resets the form for the next receipt.
            if (save())
            {
                changed = true;
                OnDataChange(null);
                clear();
            }
        }
        /// <summary>
        /// This button works in add or edit mode; after a successful save it reloads the form with
        /// loadData() instead of clearing it.
        /// </summary>
        private void btnLuuThoat_Click(object sender, EventArgs e)
        {
            if (!_is_add && !_is_edit) return;
            if (save())
            {
                changed = true;
                OnDataChange(null);
                loadData();
            }
        }
        /// <summary>
        /// Ctrl+N saves and clears, Ctrl+S saves and reloads, Alt+F4 closes, F5 reloads, and F3
        /// appends a line. F8 deletes the focused line, Tab appends one, and F9 calls sudungmavach;
        /// the editing keys do nothing when the form is read-only.
        /// </summary>
        private void frm_hr_DANTOC_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.N)
                btnLuuMoi_Click(sender, e);
            else if (e.Control && e.KeyCode == Keys.S)
                btnLuuThoat_Click(sender, e);
            else if (e.Alt && e.KeyCode == Keys.F4)
                this.Close();
            else if (e.KeyCode == Keys.F5)
            {
                loadData();
            }
            else if (e.KeyCode == Keys.F3)
            {
                if (isReadOnly) return;
                gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.Append);
                gridControl_dm.Focus();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (isReadOnly) return;
                // A negative handle means no data row is focused, so nothing is deleted in that
                // case.
                if (gridView_dm.FocusedRowHandle >= 0)
                    gridView_dm.DeleteRow(gridView_dm.FocusedRowHandle);
                gridControl_dm.Focus();
                // TinhThue runs after the delete and skips deleted rows, so the header totals drop
                // that line.
                TinhThue();
            }
            else if (e.KeyCode == Keys.Tab)
            {
                if (isReadOnly) return;
                // Tab appends a new line only from the last row's "masanpham" column, so data
                // entry can carry on without the mouse.
                if (gridView_dm.FocusedRowHandle == gridView_dm.RowCount - 1 && gridView_dm.FocusedColumn.Name == "masanpham")
                {
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.Append);
                    gridControl_dm.Focus();
                }
            }
            else if (e.KeyCode == Keys.F9)
            {
                if (isReadOnly) return;
                sudungmavach();
            }
        }
        /// <summary>
        /// Only the button tagged "ADD" opens the supplier form, and the supplier list is reloaded
        /// only if that form reports a change.
        /// </summary>
        private void gridLookUpEdit_nhacc_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Tag + "" == "ADD")
            {
                frm_garrolio_NHACC frm = new frm_garrolio_NHACC();
                frm.ShowDialog();
                if (frm.changed)
                {
                    gridLookUpEdit_nhacc.Properties.DataSource = db.getDataTable("select ID,MANHACC+'-'+TENNHACC as TENNHACC from [DMNHACC]");
                }
            }
        }
        /// <summary>
        /// Works by column Name: "txtma" fills a line from its product, "gridGiaBan" reprices it by
        /// unit, and "soluong" or "masanpham" recompute the line amount. Any exception is logged
        /// and leaves the row as far as it was updated.
        /// </summary>
        private void gridView_dm_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                if (e.Column.Name == "txtma")
                {
                    // EndEdit commits the open editor's value into the DataRow before the row is
                    // read.
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
                    DataRow row = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                    if (row == null || row["GARROLIO_SANPHAM_ID"] + "" == "")
                        return;
                    // The product is looked up by ID in dtSanPham, and when no product matches,
                    // the row is left unchanged.
                    DataRow[] newRow = dtSanPham.Select("ID=" + row["GARROLIO_SANPHAM_ID"]);
                    if (newRow.Length > 0)
                    {
                        row["DONVITINH"] = newRow[0]["DONVITINH"];
                        row["TENDONVITINH"] = newRow[0]["TENDONVITINH"];
                        // A quantity already on the line is kept, and an empty one becomes 1. For
                        // example, GIABAN 50000 with no quantity gives THANHTIEN 50000.
                        row["SOLUONG"] = (row["SOLUONG"] + "" != "" ? row["SOLUONG"] : 1);
                        row["DONGIA"] = newRow[0]["GIABAN"];
                        if (row["SOLUONG"] + "" != "" && row["DONGIA"] + "" != "")
                        {
                            row["THANHTIEN"] = Convert.ToDecimal(row["SOLUONG"]) * Convert.ToDecimal(row["DONGIA"]);
                        }
                        row["HESO"] = 1;
                        row["THUE"] = (row["THUE"] + "" != "" ? row["THUE"] : 0);
                        row["PHI"] = (row["PHI"] + "" != "" ? row["PHI"] : 0);
                        TinhThue();
                    }
                }
                else if (e.Column.Name == "gridGiaBan")
                {
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
                    DataRow row = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                    if (row == null || row["GARROLIO_SANPHAM_ID"] + "" == "")
                        return;
                    DataRow[] newRow = dtSanPham.Select("ID=" + row["GARROLIO_SANPHAM_ID"]);
                    if (newRow.Length > 0)
                    {
                        // If the line's unit is the product's own unit, the price is GIABAN;
                        // otherwise it is GIABAN divided by the product's HESO. For example,
                        // 120000 and 12 give 10000, a missing value gives 0, and a HESO of 0
                        // throws an exception that the catch logs.
                        if (row["DONVITINH"] + "" == newRow[0]["DONVITINH"] + "")
                        {
                            row["DONGIA"] = newRow[0]["GIABAN"];
                        }
                        else
                        {
                            row["DONGIA"] = (newRow[0]["GIABAN"] + "" != "" && newRow[0]["HESO"] + "" != "") ? Convert.ToDecimal(newRow[0]["GIABAN"]) / Convert.ToDecimal(newRow[0]["HESO"]) : 0;
                        }
                        if (row["SOLUONG"] + "" != "" && row["DONGIA"] + "" != "")
                        {
                            row["THANHTIEN"] = Convert.ToDecimal(row["SOLUONG"]) * Convert.ToDecimal(row["DONGIA"]);
                        }
                        // The line's HESO is 1 for the product's own unit and otherwise the
                        // product's HESO.
                        row["HESO"] = (row["DONVITINH"] + "" == newRow[0]["DONVITINH"] + "" ? 1 : newRow[0]["HESO"]);
                        TinhThue();
                    }
                }
                else if (e.Column.Name == "soluong" || e.Column.Name == "masanpham")
                {
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
                    DataRow row = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                    if (row == null)
                        return;
                    // Empty quantity or price values become 0, so the product below is always
                    // computed.
                    if (row["SOLUONG"] + "" == "") row["SOLUONG"] = 0;
                    if (row["DONGIA"] + "" == "") row["DONGIA"] = 0;
                    if (row["SOLUONG"] + "" != "" && row["DONGIA"] + "" != "")
                    {
                        row["THANHTIEN"] = Convert.ToDecimal(row["SOLUONG"]) * Convert.ToDecimal(row["DONGIA"]);
                        TinhThue();
                    }
                }

            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
        /// <summary>
        /// Sums the non-deleted lines that have a product: the amount, the tax as
        /// THANHTIEN×THUE/100 and the fee as THANHTIEN×PHI/100, and writes the tax and fee onto
        /// each line too. The payable total is amount + tax − fee, so a line of 200000 with THUE 10
        /// and PHI 5 gives 20000, 10000 and 210000. An exception in the loop leaves the editors
        /// unchanged.
        /// </summary>
        void TinhThue()
        {
            try
            {
                if (gridControl_dm.DataSource == null) return;
                gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
                DataTable dt = (DataTable)gridControl_dm.DataSource;
                decimal thanhtien = 0;
                decimal thue = 0;
                decimal phi = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Deleted rows must be skipped, because reading their fields throws.
                    if (dt.Rows[i].RowState == DataRowState.Deleted)
                        continue;
                    if (dt.Rows[i]["GARROLIO_SANPHAM_ID"] + "" == "") continue;
                    decimal tien = (dt.Rows[i]["THANHTIEN"] + "" != "" ? Convert.ToDecimal(dt.Rows[i]["THANHTIEN"]) : 0);
                    thanhtien += tien;
                    decimal t = (dt.Rows[i]["THUE"] + "" != "" ? Convert.ToDecimal(dt.Rows[i]["THUE"]) : 0);
                    thue += tien * t / 100;

                    decimal p = (dt.Rows[i]["PHI"] + "" != "" ? Convert.ToDecimal(dt.Rows[i]["PHI"]) : 0);
                    phi += tien * p / 100;

                    dt.Rows[i]["THANHTIENTHUE"] = tien * t / 100;
                    dt.Rows[i]["THANHTIENPHI"] = tien * p / 100;
                }
                spinEdit_tienhang.Value = thanhtien;
                spinEdit_tienvat.Value = thue;
                spinEdit_tienchietkhau.Value = phi;
                spinEdit_tienthanhtoan.EditValue = thanhtien + thue - phi;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Builds the unit list for the focused line's product from a string made of its DONVITINH,
        /// plus ";HESO&lt;&gt;" and DINHMUC when DINHMUC is set. It lists the units whose
        /// DMDINHMUCDONVI rows have a DINHMUCCAP1 contained in that string; a line with no product
        /// keeps the old list, and an unknown product clears it.
        /// </summary>
        private void repositoryItemPopupContainerEdit_donvitinh_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                DataRow row = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                if (row != null)
                {
                    if (row == null || row["GARROLIO_SANPHAM_ID"] + "" == "")
                        return;
                    DataRow[] newRow = dtSanPham.Select("ID=" + row["GARROLIO_SANPHAM_ID"]);
                    if (newRow.Length > 0)
                    {
                        string dinhmuc = newRow[0]["DONVITINH"] + (newRow[0]["DINHMUC"] + "" != "" ? (";HESO<>" + newRow[0]["DINHMUC"]) : "");
                        DataTable dt = db.getDataTable("select ID,TENDONVITINH,HESO from [DMDONVITINH] where ID in (select DONVITINH from DMDINHMUCDONVI where ('" + dinhmuc.Replace("'", "''") + "' like '%'+DINHMUCCAP1+'%'))");

                        listBoxControl_donvitinh.DataSource = dt;
                    }
                    else
                        listBoxControl_donvitinh.DataSource = null;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Writes the chosen unit's ID and text into the focused line, commits it, and reprices the
        /// line the same way the "gridGiaBan" cell change does.
        /// </summary>
        private void listBoxControl_donvitinh_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataRow row = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                if (row != null)
                {
                    row["DONVITINH"] = listBoxControl_donvitinh.GetItemValue(listBoxControl_donvitinh.SelectedIndex);
                    row["TENDONVITINH"] = listBoxControl_donvitinh.GetItemText(listBoxControl_donvitinh.SelectedIndex);
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
                    DataRow curRow = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                    if (curRow == null || curRow["GARROLIO_SANPHAM_ID"] + "" == "")
                        return;
                    DataRow[] newRow = dtSanPham.Select("ID=" + curRow["GARROLIO_SANPHAM_ID"]);
                    if (newRow.Length > 0)
                    {
                        if (curRow["DONVITINH"] + "" == newRow[0]["DONVITINH"] + "")
                        {
                            curRow["DONGIA"] = newRow[0]["GIABAN"];
                        }
                        else
                        {
                            curRow["DONGIA"] = (newRow[0]["GIABAN"] + "" != "" && newRow[0]["HESO"] + "" != "") ? Convert.ToDecimal(newRow[0]["GIABAN"]) / Convert.ToDecimal(newRow[0]["HESO"]) : 0;
                        }
                        if (curRow["SOLUONG"] + "" != "" && curRow["DONGIA"] + "" != "")
                        {
                            curRow["THANHTIEN"] = Convert.ToDecimal(curRow["SOLUONG"]) * Convert.ToDecimal(curRow["DONGIA"]);
                        }
                        curRow["HESO"] = (curRow["DONVITINH"] + "" == newRow[0]["DONVITINH"] + "" ? 1 : newRow[0]["HESO"]);
                        TinhThue();
                    }
                }
                // Closes the popup editor after a pick, whether or not the line was repriced.
                gridControl_dm.FocusedView.HideEditor();
                gridControl_dm.Focus();
            }
            catch
            {
            }
        }

        
        #endregion

    }
}
