/*
 * Code-behind for the toolbar, import and pricing actions of the purchase form. The print buttons
 * read a saved voucher id from the `Tag` of `textEdit_sophieu` or `textEdit_sophieu_chi`. They
 * then open `frmPrintPhieu` or `frmPrintBarcode` with a `type`/`size`/`is2lien` combination, but
 * only when `_is_print` is set and that id is present. The Excel import and the price dialog both
 * edit the `DataTable` bound to `gridControl_dm` in place, recomputing `thanhtien` per line, and
 * then call `TinhThue` once. The remaining handlers only forward to `loadData`, `tinhthanhtoan`,
 * `loadPhieuCu` or `loadSanpham`.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Data.SqlClient;
using log4net;
using MessageBox = System.Windows.Forms.MessageBox;
using DataAccess;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.IO;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data;
using System.Runtime.CompilerServices;
using GARROLIO;

namespace GARROLIO
{
    public partial class frm_garrolio_MUAHANG : GARROLIO.frmGlobal
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Printing is gated by the form-level `_is_print` flag; when it is off, the click does
            // nothing.
            if (!_is_print) return;
            // Appending "" turns a null `Tag` into an empty string, so this one test rejects both
            // a null and an empty id. A voucher that has not been saved has no id and cannot be
            // printed.
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 2;
                // `ID_PHIEU_HANG` receives the raw `Tag` object, not a converted number, so
                // `frmPrintPhieu` gets whatever value was stored in the tag.
                f.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                f.ShowDialog();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 2;
                // Same print as the handler above, except that `size` is set to 1. `size` is left
                // at its default in the handlers that do not set it.
                f.size = 1;
                f.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                f.ShowDialog();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                // Same id source as the handlers above, but printed with `type` 1 instead of 2.
                f.type = 1;
                f.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                f.ShowDialog();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 1;
                f.size = 1;
                f.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                f.ShowDialog();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            // The `type` 3 prints take their id from `textEdit_sophieu_chi` and pass it as
            // `ID_PHIEU_THUCHI`. They do not use the purchase voucher id.
            if (textEdit_sophieu_chi.Tag + "" != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 3;
                // This handler and the next differ only in `is2lien`, false here and true there.
                // The two after them repeat that pair with `size` 1.
                f.is2lien = false;
                f.ID_PHIEU_THUCHI = textEdit_sophieu_chi.Tag;
                f.ShowDialog();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItem6_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (textEdit_sophieu_chi.Tag + "" != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 3;
                f.is2lien = true;
                f.ID_PHIEU_THUCHI = textEdit_sophieu_chi.Tag;
                f.ShowDialog();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItem7_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (textEdit_sophieu_chi.Tag + "" != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 3;
                f.is2lien = false;
                f.size = 1;
                f.ID_PHIEU_THUCHI = textEdit_sophieu_chi.Tag;
                f.ShowDialog();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItem8_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (textEdit_sophieu_chi.Tag + "" != "")
            {
                frmPrintPhieu f = new frmPrintPhieu();
                f.type = 3;
                f.is2lien = true;
                f.size = 1;
                f.ID_PHIEU_THUCHI = textEdit_sophieu_chi.Tag;
                f.ShowDialog();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnRef_Click(object sender, EventArgs e)
        {
            // Reloads the whole form through `loadData`; any unsaved grid edits depend on what
            // that method does.
            loadData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void hyperLinkEdit_import_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // The note is shown before any check, so it appears even when the grid has no table.
            // It says only .xlsx is accepted, with three columns: product code, quantity and
            // price.
            XtraMessageBox.Show("Chỉ hỗ trợ file excel 2007 trở lên (xlsx)" + Environment.NewLine + "File excel phải có định dạng gồm 3 cột:"
            + Environment.NewLine + "Cột thứ nhất: Mã hàng hóa và cột thứ hai: số lượng, cột thứ ba: giá tiền",
            "Ghi chú", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // The import adds into the table already bound to the grid; with no bound table there
            // is nothing to add into, so the handler stops.
            DataTable dt = (DataTable)(gridControl_dm.DataSource);
            if (dt == null) return;

            openFileDialog1.Title = "Chọn file Excel để tải dữ liệu";
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "Excel 2007 file (*.xlsx)|*.xlsx";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Any earlier wait dialog is disposed first, so only one is ever open; the
                // `finally` block disposes the new one.
                if (wd != null) wd.Dispose();
                wd = new DevExpress.Utils.WaitDialogForm("Đang tính toán..", "Vui lòng chờ giây lát..");
                try
                {
                    ConnectExcel conExcel = new ConnectExcel();
                    DataTable dtExcel;
                    // Only the first table returned by `ConnectExcel` is read. Columns are taken
                    // by position (0, 1, 2), not by header name.
                    dtExcel = conExcel.getDataset(openFileDialog1.FileName, "").Tables[0];

                    for (int k = 0; k < dtExcel.Rows.Count; k++)
                    {
                        // A DBNull cell turns into "" here, so an empty code cell fails the check
                        // below and the row is skipped.
                        object mahang = dtExcel.Rows[k][0] + "";
                        object soluong = dtExcel.Rows[k][1];
                        object giatien = dtExcel.Rows[k][2];

                        // Single quotes are removed because the code is placed inside a quoted
                        // `DataTable.Select` filter below, where a quote would end the literal and
                        // break the expression.
                        mahang = mahang.ToString().Trim().Replace("'", "");

                        decimal dSoluong = 0;
                        decimal dGiatien = 0;
                        // A row is used only if it has a code and both quantity and price parse as
                        // decimals under the current culture; any other row is skipped silently.
                        if (mahang + "" != "" && decimal.TryParse(soluong + "", out dSoluong) && decimal.TryParse(giatien + "", out dGiatien))
                        {
                            DataRow[] r0;
                            // The Excel code is matched against `Masp` in `dtSanPham`; codes with
                            // no match are skipped. Only the first match is used.
                            r0 = dtSanPham.Select("Masp='" + mahang + "'");
                            if (r0.Length > 0)
                            {
                                // The grid is searched by the product's `Mahang`, not by the Excel
                                // code, so a product already on the voucher is merged rather than
                                // added twice.
                                DataRow[] rows = dt.Select("Mahang=" + r0[0]["Mahang"]);
                                if (rows.Length > 0)
                                {
                                    // For an existing line only the quantity grows, and the Excel
                                    // price is ignored. Example: `sl` 3 with price 50, plus an
                                    // Excel quantity of 2, gives `sl` 5 and `thanhtien` 250.
                                    rows[0]["sl"] = (rows[0]["sl"] + "" != "" ? Convert.ToDecimal(rows[0]["sl"]) : 0) +
                                       dSoluong;
                                    if (rows[0]["sl"] + "" != "" && rows[0]["gianhap"] + "" != "")
                                    {
                                        rows[0]["thanhtien"] = Convert.ToDecimal(rows[0]["sl"]) *
                                          Convert.ToDecimal(rows[0]["gianhap"]);
                                    }
                                }
                                else
                                {
                                    // A new line takes its id, code and name from the catalog row
                                    // and its quantity and price from the Excel row.
                                    DataRow row = dt.NewRow();
                                    row["Mahang"] = r0[0]["Mahang"];
                                    row["Masp"] = r0[0]["Masp"];
                                    row["Tenhang"] = r0[0]["Tenhang"];
                                    row["sl"] = dSoluong;
                                    row["gianhap"] = dGiatien;

                                    if (row["sl"] + "" != "" && row["gianhap"] + "" != "")
                                    {
                                        row["thanhtien"] = Convert.ToDecimal(row["sl"]) *
                                          Convert.ToDecimal(row["gianhap"]);
                                    }
                                    // New lines start with a conversion factor of 1 and a discount
                                    // and VAT of 0. These are the values `TinhThue` then works
                                    // from.
                                    row["soluongquydoi"] = 1;
                                    row["chietkhau"] = 0;
                                    row["thuevat"] = 0;
                                    dt.Rows.Add(row);
                                }
                            }
                        }
                    }
                    // Taxes and totals are recomputed once after every Excel row has been merged.
                    TinhThue();
                }
                catch (Exception ex)
                {
                    // A failure is only logged; the user sees no message. Rows merged before the
                    // failure stay in the grid, and `TinhThue` is not run for them.
                    logger.Error(ex);
                }
                finally
                {
                    if (wd != null) wd.Dispose();
                }

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void spinEdit_sotien_tt_EditValueChanged(object sender, EventArgs e)
        {
            tinhthanhtoan();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void gridLookUpEdit_nhacc_EditValueChanged(object sender, EventArgs e)
        {
            loadPhieuCu();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void repositoryItemGridLookUpEdit_sanpham_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the lookup button tagged "ADD" opens the product form; other buttons fall
            // through untouched.
            if (e.Button.Tag + "" == "ADD")
            {
                frm_garrolio_SANPHAM frm = new frm_garrolio_SANPHAM();
                frm.ShowDialog();
                // The product list is reloaded only when the product form reports a change, so the
                // lookup can offer a newly added product.
                if (frm.changed)
                    loadSanpham();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnChonGia_Click(object sender, EventArgs e)
        {
            // The dialog's flags are applied to every line in a fixed order: take price, increase,
            // decrease, discount, then VAT. Each step works on the price left by the one before
            // it.
            frmCHONGIA frm = new frmCHONGIA();
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Any exception ends the loop and skips `TinhThue`; lines already changed keep
                // their new values.
                try
                {
                    DataTable dt = (DataTable)(gridControl_dm.DataSource);
                    if (dt == null) return;

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Deleted rows are skipped because reading their fields throws. Lines with
                        // no `Mahang` (blank entry rows) are skipped as well.
                        if (dt.Rows[i].RowState == DataRowState.Deleted) continue;
                        if (dt.Rows[i]["Mahang"] + "" == "") continue;
                        if (frm.laygia)
                        {
                            // The catalog row is found by `Mahang`. If the product is not in
                            // `dtSanPham`, the line keeps its price.
                            DataRow[] rows = dtSanPham.Select("Mahang=" + dt.Rows[i]["Mahang"]);
                            if (rows.Length > 0)
                            {
                                // `loailaygia` 0, 1 and 2 copy `gianhap`, `gianhap2` or
                                // `gianhap3`; any other value leaves the price unchanged.
                                if (frm.loailaygia == 0) dt.Rows[i]["gianhap"] = rows[0]["gianhap"];
                                else if (frm.loailaygia == 1) dt.Rows[i]["gianhap"] = rows[0]["gianhap2"];
                                else if (frm.loailaygia == 2) dt.Rows[i]["gianhap"] = rows[0]["gianhap3"];
                                if (dt.Rows[i]["sl"] + "" != "" && dt.Rows[i]["gianhap"] + "" != "")
                                {
                                    dt.Rows[i]["thanhtien"] = Convert.ToDecimal(dt.Rows[i]["sl"]) *
                                      Convert.ToDecimal(dt.Rows[i]["gianhap"]);
                                }
                            }
                        }
                        if (frm.tanggia)
                        {
                            // `loaitanggiam` 0 adds the fixed amount `sotien`, treating an empty
                            // price as 0. A value of 1 raises by `pttanggiam` percent, so 200 at
                            // 10 becomes 220, and an empty price becomes 0.
                            if (frm.loaitanggiam == 0)
                                dt.Rows[i]["gianhap"] = (dt.Rows[i]["gianhap"] + "" != "" ? Convert.ToDecimal(dt.Rows[i]["gianhap"]) : 0) + frm.sotien;
                            else if (frm.loaitanggiam == 1)
                                dt.Rows[i]["gianhap"] = (dt.Rows[i]["gianhap"] + "" != "" ? Convert.ToDecimal(dt.Rows[i]["gianhap"]) + Convert.ToDecimal(dt.Rows[i]["gianhap"]) * frm.pttanggiam / 100 : 0);
                            if (dt.Rows[i]["sl"] + "" != "" && dt.Rows[i]["gianhap"] + "" != "")
                            {
                                dt.Rows[i]["thanhtien"] = Convert.ToDecimal(dt.Rows[i]["sl"]) *
                                  Convert.ToDecimal(dt.Rows[i]["gianhap"]);
                            }
                        }
                        if (frm.giamgia)
                        {
                            // This mirrors the increase step: 0 subtracts `sotien`, and 1 lowers
                            // by the percentage, so 200 at 10 becomes 180. `loaitanggiam` and
                            // `sotien` are shared with the increase step.
                            if (frm.loaitanggiam == 0)
                                dt.Rows[i]["gianhap"] = (dt.Rows[i]["gianhap"] + "" != "" ? Convert.ToDecimal(dt.Rows[i]["gianhap"]) : 0) - frm.sotien;
                            else if (frm.loaitanggiam == 1)
                                dt.Rows[i]["gianhap"] = (dt.Rows[i]["gianhap"] + "" != "" ? Convert.ToDecimal(dt.Rows[i]["gianhap"]) - Convert.ToDecimal(dt.Rows[i]["gianhap"]) * frm.pttanggiam / 100 : 0);
                            if (dt.Rows[i]["sl"] + "" != "" && dt.Rows[i]["gianhap"] + "" != "")
                            {
                                dt.Rows[i]["thanhtien"] = Convert.ToDecimal(dt.Rows[i]["sl"]) *
                                  Convert.ToDecimal(dt.Rows[i]["gianhap"]);
                            }
                        }
                        if (frm.taochietkhau)
                        {
                            // When `datlaichieukhau` is set, the discount rate is replaced first,
                            // so the gross-up below uses the new rate.
                            if (frm.datlaichieukhau)
                                dt.Rows[i]["chietkhau"] = frm.ptchieukhau;
                            if (frm.giugiachietkhau)
                            {
                                if (dt.Rows[i]["sl"] + "" != "" && dt.Rows[i]["gianhap"] + "" != "")
                                {
                                    decimal thtien = Convert.ToDecimal(dt.Rows[i]["sl"]) * Convert.ToDecimal(dt.Rows[i]["gianhap"]);
                                    // A line with no quantity or a rate of 100 has no price to
                                    // gross up to: it keeps its price.
                                    if (dt.Rows[i]["chietkhau"] + "" != "" && Convert.ToDecimal(dt.Rows[i]["chietkhau"]) != 100 && Convert.ToDecimal(dt.Rows[i]["sl"]) != 0)
                                    {
                                        // Discount back-out: the line total is treated as the
                                        // after-discount amount and grossed up so that, after the
                                        // discount, the total stays the same. Example: quantity 2,
                                        // price 45, discount 10 gives 90 / 0.9 = 100, so the new
                                        // price is 50.
                                        decimal a = thtien / (1 - Convert.ToDecimal(dt.Rows[i]["chietkhau"]) / 100);
                                        dt.Rows[i]["gianhap"] = a / Convert.ToDecimal(dt.Rows[i]["sl"]);
                                        dt.Rows[i]["thanhtien"] = Convert.ToDecimal(dt.Rows[i]["sl"]) * Convert.ToDecimal(dt.Rows[i]["gianhap"]);
                                    }
                                }
                            }
                        }
                        if (frm.taovat)
                        {
                            // When `datlaivat` is set, the VAT rate is replaced first, so the
                            // back-out below uses the new rate.
                            if (frm.datlaivat)
                                dt.Rows[i]["thuevat"] = frm.ptvat;
                            if (frm.giugiavat)
                            {
                                if (dt.Rows[i]["sl"] + "" != "" && dt.Rows[i]["gianhap"] + "" != "")
                                {
                                    decimal thtien = Convert.ToDecimal(dt.Rows[i]["sl"]) * Convert.ToDecimal(dt.Rows[i]["gianhap"]);
                                    if (dt.Rows[i]["thuevat"] + "" != "" && Convert.ToDecimal(dt.Rows[i]["sl"]) != 0)
                                    {
                                        // The line total is treated as VAT-inclusive and the VAT
                                        // is backed out. Example: quantity 1, price 110 and VAT 10
                                        // give 110 / 1.1 = 100.
                                        decimal a = thtien / (1 + (Convert.ToDecimal(dt.Rows[i]["thuevat"]) / 100));
                                        // When VAT is charged after discount, the discount is also
                                        // grossed up. Example: quantity 1, price 99, discount 10,
                                        // VAT 10 give 99 / 0.9 / 1.1 = 100; 100 less 10% is 90,
                                        // and with 10% VAT that is 99 again.
                                        if (globalSetting.VATsauCK && dt.Rows[i]["chietkhau"] + "" != "" && Convert.ToDecimal(dt.Rows[i]["chietkhau"]) != 100)
                                            a = thtien / (1 - Convert.ToDecimal(dt.Rows[i]["chietkhau"]) / 100) / (1 + (Convert.ToDecimal(dt.Rows[i]["thuevat"]) / 100));
                                        dt.Rows[i]["gianhap"] = a / Convert.ToDecimal(dt.Rows[i]["sl"]);
                                        dt.Rows[i]["thanhtien"] = Convert.ToDecimal(dt.Rows[i]["sl"]) * Convert.ToDecimal(dt.Rows[i]["gianhap"]);
                                    }
                                }
                            }
                        }
                    }
                    // Taxes and totals are recomputed once after all rows change.
                    TinhThue();
                }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItem9_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (textEdit_sophieu.Tag + "" != "")
            {
                // The barcode print uses the same purchase voucher id as the `type` 1 and 2
                // voucher prints, passed as `ID_PHIEU` with `kind` 1.
                frmPrintBarcode f = new frmPrintBarcode();
                f.kind = 1;
                f.ID_PHIEU = textEdit_sophieu.Tag;
                f.ShowDialog();
            }
        }
    }
}
