/*
 * Bundles a list of SaleItem lines with order-level values. All totals are strings here, while
 * SaleItem keeps its amounts as decimals.
 */
using System.Collections.Generic;

namespace PosCommons.Model.ProductModel
{
    public class OutRes
    {
        /// <summary>
        /// Stays null until it is assigned, so a new OutRes has no list to add items to.
        /// </summary>
        public List<SaleItem> saleItemsOut { get; set; }

        public string realPay { get; set; }

        public string shouldPay { get; set; }

        public string pauseOrderId { get; set; }

        public string partyId { get; set; }

        public string isPeeling { get; set; }

        public string malingAmount { get; set; }

        public string partyIntegral { get; set; }

        public string integralConsumePercent { get; set; }
    }
}
