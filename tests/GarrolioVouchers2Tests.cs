/*
 * Runs GARROLIO voucher screens end to end, each test on a database that Database builds from the
 * schema script and a fixed seed, and checks both what the screens show and the rows they write. A
 * screen is reached through the main window's menu with FromMenu, whose steps run in a timer tick
 * while the click is in progress, or by setting ID and calling Open to load a saved voucher.
 * Controls and private methods are reached by name through Ui.Field and Ui.Call, and dialogs are
 * answered through Ui.Answering so their captions can be asserted. Database also sets the static
 * globalSetting and globalUser values, so it must run before any screen opens.
 */
namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Windows.Forms;
    using DataAccess;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using GARROLIO;
    using Xunit;

    /// <summary>Goods issue, sales return, purchase return and the customer editor, each on a database of its own.</summary>
    [Collection("ui")]
    public class GarrolioVouchers2Tests
    {
        /// <summary>
        /// Prefix to which the schema script name garrolio.sql is appended before Db.Load runs it.
        /// </summary>
        private const string Folder = "002_GARROLIO/src/GARROLIO/Database/";

        /// <summary>A database with the schema, two products (one sold by the box or by the piece, 10 a box), an employee, a warehouse,
        /// customers, suppliers and a cash account; signed in as an admin.</summary>
        private static common Database(string prefix, params string[] settings)
        {
            // Each test passes its own prefix to Db.Fresh and works only on the database name it
            // returns.
            string name = Db.Fresh(prefix);
            Db.Load(name, Folder + "garrolio.sql");
            // The connection is switched to the new database before common is created and before
            // any seed row is written through it.
            Db.Connect(name);
            common db = new common();
            // The tests refer to seeded rows by identity: SP01 is product 1, SP02 product 2,
            // 'KH03' customer 3 and 'NCC01' supplier 1, so these statements must keep their order.
            // SP01 sells by the box (unit 1) or by the piece (unit 2) with HESO 10, buying at 3000
            // and selling at 5000; SP02 buys at 6000 and sells at 10000.
            foreach (string sql in new[]
            {
                "INSERT INTO DMDONVITINH (ID, TENDONVITINH, HESO) VALUES (1, N'Hộp', 1)",
                "INSERT INTO DMDONVITINH (ID, TENDONVITINH, HESO) VALUES (2, N'Cái', 1)",
                "INSERT INTO GARROLIO_SANPHAM (MASANPHAM, TENSANPHAM, MAVACH, DONVITINH, DONVITINH2, HESO, GIANHAP, GIABAN) VALUES ('SP01', N'Bút', '8930001', 1, 2, 10, 3000, 5000)",
                "INSERT INTO GARROLIO_SANPHAM (MASANPHAM, TENSANPHAM, MAVACH, DONVITINH, HESO, GIANHAP, GIABAN) VALUES ('SP02', N'Vở', '8930002', 1, 1, 6000, 10000)",
                "INSERT INTO garrolio_nhanvien (ID, Manv, Tennv) VALUES (1, 'NV01', N'An')",
                "INSERT INTO garrolio_kho (Makho, Tenkho) VALUES (1, N'Kho chính')",
                "INSERT INTO garrolio_tienmat (ID, Tentaikhoan) VALUES (280, N'Tiền mặt')",
                "INSERT INTO DM12 (ma, ten) VALUES ('KH01', N'Khách chung')",
                "INSERT INTO DM12 (ma, ten) VALUES ('KL', N'Khách lẻ')",
                "INSERT INTO DM12 (ma, ten) VALUES ('KH03', N'Công ty Bình Minh')",
                "INSERT INTO GARROLIO_NHACUNGCAP (MANHACC, TENNHACC) VALUES ('NCC01', N'Hoa Sen')",
                "INSERT INTO GARROLIO_NHACUNGCAP (MANHACC, TENNHACC) VALUES ('NCC02', N'Thiên Long')",
            })
            {
                // A result of -1 counts as a failed statement, so a seed that does not apply stops
                // the test here instead of showing up later as a wrong total.
                Assert.NotEqual(-1, db.executeNonQuery(sql, false));
            }
            foreach (string setting in settings)
            {
                // Each setting is "id=value": "146=Cảnh báo" gives id 146 and value Cảnh báo. The
                // old row is deleted first so the insert does not meet an existing row with that
                // id; the value goes inside N'...' as given, so it must hold no quote.
                string[] pair = setting.Split('=');
                db.executeNonQuery("DELETE FROM sys_setting WHERE sys_setting_id = " + pair[0], false);
                Assert.NotEqual(-1, db.executeNonQuery("INSERT INTO sys_setting (sys_setting_id, setting_value) VALUES (" + pair[0] + ", N'" + pair[1] + "')", false));
            }
            // The settings are loaded only after they are written, and sdMV is assigned after the
            // load so that the loaded value does not overwrite it.
            globalSetting.loadglobalSetting();
            // A scan waits for its quantity (setting 138 off).
            globalSetting.sdMV = false;
            // The user fields are static and read by every screen; nhanvienID 1 is the seeded
            // employee NV01.
            globalUser.isAdmin = true;
            globalUser.userID = "1";
            globalUser.nhanvienID = "1";
            globalVariables.UserName = "admin";
            return db;
        }

        /// <summary>Opens the screen with the main window's menu item; steps run while it is shown, then it is closed.</summary>
        private static void FromMenu<T>(string item, Action<T> steps) where T : Form
        {
            // The screen is found by polling: a 50 ms timer, started before the menu click, looks
            // among the open forms for a visible T, so a screen that the click shows and waits on
            // is handled while the click is still running.
            using (frmMain main = new frmMain())
            {
                main.Show();
                Exception failure = null;
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        T screen = form as T;
                        if (screen != null && screen.Visible)
                        {
                            // The timer stops before steps run, since steps answer dialogs and so
                            // pump messages; a timer still running would start steps again on the
                            // same screen.
                            timer.Stop();
                            try
                            {
                                steps(screen);
                            }
                            catch (Exception ex)
                            {
                                // An exception is kept rather than let out of the tick, where the
                                // message loop and not the test would get it, and the screen is
                                // still closed so the click can return.
                                failure = ex;
                            }
                            screen.Close();
                            return;
                        }
                    }
                };
                timer.Start();
                // The menu item is looked up by its field name on frmMain.
                Ui.Field<ToolStripMenuItem>(main, item).PerformClick();
                timer.Dispose();
                if (failure != null)
                {
                    // Rethrown through ExceptionDispatchInfo so the test reports the step's own
                    // stack trace; leaving the using block still disposes the main window.
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
                }
            }
        }

        /// <summary>
        /// Show runs the form's Load; DoEvents then lets the messages queued by showing it run
        /// before the caller reads the controls. A caller that wants a saved voucher sets ID before
        /// this.
        /// </summary>
        private static T Open<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// The lines grid is bound to a DataTable: rows changed here change the grid and the
        /// voucher, and a grid bound to anything else fails the cast.
        /// </summary>
        private static DataTable Lines(Form form)
        {
            return (DataTable)Ui.Field<GridControl>(form, "gridControl_dm").DataSource;
        }

        /// <summary>
        /// The quantity goes in before addSPmavach, which is called directly in place of the scan's
        /// handler and works from both editors.
        /// </summary>
        private static void Scan(Form form, string barcode, decimal quantity)
        {
            Ui.Field<TextEdit>(form, "textEdit_mv_mavach").Text = barcode;
            Ui.Field<SpinEdit>(form, "spinEdit_mv_soluong").EditValue = quantity;
            Ui.Call(form, "addSPmavach");
        }

        [Fact]
        public void GoodsIssueToACustomerWithTwoLinesWarnsSavesReopensPrintsAndDeletes()
        {
            // Setting 146 holds Cảnh báo here, and no receipt stocks SP01.
            common db = Database("px", "146=Cảnh báo");
            // A goods receipt put 5 Vở into the warehouse, so only the Bút line is short of stock.
            Assert.NotEqual(-1, db.executeNonQuery("INSERT INTO GARROLIO_PhieuNhap (SOPHIEU, NGAY, KHO_ID) VALUES ('DH2501_00001', '2025-01-02', 1)", false));
            // GARROLIO_PHIEUNHAP_ID 1 is the receipt inserted just above, and product 2 is SP02
            // (Vở), so 5 are in stock.
            Assert.NotEqual(-1, db.executeNonQuery("INSERT INTO GARROLIO_PhieuNhap_CT (GARROLIO_PHIEUNHAP_ID, GARROLIO_SANPHAM_ID, DONVITINH, SOLUONG, HESO) VALUES (1, 2, 1, 5, 1)", false));
            object id = null;
            FromMenu<frm_garrolio_PHIEUXUAT>("menuPhieuXuat", form =>
            {
                // 3m selects the third customer row, KH03, which the save stores as
                // iddoitacthanhtoan.
                Ui.Field<GridLookUpEdit>(form, "gridLookUpEdit_khachhang").EditValue = 3m;
                Scan(form, "8930001", 2);
                Scan(form, "8930002", 3);
                Assert.Equal(2, Lines(form).Rows.Count);
                // 2 Bút at 5000 plus 3 Vở at 10000: 10000 + 30000 = 40000.
                Assert.Equal(40000m, Ui.Field<SpinEdit>(form, "spinEdit_tienhang").Value);

                // The save raises exactly one dialog, its caption clsMain.SQLString; answering Yes
                // lets the save go on.
                List<string> captions = Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnLuu").PerformClick(), DialogResult.Yes);
                Assert.Equal(new[] { clsMain.SQLString }, captions);
                // The id is kept for the queries that run after FromMenu has closed the screen.
                id = form.ID;
                // After the save, the voucher number's Tag holds the new ID.
                Assert.Equal(form.ID + "", Ui.Field<TextEdit>(form, "textEdit_sophieu").Tag + "");
            });
            // With no discount or VAT the amount paid equals the 40000 goods total, and the paying
            // party is customer 3.
            Assert.Equal(40000m, db.getObject("SELECT tienthanhtoan FROM phieuxuat WHERE id = " + id));
            Assert.Equal(3m, db.getObject("SELECT iddoitacthanhtoan FROM phieuxuat WHERE id = " + id));
            Assert.Equal(2L, Convert.ToInt64(db.getObject("SELECT COUNT(*) FROM phieuxuatdetails WHERE idphieuxuat = " + id)));

            using (frm_garrolio_PHIEUXUAT form = new frm_garrolio_PHIEUXUAT())
            {
                // ID set before Open makes the screen load the saved voucher and its two lines.
                form.ID = id;
                Open(form);
                Assert.Equal(2, Lines(form).Rows.Count);
                Assert.Equal(40000m, Convert.ToDecimal(Ui.Field<SpinEdit>(form, "spinEdit_tienthanhtoan").EditValue));

                // Printing returns true, and the first window it opens has a caption beginning
                // with the voucher title.
                Assert.StartsWith("PHIẾU XUẤT KHO", Ui.Answering(() => Assert.True(form.buttonPrint_Click()))[0]);

                // The Bút line deleted and Vở raised past its stock: the warning names Vở.
                Lines(form).Rows[0].Delete();
                Lines(form).Rows[1]["soluong"] = 10m;
                List<string> texts = new List<string>();
                // Each window's msgbox_text is collected and false is returned for it, as the
                // callbacks below do for windows they leave alone.
                Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnLuu").PerformClick(), open => { texts.Add(Ui.Field<string>(open, "msgbox_text")); return false; });
                // Only one text: Bút is no longer on the voucher, and 10 Vở exceed the 5 received.
                Assert.StartsWith("Sản Phẩm <Vở>", Assert.Single(texts));

                // A closed voucher: an admin is asked to make it inactive, which deletes it.
                db.executeNonQuery("UPDATE phieuxuat SET tinhtrang = 1 WHERE id = " + id, false);
                // Answering No leaves the voucher in place: the Warning and Xác nhận dialogs show
                // and queryDelete returns false.
                Assert.Equal(new[] { "Warning", "Xác nhận" }, Ui.Answering(() => Assert.False(form.queryDelete()), DialogResult.No));
                // Answering Yes adds a Thông báo; queryDelete still returns false, yet changed is
                // set and the voucher row is gone afterwards.
                List<string> captions = Ui.Answering(() => Assert.False(form.queryDelete()), DialogResult.Yes);
                Assert.Equal(new[] { "Warning", "Xác nhận", "Thông báo" }, captions);
                Assert.True(form.changed);
            }
            // Checked after the using block, once the screen has been disposed.
            Assert.Null(db.getObject("SELECT id FROM phieuxuat WHERE id = " + id));
        }

        [Fact]
        public void NewCustomerFromTheIssueScreen()
        {
            common db = Database("khachhang");
            FromMenu<frm_garrolio_PHIEUXUAT>("menuPhieuXuat", form =>
            {
                GridLookUpEdit customer = Ui.Field<GridLookUpEdit>(form, "gridLookUpEdit_khachhang");
                DevExpress.XtraEditors.Controls.EditorButton add = null;
                // The add button is the one whose Tag is ADD__NEW; the lookup may carry other
                // buttons.
                foreach (DevExpress.XtraEditors.Controls.EditorButton button in customer.Properties.Buttons)
                {
                    if (button.Tag + "" == "ADD__NEW") add = button;
                }
                // A second timer, inside steps, waits for the customer editor that the add button
                // opens, fills code and name, and saves.
                Timer typist = new Timer { Interval = 50 };
                typist.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open is frm_garrolio_KHACHHANG)
                        {
                            // Stopped first so the save, which may pump messages, does not start a
                            // second round on the same editor.
                            typist.Stop();
                            Ui.Field<TextEdit>(open, "textEdit_ma").Text = "KH04";
                            Ui.Field<TextEdit>(open, "textEdit_ten").Text = "Cửa hàng Mai";
                            Ui.Field<SimpleButton>(open, "btnLuu").PerformClick();
                            return;
                        }
                    }
                };
                typist.Start();
                // The handler is called directly with arguments naming the add button, as a click
                // on that button would pass them.
                Ui.Call(form, "gridLookUpEdit_khachhang_ButtonClick", customer, new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(add));
                typist.Dispose();
                // The lookup's own table is checked, so the handler must have reloaded it: three
                // seeded customers plus KH04 make 4.
                DataTable customers = (DataTable)customer.Properties.DataSource;
                Assert.Equal(4, customers.Rows.Count);
                Assert.Equal("Cửa hàng Mai", customers.Select("ma = 'KH04'")[0]["ten"]);
            });
            // Exactly one KH04 row, so the save wrote it once.
            Assert.Equal(1L, Convert.ToInt64(db.getObject("SELECT COUNT(*) FROM DM12 WHERE ma = 'KH04'")));
        }

        [Fact]
        public void PurchaseReturnWithPickedAndScannedLinesSavesAndPrints()
        {
            // Setting 146 is 1 here.
            common db = Database("trahangmua", "146=1");
            object id = null;
            FromMenu<frm_garrolio_TRAHANGMUA>("menuTraHangMua", form =>
            {
                // Supplier 1 is NCC01.
                Ui.Field<GridLookUpEdit>(form, "gridLookUpEdit_nhacc").EditValue = 1m;
                Ui.Field<LookUpEdit>(form, "lookUpEdit_tt").EditValue = 131;

                // A line picked in the grid: the product, then its second unit at a tenth of the price.
                DataTable lines = Lines(form);
                // The row is added to the table first and then filled through the view, so the
                // view's cell-change handling runs as if a user typed.
                DataRow picked = lines.NewRow();
                lines.Rows.Add(picked);
                DevExpress.XtraGrid.Views.Grid.GridView view = Ui.Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView_dm");
                view.FocusedRowHandle = 0;
                // Picking product 1 (SP01) fills its purchase price, 3000.
                view.SetRowCellValue(0, "SANPHAM_ID", 1);
                Assert.Equal(3000m, Convert.ToDecimal(picked["GIANHAP"]));
                // DONVITINH_ID is set on the row without going through the view; the unit name set
                // through the view then reprices the line: 3000 / HESO 10 = 300.
                picked["DONVITINH_ID"] = 2;
                view.SetRowCellValue(0, "TEN_", "Cái");
                Assert.Equal(300m, Convert.ToDecimal(picked["THANHTIEN"]));
                // SP02 twice at its purchase price: 2 × 6000 = 12000.
                Scan(form, "8930002", 2);
                Assert.Equal(2, lines.Rows.Count);
                Assert.Equal(12000m, Convert.ToDecimal(lines.Rows[1]["THANHTIEN"]));

                // Both lines are short of stock (setting 146); the user goes on.
                Assert.Equal(new[] { "Thông báo", "Thông báo" }, Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnLuu").PerformClick(), DialogResult.Yes));
                id = form.ID;
                // A saved voucher has a non-empty number Tag.
                Assert.NotEqual("", Ui.Field<TextEdit>(form, "textEdit_sophieu").Tag + "");
                // Each of the three print buttons opens a window whose caption begins with that
                // printout's title.
                Assert.StartsWith("PHIẾU TRẢ HÀNG NHÀ CUNG CẤP", Ui.Answering(() => Ui.Call(form, "barButtonItem1_ItemClick", null, null))[0]);
                Assert.StartsWith("PHIẾU XUẤT TRẢ HÀNG", Ui.Answering(() => Ui.Call(form, "barButtonItem3_ItemClick", null, null))[0]);
                Assert.StartsWith("PHIẾU THU", Ui.Answering(() => Ui.Call(form, "barButtonItem5_ItemClick", null, null))[0]);

                // The price tool keeps each total at a 20 % discount; the line of no quantity keeps its price.
                Lines(form).Select("SANPHAM_ID = 1")[0]["SOLUONG"] = 0;
                Ui.DiscountKeepingTotals(form, 20);
                // 15000 × (1 − 0.20) = 12000, the SP02 line's total before the tool.
                Assert.Equal(15000m, Convert.ToDecimal(Lines(form).Select("SANPHAM_ID = 2")[0]["THANHTIEN"]));
            });
            // Checked after the screen closes: the save above wrote two detail rows and one
            // receipt for this voucher.
            Assert.Equal(2L, Convert.ToInt64(db.getObject("SELECT COUNT(*) FROM garrolio_PNK_ct WHERE master_id = " + id)));
            Assert.Equal(1L, Convert.ToInt64(db.getObject("SELECT COUNT(*) FROM A_PHIEU_THU WHERE PHIEUTHU_NO_ID = " + id)));
        }

        [Fact]
        public void SalesReturnLoadsAndWorksItsLines()
        {
            // Setting 141 is 1, the VAT-after-discount case the totals below start from.
            common db = Database("trahangban", "141=1");
            // A saved return for customer 3 with goods and paid amount of 10000.
            db.executeNonQuery("INSERT INTO garrolio_hoaDonKhachTra (sophieu, ngayphieu, nhanvien_id, khachhang_id, kho_id, hinhthucthanhtoan, tienhang, tienthanhtoan) VALUES ('TH2401_00001', GETDATE(), 1, 3, 1, 282, 10000, 10000)", false);
            // MAX(ID) is the return just inserted, the only one in this database.
            object id = db.getObject("SELECT MAX(ID) FROM garrolio_hoaDonKhachTra");
            // One Vở at 10000.
            db.executeNonQuery("INSERT INTO garrolio_hoaDonKhach_CT (parent_id, sanpham_id, soluong, dvt, dongia, thanhtien, vat, chietkhau) VALUES (" + id + ", 2, 1, 1, 10000, 10000, 0, 0)", false);
            // Its refund, and a goods receipt and a purchase payment voucher that print as the same types.
            db.executeNonQuery("INSERT INTO phieuthu (hoadon_id, sophieu, ngayphieu, khachhang_id, sotien) VALUES (" + id + ", 'MS2401_00001', GETDATE(), 3, 10000)", false);
            db.executeNonQuery("INSERT INTO GARROLIO_PhieuNhap (SOPHIEU, NGAY) VALUES ('DH2401_00001', GETDATE())", false);
            db.executeNonQuery("INSERT INTO garrolio_nhatkychi (sohieu, ngay, tienhang) VALUES ('MS2401_00002', GETDATE(), 5000)", false);
            // A header row and two data rows; the prices 4000 and 9000 are treated differently
            // below.
            string file = Workbook(new[] { "Mã hàng", "Số lượng", "Đơn giá" }, new[] { "SP01", "2", "4000" }, new[] { "SP02", "1", "9000" });
            using (frm_garrolio_TRAHANGBAN form = new frm_garrolio_TRAHANGBAN())
            {
                form.ID = id;
                Open(form);
                // Opening by ID loads the voucher number and its one line.
                Assert.Equal("TH2401_00001", Ui.Field<TextEdit>(form, "textEdit_sophieu").Text);
                DataTable lines = Lines(form);
                Assert.Single(lines.Rows);

                // Excel: a new line for SP01, one more SP02 at the line's own price.
                Ui.Answering(() => Ui.Call(form, "hyperLinkEdit_import_OpenLink", null, null), open =>
                {
                    OpenFileDialog dialog = Ui.Field<OpenFileDialog>(form, "openFileDialog1");
                    if (open != Field<Form>(dialog, "form"))
                    {
                        return false;
                    }
                    Field<ComboBox>(dialog, "fileNameComboBox").Text = file;
                    Field<Button>(dialog, "openSaveButton").PerformClick();
                    return true;
                });
                Assert.Equal(2, lines.Rows.Count);
                // The Vở line takes one more at its own 10000: 2 × 10000 = 20000, and the
                // workbook's 9000 is not used.
                Assert.Equal(20000m, Convert.ToDecimal(lines.Rows[0]["thanhtien"]));
                // The new SP01 line takes the workbook's price: 2 × 4000 = 8000.
                Assert.Equal(8000m, Convert.ToDecimal(lines.Rows[1]["thanhtien"]));

                // A scanned SP01 adds to its line, at the product's sale price.
                Scan(form, "8930001", 2);
                Assert.Equal(2, lines.Rows.Count);
                // Two more Bút make 4 at the sale price: 4 × 5000 = 20000.
                Assert.Equal(20000m, Convert.ToDecimal(lines.Rows[1]["thanhtien"]));

                // The price tool: every line at the base price.
                Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnChonGia").PerformClick(), open =>
                {
                    if (!(open is frmCHONGIA))
                    {
                        return false;
                    }
                    Ui.Field<CheckEdit>(open, "checkEdit_laygia").Checked = true;
                    Ui.Field<RadioGroup>(open, "radioGroup_loaigia").SelectedIndex = 0;
                    Ui.Field<SimpleButton>(open, "btnOK").PerformClick();
                    return true;
                });
                // The base price here is the purchase price: 2 Vở × 6000 = 12000 and 4 Bút × 3000
                // = 12000.
                Assert.Equal(12000m, Convert.ToDecimal(lines.Rows[0]["thanhtien"]));
                Assert.Equal(12000m, Convert.ToDecimal(lines.Rows[1]["thanhtien"]));

                // 10 % VAT and 10 % discount on each line; VAT after the discount (setting 141), then before.
                DevExpress.XtraGrid.Views.Grid.GridView view = Ui.Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView_dm");
                // Each row is focused before its cells are set, as when a user edits it in the
                // grid.
                for (int i = 0; i < 2; i++)
                {
                    view.FocusedRowHandle = i;
                    view.SetRowCellValue(i, "vat", 10);
                    view.SetRowCellValue(i, "chietkhau", 10);
                }
                // 24000 of goods less 10 % discount (2400) gives 21600, and 10 % VAT on that is
                // 2160: 23760.
                Assert.Equal(24000m - 2400m + 2160m, Convert.ToDecimal(Ui.Field<SpinEdit>(form, "spinEdit_tienthanhtoan").EditValue));
                // TinhThue recomputes with the changed setting; VAT is now taken on the full
                // 24000, giving 2400.
                globalSetting.VATsauCK = false;
                Ui.Call(form, "TinhThue");
                Assert.Equal(24000m - 2400m + 2400m, Convert.ToDecimal(Ui.Field<SpinEdit>(form, "spinEdit_tienthanhtoan").EditValue));

                // The return's printout carries its number TH2401_00001.
                Assert.StartsWith("PHIẾU TRẢ HÀNG TH2401_00001", Ui.Answering(() => Ui.Call(form, "barButtonItem1_ItemClick", null, null))[0]);
                // Exactly one window each: the receipt DH2401_00001 and the payment MS2401_00002,
                // seeded as the same types, are not printed with this return, and the payment
                // printed is its refund MS2401_00001.
                Assert.Equal(new[] { "PHIẾU NHẬP KHO TH2401_00001" }, Ui.Answering(() => Ui.Call(form, "barButtonItem3_ItemClick", null, null)));
                Assert.Equal(new[] { "PHIẾU CHI MS2401_00001" }, Ui.Answering(() => Ui.Call(form, "barButtonItem5_ItemClick", null, null)));

                // The price tool keeps each total at a 20 % discount; the line of no quantity keeps its price.
                lines.Rows[0]["soluong"] = 0;
                Ui.DiscountKeepingTotals(form, 20);
                // 12000 / (1 − 0.20) = 15000.
                Assert.Equal(15000m, Convert.ToDecimal(lines.Rows[1]["thanhtien"]));
            }
        }

        /// <summary>
        /// Reads a field by name, walking up the base types because GetField with NonPublic does
        /// not return private fields declared on a base class; throws MissingFieldException when no
        /// type in the chain declares it.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                System.Reflection.FieldInfo field = type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>A one-sheet .xlsx with these rows, the first of them headers.</summary>
        private static string Workbook(params string[][] rows)
        {
            string sheet = "";
            foreach (string[] row in rows)
            {
                // Each cell is an inline string, so no shared-strings part is needed and numbers
                // such as 4000 are stored as text; cells carry no reference and are placed in
                // order. Values are inserted unescaped and must hold no <, > or &.
                sheet += "<row><c t=\"inlineStr\"><is><t>" + string.Join("</t></is></c><c t=\"inlineStr\"><is><t>", row) + "</t></is></c></row>";
            }
            // The GUID makes each file name new, as Create mode needs a file that does not yet
            // exist.
            string file = Path.Combine(Path.GetTempPath(), "trahangban_" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
            {
                // The smallest package a reader needs: content types, the root relationship to the
                // workbook, the workbook listing Sheet1 as rId1, and its relationship pointing
                // rId1 at sheet1.xml.
                Part(zip, "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                Part(zip, "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                Part(zip, "xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                Part(zip, "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                Part(zip, "xl/worksheets/sheet1.xml", "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + sheet + "</sheetData></worksheet>");
            }
            return file;
        }

        private static void Part(ZipArchive zip, string name, string text)
        {
            // StreamWriter writes UTF-8, the XML default, so the Vietnamese headers survive;
            // disposing it closes the entry, which Create mode needs before the next entry is
            // created.
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open()))
            {
                writer.Write(text);
            }
        }
    }
}
