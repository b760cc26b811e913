/*
 * Runs a form for entering, viewing, deleting and printing one stock-out voucher and its lines.
 * The Load handler runs loadCombo to fill the customer, employee, warehouse and product lookups
 * with defaults, then loadData, which starts from clear and, when ID is set, loads the voucher
 * header and line grid. State is shared through fields and control tags: textEdit_sophieu.Tag
 * holds the loaded voucher id, panelControl3.Tag holds its chungtu_stt value, and isReadOnly holds
 * the lock state that setEnable and queryDelete act on. queryDelete runs a fixed chain of checks
 * and stops at the first one that fails.
 */
#undef ASSERTIONS

using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using System.Data;
using log4net;
using DevExpress.XtraGrid.Columns;
using System.Data.SqlClient;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;

using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;

using System.Data.OleDb;
using DevExpress.XtraReports.UI;
using DevExpress.XtraBars;
using DevExpress.XtraReports.UserDesigner;


namespace GARROLIO
{
    public partial class frm_garrolio_PHIEUXUAT : frmGlobal
    {
        #region khai bao bien
        /// <summary>
        /// Key of the voucher shown; loadData loads it when non-empty, loadPhieuCu can replace it,
        /// and every query here passes it through sqlNumber.
        /// </summary>
        public object ID = null;
        /// <summary>
        /// Set to true after a successful inactive-state delete and to false after a normal delete
        /// in queryDelete.
        /// </summary>
        public bool changed = false;
        public object type = 0;
        /// <summary>
        /// Product rows from usp_sale_phieuxuat_2, filled by loadSanpham and bound as the product
        /// lookup inside the line grid.
        /// </summary>
        private DataTable dtSanPham = null;
        private clsSanPham clsSP = new clsSanPham();
        /// <summary>
        /// Set by loadData when the voucher date is before globalSetting.ngaySuaPhieu() or
        /// chungtu_stt is not "&lt;No&gt;"; clear resets it, and queryDelete refuses to run while
        /// it is true.
        /// </summary>
        private bool isReadOnly = false;
        /// <summary>
        /// True only when setting 146 equals "Cảnh báo" exactly; a missing (null) setting becomes
        /// "" and so gives false.
        /// </summary>
        private bool isCanhbaosl = false; 
        /// <summary>
        /// loadDvt calls Select on this table directly, so it must hold a table before loadDvt is
        /// called.
        /// </summary>
        private DataTable dtDVT = null;
        // The table that queryDelete deletes from.
        private string _tablename = "phieuxuat";
        #endregion

        #region controls
        private System.ComponentModel.IContainer components = null;
        private LabelControl labelControl1;
        private TextEdit textEdit_sophieu;
        private MemoEdit memoEdit_mota;
        private PanelControl panelControl1;
        private SimpleButton btnThoat;
        private SimpleButton btnLuu;
        private SimpleButton btnMoi;
        private LabelControl labelControl6;
        private DateEdit dateEdit_ngay;
        private LookUpEdit lookUpEdit_nhanvien;
        private LabelControl labelControl3;
        private LabelControl labelControl2;
        private LookUpEdit lookUpEdit_kho;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        private DevExpress.XtraGrid.GridControl gridControl_dm;
        private GridView gridView_dm;
        private GridColumn gridColumn_donvitinh;
        private GridColumn gridColumn_sanpham;
        private GridColumn gridColumn_dongia;
        private GridColumn gridColumn_thanhtien;
        private GridColumn gridColumn_soluong;
        private PanelControl panelControl2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_banhang;
        private PanelControl panelControl3;
        private SpinEdit spinEdit_tienchietkhau;
        private SpinEdit spinEdit_tienvat;
        private SpinEdit spinEdit_tienhang;
        private LabelControl labelControl13;
        private LabelControl labelControl12;
        private LabelControl labelControl11;
        private SpinEdit spinEdit_tienthanhtoan;
        private LabelControl labelControl9;
        private GridColumn gridColumn_thuevat;
        private GridColumn gridColumn_chietkhau;
        private RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit_sanpham;
        private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit_donvitinh;
        private ListBoxControl listBoxControl_donvitinh;
        private PopupContainerControl popupContainerControl1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private PanelControl panelControl_mavach;
        private LookUpEdit lookUpEdit_mv_dvt;
        private SpinEdit spinEdit_mv_soluong;
        private TextEdit textEdit_mv_tensp;
        private TextEdit textEdit_mv_mavach;
        private LabelControl labelControl22;
        private LabelControl labelControl21;
        private LabelControl labelControl20;
        private LabelControl labelControl19;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit_sanpham;
        private GridView repositoryItemGridLookUpEdit1View;
        private GridColumn gridColumn1;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem3;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem5;
        private BarButtonItem barButtonItem6;
        private BarButtonItem barButtonItem7;
        private BarButtonItem barButtonItem8;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DropDownButton dropDownButton_print;
        private SimpleButton btnRef;
        private RepositoryItemSpinEdit repositoryItemSpinEdit3;
        private GridLookUpEdit gridLookUpEdit_khachhang;
        private GridView gridLookUpEdit1View;
        private GridColumn gridColumn3;
        private HyperLinkEdit hyperLinkEdit_import;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        #endregion

