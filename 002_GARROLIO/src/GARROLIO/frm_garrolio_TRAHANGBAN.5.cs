/*
 * Adds two actions that edit the DataTable bound to gridControl_dm in place, plus the disposal of
 * the form's components. The import handler reads an .xls sheet through ConnectExcel, looks up
 * each row's item code in the dtSanPham product table, and either adds the quantity to an existing
 * grid line or appends a new line. The price handler opens frmCHONGIA and rewrites each line's
 * unit price, discount, VAT and line total from the options the user picks there. Both handlers
 * call TinhThue after their changes so that the taxes follow the edited rows. The import also uses
 * the form-level wd wait dialog field.
 */
namespace GARROLIO
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using DataAccess;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    public partial class frm_garrolio_TRAHANGBAN : GARROLIO.frmGlobal
    {
        /// <summary>
        /// Shows the expected file layout first, then imports. If no DataTable is bound to the
        /// grid, the method returns after the message and does nothing else. Sheet columns are read
        /// by position: 0 is the code, 1 the quantity and 2 the price.
        /// </summary>
        private void hyperLinkEdit_import_OpenLink(object sender, OpenLinkEventArgs e)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show("File import danh sách sản phẩm phải có 3 cột gồm: Mã hàng, Số lượng và Đơn giá. Tuân thủ đúng tiêu đề cột và bắt đầu xếp dữ liệu từ ô A1", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            DataTable dt = (DataTable)this.gridControl_dm.DataSource;
            if (dt == null)
                return;

            this.openFileDialog1.Title = "Chọn file danh sách";
            this.openFileDialog1.FileName = "";
            this.openFileDialog1.Filter = "File excel (*.xls)|*.xls;*.XLS";
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // wd is a form-level field. Any earlier wait dialog is disposed before a new one
                // replaces it, and the finally block disposes this one whether or not the import
                // fails.
                if (wd != null) wd.Dispose();
                wd = new WaitDialogForm("Vui lòng chờ...", "Đang thực hiện import");
                try
                {
                    ConnectExcel import = new ConnectExcel();
                    DataTable dt_import = import.getDataset(this.openFileDialog1.FileName, "").Tables[0];
                    for (int i = 0; i < dt_import.Rows.Count; i++)
                    {
                        object mahang = dt_import.Rows[i][0];
                        object soluong = dt_import.Rows[i][1];
                        object dongia = dt_import.Rows[i][2];
                        // Apostrophes are stripped because the code is placed inside quotes in the
                        // dtSanPham.Select filter below, where a stray quote would break the
                        // expression.
                        mahang = mahang.ToString().Trim().Replace("'", "");
                        decimal _soluong;
                        decimal _dongia;
                        // Some rows are skipped without any message: rows with an empty code, rows
                        // whose quantity or price Decimal.TryParse rejects under the current
                        // culture, and rows whose code is not found in dtSanPham.
                        if (mahang + "" != "" && Decimal.TryParse(soluong + "", out _soluong) && Decimal.TryParse(dongia + "", out _dongia))
                        {
                            DataRow[] hangHoa = this.dtSanPham.Select("MaHang='" + mahang + "'");
                            if (hangHoa.Length > 0)
                            {
                                // A product already on the grid is merged into its line. For
                                // example, an existing line of quantity 2 at price 10 plus an
                                // imported quantity of 3 becomes quantity 5 with total 50. The
                                // imported price is ignored for such a line.
                                DataRow[] dr = dt.Select("sanpham_id=" + hangHoa[0]["iIDMaHang"]);
                                if (dr.Length > 0)
                                {
                                    dr[0]["soluong"] = (dr[0]["soluong"] + "" != "" ? Convert.ToDecimal(dr[0]["soluong"]) : 0) + _soluong;
                                    if (dr[0]["soluong"] + "" != "" && dr[0]["dongia"] + "" != "")
                                    {
                                        dr[0]["thanhtien"] = Convert.ToDecimal(dr[0]["soluong"]) * Convert.ToDecimal(dr[0]["dongia"]);
                                    }
                                }
                                else
                                {
                                    // A new line copies the product id, unit and code from
                                    // dtSanPham and takes the imported quantity and price. Its
                                    // heso is 1, its chietkhau and vat are 0, and thanhtien is
                                    // quantity times price.
                                    DataRow row = dt.NewRow();

                                    row["sanpham_id"] = hangHoa[0]["iIDMaHang"];
                                    row["dvt"] = hangHoa[0]["iIDMaDonViTinh"];
                                    row["masp"] = hangHoa[0]["MaHang"];
                                    row["soluong"] = _soluong;
                                    row["dongia"] = _dongia;
                                    if (row["soluong"] + "" != "" && row["dongia"] + "" != "")
                                    {
                                        row["thanhtien"] = Convert.ToDecimal(row["soluong"]) * Convert.ToDecimal(row["dongia"]);
                                    }
                                    row["heso"] = 1;
                                    row["chietkhau"] = 0;
                                    row["vat"] = 0;
                                    dt.Rows.Add(row);
                                }
                            }
                        }
                    }
                    // TinhThue runs only when the whole loop finishes without an exception. On an
                    // exception, rows already added stay in the table, and the error is only
                    // logged, so the user sees no message.
                    this.TinhThue();
                }
                catch (Exception ex)
                {
                    frmGlobal.logger.Error(ex);
                }
                finally
                {
                    if (wd != null) wd.Dispose();
                }
            }
        }

        /// <summary>
        /// Applies the frmCHONGIA choices to each non-deleted grid line with a product id, in a
        /// fixed order: take a list price, raise, lower, set the discount, then set the VAT. Each
        /// step reads the unit price left by the step before it. After each step, thanhtien is
        /// recomputed as soluong times dongia when both are present.
        /// </summary>
        private void btnChonGia_Click(object sender, EventArgs e)
        {
            frmCHONGIA frm = new frmCHONGIA();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    DataTable dt = (DataTable)this.gridControl_dm.DataSource;
                    if (dt == null)
                        return;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Deleted rows are skipped because reading their fields throws. Rows
                        // without a sanpham_id have no product to look up.
                        if (dt.Rows[i].RowState == DataRowState.Deleted)
                            continue;
                        if (dt.Rows[i]["sanpham_id"] + "" == "")
                            continue;
                        if (frm.laygia == true)
                        {
                            DataRow[] drH = dtSanPham.Select("iIDMaHang=" + dt.Rows[i]["sanpham_id"]);
                            if (drH.Length > 0)
                            {
                                // loailaygia picks the source column: 0 for fGiaVon, 1 for
                                // fGiaBan1 and 2 for fGiaBan2. Any other value leaves dongia as it
                                // was, and so does a product missing from dtSanPham.
                                if (frm.loailaygia == 0) dt.Rows[i]["dongia"] = drH[0]["fGiaVon"];

                                else if (frm.loailaygia == 1) dt.Rows[i]["dongia"] = drH[0]["fGiaBan1"];

                                else if (frm.loailaygia == 2) dt.Rows[i]["dongia"] = drH[0]["fGiaBan2"];

                                if (dt.Rows[i]["soluong"] + "" != "" && dt.Rows[i]["dongia"] + "" != "")
                                {
                                    dt.Rows[i]["thanhtien"] = Convert.ToDecimal(dt.Rows[i]["soluong"]) * Convert.ToDecimal(dt.Rows[i]["dongia"]);
                                }
                            }
                        }
                        if (frm.tanggia == true)
                        {
                            // With loaitanggiam 0, the fixed amount sotien is added, and an empty
                            // price counts as 0. With 1, the price rises by pttanggiam percent, so
                            // 200 at 10 becomes 220, while an empty price becomes 0. The same
                            // loaitanggiam also controls the decrease step.
                            if (frm.loaitanggiam == 0) dt.Rows[i]["dongia"] = (dt.Rows[i]["dongia"] + "" != "" ? Convert.ToDecimal(dt.Rows[i]["dongia"]) : 0) + frm.sotien;

                            else if (frm.loaitanggiam == 1)
                                dt.Rows[i]["dongia"] = dt.Rows[i]["dongia"] + "" != ""
                                    ? Convert.ToDecimal(dt.Rows[i]["dongia"]) + Convert.ToDecimal(dt.Rows[i]["dongia"]) * frm.pttanggiam / 100
                                    : 0;
                            if (dt.Rows[i]["soluong"] + "" != "" && dt.Rows[i]["dongia"] + "" != "")
                            {
                                dt.Rows[i]["thanhtien"] = Convert.ToDecimal(dt.Rows[i]["soluong"]) * Convert.ToDecimal(dt.Rows[i]["dongia"]);
                            }

                        }
                        if (frm.giamgia == true)
                        {
                            // Works like the increase step in reverse: fixed mode subtracts
                            // sotien, and percent mode turns 200 at 10 into 180. If both tanggia
                            // and giamgia are set, both steps run, one after the other.
                            if (frm.loaitanggiam == 0) dt.Rows[i]["dongia"] = (dt.Rows[i]["dongia"] + "" != "" ? Convert.ToDecimal(dt.Rows[i]["dongia"]) : 0) - frm.sotien;

                            else if (frm.loaitanggiam == 1)
                                dt.Rows[i]["dongia"] = dt.Rows[i]["dongia"] + "" != ""
                                    ? Convert.ToDecimal(dt.Rows[i]["dongia"]) - Convert.ToDecimal(dt.Rows[i]["dongia"]) * frm.pttanggiam / 100
                                    : 0;
                            if (dt.Rows[i]["soluong"] + "" != "" && dt.Rows[i]["dongia"] + "" != "")
                            {
                                dt.Rows[i]["thanhtien"] = Convert.ToDecimal(dt.Rows[i]["soluong"]) * Convert.ToDecimal(dt.Rows[i]["dongia"]);
                            }

                        }
                        if (frm.taochietkhau == true)
                        {
                            // The new percentage is written before the gross-up below, so the
                            // gross-up uses it rather than the line's old discount.
                            if (frm.datlaichieukhau == true)
                                dt.Rows[i]["chietkhau"] = frm.ptchieukhau;

                            if (frm.giugiachietkhau == true)
                            {
                                if (dt.Rows[i]["soluong"] + "" != "" && dt.Rows[i]["dongia"] + "" != "")
                                {
                                    decimal thanhtientruoc = Convert.ToDecimal(dt.Rows[i]["soluong"]) * Convert.ToDecimal(dt.Rows[i]["dongia"]);
                                    // A line with no quantity or a 100 percent discount keeps
                                    // its price.
                                    if (dt.Rows[i]["chietkhau"] + "" != "" && Convert.ToDecimal(dt.Rows[i]["chietkhau"]) != 100 && Convert.ToDecimal(dt.Rows[i]["soluong"]) != 0)
                                    {
                                        // Grosses the price up so that the total after the
                                        // discount equals the old total. For quantity 2 at 90 with
                                        // chietkhau 10: 180 / 0.9 = 200, so dongia becomes 100 and
                                        // thanhtien becomes 200.
                                        decimal thanhtienck = thanhtientruoc / (1 - Convert.ToDecimal(dt.Rows[i]["chietkhau"]) / 100);
                                        dt.Rows[i]["dongia"] = thanhtienck / Convert.ToDecimal(dt.Rows[i]["soluong"]);
                                        dt.Rows[i]["thanhtien"] = Convert.ToDecimal(dt.Rows[i]["soluong"]) * Convert.ToDecimal(dt.Rows[i]["dongia"]);
                                    }
                                }
                            }
                        }
                        if (frm.taovat == true)
                        {
                            if (frm.datlaivat == true)
                                dt.Rows[i]["vat"] = frm.ptvat;

                            // The VAT percentage, if reset, is written before the price is backed
                            // out below, so the new rate is used. An empty vat leaves the price
                            // unchanged.
                            if (frm.giugiavat == true)
                            {
                                if (dt.Rows[i]["soluong"] + "" != "" && dt.Rows[i]["dongia"] + "" != "")
                                {
                                    decimal thanhtientruoc = Convert.ToDecimal(dt.Rows[i]["soluong"]) * Convert.ToDecimal(dt.Rows[i]["dongia"]);
                                    if (dt.Rows[i]["vat"] + "" != "" && Convert.ToDecimal(dt.Rows[i]["soluong"]) != 0)
                                    {
                                        // Takes the VAT out of the price so that price plus VAT
                                        // equals the old total. For quantity 1 at 110 with vat 10,
                                        // the new price is 100.
                                        decimal thanhtienvat = thanhtientruoc / (1 + Convert.ToDecimal(dt.Rows[i]["vat"]) / 100);
                                        // When globalSetting.VATsauCK is on and the discount is
                                        // not 100, the discount is grossed back in as well. For
                                        // price 99 with chietkhau 10 and vat 10: 99 / 0.9 = 110,
                                        // then 110 / 1.1 = 100.
                                        if (globalSetting.VATsauCK && dt.Rows[i]["chietkhau"] + "" != "" && Convert.ToDecimal(dt.Rows[i]["chietkhau"]) != 100)
                                            thanhtienvat = thanhtientruoc / (1 - Convert.ToDecimal(dt.Rows[i]["chietkhau"]) / 100) / (1 + Convert.ToDecimal(dt.Rows[i]["vat"]) / 100);
                                        dt.Rows[i]["dongia"] = thanhtienvat / Convert.ToDecimal(dt.Rows[i]["soluong"]);
                                        dt.Rows[i]["thanhtien"] = Convert.ToDecimal(dt.Rows[i]["soluong"]) * Convert.ToDecimal(dt.Rows[i]["dongia"]);
                                    }
                                }
                            }
                        }
                    }
                    // Taxes are recalculated once, after all rows are adjusted. Any exception in
                    // this method is caught, logged and shown to the user.
                    this.TinhThue();
                }
                catch (Exception ex)
                {
                    frmGlobal.logger.Error(ex);
                    XtraMessageBox.Show(ex.Message, "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is released only when disposing is true, that is, on an explicit dispose.
            // The base form is disposed in either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
