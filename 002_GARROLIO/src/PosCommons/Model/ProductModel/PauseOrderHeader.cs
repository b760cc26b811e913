/*
 * Holds a paused order header. PRODUCT_NUM is an int and AMOUNT_SUM a decimal, while ZD_AMOUNT and
 * MEMBER_BALANCE are strings.
 */
using System;

namespace PosCommons.Model.ProductModel
{
    public class PauseOrderHeader
    {
        public string PAUSE_ORDER_ID { get; set; }

        public string PARTY_ID { get; set; }

        public string PARTY_INTEGRAL { get; set; }

        public string ZD_AMOUNT { get; set; }

        public string SALE_TYPE { get; set; }

        public string MEMBER_BALANCE { get; set; }

        /// <summary>
        /// This is an int, whereas PauseOrderItemModel.PRODUCT_NUM is a decimal, so line quantities
        /// need converting before they can be summed into it.
        /// </summary>
        public int PRODUCT_NUM { get; set; }

        public decimal AMOUNT_SUM { get; set; }

        public DateTime CREATED_STAMP { get; set; }

        public DateTime UPDATED_STAMP { get; set; }
    }
}
