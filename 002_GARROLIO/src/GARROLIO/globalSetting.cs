using System;

namespace GARROLIO
{
    /// <summary>
    /// All settings are static and shared by the whole program; they keep their type defaults
    /// (false, 0, null) until loadglobalSetting has run.
    /// </summary>
    class globalSetting
    {
        private static bool _sdVAT;     //có sử dụng VAT hay ko
        private static bool _sdCK;      //có sử dụng chiết khấu hay ko
        private static bool _VATsauCK; //check VAT sau Chiết khấu true trước chiết khấu false
        private static bool _cotCK;     //in ra cột chiết khấu hay ko
        private static bool _cotNocu;   //in ra cột nợ cũ hay ko
        private static bool _cotMaHang;   //in ra bảng số lượng, tỷ lệ hàng+ số lô của hàng

        private static bool _sdMV;
        private static int _loaiGiay;   // loại giấy ( 1: A4, 2: A5)   
        private static int _htLN;       //hình thức làm lãi lỗ ( 1: làm lãi / 2: Làm lỗ / 3: làm lãi & lỗ
        private static string _sothapphanST;
        private static int _chusothapphanST;
        private static string _sothapphanSL;
        private static int _chusothapphanSL;
        private static int _macdinhThanhtoan; //có sử dụng loại giá mặc định hay Ghi nhớ lần trước
        private static string _macdinhForm;

        /// <summary>
        /// Lay thong tin 
        /// </summary>
        /// <returns>chuoi gia tri</returns>
        public static string getSettingvalue(int id)
        {
            // Any failure, including a missing row, ends in the empty-string return below, so
            // callers must treat "" as "not set" and pick their own default.
            try
            {
                DataAccess.common cmm = new DataAccess.common();
                System.Data.DataTable dt =
                    cmm.getDataTable("SELECT setting_value FROM sys_setting WHERE sys_setting_id = " + id);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Appending "" turns a DBNull value into an empty string instead of throwing.
                    string sVal = dt.Rows[0]["setting_value"] + "";
                    if (sVal == "date")
                        return Convert.ToDateTime(dt.Rows[0]["context"]).ToString("date");
                    else
                        return sVal;
                }
            }
            catch
            {

            }
            return "";
        }

        /// <summary>
        /// Hàm làm tròn số
        /// </summary>
        /// <param name="d">decimal cần làm tròn</param>
        /// <param name="decimals">số chữ số thập phân muốn làm tròn</param>
        /// <returns></returns>
        public static decimal Round(decimal d, int decimals)
        {
            // Kiểm tra giới hạn
            if (decimals < -28 || decimals > 28) return 0;

            // Làm tròn phần thập phân
            if (decimals >= 0) return Decimal.Round(d, decimals);

            // Làm tròn theo số < 0
            Decimal n = (decimal)Math.Pow(10, -decimals);
            // Negative decimals round to tens, hundreds and so on: Round(1250m, -2) gives n = 100,
            // 12.5 rounds to 12 (Decimal.Round rounds halves to even), and the result is 1200.
            return Decimal.Round(d / n, 0) * n;
        }

        public static int soLamTron()
        {
            string strSoLT = globalSetting.getSettingvalue(130);
            int iSLT = 0;
            // A missing or non-numeric setting leaves the result at 0.
            int.TryParse(strSoLT, out iSLT);
            return iSLT;
        }


        public static DateTime ngaySuaPhieu()
        {
            string strSoLT = globalSetting.getSettingvalue(131);// lay so ngay sua toi da
            // With no limit set, a fixed early date is returned, so effectively every voucher
            // stays editable.
            if (strSoLT == "")
                return new DateTime(2000, 1, 1);
            DataAccess.common cmm = new DataAccess.common();
            // The server clock is used rather than the local one, so all clients share the same
            // cutoff; with the setting 7, the cutoff is 7 days before the server's current date.
            DateTime dt_now = cmm.GetServerDateTime().Date;
            // A non-numeric setting throws here; only the empty value is handled above.
            return dt_now.AddDays(Convert.ToInt32(strSoLT)*(-1));
        }



        #region  getter & setter
        public static bool sdVAT
        {
            get { return globalSetting._sdVAT; }
            set { globalSetting._sdVAT = value; }
        }

        public static bool sdCK
        {
            get { return globalSetting._sdCK; }
            set { globalSetting._sdCK = value; }
        }

        public static bool VATsauCK
        {
            get { return globalSetting._VATsauCK; }
            set { globalSetting._VATsauCK = value; }
        }

