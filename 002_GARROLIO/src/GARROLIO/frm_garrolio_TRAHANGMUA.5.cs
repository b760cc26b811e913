/*
 * Reprices every product line in the grid's DataTable after a price dialog is confirmed, then
 * calls TinhThue once. For each row the steps run in a fixed order: take a stored purchase price,
 * raise it, lower it, gross it up for a discount, and back VAT out of it. Each step works on the
 * price the previous step left behind. Each step that sets GIANHAP also resets THANHTIEN to
 * SOLUONG × GIANHAP. Dispose releases the form's designer components.
 */
namespace GARROLIO {
    using System;
    using System.Data;
    using System.Windows.Forms;

    public partial class frm_garrolio_TRAHANGMUA : frmGlobal {

        /// <summary>
        /// Nothing happens unless the dialog returns OK. Rows are edited in place, so a grid bound
        /// to this same table shows the new values.
        /// </summary>
        private void btnChonGia_Click(object sender, EventArgs e)
        {
            frmCHONGIA frm = new frmCHONGIA();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // A data source of any other type makes this cast throw, and the empty catch
                    // below absorbs it.
                    DataTable dtHH = (DataTable)gridControl_dm.DataSource;
                    if (dtHH == null)
                        return;
                    for (int n = 0; n < dtHH.Rows.Count; ++n)
                    {
                        // Deleted rows are skipped because reading their field values throws.
                        if (dtHH.Rows[n].RowState == DataRowState.Deleted)
                            continue;
                        // Appending "" turns both null and DBNull into an empty string, so a row
                        // with no product is skipped.
                        if (dtHH.Rows[n]["SANPHAM_ID"] + "" == "")
                            continue;
                        if (frm.laygia)
                        {
                            // The filter is built by joining text, so SANPHAM_ID must form a valid
                            // expression value. If no product matches, the row keeps its price.
                            DataRow[] dr = dtSanPham.Select("PK_SanPham = " + dtHH.Rows[n]["SANPHAM_ID"]);
                            if (dr.Length > 0)
                            {
                                // loailaygia selects one of three stored purchase prices. Any
                                // other value leaves GIANHAP as it is, but the total is still
                                // recalculated.
                                if (frm.loailaygia == 0)
                                    dtHH.Rows[n]["GIANHAP"] = dr[0]["GiaMua1"];
                                else if (frm.loailaygia == 1)
                                    dtHH.Rows[n]["GIANHAP"] = dr[0]["GiaMua2"];
                                else if (frm.loailaygia == 2)
                                    dtHH.Rows[n]["GIANHAP"] = dr[0]["GiaMua3"];
                                if (dtHH.Rows[n]["SOLUONG"] + "" != "" && dtHH.Rows[n]["GIANHAP"] + "" != "")
                                {
                                    dtHH.Rows[n]["THANHTIEN"] = Convert.ToDecimal(dtHH.Rows[n]["SOLUONG"]) * Convert.ToDecimal(dtHH.Rows[n]["GIANHAP"]);
                                }
                            }
                        }
                        // With both laygia and tanggia set, the increase applies to the price just
                        // taken from the product list.
                        if (frm.tanggia)
                        {
                            // Mode 0 adds the fixed amount sotien and treats an empty price as 0.
                            // Mode 1 adds a percentage, so 200,000 at 5% becomes 210,000.
                            if (frm.loaitanggiam == 0)
                                dtHH.Rows[n]["GIANHAP"] = (dtHH.Rows[n]["GIANHAP"] + "" != "" ? Convert.ToDecimal(dtHH.Rows[n]["GIANHAP"]) : 0) + frm.sotien;
                            else if (frm.loaitanggiam == 1)
                                dtHH.Rows[n]["GIANHAP"] = (dtHH.Rows[n]["GIANHAP"] + "" != "" ? Convert.ToDecimal(dtHH.Rows[n]["GIANHAP"]) + Convert.ToDecimal(dtHH.Rows[n]["GIANHAP"]) * frm.pttanggiam / 100 : 0);
                            if (dtHH.Rows[n]["SOLUONG"] + "" != "" && dtHH.Rows[n]["GIANHAP"] + "" != "")
                            {
                                dtHH.Rows[n]["THANHTIEN"] = Convert.ToDecimal(dtHH.Rows[n]["SOLUONG"]) * Convert.ToDecimal(dtHH.Rows[n]["GIANHAP"]);
                            }
                        }
                        // This step uses the same mode flag as the increase. At 10%, a price of
                        // 200,000 becomes 180,000.
                        if (frm.giamgia)
                        {
                            if (frm.loaitanggiam == 0)
                                dtHH.Rows[n]["GIANHAP"] = (dtHH.Rows[n]["GIANHAP"] + "" != "" ? Convert.ToDecimal(dtHH.Rows[n]["GIANHAP"]) : 0) - frm.sotien;
                            else if (frm.loaitanggiam == 1)
                                dtHH.Rows[n]["GIANHAP"] = (dtHH.Rows[n]["GIANHAP"] + "" != "" ? Convert.ToDecimal(dtHH.Rows[n]["GIANHAP"]) - Convert.ToDecimal(dtHH.Rows[n]["GIANHAP"]) * frm.pttanggiam / 100 : 0);
                            if (dtHH.Rows[n]["SOLUONG"] + "" != "" && dtHH.Rows[n]["GIANHAP"] + "" != "")
                            {
                                dtHH.Rows[n]["THANHTIEN"] = Convert.ToDecimal(dtHH.Rows[n]["SOLUONG"]) * Convert.ToDecimal(dtHH.Rows[n]["GIANHAP"]);
                            }
                        }
                        if (frm.taochietkhau)
                        {
                            // When this flag is set, the rate is overwritten before the gross-up
                            // below, so the gross-up uses the new rate.
                            if (frm.datlaichieukhau)
                                dtHH.Rows[n]["TILECHIETKHAU"] = frm.ptchieukhau;

                            // Keeps the line total by grossing the price up for the discount. For
                            // example, a total of 90,000 at 10% gives 90,000 / 0.9 = 100,000, so
                            // the net stays 90,000. A line with no quantity or a 100% discount
                            // keeps its price.
                            if (frm.giugiachietkhau)
                            {
                                if (dtHH.Rows[n]["SOLUONG"] + "" != "" && dtHH.Rows[n]["GIANHAP"] + "" != "")
                                {
                                    decimal tiennhap = Convert.ToDecimal(dtHH.Rows[n]["SOLUONG"]) * Convert.ToDecimal(dtHH.Rows[n]["GIANHAP"]);
                                    // The checks prevent division by zero. A 100% rate makes the
                                    // divisor 1 − 1 = 0, and a quantity of 0 would be divided into
                                    // the total.
                                    if (dtHH.Rows[n]["TILECHIETKHAU"] + "" != "" && Convert.ToDecimal(dtHH.Rows[n]["TILECHIETKHAU"]) != 100 && Convert.ToDecimal(dtHH.Rows[n]["SOLUONG"]) != 0)
                                    {
                                        decimal tiendgck = tiennhap / (1 - Convert.ToDecimal(dtHH.Rows[n]["TILECHIETKHAU"]) / 100);
                                        dtHH.Rows[n]["GIANHAP"] = tiendgck / Convert.ToDecimal(dtHH.Rows[n]["SOLUONG"]);
                                        dtHH.Rows[n]["THANHTIEN"] = Convert.ToDecimal(dtHH.Rows[n]["SOLUONG"]) * Convert.ToDecimal(dtHH.Rows[n]["GIANHAP"]);
                                    }
                                }
                            }
                        }
                        if (frm.taovat)
                        {
                            if (frm.datlaivat)
                                dtHH.Rows[n]["TILETHUEVAT"] = frm.ptvat;

                            // Takes VAT out of the line total so that the total including VAT
                            // stays the same. For example, 110,000 at 10% VAT gives 100,000; with
                            // quantity 4 the price becomes 25,000.
                            if (frm.giugiavat)
                            {
                                if (dtHH.Rows[n]["SOLUONG"] + "" != "" && dtHH.Rows[n]["GIANHAP"] + "" != "")
                                {
                                    decimal tiennhap = Convert.ToDecimal(dtHH.Rows[n]["SOLUONG"]) * Convert.ToDecimal(dtHH.Rows[n]["GIANHAP"]);
                                    if (dtHH.Rows[n]["TILETHUEVAT"] + "" != "" && Convert.ToDecimal(dtHH.Rows[n]["SOLUONG"]) != 0)
                                    {
                                        decimal tienchuavat = tiennhap / (Convert.ToDecimal(dtHH.Rows[n]["TILETHUEVAT"]) / 100 + 1);
                                        // With VATsauCK on, the discount is removed as well as the
                                        // VAT. For example, 90,000 at 10% discount and 10% VAT
                                        // gives 90,000 / 0.9 / 1.1 ≈ 90,909.09.
                                        if (globalSetting.VATsauCK && (dtHH.Rows[n]["TILECHIETKHAU"] + "" != "") && Convert.ToDecimal(dtHH.Rows[n]["TILECHIETKHAU"]) != 100)
                                            tienchuavat = tiennhap / (1 - Convert.ToDecimal(dtHH.Rows[n]["TILECHIETKHAU"]) / 100) / (Convert.ToDecimal(dtHH.Rows[n]["TILETHUEVAT"]) / 100 + 1);
                                        dtHH.Rows[n]["GIANHAP"] = tienchuavat / Convert.ToDecimal(dtHH.Rows[n]["SOLUONG"]);
                                        dtHH.Rows[n]["THANHTIEN"] = Convert.ToDecimal(dtHH.Rows[n]["SOLUONG"]) * Convert.ToDecimal(dtHH.Rows[n]["GIANHAP"]);
                                    }
                                }

                            }
                        }
                    }
                    // Called after the loop so it sees every row's final price and total.
                    TinhThue();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Frees the designer's component container only when disposing is true, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
