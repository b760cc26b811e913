using DevExpress.XtraBars;
namespace GARROLIO
{
    partial class frm_garrolio_PHIEUNHAPDAUKY
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_garrolio_PHIEUNHAPDAUKY));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_sophieu = new DevExpress.XtraEditors.TextEdit();
            this.memoEdit_mota = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.hyperLinkEdit_import = new DevExpress.XtraEditors.HyperLinkEdit();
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
            this.gridControl_dm = new DevExpress.XtraGrid.GridControl();
            this.gridView_dm = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn_donvitinh = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPopupContainerEdit_donvitinh = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.listBoxControl_donvitinh = new DevExpress.XtraEditors.ListBoxControl();
            this.gridColumn_sanpham = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemGridLookUpEdit_sanpham = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_dongia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumn_thanhtien = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_soluong = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumn_thuevat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumn_chietkhau = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_sanpham = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.spinEdit_tienthanhtoan = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_tienchietkhau = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_tienvat = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_tienhang = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage_muahang = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.panelControl_mavach = new DevExpress.XtraEditors.PanelControl();
            this.lookUpEdit_mv_dvt = new DevExpress.XtraEditors.LookUpEdit();
            this.spinEdit_mv_soluong = new DevExpress.XtraEditors.SpinEdit();
            this.textEdit_mv_tensp = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_mv_mavach = new DevExpress.XtraEditors.TextEdit();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_sophieu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_mota.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit_import.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_ngay.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_ngay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_nhanvien.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_kho.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_dm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_dm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit_donvitinh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
            this.popupContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl_donvitinh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit_sanpham)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_sanpham)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_tienthanhtoan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_tienchietkhau.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_tienvat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_tienhang.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage_muahang.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_mavach)).BeginInit();
            this.panelControl_mavach.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_mv_dvt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_mv_soluong.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_mv_tensp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_mv_mavach.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(10, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(41, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Số phiếu:";
            // 
            // textEdit_sophieu
            // 
            this.textEdit_sophieu.EditValue = "";
            this.textEdit_sophieu.Location = new System.Drawing.Point(91, 8);
            this.textEdit_sophieu.Name = "textEdit_sophieu";
            this.textEdit_sophieu.Properties.Appearance.BackColor = System.Drawing.Color.SeaShell;
            this.textEdit_sophieu.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.textEdit_sophieu.Properties.Appearance.Options.UseBackColor = true;
            this.textEdit_sophieu.Properties.Appearance.Options.UseFont = true;
            this.textEdit_sophieu.Properties.NullText = "";
            this.textEdit_sophieu.Properties.ReadOnly = true;
            this.textEdit_sophieu.Size = new System.Drawing.Size(251, 20);
            this.textEdit_sophieu.TabIndex = 0;
            // 
            // memoEdit_mota
            // 
            this.memoEdit_mota.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEdit_mota.Location = new System.Drawing.Point(458, 11);
            this.memoEdit_mota.Name = "memoEdit_mota";
            this.memoEdit_mota.Size = new System.Drawing.Size(359, 98);
            this.memoEdit_mota.TabIndex = 5;
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.hyperLinkEdit_import);
            this.panelControl1.Controls.Add(this.btnRef);
            this.panelControl1.Controls.Add(this.btnThoat);
            this.panelControl1.Controls.Add(this.btnLuu);
            this.panelControl1.Controls.Add(this.btnMoi);
            this.panelControl1.Location = new System.Drawing.Point(855, 25);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(115, 591);
            this.panelControl1.TabIndex = 3;
            // 
            // hyperLinkEdit_import
            // 
            this.hyperLinkEdit_import.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.hyperLinkEdit_import.EditValue = "Download File Mẫu!";
            this.hyperLinkEdit_import.Location = new System.Drawing.Point(13, 562);
            this.hyperLinkEdit_import.MenuManager = this.barManager1;
            this.hyperLinkEdit_import.Name = "hyperLinkEdit_import";
            this.hyperLinkEdit_import.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hyperLinkEdit_import.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEdit_import.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEdit_import.Size = new System.Drawing.Size(97, 18);
            this.hyperLinkEdit_import.TabIndex = 5;
            this.hyperLinkEdit_import.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit_import_OpenLink);
            // 
            // barManager1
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
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(974, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 621);
            this.barDockControlBottom.Size = new System.Drawing.Size(974, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 621);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(974, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 621);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "list_remove.png");
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.ImageIndex = 0;
            this.barButtonItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D1)));
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "barButtonItem2";
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.ImageIndex = 0;
            this.barButtonItem2.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D2)));
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "barButtonItem3";
            this.barButtonItem3.Id = 2;
            this.barButtonItem3.ImageIndex = 0;
            this.barButtonItem3.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D3)));
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "barButtonItem4";
            this.barButtonItem4.Id = 3;
            this.barButtonItem4.ImageIndex = 0;
            this.barButtonItem4.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D4)));
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "barButtonItem5";
            this.barButtonItem5.Id = 4;
            this.barButtonItem5.ImageIndex = 0;
            this.barButtonItem5.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D5)));
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "barButtonItem6";
            this.barButtonItem6.Id = 5;
            this.barButtonItem6.ImageIndex = 0;
            this.barButtonItem6.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D6)));
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "barButtonItem7";
            this.barButtonItem7.Id = 6;
            this.barButtonItem7.ImageIndex = 0;
            this.barButtonItem7.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D7)));
            this.barButtonItem7.Name = "barButtonItem7";
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "barButtonItem8";
            this.barButtonItem8.Id = 7;
            this.barButtonItem8.ImageIndex = 0;
            this.barButtonItem8.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D8)));
            this.barButtonItem8.Name = "barButtonItem8";
            // 
            // btnRef
            // 
            this.btnRef.Image = global::GARROLIO.Properties.Resources.refresh;
            this.btnRef.Location = new System.Drawing.Point(8, 40);
            this.btnRef.Name = "btnRef";
            this.btnRef.Size = new System.Drawing.Size(99, 23);
            this.btnRef.TabIndex = 1;
            this.btnRef.Text = "&Refresh";
            this.btnRef.ToolTip = "Refresh (F5)";
            this.btnRef.Click += new System.EventHandler(this.btnRef_Click);
            // 
            // btnThoat
            // 
            this.btnThoat.Image = global::GARROLIO.Properties.Resources.stop;
            this.btnThoat.Location = new System.Drawing.Point(8, 134);
            this.btnThoat.Name = "btnThoat";
            this.btnThoat.Size = new System.Drawing.Size(99, 23);
            this.btnThoat.TabIndex = 4;
            this.btnThoat.Text = "Thoát &8";
            this.btnThoat.ToolTip = "Đóng form (Alt + F4)";
            this.btnThoat.Click += new System.EventHandler(this.btnThoat_Click);
            // 
            // btnLuu
            // 
            this.btnLuu.Image = ((System.Drawing.Image)(resources.GetObject("btnLuu.Image")));
            this.btnLuu.Location = new System.Drawing.Point(8, 80);
            this.btnLuu.Name = "btnLuu";
            this.btnLuu.Size = new System.Drawing.Size(99, 23);
            this.btnLuu.TabIndex = 2;
            this.btnLuu.Text = "&Lưu";
            this.btnLuu.ToolTip = "Lưu & thoát (Ctrl + S)";
            this.btnLuu.Click += new System.EventHandler(this.btnLuuThoat_Click);
            // 
            // btnMoi
            // 
            this.btnMoi.Image = global::GARROLIO.Properties.Resources.addnew;
            this.btnMoi.Location = new System.Drawing.Point(8, 11);
            this.btnMoi.Name = "btnMoi";
            this.btnMoi.Size = new System.Drawing.Size(99, 23);
            this.btnMoi.TabIndex = 0;
            this.btnMoi.Text = "Lưu & &Mới";
            this.btnMoi.ToolTip = "Lưu & tạo phiếu mới (Ctrl + N)";
            this.btnMoi.Click += new System.EventHandler(this.btnLuuMoi_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(10, 34);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(54, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Ngày nhập:";
            // 
            // dateEdit_ngay
            // 
            this.dateEdit_ngay.EditValue = null;
            this.dateEdit_ngay.Location = new System.Drawing.Point(91, 32);
            this.dateEdit_ngay.Name = "dateEdit_ngay";
            this.dateEdit_ngay.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dateEdit_ngay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit_ngay.Properties.Mask.EditMask = "dd/MM/yyyy";
            this.dateEdit_ngay.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dateEdit_ngay.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEdit_ngay.Size = new System.Drawing.Size(251, 20);
            this.dateEdit_ngay.TabIndex = 1;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(10, 62);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(48, 13);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Người tạo:";
            // 
            // lookUpEdit_nhanvien
            // 
            this.lookUpEdit_nhanvien.Location = new System.Drawing.Point(91, 58);
            this.lookUpEdit_nhanvien.Name = "lookUpEdit_nhanvien";
            this.lookUpEdit_nhanvien.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_nhanvien.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", 40, "Code")});
            this.lookUpEdit_nhanvien.Properties.DisplayMember = "Code";
            this.lookUpEdit_nhanvien.Properties.NullText = "";
            this.lookUpEdit_nhanvien.Properties.ShowHeader = false;
            this.lookUpEdit_nhanvien.Properties.ValueMember = "id_nguoitao";
            this.lookUpEdit_nhanvien.Size = new System.Drawing.Size(251, 20);
            this.lookUpEdit_nhanvien.TabIndex = 2;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(381, 11);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(41, 13);
            this.labelControl4.TabIndex = 0;
            this.labelControl4.Text = "Mô tả ...:";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(10, 92);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(63, 13);
            this.labelControl5.TabIndex = 0;
            this.labelControl5.Text = "Kho hàng ... :";
            // 
            // lookUpEdit_kho
            // 
            this.lookUpEdit_kho.Location = new System.Drawing.Point(91, 89);
            this.lookUpEdit_kho.Name = "lookUpEdit_kho";
            this.lookUpEdit_kho.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_kho.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ChuoiXauGiaiDoan", "Name")});
            this.lookUpEdit_kho.Properties.DisplayMember = "ChuoiXauGiaiDoan";
            this.lookUpEdit_kho.Properties.NullText = "";
            this.lookUpEdit_kho.Properties.ShowHeader = false;
            this.lookUpEdit_kho.Properties.ValueMember = "id_kho";
            this.lookUpEdit_kho.Size = new System.Drawing.Size(251, 20);
            this.lookUpEdit_kho.TabIndex = 3;
            // 
            // gridControl_dm
            // 
            this.gridControl_dm.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl_dm.EmbeddedNavigator.Buttons.Append.Hint = "Thêm mới (F3)";
            this.gridControl_dm.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl_dm.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl_dm.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl_dm.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridControl_dm.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridControl_dm.EmbeddedNavigator.Buttons.Remove.Hint = "Xóa dòng (F8)";
            this.gridControl_dm.EmbeddedNavigator.TextStringFormat = "{0}/{1}";
            this.gridControl_dm.EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.gridControl_dm_EmbeddedNavigator_ButtonClick);
            this.gridControl_dm.Location = new System.Drawing.Point(5, 54);
            this.gridControl_dm.MainView = this.gridView_dm;
            this.gridControl_dm.Name = "gridControl_dm";
            this.gridControl_dm.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit1,
            this.repositoryItemSpinEdit2,
            this.repositoryItemLookUpEdit_sanpham,
            this.repositoryItemPopupContainerEdit_donvitinh,
            this.repositoryItemGridLookUpEdit_sanpham,
            this.repositoryItemSpinEdit3});
            this.gridControl_dm.Size = new System.Drawing.Size(837, 410);
            this.gridControl_dm.TabIndex = 0;
            this.gridControl_dm.UseEmbeddedNavigator = true;
            this.gridControl_dm.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_dm});
            // 
            // gridView_dm
            // 
            this.gridView_dm.ColumnPanelRowHeight = 30;
            this.gridView_dm.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn_donvitinh,
            this.gridColumn_sanpham,
            this.gridColumn_dongia,
            this.gridColumn_thanhtien,
            this.gridColumn_soluong,
            this.gridColumn_thuevat,
            this.gridColumn_chietkhau});
            this.gridView_dm.GridControl = this.gridControl_dm;
            this.gridView_dm.Name = "gridView_dm";
            this.gridView_dm.OptionsSelection.MultiSelect = true;
            this.gridView_dm.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView_dm.OptionsView.ShowGroupPanel = false;
            this.gridView_dm.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_dm_CellValueChanged);
            // 
            // gridColumn_donvitinh
            // 
            this.gridColumn_donvitinh.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn_donvitinh.AppearanceHeader.Options.UseFont = true;
            this.gridColumn_donvitinh.Caption = "ĐVT";
            this.gridColumn_donvitinh.ColumnEdit = this.repositoryItemPopupContainerEdit_donvitinh;
            this.gridColumn_donvitinh.FieldName = "dvt";
            this.gridColumn_donvitinh.Name = "gridColumn_donvitinh";
            this.gridColumn_donvitinh.Visible = true;
            this.gridColumn_donvitinh.VisibleIndex = 1;
            this.gridColumn_donvitinh.Width = 101;
            // 
            // repositoryItemPopupContainerEdit_donvitinh
            // 
            this.repositoryItemPopupContainerEdit_donvitinh.AutoHeight = false;
            this.repositoryItemPopupContainerEdit_donvitinh.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit_donvitinh.Name = "repositoryItemPopupContainerEdit_donvitinh";
            this.repositoryItemPopupContainerEdit_donvitinh.PopupControl = this.popupContainerControl1;
            this.repositoryItemPopupContainerEdit_donvitinh.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.repositoryItemPopupContainerEdit_donvitinh_QueryPopUp);
            // 
            // popupContainerControl1
            // 
            this.popupContainerControl1.Controls.Add(this.listBoxControl_donvitinh);
            this.popupContainerControl1.Location = new System.Drawing.Point(346, 297);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size(231, 100);
            this.popupContainerControl1.TabIndex = 14;
            // 
            // listBoxControl_donvitinh
            // 
            this.listBoxControl_donvitinh.DisplayMember = "dvt";
            this.listBoxControl_donvitinh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxControl_donvitinh.Location = new System.Drawing.Point(0, 0);
            this.listBoxControl_donvitinh.Name = "listBoxControl_donvitinh";
            this.listBoxControl_donvitinh.Size = new System.Drawing.Size(231, 100);
            this.listBoxControl_donvitinh.TabIndex = 0;
            this.listBoxControl_donvitinh.ValueMember = "id_dvt";
            this.listBoxControl_donvitinh.DoubleClick += new System.EventHandler(this.listBoxControl_donvitinh_DoubleClick);
            this.listBoxControl_donvitinh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBoxControl_donvitinh_KeyDown);
            // 
            // gridColumn_sanpham
            // 
            this.gridColumn_sanpham.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn_sanpham.AppearanceHeader.Options.UseFont = true;
            this.gridColumn_sanpham.Caption = "Sản phẩm";
            this.gridColumn_sanpham.ColumnEdit = this.repositoryItemGridLookUpEdit_sanpham;
            this.gridColumn_sanpham.FieldName = "masp";
            this.gridColumn_sanpham.Name = "gridColumn_sanpham";
            this.gridColumn_sanpham.Visible = true;
            this.gridColumn_sanpham.VisibleIndex = 0;
            this.gridColumn_sanpham.Width = 244;
            // 
            // repositoryItemGridLookUpEdit_sanpham
            // 
            this.repositoryItemGridLookUpEdit_sanpham.AutoHeight = false;
            this.repositoryItemGridLookUpEdit_sanpham.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemGridLookUpEdit_sanpham.DisplayMember = "MaSP";
            this.repositoryItemGridLookUpEdit_sanpham.ImmediatePopup = true;
            this.repositoryItemGridLookUpEdit_sanpham.Name = "repositoryItemGridLookUpEdit_sanpham";
            this.repositoryItemGridLookUpEdit_sanpham.NullText = "";
            this.repositoryItemGridLookUpEdit_sanpham.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.repositoryItemGridLookUpEdit_sanpham.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repositoryItemGridLookUpEdit_sanpham.ValueMember = "masp";
            this.repositoryItemGridLookUpEdit_sanpham.View = this.repositoryItemGridLookUpEdit1View;
            // 
            // repositoryItemGridLookUpEdit1View
            // 
            this.repositoryItemGridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Sản phẩm";
            this.gridColumn1.FieldName = "MaSP";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowFocus = false;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn_dongia
            // 
            this.gridColumn_dongia.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn_dongia.AppearanceHeader.Options.UseFont = true;
            this.gridColumn_dongia.Caption = "Đơn giá (VND)";
            this.gridColumn_dongia.ColumnEdit = this.repositoryItemSpinEdit2;
            this.gridColumn_dongia.FieldName = "dongia";
            this.gridColumn_dongia.Name = "gridColumn_dongia";
            this.gridColumn_dongia.Visible = true;
            this.gridColumn_dongia.VisibleIndex = 3;
            this.gridColumn_dongia.Width = 95;
            // 
            // repositoryItemSpinEdit2
            // 
            this.repositoryItemSpinEdit2.AutoHeight = false;
            this.repositoryItemSpinEdit2.Mask.EditMask = null;
            this.repositoryItemSpinEdit2.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
            // 
            // gridColumn_thanhtien
            // 
            this.gridColumn_thanhtien.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn_thanhtien.AppearanceHeader.Options.UseFont = true;
            this.gridColumn_thanhtien.Caption = "Thành tiền";
            this.gridColumn_thanhtien.ColumnEdit = this.repositoryItemSpinEdit2;
            this.gridColumn_thanhtien.FieldName = "thanhtien";
            this.gridColumn_thanhtien.Name = "gridColumn_thanhtien";
            this.gridColumn_thanhtien.OptionsColumn.AllowEdit = false;
            this.gridColumn_thanhtien.OptionsColumn.AllowFocus = false;
            this.gridColumn_thanhtien.Visible = true;
            this.gridColumn_thanhtien.VisibleIndex = 4;
            this.gridColumn_thanhtien.Width = 115;
            // 
            // gridColumn_soluong
            // 
            this.gridColumn_soluong.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn_soluong.AppearanceHeader.Options.UseFont = true;
            this.gridColumn_soluong.Caption = "Số lượng";
            this.gridColumn_soluong.ColumnEdit = this.repositoryItemSpinEdit3;
            this.gridColumn_soluong.FieldName = "soluong";
            this.gridColumn_soluong.Name = "gridColumn_soluong";
            this.gridColumn_soluong.Visible = true;
            this.gridColumn_soluong.VisibleIndex = 2;
            this.gridColumn_soluong.Width = 85;
            // 
            // repositoryItemSpinEdit3
            // 
            this.repositoryItemSpinEdit3.AutoHeight = false;
            this.repositoryItemSpinEdit3.Mask.EditMask = "n";
            this.repositoryItemSpinEdit3.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEdit3.Name = "repositoryItemSpinEdit3";
            // 
            // gridColumn_thuevat
            // 
            this.gridColumn_thuevat.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn_thuevat.AppearanceHeader.Options.UseFont = true;
            this.gridColumn_thuevat.Caption = "VAT (%)";
            this.gridColumn_thuevat.ColumnEdit = this.repositoryItemSpinEdit1;
            this.gridColumn_thuevat.FieldName = "thuevat";
            this.gridColumn_thuevat.Name = "gridColumn_thuevat";
            this.gridColumn_thuevat.Width = 88;
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Mask.EditMask = "n2";
            this.repositoryItemSpinEdit1.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // gridColumn_chietkhau
            // 
            this.gridColumn_chietkhau.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn_chietkhau.AppearanceHeader.Options.UseFont = true;
            this.gridColumn_chietkhau.Caption = "Chiết khấu (%)";
            this.gridColumn_chietkhau.ColumnEdit = this.repositoryItemSpinEdit1;
            this.gridColumn_chietkhau.FieldName = "chietkhau";
            this.gridColumn_chietkhau.Name = "gridColumn_chietkhau";
            this.gridColumn_chietkhau.Width = 97;
            // 
            // repositoryItemLookUpEdit_sanpham
            // 
            this.repositoryItemLookUpEdit_sanpham.AutoHeight = false;
            this.repositoryItemLookUpEdit_sanpham.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit_sanpham.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("MaSP", "Mã sản phẩm"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("tensp", "Tên sản phẩm")});
            this.repositoryItemLookUpEdit_sanpham.DisplayMember = "tensp";
            this.repositoryItemLookUpEdit_sanpham.Name = "repositoryItemLookUpEdit_sanpham";
            this.repositoryItemLookUpEdit_sanpham.NullText = "";
            this.repositoryItemLookUpEdit_sanpham.ShowHeader = false;
            this.repositoryItemLookUpEdit_sanpham.ValueMember = "masp";
            // 
            // panelControl2
            // 
            this.panelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl2.Controls.Add(this.spinEdit_tienthanhtoan);
            this.panelControl2.Controls.Add(this.spinEdit_tienchietkhau);
            this.panelControl2.Controls.Add(this.labelControl9);
            this.panelControl2.Controls.Add(this.spinEdit_tienvat);
            this.panelControl2.Controls.Add(this.spinEdit_tienhang);
            this.panelControl2.Controls.Add(this.labelControl13);
            this.panelControl2.Controls.Add(this.labelControl12);
            this.panelControl2.Controls.Add(this.labelControl11);
            this.panelControl2.Location = new System.Drawing.Point(5, 515);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(843, 97);
            this.panelControl2.TabIndex = 9;
            // 
            // spinEdit_tienthanhtoan
            // 
            this.spinEdit_tienthanhtoan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinEdit_tienthanhtoan.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_tienthanhtoan.Location = new System.Drawing.Point(669, 71);
            this.spinEdit_tienthanhtoan.Name = "spinEdit_tienthanhtoan";
            this.spinEdit_tienthanhtoan.Properties.Appearance.BackColor = System.Drawing.Color.Snow;
            this.spinEdit_tienthanhtoan.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.spinEdit_tienthanhtoan.Properties.Appearance.Options.UseBackColor = true;
            this.spinEdit_tienthanhtoan.Properties.Appearance.Options.UseFont = true;
            this.spinEdit_tienthanhtoan.Properties.Mask.EditMask = null;
            this.spinEdit_tienthanhtoan.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEdit_tienthanhtoan.Properties.ReadOnly = true;
            this.spinEdit_tienthanhtoan.Size = new System.Drawing.Size(148, 20);
            this.spinEdit_tienthanhtoan.TabIndex = 3;
            // 
            // spinEdit_tienchietkhau
            // 
            this.spinEdit_tienchietkhau.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinEdit_tienchietkhau.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_tienchietkhau.Location = new System.Drawing.Point(669, 49);
            this.spinEdit_tienchietkhau.Name = "spinEdit_tienchietkhau";
            this.spinEdit_tienchietkhau.Properties.Appearance.BackColor = System.Drawing.Color.Snow;
            this.spinEdit_tienchietkhau.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.spinEdit_tienchietkhau.Properties.Appearance.Options.UseBackColor = true;
            this.spinEdit_tienchietkhau.Properties.Appearance.Options.UseFont = true;
            this.spinEdit_tienchietkhau.Properties.Mask.EditMask = null;
            this.spinEdit_tienchietkhau.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEdit_tienchietkhau.Properties.ReadOnly = true;
            this.spinEdit_tienchietkhau.Size = new System.Drawing.Size(148, 20);
            this.spinEdit_tienchietkhau.TabIndex = 2;
            // 
            // labelControl9
            // 
            this.labelControl9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl9.Location = new System.Drawing.Point(553, 73);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(107, 13);
            this.labelControl9.TabIndex = 14;
            this.labelControl9.Text = "Tiền phải thanh toán";
            // 
            // spinEdit_tienvat
            // 
            this.spinEdit_tienvat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinEdit_tienvat.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_tienvat.Location = new System.Drawing.Point(669, 27);
            this.spinEdit_tienvat.Name = "spinEdit_tienvat";
            this.spinEdit_tienvat.Properties.Appearance.BackColor = System.Drawing.Color.Snow;
            this.spinEdit_tienvat.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.spinEdit_tienvat.Properties.Appearance.Options.UseBackColor = true;
            this.spinEdit_tienvat.Properties.Appearance.Options.UseFont = true;
            this.spinEdit_tienvat.Properties.Mask.EditMask = null;
            this.spinEdit_tienvat.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEdit_tienvat.Properties.ReadOnly = true;
            this.spinEdit_tienvat.Size = new System.Drawing.Size(148, 20);
            this.spinEdit_tienvat.TabIndex = 1;
            // 
            // spinEdit_tienhang
            // 
            this.spinEdit_tienhang.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinEdit_tienhang.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_tienhang.Location = new System.Drawing.Point(669, 5);
            this.spinEdit_tienhang.Name = "spinEdit_tienhang";
            this.spinEdit_tienhang.Properties.Appearance.BackColor = System.Drawing.Color.Snow;
            this.spinEdit_tienhang.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.spinEdit_tienhang.Properties.Appearance.Options.UseBackColor = true;
            this.spinEdit_tienhang.Properties.Appearance.Options.UseFont = true;
            this.spinEdit_tienhang.Properties.Mask.EditMask = null;
            this.spinEdit_tienhang.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEdit_tienhang.Properties.ReadOnly = true;
            this.spinEdit_tienhang.Size = new System.Drawing.Size(148, 20);
            this.spinEdit_tienhang.TabIndex = 0;
            // 
            // labelControl13
            // 
            this.labelControl13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl13.Location = new System.Drawing.Point(553, 51);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(102, 13);
            this.labelControl13.TabIndex = 14;
            this.labelControl13.Text = "Tiền chiết khấu (+)";
            // 
            // labelControl12
            // 
            this.labelControl12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl12.Location = new System.Drawing.Point(553, 27);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(103, 13);
            this.labelControl12.TabIndex = 15;
            this.labelControl12.Text = "Tiền trả giá thuế (+)";
            // 
            // labelControl11
            // 
            this.labelControl11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl11.Location = new System.Drawing.Point(553, 5);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(75, 13);
            this.labelControl11.TabIndex = 16;
            this.labelControl11.Text = "Tiền trả giá (+)";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl1.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControl1.Location = new System.Drawing.Point(5, 5);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage_muahang;
            this.xtraTabControl1.Size = new System.Drawing.Size(847, 144);
            this.xtraTabControl1.TabIndex = 10;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage_muahang});
            // 
            // xtraTabPage_muahang
            // 
            this.xtraTabPage_muahang.Controls.Add(this.panelControl3);
            this.xtraTabPage_muahang.Name = "xtraTabPage_muahang";
            this.xtraTabPage_muahang.Size = new System.Drawing.Size(841, 118);
            this.xtraTabPage_muahang.Text = "Nhập kho - Hàng tồn đầu kỳ";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.textEdit_sophieu);
            this.panelControl3.Controls.Add(this.memoEdit_mota);
            this.panelControl3.Controls.Add(this.dateEdit_ngay);
            this.panelControl3.Controls.Add(this.labelControl1);
            this.panelControl3.Controls.Add(this.labelControl4);
            this.panelControl3.Controls.Add(this.lookUpEdit_kho);
            this.panelControl3.Controls.Add(this.labelControl2);
            this.panelControl3.Controls.Add(this.lookUpEdit_nhanvien);
            this.panelControl3.Controls.Add(this.labelControl3);
            this.panelControl3.Controls.Add(this.labelControl5);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(841, 118);
            this.panelControl3.TabIndex = 0;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutControl1.Controls.Add(this.gridControl_dm);
            this.layoutControl1.Controls.Add(this.panelControl_mavach);
            this.layoutControl1.Location = new System.Drawing.Point(3, 148);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(830, 71, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(847, 469);
            this.layoutControl1.TabIndex = 18;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // panelControl_mavach
            // 
            this.panelControl_mavach.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl_mavach.Controls.Add(this.lookUpEdit_mv_dvt);
            this.panelControl_mavach.Controls.Add(this.spinEdit_mv_soluong);
            this.panelControl_mavach.Controls.Add(this.textEdit_mv_tensp);
            this.panelControl_mavach.Controls.Add(this.textEdit_mv_mavach);
            this.panelControl_mavach.Controls.Add(this.labelControl22);
            this.panelControl_mavach.Controls.Add(this.labelControl21);
            this.panelControl_mavach.Controls.Add(this.labelControl20);
            this.panelControl_mavach.Controls.Add(this.labelControl19);
            this.panelControl_mavach.Location = new System.Drawing.Point(2, 2);
            this.panelControl_mavach.Name = "panelControl_mavach";
            this.panelControl_mavach.Size = new System.Drawing.Size(831, 52);
            this.panelControl_mavach.TabIndex = 15;
            // 
            // lookUpEdit_mv_dvt
            // 
            this.lookUpEdit_mv_dvt.Location = new System.Drawing.Point(340, 19);
            this.lookUpEdit_mv_dvt.Name = "lookUpEdit_mv_dvt";
            this.lookUpEdit_mv_dvt.Properties.AutoHeight = false;
            this.lookUpEdit_mv_dvt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_mv_dvt.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("dvt", "Đơn vị tính")});
            this.lookUpEdit_mv_dvt.Properties.DisplayMember = "dvt";
            this.lookUpEdit_mv_dvt.Properties.NullText = "";
            this.lookUpEdit_mv_dvt.Properties.ShowHeader = false;
            this.lookUpEdit_mv_dvt.Properties.ValueMember = "id_dvt";
            this.lookUpEdit_mv_dvt.Size = new System.Drawing.Size(114, 25);
            this.lookUpEdit_mv_dvt.TabIndex = 2;
            this.lookUpEdit_mv_dvt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lookUpEdit_mv_dvt_KeyDown);
            // 
            // spinEdit_mv_soluong
            // 
            this.spinEdit_mv_soluong.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_mv_soluong.Location = new System.Drawing.Point(263, 19);
            this.spinEdit_mv_soluong.Name = "spinEdit_mv_soluong";
            this.spinEdit_mv_soluong.Properties.AutoHeight = false;
            this.spinEdit_mv_soluong.Properties.Mask.EditMask = null;
            this.spinEdit_mv_soluong.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEdit_mv_soluong.Size = new System.Drawing.Size(75, 25);
            this.spinEdit_mv_soluong.TabIndex = 1;
            this.spinEdit_mv_soluong.KeyDown += new System.Windows.Forms.KeyEventHandler(this.spinEdit_mv_soluong_KeyDown);
            // 
            // textEdit_mv_tensp
            // 
            this.textEdit_mv_tensp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textEdit_mv_tensp.Location = new System.Drawing.Point(457, 19);
            this.textEdit_mv_tensp.Name = "textEdit_mv_tensp";
            this.textEdit_mv_tensp.Properties.Appearance.BackColor = System.Drawing.Color.SeaShell;
            this.textEdit_mv_tensp.Properties.Appearance.Options.UseBackColor = true;
            this.textEdit_mv_tensp.Properties.AutoHeight = false;
            this.textEdit_mv_tensp.Properties.ReadOnly = true;
            this.textEdit_mv_tensp.Size = new System.Drawing.Size(350, 25);
            this.textEdit_mv_tensp.TabIndex = 3;
            // 
            // textEdit_mv_mavach
            // 
            this.textEdit_mv_mavach.Location = new System.Drawing.Point(92, 19);
            this.textEdit_mv_mavach.Name = "textEdit_mv_mavach";
            this.textEdit_mv_mavach.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.textEdit_mv_mavach.Properties.Appearance.Options.UseFont = true;
            this.textEdit_mv_mavach.Properties.AutoHeight = false;
            this.textEdit_mv_mavach.Properties.Mask.EditMask = "([0-9A-Za-z\\-\\@\\.\\,\\#&_+=;:<>áàảãạăắằẵẳặâấầẫẩậÁÀẢÃẠĂẮẰẴẲẶÂẤẦẪẨẬéèẻẽẹêếềễểệÉÈẺẼ" +
                "ẸÊẾỀỄỂỆíìỉĩịÍÌỈĨỊóòỏõọôốồỗổộơớờỡởợÓÒỎÕỌÔỐỒỖỔỘƠỚỜỠỞỢúùủũụưứừữửựÚÙỦŨỤƯỨ" +
                "ỪỮỬỰýỳỷỹỵÝỲỶỸỴĐ]*)+";
            this.textEdit_mv_mavach.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.textEdit_mv_mavach.Size = new System.Drawing.Size(168, 25);
            this.textEdit_mv_mavach.TabIndex = 0;
            this.textEdit_mv_mavach.EditValueChanged += new System.EventHandler(this.textEdit_mv_mavach_EditValueChanged);
            this.textEdit_mv_mavach.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEdit_mv_mavach_KeyDown);
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(458, 3);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(47, 13);
            this.labelControl22.TabIndex = 0;
            this.labelControl22.Text = "Sản phẩm";
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(340, 3);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(54, 13);
            this.labelControl21.TabIndex = 0;
            this.labelControl21.Text = "ĐVT";
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(265, 3);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(45, 13);
            this.labelControl20.TabIndex = 0;
            this.labelControl20.Text = "Số lượng";
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(91, 3);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(40, 13);
            this.labelControl19.TabIndex = 0;
            this.labelControl19.Text = "Mã sản ...";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlGroup1.AppearanceGroup.Options.UseFont = true;
            this.layoutControlGroup1.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2,
            this.layoutControlGroup3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(847, 469);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroup2.ExpandButtonVisible = true;
            this.layoutControlGroup2.Expanded = false;
            this.layoutControlGroup2.ExpandOnDoubleClick = true;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Size = new System.Drawing.Size(847, 29);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.panelControl_mavach;
            this.layoutControlItem1.CustomizationFormText = "Nhập nhanh mặt hàng vào phiếu nhập";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(0, 56);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(104, 56);
            this.layoutControlItem1.Name = "Nhập nhanh mặt hàng vào phiếu nhập";
            this.layoutControlItem1.Size = new System.Drawing.Size(835, 56);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "Nhập nhanh mặt hàng vào phiếu nhập";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 29);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup3.Size = new System.Drawing.Size(847, 440);
            this.layoutControlGroup3.Text = "layoutControlGroup3";
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.gridControl_dm;
            this.layoutControlItem2.CustomizationFormText = "Thông tin chi tiết";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "Thông tin chi tiết";
            this.layoutControlItem2.Size = new System.Drawing.Size(841, 414);
            this.layoutControlItem2.Text = "Thông tin chi tiết";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "NhapHang.xlsx";
            // 
            // frm_garrolio_PHIEUNHAPDAUKY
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
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm_garrolio_PHIEUNHAPDAUKY";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nhập kho - Hàng tồn đầu kỳ";
            this.Load += new System.EventHandler(this.frm_hr_DANTOC_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frm_hr_DANTOC_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_sophieu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_mota.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit_import.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_ngay.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_ngay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_nhanvien.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_kho.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_dm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_dm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit_donvitinh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
            this.popupContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl_donvitinh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit_sanpham)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_sanpham)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_tienthanhtoan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_tienchietkhau.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_tienvat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_tienhang.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage_muahang.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_mavach)).EndInit();
            this.panelControl_mavach.ResumeLayout(false);
            this.panelControl_mavach.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_mv_dvt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_mv_soluong.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_mv_tensp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_mv_mavach.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit textEdit_sophieu;
        private DevExpress.XtraEditors.MemoEdit memoEdit_mota;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnThoat;
        private DevExpress.XtraEditors.SimpleButton btnLuu;
        private DevExpress.XtraEditors.SimpleButton btnMoi;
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
        private DevExpress.XtraEditors.SimpleButton btnRef;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit_import;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit3;
    }
}
