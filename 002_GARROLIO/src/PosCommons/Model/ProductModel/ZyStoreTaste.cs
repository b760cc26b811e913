/*
 * Holds a single formulaType string, the same name that SaleItem uses.
 */
namespace PosCommons.Model.ProductModel
{
    public class ZyStoreTaste
    {
        public string formulaType { get; set; }
    }
}
