using System;

namespace PosCommons.CommonMethod
{
    public class UtilValidate
    {
        /// <summary>
        /// False for null, DBNull and blank text.
        /// </summary>
        public static bool isNotEmpty(object value)
        {
            return value != null && value != DBNull.Value && !string.IsNullOrWhiteSpace(value.ToString());
        }
    }
}
