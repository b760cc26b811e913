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
        // Made here as in the other screens: save() numbers a new purchase with it.
        private GARROLIO.clsSanPham clsSP = new GARROLIO.clsSanPham();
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_sophieu = new DevExpress.XtraEditors.TextEdit();
            this.memoEdit_mota = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.hyperLinkEdit_import = new DevExpress.XtraEditors.HyperLinkEdit();
            this.dropDownButton_print = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.btnRef = new DevExpress.XtraEditors.SimpleButton();
            this.btnThoat = new DevExpress.XtraEditors.SimpleButton();
            this.btnLuu = new DevExpress.XtraEditors.SimpleButton();
            this.btnMoi = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.dateEdit_ngay = new DevExpress.XtraEditors.DateEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEdit_nhanvien = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEdit_kho = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.gridLookUpEdit_nhacc = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl_dm = new DevExpress.XtraGrid.GridControl();
            this.gridView_dm = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn_sanpham = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemGridLookUpEdit_sanpham = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_donvitinh = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPopupContainerEdit_donvitinh = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.listBoxControl_donvitinh = new DevExpress.XtraEditors.ListBoxControl();
            this.gridColumn_soluong = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumn_dongia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumn_thanhtien = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_thuevat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumn_chietkhau = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_sanpham = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.spinEdit_tienhang = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_tienvat = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_tienchietkhau = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_tienthanhtoan = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage_muahang = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.panelControl_mavach = new DevExpress.XtraEditors.PanelControl();
            this.textEdit_mv_mavach = new DevExpress.XtraEditors.TextEdit();
            this.spinEdit_mv_soluong = new DevExpress.XtraEditors.SpinEdit();
            this.lookUpEdit_mv_dvt = new DevExpress.XtraEditors.LookUpEdit();
            this.textEdit_mv_tensp = new DevExpress.XtraEditors.TextEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEdit_tt = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEdit_tienmat = new DevExpress.XtraEditors.LookUpEdit();
            this.spinEdit_sotien_tt = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_sotien_no = new DevExpress.XtraEditors.SpinEdit();
            this.comboBoxEdit_tinhCK = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnChonGia = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage_phieuchi = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.textEdit_sophieu_chi = new DevExpress.XtraEditors.TextEdit();
            this.dateEdit_ngayphieu_chi = new DevExpress.XtraEditors.DateEdit();
            this.lookUpEdit_nhacc_chi = new DevExpress.XtraEditors.LookUpEdit();
            this.textEdit_nguoinhan = new DevExpress.XtraEditors.TextEdit();
            this.memoEdit_lydo_chi = new DevExpress.XtraEditors.MemoEdit();
            this.textEdit_chungtu_chi = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1.SuspendLayout();
            this.panelControl2.SuspendLayout();
            this.panelControl3.SuspendLayout();
            this.panelControl4.SuspendLayout();
            this.panelControl_mavach.SuspendLayout();
            this.popupContainerControl1.SuspendLayout();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage_muahang.SuspendLayout();
            this.layoutControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // header: number, date, staff, warehouse, customer, description
            // 
            this.labelControl1.Location = new System.Drawing.Point(10, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Số phiếu:";
            this.textEdit_sophieu.Location = new System.Drawing.Point(91, 8);
            this.textEdit_sophieu.Name = "textEdit_sophieu";
            this.textEdit_sophieu.Properties.ReadOnly = true;
            this.textEdit_sophieu.Size = new System.Drawing.Size(251, 20);
            this.textEdit_sophieu.TabIndex = 0;
            this.labelControl2.Location = new System.Drawing.Point(10, 34);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "Ngày nhập:";
            this.dateEdit_ngay.Location = new System.Drawing.Point(91, 32);
            this.dateEdit_ngay.Name = "dateEdit_ngay";
            this.dateEdit_ngay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit_ngay.Properties.Mask.EditMask = "dd/MM/yyyy";
            this.dateEdit_ngay.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dateEdit_ngay.Size = new System.Drawing.Size(251, 20);
            this.dateEdit_ngay.TabIndex = 1;
            this.labelControl3.Location = new System.Drawing.Point(10, 60);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "Người tạo:";
            this.lookUpEdit_nhanvien.Location = new System.Drawing.Point(91, 56);
            this.lookUpEdit_nhanvien.Name = "lookUpEdit_nhanvien";
            this.lookUpEdit_nhanvien.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_nhanvien.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Tennv", "Nhân viên")});
            this.lookUpEdit_nhanvien.Properties.DisplayMember = "Tennv";
            this.lookUpEdit_nhanvien.Properties.NullText = "";
            this.lookUpEdit_nhanvien.Properties.ShowHeader = false;
            this.lookUpEdit_nhanvien.Properties.ValueMember = "ID";
            this.lookUpEdit_nhanvien.Size = new System.Drawing.Size(251, 20);
            this.lookUpEdit_nhanvien.TabIndex = 2;
            this.labelControl5.Location = new System.Drawing.Point(10, 84);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Text = "Kho hàng:";
            this.lookUpEdit_kho.Location = new System.Drawing.Point(91, 80);
            this.lookUpEdit_kho.Name = "lookUpEdit_kho";
            this.lookUpEdit_kho.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_kho.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Tenkho", "Kho")});
            this.lookUpEdit_kho.Properties.DisplayMember = "Tenkho";
            this.lookUpEdit_kho.Properties.NullText = "";
            this.lookUpEdit_kho.Properties.ShowHeader = false;
            this.lookUpEdit_kho.Properties.ValueMember = "Makho";
            this.lookUpEdit_kho.Size = new System.Drawing.Size(251, 20);
            this.lookUpEdit_kho.TabIndex = 3;
            this.labelControl6.Location = new System.Drawing.Point(381, 11);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Text = "Nhà cung cấp:";
            this.gridLookUpEdit_nhacc.Location = new System.Drawing.Point(458, 8);
            this.gridLookUpEdit_nhacc.Name = "gridLookUpEdit_nhacc";
            this.gridLookUpEdit_nhacc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "Thêm nhà cung cấp", "ADD", null, true)});
            this.gridLookUpEdit_nhacc.Properties.DisplayMember = "TENNHACC";
            this.gridLookUpEdit_nhacc.Properties.NullText = "";
            this.gridLookUpEdit_nhacc.Properties.ValueMember = "ID";
            this.gridLookUpEdit_nhacc.Properties.View = this.gridLookUpEdit1View;
            this.gridLookUpEdit_nhacc.Size = new System.Drawing.Size(359, 20);
            this.gridLookUpEdit_nhacc.TabIndex = 4;
            this.gridLookUpEdit_nhacc.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.gridLookUpEdit_nhacc_ButtonClick);
            this.gridLookUpEdit_nhacc.EditValueChanged += new System.EventHandler(this.gridLookUpEdit_nhacc_EditValueChanged);
            this.gridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3});
            this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            this.gridColumn3.Caption = "Nhà cung cấp";
            this.gridColumn3.FieldName = "TENNHACC";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 0;
            this.labelControl4.Location = new System.Drawing.Point(381, 35);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Text = "Mô tả:";
            this.memoEdit_mota.Location = new System.Drawing.Point(458, 32);
            this.memoEdit_mota.Name = "memoEdit_mota";
            this.memoEdit_mota.Size = new System.Drawing.Size(359, 68);
            this.memoEdit_mota.TabIndex = 5;
            this.panelControl3.Controls.Add(this.labelControl1);
            this.panelControl3.Controls.Add(this.textEdit_sophieu);
            this.panelControl3.Controls.Add(this.labelControl2);
            this.panelControl3.Controls.Add(this.dateEdit_ngay);
            this.panelControl3.Controls.Add(this.labelControl3);
            this.panelControl3.Controls.Add(this.lookUpEdit_nhanvien);
            this.panelControl3.Controls.Add(this.labelControl5);
            this.panelControl3.Controls.Add(this.lookUpEdit_kho);
            this.panelControl3.Controls.Add(this.labelControl6);
            this.panelControl3.Controls.Add(this.gridLookUpEdit_nhacc);
            this.panelControl3.Controls.Add(this.labelControl4);
            this.panelControl3.Controls.Add(this.memoEdit_mota);
            this.panelControl3.Controls.Add(this.labelControl7);
            this.panelControl3.Controls.Add(this.lookUpEdit_tt);
            this.panelControl3.Controls.Add(this.lookUpEdit_tienmat);
            this.panelControl3.Controls.Add(this.labelControl23);
            this.panelControl3.Controls.Add(this.spinEdit_sotien_tt);
            this.panelControl3.Controls.Add(this.labelControl24);
            this.panelControl3.Controls.Add(this.spinEdit_sotien_no);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Name = "panelControl3";
            this.xtraTabPage_muahang.Controls.Add(this.panelControl3);
            this.xtraTabPage_muahang.Name = "xtraTabPage_muahang";
            this.xtraTabPage_muahang.Text = "Phiếu mua hàng";
            this.xtraTabControl1.Location = new System.Drawing.Point(5, 5);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage_muahang;
            this.xtraTabControl1.Size = new System.Drawing.Size(847, 160);
            this.xtraTabControl1.TabIndex = 10;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage_muahang,
            this.xtraTabPage_phieuchi});
            // 
            // payment: kind, cash account, amount paid and owed, discount mode, price tool
            // 
            this.labelControl7.Location = new System.Drawing.Point(10, 108);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Text = "Thanh toán:";
            this.lookUpEdit_tt.Location = new System.Drawing.Point(91, 104);
            this.lookUpEdit_tt.Name = "lookUpEdit_tt";
            this.lookUpEdit_tt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_tt.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Ten", "Thanh toán")});
            this.lookUpEdit_tt.Properties.DisplayMember = "Ten";
            this.lookUpEdit_tt.Properties.NullText = "";
            this.lookUpEdit_tt.Properties.ShowHeader = false;
            this.lookUpEdit_tt.Properties.ValueMember = "ID";
            this.lookUpEdit_tt.Size = new System.Drawing.Size(120, 20);
            this.lookUpEdit_tt.TabIndex = 6;
            this.lookUpEdit_tienmat.Location = new System.Drawing.Point(217, 104);
            this.lookUpEdit_tienmat.Name = "lookUpEdit_tienmat";
            this.lookUpEdit_tienmat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_tienmat.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Tentaikhoan", "Tài khoản")});
            this.lookUpEdit_tienmat.Properties.DisplayMember = "Tentaikhoan";
            this.lookUpEdit_tienmat.Properties.NullText = "";
            this.lookUpEdit_tienmat.Properties.ShowHeader = false;
            this.lookUpEdit_tienmat.Properties.ValueMember = "ID";
            this.lookUpEdit_tienmat.Size = new System.Drawing.Size(125, 20);
            this.lookUpEdit_tienmat.TabIndex = 7;
            this.labelControl23.Location = new System.Drawing.Point(381, 108);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Text = "Đã trả:";
            this.spinEdit_sotien_tt.Location = new System.Drawing.Point(458, 104);
            this.spinEdit_sotien_tt.Name = "spinEdit_sotien_tt";
            this.spinEdit_sotien_tt.Size = new System.Drawing.Size(120, 20);
            this.spinEdit_sotien_tt.TabIndex = 8;
            this.spinEdit_sotien_tt.EditValueChanged += new System.EventHandler(this.spinEdit_sotien_tt_EditValueChanged);
            this.labelControl24.Location = new System.Drawing.Point(590, 108);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Text = "Còn nợ:";
            this.spinEdit_sotien_no.Location = new System.Drawing.Point(650, 104);
            this.spinEdit_sotien_no.Name = "spinEdit_sotien_no";
            this.spinEdit_sotien_no.Properties.ReadOnly = true;
            this.spinEdit_sotien_no.Size = new System.Drawing.Size(167, 20);
            this.spinEdit_sotien_no.TabIndex = 9;
            this.labelControl18.Location = new System.Drawing.Point(10, 8);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Text = "Chiết khấu:";
            this.comboBoxEdit_tinhCK.Location = new System.Drawing.Point(91, 5);
            this.comboBoxEdit_tinhCK.Name = "comboBoxEdit_tinhCK";
            this.comboBoxEdit_tinhCK.Properties.Items.AddRange(new object[] {
            "% theo từng dòng",
            "Số tiền cho cả phiếu"});
            this.comboBoxEdit_tinhCK.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit_tinhCK.SelectedIndex = 0;
            this.comboBoxEdit_tinhCK.Size = new System.Drawing.Size(150, 20);
            this.btnChonGia.Location = new System.Drawing.Point(91, 35);
            this.btnChonGia.Name = "btnChonGia";
            this.btnChonGia.Size = new System.Drawing.Size(150, 23);
            this.btnChonGia.Text = "Chọn giá...";
            this.btnChonGia.Click += new System.EventHandler(this.btnChonGia_Click);
            this.panelControl2.Controls.Add(this.labelControl18);
            this.panelControl2.Controls.Add(this.comboBoxEdit_tinhCK);
            this.panelControl2.Controls.Add(this.btnChonGia);
            // 
            // payment voucher
            // 
            this.labelControl8.Location = new System.Drawing.Point(10, 11);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Text = "Số phiếu chi:";
            this.textEdit_sophieu_chi.Location = new System.Drawing.Point(91, 8);
            this.textEdit_sophieu_chi.Name = "textEdit_sophieu_chi";
            this.textEdit_sophieu_chi.Properties.ReadOnly = true;
            this.textEdit_sophieu_chi.Size = new System.Drawing.Size(251, 20);
            this.labelControl10.Location = new System.Drawing.Point(10, 34);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Text = "Ngày chi:";
            this.dateEdit_ngayphieu_chi.Location = new System.Drawing.Point(91, 32);
            this.dateEdit_ngayphieu_chi.Name = "dateEdit_ngayphieu_chi";
            this.dateEdit_ngayphieu_chi.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit_ngayphieu_chi.Properties.ReadOnly = true;
            this.dateEdit_ngayphieu_chi.Size = new System.Drawing.Size(251, 20);
            this.labelControl14.Location = new System.Drawing.Point(10, 60);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Text = "Nhà cung cấp:";
            this.lookUpEdit_nhacc_chi.Location = new System.Drawing.Point(91, 56);
            this.lookUpEdit_nhacc_chi.Name = "lookUpEdit_nhacc_chi";
            this.lookUpEdit_nhacc_chi.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_nhacc_chi.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TENNHACC", "Nhà cung cấp")});
            this.lookUpEdit_nhacc_chi.Properties.DisplayMember = "TENNHACC";
            this.lookUpEdit_nhacc_chi.Properties.NullText = "";
            this.lookUpEdit_nhacc_chi.Properties.ShowHeader = false;
            this.lookUpEdit_nhacc_chi.Properties.ValueMember = "ID";
            this.lookUpEdit_nhacc_chi.Properties.ReadOnly = true;
            this.lookUpEdit_nhacc_chi.Size = new System.Drawing.Size(251, 20);
            this.labelControl15.Location = new System.Drawing.Point(10, 84);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Text = "Người nhận:";
            this.textEdit_nguoinhan.Location = new System.Drawing.Point(91, 80);
            this.textEdit_nguoinhan.Name = "textEdit_nguoinhan";
            this.textEdit_nguoinhan.Size = new System.Drawing.Size(251, 20);
            this.labelControl16.Location = new System.Drawing.Point(381, 11);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Text = "Lý do chi:";
            this.memoEdit_lydo_chi.Location = new System.Drawing.Point(458, 8);
            this.memoEdit_lydo_chi.Name = "memoEdit_lydo_chi";
            this.memoEdit_lydo_chi.Size = new System.Drawing.Size(359, 68);
            this.labelControl17.Location = new System.Drawing.Point(381, 84);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Text = "Chứng từ kèm:";
            this.textEdit_chungtu_chi.Location = new System.Drawing.Point(458, 80);
            this.textEdit_chungtu_chi.Name = "textEdit_chungtu_chi";
            this.textEdit_chungtu_chi.Size = new System.Drawing.Size(359, 20);
            this.panelControl4.Controls.Add(this.labelControl8);
            this.panelControl4.Controls.Add(this.textEdit_sophieu_chi);
            this.panelControl4.Controls.Add(this.labelControl10);
            this.panelControl4.Controls.Add(this.dateEdit_ngayphieu_chi);
            this.panelControl4.Controls.Add(this.labelControl14);
            this.panelControl4.Controls.Add(this.lookUpEdit_nhacc_chi);
            this.panelControl4.Controls.Add(this.labelControl15);
            this.panelControl4.Controls.Add(this.textEdit_nguoinhan);
            this.panelControl4.Controls.Add(this.labelControl16);
            this.panelControl4.Controls.Add(this.memoEdit_lydo_chi);
            this.panelControl4.Controls.Add(this.labelControl17);
            this.panelControl4.Controls.Add(this.textEdit_chungtu_chi);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Name = "panelControl4";
            this.xtraTabPage_phieuchi.Controls.Add(this.panelControl4);
            this.xtraTabPage_phieuchi.Name = "xtraTabPage_phieuchi";
            this.xtraTabPage_phieuchi.Text = "Phiếu chi";
            // 
            // buttons
            // 
            this.btnMoi.Image = global::GARROLIO.Properties.Resources.addnew;
            this.btnMoi.Location = new System.Drawing.Point(8, 11);
            this.btnMoi.Name = "btnMoi";
            this.btnMoi.Size = new System.Drawing.Size(99, 23);
            this.btnMoi.Text = "Lưu & &Mới";
            this.btnMoi.ToolTip = "Lưu & tạo phiếu mới (Ctrl + N)";
            this.btnMoi.Click += new System.EventHandler(this.btnLuuMoi_Click);
            this.btnRef.Image = global::GARROLIO.Properties.Resources.refresh;
            this.btnRef.Location = new System.Drawing.Point(8, 40);
            this.btnRef.Name = "btnRef";
            this.btnRef.Size = new System.Drawing.Size(99, 23);
            this.btnRef.Text = "&Refresh";
            this.btnRef.ToolTip = "Refresh (F5)";
            this.btnRef.Click += new System.EventHandler(this.btnRef_Click);
            this.btnLuu.Image = global::GARROLIO.Properties.Resources.save;
            this.btnLuu.Location = new System.Drawing.Point(8, 69);
            this.btnLuu.Name = "btnLuu";
            this.btnLuu.Size = new System.Drawing.Size(99, 23);
            this.btnLuu.Text = "&Lưu";
            this.btnLuu.ToolTip = "Lưu (Ctrl + S)";
            this.btnLuu.Click += new System.EventHandler(this.btnLuuThoat_Click);
            this.dropDownButton_print.DropDownControl = this.popupMenu1;
            this.dropDownButton_print.Image = global::GARROLIO.Properties.Resources.printer;
            this.dropDownButton_print.Location = new System.Drawing.Point(8, 98);
            this.dropDownButton_print.Name = "dropDownButton_print";
            this.dropDownButton_print.Size = new System.Drawing.Size(99, 23);
            this.dropDownButton_print.Text = "&In";
            this.btnThoat.Image = global::GARROLIO.Properties.Resources.stop;
            this.btnThoat.Location = new System.Drawing.Point(8, 127);
            this.btnThoat.Name = "btnThoat";
            this.btnThoat.Size = new System.Drawing.Size(99, 23);
            this.btnThoat.Text = "Thoát";
            this.btnThoat.ToolTip = "Đóng form (Alt + F4)";
            this.btnThoat.Click += new System.EventHandler(this.btnThoat_Click);
            this.hyperLinkEdit_import.EditValue = "Nhập từ Excel";
            this.hyperLinkEdit_import.Location = new System.Drawing.Point(8, 160);
            this.hyperLinkEdit_import.MenuManager = this.barManager1;
            this.hyperLinkEdit_import.Name = "hyperLinkEdit_import";
            this.hyperLinkEdit_import.Size = new System.Drawing.Size(99, 18);
            this.hyperLinkEdit_import.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit_import_OpenLink);
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.btnMoi);
            this.panelControl1.Controls.Add(this.btnRef);
            this.panelControl1.Controls.Add(this.btnLuu);
            this.panelControl1.Controls.Add(this.dropDownButton_print);
            this.panelControl1.Controls.Add(this.btnThoat);
            this.panelControl1.Controls.Add(this.hyperLinkEdit_import);
            this.panelControl1.Location = new System.Drawing.Point(855, 25);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(115, 591);
            // 
            // print menu
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barButtonItem5,
            this.barButtonItem6,
            this.barButtonItem7,
            this.barButtonItem8,
            this.barButtonItem9});
            this.barManager1.MaxItemId = 9;
            this.barButtonItem1.Caption = "Hóa đơn";
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            this.barButtonItem2.Caption = "Hóa đơn (khổ nhỏ)";
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            this.barButtonItem3.Caption = "Phiếu nhập";
            this.barButtonItem3.Id = 2;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            this.barButtonItem4.Caption = "Phiếu nhập (khổ nhỏ)";
            this.barButtonItem4.Id = 3;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            this.barButtonItem5.Caption = "Phiếu chi";
            this.barButtonItem5.Id = 4;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
            this.barButtonItem6.Caption = "Phiếu chi (2 liên)";
            this.barButtonItem6.Id = 5;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);
            this.barButtonItem7.Caption = "Phiếu chi (khổ nhỏ)";
            this.barButtonItem7.Id = 6;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);
            this.barButtonItem8.Caption = "Phiếu chi (2 liên, khổ nhỏ)";
            this.barButtonItem8.Id = 7;
            this.barButtonItem8.Name = "barButtonItem8";
            this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem8_ItemClick);
            this.barButtonItem9.Caption = "In mã vạch";
            this.barButtonItem9.Id = 8;
            this.barButtonItem9.Name = "barButtonItem9";
            this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem9_ItemClick);
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem9)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            // 
            // lines grid: the names of the product list of frm_garrolio_MUAHANG.cs
            // 
            this.gridControl_dm.EmbeddedNavigator.Buttons.Append.Hint = "Thêm mới (F3)";
            this.gridControl_dm.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl_dm.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl_dm.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl_dm.EmbeddedNavigator.Buttons.Remove.Hint = "Xóa dòng (F8)";
            this.gridControl_dm.MainView = this.gridView_dm;
            this.gridControl_dm.Name = "gridControl_dm";
            this.gridControl_dm.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit1,
            this.repositoryItemSpinEdit2,
            this.repositoryItemSpinEdit3,
            this.repositoryItemLookUpEdit_sanpham,
            this.repositoryItemPopupContainerEdit_donvitinh,
            this.repositoryItemGridLookUpEdit_sanpham});
            this.gridControl_dm.UseEmbeddedNavigator = true;
            this.gridControl_dm.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_dm});
            this.gridView_dm.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn_sanpham,
            this.gridColumn_donvitinh,
            this.gridColumn_soluong,
            this.gridColumn_dongia,
            this.gridColumn_thanhtien,
            this.gridColumn_thuevat,
            this.gridColumn_chietkhau});
            this.gridView_dm.GridControl = this.gridControl_dm;
            this.gridView_dm.Name = "gridView_dm";
            this.gridView_dm.OptionsView.ShowGroupPanel = false;
            this.gridView_dm.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_dm_CellValueChanged);
            this.gridColumn_sanpham.Caption = "Sản phẩm";
            this.gridColumn_sanpham.ColumnEdit = this.repositoryItemGridLookUpEdit_sanpham;
            this.gridColumn_sanpham.FieldName = "Mahang";
            this.gridColumn_sanpham.Name = "gridColumn_sanpham";
            this.gridColumn_sanpham.Visible = true;
            this.gridColumn_sanpham.VisibleIndex = 0;
            this.gridColumn_sanpham.Width = 244;
            this.repositoryItemGridLookUpEdit_sanpham.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "Thêm sản phẩm", "ADD", null, true)});
            this.repositoryItemGridLookUpEdit_sanpham.DisplayMember = "Tenhang";
            this.repositoryItemGridLookUpEdit_sanpham.Name = "repositoryItemGridLookUpEdit_sanpham";
            this.repositoryItemGridLookUpEdit_sanpham.NullText = "";
            this.repositoryItemGridLookUpEdit_sanpham.ValueMember = "Mahang";
            this.repositoryItemGridLookUpEdit_sanpham.View = this.repositoryItemGridLookUpEdit1View;
            this.repositoryItemGridLookUpEdit_sanpham.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemGridLookUpEdit_sanpham_ButtonClick);
            this.repositoryItemGridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn2});
            this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            this.gridColumn2.Caption = "Sản phẩm";
            this.gridColumn2.FieldName = "Tenhang";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            this.gridColumn_donvitinh.Caption = "ĐVT";
            this.gridColumn_donvitinh.ColumnEdit = this.repositoryItemPopupContainerEdit_donvitinh;
            this.gridColumn_donvitinh.FieldName = "Donvitinh";
            this.gridColumn_donvitinh.Name = "gridColumn_donvitinh";
            this.gridColumn_donvitinh.Visible = true;
            this.gridColumn_donvitinh.VisibleIndex = 1;
            this.repositoryItemPopupContainerEdit_donvitinh.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit_donvitinh.Name = "repositoryItemPopupContainerEdit_donvitinh";
            this.repositoryItemPopupContainerEdit_donvitinh.PopupControl = this.popupContainerControl1;
            this.popupContainerControl1.Controls.Add(this.listBoxControl_donvitinh);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size(231, 100);
            this.listBoxControl_donvitinh.DisplayMember = "TENDONVITINH";
            this.listBoxControl_donvitinh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxControl_donvitinh.Name = "listBoxControl_donvitinh";
            this.listBoxControl_donvitinh.ValueMember = "ID";
            this.gridColumn_soluong.Caption = "Số lượng";
            this.gridColumn_soluong.ColumnEdit = this.repositoryItemSpinEdit3;
            this.gridColumn_soluong.FieldName = "sl";
            this.gridColumn_soluong.Name = "gridColumn_soluong";
            this.gridColumn_soluong.Visible = true;
            this.gridColumn_soluong.VisibleIndex = 2;
            this.repositoryItemSpinEdit3.Name = "repositoryItemSpinEdit3";
            this.gridColumn_dongia.Caption = "Đơn giá";
            this.gridColumn_dongia.ColumnEdit = this.repositoryItemSpinEdit2;
            this.gridColumn_dongia.FieldName = "gianhap";
            this.gridColumn_dongia.Name = "gridColumn_dongia";
            this.gridColumn_dongia.Visible = true;
            this.gridColumn_dongia.VisibleIndex = 3;
            this.repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
            this.gridColumn_thanhtien.Caption = "Thành tiền";
            this.gridColumn_thanhtien.ColumnEdit = this.repositoryItemSpinEdit2;
            this.gridColumn_thanhtien.FieldName = "thanhtien";
            this.gridColumn_thanhtien.Name = "gridColumn_thanhtien";
            this.gridColumn_thanhtien.OptionsColumn.AllowEdit = false;
            this.gridColumn_thanhtien.OptionsColumn.AllowFocus = false;
            this.gridColumn_thanhtien.Visible = true;
            this.gridColumn_thanhtien.VisibleIndex = 4;
            this.gridColumn_thuevat.Caption = "VAT (%)";
            this.gridColumn_thuevat.ColumnEdit = this.repositoryItemSpinEdit1;
            this.gridColumn_thuevat.FieldName = "thuevat";
            this.gridColumn_thuevat.Name = "gridColumn_thuevat";
            this.gridColumn_thuevat.Visible = true;
            this.gridColumn_thuevat.VisibleIndex = 5;
            this.repositoryItemSpinEdit1.Mask.EditMask = "n2";
            this.repositoryItemSpinEdit1.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            this.gridColumn_chietkhau.Caption = "Chiết khấu (%)";
            this.gridColumn_chietkhau.ColumnEdit = this.repositoryItemSpinEdit1;
            this.gridColumn_chietkhau.FieldName = "chietkhau";
            this.gridColumn_chietkhau.Name = "gridColumn_chietkhau";
            this.gridColumn_chietkhau.Visible = true;
            this.gridColumn_chietkhau.VisibleIndex = 6;
            this.repositoryItemLookUpEdit_sanpham.Name = "repositoryItemLookUpEdit_sanpham";
            // 
            // quick entry by barcode
            // 
            this.labelControl19.Location = new System.Drawing.Point(5, 3);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Text = "Mã vạch (F9)";
            this.textEdit_mv_mavach.Location = new System.Drawing.Point(5, 19);
            this.textEdit_mv_mavach.Name = "textEdit_mv_mavach";
            this.textEdit_mv_mavach.Size = new System.Drawing.Size(250, 20);
            this.textEdit_mv_mavach.TabIndex = 0;
            this.labelControl20.Location = new System.Drawing.Point(263, 3);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Text = "Số lượng";
            this.spinEdit_mv_soluong.Location = new System.Drawing.Point(263, 19);
            this.spinEdit_mv_soluong.Name = "spinEdit_mv_soluong";
            this.spinEdit_mv_soluong.Size = new System.Drawing.Size(75, 20);
            this.spinEdit_mv_soluong.TabIndex = 1;
            this.labelControl21.Location = new System.Drawing.Point(340, 3);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Text = "Đơn vị tính";
            this.lookUpEdit_mv_dvt.Location = new System.Drawing.Point(340, 19);
            this.lookUpEdit_mv_dvt.Name = "lookUpEdit_mv_dvt";
            this.lookUpEdit_mv_dvt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_mv_dvt.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TEN_DVT", "Đơn vị tính")});
            this.lookUpEdit_mv_dvt.Properties.DisplayMember = "TEN_DVT";
            this.lookUpEdit_mv_dvt.Properties.NullText = "";
            this.lookUpEdit_mv_dvt.Properties.ShowHeader = false;
            this.lookUpEdit_mv_dvt.Properties.ValueMember = "ID_DVT";
            this.lookUpEdit_mv_dvt.Size = new System.Drawing.Size(114, 20);
            this.lookUpEdit_mv_dvt.TabIndex = 2;
            this.labelControl22.Location = new System.Drawing.Point(457, 3);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Text = "Tên sản phẩm";
            this.textEdit_mv_tensp.Location = new System.Drawing.Point(457, 19);
            this.textEdit_mv_tensp.Name = "textEdit_mv_tensp";
            this.textEdit_mv_tensp.Properties.ReadOnly = true;
            this.textEdit_mv_tensp.Size = new System.Drawing.Size(350, 20);
            this.textEdit_mv_tensp.TabIndex = 3;
            this.panelControl_mavach.Controls.Add(this.labelControl19);
            this.panelControl_mavach.Controls.Add(this.textEdit_mv_mavach);
            this.panelControl_mavach.Controls.Add(this.labelControl20);
            this.panelControl_mavach.Controls.Add(this.spinEdit_mv_soluong);
            this.panelControl_mavach.Controls.Add(this.labelControl21);
            this.panelControl_mavach.Controls.Add(this.lookUpEdit_mv_dvt);
            this.panelControl_mavach.Controls.Add(this.labelControl22);
            this.panelControl_mavach.Controls.Add(this.textEdit_mv_tensp);
            this.panelControl_mavach.Name = "panelControl_mavach";
            this.panelControl_mavach.Size = new System.Drawing.Size(831, 46);
            // 
            // layout: the barcode panel collapses above the grid
            // 
            this.layoutControl1.Controls.Add(this.panelControl_mavach);
            this.layoutControl1.Controls.Add(this.gridControl_dm);
            this.layoutControl1.Location = new System.Drawing.Point(3, 166);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(847, 344);
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2,
            this.layoutControlGroup3});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            this.layoutControlGroup2.ExpandButtonVisible = true;
            this.layoutControlGroup2.Expanded = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Text = "Nhập nhanh bằng mã vạch";
            this.layoutControlItem1.Control = this.panelControl_mavach;
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.TextVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2});
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Text = "Chi tiết";
            this.layoutControlItem2.Control = this.gridControl_dm;
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.TextVisible = false;
            // 
            // totals
            // 
            this.labelControl11.Location = new System.Drawing.Point(553, 5);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Text = "Tiền hàng";
            this.spinEdit_tienhang.Location = new System.Drawing.Point(669, 5);
            this.spinEdit_tienhang.Name = "spinEdit_tienhang";
            this.spinEdit_tienhang.Properties.ReadOnly = true;
            this.spinEdit_tienhang.Size = new System.Drawing.Size(148, 20);
            this.labelControl12.Location = new System.Drawing.Point(553, 27);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Text = "Tiền thuế (+)";
            this.spinEdit_tienvat.Location = new System.Drawing.Point(669, 27);
            this.spinEdit_tienvat.Name = "spinEdit_tienvat";
            this.spinEdit_tienvat.Properties.ReadOnly = true;
            this.spinEdit_tienvat.Size = new System.Drawing.Size(148, 20);
            this.labelControl13.Location = new System.Drawing.Point(553, 49);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Text = "Tiền chiết khấu (-)";
            this.spinEdit_tienchietkhau.Location = new System.Drawing.Point(669, 49);
            this.spinEdit_tienchietkhau.Name = "spinEdit_tienchietkhau";
            this.spinEdit_tienchietkhau.Properties.ReadOnly = true;
            this.spinEdit_tienchietkhau.Size = new System.Drawing.Size(148, 20);
            this.labelControl9.Location = new System.Drawing.Point(553, 71);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Text = "Tiền phải thanh toán";
            this.spinEdit_tienthanhtoan.Location = new System.Drawing.Point(669, 71);
            this.spinEdit_tienthanhtoan.Name = "spinEdit_tienthanhtoan";
            this.spinEdit_tienthanhtoan.Properties.ReadOnly = true;
            this.spinEdit_tienthanhtoan.Size = new System.Drawing.Size(148, 20);
            this.panelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl2.Controls.Add(this.labelControl11);
            this.panelControl2.Controls.Add(this.spinEdit_tienhang);
            this.panelControl2.Controls.Add(this.labelControl12);
            this.panelControl2.Controls.Add(this.spinEdit_tienvat);
            this.panelControl2.Controls.Add(this.labelControl13);
            this.panelControl2.Controls.Add(this.spinEdit_tienchietkhau);
            this.panelControl2.Controls.Add(this.labelControl9);
            this.panelControl2.Controls.Add(this.spinEdit_tienthanhtoan);
            this.panelControl2.Location = new System.Drawing.Point(5, 515);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(843, 97);
            this.openFileDialog1.FileName = "";
            // 
            // frm_garrolio_MUAHANG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(974, 621);
            this.Controls.Add(this.popupContainerControl1);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "frm_garrolio_MUAHANG";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mua hàng";
            this.Load += new System.EventHandler(this.frm_hr_DANTOC_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frm_hr_DANTOC_KeyDown);
            this.panelControl1.ResumeLayout(false);
            this.panelControl2.ResumeLayout(false);
            this.panelControl3.ResumeLayout(false);
            this.panelControl4.ResumeLayout(false);
            this.panelControl_mavach.ResumeLayout(false);
            this.popupContainerControl1.ResumeLayout(false);
            this.xtraTabPage_muahang.ResumeLayout(false);
            this.xtraTabControl1.ResumeLayout(false);
            this.layoutControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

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
