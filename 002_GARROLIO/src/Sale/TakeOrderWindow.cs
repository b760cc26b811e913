/*
 * Lists the held orders whose SALE_TYPE equals the sale screen's saleStatus, newest first, and on
 * 提单 loads the selected one back into that SalePanel. The PAUSE_ORDER head row and its
 * PAUSE_ORDER_ITEM rows, joined to PRODUCT for SALE_UNIT, replace salePanel.saleItems and set the
 * panel's order, member and deposit fields. The panel's grid and customer display are then
 * refreshed, and the window closes through returnBtn_Click. The database is only read here, and a
 * failure while loading is logged and reported in a tips dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NLog;
using PosCommons.Database;
using PosCommons.Model.ProductModel;
using PosCommons.UI;

namespace Sale
{
    /// <summary>
    /// 提单: the held orders of the current sale type (PAUSE_ORDER). 提单 puts the chosen one back
    /// on the sale screen, which it shows again, as 返回 does; the hold itself is deleted once the
    /// order is paid or cancelled.
    /// </summary>
    public partial class TakeOrderWindow : Form
    {
        private Logger logger = LogManager.GetCurrentClassLogger();
        private readonly SalePanel salePanel;
        private DataBase db = new DataBase();

        public TakeOrderWindow(SalePanel salePanel)
        {
            InitializeComponent();
            this.salePanel = salePanel;
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("saleType", salePanel.saleStatus);
            // Column 0 is the hold id (挂单号), which takeBtn_Click reads from Cells[0], so the id
            // column must stay first in this SELECT.
            dataGridView1.DataSource = db.GetDataTable("SELECT PAUSE_ORDER_ID AS 挂单号, PRODUCT_NUM AS 商品数, AMOUNT_SUM AS 金额, CREATED_STAMP AS 挂单时间 FROM PAUSE_ORDER WHERE SALE_TYPE = @saleType ORDER BY CREATED_STAMP DESC", p);
        }

        private void takeBtn_Click(object sender, EventArgs e)
        {
            // With no rows (AllowUserToAddRows is false, so an empty result shows no row) there is
            // no current row and nothing to load.
            if (dataGridView1.CurrentRow == null)
            {
                return;
            }
            try
            {
                Dictionary<string, object> p = new Dictionary<string, object>();
                p.Add("id", dataGridView1.CurrentRow.Cells[0].Value.ToString());
                DataRow head = db.GetDataRow("SELECT * FROM PAUSE_ORDER WHERE PAUSE_ORDER_ID = @id", p);
                DataTable items = db.GetDataTable("SELECT I.*, P.SALE_UNIT FROM PAUSE_ORDER_ITEM I LEFT JOIN PRODUCT P ON I.PRODUCT_ID = P.PRODUCT_ID WHERE I.PAUSE_ORDER_ID = @id ORDER BY I.PAUSE_ORDER_ITEM_ID", p);
                string id = head["PAUSE_ORDER_ID"].ToString();
                // Cleared first so that the numbering below restarts: each saleItemIndex is Count
                // + 1 before the Add, giving "1", "2", "3" in PAUSE_ORDER_ITEM_ID order.
                salePanel.saleItems.Clear();
                foreach (DataRow r in items.Rows)
                {
                    SaleItem item = new SaleItem();
                    item.saleItemIndex = (salePanel.saleItems.Count + 1).ToString();
                    item.pauseOrderId = id;
                    item.productId = r["PRODUCT_ID"].ToString();
                    item.productName = r["PRODUCT_NAME"].ToString();
                    item.saleUnit = r["SALE_UNIT"].ToString();
                    item.saleUnitName = r["PRODUCT_UNIT"].ToString();
                    item.productTypeId = r["PRODUCT_TYPE_ID"].ToString();
                    item.saleNum = Amount(r["PRODUCT_NUM"]);
                    item.unitPrice = Amount(r["SALE_AMOUNT"]);
                    item.shouldPay = Amount(r["AR_AMOUNT"]);
                    item.malingAmount = Amount(r["PR_AMOUNT"]);
                    item.realPay = Amount(r["AP_AMOUNT"]);
                    item.saleAmount = Amount(r["DISCOUNT_AMOUNT"]);
                    item.discountAmount = Amount(r["CX_DISOUNT_AMOUNT"]);
                    // Kept as the string form of the parsed decimal, so "12.50" stays "12.50" and
                    // a null column becomes "0".
                    item.actualAmount = Amount(r["ORIGINAL_AMOUNT"]).ToString();
                    item.promoPlanId = r["PRODUCT_PROMO_ID"].ToString();
                    item.promoPlan = r["PROMO_TEXT"].ToString();
                    item.malingWay = r["MALING_WAY"].ToString();
                    // A hold without MALING_DIGITS gets 2 digits.
                    item.malingDigits = r["MALING_DIGITS"] == DBNull.Value ? 2 : Convert.ToInt32(r["MALING_DIGITS"]);
                    item.itemPromoIntegral = r["ITEM_INTEGRAL"].ToString();
                    item.oprId = r["GUID"].ToString();
                    item.isMain = r["IS_MAIN"].ToString();
                    item.saleType = r["SALE_TYPE"].ToString();
                    item.attrName1 = r["ATTR_NAME1"].ToString();
                    item.attrName2 = r["ATTR_NAME2"].ToString();
                    item.attrName3 = r["ATTR_NAME3"].ToString();
                    item.attrName4 = r["ATTR_NAME4"].ToString();
                    item.attrName5 = r["ATTR_NAME5"].ToString();
                    item.attrName6 = r["ATTR_NAME6"].ToString();
                    item.attrName7 = r["ATTR_NAME7"].ToString();
                    item.otherName = r["OTHER_NAME"].ToString();
                    item.promoSharing = r["PROMO_SHARING"].ToString();
                    item.isGift = r["IS_GIFT"].ToString();
                    // These two come from the panel and a fixed "1", not from the stored item.
                    item.storePromoIntegral = salePanel.storePromoIntegral;
                    item.proPromoIntegral = "1";
                    salePanel.saleItems.Add(item);
                }
                // The hold id serves as both the pause order id and saleOrderIdJK of the restored
                // sale.
                salePanel.pauseOrderId = id;
                salePanel.saleOrderIdJK = id;
                salePanel.partyId = head["PARTY_ID"].ToString();
                salePanel.partyIntegral = head["PARTY_INTEGRAL"].ToString();
                salePanel.lblmemberLeftMoney = head["MEMBER_BALANCE"].ToString();
                salePanel.dwnpayAmount = Amount(head["ZD_AMOUNT"]);
                salePanel.pasueInDate = head["CREATED_STAMP"].ToString();
                // saleItems was changed directly, so the grid is refreshed, its row-count handler
                // is run by hand (with null sender and args), and then the customer display is
                // redrawn from the same list.
                salePanel.gridView1.RefreshData();
                salePanel.gridView1_RowCountChanged(null, null);
                salePanel.refreshCusSrc(salePanel.saleItems);
                // Reuses the 返回 handler to close this window and show the sale screen again.
                returnBtn_Click(sender, e);
            }
            catch (Exception ex)
            {
                logger.Error("TakeOrderWindow takeBtn_Click:" + ex.Message);
                TipsDialog.show("提示信息", "失败原因：提单加载数据异常，请稍后再试！");
            }
        }

        private static decimal Amount(object value)
        {
            decimal d;
            // A null column or text that decimal.TryParse rejects (in the current culture) gives
            // 0, e.g. DBNull → 0, "abc" → 0, "3.5" → 3.5.
            return value == DBNull.Value || !decimal.TryParse(value.ToString(), out d) ? 0 : d;
        }

        private void returnBtn_Click(object sender, EventArgs e)
        {
            Close();
            salePanel.Show();
        }
    }
}
