using PosCommons.Module;

namespace PosCommons.Model.UserModel
{
    /// <summary>
    /// The store and the cashier the POS works for, taken from the [Store] and [User] sections of pos.ini
    /// and from [System] scaleId.
    /// </summary>
    public static class UserLoginModel
    {
        public static string PRODUCT_STORE_ID = UtilCommons.iniReadValue("Store", "PRODUCT_STORE_ID");

        public static string STORE_NAME = UtilCommons.iniReadValue("Store", "STORE_NAME");

        public static string GEO_ID = UtilCommons.iniReadValue("Store", "GEO_ID");

        public static string USER_LOGIN_ID = UtilCommons.iniReadValue("User", "USER_LOGIN_ID");

        public static string PARTY_ID = UtilCommons.iniReadValue("User", "PARTY_ID");

        public static string SCALE_ID = UtilCommons.iniReadValue("System", "scaleId");
    }
}
