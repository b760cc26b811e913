/*
 * Pairs a PRODUCT_PROMO_ID with a PRODUCT_ID, both strings.
 */
namespace PosCommons.Model
{
    public class ProductPromoCPDetail
    {
        public string PRODUCT_PROMO_ID { get; set; }

        public string PRODUCT_ID { get; set; }
    }
}