        public static bool cotCK
        {
            get { return globalSetting._cotCK; }
            set { globalSetting._cotCK = value; }
        }

        public static bool cotNocu
        {
            get { return globalSetting._cotNocu; }
            set { globalSetting._cotNocu = value; }
        }


        public static bool cotMaHang
        {
            get { return globalSetting._cotMaHang; }
            set { globalSetting._cotMaHang = value; }
        }

        public static bool sdMV
        {
            get { return globalSetting._sdMV; }
            set { globalSetting._sdMV = value; }
        }

        public static int loaiGiay
        {
            get { return globalSetting._loaiGiay; }
            set { globalSetting._loaiGiay = value; }
        }

        public static int htLN
        {
            get { return globalSetting._htLN; }
            set { globalSetting._htLN = value; }
        }

        public static string sothapphanST
        {
            get { return globalSetting._sothapphanST; }
            set { globalSetting._sothapphanST = value; }
        }

        public static int chusothapphanST
        {
            get { return globalSetting._chusothapphanST; }
            set { globalSetting._chusothapphanST = value; }
        }

        public static string sothapphanSL
        {
            get { return globalSetting._sothapphanSL; }
            set { globalSetting._sothapphanSL = value; }
        }

        public static int chusothapphanSL
        {
            get { return globalSetting._chusothapphanSL; }
            set { globalSetting._chusothapphanSL = value; }
        }

        public static int macdinhThanhtoan
        {
            get { return globalSetting._macdinhThanhtoan; }
            set { globalSetting._macdinhThanhtoan = value; }
        }

        public static string macdinhForm
        {
            get { return globalSetting._macdinhForm; }
            set { globalSetting._macdinhForm = value; }
        }
        #endregion

        /// <summary>
        /// Load cac thong so he thong
        /// </summary>
        public static void loadglobalSetting()
        {

            // Only the exact text "1" turns a flag on; an empty or unreadable setting leaves it
            // off.
            globalSetting.sdVAT = (globalSetting.getSettingvalue(132) == "1");
            globalSetting.sdCK = (globalSetting.getSettingvalue(133) == "1");
            globalSetting.VATsauCK = (globalSetting.getSettingvalue(141) == "1");
            globalSetting.cotCK = (globalSetting.getSettingvalue(142) == "1");
            globalSetting.cotNocu = (globalSetting.getSettingvalue(143) == "1");
            globalSetting.cotMaHang = (globalSetting.getSettingvalue(148) == "1");

            globalSetting.sdMV = (globalSetting.getSettingvalue(138) == "1"); // có sử dụng mã vạch hay ko
            // This method also fills user-level flags in globalUser, so it must run before
            // anything reads them.
            globalUser.isViewAll = (globalSetting.getSettingvalue(139) == "1");
            globalUser.isInputDate = (globalSetting.getSettingvalue(147) == "1"); // có nhập ngày hay ko
           
            // Prefixing "0" makes an empty setting parse as 0 ("0" + "2" gives "02", which is 2);
            // a non-digit value, including a minus sign, makes Convert throw.
            globalSetting.chusothapphanST = Convert.ToInt32("0" + globalSetting.getSettingvalue(134));
            globalSetting.chusothapphanSL = Convert.ToInt32("0" + globalSetting.getSettingvalue(135));
            // The digit count follows "n", so a count of 2 gives the numeric mask and format "n2".
            globalSetting.sothapphanST = "n" + globalSetting.chusothapphanST.ToString("#####0");
            globalSetting.sothapphanSL = "n" + globalSetting.chusothapphanSL.ToString("#####0");

            globalSetting.loaiGiay = Convert.ToInt32("0" +  globalSetting.getSettingvalue(136));
            globalSetting.htLN = Convert.ToInt32("0" +  globalSetting.getSettingvalue(137));//hinh thuc lam lai lo

            // An empty or unknown value falls back to 250, the same as "0".
            switch (globalSetting.getSettingvalue(150))
            {
                case "0": globalSetting.macdinhThanhtoan = 250; break;
                case "1": globalSetting.macdinhThanhtoan = 251; break;
                case "2": globalSetting.macdinhThanhtoan = 252; break;
                default: globalSetting.macdinhThanhtoan = 250; break;
            }

            string sMF = globalSetting.getSettingvalue(149);
            switch (sMF)
            {
                case "1": globalSetting.macdinhForm = "PHIEUBANHANG_A5"; break;
                case "2": globalSetting.macdinhForm = "PHIEUXUATHANG"; break;
                // Any value other than "1" or "2" leaves the default form empty.
                default: globalSetting.macdinhForm = ""; break;
            }

        }

       
    }
}