        /// <summary>
        /// The edit masks are set after InitializeComponent, so they replace any mask set by the
        /// designer: repositoryItemSpinEdit2 and the four total spin edits take
        /// globalSetting.sothapphanST, and repositoryItemSpinEdit3 and the barcode quantity take
        /// globalSetting.sothapphanSL.
        /// </summary>
        public frm_garrolio_PHIEUXUAT() {
            InitializeComponent(); _form_name = "fmGarrolioStockOutVoucher";
            repositoryItemSpinEdit2.Mask.EditMask = globalSetting.sothapphanST;
            repositoryItemSpinEdit3.Mask.EditMask = globalSetting.sothapphanSL;
            spinEdit_mv_soluong.Properties.Mask.EditMask = globalSetting.sothapphanSL;
            spinEdit_tienchietkhau.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_tienhang.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_tienvat.Properties.Mask.EditMask = globalSetting.sothapphanST;
            spinEdit_tienthanhtoan.Properties.Mask.EditMask = globalSetting.sothapphanST;

        }

        private void frm_hr_DANTOC_Load(object sender, EventArgs e)
        {
            isCanhbaosl = (globalSetting.getSettingvalue(146) ?? "") == "Cảnh báo";
            // loadCombo must run first. It sets the lookup data sources and the default employee,
            // warehouse and date, and loadData then overwrites these with the stored voucher when
            // ID is set.
            loadCombo();
            loadData();
            // Each button follows one permission flag from the base form; Save needs either the
            // add right or the edit right.
            btnMoi.Enabled = _is_add;
            btnLuu.Enabled = _is_add || _is_edit;
            dropDownButton_print.Enabled = _is_print;
        }

