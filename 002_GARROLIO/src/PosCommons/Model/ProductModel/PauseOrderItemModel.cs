/*
 * Holds one line of a paused order and shares the PAUSE_ORDER_ID field with PauseOrderHeader.
 * Text, flags and GUID are strings, and amounts are decimals.
 */
namespace PosCommons.Model.ProductModel
{
    public class PauseOrderItemModel
    {
        public string PAUSE_ORDER_ITEM_ID { get; set; }

        public string PAUSE_ORDER_ID { get; set; }

        public string PRODUCT_ID { get; set; }

        public string PRODUCT_NAME { get; set; }

        public string PRODUCT_UNIT { get; set; }

        public string PRODUCT_TYPE_ID { get; set; }

        public string PRODUCT_PROMO_ID { get; set; }

        public string PROMO_TEXT { get; set; }

        /// <summary>
        /// MALING_WAY and MALING_DIGITS mirror Product.malingWay and Product.malingDigits, but
        /// MALING_DIGITS here is a plain int that defaults to 0.
        /// </summary>
        public string MALING_WAY { get; set; }

        public string ITEM_INTEGRAL { get; set; }

        public string GUID { get; set; }

        public string IS_MAIN { get; set; }

        public string SALE_TYPE { get; set; }

        public string ATTR_NAME1 { get; set; }

        public string ATTR_NAME2 { get; set; }

        public string ATTR_NAME3 { get; set; }

        public string ATTR_NAME4 { get; set; }

        public string ATTR_NAME5 { get; set; }

        public string ATTR_NAME6 { get; set; }

        public string ATTR_NAME7 { get; set; }

        /// <summary>
        /// ZD_AMOUNT is a string, unlike the decimal amount fields below, so it must be parsed
        /// before arithmetic.
        /// </summary>
        public string ZD_AMOUNT { get; set; }

        public string OTHER_NAME { get; set; }

        public string PROMO_SHARING { get; set; }

        public string IS_GIFT { get; set; }

        /// <summary>
        /// This is a decimal, so a line can hold a fractional quantity such as 0.35.
        /// </summary>
        public decimal PRODUCT_NUM { get; set; }

        public decimal SALE_AMOUNT { get; set; }

        public decimal AR_AMOUNT { get; set; }

        public decimal PR_AMOUNT { get; set; }

        public decimal AP_AMOUNT { get; set; }

        public decimal DISCOUNT_AMOUNT { get; set; }

        /// <summary>
        /// This amount is kept separately from DISCOUNT_AMOUNT, and nothing here adds the two
        /// together.
        /// </summary>
        public decimal CX_DISOUNT_AMOUNT { get; set; }

        public decimal ORIGINAL_AMOUNT { get; set; }

        public int MALING_DIGITS { get; set; }
    }
}
