/*
 * Holds one promotion amount line for a document. STORE_ID, PRODUCT_ID and LINE_NO are strings,
 * PROMO_AMOUNT is a decimal, and there are five DateTime stamps.
 */
using System;

namespace PosCommons.Model
{
    public class OrderDiscout
    {
        public string DOC_ID { get; set; }

        public string STORE_ID { get; set; }

        public string PRODUCT_ID { get; set; }

        public string PRODUCT_NAME { get; set; }

        public string IS_SYNC { get; set; }

        /// <summary>
        /// LINE_NO is a string here, unlike the int LINE_NO of DeliveryItemModel. If it is sorted
        /// as text, "10" comes before "2".
        /// </summary>
        public string LINE_NO { get; set; }

        public string PROMO_TYPE { get; set; }

        public string PRODUCT_PROMO_ID { get; set; }

        public string UDP1 { get; set; }

        public string UDP2 { get; set; }

        public decimal PROMO_AMOUNT { get; set; }

        public DateTime CREATED_STAMP { get; set; }

        public DateTime CREATED_TX_STAMP { get; set; }

        public DateTime LAST_UPDATED_STAMP { get; set; }

        public DateTime LAST_UPDATED_TX_STAMP { get; set; }

        public DateTime POSTING_DATE { get; set; }
    }
}
