namespace tEmJcLITC8aeWAqhPA
{
    /// <summary>
    /// The obfuscator's string table of the shipped build, which decrypts its strings at run time.
    /// Its contents are not in the source, so every id gives an empty string.
    /// </summary>
    internal static class GOZuFrNRq1XKEntOOO
    {
        internal static string RKjsGMCY9(int id)
        {
            return "";
        }
    }
}
