/*
 * Drives a DevExpress WinForms editor for one slip. The slip is stored in A_PHIEU_XUAT, its item
 * lines come from V_PHIEU_XUAT, and a linked A_PHIEU_THU record can show on a second tab. On load,
 * loadCombo binds the lookups from one batched query and fills the product list. Then loadData,
 * given view rights and a non-empty ID, clears the form and fills the header, lines and linked
 * record from the database. textEdit_sophieu.Tag holds the stored slip number and stays empty for
 * an unsaved slip, and isReadOnly decides through setEnable whether editors accept input.
 * loadPhieuCu can switch the form to an existing slip for the same supplier and day by changing ID
 * and reloading.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid;

namespace GARROLIO
{
    public partial class frm_garrolio_TRAHANGMUA : frmGlobal
    {
        /// <summary>
        /// Key of the slip to show; loadData treats null or an empty string as a new slip, and
        /// loadPhieuCu overwrites it with the key of an existing slip before reloading.
        /// </summary>
        public object ID;
        public bool changed;
        public object type;
        /// <summary>
        /// Product rows from loadSanpham, bound as the data source of the item grid's product
        /// lookup; null until the form loads.
        /// </summary>
        private DataTable dtSanPham;
        private clsSanPham clsSP;
        /// <summary>
        /// True when the loaded slip's date falls before globalSetting.ngaySuaPhieu(); clear resets
        /// it to false, and setEnable receives its negation.
        /// </summary>
        private bool isReadOnly;
        /// <summary>
        /// Set in the Load handler from setting 146, true only when that value is exactly "1"; a
        /// null setting counts as false.
        /// </summary>
        private bool isCanhbaosl;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit textEdit_sophieu;
        private DevExpress.XtraEditors.MemoEdit memoEdit_mota;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnThoat;
        private DevExpress.XtraEditors.SimpleButton btnLuu;
        private DevExpress.XtraEditors.SimpleButton btnMoi;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.DateEdit dateEdit_ngay;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_nhanvien;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_kho;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraGrid.GridControl gridControl_dm;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_dm;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_donvitinh;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_sanpham;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_dongia;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_thanhtien;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_soluong;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_banhang;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_phieuthu;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.SpinEdit spinEdit_tienchietkhau;
        private DevExpress.XtraEditors.SpinEdit spinEdit_tienvat;
        private DevExpress.XtraEditors.SpinEdit spinEdit_tienhang;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.SpinEdit spinEdit_tienthanhtoan;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_thuevat;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_chietkhau;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_sanpham;
        private DevExpress.XtraEditors.TextEdit textEdit_chungtu_chi;
        private DevExpress.XtraEditors.TextEdit textEdit_sophieu_thu;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_nhacc_thu;
        private DevExpress.XtraEditors.MemoEdit memoEdit_lydo_chi;
        private DevExpress.XtraEditors.DateEdit dateEdit_ngayphieu_chi;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.TextEdit textEdit_nguoinhan;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit_donvitinh;
        private DevExpress.XtraEditors.ListBoxControl listBoxControl_donvitinh;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.PanelControl panelControl_mavach;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_mv_dvt;
        private DevExpress.XtraEditors.SpinEdit spinEdit_mv_soluong;
        private DevExpress.XtraEditors.TextEdit textEdit_mv_tensp;
        private DevExpress.XtraEditors.TextEdit textEdit_mv_mavach;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_tienmat;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit_sanpham;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_tinhCK;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.DropDownButton dropDownButton_print;
        private DevExpress.XtraEditors.SimpleButton btnRef;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit3;
        private DevExpress.XtraEditors.GridLookUpEdit gridLookUpEdit_nhacc;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_tt;
        private DevExpress.XtraEditors.SpinEdit spinEdit_sotien_no;
        private DevExpress.XtraEditors.SpinEdit spinEdit_sotien_tt;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit_import;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraEditors.SimpleButton btnChonGia;

        public frm_garrolio_TRAHANGMUA()
        {
            InitializeComponent();
            _form_name = "nhap_xuat_ton_phieu_hang_mua";
            changed = false;
            type = 0;
            dtSanPham = null;
            clsSP = new clsSanPham();
            isReadOnly = false;
            // The repositoryItemSpinEdit3 and spinEdit_mv_soluong editors take the sothapphanSL
            // mask and the other spin editors take sothapphanST, so their decimal places come from
            // global settings rather than designer values.
            repositoryItemSpinEdit2.Mask.EditMask = globalSetting.sothapphanST;
            repositoryItemSpinEdit3.Mask.EditMask = globalSetting.sothapphanSL;
            spinEdit_mv_soluong.Properties.Mask.EditMask = globalSetting.sothapphanSL;
            spinEdit_tienchietkhau.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_tienhang.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_tienvat.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_tienthanhtoan.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_sotien_tt.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_sotien_no.Properties.Mask.EditMask = globalSetting.sothapphanST;
            isCanhbaosl = false;
        }

        #region Functions

        /// <summary>
        /// Combo data is bound before loadData, so the lookups and product list already have their
        /// sources when a stored slip's values are written into them. Buttons then follow the
        /// permission flags: Moi needs add rights, while Luu and ChonGia need add or edit rights.
        /// The VAT and discount columns and totals are hidden or disabled when globalSetting.sdVAT
        /// or sdCK is off.
        /// </summary>
        private void frm_hr_DANTOC_Load(object sender, EventArgs e)
        {
            isCanhbaosl = (globalSetting.getSettingvalue(146) ?? "") == "1";
            loadCombo();
            loadData();
            btnMoi.Enabled = _is_add;
            btnLuu.Enabled = _is_add || _is_edit;
            btnChonGia.Enabled = _is_add || _is_edit;
            dropDownButton_print.Enabled = _is_print;
            gridColumn_thuevat.Visible = globalSetting.sdVAT;
            gridColumn_chietkhau.Visible = globalSetting.sdCK;
            comboBoxEdit_tinhCK.Enabled = globalSetting.sdCK;
            spinEdit_tienvat.Enabled = globalSetting.sdVAT;
            spinEdit_tienchietkhau.Enabled = globalSetting.sdCK;
        }

        void loadCombo()
        {
            // Any earlier wait dialog is disposed before a new one is assigned to the shared wd
            // field; the using block disposes the new one when loading ends, even if an exception
            // is thrown.
            if (wd != null) wd.Dispose();
            using (wd = new DevExpress.Utils.WaitDialogForm("Xin vui lòng chờ trong giây lát...", "Đang kết nối dữ liệu..."))
                try
                {
                    this.TopMost = false;
                    // One round trip returns five result sets that are read by index below, in
                    // statement order: V_COMBO_NHA_CUNG_CAP, employees with is_show = 1,
                    // V_LST_KHOHANG, V_LST_TIENMAT and V_LST_PHUONG_THANH_TOAN. Reordering the
                    // statements would bind the wrong tables.
                    DataSet ds = db.getDataSet("select * from V_COMBO_NHA_CUNG_CAP;"
                        + " select * from V_GARROLIO_NHAN_VIEN where is_show =1;"
                        + " select * from V_LST_KHOHANG;"
                        + " select * from V_LST_TIENMAT;"
                        + " select * from V_LST_PHUONG_THANH_TOAN;"
                        );
                    // Both supplier pickers, one per tab, share the same table and start at key 2,
                    // passed as a decimal just as clear does.
                    gridLookUpEdit_nhacc.Properties.DataSource = lookUpEdit_nhacc_thu.Properties.DataSource = ds.Tables[0];

                    gridLookUpEdit_nhacc.EditValue = lookUpEdit_nhacc_thu.EditValue = Convert.ToDecimal(2);

                    lookUpEdit_nhanvien.Properties.DataSource = ds.Tables[1];
                    // globalUser.nhanvienID is a string, and the literal "NULL" leaves the picker
                    // empty instead of reaching Convert.ToDecimal, which would throw a
                    // FormatException on it.
                    if (globalUser.nhanvienID != "NULL")
                        lookUpEdit_nhanvien.EditValue = Convert.ToDecimal(globalUser.nhanvienID);
                    // Only admins or users with isViewAll may pick another employee; setEnable
                    // applies the same rule combined with its flag.
                    lookUpEdit_nhanvien.Enabled = globalUser.isAdmin || globalUser.isViewAll;
                    lookUpEdit_kho.Properties.DataSource = ds.Tables[2];
                    // The first warehouse row becomes the default, and an empty table leaves the
                    // picker blank.
                    if (ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0)
                        lookUpEdit_kho.EditValue = ds.Tables[2].Rows[0]["KHO_ID"];

                    lookUpEdit_tienmat.Properties.DataSource = ds.Tables[3];
                    lookUpEdit_tienmat.EditValue = 280;

                    lookUpEdit_tt.Properties.DataSource = ds.Tables[4];
                    lookUpEdit_tt.EditValue = globalSetting.macdinhThanhtoan;
                    // The date comes from the database server rather than the local clock, and
                    // only admins or users with isInputDate may change it.
                    dateEdit_ngay.EditValue = db.GetServerDateTime();
                    dateEdit_ngay.Enabled = globalUser.isAdmin || globalUser.isInputDate;
                    // The product list loads last, inside the same wait dialog; it has its own try
                    // block, so a failure there is logged without undoing the lookups already
                    // bound.
                    loadSanpham();
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed, so a failed query leaves bound only the
                    // lookups set before it, and the form stays open.
                    logger.Error(ex);
                }
        }
        void loadSanpham()
        {
            try
            {
                // Only rows with tonkho_donvigoc = 1 are offered; the table is replaced on each
                // call, so calling again refreshes the lookup.
                dtSanPham = db.getDataTable("select * from V_LST_SANPHAM where tonkho_donvigoc=1");
                this.repositoryItemGridLookUpEdit_sanpham.DataSource = dtSanPham;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        #endregion

        /// <summary>
        /// Resets the form to an unsaved slip: the empty Tag on textEdit_sophieu marks it as new
        /// for loadPhieuCu, the totals go to zero, and the item grid gets an empty template table.
        /// It ends by enabling all editors, so loadData fills values after calling it and then
        /// locks them again as needed.
        /// </summary>
        void clear()
        {
            try
            {

                this.textEdit_sophieu.Tag = "";
                textEdit_sophieu.EditValue = null;
                // Like loadCombo, the reset uses the server's time and supplier key 2, so a new
                // slip starts with the same defaults as a freshly opened form.
                dateEdit_ngay.EditValue = db.GetServerDateTime();
                gridLookUpEdit_nhacc.EditValue = Convert.ToDecimal(2);
                memoEdit_mota.Text = "";
                lookUpEdit_tt.EditValue = globalSetting.macdinhThanhtoan;
                lookUpEdit_tienmat.EditValue = 280;
                gridControl_dm.DataSource = null;

                spinEdit_tienhang.EditValue = 0;
                spinEdit_tienvat.EditValue = 0;
                spinEdit_tienchietkhau.EditValue = 0;
                spinEdit_tienthanhtoan.EditValue = 0;
                spinEdit_sotien_no.EditValue = 0;
                spinEdit_sotien_tt.EditValue = 0;
                // This Tag holds the amount of a loaded linked record; null means none has been
                // loaded.
                spinEdit_sotien_tt.Tag = null;
                textEdit_sophieu.Focus();

                // This query only yields an empty table with the column layout the item grid
                // expects; each column must match a field name used by the grid and the slip
                // detail rows.
                // master_id is what save() links the lines by.
                gridControl_dm.DataSource = db.getDataTable("select 0 id,null as master_id,'' as SANPHAM_ID,'' as TEN_,'' as MA_, "
                    + " 0 as SOLUONG, '' as CHIETKHAU, 0 as TILECHIETKHAU, 0 as GIANHAP, 0 as THUEVAT, 0 as TILETHUEVAT,"
                    + " 0 as THANHTIEN, 0 as THANHTIENVAT, '' as DONVITINH_ID, 0 as SOLUONGQUYDOI from V_PHIEU_XUAT where master_id is null ");

                #region Phiếu thu
                this.textEdit_sophieu_thu.Tag = "";
                textEdit_sophieu_thu.EditValue = null;
                // Unlike the slip date, the second tab's date is taken from the local clock.
                this.dateEdit_ngayphieu_chi.EditValue = DateTime.Now;
                lookUpEdit_nhacc_thu.EditValue = Convert.ToDecimal(2);
                this.textEdit_nguoinhan.Text = "";
                this.memoEdit_lydo_chi.Text = "";
                this.textEdit_chungtu_chi.Text = "";
                #endregion

                isReadOnly = false;
                setEnable(true);
            }
            catch (Exception ex) { logger.Error(ex); }
        }
        /// <summary>
        /// Applies enb to each editable control. Date and employee still also require the same user
        /// rights as in loadCombo, and the discount mode also needs globalSetting.sdCK.
        /// lookUpEdit_tienmat is enabled only when lookUpEdit_tt's value, read as text, is 131 or
        /// 341: with enb true and tt at 131 it is editable, while any other value disables it.
        /// </summary>
        void setEnable(bool enb)
        {
            this.dateEdit_ngay.Enabled = (globalUser.isAdmin || globalUser.isInputDate) && enb;
            gridLookUpEdit_nhacc.Enabled = enb;
            memoEdit_mota.Enabled = enb;
            lookUpEdit_kho.Enabled = enb;
            lookUpEdit_nhanvien.Enabled = (globalUser.isAdmin || globalUser.isViewAll) && enb;
            gridView_dm.OptionsBehavior.Editable = enb;
            lookUpEdit_tt.Enabled = enb;
            spinEdit_sotien_tt.Enabled = enb;
            spinEdit_sotien_no.Enabled = enb;
            lookUpEdit_tienmat.Enabled = enb && ((lookUpEdit_tt.EditValue + "") == "131" || (lookUpEdit_tt.EditValue + "") == "341");

            textEdit_nguoinhan.Enabled = enb;
            memoEdit_lydo_chi.Enabled = enb;
            textEdit_chungtu_chi.Enabled = enb;
            panelControl_mavach.Enabled = enb;
            hyperLinkEdit_import.Enabled = enb;
            comboBoxEdit_tinhCK.Enabled = enb && globalSetting.sdCK;
        }

        /// <summary>
        /// Fills the form from the database for the slip keyed by ID. Without view rights it
        /// returns before touching anything; otherwise it always clears first, so a null or empty
        /// ID leaves a fresh slip.
        /// </summary>
        void loadData()
        {
            if (!_is_view) return;
            if (wd != null) wd.Dispose();
            using (wd = new DevExpress.Utils.WaitDialogForm("Xin vui lòng chờ trong giây lát...", "Đang kết nối dữ liệu..."))
                try
                {
                    this.TopMost = false;
                    clear();
                    // ID + "" turns null into an empty string, so both null and "" skip loading.
                    if (ID + "" != "")
                    {
                        //Phiếu xuất
                        DataTable dt = db.getDataTable("select * from A_PHIEU_XUAT where id=" + ID);
                        // If no header row matches, the form keeps the cleared values but still
                        // goes on to the linked record and the read-only check.
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // Tag keeps the stored SOPHIEU while Text shows SOPHIEU_DAY_DU; a
                            // non-empty Tag marks the slip as saved.
                            textEdit_sophieu.Tag = dt.Rows[0]["SOPHIEU"] + "";
                            textEdit_sophieu.Text = dt.Rows[0]["SOPHIEU_DAY_DU"] + "";
                            dateEdit_ngay.EditValue = dt.Rows[0]["NGAY"];
                            lookUpEdit_nhanvien.EditValue = dt.Rows[0]["NHANVIEN_ID"];
                            gridLookUpEdit_nhacc.EditValue = dt.Rows[0]["DOITAC_ID"];
                            lookUpEdit_kho.EditValue = dt.Rows[0]["KHO_ID"];
                            memoEdit_mota.Text = dt.Rows[0]["GHICHU"] + "";
                            // Convert.ToInt32 throws on a DBNull HINHTHUC_ID, which the catch
                            // below logs, leaving the remaining fields of the slip unset.
                            lookUpEdit_tt.EditValue = Convert.ToInt32(dt.Rows[0]["HINHTHUC_ID"]);
                            lookUpEdit_tienmat.EditValue = dt.Rows[0]["TIEN_MAT_ID"];

                            // KIEU_CK "0" selects index 1, and any other value, including null
                            // (which turns into an empty string), selects index 0; for example 0
                            // gives 1 and 1 gives 0.
                            comboBoxEdit_tinhCK.SelectedIndex = (dt.Rows[0]["KIEU_CK"] + "") == "0" ? 1 : 0;

                            // The detail lines replace the empty template that clear bound, and
                            // are picked by master_id equal to the slip key.
                            this.gridControl_dm.DataSource = db.getDataTable("select * from V_PHIEU_XUAT where master_id =" + ID);

                            spinEdit_tienhang.EditValue = dt.Rows[0]["THANHTIEN"];
                            spinEdit_tienvat.EditValue = dt.Rows[0]["THANHTIENVAT"];
                            spinEdit_tienchietkhau.EditValue = dt.Rows[0]["THANHTIENCHIETKHAU"];
                            spinEdit_tienthanhtoan.EditValue = dt.Rows[0]["TIENTHANHTOAN"];
                        }

                        //Phiếu chi
                        dt = db.getDataTable("select * from A_PHIEU_THU where NGUON=2 AND PHIEUTHU_NO_ID= " + ID);
                        // Only the first row of the linked query is used; without a match, the
                        // second tab keeps the values set by clear.
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            this.textEdit_sophieu_thu.Tag = dt.Rows[0]["SOPHIEU"] + "";
                            this.textEdit_sophieu_thu.Text = dt.Rows[0]["SOPHIEU_DAY_DU"] + "";
                            this.dateEdit_ngayphieu_chi.EditValue = dt.Rows[0]["NGAY"];
                            this.lookUpEdit_nhacc_thu.EditValue = dt.Rows[0]["DOITAC_ID"];
                            this.textEdit_nguoinhan.Text = dt.Rows[0]["NGUOINOP"] + "";
                            this.memoEdit_lydo_chi.Text = dt.Rows[0]["GHICHU"] + "";
                            this.textEdit_chungtu_chi.Text = dt.Rows[0]["CHUNGTU_GOC"] + "";

                            // The amount goes into both Tag and EditValue, so Tag keeps the amount
                            // as loaded even after the user edits the field.
                            this.spinEdit_sotien_tt.Tag = this.spinEdit_sotien_tt.EditValue = dt.Rows[0]["THANHTIEN"];

                        }
                        // tinhthanhtoan runs only once both the header and the linked record are
                        // in place.
                        tinhthanhtoan();
                        // The comparison is strict and uses only the date part: a slip dated one
                        // day before the cutoff is disabled through setEnable(false), while one
                        // dated on the cutoff day stays editable. When no header row was found,
                        // the date is still the server time set by clear.
                        isReadOnly = dateEdit_ngay.DateTime.Date < globalSetting.ngaySuaPhieu();
                        setEnable(!isReadOnly);
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
        }

        /// <summary>
        /// Acts only for an unsaved slip (empty Tag) that has a supplier other than 8546 and a
        /// date. It looks in phieu_xuat for a row with the same year, month, day and supplier and
        /// is_hoadon = 1. If one exists and the user answers Yes, it switches the form to that
        /// slip; No is the default button, so pressing Enter keeps the new slip.
        /// </summary>
        void loadPhieuCu()
        {
            if (textEdit_sophieu.Tag + "" == ""
                    && gridLookUpEdit_nhacc.EditValue + "" != ""
                    && gridLookUpEdit_nhacc.EditValue+"" != "8546"
                    && dateEdit_ngay.EditValue + "" != "")
                try
                {
                    object o = db.getObject("select id from phieu_xuat where nam_=" + dateEdit_ngay.DateTime.Year + " and thang_=" + dateEdit_ngay.DateTime.Month + " and ngay_=" + dateEdit_ngay.DateTime.Day + " and nhacungcap_id=" + gridLookUpEdit_nhacc.EditValue + " and is_hoadon=1 ");
                    // A missing row comes back as null or DBNull, and both turn into an empty
                    // string here, so the method ends silently.
                    if (o + "" == "") return;
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("Ngày đã chọn đã có phiếu xuất trả nhà cung cấp, bạn có muốn chuyển đến phiếu đó để sửa không?", "Thông báo", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // Reassigning ID is what makes loadData fetch the existing slip; loadData
                        // clears the current entries first, so anything typed on the new slip is
                        // discarded.
                        ID = o;
                        loadData();
                    }
                }
                catch (Exception ex) { logger.Error(ex); }
        }
    }
}
