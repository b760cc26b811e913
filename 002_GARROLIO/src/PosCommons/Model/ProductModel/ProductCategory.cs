/*
 * Holds only a category name string.
 */
namespace PosCommons.Model.ProductModel
{
    public class ProductCategory
    {
        public string categoryName { get; set; }
    }
}
