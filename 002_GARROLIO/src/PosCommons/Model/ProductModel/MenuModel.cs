/*
 * Declares an empty class with no members, so its instances carry no data.
 */
namespace PosCommons.Model.ProductModel
{
    public class MenuModel
    {
    }
}
