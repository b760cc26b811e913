/*
 * Shows the amounts of an order promotion and lets the cashier pay with it, pay without it, or go
 * back to the sale. The caller must set the public fields before the form is shown, because Load
 * builds its labels from them. Both pay buttons pass their amounts to pay(), which hides this
 * window, runs FastPayChoose modally, then closes this window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sale
{
    /// <summary>
    /// 整单促销 before quick pay: the order promotion the sale screen worked out (promoList[0],
    /// with its amounts already set on this form). 享受促销 opens quick pay at the promotion
    /// price, 不享受促销 at the original price; both, and 返回, drop an order gift line first
    /// unless the promotion is taken.
    /// </summary>
    public partial class FastPayPromotionWin : Form
    {
        public List<SalePanel.OrderPromoInfo> promoList;
        public SalePanel salePan;
        public string moZero;
        public string originalPayAmount;
        public decimal enjoyCxAmount;
        public string shouldPayAmount;
        public string payAmount;
        public string orderPromoId;
        public string orderPromoName;
        public string itemPromoAmount;
        public string promoAmount;
        public string promoName;
        public string orderPromoIntegral;
        public string pasueInDate = "";
        public string isShareAll = string.Empty;
        public string saleStatus = string.Empty;
        public string otherPromoShare = string.Empty;
        public string lblmemberLeftMoney = string.Empty;
        public bool enjoyOrderPromoGift = false;
        private readonly Dictionary<string, string> perOrderDic;
        private readonly string saleOrderId;

        /// <summary>
        /// perOrderDic and saleOrderIdJK are only stored here, to be handed on to FastPayChoose.
        /// </summary>
        public FastPayPromotionWin(Dictionary<string, string> perOrderDic, string saleOrderIdJK)
        {
            InitializeComponent();
            this.perOrderDic = perOrderDic;
            saleOrderId = saleOrderIdJK;
        }

        private void FastPayPromotionWin_Load(object sender, EventArgs e)
        {
            label1.Text = "促销：" + promoName;
            label2.Text = "原价：" + originalPayAmount + "    优惠：" + promoAmount;
            label3.Text = "应收：" + shouldPayAmount;
        }

        private void enjoyBtn_Click(object sender, EventArgs e)
        {
            // Example: with originalPayAmount "120.00" and shouldPayAmount "100.00", discount is
            // "20.00".
            string discount = (Convert.ToDecimal(originalPayAmount) - Convert.ToDecimal(shouldPayAmount)).ToString("F2");
            pay(payAmount, shouldPayAmount, orderPromoId, orderPromoName, promoAmount, discount, orderPromoIntegral);
        }

        private void doNotPromoBtn_Click(object sender, EventArgs e)
        {
            removeOrderGift();
            // Declining pays the original amount as both the amount and the amount due. It passes
            // no promotion id or name, only the item-level promotion amount, a zero discount and
            // integral "1".
            pay(originalPayAmount, originalPayAmount, null, null, itemPromoAmount, "0.00", "1");
        }

        private void returnBtn_Click(object sender, EventArgs e)
        {
            removeOrderGift();
            Close();
        }

        private void removeOrderGift()
        {
            // RemoveAll returns how many lines it removed, so the grid is refreshed only when at
            // least one gift line went. The row-count handler is then called directly with null
            // arguments.
            if (salePan.saleItems.RemoveAll(i => i.isOrderGift == "Y") > 0)
            {
                salePan.gridView1.RefreshData();
                salePan.gridView1_RowCountChanged(null, null);
            }
        }

        private void pay(string amount, string should, string promoId, string promoName, string promo, string discount, string integral)
        {
            // This window is hidden during the modal payment dialog. It closes once that dialog
            // returns, whatever the dialog's result.
            Hide();
            FastPayChoose cs = new FastPayChoose(amount, "0.00", "0.00", pasueInDate, should, originalPayAmount, promoId, promoName, promo, discount, salePan, integral,
                salePan.saleItems, salePan.partyId, salePan.isHy, salePan.memberLeftMoney, isShareAll, perOrderDic, saleOrderId, salePan.listPromoMoney, salePan.sumMoney, "0.00",
                salePan.customerId, saleStatus, otherPromoShare, lblmemberLeftMoney);
            cs.ShowDialog();
            Close();
        }
    }
}
