/*
 * Keeps a line-item grid's prices, amounts, per-row VAT and discount, and the form totals in step
 * with edits. Picking a product, unit, quantity, price, tax rate or discount rate refills the
 * focused row from the in-memory product table dtSanPham, then TinhThue rebuilds the totals and
 * calls tinhthanhtoan. The unit popup loads the product's allowed units from the database, and
 * choosing one reprices the row by the conversion factor. Removing a row through the grid
 * navigator also reruns TinhThue. The print buttons open frmPrintPhieu only when _is_print is set
 * and a document id sits in a text box Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Drawing2D;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;

namespace GARROLIO
{
    public partial class frm_garrolio_TRAHANGBAN : frmGlobal
    {
        /// <summary>
        /// Every branch that reads the row first commits the active editor with EndEdit, so the
        /// DataRow holds the newly typed value rather than the old one. Exceptions are logged and
        /// not rethrown, so a bad value leaves the row partly updated.
        /// </summary>
        private void gridView_dm_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                // When a product is chosen, the first dtSanPham row whose product code equals
                // sanpham_id supplies the base unit, its name and the prices; rows with no product
                // are ignored.
                if (e.Column.Name == frm_garrolio_TRAHANGBAN_Design.COLUMN_MAHANG)
                {
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.EndEdit);
                    DataRow dr = (gridView_dm).GetDataRow(gridView_dm.FocusedRowHandle);
                    if (dr == null || ((dr["sanpham_id"]).ToString() == "")) return;
                    DataRow[] dt = dtSanPham.Select(frm_garrolio_TRAHANGBAN_Design.COLUMN_MAHANG+"='" + dr["sanpham_id"] + "'");
                    if (dt.Length > 0)
                    {
                        dr["dvt"] = dt[0]["ma_dvt"];
                        dr["tendvt"] = dt[0]["ten_dvt"];

                        // An existing quantity is kept; a blank one becomes 1, so a new line
                        // starts as one unit.
                        dr["soluong"] = (dr["soluong"]).ToString()!=""?dr["soluong"]:1;

                        dr["dongia"] = dt[0]["gia_vipn"];
                        // gia_chuavat is only a fallback amount; the next step overwrites it
                        // whenever quantity and price are both present, e.g. quantity 3 at 20000
                        // gives 60000.
                        dr["thanhtien"] = dt[0]["gia_chuavat"];
                     

                        if ((dr["soluong"]).ToString() != "" && (dr["dongia"]).ToString() != "")
                        {
                            dr["thanhtien"] = Convert.ToDecimal(dr["soluong"]) * Convert.ToDecimal(dr["dongia"]);
                        }
                        // The base unit was just set, so the conversion factor is 1; blank vat and
                        // chietkhau become 0 so TinhThue can sum them.
                        dr["heso"] =  1;
                        dr["vat"] = ((dr["vat"]).ToString()!=""?dr["vat"]:0);
                        dr["chietkhau"] = ((dr["chietkhau"]).ToString()!=""?dr["chietkhau"]:0);
                       

                        TinhThue();
                    }
                }
                else if (e.Column.Name == frm_garrolio_TRAHANGBAN_Design.COLUMN_DVT)
                {
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.EndEdit);
                    DataRow dr = (gridView_dm).GetDataRow(gridView_dm.FocusedRowHandle);
                    if (dr == null || ((dr["sanpham_id"]).ToString() == "")) return;
                    DataRow[] dt = dtSanPham.Select(frm_garrolio_TRAHANGBAN_Design.COLUMN_MAHANG + "='" + dr["sanpham_id"] + "'");
                    if (dt.Length > 0)
                    {

                        // The base unit keeps the list price; any other unit divides it by
                        // he_so_chuyen_doi. For example, 120000 with a factor of 12 gives 10000,
                        // and a quantity of 5 then gives 50000. A blank price or factor gives 0,
                        // and a factor of 0 throws inside the division, which the outer catch
                        // logs.
                        if (dr["dvt"].ToString() == dt[0]["ma_dvt"].ToString())
                        {
                            dr["dongia"] = dt[0]["gia_vipn"];
                            dr["thanhtien"] = dt[0]["gia_chuavat"];
                            
                        }
                        else
                        {
                            dr["dongia"] = dt[0]["gia_vipn"].ToString() != "" && dt[0]["he_so_chuyen_doi"].ToString() != "" ? Convert.ToDecimal(dt[0]["gia_vipn"]) / Convert.ToDecimal(dt[0]["he_so_chuyen_doi"]) : 0;
                            dr["thanhtien"] =  dt[0]["gia_chuavat"].ToString() != "" && dt[0]["he_so_chuyen_doi"].ToString() != "" ? Convert.ToDecimal(dt[0]["gia_chuavat"]) / Convert.ToDecimal(dt[0]["he_so_chuyen_doi"]) : 0;

                            
                        }

                        if ((dr["soluong"]).ToString() != "" && (dr["dongia"]).ToString() != "")
                        {
                            dr["thanhtien"] = Convert.ToDecimal(dr["soluong"]) * Convert.ToDecimal(dr["dongia"]);
                        }

                        // heso records the factor used for this row: 1 for the base unit, else
                        // he_so_chuyen_doi.
                        dr["heso"] = dr["dvt"].ToString() == dt[0]["ma_dvt"].ToString() ? 1 : dt[0]["he_so_chuyen_doi"];
                       
                        
                        TinhThue();
                    }



                }
                else if (e.Column.Name == frm_garrolio_TRAHANGBAN_Design.COLUMN_SOLUONG || e.Column.Name == frm_garrolio_TRAHANGBAN_Design.COLUMN_DONGIA)
                {
                  
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.EndEdit);
                    DataRow dr = (gridView_dm).GetDataRow(gridView_dm.FocusedRowHandle);
                    if (dr == null) return;
                    // Blank quantity, price and amount become 0 so that Convert.ToDecimal never
                    // sees an empty value; after this the check below always passes.
                    if ((dr["soluong"]).ToString() == "") dr["soluong"] = 0;
                    if ((dr["dongia"]).ToString() == "") dr["dongia"] = 0;
                    if ((dr["thanhtien"]).ToString() == "") dr["thanhtien"] = 0;
                    if ((dr["soluong"]).ToString() != "" && (dr["dongia"]).ToString() != "")
                    {
                        dr["thanhtien"] = Convert.ToDecimal(dr["soluong"]) * Convert.ToDecimal(dr["dongia"]);
                        TinhThue();
                    }
                }
                else if (e.Column.Name == frm_garrolio_TRAHANGBAN_Design.COLUMN_THUESUAT || e.Column.Name == frm_garrolio_TRAHANGBAN_Design.COLUMN_TYLECK)
                {
                    // The tax and discount rates do not change the row amount, so only the totals
                    // are rebuilt.
                    TinhThue();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Walks every row of the bound table and adds thanhtien into tienhang, VAT into tienvat,
        /// and line discount into tientruocvat. It writes tienvat and tienck back into each row,
        /// then fills the summary spin edits. Any exception is swallowed, which leaves the totals
        /// as they were.
        /// </summary>
        private void TinhThue()
        {
            try
            {
                if (gridControl_dm.DataSource == null) return;
                // Commits the pending edit so the row being edited counts with its current value.
                gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.EndEdit);
                DataTable d = (DataTable)gridControl_dm.DataSource;
                decimal tienhang = 0;
                decimal tienvat = 0;
                decimal tientruocvat = 0;
                for (int i = 0; i < d.Rows.Count; i++)
                {
                    // Fields of a deleted row cannot be read in the Deleted state, and rows
                    // without a product are not priced, so both are skipped.
                    if (d.Rows[i].RowState == DataRowState.Deleted) continue;
                    if ((d.Rows[i]["sanpham_id"]).ToString() == "") continue;
                    decimal dthanhtien = (d.Rows[i]["thanhtien"]).ToString() != "" ? Convert.ToDecimal(d.Rows[i]["thanhtien"]) : 0;
                    tienhang += dthanhtien;
                    decimal thuesuat = (d.Rows[i]["vat"]).ToString() != "" ? Convert.ToDecimal(d.Rows[i]["vat"]) : 0;
                    
                    // With VATsauCK on, VAT is taken on the amount after the line discount. For
                    // example, 100000 at 10% discount and 8% VAT gives a discount of 10000 and a
                    // VAT of 7200. With the setting off, VAT is 8000 on the full amount.
                    if (globalSetting.VATsauCK) // VAT sau CK
                    {
                        // The row's chietkhau percentage counts toward VAT only when
                        // comboBoxEdit_tinhCK is at index 0; any other index treats it as 0 here.
                        decimal tienchietkhau = comboBoxEdit_tinhCK.SelectedIndex == 0 && (d.Rows[i]["chietkhau"]).ToString() != "" ? Convert.ToDecimal(d.Rows[i]["chietkhau"]) : 0;
                        tienchietkhau = dthanhtien * tienchietkhau / 100;
                        tienvat += (dthanhtien - tienchietkhau) * thuesuat / 100;
                        d.Rows[i]["tienvat"] = ((dthanhtien - tienchietkhau) * thuesuat / 100);
                    }
                    else//VAt truoc
                    {
                        tienvat += dthanhtien * thuesuat / 100;
                        d.Rows[i]["tienvat"] = (dthanhtien * thuesuat / 100);
                    }
                    // At index 0 each row carries its own percentage discount. At any other index
                    // the row discounts are zeroed and a single amount typed in
                    // spinEdit_tienchietkhau is used instead.
                    if (comboBoxEdit_tinhCK.SelectedIndex == 0)
                    {
                        decimal tyleck = (d.Rows[i]["chietkhau"]).ToString() != "" ? Convert.ToDecimal(d.Rows[i]["chietkhau"]) : 0;
                        tientruocvat += dthanhtien * tyleck / 100;
                        d.Rows[i]["tienck"] = (dthanhtien * tyleck / 100);

                    }
                    else
                    {

                        d.Rows[i]["chietkhau"] = 0;
                        d.Rows[i]["tienck"] = 0;

                    }
                }
                // A typed form-level discount larger than the goods total is reset to 0 in both
                // the variable and the spin edit. Under VATsauCK this amount is not subtracted
                // before VAT, because the per-row VAT above treated the discount as 0.
                if (comboBoxEdit_tinhCK.SelectedIndex != 0)
                {
                    tientruocvat = spinEdit_tienchietkhau.Value;
                    if (tientruocvat > tienhang)
                        tientruocvat = spinEdit_tienchietkhau.Value = 0;
                }
                else
                {
                    // In percentage mode the summed line discounts are shown as the discount
                    // total.
                    spinEdit_tienchietkhau.Value = tientruocvat;
                }
                spinEdit_tienhang.Value = tienhang;
                spinEdit_tienvat.Value = tienvat;
                // The payable amount is goods minus discount plus VAT, e.g. 100000 − 10000 + 7200
                // = 97200. It must be set before tinhthanhtoan runs.
                spinEdit_tienthanhtoan.EditValue = tienhang - tientruocvat + tienvat;
                tinhthanhtoan();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Before the unit popup opens, it lists the product's base unit and, if present, its
        /// secondary unit ma_dvt_phu. Both are quoted with inner single quotes doubled to form the
        /// IN list, and ordered by cap. A product missing from dtSanPham clears the list.
        /// </summary>
        private void repositoryItemPopupContainerEdit_donvitinh_QueryPopUp(object sender, CancelEventArgs e)
        {
            try
            {

                DataRow dr = (gridView_dm).GetDataRow(gridView_dm.FocusedRowHandle);
                if (dr != null)
                {

                    if (dr == null || ((dr["sanpham_id"]).ToString() == "")) return;
                    DataRow[] dt = dtSanPham.Select(frm_garrolio_TRAHANGBAN_Design.COLUMN_MAHANG + "='" + dr["sanpham_id"] + "'");
                    if (dt.Length > 0)
                    {
                        string code = dt[0]["ma_dvt"].ToString().Replace("'", "''") + (dt[0]["ma_dvt_phu"].ToString() != "" ? "','" + dt[0]["ma_dvt_phu"].ToString().Replace("'", "''") : "");
                        DataTable dtDVT = db.getDataTable("SELECT [MA_DVT], [TEN_DVT] FROM [dbo].[GARROLIO_DVT] where ma_dvt in('" + code + "')" + " ORDER BY cap");
                        listBoxControl_donvitinh.DataSource = dtDVT;
                    }
                    else listBoxControl_donvitinh.DataSource = null;
                }
                
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the chosen unit code and name into the focused row and commits the edit. It then
        /// reprices the row the same way as the unit branch of the cell handler, except that
        /// thanhtien has no gia_chuavat fallback: the amount changes only when quantity and price
        /// are both present.
        /// </summary>
        private void listBoxControl_donvitinh_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataRow dr = (gridView_dm).GetDataRow(gridView_dm.FocusedRowHandle);
                if (dr != null)
                {
                    dr["dvt"] = listBoxControl_donvitinh.GetItemValue(listBoxControl_donvitinh.SelectedIndex);
                    dr["tendvt"] = listBoxControl_donvitinh.GetItemText((listBoxControl_donvitinh.SelectedIndex));
                    gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.EndEdit);
                    DataRow drSelect = (gridView_dm).GetDataRow(gridView_dm.FocusedRowHandle);
                    if (drSelect == null || ((drSelect["sanpham_id"]).ToString() == "")) return;
                    DataRow[] dt = dtSanPham.Select(frm_garrolio_TRAHANGBAN_Design.COLUMN_MAHANG + "='" + drSelect["sanpham_id"] + "'");
                    if (dt.Length > 0)
                    {

                        if (drSelect["dvt"].ToString() == dt[0]["ma_dvt"].ToString())
                        {
                            drSelect["dongia"] = dt[0]["gia_vipn"];
                        }
                        else
                        {
                            // A non-base unit divides the list price by he_so_chuyen_doi, or gives
                            // 0 when either value is blank.
                            drSelect["dongia"] = dt[0]["gia_vipn"].ToString() != "" && dt[0]["he_so_chuyen_doi"].ToString() != "" ? Convert.ToDecimal(dt[0]["gia_vipn"]) / Convert.ToDecimal(dt[0]["he_so_chuyen_doi"]) : 0;
                        }



                        if ((drSelect["soluong"]).ToString() != "" && (drSelect["dongia"]).ToString() != "")
                        {
                            drSelect["thanhtien"] = Convert.ToDecimal(drSelect["soluong"]) * Convert.ToDecimal(drSelect["dongia"]);
                        }

                        drSelect["heso"] = drSelect["dvt"].ToString() == dt[0]["ma_dvt"].ToString() ? 1 : dt[0]["he_so_chuyen_doi"];
                      
                        TinhThue();
                    }
                }


                // Closing the editor and refocusing the grid ends the popup interaction once the
                // unit has been applied.
                gridControl_dm.FocusedView.HideEditor();
                gridControl_dm.Focus();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Enter in the unit list applies the selection exactly as a double-click does.
        /// </summary>
        private void listBoxControl_donvitinh_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                listBoxControl_donvitinh_DoubleClick(sender, e);
            }
        }

        /// <summary>
        /// Taking over the Remove button lets the totals be rebuilt after the row is removed.
        /// TinhThue then skips the row because it is now Deleted. Other navigator buttons keep
        /// their default behaviour.
        /// </summary>
        private void gridControl_dm_EmbeddedNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            if (e.Button.ButtonType == DevExpress.XtraEditors.NavigatorButtonType.Remove)
            {
                e.Handled = true;
                gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.Remove);
                TinhThue();
            }
        }

        #region printft

        /// <summary>
        /// Each print method returns early unless printing is enabled and the relevant Tag holds a
        /// value; Tag + "" turns a null Tag into an empty string. frmPrintPhieu receives a type
        /// code and the id from the Tag.
        /// </summary>
        private void printHoaDon()
        {
            if (!this._is_print) return;
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintPhieu frm = new frmPrintPhieu();
                frm.type = 12;
                frm.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                frm.ShowDialog();
            }
        }

        private void printPhieuNhap()
        {
            if (!this._is_print) return;
            if (textEdit_sophieu.Tag + "" != "")
            {
                frmPrintPhieu frm = new frmPrintPhieu();
                frm.type = 1;
                frm.ID_PHIEU_HANG = textEdit_sophieu.Tag;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// is2lien is passed through to frmPrintPhieu: false from btnPrint_phieuchi and true from
        /// btnPrint_phieuchi2.
        /// </summary>
        private void printPhieuChi(bool is2lien)
        {
            if (!this._is_print) return;
            if (textEdit_sophieu_thu.Tag + "" != "")
            {
                frmPrintPhieu frm = new frmPrintPhieu();
                frm.type = 3;
                frm.is2lien = is2lien;
                frm.ID_PHIEU_THUCHI = textEdit_sophieu_thu.Tag;
                frm.ShowDialog();
            }
        }

        private void btnPrint_hoadon_Click(object sender, EventArgs e)
        {
            printHoaDon();
        }

        private void btnPrint_phieunhap_Click(object sender, EventArgs e)
        {
            printPhieuNhap();
        }

        private void btnPrint_phieuchi_Click(object sender, EventArgs e)
        {
            printPhieuChi(false);
        }

        private void btnPrint_phieuchi2_Click(object sender, EventArgs e)
        {
            printPhieuChi(true);
        }
        #endregion

        /// <summary>
        /// The payment lookup value decides the receipt tab's visibility, whether the cash lookup
        /// is enabled and whether the amount can be edited. The amount is read-only for "280" and
        /// "282". For "281" it is editable and is refilled from spinEdit_sotien_tt.Tag when that
        /// Tag is not empty. tinhthanhtoan then recomputes the payment with the new settings.
        /// </summary>
        private void lookUpEdit_tt_EditValueChanged(object sender, EventArgs e)
        {
            xtraTabPage_phieuthu.PageVisible = lookUpEdit_tt.EditValue + "" == "280" || lookUpEdit_tt.EditValue + "" == "281";
            lookUpEdit_tienmat.Enabled = lookUpEdit_tt.EditValue + "" == "280" || lookUpEdit_tt.EditValue + "" == "281";
            spinEdit_sotien_tt.Properties.ReadOnly = lookUpEdit_tt.EditValue + "" == "280" || lookUpEdit_tt.EditValue + "" == "282";
            if (spinEdit_sotien_tt.Tag + "" != "" && lookUpEdit_tt.EditValue + "" == "281") spinEdit_sotien_tt.EditValue = spinEdit_sotien_tt.Tag;
            tinhthanhtoan();
        }
    }
}
