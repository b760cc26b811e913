/*
 * Wraps a single CONSTANT_VALUE string, the same shape as DllConstant.
 */
namespace PosCommons.Model.ProductModel
{
    public class DllConstantModel
    {
        public string CONSTANT_VALUE { get; set; }
    }
}
