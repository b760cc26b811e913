// Stand-in for Payment.dll (Payment.Run.Paymentcrm), the payment window that the sale screen
// opens by reflection with the order to pay. No payment service is reached: it tells the cashier
// that the order is unpaid and leaves the order on the sale screen.
using System.Windows.Forms;

namespace Payment
{
    public class Run
    {
        /// <summary>
        /// The first argument is the amount due; the others (order, promotions, member, sale
        /// screen) are not used. Returns false: unpaid.
        /// </summary>
        public bool Paymentcrm(object payAmount, object changeAmount, object discountAmount, object pauseInDate, object shouldPayAmount,
            object originalPayAmount, object orderPromoId, object orderPromoName, object promoAmount, object discoutAmount,
            object salePanel, object orderPromoIntegral, object saleItems, object partyId, object ftoken, object barCode,
            object nfcBarCode, object assetId, object isHy, object memberLeftMoney, object isShare, object perOrderDic,
            object saleOrderId, object listPromoMoney, object promoSum, object promoRebate, object customerId, object saleStatus,
            object otherPromoShare, object memberLeftMoneyText)
        {
            MessageBox.Show("应付 " + payAmount + "：支付服务未接入，订单未支付。", "收银");
            return false;
        }
    }
}
