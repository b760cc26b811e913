/*
 * Checks and saves a voucher as a header row in A_PHIEU_XUAT with its lines in garrolio_PNK_ct,
 * and for payment types 131 and 341 also a linked row in A_PHIEU_THU. save() is the entry point:
 * it runs check(), recomputes totals with TinhThue(), writes the header, stamps the header id onto
 * new lines and the cash record, then logs the action. The wait dialog wd is shared: save()
 * creates it, check() closes it before any message box, and save's finally block disposes it. The
 * buttons and keyboard shortcuts route into save(), loadData() and clear(), and the add/edit flags
 * together with textEdit_sophieu.Tag decide whether a save may run.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
namespace GARROLIO
{
    public partial class frm_garrolio_TRAHANGMUA : frmGlobal
    {
        // Column names that check() and save() use: the line's product, quantity and factor, and the
        // product list's key and service flag.
        private const string _mahang = "SANPHAM_ID";
        private const string _ma_hang = "ID";
        private const string _isdichvu = "IS_DICHVU";
        private const string _true = "True";
        private const string _soluong = "SOLUONG";
        private const string _heso_quydoi = "SOLUONGQUYDOI";

        private bool check()
        {
            // Ends any grid cell edit so a value still being typed is committed to the DataTable
            // before its rows are read below.
            this.gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.EndEdit);
            // Prefixing "" turns null into an empty string, so both null and empty fail. Each test
            // closes the wait dialog, focuses the field, shows an error and stops at the first
            // missing value.
            if ("" + dateEdit_ngay.EditValue == "")
            {
                if (wd != null) wd.Dispose();
                dateEdit_ngay.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show("Chưa nhập ngày lập", "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            else if ("" + lookUpEdit_nhanvien.EditValue == "")
            {
                if (wd != null) wd.Dispose();
                lookUpEdit_nhanvien.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show("Chưa chọn người nhập hàng", "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            else if ("" + lookUpEdit_kho.EditValue == "")
            {
                if (wd != null) wd.Dispose();
                lookUpEdit_kho.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show("Chưa chọn kho nhập", "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            else if ("" + gridLookUpEdit_nhacc.EditValue == "")
            {
                if (wd != null) wd.Dispose();
                gridLookUpEdit_nhacc.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show("Chưa chọn khách cung cấp", "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            else if (("" + lookUpEdit_tt.EditValue == "131" || "" + lookUpEdit_tt.EditValue == "341") && "" + lookUpEdit_tienmat.EditValue == "")
            {
                // A money source is required only for payment types 131 and 341, the same types
                // for which save() stores TIEN_MAT_ID and writes a cash record.
                if (wd != null) wd.Dispose();
                lookUpEdit_tienmat.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show("Chưa chọn nguồn tiền", "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            DataTable dt = (DataTable)gridControl_dm.DataSource;
            // The stock check runs only when isCanhbaosl is set, and only for new or changed rows.
            // Unchanged and deleted rows are skipped.
            if (dt != null && this.isCanhbaosl)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                    if (dt.Rows[i].RowState == DataRowState.Added || dt.Rows[i].RowState == DataRowState.Modified)
                    {
                        object ma_hang = dt.Rows[i][_mahang];

                        // Rows with no product are ignored here; save() deletes them before
                        // writing.
                        if ("" + ma_hang == "")
                            continue;

                        DataRow[] rows1 = dtSanPham.Select(_ma_hang + " = " + ma_hang);
                        // Service products, marked IS_DICHVU "True" in dtSanPham, are not
                        // stock-checked.
                        if (rows1.Length > 0 && "" + rows1[0][_isdichvu] == _true)
                            continue;

                        decimal sl = 0;
                        // The quantity is SOLUONG divided by SOLUONGQUYDOI, for example 12 / 6 =
                        // 2. If either is empty the quantity is 0 and the row passes. A zero
                        // factor throws DivideByZeroException, which save's catch logs before
                        // save() returns false.
                        if (dt.Rows[i].RowState == DataRowState.Added)
                            sl = ("" + dt.Rows[i][_soluong] != "" && "" + dt.Rows[i][_heso_quydoi] != "") ? System.Convert.ToDecimal(dt.Rows[i][_soluong]) / System.Convert.ToDecimal(dt.Rows[i][_heso_quydoi]) : 0;
                        else if (dt.Rows[i].RowState == DataRowState.Modified)
                        {
                            sl = ("" + dt.Rows[i][_soluong] != "" && "" + dt.Rows[i][_heso_quydoi] != "") ? System.Convert.ToDecimal(dt.Rows[i][_soluong]) / System.Convert.ToDecimal(dt.Rows[i][_heso_quydoi]) : 0;

                            decimal sl_goc = ("" + dt.Rows[i][_soluong, DataRowVersion.Original] != "" && "" + dt.Rows[i][_heso_quydoi, DataRowVersion.Original] != "") ? System.Convert.ToDecimal(dt.Rows[i][_soluong, DataRowVersion.Original]) / System.Convert.ToDecimal(dt.Rows[i][_heso_quydoi, DataRowVersion.Original]) : 0;
                            // For an edited row only the increase counts: an original of 2 and a
                            // new value of 5 gives 3 to check, while a decrease gives a negative
                            // value and no check.
                            sl = sl - sl_goc;
                        }

                        if (sl > 0)
                        {
                            // Compares the quantity with current stock in the chosen warehouse. On
                            // a shortage a Yes/No box defaults to No, and only Yes moves on to the
                            // next row.
                            decimal sl_hientai = clsSP.getSLhientai(ma_hang, lookUpEdit_kho.EditValue);
                            if (sl_hientai < sl)
                            {
                                if (wd != null) wd.Dispose();
                                if (DevExpress.XtraEditors.XtraMessageBox.Show("Mặt hàng (" + gridView_dm.GetRowCellDisplayText(i, _mahang) + ") số lượng hiện tại (" + sl_hientai + ") không đủ, Bạn có muốn tiếp tục không ?", "Thông báo", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
                                    return false;
                            }
                        }
                    }
            }
            return true;
        }

        private bool save()
        {
            // A save runs only in add mode with no loaded voucher (empty Tag) or in edit mode with
            // one loaded. Otherwise it returns false before any dialog is shown.
            if (isReadOnly) return false;
            if ((this._is_add && "" + textEdit_sophieu.Tag == "") || (this._is_edit && "" + textEdit_sophieu.Tag != ""))
            {
            }
            else return false;
            if (wd != null) wd.Dispose();
            // Any earlier wait dialog is disposed first, so only one exists at a time. The finally
            // block disposes this one on every exit path, including the early returns.
            wd = new DevExpress.Utils.WaitDialogForm("Đang lưu lại. Vui lòng chờ trong giây lát...", "Thông báo");
            TopMost = false;

            try
            {
                if (!check())
                    return false;

                // Totals are recomputed before the spin editors' values are copied into the
                // header.
                TinhThue();

                string f_str = "";
                // An existing voucher is read by its stored key in Tag, with quotes doubled. A new
                // one is keyed by unit code plus the generated number, while the text box shows
                // the number without the prefix.
                if ("" + textEdit_sophieu.Tag != "")
                    f_str = "select * from A_PHIEU_XUAT where SOPHIEU='" + ("" + textEdit_sophieu.Tag).Replace("'", "''") + "'";
                else
                {
                    // A new voucher number is drawn here; its row is read by unit code plus that number.
                    string str1 = clsSP.createPhieuHang(213, dateEdit_ngay.DateTime);
                    f_str = "select * from A_PHIEU_XUAT where SOPHIEU='" + globalVariables.UnitCode + str1 + "'";
                    textEdit_sophieu.Text = str1;
                }
                DataTable p = db.getDataTable(f_str);
                // A new number has no row yet: it is added here.
                if (p != null && p.Rows.Count == 0 && "" + textEdit_sophieu.Tag == "")
                {
                    DataRow n = p.NewRow();
                    p.Rows.Add(n);
                    n["SOPHIEU"] = globalVariables.UnitCode + textEdit_sophieu.Text;
                    n["SOPHIEU_DAY_DU"] = textEdit_sophieu.Text;
                }
                // Nothing is written if the query returned no table or the loaded voucher no
                // longer has a row.
                if (p == null || p.Rows.Count == 0) return false;
                DataRow f_row = p.Rows[0];
                f_row["NGAY"] = dateEdit_ngay.DateTime;
                f_row["NHANVIEN_ID"] = lookUpEdit_nhanvien.EditValue;
                f_row["KHO_ID"] = lookUpEdit_kho.EditValue;
                f_row["DOITAC_ID"] = "" + gridLookUpEdit_nhacc.EditValue != "" ? gridLookUpEdit_nhacc.EditValue : DBNull.Value;
                f_row["HINHTHUC_ID"] = lookUpEdit_tt.EditValue;
                f_row["TIEN_MAT_ID"] = ("" + lookUpEdit_tt.EditValue == "131" || "" + lookUpEdit_tt.EditValue == "341") ? lookUpEdit_tienmat.EditValue : DBNull.Value;
                f_row["THANHTIEN"] = spinEdit_tienhang.EditValue;
                f_row["THANHTIENVAT"] = spinEdit_tienvat.EditValue;
                f_row["THANHTIENCHIETKHAU"] = spinEdit_tienchietkhau.EditValue;
                f_row["TIENTHANHTOAN"] = spinEdit_tienthanhtoan.EditValue;
                f_row["GHICHU"] = memoEdit_mota.Text;

                f_row["userid"] = globalVariables.UserName;
                // KIEU_CK as loadData reads it: 0 for the second discount mode.
                f_row["KIEU_CK"] = comboBoxEdit_tinhCK.SelectedIndex == 1 ? 0 : 1;

                // Only changed rows are sent. dChange is passed by ref, so afterwards it holds the
                // row as written, which the next line reads the id from.
                DataTable dChange = p.GetChanges();
                if (dChange != null) db.UpdateDataset(ref dChange, f_str);
                // The key that the server gave comes back in the changes row.
                if ("" + f_row["id"] == "" && dChange != null) f_row["id"] = dChange.Rows[0]["id"];

                DataTable dataSource = (DataTable)gridControl_dm.DataSource;
                if (dataSource != null)
                {
                    // The loop runs backwards because Delete() on an Added row removes it from the
                    // collection, which would shift the indices still to come in a forward loop.
                    for (int i = dataSource.Rows.Count - 1; i >= 0; i--)
                        if (dataSource.Rows[i].RowState == DataRowState.Added || dataSource.Rows[i].RowState == DataRowState.Modified)
                        {
                            if ("" + dataSource.Rows[i][_mahang] == "")
                                dataSource.Rows[i].Delete();
                            else if ("" + dataSource.Rows[i]["master_id"] == "")
                                dataSource.Rows[i]["master_id"] = f_row["id"];
                        }
                }

                dChange = dataSource.GetChanges();
                // Lines go through their own update after the header, so the header id stamped
                // above is written with them.
                if (dChange != null) db.UpdateDataset(ref dChange, "select * from garrolio_PNK_ct Where 1=0");

                // A cash record exists only for payment types 131 and 341. Any other type deletes a
                // cash record that was linked earlier, so switching away from cash removes it.
                if ("" + lookUpEdit_tt.EditValue == "131" || "" + lookUpEdit_tt.EditValue == "341")
                {
                    if ("" + textEdit_sophieu_thu.Tag != "")
                        f_str = "select * from A_PHIEU_THU where SOPHIEU='" + ("" + textEdit_sophieu_thu.Tag).Replace("'", "''") + "'";
                    else
                    {
                        string maCT = "TC";
                        string maPhieu = clsSP.createPhieuThuChi(230, dateEdit_ngay.DateTime);
                        // The cash record key is unit code, then "TC", then the generated number.
                        // The text box keeps only the number, matching SOPHIEU_DAY_DU.
                        f_str = "select * from A_PHIEU_THU where SOPHIEU='" + globalVariables.UnitCode + maCT + maPhieu + "'";
                        textEdit_sophieu_thu.Text = maPhieu;
                    }
                    DataTable m_pThuChi = db.getDataTable(f_str);
                    // A new number has no row yet: it is added here.
                    if (m_pThuChi != null && m_pThuChi.Rows.Count == 0 && "" + textEdit_sophieu_thu.Tag == "")
                    {
                        DataRow n = m_pThuChi.NewRow();
                        m_pThuChi.Rows.Add(n);
                        n["SOPHIEU"] = globalVariables.UnitCode + "TC" + textEdit_sophieu_thu.Text;
                        n["SOPHIEU_DAY_DU"] = textEdit_sophieu_thu.Text;
                    }
                    if (m_pThuChi == null || m_pThuChi.Rows.Count == 0) return false;
                    DataRow f_row2 = m_pThuChi.Rows[0];
                    // Links the cash record to the header through its id. An empty payment amount
                    // is stored as 0.
                    f_row2["PHIEUTHU_NO_ID"] = f_row["id"];
                    f_row2["THANHTIEN"] = "" + spinEdit_sotien_tt.EditValue == "" ? 0 : spinEdit_sotien_tt.EditValue;
                    f_row2["NGAY"] = dateEdit_ngay.DateTime;
                    f_row2["nhanvienid"] = lookUpEdit_nhanvien.EditValue;
                    f_row2["DOITAC_ID"] = ("" + gridLookUpEdit_nhacc.EditValue) != "" ? gridLookUpEdit_nhacc.EditValue : DBNull.Value;
                    f_row2["NGUOINOP"] = textEdit_nguoinhan.Text;
                    f_row2["GHICHU"] = memoEdit_lydo_chi.Text;
                    f_row2["CHUNGTU_GOC"] = textEdit_chungtu_chi.Text;
                    f_row2["nguonientap_ma"] = ("" + lookUpEdit_tt.EditValue == "131" || "" + lookUpEdit_tt.EditValue == "341") ? lookUpEdit_tienmat.EditValue : DBNull.Value;

                    dChange = m_pThuChi.GetChanges();
                    if (dChange != null) db.UpdateDataset(ref dChange, f_str);
                }
                else
                {
                    // A delete happens only when a cash record was loaded earlier; with no Tag
                    // there is nothing to remove.
                    if ("" + textEdit_sophieu_thu.Tag != "")
                        db.executeNonQuery("delete from A_PHIEU_THU where SOPHIEU='" + ("" + textEdit_sophieu_thu.Tag).Replace("'", "''") + "'", false);
                }

                // type and ID keep the saved number and header key. The log text picks add or edit
                // wording from Tag, which save() never changes, so a new voucher still logs as
                // added.
                type = textEdit_sophieu.Text;
                ID = f_row["id"];
                string logAction = ("" + textEdit_sophieu.Tag == "" ? "Thêm" : "Sửa") + " phiếu nhập kho " + textEdit_sophieu.Text;
                globalFunction.LogHistory(logAction);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from check(), is logged and reported as a failed
                // save.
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
            // Outside add mode this shortcut does nothing. In add mode it saves the voucher and
            // clears the form only after a successful save.
            if(!_is_add) return;
            if (!save()) return;
            // changed and OnDataChange(null) report the write before clear() empties the form for
            // the next entry.
            changed = true;
            OnDataChange(null);
            clear();
        }

        private void btnLuuThoat_Click(object sender, EventArgs e)
        {
            // Unlike btnLuuMoi this also works in edit mode. After a successful save it reloads
            // with loadData() instead of closing or clearing.
            if (!_is_add && !_is_edit) return;
            if (save())
            {
                changed = true;
                OnDataChange(null);
                loadData();
            }
        }

        private void frm_hr_DANTOC_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+N and Ctrl+S route to the two save buttons. Alt+F4 closes the form and F5
            // reloads it. F3, F8, Tab and F9 change grid rows and are ignored in read-only mode.
            if (e.Control && e.KeyCode == Keys.N)
                this.btnLuuMoi_Click(sender, e);
            else if (e.Control && e.KeyCode == Keys.S)
                this.btnLuuThoat_Click(sender, e);
            else if (e.Alt && e.KeyCode == Keys.F4)
                this.Close();
            else if (e.KeyCode == Keys.F5)
            {
                loadData();
            }
            else if (e.KeyCode == Keys.F3)
            {
                if (isReadOnly) return;
                gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.Append);
                gridControl_dm.Focus();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (isReadOnly) return;
                // Negative row handles, such as the new-item row, are not deleted. Totals are
                // recomputed after a deletion so the header amounts follow the grid.
                if (gridView_dm.FocusedRowHandle >= 0)
                    gridView_dm.DeleteRow(gridView_dm.FocusedRowHandle);
                gridControl_dm.Focus();
                TinhThue();
            }
            else if (e.KeyCode == Keys.Tab)
            {
                if (isReadOnly) return;
                // Tab appends a row only from the last row's last visible column, so tabbing past
                // the end of the grid starts a new line.
                int itemCount = ((DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo)gridView_dm.GetViewInfo()).ColumnsInfo.ColumnsCount;
                if (gridView_dm.FocusedRowHandle == gridView_dm.RowCount - 1 && gridView_dm.FocusedColumn.VisibleIndex == itemCount - 1)
                {
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.Append);
                    gridControl_dm.Focus();
                }
            }
            else if (e.KeyCode == Keys.F9)
            {
                if (isReadOnly) return;
                sudungmavach();
            }
        }

        private void gridLookUpEdit_nhacc_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the button tagged "add" opens the supplier form, modally. If that form reports
            // a change, the lookup list is reloaded from garrolio_NHACC so the new supplier can be
            // picked.
            if ("" + e.Button.Tag == "add")
            {
                frm_garrolio_NHACC f = new frm_garrolio_NHACC();
                f.ShowDialog();
                if (f.changed)
                {
                    this.gridLookUpEdit_nhacc.Properties.DataSource = db.getDataTable("select * from garrolio_NHACC");
                }
            }
        }

    }
}
