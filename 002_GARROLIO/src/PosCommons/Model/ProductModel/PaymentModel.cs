/*
 * Holds one stored payment row that carries an ORDER_ID. Its MAX_, SHOULD_, CHANGE_ and COUPON_
 * fields match PayItem's amounts in upper-case form.
 */
using System;

namespace PosCommons.Model.ProductModel
{
    public class PaymentModel
    {
        public string PAYMENT_ID { get; set; }

        public string EXT_PAYMENT_ID { get; set; }

        public string ORDER_ID { get; set; }

        public string PAY_NOTE { get; set; }

        public string PAYMENT_METHOD_TYPE_ID { get; set; }

        public string SYS_TRANSACTION_ID { get; set; }

        public string PLATFORM_TYPE { get; set; }

        public string STATUS_ID { get; set; }

        public string PRODUCT_STORE_ID { get; set; }

        public string USER_LOGIN_ID { get; set; }

        public decimal MAX_AMOUNT { get; set; }

        public decimal SHOULD_AMOUNT { get; set; }

        public decimal CHANGE_AMOUNT { get; set; }

        public decimal COUPON_AMOUNT { get; set; }

        public decimal COUPON_NUM { get; set; }

        /// <summary>
        /// The three stamps are non-nullable. Any that are never set hold DateTime.MinValue, and
        /// that value travels wherever the row is written.
        /// </summary>
        public DateTime CREATED_STAMP { get; set; }

        public DateTime LAST_UPDATED_STAMP { get; set; }

        public DateTime POSTING_DATE { get; set; }
    }
}
