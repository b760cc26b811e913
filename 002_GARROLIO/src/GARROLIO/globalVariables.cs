namespace GARROLIO
{
    /// <summary>
    /// Values of the session that the vouchers write: the signed-in user name and the prefix of
    /// the unit's voucher codes (empty: the codes have no prefix).
    /// </summary>
    static class globalVariables
    {
        public static string UserName;
        public static string UnitCode = "";
    }
}
