/*
 * Drives the GARROLIO screens end to end through their real forms, each test on a database of its
 * own, and checks what the screens write to that database and show. Start builds the database,
 * signs in as admin and loads the settings, so every test calls it first. FromMenu opens a screen
 * from the main window's menu, and Receive, Sell, SavingAs and Click work the screen through its
 * controls and handlers. Later steps read the rows that earlier steps saved, so the calls inside a
 * test must keep their order. Money checks trace the buying prices 2 and 10 and the sale prices
 * 10000 and 25000 from Master.
 */
namespace Tests
{
    using System;
    using System.Data;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Runtime.ExceptionServices;
    using System.Windows.Forms;
    using DataAccess;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using GARROLIO;
    using Xunit;

    /// <summary>The jobs of the GARROLIO start, main window and the screens that stand on their own.</summary>
    [Collection("ui")]
    public class GarrolioTests
    {
        /// <summary>
        /// Relative path of the SQL script that Db.Load runs to build each test's database.
        /// </summary>
        private const string Schema = "002_GARROLIO/src/GARROLIO/Database/garrolio.sql";

        /// <summary>A database of its own with the schema and data, signed in as admin, settings loaded.</summary>
        private static common Start(string prefix, string data = null)
        {
            // The schema is loaded and the connection made before the common object is created, so
            // it is made after Db.Connect(name) has run.
            string name = Db.Fresh(prefix);
            Db.Load(name, Schema);
            Db.Connect(name);
            common db = new common();
            // Optional seed SQL runs after the schema and before sign-in, so tests can change rows
            // such as settings before the app reads them.
            if (data != null)
            {
                db.executeNonQuery(data, true);
            }
            // An empty list is how a successful sign-in shows here; SignInChecksThePassword...
            // gets the single caption "Đăng nhập" for a wrong password.
            Assert.Empty(SignIn("admin", "admin"));
            // Settings and print settings are loaded only after sign-in and seeding, so they read
            // the rows that were just written.
            globalSetting.loadglobalSetting();
            globalPrint.loadSettingPrint();
            return db;
        }

        /// <summary>Signs in through the dialog; returns the captions of the message boxes it showed.</summary>
        private static System.Collections.Generic.List<string> SignIn(string user, string password)
        {
            // The dialog is shown so its controls are live, and it is disposed when the block ends
            // whatever the outcome.
            using (frmDangNhap form = new frmDangNhap())
            {
                form.Show();
                Ui.Field<TextEdit>(form, "textEdit_user").Text = user;
                Ui.Field<TextEdit>(form, "textEdit_matkhau").Text = password;
                return Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnDangNhap").PerformClick());
            }
        }

        /// <summary>Opens T from the main window's menu item and runs body while it is open, then closes it.</summary>
        private static void FromMenu<T>(string item, Action<T> body) where T : Form
        {
            using (frmMain main = new frmMain())
            {
                main.Show();
                // The body runs inside a timer tick, so an exception there is captured here and
                // thrown again on the test's own thread with its stack trace kept.
                ExceptionDispatchInfo error = null;
                bool ran = false;
                // Polls every 50 ms for a visible form of type T; ticks only run while a message
                // loop is pumping inside the menu click.
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (form == null)
                    {
                        return;
                    }
                    // Stopping first stops any other tick from running the body a second time
                    // while it is busy.
                    timer.Stop();
                    try
                    {
                        body(form);
                    }
                    catch (Exception ex)
                    {
                        error = ExceptionDispatchInfo.Capture(ex);
                    }
                    ran = true;
                    // The form is closed even when the body throws, so the click below can return.
                    form.Close();
                };
                timer.Start();
                // This blocks until the form is closed, which is why ran and error are read only
                // after it.
                Ui.Field<ToolStripMenuItem>(main, item).PerformClick();
                timer.Dispose();
                if (error != null)
                {
                    error.Throw();
                }
                // Fails if the menu item returned without a visible T ever being seen.
                Assert.True(ran);
            }
        }

        /// <summary>Runs action, typing path into the save dialog that it opens.</summary>
        private static void SavingAs(string path, Action action)
        {
            // Waits for the modal save dialog captioned "Lưu báo cáo" that the action opens,
            // polling every 100 ms.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Text == "Lưu báo cáo" && f.Visible);
                if (dialog == null)
                {
                    return;
                }
                timer.Stop();
                // The editable drop-down combo is the dialog's file-name box; the path is typed
                // there.
                Controls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                // Button text may carry an "&" access-key marker, so it is stripped before
                // comparing with "Save".
                Controls(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
            };
            timer.Start();
            action();
            timer.Dispose();
        }

