using System;

namespace sale.BLL
{
    /// <summary>
    /// A member's coupon as the member services return it (couponsListMsg), shown by PartyCoupon.
    /// </summary>
    public class CouponInfo
    {
        public int Xuhao { get; set; }
        public string title { get; set; }
        public string useThreshold { get; set; }
        public decimal reduceCost { get; set; }
        public DateTime beginAt { get; set; }
        public DateTime stopTime { get; set; }
    }
}
