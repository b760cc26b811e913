/*
 * Windows Forms partial class for entering a purchase (garrolio_muahang) with its detail lines and
 * a linked payment record (garrolio_nhatkychi). The Load handler calls loadCombo, which fills the
 * lookup editors, sets their defaults and then calls loadSanpham for the product list. It then
 * calls loadData, which resets everything through clear and, when ID is set, fills the header, the
 * lines and the payment from the database. loadPhieuCu offers to open a purchase that already
 * exists for the chosen supplier and date, and check validates the required fields. The methods
 * share the wait dialog wd, ID, isReadOnly, dtSanPham and textEdit_sophieu.Tag, which holds the
 * loaded record's id or "" when none is loaded.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DataAccess;

namespace GARROLIO {
    public partial class frm_garrolio_MUAHANG : GARROLIO.frmGlobal {
        public frm_garrolio_MUAHANG() {
            InitializeComponent();
            _form_name = "" + GARROLIO.frm_garrolio_MUAHANG_resource.frm_garrolio_MUAHANG;
            repositoryItemSpinEdit2.Mask.EditMask = GARROLIO.globalSetting.sothapphanST;
            repositoryItemSpinEdit3.Mask.EditMask = GARROLIO.globalSetting.sothapphanSL;
            spinEdit_mv_soluong.Properties.Mask.EditMask = GARROLIO.globalSetting.sothapphanSL;
            spinEdit_tienchietkhau.Properties.Mask.EditMask = GARROLIO.globalSetting.sothapphanST;
            spinEdit_tienhang.Properties.Mask.EditMask = GARROLIO.globalSetting.sothapphanST;
            spinEdit_tienvat.Properties.Mask.EditMask = GARROLIO.globalSetting.sothapphanST;
            spinEdit_tienthanhtoan.Properties.Mask.EditMask = GARROLIO.globalSetting.sothapphanST;
            spinEdit_sotien_tt.Properties.Mask.EditMask = GARROLIO.globalSetting.sothapphanST;
            spinEdit_sotien_no.Properties.Mask.EditMask = GARROLIO.globalSetting.sothapphanST;   
        } 
        /// <summary>
        /// loadCombo must run before loadData, because the lookups need their data sources before
        /// loadData assigns them record keys. The buttons follow the _is_add, _is_edit and
        /// _is_print flags, and the VAT and CK columns and editors are hidden or disabled when the
        /// sdVAT or sdCK settings are false.
        /// </summary>
        private void frm_hr_DANTOC_Load(object sender, EventArgs e)
        {
            loadCombo();
            loadData();
            btnMoi.Enabled = _is_add;
            btnLuu.Enabled = _is_add || _is_edit;
            btnChonGia.Enabled = _is_add || _is_edit;
            dropDownButton_print.Enabled = _is_print;
            gridColumn_thuevat.Visible = GARROLIO.globalSetting.sdVAT;
            gridColumn_chietkhau.Visible = GARROLIO.globalSetting.sdCK;
            comboBoxEdit_tinhCK.Enabled = GARROLIO.globalSetting.sdCK;
            spinEdit_tienvat.Enabled = GARROLIO.globalSetting.sdVAT;
            spinEdit_tienchietkhau.Enabled = GARROLIO.globalSetting.sdCK;
        }

        /// <summary>
        /// Fills every lookup and sets its default, then loads the products. An exception is only
        /// logged, so the form stays open with whatever was filled before the failure.
        /// </summary>
        private void loadCombo()
        {
            // Any earlier wait dialog is disposed before a new one is created, and the finally
            // block disposes this one again.
            if (wd != null) wd.Dispose();
            wd = new DevExpress.Utils.WaitDialogForm("" + GARROLIO.frmGlobal_resource.PleaseWait, "" + GARROLIO.frmGlobal_resource.Loading);
            this.TopMost = false;
            try
            {
                // One batch returns five tables, and the code below reads them by index 0 to 4 in
                // this query order. Reordering or inserting a query would bind the wrong table to
                // each lookup.
                DataSet ds = db.getDataSet("select * from garrolio_nhacc; " +
                    "select * from garrolio_nhanvien; " +
                    "select * from garrolio_kho order by Tenkho; " +
                    "select * from garrolio_tienmat; " +
                    "select * from fin_loaithanhtoan where thanhtoan = 1");
                // The same supplier table feeds both the purchase supplier lookup and the payment
                // supplier lookup, and both get the same default key.
                gridLookUpEdit_nhacc.Properties.DataSource = lookUpEdit_nhacc_chi.Properties.DataSource = ds.Tables[0];
                gridLookUpEdit_nhacc.EditValue = lookUpEdit_nhacc_chi.EditValue = Convert.ToDecimal(2);
                lookUpEdit_nhanvien.Properties.DataSource = ds.Tables[1];
                // A nhanvienID of "-1" leaves the employee empty, so check() will ask for one.
                // Otherwise the user's own employee is preselected.
                if (globalUser.nhanvienID != "-1")
                    lookUpEdit_nhanvien.EditValue = Convert.ToDecimal(globalUser.nhanvienID);
                lookUpEdit_nhanvien.Enabled = (globalUser.isAdmin || globalUser.isViewAll);
                lookUpEdit_kho.Properties.DataSource = ds.Tables[2];
                // The warehouse defaults to the first row by Tenkho. With no warehouses it stays
                // empty, and check() then rejects the form.
                if (ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0)
                    lookUpEdit_kho.EditValue = ds.Tables[2].Rows[0]["Makho"];
                lookUpEdit_tienmat.Properties.DataSource = ds.Tables[3];
                lookUpEdit_tienmat.EditValue = 280;
                lookUpEdit_tt.Properties.DataSource = ds.Tables[4];
                lookUpEdit_tt.EditValue = GARROLIO.globalSetting.macdinhThanhtoan;
                // The purchase date comes from the server clock and can be edited only by admins
                // or users with isInputDate.
                dateEdit_ngay.EditValue = db.GetServerDateTime();
                dateEdit_ngay.Enabled = globalUser.isAdmin || globalUser.isInputDate;
                loadSanpham();
            }
            catch (Exception ex) { logger.Error(ex); }
            finally { if (wd != null) wd.Dispose(); }
        }
        private void loadSanpham()
        {
            // The constant columns give every product row its starting values: sl and
            // soluongquydoi are 1, and thanhtien, tienvat, tienck, iHangmua and iHangtra are 0.
            try
            {
                // The casts' scale is the number of decimals (chusothapphan*).
                // Each product name gets attributes 1 to 3 appended with '-' unless the attribute
                // is '..'. Prices and amounts are cast to the configured decimals. Combo items,
                // inactive items and Mahang <= 0 are left out.
                dtSanPham = db.getDataTable("select k.Mavitri, k.Mahang, k.Masp, t.Mahangmuc as Mahangmuc1, h.Mahangmuc as Mahangmuc2, h.Mahangmuc2 as Mahangmuc,"
                 + " k.Tenhang + case WHEN k.Thuoctinh1 <> N'..' THEN '-' + k.Thuoctinh1 ELSE '' END + case WHEN k.Thuoctinh2 <> N'..' THEN '-' + k.Thuoctinh2 ELSE '' END + case WHEN k.Thuoctinh3 <> N'..' THEN '-' + k.Thuoctinh3 ELSE '' END as Tenhang,"
                 + "k.Donvitinh,k.Dvt2,k.Dvt3,CAST(1 AS BIT) AS noncancel,"
                 + "CAST(k.Gianhap AS DECIMAL(18,"+ GARROLIO.globalSetting.chusothapphanST +")) AS gianhap, CAST(k.Gianhap2 AS DECIMAL(18,"+ GARROLIO.globalSetting.chusothapphanST +")) AS gianhap2, CAST(k.Gianhap3 AS DECIMAL(18,"+ GARROLIO.globalSetting.chusothapphanST +")) AS gianhap3, "
                 + "CAST(1 AS DECIMAL(18,"+ GARROLIO.globalSetting.chusothapphanSL +")) sl,CAST(0 AS DECIMAL(18,"+ GARROLIO.globalSetting.chusothapphanST +")) AS thanhtien, "
                 + "CAST(k.VAT AS DECIMAL(18,"+ GARROLIO.globalSetting.chusothapphanST +")) AS thuevat, CAST(0 AS DECIMAL(18,"+ GARROLIO.globalSetting.chusothapphanST +")) AS tienvat, "
                 + "CAST(k.Chietkhau AS DECIMAL(18,"+ GARROLIO.globalSetting.chusothapphanST +")) AS chietkhau, CAST(0 AS DECIMAL(18,"+ GARROLIO.globalSetting.chusothapphanST +")) AS tienck, "
                 + "CAST(1 AS DECIMAL(18, "+ GARROLIO.globalSetting.chusothapphanSL +")) AS soluongquydoi, k.Vitri,k.Ghichu,CAST(NULL AS VARBINARY) AS Paper,CAST(0 AS bigint) AS iHangmua, CAST(0 AS bigint) AS iHangtra "
                 + "FROM garrolio_Vanphong_Hang k "
                 + "left join  garrolio_hangmuc t on k.Mahangmuc=t.ID "
                 + "left join garrolio_hangmuc h on h.ID = t.Mahangmuc "
                 + "where isnull(k.inactive,0)=0 AND k.mahang NOT IN (SELECT mahang FROM GARROLIO_KM_COMBO_DT WHERE MAHANG IS NOT NULL) and k.Mahang >0");
                // dtSanPham stays in the field and is bound to the grid's product lookup. If the
                // query throws, the error is logged and the previous data source is kept.
                repositoryItemGridLookUpEdit_sanpham.DataSource =  dtSanPham;
            }
            catch (Exception ex) { logger.Error(ex); }
        }
        /// <summary>
        /// Puts the form back into new-entry state with the same defaults that loadCombo uses. An
        /// empty textEdit_sophieu.Tag means no saved record is loaded, which loadPhieuCu relies on.
        /// </summary>
        private void clear()
        {
            try
            {
                textEdit_sophieu.Tag = "";
                textEdit_sophieu.EditValue = null;
                // The header date is taken from the server, while the payment date at 121 uses the
                // local clock.
                dateEdit_ngay.EditValue = db.GetServerDateTime();
                gridLookUpEdit_nhacc.EditValue = Convert.ToDecimal(2);
                memoEdit_mota.Text = "";
                lookUpEdit_tt.EditValue = GARROLIO.globalSetting.macdinhThanhtoan;
                lookUpEdit_tienmat.EditValue = 280;
                gridControl_dm.DataSource = null;
                spinEdit_tienhang.EditValue = 0;
                spinEdit_tienvat.EditValue = 0;
                spinEdit_tienchietkhau.EditValue = 0;
                spinEdit_tienthanhtoan.EditValue = 0;
                spinEdit_sotien_no.EditValue = 0;
                spinEdit_sotien_tt.EditValue = 0;
                // Clears the payment amount that loadData stores in this Tag, so it cannot carry
                // over to the next record.
                spinEdit_sotien_tt.Tag = null;
                textEdit_sophieu.Focus();
                // The filter 1 = 0 makes this table start empty. This gives the grid an empty
                // table with the right columns for new lines.
                gridControl_dm.DataSource = db.getDataTable("select * from garrolio_muahang_dm where 1 = 0");
                textEdit_sophieu_chi.Tag = "";
                textEdit_sophieu_chi.EditValue=null;
                dateEdit_ngayphieu_chi.EditValue = DateTime.Now;
                lookUpEdit_nhacc_chi.EditValue = Convert.ToDecimal(2);
                textEdit_nguoinhan.Text = "";
                memoEdit_lydo_chi.Text = "";
                textEdit_chungtu_chi.Text = "";
                // New entries are always editable. Only loadData can make the form read-only.
                isReadOnly = false;
                setEnable(true);
            }
            catch (Exception ex) { logger.Error(ex); }
        }
        /// <summary>
        /// Each editor is enabled only when enb is true and the user's permissions also allow it.
        /// For example, dateEdit_ngay stays disabled for a user without isAdmin or isInputDate even
        /// when enb is true.
        /// </summary>
        private void setEnable(bool enb)
        {
            dateEdit_ngay.Enabled = (globalUser.isAdmin || globalUser.isInputDate)&&enb;
            gridLookUpEdit_nhacc.Enabled = enb;
            memoEdit_mota.Enabled = enb;
            lookUpEdit_kho.Enabled = enb;
            lookUpEdit_nhanvien.Enabled = (globalUser.isAdmin || globalUser.isViewAll) && enb;
            gridView_dm.OptionsBehavior.Editable = enb;
            lookUpEdit_tt.Enabled = enb;
            spinEdit_sotien_tt.Enabled = enb;
            spinEdit_sotien_no.Enabled = enb;
            // The account lookup is enabled only for payment types "2" or "3", compared as
            // strings, which is the same condition that check() uses. For payment type 1 it stays
            // disabled even when enb is true.
            lookUpEdit_tienmat.Enabled = enb && (lookUpEdit_tt.EditValue + "" == "3" || lookUpEdit_tt.EditValue + "" == "2");
            textEdit_nguoinhan.Enabled = enb;
            memoEdit_lydo_chi.Enabled = enb;
            textEdit_chungtu_chi.Enabled = enb;
            panelControl_mavach.Enabled = enb;
            hyperLinkEdit_import.Enabled = enb;
            comboBoxEdit_tinhCK.Enabled = enb && GARROLIO.globalSetting.sdCK;
        }
        private void loadData()
        {
            // Without view permission it returns before clear(), so the defaults set by loadCombo
            // stay in place.
            if (!_is_view) return;
            if (wd != null) wd.Dispose();
            wd = new DevExpress.Utils.WaitDialogForm("" + GARROLIO.frmGlobal_resource.PleaseWait, "" + GARROLIO.frmGlobal_resource.Loading);
            this.TopMost = false;
            try
            {
                // Clears first, so that no value from an earlier record survives when the new one
                // lacks a row or a field.
                clear();
                // A null ID becomes "", so the form stays as a new entry.
                if (ID + "" != "")
                {
                    DataTable dt = new DataTable();
                    dt = db.getDataTable("select * from garrolio_muahang where id=" + ID);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // The Tag holds the record id, so loadPhieuCu will not offer another
                        // purchase while this one is open.
                        textEdit_sophieu.Tag = dt.Rows[0]["id"] + "";
                        textEdit_sophieu.Text = dt.Rows[0]["sohieu"] + "";
                        dateEdit_ngay.EditValue = dt.Rows[0]["ngay"];
                        lookUpEdit_nhanvien.EditValue = dt.Rows[0]["pID_nv"];
                        gridLookUpEdit_nhacc.EditValue = dt.Rows[0]["pID_dt"];
                        lookUpEdit_kho.EditValue = dt.Rows[0]["makho"];
                        memoEdit_mota.Text = dt.Rows[0]["ghichu"] + "";
                        // Convert.ToInt32 throws on a null loaithanhtoan. The exception is caught
                        // and logged, which leaves the header only partly filled.
                        lookUpEdit_tt.EditValue =Convert.ToInt32(dt.Rows[0]["loaithanhtoan"]);
                        lookUpEdit_tienmat.EditValue = dt.Rows[0]["pID_tienmat"];
                        // A tinhCKtruocVAT of "1" selects index 1. Any other value, null included,
                        // selects index 0.
                        comboBoxEdit_tinhCK.SelectedIndex = (dt.Rows[0]["tinhCKtruocVAT"]+""=="1")?1:0;                        
                        gridControl_dm.DataSource = db.getDataTable("select * from garrolio_muahang_dm where mamua=" + ID);
                        spinEdit_tienhang.EditValue = dt.Rows[0]["tienhang"];
                        spinEdit_tienvat.EditValue = dt.Rows[0]["tienvat"];
                        spinEdit_tienchietkhau.EditValue = dt.Rows[0]["tienck"];
                        spinEdit_tienthanhtoan.EditValue = dt.Rows[0]["tongtien"];
                    }
                    // Only the first payment row for this purchase is shown. If there is none, the
                    // payment fields keep the values set by clear().
                    dt = db.getDataTable("select * from garrolio_nhatkychi where mua_id=" + ID);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        textEdit_sophieu_chi.Tag = dt.Rows[0]["ID"] + "";
                        textEdit_sophieu_chi.Text = dt.Rows[0]["sohieu"] + "";
                        dateEdit_ngayphieu_chi.EditValue = dt.Rows[0]["ngay"];
                        lookUpEdit_nhacc_chi.EditValue = dt.Rows[0]["pID_dt"];
                        textEdit_nguoinhan.Text = dt.Rows[0]["nguoinhan"] + "";
                        memoEdit_lydo_chi.Text = dt.Rows[0]["ghichu"] + "";
                        textEdit_chungtu_chi.Text = dt.Rows[0]["sochungtukem"] + "";
                        // The loaded amount is stored in both the Tag and the editor, so the Tag
                        // keeps the amount as saved after the user edits the field.
                        spinEdit_sotien_tt.Tag = spinEdit_sotien_tt.EditValue = dt.Rows[0]["tienhang"];
                    }
                    // Runs after the lines and the payment are loaded, so the totals are computed
                    // from both.
                    tinhthanhtoan();
                    // A purchase dated before ngaySuaPhieu() becomes read-only. For example, if
                    // the cutoff falls after the record's date, isReadOnly is true and
                    // setEnable(false) locks every editor.
                    isReadOnly = dateEdit_ngay.DateTime.Date < GARROLIO.globalSetting.ngaySuaPhieu();
                    setEnable(!isReadOnly);
                }
            }
            catch (Exception ex) { logger.Error(ex); }
            finally { if (wd != null) wd.Dispose(); }
        }
        /// <summary>
        /// Runs only when no record is loaded and a supplier (not "0") and a date are chosen. It
        /// looks for a purchase that already exists for that pair.
        /// </summary>
        private void loadPhieuCu()
        {
            if (textEdit_sophieu.Tag+""=="" && gridLookUpEdit_nhacc.EditValue + "" != "" && gridLookUpEdit_nhacc.EditValue + "" != "0" && dateEdit_ngay.EditValue + "" != "")
            {
                try
                {
                    // The date is written as Year-Month-Day without zero padding, so month 3
                    // becomes "3". Results are ordered by ID ascending, and the returned value is
                    // used as the purchase ID.
                    object t = db.getObject("select * from garrolio_muahang where ngay ='"+dateEdit_ngay.DateTime.Year+"-"+dateEdit_ngay.DateTime.Month+"-"+dateEdit_ngay.DateTime.Day +"'"
                        + " and pID_dt ='" + (gridLookUpEdit_nhacc.EditValue + "").Replace("'", "''") + "'" + " order by ID asc ");
                    // No match returns quietly without asking the user.
                    if (t + "" == "") return;
                    // The default button is No, so pressing Enter keeps the current entry.
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("" + GARROLIO.frm_garrolio_MUAHANG_resource.ChonPhieu, "" + GARROLIO.frmGlobal_resource.Chu_y, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Setting ID and calling loadData replaces the form contents with the
                        // saved purchase.
                        ID = t;
                        loadData();
                    }
                }
                catch (Exception ex) { logger.Error(ex); }
            }
        }
        /// <summary>
        /// Returns true only when the date, employee, warehouse and supplier are set, plus the
        /// account for payment types "2" or "3". Fields are checked in that order and only the
        /// first failure is reported.
        /// </summary>
        private bool check() 
        {
            // Ends any open cell edit so that its value is committed to the grid's data table
            // before validation and saving.
            gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.EndEdit);
            if (dateEdit_ngay.EditValue + "" == "")
            {
                // Each failing branch disposes the wait dialog, focuses the field at fault and
                // shows a warning before returning false.
                if (wd != null) wd.Dispose();
                dateEdit_ngay.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show("" + GARROLIO.frm_garrolio_MUAHANG_resource.Nhapngay, "" + GARROLIO.frmGlobal_resource.Chu_y, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }
            else if (lookUpEdit_nhanvien.EditValue + "" == "")
            {
                if (wd != null) wd.Dispose();
                lookUpEdit_nhanvien.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show("" + GARROLIO.frm_garrolio_MUAHANG_resource.Chonnhanvien, "" + GARROLIO.frmGlobal_resource.Chu_y, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }
            else if (lookUpEdit_kho.EditValue + "" == "")
            {
                if (wd != null) wd.Dispose();
                lookUpEdit_kho.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show("" + GARROLIO.frm_garrolio_MUAHANG_resource.Chonkho, "" + GARROLIO.frmGlobal_resource.Chu_y, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }
            else if (gridLookUpEdit_nhacc.EditValue + "" == "")
            {
                if (wd != null) wd.Dispose();
                gridLookUpEdit_nhacc.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show("" + GARROLIO.frm_garrolio_MUAHANG_resource.Chonnhacungcap, "" + GARROLIO.frmGlobal_resource.Chu_y, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }
            else if ((lookUpEdit_tt.EditValue + "" == "3" || lookUpEdit_tt.EditValue + "" == "2") && lookUpEdit_tienmat.EditValue + "" == "")
            {
                if (wd != null) wd.Dispose();
                lookUpEdit_tienmat.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show("" + GARROLIO.frm_garrolio_MUAHANG_resource.ChonTaiKhoan, "" + GARROLIO.frmGlobal_resource.Chu_y, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }          
            return true;
        }
    }
}
