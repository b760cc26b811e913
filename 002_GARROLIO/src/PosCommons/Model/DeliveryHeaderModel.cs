/*
 * Holds one delivery document header as settable properties. Identifiers and status codes are
 * strings, AMOUNT is a decimal, and there are two DateTime stamps; the class has no logic.
 */
using System;

namespace PosCommons.Model
{
    public class DeliveryHeaderModel
    {
        public string DOC_ID { get; set; }

        public string BASE_ENTRY { get; set; }

        public string MOVEMENT_TYPE_ID { get; set; }

        public string DOC_STATUS { get; set; }

        public string STATUS { get; set; }

        public string PARTY_ID { get; set; }

        public string PARTY_ID_TO { get; set; }

        public string PRODUCT_STORE_ID { get; set; }

        public string PRODUCT_STORE_ID_TO { get; set; }

        public string SCALE_ID { get; set; }

        public string UPDATE_USER_ID { get; set; }

        public string USER_ID { get; set; }

        public decimal AMOUNT { get; set; }

        /// <summary>
        /// DateTime is a value type, so a stamp that was never assigned reads as DateTime.MinValue,
        /// not null.
        /// </summary>
        public DateTime CREATED_STAMP { get; set; }

        public DateTime UPDATED_STAMP { get; set; }
    }
}
