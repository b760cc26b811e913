/*
 * Holds one order line, which shares ORDER_ID with OrderHeaderModel. Identifiers, flags and
 * quantities are strings, and prices and amounts are decimals.
 */
using System;

namespace PosCommons.Model
{
    public class OrderItemModel
    {
        public string ORDER_ID { get; set; }

        public string ORDER_ITEM_SEQ_ID { get; set; }

        public string PRODUCT_ID { get; set; }

        public string PRODUCT_NAME { get; set; }

        public string PRODUCT_STORE_ID { get; set; }

        public string EXTERNAL_ID { get; set; }

        public string ITEM_INTEGRAL { get; set; }

        /// <summary>
        /// QUANTITY and MINOR_QUANTITY are strings, so any arithmetic with the decimal prices needs
        /// a parse first, for example "2.5" to 2.5m.
        /// </summary>
        public string QUANTITY { get; set; }

        public string MINOR_QUANTITY { get; set; }

        public string FACILITY_ID { get; set; }

        public string BATCH_ID { get; set; }

        public string IS_GIFT { get; set; }

        public string IS_MAIN { get; set; }

        public string PROMO_ID { get; set; }

        public string ATTR_NAME2 { get; set; }

        public string ATTR_NAME3 { get; set; }

        public string ATTR_NAME4 { get; set; }

        public string ATTR_NAME5 { get; set; }

        public string ATTR_NAME6 { get; set; }

        public string ATTR_NAME7 { get; set; }

        public decimal DISPLAY_PRICE { get; set; }

        public decimal BASE_PRICE { get; set; }

        public decimal UNIT_PRICE { get; set; }

        public decimal PRODUCT_UNIT_PRICE { get; set; }

        public decimal SALE_AMOUNT { get; set; }

        public decimal ORIGINAL_AMOUNT { get; set; }

        public decimal DISCOUNT_AMOUNT { get; set; }

        /// <summary>
        /// ATTR_NAME1 is a decimal, unlike ATTR_NAME2 to ATTR_NAME7, which are strings.
        /// </summary>
        public decimal ATTR_NAME1 { get; set; }

        public DateTime POSTING_DATE { get; set; }
    }
}
