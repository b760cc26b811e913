using DataAccess;
using DevExpress.XtraBars;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraNavBar;
using System;
using GARROLIO.Properties;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTab;
namespace GARROLIO
{
    public partial class frmSetting : frmGlobal
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetting));
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.tab_1_pictureEdit_LOGO = new DevExpress.XtraEditors.PictureEdit();
            this.tab_1_textEdit_WEBSITE = new DevExpress.XtraEditors.TextEdit();
            this.tab_1_textEdit_EMAIL = new DevExpress.XtraEditors.TextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.tab_1_textEdit_DIENTHOAI = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.tab_1_textEdit_DIACHI = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.tab_1_textEdit_MST = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.tab_1_memoEdit_TEN = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.xtraScrollableControl2 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl16 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl15 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl14 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl13 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl12 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl11 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl9 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl54 = new DevExpress.XtraEditors.LabelControl();
            this.tab_2_checkEdit_intructiep = new DevExpress.XtraEditors.CheckEdit();
            this.tab_2_spinEdit_lamtron = new DevExpress.XtraEditors.SpinEdit();
            this.tab_2_checkEdit_nhapngayphieu = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.tab_2_checkEdit_viewall = new DevExpress.XtraEditors.CheckEdit();
            this.tab_2_spinEdit_thapphan = new DevExpress.XtraEditors.SpinEdit();
            this.tab_2_checkEdit_canhbaosoluong = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.tab_2_checkEdit_choChuyenkho = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.tab_2_checkEdit_MV = new DevExpress.XtraEditors.CheckEdit();
            this.tab_2_spinEdit_soluong = new DevExpress.XtraEditors.SpinEdit();
            this.tab_2_checkEdit_VATsauCK = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl37 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tab_2_checkEdit_cotMH = new DevExpress.XtraEditors.CheckEdit();
            this.tab_2_spinEdit_ngaysua = new DevExpress.XtraEditors.SpinEdit();
            this.tab_2_checkEdit_cotNocu = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.tab_2_checkEdit_cotCK = new DevExpress.XtraEditors.CheckEdit();
            this.tab_2_spinEdit_loaithanhtoan = new DevExpress.XtraEditors.SpinEdit();
            this.tab_2_spinEdit_formmacdinh = new DevExpress.XtraEditors.SpinEdit();
            this.tab_2_spinEdit_kieuphieu = new DevExpress.XtraEditors.SpinEdit();
            this.tab_2_checkEdit_CK = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.tab_2_checkEdit_VAT = new DevExpress.XtraEditors.CheckEdit();
            this.tab_2_spinEdit_kieuloinhuan = new DevExpress.XtraEditors.SpinEdit();
            this.tab_2_spinEdit_xemtonkho = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl35 = new DevExpress.XtraEditors.LabelControl();
            this.tab_2_spinEdit_xemgiacu = new DevExpress.XtraEditors.SpinEdit();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl10 = new DevExpress.XtraEditors.PanelControl();
            this.checkEdit_tab3_noNcc = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_tab3_noKH = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_tab3_hethang = new DevExpress.XtraEditors.CheckEdit();
            this.spinEdit_tab3_noNhacc = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_tab3_noKH = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_tab3_hethang = new DevExpress.XtraEditors.SpinEdit();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.tab_4_memoEdit_TEN = new DevExpress.XtraEditors.MemoEdit();
            this.tab_4_textEdit_QD_NK_7 = new DevExpress.XtraEditors.TextEdit();
            this.tab_4_textEdit_QD_NK_6 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.tab_4_textEdit_QD_NK_3 = new DevExpress.XtraEditors.TextEdit();
            this.tab_4_pictureEdit_header = new DevExpress.XtraEditors.PictureEdit();
            this.tab_4_textEdit_QD_NK_5 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.tab_4_textEdit_QD_NK_2 = new DevExpress.XtraEditors.TextEdit();
            this.tab_4_pictureEdit_footer = new DevExpress.XtraEditors.PictureEdit();
            this.tab_4_textEdit_QD_NK_4 = new DevExpress.XtraEditors.TextEdit();
            this.tab_4_textEdit_QD_CD_7 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.tab_4_textEdit_QD_CD_6 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.tab_4_textEdit_QD_NK_1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.tab_4_textEdit_QD_CD_5 = new DevExpress.XtraEditors.TextEdit();
            this.tab_4_textEdit_QD_CD_3 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl34 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.tab_4_textEdit_QD_CD_2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.tab_4_textEdit_QD_CD_4 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.tab_4_textEdit_QD_CD_1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.tab_4_textEdit_NOIKY = new DevExpress.XtraEditors.TextEdit();
            this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.btnThoat = new DevExpress.XtraEditors.SimpleButton();
            this.btnLuuThoat = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tab_1_pictureEdit_LOGO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_1_textEdit_WEBSITE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_1_textEdit_EMAIL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_1_textEdit_DIENTHOAI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_1_textEdit_DIACHI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_1_textEdit_MST.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_1_memoEdit_TEN.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.xtraScrollableControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_intructiep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_lamtron.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_nhapngayphieu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_viewall.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_thapphan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_canhbaosoluong.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_choChuyenkho.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_MV.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_soluong.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_VATsauCK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_cotMH.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_ngaysua.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_cotNocu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_cotCK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_loaithanhtoan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_formmacdinh.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_kieuphieu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_CK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_VAT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_kieuloinhuan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_xemtonkho.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_xemgiacu.Properties)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).BeginInit();
            this.panelControl10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_tab3_noNcc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_tab3_noKH.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_tab3_hethang.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_tab3_noNhacc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_tab3_noKH.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_tab3_hethang.Properties)).BeginInit();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_memoEdit_TEN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_NK_7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_NK_6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_NK_3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_pictureEdit_header.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_NK_5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_NK_2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_pictureEdit_footer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_NK_4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_CD_7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_CD_6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_NK_1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_CD_5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_CD_3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_CD_2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_CD_4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_CD_1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_NOIKY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.xtraTabControl1.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
            this.xtraTabControl1.Location = new System.Drawing.Point(12, 4);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(594, 413);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.panelControl1);
            this.xtraTabPage1.Image = ((System.Drawing.Image)(resources.GetObject("xtraTabPage1.Image")));
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(454, 407);
            this.xtraTabPage1.Text = "Thông tin công ty";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.tab_1_pictureEdit_LOGO);
            this.panelControl1.Controls.Add(this.tab_1_textEdit_WEBSITE);
            this.panelControl1.Controls.Add(this.tab_1_textEdit_EMAIL);
            this.panelControl1.Controls.Add(this.labelControl15);
            this.panelControl1.Controls.Add(this.labelControl14);
            this.panelControl1.Controls.Add(this.tab_1_textEdit_DIENTHOAI);
            this.panelControl1.Controls.Add(this.labelControl13);
            this.panelControl1.Controls.Add(this.tab_1_textEdit_DIACHI);
            this.panelControl1.Controls.Add(this.labelControl12);
            this.panelControl1.Controls.Add(this.tab_1_textEdit_MST);
            this.panelControl1.Controls.Add(this.labelControl11);
            this.panelControl1.Controls.Add(this.tab_1_memoEdit_TEN);
            this.panelControl1.Controls.Add(this.labelControl10);
            this.panelControl1.Controls.Add(this.labelControl9);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(454, 407);
            this.panelControl1.TabIndex = 0;
            // 
            // tab_1_pictureEdit_LOGO
            // 
            this.tab_1_pictureEdit_LOGO.Location = new System.Drawing.Point(88, 242);
            this.tab_1_pictureEdit_LOGO.Name = "tab_1_pictureEdit_LOGO";
            this.tab_1_pictureEdit_LOGO.Properties.NullText = "{no image}";
            this.tab_1_pictureEdit_LOGO.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.tab_1_pictureEdit_LOGO.Size = new System.Drawing.Size(347, 140);
            this.tab_1_pictureEdit_LOGO.TabIndex = 6;
            // 
            // tab_1_textEdit_WEBSITE
            // 
            this.tab_1_textEdit_WEBSITE.Location = new System.Drawing.Point(88, 209);
            this.tab_1_textEdit_WEBSITE.Name = "tab_1_textEdit_WEBSITE";
            this.tab_1_textEdit_WEBSITE.Size = new System.Drawing.Size(347, 20);
            this.tab_1_textEdit_WEBSITE.TabIndex = 5;
            // 
            // tab_1_textEdit_EMAIL
            // 
            this.tab_1_textEdit_EMAIL.Location = new System.Drawing.Point(88, 178);
            this.tab_1_textEdit_EMAIL.Name = "tab_1_textEdit_EMAIL";
            this.tab_1_textEdit_EMAIL.Size = new System.Drawing.Size(347, 20);
            this.tab_1_textEdit_EMAIL.TabIndex = 4;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(24, 242);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(23, 13);
            this.labelControl15.TabIndex = 0;
            this.labelControl15.Text = "Logo :";
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(24, 215);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(39, 13);
            this.labelControl14.TabIndex = 0;
            this.labelControl14.Text = "Website :";
            // 
            // tab_1_textEdit_DIENTHOAI
            // 
            this.tab_1_textEdit_DIENTHOAI.Location = new System.Drawing.Point(88, 149);
            this.tab_1_textEdit_DIENTHOAI.Name = "tab_1_textEdit_DIENTHOAI";
            this.tab_1_textEdit_DIENTHOAI.Size = new System.Drawing.Size(347, 20);
            this.tab_1_textEdit_DIENTHOAI.TabIndex = 3;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(24, 184);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(24, 13);
            this.labelControl13.TabIndex = 0;
            this.labelControl13.Text = "Email :";
            // 
            // tab_1_textEdit_DIACHI
            // 
            this.tab_1_textEdit_DIACHI.Location = new System.Drawing.Point(88, 120);
            this.tab_1_textEdit_DIACHI.Name = "tab_1_textEdit_DIACHI";
            this.tab_1_textEdit_DIACHI.Size = new System.Drawing.Size(347, 20);
            this.tab_1_textEdit_DIACHI.TabIndex = 2;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(24, 155);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(51, 13);
            this.labelControl12.TabIndex = 0;
            this.labelControl12.Text = "Điện thoại :";
            // 
            // tab_1_textEdit_MST
            // 
            this.tab_1_textEdit_MST.Location = new System.Drawing.Point(88, 91);
            this.tab_1_textEdit_MST.Name = "tab_1_textEdit_MST";
            this.tab_1_textEdit_MST.Size = new System.Drawing.Size(347, 20);
            this.tab_1_textEdit_MST.TabIndex = 1;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(24, 126);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(34, 13);
            this.labelControl11.TabIndex = 0;
            this.labelControl11.Text = "Địa chi :";
            // 
            // tab_1_memoEdit_TEN
            // 
            this.tab_1_memoEdit_TEN.Location = new System.Drawing.Point(88, 24);
            this.tab_1_memoEdit_TEN.Name = "tab_1_memoEdit_TEN";
            this.tab_1_memoEdit_TEN.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tab_1_memoEdit_TEN.Size = new System.Drawing.Size(347, 55);
            this.tab_1_memoEdit_TEN.TabIndex = 0;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(24, 97);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(56, 13);
            this.labelControl10.TabIndex = 0;
            this.labelControl10.Text = "Mã số thuế :";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(24, 24);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(52, 13);
            this.labelControl9.TabIndex = 0;
            this.labelControl9.Text = "Tên công ty :";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.panelControl2);
            this.xtraTabPage2.Image = ((System.Drawing.Image)(resources.GetObject("xtraTabPage2.Image")));
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(454, 407);
            this.xtraTabPage2.Text = "Thiết lập";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.xtraScrollableControl2);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(454, 407);
            this.panelControl2.TabIndex = 1;
            // 
            // xtraScrollableControl2
            // 
            this.xtraScrollableControl2.Controls.Add(this.panelControl7);
            this.xtraScrollableControl2.Controls.Add(this.panelControl16);
            this.xtraScrollableControl2.Controls.Add(this.panelControl15);
            this.xtraScrollableControl2.Controls.Add(this.panelControl14);
            this.xtraScrollableControl2.Controls.Add(this.panelControl13);
            this.xtraScrollableControl2.Controls.Add(this.panelControl12);
            this.xtraScrollableControl2.Controls.Add(this.panelControl11);
            this.xtraScrollableControl2.Controls.Add(this.panelControl9);
            this.xtraScrollableControl2.Controls.Add(this.panelControl8);
            this.xtraScrollableControl2.Controls.Add(this.panelControl3);
            this.xtraScrollableControl2.Controls.Add(this.labelControl54);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_checkEdit_intructiep);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_spinEdit_lamtron);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_checkEdit_nhapngayphieu);
            this.xtraScrollableControl2.Controls.Add(this.labelControl4);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_checkEdit_viewall);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_spinEdit_thapphan);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_checkEdit_canhbaosoluong);
            this.xtraScrollableControl2.Controls.Add(this.labelControl5);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_checkEdit_choChuyenkho);
            this.xtraScrollableControl2.Controls.Add(this.labelControl8);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_checkEdit_MV);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_spinEdit_soluong);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_checkEdit_VATsauCK);
            this.xtraScrollableControl2.Controls.Add(this.labelControl37);
            this.xtraScrollableControl2.Controls.Add(this.labelControl36);
            this.xtraScrollableControl2.Controls.Add(this.labelControl1);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_checkEdit_cotMH);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_spinEdit_ngaysua);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_checkEdit_cotNocu);
            this.xtraScrollableControl2.Controls.Add(this.labelControl6);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_checkEdit_cotCK);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_spinEdit_loaithanhtoan);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_spinEdit_formmacdinh);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_spinEdit_kieuphieu);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_checkEdit_CK);
            this.xtraScrollableControl2.Controls.Add(this.labelControl7);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_checkEdit_VAT);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_spinEdit_kieuloinhuan);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_spinEdit_xemtonkho);
            this.xtraScrollableControl2.Controls.Add(this.labelControl28);
            this.xtraScrollableControl2.Controls.Add(this.labelControl35);
            this.xtraScrollableControl2.Controls.Add(this.tab_2_spinEdit_xemgiacu);
            this.xtraScrollableControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl2.Location = new System.Drawing.Point(2, 2);
            this.xtraScrollableControl2.Name = "xtraScrollableControl2";
            this.xtraScrollableControl2.Size = new System.Drawing.Size(450, 403);
            this.xtraScrollableControl2.TabIndex = 12;
            // 
            // panelControl7
            // 
            this.panelControl7.Location = new System.Drawing.Point(29, 301);
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Size = new System.Drawing.Size(390, 2);
            this.panelControl7.TabIndex = 12;
            // 
            // panelControl16
            // 
            this.panelControl16.Location = new System.Drawing.Point(29, 42);
            this.panelControl16.Name = "panelControl16";
            this.panelControl16.Size = new System.Drawing.Size(390, 2);
            this.panelControl16.TabIndex = 12;
            // 
            // panelControl15
            // 
            this.panelControl15.Location = new System.Drawing.Point(29, 70);
            this.panelControl15.Name = "panelControl15";
            this.panelControl15.Size = new System.Drawing.Size(390, 2);
            this.panelControl15.TabIndex = 12;
            // 
            // panelControl14
            // 
            this.panelControl14.Location = new System.Drawing.Point(29, 100);
            this.panelControl14.Name = "panelControl14";
            this.panelControl14.Size = new System.Drawing.Size(390, 2);
            this.panelControl14.TabIndex = 12;
            // 
            // panelControl13
            // 
            this.panelControl13.Location = new System.Drawing.Point(29, 130);
            this.panelControl13.Name = "panelControl13";
            this.panelControl13.Size = new System.Drawing.Size(390, 2);
            this.panelControl13.TabIndex = 12;
            // 
            // panelControl12
            // 
            this.panelControl12.Location = new System.Drawing.Point(29, 164);
            this.panelControl12.Name = "panelControl12";
            this.panelControl12.Size = new System.Drawing.Size(390, 2);
            this.panelControl12.TabIndex = 12;
            // 
            // panelControl11
            // 
            this.panelControl11.Location = new System.Drawing.Point(29, 198);
            this.panelControl11.Name = "panelControl11";
            this.panelControl11.Size = new System.Drawing.Size(390, 2);
            this.panelControl11.TabIndex = 12;
            // 
            // panelControl9
            // 
            this.panelControl9.Location = new System.Drawing.Point(29, 232);
            this.panelControl9.Name = "panelControl9";
            this.panelControl9.Size = new System.Drawing.Size(390, 2);
            this.panelControl9.TabIndex = 12;
            // 
            // panelControl8
            // 
            this.panelControl8.Location = new System.Drawing.Point(29, 266);
            this.panelControl8.Name = "panelControl8";
            this.panelControl8.Size = new System.Drawing.Size(390, 2);
            this.panelControl8.TabIndex = 12;
            // 
            // panelControl3
            // 
            this.panelControl3.Location = new System.Drawing.Point(29, 336);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(390, 2);
            this.panelControl3.TabIndex = 12;
            // 
            // labelControl54
            // 
            this.labelControl54.Location = new System.Drawing.Point(34, 14);
            this.labelControl54.Name = "labelControl54";
            this.labelControl54.Size = new System.Drawing.Size(212, 26);
            this.labelControl54.TabIndex = 9;
            this.labelControl54.Text = "Nhiều tiền tệ. 1 là bán theo 1 tiền tệ, 2 là bán\r\n theo nhiều tiền tệ";
            // 
            // tab_2_checkEdit_intructiep
            // 
            this.tab_2_checkEdit_intructiep.Location = new System.Drawing.Point(32, 524);
            this.tab_2_checkEdit_intructiep.Name = "tab_2_checkEdit_intructiep";
            this.tab_2_checkEdit_intructiep.Properties.Caption = "checkEdit9";
            this.tab_2_checkEdit_intructiep.Size = new System.Drawing.Size(339, 19);
            this.tab_2_checkEdit_intructiep.TabIndex = 11;
            // 
            // tab_2_spinEdit_lamtron
            // 
            this.tab_2_spinEdit_lamtron.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tab_2_spinEdit_lamtron.Location = new System.Drawing.Point(277, 16);
            this.tab_2_spinEdit_lamtron.Name = "tab_2_spinEdit_lamtron";
            this.tab_2_spinEdit_lamtron.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tab_2_spinEdit_lamtron.Properties.IsFloatValue = false;
            this.tab_2_spinEdit_lamtron.Properties.Mask.EditMask = "N00";
            this.tab_2_spinEdit_lamtron.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tab_2_spinEdit_lamtron.Size = new System.Drawing.Size(136, 20);
            this.tab_2_spinEdit_lamtron.TabIndex = 10;
            // 
            // tab_2_checkEdit_nhapngayphieu
            // 
            this.tab_2_checkEdit_nhapngayphieu.Location = new System.Drawing.Point(32, 501);
            this.tab_2_checkEdit_nhapngayphieu.Name = "tab_2_checkEdit_nhapngayphieu";
            this.tab_2_checkEdit_nhapngayphieu.Properties.Caption = "checkEdit8";
            this.tab_2_checkEdit_nhapngayphieu.Size = new System.Drawing.Size(339, 19);
            this.tab_2_checkEdit_nhapngayphieu.TabIndex = 11;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(34, 50);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(184, 13);
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "Số chữ số sau dấu thập phân nhập số lượng";
            // 
            // tab_2_checkEdit_viewall
            // 
            this.tab_2_checkEdit_viewall.Location = new System.Drawing.Point(32, 479);
            this.tab_2_checkEdit_viewall.Name = "tab_2_checkEdit_viewall";
            this.tab_2_checkEdit_viewall.Properties.Caption = "checkEdit4";
            this.tab_2_checkEdit_viewall.Size = new System.Drawing.Size(339, 19);
            this.tab_2_checkEdit_viewall.TabIndex = 11;
            // 
            // tab_2_spinEdit_thapphan
            // 
            this.tab_2_spinEdit_thapphan.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tab_2_spinEdit_thapphan.Location = new System.Drawing.Point(277, 47);
            this.tab_2_spinEdit_thapphan.Name = "tab_2_spinEdit_thapphan";
            this.tab_2_spinEdit_thapphan.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tab_2_spinEdit_thapphan.Properties.IsFloatValue = false;
            this.tab_2_spinEdit_thapphan.Properties.Mask.EditMask = "N00";
            this.tab_2_spinEdit_thapphan.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tab_2_spinEdit_thapphan.Properties.MaxValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.tab_2_spinEdit_thapphan.Size = new System.Drawing.Size(136, 20);
            this.tab_2_spinEdit_thapphan.TabIndex = 10;
            // 
            // tab_2_checkEdit_canhbaosoluong
            // 
            this.tab_2_checkEdit_canhbaosoluong.Location = new System.Drawing.Point(32, 435);
            this.tab_2_checkEdit_canhbaosoluong.Name = "tab_2_checkEdit_canhbaosoluong";
            this.tab_2_checkEdit_canhbaosoluong.Properties.Caption = "checkEdit6";
            this.tab_2_checkEdit_canhbaosoluong.Size = new System.Drawing.Size(381, 19);
            this.tab_2_checkEdit_canhbaosoluong.TabIndex = 11;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(34, 77);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(194, 13);
            this.labelControl5.TabIndex = 9;
            this.labelControl5.Text = "Số chữ số sau dấu thập phân nhập số tiền";
            // 
            // tab_2_checkEdit_choChuyenkho
            // 
            this.tab_2_checkEdit_choChuyenkho.Location = new System.Drawing.Point(32, 413);
            this.tab_2_checkEdit_choChuyenkho.Name = "tab_2_checkEdit_choChuyenkho";
            this.tab_2_checkEdit_choChuyenkho.Properties.Caption = "checkEdit7";
            this.tab_2_checkEdit_choChuyenkho.Size = new System.Drawing.Size(381, 19);
            this.tab_2_checkEdit_choChuyenkho.TabIndex = 11;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(34, 395);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(92, 13);
            this.labelControl8.TabIndex = 9;
            this.labelControl8.Text = "Chuyển kho nhập :";
            // 
            // tab_2_checkEdit_MV
            // 
            this.tab_2_checkEdit_MV.Location = new System.Drawing.Point(32, 457);
            this.tab_2_checkEdit_MV.Name = "tab_2_checkEdit_MV";
            this.tab_2_checkEdit_MV.Properties.Caption = "checkEdit5";
            this.tab_2_checkEdit_MV.Size = new System.Drawing.Size(245, 19);
            this.tab_2_checkEdit_MV.TabIndex = 11;
            // 
            // tab_2_spinEdit_soluong
            // 
            this.tab_2_spinEdit_soluong.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tab_2_spinEdit_soluong.Location = new System.Drawing.Point(277, 75);
            this.tab_2_spinEdit_soluong.Name = "tab_2_spinEdit_soluong";
            this.tab_2_spinEdit_soluong.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tab_2_spinEdit_soluong.Properties.IsFloatValue = false;
            this.tab_2_spinEdit_soluong.Properties.Mask.EditMask = "N00";
            this.tab_2_spinEdit_soluong.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tab_2_spinEdit_soluong.Properties.MaxValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.tab_2_spinEdit_soluong.Size = new System.Drawing.Size(136, 20);
            this.tab_2_spinEdit_soluong.TabIndex = 10;
            // 
            // tab_2_checkEdit_VATsauCK
            // 
            this.tab_2_checkEdit_VATsauCK.Location = new System.Drawing.Point(165, 372);
            this.tab_2_checkEdit_VATsauCK.Name = "tab_2_checkEdit_VATsauCK";
            this.tab_2_checkEdit_VATsauCK.Properties.Caption = "checkEdit10";
            this.tab_2_checkEdit_VATsauCK.Size = new System.Drawing.Size(154, 19);
            this.tab_2_checkEdit_VATsauCK.TabIndex = 11;
            // 
            // labelControl37
            // 
            this.labelControl37.Location = new System.Drawing.Point(34, 304);
            this.labelControl37.Name = "labelControl37";
            this.labelControl37.Size = new System.Drawing.Size(226, 26);
            this.labelControl37.TabIndex = 9;
            this.labelControl37.Text = "Loại thanh toán. 1 là cả tiền hàng và thuế cùng\r\n thanh toán, 2là chọn lần lượt";
            // 
            // labelControl36
            // 
            this.labelControl36.Location = new System.Drawing.Point(34, 271);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(183, 26);
            this.labelControl36.TabIndex = 9;
            this.labelControl36.Text = "Form hiển thị mặc định. 0 là form thiết kế l400,\r\n1 là form thiết kế w215";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(34, 109);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(201, 13);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "1 là cột giá vốn, 2 là 1 cột giá và 1 cột giá cũ";
            // 
            // tab_2_checkEdit_cotMH
            // 
            this.tab_2_checkEdit_cotMH.Location = new System.Drawing.Point(235, 392);
            this.tab_2_checkEdit_cotMH.Name = "tab_2_checkEdit_cotMH";
            this.tab_2_checkEdit_cotMH.Properties.Caption = "Cột mã hàng";
            this.tab_2_checkEdit_cotMH.Size = new System.Drawing.Size(84, 19);
            this.tab_2_checkEdit_cotMH.TabIndex = 11;
            // 
            // tab_2_spinEdit_ngaysua
            // 
            this.tab_2_spinEdit_ngaysua.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tab_2_spinEdit_ngaysua.Location = new System.Drawing.Point(277, 106);
            this.tab_2_spinEdit_ngaysua.Name = "tab_2_spinEdit_ngaysua";
            this.tab_2_spinEdit_ngaysua.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tab_2_spinEdit_ngaysua.Properties.IsFloatValue = false;
            this.tab_2_spinEdit_ngaysua.Properties.Mask.EditMask = "N00";
            this.tab_2_spinEdit_ngaysua.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tab_2_spinEdit_ngaysua.Size = new System.Drawing.Size(136, 20);
            this.tab_2_spinEdit_ngaysua.TabIndex = 10;
            // 
            // tab_2_checkEdit_cotNocu
            // 
            this.tab_2_checkEdit_cotNocu.Location = new System.Drawing.Point(331, 393);
            this.tab_2_checkEdit_cotNocu.Name = "tab_2_checkEdit_cotNocu";
            this.tab_2_checkEdit_cotNocu.Properties.Caption = "Cột nợ cũ";
            this.tab_2_checkEdit_cotNocu.Size = new System.Drawing.Size(98, 19);
            this.tab_2_checkEdit_cotNocu.TabIndex = 11;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(34, 235);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(171, 26);
            this.labelControl6.TabIndex = 9;
            this.labelControl6.Text = "Kiểu phiếu, 0 là in phiếu trong màn hình\r\nNhập,  1 là w218";
            // 
            // tab_2_checkEdit_cotCK
            // 
            this.tab_2_checkEdit_cotCK.Location = new System.Drawing.Point(132, 392);
            this.tab_2_checkEdit_cotCK.Name = "tab_2_checkEdit_cotCK";
            this.tab_2_checkEdit_cotCK.Properties.Caption = "Cột chiết khấu";
            this.tab_2_checkEdit_cotCK.Size = new System.Drawing.Size(98, 19);
            this.tab_2_checkEdit_cotCK.TabIndex = 11;
            // 
            // tab_2_spinEdit_loaithanhtoan
            // 
            this.tab_2_spinEdit_loaithanhtoan.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tab_2_spinEdit_loaithanhtoan.Location = new System.Drawing.Point(277, 309);
            this.tab_2_spinEdit_loaithanhtoan.Name = "tab_2_spinEdit_loaithanhtoan";
            this.tab_2_spinEdit_loaithanhtoan.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tab_2_spinEdit_loaithanhtoan.Properties.IsFloatValue = false;
            this.tab_2_spinEdit_loaithanhtoan.Properties.Mask.EditMask = "N00";
            this.tab_2_spinEdit_loaithanhtoan.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tab_2_spinEdit_loaithanhtoan.Properties.MaxValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.tab_2_spinEdit_loaithanhtoan.Size = new System.Drawing.Size(136, 20);
            this.tab_2_spinEdit_loaithanhtoan.TabIndex = 10;
            // 
            // tab_2_spinEdit_formmacdinh
            // 
            this.tab_2_spinEdit_formmacdinh.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tab_2_spinEdit_formmacdinh.Location = new System.Drawing.Point(277, 274);
            this.tab_2_spinEdit_formmacdinh.Name = "tab_2_spinEdit_formmacdinh";
            this.tab_2_spinEdit_formmacdinh.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tab_2_spinEdit_formmacdinh.Properties.IsFloatValue = false;
            this.tab_2_spinEdit_formmacdinh.Properties.Mask.EditMask = "N00";
            this.tab_2_spinEdit_formmacdinh.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tab_2_spinEdit_formmacdinh.Properties.MaxValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.tab_2_spinEdit_formmacdinh.Size = new System.Drawing.Size(136, 20);
            this.tab_2_spinEdit_formmacdinh.TabIndex = 10;
            // 
            // tab_2_spinEdit_kieuphieu
            // 
            this.tab_2_spinEdit_kieuphieu.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tab_2_spinEdit_kieuphieu.Location = new System.Drawing.Point(277, 240);
            this.tab_2_spinEdit_kieuphieu.Name = "tab_2_spinEdit_kieuphieu";
            this.tab_2_spinEdit_kieuphieu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tab_2_spinEdit_kieuphieu.Properties.IsFloatValue = false;
            this.tab_2_spinEdit_kieuphieu.Properties.Mask.EditMask = "N00";
            this.tab_2_spinEdit_kieuphieu.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tab_2_spinEdit_kieuphieu.Properties.MaxValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.tab_2_spinEdit_kieuphieu.Size = new System.Drawing.Size(136, 20);
            this.tab_2_spinEdit_kieuphieu.TabIndex = 10;
            // 
            // tab_2_checkEdit_CK
            // 
            this.tab_2_checkEdit_CK.Location = new System.Drawing.Point(32, 372);
            this.tab_2_checkEdit_CK.Name = "tab_2_checkEdit_CK";
            this.tab_2_checkEdit_CK.Properties.Caption = "Cho nhâp chiết khấu trên dòng";
            this.tab_2_checkEdit_CK.Size = new System.Drawing.Size(173, 19);
            this.tab_2_checkEdit_CK.TabIndex = 11;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(34, 202);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(213, 26);
            this.labelControl7.TabIndex = 9;
            this.labelControl7.Text = "Kiểu lợi nhuận. 1 là giá vốn, 2 là giá vốn \r\nVAT đầu vào";
            // 
            // tab_2_checkEdit_VAT
            // 
            this.tab_2_checkEdit_VAT.Location = new System.Drawing.Point(32, 350);
            this.tab_2_checkEdit_VAT.Name = "tab_2_checkEdit_VAT";
            this.tab_2_checkEdit_VAT.Properties.Caption = "checkEdit3";
            this.tab_2_checkEdit_VAT.Size = new System.Drawing.Size(245, 19);
            this.tab_2_checkEdit_VAT.TabIndex = 11;
            // 
            // tab_2_spinEdit_kieuloinhuan
            // 
            this.tab_2_spinEdit_kieuloinhuan.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tab_2_spinEdit_kieuloinhuan.Location = new System.Drawing.Point(277, 206);
            this.tab_2_spinEdit_kieuloinhuan.Name = "tab_2_spinEdit_kieuloinhuan";
            this.tab_2_spinEdit_kieuloinhuan.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tab_2_spinEdit_kieuloinhuan.Properties.IsFloatValue = false;
            this.tab_2_spinEdit_kieuloinhuan.Properties.Mask.EditMask = "N00";
            this.tab_2_spinEdit_kieuloinhuan.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tab_2_spinEdit_kieuloinhuan.Properties.MaxValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.tab_2_spinEdit_kieuloinhuan.Size = new System.Drawing.Size(136, 20);
            this.tab_2_spinEdit_kieuloinhuan.TabIndex = 10;
            // 
            // tab_2_spinEdit_xemtonkho
            // 
            this.tab_2_spinEdit_xemtonkho.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tab_2_spinEdit_xemtonkho.Location = new System.Drawing.Point(277, 171);
            this.tab_2_spinEdit_xemtonkho.Name = "tab_2_spinEdit_xemtonkho";
            this.tab_2_spinEdit_xemtonkho.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tab_2_spinEdit_xemtonkho.Properties.IsFloatValue = false;
            this.tab_2_spinEdit_xemtonkho.Properties.Mask.EditMask = "N00";
            this.tab_2_spinEdit_xemtonkho.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tab_2_spinEdit_xemtonkho.Properties.MaxValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tab_2_spinEdit_xemtonkho.Size = new System.Drawing.Size(136, 20);
            this.tab_2_spinEdit_xemtonkho.TabIndex = 10;
            // 
            // labelControl28
            // 
            this.labelControl28.Location = new System.Drawing.Point(34, 134);
            this.labelControl28.Name = "labelControl28";
            this.labelControl28.Size = new System.Drawing.Size(229, 26);
            this.labelControl28.TabIndex = 9;
            this.labelControl28.Text = "1 là cho sửa xóa chứng từ, 2 là ngược lại.\r\nKhóa sổ.";
            // 
            // labelControl35
            // 
            this.labelControl35.Location = new System.Drawing.Point(34, 168);
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Size = new System.Drawing.Size(196, 26);
            this.labelControl35.TabIndex = 9;
            this.labelControl35.Text = "1 xem tồn kho sau khi nhập, xuất,\r\n2 là khi in chứng từ";
            // 
            // tab_2_spinEdit_xemgiacu
            // 
            this.tab_2_spinEdit_xemgiacu.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tab_2_spinEdit_xemgiacu.Location = new System.Drawing.Point(277, 137);
            this.tab_2_spinEdit_xemgiacu.Name = "tab_2_spinEdit_xemgiacu";
            this.tab_2_spinEdit_xemgiacu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tab_2_spinEdit_xemgiacu.Properties.IsFloatValue = false;
            this.tab_2_spinEdit_xemgiacu.Properties.Mask.EditMask = "N00";
            this.tab_2_spinEdit_xemgiacu.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tab_2_spinEdit_xemgiacu.Properties.MaxValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.tab_2_spinEdit_xemgiacu.Size = new System.Drawing.Size(136, 20);
            this.tab_2_spinEdit_xemgiacu.TabIndex = 10;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.panelControl10);
            this.xtraTabPage3.Image = ((System.Drawing.Image)(resources.GetObject("xtraTabPage3.Image")));
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(454, 407);
            this.xtraTabPage3.Text = "Tiện ích";
            // 
            // panelControl10
            // 
            this.panelControl10.Controls.Add(this.checkEdit_tab3_noNcc);
            this.panelControl10.Controls.Add(this.checkEdit_tab3_noKH);
            this.panelControl10.Controls.Add(this.checkEdit_tab3_hethang);
            this.panelControl10.Controls.Add(this.spinEdit_tab3_noNhacc);
            this.panelControl10.Controls.Add(this.spinEdit_tab3_noKH);
            this.panelControl10.Controls.Add(this.spinEdit_tab3_hethang);
            this.panelControl10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl10.Location = new System.Drawing.Point(0, 0);
            this.panelControl10.Name = "panelControl10";
            this.panelControl10.Size = new System.Drawing.Size(454, 407);
            this.panelControl10.TabIndex = 1;
            // 
            // checkEdit_tab3_noNcc
            // 
            this.checkEdit_tab3_noNcc.Location = new System.Drawing.Point(49, 61);
            this.checkEdit_tab3_noNcc.Name = "checkEdit_tab3_noNcc";
            this.checkEdit_tab3_noNcc.Properties.Caption = "Cho phép nợ nhà cung cấp nhiều hơn";
            this.checkEdit_tab3_noNcc.Size = new System.Drawing.Size(227, 19);
            this.checkEdit_tab3_noNcc.TabIndex = 2;
            // 
            // checkEdit_tab3_noKH
            // 
            this.checkEdit_tab3_noKH.Location = new System.Drawing.Point(49, 87);
            this.checkEdit_tab3_noKH.Name = "checkEdit_tab3_noKH";
            this.checkEdit_tab3_noKH.Properties.Caption = "Cho phép nợ khách hàng nhiều hơn ";
            this.checkEdit_tab3_noKH.Size = new System.Drawing.Size(207, 19);
            this.checkEdit_tab3_noKH.TabIndex = 4;
            // 
            // checkEdit_tab3_hethang
            // 
            this.checkEdit_tab3_hethang.Location = new System.Drawing.Point(49, 34);
            this.checkEdit_tab3_hethang.Name = "checkEdit_tab3_hethang";
            this.checkEdit_tab3_hethang.Properties.Caption = "Cho phép bán ngược hết hàng";
            this.checkEdit_tab3_hethang.Size = new System.Drawing.Size(207, 19);
            this.checkEdit_tab3_hethang.TabIndex = 0;
            // 
            // spinEdit_tab3_noNhacc
            // 
            this.spinEdit_tab3_noNhacc.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_tab3_noNhacc.Location = new System.Drawing.Point(296, 60);
            this.spinEdit_tab3_noNhacc.Name = "spinEdit_tab3_noNhacc";
            this.spinEdit_tab3_noNhacc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit_tab3_noNhacc.Properties.IsFloatValue = false;
            this.spinEdit_tab3_noNhacc.Properties.Mask.EditMask = "N00";
            this.spinEdit_tab3_noNhacc.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEdit_tab3_noNhacc.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_tab3_noNhacc.TabIndex = 3;
            // 
            // spinEdit_tab3_noKH
            // 
            this.spinEdit_tab3_noKH.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_tab3_noKH.Location = new System.Drawing.Point(296, 86);
            this.spinEdit_tab3_noKH.Name = "spinEdit_tab3_noKH";
            this.spinEdit_tab3_noKH.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit_tab3_noKH.Properties.IsFloatValue = false;
            this.spinEdit_tab3_noKH.Properties.Mask.EditMask = "N00";
            this.spinEdit_tab3_noKH.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEdit_tab3_noKH.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_tab3_noKH.TabIndex = 5;
            // 
            // spinEdit_tab3_hethang
            // 
            this.spinEdit_tab3_hethang.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_tab3_hethang.Location = new System.Drawing.Point(296, 33);
            this.spinEdit_tab3_hethang.Name = "spinEdit_tab3_hethang";
            this.spinEdit_tab3_hethang.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit_tab3_hethang.Properties.IsFloatValue = false;
            this.spinEdit_tab3_hethang.Properties.Mask.EditMask = "N00";
            this.spinEdit_tab3_hethang.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEdit_tab3_hethang.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_tab3_hethang.TabIndex = 1;
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.panelControl4);
            this.xtraTabPage4.Image = ((System.Drawing.Image)(resources.GetObject("xtraTabPage4.Image")));
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(454, 407);
            this.xtraTabPage4.Text = "QD in NK - CD";
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.xtraScrollableControl1);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(454, 407);
            this.panelControl4.TabIndex = 1;
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.labelControl16);
            this.xtraScrollableControl1.Controls.Add(this.panelControl6);
            this.xtraScrollableControl1.Controls.Add(this.tab_4_memoEdit_TEN);
            this.xtraScrollableControl1.Controls.Add(this.tab_4_textEdit_QD_NK_7);
            this.xtraScrollableControl1.Controls.Add(this.tab_4_textEdit_QD_NK_6);
            this.xtraScrollableControl1.Controls.Add(this.labelControl17);
            this.xtraScrollableControl1.Controls.Add(this.tab_4_textEdit_QD_NK_3);
            this.xtraScrollableControl1.Controls.Add(this.tab_4_pictureEdit_header);
            this.xtraScrollableControl1.Controls.Add(this.tab_4_textEdit_QD_NK_5);
            this.xtraScrollableControl1.Controls.Add(this.labelControl18);
            this.xtraScrollableControl1.Controls.Add(this.tab_4_textEdit_QD_NK_2);
            this.xtraScrollableControl1.Controls.Add(this.tab_4_pictureEdit_footer);
            this.xtraScrollableControl1.Controls.Add(this.tab_4_textEdit_QD_NK_4);
            this.xtraScrollableControl1.Controls.Add(this.tab_4_textEdit_QD_CD_7);
            this.xtraScrollableControl1.Controls.Add(this.labelControl19);
            this.xtraScrollableControl1.Controls.Add(this.tab_4_textEdit_QD_CD_6);
            this.xtraScrollableControl1.Controls.Add(this.labelControl21);
            this.xtraScrollableControl1.Controls.Add(this.tab_4_textEdit_QD_NK_1);
            this.xtraScrollableControl1.Controls.Add(this.labelControl22);
            this.xtraScrollableControl1.Controls.Add(this.tab_4_textEdit_QD_CD_5);
            this.xtraScrollableControl1.Controls.Add(this.tab_4_textEdit_QD_CD_3);
            this.xtraScrollableControl1.Controls.Add(this.labelControl3);
            this.xtraScrollableControl1.Controls.Add(this.labelControl20);
            this.xtraScrollableControl1.Controls.Add(this.labelControl34);
            this.xtraScrollableControl1.Controls.Add(this.labelControl29);
            this.xtraScrollableControl1.Controls.Add(this.tab_4_textEdit_QD_CD_2);
            this.xtraScrollableControl1.Controls.Add(this.labelControl24);
            this.xtraScrollableControl1.Controls.Add(this.tab_4_textEdit_QD_CD_4);
            this.xtraScrollableControl1.Controls.Add(this.labelControl23);
            this.xtraScrollableControl1.Controls.Add(this.labelControl27);
            this.xtraScrollableControl1.Controls.Add(this.labelControl30);
            this.xtraScrollableControl1.Controls.Add(this.labelControl33);
            this.xtraScrollableControl1.Controls.Add(this.labelControl26);
            this.xtraScrollableControl1.Controls.Add(this.tab_4_textEdit_QD_CD_1);
            this.xtraScrollableControl1.Controls.Add(this.labelControl31);
            this.xtraScrollableControl1.Controls.Add(this.labelControl25);
            this.xtraScrollableControl1.Controls.Add(this.labelControl2);
            this.xtraScrollableControl1.Controls.Add(this.tab_4_textEdit_NOIKY);
            this.xtraScrollableControl1.Controls.Add(this.labelControl32);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(2, 2);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(450, 403);
            this.xtraScrollableControl1.TabIndex = 2;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(14, 16);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(69, 13);
            this.labelControl16.TabIndex = 2;
            this.labelControl16.Text = "Tên công ty :";
            // 
            // panelControl6
            // 
            this.panelControl6.Location = new System.Drawing.Point(108, 196);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(311, 2);
            this.panelControl6.TabIndex = 8;
            // 
            // tab_4_memoEdit_TEN
            // 
            this.tab_4_memoEdit_TEN.Location = new System.Drawing.Point(108, 16);
            this.tab_4_memoEdit_TEN.Name = "tab_4_memoEdit_TEN";
            this.tab_4_memoEdit_TEN.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tab_4_memoEdit_TEN.Size = new System.Drawing.Size(311, 46);
            this.tab_4_memoEdit_TEN.TabIndex = 0;
            // 
            // tab_4_textEdit_QD_NK_7
            // 
            this.tab_4_textEdit_QD_NK_7.Location = new System.Drawing.Point(292, 364);
            this.tab_4_textEdit_QD_NK_7.Name = "tab_4_textEdit_QD_NK_7";
            this.tab_4_textEdit_QD_NK_7.Size = new System.Drawing.Size(127, 20);
            this.tab_4_textEdit_QD_NK_7.TabIndex = 15;
            // 
            // tab_4_textEdit_QD_NK_6
            // 
            this.tab_4_textEdit_QD_NK_6.Location = new System.Drawing.Point(292, 338);
            this.tab_4_textEdit_QD_NK_6.Name = "tab_4_textEdit_QD_NK_6";
            this.tab_4_textEdit_QD_NK_6.Size = new System.Drawing.Size(127, 20);
            this.tab_4_textEdit_QD_NK_6.TabIndex = 15;
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(14, 68);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(61, 13);
            this.labelControl17.TabIndex = 4;
            this.labelControl17.Text = "Tên đầu trang";
            // 
            // tab_4_textEdit_QD_NK_3
            // 
            this.tab_4_textEdit_QD_NK_3.Location = new System.Drawing.Point(292, 259);
            this.tab_4_textEdit_QD_NK_3.Name = "tab_4_textEdit_QD_NK_3";
            this.tab_4_textEdit_QD_NK_3.Size = new System.Drawing.Size(127, 20);
            this.tab_4_textEdit_QD_NK_3.TabIndex = 9;
            // 
            // tab_4_pictureEdit_header
            // 
            this.tab_4_pictureEdit_header.Location = new System.Drawing.Point(108, 68);
            this.tab_4_pictureEdit_header.Name = "tab_4_pictureEdit_header";
            this.tab_4_pictureEdit_header.Properties.NullText = "{no image}";
            this.tab_4_pictureEdit_header.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.tab_4_pictureEdit_header.Size = new System.Drawing.Size(311, 33);
            this.tab_4_pictureEdit_header.TabIndex = 1;
            // 
            // tab_4_textEdit_QD_NK_5
            // 
            this.tab_4_textEdit_QD_NK_5.Location = new System.Drawing.Point(292, 312);
            this.tab_4_textEdit_QD_NK_5.Name = "tab_4_textEdit_QD_NK_5";
            this.tab_4_textEdit_QD_NK_5.Size = new System.Drawing.Size(127, 20);
            this.tab_4_textEdit_QD_NK_5.TabIndex = 13;
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(14, 107);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(58, 13);
            this.labelControl18.TabIndex = 4;
            this.labelControl18.Text = "Tên chân trang";
            // 
            // tab_4_textEdit_QD_NK_2
            // 
            this.tab_4_textEdit_QD_NK_2.Location = new System.Drawing.Point(292, 233);
            this.tab_4_textEdit_QD_NK_2.Name = "tab_4_textEdit_QD_NK_2";
            this.tab_4_textEdit_QD_NK_2.Size = new System.Drawing.Size(127, 20);
            this.tab_4_textEdit_QD_NK_2.TabIndex = 7;
            // 
            // tab_4_pictureEdit_footer
            // 
            this.tab_4_pictureEdit_footer.Location = new System.Drawing.Point(108, 107);
            this.tab_4_pictureEdit_footer.Name = "tab_4_pictureEdit_footer";
            this.tab_4_pictureEdit_footer.Properties.NullText = "{no image}";
            this.tab_4_pictureEdit_footer.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.tab_4_pictureEdit_footer.Size = new System.Drawing.Size(311, 33);
            this.tab_4_pictureEdit_footer.TabIndex = 2;
            // 
            // tab_4_textEdit_QD_NK_4
            // 
            this.tab_4_textEdit_QD_NK_4.Location = new System.Drawing.Point(292, 286);
            this.tab_4_textEdit_QD_NK_4.Name = "tab_4_textEdit_QD_NK_4";
            this.tab_4_textEdit_QD_NK_4.Size = new System.Drawing.Size(127, 20);
            this.tab_4_textEdit_QD_NK_4.TabIndex = 11;
            // 
            // tab_4_textEdit_QD_CD_7
            // 
            this.tab_4_textEdit_QD_CD_7.EditValue = "3";
            this.tab_4_textEdit_QD_CD_7.Location = new System.Drawing.Point(108, 365);
            this.tab_4_textEdit_QD_CD_7.Name = "tab_4_textEdit_QD_CD_7";
            this.tab_4_textEdit_QD_CD_7.Size = new System.Drawing.Size(127, 20);
            this.tab_4_textEdit_QD_CD_7.TabIndex = 14;
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(16, 157);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(29, 13);
            this.labelControl19.TabIndex = 6;
            this.labelControl19.Text = "Nội ky";
            // 
            // tab_4_textEdit_QD_CD_6
            // 
            this.tab_4_textEdit_QD_CD_6.EditValue = "Lúc in";
            this.tab_4_textEdit_QD_CD_6.Location = new System.Drawing.Point(108, 339);
            this.tab_4_textEdit_QD_CD_6.Name = "tab_4_textEdit_QD_CD_6";
            this.tab_4_textEdit_QD_CD_6.Size = new System.Drawing.Size(127, 20);
            this.tab_4_textEdit_QD_CD_6.TabIndex = 14;
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(14, 191);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(43, 13);
            this.labelControl21.TabIndex = 6;
            this.labelControl21.Text = "Thành tiền";
            // 
            // tab_4_textEdit_QD_NK_1
            // 
            this.tab_4_textEdit_QD_NK_1.Location = new System.Drawing.Point(292, 207);
            this.tab_4_textEdit_QD_NK_1.Name = "tab_4_textEdit_QD_NK_1";
            this.tab_4_textEdit_QD_NK_1.Size = new System.Drawing.Size(127, 20);
            this.tab_4_textEdit_QD_NK_1.TabIndex = 5;
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(46, 211);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(52, 13);
            this.labelControl22.TabIndex = 6;
            this.labelControl22.Text = "Phiếu nhập";
            // 
            // tab_4_textEdit_QD_CD_5
            // 
            this.tab_4_textEdit_QD_CD_5.EditValue = "Hình thức";
            this.tab_4_textEdit_QD_CD_5.Location = new System.Drawing.Point(108, 313);
            this.tab_4_textEdit_QD_CD_5.Name = "tab_4_textEdit_QD_CD_5";
            this.tab_4_textEdit_QD_CD_5.Size = new System.Drawing.Size(127, 20);
            this.tab_4_textEdit_QD_CD_5.TabIndex = 12;
            // 
            // tab_4_textEdit_QD_CD_3
            // 
            this.tab_4_textEdit_QD_CD_3.EditValue = "Giá bán";
            this.tab_4_textEdit_QD_CD_3.Location = new System.Drawing.Point(108, 260);
            this.tab_4_textEdit_QD_CD_3.Name = "tab_4_textEdit_QD_CD_3";
            this.tab_4_textEdit_QD_CD_3.Size = new System.Drawing.Size(127, 20);
            this.tab_4_textEdit_QD_CD_3.TabIndex = 8;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(243, 367);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(42, 13);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "Cua Hang";
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(243, 158);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(142, 13);
            this.labelControl20.TabIndex = 6;
            this.labelControl20.Text = "-- Nội ký nhân viên bán hàng --";
            // 
            // labelControl34
            // 
            this.labelControl34.Location = new System.Drawing.Point(243, 341);
            this.labelControl34.Name = "labelControl34";
            this.labelControl34.Size = new System.Drawing.Size(42, 13);
            this.labelControl34.TabIndex = 6;
            this.labelControl34.Text = "Cua Hang";
            // 
            // labelControl29
            // 
            this.labelControl29.Location = new System.Drawing.Point(46, 290);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(41, 13);
            this.labelControl29.TabIndex = 6;
            this.labelControl29.Text = "Bàn giao";
            // 
            // tab_4_textEdit_QD_CD_2
            // 
            this.tab_4_textEdit_QD_CD_2.EditValue = "Tên khách";
            this.tab_4_textEdit_QD_CD_2.Location = new System.Drawing.Point(108, 234);
            this.tab_4_textEdit_QD_CD_2.Name = "tab_4_textEdit_QD_CD_2";
            this.tab_4_textEdit_QD_CD_2.Size = new System.Drawing.Size(127, 20);
            this.tab_4_textEdit_QD_CD_2.TabIndex = 6;
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(46, 238);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(50, 13);
            this.labelControl24.TabIndex = 6;
            this.labelControl24.Text = "Phiếu bán";
            // 
            // tab_4_textEdit_QD_CD_4
            // 
            this.tab_4_textEdit_QD_CD_4.EditValue = "Bàn giao";
            this.tab_4_textEdit_QD_CD_4.Location = new System.Drawing.Point(108, 287);
            this.tab_4_textEdit_QD_CD_4.Name = "tab_4_textEdit_QD_CD_4";
            this.tab_4_textEdit_QD_CD_4.Size = new System.Drawing.Size(127, 20);
            this.tab_4_textEdit_QD_CD_4.TabIndex = 10;
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(243, 210);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(42, 13);
            this.labelControl23.TabIndex = 6;
            this.labelControl23.Text = "Cua Hang";
            // 
            // labelControl27
            // 
            this.labelControl27.Location = new System.Drawing.Point(243, 262);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(42, 13);
            this.labelControl27.TabIndex = 6;
            this.labelControl27.Text = "Cua Hang";
            // 
            // labelControl30
            // 
            this.labelControl30.Location = new System.Drawing.Point(46, 316);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(48, 13);
            this.labelControl30.TabIndex = 6;
            this.labelControl30.Text = "Bán giao:";
            // 
            // labelControl33
            // 
            this.labelControl33.Location = new System.Drawing.Point(243, 315);
            this.labelControl33.Name = "labelControl33";
            this.labelControl33.Size = new System.Drawing.Size(42, 13);
            this.labelControl33.TabIndex = 6;
            this.labelControl33.Text = "Cua Hang";
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(46, 264);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(39, 13);
            this.labelControl26.TabIndex = 6;
            this.labelControl26.Text = "Giá bán";
            // 
            // tab_4_textEdit_QD_CD_1
            // 
            this.tab_4_textEdit_QD_CD_1.EditValue = "Tài khoản";
            this.tab_4_textEdit_QD_CD_1.Location = new System.Drawing.Point(108, 208);
            this.tab_4_textEdit_QD_CD_1.Name = "tab_4_textEdit_QD_CD_1";
            this.tab_4_textEdit_QD_CD_1.Size = new System.Drawing.Size(127, 20);
            this.tab_4_textEdit_QD_CD_1.TabIndex = 4;
            // 
            // labelControl31
            // 
            this.labelControl31.Location = new System.Drawing.Point(243, 289);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(42, 13);
            this.labelControl31.TabIndex = 6;
            this.labelControl31.Text = "Cua Hang";
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(243, 236);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(42, 13);
            this.labelControl25.TabIndex = 6;
            this.labelControl25.Text = "Cua Hang";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(46, 368);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(56, 13);
            this.labelControl2.TabIndex = 6;
            this.labelControl2.Text = "Thực Thu :";
            // 
            // tab_4_textEdit_NOIKY
            // 
            this.tab_4_textEdit_NOIKY.Location = new System.Drawing.Point(108, 155);
            this.tab_4_textEdit_NOIKY.Name = "tab_4_textEdit_NOIKY";
            this.tab_4_textEdit_NOIKY.Size = new System.Drawing.Size(127, 20);
            this.tab_4_textEdit_NOIKY.TabIndex = 3;
            // 
            // labelControl32
            // 
            this.labelControl32.Location = new System.Drawing.Point(46, 342);
            this.labelControl32.Name = "labelControl32";
            this.labelControl32.Size = new System.Drawing.Size(52, 13);
            this.labelControl32.TabIndex = 6;
            this.labelControl32.Text = "Trợ giá : ";
            // 
            // panelControl5
            // 
            this.panelControl5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl5.Controls.Add(this.btnThoat);
            this.panelControl5.Controls.Add(this.btnLuuThoat);
            this.panelControl5.Location = new System.Drawing.Point(146, 417);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(455, 35);
            this.panelControl5.TabIndex = 1;
            // 
            // btnThoat
            // 
            this.btnThoat.Image = GARROLIO.Properties.Resources.stop;
            this.btnThoat.Location = new System.Drawing.Point(365, 6);
            this.btnThoat.Name = "btnThoat";
            this.btnThoat.Size = new System.Drawing.Size(82, 23);
            this.btnThoat.TabIndex = 5;
            this.btnThoat.Text = "Thoát";
            this.btnThoat.Click += new System.EventHandler(this.btnThoat_Click);
            // 
            // btnLuuThoat
            // 
            this.btnLuuThoat.Image = GARROLIO.Properties.Resources.save;
            this.btnLuuThoat.Location = new System.Drawing.Point(254, 6);
            this.btnLuuThoat.Name = "btnLuuThoat";
            this.btnLuuThoat.Size = new System.Drawing.Size(105, 23);
            this.btnLuuThoat.TabIndex = 4;
            this.btnLuuThoat.Text = "&Lưu và thoát";
            this.btnLuuThoat.Click += new System.EventHandler(this.btnLuuThoat_Click);
            // 
            // frmSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 456);
            this.Controls.Add(this.panelControl5);
            this.Controls.Add(this.xtraTabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Thiết lập";
            this.Load += new System.EventHandler(this.frmSetting_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSetting_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tab_1_pictureEdit_LOGO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_1_textEdit_WEBSITE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_1_textEdit_EMAIL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_1_textEdit_DIENTHOAI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_1_textEdit_DIACHI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_1_textEdit_MST.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_1_memoEdit_TEN.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.xtraScrollableControl2.ResumeLayout(false);
            this.xtraScrollableControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_intructiep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_lamtron.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_nhapngayphieu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_viewall.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_thapphan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_canhbaosoluong.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_choChuyenkho.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_MV.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_soluong.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_VATsauCK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_cotMH.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_ngaysua.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_cotNocu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_cotCK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_loaithanhtoan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_formmacdinh.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_kieuphieu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_CK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_checkEdit_VAT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_kieuloinhuan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_xemtonkho.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_2_spinEdit_xemgiacu.Properties)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).EndInit();
            this.panelControl10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_tab3_noNcc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_tab3_noKH.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_tab3_hethang.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_tab3_noNhacc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_tab3_noKH.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_tab3_hethang.Properties)).EndInit();
            this.xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_memoEdit_TEN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_NK_7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_NK_6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_NK_3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_pictureEdit_header.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_NK_5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_NK_2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_pictureEdit_footer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_NK_4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_CD_7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_CD_6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_NK_1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_CD_5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_CD_3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_CD_2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_CD_4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_QD_CD_1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab_4_textEdit_NOIKY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
