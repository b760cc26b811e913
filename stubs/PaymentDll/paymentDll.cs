// Stand-in for PaymentDll.paymentDll, the mobile (Alipay/WeChat) payment client. No payment
// service is reached: every payment answers unpaid, unless a test sets answerPaid. Each answer is
// appended to DLLS\payment.log beside the program, the log that the payment window shows.
using System;
using System.IO;

namespace PaymentDll
{
    public class PayRep
    {
        public string sysTransactionId = "";
        public string payPlatformType = "";
        public string partyId = "";
        public string userLoginId = "";
        /// <summary>
        /// In cents.
        /// </summary>
        public string actualAmount = "0";
        public string otherDiscountAmount = "0";
        public string storeDiscountAmount = "0";
        public string reqDescribe = "";
        public string qrCodeContent = "";
        public string qrCodeimgUrl = "";
        public string qrCodeSmallImgUrl = "";
        public string orderStatus = "";
    }

    public class paymentDll
    {
        public const string Unpaid = "UNPAID";
        public const string Paid = "000000PAYSUCCESS";

        /// <summary>
        /// Set only by a test: every later payment then succeeds for its full amount.
        /// </summary>
        public static bool answerPaid;

        public static string LogPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DLLS", "payment.log"); }
        }

        public PayRep myPayRep = new PayRep();

        /// <summary>
        /// mode "11" pays, "12" asks again about a payment that was waiting; the answer holds
        /// "000000PAYSUCCESS" when paid.
        /// </summary>
        public string payment(string amount, string paymentId, string orderId, string maxAmount, string promoMarker, string payCode, bool isCoupon, bool isRefund, string mode)
        {
            string answer = Unpaid;
            myPayRep.reqDescribe = "移动支付未接入，未收款";
            if (answerPaid)
            {
                answer = Paid;
                myPayRep.reqDescribe = "支付成功";
                myPayRep.sysTransactionId = paymentId;
                myPayRep.payPlatformType = "1";
                myPayRep.orderStatus = "SUCCESS";
                myPayRep.actualAmount = ((long)Math.Round(Convert.ToDecimal(amount) * 100)).ToString();
            }
            Directory.CreateDirectory(Path.GetDirectoryName(LogPath));
            File.AppendAllText(LogPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + orderId + " " + amount + " " + answer + ":" + myPayRep.reqDescribe + Environment.NewLine);
            return answer;
        }
    }
}
