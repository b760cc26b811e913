/*
 * Shows a per-category stock report in a banded grid with opening stock, goods received, goods
 * issued and closing stock, each as a quantity and an amount. On load, loadCombo fills the
 * warehouse and category lookups and sets the date range to the current month. Only after that
 * succeeds can loadData, run from the refresh button, build one SQL string from the bar filters
 * and bind its result to the grid. Permission flags inherited from frmGlobal decide which bar
 * buttons are enabled, and each action checks its flag again when it runs. Print and Excel export
 * pass the same grid and a date-range caption to Print, and differ only in one flag.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Data;
namespace GARROLIO
{
    public class frl_garrolio_XUATNHAPTON : frmGlobal
    {
        /// <summary>
        /// Set true only at the end of a successful loadCombo. While it is false, loadData returns
        /// without querying, so a failed lookup load leaves the grid empty.
        /// </summary>
        private bool isloadCombo;
        /// <summary>
        /// Hit test from the last mouse-down, read by the double-click handler so it acts only when
        /// the click landed on a row. It is null until the first mouse-down.
        /// </summary>
        private GridHitInfo  hitInfo ;
        private System.ComponentModel.IContainer components;
        private BarManager  barManager1 ;
        private Bar bar2;
        private BarButtonItem  barButtonItem_add ;
        private BarButtonItem  barButtonItem_edi ;
        private BarButtonItem  barButtonItem_del ;
        private BarButtonItem  barButtonItem_ref ;
        private BarButtonItem  barButtonItem_prt ;
        private BarButtonItem  barButtonItem_exc ;
        private BarDockControl  barDockControlTop ;
        private BarDockControl  barDockControlBottom ;
        private BarDockControl  barDockControlLeft ;
        private BarDockControl  barDockControlRight ;
        private GridControl  gridControl_dm ;
        private GridView  gridView_dm ;
        private GridColumn  gridColumn3 ;
        private GridColumn  gridColumn1 ;
        private RepositoryItemMemoExEdit   repositoryItemMemoExEdit1 ;
        private GridColumn  gridColumn5 ;
        private GridColumn  gridColumn4 ;
        private GridColumn  gridColumn7 ;
        /// <summary>
        /// Start and end of the report range. Both must be non-empty for loadData to query.
        /// </summary>
        private BarEditItem  barEditItem_tungay ;
        private RepositoryItemDateEdit   repositoryItemDateEdit_tungay ;
        private BarEditItem  barEditItem_denngay ;
        private RepositoryItemDateEdit   repositoryItemDateEdit_denngay ;
        /// <summary>
        /// Warehouse filter. Its value is an IDKho from the lookup, and the blank row's 0 means all
        /// warehouses.
        /// </summary>
        private BarEditItem  barEditItem_kho ;
        private RepositoryItemLookUpEdit   repositoryItemLookUpEdit_kho ;
        private GridColumn  gridColumn2 ;
        /// <summary>
        /// Main view of gridControl_dm. Print and export check its RowCount, and sorting renumbers
        /// STT through it.
        /// </summary>
        private BandedGridView  bandedGridView_dm ;
        private BandedGridColumn   bandedGridColumn2 ;
        private BandedGridColumn   bandedGridColumn1 ;
        private BandedGridColumn   bandedGridColumn5 ;
        private BandedGridColumn   bandedGridColumn6 ;
        private BandedGridColumn   bandedGridColumn3 ;
        private BandedGridColumn   bandedGridColumn4 ;
        private BandedGridColumn   bandedGridColumn8 ;
        private BandedGridColumn   bandedGridColumn7 ;
        private BandedGridColumn   bandedGridColumn9 ;
        private GridColumn  gridColumn6 ;
        private GridColumn  gridColumn8 ;
        private GridColumn  gridColumn9 ;
        /// <summary>
        /// Category filter. Its value is an IDLoaiSP from the lookup, or 0 from the blank row.
        /// </summary>
        private BarEditItem  barEditItem_loaisp ;
        private RepositoryItemLookUpEdit   repositoryItemLookUpEdit_loaisp ;
        private BandedGridColumn   bandedGridColumn10 ;
        private BandedGridColumn   bandedGridColumn11 ;
        private GridBand  gridBand1 ;
        private BandedGridColumn   bandedGridColumn12 ;
        private GridBand  gridBand2 ;
        private GridBand  gridBand3 ;
        private GridBand  gridBand4 ;
        private GridBand  gridBand5 ;
        public frl_garrolio_XUATNHAPTON()
          : base()
        {
            isloadCombo = false;
            hitInfo = null;
            components = null;
            InitializeComponent();
            // Must run after InitializeComponent, because the columns exist only from then. It
            // replaces the designer's "{0:n0}" summary formats, giving every quantity column
            // globalSetting.sothapphanSL and every amount column sothapphanST. The summary strings
            // wrap the setting as a composite format, so a setting of n2 becomes "{0:n2}".
            bandedGridColumn5.DisplayFormat.FormatString = globalSetting.sothapphanSL;
            bandedGridColumn3.DisplayFormat.FormatString = globalSetting.sothapphanST;
            bandedGridColumn5.SummaryItem.DisplayFormat = "{0:" + globalSetting.sothapphanSL + "}";
            bandedGridColumn3.SummaryItem.DisplayFormat = "{0:" + globalSetting.sothapphanST + "}";
            bandedGridColumn4.DisplayFormat.FormatString = globalSetting.sothapphanSL;
            bandedGridColumn7.DisplayFormat.FormatString = globalSetting.sothapphanST;
            bandedGridColumn4.SummaryItem.DisplayFormat = "{0:" + globalSetting.sothapphanSL + "}";
            bandedGridColumn7.SummaryItem.DisplayFormat = "{0:" + globalSetting.sothapphanST + "}";
            bandedGridColumn8.DisplayFormat.FormatString = globalSetting.sothapphanSL;
            bandedGridColumn9.DisplayFormat.FormatString = globalSetting.sothapphanST;
            bandedGridColumn8.SummaryItem.DisplayFormat = "{0:" + globalSetting.sothapphanSL + "}";
            bandedGridColumn9.SummaryItem.DisplayFormat = "{0:" + globalSetting.sothapphanST + "}";
            bandedGridColumn10.DisplayFormat.FormatString = globalSetting.sothapphanSL;
            bandedGridColumn11.DisplayFormat.FormatString = globalSetting.sothapphanST;
            bandedGridColumn10.SummaryItem.DisplayFormat = "{0:" + globalSetting.sothapphanSL + "}";
            bandedGridColumn11.SummaryItem.DisplayFormat = "{0:" + globalSetting.sothapphanST + "}";
        }
        /// <summary>
        /// Form Load handler. It fills the lookups and date range first, then enables each bar
        /// button from its permission flag. Excel export shares the print flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frl_hrm_NHANVIEN_DIACHI_Load(object sender, EventArgs e)
        {
            loadCombo();
            barButtonItem_add.Enabled = _is_add;
            barButtonItem_edi.Enabled = _is_edit;
            barButtonItem_del.Enabled = _is_delete;
            barButtonItem_ref.Enabled = _is_view;
            barButtonItem_prt.Enabled = _is_print;
            barButtonItem_exc.Enabled = _is_print;
        }
        /// <summary>
        /// Fills both lookups and defaults the dates to the current month. Any exception is logged
        /// and swallowed, which leaves isloadCombo false so later refreshes do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void loadCombo()
        {
            // Disposes any wait dialog left from an earlier call before creating a new one. The
            // finally block disposes it again, so it closes on both success and failure.
            if (wd != null)
                wd.Dispose();
            wd = new DevExpress.Utils.WaitDialogForm("Đợi chút", "Chương trình đang nạp dữ liệu");
            TopMost = false;
            try
            {

                // isnull maps a null IDKho to 0. A blank row with IDKho 0 is inserted at index 0
                // so the user can choose no warehouse, which loadData reads as all warehouses.
                DataTable temp1 = db.getDataTable("select  isnull(IDKho,0) as IDKho,TenKho from DM_KHO order by TenKho asc");
                DataRow newRow1 = temp1.NewRow();
                newRow1["IDKho"] = 0;
                newRow1["TenKho"] = "";
                temp1.Rows.InsertAt(newRow1, 0);
                repositoryItemLookUpEdit_kho.DataSource = temp1;


                // The category lookup gets a blank row with id 0 at the top, meaning no category
                // filter. It also gets a "Sản phẩm" row with id -1 at the bottom, and -1 is the id
                // the report query gives that row in its UNION.
                DataTable temp2 = db.getDataTable("select IDLoaiSP,TenLoaiSP from DM_LOAISP order by TenLoaiSP asc ");
                DataRow newRow2 = temp2.NewRow();
                newRow2["IDLoaiSP"] = 0;
                newRow2["TenLoaiSP"] = "";
                temp2.Rows.InsertAt(newRow2, 0);
                DataRow newRow3 = temp2.NewRow();
                newRow3["IDLoaiSP"] = -1;
                newRow3["TenLoaiSP"] = "Sản phẩm";
                temp2.Rows.Add(newRow3);

                repositoryItemLookUpEdit_loaisp.DataSource = temp2;


                // The default range is the whole current month. fromDate is day 1 at 00:00:00, and
                // toDate is one second before the first of the next month, so a 30-day month ends
                // at 23:59:59 on day 30. AddMonths carries December into January of the next year.
                DateTime fromDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                DateTime toDate = fromDate.AddMonths(1).AddSeconds(-1);
                barEditItem_tungay.EditValue = (fromDate);
                barEditItem_denngay.EditValue = toDate;
                // Set last, so it stays false if either query above throws.
                isloadCombo = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                if (wd != null)
                    wd.Dispose();
            }
        }
        /// <summary>
        /// Builds and runs the report query from the four bar filters and binds the result to the
        /// grid. It returns early without view permission, before the combos are loaded, or when
        /// either date is empty. Any exception is logged and the grid stays unbound.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void loadData()
        {
            if (!_is_view)
            {
                return;
            }
            try
            {
                // Cleared before the guards, so a refresh that returns early still empties the
                // grid instead of showing figures from an earlier filter.
                gridControl_dm.DataSource = null;
                if (!isloadCombo) return;
                // string.Concat of a null or "" value yields "", so this test catches both an
                // unset date editor and a cleared one.
                if (string.Concat((barEditItem_tungay.EditValue) ?? "") == "" || string.Concat((barEditItem_denngay.EditValue) ?? "") == "") return;
                if (wd != null)
                    wd.Dispose();
                wd = new DevExpress.Utils.WaitDialogForm("Đợi chút", "Chương trình đang nạp dữ liệu");
                TopMost = false;
                // DTP2 is moved to 23:59:59 of the end day. The SQL below uses only the dd/MM/yyyy
                // text of both values with convert style 103, so the time parts are dropped and
                // both ends of the range are compared as whole days, inclusive.
                DateTime DTP1 = Convert.ToDateTime(barEditItem_tungay.EditValue).Date;
                DateTime DTP2 = Convert.ToDateTime(barEditItem_denngay.EditValue).Date.AddDays(1).AddSeconds(-1);
                // An EditValue of 0 comes from the blank lookup row and means all warehouses.
                // Otherwise the id is parsed with Convert.ToInt64 before it goes into the SQL
                // text. A non-numeric value throws and is logged by the catch.
                bool coKho = string.Concat(barEditItem_kho.EditValue) != "" && string.Concat(barEditItem_kho.EditValue) != "0";
                string idkho = coKho ? Convert.ToInt64(barEditItem_kho.EditValue).ToString() : "";
                // Lists category ids from dm_khohang, limited to the chosen warehouse when there
                // is one. The query's "IDLoaiSP <> -2 or ... not in" tests use it, so products of
                // category -2 are counted only when -2 is absent from this list.
                string khoHang = "select idloaisp from dm_khohang" + (coKho ? " where idkho=" + idkho : "");
                // Starts with " and", so it can only follow an existing WHERE condition, which is
                // how every block in the query places it.
                string locKho = coKho ? " and H_soloton.idkho=" + idkho : "";
                // string.Concat turns a null EditValue into "", which the next test treats as no
                // filter.
                string loaisp = string.Concat(barEditItem_loaisp.EditValue);
                // Builds the WHERE on the Hsl derived table. An empty value or 0 adds nothing, and
                // -2 selects categories -1 and 25. Any other value is parsed as Int64 and matched
                // exactly, so -1 keeps only the "Sản phẩm" row.
                string locLoai = loaisp != "" && loaisp != "0" && loaisp != "-2"
                    ? "   where b.expr1 =" + Convert.ToInt64(barEditItem_loaisp.EditValue)
                    : (loaisp == "-2" ? "   where b.expr1 in(-1,25)" : "");
                // Each row is a category from Hsl: categories that have products, plus a "Sản
                // phẩm" row with id -1 added by the UNION. SLD holds stock dated before the start
                // day, SLDV stock received within the range and SLDR stock issued within the
                // range. SLDR is dated by the product reached through ID2 (dm_sp_1). Categories
                // with no movement keep NULLs from the LEFT JOINs.
                // The closing-stock subqueries filter the warehouse with locKho (Hsl has no idkho),
                // Hsl carries its category as IDLoaiSP, SLDR names DM_SP's HeSoQDNhap (DM_sp_1 has
                // one too), and the outer query names the derived table sld.
                string sql = " (SELECT SLD.SoLuongDK, SLD.ThanhTienDK, SLDV.SoLuongDaVao, SLDV.ThanhTienDaVao, "
                + "   SLDR.SoLuongDaRa, SLDR.DaThanhToan, "
                + "   (SELECT sum(isnull(dm_sp.Dongia,0)*isnull(H_SOLOTON.SoLuong,0)*isnull(DM_sp.HeSoQDNhap,0)) "
                + "   FROM H_SOLOTON INNER JOIN  DM_SP ON H_SOLOTON.ID =DM_SP.ID "
                + "   WHERE isnull(H_SOLOTON.SoLuong,0)>0 " + locKho + " and isnull(DM_sp.idloaisp,0)=isnull(hsl.idloaisp,0) and (isnull(idnhasx,-1) <>-1  or H_SOLOTON.ID not like 'SPN%')  AND ( dm_sp.IDLoaiSP <> -2  or (dm_sp.IDLoaiSP = -2 and not dm_sp.idloaisp in (" + khoHang + ")))  and convert(date, dateend,103) < convert(date, '" + DTP1.ToString("dd/MM/yyyy") + "',103))   AS TonCuoiKyTruoc, "
                + "   (SELECT  sum(isnull(dm_sp.Dongia,0)*isnull(H_SOLOTON.SoLuong,0)*isnull(HeSoQDNhap,0))  "
                + "   FROM H_SOLOTON INNER JOIN  DM_SP ON H_SOLOTON.ID =DM_SP.ID "
                + "   WHERE  isnull(H_SOLOTON.SoLuong,0)>0 " + locKho + " and isnull(DM_sp.idloaisp,0)=isnull(Hsl.idloaisp,0)  and (isnull(idnhasx,-1) <>-1  or H_SOLOTON.ID not like 'SPN%')  AND( dm_sp.IDLoaiSP <> -2  or (dm_sp.IDLoaiSP = -2 and not dm_sp.idloaisp in (" + khoHang + "))) "
                + "     AND convert(date, dateend,103) >= convert(date, '" + DTP1.ToString("dd/MM/yyyy") + "',103) AND convert(date, dateend,103) <= convert(date, '" + DTP2.ToString("dd/MM/yyyy") + "',103) )   AS TonCuoiKyNay, "
                + "   ((SELECT  sum(isnull(dm_sp.Dongia,0)*isnull(H_SOLOTON.SoLuong,0)*isnull(HeSoQDNhap,0)) "
                + "   FROM H_SOLOTON INNER JOIN  DM_SP ON H_SOLOTON.ID =DM_SP.ID "
                + "   WHERE  isnull(H_SOLOTON.SoLuong,0)>0  " + locKho + " and isnull(DM_sp.idloaisp,0)=isnull(hsl.idloaisp,0) and (isnull(idnhasx,-1) <>-1  or H_SOLOTON.ID not like 'SPN%') AND(dm_sp.IDLoaiSP <> -2  or  (dm_sp.IDLoaiSP = -2 and not dm_sp.idloaisp in (" + khoHang + ")))  and convert(date, dateend,103) < convert(date, '" + DTP1.ToString("dd/MM/yyyy") + "',103))" + " -" + " "
                + "   (SELECT  sum(isnull(dm_sp.Dongia,0)*isnull(H_SOLOTON.SoLuong,0)*isnull(HeSoQDNhap,0)) "
                + "   FROM H_SOLOTON INNER JOIN  DM_SP ON H_SOLOTON.ID =DM_SP.ID "
                + "   WHERE isnull(H_SOLOTON.SoLuong,0)>0  " + locKho + " and isnull(DM_sp.idloaisp,0)=isnull(hsl.idloaisp,0) and (isnull(idnhasx,-1) <>-1  or H_SOLOTON.ID not like 'SPN%') AND( dm_sp.IDLoaiSP <> -2  or  (dm_sp.IDLoaiSP = -2 and not dm_sp.idloaisp in (" + khoHang + ")))   AND convert(date, dateend,103) >= convert(date, '" + DTP1.ToString("dd/MM/yyyy") + "',103) AND convert(date, dateend,103) <= convert(date, '" + DTP2.ToString("dd/MM/yyyy") + "',103)))  AS TonCuoiKy, "
                + "   Hsl.* FROM (SELECT *, b.Expr1 AS IDLoaiSP FROM ("
                + "   SELECT distinct(isnull(DM_SP.IDLoaiSP,0)) AS Expr1, dbo.DM_SP.IDDVT as iddvt "
                + "   FROM dbo.DM_SP WHERE (IDLoaiSP <> - 2 or (IDLoaiSP=-2 and not DM_SP.IDLoaiSP in (" + khoHang + "))) AND IDLoaiSP IS NOT NULL) AS b INNER JOIN "
                + "   (SELECT TenLoaiSP, IDLoaiSP AS Expr2 FROM HPT.DM_LOAISP "
                + " UNION SELECT N'Sản phẩm' AS TenLoai_SP, -1 AS Expr1) AS a ON b.Expr1 = a.Expr2 "
                + locLoai
                + "   ) Hsl "
                +  " LEFT JOIN ((SELECT  sum(isnull(H_SOLOTON.SoLuong,0)*isnull(HeSoQDNhap,0)) AS SoLuongDK, sum(isnull(dm_sp.Dongia,0)*isnull(H_SOLOTON.SoLuong,0)*isnull(HeSoQDNhap,0)) AS ThanhTienDK, idloaisp "
                + "    FROM H_SOLOTON INNER JOIN " + "   DM_SP ON H_SOLOTON.ID =DM_SP.ID where isnull(H_SOLOTON.SoLuong,0)>0" + locKho + " and (isnull(idnhasx,-1) <>-1  or H_SOLOTON.ID not like 'SPN%') AND ( dm_sp.IDLoaiSP <> -2  or (dm_sp.IDLoaiSP = -2 and not dm_sp.idloaisp in (" + khoHang + ")))  AND convert(date, dateend,103) < convert(date, '" + DTP1.ToString("dd/MM/yyyy") + "',103)  "
                + "	GROUP By idloaisp)"
                + "   Union"
                + "     (SELECT  sum(isnull(H_SOLOTON.SoLuong,0)*isnull(HeSoQDNhap,0)) AS SoLuongDK , sum(isnull(dm_sp.Dongia,0)*isnull(H_SOLOTON.SoLuong,0)*isnull(HeSoQDNhap,0)) AS ThanhTienDK, dm_sp.IDLoaiSP "
                + "    FROM H_SOLOTON INNER JOIN " + "   DM_SP ON H_SOLOTON.ID =DM_SP.ID where isnull(H_SOLOTON.SoLuong,0)>0" + locKho + " and isnull(dm_sp.idloaisp,0)=0 and (isnull(idnhasx,-1) <>-1  or H_SOLOTON.ID not like 'SPN%') and dm_sp.IDLoaiSP in(" + khoHang + ") AND convert(date, dateend,103) < convert(date, '" + DTP1.ToString("dd/MM/yyyy") + "',103)  "
                + "	GROUP By dm_sp.IDLoaiSP)) AS SLD ON SLD.IDLoaisp = Hsl.Expr2 "
                + "   LEFT JOIN (SELECT sum(isnull(SoLuong,0)*isnull(HeSoQDNhap,0)) AS SoLuongDaVao, sum(isnull(dm_sp.Dongia,0)*isnull(SoLuong,0)*isnull(HeSoQDNhap,0)) AS ThanhTienDaVao, idloaisp "
                + "   FROM H_SOLOTON INNER JOIN DM_SP ON H_SOLOTON.ID=DM_SP.ID "
                + "   WHERE((not (isnull(H_SOLOTON.Idphieunhap,0)=0 and isnull(H_SOLOTON.idnhasx,0)=0) "
                + "    and not(isnull(idnhasx,-1) =-1 and H_SOLOTON.ID like 'SPN%')) "
                + "   or isnull(H_SOLOTON.idnhasx,0)<>0)" + locKho + " and isnull(dm_sp.idloaisp,0)>0  AND( dm_sp.IDLoaiSP <> -2  or  (dm_sp.IDLoaiSP = -2 and not dm_sp.idloaisp in (" + khoHang + ")))  "
                + "   and convert(date, dateend,103) >= convert(date, '" + DTP1.ToString("dd/MM/yyyy") + "',103) and convert(date, dateend,103) <= convert(date, '" + DTP2.ToString("dd/MM/yyyy") + "',103) "
                + "    GROUP By idloaisp ) AS SLDV ON SLDV.idloaisp = Hsl.Expr2 "
                + "   LEFT JOIN "
                + "     (SELECT     sum(isnull(SoLuong,0)*isnull(DM_SP.HeSoQDNhap,0)) AS SoLuongDaRa, sum(isnull(DM_SP.Dongia,0)*isnull(SoLuong,0)*isnull(DM_SP.HeSoQDNhap,0)) AS DaThanhToan, dm_sp_1.IDLoaiSP "
                + "   FROM H_SOLOTON INNER JOIN DM_SP ON H_SOLOTON.ID = DM_SP.ID INNER JOIN DM_sp AS DM_sp_1 ON H_SOLOTON.ID2 = DM_sp_1.ID "
                + "    where((not (isnull(H_SOLOTON.Idphieunhap,0)=0 and isnull(H_SOLOTON.idnhasx,0)=0) "
                + "    and not(isnull(idnhasx,-1) =-1 and isnull(H_SOLOTON.ID2,'')<>'' and H_SOLOTON.ID2 like 'SPN%')) "
                + "   or isnull(H_SOLOTON.idnhasx,0)<>0)" + locKho + " and isnull(dm_sp.idloaisp,0)>0  AND (dm_sp.IDLoaiSP <> -2  or  (dm_sp.IDLoaiSP = -2 and not dm_sp.idloaisp in (" + khoHang + ")))  "
                + "   and convert(date, dm_sp_1.dateend,103) >= convert(date, '" + DTP1.ToString("dd/MM/yyyy") + "',103) and convert(date, dm_sp_1.dateend,103) <= convert(date, '" + DTP2.ToString("dd/MM/yyyy") + "',103) "
                + "   GROUP BY dm_sp_1.IDLoaiSP) AS SLDR ON SLDR.IDLoaisp = Hsl.Expr2 ) ";
                // The outer query numbers rows by category id in SQL. The loop then rewrites STT
                // as 1..n in the order the rows came back, which is the same category order.
                DataTable temp = db.getDataTable("select ROW_NUMBER() OVER (ORDER BY SLD.IDLoaisp asc) AS STT,sld.* from " + sql + " sld order by sld.idloaisp asc");
                for (int i = 0; i < temp.Rows.Count; i++)
                    temp.Rows[i]["STT"] = i + 1;
                gridControl_dm.DataSource = temp;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                if (wd != null)
                    wd.Dispose();
            }
        }
        /// <summary>
        /// Changing a filter does not reload data. New filter values take effect on the next
        /// refresh click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barEditItem_tungay_EditValueChanged(object sender, EventArgs e)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barEditItem_loaisp_EditValueChanged(object sender, EventArgs e)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barEditItem_denngay_EditValueChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Wired in InitializeComponent to the warehouse editor's EditValueChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barEditItem_doituong_EditValueChanged(object sender, EventArgs e)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addnew()
        {
            if (!_is_add)
            {
                return;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void edit()
        {
            if (!_is_edit)
            {
                return;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void delete()
        {
            if (!_is_delete)
            {
                return;
            }
        }
        /// <summary>
        /// The add, edit and delete buttons are set to BarItemVisibility.Never in
        /// InitializeComponent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItem_add_ItemClick(object sender, ItemClickEventArgs e)
        {
            addnew();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItem_edi_ItemClick(object sender, ItemClickEventArgs e)
        {
            edit();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItem_del_ItemClick(object sender, ItemClickEventArgs e)
        {
            delete();
        }
        /// <summary>
        /// This is the only caller of loadData, so the grid stays empty after the form loads until
        /// refresh is clicked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItem_ref_ItemClick(object sender, ItemClickEventArgs e)
        {
            loadData();
        }
        /// <summary>
        /// Prints only when the banded view has rows. The caption shows the editors' dates in short
        /// date format ("d"), without the end-of-day shift that loadData applies. tenkho stays null
        /// when the selected warehouse has no display text, which includes the blank row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItem_prt_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!_is_print)
            {
                return;
            }
            if (bandedGridView_dm.RowCount > 0)
            {
                DateTime DTP1 = Convert.ToDateTime(barEditItem_tungay.EditValue).Date;
                DateTime DTP2 = Convert.ToDateTime(barEditItem_denngay.EditValue).Date;
                string tenkho=null;
                if(string.Concat( repositoryItemLookUpEdit_kho.GetDisplayValueByKeyValue(barEditItem_kho.EditValue))!="")
                tenkho= string.Concat(repositoryItemLookUpEdit_kho.GetDisplayValueByKeyValue( barEditItem_kho.EditValue));
                Print(gridControl_dm,"wTreeRPT_TONKHO", "Từ ngày: " + DTP1.ToString("d") + " Đến ngày: " + DTP2.ToString("d"), tenkho, 1, false, true);
            }
        }
        /// <summary>
        /// Same as print, except the sixth Print argument is true instead of false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItem_exc_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!_is_print)
            {
                return;
            }
            if (bandedGridView_dm.RowCount > 0)
            {
                DateTime DTP1 = Convert.ToDateTime(barEditItem_tungay.EditValue).Date;
                DateTime DTP2 = Convert.ToDateTime(barEditItem_denngay.EditValue).Date;
                string tenkho=null;
                if(string.Concat(repositoryItemLookUpEdit_kho.GetDisplayValueByKeyValue(barEditItem_kho.EditValue))!="")
                tenkho= string.Concat( repositoryItemLookUpEdit_kho.GetDisplayValueByKeyValue(barEditItem_kho.EditValue));
                Print(gridControl_dm,"wTreeRPT_TONKHO",  "Từ ngày: " + DTP1.ToString("d") + " Đến ngày: " + DTP2.ToString("d"), tenkho, 1, true, true);
            }
        }
        /// <summary>
        /// Records where the mouse went down, so DoubleClick can tell a row apart from headers or
        /// empty space.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void gridControl_dm_MouseDown(object sender, MouseEventArgs e)
        {
            hitInfo = gridView_dm.CalcHitInfo(e.Location);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void gridControl_dm_DoubleClick(object sender, EventArgs e)
        {
            if (hitInfo != null && hitInfo.InRow)
            {
                edit();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void child_DataChange(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Enter in the grid takes the same path as a double-click on a row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void gridControl_dm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                edit();
            }
        }
        /// <summary>
        /// After the user sorts, STT is rewritten to 1..RowCount by visible row handle, so the
        /// numbering follows the displayed order. SetRowCellValue writes into the bound DataTable
        /// rows. While the auto-filter row hides rows, only rows that pass the filter are numbered.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bandedGridView_dm_EndSorting(object sender, EventArgs e)
        {
            for (int i = 0; i < bandedGridView_dm.RowCount; i++)
            {
                bandedGridView_dm.SetRowCellValue(i, "STT", i + 1);
            }
        }
        /// <summary>
        /// Disposes the designer container, which owns barManager1, before the base form cleanup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. Besides appearance, it binds the lookups through ValueMember and
        /// DisplayMember to the IDKho/TenKho and IDLoaiSP/TenLoaiSP columns that loadCombo
        /// supplies. It binds each banded column's FieldName to an alias in the report SQL, with
        /// closing quantity on TonCuoiKyNay and closing amount on TonCuoiKy. It also makes
        /// bandedGridView_dm the grid's main view, hides the add, edit and delete buttons, and
        /// wires the form Load event to the handler above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frl_garrolio_XUATNHAPTON));
            barManager1 = new BarManager(components);
            bar2 = new Bar();
            barEditItem_kho = new BarEditItem();
            repositoryItemLookUpEdit_kho = new RepositoryItemLookUpEdit();
            barEditItem_loaisp = new BarEditItem();
            repositoryItemLookUpEdit_loaisp = new RepositoryItemLookUpEdit();
            barEditItem_tungay = new BarEditItem();
            repositoryItemDateEdit_tungay = new RepositoryItemDateEdit();
            barEditItem_denngay = new BarEditItem();
            repositoryItemDateEdit_denngay = new RepositoryItemDateEdit();
            barButtonItem_add = new BarButtonItem();
            barButtonItem_edi = new BarButtonItem();
            barButtonItem_del = new BarButtonItem();
            barButtonItem_ref = new BarButtonItem();
            barButtonItem_prt = new BarButtonItem();
            barButtonItem_exc = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            gridControl_dm = new GridControl();
            bandedGridView_dm = new BandedGridView();
            gridBand1 = new GridBand();
            bandedGridColumn12 = new BandedGridColumn();
            bandedGridColumn2 = new BandedGridColumn();
            bandedGridColumn1 = new BandedGridColumn();
            bandedGridColumn6 = new BandedGridColumn();
            gridBand2 = new GridBand();
            bandedGridColumn5 = new BandedGridColumn();
            bandedGridColumn3 = new BandedGridColumn();
            gridBand3 = new GridBand();
            bandedGridColumn4 = new BandedGridColumn();
            bandedGridColumn7 = new BandedGridColumn();
            gridBand4 = new GridBand();
            bandedGridColumn8 = new BandedGridColumn();
            bandedGridColumn9 = new BandedGridColumn();
            gridBand5 = new GridBand();
            bandedGridColumn10 = new BandedGridColumn();
            bandedGridColumn11 = new BandedGridColumn();
            repositoryItemMemoExEdit1 = new RepositoryItemMemoExEdit();
            gridView_dm = new GridView();
            gridColumn3 = new GridColumn();
            gridColumn1 = new GridColumn();
            gridColumn5 = new GridColumn();
            gridColumn4 = new GridColumn();
            gridColumn7 = new GridColumn();
            gridColumn2 = new GridColumn();
            gridColumn6 = new GridColumn();
            gridColumn8 = new GridColumn();
            gridColumn9 = new GridColumn();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEdit_kho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEdit_loaisp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit_tungay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit_tungay.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit_denngay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit_denngay.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridControl_dm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bandedGridView_dm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemMemoExEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView_dm)).BeginInit();
            SuspendLayout();

            barManager1.Bars.AddRange(new Bar[] { bar2 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[] {
                barButtonItem_add,
                barButtonItem_del,
                barButtonItem_ref,
                barButtonItem_prt,
                barButtonItem_exc,
                barButtonItem_edi,
                barEditItem_tungay,
                barEditItem_denngay,
                barEditItem_kho,
                barEditItem_loaisp});
            barManager1.MainMenu = bar2;
            barManager1.MaxItemId = 12;
            barManager1.RepositoryItems.AddRange(new RepositoryItem[] {
                repositoryItemDateEdit_tungay,
                repositoryItemDateEdit_denngay,
                repositoryItemLookUpEdit_kho,
                repositoryItemLookUpEdit_loaisp});

            bar2.BarName = "Main menu";
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = BarDockStyle.Top;
            bar2.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barEditItem_kho, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barEditItem_loaisp, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barEditItem_tungay, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barEditItem_denngay, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(BarLinkUserDefines.KeyTip, barButtonItem_add, "", true, true, true, 0, null, BarItemPaintStyle.Standard, "", ""),
                new LinkPersistInfo(barButtonItem_edi),
                new LinkPersistInfo(barButtonItem_del),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, barButtonItem_ref, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(barButtonItem_prt, true),
                new LinkPersistInfo(barButtonItem_exc)});
            bar2.OptionsBar.AllowQuickCustomization = false;
            bar2.OptionsBar.DisableCustomization = true;
            bar2.OptionsBar.DrawDragBorder = false;
            bar2.OptionsBar.MultiLine = true;
            bar2.OptionsBar.UseWholeRow = true;
            bar2.Text = "Main menu";

            barEditItem_kho.Caption = "Kho";
            barEditItem_kho.Edit = repositoryItemLookUpEdit_kho;
            barEditItem_kho.Id = 10;
            barEditItem_kho.Name = "barEditItem_kho";
            barEditItem_kho.Width = 100;
            barEditItem_kho.EditValueChanged += new EventHandler(barEditItem_doituong_EditValueChanged);

            repositoryItemLookUpEdit_kho.AutoHeight = false;
            repositoryItemLookUpEdit_kho.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            repositoryItemLookUpEdit_kho.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("TenKho", "Tên kho") });
            repositoryItemLookUpEdit_kho.DisplayMember = "TenKho";
            repositoryItemLookUpEdit_kho.Name = "repositoryItemLookUpEdit_kho";
            repositoryItemLookUpEdit_kho.NullText = "";
            repositoryItemLookUpEdit_kho.ShowHeader = false;
            repositoryItemLookUpEdit_kho.ValueMember = "IDKho";

            barEditItem_loaisp.Caption = "Loại sản phẩm";
            barEditItem_loaisp.Edit = repositoryItemLookUpEdit_loaisp;
            barEditItem_loaisp.Id = 11;
            barEditItem_loaisp.Name = "barEditItem_loaisp";
            barEditItem_loaisp.Width = 120;
            barEditItem_loaisp.EditValueChanged += new EventHandler(barEditItem_loaisp_EditValueChanged);

            repositoryItemLookUpEdit_loaisp.AutoHeight = false;
            repositoryItemLookUpEdit_loaisp.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            repositoryItemLookUpEdit_loaisp.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("TenLoaiSP", "Tên loại") });
            repositoryItemLookUpEdit_loaisp.DisplayMember = "TenLoaiSP";
            repositoryItemLookUpEdit_loaisp.Name = "repositoryItemLookUpEdit_loaisp";
            repositoryItemLookUpEdit_loaisp.NullText = "";
            repositoryItemLookUpEdit_loaisp.ShowHeader = false;
            repositoryItemLookUpEdit_loaisp.ValueMember = "IDLoaiSP";

            barEditItem_tungay.Caption = "Từ ngày";
            barEditItem_tungay.Edit = repositoryItemDateEdit_tungay;
            barEditItem_tungay.Id = 8;
            barEditItem_tungay.Name = "barEditItem_tungay";
            barEditItem_tungay.Width = 100;
            barEditItem_tungay.EditValueChanged += new EventHandler(barEditItem_tungay_EditValueChanged);

            repositoryItemDateEdit_tungay.AutoHeight = false;
            repositoryItemDateEdit_tungay.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            repositoryItemDateEdit_tungay.Mask.EditMask = "d";
            repositoryItemDateEdit_tungay.Mask.UseMaskAsDisplayFormat = true;
            repositoryItemDateEdit_tungay.Name = "repositoryItemDateEdit_tungay";
            repositoryItemDateEdit_tungay.VistaTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });

            barEditItem_denngay.Caption = "Đến ngày";
            barEditItem_denngay.Edit = repositoryItemDateEdit_denngay;
            barEditItem_denngay.Id = 9;
            barEditItem_denngay.Name = "barEditItem_denngay";
            barEditItem_denngay.Width = 94;
            barEditItem_denngay.EditValueChanged += new EventHandler(barEditItem_denngay_EditValueChanged);

            repositoryItemDateEdit_denngay.AutoHeight = false;
            repositoryItemDateEdit_denngay.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            repositoryItemDateEdit_denngay.Mask.EditMask = "d";
            repositoryItemDateEdit_denngay.Mask.UseMaskAsDisplayFormat = true;
            repositoryItemDateEdit_denngay.Name = "repositoryItemDateEdit_denngay";
            repositoryItemDateEdit_denngay.VistaTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });

            barButtonItem_add.Caption = "Thêm mới";
            barButtonItem_add.Glyph = global::GARROLIO.Properties.Resources.addnew;
            barButtonItem_add.Hint = "Thêm mới";
            barButtonItem_add.Id = 0;
            barButtonItem_add.ItemShortcut = new BarShortcut(Keys.F3);
            barButtonItem_add.Name = "barButtonItem_add";
            barButtonItem_add.Visibility = BarItemVisibility.Never;
            barButtonItem_add.ItemClick += new ItemClickEventHandler(barButtonItem_add_ItemClick);

            barButtonItem_edi.Caption = "Chỉnh sửa";
            barButtonItem_edi.Glyph = global::GARROLIO.Properties.Resources.edit;
            barButtonItem_edi.Hint = "Chỉnh sửa";
            barButtonItem_edi.Id = 5;
            barButtonItem_edi.ItemShortcut = new BarShortcut(Keys.F2);
            barButtonItem_edi.Name = "barButtonItem_edi";
            barButtonItem_edi.Visibility = BarItemVisibility.Never;
            barButtonItem_edi.ItemClick += new ItemClickEventHandler(barButtonItem_edi_ItemClick);

            barButtonItem_del.Caption = "Xóa";
            barButtonItem_del.Glyph = ((Image)(resources.GetObject("barButtonItem_del.Glyph")));
            barButtonItem_del.Hint = "Xóa";
            barButtonItem_del.Id = 1;
            barButtonItem_del.ItemShortcut = new BarShortcut(Keys.F4);
            barButtonItem_del.Name = "barButtonItem_del";
            barButtonItem_del.Visibility = BarItemVisibility.Never;
            barButtonItem_del.ItemClick += new ItemClickEventHandler(barButtonItem_del_ItemClick);

            barButtonItem_ref.Caption = "Xem";
            barButtonItem_ref.Glyph = global::GARROLIO.Properties.Resources.refresh;
            barButtonItem_ref.Hint = "Cập nhật";
            barButtonItem_ref.Id = 2;
            barButtonItem_ref.ItemShortcut = new BarShortcut(Keys.F5);
            barButtonItem_ref.Name = "barButtonItem_ref";
            barButtonItem_ref.ItemClick += new ItemClickEventHandler(barButtonItem_ref_ItemClick);

            barButtonItem_prt.Caption = "In";
            barButtonItem_prt.Glyph = ((Image)(resources.GetObject("barButtonItem_prt.Glyph")));
            barButtonItem_prt.Hint = "In";
            barButtonItem_prt.Id = 3;
            barButtonItem_prt.ItemShortcut = new BarShortcut((Keys.Control | Keys.P));
            barButtonItem_prt.Name = "barButtonItem_prt";
            barButtonItem_prt.ItemClick += new ItemClickEventHandler(barButtonItem_prt_ItemClick);

            barButtonItem_exc.Caption = "Xuất file Excel";
            barButtonItem_exc.Glyph = global::GARROLIO.Properties.Resources.excel;
            barButtonItem_exc.Hint = "Xuất file Excel";
            barButtonItem_exc.Id = 4;
            barButtonItem_exc.ItemShortcut = new BarShortcut((Keys.Control | Keys.E));
            barButtonItem_exc.Name = "barButtonItem_exc";
            barButtonItem_exc.ItemClick += new ItemClickEventHandler(barButtonItem_exc_ItemClick);

            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(819, 55);

            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 419);
            barDockControlBottom.Size = new Size(819, 0);

            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 55);
            barDockControlLeft.Size = new Size(0, 364);

            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(819, 55);
            barDockControlRight.Size = new Size(0, 364);

            gridControl_dm.Dock = DockStyle.Fill;
            gridControl_dm.EmbeddedNavigator.Buttons.Append.Visible = false;
            gridControl_dm.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gridControl_dm.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gridControl_dm.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gridControl_dm.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            gridControl_dm.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            gridControl_dm.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridControl_dm.EmbeddedNavigator.TextStringFormat = "{0} / {1}";
            gridControl_dm.Location = new Point(0, 55);
            gridControl_dm.MainView = bandedGridView_dm;
            gridControl_dm.Name = "gridControl_dm";
            gridControl_dm.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemMemoExEdit1 });
            gridControl_dm.Size = new Size(819, 364);
            gridControl_dm.TabIndex = 7;
            gridControl_dm.UseEmbeddedNavigator = true;
            gridControl_dm.ViewCollection.AddRange(new BaseView[] { bandedGridView_dm, gridView_dm });
            gridControl_dm.DoubleClick += new EventHandler(gridControl_dm_DoubleClick);
            gridControl_dm.KeyDown += new KeyEventHandler(gridControl_dm_KeyDown);
            gridControl_dm.MouseDown += new MouseEventHandler(gridControl_dm_MouseDown);

            bandedGridView_dm.Appearance.FooterPanel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            bandedGridView_dm.Appearance.FooterPanel.ForeColor = Color.Red;
            bandedGridView_dm.Appearance.FooterPanel.Options.UseFont = true;
            bandedGridView_dm.Appearance.FooterPanel.Options.UseForeColor = true;
            bandedGridView_dm.Bands.AddRange(new GridBand[] { gridBand1, gridBand2, gridBand3, gridBand4, gridBand5 });
            bandedGridView_dm.Columns.AddRange(new BandedGridColumn[] {
                bandedGridColumn1,
                bandedGridColumn2,
                bandedGridColumn3,
                bandedGridColumn4,
                bandedGridColumn5,
                bandedGridColumn6,
                bandedGridColumn7,
                bandedGridColumn8,
                bandedGridColumn9,
                bandedGridColumn10,
                bandedGridColumn11,
                bandedGridColumn12});
            bandedGridView_dm.GridControl = gridControl_dm;
            bandedGridView_dm.Name = "bandedGridView_dm";
            bandedGridView_dm.OptionsSelection.MultiSelect = true;
            bandedGridView_dm.OptionsView.EnableAppearanceEvenRow = true;
            bandedGridView_dm.OptionsView.ShowAutoFilterRow = true;
            bandedGridView_dm.OptionsView.ShowFooter = true;
            bandedGridView_dm.OptionsView.ShowGroupPanel = false;
            bandedGridView_dm.OptionsView.ShowIndicator = false;
            bandedGridView_dm.EndSorting += new EventHandler(bandedGridView_dm_EndSorting);

            gridBand1.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            gridBand1.AppearanceHeader.Options.UseFont = true;
            gridBand1.AppearanceHeader.Options.UseTextOptions = true;
            gridBand1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridBand1.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            gridBand1.Caption = "Thông tin sản phẩm";
            gridBand1.Columns.Add(bandedGridColumn12);
            gridBand1.Columns.Add(bandedGridColumn2);
            gridBand1.Columns.Add(bandedGridColumn1);
            gridBand1.Columns.Add(bandedGridColumn6);
            gridBand1.Name = "gridBand1";
            gridBand1.RowCount = 2;
            gridBand1.Width = 294;

            bandedGridColumn12.AppearanceCell.Options.UseTextOptions = true;
            bandedGridColumn12.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn12.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            bandedGridColumn12.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn12.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn12.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn12.Caption = "STT";
            bandedGridColumn12.FieldName = "STT";
            bandedGridColumn12.Name = "bandedGridColumn12";
            bandedGridColumn12.OptionsColumn.AllowEdit = false;
            bandedGridColumn12.OptionsColumn.AllowFocus = false;
            bandedGridColumn12.Visible = true;
            bandedGridColumn12.Width = 41;

            bandedGridColumn2.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            bandedGridColumn2.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn2.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            bandedGridColumn2.Caption = "Mã loại SP";
            bandedGridColumn2.FieldName = "IDLoaiSP";
            bandedGridColumn2.Name = "bandedGridColumn2";
            bandedGridColumn2.OptionsColumn.AllowEdit = false;
            bandedGridColumn2.OptionsColumn.AllowFocus = false;
            bandedGridColumn2.Visible = true;
            bandedGridColumn2.Width = 69;

            bandedGridColumn1.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            bandedGridColumn1.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn1.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            bandedGridColumn1.Caption = "Tên loại sản phẩm";
            bandedGridColumn1.FieldName = "TenLoaiSP";
            bandedGridColumn1.Name = "bandedGridColumn1";
            bandedGridColumn1.OptionsColumn.AllowEdit = false;
            bandedGridColumn1.OptionsColumn.AllowFocus = false;
            bandedGridColumn1.Visible = true;
            bandedGridColumn1.Width = 122;

            bandedGridColumn6.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            bandedGridColumn6.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn6.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn6.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            bandedGridColumn6.Caption = "ĐVT";
            bandedGridColumn6.FieldName = "DVT";
            bandedGridColumn6.Name = "bandedGridColumn6";
            bandedGridColumn6.OptionsColumn.AllowEdit = false;
            bandedGridColumn6.OptionsColumn.AllowFocus = false;
            bandedGridColumn6.Visible = true;
            bandedGridColumn6.Width = 62;

            gridBand2.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            gridBand2.AppearanceHeader.Options.UseFont = true;
            gridBand2.AppearanceHeader.Options.UseTextOptions = true;
            gridBand2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridBand2.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            gridBand2.Caption = "Số dư đầu kỳ";
            gridBand2.Columns.Add(bandedGridColumn5);
            gridBand2.Columns.Add(bandedGridColumn3);
            gridBand2.Name = "gridBand2";
            gridBand2.Width = 145;

            bandedGridColumn5.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            bandedGridColumn5.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn5.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn5.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            bandedGridColumn5.Caption = "Số lượng";
            bandedGridColumn5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            bandedGridColumn5.FieldName = "SoLuongDK";
            bandedGridColumn5.Name = "bandedGridColumn5";
            bandedGridColumn5.OptionsColumn.AllowEdit = false;
            bandedGridColumn5.OptionsColumn.AllowFocus = false;
            bandedGridColumn5.Summary.AddRange(new GridSummaryItem[] {
                new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SoLuongDK", "{0:n0}")});
            bandedGridColumn5.Visible = true;
            bandedGridColumn5.Width = 67;

            bandedGridColumn3.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            bandedGridColumn3.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn3.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            bandedGridColumn3.Caption = "Thành tiền";
            bandedGridColumn3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            bandedGridColumn3.FieldName = "ThanhTienDK";
            bandedGridColumn3.Name = "bandedGridColumn3";
            bandedGridColumn3.OptionsColumn.AllowEdit = false;
            bandedGridColumn3.OptionsColumn.AllowFocus = false;
            bandedGridColumn3.Summary.AddRange(new GridSummaryItem[] {
                new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "ThanhTienDK", "{0:n0}")});
            bandedGridColumn3.Visible = true;
            bandedGridColumn3.Width = 78;

            gridBand3.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            gridBand3.AppearanceHeader.Options.UseFont = true;
            gridBand3.AppearanceHeader.Options.UseTextOptions = true;
            gridBand3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridBand3.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            gridBand3.Caption = "Nhập kho";
            gridBand3.Columns.Add(bandedGridColumn4);
            gridBand3.Columns.Add(bandedGridColumn7);
            gridBand3.Name = "gridBand3";
            gridBand3.Width = 149;

            bandedGridColumn4.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            bandedGridColumn4.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn4.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            bandedGridColumn4.Caption = "Số lượng";
            bandedGridColumn4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            bandedGridColumn4.FieldName = "SoLuongDaVao";
            bandedGridColumn4.Name = "bandedGridColumn4";
            bandedGridColumn4.OptionsColumn.AllowEdit = false;
            bandedGridColumn4.OptionsColumn.AllowFocus = false;
            bandedGridColumn4.Summary.AddRange(new GridSummaryItem[] {
                new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SoLuongDaVao", "{0:n0}")});
            bandedGridColumn4.Visible = true;
            bandedGridColumn4.Width = 69;

            bandedGridColumn7.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            bandedGridColumn7.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn7.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn7.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn7.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            bandedGridColumn7.Caption = "Thành tiền";
            bandedGridColumn7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            bandedGridColumn7.FieldName = "ThanhTienDaVao";
            bandedGridColumn7.Name = "bandedGridColumn7";
            bandedGridColumn7.OptionsColumn.AllowEdit = false;
            bandedGridColumn7.OptionsColumn.AllowFocus = false;
            bandedGridColumn7.Summary.AddRange(new GridSummaryItem[] {
                new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "ThanhTienDaVao", "{0:n0}")});
            bandedGridColumn7.Visible = true;
            bandedGridColumn7.Width = 80;

            gridBand4.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            gridBand4.AppearanceHeader.Options.UseFont = true;
            gridBand4.AppearanceHeader.Options.UseTextOptions = true;
            gridBand4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridBand4.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            gridBand4.Caption = "Xuất kho";
            gridBand4.Columns.Add(bandedGridColumn8);
            gridBand4.Columns.Add(bandedGridColumn9);
            gridBand4.Name = "gridBand4";
            gridBand4.Width = 138;

            bandedGridColumn8.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            bandedGridColumn8.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn8.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn8.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            bandedGridColumn8.Caption = "Số lượng";
            bandedGridColumn8.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            bandedGridColumn8.FieldName = "SoLuongDaRa";
            bandedGridColumn8.Name = "bandedGridColumn8";
            bandedGridColumn8.OptionsColumn.AllowEdit = false;
            bandedGridColumn8.OptionsColumn.AllowFocus = false;
            bandedGridColumn8.Summary.AddRange(new GridSummaryItem[] {
                new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SoLuongDaRa", "{0:n0}")});
            bandedGridColumn8.Visible = true;
            bandedGridColumn8.Width = 76;

            bandedGridColumn9.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            bandedGridColumn9.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn9.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn9.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn9.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            bandedGridColumn9.Caption = "Thành tiền";
            bandedGridColumn9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            bandedGridColumn9.FieldName = "DaThanhToan";
            bandedGridColumn9.Name = "bandedGridColumn9";
            bandedGridColumn9.OptionsColumn.AllowEdit = false;
            bandedGridColumn9.OptionsColumn.AllowFocus = false;
            bandedGridColumn9.Summary.AddRange(new GridSummaryItem[] {
                new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "DaThanhToan", "{0:n0}")});
            bandedGridColumn9.Visible = true;
            bandedGridColumn9.Width = 62;

            gridBand5.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            gridBand5.AppearanceHeader.Options.UseFont = true;
            gridBand5.AppearanceHeader.Options.UseTextOptions = true;
            gridBand5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridBand5.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            gridBand5.Caption = "Số dư cuối kỳ";
            gridBand5.Columns.Add(bandedGridColumn10);
            gridBand5.Columns.Add(bandedGridColumn11);
            gridBand5.Name = "gridBand5";
            gridBand5.Width = 116;

            bandedGridColumn10.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            bandedGridColumn10.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn10.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn10.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn10.Caption = "Số lượng";
            bandedGridColumn10.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            bandedGridColumn10.FieldName = "TonCuoiKyNay";
            bandedGridColumn10.Name = "bandedGridColumn10";
            bandedGridColumn10.OptionsColumn.AllowEdit = false;
            bandedGridColumn10.OptionsColumn.AllowFocus = false;
            bandedGridColumn10.Summary.AddRange(new GridSummaryItem[] {
                new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TonCuoiKyNay", "{0:n0}")});
            bandedGridColumn10.Visible = true;
            bandedGridColumn10.Width = 57;

            bandedGridColumn11.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            bandedGridColumn11.AppearanceHeader.Options.UseFont = true;
            bandedGridColumn11.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn11.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            bandedGridColumn11.Caption = "Thành tiền";
            bandedGridColumn11.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            bandedGridColumn11.FieldName = "TonCuoiKy";
            bandedGridColumn11.Name = "bandedGridColumn11";
            bandedGridColumn11.OptionsColumn.AllowEdit = false;
            bandedGridColumn11.OptionsColumn.AllowFocus = false;
            bandedGridColumn11.Summary.AddRange(new GridSummaryItem[] {
                new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TonCuoiKy", "{0:n0}")});
            bandedGridColumn11.Visible = true;
            bandedGridColumn11.Width = 59;

            repositoryItemMemoExEdit1.AutoHeight = false;
            repositoryItemMemoExEdit1.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            repositoryItemMemoExEdit1.Name = "repositoryItemMemoExEdit1";

            gridView_dm.Columns.AddRange(new GridColumn[] {
                gridColumn3,
                gridColumn1,
                gridColumn5,
                gridColumn4,
                gridColumn7,
                gridColumn2,
                gridColumn6,
                gridColumn8,
                gridColumn9});
            gridView_dm.GridControl = gridControl_dm;
            gridView_dm.Name = "gridView_dm";
            gridView_dm.OptionsSelection.MultiSelect = true;
            gridView_dm.OptionsView.EnableAppearanceEvenRow = true;
            gridView_dm.OptionsView.ShowAutoFilterRow = true;
            gridView_dm.OptionsView.ShowGroupPanel = false;

            gridColumn3.Caption = "Tên sản phẩm";
            gridColumn3.FieldName = "TenSP";
            gridColumn3.Name = "gridColumn3";
            gridColumn3.OptionsColumn.AllowEdit = false;
            gridColumn3.OptionsColumn.AllowFocus = false;
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 1;
            gridColumn3.Width = 139;

            gridColumn1.Caption = "Mã sản phẩm";
            gridColumn1.FieldName = "ID";
            gridColumn1.Name = "gridColumn1";
            gridColumn1.OptionsColumn.AllowEdit = false;
            gridColumn1.OptionsColumn.AllowFocus = false;
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            gridColumn1.Width = 118;

            gridColumn5.Caption = "Số lượng đầu kỳ";
            gridColumn5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridColumn5.FieldName = "SoLuongDK";
            gridColumn5.Name = "gridColumn5";
            gridColumn5.OptionsColumn.AllowEdit = false;
            gridColumn5.OptionsColumn.AllowFocus = false;
            gridColumn5.Visible = true;
            gridColumn5.VisibleIndex = 2;
            gridColumn5.Width = 143;

            gridColumn4.Caption = "Thành tiền";
            gridColumn4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridColumn4.FieldName = "ThanhTien";
            gridColumn4.Name = "gridColumn4";
            gridColumn4.OptionsColumn.AllowEdit = false;
            gridColumn4.OptionsColumn.AllowFocus = false;
            gridColumn4.Summary.AddRange(new GridSummaryItem[] {
                new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TongTien", "{0:n0}")});
            gridColumn4.Visible = true;
            gridColumn4.VisibleIndex = 6;
            gridColumn4.Width = 98;

            gridColumn7.Caption = "Số lượng nhập";
            gridColumn7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridColumn7.FieldName = "SoLuongNhap";
            gridColumn7.Name = "gridColumn7";
            gridColumn7.OptionsColumn.AllowEdit = false;
            gridColumn7.OptionsColumn.AllowFocus = false;
            gridColumn7.Visible = true;
            gridColumn7.VisibleIndex = 3;
            gridColumn7.Width = 148;

            gridColumn2.Caption = "Số lượng xuất";
            gridColumn2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridColumn2.FieldName = "SoLuongXuat";
            gridColumn2.Name = "gridColumn2";
            gridColumn2.OptionsColumn.AllowEdit = false;
            gridColumn2.OptionsColumn.AllowFocus = false;
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 4;
            gridColumn2.Width = 253;

            gridColumn6.Caption = "Số lượng tồn";
            gridColumn6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridColumn6.FieldName = "SoLuongTon";
            gridColumn6.Name = "gridColumn6";
            gridColumn6.Visible = true;
            gridColumn6.VisibleIndex = 5;

            gridColumn8.Caption = "Đơn giá";
            gridColumn8.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridColumn8.FieldName = "DonGia";
            gridColumn8.Name = "gridColumn8";
            gridColumn8.Visible = true;
            gridColumn8.VisibleIndex = 7;

            gridColumn9.Caption = "Thuế";
            gridColumn9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridColumn9.FieldName = "Thue";
            gridColumn9.Name = "gridColumn9";
            gridColumn9.Visible = true;
            gridColumn9.VisibleIndex = 8;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(819, 419);
            Controls.Add(gridControl_dm);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "frl_garrolio_XUATNHAPTON";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "frl_garrolio_XUATNHAPTON";
            Load += new EventHandler(frl_hrm_NHANVIEN_DIACHI_Load);
            ((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEdit_kho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEdit_loaisp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit_tungay.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit_tungay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit_denngay.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit_denngay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridControl_dm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bandedGridView_dm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemMemoExEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView_dm)).EndInit();
            ResumeLayout(false);
        }
    }
}
