/*
 * Displays a read-only list of coupons in a grid, six rows to a page, with buttons to page up,
 * page down and close. The list is passed in through the constructor and bound on Load, which
 * first numbers each entry for the sequence column. itemUp_Click and itemDown_Click share
 * currentP, the 1-based page number, and move the grid's focused row to a page boundary before
 * scrolling that row to the top. Exceptions in these handlers are logged and otherwise swallowed.
 */
namespace Sale
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using NLog;
    using PosCommons.Model;
    using PosCommons.Model.Temp;
    using PosCommons.Model.UserModel;
    using PosCommons.UI;
    using sale.BLL;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class PartyCoupon : Form
    {
        public string partyId;
        public SalePanel salePanel;
        private ChangeDialog dialog = null;
        public SimpleButton simpleButton1;
        private GroupBox groupBox1;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn gridColumn6;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private GridColumn gridColumn5;
        private SoundButton itemUp;
        private SoundButton itemDown;
        /// <summary>
        /// Bound as the grid's data source on Load. A null or empty list leaves the grid unbound
        /// and its selection and view options unchanged.
        /// </summary>
        public System.Collections.Generic.List<CouponInfo> couponinfoList = null;                                // 用来临时存放优惠券信息的
        private NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Rows per page; both paging handlers compute page starts as multiples of this value.
        /// </summary>
        private int pageS = 6;              // 每页显示6个
        private int currentP = 1;           // 当前的页数
        public System.Collections.Generic.List<UserOrderCrm> orderList = null;
        public int ranx = 0;
        private string geo_Id = UserLoginModel.GEO_ID;
        private IContainer components = null;

        public PartyCoupon()
        {
            this.InitializeComponent();
        }

        public PartyCoupon(System.Collections.Generic.List<CouponInfo> partyCouponinfoList)
        {
            this.InitializeComponent();
            this.couponinfoList = partyCouponinfoList;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 加载优惠券列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PartyCoupon_Load(object sender, EventArgs e)
        {
            try
            {
                if (couponinfoList != null && couponinfoList.Count > 0)
                {
                    foreach (CouponInfo cp in couponinfoList)
                    {
                        // 数据序号
                        cp.Xuhao = couponinfoList.IndexOf(cp) + 1;
                    }
                    this.gridControl1.DataSource = couponinfoList;
                    this.gridView1.ClearSelection();                                          // 清除选中行
                    this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;      // 去掉焦点单元格
                    this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;       //去掉行焦点
                    this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;    //失去焦点后选中行不变色
                    this.gridView1.FocusRectStyle = DrawFocusRectStyle.None;                  //去掉焦点色块 
                    this.gridView1.OptionsView.ShowIndicator = false;
                }
            }
            catch (Exception ex)
            {
                logger.Error("PartyCoupon PartyCoupon_Load:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }
        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemUp_Click(object sender, EventArgs e)
        {
            try
            {
                // True only past the first page, that is when currentP is greater than 1.
                if (currentP * pageS - pageS > 0)
                {
                    int minus = 0;
                    // If focus already sits on a page's first row, step back a whole page;
                    // otherwise return to the start of the current page. Example: currentP 3 with
                    // focus on row 12 moves to row 6 and currentP becomes 2, while focus on row 14
                    // moves to row 12 and currentP stays 3.
                    if (gridView1.FocusedRowHandle % pageS == 0)
                    {
                        minus = 1;
                    }
                    this.gridView1.FocusedRowHandle = (currentP - (1 + minus)) * pageS;
                    currentP -= minus;
                }
                else
                {
                    this.gridView1.FocusedRowHandle = 0;
                }
                // Scrolls so the focused row is the top visible row, making it the first row of
                // the displayed page.
                gridView1.TopRowIndex = gridView1.FocusedRowHandle;
            }
            catch (Exception ex)
            {
                logger.Error("PartyCoupon itemUp_Click:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }
        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemDown_Click(object sender, EventArgs e)
        {
            try
            {
                // (currentP - 1) * pageS + pageS is the first row of the next page. Example with
                // 14 rows: from page 2, focus moves to row 12 and currentP becomes 3; pressing
                // again, 18 is not below 14, so focus goes to the last row, 13, and currentP stays
                // 3.
                if (((currentP - 1) * pageS + pageS) < this.gridView1.RowCount)
                {
                    this.gridView1.FocusedRowHandle = ((currentP - 1) * pageS + pageS);
                    currentP++;
                }
                else
                {
                    this.gridView1.FocusedRowHandle = gridView1.RowCount - 1;
                }
                gridView1.TopRowIndex = gridView1.FocusedRowHandle;
            }
            catch (Exception ex)
            {
                logger.Error("PartyCoupon itemDown_Click:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The six columns bind by FieldName to coupon properties. VisibleIndex, not declaration
        /// order, sets their on-screen order, so beginAt appears fifth.
        /// </summary>
        private void InitializeComponent()
        {
            GridLevelNode gridLevelNode1 = new GridLevelNode();
            this.simpleButton1 = new SimpleButton();
            this.groupBox1 = new GroupBox();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.gridColumn6 = new GridColumn();
            this.gridColumn1 = new GridColumn();
            this.gridColumn2 = new GridColumn();
            this.gridColumn3 = new GridColumn();
            this.gridColumn4 = new GridColumn();
            this.gridColumn5 = new GridColumn();
            this.itemUp = new SoundButton();
            this.itemDown = new SoundButton();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.gridControl1)).BeginInit();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.Appearance.BackColor = Color.FromArgb(104, 131, 244);
            this.simpleButton1.Appearance.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.simpleButton1.Appearance.ForeColor = Color.White;
            this.simpleButton1.Appearance.Options.UseBackColor = true;
            this.simpleButton1.Appearance.Options.UseFont = true;
            this.simpleButton1.Appearance.Options.UseForeColor = true;
            this.simpleButton1.ButtonStyle = BorderStyles.NoBorder;
            this.simpleButton1.Location = new Point(370, 484);
            this.simpleButton1.Margin = new Padding(0);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new Size(194, 50);
            this.simpleButton1.TabIndex = 11;
            this.simpleButton1.TabStop = false;
            this.simpleButton1.Text = "返        回";
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gridControl1);
            this.groupBox1.Font = new Font("微软雅黑", 12.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.ForeColor = Color.Black;
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(555, 461);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "优惠券详情（此处为优惠券清单展示，不是券使用界面）";
            // 
            // gridControl1
            // 
            this.gridControl1.Cursor = Cursors.Default;
            this.gridControl1.Dock = DockStyle.Fill;
            gridLevelNode1.RelationName = "Level1";
            this.gridControl1.LevelTree.Nodes.AddRange(new GridLevelNode[] {
            gridLevelNode1});
            this.gridControl1.Location = new Point(3, 26);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new Size(549, 432);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.HeaderPanel.ForeColor = Color.FromArgb(0, 64, 0);
            this.gridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.Row.ForeColor = Color.FromArgb(0, 64, 0);
            this.gridView1.Appearance.Row.Options.UseForeColor = true;
            this.gridView1.Columns.AddRange(new GridColumn[] {
            this.gridColumn6,
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.EditorShowMode = EditorShowMode.Click;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn6
            // 
            this.gridColumn6.AppearanceCell.ForeColor = Color.Black;
            this.gridColumn6.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn6.AppearanceHeader.ForeColor = Color.Black;
            this.gridColumn6.AppearanceHeader.Options.UseForeColor = true;
            this.gridColumn6.Caption = "券生效时间";
            this.gridColumn6.FieldName = "beginAt";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 4;
            this.gridColumn6.Width = 84;
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceCell.ForeColor = Color.Black;
            this.gridColumn1.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn1.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn1.AppearanceHeader.ForeColor = Color.Black;
            this.gridColumn1.AppearanceHeader.Options.UseForeColor = true;
            this.gridColumn1.Caption = "序号";
            this.gridColumn1.FieldName = "Xuhao";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 32;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceCell.ForeColor = Color.Black;
            this.gridColumn2.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn2.AppearanceHeader.ForeColor = Color.Black;
            this.gridColumn2.AppearanceHeader.Options.UseForeColor = true;
            this.gridColumn2.Caption = "券名称";
            this.gridColumn2.FieldName = "title";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 168;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceCell.ForeColor = Color.Black;
            this.gridColumn3.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn3.AppearanceHeader.ForeColor = Color.Black;
            this.gridColumn3.AppearanceHeader.Options.UseForeColor = true;
            this.gridColumn3.Caption = "券面值";
            this.gridColumn3.FieldName = "reduceCost";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 47;
            // 
            // gridColumn4
            // 
            this.gridColumn4.AppearanceCell.ForeColor = Color.Black;
            this.gridColumn4.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn4.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridColumn4.AppearanceHeader.ForeColor = Color.Black;
            this.gridColumn4.AppearanceHeader.Options.UseForeColor = true;
            this.gridColumn4.Caption = "优惠券门槛";
            this.gridColumn4.FieldName = "useThreshold";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn4.Width = 87;
            // 
            // gridColumn5
            // 
            this.gridColumn5.AppearanceCell.ForeColor = Color.Black;
            this.gridColumn5.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn5.AppearanceHeader.ForeColor = Color.Black;
            this.gridColumn5.AppearanceHeader.Options.UseForeColor = true;
            this.gridColumn5.Caption = "券截至时间";
            this.gridColumn5.FieldName = "stopTime";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 5;
            this.gridColumn5.Width = 86;
            // 
            // itemUp
            // 
            this.itemUp.Appearance.BackColor = Color.FromArgb(104, 131, 244);
            this.itemUp.Appearance.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.itemUp.Appearance.ForeColor = Color.White;
            this.itemUp.Appearance.Options.UseBackColor = true;
            this.itemUp.Appearance.Options.UseFont = true;
            this.itemUp.Appearance.Options.UseForeColor = true;
            this.itemUp.ButtonStyle = BorderStyles.NoBorder;
            this.itemUp.Location = new Point(12, 484);
            this.itemUp.Margin = new Padding(0);
            this.itemUp.Name = "itemUp";
            this.itemUp.Size = new Size(121, 50);
            this.itemUp.TabIndex = 387;
            this.itemUp.TabStop = false;
            this.itemUp.Text = "上翻";
            this.itemUp.Click += new EventHandler(this.itemUp_Click);
            // 
            // itemDown
            // 
            this.itemDown.Appearance.BackColor = Color.FromArgb(104, 131, 244);
            this.itemDown.Appearance.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.itemDown.Appearance.ForeColor = Color.White;
            this.itemDown.Appearance.Options.UseBackColor = true;
            this.itemDown.Appearance.Options.UseFont = true;
            this.itemDown.Appearance.Options.UseForeColor = true;
            this.itemDown.ButtonStyle = BorderStyles.NoBorder;
            this.itemDown.Location = new Point(159, 484);
            this.itemDown.Margin = new Padding(0);
            this.itemDown.Name = "itemDown";
            this.itemDown.Size = new Size(121, 50);
            this.itemDown.TabIndex = 388;
            this.itemDown.TabStop = false;
            this.itemDown.Text = "下翻";
            this.itemDown.Click += new EventHandler(this.itemDown_Click);
            // 
            // PartyCoupon
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(579, 549);
            this.Controls.Add(this.itemUp);
            this.Controls.Add(this.itemDown);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.simpleButton1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "PartyCoupon";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PartyInfoWin";
            this.Load += new EventHandler(this.PartyCoupon_Load);
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.gridControl1)).EndInit();
            ((ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
