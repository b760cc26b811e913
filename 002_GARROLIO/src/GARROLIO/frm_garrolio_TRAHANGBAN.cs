/*
 * Drives a DevExpress WinForms entry form for a customer return document, with product lines and
 * an attached receipt, backed by the shared `db` helper. On load, `loadCombo` fills every lookup
 * from one stored procedure's five result sets and loads the product list. Then `loadData` resets
 * the form through `clear` and, when `ID` is set, refills it from `garrolio_hoaDonKhachTra`, its
 * lines and its matching `phieuthu` row. `setEnable` switches editing on or off and respects user
 * rights and settings. `loadPhieuCu` can look up an earlier record for the chosen customer and
 * day, then reload the form through `loadData` under that `ID`.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraNavBar;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTab;

namespace GARROLIO
{
    public partial class frm_garrolio_TRAHANGBAN : frmGlobal
    {
        /// <summary>
        /// Key of the record to show; when it is null or converts to an empty string, `loadData`
        /// only applies the `clear` defaults. Its text is pasted directly into the queries in
        /// `loadData`.
        /// </summary>
        public object ID = null;
        public bool changed = false;
        public object type = 0;
        /// <summary>
        /// Product and service table from `loadSanpham`; it is the data source of the product grid
        /// lookup editor.
        /// </summary>
        DataTable dtSanPham = null;
        clsSanPham clsSP = new clsSanPham();
        /// <summary>
        /// True when the loaded record's date falls before the edit cutoff; `clear` resets it and
        /// `loadData` sets it.
        /// </summary>
        bool isReadOnly = false;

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
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_trabanhang;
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
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_khachhang_thu;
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
        private DevExpress.XtraEditors.GridLookUpEdit gridLookUpEdit_khachhang;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_tt;
        private DevExpress.XtraEditors.SpinEdit spinEdit_sotien_no;
        private DevExpress.XtraEditors.SpinEdit spinEdit_sotien_tt;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit_import;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraEditors.SimpleButton btnChonGia;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;

        /// <summary>
        /// Builds the controls, sets the name used by the base form, then applies number masks from
        /// settings. Amount fields use `sothapphanST` and quantity fields use `sothapphanSL`.
        /// </summary>
        public frm_garrolio_TRAHANGBAN()
        {
            InitializeComponent();
            _form_name = "frm_garrolio_TRAHANGBAN";

            repositoryItemSpinEdit2.Mask.EditMask = globalSetting.sothapphanST;
            repositoryItemSpinEdit3.Mask.EditMask = globalSetting.sothapphanSL;
            spinEdit_mv_soluong.Properties.Mask.EditMask = globalSetting.sothapphanSL;
            spinEdit_tienchietkhau.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_tienhang.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_tienvat.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_tienthanhtoan.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_sotien_tt.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_sotien_no.Properties.Mask.EditMask = globalSetting.sothapphanST;
        }
        /// <summary>
        /// `loadCombo` runs before `loadData` so every lookup has its data source before `loadData`
        /// assigns record values to it. Button and feature switches are applied afterwards.
        /// </summary>
        private void frm_hr_DANTOC_Load(object sender, EventArgs e)
        {
            loadCombo();
            loadData();
            // New is allowed only with add rights; Save and price picking with add or edit rights;
            // Print with print rights.
            btnMoi.Enabled = _is_add;
            btnLuu.Enabled = _is_add || _is_edit;
            btnChonGia.Enabled = _is_add || _is_edit;
            dropDownButton_print.Enabled = _is_print;

            // The VAT and discount grid columns and total fields follow the global settings. The
            // discount mode combo is enabled only when discounts are used.
            gridColumn_thuevat.Visible = globalSetting.sdVAT;
            gridColumn_chietkhau.Visible = globalSetting.sdCK;
            comboBoxEdit_tinhCK.Enabled = globalSetting.sdCK;
            spinEdit_tienvat.Enabled = globalSetting.sdVAT;
            spinEdit_tienchietkhau.Enabled = globalSetting.sdCK;
        }
        /// <summary>
        /// Fills all lookups behind a wait dialog and sets their defaults. On failure the error is
        /// logged and the form stays open with whatever was filled so far.
        /// </summary>
        private void loadCombo()
        {
            // Disposes any wait dialog still open from an earlier call before a new one replaces
            // the shared `wd` field.
            if (wd != null) wd.Dispose();
            wd = new WaitDialogForm("Đang tải dữ liệu", "Xin vui lòng đợi trong giây lát..");
            this.TopMost = false;
            try
            {
                // The stored procedure must return at least five tables in a fixed order:
                // customers, employees, warehouses, cash accounts and payment methods. A shorter
                // result throws inside the `try` and is logged.
                DataSet ds = db.getDataSet(@"exec [pro_garrolio_cbo_phieutratra]");
                // The document customer and the receipt customer share one table, and both start
                // on the key value 2.
                this.gridLookUpEdit_khachhang.Properties.DataSource = lookUpEdit_khachhang_thu.Properties.DataSource = ds.Tables[0];
                this.gridLookUpEdit_khachhang.EditValue = lookUpEdit_khachhang_thu.EditValue = Convert.ToDecimal(2);

                lookUpEdit_nhanvien.Properties.DataSource = ds.Tables[1];
                // The current user's employee key is a string; the literal "NULL" means no
                // employee, and the lookup is then left empty.
                if (globalUser.nhanvienID != "NULL")
                    lookUpEdit_nhanvien.EditValue = Convert.ToDecimal(globalUser.nhanvienID);
                // Only admins or users with view-all rights may pick another employee.
                lookUpEdit_nhanvien.Enabled = globalUser.isAdmin || globalUser.isViewAll;

                lookUpEdit_kho.Properties.DataSource = ds.Tables[2];
                // Defaults to the first warehouse row; with no rows the warehouse stays empty.
                if (ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0)
                    lookUpEdit_kho.EditValue = ds.Tables[2].Rows[0]["ID"];

                lookUpEdit_tienmat.Properties.DataSource = ds.Tables[3];
                lookUpEdit_tienmat.EditValue = 280;

                lookUpEdit_tt.Properties.DataSource = ds.Tables[4];
                lookUpEdit_tt.EditValue = globalSetting.macdinhThanhtoan;

                // Uses the server clock, so the document date does not depend on the workstation
                // time. Changing it requires admin or date-input rights.
                dateEdit_ngay.EditValue = db.GetServerDateTime();
                dateEdit_ngay.Enabled = globalUser.isAdmin || globalUser.isInputDate;

                // Runs inside the same `try`, so the wait dialog also covers the product load.
                loadSanpham();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                // The wait dialog is disposed in the `finally` block, whether loading succeeded or
                // not.
                if (wd != null) wd.Dispose();
            }
        }
        /// <summary>
        /// Reloads the product list for the grid's product editor. If the query throws, the error
        /// is logged and `dtSanPham` keeps its previous value.
        /// </summary>
        private void loadSanpham()
        {
            try
            {
                dtSanPham = db.getDataTable(@"exec [pro_garrolio_cbo_sanphamdichvu]");
                repositoryItemGridLookUpEdit_sanpham.DataSource = dtSanPham;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
        /// <summary>
        /// Resets both tabs to a blank new document and re-enables editing; `loadData` calls it
        /// before filling a record.
        /// </summary>
        private void clear()
        {
            try
            {
                // An empty Tag marks the document as unsaved; `loadPhieuCu` runs its lookup only
                // while this Tag is empty.
                textEdit_sophieu.Tag = "";
                textEdit_sophieu.EditValue = null;
                dateEdit_ngay.EditValue = db.GetServerDateTime();
                gridLookUpEdit_khachhang.EditValue = Convert.ToDecimal(2);
                memoEdit_mota.Text = "";
                lookUpEdit_tt.EditValue = globalSetting.macdinhThanhtoan;
                lookUpEdit_tienmat.EditValue = 280;
                // Detaches the old lines first, so a failure in the following steps leaves no
                // stale lines in the grid.
                gridControl_dm.DataSource = null;
                spinEdit_tienhang.EditValue = 0;
                spinEdit_tienvat.EditValue = 0;
                spinEdit_tienchietkhau.EditValue = 0;
                spinEdit_tienthanhtoan.EditValue = 0;
                spinEdit_sotien_no.EditValue = 0;
                spinEdit_sotien_tt.EditValue = 0;
                // Clears the receipt amount stored in the Tag, which `loadData` fills with the
                // loaded amount.
                spinEdit_sotien_tt.Tag = null;
                textEdit_sophieu.Focus();
                // Seeds the grid with one blank row whose column names and types define the line
                // schema for entry; sanpham_id is null so no product is preselected.
                // The unit name, factor and the line's VAT and discount amounts that the other pieces
                // keep on a line are added to the schema.
                gridControl_dm.DataSource = db.getDataTable("select '' masp,'' maquanly3,null sanpham_id,0 soluong,'' dvt,0 dongia,0 thanhtien,0 vat,0 chietkhau,0 thanhtoan,0 thanhtoancu,'' sophieutratra,'' ghichu,'' tendvt,1 heso,0 tienvat,0 tienck");

                // Receipt tab fields: an empty Tag likewise marks the receipt as new.
                textEdit_sophieu_thu.Tag = "";
                textEdit_sophieu_thu.EditValue = null;
                // Unlike the document date, the receipt date comes from the local clock.
                dateEdit_ngayphieu_chi.EditValue = DateTime.Now;
                lookUpEdit_khachhang_thu.EditValue = Convert.ToDecimal(2);
                textEdit_nguoinhan.Text = "";
                memoEdit_lydo_chi.Text = "";
                textEdit_chungtu_chi.Text = "";

                isReadOnly = false;
                setEnable(true);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
        /// <summary>
        /// Turns editing on or off across the form. The date and employee editors stay disabled for
        /// users without the matching right, whatever `enb` is.
        /// </summary>
        private void setEnable(bool enb)
        {
            dateEdit_ngay.Enabled = !(globalUser.isAdmin || globalUser.isInputDate) ? false : enb;
            gridLookUpEdit_khachhang.Enabled = enb;
            memoEdit_mota.Enabled = enb;
            lookUpEdit_kho.Enabled = enb;
            lookUpEdit_nhanvien.Enabled = !(globalUser.isAdmin || globalUser.isViewAll) ? false : enb;
            gridView_dm.OptionsBehavior.Editable = enb;
            lookUpEdit_tt.Enabled = enb;
            spinEdit_sotien_tt.Enabled = enb;
            spinEdit_sotien_no.Enabled = enb;
            // The cash account editor is enabled only for payment methods 280 or 281. Values are
            // compared as text, so an int or decimal 281 both become "281" and match.
            lookUpEdit_tienmat.Enabled = enb && (lookUpEdit_tt.EditValue + "" == "280" || lookUpEdit_tt.EditValue + "" == "281");
            textEdit_nguoinhan.Enabled = enb;
            memoEdit_lydo_chi.Enabled = enb;
            textEdit_chungtu_chi.Enabled = enb;
            panelControl_mavach.Enabled = enb;
            hyperLinkEdit_import.Enabled = enb;
            // Discount mode stays disabled when discounts are off in settings, even while editing.
            comboBoxEdit_tinhCK.Enabled = enb && globalSetting.sdCK;
        }
        /// <summary>
        /// Loads the record in `ID` into the form; it does nothing without view rights. `clear`
        /// runs first, so parts missing from the database show the defaults.
        /// </summary>
        private void loadData()
        {
            if (!_is_view) return;
            if (wd != null) wd.Dispose();
            wd = new WaitDialogForm("Đang tải dữ liệu", "Xin vui lòng đợi trong giây lát..");
            this.TopMost = false;
            try
            {
                clear();
                if (ID + "" != "")
                {
                    // Only the first row is used; when the query returns no row, the header, lines
                    // and totals keep their cleared values.
                    DataTable dt = db.getDataTable(@"select * from garrolio_hoaDonKhachTra where ID=" + ID);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Setting the Tag to the record key marks the form as showing a saved
                        // document, which stops `loadPhieuCu` from running on it.
                        textEdit_sophieu.Tag = dt.Rows[0]["ID"] + "";
                        textEdit_sophieu.Text = dt.Rows[0]["sophieu"] + "";
                        dateEdit_ngay.EditValue = dt.Rows[0]["ngayphieu"];
                        lookUpEdit_nhanvien.EditValue = dt.Rows[0]["nhanvien_id"];
                        gridLookUpEdit_khachhang.EditValue = dt.Rows[0]["khachhang_id"];
                        lookUpEdit_kho.EditValue = dt.Rows[0]["kho_id"];
                        memoEdit_mota.Text = dt.Rows[0]["mota"] + "";
                        // `Convert.ToInt32` throws on a DBNull value. The `catch` then logs it,
                        // and the rest of the record, including the receipt, is not loaded.
                        lookUpEdit_tt.EditValue = Convert.ToInt32(dt.Rows[0]["hinhthucthanhtoan"]);
                        lookUpEdit_tienmat.EditValue = dt.Rows[0]["taikhoan_id"];

                        // A stored `tinhCK` of "1" selects the second entry; any other value, null
                        // included, selects the first.
                        comboBoxEdit_tinhCK.SelectedIndex = dt.Rows[0]["tinhCK"] + "" == "1" ? 1 : 0;
                        // Lines are loaded by `parent_id` and replace the blank seed row from
                        // `clear`.
                        gridControl_dm.DataSource = db.getDataTable(@"select * from garrolio_hoaDonKhach_CT where parent_id=" + ID);

                        spinEdit_tienhang.EditValue = dt.Rows[0]["tienhang"];
                        spinEdit_tienvat.EditValue = dt.Rows[0]["tienvat"];
                        spinEdit_tienchietkhau.EditValue = dt.Rows[0]["tienchietkhau"];
                        spinEdit_tienthanhtoan.EditValue = dt.Rows[0]["tienthanhtoan"];
                    }

                    // Receipts are matched by `hoadon_id` and only the first row is shown. With no
                    // row, the receipt tab keeps its cleared defaults.
                    dt = db.getDataTable(@"select * from phieuthu where hoadon_id=" + ID);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        textEdit_sophieu_thu.Tag = dt.Rows[0]["ID"] + "";
                        textEdit_sophieu_thu.Text = dt.Rows[0]["sophieu"] + "";
                        dateEdit_ngayphieu_chi.EditValue = dt.Rows[0]["ngayphieu"];
                        lookUpEdit_khachhang_thu.EditValue = dt.Rows[0]["khachhang_id"];
                        textEdit_nguoinhan.Text = dt.Rows[0]["nguoinhan"] + "";
                        memoEdit_lydo_chi.Text = dt.Rows[0]["mota"] + "";
                        textEdit_chungtu_chi.Text = dt.Rows[0]["chungtukem"] + "";

                        // The amount goes both into the editor and its Tag, so the loaded amount
                        // stays in the Tag after the editor value changes.
                        spinEdit_sotien_tt.Tag = spinEdit_sotien_tt.EditValue = dt.Rows[0]["sotien"];
                    }
                    // `tinhthanhtoan` is called after the lines, totals and receipt amount are all
                    // in place.
                    tinhthanhtoan();
                    // Comparison is by date only and strictly less than. With a cutoff on the
                    // 10th, a document dated the 9th opens read-only, while one dated the 10th at
                    // any time stays editable.
                    isReadOnly = dateEdit_ngay.DateTime.Date < globalSetting.ngaySuaPhieu();
                    setEnable(!isReadOnly);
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
        /// Acts only on an unsaved document with a customer other than key 2 and a date set.
        /// Otherwise it does nothing.
        /// </summary>
        private void loadPhieuCu()
        {
            if (textEdit_sophieu.Tag + "" == "" && gridLookUpEdit_khachhang.EditValue + "" != "" && gridLookUpEdit_khachhang.EditValue+""!="2" && dateEdit_ngay.EditValue + "" != "")
            {
                try
                {
                    // Looks for the newest non-deleted record in garrolio_hoaDonKhach with group 66 for
                    // this customer on the same calendar day. Year, month and day are compared
                    // separately, so the time of day is ignored.
                    object obj = db.getObject(@"
select top 1 ID from garrolio_hoaDonKhach 
where 
nhomcongno_id=66 
and YEAR(ngayphieu)=" + dateEdit_ngay.DateTime.Year + @" 
and MONTH(ngayphieu)=" + dateEdit_ngay.DateTime.Month + @" 
and DAY(ngayphieu)=" + dateEdit_ngay.DateTime.Day + @" 
and isnull(xoa,0)=0 
and khachhang_id=" + gridLookUpEdit_khachhang.EditValue + @" 
order by ID desc");
                    // A null or DBNull result turns into an empty string, so when no record is
                    // found the form is left as it is.
                    if (obj + "" != "")
                    {
                        // The Yes/No prompt defaults to No. Any answer other than Yes returns and
                        // leaves the current entry untouched.
                        if (DevExpress.XtraEditors.XtraMessageBox.Show("Số tiền của khách hàng này đã được nhắc nhở trước đó. Nhắc lại lần nữa ?\nChọn Yes để mở lại chứng từ\nChọn No để nhắc lại số tiền 0 đồng", "Hỏi thêm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                            return;
                        // `ID` is replaced before `loadData`, which clears the form and refills it
                        // for that key, including the read-only check.
                        ID = obj;
                        loadData();
                    }
                }
                catch (Exception ex)
                {
                    // Query or reload errors are only logged; the form keeps whatever state it
                    // reached.
                    logger.Error(ex);
                }
            }
        }
    }
}
