/*
 * Holds four store setting strings. None is parsed here, so callers must convert them before any
 * numeric or flag use.
 */
namespace PosCommons.Model.ProductModel
{
    public class ProductStore
    {
        public string IS_CX_ZDZK { get; set; }

        public string MONIT_EQUIPMENT { get; set; }

        public string JZ_LATE_HOURS { get; set; }

        public string IS_ORDER_EVALUATE { get; set; }
    }
}
