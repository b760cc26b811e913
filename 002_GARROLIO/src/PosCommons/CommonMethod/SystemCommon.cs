using PosCommons.Database;
using PosCommons.Module;
using System;
using System.Collections.Generic;

namespace PosCommons.CommonMethod
{
    public class SystemCommon
    {
        /// <summary>
        /// The store's company code (pos.ini [Store] flCode); "08" and "11" use the QM member service.
        /// </summary>
        public static string flCode = UtilCommons.iniReadValue("Store", "flCode");

        /// <summary>
        /// SYSTEM_PARAM.PARAM_VALUE of the named parameter, or "" when there is none.
        /// </summary>
        public static string getStringSystemParam(string paramName)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("paramName", paramName);
            object value = new DataBase().ExecuteScalar("SELECT PARAM_VALUE FROM SYSTEM_PARAM WHERE PARAM_NAME = @paramName", param);
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }
    }
}
