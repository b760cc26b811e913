/*
 * Holds one line of the sale in progress. Identifiers, promotion fields and flags are strings,
 * while price, quantity and amount fields are decimals.
 */
namespace PosCommons.Model.ProductModel
{
    public class SaleItem
    {
        /// <summary>
        /// saleItemIndex is a string, unlike PayItem.payItemIndex, which is an int.
        /// </summary>
        public string saleItemIndex { get; set; }

        public string productId { get; set; }

        public string productName { get; set; }

        public string saleUnit { get; set; }

        public string saleUnitName { get; set; }

        public string productTypeId { get; set; }

        public string malingWay { get; set; }

        /// <summary>
        /// isMain, isGift and isOrderGift are strings, so these flags are compared as text, not as
        /// bools.
        /// </summary>
        public string isMain { get; set; }

        public string isGift { get; set; }

        public string isOrderGift { get; set; }

        public string mainProductId { get; set; }

        public string saleType { get; set; }

        public string promoPlanId { get; set; }

        public string promoPlan { get; set; }

        public string promoSharing { get; set; }

        public string partyPromoShare { get; set; }

        public string singerRemarks { get; set; }

        public string oprId { get; set; }

        public string otherName { get; set; }

        public string abbreviation { get; set; }

        public string attrName1 { get; set; }

        public string attrName2 { get; set; }

        public string attrName3 { get; set; }

        public string attrName4 { get; set; }

        public string attrName5 { get; set; }

        public string attrName6 { get; set; }

        public string attrName7 { get; set; }

        public string storePromoIntegral { get; set; }

        public string proPromoIntegral { get; set; }

        public string itemPromoIntegral { get; set; }

        /// <summary>
        /// actualAmount is a string, while shouldPay and realPay below are decimals.
        /// </summary>
        public string actualAmount { get; set; }

        public string qrcodeCode { get; set; }

        public string formulaType { get; set; }

        public string mark { get; set; }

        public string pauseOrderId { get; set; }

        /// <summary>
        /// No property computes saleAmount from unitPrice and saleNum. A caller that wants 12.50 ×
        /// 0.4 = 5.00 has to set saleAmount itself.
        /// </summary>
        public decimal unitPrice { get; set; }

        public decimal saleNum { get; set; }

        public decimal proTare { get; set; }

        public decimal shouldPay { get; set; }

        public decimal realPay { get; set; }

        public decimal saleAmount { get; set; }

        public decimal discountAmount { get; set; }

        public decimal malingAmount { get; set; }

        /// <summary>
        /// This is a plain int, while Product.malingDigits is int?. Copying a null from Product
        /// needs an explicit conversion, such as GetValueOrDefault, which gives 0.
        /// </summary>
        public int malingDigits { get; set; }
    }
}
