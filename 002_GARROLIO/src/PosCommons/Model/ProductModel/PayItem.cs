/*
 * Describes one payment line, numbered by payItemIndex, with string identifiers and flags, decimal
 * amounts and a bool isSuccess.
 */
namespace PosCommons.Model.ProductModel
{
    public class PayItem
    {
        public int payItemIndex { get; set; }

        public string paymentId { get; set; }

        public string payMethod { get; set; }

        public string payMethodTypeId { get; set; }

        public string extPaymentId { get; set; }

        public string statusId { get; set; }

        public string mobilePayMethodTypeId { get; set; }

        public string sysTransactionId { get; set; }

        /// <summary>
        /// platformType and platform_type are two separate properties. Setting one leaves the other
        /// unchanged, so a mapper keyed on one name fills only that property.
        /// </summary>
        public string platformType { get; set; }

        public string platform_type { get; set; }

        public string userLoginId { get; set; }

        /// <summary>
        /// isChange is a string, not a bool, so callers compare it as text.
        /// </summary>
        public string isChange { get; set; }

        public string payNote { get; set; }

        public string otherName { get; set; }

        public decimal maxAmount { get; set; }

        public decimal shouldAmount { get; set; }

        public decimal changeAmount { get; set; }

        public decimal couponAmount { get; set; }

        public decimal couponNum { get; set; }

        /// <summary>
        /// Defaults to false, so a new item counts as not succeeded until this is set.
        /// </summary>
        public bool isSuccess { get; set; }
    }
}
