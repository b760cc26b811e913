namespace GARROLIO
{
    /// <summary>The procedure that answers the date up to which the books are closed for a purpose (@mucdich).</summary>
    public static class object_ngaykhoaso
    {
        public const string sp_name = "usp_ngaykhoaso";
    }
}
