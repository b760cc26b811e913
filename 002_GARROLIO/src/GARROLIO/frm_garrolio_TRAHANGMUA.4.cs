/*
 * Drives a line-item grid from four kinds of input: a barcode panel, discount controls, a print
 * menu and an Excel import. loadSPmavach looks a typed code up in dtSanPham and leaves the
 * product's values in the Tag properties of the panel's editors. addSPmavach reads those Tags,
 * then merges into or appends to the DataTable behind gridControl_dm and calls TinhThue to
 * recompute totals. The key handlers move focus from code to quantity to unit, and Return triggers
 * the add; when globalSetting.sdMV is set, a successful lookup adds at once. Print items open
 * frmPrintPhieu for the ticket whose ID sits in a text editor's Tag, and the import merges
 * spreadsheet rows by product.
 */
#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;


namespace GARROLIO
{
    public partial class frm_garrolio_TRAHANGMUA : frmGlobal
    {
        /// <summary>
        /// Fills the barcode panel from the first dtSanPham row whose MA_VACH equals the entered
        /// code. If nothing matches, every editor keeps its previous values. addSPmavach depends on
        /// this method having run first, because it reads only the Tags set here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void loadSPmavach()
        {
            try
            {
                // Single quotes are removed because the code is placed inside a quoted literal in
                // the Select filter. For example, input " AB'12 " becomes AB12; a blank entry
                // returns before any lookup.
                string words = textEdit_mv_mavach.Text.Trim().Replace("'", "");
                if (words == "") return;
                
                System.Data.DataRow[] rows = dtSanPham.Select("MA_VACH='" + words + "'");
                if (rows.Length > 0)
                {
                    // Tags hand values to addSPmavach: the product ID, the product's SOLUONG
                    // column (later copied into GIANHAP), the base unit ID, and THEOHOP, which
                    // later serves as the divisor and conversion factor for a non-base unit.
                    textEdit_mv_mavach.Tag = rows[0]["ID_SANPHAM"];
                    textEdit_mv_tensp.Text = string.Concat(rows[0]["TEN_SP"]);
                    // The quantity resets to 1 on every successful lookup, so a scan with no typed
                    // quantity counts as one unit.
                    spinEdit_mv_soluong.EditValue = 1;
                    spinEdit_mv_soluong.Tag = rows[0]["SOLUONG"];
                    lookUpEdit_mv_dvt.Tag = rows[0]["ID_DVT"];
                    textEdit_mv_tensp.Tag = rows[0]["THEOHOP"];

                    // Builds a comma-separated list of unit IDs to pass to
                    // SQLData.load_dvtsanpham. For example, ID_DVT 3 with ID_DVT_QUYDOI 7 gives
                    // "3, 7", and an empty ID_DVT_QUYDOI gives just "3".
                    string sql = string.Concat(rows[0]["ID_DVT"], (string.Concat(rows[0]["ID_DVT_QUYDOI"]) != "" ? ", " + rows[0]["ID_DVT_QUYDOI"] : ""));

                    System.Data.DataTable dt = db.getDataTable(SQLData.load_dvtsanpham(sql));
                    lookUpEdit_mv_dvt.Properties.DataSource = dt;
                    // The base unit is preselected so that addSPmavach sees a non-empty unit even
                    // if the user never opens the list.
                    lookUpEdit_mv_dvt.EditValue = rows[0]["ID_DVT"];

                    // In scan mode the line is added straight away; otherwise focus moves to the
                    // quantity so it can be edited before Return.
                    if (globalSetting.sdMV) addSPmavach();
                    else spinEdit_mv_soluong.Focus();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Adds the looked-up product to the grid's table or updates its line. Nothing happens when
        /// the form is read-only, when no product Tag has been set, when the grid has no
        /// DataSource, or when no unit is chosen. Lines are matched on both product and unit, so
        /// one product in two units gives two rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void addSPmavach()
        {
            try
            {
                if (isReadOnly) return;
                if (string.Concat(textEdit_mv_mavach.Tag) != "" && gridControl_dm.DataSource != null && string.Concat(lookUpEdit_mv_dvt.EditValue) != "")
                {
                    System.Data.DataTable dt = (System.Data.DataTable)gridControl_dm.DataSource;
                    System.Data.DataRow[] rows = dt.Select("SANPHAM_ID=" + textEdit_mv_mavach.Tag + " and DONVITINH_ID='" + lookUpEdit_mv_dvt.EditValue + "'");

                    System.Data.DataRow r;
                    if (rows.Length > 0)
                    {
                        // The existing line keeps its ID. Its unit name is refreshed from the
                        // TEN_DVT column of the lookup's current row.
                        rows[0]["DONVITINH_ID"] = lookUpEdit_mv_dvt.EditValue;
                        rows[0]["TEN_"] = string.Concat(lookUpEdit_mv_dvt.GetColumnValue("TEN_DVT"));
                        // A repeated scan of the same product in the same unit adds the entered
                        // quantity to the existing line and does not create a second row. For
                        // example, an existing 3 plus a scan of 2 gives 5.
                        rows[0]["SOLUONG"] = string.Concat(spinEdit_mv_soluong.EditValue) != "" ? spinEdit_mv_soluong.Value + Convert.ToDecimal(rows[0]["SOLUONG"]) : rows[0]["SOLUONG"];

                        // If the line's unit is the base unit, GIANHAP is the product's stored
                        // value unchanged; any other unit divides that value by THEOHOP. For
                        // example, 120000 with THEOHOP 12 gives 10000. If either value is empty,
                        // GIANHAP becomes 0, and a THEOHOP of 0 throws DivideByZeroException,
                        // which the catch absorbs.
                        if (string.Concat(rows[0]["DONVITINH_ID"]) == string.Concat(lookUpEdit_mv_dvt.Tag))
                        {
                            rows[0]["GIANHAP"] = spinEdit_mv_soluong.Tag;
                        }
                        else
                        {
                            rows[0]["GIANHAP"] = string.Concat(spinEdit_mv_soluong.Tag) != "" && string.Concat(textEdit_mv_tensp.Tag) != "" ? Convert.ToDecimal(spinEdit_mv_soluong.Tag) / Convert.ToDecimal(textEdit_mv_tensp.Tag) : 0;
                        }

                        // THANHTIEN is recomputed from the summed quantity: 5 × 10000 gives 50000.
                        // If either operand is empty, the old THANHTIEN stays.
                        if (string.Concat(rows[0]["SOLUONG"]) != "" && string.Concat(rows[0]["GIANHAP"]) != "")
                        {
                            rows[0]["THANHTIEN"] = Convert.ToDecimal(rows[0]["SOLUONG"]) * Convert.ToDecimal(rows[0]["GIANHAP"]);
                        }

                        // SOLUONGQUYDOI is 1 for the base unit; otherwise it holds THEOHOP, the
                        // factor used in the price division above.
                        rows[0]["SOLUONGQUYDOI"] = string.Concat(rows[0]["DONVITINH_ID"]) == string.Concat(lookUpEdit_mv_dvt.Tag) ? 1 : textEdit_mv_tensp.Tag;
                    }
                    else
                    {
                        // A new line takes the entered quantity, or 1 if the spin editor is empty.
                        // Its price and total are worked out by the same rules as an existing
                        // line.
                        r = dt.NewRow();
                        r["SANPHAM_ID"] = textEdit_mv_mavach.Tag;
                        r["DONVITINH_ID"] = lookUpEdit_mv_dvt.EditValue;
                        r["TEN_"] = string.Concat(lookUpEdit_mv_dvt.GetColumnValue("TEN_DVT"));
                        r["SOLUONG"] = string.Concat(spinEdit_mv_soluong.EditValue) != "" ? spinEdit_mv_soluong.EditValue : 1;

                        if (string.Concat(r["DONVITINH_ID"]) == string.Concat(lookUpEdit_mv_dvt.Tag))
                        {
                            r["GIANHAP"] = spinEdit_mv_soluong.Tag;
                        }
                        else
                        {
                            r["GIANHAP"] = string.Concat(spinEdit_mv_soluong.Tag) != "" && string.Concat(textEdit_mv_tensp.Tag) != "" ? Convert.ToDecimal(spinEdit_mv_soluong.Tag) / Convert.ToDecimal(textEdit_mv_tensp.Tag) : 0;
                        }

                        if (string.Concat(r["SOLUONG"]) != "" && string.Concat(r["GIANHAP"]) != "")
                        {
                            r["THANHTIEN"] = Convert.ToDecimal(r["SOLUONG"]) * Convert.ToDecimal(r["GIANHAP"]);
                        }

                        r["SOLUONGQUYDOI"] = string.Concat(r["DONVITINH_ID"]) == string.Concat(lookUpEdit_mv_dvt.Tag) ? 1 : textEdit_mv_tensp.Tag;

                        // New lines start with zero discount and zero VAT rate; TinhThue then
                        // works from these values.
                        r["CHIETKHAU"] = 0;
                        r["TILETHUEVAT"] = 0;
                        dt.Rows.Add(r);
                    }

                    // The focused row is the first grid row with this SANPHAM_ID, whatever its
                    // unit, so it can be a line in another unit. LocateByValue returns a negative
                    // handle when nothing matches.
                    int rowHandle = gridView_dm.LocateByValue("SANPHAM_ID", textEdit_mv_mavach.Tag);
                    gridView_dm.ClearSelection();
                    gridView_dm.FocusedRowHandle = rowHandle;
                    gridView_dm.SelectRow(rowHandle);
                    // Totals are recomputed only after the row change and the grid focus are both
                    // done, and before sudungmavach runs.
                    TinhThue();

                    sudungmavach();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Right arrow moves to the unit list; Return adds with the current quantity and unit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void spinEdit_mv_soluong_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Right) lookUpEdit_mv_dvt.Focus();
            else if (e.KeyCode == System.Windows.Forms.Keys.Return) addSPmavach();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lookUpEdit_mv_dvt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Return in the unit list adds the line, using the unit chosen there.
            if (e.KeyCode == System.Windows.Forms.Keys.Return) addSPmavach();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void textEdit_mv_mavach_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // With sdMV set, these keys do nothing here, because loadSPmavach adds the line itself
            // in that mode.
            if (!globalSetting.sdMV)
                if (e.KeyCode == System.Windows.Forms.Keys.Right || e.KeyCode == System.Windows.Forms.Keys.Return)
                {
                    spinEdit_mv_soluong.Focus();
                    // Selecting all text lets a typed number replace the default quantity of 1
                    // instead of appending to it.
                    spinEdit_mv_soluong.SelectAll();
                }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void comboBoxEdit_tinhCK_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 locks the discount amount field; any other index unlocks it. In both cases
            // the totals are recomputed right away.
            spinEdit_tienchietkhau.Properties.ReadOnly = comboBoxEdit_tinhCK.SelectedIndex == 0;
            TinhThue();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void spinEdit_tienchietkhau_EditValueChanged(object sender, System.EventArgs e)
        {
            // Each change to the discount amount reruns TinhThue, so the totals follow the field
            // as it is typed.
            TinhThue();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void dropDownButton1_Click(object sender, System.EventArgs e)
        {
            dropDownButton_print.ShowDropDown();
        }

        /// <summary>
        /// barButtonItem1 to barButtonItem4 print the ticket whose ID is in textEdit_sophieu.Tag.
        /// They differ only in type (11 or 6) and in whether size is set to 1. Each does nothing
        /// when _is_print is false or the Tag is empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (string.Concat(textEdit_sophieu.Tag) != "")
            {
                frmPrintPhieu myfrm = new frmPrintPhieu();
                myfrm.type = 11;
                myfrm.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                // The print form is modal, so this handler returns only after it closes.
                myfrm.ShowDialog();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (string.Concat(textEdit_sophieu.Tag) != "")
            {
                frmPrintPhieu myfrm = new frmPrintPhieu();
                myfrm.type = 11;
                myfrm.size = 1;
                myfrm.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                myfrm.ShowDialog();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (string.Concat(textEdit_sophieu.Tag) != "")
            {
                frmPrintPhieu myfrm = new frmPrintPhieu();
                myfrm.type = 6;
                myfrm.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                myfrm.ShowDialog();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (string.Concat(textEdit_sophieu.Tag) != "")
            {
                frmPrintPhieu myfrm = new frmPrintPhieu();
                myfrm.type = 6;
                myfrm.size = 1;
                myfrm.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                myfrm.ShowDialog();
            }
        }

        /// <summary>
        /// barButtonItem5 to barButtonItem8 print the record whose ID is in
        /// textEdit_sophieu_thu.Tag, always with type 8. They vary is2lien and whether size is 1,
        /// and the same _is_print and empty-Tag checks apply.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (string.Concat(textEdit_sophieu_thu.Tag) != "")
            {
                frmPrintPhieu myfrm = new frmPrintPhieu();
                myfrm.type = 8;
                myfrm.is2lien = false;
                myfrm.ID_PHIEU_THUCHI = textEdit_sophieu_thu.Tag;
                myfrm.ShowDialog();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void barButtonItem6_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (string.Concat(textEdit_sophieu_thu.Tag) != "")
            {
                frmPrintPhieu myfrm = new frmPrintPhieu();
                myfrm.type = 8;
                myfrm.is2lien = true;
                myfrm.ID_PHIEU_THUCHI = textEdit_sophieu_thu.Tag;
                myfrm.ShowDialog();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void barButtonItem7_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (string.Concat(textEdit_sophieu_thu.Tag) != "")
            {
                frmPrintPhieu myfrm = new frmPrintPhieu();
                myfrm.type = 8;
                myfrm.is2lien = false;
                myfrm.size = 1;
                myfrm.ID_PHIEU_THUCHI = textEdit_sophieu_thu.Tag;
                myfrm.ShowDialog();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void barButtonItem8_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (string.Concat(textEdit_sophieu_thu.Tag) != "")
            {
                frmPrintPhieu myfrm = new frmPrintPhieu();
                myfrm.type = 8;
                myfrm.is2lien = true;
                myfrm.size = 1;
                myfrm.ID_PHIEU_THUCHI = textEdit_sophieu_thu.Tag;
                myfrm.ShowDialog();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnRef_Click(object sender, System.EventArgs e)
        {
            // Refresh reloads the form's data through loadData.
            loadData();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void spinEdit_sotien_tt_EditValueChanged(object sender, System.EventArgs e)
        {
            // Each change to the paid amount reruns tinhthanhtoan.
            tinhthanhtoan();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void gridLookUpEdit_nhacc_EditValueChanged(object sender, System.EventArgs e)
        {
            // Each new selection in this lookup reruns loadPhieuCu.
            loadPhieuCu();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void repositoryItemGridLookUpEdit_sanpham_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the button tagged CUSTOM opens the product form. The product list is reloaded
            // only if that form reports changed, which avoids a reload after a cancelled dialog.
            if (string.Concat(e.Button.Tag) == "CUSTOM")
            {
                frm_garrolio_SANPHAM myfrm = new frm_garrolio_SANPHAM();
                myfrm.ShowDialog();
                if (myfrm.changed)
                {
                    loadSanpham();
                }
            }
        }

        /// <summary>
        /// Imports line items from an .xls file into the grid's table. The layout dialog appears
        /// before the grid check, so it shows even when the method then returns for lack of a
        /// DataSource. The loop reads columns 0, 1 and 2 of the first table returned as code,
        /// quantity and price.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void hyperLinkEdit_import_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show("Yêu cầu: \r\nCột A: Mã vạch sản phẩm \r\nCột B: Số lượng \r\nCột C: Giá \r\nDuyệt từ ô A1 và phải có header trên dòng 1 của excel.", "Thủ thuật", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            System.Data.DataTable dtCurr = (System.Data.DataTable)gridControl_dm.DataSource;
            if (dtCurr == null) return;
            openFileDialog1.Title = "Chọn tập tin Excel";
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "Excel 97-2003 Tập tin bảng (*.xls)|*.xls";
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A wait dialog left over from earlier is disposed before the new one is created,
                // so only one is shown.
                if (wd != null) wd.Dispose();
                wd = new DevExpress.Utils.WaitDialogForm(SQLData.dataload, SQLData.waitload);
                try
                {
                    ConnectExcel Con = new ConnectExcel();
                    System.Data.DataSet ds = Con.getDataset(openFileDialog1.FileName, "");
                    System.Data.DataTable dtN = ds.Tables[0];
                    for (int i = 0; i < dtN.Rows.Count; i++)
                    {
                        // A row is skipped when its code is blank or its quantity or price does
                        // not parse with decimal.TryParse under the current culture. Codes lose
                        // their quotes for the same filter reason as in loadSPmavach.
                        object mavach = string.Concat(dtN.Rows[i][0]);
                        object soluong = dtN.Rows[i][1];
                        object gia = dtN.Rows[i][2];
                        mavach = mavach.ToString().Trim().Replace("'", "");
                        decimal soluc, giac;
                        if (string.Concat(mavach) != "" && decimal.TryParse(string.Concat(soluong), out soluc) && decimal.TryParse(string.Concat(gia), out giac))
                        {
                            System.Data.DataRow[] rows = dtSanPham.Select("MA_VACH='" + mavach + "'");
                            // Codes not found in dtSanPham are skipped without notice, and any
                            // duplicate matches beyond the first are ignored.
                            if (rows.Length > 0)
                            {
                                // Existing lines are matched by SANPHAM_ID alone, ignoring unit.
                                // The file's quantity is added and its price ignored, and an empty
                                // SOLUONG counts as 0. For example, SOLUONG 2 with GIANHAP 5000
                                // plus a file quantity of 3 gives SOLUONG 5 and THANHTIEN 25000.
                                System.Data.DataRow[] rows2 = dtCurr.Select("SANPHAM_ID=" + rows[0]["ID_SANPHAM"]);
                                if (rows2.Length > 0)
                                {
                                    rows2[0]["SOLUONG"] = (String.IsNullOrEmpty(string.Concat(rows2[0]["SOLUONG"])) ? 0 : Convert.ToDecimal(rows2[0]["SOLUONG"])) + soluc;
                                    if (string.Concat(rows2[0]["SOLUONG"]) != "" && string.Concat(rows2[0]["GIANHAP"]) != "")
                                    {
                                        rows2[0]["THANHTIEN"] = Convert.ToDecimal(rows2[0]["SOLUONG"]) * Convert.ToDecimal(rows2[0]["GIANHAP"]);
                                    }
                                }
                                else
                                {
                                    // A new line uses the product's base unit and name, the file's
                                    // quantity and price, a conversion factor of 1, and zero
                                    // discount and VAT.
                                    System.Data.DataRow r = dtCurr.NewRow();
                                    r["SANPHAM_ID"] = rows[0]["ID_SANPHAM"];
                                    r["DONVITINH_ID"] = rows[0]["ID_DVT"];
                                    r["TEN_"] = rows[0]["TEN_DVT"];
                                    r["SOLUONG"] = soluc;
                                    r["GIANHAP"] = giac;
                                    if (string.Concat(r["SOLUONG"]) != "" && string.Concat(r["GIANHAP"]) != "")
                                    {
                                        r["THANHTIEN"] = Convert.ToDecimal(r["SOLUONG"]) * Convert.ToDecimal(r["GIANHAP"]);
                                    }
                                    r["SOLUONGQUYDOI"] = 1;
                                    r["CHIETKHAU"] = 0;
                                    r["TILETHUEVAT"] = 0;
                                    dtCurr.Rows.Add(r);
                                }
                            }
                        }
                    }
                    // Totals are recomputed once, after all rows are merged, rather than after
                    // each row.
                    TinhThue();
                }
                catch (Exception ex)
                {
                    // An exception stops the loop and is logged, but rows already merged stay in
                    // the table.
                    logger.Error(ex);
                }
                finally
                {
                    // The wait dialog closes after both success and failure.
                    if (wd != null) wd.Dispose();
                }
            }
        }
    }
}
#pragma warning restore 1591
