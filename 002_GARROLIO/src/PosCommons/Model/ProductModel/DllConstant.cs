/*
 * Wraps a single CONSTANT_VALUE string, the same shape as DllConstantModel.
 */
namespace PosCommons.Model.ProductModel
{
    public class DllConstant
    {
        public string CONSTANT_VALUE { get; set; }
    }
}
