namespace GARROLIO
{
    partial class frm_garrolio_TRAHANGBAN
    {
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
            this.gridLookUpEdit_khachhang = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl_dm = new DevExpress.XtraGrid.GridControl();
            this.gridView_dm = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn_sanpham = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemGridLookUpEdit_sanpham = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.xtraTabPage_trabanhang = new DevExpress.XtraTab.XtraTabPage();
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
            this.lookUpEdit_tt = new DevExpress.XtraEditors.LookUpEdit();
            this.comboBoxEdit_tinhCK = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_sotien_tt = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_sotien_no = new DevExpress.XtraEditors.SpinEdit();
            this.btnChonGia = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage_phieuthu = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_sophieu_thu = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.dateEdit_ngayphieu_chi = new DevExpress.XtraEditors.DateEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEdit_khachhang_thu = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_nguoinhan = new DevExpress.XtraEditors.TextEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEdit_tienmat = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.memoEdit_lydo_chi = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_chungtu_chi = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1.SuspendLayout();
            this.panelControl2.SuspendLayout();
            this.panelControl3.SuspendLayout();
            this.panelControl_mavach.SuspendLayout();
            this.popupContainerControl1.SuspendLayout();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage_trabanhang.SuspendLayout();
            this.layoutControl1.SuspendLayout();
            this.panelControl4.SuspendLayout();
            this.xtraTabPage_phieuthu.SuspendLayout();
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
            this.labelControl2.Text = "Ngày xuất:";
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
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TEN", "Nhân viên")});
            this.lookUpEdit_nhanvien.Properties.DisplayMember = "TEN";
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
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TEN", "Kho")});
            this.lookUpEdit_kho.Properties.DisplayMember = "TEN";
            this.lookUpEdit_kho.Properties.NullText = "";
            this.lookUpEdit_kho.Properties.ShowHeader = false;
            this.lookUpEdit_kho.Properties.ValueMember = "ID";
            this.lookUpEdit_kho.Size = new System.Drawing.Size(251, 20);
            this.lookUpEdit_kho.TabIndex = 3;
            this.labelControl6.Location = new System.Drawing.Point(381, 11);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Text = "Khách hàng:";
            this.gridLookUpEdit_khachhang.Location = new System.Drawing.Point(458, 8);
            this.gridLookUpEdit_khachhang.Name = "gridLookUpEdit_khachhang";
            this.gridLookUpEdit_khachhang.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "", "combo", null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "Thêm", "", null, true)});
            this.gridLookUpEdit_khachhang.Properties.DisplayMember = "TEN";
            this.gridLookUpEdit_khachhang.Properties.NullText = "";
            this.gridLookUpEdit_khachhang.Properties.ValueMember = "ID";
            this.gridLookUpEdit_khachhang.Properties.View = this.gridLookUpEdit1View;
            this.gridLookUpEdit_khachhang.Size = new System.Drawing.Size(359, 20);
            this.gridLookUpEdit_khachhang.TabIndex = 4;
            this.gridLookUpEdit_khachhang.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.gridLookUpEdit_khachhang_ButtonClick);
            this.gridLookUpEdit_khachhang.EditValueChanged += new System.EventHandler(this.gridLookUpEdit_khachhang_EditValueChanged);
            this.gridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3});
            this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            this.gridColumn3.Caption = "Khách hàng";
            this.gridColumn3.FieldName = "TEN";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 0;
            this.labelControl4.Location = new System.Drawing.Point(381, 35);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Text = "Mô tả:";
            this.memoEdit_mota.Location = new System.Drawing.Point(458, 32);
            this.memoEdit_mota.Name = "memoEdit_mota";
            this.memoEdit_mota.Size = new System.Drawing.Size(359, 44);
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
            this.panelControl3.Controls.Add(this.gridLookUpEdit_khachhang);
            this.panelControl3.Controls.Add(this.labelControl4);
            this.panelControl3.Controls.Add(this.memoEdit_mota);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Name = "panelControl3";
            this.xtraTabPage_trabanhang.Controls.Add(this.panelControl3);
            this.xtraTabPage_trabanhang.Name = "xtraTabPage_trabanhang";
            this.xtraTabPage_trabanhang.Text = "Khách trả hàng";
            this.xtraTabControl1.Location = new System.Drawing.Point(5, 5);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage_trabanhang;
            this.xtraTabControl1.Size = new System.Drawing.Size(847, 134);
            this.xtraTabControl1.TabIndex = 10;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage_trabanhang});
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
            this.dropDownButton_print.Click += new System.EventHandler(this.dropDownButton1_Click);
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
            this.barButtonItem8});
            this.barManager1.MaxItemId = 8;
            this.barButtonItem1.Caption = "Hóa đơn";
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            this.barButtonItem2.Caption = "Hóa đơn (khổ nhỏ)";
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            this.barButtonItem3.Caption = "Phiếu trả hàng bán";
            this.barButtonItem3.Id = 2;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            this.barButtonItem4.Caption = "Phiếu trả hàng bán (khổ nhỏ)";
            this.barButtonItem4.Id = 3;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            this.barButtonItem5.Id = 4;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem6.Id = 5;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem7.Id = 6;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem8.Id = 7;
            this.barButtonItem8.Name = "barButtonItem8";
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            // 
            // lines grid: the column Names are the field names that the code tests
            // 
            this.gridControl_dm.EmbeddedNavigator.Buttons.Append.Hint = "Thêm mới (F3)";
            this.gridControl_dm.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl_dm.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl_dm.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl_dm.EmbeddedNavigator.Buttons.Remove.Hint = "Xóa dòng (F8)";
            this.gridControl_dm.EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.gridControl_dm_EmbeddedNavigator_ButtonClick);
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
            this.gridColumn_sanpham.FieldName = frm_garrolio_TRAHANGBAN_Design.COLUMN_MAHANG;
            this.gridColumn_sanpham.Name = frm_garrolio_TRAHANGBAN_Design.COLUMN_MAHANG;
            this.gridColumn_sanpham.Visible = true;
            this.gridColumn_sanpham.VisibleIndex = 0;
            this.gridColumn_sanpham.Width = 244;
            this.repositoryItemGridLookUpEdit_sanpham.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "Thêm sản phẩm", "new", null, true)});
            this.repositoryItemGridLookUpEdit_sanpham.DisplayMember = "tensp";
            this.repositoryItemGridLookUpEdit_sanpham.Name = "repositoryItemGridLookUpEdit_sanpham";
            this.repositoryItemGridLookUpEdit_sanpham.NullText = "";
            this.repositoryItemGridLookUpEdit_sanpham.ValueMember = "sanpham_id";
            this.repositoryItemGridLookUpEdit_sanpham.View = this.repositoryItemGridLookUpEdit1View;
            this.repositoryItemGridLookUpEdit_sanpham.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemGridLookUpEdit_sanpham_ButtonClick);
            this.repositoryItemGridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            this.gridColumn1.Caption = "Sản phẩm";
            this.gridColumn1.FieldName = "tensp";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn_donvitinh.Caption = "ĐVT";
            this.gridColumn_donvitinh.ColumnEdit = this.repositoryItemPopupContainerEdit_donvitinh;
            this.gridColumn_donvitinh.FieldName = "tendvt";
            this.gridColumn_donvitinh.Name = frm_garrolio_TRAHANGBAN_Design.COLUMN_DVT;
            this.gridColumn_donvitinh.Visible = true;
            this.gridColumn_donvitinh.VisibleIndex = 1;
            this.repositoryItemPopupContainerEdit_donvitinh.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit_donvitinh.Name = "repositoryItemPopupContainerEdit_donvitinh";
            this.repositoryItemPopupContainerEdit_donvitinh.PopupControl = this.popupContainerControl1;
            this.repositoryItemPopupContainerEdit_donvitinh.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.repositoryItemPopupContainerEdit_donvitinh_QueryPopUp);
            this.popupContainerControl1.Controls.Add(this.listBoxControl_donvitinh);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size(231, 100);
            this.listBoxControl_donvitinh.DisplayMember = "TEN_DVT";
            this.listBoxControl_donvitinh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxControl_donvitinh.Name = "listBoxControl_donvitinh";
            this.listBoxControl_donvitinh.ValueMember = "MA_DVT";
            this.listBoxControl_donvitinh.DoubleClick += new System.EventHandler(this.listBoxControl_donvitinh_DoubleClick);
            this.listBoxControl_donvitinh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBoxControl_donvitinh_KeyDown);
            this.gridColumn_soluong.Caption = "Số lượng";
            this.gridColumn_soluong.ColumnEdit = this.repositoryItemSpinEdit3;
            this.gridColumn_soluong.FieldName = "soluong";
            this.gridColumn_soluong.Name = frm_garrolio_TRAHANGBAN_Design.COLUMN_SOLUONG;
            this.gridColumn_soluong.Visible = true;
            this.gridColumn_soluong.VisibleIndex = 2;
            this.repositoryItemSpinEdit3.Name = "repositoryItemSpinEdit3";
            this.gridColumn_dongia.Caption = "Đơn giá";
            this.gridColumn_dongia.ColumnEdit = this.repositoryItemSpinEdit2;
            this.gridColumn_dongia.FieldName = "dongia";
            this.gridColumn_dongia.Name = frm_garrolio_TRAHANGBAN_Design.COLUMN_DONGIA;
            this.gridColumn_dongia.Visible = true;
            this.gridColumn_dongia.VisibleIndex = 3;
            this.repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
            this.gridColumn_thanhtien.Caption = "Thành tiền";
            this.gridColumn_thanhtien.ColumnEdit = this.repositoryItemSpinEdit2;
            this.gridColumn_thanhtien.FieldName = "thanhtien";
            this.gridColumn_thanhtien.Name = "thanhtien";
            this.gridColumn_thanhtien.OptionsColumn.AllowEdit = false;
            this.gridColumn_thanhtien.OptionsColumn.AllowFocus = false;
            this.gridColumn_thanhtien.Visible = true;
            this.gridColumn_thanhtien.VisibleIndex = 4;
            this.gridColumn_thuevat.Caption = "VAT (%)";
            this.gridColumn_thuevat.ColumnEdit = this.repositoryItemSpinEdit1;
            this.gridColumn_thuevat.FieldName = "vat";
            this.gridColumn_thuevat.Name = frm_garrolio_TRAHANGBAN_Design.COLUMN_THUESUAT;
            this.gridColumn_thuevat.Visible = true;
            this.gridColumn_thuevat.VisibleIndex = 5;
            this.repositoryItemSpinEdit1.Mask.EditMask = "n2";
            this.repositoryItemSpinEdit1.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            this.gridColumn_chietkhau.Caption = "Chiết khấu (%)";
            this.gridColumn_chietkhau.ColumnEdit = this.repositoryItemSpinEdit1;
            this.gridColumn_chietkhau.FieldName = "chietkhau";
            this.gridColumn_chietkhau.Name = frm_garrolio_TRAHANGBAN_Design.COLUMN_TYLECK;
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
            this.textEdit_mv_mavach.EditValueChanged += new System.EventHandler(this.textEdit_mv_mavach_EditValueChanged);
            this.textEdit_mv_mavach.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEdit_mv_mavach_KeyDown);
            this.labelControl20.Location = new System.Drawing.Point(263, 3);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Text = "Số lượng";
            this.spinEdit_mv_soluong.Location = new System.Drawing.Point(263, 19);
            this.spinEdit_mv_soluong.Name = "spinEdit_mv_soluong";
            this.spinEdit_mv_soluong.Size = new System.Drawing.Size(75, 20);
            this.spinEdit_mv_soluong.TabIndex = 1;
            this.spinEdit_mv_soluong.KeyDown += new System.Windows.Forms.KeyEventHandler(this.spinEdit_mv_soluong_KeyDown);
            this.labelControl21.Location = new System.Drawing.Point(340, 3);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Text = "Đơn vị tính";
            this.lookUpEdit_mv_dvt.Location = new System.Drawing.Point(340, 19);
            this.lookUpEdit_mv_dvt.Name = "lookUpEdit_mv_dvt";
            this.lookUpEdit_mv_dvt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_mv_dvt.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("tendvt", "Đơn vị tính")});
            this.lookUpEdit_mv_dvt.Properties.DisplayMember = "tendvt";
            this.lookUpEdit_mv_dvt.Properties.NullText = "";
            this.lookUpEdit_mv_dvt.Properties.ShowHeader = false;
            this.lookUpEdit_mv_dvt.Properties.ValueMember = "mvt";
            this.lookUpEdit_mv_dvt.Size = new System.Drawing.Size(114, 20);
            this.lookUpEdit_mv_dvt.TabIndex = 2;
            this.lookUpEdit_mv_dvt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lookUpEdit_mv_dvt_KeyDown);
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
            this.layoutControl1.Location = new System.Drawing.Point(3, 140);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(847, 370);
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2,
            this.layoutControlGroup3});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            this.layoutControlGroup2.ExpandButtonVisible = true;
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Size = new System.Drawing.Size(847, 29);
            this.layoutControlGroup2.Expanded = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Text = "Nhập nhanh bằng mã vạch";
            this.layoutControlItem1.Control = this.panelControl_mavach;
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(835, 50);
            this.layoutControlItem1.TextVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 29);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(847, 341);
            this.layoutControlGroup3.Text = "Chi tiết";
            this.layoutControlItem2.Control = this.gridControl_dm;
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(841, 315);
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
            this.gridColumn2.Caption = "Ghi chú";
            this.gridColumn2.FieldName = "ghichu";
            this.gridColumn2.Name = "ghichu";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 7;
            this.gridView_dm.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn2});
            // 
            // payment: type, paid and owed amounts, discount mode, price tool
            // 
            this.labelControl7.Location = new System.Drawing.Point(381, 84);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Text = "Thanh toán:";
            this.lookUpEdit_tt.Location = new System.Drawing.Point(458, 80);
            this.lookUpEdit_tt.Name = "lookUpEdit_tt";
            this.lookUpEdit_tt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_tt.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TEN", "Thanh toán")});
            this.lookUpEdit_tt.Properties.DisplayMember = "TEN";
            this.lookUpEdit_tt.Properties.NullText = "";
            this.lookUpEdit_tt.Properties.ShowHeader = false;
            this.lookUpEdit_tt.Properties.ValueMember = "ID";
            this.lookUpEdit_tt.Size = new System.Drawing.Size(150, 20);
            this.lookUpEdit_tt.TabIndex = 6;
            this.lookUpEdit_tt.EditValueChanged += new System.EventHandler(this.lookUpEdit_tt_EditValueChanged);
            this.comboBoxEdit_tinhCK.Location = new System.Drawing.Point(617, 80);
            this.comboBoxEdit_tinhCK.Name = "comboBoxEdit_tinhCK";
            this.comboBoxEdit_tinhCK.Properties.Items.AddRange(new object[] {
            "Chiết khấu theo dòng",
            "Chiết khấu trên tổng"});
            this.comboBoxEdit_tinhCK.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit_tinhCK.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEdit_tinhCK.TabIndex = 7;
            this.comboBoxEdit_tinhCK.Properties.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_tinhCK_SelectedIndexChanged);
            this.panelControl3.Controls.Add(this.labelControl7);
            this.panelControl3.Controls.Add(this.lookUpEdit_tt);
            this.panelControl3.Controls.Add(this.comboBoxEdit_tinhCK);
            this.labelControl23.Location = new System.Drawing.Point(300, 5);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Text = "Đã thanh toán";
            this.spinEdit_sotien_tt.Location = new System.Drawing.Point(380, 5);
            this.spinEdit_sotien_tt.Name = "spinEdit_sotien_tt";
            this.spinEdit_sotien_tt.Size = new System.Drawing.Size(148, 20);
            this.spinEdit_sotien_tt.EditValueChanged += new System.EventHandler(this.spinEdit_sotien_tt_EditValueChanged);
            this.labelControl24.Location = new System.Drawing.Point(300, 27);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Text = "Còn nợ";
            this.spinEdit_sotien_no.Location = new System.Drawing.Point(380, 27);
            this.spinEdit_sotien_no.Name = "spinEdit_sotien_no";
            this.spinEdit_sotien_no.Properties.ReadOnly = true;
            this.spinEdit_sotien_no.Size = new System.Drawing.Size(148, 20);
            this.panelControl2.Controls.Add(this.labelControl23);
            this.panelControl2.Controls.Add(this.spinEdit_sotien_tt);
            this.panelControl2.Controls.Add(this.labelControl24);
            this.panelControl2.Controls.Add(this.spinEdit_sotien_no);
            this.spinEdit_tienchietkhau.EditValueChanged += new System.EventHandler(this.spinEdit_tienchietkhau_EditValueChanged);
            this.btnChonGia.Location = new System.Drawing.Point(8, 185);
            this.btnChonGia.Name = "btnChonGia";
            this.btnChonGia.Size = new System.Drawing.Size(99, 23);
            this.btnChonGia.Text = "Chọn giá";
            this.btnChonGia.Click += new System.EventHandler(this.btnChonGia_Click);
            this.panelControl1.Controls.Add(this.btnChonGia);
            // 
            // the receipt or payment voucher of the return
            // 
            this.labelControl8.Location = new System.Drawing.Point(10, 11);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Text = "Số phiếu:";
            this.textEdit_sophieu_thu.Location = new System.Drawing.Point(91, 8);
            this.textEdit_sophieu_thu.Name = "textEdit_sophieu_thu";
            this.textEdit_sophieu_thu.Properties.ReadOnly = true;
            this.textEdit_sophieu_thu.Size = new System.Drawing.Size(251, 20);
            this.labelControl10.Location = new System.Drawing.Point(10, 34);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Text = "Ngày:";
            this.dateEdit_ngayphieu_chi.Location = new System.Drawing.Point(91, 32);
            this.dateEdit_ngayphieu_chi.Name = "dateEdit_ngayphieu_chi";
            this.dateEdit_ngayphieu_chi.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit_ngayphieu_chi.Size = new System.Drawing.Size(251, 20);
            this.labelControl14.Location = new System.Drawing.Point(10, 60);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Text = "Khách hàng:";
            this.lookUpEdit_khachhang_thu.Location = new System.Drawing.Point(91, 56);
            this.lookUpEdit_khachhang_thu.Name = "lookUpEdit_khachhang_thu";
            this.lookUpEdit_khachhang_thu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_khachhang_thu.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TEN", "Tên")});
            this.lookUpEdit_khachhang_thu.Properties.DisplayMember = "TEN";
            this.lookUpEdit_khachhang_thu.Properties.NullText = "";
            this.lookUpEdit_khachhang_thu.Properties.ShowHeader = false;
            this.lookUpEdit_khachhang_thu.Properties.ValueMember = "ID";
            this.lookUpEdit_khachhang_thu.Size = new System.Drawing.Size(251, 20);
            this.labelControl15.Location = new System.Drawing.Point(10, 84);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Text = "Người nhận:";
            this.textEdit_nguoinhan.Location = new System.Drawing.Point(91, 80);
            this.textEdit_nguoinhan.Name = "textEdit_nguoinhan";
            this.textEdit_nguoinhan.Size = new System.Drawing.Size(251, 20);
            this.labelControl18.Location = new System.Drawing.Point(381, 11);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Text = "Tài khoản:";
            this.lookUpEdit_tienmat.Location = new System.Drawing.Point(458, 8);
            this.lookUpEdit_tienmat.Name = "lookUpEdit_tienmat";
            this.lookUpEdit_tienmat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_tienmat.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TEN", "Tài khoản")});
            this.lookUpEdit_tienmat.Properties.DisplayMember = "TEN";
            this.lookUpEdit_tienmat.Properties.NullText = "";
            this.lookUpEdit_tienmat.Properties.ShowHeader = false;
            this.lookUpEdit_tienmat.Properties.ValueMember = "ID";
            this.lookUpEdit_tienmat.Size = new System.Drawing.Size(359, 20);
            this.labelControl16.Location = new System.Drawing.Point(381, 35);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Text = "Lý do:";
            this.memoEdit_lydo_chi.Location = new System.Drawing.Point(458, 32);
            this.memoEdit_lydo_chi.Name = "memoEdit_lydo_chi";
            this.memoEdit_lydo_chi.Size = new System.Drawing.Size(359, 44);
            this.labelControl17.Location = new System.Drawing.Point(381, 84);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Text = "Chứng từ kèm:";
            this.textEdit_chungtu_chi.Location = new System.Drawing.Point(458, 80);
            this.textEdit_chungtu_chi.Name = "textEdit_chungtu_chi";
            this.textEdit_chungtu_chi.Size = new System.Drawing.Size(359, 20);
            this.panelControl4.Controls.Add(this.labelControl8);
            this.panelControl4.Controls.Add(this.textEdit_sophieu_thu);
            this.panelControl4.Controls.Add(this.labelControl10);
            this.panelControl4.Controls.Add(this.dateEdit_ngayphieu_chi);
            this.panelControl4.Controls.Add(this.labelControl14);
            this.panelControl4.Controls.Add(this.lookUpEdit_khachhang_thu);
            this.panelControl4.Controls.Add(this.labelControl15);
            this.panelControl4.Controls.Add(this.textEdit_nguoinhan);
            this.panelControl4.Controls.Add(this.labelControl18);
            this.panelControl4.Controls.Add(this.lookUpEdit_tienmat);
            this.panelControl4.Controls.Add(this.labelControl16);
            this.panelControl4.Controls.Add(this.memoEdit_lydo_chi);
            this.panelControl4.Controls.Add(this.labelControl17);
            this.panelControl4.Controls.Add(this.textEdit_chungtu_chi);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Name = "panelControl4";
            this.xtraTabPage_phieuthu.Controls.Add(this.panelControl4);
            this.xtraTabPage_phieuthu.Name = "xtraTabPage_phieuthu";
            this.xtraTabPage_phieuthu.Text = "Phiếu chi";
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage_phieuthu});
            this.barButtonItem5.Caption = "Phiếu chi";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
            this.barButtonItem6.Caption = "Phiếu chi (2 liên)";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);
            this.barButtonItem7.Caption = "Phiếu chi (khổ nhỏ)";
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);
            this.barButtonItem8.Caption = "Phiếu chi (khổ nhỏ, 2 liên)";
            this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem8_ItemClick);
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8)});
            // 
            // frm_garrolio_TRAHANGBAN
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
            this.Name = "frm_garrolio_TRAHANGBAN";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Phiếu trả hàng bán";
            this.Load += new System.EventHandler(this.frm_hr_DANTOC_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frm_hr_DANTOC_KeyDown);
            this.panelControl1.ResumeLayout(false);
            this.panelControl2.ResumeLayout(false);
            this.panelControl3.ResumeLayout(false);
            this.panelControl_mavach.ResumeLayout(false);
            this.popupContainerControl1.ResumeLayout(false);
            this.xtraTabPage_trabanhang.ResumeLayout(false);
            this.panelControl4.ResumeLayout(false);
            this.xtraTabPage_phieuthu.ResumeLayout(false);
            this.xtraTabControl1.ResumeLayout(false);
            this.layoutControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
