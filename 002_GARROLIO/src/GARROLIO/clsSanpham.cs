/*
 * Builds sequential voucher codes for goods vouchers, cash vouchers and stocktakes, and works out
 * stock levels from voucher detail lines. It also computes and stores a goods voucher's direct
 * profit, increments the trailing number in a code, and creates automatic type 215 transfer
 * vouchers. A code is a prefix, then yyMM, then "_", then a counter of at least five digits. The
 * counter starts after the highest existing code for that month and type and is raised until no
 * row uses it. taoPhieuChuyenKho ties the parts together: for each other warehouse it calls
 * getSLhientai, gets a code from createPhieuHang, then inserts a header and a detail row through
 * db.UpdateDataset.
 */
using System;
using DataAccess;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
namespace GARROLIO
{
    /// <summary>
    /// Relies on the inherited db data-access object and logger. Every public method catches all
    /// exceptions and returns a fallback (null, 0 or ""). The code generators and getSLhientai log
    /// the exception; the rest discard it.
    /// </summary>
    class clsSanPham : clsGlobal
    {
        /// <summary>
        /// Returns the next free goods voucher code for the given type and the month of ngauphieu,
        /// or null on any error. For example, if the month's highest code ends in _00007, the first
        /// candidate ends in _00008, and it is returned if no row of that type uses it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String createPhieuHang(int type, DateTime ngauphieu)
        {
            try
            {
                int iNew = 0;
                // Appending "" turns a null or DBNull result into "", which means no code exists
                // yet for this month and type. max() compares strings, so the highest code is
                // found correctly only while the prefix is shared and the counter keeps a fixed
                // width.
                String MaStart = db.getObject("select max(isnull(MA,'')) from PHIEUHANG where nam = " + ngauphieu.Year + " and thang= " + ngauphieu.Month + " and idLOAICHUNGTU=" + type + " and isnull(MA,'')!=''") + "";
                if (MaStart != "")
                {
                    // Takes the text after the first underscore. A code with no underscore throws
                    // here; the exception is caught, logged, and the method returns null.
                    MaStart = MaStart.Split('_')[1];
                    // A non-numeric suffix restarts the counter, so the first candidate becomes
                    // 00001.
                    if (!Int32.TryParse(MaStart, out iNew))
                        iNew = 0;
                }
                // Has no upper bound. Once the counter passes 99999, the "00000" format only sets
                // a minimum width, so the code gets six digits.
                while (true)
                {
                    iNew++;
                    // An unknown type gets an empty prefix from getPrefix, so the code starts
                    // directly with yyMM.
                    String SERIAL = getPrefix(type) + ngauphieu.ToString("yyMM") + "_";
                    String newMa = SERIAL + iNew.ToString("00000");
                    // The existence check filters only by code and type, not by year or month.
                    MaStart = db.getObject("select MA from PHIEUHANG where MA='" + newMa + "' and idLOAICHUNGTU=" + type + " and MA='" + newMa + "'") + "";
                    if (MaStart == "")
                    {
                        return newMa;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            // Reached only after an exception has been logged.
            return null;
        }

        /// <summary>
        /// Uses the same counter-and-probe algorithm as createPhieuHang, but reads and checks the
        /// PHIEUTHUCHI table instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String createPhieuThuChi(int type, DateTime ngauphieu)
        {
            try
            {
                int iNew = 0;
                String MaStart = db.getObject("select max(isnull(MA,'')) from PHIEUTHUCHI where nam = " + ngauphieu.Year + " and thang= " + ngauphieu.Month + " and idLOAICHUNGTU=" + type + " and isnull(MA,'')!=''") + "";
                if (MaStart != "")
                {
                    MaStart = MaStart.Split('_')[1];
                    if (!Int32.TryParse(MaStart, out iNew))
                        iNew = 0;
                }
                while (true)
                {
                    iNew++;
                    String SERIAL = getPrefix(type) + ngauphieu.ToString("yyMM") + "_";
                    String newMa = SERIAL + iNew.ToString("00000");
                    MaStart = db.getObject("select MA from PHIEUTHUCHI where MA='" + newMa + "' and idLOAICHUNGTU=" + type + " and MA='" + newMa + "'") + "";
                    if (MaStart == "")
                    {
                        return newMa;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// Uses the same algorithm for stocktakes. It takes no type: the month filter covers all
        /// KIEMKE rows, and every code gets the fixed prefix "K".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String createPhieuKiemKe(DateTime ngauphieu)
        {
            try
            {
                int iNew = 0;
                String MaStart = db.getObject("select max(isnull(MA,'')) from KIEMKE where nam = " + ngauphieu.Year + " and thang=" + ngauphieu.Month + " and isnull(MA,'')!=''") + "";
                if (MaStart != "")
                {
                    MaStart = MaStart.Split('_')[1];
                    if (!Int32.TryParse(MaStart, out iNew))
                        iNew = 0;
                }
                while (true)
                {
                    iNew++;
                    String SERIAL = "K" + ngauphieu.ToString("yyMM") + "_";
                    String newMa = SERIAL + iNew.ToString("00000");
                    MaStart = db.getObject("select MA from KIEMKE where MA='" + newMa + "' and MA='" + newMa + "'") + "";
                    if (MaStart == "")
                    {
                        return newMa;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// Maps a document type to its code prefix; any unlisted type gives "". Types 210 and 222
        /// both map to "X", so their codes can coincide, and only the type filter in the existence
        /// check keeps them apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private String getPrefix(int type)
        {
            switch (type)
            {
                case 210://nhập nội bộ
                    return "X";
                case 211://báo giá
                    return "BG";
                case 212://bán lẻ
                    return "BL";
                case 213://bán lẻ từ website
                    return "BLW";
                case 215://chuyển kho
                    return "CK";
                case 216://đặt hàng
                    return "DH";
                case 217://giao hàng
                    return "GH";
                case 218://mua hàng
                    return "MH";
                case 219://nhận hàng
                    return "NH"; ;
                case 220://nhập nội bộ lắp ráp
                    return "RX";
                case 222://xuất nội bộ
                    return "X";
                case 230://bán sỉ
                    return "BS";
                case 231://mua sĩ
                    return "MS";
                case 232://Bán lẻ POS
                    return "BLP";
                case 233://Báo hàng
                    return "BH";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Parses the id as a 64-bit integer and formats it back with the invariant culture, so
        /// only an integer's text is put into the SQL. A null object becomes "0"; text that is not
        /// an integer throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static String sqlId(object id)
        {
            return Convert.ToInt64(id, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the stock of a product as the total SOLUONGNHAP minus the total SOLUONGXUAT over
        /// its voucher detail lines. It returns 0 when no value comes back or an error is logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal getSLhientai(object idSanpham, object idKho)
        {
            try
            {
                String spId = sqlId(idSanpham);
                // With no warehouse given, every detail line of the product counts, whatever
                // warehouse its voucher names.
                String sql = "select sum(isnull(SOLUONGNHAP,0)) - sum(isnull(SOLUONGXUAT,0)) from PHIEUHANG_CHITIET inner join PHIEUHANG on PHIEUHANG_CHITIET.idPHIEUHANG=PHIEUHANG.idPHIEUHANG where idSANPHAM=" + spId;
                // A null or DBNull idKho converts to "", which selects the product-wide total
                // above.
                if (idKho + "" != "")
                {
                    // The per-warehouse figure is the sum of four terms. The four sets of lines
                    // are: vouchers receiving into the warehouse, vouchers issuing from it, type
                    // 218 vouchers receiving into it, and type 231 vouchers issuing from it. A
                    // type 218 line into the warehouse is therefore counted in both the first and
                    // the third term.
                    String khoId = sqlId(idKho);
                    // A subquery with no matching lines counts as 0.
                    sql = @"select isnull((select sum(isnull(SOLUONGNHAP,0)) - sum(isnull(SOLUONGXUAT,0)) from PHIEUHANG_CHITIET inner join PHIEUHANG on PHIEUHANG_CHITIET.idPHIEUHANG=PHIEUHANG.idPHIEUHANG where idKHONHAP=" + khoId + @" and PHIEUHANG_CHITIET.idSANPHAM=SANPHAM.idSANPHAM),0)+
                                      isnull((select sum(isnull(SOLUONGNHAP,0)) - sum(isnull(SOLUONGXUAT,0)) from PHIEUHANG_CHITIET inner join PHIEUHANG on PHIEUHANG_CHITIET.idPHIEUHANG=PHIEUHANG.idPHIEUHANG where idKHOXUAT=" + khoId + @" and PHIEUHANG_CHITIET.idSANPHAM=SANPHAM.idSANPHAM),0)+
                                     isnull((select sum(isnull(SOLUONGNHAP,0)) - sum(isnull(SOLUONGXUAT,0)) from PHIEUHANG_CHITIET inner join PHIEUHANG on PHIEUHANG_CHITIET.idPHIEUHANG=PHIEUHANG.idPHIEUHANG where idLOAICHUNGTU=218 and idKHONHAP=" + khoId + @" and PHIEUHANG_CHITIET.idSANPHAM=SANPHAM.idSANPHAM),0)+
                                     isnull((select sum(isnull(SOLUONGNHAP,0)) - sum(isnull(SOLUONGXUAT,0)) from PHIEUHANG_CHITIET inner join PHIEUHANG on PHIEUHANG_CHITIET.idPHIEUHANG=PHIEUHANG.idPHIEUHANG where idLOAICHUNGTU=231 and idKHOXUAT=" + khoId + @" and PHIEUHANG_CHITIET.idSANPHAM=SANPHAM.idSANPHAM),0)
                                     from SANPHAM where SANPHAM.idSANPHAM=" + spId;
                }
                // The outer query selects from SANPHAM, so a product id with no SANPHAM row
                // returns no row. The result then converts to "" and the method returns 0.
                object slht = db.getObject(sql);
                if ((slht + "") != "")
                    return Convert.ToDecimal(slht);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            return 0;
        }

        /// <summary>
        /// Runs one SQL batch that unions four grouped queries into the temp table #TTAM, selects
        /// from it and drops it. It returns null on any error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable getSLhientaitheokho()
        {
            try
            {
                // Each group covers a single detail line and one warehouse column. UNION removes
                // identical rows, so a type 218 or 231 row that matches its first- or
                // second-branch counterpart appears once, not twice.
                String sql = @"select PHIEUHANG_CHITIET.idSANPHAM,idNHACUNGCAP,idDONVITINH,idPHIEUHANGCHITIET,idKHONHAP as idKHO,sum(isnull(SOLUONGNHAP,0)) - sum(isnull(SOLUONGXUAT,0)) as SOLUONGCONLAI into #TTAM from PHIEUHANG_CHITIET inner join PHIEUHANG on PHIEUHANG_CHITIET.idPHIEUHANG=PHIEUHANG.idPHIEUHANG 
                              group by PHIEUHANG_CHITIET.idSANPHAM,idNHACUNGCAP,idDONVITINH,idKHONHAP,idPHIEUHANGCHITIET
                              union                            
                                select PHIEUHANG_CHITIET.idSANPHAM,idNHACUNGCAP,idDONVITINH,idPHIEUHANGCHITIET,idKHOXUAT as idKHO,sum(isnull(SOLUONGNHAP,0)) - sum(isnull(SOLUONGXUAT,0)) as SOLUONGCONLAI from PHIEUHANG_CHITIET inner join PHIEUHANG on PHIEUHANG_CHITIET.idPHIEUHANG=PHIEUHANG.idPHIEUHANG 
                              group by PHIEUHANG_CHITIET.idSANPHAM,idNHACUNGCAP,idDONVITINH,idKHOXUAT,idPHIEUHANGCHITIET
                              union
                                 select PHIEUHANG_CHITIET.idSANPHAM,idNHACUNGCAP,idDONVITINH,idPHIEUHANGCHITIET,idKHONHAP as idKHO,sum(isnull(SOLUONGNHAP,0)) - sum(isnull(SOLUONGXUAT,0)) as SOLUONGCONLAI from PHIEUHANG_CHITIET inner join PHIEUHANG on PHIEUHANG_CHITIET.idPHIEUHANG=PHIEUHANG.idPHIEUHANG where idLOAICHUNGTU=218 
                              group by PHIEUHANG_CHITIET.idSANPHAM,idNHACUNGCAP,idDONVITINH,idKHONHAP,idPHIEUHANGCHITIET
                              union
                              select PHIEUHANG_CHITIET.idSANPHAM,idNHACUNGCAP,idDONVITINH,idPHIEUHANGCHITIET,idKHOXUAT as idKHO,sum(isnull(SOLUONGNHAP,0)) - sum(isnull(SOLUONGXUAT,0)) as SOLUONGCONLAI from PHIEUHANG_CHITIET inner join PHIEUHANG on PHIEUHANG_CHITIET.idPHIEUHANG=PHIEUHANG.idPHIEUHANG where idLOAICHUNGTU=231 
                              group by PHIEUHANG_CHITIET.idSANPHAM,idNHACUNGCAP,idDONVITINH,idKHOXUAT,idPHIEUHANGCHITIET

                              SELECT * FROM #TTAM

                               DROP TABLE #TTAM ";
                return db.getDataTable(sql);
            }
            catch
            {
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal getLNPhieuhang(object idPhieu)
        {
            decimal lntructiep = 0;
            try
            {
                // An empty id returns 0 without touching the database.
                if (idPhieu + "" == "")
                    return lntructiep;
                String phieuId = sqlId(idPhieu);
                common dataAccess = db;
                // Sends both statements in one batch, so Tables[0] holds the header and Tables[1]
                // the detail lines.
                DataSet ds = dataAccess.getDataSet("SELECT idPHIEUHANG,thanhTien,LAITRUCTIEP FROM PHIEUHANG where idPHIEUHANG=" + phieuId + @" ;SELECT idSANPHAM,giaVON,SOLUONGNHAP FROM PHIEUHANG_CHITIET WHERE idPHIEUHANG=" + phieuId);
                // Needs both result sets and a header row; otherwise the method returns 0 and
                // writes nothing.
                if (ds != null && ds.Tables.Count == 2 && ds.Tables[0].Rows.Count > 0)
                {
                    // The fallback cost is taken only from products with LAHANGKHUYENMAI=0 and
                    // VANCHUYENKIEM=0. A line whose product is missing here and has no cost of its
                    // own adds nothing to the cost.
                    DataTable dtSp = clsGlobal.db.getDataTable("Select idSANPHAM,giaVON from SANPHAM where LAHANGKHUYENMAI=0 and VANCHUYENKIEM=0");
                    decimal tongGiaVon = 0;
                    for (int i = 0; i < ds.Tables[1].Rows.Count; i++)
                    {
                        decimal soluong = Convert.ToDecimal(ds.Tables[1].Rows[i]["SOLUONGNHAP"]);
                        // Lines with zero or negative SOLUONGNHAP are left out of the cost.
                        if (soluong <= 0)
                            continue;
                        if(ds.Tables[1].Rows[i]["giaVON"]+""!="")
                            tongGiaVon += Convert.ToDecimal(ds.Tables[1].Rows[i]["giaVON"]) * soluong;
                        else
                        {
                            // Builds the filter from the raw id. A null idSANPHAM leaves
                            // "idSANPHAM=", which throws, and the method then returns 0 without
                            // saving.
                            DataRow[] drs = dtSp.Select("idSANPHAM=" + ds.Tables[1].Rows[i]["idSANPHAM"]);
                            if (drs.Length > 0)
                                tongGiaVon += Convert.ToDecimal(drs[0]["giaVON"]) * soluong;
                        }
                    }
                    // A DBNull thanhTien throws here, so the method returns 0 and saves nothing.
                    lntructiep = Convert.ToDecimal(ds.Tables[0].Rows[0]["thanhTien"]) - tongGiaVon;
                    ds.Tables[0].Rows[0]["LAITRUCTIEP"] = lntructiep;
                    // GetChanges holds only the modified header row. The save result is ignored,
                    // so the computed profit is returned even if the write fails.
                    DataTable phieu = ds.Tables[0].GetChanges();
                    if (phieu != null)
                        clsGlobal.db.UpdateDataset(ref phieu, "Select idPHIEUHANG, LAITRUCTIEP from PHIEUHANG where idPHIEUHANG=" + phieuId);

                }
            }
            catch
            {
            }
            return lntructiep;
        }
        /// <summary>
        /// Works like the single-argument overload, but costs missing lines with giaVONTAM from a
        /// product table the caller can pass in and reuse across many vouchers. The table it loads
        /// itself has no promotion or shipping filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal getLNPhieuhang(object idPhieu,DataTable dtSanpham)
        {
            decimal lntructiep = 0;
            try
            {
                if (idPhieu + "" == "")
                    return lntructiep;
                String phieuId = sqlId(idPhieu);
                common dataAccess = db;
                DataSet ds = dataAccess.getDataSet("SELECT idPHIEUHANG,thanhTien,LAITRUCTIEP FROM PHIEUHANG where idPHIEUHANG=" + phieuId + @" ;SELECT idSANPHAM,giaVON,SOLUONGNHAP FROM PHIEUHANG_CHITIET WHERE idPHIEUHANG=" + phieuId);
                if (ds != null && ds.Tables.Count == 2 && ds.Tables[0].Rows.Count > 0)
                {
                    // A table the caller supplies must have idSANPHAM and giaVONTAM columns,
                    // because the lookup below reads both.
                    if(dtSanpham==null)
                        dtSanpham = clsGlobal.db.getDataTable("Select idSANPHAM,giaVONTAM from SANPHAM");
                    decimal tongGiaVon = 0;
                    for (int i = 0; i < ds.Tables[1].Rows.Count; i++)
                    {
                        decimal soluong = Convert.ToDecimal(ds.Tables[1].Rows[i]["SOLUONGNHAP"]);
                        if (soluong <= 0)
                            continue;
                        if (ds.Tables[1].Rows[i]["giaVON"] + "" != "")
                            tongGiaVon += Convert.ToDecimal(ds.Tables[1].Rows[i]["giaVON"]) * soluong;
                        else
                        {
                            
                            DataRow[] drs = dtSanpham.Select("idSANPHAM=" + ds.Tables[1].Rows[i]["idSANPHAM"]);
                            if (drs.Length > 0)
                                tongGiaVon += Convert.ToDecimal(drs[0]["giaVONTAM"]) * soluong;
                        }
                    }
                    lntructiep = Convert.ToDecimal(ds.Tables[0].Rows[0]["thanhTien"]) - tongGiaVon;
                    ds.Tables[0].Rows[0]["LAITRUCTIEP"] = lntructiep;
                    DataTable phieu = ds.Tables[0].GetChanges();
                    if (phieu != null)
                        clsGlobal.db.UpdateDataset(ref phieu, "Select idPHIEUHANG, LAITRUCTIEP from PHIEUHANG where idPHIEUHANG=" + phieuId);

                }
            }
            catch
            {
            }
            return lntructiep;
        }
        /// <summary>
        /// Adds one to the trailing run of digits in ma and keeps any text before it. It returns ""
        /// for empty input, for a code with no trailing digits, or on overflow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String increaseMa(String ma)
        {
            try
            {
                if(String.IsNullOrEmpty(ma))
                    return "";
                int i = ma.Length - 1;
                // Walks left from the end, so i stops on the last non-digit, or reaches -1 if
                // every character is a digit.
                while (i >= 0 && Char.IsDigit(ma, i))
                    i--;
                if (i == ma.Length - 1)
                    return "";
                string format = "0000000000";
                // PadLeft pads only up to the given total width, and the format already has ten
                // zeros. The result is therefore at least ten digits wide: "AB0099" becomes
                // "AB0000000100", and a 12-digit run keeps 12 digits.
                format = format.PadLeft(ma.Length - i - 1, '0');

                // Here every character is a digit, so the whole string is the number: "0041"
                // becomes "0000000042".
                if (i < 0)
                    return (Convert.ToInt64(ma) + 1).ToString(format);
                else
                    return (ma.Substring(0, i + 1) + (Convert.ToInt64(ma.Substring(i + 1)) + 1).ToString(format));
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Covers SOLUONG of a product by drawing stock from every warehouse except idKHO, in the
        /// order the query returns them. It creates one type 215 voucher, with one detail line, for
        /// each warehouse that has positive stock.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void taoPhieuChuyenKho(object idKHO, object idSANPHAM, object SOLUONG, object NGAYTAO, object idNHANVIEN)
        {
            // If any argument is null, DBNull or empty, the method does nothing.
            if (idKHO + "" == ""|| idSANPHAM + "" == "" || SOLUONG + "" == "" || NGAYTAO + "" == "" || idNHANVIEN + "" == "")
                return;
            try
            {
                DataTable dtKho = clsGlobal.db.getDataTable("select idKHO from KHO where idKHO!=" + sqlId(idKHO));
                DataTable dtSanpham = clsGlobal.db.getDataTable("select idSANPHAMTHANHPHAM,idSANPHAM,giaVON,idDONVITINH from SANPHAM where idSANPHAM=" + sqlId(idSANPHAM));
                // An unknown product, or no other warehouse, ends the method without creating
                // anything.
                if (dtKho.Rows.Count == 0 || dtSanpham.Rows.Count == 0)
                    return;
                int i = 0;
                decimal socanchuyen = 0;
                  // If SOLUONG does not parse, socanchuyen stays 0, so the loop never runs.
                  Decimal.TryParse(SOLUONG + "", out socanchuyen);
                
                // The index advances inside the row access, so continue moves on to the next
                // warehouse.
                while (socanchuyen > 0 && i < dtKho.Rows.Count)
                {
                    object idKHONHAP = dtKho.Rows[i++]["idKHO"];
                    decimal soluonghientai = getSLhientai(idSANPHAM, idKHONHAP);
                    if (soluonghientai <= 0)
                        continue;
                    // For example, with a need of 10 and a stock of 4, the voucher moves 4 and the
                    // need drops to 6. If the next warehouse holds 8, it moves 6, the need becomes
                    // −2, and the loop ends.
                    decimal soluongcanxuat = soluonghientai < socanchuyen ? soluonghientai : socanchuyen;
                    socanchuyen = socanchuyen - soluonghientai;
                    // The cost value is the moved quantity times the product's giaVON, and an
                    // empty giaVON counts as 0. The same amount goes into DATHANHTOAN, TONGTIEN
                    // and the detail's THANHTIEN.
                    decimal giavon = soluongcanxuat * (dtSanpham.Rows[0]["giaVON"] + "" == "" ? 0 : Convert.ToDecimal(dtSanpham.Rows[0]["giaVON"]));
                    String newMa = createPhieuHang(215, Convert.ToDateTime(NGAYTAO));
                    //taoPhieu
                    String sql = "select * from PHIEUHANG where MA='" + newMa + "'";
                    DataTable dt = clsGlobal.db.getDataTable(sql);
                    // createPhieuHang inserts no row, so the new voucher's row is added here.
                    if (dt != null && dt.Rows.Count == 0)
                    {
                        dt.Rows.Add(dt.NewRow());
                        dt.Rows[0]["MA"] = newMa;
                        dt.Rows[0]["idLOAICHUNGTU"] = 215;
                    }
                    // The skipped warehouse's quantity has already been taken off socanchuyen, so
                    // it is not drawn from another warehouse.
                    if (dt == null || dt.Rows.Count == 0)
                        continue;
                    DataRow nr = dt.Rows[0];
                    nr["NGAYLAP"] = NGAYTAO;
                    nr["idNHANVIEN"] = idNHANVIEN;
                    nr["idKHONHAP"] = idKHONHAP;
                    nr["idKHOXUAT"] = idKHO;
                    nr["DATHANHTOAN"] = giavon;
                    nr["TIEN"] = 0;
                    nr["CONLAI"] = 0;
                    nr["TONGTIEN"] = giavon;
                    nr["GHICHU"] = "Xuất chuyển kho tự động do thiếu hàng";
                    nr["VAT"] = 0;
                    DataTable aChange = dt.GetChanges();

                    // The detail line is inserted only after the header save reports success.
                    if (aChange != null && clsGlobal.db.UpdateDataset(ref aChange, sql))
                    {
                        // The key that the server gives the new voucher comes back in aChange.
                        nr["idPHIEUHANG"] = aChange.Rows[0]["idPHIEUHANG"];
                        //insert detail
                        sql = @"select idPHIEUHANGCHITIET,idPHIEUHANG,idSANPHAM,giaVON,SOLUONGNHAP,idKHONHAP,DATHANHTOAN,
                                    TIEN,
                                    CONLAI,
                                    idDONVITINH,
                                    VAT,
                                    DONVINHAN,
                                    CHIETKHAU_PHANTRAM,
                                    CHIETKHAU,
                                    THANHTIEN,
                                    THOIGIANBAOHANH,
                                    THANHTIENTRUOCCHIETKHAU,
                                    THUECHITIET from PHIEUHANG_CHITIET where 1>2";
                        // The condition 1>2 returns no rows, so the table holds only the column
                        // schema for one new row. The same SQL text then serves as the update
                        // command.
                        DataTable dtDetail = clsGlobal.db.getDataTable(sql);
                        
                        DataRow nrDetail = dtDetail.NewRow();
                        nrDetail["idPHIEUHANG"] = nr["idPHIEUHANG"];
                        nrDetail["idSANPHAM"] = idSANPHAM;
                        nrDetail["idDONVITINH"] =  dtSanpham.Rows[0]["idDONVITINH"];
                        // The detail's SOLUONGNHAP is the quantity taken from this warehouse, not
                        // the full amount requested.
                        nrDetail["SOLUONGNHAP"] = soluongcanxuat;
                        nrDetail["DONVINHAN"] = 1;
                        nrDetail["giaVON"] = dtSanpham.Rows[0]["giaVON"];
                        nrDetail["VAT"] = 0;
                        nrDetail["CHIETKHAU_PHANTRAM"] = 0;
                        nrDetail["CHIETKHAU"] = 0;
                        nrDetail["THOIGIANBAOHANH"] = 0;
                        nrDetail["THANHTIEN"] = giavon;
                        dtDetail.Rows.Add(nrDetail);
                        aChange = dtDetail.GetChanges();
                        // The detail save result is ignored, so a header can remain without its
                        // detail line.
                        if (aChange != null)
                            clsGlobal.db.UpdateDataset(ref aChange, sql);
                    }
                }


                
            }
            catch
            {
            }
        }
    }
}
