namespace GARROLIO
{
    /// <summary>The program's caption for messages and the signed-in user.</summary>
    public static class clsMain
    {
        public static string SQLString = "GARROLIO";

        public static object UserID
        {
            get { return globalUser.userID; }
        }
    }
}
