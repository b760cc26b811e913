namespace PosCommons.CommonMethod
{
    /// <summary>
    /// Imported with "using static" by the quick-pay window; nothing of it is used yet.
    /// </summary>
    public static class LocalFileUtil
    {
    }
}
