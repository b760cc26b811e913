/*
 * Saves a header record and its grid lines through the db helper, writes or clears a second linked
 * record depending on the payment lookup, and keeps the form's totals in step with the grid. The
 * button handlers and keyboard shortcuts all lead into save(), then call OnDataChange and either
 * clear() or loadData(). save() checks the mode, calls check(), refreshes totals with TinhThue,
 * loads or creates the header row by SQL, copies editor values into it, and pushes the changes. It
 * then stamps the grid lines with the header's key and pushes them. gridView_dm_CellValueChanged
 * fills line values from dtSanPham, and TinhThue sums the lines into the spin edits before calling
 * tinhthanhtoan.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Columns;

using StringTable = tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO;

namespace GARROLIO
{
    public partial class frm_garrolio_MUAHANG : GARROLIO.frmGlobal
    {
        /// <summary>
        /// Returns true only after the header, the grid lines and the linked record step have all
        /// run. It returns false when the form is read-only, when the mode and Tag don't agree,
        /// when check() fails, when a row can't be loaded, or when any exception is thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Boolean save()
        {
            if (isReadOnly) return false;
            // Add mode needs an empty Tag on textEdit_sophieu, which means no stored header yet.
            // Edit mode needs a non-empty Tag. Any other combination stops here, before a wait
            // dialog or any database work.
            if ((_is_add && ((Control)textEdit_sophieu).Tag + "" == "") || (_is_edit && ((Control)textEdit_sophieu).Tag + "" != ""))
            {
            }
            else return false;

            // Any earlier wait dialog is disposed before a new one is created, and the finally
            // block disposes it again on every exit path.
            if (wd != null) wd.Dispose();
            wd = new DevExpress.Utils.WaitDialogForm(StringTable.RKjsGMCY9(96), StringTable.RKjsGMCY9(136));
            base.TopMost = false;

            try
            {
                // check() runs inside the try, so returning false still goes through finally and
                // closes the wait dialog.
                if (!check())
                    return false;
                // Totals are recomputed before the spin edit values are copied into the header
                // row. Without this, the saved totals could lag behind the last grid edit.
                TinhThue();
                String sql = "";
                // For a stored header, the Tag value is appended to the SQL text. For a new one,
                // clsSP.createPhieuHang builds a number from 210 and the chosen date. That number
                // is placed between two strings in the SQL and also shown in textEdit_sophieu.
                if (((Control)textEdit_sophieu).Tag + "" != "")
                    sql = StringTable.RKjsGMCY9(39150) + ((Control)textEdit_sophieu).Tag;
                else
                {
                    
                    string so_phieu = clsSP.createPhieuHang(210, dateEdit_ngay.DateTime);
                    sql = StringTable.RKjsGMCY9(40600) + so_phieu + StringTable.RKjsGMCY9(25090);
                    ((Control)textEdit_sophieu).Text = so_phieu;
                 
                    
                }
                DataTable table = db.getDataTable(sql);
                // If no row comes back, nothing has been written yet and the save stops.
                if (table == null || table.Rows.Count == 0)
                    return false;

                DataRow row = table.Rows[0];
                row[StringTable.RKjsGMCY9(17334)] = dateEdit_ngay.DateTime;
                row[StringTable.RKjsGMCY9(39252)] = ((DevExpress.XtraEditors.BaseEdit)lookUpEdit_nhanvien).EditValue;               
                row[StringTable.RKjsGMCY9(18902)] = ((DevExpress.XtraEditors.BaseEdit)lookUpEdit_kho).EditValue;
                // EditValue + "" is "" for both null and empty values, so a blank supplier lookup
                // is stored as DBNull rather than an empty value.
                row[StringTable.RKjsGMCY9(39280)] = ((DevExpress.XtraEditors.BaseEdit)gridLookUpEdit_nhacc).EditValue + "" != "" ? ((DevExpress.XtraEditors.BaseEdit)gridLookUpEdit_nhacc).EditValue : DBNull.Value;
                row[StringTable.RKjsGMCY9(40728)] = ((DevExpress.XtraEditors.BaseEdit)lookUpEdit_tt).EditValue;
                // lookUpEdit_tienmat's value is kept only when the lookUpEdit_tt text equals one
                // of two table strings; otherwise DBNull is stored. The same two-string test also
                // decides the linked-record branch below.
                row[StringTable.RKjsGMCY9(49300)] = (((DevExpress.XtraEditors.BaseEdit)lookUpEdit_tt).EditValue + "" == StringTable.RKjsGMCY9(132504) || ((DevExpress.XtraEditors.BaseEdit)lookUpEdit_tt).EditValue + "" == StringTable.RKjsGMCY9(132514)) ? ((DevExpress.XtraEditors.BaseEdit)lookUpEdit_tienmat).EditValue : DBNull.Value;
                row[StringTable.RKjsGMCY9(18150)] = ((DevExpress.XtraEditors.BaseEdit)spinEdit_tienhang).EditValue;
                row[StringTable.RKjsGMCY9(29476)] = ((DevExpress.XtraEditors.BaseEdit)spinEdit_tienvat).EditValue;
                row[StringTable.RKjsGMCY9(29496)] = ((DevExpress.XtraEditors.BaseEdit)spinEdit_tienchietkhau).EditValue;
                row[StringTable.RKjsGMCY9(29528)] = ((DevExpress.XtraEditors.BaseEdit)spinEdit_tienthanhtoan).EditValue;
                row[StringTable.RKjsGMCY9(31496)] = ((Control)memoEdit_mota).Text;
                row[StringTable.RKjsGMCY9(40694)] = StringTable.RKjsGMCY9(133086);
                // Only SelectedIndex 1 stores true. Index 0, any other index and -1 (nothing
                // selected) all store false.
                row[StringTable.RKjsGMCY9(34660)] = comboBoxEdit_tinhCK.SelectedIndex == 1 ? true : false;
                // GetChanges returns null when no column actually changed, so UpdateDataset is
                // skipped then. Otherwise it receives the same SQL text that loaded the row.
                DataTable t = table.GetChanges();
                if (t != null)
                    db.UpdateDataset(ref t, sql);

                DataTable table1 = (DataTable)gridControl_dm.DataSource;
                if (table1 != null)
                {
                    // The loop walks backwards because Delete on an Added row removes it from Rows
                    // at once. A forward loop would then skip the row that slid into its index.
                    for (int i = table1.Rows.Count - 1; i >= 0; i--)
                    {
                        if ((table1.Rows[i].RowState == DataRowState.Added) || (table1.Rows[i].RowState == DataRowState.Modified))
                        {
                            // An added or edited line whose key column is empty is dropped.
                            // Otherwise, a line whose header-key column is empty takes its value
                            // from the header row, which links new lines to the header.
                            if (table1.Rows[i][StringTable.RKjsGMCY9(16996)] + "" == "")
                            {
                                table1.Rows[i].Delete();
                            }
                            else if ((table1.Rows[i][StringTable.RKjsGMCY9(31180)] + "") == "")
                                table1.Rows[i][StringTable.RKjsGMCY9(31180)] = row[StringTable.RKjsGMCY9(31180)];
                        }
                    }
                }

                // Line changes are pushed only after the header update, using a separate SQL
                // string.
                t = table1.GetChanges();
                if (t != null)
                    db.UpdateDataset(ref t, StringTable.RKjsGMCY9(40756));
                
                if ((((DevExpress.XtraEditors.BaseEdit)lookUpEdit_tt).EditValue + "" == StringTable.RKjsGMCY9(132504) || ((DevExpress.XtraEditors.BaseEdit)lookUpEdit_tt).EditValue + "" == StringTable.RKjsGMCY9(132514)))
                {
                    // The linked record follows the same load-or-create pattern as the header. An
                    // existing record is found by textEdit_sophieu_chi's Tag. A new one gets its
                    // number from clsSP.createPhieuThuChi with 231 and the date, and that number
                    // is shown in textEdit_sophieu_chi.
                    if (((Control)textEdit_sophieu_chi).Tag + "" != "")
                        sql = StringTable.RKjsGMCY9(49468) + ((Control)textEdit_sophieu_chi).Tag;
                    else
                    {

                        string so_phieu = clsSP.createPhieuThuChi(231, dateEdit_ngay.DateTime);
                        sql = StringTable.RKjsGMCY9(49578) + so_phieu + StringTable.RKjsGMCY9(25090);
                        ((Control)textEdit_sophieu_chi).Text = so_phieu;
                    }
                    DataTable dtThuchi = db.getDataTable(sql);
                    // Returning false here leaves the header and lines that were already pushed in
                    // place.
                    if (dtThuchi == null || dtThuchi.Rows.Count == 0)
                        return false;

                    DataRow rowThuchi = dtThuchi.Rows[0];
                    rowThuchi[StringTable.RKjsGMCY9(31180)] = row[StringTable.RKjsGMCY9(31180)];
                    // A blank spinEdit_sotien_tt is stored as 0, not DBNull.
                    rowThuchi[StringTable.RKjsGMCY9(18150)] = ((DevExpress.XtraEditors.BaseEdit)spinEdit_sotien_tt).EditValue + "" == "" ? 0 : ((DevExpress.XtraEditors.BaseEdit)spinEdit_sotien_tt).EditValue;
                    rowThuchi[StringTable.RKjsGMCY9(17334)] = dateEdit_ngay.DateTime;
                    rowThuchi[StringTable.RKjsGMCY9(39252)] = ((DevExpress.XtraEditors.BaseEdit)lookUpEdit_nhanvien).EditValue;
                    rowThuchi[StringTable.RKjsGMCY9(39280)] = (((DevExpress.XtraEditors.BaseEdit)gridLookUpEdit_nhacc).EditValue + "" != "") ? ((DevExpress.XtraEditors.BaseEdit)gridLookUpEdit_nhacc).EditValue : DBNull.Value;
                    rowThuchi[StringTable.RKjsGMCY9(132642)] = ((Control)textEdit_nguoinhan).Text;
                    rowThuchi[StringTable.RKjsGMCY9(31496)] = ((Control)memoEdit_lydo_chi).Text;
                    rowThuchi[StringTable.RKjsGMCY9(132676)] = ((Control)textEdit_chungtu_chi).Text;
                    // This test is the same one that chose this branch, so lookUpEdit_tienmat's
                    // value is the one stored here.
                    rowThuchi[StringTable.RKjsGMCY9(49300)] = ((((DevExpress.XtraEditors.BaseEdit)lookUpEdit_tt).EditValue + "" == StringTable.RKjsGMCY9(132504) || ((DevExpress.XtraEditors.BaseEdit)lookUpEdit_tt).EditValue + "" == StringTable.RKjsGMCY9(132514))) ? ((DevExpress.XtraEditors.BaseEdit)lookUpEdit_tienmat).EditValue : DBNull.Value;
                    t = dtThuchi.GetChanges();
                    if (t != null)
                        db.UpdateDataset(ref t, sql);
                }
                else
                {
                    // When the payment value matches neither string, a stored linked record
                    // (non-empty Tag) gets a single statement built from its key. With an empty
                    // Tag nothing is run.
                    if (((Control)textEdit_sophieu_chi).Tag + "" != "")
                        db.executeNonQuery(StringTable.RKjsGMCY9(133142) + ((Control)textEdit_sophieu_chi).Tag, false);
                }

                // type and ID carry the displayed number and the header key out of the form for
                // code that reads them after a save.
                type = ((Control)textEdit_sophieu).Text;
                ID = row[StringTable.RKjsGMCY9(31180)];
                // The log text starts with one string when the header Tag was empty and another
                // when it was set, followed by the number.
                globalFunction.LogHistory((((Control)textEdit_sophieu).Tag + "" == "" ? StringTable.RKjsGMCY9(40842) : StringTable.RKjsGMCY9(40830)) + ((Control)textEdit_sophieu).Text);
                return true;
            }
            catch(Exception ex)
            {
                // Exceptions are logged and turn into false. Rows already pushed before the
                // failure stay written.
                logger.Error(ex);
                return false;
            }
            finally
            {
                if (wd != null) wd.Dispose();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnThoat_Click(Object sender, EventArgs e)
        {
            Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnLuuMoi_Click(Object sender, EventArgs e)
        {
            // Only works in add mode; the receipt is saved, then the form is reset for a new entry.
            if (!_is_add) return;
            if (save())
            {
                // The changed flag and OnDataChange tell listeners the data moved; clear() then
                // empties the form.
                changed = true;
                OnDataChange(null);
                clear();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnLuuThoat_Click(Object sender, EventArgs e)
        {
            // Works in add or edit mode. A successful save reloads the form through loadData
            // instead of clearing it.
            if (!_is_add && !_is_edit) return;
            if (save())
            {
                changed = true;
                OnDataChange(null);
                loadData();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frm_hr_DANTOC_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Ctrl+N and Ctrl+S reuse the button handlers, including their mode checks. F5
            // reloads, and Alt+F4 closes.
            if (e.Control && e.KeyCode == Keys.N) btnLuuMoi_Click(sender, e);
            else if (e.Control && e.KeyCode == Keys.S) btnLuuThoat_Click(sender, e);
            else if (e.Alt && e.KeyCode == Keys.F4) Close();
            else if (e.KeyCode == Keys.F5)
            {
                loadData();
            }
            else if (e.KeyCode == Keys.F3)
            {
                if (isReadOnly) return;
                // F3 appends a grid line through the embedded navigator and moves focus to the
                // grid so typing goes into the new line.
                gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.Append);
                gridControl_dm.Focus();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (isReadOnly) return;
                // Only non-negative handles are deleted, because DevExpress uses negative handles
                // for group and new-item rows. Totals are recomputed afterwards.
                if(gridView_dm.FocusedRowHandle >= 0) gridView_dm.DeleteRow(gridView_dm.FocusedRowHandle);
                gridControl_dm.Focus();
                TinhThue();
            }
            else if (e.KeyCode == Keys.Tab)
            {
                if (isReadOnly) return;
                // With 6 visible columns, col_count is 6. Pressing Tab on the last row at
                // VisibleIndex 5 appends a line, so tabbing extends the grid.
                Int32 col_count = ((DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo)((DevExpress.XtraGrid.Views.Base.BaseView)gridView_dm).GetViewInfo()).ColumnsInfo.ColumnsCount;

                if (gridView_dm.FocusedRowHandle == gridView_dm.RowCount - 1 && gridView_dm.FocusedColumn.VisibleIndex == (col_count - 1))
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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void gridLookUpEdit_nhacc_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The button is recognised by its Tag. The supplier data source is reloaded only when
            // the dialog reports a change.
            if (e.Button.Tag + "" == StringTable.RKjsGMCY9(40892))
            {
                frm_garrolio_NHACC frm = new frm_garrolio_NHACC();
                frm.ShowDialog();
                if (frm.changed)
                {
                    gridLookUpEdit_nhacc.Properties.DataSource = db.getDataTable(StringTable.RKjsGMCY9(40902));
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void gridView_dm_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                DataRow row;
                DataRow[] arrRow;
                // Each branch starts with EndEdit so the value just typed is committed to the
                // DataRow before it is read.
                if (e.Column.Name == StringTable.RKjsGMCY9(41072))
                {
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
                    row = (((DevExpress.XtraGrid.Views.Base.ColumnView)gridView_dm).GetDataRow(((DevExpress.XtraGrid.Views.Base.ColumnView)gridView_dm).FocusedRowHandle));
                    if (row == null || row[StringTable.RKjsGMCY9(16996)] + "" == "") return;
                    // The product lookup appends the line's key to a filter string and uses only
                    // the first matching dtSanPham row.
                    arrRow = dtSanPham.Select(StringTable.RKjsGMCY9(41112) + row[StringTable.RKjsGMCY9(16996)]);

                    if (arrRow.Length > 0)
                    {
                        row[StringTable.RKjsGMCY9(41140)] = arrRow[0][StringTable.RKjsGMCY9(41140)];
                        row[StringTable.RKjsGMCY9(17480)] = arrRow[0][StringTable.RKjsGMCY9(17480)];
                        // A blank count column becomes 1, the price column takes the product's
                        // 41172 value, and the line amount is count × price, e.g. 3 × 12.5 = 37.5.
                        // The factor column is reset to 1, and both percent columns default to 0.
                        row[StringTable.RKjsGMCY9(17562)] = row[StringTable.RKjsGMCY9(17562)] + "" != "" ? row[StringTable.RKjsGMCY9(17562)] : 1;
                        row[StringTable.RKjsGMCY9(29574)] = arrRow[0][StringTable.RKjsGMCY9(41172)];
                        if (row[StringTable.RKjsGMCY9(17562)] + "" != "" && row[StringTable.RKjsGMCY9(29574)] + "" != "")
                        {
                            row[StringTable.RKjsGMCY9(17634)] = Convert.ToDecimal(row[StringTable.RKjsGMCY9(17562)]) * Convert.ToDecimal(row[StringTable.RKjsGMCY9(29574)]);
                        }
                        row[StringTable.RKjsGMCY9(41192)] = 1;
                        row[StringTable.RKjsGMCY9(41222)] = row[StringTable.RKjsGMCY9(41222)] + "" != "" ? row[StringTable.RKjsGMCY9(41222)] : 0;
                        row[StringTable.RKjsGMCY9(41238)] = row[StringTable.RKjsGMCY9(41238)] + "" != "" ? row[StringTable.RKjsGMCY9(41238)] : 0;
                        TinhThue();
                    }
                }
                else if (e.Column.Name == StringTable.RKjsGMCY9(41266))
                {
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
                    row = (((DevExpress.XtraGrid.Views.Base.ColumnView)gridView_dm).GetDataRow(((DevExpress.XtraGrid.Views.Base.ColumnView)gridView_dm).FocusedRowHandle));
                    if (row == null || row[StringTable.RKjsGMCY9(16996)] + "" == "") return;
                    arrRow = dtSanPham.Select(StringTable.RKjsGMCY9(41112) + row[StringTable.RKjsGMCY9(16996)]);

                    if (arrRow.Length > 0)
                    {
                        // When the line's 41140 value equals the product's, the product price and
                        // factor 1 are used. Otherwise price = 41172 / 41192 taken from the
                        // product, e.g. 120 / 12 = 10, and the product's factor is kept. A zero
                        // divisor throws DivideByZeroException, which the outer catch logs.
                        if (row[StringTable.RKjsGMCY9(41140)] + "" == arrRow[0][StringTable.RKjsGMCY9(41140)] + "")
                        {
                            row[StringTable.RKjsGMCY9(29574)] = arrRow[0][StringTable.RKjsGMCY9(41172)];
                        }
                        else
                        {
                            row[StringTable.RKjsGMCY9(29574)] = (arrRow[0][StringTable.RKjsGMCY9(41172)] + "" != "" && arrRow[0][StringTable.RKjsGMCY9(41192)] + "" != "") ? Convert.ToDecimal(arrRow[0][StringTable.RKjsGMCY9(41172)]) / Convert.ToDecimal(arrRow[0][StringTable.RKjsGMCY9(41192)]) : 0;
                        }
                        if (row[StringTable.RKjsGMCY9(17562)] + "" != "" && row[StringTable.RKjsGMCY9(29574)] + "" != "")
                        {
                            row[StringTable.RKjsGMCY9(17634)] = Convert.ToDecimal(row[StringTable.RKjsGMCY9(17562)]) * Convert.ToDecimal(row[StringTable.RKjsGMCY9(29574)]);
                        }
                        row[StringTable.RKjsGMCY9(41192)] = row[StringTable.RKjsGMCY9(41140)] + "" == arrRow[0][StringTable.RKjsGMCY9(41140)] + "" ? 1 : arrRow[0][StringTable.RKjsGMCY9(41192)];
                        TinhThue();
                    }
                }
                else if (e.Column.Name == StringTable.RKjsGMCY9(41310) || e.Column.Name == StringTable.RKjsGMCY9(40854))
                {
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
                    row = (((DevExpress.XtraGrid.Views.Base.ColumnView)gridView_dm).GetDataRow(((DevExpress.XtraGrid.Views.Base.ColumnView)gridView_dm).FocusedRowHandle));
                    if (row == null) return;

                    // Blank count or price becomes 0 first, so the amount is always recomputed
                    // here, e.g. 0 × price = 0.
                    if (row[StringTable.RKjsGMCY9(17562)] + "" == "") row[StringTable.RKjsGMCY9(17562)] = 0;
                    if (row[StringTable.RKjsGMCY9(29574)] + "" == "") row[StringTable.RKjsGMCY9(29574)] = 0;
                    if (row[StringTable.RKjsGMCY9(17562)] + "" != "" && row[StringTable.RKjsGMCY9(29574)] + "" != "")
                    {
                        row[StringTable.RKjsGMCY9(17634)] = Convert.ToDecimal(row[StringTable.RKjsGMCY9(17562)]) * Convert.ToDecimal(row[StringTable.RKjsGMCY9(29574)]);
                        TinhThue();
                    }
                }
                else if (e.Column.Name == StringTable.RKjsGMCY9(43966) || e.Column.Name == StringTable.RKjsGMCY9(44040))
                {
                    // These two columns feed only the totals, so nothing on the line itself is
                    // recalculated.
                    TinhThue();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so an edit never raises out of the grid
                // event.
                frmGlobal.logger.Error(ex);
            }
        }

        /// <summary>
        /// Sums every live line into the amount, percent and discount spin edits, and writes
        /// per-line results back into the grid table. It then calls tinhthanhtoan.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TinhThue()
        {
            try
            {
                if (gridControl_dm.DataSource == null) return;
                gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
                DataTable table = (DataTable)gridControl_dm.DataSource;

                decimal clTong = 0, clThue = 0, clCK = 0;
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // Reading a Deleted row would throw, so those rows are skipped, as are lines
                    // with no key.
                    if (table.Rows[i].RowState == DataRowState.Deleted) continue;
                    if (table.Rows[i][StringTable.RKjsGMCY9(16996)] + "" == "") continue;
                    decimal clThanhTien = (table.Rows[i][StringTable.RKjsGMCY9(17634)] + "") != "" ? Convert.ToDecimal(table.Rows[i][StringTable.RKjsGMCY9(17634)]) : 0;
                    clTong += clThanhTien;
                    decimal clVAT = (table.Rows[i][StringTable.RKjsGMCY9(41222)] + "") != "" ? Convert.ToDecimal(table.Rows[i][StringTable.RKjsGMCY9(41222)]) : 0;
                    // With VATsauCK set, the percent is applied after the line discount. Example:
                    // amount 200, discount 10%, rate 8% gives (200 − 20) × 8 / 100 = 14.4. Without
                    // it the result is 200 × 8 / 100 = 16. The line discount counts only when
                    // SelectedIndex is 0.
                    if (globalSetting.VATsauCK)
                    {
                        decimal clCK1 = (comboBoxEdit_tinhCK.SelectedIndex == 0 && table.Rows[i][StringTable.RKjsGMCY9(41238)] + "" != "") ? Convert.ToDecimal(table.Rows[i][StringTable.RKjsGMCY9(41238)]) : 0;
                        clCK1 = clThanhTien * clCK1 / 100;
                        clThue += (clThanhTien - clCK1) * clVAT / 100;
                        table.Rows[i][StringTable.RKjsGMCY9(41350)] = (clThanhTien - clCK1) * clVAT / 100;
                    }
                    else
                    {
                        clThue += clThanhTien * clVAT / 100;
                        table.Rows[i][StringTable.RKjsGMCY9(41350)] = clThanhTien * clVAT / 100;
                    }
                    // Index 0 uses per-line discount percents and sums them. Any other index
                    // zeroes both per-line discount columns, and the total discount then comes
                    // from spinEdit_tienchietkhau instead.
                    if (comboBoxEdit_tinhCK.SelectedIndex == 0)
                    {
                        decimal clCK1 = (table.Rows[i][StringTable.RKjsGMCY9(41238)] + "") != "" ? Convert.ToDecimal(table.Rows[i][StringTable.RKjsGMCY9(41238)]) : 0;
                        clCK += clThanhTien * clCK1 / 100;
                        table.Rows[i][StringTable.RKjsGMCY9(41370)] = clThanhTien * clCK1 / 100;
                    }
                    else
                    {
                        table.Rows[i][StringTable.RKjsGMCY9(41238)] = 0;
                        table.Rows[i][StringTable.RKjsGMCY9(41370)] = 0;
                    }
                }
                if (comboBoxEdit_tinhCK.SelectedIndex != 0)
                {
                    clCK = spinEdit_tienchietkhau.Value;
                    // A manual discount above the total resets to 0: with a total of 500, an
                    // entered 600 becomes 0.
                    if (clCK > clTong) clCK = spinEdit_tienchietkhau.Value = 0;
                }
                else
                {
                    spinEdit_tienchietkhau.Value = clCK;
                }
                spinEdit_tienhang.Value = clTong;
                spinEdit_tienvat.Value = clThue;
                ((DevExpress.XtraEditors.BaseEdit)spinEdit_tienthanhtoan).EditValue = clTong + clThue - clCK;
                tinhthanhtoan();
            }
            catch
            {
            }
        }

    }
}
