/*
 * Holds one POS operation log entry. Identifiers and flags are strings, OPERAT_TOTAL is a decimal,
 * and there are three DateTime stamps.
 */
using System;

namespace PosCommons.Model.ProductModel
{
    public class SalePosLog
    {
        public string STORE_ID { get; set; }

        public string SERIALNO { get; set; }

        public string POS_NO { get; set; }

        public string USER_ID { get; set; }

        public string OPERAT_TYPE { get; set; }

        public string OPERAT { get; set; }

        public string REMARK { get; set; }

        public string IS_SYNC { get; set; }

        public DateTime OPERAT_DATE { get; set; }

        public DateTime POSTING_DATE { get; set; }

        public DateTime CREATED_STAMP { get; set; }

        /// <summary>
        /// A decimal that reads as 0 when unset, the same as a real zero total.
        /// </summary>
        public decimal OPERAT_TOTAL { get; set; }
    }
}
