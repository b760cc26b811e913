/*
 * Carries one inventory-transfer row for a product: string identifiers, ONHAND and PROMISE as
 * decimal amounts, and two DateTime stamps, with no logic.
 */
using System;

namespace PosCommons.Model
{
    public class InventoryTransferModel
    {
        public string INVENTORY_TRANSFER_ID { get; set; }

        public string BASE_ENTRY { get; set; }

        public string BATCH_ID { get; set; }

        public string CORPORATION_ID { get; set; }

        public string INVENTORY_TRANSFER_TYPE_ID { get; set; }

        public string MOVEMENT_TYPE_ID { get; set; }

        public string PRODUCT_ID { get; set; }

        public string PRODUCT_STORE_ID { get; set; }

        public string UPDATE_USER_ID { get; set; }

        public string FACILITY_ID { get; set; }

        /// <summary>
        /// Decimal defaults to 0, so an ONHAND or PROMISE that was never assigned looks the same as
        /// a real zero.
        /// </summary>
        public decimal ONHAND { get; set; }

        public decimal PROMISE { get; set; }

        public DateTime CREATED_STAMP { get; set; }

        public DateTime UPDATED_STAMP { get; set; }
    }
}
