namespace MLanguage
{
    /// <summary>
    /// Stands in for the obfuscated string table that frmSetting.2 reads its SQL and column names
    /// from. It decodes nothing: every string is empty, so the settings screen cannot save.
    /// </summary>
    class Global
    {
        public static readonly Global language = new Global();

        public string GetString(int id)
        {
            return "";
        }
    }
}
