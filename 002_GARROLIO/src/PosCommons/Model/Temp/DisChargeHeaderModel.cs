/*
 * Holds one dosing task row, with a property for each column that SerialModel.InsertToDb writes to
 * DISCHARGE_HEADER. QUANTITY is the only decimal.
 */
using System;

namespace PosCommons.Model.Temp
{
    public class DisChargeHeaderModel
    {
        public string DISCHARGE_ID { get; set; }

        public string PRODUCT_STORE_ID { get; set; }

        public string PRODUCT_ID { get; set; }

        public string PRODUCT_NAME { get; set; }

        public string TASTE { get; set; }

        public string TASTEENG { get; set; }

        public string NOMETAIL { get; set; }

        public string NOMETAILSTR { get; set; }

        public string REMARK { get; set; }

        public string IS_SYNC { get; set; }

        public decimal QUANTITY { get; set; }

        /// <summary>
        /// If this is not set, DateTime.MinValue is what InsertToDb passes as createdStamp.
        /// </summary>
        public DateTime CREATED_STAMP { get; set; }
    }
}