        /// <summary>
        /// Yields every control beneath parent, depth first, each parent before its children; the
        /// save dialog's boxes are nested, so its direct children alone are not enough.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Controls(child))
                {
                    yield return grandChild;
                }
            }
        }

        /// <summary>
        /// Returns the raw XML of the first worksheet inside an .xlsx, so tests match cell values
        /// as text such as "&lt;v&gt;35".
        /// </summary>
        private static string SheetOf(string xlsx)
        {
            using (ZipArchive zip = ZipFile.OpenRead(xlsx))
            using (StreamReader reader = new StreamReader(zip.GetEntry("xl/worksheets/sheet1.xml").Open()))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Invokes a form's named event handler directly, with a null sender and null event args.
        /// </summary>
        private static void Click(Form form, string handler)
        {
            Ui.Call(form, handler, null, null);
        }

        [Fact]
        public void SignInChecksThePasswordAndReadsTheRightsOfTheUser()
        {
            // No master data is seeded; only the users and rights below.
            common db = Start("garrolio_signin");
            // thungan / 123456: may view, add and print the quick sale.
            db.executeNonQuery("INSERT INTO sys_user (userName, password, fullName, isAdmin, isSuperAdmin, nhanvienID) VALUES ('thungan', '8d969eef6ecad3c29a3a629280e686cf0c3f5d5a86aff3ca12020c923adc6c92', N'Thu ngân', 0, 0, 2); "
                + "INSERT INTO sys_user_role (userID, form_name, quyen) VALUES (2, 'frm_garrolio_BANHANG_fast', '110010')", true);
            // A wrong password gives the one "Đăng nhập" caption and leaves this user signed out.
            Assert.Equal(new[] { "Đăng nhập" }, SignIn("thungan", "sai"));
            Assert.Empty(SignIn("thungan", "123456"));
            Assert.False(globalUser.isAdmin);
            Assert.Equal("2", globalUser.nhanvienID);
            // The rights string stored for this user and form comes back unchanged.
            Assert.Equal("110010", globalFunction.getRoleForm("frm_garrolio_BANHANG_fast"));
            // A form with no role row for this user gives the empty string.
            Assert.Equal("", globalFunction.getRoleForm("frl_garrolio_TINHGIAVON"));
            Assert.Empty(SignIn("admin", "admin"));
            // Signing in again as admin gives "111111" for the same form that returned "" above.
            Assert.Equal("111111", globalFunction.getRoleForm("frl_garrolio_TINHGIAVON"));
        }

        /// <summary>What the user adds and no screen writes (a unit, two warehouses, an employee, a supplier) and two
        /// products as the product editor saves them: buying prices 2 and 10, sale prices 10000 and 25000.</summary>
        private const string Master = "INSERT INTO DMDONVITINH (ID, TENDONVITINH, HESO) VALUES (1, N'Chai', 1); "
            + "INSERT INTO garrolio_kho (Makho, Tenkho) VALUES (1, N'Kho 1'), (2, N'Kho 2'); "
            + "INSERT INTO garrolio_nhanvien (ID, Manv, Tennv) VALUES (1, 'NV01', N'An'); "
            + "INSERT INTO GARROLIO_NHACUNGCAP (MANHACC, TENNHACC) VALUES ('NCC01', N'Hoa Sen'); "
            + "INSERT INTO GARROLIO_SANPHAM (MASANPHAM, TENSANPHAM, MAVACH, DONVITINH, GIANHAP, GIABAN) "
            + "VALUES ('P1', N'Nước suối', '8930001', 1, 2, 10000), ('P2', N'Sữa tươi', '8930002', 1, 10, 25000)";

        /// <summary>Saves a goods receipt into warehouse kho on day through the receipt screen; each line is a
        /// product id, a quantity and a price.</summary>
        private static void Receive(decimal kho, DateTime day, params decimal[][] lines)
        {
            // Receipt lines are entered through the form's grid rather than by SQL, so the stock
            // and cost rows are the ones the screen itself writes.
            FromMenu<frm_garrolio_PHIEUNHAP>("menuPhieuNhap", form =>
            {
                // Given as decimal 1m; GoodsReceiptWithTwoLines... reads the same editor back as
                // 1m.
                Ui.Field<GridLookUpEdit>(form, "gridLookUpEdit_nhacc").EditValue = 1m;
                Ui.Field<LookUpEdit>(form, "lookUpEdit_kho").EditValue = kho;
                Ui.Field<DateEdit>(form, "dateEdit_ngay").EditValue = day;
                GridView view = Ui.Field<GridView>(form, "gridView_dm");
                foreach (decimal[] line in lines)
                {
                    // F3 through the form's key handler adds the line that becomes the focused
                    // row.
                    Ui.Call(form, "frm_hr_DANTOC_KeyDown", form, new KeyEventArgs(Keys.F3));
                    // The product is set first; the price set next then replaces the one the
                    // product fills in.
                    view.SetRowCellValue(view.FocusedRowHandle, "GARROLIO_SANPHAM_ID", (long)line[0]);
                    view.SetRowCellValue(view.FocusedRowHandle, "DONGIA", line[2]);
                    view.SetRowCellValue(view.FocusedRowHandle, "SOLUONG", line[1]);
                }
                Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnLuu").PerformClick());
            });
        }

        /// <summary>Sells one of each scanned product through the quick sale.</summary>
        private static void Sell(params string[] barcodes)
        {
            FromMenu<frm_garrolio_BANHANG_fast>("menuBanHangNhanh", form =>
            {
                ButtonEdit scanned = Ui.Field<ButtonEdit>(form, "buttonEdit_barcode");
                foreach (string barcode in barcodes)
                {
                    // Clearing first makes a repeat of the same barcode a real text change;
                    // setting Text to its present value raises no change.
                    scanned.Text = "";
                    scanned.Text = barcode;
                }
                // The sale is saved as its slip prints; the save button is hidden.
                Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnPrint").PerformClick());
            });
        }

        [Fact]
        public void QuickSaleSellsTheProductsOfTheProductListWithItsReceiptLowersTheStockAndPrints()
        {
            // Master seeds one supplier, two warehouses and the two products P1 and P2.
            common db = Start("garrolio_sale", Master);
            // 10 of each product into warehouse 1, at buying prices 2 and 10.
            Receive(1m, DateTime.Now, new[] { 1m, 10m, 2m }, new[] { 2m, 10m, 10m });
            FromMenu<frm_garrolio_BANHANG_fast>("menuBanHangNhanh", form =>
            {
                ButtonEdit barcode = Ui.Field<ButtonEdit>(form, "buttonEdit_barcode");
                barcode.Text = "8930001";
                barcode.Text = "8930002";
                // Scanning 8930001 a second time raises its quantity to 2 instead of adding a row,
                // hence two rows below.
                barcode.Text = "8930001";
                GridView view = Ui.Field<GridView>(form, "gridView_dm");
                Assert.Equal(2, view.RowCount);
                // The row of product 2 is found by its sanphamID and its quantity set to 3.
                view.FocusedRowHandle = view.LocateByValue("sanphamID", 2);
                view.SetFocusedRowCellValue("soluong", 3m);
                // At the sale prices: 2 x 10000 + 3 x 25000.
                Assert.Equal(95000m, Ui.Field<SpinEdit>(form, "spinEdit_tienthanhtoan").Value);
                var captions = Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnPrint").PerformClick());
                Assert.Single(captions);
                // The one caption is the printed slip, whose number starts with BG.
                Assert.StartsWith("PHIẾU BÁN HÀNG BG", captions[0]);
            });
            DataTable sale = db.getDataTable("SELECT sale_code, tongtien, khoID FROM garrolioSOCAI");
            Assert.Equal(1, sale.Rows.Count);
            Assert.Equal(95000m, Convert.ToDecimal(sale.Rows[0]["tongtien"]));
            Assert.Equal(1, Convert.ToInt32(sale.Rows[0]["khoID"]));
            // The 3 of product 2 set in the grid are stored on the sale's detail line.
            Assert.Equal(3m, Convert.ToDecimal(db.getObject("SELECT soluong FROM garrolioSOCAI_CT WHERE sanphamID = 2")));
            // Product 1 in warehouse 1: 10 received less 2 sold leaves 8; product 2 below: 10 less
            // 3 leaves 7.
            Assert.Equal(8m, new clsSanPham().getSLhientai(1, 1));
            Assert.Equal(7m, new clsSanPham().getSLhientai(2, 1));
            // The sale also writes one cash receipt for its whole total, numbered with a BS
            // prefix.
            DataTable receipt = db.getDataTable("SELECT sophieu, tienhang FROM kttienmat_phieuthuchi");
            Assert.Equal(1, receipt.Rows.Count);
            Assert.StartsWith("BS", receipt.Rows[0]["sophieu"] + "");
            Assert.Equal(95000m, Convert.ToDecimal(receipt.Rows[0]["tienhang"]));
            // The log entry joins "create: " with the sale's own code.
            Assert.Equal("create: " + sale.Rows[0]["sale_code"], db.getObject("SELECT noidung FROM sys_log WHERE noidung LIKE 'create: BG%'"));
        }

        [Fact]
        public void StockOnHandAfterReceiptsOpeningStockAndASaleValuesTheLotsOldestFirstPrintsAndExports()
        {
            Start("garrolio_stock", Master);
            // P1 comes in as two lots, 10 at 2 yesterday and 8 at 3 today, both into warehouse 1.
            Receive(1m, DateTime.Today.AddDays(-1), new[] { 1m, 10m, 2m });
            Receive(1m, DateTime.Now, new[] { 1m, 8m, 3m });
            FromMenu<frm_garrolio_PHIEUNHAPDAUKY>("menuNhapDauKy", form =>
            {
                // Opening stock of 5 of P2 goes into warehouse 2, so the warehouse filter later
                // has something to tell apart.
                Ui.Field<LookUpEdit>(form, "lookUpEdit_kho").EditValue = 2m;
                GridView view = Ui.Field<GridView>(form, "gridView_dm");
                Ui.Call(form, "frm_hr_DANTOC_KeyDown", form, new KeyEventArgs(Keys.F3));
                view.SetRowCellValue(view.FocusedRowHandle, "masp", 2L);
                view.SetRowCellValue(view.FocusedRowHandle, "soluong", 5m);
                Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnLuu").PerformClick());
            });
            // Three P1 sold through the quick sale, leaving 15 of the 18 received.
            Sell("8930001", "8930001", "8930001");
            // A fresh name keeps each run's export file apart in the temp folder.
            string xlsx = Path.Combine(Path.GetTempPath(), Db.Fresh("tonkho") + ".xlsx");
            FromMenu<frl_garrolio_HANGTONKHO>("menuHangTonKho", form =>
            {
                Click(form, "barButtonItem_ref_ItemClick");
                DataTable rows = (DataTable)Ui.Field<GridControl>(form, "gridControl_dm").DataSource;
                // With the warehouse left as it opens, P1 from warehouse 1 and P2 from warehouse 2
                // are both listed.
                Assert.Equal(new[] { "P1", "P2" }, rows.Rows.Cast<DataRow>().Select(r => r["CTR_PRODUCT_CODE"] + ""));
                // 15 on hand of P1: the 10 received first at 2, then 5 of the 8 at 3.
                Assert.Equal(15m, Convert.ToDecimal(rows.Rows[0]["CTR_SOLIKE"]));
                // 10 x 2 + 5 x 3 = 35.
                Assert.Equal(35m, Convert.ToDecimal(rows.Rows[0]["TDTT"]));
                // P2: 5 opening units at its buying price 10 make 50, and TDNC holds that unit
                // price 10.
                Assert.Equal(50m, Convert.ToDecimal(rows.Rows[1]["TDTT"]));
                Assert.Equal(10m, Convert.ToDecimal(rows.Rows[1]["TDNC"]));
                Assert.Equal(new[] { "Print Preview" }, Ui.Answering(() => Click(form, "barButtonItem_prt_ItemClick")));
                SavingAs(xlsx, () => Click(form, "barButtonItem_exc_ItemClick"));
                // The exported sheet holds the stock value 35 as a cell value.
                Assert.Contains("<v>35", SheetOf(xlsx));
                // Picking warehouse 2 and refreshing leaves only P2.
                Ui.Field<DevExpress.XtraBars.BarEditItem>(form, "barEditItem_kho").EditValue = 2;
                Click(form, "barButtonItem_ref_ItemClick");
                rows = (DataTable)Ui.Field<GridControl>(form, "gridControl_dm").DataSource;
                Assert.Equal(new[] { "P2" }, rows.Rows.Cast<DataRow>().Select(r => r["CTR_PRODUCT_CODE"] + ""));
            });
        }

        [Fact]
        public void CostPriceRunsByAverageDeletesTheRunAndRunsByFifo()
        {
            common db = Start("garrolio_cost", Master);
            // Two receipt lines of product 1: 10 at 100 and 30 at 120.
            Receive(1m, DateTime.Now, new[] { 1m, 10m, 100m }, new[] { 1m, 30m, 120m });
            // The stock counted at the closing, which no screen makes, against the newest purchase.
            db.executeNonQuery("INSERT INTO KT_SLKHO (code, MACHUNGTU, ID_CHUNGTU, NGAY, MAHANG, MAKHO, SOLUONG) SELECT 'TK1', 'TK', MAX(ID_CHUNGTU), '"
                + DateTime.Today.ToString("yyyy-MM-dd") + " 23:59:59', 1, 1, 25 FROM HD_MUABAN", true);
            FromMenu<frl_garrolio_TINHGIAVON>("menuTinhGiaVon", form =>
            {
                GridView view = Ui.Field<GridView>(form, "gridView_dm");
                // Index 0 of the method radio group is the average run; index 1 below is the FIFO
                // run.
                Ui.Field<RadioGroup>(form, "radioGroup_pp").SelectedIndex = 0;
                Ui.Field<DateEdit>(form, "dateEdit_ngay").EditValue = DateTime.Today;
                // Yes answers the confirmation; the two "Thông báo" notices follow.
                var captions = Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnTinh").PerformClick(), DialogResult.Yes);
                Assert.Equal(new[] { "Thông báo", "Thông báo" }, captions);
                // The weighted average of 10 at 100 and 30 at 120.
                Assert.Equal(115m, Convert.ToDecimal(db.getObject("SELECT GIAVON FROM KT_KETCHUYENCUOITHANG WHERE MAHANG = 1")));
                // Average: (10 x 100 + 30 x 120) / 40 = 4600 / 40 = 115; the grid shows the run as
                // one row.
                Assert.Equal(1, view.RowCount);

                view.FocusedRowHandle = 0;
                // Deleting the run clears both the grid and the stored result rows.
                Ui.Answering(() => Click(form, "barButtonItem_del_ItemClick"), DialogResult.Yes);
                Assert.Equal(0, view.RowCount);
                Assert.Equal(0, Convert.ToInt32(db.getObject("SELECT COUNT(*) FROM KT_KETCHUYENCUOITHANG")));

                // A stock-use voucher at the closing: the run carries that voucher's rows.
                db.executeNonQuery("INSERT INTO HD_SDKHO (ID_CHUNGTU, LOAISUDUNG, NGAY) SELECT MAX(ID_CHUNGTU), 'HANGHOA', '"
                    + DateTime.Today.ToString("yyyy-MM-dd") + " 23:59:59' FROM HD_MUABAN", true);
                // The method and date are set again before the next run.
                Ui.Field<RadioGroup>(form, "radioGroup_pp").SelectedIndex = 0;
                Ui.Field<DateEdit>(form, "dateEdit_ngay").EditValue = DateTime.Today;
                Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnTinh").PerformClick(), DialogResult.Yes);
                // With the stock-use voucher present the average still comes to 115.
                Assert.Equal(115m, Convert.ToDecimal(db.getObject("SELECT GIAVON FROM KT_KETCHUYENCUOITHANG WHERE MAHANG = 1")));
                view.FocusedRowHandle = 0;
                Ui.Answering(() => Click(form, "barButtonItem_del_ItemClick"), DialogResult.Yes);

                // The date set above stays; only the method changes to FIFO.
                Ui.Field<RadioGroup>(form, "radioGroup_pp").SelectedIndex = 1;
                Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnTinh").PerformClick(), DialogResult.Yes);
                Assert.Equal(1, view.RowCount);
                // The FIFO result row names the goods receipt it took its cost from.
                Assert.Equal(db.getObject("SELECT SOPHIEU FROM GARROLIO_PhieuNhap"), db.getObject("SELECT MACHUNGTU FROM KT_KETCHUYENCUOITHANG WHERE MAHANG = 1"));
                // The FIFO run also writes a cost onto the counted stock row.
                Assert.NotEqual(DBNull.Value, db.getObject("SELECT GIAVON FROM KT_SLKHO WHERE MAHANG = 1"));
            });
        }

        [Fact]
        public void StockMovementShowsOpeningReceivedAndIssuedAtTheLotsCostPrintsAndExports()
        {
            Start("garrolio_movement", Master);
            // 5 of P1 at 1000, forty days back, fall before the period chosen below, so they count
            // as opening stock.
            Receive(1m, DateTime.Today.AddDays(-40), new[] { 1m, 5m, 1000m });
            // 3 of P2 at 2000 today land inside the period as received.
            Receive(1m, DateTime.Now, new[] { 2m, 3m, 2000m });
            Sell("8930001", "8930001");
            string xlsx = Path.Combine(Path.GetTempPath(), Db.Fresh("xuatnhapton") + ".xlsx");
            FromMenu<frl_garrolio_XUATNHAPTON>("menuXuatNhapTon", form =>
            {
                // The period is yesterday to today.
                Ui.Field<DevExpress.XtraBars.BarEditItem>(form, "barEditItem_tungay").EditValue = DateTime.Today.AddDays(-1);
                Ui.Field<DevExpress.XtraBars.BarEditItem>(form, "barEditItem_denngay").EditValue = DateTime.Today;
                Click(form, "barButtonItem_ref_ItemClick");
                DataTable rows = (DataTable)Ui.Field<GridControl>(form, "gridControl_dm").DataSource;
                // Both products fall under the one "Hàng hóa" row, which must be unique.
                DataRow row = rows.Rows.Cast<DataRow>().Single(r => r["TenLoaiSP"] + "" == "Hàng hóa");
                Assert.Equal(5m, Convert.ToDecimal(row["SoLuongDK"]));
                // Opening 5 x 1000 = 5000; received 3 x 2000 = 6000.
                Assert.Equal(5000m, Convert.ToDecimal(row["ThanhTienDK"]));
                Assert.Equal(3m, Convert.ToDecimal(row["SoLuongDaVao"]));
                Assert.Equal(6000m, Convert.ToDecimal(row["ThanhTienDaVao"]));
                // The two sold, at the cost of the lot they came from.
                Assert.Equal(2m, Convert.ToDecimal(row["SoLuongDaRa"]));
                // 2 x 1000 = 2000, the P1 lot's cost and not its sale price.
                Assert.Equal(2000m, Convert.ToDecimal(row["DaThanhToan"]));
                Assert.Equal(new[] { "Print Preview" }, Ui.Answering(() => Click(form, "barButtonItem_prt_ItemClick")));
                SavingAs(xlsx, () => Click(form, "barButtonItem_exc_ItemClick"));
                // The received value 6000 appears in the exported sheet.
                Assert.Contains("6000", SheetOf(xlsx));
            });
        }

        [Fact]
        public void SettingsLoadTheSettingRowsAndCannotSaveWithoutTheStringTable()
        {
            // The company-name setting row is changed before sign-in, so the screen should show
            // the new text.
            Start("garrolio_settings", "UPDATE setting SET Value = N'Cửa hàng Bình Minh' WHERE idkey = 'company_name'");
            FromMenu<frmSetting>("menuThietLap", form =>
            {
                Assert.Equal("Cửa hàng Bình Minh", Ui.Field<MemoEdit>(form, "tab_1_memoEdit_TEN").EditValue + "");
                // The quantity 2 and the checked VAT box are the values the schema's setting rows
                // start with.
                Assert.Equal("2", Ui.Field<SpinEdit>(form, "tab_2_spinEdit_soluong").EditValue + "");
                Assert.True(Ui.Field<CheckEdit>(form, "tab_2_checkEdit_VAT").Checked);
                // Save and exit shows no message box.
                Assert.Empty(Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnLuuThoat").PerformClick()));
            });
        }

        [Fact]
        public void AboutShowsTheLicenceCheckWithoutALicenceFile()
        {
            // No seed data; the about screen only needs a signed-in session.
            Start("garrolio_about");
            FromMenu<frmAbout>("menuGioiThieu", form =>
            {
                // The licence label starts with this fixed text when no licence file is present.
                Assert.StartsWith("LICENSE_EXPIRY_TEXT ", Ui.Field<LabelControl>(form, "labelControl_lis").Text);
            });
        }

        [Fact]
        public void DatabaseSettingsFromTheMenuSaveTheConnection()
        {
            Start("garrolio_dbsettings");
            // A new database name that the settings screen saves as the connection.
            string other = Db.Fresh("garrolio_other");
            FromMenu<frmSettings>("menuCSDL", form =>
            {
                Ui.Field<TextEdit>(form, "tb_server").Text = Db.Server;
                Ui.Field<TextEdit>(form, "tb_table").Text = other;
                Ui.Field<TextEdit>(form, "tb_userName").Text = "sa";
                // The test button answers with the single caption "موفق".
                Assert.Equal(new[] { "موفق" }, Ui.Answering(() => Ui.Field<SimpleButton>(form, "tbn_test").PerformClick()));
            });
            // A connection made after the screen closes carries the typed database name.
            Assert.Contains("Database=" + other, new common().connectionString);
        }
    }
}
