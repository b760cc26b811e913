/*
 * Base form for other screens. On load it resolves a form name, fetches that name's role string
 * and sets six permission flags from it with indexes 0 to 5, then sets the window icon. Print
 * hands a grid, tree list or chart to clsPrint along with titles and options. Escape cancels the
 * form, and subclasses can raise DataChange through OnDataChange.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GARROLIO
{
    public partial class frmGlobal : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// When null or empty, the Load handler replaces it with the form's Name, so set it before
        /// the form loads to look up roles under another name.
        /// </summary>
        public string _form_name;
        protected DataAccess.common db = new DataAccess.common();
        protected static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        protected bool _is_view = false;
        protected bool _is_add = false;
        protected bool _is_edit = false;
        protected bool _is_delete = false;
        protected bool _is_print = false;
        protected bool _is_approve = false;
        protected DevExpress.Utils.WaitDialogForm wd = null;

        public event EventHandler DataChange;

        public frmGlobal()
        {
            InitializeComponent();
        }

        protected virtual void OnDataChange(EventArgs e)
        {
            // Copying the delegate to a local before the null check keeps a handler that
            // unsubscribes between check and call from causing a null invocation.
            EventHandler handler = this.DataChange;
            if (handler != null)
                handler(this, e);
        }

        #region events
        private void frmGlobal_Load(object sender, EventArgs e)
        {
            if ((_form_name ?? "") == "") _form_name = this.Name;
            string role_string = globalFunction.getRoleForm(_form_name);
            _is_view = globalFunction.checkRole(role_string, 0);
            _is_add = globalFunction.checkRole(role_string, 1);
            _is_edit = globalFunction.checkRole(role_string, 2);
            _is_delete = globalFunction.checkRole(role_string, 3);
            _is_print = globalFunction.checkRole(role_string, 4);
            _is_approve = globalFunction.checkRole(role_string, 5);
            this.Icon = Properties.Resources.garrolio;
        }
        #endregion

        #region method
        public void Print(object srcControl, string title1, string title2, string title3, int type, bool isXls = false, bool isLandscape = false)
        {
            clsPrint print = new clsPrint();
            // Matching is by the runtime type's simple name, so a subclass of these controls with
            // another name matches none of the three checks.
            if(srcControl.GetType().Name == "GridControl")
                print.gridControl = srcControl as DevExpress.XtraGrid.GridControl;
            if (srcControl.GetType().Name == "TreeList")
                print.treeList = srcControl as DevExpress.XtraTreeList.TreeList;
            if (srcControl.GetType().Name == "ChartControl")
                print.chartControl = srcControl as DevExpress.XtraCharts.ChartControl;

            // An empty title1 falls back to the form caption in upper case.
            print.title1 = string.IsNullOrEmpty(title1) ? this.Text.ToUpper() : title1;
            print.title2 = title2;
            print.title3 = title3;
            print.loainguoiky = type;
            print.Print(isXls, isLandscape);
        }
        #endregion

        private void frmGlobal_KeyDown(object sender, KeyEventArgs e)
        {
            // This also catches keys pressed inside child controls because the designer sets
            // KeyPreview, and setting DialogResult closes a form shown modally.
            if (e.KeyCode == Keys.Escape)
                this.DialogResult = DialogResult.Cancel;
        }
    }
}
