using System;

namespace GARROLIO
{
    /// <summary>
    /// The signed-in user's rights per form and the audit log, both kept in the database.
    /// </summary>
    static class globalFunction
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(globalFunction));

        /// <summary>
        /// One character per right, '1' when granted, from view (0) to approve (5), as
        /// sys_user_role holds it for the user and form. An admin has every right; no user has none.
        /// </summary>
        public static string getRoleForm(string formName)
        {
            if (globalUser.isAdmin)
                return "111111";
            if ((globalUser.userID + "") == "")
                return "";
            try
            {
                return new DataAccess.common().getObject("pro_garrolio_quyen", new string[] { "@userID", "@form_name" }, new object[] { globalUser.userID, formName }) + "";
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            return "";
        }

        public static bool checkRole(string role, int pos)
        {
            return role != null && pos < role.Length && role[pos] == '1';
        }

        /// <summary>Writes what the user did, with the user and the server time, to sys_log.</summary>
        public static void LogHistory(string noidung)
        {
            try
            {
                new DataAccess.common().getObject("pro_garrolio_loghistory", new string[] { "@userID", "@noidung" }, new object[] { globalUser.userID, noidung });
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
    }
}
