/*
 * Shows warehouse stock per product in a banded grid, with each product's total value and average
 * unit cost. On load, loadCombo fills the warehouse and product-type lookups and sets isloadCombo.
 * The refresh button then runs loadData, which calls a stored procedure with the chosen filters.
 * It values each positive quantity against that warehouse's lots, taken in ascending lot id, and
 * writes the results into the returned rows before binding them. Print and Excel export hand the
 * grid to the inherited Print with a header built from server time and the selected warehouse
 * name. Permission flags from frmGlobal enable the buttons and gate each action.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.Utils;

namespace GARROLIO
{
    public class frl_garrolio_HANGTONKHO : frmGlobal
    {
        /// <summary>
        /// Owns barManager1, which is created with it, so Dispose releases the bar components
        /// through this container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_add;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_edi;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_del;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ref;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_prt;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_exc;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.GridControl gridControl_dm;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_dm;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit_tungay;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit_denngay;
        private DevExpress.XtraBars.BarEditItem barEditItem_kho;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_kho;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView_dm;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn5;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraBars.BarEditItem barEditItem_loaisp;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_loaisp;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn12;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn4;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn7;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn8;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;

        /// <summary>
        /// Becomes true only when both lookup tables load without an exception; while false,
        /// loadData clears the grid and binds nothing.
        /// </summary>
        private bool isloadCombo = false;


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, the two lookups (value member is the id, display member the name)
        /// and the grid. The grid's main view is the banded view: gridBand1 holds the descriptive
        /// columns and gridBand2 the quantity, average cost and total value columns. Quantity and
        /// total value carry footer sums.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frl_garrolio_HANGTONKHO));
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            bar2 = new DevExpress.XtraBars.Bar();
            barEditItem_kho = new DevExpress.XtraBars.BarEditItem();
            repositoryItemLookUpEdit_kho = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            barEditItem_loaisp = new DevExpress.XtraBars.BarEditItem();
            repositoryItemLookUpEdit_loaisp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            barButtonItem_add = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem_edi = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem_del = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem_ref = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem_prt = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem_exc = new DevExpress.XtraBars.BarButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            repositoryItemDateEdit_tungay = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            repositoryItemDateEdit_denngay = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            gridControl_dm = new DevExpress.XtraGrid.GridControl();
            bandedGridView_dm = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            bandedGridColumn12 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn7 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn6 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            bandedGridColumn3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            repositoryItemMemoExEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            gridView_dm = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            bandedGridColumn8 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEdit_kho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEdit_loaisp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit_tungay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit_tungay.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit_denngay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit_denngay.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridControl_dm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bandedGridView_dm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemMemoExEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView_dm)).BeginInit();
            SuspendLayout();
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            bar2});
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            barButtonItem_add,
            barButtonItem_del,
            barButtonItem_ref,
            barButtonItem_prt,
            barButtonItem_exc,
            barButtonItem_edi,
            barEditItem_kho,
            barEditItem_loaisp});
            barManager1.MainMenu = bar2;
            barManager1.MaxItemId = 12;
            barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            repositoryItemDateEdit_tungay,
            repositoryItemDateEdit_denngay,
            repositoryItemLookUpEdit_kho,
            repositoryItemLookUpEdit_loaisp});
            // 
            // bar2
            // 
            bar2.BarName = "";
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barEditItem_kho, "", true, true, true, 0, (System.Drawing.Image)null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barEditItem_loaisp, "", true, true, true, 0, (System.Drawing.Image)null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, barButtonItem_add, "", true, true, true, 0, (System.Drawing.Image)null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(barButtonItem_edi),
            new DevExpress.XtraBars.LinkPersistInfo(barButtonItem_del),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, barButtonItem_ref, "", true, true, true, 0, (System.Drawing.Image)null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(barButtonItem_prt, true),
            new DevExpress.XtraBars.LinkPersistInfo(barButtonItem_exc)});
            bar2.OptionsBar.AllowQuickCustomization = false;
            bar2.OptionsBar.DisableCustomization = true;
            bar2.OptionsBar.DrawDragBorder = false;
            bar2.OptionsBar.MultiLine = true;
            bar2.OptionsBar.UseWholeRow = true;
            bar2.Text = "";
            // 
            // barEditItem_kho
            // 
            barEditItem_kho.Caption = "";
            barEditItem_kho.Edit = repositoryItemLookUpEdit_kho;
            barEditItem_kho.Id = 10;
            barEditItem_kho.Name = "barEditItem_kho";
            barEditItem_kho.Width = 100;
            barEditItem_kho.EditValueChanged += new System.EventHandler(barEditItem_doituong_EditValueChanged);
            // 
            // repositoryItemLookUpEdit_kho
            // 
            repositoryItemLookUpEdit_kho.AutoHeight = false;
            repositoryItemLookUpEdit_kho.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            repositoryItemLookUpEdit_kho.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(_.CTR_KHO_NAME, "")});
            repositoryItemLookUpEdit_kho.DisplayMember = _.CTR_KHO_NAME;
            repositoryItemLookUpEdit_kho.Name = "repositoryItemLookUpEdit_kho";
            repositoryItemLookUpEdit_kho.NullText = "";
            repositoryItemLookUpEdit_kho.ShowHeader = false;
            repositoryItemLookUpEdit_kho.ValueMember = _.CTR_KHO_ID;
            // 
            // barEditItem_loaisp
            // 
            barEditItem_loaisp.Caption = "";
            barEditItem_loaisp.Edit = repositoryItemLookUpEdit_loaisp;
            barEditItem_loaisp.Id = 11;
            barEditItem_loaisp.Name = "barEditItem_loaisp";
            barEditItem_loaisp.Width = 120;
            barEditItem_loaisp.EditValueChanged += new System.EventHandler(barEditItem_loaisp_EditValueChanged);
            // 
            // repositoryItemLookUpEdit_loaisp
            // 
            repositoryItemLookUpEdit_loaisp.AutoHeight = false;
            repositoryItemLookUpEdit_loaisp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            repositoryItemLookUpEdit_loaisp.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(_.CTR_LOAISP_NAME, "")});
            repositoryItemLookUpEdit_loaisp.DisplayMember = _.CTR_LOAISP_NAME;
            repositoryItemLookUpEdit_loaisp.Name = "repositoryItemLookUpEdit_loaisp";
            repositoryItemLookUpEdit_loaisp.NullText = "";
            repositoryItemLookUpEdit_loaisp.ShowHeader = false;
            repositoryItemLookUpEdit_loaisp.ValueMember = _.CTR_LOAISP_ID;
            // 
            // barButtonItem_add
            // 
            barButtonItem_add.Caption = "";
            barButtonItem_add.Glyph = GARROLIO.Properties.Resources.addnew;
            barButtonItem_add.Hint = "";
            barButtonItem_add.Id = 0;
            barButtonItem_add.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F3);
            barButtonItem_add.Name = "barButtonItem_add";
            barButtonItem_add.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            barButtonItem_add.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem_add_ItemClick);
            // 
            // barButtonItem_edi
            // 
            barButtonItem_edi.Caption = "";
            barButtonItem_edi.Glyph = GARROLIO.Properties.Resources.edit;
            barButtonItem_edi.Hint = "";
            barButtonItem_edi.Id = 5;
            barButtonItem_edi.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F2);
            barButtonItem_edi.Name = "barButtonItem_edi";
            barButtonItem_edi.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            barButtonItem_edi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem_edi_ItemClick);
            // 
            // barButtonItem_del
            // 
            barButtonItem_del.Caption = "";
            barButtonItem_del.Glyph = (System.Drawing.Image)resources.GetObject("barButtonItem_del.Glyph");
            barButtonItem_del.Hint = "";
            barButtonItem_del.Id = 1;
            barButtonItem_del.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F4);
            barButtonItem_del.Name = "barButtonItem_del";
            barButtonItem_del.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            barButtonItem_del.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem_del_ItemClick);
            // 
            // barButtonItem_ref
            // 
            barButtonItem_ref.Caption = "";
            barButtonItem_ref.Glyph = GARROLIO.Properties.Resources.refresh;
            barButtonItem_ref.Hint = "";
            barButtonItem_ref.Id = 2;
            barButtonItem_ref.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
            barButtonItem_ref.Name = "barButtonItem_ref";
            barButtonItem_ref.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem_ref_ItemClick);
            // 
            // barButtonItem_prt
            // 
            barButtonItem_prt.Caption = "";
            barButtonItem_prt.Glyph = (System.Drawing.Image)resources.GetObject("barButtonItem_prt.Glyph");
            barButtonItem_prt.Hint = "";
            barButtonItem_prt.Id = 3;
            barButtonItem_prt.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P);
            barButtonItem_prt.Name = "barButtonItem_prt";
            barButtonItem_prt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem_prt_ItemClick);
            // 
            // barButtonItem_exc
            // 
            barButtonItem_exc.Caption = "";
            barButtonItem_exc.Glyph = GARROLIO.Properties.Resources.excel;
            barButtonItem_exc.Hint = "";
            barButtonItem_exc.Id = 4;
            barButtonItem_exc.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E);
            barButtonItem_exc.Name = "barButtonItem_exc";
            barButtonItem_exc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem_exc_ItemClick);
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(832, 24);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 466);
            barDockControlBottom.Size = new System.Drawing.Size(832, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            barDockControlLeft.Size = new System.Drawing.Size(0, 442);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(832, 24);
            barDockControlRight.Size = new System.Drawing.Size(0, 442);
            // 
            // repositoryItemDateEdit_tungay
            // 
            repositoryItemDateEdit_tungay.AutoHeight = false;
            repositoryItemDateEdit_tungay.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            repositoryItemDateEdit_tungay.Mask.EditMask = "";
            repositoryItemDateEdit_tungay.Mask.UseMaskAsDisplayFormat = true;
            repositoryItemDateEdit_tungay.Name = "repositoryItemDateEdit_tungay";
            repositoryItemDateEdit_tungay.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // repositoryItemDateEdit_denngay
            // 
            repositoryItemDateEdit_denngay.AutoHeight = false;
            repositoryItemDateEdit_denngay.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            repositoryItemDateEdit_denngay.Mask.EditMask = "";
            repositoryItemDateEdit_denngay.Mask.UseMaskAsDisplayFormat = true;
            repositoryItemDateEdit_denngay.Name = "repositoryItemDateEdit_denngay";
            repositoryItemDateEdit_denngay.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // gridControl_dm
            // 
            gridControl_dm.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl_dm.EmbeddedNavigator.Buttons.Append.Visible = false;
            gridControl_dm.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gridControl_dm.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gridControl_dm.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gridControl_dm.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            gridControl_dm.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            gridControl_dm.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridControl_dm.EmbeddedNavigator.TextStringFormat = "";
            gridControl_dm.Location = new System.Drawing.Point(0, 24);
            gridControl_dm.MainView = bandedGridView_dm;
            gridControl_dm.Name = "gridControl_dm";
            gridControl_dm.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            repositoryItemMemoExEdit1});
            gridControl_dm.Size = new System.Drawing.Size(832, 442);
            gridControl_dm.TabIndex = 7;
            gridControl_dm.UseEmbeddedNavigator = true;
            gridControl_dm.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            bandedGridView_dm,
            gridView_dm});
            gridControl_dm.DoubleClick += new System.EventHandler(gridControl_dm_DoubleClick);
            gridControl_dm.KeyDown += new System.Windows.Forms.KeyEventHandler(gridControl_dm_KeyDown);
            gridControl_dm.MouseDown += new System.Windows.Forms.MouseEventHandler(gridControl_dm_MouseDown);
            // 
            // bandedGridView_dm
            // 
            bandedGridView_dm.Appearance.FooterPanel.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            bandedGridView_dm.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Red;
            bandedGridView_dm.Appearance.FooterPanel.Options.UseFont = true;
            bandedGridView_dm.Appearance.FooterPanel.Options.UseForeColor = true;
            bandedGridView_dm.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            gridBand1,
            gridBand2});
            bandedGridView_dm.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            bandedGridColumn1,
            bandedGridColumn2,
            bandedGridColumn5,
            bandedGridColumn6,
            bandedGridColumn12,
            bandedGridColumn3,
            bandedGridColumn4,
            bandedGridColumn7,
            bandedGridColumn8});
            bandedGridView_dm.GridControl = gridControl_dm;
            bandedGridView_dm.Name = "bandedGridView_dm";
            bandedGridView_dm.OptionsSelection.MultiSelect = true;
            bandedGridView_dm.OptionsView.EnableAppearanceEvenRow = true;
            bandedGridView_dm.OptionsView.ShowAutoFilterRow = true;
            bandedGridView_dm.OptionsView.ShowFooter = true;
            bandedGridView_dm.OptionsView.ShowGroupPanel = false;
            bandedGridView_dm.OptionsView.ShowIndicator = false;
            bandedGridView_dm.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(bandedGridView_dm_CustomDrawCell);
            bandedGridView_dm.EndSorting += new System.EventHandler(bandedGridView_dm_EndSorting);
            // 
            // bandedGridColumn12
            // 
            bandedGridColumn12.AppearanceCell.Options.UseTextOptions = true;
            bandedGridColumn12.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn12.AppearanceHeader.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            bandedGridColumn12.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn12.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn12.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn12.Caption = _.CTR_RECORD_STT;
            bandedGridColumn12.FieldName = _.CTR_RECORD_STT;
            bandedGridColumn12.Name = "bandedGridColumn12";
            bandedGridColumn12.OptionsColumn.AllowEdit = false;
            bandedGridColumn12.OptionsColumn.AllowFocus = false;
            bandedGridColumn12.Visible = true;
            bandedGridColumn12.Width = 32;
            // 
            // bandedGridColumn2
            // 
            bandedGridColumn2.AppearanceHeader.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            bandedGridColumn2.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn2.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            bandedGridColumn2.Caption = "";
            bandedGridColumn2.FieldName = "";
            bandedGridColumn2.Name = "bandedGridColumn2";
            bandedGridColumn2.OptionsColumn.AllowEdit = false;
            bandedGridColumn2.OptionsColumn.AllowFocus = false;
            bandedGridColumn2.Visible = true;
            bandedGridColumn2.Width = 103;
            // 
            // bandedGridColumn1
            // 
            bandedGridColumn1.AppearanceHeader.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            bandedGridColumn1.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn1.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            bandedGridColumn1.Caption = "";
            bandedGridColumn1.FieldName = "";
            bandedGridColumn1.Name = "bandedGridColumn1";
            bandedGridColumn1.OptionsColumn.AllowEdit = false;
            bandedGridColumn1.OptionsColumn.AllowFocus = false;
            bandedGridColumn1.Visible = true;
            bandedGridColumn1.Width = 142;
            // 
            // bandedGridColumn7
            // 
            bandedGridColumn7.AppearanceHeader.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            bandedGridColumn7.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn7.Caption = "";
            bandedGridColumn7.FieldName = "";
            bandedGridColumn7.Name = "bandedGridColumn7";
            bandedGridColumn7.OptionsColumn.AllowEdit = false;
            bandedGridColumn7.OptionsColumn.AllowFocus = false;
            bandedGridColumn7.Visible = true;
            bandedGridColumn7.Width = 112;
            // 
            // bandedGridColumn6
            // 
            bandedGridColumn6.AppearanceHeader.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            bandedGridColumn6.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn6.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn6.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            bandedGridColumn6.Caption = "";
            bandedGridColumn6.FieldName = "";
            bandedGridColumn6.Name = "bandedGridColumn6";
            bandedGridColumn6.OptionsColumn.AllowEdit = false;
            bandedGridColumn6.OptionsColumn.AllowFocus = false;
            bandedGridColumn6.Visible = true;
            bandedGridColumn6.Width = 83;
            // 
            // bandedGridColumn5
            // 
            bandedGridColumn5.AppearanceHeader.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            bandedGridColumn5.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn5.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn5.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            bandedGridColumn5.Caption = "";
            bandedGridColumn5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            bandedGridColumn5.FieldName = _.CTR_SOLIKE;
            bandedGridColumn5.Name = "bandedGridColumn5";
            bandedGridColumn5.OptionsColumn.AllowEdit = false;
            bandedGridColumn5.OptionsColumn.AllowFocus = false;
            bandedGridColumn5.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, _.CTR_SOLIKE, "")});
            bandedGridColumn5.Visible = true;
            bandedGridColumn5.Width = 73;
            // 
            // bandedGridColumn4
            // 
            bandedGridColumn4.AppearanceHeader.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            bandedGridColumn4.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn4.Caption = "";
            bandedGridColumn4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            bandedGridColumn4.FieldName = _.TDNC;
            bandedGridColumn4.Name = "bandedGridColumn4";
            bandedGridColumn4.OptionsColumn.AllowEdit = false;
            bandedGridColumn4.OptionsColumn.AllowFocus = false;
            bandedGridColumn4.Visible = true;
            bandedGridColumn4.Width = 92;
            // 
            // bandedGridColumn3
            // 
            bandedGridColumn3.AppearanceHeader.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            bandedGridColumn3.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn3.Caption = "";
            bandedGridColumn3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            bandedGridColumn3.FieldName = _.TDTT;
            bandedGridColumn3.Name = "bandedGridColumn3";
            bandedGridColumn3.OptionsColumn.AllowEdit = false;
            bandedGridColumn3.OptionsColumn.AllowFocus = false;
            bandedGridColumn3.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum)});
            bandedGridColumn3.Visible = true;
            bandedGridColumn3.Width = 117;
            // 
            // repositoryItemMemoExEdit1
            // 
            repositoryItemMemoExEdit1.AutoHeight = false;
            repositoryItemMemoExEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            repositoryItemMemoExEdit1.Name = "repositoryItemMemoExEdit1";
            // 
            // gridView_dm
            // 
            gridView_dm.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            gridColumn3,
            gridColumn1,
            gridColumn5,
            gridColumn4,
            gridColumn7,
            gridColumn2,
            gridColumn6,
            gridColumn8,
            gridColumn9});
            gridView_dm.GridControl = gridControl_dm;
            gridView_dm.Name = "gridView_dm";
            gridView_dm.OptionsSelection.MultiSelect = true;
            gridView_dm.OptionsView.EnableAppearanceEvenRow = true;
            gridView_dm.OptionsView.ShowAutoFilterRow = true;
            gridView_dm.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn3
            // 
            gridColumn3.Caption = "";
            gridColumn3.FieldName = "";
            gridColumn3.Name = "gridColumn3";
            gridColumn3.OptionsColumn.AllowEdit = false;
            gridColumn3.OptionsColumn.AllowFocus = false;
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 1;
            gridColumn3.Width = 139;
            // 
            // gridColumn1
            // 
            gridColumn1.Caption = "";
            gridColumn1.FieldName = "";
            gridColumn1.Name = "gridColumn1";
            gridColumn1.OptionsColumn.AllowEdit = false;
            gridColumn1.OptionsColumn.AllowFocus = false;
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            gridColumn1.Width = 118;
            // 
            // gridColumn5
            // 
            gridColumn5.Caption = "";
            gridColumn5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridColumn5.FieldName = "";
            gridColumn5.Name = "gridColumn5";
            gridColumn5.OptionsColumn.AllowEdit = false;
            gridColumn5.OptionsColumn.AllowFocus = false;
            gridColumn5.Visible = true;
            gridColumn5.VisibleIndex = 2;
            gridColumn5.Width = 143;
            // 
            // gridColumn4
            // 
            gridColumn4.Caption = "";
            gridColumn4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridColumn4.FieldName = "";
            gridColumn4.Name = "gridColumn4";
            gridColumn4.OptionsColumn.AllowEdit = false;
            gridColumn4.OptionsColumn.AllowFocus = false;
            gridColumn4.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "", "")});
            gridColumn4.Visible = true;
            gridColumn4.VisibleIndex = 6;
            gridColumn4.Width = 98;
            // 
            // gridColumn7
            // 
            gridColumn7.Caption = "";
            gridColumn7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridColumn7.FieldName = "";
            gridColumn7.Name = "gridColumn7";
            gridColumn7.OptionsColumn.AllowEdit = false;
            gridColumn7.OptionsColumn.AllowFocus = false;
            gridColumn7.Visible = true;
            gridColumn7.VisibleIndex = 3;
            gridColumn7.Width = 148;
            // 
            // gridColumn2
            // 
            gridColumn2.Caption = "";
            gridColumn2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridColumn2.FieldName = "";
            gridColumn2.Name = "gridColumn2";
            gridColumn2.OptionsColumn.AllowEdit = false;
            gridColumn2.OptionsColumn.AllowFocus = false;
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 4;
            gridColumn2.Width = 253;
            // 
            // gridColumn6
            // 
            gridColumn6.Caption = "";
            gridColumn6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridColumn6.FieldName = "";
            gridColumn6.Name = "gridColumn6";
            gridColumn6.Visible = true;
            gridColumn6.VisibleIndex = 5;
            // 
            // gridColumn8
            // 
            gridColumn8.Caption = "";
            gridColumn8.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridColumn8.FieldName = "";
            gridColumn8.Name = "gridColumn8";
            gridColumn8.Visible = true;
            gridColumn8.VisibleIndex = 7;
            // 
            // gridColumn9
            // 
            gridColumn9.Caption = "";
            gridColumn9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridColumn9.FieldName = "";
            gridColumn9.Name = "gridColumn9";
            gridColumn9.Visible = true;
            gridColumn9.VisibleIndex = 8;
            // 
            // bandedGridColumn8
            // 
            bandedGridColumn8.AppearanceHeader.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            bandedGridColumn8.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn8.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn8.Caption = "";
            bandedGridColumn8.FieldName = "";
            bandedGridColumn8.Name = "bandedGridColumn8";
            bandedGridColumn8.OptionsColumn.AllowEdit = false;
            bandedGridColumn8.OptionsColumn.AllowFocus = false;
            bandedGridColumn8.Visible = true;
            bandedGridColumn8.Width = 76;
            // 
            // gridBand1
            // 
            gridBand1.AppearanceHeader.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            gridBand1.AppearanceHeader.Options.UseFont = true;
            gridBand1.AppearanceHeader.Options.UseTextOptions = true;
            gridBand1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridBand1.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            gridBand1.Caption = "";
            gridBand1.Columns.Add(bandedGridColumn12);
            gridBand1.Columns.Add(bandedGridColumn2);
            gridBand1.Columns.Add(bandedGridColumn1);
            gridBand1.Columns.Add(bandedGridColumn7);
            gridBand1.Columns.Add(bandedGridColumn6);
            gridBand1.Columns.Add(bandedGridColumn8);
            gridBand1.Name = "gridBand1";
            gridBand1.RowCount = 2;
            gridBand1.Width = 548;
            // 
            // gridBand2
            // 
            gridBand2.AppearanceHeader.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            gridBand2.AppearanceHeader.Options.UseFont = true;
            gridBand2.AppearanceHeader.Options.UseTextOptions = true;
            gridBand2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridBand2.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            gridBand2.Caption = "";
            gridBand2.Columns.Add(bandedGridColumn5);
            gridBand2.Columns.Add(bandedGridColumn4);
            gridBand2.Columns.Add(bandedGridColumn3);
            gridBand2.Name = "gridBand2";
            gridBand2.Width = 282;
            // 
            // frl_garrolio_HANGTONKHO
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(832, 466);
            Controls.Add(gridControl_dm);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "frl_garrolio_HANGTONKHO";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "frl_garrolio_HANGTONKHO";
            Load += new System.EventHandler(frl_hrm_NHANVIEN_DIACHI_Load);
            ((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEdit_kho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEdit_loaisp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit_tungay.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit_tungay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit_denngay.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit_denngay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridControl_dm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bandedGridView_dm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemMemoExEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView_dm)).EndInit();
            ResumeLayout(false);
        }


        /// <summary>
        /// The designer sets only numeric format types, so the format strings from globalSetting
        /// are applied here, after InitializeComponent. Quantity uses one setting and both money
        /// columns use the other. If sothapphanSL were "n2", the quantity footer would read
        /// "{0:n2}".
        /// </summary>
        public frl_garrolio_HANGTONKHO()
        {
            InitializeComponent();
            bandedGridColumn5.DisplayFormat.FormatString = globalSetting.sothapphanSL;
            bandedGridColumn5.SummaryItem.DisplayFormat = "{0:" + globalSetting.sothapphanSL + "}";
            bandedGridColumn3.DisplayFormat.FormatString = globalSetting.sothapphanST;
            bandedGridColumn3.SummaryItem.DisplayFormat = "{0:" + globalSetting.sothapphanST + "}";
            bandedGridColumn4.DisplayFormat.FormatString = globalSetting.sothapphanST;
        }


        #region Initialization

        /// <summary>
        /// Fills the lookups before the buttons are enabled, so isloadCombo is already decided when
        /// refresh can first be pressed. The Excel button shares the print permission.
        /// </summary>
        private void frl_hrm_NHANVIEN_DIACHI_Load(object sender, EventArgs e)
        {
            loadCombo();
            barButtonItem_add.Enabled = _is_add;
            barButtonItem_edi.Enabled = _is_edit;
            barButtonItem_del.Enabled = _is_delete;
            barButtonItem_ref.Enabled = _is_view;
            barButtonItem_prt.Enabled = _is_print;
            barButtonItem_exc.Enabled = _is_print;
        }

        /// <summary>
        /// Any previous wait dialog is disposed before a new one is shown. On a failed query the
        /// error is logged, isloadCombo stays false, and the dialog is still disposed after the
        /// catch.
        /// </summary>
        private void loadCombo()
        {
            if (wd != null) wd.Dispose();
            wd = new DevExpress.Utils.WaitDialogForm("", "Vui lòng chờ trong giây lát...");
            TopMost = false;
            try
            {
                //load danh sách các kho
                DataTable dtkho = db.getDataTable(@"SELECT CTR_KHO_ID,CTR_KHO_NAME FROM CATEGORY_KHO ORDER BY CTR_KHO_CODE");
                // A blank row with id 0 is inserted at the top as the "no filter" choice; loadData
                // treats "0" as all warehouses or all product types.
                DataRow newKho = dtkho.NewRow();
                newKho[_.CTR_KHO_ID] = (int)0;
                newKho[_.CTR_KHO_NAME] = "";
                dtkho.Rows.InsertAt(newKho, 0);
                repositoryItemLookUpEdit_kho.DataSource = dtkho;

                //load loại sản phẩm
                DataTable dtloaisp = db.getDataTable(@"SELECT CTR_LOAISP_ID,CTR_LOAISP_NAME FROM CATEGORY_LOAISANPHAM ORDER BY CTR_LOAISP_CODE");
                DataRow newLoaiSP = dtloaisp.NewRow();
                newLoaiSP[_.CTR_LOAISP_ID] = (int)0;
                newLoaiSP[_.CTR_LOAISP_NAME] = "";
                dtloaisp.Rows.InsertAt(newLoaiSP, 0);
                repositoryItemLookUpEdit_loaisp.DataSource = dtloaisp;

                isloadCombo = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }

            if (wd != null) wd.Dispose();
        }

        #endregion


        #region Load data
        /// <summary>
        /// Turns a lookup value into whole-number text through long.TryParse, or "" when it does
        /// not parse. A null value becomes "", 7 becomes "7", and " 12" becomes "12" because
        /// surrounding spaces are allowed. Only digits and an optional sign can reach the SQL built
        /// from it.
        /// </summary>
        private static string sqlId(object value)
        {
            long id;
            return long.TryParse("" + value, out id) ? id.ToString() : "";
        }

        /// <summary>
        /// Without view permission nothing happens. Otherwise the grid is cleared before the
        /// isloadCombo check, so a failed lookup load leaves an empty grid. Any exception is logged
        /// and leaves the grid empty, and the wait dialog is disposed on every path past the first
        /// check.
        /// </summary>
        private void loadData()
        {
            if (!_is_view) return;
            try
            {
                gridControl_dm.DataSource = null;
                if (!isloadCombo) return;
                if (wd != null) wd.Dispose();
                wd = new DevExpress.Utils.WaitDialogForm("", "Vui lòng chờ trong giây lát...");
                TopMost = false;
                string kho = sqlId(barEditItem_kho.EditValue);
                string loaisp = sqlId(barEditItem_loaisp.EditValue);
                // A warehouse filter is added only when kho is neither "" nor "0". "0" is the
                // blank row that loadCombo puts first, so it means all warehouses. The
                // product-type filter also skips "-1". The list arguments are quoted.
                string 
                    sql = "EXEC SpTaoBangHangTrenSL "+
                        "'"+((kho != "" && kho != "0") ? "," + kho : "") +"'"+
                        ",''"+
                        ",'" + ((kho != "" && kho != "0") ? "," + kho : "") + "'" +
                        ",'1'" + 
                        ",'" + ((kho != "" && kho != "0") ? "," + kho : "") + "'" +
                        ",'1'" + 
                        ",'" +  ((loaisp != "" && loaisp != "0" && loaisp != "-1") ? "," + loaisp : "") + "'" +
                        ", 0";
                // The result must contain CTR_PRODUCT_CODE, CTR_SOLIKE, TDTT, TDNC and
                // CTR_RECORD_STT, because the loops below read or write them.
                DataTable dt = db.getDataTable(sql);
                // Sums lot quantities per product, lot and buy price, applying the same warehouse
                // filter as the procedure call. One lot bought at two prices therefore yields two
                // rows.
                DataTable dtsolo = db.getDataTable("SELECT CTR_PRODUCT_CODE, CTR_LOHANG_ID, SUM(CTR_SOLO_QUANTITY) AS CTR_SOLIKE, REF_PRICE_BUY as CTR_SOLO_PRICE "
                    + " FROM CATEGORY_SOLO_INWAREHOUSE "
                    // The lots are those of the chosen warehouse.
                    + ((kho != "" && kho != "0") ? " WHERE CTR_KHO_ID = " + kho : "")
                    + " GROUP BY CTR_PRODUCT_CODE,CTR_LOHANG_ID,REF_PRICE_BUY");
                // Values each product's quantity by using up its lots in ascending lot id until
                // the quantity is covered. Example: quantity 15 with lots (10 at 2) and (8 at 3)
                // takes 10×2=20 and leaves 5, then takes 5×3=15, so TDTT is 35 and TDNC is
                // 35/15≈2.33. If the lots hold less than the quantity, the uncovered rest adds
                // nothing to TDTT, but the average still divides by the full quantity.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A DBNull quantity makes Convert.ToDecimal throw, which ends the whole load
                    // through the catch.
                    decimal tdsl = Convert.ToDecimal(dt.Rows[i][_.CTR_SOLIKE]);
                    // Rows with zero or negative quantity keep whatever TDTT and TDNC the
                    // procedure returned.
                    if (tdsl <= 0) continue;
                    decimal tdtt = 0;
                    decimal w = tdsl;
                    // The ascending lot-id sort fixes the order in which lots are used up.
                    DataRow[] rs = dtsolo.Select("" + _.CTR_PRODUCT_CODE + "='" + dt.Rows[i][_.CTR_PRODUCT_CODE] + "'", "CTR_LOHANG_ID asc");
                    foreach (DataRow r in rs)
                    {
                        if (w <= 0) break;
                        decimal cd = Convert.ToDecimal(r[_.CTR_SOLIKE]);
                        if (w <= cd)
                        {
                            tdtt += Convert.ToDecimal(r[_.CTR_SOLO_PRICE]) * w;
                            w = 0;
                        }
                        else if (w > cd)
                        {
                            tdtt += Convert.ToDecimal(r[_.CTR_SOLO_PRICE]) * cd;
                            w -= cd;
                        }
                    }
                    dt.Rows[i][_.TDTT] = tdtt;
                    dt.Rows[i][_.TDNC] = tdsl != 0 ? tdtt / tdsl : 0;
                }
                // Numbers rows 1..n in the procedure's row order; bandedGridView_dm_EndSorting
                // renumbers them after the user sorts.
                for (int i = 0; i < dt.Rows.Count; i++) dt.Rows[i][_.CTR_RECORD_STT] = i + 1;
                gridControl_dm.DataSource = dt;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            if (wd != null) wd.Dispose();
        }

        #endregion



        #region Event Control

        private void barEditItem_tungay_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void barEditItem_loaisp_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void barEditItem_denngay_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void barEditItem_doituong_EditValueChanged(object sender, EventArgs e)
        {
        }

        #endregion

        
        #region Main button event

        private void addnew()
        {
            if (!_is_add) return;
        }

        private void edit()
        {
            if (!_is_edit) return;
        }

        private void delete()
        {
            if (!_is_delete) return;
        }

        private void barButtonItem_add_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            addnew();
        }

        private void barButtonItem_edi_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            edit();
        }

        private void barButtonItem_del_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            delete();
        }

        private void barButtonItem_ref_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            loadData();
        }

        /// <summary>
        /// Runs only with print permission and at least one row. The header fields are joined with
        /// '#' and passed to Print. The title is the selected warehouse name, and stays null when
        /// the blank "all" row or nothing is selected.
        /// </summary>
        private void barButtonItem_prt_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (bandedGridView_dm.RowCount > 0)
            {
                DateTime date_now = db.GetServerDateTime();
                String infor = "Ngày in: " + date_now.ToString("dd/MM/yyyy") +  "#" +
                    "Giờ in: " + date_now.ToString("hh:mm:ss") +  "#" +
                    "Loại tiền: " + "VND" +  "#" +
                    "Based on:" + "Tức BP kế toán" +  "#" +
                    "By: " + "Phần mềm SMARTBIZ by Contoso";
                String title = null;
                if("" + repositoryItemLookUpEdit_kho.GetDisplayValueByKeyValue(barEditItem_kho.EditValue) != "")
                title = "" + repositoryItemLookUpEdit_kho.GetDisplayValueByKeyValue(barEditItem_kho.EditValue);
                Print(gridControl_dm, "b_„p_n_mua", infor, title, 1, false, false);
            }
        }

        /// <summary>
        /// Same header and title as printing. The only difference is the sixth Print argument, true
        /// here, which the Excel button uses.
        /// </summary>
        private void barButtonItem_exc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!_is_print) return;
            if (bandedGridView_dm.RowCount > 0)
            {
                DateTime date_now = db.GetServerDateTime();
                String infor = "Ngày in: " + date_now.ToString("dd/MM/yyyy") +  "#" +
                    "Giờ in: " + date_now.ToString("hh:mm:ss") +  "#" +
                    "Loại tiền: " + "VND" +  "#" +
                    "Based on:" + "Tức BP kế toán" +  "#" +
                    "By: " + "Phần mềm SMARTBIZ by Contoso";
                String title = null;
                if("" + repositoryItemLookUpEdit_kho.GetDisplayValueByKeyValue(barEditItem_kho.EditValue) != "")
                title = "" + repositoryItemLookUpEdit_kho.GetDisplayValueByKeyValue(barEditItem_kho.EditValue);
                Print(gridControl_dm, "b_„p_n_mua", infor, title, 1, true, false);
            }
        }

        #endregion
        
        #region Event
        /// <summary>
        /// Set on mouse down and read by the double-click handler, which calls edit only when the
        /// press landed inside a row.
        /// </summary>
        DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = null; 
        private void gridControl_dm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            hitInfo = gridView_dm.CalcHitInfo(e.Location);
        }

        private void gridControl_dm_DoubleClick(object sender, EventArgs e)
        {
            if (hitInfo != null && hitInfo.InRow) edit();
        }

        private void child_DataChange(object sender, EventArgs e)
        {
        }

        private void gridControl_dm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return) edit();
        }
        #endregion

        /// <summary>
        /// After each sort, writes 1..RowCount into the record-number cells so the numbering
        /// follows the new order.
        /// </summary>
        private void bandedGridView_dm_EndSorting(object sender, EventArgs e)
        {
            for (int i = 0; i < bandedGridView_dm.RowCount; i++) bandedGridView_dm.SetRowCellValue(i, _.CTR_RECORD_STT, (i + 1));
        }

        private void bandedGridView_dm_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
        }
    }
}
