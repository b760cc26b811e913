/*
 * A form for entering and viewing a dated voucher: a header with number, date, staff, warehouse, a
 * gridLookUpEdit_nhacc choice, description and four amount totals, plus a grid of detail lines. On
 * load, loadCombo fills the lookups from one multi-result stored procedure and sets defaults, then
 * loadData (only with view permission) resets the form and, if ID is set, reads the header and
 * detail rows and decides whether the record is locked. Two markers carry state between methods:
 * textEdit_sophieu.Tag holds the loaded record's key (empty for a new one) and panelControl3.Tag
 * holds a non-"0" CHOTSO value that makes check() refuse saving. loadPhieuCu can switch an unsaved
 * form to the newest matching record by resetting ID and calling loadData again.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

namespace GARROLIO
{
    public partial class frm_garrolio_PHIEUNHAP : frmGlobal
    {
        /// <summary>
        /// Masks are applied after InitializeComponent because the editors exist only from then on;
        /// money editors and repositoryItemSpinEdit2 use the sothapphanST mask, while quantity
        /// editors and repositoryItemSpinEdit3 use the sothapphanSL mask.
        /// </summary>
        public frm_garrolio_PHIEUNHAP()
        {
            InitializeComponent();
            _form_name = Resources.frm_garrolio_PHIEUNHAP;
            repositoryItemSpinEdit2.Mask.EditMask = globalSetting.sothapphanST;
            repositoryItemSpinEdit3.Mask.EditMask = globalSetting.sothapphanSL;

            spinEdit_mv_soluong.Properties.Mask.EditMask = globalSetting.sothapphanSL;
            spinEdit_tienchietkhau.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_tienhang.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_tienvat.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_tienthanhtoan.Properties.Mask.EditMask = globalSetting.sothapphanST;
        }

        /// <summary>
        /// Key of the record loadData shows; null and the empty string both count as no record,
        /// because loadData tests ID + "" against "". loadPhieuCu overwrites it.
        /// </summary>
        public object ID;
        public Boolean changed;
        public Object type = 0;
        /// <summary>
        /// Rows for the grid's product lookup editor; replaced only when loadSanpham's query
        /// succeeds.
        /// </summary>
        DataTable dtSanPham;
        clsSanPham clsSP = new clsSanPham();
        /// <summary>
        /// Set by loadData when the record's day is before globalSetting.ngaySuaPhieu() or its
        /// CHOTSO is not "0"; reset to false by clear().
        /// </summary>
        private Boolean isReadOnly;

        #region Private

        /// <summary>
        /// loadCombo runs first so that the values loadData writes replace its defaults rather than
        /// being overwritten by them. The New, Save and print buttons follow the permission flags,
        /// and Save needs either add or edit rights.
        /// </summary>
        private void frm_hr_DANTOC_Load(object sender, EventArgs e)
        {
            loadCombo();
            loadData();
            btnMoi.Enabled = _is_add;
            btnLuu.Enabled = _is_add || _is_edit;
            dropDownButton_print.Enabled = _is_print;
        }

        /// <summary>
        /// The stored procedure must return its result sets in a fixed order: table 0 feeds
        /// gridLookUpEdit_nhacc, table 1 the staff lookup, table 2 the warehouse lookup. Reordering
        /// them in the procedure would bind the wrong lists.
        /// </summary>
        private void loadCombo()
        {
            // Any earlier wait dialog is disposed so only one is shown; the finally block disposes
            // this one even when loading throws.
            if (wd != null) wd.Dispose();
            wd = new DevExpress.Utils.WaitDialogForm(Resources.Loading, Resources.PleaseWait);
            TopMost = false;
            try
            {
                DataSet ds = db.getDataSet("SP_SALES_INPUT");

                gridLookUpEdit_nhacc.Properties.DataSource = ds.Tables[0];
                // clear() restores this same default value.
                gridLookUpEdit_nhacc.EditValue = Convert.ToDecimal(2);

                lookUpEdit_nhanvien.Properties.DataSource = ds.Tables[1];
                // "ALL" leaves the staff editor without a preselection. Any other value is parsed
                // as a decimal; a non-numeric value throws, the catch below logs it, and the
                // warehouse, date and product steps after it are skipped.
                if (globalUser.nhanvienID != "ALL")
                    lookUpEdit_nhanvien.EditValue = Convert.ToDecimal(globalUser.nhanvienID);
                // Only admins or users with view-all rights may pick another staff member.
                lookUpEdit_nhanvien.Enabled = globalUser.isAdmin || globalUser.isViewAll;

                lookUpEdit_kho.Properties.DataSource = ds.Tables[2];
                // The first warehouse row is preselected only when the table has rows.
                if (ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0)
                    lookUpEdit_kho.EditValue = ds.Tables[2].Rows[0]["KHOID"];
                
                // The date comes from the database server, not the local clock; only admins or
                // users with isInputDate may change it.
                dateEdit_ngay.EditValue = db.GetServerDateTime();
                dateEdit_ngay.Enabled = globalUser.isAdmin || globalUser.isInputDate;

                loadSanpham();
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the form stays open with whatever lookups were
                // filled before the error.
                logger.Error(ex);
            }
            finally
            {
                if (wd != null) wd.Dispose();
            }
        }

        /// <summary>
        /// On failure the previous dtSanPham and grid editor data source stay as they were.
        /// </summary>
        private void loadSanpham()
        {
            try
            {
                dtSanPham = db.getDataTable("SP_SALES_DANHMUCSANPHAM");
                repositoryItemGridLookUpEdit_sanpham.DataSource = dtSanPham;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Returns the form to a new-record state. The empty textEdit_sophieu.Tag lets loadPhieuCu
        /// run, and the empty panelControl3.Tag lets check() pass its first test.
        /// </summary>
        private void clear()
        {
            try
            {
                textEdit_sophieu.Tag = "";
                textEdit_sophieu.EditValue = null;
                dateEdit_ngay.EditValue = db.GetServerDateTime();
                gridLookUpEdit_nhacc.EditValue = Convert.ToDecimal(2);
                memoEdit_mota.Text = "";
                gridControl_dm.DataSource = null;

                spinEdit_tienhang.EditValue = 0;
                spinEdit_tienvat.EditValue = 0;
                spinEdit_tienchietkhau.EditValue = 0;
                spinEdit_tienthanhtoan.EditValue = 0;

                textEdit_sophieu.Focus();
                // The detail procedure is called here without an ID; loadData calls the same
                // procedure with an ID to get a record's lines.
                gridControl_dm.DataSource = db.getDataTable("SP_SALES_PHIEUNHAPCHITIET_MST");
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
        /// The date and staff editors only follow enb when the user holds the matching right;
        /// otherwise they stay disabled. For example, a non-admin without isInputDate gets a
        /// disabled date editor even from setEnable(true).
        /// </summary>
        private void setEnable(Boolean enb)
        {
            dateEdit_ngay.Enabled = !(globalUser.isAdmin || globalUser.isInputDate) ? false : enb;
            gridLookUpEdit_nhacc.Enabled = enb;
            memoEdit_mota.Enabled = enb;
            lookUpEdit_kho.Enabled = enb;
            lookUpEdit_nhanvien.Enabled = !(globalUser.isAdmin || globalUser.isViewAll) ? false : enb;
            gridView_dm.OptionsBehavior.Editable = enb;
            panelControl_mavach.Enabled = enb;
            hyperLinkEdit_import.Enabled = enb;
        }

        /// <summary>
        /// Does nothing without view permission. clear() runs first, so an empty ID or a query that
        /// returns no rows leaves a blank, editable form.
        /// </summary>
        private void loadData()
        {
            if (_is_view)
            {
                if (wd != null) wd.Dispose();
                wd = new DevExpress.Utils.WaitDialogForm(Resources.Loading, Resources.PleaseWait);
                TopMost = false;
                try
                {
                    clear();
                    if (ID + "" != "")
                    {
                        // ID is appended straight into the command text, so it must already be the
                        // numeric key.
                        DataTable dt = db.getDataTable("exec [SP_SALES_PHIEUNHAP_MST] " + ID);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            textEdit_sophieu.Tag = dt.Rows[0]["PHIEUNHAPID"] + "";
                            textEdit_sophieu.Text = dt.Rows[0]["SOCHUNGTU"] + "";
                            dateEdit_ngay.EditValue = dt.Rows[0]["NGAYCHUNGTU"];
                            lookUpEdit_nhanvien.EditValue = dt.Rows[0]["NHANVIENID"];
                            gridLookUpEdit_nhacc.EditValue = dt.Rows[0]["NHACCID"];
                            lookUpEdit_kho.EditValue = dt.Rows[0]["KHOID"];
                            memoEdit_mota.Text = dt.Rows[0]["MOTA"] + "";

                            spinEdit_tienhang.EditValue = dt.Rows[0]["TIENHANG"];
                            spinEdit_tienvat.EditValue = dt.Rows[0]["TIENVAT"];
                            spinEdit_tienchietkhau.EditValue = dt.Rows[0]["TIENCHIETKHAU"];
                            spinEdit_tienthanhtoan.EditValue = dt.Rows[0]["TIENTHANHTOAN"];

                            gridControl_dm.DataSource = db.getDataTable("SP_SALES_PHIEUNHAPCHITIET_MST " + ID);
                            // The comparison uses whole days: a record dated one day before the
                            // cutoff day is locked, one dated on the cutoff day is not. Any CHOTSO
                            // text other than "0" also locks it, and controls are disabled through
                            // setEnable(!isReadOnly).
                            isReadOnly = dateEdit_ngay.DateTime.Date < globalSetting.ngaySuaPhieu() || dt.Rows[0]["CHOTSO"] + "" != "0";
                            setEnable(!isReadOnly);
                            // A "0" CHOTSO is stored as an empty Tag; any other value is stored as
                            // it is, and check() rejects saving when Tag converts to non-empty
                            // text.
                            panelControl3.Tag = dt.Rows[0]["CHOTSO"] + "" == "0" ? "" : dt.Rows[0]["CHOTSO"];
                        }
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
        }

        /// <summary>
        /// Runs only for a form not yet tied to a saved record, when gridLookUpEdit_nhacc has a
        /// value other than "-1" and a date is set. It looks for the newest record with the same
        /// calendar day and the same gridLookUpEdit_nhacc value. Year, month and day are compared
        /// separately, so the time of day does not matter.
        /// </summary>
        void loadPhieuCu()
        {
            if (textEdit_sophieu.Tag + "" == "" && gridLookUpEdit_nhacc.EditValue + "" != "" && gridLookUpEdit_nhacc.EditValue + "" != "-1" && dateEdit_ngay.EditValue + "" != "")
                try
                {
                    object obj = db.getObject("select top 1 PHIEUNHAPID from tbl_GARROLIO_PHIEUNHAP where YEAR(NGAYCHUNGTU) = " + dateEdit_ngay.DateTime.Year +
                        " and MONTH(NGAYCHUNGTU) = " + dateEdit_ngay.DateTime.Month +
                        " and DAY(NGAYCHUNGTU) = " + dateEdit_ngay.DateTime.Day +
                        " and NHACCID = " + gridLookUpEdit_nhacc.EditValue +
                        " order by PHIEUNHAPID desc");
                    // A null or DBNull result becomes "", meaning no match and no prompt.
                    if (obj + "" != "")
                    {
                        // The default button is No, so pressing Enter keeps the new form. Yes
                        // loads the found record in place of the current entry.
                        if (DevExpress.XtraEditors.XtraMessageBox.Show(Resources.ContinueEdit,
                               Resources.Inform, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                               MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            ID = obj;
                            loadData();
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
        }

        /// <summary>
        /// Checks run in a fixed order: the lock marker, then date, staff, warehouse and
        /// gridLookUpEdit_nhacc. The first failure focuses its editor, shows a message and returns
        /// false; true means the header may be saved.
        /// </summary>
        Boolean check()
        {
            // Ends the grid's current row edit first, so a value still being typed reaches the
            // data source before anything reads it.
            gridControl_dm.EmbeddedNavigator.NavigatableControl.DoAction(NavigatorButtonType.EndEdit);
            if (panelControl3.Tag + "" != "")
            {
                // The wait dialog is disposed before each message so it cannot stay on screen over
                // the message box.
                if (wd != null) wd.Dispose();
                DevExpress.XtraEditors.XtraMessageBox.Show(Resources.SalesClosed + "\r\n" + Resources.NotAllowChange + "!",
                    Resources.Inform, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (dateEdit_ngay.EditValue + "" == "")
            {
                if (wd != null) wd.Dispose();
                dateEdit_ngay.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show(Resources.NotEmptyDate,
                     Resources.Inform, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (lookUpEdit_nhanvien.EditValue + "" == "")
            {
                if (wd != null) wd.Dispose();
                lookUpEdit_nhanvien.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show(Resources.NotEmptyNhanVien,
                    Resources.Inform, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (lookUpEdit_kho.EditValue + "" == "")
            {
                if (wd != null) wd.Dispose();
                lookUpEdit_kho.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show(Resources.NotEmptyKho,
                    Resources.Inform, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (gridLookUpEdit_nhacc.EditValue + "" == "")
            {
                if (wd != null) wd.Dispose();
                gridLookUpEdit_nhacc.Focus();
                DevExpress.XtraEditors.XtraMessageBox.Show(Resources.NotEmptyNhacc,
                    Resources.Inform, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            DataTable dt = (DataTable)gridControl_dm.DataSource;
            return true;
        }

        #endregion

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
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_muahang;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SpinEdit spinEdit_tienchietkhau;
        private DevExpress.XtraEditors.SpinEdit spinEdit_tienvat;
        private DevExpress.XtraEditors.SpinEdit spinEdit_tienhang;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.SpinEdit spinEdit_tienthanhtoan;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_thuevat;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_chietkhau;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_sanpham;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit_donvitinh;
        private DevExpress.XtraEditors.ListBoxControl listBoxControl_donvitinh;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        /// <summary>
        /// Enabled and disabled by setEnable along with hyperLinkEdit_import, so a locked record
        /// can get neither barcode entry nor imports.
        /// </summary>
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
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit_sanpham;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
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
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit_import;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit3;
        /// <summary>
        /// Its value goes straight into loadPhieuCu's query text and check() requires it; clear()
        /// and loadCombo reset it to the same default.
        /// </summary>
        private DevExpress.XtraEditors.GridLookUpEdit gridLookUpEdit_nhacc;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
    }
}
