/*
 * Holds one operation log row for a store product. QUANTITY and UNIT_PRICE are strings, and there
 * are five DateTime values.
 */
using System;

namespace PosCommons.Model.ProductModel
{
    public class StoreSaleOprLog
    {
        public string OPR_ID { get; set; }

        public string STORE_ID { get; set; }

        public string PRODUCT_ID { get; set; }

        public string PRODUCT_NAME { get; set; }

        /// <summary>
        /// QUANTITY and UNIT_PRICE are strings, so they must be parsed before being multiplied.
        /// </summary>
        public string QUANTITY { get; set; }

        public string UNIT_PRICE { get; set; }

        public string IS_SYNC { get; set; }

        public DateTime POSTING_DATE { get; set; }

        public DateTime BEGIN_TIME { get; set; }

        public DateTime WEIGH_TIME { get; set; }

        public DateTime OPR_TIME { get; set; }

        public DateTime CREATED_STAMP { get; set; }

        /// <summary>
        /// OPR_TYPE is an int here, while SalePosLog.OPERAT_TYPE is a string.
        /// </summary>
        public int OPR_TYPE { get; set; }
    }
}
