/*
 * Holds one reserve order header: pickup fields as strings and three DateTime values.
 */
using System;

namespace PosCommons.Model
{
    public class ReserveOrderHeaderModel
    {
        public string DOC_ID { get; set; }

        public string YD_TYPE { get; set; }

        public string STORE_ID { get; set; }

        public string PICKUP_NAME { get; set; }

        public string PICKUP_PHONE { get; set; }

        public string PICKUP_CODE { get; set; }

        public DateTime POSTING_DATE { get; set; }

        public DateTime DOC_DATE { get; set; }

        public DateTime PLAN_PICKUP_DATE { get; set; }

        /// <summary>
        /// DOC_STATUS, STATUS and IS_SYNC are ints here, whereas the other models keep IS_SYNC as a
        /// string.
        /// </summary>
        public int DOC_STATUS { get; set; }

        public int STATUS { get; set; }

        public int IS_SYNC { get; set; }
    }
}
