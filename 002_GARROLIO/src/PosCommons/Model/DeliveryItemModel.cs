/*
 * Holds one line of a delivery document. It has the same DOC_ID and BASE_ENTRY string fields as
 * DeliveryHeaderModel, and its quantities and price are decimals.
 */
using System;

namespace PosCommons.Model
{
    public class DeliveryItemModel
    {
        public string DOC_ID { get; set; }

        public string BASE_ENTRY { get; set; }

        public string PRODUCT_ID { get; set; }

        public string MINOR_UNIT { get; set; }

        public string PRIMARY_UNIT { get; set; }

        public string RETURN_STATUS_ID { get; set; }

        /// <summary>
        /// Both line numbers are non-nullable ints, so a line that was never numbered reads as 0.
        /// </summary>
        public int BASE_LINE_NO { get; set; }

        public int LINE_NO { get; set; }

        public decimal MINOR_QUANTITY { get; set; }

        public decimal PRICE { get; set; }

        public decimal QUANTITY { get; set; }

        public decimal RETURN_QUANTITY { get; set; }

        public DateTime CREATED_STAMP { get; set; }

        public DateTime UPDATED_STAMP { get; set; }
    }
}
