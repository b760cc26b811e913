namespace GARROLIO
{
    public partial class frm_garrolio_MUAHANG : frmGlobal
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public object ID;
        public bool changed = false;
        public object type;
        DevExpress.XtraEditors.LabelControl labelControl1;
        DevExpress.XtraEditors.TextEdit textEdit_sophieu;
        DevExpress.XtraEditors.MemoEdit memoEdit_mota;
        DevExpress.XtraEditors.PanelControl panelControl1;
        DevExpress.XtraEditors.SimpleButton btnThoat;
        DevExpress.XtraEditors.SimpleButton btnLuu;
        DevExpress.XtraEditors.SimpleButton btnMoi;
        DevExpress.XtraEditors.LabelControl labelControl6;
        DevExpress.XtraEditors.DateEdit dateEdit_ngay;
        DevExpress.XtraEditors.LookUpEdit lookUpEdit_nhanvien;
        DevExpress.XtraEditors.LabelControl labelControl3;
        DevExpress.XtraEditors.LabelControl labelControl2;
        DevExpress.XtraEditors.LookUpEdit lookUpEdit_kho;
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
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_muahang;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_phieuchi;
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
        private DevExpress.XtraEditors.TextEdit textEdit_sophieu_chi;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_nhacc_chi;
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
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_tinhCK;
        private System.Data.DataTable dtSanPham;
        private GARROLIO.clsSanPham clsSP;
        private bool isReadOnly = false;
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
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit_import;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_tt;
        private DevExpress.XtraEditors.SpinEdit spinEdit_sotien_no;
        private DevExpress.XtraEditors.SpinEdit spinEdit_sotien_tt;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.SimpleButton btnChonGia;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
