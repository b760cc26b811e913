namespace PosCommons.UI
{
    /// <summary>
    /// A product button of the sale screen, carrying the product it stands for.
    /// </summary>
    public class ProductBtn : SoundButton
    {
        public string proId { get; set; }

        public string proName { get; set; }

        /// <summary>
        /// The sale unit id (PRODUCT.SALE_UNIT).
        /// </summary>
        public string unitName { get; set; }

        public string productTypeId { get; set; }

        public string unitPrice { get; set; }

        public string malingWay { get; set; }

        public int? malingDigits { get; set; }

        public string otherName { get; set; }

        public string abbreviation { get; set; }
    }
}
