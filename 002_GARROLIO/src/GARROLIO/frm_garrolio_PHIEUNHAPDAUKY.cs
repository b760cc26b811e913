/*
 * Runs one opening-stock receipt: a header (date, creator, warehouse, description) plus a grid of
 * product lines, with totals kept by TinhThue. On Load, loadCombo fills the employee and warehouse
 * lookups and caches all products in dtSanPham. loadData then pulls the header and lines for ID.
 * Lines arrive three ways: editing grid cells (gridView_dm_CellValueChanged fills unit, price and
 * amount), the barcode panel (loadSPmavach then addSPmavach), and Excel import; each path ends in
 * TinhThue. save writes the header first, then stamps its id on new lines and writes the lines.
 * textEdit_sophieu.Tag is the shared mode flag: empty for a new receipt, the header id once one
 * has been loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DataAccess;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Layout.Handler;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Card.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Blending;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraPrinting;
using System.Management;
using DevExpress.XtraGrid.Columns;

namespace GARROLIO
{
    public partial class frm_garrolio_PHIEUNHAPDAUKY : frmGlobal
    {
        /// <summary>
        /// Header id to show. loadData queries by it when it is non-empty, and save sets it to the
        /// saved row's id so a following loadData reloads that receipt.
        /// </summary>
        public object ID;
        /// <summary>
        /// Set to true after every successful save.
        /// </summary>
        public bool changed;
        /// <summary>
        /// Starts at 0; after a successful save it holds the receipt number text.
        /// </summary>
        public object type = 0;
        /// <summary>
        /// Product cache filled once in loadCombo; every product lookup by masp, upc or maupc
        /// selects from it, and Refresh (loadData) does not reload it.
        /// </summary>
        private DataTable dtSanPham = null;
        private clsSanPham clsSP = new clsSanPham();
        /// <summary>
        /// When true, it blocks save, the F3/F8/Tab/F9 shortcuts and barcode adds; clear() resets
        /// it to false.
        /// </summary>
        private bool isReadOnly = false;

        /// <summary>
        /// After the designer setup, the global decimal masks replace the designer ones:
        /// sothapphanST for money fields and sothapphanSL for quantity fields.
        /// </summary>
        public frm_garrolio_PHIEUNHAPDAUKY()
        {
            InitializeComponent();
            _form_name = this.Name;
            repositoryItemSpinEdit2.Mask.EditMask = globalSetting.sothapphanST;
            repositoryItemSpinEdit3.Mask.EditMask = globalSetting.sothapphanSL;
            spinEdit_mv_soluong.Properties.Mask.EditMask = globalSetting.sothapphanSL;
            spinEdit_tienchietkhau.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_tienhang.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_tienvat.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_tienthanhtoan.Properties.Mask.EditMask = globalSetting.sothapphanST;
        }
        /// <summary>
        /// loadCombo runs before loadData so the lookups already have their data sources when
        /// loadData assigns their values, and so dtSanPham is ready for line edits; the buttons
        /// then follow the user's add and edit rights.
        /// </summary>
        private void frm_hr_DANTOC_Load(object sender, EventArgs e)
        {
            loadCombo();
            loadData();
            btnMoi.Enabled = _is_add;
            btnLuu.Enabled = _is_add || _is_edit;
        }

        /// <summary>
        /// Fills the header lookups and the product cache, showing a wait dialog that the finally
        /// block always disposes.
        /// </summary>
        private void loadCombo()
        {
            if (wd != null) wd.Dispose();
            wd = new DevExpress.Utils.WaitDialogForm("Đang load dữ liệu...", "Hệ thống xử lý");
            this.TopMost = false;
            try
            {
                // One batch with two SELECTs gives two result tables: Tables[0] is employees and
                // Tables[1] is warehouses.
                DataSet ds = db.getDataSet("select * from nhanvien where del<>1 and xoa<>1; select * from kho where del<>1 and xoa<>1");
                lookUpEdit_nhanvien.Properties.DataSource = ds.Tables[0];
                // Preselects the current user's employee unless the id is the string "0"; only
                // admins or view-all users can change it.
                if (globalUser.nhanvienID != "0") lookUpEdit_nhanvien.EditValue = Convert.ToDecimal(globalUser.nhanvienID);
                lookUpEdit_nhanvien.Enabled = globalUser.isAdmin || globalUser.isViewAll;
                lookUpEdit_kho.Properties.DataSource = ds.Tables[1];
                // The first warehouse returned becomes the default; with no rows the lookup stays
                // empty and check() will demand a choice.
                if (ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0) lookUpEdit_kho.EditValue = ds.Tables[1].Rows[0]["id_kho"];
                dtSanPham = db.getDataTable("select * from sanpham where del<>1 and xoa<>1");
                repositoryItemGridLookUpEdit_sanpham.DataSource = dtSanPham;
            }
            catch (Exception ex)
            {
                // On failure the error is only logged, and the form opens with whatever lookups
                // were filled before the exception.
                logger.Error(ex);
            }
            finally { if (wd != null) wd.Dispose(); }
        }

        /// <summary>
        /// Resets the form to a blank new receipt; the empty Tag is what save reads as "insert a
        /// new header".
        /// </summary>
        private void clear()
        {
            try
            {
                textEdit_sophieu.Tag = "";
                textEdit_sophieu.EditValue = null;
                dateEdit_ngay.EditValue = DateTime.Now;
                memoEdit_mota.Text = "";
                gridControl_dm.DataSource = null;
                spinEdit_tienhang.EditValue = 0;
                spinEdit_tienvat.EditValue = 0;
                spinEdit_tienchietkhau.EditValue = 0;
                spinEdit_tienthanhtoan.EditValue = 0;
                textEdit_sophieu.Focus();
                // A query that matches no rows still returns the detail table's columns, so new
                // grid lines get the full detail schema and save can send them straight back.
                gridControl_dm.DataSource = db.getDataTable("select * from phieunhapkhodetail where 1=0");
                panelControl3.Tag = "";
                isReadOnly = false;
                setEnable(true);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Turns header and line editing on or off; the creator lookup stays disabled for users who
        /// are neither admin nor view-all, whatever enb is.
        /// </summary>
        private void setEnable(bool enb)
        {
            dateEdit_ngay.Enabled = enb;
            memoEdit_mota.Enabled = enb;
            lookUpEdit_kho.Enabled = enb;
            lookUpEdit_nhanvien.Enabled = !(globalUser.isAdmin || globalUser.isViewAll) ? false : enb;
            gridView_dm.OptionsBehavior.Editable = enb;
            panelControl_mavach.Enabled = enb;
        }

        /// <summary>
        /// Without view rights it does nothing; otherwise it always clears first, so an empty or
        /// unknown ID leaves a blank new receipt.
        /// </summary>
        private void loadData()
        {
            if (!_is_view) return;
            if (wd != null) wd.Dispose();
            wd = new DevExpress.Utils.WaitDialogForm("Đang load dữ liệu...", "Hệ thống xử lý");
            this.TopMost = false;
            try
            {
                clear();
                if (ID + "" != "")
                {
                    DataTable dt = db.getDataTable("select * from phieunhapkho where id = " + ID);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Storing the header id in Tag switches save into update mode for this
                        // receipt.
                        textEdit_sophieu.Tag = dt.Rows[0]["id"] + "";
                        textEdit_sophieu.Text = dt.Rows[0]["sophieu"] + "";
                        dateEdit_ngay.EditValue = dt.Rows[0]["ngay"];
                        lookUpEdit_nhanvien.EditValue = dt.Rows[0]["id_nguoitao"];
                        lookUpEdit_kho.EditValue = dt.Rows[0]["id_kho"];
                        memoEdit_mota.Text = dt.Rows[0]["mota"] + "";
                        // Totals are shown as stored in the header, not recomputed from the lines.
                        spinEdit_tienhang.EditValue = dt.Rows[0]["thanhtien"];
                        spinEdit_tienvat.EditValue = dt.Rows[0]["vattien"];
                        spinEdit_tienchietkhau.EditValue = dt.Rows[0]["chietkhautien"];
                        spinEdit_tienthanhtoan.EditValue = dt.Rows[0]["thanhtoantien"];
                        // Lines load as Unchanged rows, so GetChanges in save sends only the lines
                        // edited, added or deleted since this load.
                        gridControl_dm.DataSource = db.getDataTable("select * from phieunhapkhodetail where id_phieunhap = " + ID);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally { if (wd != null) wd.Dispose(); }
        }

        /// <summary>
        /// Validates the header in order (date, creator, warehouse) and stops at the first empty
        /// one, focusing it and showing a message.
        /// </summary>
        private bool check()
        {
            // Commits any cell still being edited, so its value is in the DataTable before save
            // reads it.
            gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
            if (dateEdit_ngay.EditValue + "" == "")
            {
                // Closes the wait dialog opened by save so the message box is not left behind it.
                if (wd != null) wd.Dispose();
                dateEdit_ngay.Focus();
                XtraMessageBox.Show("Vui lòng điền ngày.", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (lookUpEdit_nhanvien.EditValue + "" == "")
            {
                if (wd != null) wd.Dispose();
                lookUpEdit_nhanvien.Focus();
                XtraMessageBox.Show("Vui lòng chọn người tạo.", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (lookUpEdit_kho.EditValue + "" == "")
            {
                if (wd != null) wd.Dispose();
                lookUpEdit_kho.Focus();
                XtraMessageBox.Show("Vui lòng chọn kho hàng.", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the header and then the lines; it returns true only when both writes finished
        /// without an exception.
        /// </summary>
        private bool save()
        {
            if (isReadOnly) return false;
            // Goes on only for a new receipt (empty Tag) with add rights, or a loaded one with
            // edit rights; for example, an edit-only user on a blank form gets false with no
            // message.
            if ((_is_add && textEdit_sophieu.Tag + "" == "") || (_is_edit && textEdit_sophieu.Tag + "" != ""))
            {
            }
            else return false;
            if (wd != null) wd.Dispose();
            wd = new DevExpress.Utils.WaitDialogForm("Đang load dữ liệu...", "Hệ thống xử lý");
            this.TopMost = false;
            try
            {
                // check() runs inside the try, so the finally block still disposes the wait dialog
                // when validation fails.
                if (!check()) return false;
                // Recomputes the totals and each line's vattien/chietkhautien so the header gets
                // current values.
                TinhThue();
                string sql = "";
                if (textEdit_sophieu.Tag + "" != "")
                    sql = "select * from phieunhapkho where id = " + textEdit_sophieu.Tag;
                else
                {
                    // For a new receipt the header row is looked up by the number createPhieuHang
                    // returns.
                    string phieu = clsSP.createPhieuHang(222, dateEdit_ngay.DateTime);
                    // New receipt: the header is looked up by the number just generated from the
                    // entry date.
                    sql = "select * from phieunhapkho where isnull(del,0)=0 and sophieu='" + phieu + "'";
                    textEdit_sophieu.Text = phieu;
                }
                DataTable dt = db.getDataTable(sql);
                // createPhieuHang inserts no row, so a new receipt's row is added here.
                if (dt != null && dt.Rows.Count == 0 && textEdit_sophieu.Tag + "" == "")
                {
                    dt.Rows.Add(dt.NewRow());
                    dt.Rows[0]["sophieu"] = textEdit_sophieu.Text;
                }
                // Also covers an edited receipt whose id no longer matches a row: nothing is
                // written.
                if (dt == null || dt.Rows.Count == 0) return false;
                DataRow dataRow = dt.Rows[0];
                dataRow["ngay"] = dateEdit_ngay.DateTime;
                dataRow["id_nguoitao"] = lookUpEdit_nhanvien.EditValue;
                dataRow["id_kho"] = lookUpEdit_kho.EditValue;
                // These status, type and flag values are set on every save, new or edited.
                dataRow["tinhtrang"] = 1;
                dataRow["thanhtien"] = spinEdit_tienhang.EditValue;
                dataRow["vattien"] = spinEdit_tienvat.EditValue;
                dataRow["chietkhautien"] = spinEdit_tienchietkhau.EditValue;
                dataRow["thanhtoantien"] = spinEdit_tienthanhtoan.EditValue;
                dataRow["mota"] = memoEdit_mota.Text;
                dataRow["nhapxuat"] = "NDK";
                dataRow["id_nghiepvu"] = 251;
                dataRow["isdutoan"] = false;
                // Only a changed header row is sent; after it is written, its id is copied back
                // onto dataRow for the lines.
                DataTable chg = dt.GetChanges();
                // The key that the server gives a new row comes back in chg.
                if (chg != null && db.UpdateDataset(ref chg, sql)) dataRow["id"] = chg.Rows[0]["id"];
                // From here on the grid's own DataTable is changed in place, so the stamped ids
                // and removed empty lines stay in the grid.
                DataTable dt1 = (DataTable)gridControl_dm.DataSource;
                if (dt1 != null)
                {
                    // Runs backwards because deleting an Added row removes it from Rows, which
                    // would shift the indexes still to visit.
                    for (int j = dt1.Rows.Count - 1; j >= 0; j--)
                        if (dt1.Rows[j].RowState == DataRowState.Added || dt1.Rows[j].RowState == DataRowState.Modified)
                        {
                            // A new or edited line with no product is dropped; a line with a
                            // product and no header id gets the header id.
                            if (dt1.Rows[j]["masp"] + "" == "") dt1.Rows[j].Delete();
                            else if (dt1.Rows[j]["id_phieunhap"] + "" == "") dt1.Rows[j]["id_phieunhap"] = dataRow["id"];
                        }
                }
                // The change set also includes lines deleted with F8 or the navigator; an
                // empty-schema SELECT is passed for the write.
                chg = dt1.GetChanges();
                if (chg != null) db.UpdateDataset(ref chg, "select * from phieunhapkhodetail where 1=0");
                // ID is updated so loadData after a save reloads this receipt.
                type = textEdit_sophieu.Text;
                ID = dataRow["id"];

                // Tag is still empty here for a new receipt, because only loadData sets it, so the
                // log wording tells add from edit.
                globalFunction.LogHistory((textEdit_sophieu.Tag + "" == "" ? "Thêm mới phiếu nhập kho " : "Sửa phiếu nhập kho ") + textEdit_sophieu.Text);
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
            finally { if (wd != null) wd.Dispose(); }
        }

        private void btnThoat_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Saves, then clears for the next receipt; ID keeps the saved id, so F5 afterwards reloads
        /// that receipt rather than the blank form.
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
        /// Saves and stays on the form; reloading via ID puts the header id in Tag, so later saves
        /// update this receipt.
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
        /// The first chain handles Ctrl+N, Ctrl+S and Alt+F4; the second tests KeyCode alone, so
        /// both chains run for each key press.
        /// </summary>
        private void frm_hr_DANTOC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.N)
                btnLuuMoi_Click(sender, e);
            else if (e.Control && e.KeyCode == Keys.S)
                btnLuuThoat_Click(sender, e);
            else if (e.Alt && e.KeyCode == Keys.F4)
                Close();
            if (e.KeyCode == Keys.F5)
            {
                loadData();
            }
            else if (e.KeyCode == Keys.F3)
            {
                // F3 adds a grid line, F8 deletes the focused line, Tab adds one from the last
                // line's price column, F9 opens barcode entry.
                if (isReadOnly) return;
                gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.Append);
                gridControl_dm.Focus();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (isReadOnly) return;
                if (gridView_dm.FocusedRowHandle >= 0)
                    gridView_dm.DeleteRow(gridView_dm.FocusedRowHandle);
                gridControl_dm.Focus();
                // Totals are recomputed after the deletion; the deleted line is skipped from then
                // on.
                TinhThue();
            }
            else if (e.KeyCode == Keys.Tab)
            {
                if (isReadOnly) return;
                // Example: Tab from the Đơn giá cell of the last line adds a new line, so entry
                // can go on from the keyboard.
                if (gridView_dm.FocusedRowHandle == gridView_dm.RowCount - 1 && gridView_dm.FocusedColumn.Name == "gridColumn_dongia")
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
        /// Recomputes a line after an edit to its product, unit, quantity or price; errors are
        /// logged and the line is left partly updated.
        /// </summary>
        private void gridView_dm_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                // Picking a product sets its base unit and purchase price, keeps the quantity or
                // uses 1, and defaults VAT and discount to 0. Example: quantity 3, gianhap 20000
                // gives thanhtien 60000.
                if (e.Column.Name == "gridColumn_sanpham")
                {
                    // Commits the edit so the new masp is in the DataRow before it is read.
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
                    DataRow dataRow = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                    if (dataRow == null || dataRow["masp"] + "" == "") return;
                    // masp goes into the filter without quotes, so it is matched as a number.
                    DataRow[] dr = dtSanPham.Select("masp=" + dataRow["masp"]);
                    if (dr.Length > 0)
                    {
                        dataRow["id_dvt"] = dr[0]["id_dvt"];
                        dataRow["dvt"] = dr[0]["dvt"];
                        dataRow["soluong"] = dataRow["soluong"] + "" != "" ? dataRow["soluong"] : 1;
                        dataRow["dongia"] = dr[0]["gianhap"];
                        if (dataRow["soluong"] + "" != "" && dataRow["dongia"] + "" != "")
                        {
                            dataRow["thanhtien"] = Convert.ToDecimal(dataRow["soluong"]) * Convert.ToDecimal(dataRow["dongia"]);
                        }
                        dataRow["heso"] = 1;
                        dataRow["thuevat"] = dataRow["thuevat"] + "" != "" ? dataRow["thuevat"] : 0;
                        dataRow["chietkhau"] = dataRow["chietkhau"] + "" != "" ? dataRow["chietkhau"] : 0;
                        TinhThue();
                    }
                }
                else if (e.Column.Name == "gridColumn_donvitinh")
                {
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
                    DataRow dataRow = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                    if (dataRow == null || dataRow["masp"] + "" == "") return;
                    DataRow[] dr = dtSanPham.Select("masp=" + dataRow["masp"]);
                    if (dr.Length > 0)
                    {
                        // The base unit costs gianhap; any other unit costs gianhap / heso.
                        // Example: gianhap 120000, heso 12 gives 10000, so 5 units make 50000.
                        if (dataRow["id_dvt"] + "" == dr[0]["id_dvt"] + "")
                        {
                            dataRow["dongia"] = dr[0]["gianhap"];
                        }
                        else
                        {
                            // If gianhap or heso is empty the price becomes 0; a heso of 0 throws,
                            // and the outer catch only logs it.
                            dataRow["dongia"] = dr[0]["gianhap"] + "" != "" && dr[0]["heso"] + "" != "" ? Convert.ToDecimal(dr[0]["gianhap"]) / Convert.ToDecimal(dr[0]["heso"]) : 0;
                        }
                        if (dataRow["soluong"] + "" != "" && dataRow["dongia"] + "" != "")
                        {
                            dataRow["thanhtien"] = Convert.ToDecimal(dataRow["soluong"]) * Convert.ToDecimal(dataRow["dongia"]);
                        }
                        // heso is stored as 1 for the base unit and as the product's factor
                        // otherwise, matching the price rule above.
                        dataRow["heso"] = dataRow["id_dvt"] + "" == dr[0]["id_dvt"] + "" ? 1 : dr[0]["heso"];
                        TinhThue();
                    }
                }
                else if (e.Column.Name == "gridColumn_soluong" || e.Column.Name == "gridColumn_dongia")
                {
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
                    DataRow dataRow = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                    if (dataRow == null) return;
                    // Empty quantity or price becomes 0 first, so the amount is always written.
                    // Example: 4 × 2500 = 10000.
                    if (dataRow["soluong"] + "" == "") dataRow["soluong"] = 0;
                    if (dataRow["dongia"] + "" == "") dataRow["dongia"] = 0;
                    if (dataRow["soluong"] + "" != "" && dataRow["dongia"] + "" != "")
                    {
                        dataRow["thanhtien"] = Convert.ToDecimal(dataRow["soluong"]) * Convert.ToDecimal(dataRow["dongia"]);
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
        /// Adds up the lines into goods, VAT and discount totals, and writes each line's vattien
        /// and chietkhautien. Example: a 100000 line at 10% VAT and 5% discount gives 10000, 5000
        /// and a payable 105000.
        /// </summary>
        private void TinhThue()
        {
            try
            {
                if (gridControl_dm.DataSource == null) return;
                gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
                DataTable dt = (DataTable)gridControl_dm.DataSource;
                decimal sum = 0;
                decimal sumVat = 0;
                decimal sumChietKhau = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Fields of a Deleted row can't be read as current values, so those lines are
                    // skipped.
                    if (dt.Rows[i].RowState == DataRowState.Deleted) continue;
                    // Lines without a product are left out, matching save, which drops them.
                    if (dt.Rows[i]["masp"] + "" == "") continue;
                    decimal thanhtien = dt.Rows[i]["thanhtien"] + "" != "" ? Convert.ToDecimal(dt.Rows[i]["thanhtien"]) : 0;
                    sum += thanhtien;
                    decimal thuevat = dt.Rows[i]["thuevat"] + "" != "" ? Convert.ToDecimal(dt.Rows[i]["thuevat"]) : 0;
                    sumVat += thanhtien * thuevat / 100;
                    decimal chietkhau = dt.Rows[i]["chietkhau"] + "" != "" ? Convert.ToDecimal(dt.Rows[i]["chietkhau"]) : 0;
                    sumChietKhau += thanhtien * chietkhau / 100;
                    dt.Rows[i]["vattien"] = (thanhtien * thuevat / 100);
                    dt.Rows[i]["chietkhautien"] = (thanhtien * chietkhau / 100);
                }
                spinEdit_tienhang.Value = sum;
                spinEdit_tienvat.Value = sumVat;
                spinEdit_tienchietkhau.Value = sumChietKhau;
                // Payable equals goods plus VAT minus discount; any exception above is swallowed,
                // leaving the earlier totals shown.
                spinEdit_tienthanhtoan.EditValue = sum + sumVat - sumChietKhau;
            }
            catch { }
        }


        /// <summary>
        /// Before the unit popup opens, the list is filled with the units the line's product
        /// allows; with no product the list keeps its previous contents.
        /// </summary>
        private void repositoryItemPopupContainerEdit_donvitinh_QueryPopUp(object sender, CancelEventArgs e)
        {
            try
            {
                DataRow dataRow = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                if (dataRow != null)
                {
                    if (dataRow == null || dataRow["masp"] + "" == "") return;
                    DataRow[] dr = dtSanPham.Select("masp=" + dataRow["masp"]);
                    if (dr.Length > 0)
                    {
                        // Builds the IN list from the base unit plus id_dvt_xuat when present,
                        // e.g. "3,7" gives in (3,7).
                        string idDvt = dr[0]["id_dvt"] + (dr[0]["id_dvt_xuat"] + "" != "" ? "," + dr[0]["id_dvt_xuat"] : "");
                        DataTable dt = db.getDataTable("select * from dvt where isnull(del,0)=0 and id_dvt in (" + idDvt + ") order by dvt");
                        listBoxControl_donvitinh.DataSource = dt;
                    }
                    else listBoxControl_donvitinh.DataSource = null;
                }
            }
            catch { }
        }
        /// <summary>
        /// Writes the chosen unit straight into the DataRow and then reprices with the same rule as
        /// the unit branch of gridView_dm_CellValueChanged.
        /// </summary>
        private void listBoxControl_donvitinh_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataRow dataRow = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                if (dataRow != null)
                {
                    dataRow["id_dvt"] = listBoxControl_donvitinh.GetItemValue(listBoxControl_donvitinh.SelectedIndex);
                    dataRow["dvt"] = listBoxControl_donvitinh.GetItemText(listBoxControl_donvitinh.SelectedIndex);
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
                    DataRow dataRow1 = gridView_dm.GetDataRow(gridView_dm.FocusedRowHandle);
                    if (dataRow1 == null || dataRow1["masp"] + "" == "") return;
                    DataRow[] dr = dtSanPham.Select("masp=" + dataRow1["masp"]);
                    if (dr.Length > 0)
                    {
                        if (dataRow1["id_dvt"] + "" == dr[0]["id_dvt"] + "")
                        {
                            dataRow1["dongia"] = dr[0]["gianhap"];
                        }
                        else
                        {
                            dataRow1["dongia"] = dr[0]["gianhap"] + "" != "" && dr[0]["heso"] + "" != "" ? Convert.ToDecimal(dr[0]["gianhap"]) / Convert.ToDecimal(dr[0]["heso"]) : 0;
                        }
                        if (dataRow1["soluong"] + "" != "" && dataRow1["dongia"] + "" != "")
                        {
                            dataRow1["thanhtien"] = Convert.ToDecimal(dataRow1["soluong"]) * Convert.ToDecimal(dataRow1["dongia"]);
                        }
                        dataRow1["heso"] = dataRow1["id_dvt"] + "" == dr[0]["id_dvt"] + "" ? 1 : dr[0]["heso"];
                        TinhThue();
                    }
                }
                // Closes the popup editor and returns focus to the grid.
                gridControl_dm.FocusedView.HideEditor();
                gridControl_dm.Focus();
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
                listBoxControl_donvitinh_DoubleClick(sender, e);
            }
        }
        /// <summary>
        /// Deletion is done here instead of by the navigator's default, so the totals can be
        /// recomputed right after it.
        /// </summary>
        private void gridControl_dm_EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            if (e.Button.ButtonType == NavigatorButtonType.Remove)
            {
                e.Handled = true;
                gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.Remove);
                TinhThue();
            }
        }

        #region Sử dụng mã vạch
        /// <summary>
        /// Opens and resets quick barcode entry. The Tags carry product data to addSPmavach:
        /// barcode Tag = masp, quantity Tag = gianhap, unit Tag = base unit, name Tag = heso.
        /// </summary>
        private void sudungmavach()
        {
            layoutControlGroup2.Expanded = true;
            textEdit_mv_mavach.Tag = "";
            // The old code is selected rather than cleared, so the next scan overwrites it.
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
        /// Fires on every change to the text, so the product lookup runs per character and hits
        /// only when the whole text equals a upc.
        /// </summary>
        private void textEdit_mv_mavach_EditValueChanged(object sender, EventArgs e)
        {
            loadSPmavach();
        }
        private void loadSPmavach()
        {
            try
            {
                // Apostrophes are removed so the code cannot break the quoted filter expression.
                string mv = textEdit_mv_mavach.Text.Trim().Replace("'", "");
                if (mv == "") return;
                DataRow[] dtr = dtSanPham.Select("upc='" + mv + "'");
                if (dtr.Length > 0)
                {
                    textEdit_mv_mavach.Tag = dtr[0]["masp"];
                    textEdit_mv_tensp.Text = dtr[0]["tensp"] + "";
                    spinEdit_mv_soluong.EditValue = 1;
                    spinEdit_mv_soluong.Tag = dtr[0]["gianhap"];
                    lookUpEdit_mv_dvt.Tag = dtr[0]["id_dvt"];
                    textEdit_mv_tensp.Tag = dtr[0]["heso"];
                    // The selectable units are the base unit plus id_dvt_xuat, as in the grid
                    // popup.
                    string idDvt = dtr[0]["id_dvt"] + (dtr[0]["id_dvt_xuat"] + "" != "" ? "," + dtr[0]["id_dvt_xuat"] : "");
                    DataTable dt = db.getDataTable("select * from dvt where isnull(del,0)=0 and id_dvt in (" + idDvt + ") order by dvt");
                    lookUpEdit_mv_dvt.Properties.DataSource = dt;
                    lookUpEdit_mv_dvt.EditValue = dtr[0]["id_dvt"];
                    // With the sdMV setting the scan is added at once with quantity 1; otherwise
                    // focus goes to quantity and Enter adds.
                    if (globalSetting.sdMV) addSPmavach();
                    else spinEdit_mv_soluong.Focus();
                }
            }
            catch { }
        }
        /// <summary>
        /// Needs a matched product, a grid data source and a unit; otherwise it does nothing.
        /// </summary>
        private void addSPmavach()
        {
            try
            {
                if (isReadOnly) return;
                if (textEdit_mv_mavach.Tag + "" != "" && gridControl_dm.DataSource != null && lookUpEdit_mv_dvt.EditValue + "" != "")
                {
                    DataTable dtt = (DataTable)gridControl_dm.DataSource;
                    // A match needs both product and unit, so the same product in another unit
                    // becomes its own line.
                    DataRow[] dtr = dtt.Select("masp=" + textEdit_mv_mavach.Tag + " and id_dvt=" + lookUpEdit_mv_dvt.EditValue);
                    if (dtr.Length > 0)
                    {
                        dtr[0]["id_dvt"] = lookUpEdit_mv_dvt.EditValue;
                        dtr[0]["dvt"] = lookUpEdit_mv_dvt.GetColumnValue("dvt") + "";
                        // Scanning a product already in the grid in the same unit adds the quantity
                        // to the existing line instead of adding a duplicate line, e.g. 2 on the
                        // line plus a scan of 1 gives 3.
                        dtr[0]["soluong"] = spinEdit_mv_soluong.EditValue + "" != "" ? spinEdit_mv_soluong.Value + Convert.ToDecimal(dtr[0]["soluong"]) : dtr[0]["soluong"];
                        if (dtr[0]["id_dvt"] + "" == lookUpEdit_mv_dvt.Tag + "")
                        {
                            dtr[0]["dongia"] = spinEdit_mv_soluong.Tag;
                        }
                        else
                        {
                            // A non-base unit is priced at gianhap / heso, taken from the Tags; a
                            // missing Tag gives 0.
                            dtr[0]["dongia"] = spinEdit_mv_soluong.Tag + "" != "" && textEdit_mv_tensp.Tag + "" != "" ? Convert.ToDecimal(spinEdit_mv_soluong.Tag) / Convert.ToDecimal(textEdit_mv_tensp.Tag) : 0;
                        }
                        if (dtr[0]["soluong"] + "" != "" && dtr[0]["dongia"] + "" != "")
                        {
                            dtr[0]["thanhtien"] = Convert.ToDecimal(dtr[0]["soluong"]) * Convert.ToDecimal(dtr[0]["dongia"]);
                        }
                        dtr[0]["heso"] = dtr[0]["id_dvt"] + "" == lookUpEdit_mv_dvt.Tag + "" ? 1 : textEdit_mv_tensp.Tag;
                    }
                    else
                    {
                        DataRow dr = dtt.NewRow();
                        dr["masp"] = textEdit_mv_mavach.Tag;
                        dr["id_dvt"] = lookUpEdit_mv_dvt.EditValue;
                        dr["dvt"] = lookUpEdit_mv_dvt.GetColumnValue("dvt") + "";
                        // A new line takes the panel quantity, or 1 when the quantity box is
                        // empty.
                        dr["soluong"] = spinEdit_mv_soluong.EditValue + "" != "" ? spinEdit_mv_soluong.EditValue : 1;
                        if (dr["id_dvt"] + "" == lookUpEdit_mv_dvt.Tag + "")
                        {
                            dr["dongia"] = spinEdit_mv_soluong.Tag;
                        }
                        else
                        {
                            dr["dongia"] = spinEdit_mv_soluong.Tag + "" != "" && textEdit_mv_tensp.Tag + "" != "" ? Convert.ToDecimal(spinEdit_mv_soluong.Tag) / Convert.ToDecimal(textEdit_mv_tensp.Tag) : 0;
                        }
                        if (dr["soluong"] + "" != "" && dr["dongia"] + "" != "")
                        {
                            dr["thanhtien"] = Convert.ToDecimal(dr["soluong"]) * Convert.ToDecimal(dr["dongia"]);
                        }
                        dr["heso"] = dr["id_dvt"] + "" == lookUpEdit_mv_dvt.Tag + "" ? 1 : textEdit_mv_tensp.Tag;
                        dr["thuevat"] = 0;
                        dr["chietkhau"] = 0;
                        dtt.Rows.Add(dr);
                    }
                    // Focuses and selects the first grid line with this product, which is the
                    // merged line only when no other unit of it is listed earlier.
                    int selectIndex = gridView_dm.LocateByValue("masp", textEdit_mv_mavach.Tag);
                    gridView_dm.ClearSelection();
                    gridView_dm.FocusedRowHandle = selectIndex;
                    gridView_dm.SelectRow(selectIndex);
                    TinhThue();
                    // Resets the panel for the next scan.
                    sudungmavach();
                }
            }
            catch { }
        }

        /// <summary>
        /// Right arrow moves to the unit box; Enter adds the line.
        /// </summary>
        private void spinEdit_mv_soluong_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right) { lookUpEdit_mv_dvt.Focus(); }
            else if (e.KeyCode == Keys.Return) addSPmavach();
        }
        private void lookUpEdit_mv_dvt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) addSPmavach();
        }
        /// <summary>
        /// Enter or Right arrow after a code moves to quantity with its text selected, ready to
        /// overwrite.
        /// </summary>
        private void textEdit_mv_mavach_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Return)
            {
                spinEdit_mv_soluong.Focus();
                spinEdit_mv_soluong.SelectAll();
            }
        }
        #endregion
        /// <summary>
        /// Reloads the receipt from the database, dropping unsaved line edits; lookups and the
        /// product cache stay as they were.
        /// </summary>
        private void btnRef_Click(object sender, EventArgs e)
        {
            loadData();
        }

        #region import
        /// <summary>
        /// Shows a format reminder, then imports lines from a spreadsheet; it needs the grid to
        /// have a data source (blank or loaded receipt).
        /// </summary>
        private void hyperLinkEdit_import_OpenLink(object sender, OpenLinkEventArgs e)
        {
            XtraMessageBox.Show("Yêu cầu file import đúng định dạng file mẫu.", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            DataTable dt1 = (DataTable)gridControl_dm.DataSource;
            if (dt1 == null) return;
            openFileDialog1.Title = "Chọn thông tin import";
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "Excel files 97-2003, 2013(*.xls;*.xlsx)|*.xls;*.xlsx";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (wd != null) wd.Dispose();
                wd = new DevExpress.Utils.WaitDialogForm("Đang load dữ liệu...", "Hệ thống xử lý");
                try
                {
                    ConnectExcel ex = new ConnectExcel();
                    // Reads the first sheet returned: column 0 is the code, 1 the quantity, 2 the
                    // unit price.
                    DataTable dttmp = ex.getDataset(openFileDialog1.FileName, "").Tables[0];
                    for (int i = 0; i < dttmp.Rows.Count; i++)
                    {
                        object oma = dttmp.Rows[i][0] + "";
                        object osl = dttmp.Rows[i][1];
                        object ogia = dttmp.Rows[i][2];
                        // xử lý mã
                        oma = oma.ToString().Trim().Replace("'", "");
                        decimal soluong, ogianhap;
                        // Rows with an empty code, or a quantity or price that is not a decimal,
                        // are skipped with no message.
                        if (oma + "" != "" && decimal.TryParse(osl + "", out soluong) && decimal.TryParse(ogia + "", out ogianhap))
                        {
                            // Import matches codes on maupc, while barcode entry uses upc.
                            DataRow[] dtr = dtSanPham.Select("maupc='" + oma + "'");
                            if (dtr.Length > 0)
                            {
                                // A product already in the grid, in any unit, gets the quantity
                                // added and keeps its price. Example: 2 lines at 15000 plus 3
                                // gives 5 and 75000.
                                DataRow[] dr = dt1.Select("masp=" + dtr[0]["masp"]);
                                if (dr.Length > 0)
                                {
                                    dr[0]["soluong"] = (dr[0]["soluong"] + "" != "" ? Convert.ToDecimal(dr[0]["soluong"]) : 0) + soluong;
                                    if (dr[0]["soluong"] + "" != "" && dr[0]["dongia"] + "" != "")
                                    {
                                        dr[0]["thanhtien"] = Convert.ToDecimal(dr[0]["soluong"]) * Convert.ToDecimal(dr[0]["dongia"]);
                                    }
                                }
                                else
                                {
                                    // A new line uses the product's base unit with the file's
                                    // price, heso 1 and zero VAT and discount.
                                    DataRow dr1 = dt1.NewRow();
                                    dr1["masp"] = dtr[0]["masp"];
                                    dr1["id_dvt"] = dtr[0]["id_dvt"];
                                    dr1["dvt"] = dtr[0]["dvt"];
                                    dr1["soluong"] = soluong;
                                    dr1["dongia"] = ogianhap;
                                    if (dr1["soluong"] + "" != "" && dr1["dongia"] + "" != "")
                                    {
                                        dr1["thanhtien"] = Convert.ToDecimal(dr1["soluong"]) * Convert.ToDecimal(dr1["dongia"]);
                                    }
                                    dr1["heso"] = 1;
                                    dr1["thuevat"] = 0;
                                    dr1["chietkhau"] = 0;
                                    dt1.Rows.Add(dr1);
                                }
                            }
                        }
                    }
                    // Totals are recomputed once, after all rows are read.
                    TinhThue();
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
                finally { if (wd != null) wd.Dispose(); }
            }
        }
        #endregion
    }
}
