/*
 * Holds one payment record: QR code content and image URLs, platform and transaction identifiers,
 * five decimal amounts and two DateTime values.
 */
using System;

namespace PosCommons.Model
{
    public class MiyaPaymentModel
    {
        public string PAYMENT_ID { get; set; }

        public string DESCRIPTION { get; set; }

        public string PAYTY_ID { get; set; }

        public string PLATFORM_TYPE { get; set; }

        public string QR_CODE_CONTENT { get; set; }

        public string QR_CODE_IMAGE_URL { get; set; }

        public string QR_CODE_SIMALL_IMAGE_URL { get; set; }

        public string STATUS { get; set; }

        public string SYS_TRANSACTION_ID { get; set; }

        public string USER_LOGIN_ID { get; set; }

        public string PRODUCT_STORE_ID { get; set; }

        /// <summary>
        /// None of the amounts is derived from another here. Any relation between ACTUAL_AMOUNT,
        /// ORIGINAL_AMOUNT and the discounts is set by whoever fills the object.
        /// </summary>
        public decimal ACTUAL_AMOUNT { get; set; }

        public decimal ALIPY_OR_OTHER_DISCOUNT_AMOUNT { get; set; }

        public decimal DISCOUNT_AMOUNT { get; set; }

        public decimal REFUND_AMOUNT { get; set; }

        public decimal ORIGINAL_AMOUNT { get; set; }

        public DateTime PAYMENT_TIME { get; set; }

        public DateTime POSTING_DATE { get; set; }
    }
}
