/*
 * Pairs a product feature identifier with its description; both are plain strings.
 */
namespace PosCommons.Model
{
    public class ProductFeature
    {
        public string productFeatureId { get; set; }

        public string description { get; set; }
    }
}
