/*
 * Holds one product's catalogue data: strings for names and units, and a nullable price and
 * nullable digit count.
 */
using System;

namespace PosCommons.Model.ProductModel
{
    public class Product
    {
        public string productId { get; set; }

        public string productName { get; set; }

        public string saleUnit { get; set; }

        public string unitName { get; set; }

        public string productTypeId { get; set; }

        public string otherName { get; set; }

        public string abbreviation { get; set; }

        public string malingWay { get; set; }

        /// <summary>
        /// salePrice and malingDigits are nullable, so a product can lack either value. SaleItem's
        /// unitPrice and malingDigits cannot be null.
        /// </summary>
        public decimal? salePrice { get; set; }

        public int? malingDigits { get; set; }

        public DateTime updatedStamp { get; set; }
    }
}
