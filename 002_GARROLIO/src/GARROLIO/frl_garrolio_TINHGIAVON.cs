/*
 * Calculates cost-of-goods runs for a closing day, by weighted average or by FIFO, removes them
 * again, and lists past runs in a grid. On load, loadCombo picks the method from whether KT_GIAVON
 * holds rows and shows the latest run date. loadData then fills the grid from the matching view
 * and locks the method choice once runs exist. btnTinh sends the picked day to tinhGiaBQ or
 * tinhGiaFIFO, which read carried rows from KT_KETCHUYENCUOITHANG, price lines, insert a new
 * carried set and write prices back. delete reverses a run, and on success every action reloads
 * through loadCombo and then loadData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace GARROLIO
{
    /// <summary>
    /// db, wd, logger, Print and the _is_* permission flags used here are members of frmGlobal; wd
    /// is the one wait dialog shared by every step below.
    /// </summary>
    public class frl_garrolio_TINHGIAVON : frmGlobal
    {
        public frl_garrolio_TINHGIAVON()
        {
            InitializeComponent();
        }

        #region DEFINE AREA

        /// <summary>
        /// Set only when loadCombo finishes without error. Until then loadData clears the grid and
        /// stops, so a SelectedIndexChanged raised while loadCombo sets the radio group does not
        /// query a view too early.
        /// </summary>
        bool isLoadCombo = false;

        /// <summary>
        /// Last grid hit recorded on MouseDown; DoubleClick reads it so that a double-click outside
        /// a data row does not call edit.
        /// </summary>
        GridHitInfo hitInfo = null;

        #endregion

        #region PUBLIC AREA

        /// <summary>
        /// The order matters: loadCombo must choose the method and set isLoadCombo before loadData
        /// can query a view.
        /// </summary>
        private void frl_hrm_NHANVIEN_DIACHI_Load(object sender, EventArgs e)
        {
            loadCombo();
            loadData();

            // Toolbar items follow the permission flags. Refresh needs view rights, while print
            // and Excel export both need print rights.
            barButtonItem_add.Enabled = _is_add;
            barButtonItem_edi.Enabled = _is_edit;
            barButtonItem_del.Enabled = _is_delete;
            barButtonItem_ref.Enabled = _is_view;
            barButtonItem_prt.Enabled = _is_print;
            barButtonItem_exc.Enabled = _is_print;
            // The calculate button needs add rights, the same flag that tinhGiaBQ and tinhGiaFIFO
            // check again on entry.
            btnTinh.Enabled = _is_add;
        }

        /// <summary>
        /// Chooses the method and shows the last run date. Any row in KT_GIAVON selects average
        /// (index 0); an empty table selects FIFO (index 1).
        /// </summary>
        private void loadCombo()
        {
            if (wd != null) wd.Dispose();
            wd = new WaitDialogForm("Vui lòng chờ ...", "Đang tải danh mục");
            this.TopMost = false;

            try
            {
                DataTable dt = db.getDataTable("SELECT * FROM KT_GIAVON");
                if (dt != null && dt.Rows.Count > 0) radioGroup_pp.SelectedIndex = 0;
                else radioGroup_pp.SelectedIndex = 1;

                // The average table's latest date is read first and is replaced by the FIFO
                // table's when FIFO is chosen. Appending "" turns both null and DBNull into an
                // empty string, so an empty table clears the date box instead of reaching
                // Convert.ToDateTime.
                Object obj = db.getObject("SELECT max(NGAY) FROM KT_GIAVON");
                if (radioGroup_pp.SelectedIndex == 1) obj = db.getObject("SELECT max(NGAY) FROM KT_GIAVON_FIFO");
                if (obj + "" != "")
                {
                    dateEdit_tungay.EditValue = Convert.ToDateTime(obj);
                }
                else dateEdit_tungay.EditValue = null;

                isLoadCombo = true;
            }
            catch (Exception ex)
            {
                // On error isLoadCombo keeps its old value, so on the first load the grid stays
                // empty.
                logger.Error(ex);
            }
            finally
            {
                if (wd != null) wd.Dispose();
            }
        }

        /// <summary>
        /// Fills the grid, newest first, from VIEW_KT_GIAVON or VIEW_KT_GIAVON_FIFO according to
        /// the radio group index.
        /// </summary>
        private void loadData()
        {
            if (!_is_view) return;

            try
            {
                // The grid is cleared before the isLoadCombo check, so it stays empty whenever
                // loading is blocked.
                gridControl_dm.DataSource = null;
                if (isLoadCombo == false) return;
                if (wd != null) wd.Dispose();
                wd = new WaitDialogForm("Vui lòng chờ ...", "Đang tải danh mục");
                this.TopMost = false;

                String str = "select * from VIEW_KT_GIAVON order by NGAY desc";
                if (radioGroup_pp.SelectedIndex == 1) str = "select * from VIEW_KT_GIAVON_FIFO order by NGAY desc";
                DataTable dt = db.getDataTable(str);

                gridControl_dm.DataSource = dt;
                radioGroup_pp.Enabled = true;
                str = "SELECT id FROM KT_GIAVON where ngay>(select max(ngay) from KT_KETCHUYENCUOITHANG)";
                if (radioGroup_pp.SelectedIndex == 1) str = "SELECT id FROM KT_GIAVON_FIFO where ngay>(select max(ngay) from KT_KETCHUYENCUOITHANG)";
                Object ojb = db.getObject(str);
                // The method can be switched only while the chosen view returns no rows. Once a
                // run exists the radio group is disabled until delete empties the view.
                if (dt != null && dt.Rows.Count > 0)
                {
                    radioGroup_pp.Enabled = false;
                }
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

        /// <summary>
        /// Reloads the grid whenever that date value changes.
        /// </summary>
        private void barEditItem_tungay_EditValueChanged(object sender, EventArgs e)
        {
            loadData();
        }

        private void addnew()
        {
            if (!_is_add) return;
        }

        private void edit()
        {
            if (!_is_edit) return;
        }

        /// <summary>
        /// Reverses only the run in the first selected row, even though the grid allows multiple
        /// selection. Two confirmations, both defaulting to No, come first.
        /// </summary>
        private void delete()
        {
            if (!_is_delete) return;

            if (XtraMessageBox.Show("Bạn có chắn chắn muốn xóa hay không?", "Thông báo", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

            if (XtraMessageBox.Show("Thao tác này sẽ xóa dữ liệu sao. Bạn có chắn chắn muốn xóa hay không ?", "Thông báo", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

            try
            {
                int[] selectedRowsHandle = gridView_dm.GetSelectedRows();
                if (selectedRowsHandle.Length == 0) return;

                if (wd != null) wd.Dispose();
                wd = new WaitDialogForm("Vui lòng chờ ...", "Đang tải danh mục");

                // NGAY enters the SQL as its text form. The MACHUNGTU comparison uses that same
                // text, the form both runs use when they clear their ATC rows.
                Object ngay = gridView_dm.GetRowCellValue(selectedRowsHandle[0], "NGAY");
                Object loaisudung = gridView_dm.GetRowCellValue(selectedRowsHandle[0], "LOAISUDUNG");

                if (ngay + "" == "") return;

                Object idchungtu = "";
                // LOAISUDUNG "0" clears the average run's ATC rows in KT_SLKHO and finds its
                // HD_SDKHO voucher. "NHAPXUAT" does the same with the FIFO tables. Any other value
                // skips both branches.
                if (loaisudung + "" == "0")
                {
                    db.executeNonQuery("DELETE FROM KT_SLKHO where code like 'ATC%' and MACHUNGTU=N'" + ngay + "'", false);
                    idchungtu = db.getObject("SELECT ID_CHUNGTU FROM HD_SDKHO where LOAISUDUNG = 'HANGHOA' and NGAY = '" + ngay + "'");
                }
                else if (loaisudung + "" == "NHAPXUAT")
                {
                    db.executeNonQuery("DELETE FROM KT_NHAPXUAT where code like 'ATC%' and MACHUNGTU=N'" + ngay + "'", false);
                    idchungtu = db.getObject("SELECT ID_CHUNGTU FROM HD_NHAPXUAT where LOAICHUNGTU = 'SOPHIEU' and NGAY = '" + ngay + "'");
                }
                // The run's carried rows go too, so that the run leaves the list.
                db.executeNonQuery("DELETE FROM KT_KETCHUYENCUOITHANG where NGAY = '" + ngay + "'", false);

                // With no voucher found, this falls back to the highest ID_CHUNGTU among VND
                // HD_MUABAN vouchers that match the code and LOAI_APDUNG filter. Both runs use the
                // same fallback.
                if (idchungtu + "" == "") idchungtu = db.getObject("SELECT MAX(ID_CHUNGTU) FROM HD_MUABAN WHERE MACHUNGTU NOT LIKE N'HU%' AND LOAI_APDUNG IN ('CODINH','KOADOINO','TICHHOP') AND TIEN_TE=N'VND'");

                if (idchungtu + "" != "")
                {
                    String str = "SELECT * FROM KT_SLKHO where ID_CHUNGTU = '" + idchungtu + "' and NGAY = '" + ngay + "'";
                    DataTable dt = db.getDataTable(str);
                    // Only GIAVON is set to null. GetChanges then holds just these modified rows,
                    // and it returns null when the voucher has no rows that day, which skips the
                    // update.
                    for (int i = 0; i < dt.Rows.Count; i++) dt.Rows[i]["GIAVON"] = System.DBNull.Value;
                    DataTable dt_upd = dt.GetChanges();
                    if (dt_upd != null) db.UpdateDataset(ref dt_upd, "KT_SLKHO");
                }

                // A failing Convert.ToDateTime lands in the catch after the deletes have already
                // run, so the history entry and the reload are skipped.
                globalFunction.LogHistory("Đã xóa tính giá vốn ngày " + Convert.ToDateTime(ngay).ToString("dd/MM/yyyy"));
                loadCombo();
                loadData();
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

        private void barButtonItem_add_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            addnew();
        }

        private void barButtonItem_edi_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            edit();
        }

        private void barButtonItem_del_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            delete();
        }

        private void barButtonItem_ref_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            loadData();
        }

        /// <summary>
        /// The print and Excel handlers differ only in the sixth Print argument, which is true for
        /// the Excel item. An empty grid does nothing.
        /// </summary>
        private void barButtonItem_prt_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;

            if (gridView_dm.RowCount > 0)
            {
                Print(gridControl_dm, null, null, null, 1, false, false);
            }
        }

        private void barButtonItem_exc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;

            if (gridView_dm.RowCount > 0)
            {
                Print(gridControl_dm, null, null, null, 1, true, false);
            }
        }
        #endregion

        #region EVETNS AREA

        private void gridControl_dm_MouseDown(object sender, MouseEventArgs e)
        {
            hitInfo = gridView_dm.CalcHitInfo(e.Location);
        }

        private void gridControl_dm_DoubleClick(object sender, EventArgs e)
        {
            if (hitInfo != null && hitInfo.InRow) edit();
        }

        private void child_DataChange(object sender, EventArgs e)
        {
        }

        private void gridControl_dm_KeyDown(object sender, KeyEventArgs e)
        {
            // The Enter key leads to edit, just as a double-click on a row does.
            if (e.KeyCode == Keys.Return) edit();
        }

        private void btnTinh_Click(object sender, EventArgs e)
        {
            // Index 0 runs the average calculation; any other index runs FIFO.
            if (radioGroup_pp.SelectedIndex == 0) tinhGiaBQ();
            else tinhGiaFIFO();
        }
        #endregion

        /// <summary>
        /// Average run. It blends carried prices with the view's opening prices for each product,
        /// stores a new carried set dated ngay with current stock quantities, then prices the
        /// voucher's goods lines from that set.
        /// </summary>
        private void tinhGiaBQ()
        {
            if (!_is_add) return;
            try
            {
                if (XtraMessageBox.Show("Bạn có chắn chắn muốn thực hiện thao tác này hay không?", "Thông báo", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
                gridControl_dm.DataSource = null;
                // An empty date ends the run with the grid already cleared; it stays empty until
                // the next reload.
                if (dateEdit_ngay.EditValue + "" == "") return;
                if (wd != null) wd.Dispose();
                wd = new WaitDialogForm("Vui lòng chờ ...", "Đang tải danh mục");
                this.TopMost = false;

                clsSanPham s = new clsSanPham();
                DataTable dt_mualai = db.getDataTable("SELECT * FROM KT_KETCHUYENCUOITHANG");
                // The closing moment is 23:59:59 of the picked day, whatever time the editor
                // holds. This DateTime's default text form goes into every SQL literal below.
                DateTime ngay = dateEdit_ngay.DateTime.Date.AddDays(1).AddSeconds(-1);
                // Without an HD_SDKHO voucher at that moment, dt_mualai keeps every
                // KT_KETCHUYENCUOITHANG row from all dates.
                Object idchungtu = db.getObject("SELECT ID_CHUNGTU FROM HD_SDKHO where LOAISUDUNG = 'HANGHOA' and NGAY = '" + ngay + "'");
                if (idchungtu + "" != "")
                {
                    // The carried rows of that voucher, as the FIFO run reads them.
                    dt_mualai = db.getDataTable("SELECT * FROM KT_KETCHUYENCUOITHANG where ID_CHUNGTU='" + idchungtu + "'");
                }
                else idchungtu = db.getObject("SELECT MAX(ID_CHUNGTU) FROM HD_MUABAN WHERE MACHUNGTU NOT LIKE N'HU%' AND LOAI_APDUNG IN ('CODINH','KOADOINO','TICHHOP') AND TIEN_TE=N'VND'");
                // If even the fallback finds no voucher, the run ends before anything is deleted.
                if (idchungtu + "" == "") return;

                // Xóa sổ sách giá vốn
                db.executeNonQuery("DELETE FROM KT_SLKHO where code like 'ATC%' and MACHUNGTU=N'" + ngay + "'", false);
                String sql = "select * from VIEW_KETCHUYENCUOITHANG where ID_CHUNGTU = N'" + idchungtu + "' and NGAY = '" + ngay + "'";
                DataTable dt_2 = db.getDataTable(sql);

                // A null here stops the run after the ATC rows above have already been deleted.
                DataTable dt_sldk = s.getSLhientaitheokho();
                if (dt_sldk == null) return;
                int i = 0;

                // Lặp từng hàng hàng đã tính giá vốn
                DataTable dt_ketchuyen = dt_mualai.Clone();
                for (i = 0; i < dt_mualai.Rows.Count; i++)
                {
                    // An empty GIAVON or SOLUONGNHAP counts as 0.
                    Decimal giavon = dt_mualai.Rows[i]["GIAVON"] + "" != "" ? Convert.ToDecimal(dt_mualai.Rows[i]["GIAVON"]) : 0;
                    Decimal sl = dt_mualai.Rows[i]["SOLUONGNHAP"] + "" != "" ? Convert.ToDecimal(dt_mualai.Rows[i]["SOLUONGNHAP"]) : 0;

                    // Tính lại giá vốn theo số lượng tồn kho
                    DataRow[] r_2 = dt_2.Select("MAHANG = " + dt_mualai.Rows[i]["MAHANG"]);
                    if (r_2.Length > 0)
                    {
                        // Setting MAKHO to 1 marks the view row as used, so the second loop does
                        // not add that product again.
                        r_2[0]["MAKHO"] = 1;
                        Decimal gv_dk = r_2[0]["GIAVON"] + "" != "" ? Convert.ToDecimal(r_2[0]["GIAVON"]) : 0;
                        Decimal sl_dk = r_2[0]["SOLUONG"] + "" != "" ? Convert.ToDecimal(r_2[0]["SOLUONG"]) : 0;
                        // Example: a carried 4 at 10 and an opening 2 at 16 give (40 + 32) / 6 =
                        // 12. If the quantities sum to zero or less, the carried price stays.
                        if (sl + sl_dk > 0) giavon = (giavon * sl + gv_dk * sl_dk) / (sl + sl_dk);
                    }

                    // Tính số lượng tồn kho của mặt hàng
                    sl = 0;
                    // getSLhientaitheokho names the product idSANPHAM and the stock SOLUONGCONLAI.
                    DataRow[] rows = dt_sldk.Select("idSANPHAM = " + dt_mualai.Rows[i]["MAHANG"]);
                    // sl is reset and summed over every matching stock row, so the new carried row
                    // holds current stock rather than the blended quantity.
                    for (int j = 0; j < rows.Length; j++) sl += rows[j]["SOLUONGCONLAI"] + "" != "" ? Convert.ToDecimal(rows[j]["SOLUONGCONLAI"]) : 0;
                    // Values go in by position into the cloned columns: MAHANG, ID_CHUNGTU left
                    // null, NGAY, quantity, then price. Any later columns take their defaults.
                    dt_ketchuyen.Rows.Add(dt_mualai.Rows[i]["MAHANG"], System.DBNull.Value, ngay, sl, giavon);
                }

                // Adds view products that had no carried row. Only rows whose MAKHO still reads
                // "0" pass, so rows with another or an empty MAKHO are left out as well.
                for (i = 0; i < dt_2.Rows.Count; i++)
                {
                    if (dt_2.Rows[i]["MAKHO"] + "" == "0")
                    {
                        Decimal sl = 0;
                        DataRow[] rows = dt_sldk.Select("idSANPHAM = " + dt_2.Rows[i]["MAHANG"]);
                        for (int j = 0; j < rows.Length; j++) sl += rows[j]["SOLUONGCONLAI"] + "" != "" ? Convert.ToDecimal(rows[j]["SOLUONGCONLAI"]) : 0;
                        dt_ketchuyen.Rows.Add(dt_2.Rows[i]["MAHANG"], System.DBNull.Value, ngay, sl, dt_2.Rows[i]["GIAVON"]);
                    }
                }

                // Every row of dt_ketchuyen is new, so GetChanges returns all of them and they are
                // inserted. Older carried rows are not removed here.
                DataTable dt_ins = dt_ketchuyen.GetChanges();
                if (dt_ins != null) db.UpdateDataset(ref dt_ins, "KT_KETCHUYENCUOITHANG");

                // Cập nhật chứng từ dòng đầu tiên quầy
                sql = "select * from HD_MUABAN_CHITIET where ID_CHUNGTU = '" + idchungtu + "' and NGAY = '" + ngay + "' and LOAI_DONGHANG=N'HANGHOA' ORDER BY STT";
                DataTable dt_cu = db.getDataTable(sql);
                // Each goods line takes its product's carried price divided by its own quantity;
                // GIAVON 12 with SOLUONG 3 gives 4. A missing value gives 0. A zero SOLUONG
                // throws, and the catch logs it after the carried rows were saved.
                for (i = 0; i < dt_cu.Rows.Count; i++)
                {
                    DataRow[] r_2 = dt_ketchuyen.Select("MAHANG = " + dt_cu.Rows[i]["MAHANG"]);
                    if (r_2.Length > 0)
                    {
                        dt_cu.Rows[i]["GIAVON"] = string.Concat(r_2[0]["GIAVON"]) != "" && string.Concat(dt_cu.Rows[i]["SOLUONG"]) != ""
                            ? Convert.ToDecimal(r_2[0]["GIAVON"]) / Convert.ToDecimal(dt_cu.Rows[i]["SOLUONG"]) : 0;
                    }
                }
                dt_ins = dt_cu.GetChanges();
                if (dt_ins != null) db.UpdateDataset(ref dt_ins, "HD_MUABAN_CHITIET");

                // This runs on the success path only; any early return or exception skips the
                // history entry, the reload and the message.
                globalFunction.LogHistory("Đã tính giá vốn ngày " + ngay.ToString("dd/MM/yyyy"));
                loadCombo();
                loadData();
                XtraMessageBox.Show("Tính giá vốn thành công", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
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

        // Tính giá vốn theo FIFO
        private void tinhGiaFIFO()
        {
            // FIFO run. For each stock line of the voucher, it draws that line's quantity from
            // receipts, starting at the receipt the product's carried row points to. It records
            // how far that receipt is used and writes a price to the stock line.
            if (!_is_add) return;
            try
            {
                if (XtraMessageBox.Show("Bạn có chắn chắn muốn thực hiện thao tác này hay không?", "Thông báo", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
                gridControl_dm.DataSource = null;
                if (dateEdit_ngay.EditValue + "" == "") return;
                if (wd != null) wd.Dispose();
                wd = new WaitDialogForm("Vui lòng chờ ...", "Đang tải danh mục");
                this.TopMost = false;

                DataTable dt_mualai = db.getDataTable("SELECT * FROM KT_KETCHUYENCUOITHANG");
                DateTime ngay = dateEdit_ngay.DateTime.Date.AddDays(1).AddSeconds(-1);
                // The voucher comes from HD_NHAPXUAT here, not from HD_SDKHO as in the average
                // run. The fallback and the all-dates dt_mualai work the same way.
                Object idchungtu = db.getObject("SELECT ID_CHUNGTU FROM HD_NHAPXUAT where LOAICHUNGTU = 'SOPHIEU' and NGAY = '" + ngay + "'");
                if (idchungtu + "" != "")
                {
                    dt_mualai = db.getDataTable("SELECT * FROM KT_KETCHUYENCUOITHANG where ID_CHUNGTU='" + idchungtu + "'");
                }
                else idchungtu = db.getObject("SELECT MAX(ID_CHUNGTU) FROM HD_MUABAN WHERE MACHUNGTU NOT LIKE N'HU%' AND LOAI_APDUNG IN ('CODINH','KOADOINO','TICHHOP') AND TIEN_TE=N'VND'");
                if (idchungtu + "" == "") return;

                // Xóa sổ sách giá vốn
                db.executeNonQuery("DELETE FROM KT_NHAPXUAT where code like 'ATC%' and MACHUNGTU=N'" + ngay + "'", false);
                // Takes receipts strictly before the closing moment, leaving out voucher codes
                // starting with HU, service lines and non-VND vouchers. It adds every YCNB_MUABAN
                // row with no date limit. The FIFO walk below treats the row order of this table
                // as receipt order.
                // MACHUNGTU is selected for the walk below.
                String viewname = "(SELECT a.NGAY, a.MACHUNGTU, b.MAHANG, CAST(b.SOLUONGNHAP AS decimal(18,4)) AS SOLUONGNHAP, b.THANHTIEN_NHAP FROM HD_MUABAN_CHITIET b INNER JOIN HD_MUABAN a ON a.ID_CHUNGTU = b.ID_CHUNGTU"
                    + " WHERE a.MACHUNGTU NOT LIKE N'HU%' AND a.LOAI_APDUNG IN ('CODINH','KOADOINO','TICHHOP')" + " AND a.NGAY<'" + ngay + "'" + " AND b.LOAI_DONGHANG NOT LIKE N'%DICHVU' AND a.TIEN_TE = N'VND'" + " UNION ALL"
                    + "  SELECT NGAY, MACHUNGTU, MAHANG, SOLUONG, GIANHAP_CHUATHUE FROM YCNB_MUABAN";
                viewname = "SELECT * FROM " + viewname + ") AS a";
                DataTable dt_nhapxuat = db.getDataTable(viewname);

                // The key a.ID lets the priced rows be written back.
                String sql = "select a.ID, a.MAHANG, a.MAKHO, a.MACHUNGTU, cast(a.SOLUONG as decimal(18,4)) as SOLUONG, cast(a.GIAVON as decimal(18,4)) as GIAVON from KT_SLKHO a"
                    + " where a.ID_CHUNGTU = '" + idchungtu + "' and NGAY = '" + ngay + "'";
                DataTable dt_tonkho = db.getDataTable(sql);
                // With no stock lines for that voucher and day there is nothing to price. wd is
                // closed first so the message shows on its own, and only the KT_NHAPXUAT delete
                // above has run.
                if (dt_tonkho.Rows.Count == 0)
                {
                    if (wd != null) wd.Dispose();
                    XtraMessageBox.Show("Bảng kê NHẬP XUẤT lỗi. Có vẻ chưa có số lượng tồn kho.\n Hãy thanh toán lại. \nMinh Tú ĐT: 0900.000.000", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Read after the delete above, so this moment's ATC rows are gone. A product needs
                // at least one remaining row here to be priced.
                DataTable dt_gia = db.getDataTable("SELECT * FROM KT_NHAPXUAT");
                for (int i = 0; i < dt_tonkho.Rows.Count; i++)
                {
                    // Progress text counts stock lines, for example "3/40" on the third of forty.
                    wd.Caption = "Đang xử lý " + (i + 1) + "/" + dt_tonkho.Rows.Count;
                    Object mahang = dt_tonkho.Rows[i]["MAHANG"];
                    Object kho = dt_tonkho.Rows[i]["MAKHO"];
                    Decimal giavon = 0;
                    Decimal sl = 0;
                    // GIAVON is zeroed before any skip, so skipped lines are written back with 0.
                    dt_tonkho.Rows[i]["GIAVON"] = 0;
                    if (kho + "" == "" || mahang + "" == "") continue;
                    DataRow[] rs_gia = dt_gia.Select("MAHANG = " + mahang);
                    if (rs_gia.Length == 0) continue;
                    // The stock row's quantity is SOLUONG.
                    sl = Convert.ToDecimal(dt_tonkho.Rows[i]["SOLUONG"]);
                    // Only the first carried row for the product is used. When dt_mualai holds all
                    // dates, which row comes first depends on the order the database returns them.
                    DataRow[] rs_kcct = dt_mualai.Select("MAHANG = " + mahang);
                    // With no carried row, the walk starts at the product's first receipt in
                    // dt_nhapxuat with nothing used yet, priced from KT_NHAPXUAT. If the product
                    // has no receipt, machungtu stays 0 and the line keeps price 0.
                    if (rs_kcct.Length == 0)
                    {
                        Object machungtu = 0;
                        for (int k = 0; k < dt_nhapxuat.Rows.Count; k++)
                        {
                            if (string.Concat(dt_nhapxuat.Rows[k]["MAHANG"]) == string.Concat(mahang))
                            {
                                machungtu = dt_nhapxuat.Rows[k]["MACHUNGTU"];
                                break;
                            }
                        }
                        if (string.Concat(machungtu) == "0") continue;
                        // In the column order that the average run uses: MAHANG, ID_CHUNGTU, NGAY,
                        // SOLUONGNHAP, GIAVON, MACHUNGTU.
                        dt_mualai.Rows.Add(mahang, null, ngay, 0, rs_gia[0]["GIAVON"], machungtu);
                        rs_kcct = dt_mualai.Select("MAHANG = " + mahang);
                    }
                    if (rs_kcct.Length > 0)
                    {
                        // giavon now holds the carried SOLUONGNHAP, the quantity already taken
                        // from the receipt named by MACHUNGTU.
                        giavon = Convert.ToDecimal(rs_kcct[0]["SOLUONGNHAP"]);
                        // MACHUNGTU is a code, so it is quoted.
                        DataRow[] rows = dt_nhapxuat.Select("MAHANG = " + mahang + " AND MACHUNGTU = '" + rs_kcct[0]["MACHUNGTU"] + "'");
                        // If that receipt is missing from dt_nhapxuat, the line keeps price 0 and
                        // its carried row is unchanged.
                        if (rows.Length > 0)
                        {
                            Decimal slnhap = Convert.ToDecimal(rows[0]["SOLUONGNHAP"]);
                            // The need fits in what is left of the receipt. Example: receipt 10,
                            // used 4, need 5; since 5 ≤ 6, the used amount becomes 9 and the price
                            // is the receipt's THANHTIEN_NHAP over the stock SOLUONG.
                            if (sl <= (slnhap - giavon))
                            {
                                rs_kcct[0]["SOLUONGNHAP"] = giavon + sl;
                                dt_tonkho.Rows[i]["GIAVON"] = string.Concat(rows[0]["THANHTIEN_NHAP"]) != "" && string.Concat(dt_tonkho.Rows[i]["SOLUONG"]) != ""
                                    ? Convert.ToDecimal(rows[0]["THANHTIEN_NHAP"]) / Convert.ToDecimal(dt_tonkho.Rows[i]["SOLUONG"]) : 0;
                            }
                            else
                            {
                                // The need exceeds the remainder. The rest of this receipt is used
                                // up, then later dt_nhapxuat rows for the same product are taken
                                // in order until the need is met.
                                int count = dt_nhapxuat.Rows.IndexOf(rows[0]);
                                Decimal slgv = 0, tiengv = 0;
                                slgv += slnhap - giavon;
                                sl -= slnhap - giavon;
                                tiengv += (slnhap - giavon) * Convert.ToDecimal(rows[0]["THANHTIEN_NHAP"]);
                                rs_kcct[0]["SOLUONGNHAP"] = slnhap;
                                // The loop stops when sl reaches 0 or the table ends. If receipts
                                // run out, sl stays positive and the carried row points at the
                                // last receipt, fully used.
                                for (int j = count + 1; sl > 0 && j < dt_nhapxuat.Rows.Count; j++)
                                {
                                    if (string.Concat(dt_nhapxuat.Rows[j]["MAHANG"]) == string.Concat(mahang))
                                    {
                                        slnhap = Convert.ToDecimal(dt_nhapxuat.Rows[j]["SOLUONGNHAP"]);
                                        if (sl <= slnhap)
                                        {
                                            // The carried row now names this receipt and how much
                                            // of it is taken, so the next run starts from there.
                                            rs_kcct[0]["SOLUONGNHAP"] = sl;
                                            rs_kcct[0]["MACHUNGTU"] = dt_nhapxuat.Rows[j]["MACHUNGTU"];
                                            slgv += sl;
                                            tiengv += sl * Convert.ToDecimal(dt_nhapxuat.Rows[j]["THANHTIEN_NHAP"]);
                                            sl = 0;
                                        }
                                        else
                                        {
                                            sl -= slnhap;
                                            rs_kcct[0]["SOLUONGNHAP"] = slnhap;
                                            rs_kcct[0]["MACHUNGTU"] = dt_nhapxuat.Rows[j]["MACHUNGTU"];
                                            slgv += slnhap;
                                            tiengv += slnhap * Convert.ToDecimal(dt_nhapxuat.Rows[j]["THANHTIEN_NHAP"]);
                                        }
                                    }
                                }
                                // Example: receipt A, 10 with 8 used, at 5, need 5. Take 2 from A
                                // (10), then 3 of B at 7 (21), giving slgv 5 and tiengv 31. With
                                // SOLUONG 5 the price is 31 / 5 / 5 = 1.24. An slgv of 0 gives 0.
                                dt_tonkho.Rows[i]["GIAVON"] = slgv != 0 && string.Concat(dt_tonkho.Rows[i]["SOLUONG"]) != ""
                                    ? tiengv / slgv / Convert.ToDecimal(dt_tonkho.Rows[i]["SOLUONG"]) : 0;
                            }
                        }
                    }
                }

                // Every carried row, changed or not, including rows loaded from earlier dates, is
                // copied as a new row with NGAY set to this closing moment and inserted. The rows
                // that were read are not updated.
                DataTable dt_tonkho_new = dt_mualai.Clone();
                for (int j = 0; j < dt_mualai.Rows.Count; j++)
                {
                    DataRow r = dt_tonkho_new.NewRow();
                    r.ItemArray = dt_mualai.Rows[j].ItemArray;
                    r["NGAY"] = ngay;
                    dt_tonkho_new.Rows.Add(r);
                }
                DataTable dt_ins = dt_tonkho_new.GetChanges();
                if (dt_ins != null) db.UpdateDataset(ref dt_ins, "KT_KETCHUYENCUOITHANG");
                // Stock lines whose GIAVON was set, zeroed ones included, are saved to KT_SLKHO
                // and matched by their ID.
                dt_ins = dt_tonkho.GetChanges();
                if (dt_ins != null) db.UpdateDataset(ref dt_ins, "KT_SLKHO");

                globalFunction.LogHistory("Đã tính giá vốn ngày " + ngay.ToString("dd/MM/yyyy"));
                loadCombo();
                loadData();
                XtraMessageBox.Show("Tính giá vốn thành công", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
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

        /// <summary>
        /// Switching the method reloads the grid from the other view; loadData does nothing before
        /// loadCombo completes.
        /// </summary>
        private void radioGroup_pp_SelectedIndexChanged(object sender, EventArgs e)
        {
            loadData();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container's components, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, the input panel (method choice, date boxes, calculate button) and
        /// the grid, and wires their events. The add and edit items are hidden. Shortcuts are F3,
        /// F2, F4, F5, Ctrl+P and Ctrl+E. The grid allows multiple selection, shows an auto-filter
        /// row and lists NGAY first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frl_garrolio_TINHGIAVON));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barButtonItem_add = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_edi = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_del = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ref = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_prt = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_exc = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemDateEdit_tungay = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.gridControl_dm = new DevExpress.XtraGrid.GridControl();
            this.gridView_dm = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoExEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnTinh = new DevExpress.XtraEditors.SimpleButton();
            this.dateEdit_tungay = new DevExpress.XtraEditors.DateEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.dateEdit_ngay = new DevExpress.XtraEditors.DateEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.radioGroup_pp = new DevExpress.XtraEditors.RadioGroup();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit_tungay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit_tungay.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_dm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_dm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_tungay.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_tungay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_ngay.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_ngay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup_pp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem_add,
            this.barButtonItem_del,
            this.barButtonItem_ref,
            this.barButtonItem_prt,
            this.barButtonItem_exc,
            this.barButtonItem_edi});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 12;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit_tungay});
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.barButtonItem_add, "", false, true, true, 0, ((System.Drawing.Image)(null)), DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_edi),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_del, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_ref, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_prt, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_exc)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // barButtonItem_add
            // 
            this.barButtonItem_add.Caption = "";
            this.barButtonItem_add.Glyph = global::GARROLIO.Properties.Resources.addnew;
            this.barButtonItem_add.Hint = "";
            this.barButtonItem_add.Id = 0;
            this.barButtonItem_add.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F3);
            this.barButtonItem_add.Name = "barButtonItem_add";
            this.barButtonItem_add.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItem_add.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_add_ItemClick);
            // 
            // barButtonItem_edi
            // 
            this.barButtonItem_edi.Caption = "";
            this.barButtonItem_edi.Glyph = global::GARROLIO.Properties.Resources.edit;
            this.barButtonItem_edi.Hint = "";
            this.barButtonItem_edi.Id = 5;
            this.barButtonItem_edi.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F2);
            this.barButtonItem_edi.Name = "barButtonItem_edi";
            this.barButtonItem_edi.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItem_edi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_edi_ItemClick);
            // 
            // barButtonItem_del
            // 
            this.barButtonItem_del.Caption = "";
            this.barButtonItem_del.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_del.Glyph")));
            this.barButtonItem_del.Hint = "";
            this.barButtonItem_del.Id = 1;
            this.barButtonItem_del.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F4);
            this.barButtonItem_del.Name = "barButtonItem_del";
            this.barButtonItem_del.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_del_ItemClick);
            // 
            // barButtonItem_ref
            // 
            this.barButtonItem_ref.Caption = "";
            this.barButtonItem_ref.Glyph = global::GARROLIO.Properties.Resources.refresh;
            this.barButtonItem_ref.Hint = "";
            this.barButtonItem_ref.Id = 2;
            this.barButtonItem_ref.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
            this.barButtonItem_ref.Name = "barButtonItem_ref";
            this.barButtonItem_ref.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ref_ItemClick);
            // 
            // barButtonItem_prt
            // 
            this.barButtonItem_prt.Caption = "";
            this.barButtonItem_prt.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_prt.Glyph")));
            this.barButtonItem_prt.Hint = "";
            this.barButtonItem_prt.Id = 3;
            this.barButtonItem_prt.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P));
            this.barButtonItem_prt.Name = "barButtonItem_prt";
            this.barButtonItem_prt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_prt_ItemClick);
            // 
            // barButtonItem_exc
            // 
            this.barButtonItem_exc.Caption = "";
            this.barButtonItem_exc.Glyph = global::GARROLIO.Properties.Resources.excel;
            this.barButtonItem_exc.Hint = "";
            this.barButtonItem_exc.Id = 4;
            this.barButtonItem_exc.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E));
            this.barButtonItem_exc.Name = "barButtonItem_exc";
            this.barButtonItem_exc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_exc_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(819, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 419);
            this.barDockControlBottom.Size = new System.Drawing.Size(819, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 395);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(819, 24);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 395);
            // 
            // repositoryItemDateEdit_tungay
            // 
            this.repositoryItemDateEdit_tungay.AutoHeight = false;
            this.repositoryItemDateEdit_tungay.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit_tungay.Mask.EditMask = "";
            this.repositoryItemDateEdit_tungay.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemDateEdit_tungay.Name = "repositoryItemDateEdit_tungay";
            this.repositoryItemDateEdit_tungay.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // gridControl_dm
            // 
            this.gridControl_dm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_dm.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl_dm.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl_dm.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl_dm.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl_dm.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridControl_dm.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridControl_dm.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl_dm.EmbeddedNavigator.TextStringFormat = "";
            this.gridControl_dm.Location = new System.Drawing.Point(2, 22);
            this.gridControl_dm.MainView = this.gridView_dm;
            this.gridControl_dm.Name = "gridControl_dm";
            this.gridControl_dm.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoExEdit1});
            this.gridControl_dm.Size = new System.Drawing.Size(815, 245);
            this.gridControl_dm.TabIndex = 7;
            this.gridControl_dm.UseEmbeddedNavigator = true;
            this.gridControl_dm.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_dm});
            this.gridControl_dm.DoubleClick += new System.EventHandler(this.gridControl_dm_DoubleClick);
            this.gridControl_dm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl_dm_KeyDown);
            this.gridControl_dm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridControl_dm_MouseDown);
            // 
            // gridView_dm
            // 
            this.gridView_dm.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3,
            this.gridColumn1});
            this.gridView_dm.GridControl = this.gridControl_dm;
            this.gridView_dm.Name = "gridView_dm";
            this.gridView_dm.OptionsSelection.MultiSelect = true;
            this.gridView_dm.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView_dm.OptionsView.ShowAutoFilterRow = true;
            this.gridView_dm.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "";
            this.gridColumn3.DisplayFormat.FormatString = "";
            this.gridColumn3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn3.FieldName = "NGAY";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.AllowFocus = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 0;
            this.gridColumn3.Width = 175;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "";
            this.gridColumn1.FieldName = "";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowFocus = false;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 624;
            // 
            // repositoryItemMemoExEdit1
            // 
            this.repositoryItemMemoExEdit1.AutoHeight = false;
            this.repositoryItemMemoExEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemMemoExEdit1.Name = "repositoryItemMemoExEdit1";
            // 
            // groupControl1
            // 
            this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.btnTinh);
            this.groupControl1.Controls.Add(this.dateEdit_tungay);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.dateEdit_ngay);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.radioGroup_pp);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 24);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(819, 126);
            this.groupControl1.TabIndex = 12;
            this.groupControl1.Text = "";
            // 
            // btnTinh
            // 
            this.btnTinh.Image = ((System.Drawing.Image)(resources.GetObject("btnTinh.Image")));
            this.btnTinh.Location = new System.Drawing.Point(476, 66);
            this.btnTinh.Name = "btnTinh";
            this.btnTinh.Size = new System.Drawing.Size(138, 44);
            this.btnTinh.TabIndex = 4;
            this.btnTinh.Text = "";
            this.btnTinh.Click += new System.EventHandler(this.btnTinh_Click);
            // 
            // dateEdit_tungay
            // 
            this.dateEdit_tungay.EditValue = null;
            this.dateEdit_tungay.Enabled = false;
            this.dateEdit_tungay.Location = new System.Drawing.Point(307, 63);
            this.dateEdit_tungay.Name = "dateEdit_tungay";
            this.dateEdit_tungay.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dateEdit_tungay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit_tungay.Properties.Mask.EditMask = "";
            this.dateEdit_tungay.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dateEdit_tungay.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEdit_tungay.Size = new System.Drawing.Size(123, 20);
            this.dateEdit_tungay.TabIndex = 2;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(244, 65);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(41, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "";
            // 
            // dateEdit_ngay
            // 
            this.dateEdit_ngay.EditValue = null;
            this.dateEdit_ngay.Location = new System.Drawing.Point(307, 89);
            this.dateEdit_ngay.MenuManager = this.barManager1;
            this.dateEdit_ngay.Name = "dateEdit_ngay";
            this.dateEdit_ngay.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dateEdit_ngay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit_ngay.Properties.Mask.EditMask = "";
            this.dateEdit_ngay.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dateEdit_ngay.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEdit_ngay.Size = new System.Drawing.Size(123, 20);
            this.dateEdit_ngay.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(244, 92);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "";
            // 
            // radioGroup_pp
            // 
            this.radioGroup_pp.Location = new System.Drawing.Point(17, 27);
            this.radioGroup_pp.MenuManager = this.barManager1;
            this.radioGroup_pp.Name = "radioGroup_pp";
            this.radioGroup_pp.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroup_pp.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroup_pp.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, ""),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "")});
            this.radioGroup_pp.Size = new System.Drawing.Size(205, 83);
            this.radioGroup_pp.TabIndex = 0;
            this.radioGroup_pp.SelectedIndexChanged += new System.EventHandler(this.radioGroup_pp_SelectedIndexChanged);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.gridControl_dm);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(0, 150);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(819, 269);
            this.groupControl2.TabIndex = 17;
            this.groupControl2.Text = "";
            // 
            // frl_garrolio_TINHGIAVON
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 419);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frl_garrolio_TINHGIAVON";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frl_garrolio_TINHGIAVON";
            this.Load += new System.EventHandler(this.frl_hrm_NHANVIEN_DIACHI_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit_tungay.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit_tungay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_dm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_dm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_tungay.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_tungay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_ngay.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_ngay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup_pp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_add;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_edi;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_del;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ref;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_prt;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_exc;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.GridControl gridControl_dm;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_dm;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit_tungay;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        /// <summary>
        /// Index 0 selects the average method and index 1 FIFO, as btnTinh_Click reads it.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioGroup_pp;
        /// <summary>
        /// The day to calculate; both runs turn it into the closing moment.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dateEdit_ngay;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnTinh;
        /// <summary>
        /// Shows the latest run date set by loadCombo; the designer disables it for input.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dateEdit_tungay;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;

        #endregion
    }
}
