namespace PosCommons.Model
{
    /// <summary>
    /// A member's CRM order; the coupon list only declares a list of them.
    /// </summary>
    public class UserOrderCrm
    {
    }
}
