/*
 * Holds print settings in static properties shared by the whole program and fills them from the
 * database. loadSettingPrint runs one query on DMKhac, then finds each setting by its Ma code and
 * copies SoChiTiet1 into the matching property. For the two logos it instead copies ByteImg1 plus
 * a size parsed from SoChiTiet1. A code absent from the result leaves its property at its earlier
 * value, so a repeat call overwrites only what it finds. An exception is swallowed, which keeps
 * the properties assigned before the failure and skips the rest.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Data.SqlClient;
namespace GARROLIO
{
    class globalPrint
    {
        /// <summary>
        /// loadSettingPrint sets this to true only when the IPIN row's SoChiTiet1 is exactly 0. Any
        /// other text, including an empty value, gives false.
        /// </summary>
        private static bool _printDirect;
        public static bool printDirect
        {
            get { return globalPrint._printDirect; }
            set { globalPrint._printDirect = value; }
        }
        /// <summary>
        /// Filled from the IPNAME row. Like the text settings below, it stays null until its code
        /// is found, and becomes an empty string when the column holds DBNull.
        /// </summary>
        private static string _tenDonVi;
        public static string tenDonVi
        {
            get { return globalPrint._tenDonVi; }
            set { globalPrint._tenDonVi = value; }
        }
        /// <summary>
        /// Filled from the IPPRNT_NOIKI row.
        /// </summary>
        private static string _noiKy;
        public static string noiKy
        {
            get { return globalPrint._noiKy; }
            set { globalPrint._noiKy = value; }
        }
        /// <summary>
        /// The nhan and ten properties come in pairs filled from paired codes: IPPRNT_NGD and
        /// IPPRNT_TGD here, then NKT/TKT, NTK/TTK, NTQ/TTQ, NNL/TNL, NNG/TNG and NNN/TNN for the
        /// pairs that follow.
        /// </summary>
        private static string _nhanGiamDoc;
        public static string nhanGiamDoc
        {
            get { return globalPrint._nhanGiamDoc; }
            set { globalPrint._nhanGiamDoc = value; }
        }
        private static string _tenGiamDoc;
        public static string tenGiamDoc
        {
            get { return globalPrint._tenGiamDoc; }
            set { globalPrint._tenGiamDoc = value; }
        }
        private static string _nhanKeToan;
        public static string nhanKeToan
        {
            get { return globalPrint._nhanKeToan; }
            set { globalPrint._nhanKeToan = value; }
        }
        private static string _tenKeToan;
        public static string tenKeToan
        {
            get { return globalPrint._tenKeToan; }
            set { globalPrint._tenKeToan = value; }
        }
        private static string _nhanThuKho;
        public static string nhanThuKho
        {
            get { return globalPrint._nhanThuKho; }
            set { globalPrint._nhanThuKho = value; }
        }
        private static string _tenThuKho;
        public static string tenThuKho
        {
            get { return globalPrint._tenThuKho; }
            set { globalPrint._tenThuKho = value; }
        }
        private static string _nhanThuQuy;
        public static string nhanThuQuy
        {
            get { return globalPrint._nhanThuQuy; }
            set { globalPrint._nhanThuQuy = value; }
        }
        private static string _tenThuQuy;
        public static string tenThuQuy
        {
            get { return globalPrint._tenThuQuy; }
            set { globalPrint._tenThuQuy = value; }
        }
        private static string _nhanNguoilap;
        public static string nhanNguoilap
        {
            get { return globalPrint._nhanNguoilap; }
            set { globalPrint._nhanNguoilap = value; }
        }
        private static string _tenNguoilap;
        public static string tenNguoilap
        {
            get { return globalPrint._tenNguoilap; }
            set { globalPrint._tenNguoilap = value; }
        }
        private static string _nhanNguoigiao;
        public static string nhanNguoigiao
        {
            get { return globalPrint._nhanNguoigiao; }
            set { globalPrint._nhanNguoigiao = value; }
        }
        private static string _tenNguoigiao;
        public static string tenNguoigiao
        {
            get { return globalPrint._tenNguoigiao; }
            set { globalPrint._tenNguoigiao = value; }
        }
        private static string _nhanNguoinhan;
        public static string nhanNguoinhan
        {
            get { return globalPrint._nhanNguoinhan; }
            set { globalPrint._nhanNguoinhan = value; }
        }
        private static string _tenNguoinhan;
        public static string tenNguoinhan
        {
            get { return globalPrint._tenNguoinhan; }
            set { globalPrint._tenNguoinhan = value; }
        }
        /// <summary>
        /// Built from the IPPRNT_D row's ByteImg1. It is null when that row has no image bytes.
        /// </summary>
        private static Image _logoHeader;
        public static Image logoHeader
        {
            get { return globalPrint._logoHeader; }
            set { globalPrint._logoHeader = value; }
        }
        /// <summary>
        /// Built the same way as logoHeader, from the IPPRNT_F row.
        /// </summary>
        private static Image _logoFooter;
        public static Image logoFooter
        {
            get { return globalPrint._logoFooter; }
            set { globalPrint._logoFooter = value; }
        }
        /// <summary>
        /// Width and height parsed from the IPPRNT_D row's SoChiTiet1. The value is (0, 0) when the
        /// row exists but its text is empty.
        /// </summary>
        private static Size _sizelogoHeader;
        public static Size sizelogoHeader
        {
            get { return globalPrint._sizelogoHeader; }
            set { globalPrint._sizelogoHeader = value; }
        }
        private static Size _sizelogoFooter;
        public static Size sizelogoFooter
        {
            get { return globalPrint._sizelogoFooter; }
            set { globalPrint._sizelogoFooter = value; }
        }
        /// <summary>
        /// Assigns settings in a fixed order: unit name, header logo, footer logo, then the text
        /// fields. A failure exits through the empty catch, so an error in a logo row leaves every
        /// setting after it unchanged.
        /// </summary>
        public static void loadSettingPrint()
        {
            try
            {
                DataAccess.common objCommon = new DataAccess.common();
                 ImageResize objImageResize= new ImageResize();
                 // Settings are picked out of this single result by Ma below, and only the first
                 // row for each code is used.
                 DataTable dt = objCommon.getDataTable("SELECT Ma, SoChiTiet1, ByteImg1, SoChiTiet2, SoChiTiet3, Nhom3 FROM DMKhac WHERE Ma LIKE 'IPPRNT%' OR MA IN('IPNAME','IPIN') AND TrangThai=1;");
                // A null or empty result skips every assignment and keeps the earlier values.
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow[] rows = dt.Select("Ma='IPNAME'");
                    if (rows.Length > 0)
                    tenDonVi = rows[0]["SoChiTiet1"] + "";
                     rows = dt.Select("Ma='IPPRNT_D'");
                    if (rows.Length > 0)
                    {
                        // Both are cleared first, so a row with an empty image or size replaces an
                        // old logo instead of keeping it.
                        logoHeader = null;
                        sizelogoHeader = new Size(0, 0);
                        // For the logo rows, ByteImg1 holds the image bytes and SoChiTiet1 holds
                        // the size. The cast throws if the column is not a byte array, and the
                        // catch ends the whole load.
                        if ((rows[0]["ByteImg1"] + "") != "")
                            logoHeader = objImageResize.BytesToImage((Byte[])rows[0]["ByteImg1"]);
                        // SoChiTiet1 holds width and height separated by a semicolon. For example,
                        // 120;40 gives Size(120, 40). A part that isn't a number leaves its value
                        // at 0. Text with no semicolon makes the [1] index throw, which ends the
                        // load.
                        int sizeWith = 0; int sizeHeight = 0;
                        if ((rows[0]["SoChiTiet1"] + "") != "")
                        {
                            int.TryParse((rows[0]["SoChiTiet1"].ToString()).Split(';')[0], out sizeWith);
                            int.TryParse((rows[0]["SoChiTiet1"].ToString()).Split(';')[1], out sizeHeight);
                            sizelogoHeader = new Size(sizeWith, sizeHeight);
                        }
                    }
                    rows = dt.Select("Ma='IPPRNT_F'");
                    if (rows.Length > 0)
                    {
                        // These are the same steps as for the header logo, applied to the IPPRNT_F
                        // row. An error here leaves all the text settings below unread.
                        logoFooter = null;
                        sizelogoFooter = new Size(0, 0);
                        if ((rows[0]["ByteImg1"] + "") != "")
                            logoFooter = objImageResize.BytesToImage((Byte[])rows[0]["ByteImg1"]);
                        int sizeWith = 0; int sizeHeight = 0;
                        if ((rows[0]["SoChiTiet1"] + "") != "")
                        {
                            int.TryParse((rows[0]["SoChiTiet1"].ToString()).Split(';')[0], out sizeWith);
                            int.TryParse((rows[0]["SoChiTiet1"].ToString()).Split(';')[1], out sizeHeight);
                            sizelogoFooter = new Size(sizeWith, sizeHeight);
                        }
                    }

                     rows = dt.Select("Ma='IPPRNT_NOIKI'");
                    if (rows.Length > 0)
                        noiKy = rows[0]["SoChiTiet1"]+"";
                    rows = dt.Select("Ma='IPIN'");
                    // When the IPIN row is present, printDirect is overwritten with true or false
                    // and never keeps its old value.
                    if (rows.Length > 0)
                        printDirect = (rows[0]["SoChiTiet1"] + "") == "0";
                    rows = dt.Select("Ma='IPPRNT_NGD'");
                    if (rows.Length > 0)
                        nhanGiamDoc = rows[0]["SoChiTiet1"] + "";
                    rows = dt.Select("Ma='IPPRNT_TGD'");
                    if (rows.Length > 0)
                        tenGiamDoc = rows[0]["SoChiTiet1"] + "";
                      // The remaining lookups follow the same pattern: the first row with the code
                      // supplies SoChiTiet1, and a missing code leaves the property untouched.
                      rows = dt.Select("Ma='IPPRNT_NKT'");
                    if (rows.Length > 0)
                        nhanKeToan = rows[0]["SoChiTiet1"] + "";
                    rows = dt.Select("Ma='IPPRNT_TKT'");
                    if (rows.Length > 0)
                        tenKeToan = rows[0]["SoChiTiet1"] + "";
                    rows = dt.Select("Ma='IPPRNT_NTK'");
                    if (rows.Length > 0)
                        nhanThuKho = rows[0]["SoChiTiet1"] + "";
                    rows = dt.Select("Ma='IPPRNT_TTK'");
                    if (rows.Length > 0)
                        tenThuKho = rows[0]["SoChiTiet1"] + "";
                      rows = dt.Select("Ma='IPPRNT_NTQ'");
                    if (rows.Length > 0)
                        nhanThuQuy = rows[0]["SoChiTiet1"] + "";
                    rows = dt.Select("Ma='IPPRNT_TTQ'");
                    if (rows.Length > 0)
                        tenThuQuy = rows[0]["SoChiTiet1"] + "";
                     rows = dt.Select("Ma='IPPRNT_NNL'");
                    if (rows.Length > 0)
                        nhanNguoilap = rows[0]["SoChiTiet1"] + "";
                    rows = dt.Select("Ma='IPPRNT_TNL'");
                    if (rows.Length > 0)
                        tenNguoilap = rows[0]["SoChiTiet1"] + "";
                     rows = dt.Select("Ma='IPPRNT_NNG'");
                    if (rows.Length > 0)
                        nhanNguoigiao = rows[0]["SoChiTiet1"] + "";
                    rows = dt.Select("Ma='IPPRNT_TNG'");
                    if (rows.Length > 0)
                        tenNguoigiao = rows[0]["SoChiTiet1"] + "";
                     rows = dt.Select("Ma='IPPRNT_NNN'");
                    if (rows.Length > 0)
                        nhanNguoinhan = rows[0]["SoChiTiet1"] + "";
                    rows = dt.Select("Ma='IPPRNT_TNN'");
                    if (rows.Length > 0)
                        tenNguoinhan = rows[0]["SoChiTiet1"] + "";
                }
            }
            catch { }
        }
    }
}
