/*
 * Holds one evaluator row for a store. Names, identifiers and the IS_SYNC flag are strings, and
 * there are two DateTime stamps.
 */
using System;

namespace PosCommons.Model.ProductStoreEvaluator
{
    public class ProductStoreEvaluator
    {
        public string DOC_ID { get; set; }

        public string PRODUCT_STORE_ID { get; set; }

        public string PRODUCT_STORE_NAME { get; set; }

        public string EVALUATOR_ID { get; set; }

        public string EVALUATOR_NAME { get; set; }

        public string IS_SYNC { get; set; }

        public DateTime CREATED_TIME { get; set; }

        public DateTime UPDATED_TIME { get; set; }
    }
}
