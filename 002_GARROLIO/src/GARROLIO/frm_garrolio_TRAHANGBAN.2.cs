/*
 * Validates a slip form's header fields and saves the header row, its grid detail rows and, for
 * two payment-method values, a linked second record. save owns the flow. It shows the wait dialog
 * held in wd and calls check. It then fetches one row per record, fills it from the editors and
 * writes only changed rows back. The mode flags _is_add and _is_edit, together with the Tag of
 * textEdit_sophieu, decide whether a new slip number is made. The two save buttons and the
 * Ctrl+N/Ctrl+S shortcuts share save and differ only in whether the form is then cleared or
 * reloaded.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DataAccess;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors.Controls;
using System.Data.OleDb;
using DevExpress.XtraGrid.Columns;
using System.Linq;
using log4net;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;


namespace GARROLIO
{
    public partial class frm_garrolio_TRAHANGBAN : frmGlobal
    {
        #region check
        /// <summary>
        /// Returns false at the first empty required field, in a fixed order: date, employee,
        /// warehouse, customer, then the cash field when the payment method needs it. Before the
        /// message it closes any wait dialog and moves focus to the offending editor. Appending ""
        /// turns a null EditValue into "", so null and empty text fail alike.
        /// </summary>
        private bool check()
        {
            // Commits a cell still being edited in the detail grid, so its value is in the bound
            // table before anything is saved.
            gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
            
            if (dateEdit_ngay.EditValue+"" == "")
            {
                if (wd != null)
                    wd.Dispose();
                dateEdit_ngay.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show(tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(40380), tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(24396), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (lookUpEdit_nhanvien.EditValue + "" == "")
            {
                if (wd != null)
                    wd.Dispose();
                lookUpEdit_nhanvien.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show(tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(40438), tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(24396), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (lookUpEdit_kho.EditValue+"" == "")
            {
                if (wd != null)
                    wd.Dispose();
                lookUpEdit_kho.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show(tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(40494), tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(24396), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (gridLookUpEdit_khachhang.EditValue + "" == "")
            {
                if (wd != null)
                    wd.Dispose();
                gridLookUpEdit_khachhang.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show(tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(256408), tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(24396), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The cash editor is required only when lookUpEdit_tt holds one of these two looked-up
            // values. save tests the same pair to decide whether the linked second record is
            // written.
            if ("" + lookUpEdit_tt.EditValue == tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(132504) || "" + lookUpEdit_tt.EditValue == tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(132514))
            {
                if (lookUpEdit_tienmat.EditValue + "" == "")
                {
                    if (wd != null)
                        wd.Dispose();
                    lookUpEdit_tienmat.Focus();
                    DevExpress.XtraEditors.XtraMessageBox.Show(tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(133008), tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(24396), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            
            return true;
        }
        #endregion
        #region save
        /// <summary>
        /// Returns true only when every write finished. It returns false when the form is
        /// read-only, or the mode does not fit the Tag. Add mode needs an empty Tag and edit mode
        /// needs a filled one. It also returns false when validation fails, a query returns no
        /// rows, or any exception is thrown; exceptions are logged and not rethrown. The finally
        /// block closes the wait dialog on every path.
        /// </summary>
        private bool save()
        {
            if (this.isReadOnly)
                return false;
            if (!(_is_add && this.textEdit_sophieu.Tag + "" == "" || _is_edit && this.textEdit_sophieu.Tag + "" != ""))
                return false;

            if (wd != null)
                wd.Dispose();
            wd = new DevExpress.Utils.WaitDialogForm(tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(96), tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(136));
            // Drops TopMost so the wait dialog and any error box from check are not hidden behind
            // this form.
            this.TopMost = false;

            try
            {
                if (!check())
                    return false;
                // TinhThue runs before the row is filled, so the values read from the spin editors
                // below are the ones it leaves.
                TinhThue();
                string sql = "";
                // A filled Tag means an existing slip is reloaded by that key. Otherwise
                // clsSP.createPhieuHang builds a new number from 212 and the slip date, and the
                // number is also shown in textEdit_sophieu.
                if (this.textEdit_sophieu.Tag + "" != "")
                    sql = tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(39150) + this.textEdit_sophieu.Tag;
                else
                {
                    string sp = clsSP.createPhieuHang(212, this.dateEdit_ngay.DateTime);
                    sql = tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(40600) + sp + tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(25090);
                    this.textEdit_sophieu.Text = sp;
                }
                DataTable dt = db.getDataTable(sql);
                if (dt == null || dt.Rows.Count == 0)
                    return false;
                DataRow row = dt.Rows[0];
                row[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(17334)] = this.dateEdit_ngay.DateTime;
                row[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(39252)] = this.lookUpEdit_nhanvien.EditValue;
                row[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(18902)] = this.lookUpEdit_kho.EditValue;
                // check has already rejected an empty customer, so the DBNull branch only applies
                // if the value becomes empty in between.
                row[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(47542)] = this.gridLookUpEdit_khachhang.EditValue + "" != "" ? this.gridLookUpEdit_khachhang.EditValue : DBNull.Value;
                row[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(40728)] = this.lookUpEdit_tt.EditValue;
                // The cash field is stored only for the two payment values tested in check; any
                // other method writes DBNull.
                row[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(49300)] = "" + this.lookUpEdit_tt.EditValue == tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(132504) || "" + this.lookUpEdit_tt.EditValue == tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(132514) ? this.lookUpEdit_tienmat.EditValue : DBNull.Value;

                row[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(18150)] = this.spinEdit_tienhang.EditValue;
                row[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(29476)] = this.spinEdit_tienvat.EditValue;
                row[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(29496)] = this.spinEdit_tienchietkhau.EditValue;
                row[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(29528)] = this.spinEdit_tienthanhtoan.EditValue;
                row[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(31496)] = this.memoEdit_mota.Text;
                row[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(40694)] = tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(292446);
                // Stored as a boolean that is true only when the second entry of
                // comboBoxEdit_tinhCK is selected.
                row[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(34660)] = this.comboBoxEdit_tinhCK.SelectedIndex == 1;

                // GetChanges returns null when nothing differs from the loaded row, so
                // UpdateDataset is skipped rather than given a null table.
                DataTable dtTemp = dt.GetChanges();
                if (dtTemp != null)
                    db.UpdateDataset(ref dtTemp, sql);

                DataTable dtDetails = (DataTable)gridControl_dm.DataSource;

                if (dtDetails != null)
                {

                    // Walks backwards because Delete on an Added row removes it from Rows, which
                    // would shift the indexes of later rows in a forward loop. Added or modified
                    // rows with an empty first tested column are dropped. Rows whose link column
                    // is empty get the header row's value of that column.
                    for (int i = dtDetails.Rows.Count - 1; i >= 0; i--)
                        if (dtDetails.Rows[i].RowState == DataRowState.Added || dtDetails.Rows[i].RowState == DataRowState.Modified)
                        {
                            if (dtDetails.Rows[i][tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(16996)] + "" == "")
                                dtDetails.Rows[i].Delete();
                            else if (dtDetails.Rows[i][tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(31180)] + "" == "")
                                dtDetails.Rows[i][tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(31180)] = row[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(31180)];
                        }
                }

                // Only added, modified or deleted detail rows are sent, so unchanged lines cause
                // no writes.
                dtTemp = dtDetails.GetChanges();
                if (dtTemp != null)
                    db.UpdateDataset(ref dtTemp, tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(40756));
                // The payment record uses the same pattern as the header. Its key comes from
                // textEdit_sophieu_thu.Tag, and a new number comes from
                // clsSP.createPhieuThuChi(231, date). It is tied to the header by copying the
                // header row's link column.
                if ("" + this.lookUpEdit_tt.EditValue == tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(132504) || "" + this.lookUpEdit_tt.EditValue == tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(132514))
                {
                    if (this.textEdit_sophieu_thu.Tag + "" != "")
                        sql = tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(49468) + this.textEdit_sophieu_thu.Tag;
                    else
                    {
                        string sp = clsSP.createPhieuThuChi(231, this.dateEdit_ngay.DateTime);
                        sql = tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(49578) + sp + tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(25090);
                        this.textEdit_sophieu_thu.Text = sp;
                    }
                    DataTable dtChi = db.getDataTable(sql);
                    if (dtChi == null || dtChi.Rows.Count == 0)
                        return false;
                    DataRow rowChi = dtChi.Rows[0];
                    rowChi[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(31180)] = row[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(31180)];
                    // An empty spin editor is written as 0 rather than null.
                    rowChi[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(18150)] = this.spinEdit_sotien_tt.EditValue + "" == "" ? 0 : this.spinEdit_sotien_tt.EditValue;
                    rowChi[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(17334)] = this.dateEdit_ngay.DateTime;
                    rowChi[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(39252)] = this.lookUpEdit_nhanvien.EditValue;
                    rowChi[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(47542)] = this.gridLookUpEdit_khachhang.EditValue + "" != "" ? this.gridLookUpEdit_khachhang.EditValue : DBNull.Value;
                    rowChi[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(132642)] = this.textEdit_nguoinhan.Text;
                    rowChi[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(31496)] = this.memoEdit_lydo_chi.Text;
                    rowChi[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(132676)] = this.textEdit_chungtu_chi.Text;
                    rowChi[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(49300)] = "" + this.lookUpEdit_tt.EditValue == tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(132504) || "" + this.lookUpEdit_tt.EditValue == tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(132514) ? this.lookUpEdit_tienmat.EditValue : DBNull.Value;

                    dtTemp = dtChi.GetChanges();
                    if (dtTemp != null)
                        db.UpdateDataset(ref dtTemp, sql);
                }
                else
                {
                    // For any other payment method, a previously saved linked record, identified
                    // by its Tag, gets the statement built from another looked-up string. Nothing
                    // runs when no such record exists.
                    if (this.textEdit_sophieu_thu.Tag + "" != "")
                        db.executeNonQuery(tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(133142) + this.textEdit_sophieu_thu.Tag, false);
                }

                // type and ID keep the slip number and header key after a successful save.
                // LogHistory picks its prefix by whether the Tag was empty, that is, whether this
                // was a new slip.
                type = this.textEdit_sophieu.Text;
                ID = row[tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(31180)];
                globalFunction.LogHistory((this.textEdit_sophieu.Tag + "" == "" ? tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(40842) : tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(40830)) + this.textEdit_sophieu.Text);
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
            finally
            {
                if (wd != null)
                    wd.Dispose();
            }
        }
        #endregion

        #region btnThoat_Click
        private void btnThoat_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region btnLuuMoi_Click
        /// <summary>
        /// On success the changed flag and OnDataChange tell listeners that data moved, and clear()
        /// readies the form for the next slip.
        /// </summary>
        private void btnLuuMoi_Click(object sender, EventArgs e)
        {
            // In edit mode Ctrl+N and the button do nothing. In add mode the slip is saved,
            // then the form is cleared.
            if (!_is_add)
                return;
            if (save())
            {
                changed = true;
                OnDataChange(null);
                clear();
            }

        }
        #endregion

        #region btnLuuThoat_Click
        private void btnLuuThoat_Click(object sender, EventArgs e)
        {
            // Unlike the save-and-new path, this runs in either mode. The form stays open and
            // loadData is called after a successful save instead of clear.
            if (!_is_add && !_is_edit)
                return;
            if (save())
            {
                changed = true;
                OnDataChange(null);
                loadData();
            }
        }
        #endregion

        #region frm_hr_DANTOC_KeyDown
        /// <summary>
        /// Keyboard shortcuts: Ctrl+N and Ctrl+S map to the two save handlers, Alt+F4 closes and F5
        /// reloads. F3, F8, Tab and F9 change the detail grid and are ignored when the form is
        /// read-only.
        /// </summary>
        private void frm_hr_DANTOC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.N)
                btnLuuMoi_Click(sender, e);
            else if (e.Control && e.KeyCode == Keys.S)
                btnLuuThoat_Click(sender, e);
            else if (e.Alt && e.KeyCode == Keys.F4)
                Close();
            else if (e.KeyCode == Keys.F5)
            {
                loadData();
            }
            else if (e.KeyCode == Keys.F3)
            {
                if (isReadOnly)
                    return;
                gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.Append);
                gridControl_dm.Focus();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (isReadOnly)
                    return;
                // Only rows with a non-negative handle are deleted. Grid group rows and the
                // new-item row use negative handles in the grid library. After the delete,
                // TinhThue runs again on the remaining rows.
                if (gridView_dm.FocusedRowHandle >= 0)
                    gridView_dm.DeleteRow(gridView_dm.FocusedRowHandle);
                gridControl_dm.Focus();
                TinhThue();
            }
            else if (e.KeyCode == Keys.Tab)
            {
                if (isReadOnly)
                    return;
                // Tab appends a new detail row only when focus is on the last row and on the
                // column whose visible index is one less than the column count. On any other cell
                // Tab is left to the grid.
                int col = gridView_dm.GetViewInfo().ColumnsInfo.ColumnsCount;
                if (gridView_dm.FocusedRowHandle == gridView_dm.RowCount - 1 && gridView_dm.FocusedColumn.VisibleIndex == col - 1)
                {
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.Append);
                    gridControl_dm.Focus();
                }
            }
            else if (e.KeyCode == Keys.F9)
            {
                if (isReadOnly)
                    return;
                // F9 hands over to sudungmavach.
                sudungmavach();
            }
        }
        #endregion

        #region gridLookUpEdit_khachhang_ButtonClick
        private void gridLookUpEdit_khachhang_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the editor button whose Tag matches the looked-up string reacts. It opens
            // frm_garrolio_KHACHHANG modally. If that form reports a change, the lookup's data
            // source is reloaded so the dropdown shows the current list.
            if ("" + e.Button.Tag == tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(40892))
            {
                GARROLIO.frm_garrolio_KHACHHANG frm = new GARROLIO.frm_garrolio_KHACHHANG();
                frm.ShowDialog();
                if (frm.changed)
                {
                    gridLookUpEdit_khachhang.Properties.DataSource = db.getDataTable(tEmJcLITC8aeWAqhPA.GOZuFrNRq1XKEntOOO.RKjsGMCY9(292514));
                }
            }
        }
        #endregion
    }
}
