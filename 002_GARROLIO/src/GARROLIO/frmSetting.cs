/*
 * Settings form built on frmGlobal that holds DevExpress editors on four tab pages; each editor's
 * name carries its tab (tab_1_, tab_2_, tab_4_, or the _tab3_ infix for page three). The
 * constructor builds every control through InitializeComponent. When frmSetting_Load runs it calls
 * loadData and then sets whether btnLuuThoat can be pressed from _is_edit. Any code that reads or
 * writes the editor fields depends on that order: the controls exist only after construction, and
 * the button state is decided only after loadData returns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;
using DevExpress.XtraEditors;
using System.Runtime.CompilerServices;
using GARROLIO;
using DevExpress.XtraBars;

namespace GARROLIO
{
    public partial class frmSetting : GARROLIO.frmGlobal
    {
        /// <summary>
        /// Container for non-visual designer components; it stays null unless InitializeComponent
        /// assigns it, so code using it must allow for null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Root tab control; the page fields are declared out of numeric order (xtraTabPage3 comes
        /// later), so declaration position says nothing about page order.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        /// <summary>
        /// btnThoat is never touched in the code shown here, while btnLuuThoat is enabled or
        /// disabled by the load handler.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnThoat;
        private DevExpress.XtraEditors.SimpleButton btnLuuThoat;
        /// <summary>
        /// Page one editors: a logo picture editor plus text and memo editors whose tab_1_ suffixes
        /// name the field each one shows.
        /// </summary>
        private DevExpress.XtraEditors.PictureEdit tab_1_pictureEdit_LOGO;
        private DevExpress.XtraEditors.TextEdit tab_1_textEdit_WEBSITE;
        private DevExpress.XtraEditors.TextEdit tab_1_textEdit_EMAIL;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.TextEdit tab_1_textEdit_DIENTHOAI;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TextEdit tab_1_textEdit_DIACHI;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit tab_1_textEdit_MST;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.MemoEdit tab_1_memoEdit_TEN;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        /// <summary>
        /// Page four editors: a memo, header and footer picture editors, and two parallel text-edit
        /// series, QD_CD_n and QD_NK_n, where the same n marks a matching pair.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit tab_4_memoEdit_TEN;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.TextEdit tab_4_textEdit_QD_NK_6;
        private DevExpress.XtraEditors.TextEdit tab_4_textEdit_QD_NK_3;
        private DevExpress.XtraEditors.TextEdit tab_4_textEdit_QD_NK_5;
        private DevExpress.XtraEditors.TextEdit tab_4_textEdit_QD_NK_2;
        private DevExpress.XtraEditors.TextEdit tab_4_textEdit_QD_NK_4;
        private DevExpress.XtraEditors.TextEdit tab_4_textEdit_QD_CD_6;
        private DevExpress.XtraEditors.TextEdit tab_4_textEdit_QD_NK_1;
        private DevExpress.XtraEditors.TextEdit tab_4_textEdit_QD_CD_5;
        private DevExpress.XtraEditors.TextEdit tab_4_textEdit_QD_CD_3;
        private DevExpress.XtraEditors.LabelControl labelControl34;
        private DevExpress.XtraEditors.TextEdit tab_4_textEdit_QD_CD_2;
        private DevExpress.XtraEditors.TextEdit tab_4_textEdit_QD_CD_4;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraEditors.LabelControl labelControl33;
        private DevExpress.XtraEditors.TextEdit tab_4_textEdit_QD_CD_1;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.LabelControl labelControl32;
        private DevExpress.XtraEditors.TextEdit tab_4_textEdit_NOIKY;
        private DevExpress.XtraEditors.LabelControl labelControl31;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.PictureEdit tab_4_pictureEdit_footer;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.PictureEdit tab_4_pictureEdit_header;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        /// <summary>
        /// Page two numeric options use SpinEdit, so each value arrives as a number, not as free
        /// text.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit tab_2_spinEdit_lamtron;
        private DevExpress.XtraEditors.LabelControl labelControl54;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraEditors.PanelControl panelControl10;
        /// <summary>
        /// Page three pairs each check edit with a spin edit of similar name (noNcc with noNhacc,
        /// noKH with noKH, hethang with hethang); the names pair up, but nothing shown here links
        /// the two in code.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEdit_tab3_noNcc;
        private DevExpress.XtraEditors.CheckEdit checkEdit_tab3_noKH;
        private DevExpress.XtraEditors.CheckEdit checkEdit_tab3_hethang;
        private DevExpress.XtraEditors.SpinEdit spinEdit_tab3_noNhacc;
        private DevExpress.XtraEditors.SpinEdit spinEdit_tab3_noKH;
        private DevExpress.XtraEditors.SpinEdit spinEdit_tab3_hethang;
        private DevExpress.XtraEditors.SpinEdit tab_2_spinEdit_ngaysua;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Item 7 of the QD_NK and QD_CD series is declared here, apart from items 1 to 6, so a
        /// change to the series must cover both places.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit tab_4_textEdit_QD_NK_7;
        private DevExpress.XtraEditors.TextEdit tab_4_textEdit_QD_CD_7;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        /// <summary>
        /// Page two on/off options; together with the tab_2_ spin editors they make up the option
        /// set for that page.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit tab_2_checkEdit_CK;
        private DevExpress.XtraEditors.CheckEdit tab_2_checkEdit_VAT;
        private DevExpress.XtraEditors.SpinEdit tab_2_spinEdit_thapphan;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit tab_2_spinEdit_soluong;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SpinEdit tab_2_spinEdit_kieuphieu;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SpinEdit tab_2_spinEdit_kieuloinhuan;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.CheckEdit tab_2_checkEdit_MV;
        private DevExpress.XtraEditors.CheckEdit tab_2_checkEdit_viewall;
        private DevExpress.XtraEditors.CheckEdit tab_2_checkEdit_intructiep;
        private DevExpress.XtraEditors.CheckEdit tab_2_checkEdit_VATsauCK;
        private DevExpress.XtraEditors.CheckEdit tab_2_checkEdit_cotNocu;
        private DevExpress.XtraEditors.CheckEdit tab_2_checkEdit_cotCK;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.SpinEdit tab_2_spinEdit_xemtonkho;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.SpinEdit tab_2_spinEdit_xemgiacu;
        private DevExpress.XtraEditors.LabelControl labelControl28;
        private DevExpress.XtraEditors.CheckEdit tab_2_checkEdit_choChuyenkho;
        private DevExpress.XtraEditors.CheckEdit tab_2_checkEdit_canhbaosoluong;
        private DevExpress.XtraEditors.CheckEdit tab_2_checkEdit_nhapngayphieu;
        private DevExpress.XtraEditors.CheckEdit tab_2_checkEdit_cotMH;
        /// <summary>
        /// Second scrollable area, holding content that does not fit in the page's fixed size.
        /// </summary>
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl2;
        private DevExpress.XtraEditors.LabelControl labelControl37;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        /// <summary>
        /// Layout-only panel containers, numbered without regard to where they sit on screen.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.PanelControl panelControl11;
        private DevExpress.XtraEditors.PanelControl panelControl9;
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SpinEdit tab_2_spinEdit_loaithanhtoan;
        private DevExpress.XtraEditors.SpinEdit tab_2_spinEdit_formmacdinh;
        private DevExpress.XtraEditors.PanelControl panelControl16;
        private DevExpress.XtraEditors.PanelControl panelControl15;
        private DevExpress.XtraEditors.PanelControl panelControl14;
        private DevExpress.XtraEditors.PanelControl panelControl13;
        private DevExpress.XtraEditors.PanelControl panelControl12;

        /// <summary>
        /// Clears components and then creates every control; NoInlining keeps this constructor as a
        /// separate method call in the JIT, so it always shows up as its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public frmSetting()
        {
            components = null;
            InitializeComponent();
        }

        /// <summary>
        /// Load handler; it touches only loadData and the save-and-exit button, so all the editor
        /// state it relies on must already exist from the constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void frmSetting_Load(object sender, EventArgs e)
        {
            // Runs first so the button state below is set only after the data load returns; if
            // loadData throws, the line below is skipped and the button keeps its designer
            // setting.
            loadData();
            // The save-and-exit button is usable only when _is_edit is true. The flag is read once
            // here, so changing _is_edit later does not update the button unless this assignment
            // runs again.
            btnLuuThoat.Enabled = _is_edit;
        }
    }
}
