namespace GARROLIO
{
    /// <summary>
    /// Names of the sales return's grid columns, which are also the fields of its lines;
    /// COLUMN_MAHANG is the product list's key as well.
    /// </summary>
    static class frm_garrolio_TRAHANGBAN_Design
    {
        public const string COLUMN_MAHANG = "sanpham_id";
        public const string COLUMN_DVT = "dvt";
        public const string COLUMN_SOLUONG = "soluong";
        public const string COLUMN_DONGIA = "dongia";
        public const string COLUMN_THUESUAT = "vat";
        public const string COLUMN_TYLECK = "chietkhau";
    }
}
