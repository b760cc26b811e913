using System;
using System.Linq;
using System.Windows.Forms;
using NLog;
using PosCommons.Database;

namespace Sale
{
    /// <summary>
    /// 促销信息: the store's running promotions, or after saleEntry the promotion figures of the
    /// sale in progress. Shown inside the main window in place of the sale screen (SalePanel), to
    /// which 返回 goes back.
    /// </summary>
    public partial class PromotionInfo : Form
    {
        private Logger logger = LogManager.GetCurrentClassLogger();
        private readonly Form owner;

        public PromotionInfo(Form owner)
        {
            InitializeComponent();
            this.owner = owner;
            try
            {
                dataGridView1.DataSource = new DataBase().GetDataTable("SELECT PROMO_NAME AS 促销名称, PROMO_TEXT AS 促销说明, FROM_DATE AS 开始时间, THRU_DATE AS 结束时间 FROM PRODUCT_PROMO WHERE FROM_DATE <= GETDATE() AND (THRU_DATE IS NULL OR THRU_DATE > GETDATE()) ORDER BY FROM_DATE");
            }
            catch (Exception ex)
            {
                logger.Error("PromotionInfo:" + ex.Message);
            }
        }

        /// <summary>
        /// Shows each line of the current sale with its promotion and amounts.
        /// </summary>
        public void saleEntry()
        {
            dataGridView1.DataSource = SalePanel.getInstance().saleItems.Select(i => new { 商品 = i.productName, 促销 = i.promoPlan, 应收 = i.shouldPay, 优惠 = i.saleAmount, 实收 = i.realPay }).ToList();
        }

        private void returnBtn_Click(object sender, EventArgs e)
        {
            Close();
            if (owner is SalePanel)
            {
                owner.Show();
            }
        }
    }
}
