/*
 * Pairs a feature category identifier with its description; both are plain strings.
 */
namespace PosCommons.Model
{
    public class ProductFeatureCategory
    {
        public string productFeatureCategoryId { get; set; }

        public string description { get; set; }
    }
}
