/*
 * Holds the result column names as constants, each spelled the same as its value, so that code can
 * name DataTable columns without repeating the text.
 */
namespace GARROLIO
{
    /// <summary>Column names of the stock-on-hand results (frl_garrolio_HANGTONKHO).</summary>
    static class _
    {
        /// <summary>
        /// These pairs hold an id and a name each.
        /// </summary>
        public const string CTR_KHO_ID = "CTR_KHO_ID";
        public const string CTR_KHO_NAME = "CTR_KHO_NAME";
        public const string CTR_LOAISP_ID = "CTR_LOAISP_ID";
        public const string CTR_LOAISP_NAME = "CTR_LOAISP_NAME";
        public const string CTR_SOLIKE = "CTR_SOLIKE";
        public const string CTR_PRODUCT_CODE = "CTR_PRODUCT_CODE";
        public const string CTR_SOLO_PRICE = "CTR_SOLO_PRICE";
        /// <summary>
        /// Used as column keys without further meaning in the code shown.
        /// </summary>
        public const string TDTT = "TDTT";
        public const string TDNC = "TDNC";
        public const string CTR_RECORD_STT = "CTR_RECORD_STT";
    }
}
