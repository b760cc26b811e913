/*
 * Validates and saves a slip made of one master row in phieuxuat and its detail rows in
 * phieuxuatdetails, and keeps the detail grid's line amounts in step while the user edits. The
 * save buttons and their Ctrl+N and Ctrl+S shortcuts call save(). save() opens a wait dialog held
 * in wd, runs check() and TinhThue(), writes or creates the master row, copies its key into new
 * detail rows, then writes the details. The _is_add and _is_edit flags, isReadOnly, the master key
 * kept in textEdit_sophieu.Tag and the product table dtSanPham are shared by these handlers. Cell
 * edits look the product up in dtSanPham to fill unit, price, conversion factor and amount, then
 * call TinhThue().
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;


namespace GARROLIO
{
    public partial class frm_garrolio_PHIEUXUAT : frmGlobal
    {
        /// <summary>
        /// Stops at the first rule that fails, in this order: panel message, date, employee,
        /// warehouse, customer, then stock. Each failure closes the wait dialog first, focuses the
        /// field if there is one, shows an error and returns false.
        /// </summary>
        private bool check()
        {
            // Commits the grid's pending cell edit so the row values and RowState read below
            // include what the user just typed.
            gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
            // Any non-empty text in this panel's Tag blocks saving and is shown as the error
            // message itself.
            if (panelControl3.Tag + "" != "")
            {
                if (wd != null) wd.Dispose();
                XtraMessageBox.Show(panelControl3.Tag + "", clsMain.SQLString, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
                if (dateEdit_ngay.EditValue + "" == "")
                {
                    if (wd != null) wd.Dispose();
                    dateEdit_ngay.Focus();
                    XtraMessageBox.Show("Bạn Phải Nhập Ngày Lập Phiếu", clsMain.SQLString, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                    if (lookUpEdit_nhanvien.EditValue + "" == "")
                    {
                        if (wd != null) wd.Dispose();
                        lookUpEdit_nhanvien.Focus();
                        XtraMessageBox.Show("Người Lập Phiếu Hiện Tại Đang Rỗng", clsMain.SQLString, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    else
                        if (lookUpEdit_kho.EditValue + "" == "")
                        {
                            if (wd != null) wd.Dispose();
                            lookUpEdit_kho.Focus();
                            XtraMessageBox.Show("Bạn Phải Nhập Kho", clsMain.SQLString, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        else
                            if (gridLookUpEdit_khachhang.EditValue + "" == "")
                            {
                                if (wd != null) wd.Dispose();
                                gridLookUpEdit_khachhang.Focus();
                                XtraMessageBox.Show("Bạn Phải Nhập Khách Hàng", clsMain.SQLString, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            else
                            {
                                DataTable dChiTiet = (DataTable)gridControl_dm.DataSource;
                                // The stock check runs only when isCanhbaosl is set and the grid
                                // is bound to a DataTable.
                                if (dChiTiet != null && isCanhbaosl)
                                {
                                    for (int i = 0; i < dChiTiet.Rows.Count; i++)
                                    {
                                        // Unchanged and deleted rows are skipped, so a slip opened
                                        // for edit and left as it is raises no stock prompts.
                                        if (dChiTiet.Rows[i].RowState == DataRowState.Added || dChiTiet.Rows[i].RowState == DataRowState.Modified)
                                        {
                                            object sp = dChiTiet.Rows[i]["idhanghoa"];
                                            // Rows with no product are skipped, and so are
                                            // products whose Loai is "3" in dtSanPham.
                                            if (sp + "" == "") continue;
                                            DataRow[] drTM = dtSanPham.Select("M_Sanpham_id=" + sp);
                                            if (drTM.Length > 0 && drTM[0]["Loai"] + "" == "3") continue;

                                            decimal sl = 0;
                                            // Quantity is divided by heso to count it in the
                                            // product's base unit: 24 at heso 12 gives 2. If
                                            // either value is empty, sl stays 0 and the row is not
                                            // checked.
                                            if (dChiTiet.Rows[i].RowState == DataRowState.Added)
                                                sl = dChiTiet.Rows[i]["soluong"] + "" != "" && dChiTiet.Rows[i]["heso"] + "" != "" ? Convert.ToDecimal(dChiTiet.Rows[i]["soluong"]) / Convert.ToDecimal(dChiTiet.Rows[i]["heso"]) : 0;
                                            else
                                                if (dChiTiet.Rows[i].RowState == DataRowState.Modified)
                                                {
                                                    // For an edited row only the increase over the saved
                                                    // quantity is checked: saved 10/1 and now 15/1 gives
                                                    // sl = 5. A lowered quantity gives sl <= 0 and is
                                                    // skipped.
                                                    sl = dChiTiet.Rows[i]["soluong"] + "" != "" && dChiTiet.Rows[i]["heso"] + "" != "" ? Convert.ToDecimal(dChiTiet.Rows[i]["soluong"]) / Convert.ToDecimal(dChiTiet.Rows[i]["heso"]) : 0;
                                                    decimal sld = dChiTiet.Rows[i]["soluong", DataRowVersion.Original] + "" != "" && dChiTiet.Rows[i]["heso", DataRowVersion.Original] + "" != "" ? Convert.ToDecimal(dChiTiet.Rows[i]["soluong", DataRowVersion.Original]) / Convert.ToDecimal(dChiTiet.Rows[i]["heso", DataRowVersion.Original]) : 0;
                                                    sl = sl - sld;
                                                }

                                            if (sl > 0)
                                            {
                                                // Current stock for this product in the chosen
                                                // warehouse is compared with this row's extra
                                                // quantity alone.
                                                decimal bhTon = clsSP.getSLhientai(sp, lookUpEdit_kho.EditValue);
                                                if (bhTon < sl)
                                                {
                                                    if (wd != null) wd.Dispose();
                                                    // The default button is No, so pressing Enter
                                                    // cancels the save. Answering Yes lets saving
                                                    // continue past the shortage, and later rows are
                                                    // still checked. The product is named from its own
                                                    // id, as i counts the table's rows, not the grid's.
                                                    if (XtraMessageBox.Show("Sản Phẩm <" + repositoryItemGridLookUpEdit_sanpham.GetDisplayValueByKeyValue(sp)
                                                        + "> Có Số Lượng Tồn(" + bhTon + ") Nhỏ Hơn Số Lượng Xuất.\nBạn Có Muốn Tiếp Tục?",
                                                        clsMain.SQLString, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return false;
                                                }
                                            }

                                        }
                                    }
                                }
                                // Reached when every field is filled and every stock shortage, if
                                // any, was accepted.
                                return true;
                            }
        }

        /// <summary>
        /// Returns true only when both master and details were written. Validation failure, wrong
        /// mode, no master row or any exception returns false.
        /// </summary>
        private bool save()
        {
            if (isReadOnly) return false;
            // Add mode needs an empty Tag, and edit mode needs the master key in Tag. Any other
            // mix writes nothing.
            if ((_is_add && textEdit_sophieu.Tag + "" == "") || (_is_edit && textEdit_sophieu.Tag + "" != ""))
            {
            }
            else
                return false;
            if (wd != null) wd.Dispose();
            // The dialog is kept in wd so check() can close it before its messages and the finally
            // block can close it on every exit.
            wd = new DevExpress.Utils.WaitDialogForm("Vui Lòng Chờ", "Đang Cập Nhật Dữ Liệu");
            this.TopMost = false;
            try
            {
                // A return inside the try still runs the finally block, so the wait dialog is
                // closed on this path too.
                if (!check()) return false;
                // TinhThue() runs before the spin editors' amounts are copied into the master row
                // below.
                TinhThue();

                string Sql = "";

                if (textEdit_sophieu.Tag + "" != "")
                    Sql = "SELECT * FROM phieuxuat where id=" + textEdit_sophieu.Tag + "";
                else
                {
                    // A new slip number is generated from the date.
                    string phieuNhap = clsSP.createPhieuHang(217, this.dateEdit_ngay.DateTime);
                    // The generated number is matched against stt with single quotes doubled, so a
                    // quote in it cannot end the SQL literal.
                    Sql = "SELECT * FROM phieuxuat where stt='" + (phieuNhap + "").Replace("'", "''") + "';Select stt,id from phieuxuat";
                    // The number is shown in the text box, and the new master row takes its stt
                    // from here.
                    this.textEdit_sophieu.Text = phieuNhap;
                }
                DataTable dtMaster = db.getDataTable(Sql);
                // A new number has no row yet: it is added here.
                if (dtMaster != null && dtMaster.Rows.Count == 0 && textEdit_sophieu.Tag + "" == "")
                {
                    DataRow n = dtMaster.NewRow();
                    n["stt"] = textEdit_sophieu.Text;
                    dtMaster.Rows.Add(n);
                }
                // If the master row can't be loaded or created, nothing is written and the details
                // are left untouched.
                if (dtMaster == null || dtMaster.Rows.Count == 0) return false;

                DataRow drMaster = dtMaster.Rows[0];
                drMaster["ngay"] = this.dateEdit_ngay.DateTime;
                drMaster["idnhanvien"] = this.lookUpEdit_nhanvien.EditValue;
                drMaster["idkho"] = this.lookUpEdit_kho.EditValue;
                // An empty customer would be stored as DBNull, though check() has already rejected
                // that case.
                drMaster["iddoitacthanhtoan"] = gridLookUpEdit_khachhang.EditValue + "" != "" ? gridLookUpEdit_khachhang.EditValue : DBNull.Value;
                drMaster["tienhang"] = this.spinEdit_tienhang.EditValue;
                drMaster["tienvat"] = this.spinEdit_tienvat.EditValue;
                drMaster["tienchietkhau"] = this.spinEdit_tienchietkhau.EditValue;
                drMaster["tienthanhtoan"] = this.spinEdit_tienthanhtoan.EditValue;
                drMaster["noidung"] = this.memoEdit_mota.Text;
                drMaster["M_Nguoinhap"] = clsMain.UserID;
                drMaster["M_Loaiphieu"] = 251;
                // Every save, including an edit, writes the current user as M_Nguoinhap and sets
                // Hoanthanh back to false.
                drMaster["Hoanthanh"] = false;
                // GetChanges keeps only the changed master row, and it is passed by ref so the
                // written row, with its key, comes back.
                DataTable dtUpMaster = dtMaster.GetChanges();
                if (dtUpMaster != null) db.UpdateDataset(ref dtUpMaster, Sql);
                // The key that the server gave comes back in the changes row.
                if (drMaster["id"] + "" == "" && dtUpMaster != null) drMaster["id"] = dtUpMaster.Rows[0]["id"];

                DataTable dChiTiet = (DataTable)gridControl_dm.DataSource;
                if (dChiTiet != null)
                {
                    // The loop runs from the end because Delete on an Added row removes it from
                    // Rows and shifts the indexes of the rows after it.
                    for (int i = dChiTiet.Rows.Count - 1; i >= 0; i--)
                    {
                        if (dChiTiet.Rows[i].RowState == DataRowState.Added || dChiTiet.Rows[i].RowState == DataRowState.Modified)
                        {
                            // Edited rows with no product are dropped rather than saved.
                            if (dChiTiet.Rows[i]["idhanghoa"] + "" == "") dChiTiet.Rows[i].Delete();
                            else
                                if (dChiTiet.Rows[i]["idphieuxuat"] + "" == "")
                                    dChiTiet.Rows[i]["idphieuxuat"] = drMaster["id"];

                        }
                    }
                }

                // Details are written after the master so every new row already carries the master
                // key. The changes also include rows deleted in the grid.
                dtUpMaster = dChiTiet.GetChanges();
                if (dtUpMaster != null) db.UpdateDataset(ref dtUpMaster, "SELECT * FROM phieuxuatdetails where idphieuxuat=-1");

                // The saved number and master key are kept in type and ID once both writes
                // succeed.
                type = this.textEdit_sophieu.Text;
                ID = drMaster["id"];
                // Tag is not set during save, so a new slip is logged with the add wording and an
                // edited one with the update wording.
                globalFunction.LogHistory((textEdit_sophieu.Tag + "" == "" ? "Thêm Mới Phiếu Bán Hàng: " : "Cập Nhật Phiếu Bán Hàng: ") + this.textEdit_sophieu.Text);
                return true;
            }
            catch (Exception ex)
            {
                // Errors are only logged. The user sees no message, and the caller just gets
                // false.
                frmGlobal.logger.Error(ex);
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

        /// <summary>
        /// Save-and-new works only in add mode. After a successful save it marks the form changed,
        /// raises OnDataChange and clears the form for the next slip.
        /// </summary>
        private void btnLuuMoi_Click(object sender, EventArgs e)
        {
            if (!_is_add) return;
            if (save())
            {
                changed = true;
                OnDataChange(null);
                clear();
            }
        }

        /// <summary>
        /// Works in add or edit mode. On success it reloads with loadData() instead of clearing.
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
        /// Shortcuts: Ctrl+N and Ctrl+S are the two save buttons, Alt+F4 closes and F5 reloads. F3
        /// appends a detail row, F8 deletes the focused row, Tab on the last quantity cell appends
        /// a row, and F9 calls sudungmavach(). Read-only mode blocks the editing keys.
        /// </summary>
        private void frm_hr_DANTOC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.N)
                this.btnLuuMoi_Click(sender, e);
            else
                if (e.Control && e.KeyCode == Keys.S)
                    this.btnLuuThoat_Click(sender, e);
                else
                    if (e.Alt && e.KeyCode == Keys.F4)
                        this.Close();
                    else
                        if (e.KeyCode == Keys.F5)
                        {
                            loadData();
                        }
                        else
                            if (e.KeyCode == Keys.F3)
                            {
                                if (isReadOnly) return;
                                gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.Append);
                                gridControl_dm.Focus();
                            }
                            else
                                if (e.KeyCode == Keys.F8)
                                {
                                    if (isReadOnly) return;
                                    // Negative handles, such as the new-item row, are not deleted.
                                    if (gridView_dm.FocusedRowHandle >= 0)
                                        gridView_dm.DeleteRow(gridView_dm.FocusedRowHandle);
                                    gridControl_dm.Focus();
                                    // TinhThue() runs again after the deletion.
                                    TinhThue();
                                }
                                else
                                    if (e.KeyCode == Keys.Tab)
                                    {
                                        if (isReadOnly) return;
                                        // Tab on the quantity cell of the last row appends a new
                                        // row, so entry can go on row after row from the keyboard.
                                        if (gridView_dm.FocusedRowHandle == gridView_dm.RowCount - 1 && gridView_dm.FocusedColumn.Name == "soluong")
                                        {
                                            gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.Append);
                                            gridControl_dm.Focus();
                                        }
                                    }
                                    else
                                        if (e.KeyCode == Keys.F9)
                                        {
                                            if (isReadOnly) return;
                                            sudungmavach();
                                        }
        }

        private void gridLookUpEdit_khachhang_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the button tagged "ADD__NEW" opens the customer form. The lookup list is
            // reloaded from DM12 only if that form reports a change.
            if (e.Button.Tag + "" == "ADD__NEW")
            {

                frm_garrolio_KHACHHANG f = new frm_garrolio_KHACHHANG();
                f.ShowDialog();

                if (f.changed)
                    gridLookUpEdit_khachhang.Properties.DataSource = db.getDataTable("select * from DM12");
            }
        }


        /// <summary>
        /// Each branch commits the edit and then works on the focused row's DataRow. Any exception
        /// is logged and ignored, and the cell keeps its new value.
        /// </summary>
        private void gridView_dm_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                if (e.Column.Name == "idhanghoa")
                {
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
                    DataRow dr = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                    if (dr == null || dr["idhanghoa"] + "" == "") return;
                    // The filter is built by joining the id into the text, which works for a
                    // numeric M_Sanpham_id.
                    DataRow[] drTM = dtSanPham.Select("M_Sanpham_id=" + dr["idhanghoa"]);
                    if (drTM.Length > 0)
                    {
                        dr["donvitinh"] = drTM[0]["M_Donvitinh"];
                        dr["hanghoa"] = drTM[0]["Ma_sanpham"];
                        // A quantity already typed is kept. Otherwise it starts at 1.
                        dr["soluong"] = dr["soluong"] + "" != "" ? dr["soluong"] : 1;
                        dr["dongia"] = drTM[0]["DONGIABAN"];

                        if (dr["soluong"] + "" != "" && dr["dongia"] + "" != "")
                        {
                            // The amount is quantity times price: 3 at 25000 gives 75000.
                            dr["thanhtien"] = Convert.ToDecimal(dr["soluong"]) * Convert.ToDecimal(dr["dongia"]);
                        }
                        // Choosing a product resets to its base unit, so the conversion factor
                        // goes back to 1 to match the base price just set.
                        dr["heso"] = 1;
                        dr["thanhtien"] = dr["thanhtien"] + "" != "" ? dr["thanhtien"] : 0;
                        dr["tienthue"] = dr["tienthue"] + "" != "" ? dr["tienthue"] : 0;
                        TinhThue();

                    }
                }
                else
                    if (e.Column.Name == "donvitinh")
                    {
                        gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
                        DataRow dr = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                        if (dr == null || dr["idhanghoa"] + "" == "") return;
                        DataRow[] drTM = dtSanPham.Select("M_Sanpham_id=" + dr["idhanghoa"]);
                        if (drTM.Length > 0)
                        {
                            // The base unit takes the listed price. Any other unit takes that
                            // price divided by Heso_chuyendoi: 120000 / 12 gives 10000.
                            if (dr["donvitinh"] + "" == drTM[0]["M_Donvitinh"] + "")
                            {
                                dr["dongia"] = drTM[0]["DONGIABAN"];
                            }
                            else
                            {
                                dr["dongia"] = drTM[0]["DONGIABAN"] + "" != "" && drTM[0]["Heso_chuyendoi"] + "" != "" ? Convert.ToDecimal(drTM[0]["DONGIABAN"]) / Convert.ToDecimal(drTM[0]["Heso_chuyendoi"]) : 0;
                            }

                            if (dr["soluong"] + "" != "" && dr["dongia"] + "" != "")
                            {
                                dr["thanhtien"] = Convert.ToDecimal(dr["soluong"]) * Convert.ToDecimal(dr["dongia"]);
                            }
                            // heso is stored with the row so check() can divide the quantity back
                            // into base units: 24 at heso 12 gives 2.
                            dr["heso"] = dr["donvitinh"] + "" == drTM[0]["M_Donvitinh"] + "" ? 1 : drTM[0]["Heso_chuyendoi"];

                            TinhThue();
                        }
                    }
                    else
                        if (e.Column.Name == "dongia" || e.Column.Name == "soluong")
                        {
                            gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
                            DataRow dr = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                            if (dr == null) return;
                            // Empty quantity or price becomes 0, so the condition below always
                            // holds and the amount is recomputed, for example to 0.
                            if (dr["soluong"] + "" == "") dr["soluong"] = 0;
                            if (dr["dongia"] + "" == "") dr["dongia"] = 0;
                            if (dr["soluong"] + "" != "" && dr["dongia"] + "" != "")
                            {
                                dr["thanhtien"] = Convert.ToDecimal(dr["soluong"]) * Convert.ToDecimal(dr["dongia"]);
                                TinhThue();
                            }
                        }

            }
            catch (Exception ex)
            {
                frmGlobal.logger.Error(ex);
            }
        }

    }
}
