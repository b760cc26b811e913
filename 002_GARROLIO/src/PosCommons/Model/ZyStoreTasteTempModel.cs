/*
 * Holds one taste row with PRODUCT_ID, ORDER_ID, FORMULA_TYPE and other strings, plus a DateTime
 * POSTING_DATE. It has no logic.
 */
using System;

namespace PosCommons.Model
{
    public class ZyStoreTasteTempModel
    {
        public string PRODUCT_ID { get; set; }

        public string PRODUCT_NAME { get; set; }

        public string TASTE { get; set; }

        public string STATUS { get; set; }

        public string FORMULA_TYPE { get; set; }

        public string ORDER_ID { get; set; }

        public string CORNET { get; set; }

        public DateTime POSTING_DATE { get; set; }
    }
}
