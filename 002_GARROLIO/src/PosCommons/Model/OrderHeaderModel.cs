/*
 * Holds one sales order header. Identifiers, flags and status codes are strings; there are four
 * decimal totals and four DateTime stamps, and the class has no behaviour.
 */
using System;

namespace PosCommons.Model
{
    public class OrderHeaderModel
    {
        public string ORDER_ID { get; set; }

        /// <summary>
        /// Only ATTR_NAME1, 2, 5, 6, 7 and 9 exist on this class, while OrderItemModel has
        /// ATTR_NAME2 to ATTR_NAME7.
        /// </summary>
        public string ATTR_NAME1 { get; set; }

        public string ATTR_NAME2 { get; set; }

        public string ATTR_NAME5 { get; set; }

        public string ATTR_NAME6 { get; set; }

        public string ATTR_NAME7 { get; set; }

        public string ATTR_NAME9 { get; set; }

        public string SERIAL_NO { get; set; }

        public string POS_NO { get; set; }

        public string EXTERNAL_ID { get; set; }

        public string PRINT_NUM { get; set; }

        public string PRODUCT_STORE_ID { get; set; }

        public string CREATED_BY { get; set; }

        public string IS_PEELING { get; set; }

        public string STATUS_ID { get; set; }

        public string SALES_CHANNEL_ENUM_ID { get; set; }

        public string PARTY_ID { get; set; }

        /// <summary>
        /// PAUSE_IN_DATE is a string, unlike the DateTime TAKEAWAY_DATE, so its format is whatever
        /// text the caller stores.
        /// </summary>
        public string PAUSE_IN_DATE { get; set; }

        public string ORDER_INTEGRAL { get; set; }

        public string RETURN_STATUS { get; set; }

        public string WAREHOUSE_STATUS { get; set; }

        public string RETURN_APPLY_STATUS { get; set; }

        public string PRODUCT_PROMO_ID { get; set; }

        public string MOVEMENT_TYPE_ID { get; set; }

        /// <summary>
        /// The four totals are stored independently, and nothing in this class keeps them
        /// consistent with each other.
        /// </summary>
        public decimal GRAND_TOTAL { get; set; }

        public decimal DISPLAY_PRICE { get; set; }

        public decimal MALING_AMOUNT { get; set; }

        public decimal SALE_AMOUNT { get; set; }

        public DateTime TAKEAWAY_DATE { get; set; }

        public DateTime CREATED_STAMP { get; set; }

        public DateTime LAST_UPDATED_STAMP { get; set; }

        public DateTime POSTING_DATE { get; set; }
    }
}
