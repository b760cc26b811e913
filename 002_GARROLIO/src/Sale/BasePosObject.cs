/*
 * Plain data holders with no behaviour. BasePosObject carries an untyped payload with a flag, a
 * message and track text, and ProductPromo carries one promotion's id, name, text, type, share,
 * integral, rebate, reduction and date-range fields, all as strings.
 */
using System;

namespace Sale
{
    public class BasePosObject
    {
        /// <summary>
        /// Untyped payload; a reader has to cast it to whatever type the producer stored.
        /// </summary>
        public Object data { get; set; }
        /// <summary>
        /// 交易标记
        /// </summary>
        public String flag { get; set; }
        /// <summary>
        /// 交易反馈信息
        /// </summary>
        public String msg { get; set; }
        /// <summary>
        /// 磁道信息
        /// </summary>
        public String pan { get; set; }
    }
    /// <summary>
    /// 促销商品类
    /// </summary>
    public class ProductPromo
    {
        public String productPromoId { get; set; }
        public String promoName { get; set; }
        public String promoText { get; set; }
        public String promoType { get; set; }
        public string partyPromoShare { get; set; }

        public string promoIntegral
        {
            get;
            set;
        }

        public string promoRebate { get; set; }
        public string promoReduction { get; set; }
        public string otherPromoShare { get; set; }
        public string fromDate { get; set; }
        public string thruDate { get; set; }

        public string promoSharing { get; set; }
    }
}
