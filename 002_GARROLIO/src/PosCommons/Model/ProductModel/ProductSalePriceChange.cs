/*
 * Holds a single decimal price, which reads as 0 when unset.
 */
namespace PosCommons.Model.ProductModel
{
    public class ProductSalePriceChange
    {
        public decimal price { get; set; }
    }
}
