/*
 * A read-only window that lists the ZY_STORE_TASTE_TEMP rows with status 0 or 1, ordered by cup
 * number. The query runs once, when the form loads.
 */
using System;
using System.Windows.Forms;
using NLog;
using PosCommons.Database;

namespace sale
{
    /// <summary>
    /// 下料队列: the rows waiting for the seasoning dispenser (status 0) or sent to it (1).
    /// </summary>
    public partial class BlankingQueue : Form
    {
        private Logger logger = LogManager.GetCurrentClassLogger();

        public BlankingQueue()
        {
            InitializeComponent();
        }

        private void BlankingQueue_Load(object sender, EventArgs e)
        {
            // A failed query is only logged. The grid then stays empty and the window still opens.
            try
            {
                // The Chinese aliases become the grid's column headers.
                dataGridView1.DataSource = new DataBase().GetDataTable("SELECT ORDER_ID AS 订单号, PRODUCT_NAME AS 商品, TASTE AS 口味, CORNET AS 杯号, STATUS AS 状态 FROM ZY_STORE_TASTE_TEMP WHERE STATUS IN ('0','1') ORDER BY CORNET");
            }
            catch (Exception ex)
            {
                logger.Error("BlankingQueue_Load:" + ex.Message);
            }
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
