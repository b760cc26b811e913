namespace GARROLIO
{
    /// <summary>SQL and texts that several screens share.</summary>
    static class SQLData
    {
        public static string dataload = "Đang tải dữ liệu...";
        public static string waitload = "Vui lòng chờ trong giây lát!";

        /// <summary>The units (ID_DVT, TEN_DVT) whose ids are in idList, a comma-separated list of numbers.</summary>
        public static string load_dvtsanpham(string idList)
        {
            return "SELECT ID_DVT, TEN_DVT FROM GARROLIO_VIEW_DVT WHERE ID_DVT IN (" + idList + ")";
        }
    }
}