        #region load combo
        /// <summary>
        /// One stored-procedure call returns three tables, used by position: customers, employees,
        /// warehouses. An exception at any step is logged and skips the later steps, including
        /// loadSanpham, and the finally block still disposes the dialog.
        /// </summary>
        private void loadCombo()
        {
            // Disposes any dialog left from an earlier call before wd is set to a new one.
            if (wd != null) wd.Dispose();
            wd = new WaitDialogForm("", "");
            TopMost = false;
            try
            {
                DataSet ds = db.getDataSet("usp_sale_phieuxuat_1");

                gridLookUpEdit_khachhang.Properties.DataSource = ds.Tables[0];
                // Default partner value 2, the same value that clear restores and that loadPhieuCu
                // skips when it looks for an existing same-day voucher.
                gridLookUpEdit_khachhang.EditValue = (decimal)2;

                lookUpEdit_nhanvien.Properties.DataSource = ds.Tables[1];
                // The employee is preselected only when nhanvienID is non-empty; text that is not
                // numeric makes Convert.ToDecimal throw, and the catch then skips the warehouse,
                // date and product steps.
                if (globalUser.nhanvienID != "") lookUpEdit_nhanvien.EditValue = Convert.ToDecimal(globalUser.nhanvienID);
                // Only admins or users with isViewAll may pick a different employee.
                lookUpEdit_nhanvien.Enabled = globalUser.isAdmin || globalUser.isViewAll;

                lookUpEdit_kho.Properties.DataSource = ds.Tables[2];
                // The first warehouse row becomes the default; an empty table leaves the warehouse
                // unset.
                if (ds.Tables[2] != null && ds.Tables[2].Rows.Count  > 0) lookUpEdit_kho.EditValue = ds.Tables[2].Rows[0]["id"];

                // The date comes from the server clock, not the local machine.
                dateEdit_ngay.EditValue = db.GetServerDateTime();
                dateEdit_ngay.Enabled = globalUser.isAdmin || globalUser.isInputDate;


                // loadSanpham has its own try block, so a product load failure is logged there and
                // does not reach loadCombo's catch.
                loadSanpham();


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

        private void loadSanpham()
        {
            try
            {
                dtSanPham = db.getDataTable("usp_sale_phieuxuat_2");

                repositoryItemGridLookUpEdit_sanpham.DataSource = dtSanPham;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// A type of "1" returns only the rows whose loaidvt equals the fixed key. Any other value,
        /// null included, returns every row of dtDVT.
        /// </summary>
        private DataRow[] loadDvt(string type)
        {
            if (type == "1")
                return dtDVT.Select("loaidvt='1BC58B81-5279-48BE-8EFE-7A08495F8504'");

            return dtDVT.Select();
        }
        #endregion

        #region Add_Edit_Delete_Print
        /// <summary>
        /// Always returns true once the form is reset to a blank voucher.
        /// </summary>
        public bool buttonAdd_Click()
        {
            clear();
            return true;
        }

        /// <summary>
        /// checkData runs only with the add or edit right, and the method then returns the result
        /// of save().
        /// </summary>
        public bool buttonSave_Click()
        {
            if (_is_add || _is_edit)
            {
                checkData(ID );
            }
            // The FTN base saved here; this form's save() does it.
            return save();
        }


        /// <summary>
        /// Returns true only after a successful delete, or when usp_sale_phieuxuat_3 gives no rows,
        /// in which case nothing is deleted and no prompt appears. The checks run in this order:
        /// locked, invoiced, access right, receipts, deliveries, closing date, row existence, then
        /// confirmation.
        /// </summary>
        public bool queryDelete()
        {
            if (isReadOnly)
            {
                MessageBox.Show("Đã khóa sổ", "Thông báo");
                return false;
            }
            // panelControl3.Tag holds the invoice number copied by loadData from chungtu_stt, so
            // any non-empty value means the voucher was invoiced.
            if(string.Concat(panelControl3.Tag)!="")
            {
                MessageBox.Show("Không thể sửa/xóa chứng từ đã xuất hóa đơn", "Thông báo");
                return false;
            }
            DataTable dt = db.getDataTable("usp_sale_phieuxuat_3 " + sqlNumber(ID));
            // A null or empty result returns true at once, before any of the later checks run.
            if ((dt == null) || (dt.Rows.Count == 0)) return true;

            // kiem tra xem co xoa duoc ko
            if (dt.Rows[0][db.column_access_excute] + "" != db.col_bit_true)
            {
                MessageBox.Show(db.message_access_excute, "Warning");
                // The inactive path is offered only when the row exists and the user is a super
                // admin or admin. Everyone else gets only the warning.
                if ((dt.Rows[0][db.column_access_row_exits] + "" == db.col_bit_true) && (globalUser.isSuperAdmin || globalUser.isAdmin))
                {
                    if (Messages.showQuestion("Bạn có muốn chuyển trạng thái inactive không?") == System.Windows.Forms.DialogResult.Yes)
                    {
                        // On success this branch marks the form changed and clears it, but it
                        // still returns false whether or not the delete worked.
                        if (db.delete(_tablename, ID))
                        {
                            changed = true;
                            Messages.showInforSaveSuccess();
                            clear();
                        }
                        return false;
                    }
                    // Without the right to delete, No leaves the voucher as it is.
                    return false;
                }
                else
                {

                    return false;
                }
            }

            // Any phieuthu row that points at this voucher blocks the delete.
            if (db.getObject("select top 1 id from phieuthu where idphieuxuat = '" + sqlNumber(ID) + @"'") + "" != "")
            {
                MessageBox.Show("Không được phép xóa chứng từ đã thu tiền", "Warning");
                return false;
            }
            // Any giaohang row that points at this voucher blocks the delete, with the shared
            // relation error message.
            if (db.getObject("select top 1 id from giaohang where idphieuxuat = '" + sqlNumber(ID) + @"'") + "" != "")
            {
                Messages.showErrorDeleteRelation();
                return false;
            }

            //kiem tra khoa so
            object date = db.getObject(object_ngaykhoaso.sp_name, new string[] { "@mucdich" }, new object[] { "sale" });
            // The check applies only when both the closing date and the voucher date are present.
            // Because the test is >=, a voucher dated on the closing date itself is also blocked.
            if ((string.Concat(date) != "") && (string.Concat(dateEdit_ngay.EditValue) != ""))
            {
                if (System.Convert.ToDateTime(date) >= System.Convert.ToDateTime(dateEdit_ngay.EditValue))
                {
                    MessageBox.Show("Đã khóa sổ", "Warning");
                    return false;
                }
            }

            // kiem tra ton tai
            if (dt.Rows[0][db.column_access_row_exits] + "" != db.col_bit_true)
            {
                MessageBox.Show(db.message_access_row_exits, "Warning");
                clear();
                return false;
            }

            if (Messages.showQuestionDelete() == System.Windows.Forms.DialogResult.No) return false;

            // A normal delete resets changed to false, clears the form and returns true; a failed
            // delete shows the fail message and returns false.
            if (db.delete(_tablename, ID))
            {
                changed = false;
                Messages.showInforDeleteSuccess();
                clear();
                return true;
            }

            Messages.showInforDeleteFail();
            return false;
        }

        public bool buttonPrint_Click()
        {
            return print();
        }

        private bool print()
        {
            // The Tag is "" after clear, so a new voucher that was never loaded cannot print, and
            // neither can any voucher without the print right.
            if (!_is_print || textEdit_sophieu.Tag + "" == "") return false;
            printPhieuNhap();
            return true;
        }

        private void ModifyShow(string title, string msg, int kind)
        {
            // A kind of 1 shows the warning icon; any other value shows the information icon.
            XtraMessageBox.Show(msg, title, MessageBoxButtons.OK, kind == 1 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }
        #endregion

        #region dùng chung
        /// <summary>
        /// Resets every field to a blank voucher with the default partner 2 and the server date. If
        /// an exception is thrown partway, it is logged and the fields after that point keep their
        /// old values.
        /// </summary>
        private void clear()
        {
            try
            {
                textEdit_sophieu.Tag = "";
                textEdit_sophieu.EditValue = null;
                dateEdit_ngay.EditValue = db.GetServerDateTime();
                gridLookUpEdit_khachhang.EditValue = (decimal)2;
                memoEdit_mota.Text = "";
                // The grid is unbound before the new empty table is bound.
                gridControl_dm.DataSource  = null ;
                spinEdit_tienhang.EditValue = 0;
                spinEdit_tienvat.EditValue = 0;
                spinEdit_tienchietkhau.EditValue = 0;
                spinEdit_tienthanhtoan.EditValue = 0;  
                textEdit_sophieu.Focus();
                // An empty line table with the columns that the other pieces read.
                gridControl_dm.DataSource = db.getDataTable("SELECT phieuxuatdetails.[id],[idphieuxuat] ,[idhanghoa] ,h.code +'- '+ h.name [hanghoa],donvitinh,'' tendvt,[soluong] ,[dongia] ,thanhtien,heso,[thuevat],tienthue,chietkhau ,[tienchietkhau] FROM [phieuxuatdetails] join hanghoa h on h.id = phieuxuatdetails.idhanghoa WHERE 1 = 0");
                // Clearing the invoice tag and the read-only flag lets queryDelete and setEnable
                // treat the form as a new, editable voucher.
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
        /// The date and employee editors also need their role flag. For example, a non-admin
        /// without isInputDate keeps the date disabled even after setEnable(true).
        /// </summary>
        private void setEnable(bool enb)
        {
            dateEdit_ngay.Enabled = !(globalUser.isAdmin || globalUser.isInputDate) ? false : enb;
            gridLookUpEdit_khachhang.Enabled  = enb;
            memoEdit_mota.Enabled = enb;
            lookUpEdit_kho.Enabled  = enb;
            lookUpEdit_nhanvien.Enabled = !(globalUser.isAdmin || globalUser.isViewAll) ? false : enb;
            gridView_dm.OptionsBehavior.Editable = enb;
            panelControl_mavach.Enabled = enb;
            hyperLinkEdit_import.Enabled = enb;
        }

        /// <summary>
        /// Returns without changing anything when the user has no view right. Otherwise it clears
        /// first, so an ID that is empty or not found leaves a blank voucher.
        /// </summary>
        private void loadData()
        {
            if (!_is_view) return;
            if (wd != null) wd.Dispose();
            wd = new WaitDialogForm("", "");
            TopMost = false;
            try
            {
                clear();
                if (string.Concat(ID) != "")
                {
                    DataTable dt = db.getDataTable(@"SELECT [id]
      ,[idref]
      ,[stt],[madonmuahang]
,[madonbanhang]
      ,[ngay]
      ,[idnhanvien],iddoitacthanhtoan,[idkho]
      ,[noidung]
      ,[tienhang],tienvat
      ,[tienchietkhau]
,[tienthanhtoan],note,chungtu_stt,tinhtrang FROM [phieuxuat] WHERE [id] = " + sqlNumber(ID));
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // The Tag holds the record id, which print checks; the Text shows the
                        // voucher number stt.
                        textEdit_sophieu.Tag = dt.Rows[0]["id"] + "";
                        textEdit_sophieu.Text = dt.Rows[0]["stt"] + "";
                        dateEdit_ngay.EditValue = dt.Rows[0]["ngay"];
                        lookUpEdit_nhanvien.EditValue = dt.Rows[0]["idnhanvien"];
                        gridLookUpEdit_khachhang.EditValue = dt.Rows[0]["iddoitacthanhtoan"];
                        lookUpEdit_kho.EditValue = dt.Rows[0]["idkho"];
                        memoEdit_mota.Text = dt.Rows[0]["noidung"] + "";
                        spinEdit_tienhang.EditValue = dt.Rows[0]["tienhang"];
                        spinEdit_tienvat.EditValue = dt.Rows[0]["tienvat"];
                        spinEdit_tienchietkhau.EditValue = dt.Rows[0]["tienchietkhau"];
                        spinEdit_tienthanhtoan.EditValue = dt.Rows[0]["tienthanhtoan"];
                        // Left joins keep lines whose unit or product row is missing; those lines
                        // show null names.
                        gridControl_dm.DataSource = db.getDataTable("SELECT phieuxuatdetails.[id],phieuxuatdetails.[idphieuxuat] ,phieuxuatdetails.[idhanghoa] ,h.code +'- '+ h.name [hanghoa],phieuxuatdetails.donvitinh,dvh.code+' - '+dvh.name tendvt,phieuxuatdetails.[soluong] ,phieuxuatdetails.[dongia]  ,phieuxuatdetails.[dongiavon],phieuxuatdetails.thanhtien,phieuxuatdetails.heso  ,phieuxuatdetails.[thuevat],phieuxuatdetails.tienthue,phieuxuatdetails.chietkhau,phieuxuatdetails.[tienchietkhau] FROM [phieuxuatdetails] left join hanghoadonvitinh hdvth on hdvth.id =phieuxuatdetails.donvitinh left join unit dvh on dvh.id = hdvth.iddonvitinh left join hanghoa h on h.id = phieuxuatdetails.idhanghoa WHERE [idphieuxuat] = " + sqlNumber(ID));
                        // "<No>" marks a voucher with no invoice, and it is stored as "". Any
                        // other value is kept so that queryDelete can block the delete.
                        panelControl3.Tag = string.Concat(dt.Rows[0]["chungtu_stt"]) == "<No>" ? "" : dt.Rows[0]["chungtu_stt"];
                        // Example: a voucher dated before ngaySuaPhieu(), or one whose chungtu_stt
                        // is not "<No>", opens read-only with its editors disabled.
                        isReadOnly = dateEdit_ngay.DateTime.Date < globalSetting.ngaySuaPhieu() || string.Concat(dt.Rows[0]["chungtu_stt"]) != "<No>";
                        setEnable(!isReadOnly);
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

        /// <summary>
        /// Runs only for an unsaved voucher (empty Tag) that has a partner other than 2 and a date.
        /// It looks for a voucher of that partner on the same day with chungtu_stt '&lt;No&gt;'; No
        /// is the default button, and Yes replaces ID and reloads, which through clear drops what
        /// was typed.
        /// </summary>
        private void loadPhieuCu()
        {
            if (string.Concat(textEdit_sophieu.Tag) == "" &&
                string.Concat(gridLookUpEdit_khachhang.EditValue) != "" &&
                string.Concat(gridLookUpEdit_khachhang.EditValue) != "2" &&
                string.Concat(dateEdit_ngay.EditValue) != "")
            {
                try
                {
                    // Year, month and day are compared separately, so the time part of ngay does
                    // not matter.
                    object o = db.getObject(@"select top 1 id from phieuxuat where [year](ngay) = " + dateEdit_ngay.DateTime.Year + @" and [month](ngay) = " + dateEdit_ngay.DateTime.Month + @" and [day](ngay) = " + dateEdit_ngay.DateTime.Day + @" and chungtu_stt ='<No>' and iddoitacthanhtoan = " + sqlNumber(gridLookUpEdit_khachhang.EditValue) + "");
                    if (string.Concat(o) == "") return;

                    if (XtraMessageBox.Show("Đã tồn tại phiếu xuất của đối tác trong ngày. \r\nBạn có muốn kiểm tra lại không?", "Thông báo", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        ID = o;
                        loadData();
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex);

                }
            }
        }

        /// <summary>
        /// Null or empty input gives "". Any other value goes through Convert.ToDecimal and back to
        /// text with the invariant culture, so 12.5m becomes "12.5", and text that is not numeric
        /// throws FormatException.
        /// </summary>
        private static string sqlNumber(object value)
        {
            if (string.Concat(value) == "") return "";
            return Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        #endregion

        #region validate
        /// <summary>
        /// The parameter ID hides the field of the same name. Two selects, joined by UNION ALL,
        /// find lines with soluong &lt;= 0 and lines with a null product. A line with quantity -1
        /// and no product appears twice, while a null quantity matches neither select. When any row
        /// is found, a warning is shown and the grid is bound to these id-only rows.
        /// </summary>
        private void checkData(object ID)
        {
            DataTable dtVal = db.getDataTable(@"SELECT        [id]
FROM            [dbo].[phieuxuatdetails]
WHERE        [soluong] <= 0  and  [idphieuxuat] ='" + sqlNumber(ID) + @"'
UNION ALL
SELECT        [id]
FROM            [dbo].[phieuxuatdetails]
WHERE        [idhanghoa] IS NULL  and  [idphieuxuat] ='" + sqlNumber(ID) + "'");
            if (dtVal.Rows.Count > 0)
            {
                ModifyShow("Kiểm tra", "Số lượng và hàng hóa không được để trống", 1);
                gridControl_dm.DataSource = dtVal;
                return;
            }

        }
        #endregion

        private void xtraTabControl1_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
            // Makes the page being switched to visible before the change completes.
            e.Page.PageVisible = true;
        }

        
    }
}
