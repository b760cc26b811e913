/*
 * Exercises the goods receipt, opening stock and purchase screens and the supplier and product
 * editors, each test on a database of its own built by Database. Rows go in through the screens'
 * grids, key handlers and buttons, then the saved records are read back by SQL or by reopening the
 * form with its ID. FromMenu opens a screen from the main window and runs a body while it is up;
 * Open shows a form built directly; Filling answers the dialogs a step opens. Reflection (Field,
 * Ui.Field, Ui.Call) reaches private controls and handlers, and Workbook writes a small
 * spreadsheet for the import test.
 */
namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.IO.Compression;
    using System.Reflection;
    using System.Windows.Forms;
    using DataAccess;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using GARROLIO;
    using Xunit;

    /// <summary>Goods receipt, opening stock, purchase and the supplier and product editors, each on a database of its own.</summary>
    [Collection("ui")]
    public class GarrolioVouchers1Tests
    {
        /// <summary>
        /// Folder of the SQL scripts; garrolio.sql in it builds each database.
        /// </summary>
        private const string Folder = "002_GARROLIO/src/GARROLIO/Database/";

        /// <summary>A database with the schema, two units, two products (SP01 with a box of 12), an employee, a
        /// warehouse, two suppliers and a cash account; signed in as an admin.</summary>
        private static common Database(string prefix)
        {
            string name = Db.Fresh(prefix);
            Db.Load(name, Folder + "garrolio.sql");
            Db.Connect(name);
            common db = new common();
            // Units 1 and 2 (a box of 12), products SP01 and SP02 with buying prices 3000 and
            // 6000, one employee, one warehouse, cash account 280 and suppliers NCC01 and NCC02.
            foreach (string sql in new[]
            {
                "INSERT INTO DMDONVITINH (ID, TENDONVITINH, HESO) VALUES (1, N'Cái', 1)",
                "INSERT INTO DMDONVITINH (ID, TENDONVITINH, HESO) VALUES (2, N'Hộp', 12)",
                "INSERT INTO GARROLIO_SANPHAM (MASANPHAM, TENSANPHAM, MAVACH, DONVITINH, DONVITINH2, HESO, GIANHAP, GIABAN) VALUES ('SP01', N'Bút', '8930001', 1, 2, 12, 3000, 5000)",
                "INSERT INTO GARROLIO_SANPHAM (MASANPHAM, TENSANPHAM, MAVACH, DONVITINH, GIANHAP, GIABAN) VALUES ('SP02', N'Vở', '8930002', 1, 6000, 10000)",
                "INSERT INTO garrolio_nhanvien (ID, Manv, Tennv) VALUES (1, 'NV01', N'An')",
                "INSERT INTO garrolio_kho (Makho, Tenkho) VALUES (1, N'Kho chính')",
                "INSERT INTO garrolio_tienmat (ID, Tentaikhoan) VALUES (280, N'Tiền mặt')",
                "INSERT INTO GARROLIO_NHACUNGCAP (MANHACC, TENNHACC) VALUES ('NCC01', N'Hoa Sen')",
                "INSERT INTO GARROLIO_NHACUNGCAP (MANHACC, TENNHACC) VALUES ('NCC02', N'Thiên Long')",
            })
            {
                // Each seed statement must not return -1.
                Assert.NotEqual(-1, db.executeNonQuery(sql, false));
            }
            globalSetting.loadglobalSetting();
            // The user globals are set directly in place of a sign-in.
            globalUser.isAdmin = true;
            globalUser.userID = "1";
            globalUser.nhanvienID = "1";
            globalVariables.UserName = "admin";
            return db;
        }

        /// <summary>
        /// Show runs the form's load step, and DoEvents lets queued messages run before the test
        /// reads the controls.
        /// </summary>
        private static T Open<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Opens T from the main window's menu item and runs body while it is open, then closes it.</summary>
        private static void FromMenu<T>(string item, Action<T> body) where T : Form
        {
            using (frmMain main = new frmMain())
            {
                main.Show();
                Exception error = null;
                bool ran = false;
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    // Open forms are copied into a list first, since the body can open or close
                    // forms and change the collection while it is walked.
                    foreach (Form open in new List<Form>(OpenForms()))
                    {
                        // The ran check keeps the body to one run, even when a second T is open.
                        if (open is T && open.Visible && !ran)
                        {
                            timer.Stop();
                            ran = true;
                            try
                            {
                                body((T)open);
                            }
                            catch (Exception ex)
                            {
                                error = ex;
                            }
                            // Closing the form even after a failure lets the menu click below
                            // return.
                            open.Close();
                        }
                    }
                };
                timer.Start();
                Ui.Field<ToolStripMenuItem>(main, item).PerformClick();
                timer.Dispose();
                if (error != null)
                {
                    // The body's exception is wrapped in a new one that keeps it as the inner
                    // exception.
                    throw new Exception(error.Message, error);
                }
                Assert.True(ran);
            }
        }

        /// <summary>
        /// Sends a key through the form's key handler, with the form as sender.
        /// </summary>
        private static void Key(Form form, Keys key)
        {
            Ui.Call(form, "frm_hr_DANTOC_KeyDown", form, new KeyEventArgs(key));
        }

        /// <summary>
        /// The grid's data source, so lines are counted and read from the table itself.
        /// </summary>
        private static DataTable Lines(Form form)
        {
            return (DataTable)Ui.Field<GridControl>(form, "gridControl_dm").DataSource;
        }

        private static decimal Total(Form form, string spinEdit)
        {
            return Convert.ToDecimal(Ui.Field<SpinEdit>(form, spinEdit).EditValue);
        }

        /// <summary>
        /// Runs a scalar query and reads its result as a long.
        /// </summary>
        private static long Count(common db, string sql)
        {
            return Convert.ToInt64(db.getObject(sql));
        }

        /// <summary>Runs action; each dialog of type T that it opens is filled in by fill, other modal dialogs are answered OK.</summary>
        private static void Filling<T>(Action action, Action<T> fill) where T : Form
        {
            Ui.Answering(action, open =>
            {
                // Returning false for forms that are not T leaves them to Ui.Answering's default
                // handling.
                if (!(open is T))
                {
                    return false;
                }
                fill((T)open);
                return true;
            });
        }

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form form in Application.OpenForms)
            {
                yield return form;
            }
        }

        [Fact]
        public void GoodsReceiptWithTwoLinesVatAndDiscountSavesReopensDeletesALineAndPrints()
        {
            common db = Database("pn");
            object id = null;
            FromMenu<frm_garrolio_PHIEUNHAP>("menuPhieuNhap", form =>
            {
                Ui.Field<GridLookUpEdit>(form, "gridLookUpEdit_nhacc").EditValue = 1m;
                GridView view = Ui.Field<GridView>(form, "gridView_dm");

                // Line 1 from the product list, 2 pens at the purchase price, 10 % VAT and 2 % discount.
                Key(form, Keys.F3);
                int row = view.FocusedRowHandle;
                view.SetRowCellValue(row, "GARROLIO_SANPHAM_ID", 1L);
                view.SetRowCellValue(row, "THUE", 10m);
                // THUE is 10 % VAT and PHI 2 % discount on this line only.
                view.SetRowCellValue(row, "PHI", 2m);
                view.SetRowCellValue(row, "SOLUONG", 2m);
                // Setting the product fills the price from SP01's buying price 3000.
                Assert.Equal(3000m, Convert.ToDecimal(view.GetRowCellValue(row, "DONGIA")));

                // Line 2 by barcode: a scan, then Enter on the quantity.
                Key(form, Keys.F9);
                Ui.Field<TextEdit>(form, "textEdit_mv_mavach").Text = "8930002";
                // Enter on the quantity box adds the scanned SP02 as a second line.
                Ui.Call(form, "spinEdit_mv_soluong_KeyDown", null, new KeyEventArgs(Keys.Return));
                Assert.Equal(2, Lines(form).Rows.Count);

                // 2 x 3000 + 1 x 6000 = 12000 of goods; VAT 10 % of 6000 = 600; discount 2 % of
                // 6000 = 120; payable 12000 + 600 - 120 = 12480.
                Assert.Equal(12000m, Total(form, "spinEdit_tienhang"));
                Assert.Equal(600m, Total(form, "spinEdit_tienvat"));
                Assert.Equal(120m, Total(form, "spinEdit_tienchietkhau"));
                Assert.Equal(12480m, Total(form, "spinEdit_tienthanhtoan"));

                Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnLuu").PerformClick());
                // After saving, the form's ID holds the new receipt, and the number box's Tag
                // holds the same value.
                id = form.ID;
                Assert.Equal(id + "", Ui.Field<TextEdit>(form, "textEdit_sophieu").Tag + "");
            });
            Assert.Equal(12480m, db.getObject("SELECT THANHTIEN FROM GARROLIO_PhieuNhap WHERE ID = " + id));
            Assert.Equal(2L, Count(db, "SELECT COUNT(*) FROM GARROLIO_PhieuNhap_CT WHERE GARROLIO_PHIEUNHAP_ID = " + id));

            using (frm_garrolio_PHIEUNHAP form = new frm_garrolio_PHIEUNHAP())
            {
                // Setting ID before Open makes the form load the saved receipt.
                form.ID = id;
                Open(form);
                Assert.Equal(2, Lines(form).Rows.Count);
                Assert.Equal(12480m, Total(form, "spinEdit_tienthanhtoan"));
                Assert.Equal(1m, Ui.Field<GridLookUpEdit>(form, "gridLookUpEdit_nhacc").EditValue);

                // F8 deletes the focused line (the barcode one), then the receipt is saved again.
                GridView view = Ui.Field<GridView>(form, "gridView_dm");
                view.FocusedRowHandle = view.LocateByValue("GARROLIO_SANPHAM_ID", 2L);
                Key(form, Keys.F8);
                Assert.Equal(6480m, Total(form, "spinEdit_tienthanhtoan"));
                Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnLuu").PerformClick());

                // Calls the print handler with null sender and args; the caption names the receipt
                // number.
                List<string> captions = Ui.Answering(() => Ui.Call(form, "barButtonItem1_ItemClick", null, null));
                Assert.Equal(new[] { "HÓA ĐƠN MUA HÀNG " + Ui.Field<TextEdit>(form, "textEdit_sophieu").Text }, captions);
            }
            Assert.Equal(6480m, db.getObject("SELECT THANHTIEN FROM GARROLIO_PhieuNhap WHERE ID = " + id));
            Assert.Equal(1L, Count(db, "SELECT COUNT(*) FROM GARROLIO_PhieuNhap_CT WHERE GARROLIO_PHIEUNHAP_ID = " + id));

            // A second receipt gets a number of its own.
            FromMenu<frm_garrolio_PHIEUNHAP>("menuPhieuNhap", form =>
            {
                Ui.Field<GridLookUpEdit>(form, "gridLookUpEdit_nhacc").EditValue = 2m;
                Key(form, Keys.F3);
                GridView view = Ui.Field<GridView>(form, "gridView_dm");
                view.SetRowCellValue(view.FocusedRowHandle, "GARROLIO_SANPHAM_ID", 2L);
                Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnLuu").PerformClick());
            });
            Assert.Equal(2L, Count(db, "SELECT COUNT(DISTINCT SOPHIEU) FROM GARROLIO_PhieuNhap"));

            // Save & new (Ctrl+N) saves the receipt, then clears the form for the next one.
            FromMenu<frm_garrolio_PHIEUNHAP>("menuPhieuNhap", form =>
            {
                Ui.Field<GridLookUpEdit>(form, "gridLookUpEdit_nhacc").EditValue = 2m;
                Key(form, Keys.F3);
                GridView view = Ui.Field<GridView>(form, "gridView_dm");
                view.SetRowCellValue(view.FocusedRowHandle, "GARROLIO_SANPHAM_ID", 1L);
                // Ctrl+N clears the number's Tag and the lines after saving, so the next save
                // makes a new receipt.
                Ui.Answering(() => Key(form, Keys.Control | Keys.N));
                Assert.Equal("", Ui.Field<TextEdit>(form, "textEdit_sophieu").Tag + "");
                Assert.Equal(0, Lines(form).Rows.Count);
            });
            // Three saves, three distinct receipt numbers.
            Assert.Equal(3L, Count(db, "SELECT COUNT(DISTINCT SOPHIEU) FROM GARROLIO_PhieuNhap"));
        }

        [Fact]
        public void GoodsReceiptLinesFromASpreadsheet()
        {
            Database("pnxls");
            // The last row's barcode matches no product, so only two lines come in.
            string file = Workbook(new[] { "Mã vạch", "Số lượng", "Giá" }, new[] { "8930001", "5", "2800" }, new[] { "8930002", "2", "6000" }, new[] { "0000000", "1", "1" });
            FromMenu<frm_garrolio_PHIEUNHAP>("menuPhieuNhap", form =>
            {
                OpenFileDialog dialog = Ui.Field<OpenFileDialog>(form, "openFileDialog1");
                // The notice is answered; in the file dialog the name is typed and Open pressed.
                Filling<Form>(() => Ui.Call(form, "hyperLinkEdit_import_OpenLink", null, null), open =>
                {
                    // Any form other than the file dialog's own form is a notice and is answered
                    // OK.
                    if (open != Field<Form>(dialog, "form"))
                    {
                        open.DialogResult = DialogResult.OK;
                        return;
                    }
                    // The dialog's file-name box and open button are reached by reflection on its
                    // field names.
                    Field<ComboBox>(dialog, "fileNameComboBox").Text = file;
                    Field<Button>(dialog, "openSaveButton").PerformClick();
                });
                Assert.Equal(2, Lines(form).Rows.Count);
                // 5 x 2800 + 2 x 6000 = 14000 + 12000.
                Assert.Equal(14000m + 12000m, Total(form, "spinEdit_tienthanhtoan"));
            });
        }

        [Fact]
        public void OpeningStockSavedAndReloaded()
        {
            common db = Database("dk");
            object id = null;
            FromMenu<frm_garrolio_PHIEUNHAPDAUKY>("menuNhapDauKy", form =>
            {
                GridView view = Ui.Field<GridView>(form, "gridView_dm");
                Key(form, Keys.F3);
                view.SetRowCellValue(view.FocusedRowHandle, "masp", 2L);
                view.SetRowCellValue(view.FocusedRowHandle, "soluong", 10m);
                // 10 x SP02's buying price 6000 = 60000.
                Assert.Equal(60000m, Total(form, "spinEdit_tienthanhtoan"));
                Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnLuu").PerformClick());
                id = form.ID;
            });
            // Opening stock is stored as a stock document with nhapxuat "NDK".
            Assert.Equal("NDK", db.getObject("SELECT nhapxuat FROM phieunhapkho WHERE id = " + id));
            using (frm_garrolio_PHIEUNHAPDAUKY form = new frm_garrolio_PHIEUNHAPDAUKY())
            {
                form.ID = id;
                Open(form);
                Assert.Equal(1, Lines(form).Rows.Count);
                Assert.Equal(10m, Convert.ToDecimal(Lines(form).Rows[0]["soluong"]));
                Assert.Equal(60000m, Total(form, "spinEdit_tienthanhtoan"));
            }
        }

        [Fact]
        public void SavedPurchaseReopensWithItsSupplierLinesAndPaymentVoucherAndPrints()
        {
            common db = Database("mh");
            FromMenu<frm_garrolio_MUAHANG>("menuMuaHang", form =>
            {
                // Both lookups list the seeded rows: two suppliers and two products.
                Assert.Equal(2, ((DataTable)Ui.Field<GridLookUpEdit>(form, "gridLookUpEdit_nhacc").Properties.DataSource).Rows.Count);
                Assert.Equal(2, ((DataTable)Ui.Field<DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit>(form, "repositoryItemGridLookUpEdit_sanpham").DataSource).Rows.Count);
            });
            // What a save of frm_garrolio_MUAHANG.2.cs would leave: its SQL is in the obfuscated string table.
            db.executeNonQuery("INSERT INTO garrolio_muahang (sohieu, ngay, pID_nv, pID_dt, makho, loaithanhtoan, pID_tienmat, tienhang, tongtien) VALUES ('X2401_00001', GETDATE(), 1, 2, 1, 2, 280, 18000, 18000)", true);
            object id = db.getObject("SELECT MAX(id) FROM garrolio_muahang");
            db.executeNonQuery("INSERT INTO garrolio_muahang_dm (mamua, Mahang, Masp, Tenhang, Donvitinh, sl, gianhap, thanhtien) VALUES (" + id + ", 1, 'SP01', N'Bút', N'Cái', 6, 3000, 18000)", true);
            // A payment voucher of 10000 against that purchase, linked by mua_id.
            db.executeNonQuery("INSERT INTO garrolio_nhatkychi (sohieu, ngay, pID_dt, pID_tienmat, nguoinhan, tienhang, mua_id) VALUES ('MS2401_00001', GETDATE(), 2, 280, N'Lan', 10000, " + id + ")", true);
            using (frm_garrolio_MUAHANG form = new frm_garrolio_MUAHANG())
            {
                form.ID = id;
                Open(form);
                // Supplier 2 comes back as the decimal 2m.
                Assert.Equal(2m, Ui.Field<GridLookUpEdit>(form, "gridLookUpEdit_nhacc").EditValue);
                Assert.Equal(1, Lines(form).Rows.Count);
                Assert.Equal("MS2401_00001", Ui.Field<TextEdit>(form, "textEdit_sophieu_chi").Text);
                // 18000 purchase less 10000 paid leaves 8000 owed.
                Assert.Equal(8000m, Total(form, "spinEdit_sotien_no"));

                Assert.Equal(new[] { "HÓA ĐƠN MUA HÀNG X2401_00001" }, Ui.Answering(() => Ui.Call(form, "barButtonItem1_ItemClick", null, null)));
                // Print handlers: one prints the purchase invoice, the other the payment voucher,
                // each captioned with its number.
                Assert.Equal(new[] { "PHIẾU CHI MS2401_00001" }, Ui.Answering(() => Ui.Call(form, "barButtonItem5_ItemClick", null, null)));

                // The price tool keeps each total at a 10 % discount; a line of no quantity keeps its price.
                DataRow empty = Lines(form).NewRow();
                empty["Mahang"] = 2;
                empty["sl"] = 0;
                empty["gianhap"] = 6000;
                // The zero-quantity line goes in first, so the original line moves to index 1.
                Lines(form).Rows.InsertAt(empty, 0);
                Ui.DiscountKeepingTotals(form, 10);
                // 20000 less 10 % is 18000, the line's total before the tool ran (6 x 3000).
                Assert.Equal(20000m, Convert.ToDecimal(Lines(form).Rows[1]["thanhtien"]));
            }
        }

        [Fact]
        public void NewSupplierAndNewProductAddedFromTheReceiptAndPicked()
        {
            common db = Database("ncc");
            FromMenu<frm_garrolio_PHIEUNHAP>("menuPhieuNhap", form =>
            {
                GridLookUpEdit supplier = Ui.Field<GridLookUpEdit>(form, "gridLookUpEdit_nhacc");
                // The supplier lookup's "+" button opens the supplier editor, which is filled and
                // saved.
                Filling<frm_garrolio_NHACC>(() => Plus(supplier).PerformClick(), open =>
                {
                    Ui.Field<TextEdit>(open, "textEdit_ma").Text = "NCC03";
                    Ui.Field<TextEdit>(open, "textEdit_ten").Text = "Bến Thành";
                    Ui.Field<SimpleButton>(open, "btnLuu").PerformClick();
                });
                // The new supplier is listed by code and name joined with a hyphen, so exactly one
                // row must match.
                DataRow[] found = ((DataTable)supplier.Properties.DataSource).Select("TENNHACC = 'NCC03-Bến Thành'");
                Assert.Single(found);
                supplier.EditValue = found[0]["ID"];

                var product = Ui.Field<DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit>(form, "repositoryItemGridLookUpEdit_sanpham");
                // Button 1 of the product column's lookup opens the product editor.
                Filling<frm_garrolio_SANPHAM>(() => Ui.Call(form, "repositoryItemGridLookUpEdit_sanpham_ButtonClick", product, new ButtonPressedEventArgs(product.Buttons[1])), open =>
                {
                    Ui.Field<TextEdit>(open, "textEdit_ma").Text = "SP03";
                    Ui.Field<TextEdit>(open, "textEdit_ten").Text = "Thước";
                    Ui.Field<LookUpEdit>(open, "lookUpEdit_dvt").EditValue = 1;
                    Ui.Field<SpinEdit>(open, "spinEdit_gianhap").EditValue = 1500m;
                    Ui.Field<SimpleButton>(open, "btnLuu").PerformClick();
                });
                DataRow[] added = ((DataTable)product.DataSource).Select("MASANPHAM = 'SP03'");
                Assert.Single(added);
                GridView view = Ui.Field<GridView>(form, "gridView_dm");
                Key(form, Keys.F3);
                view.SetRowCellValue(view.FocusedRowHandle, "GARROLIO_SANPHAM_ID", added[0]["ID"]);
                // One line of the new product at its buying price 1500.
                Assert.Equal(1500m, Total(form, "spinEdit_tienthanhtoan"));

                Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnLuu").PerformClick());
                // The saved receipt keeps the picked supplier's ID.
                Assert.Equal(Convert.ToDecimal(found[0]["ID"]), db.getObject("SELECT NHACC_ID FROM GARROLIO_PhieuNhap WHERE ID = " + form.ID));
            });
        }

        /// <summary>
        /// The "+" is a child button control of the editor, found by its text; none found throws.
        /// </summary>
        private static Button Plus(ButtonEdit edit)
        {
            foreach (Control control in edit.Controls)
            {
                if (control is Button && control.Text == "+")
                {
                    return (Button)control;
                }
            }
            throw new InvalidOperationException("no + button");
        }

        private static T Field<T>(object owner, string name)
        {
            // Walks up the base types, since GetField does not return private fields declared in a
            // base class.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            // Throws when no class in the chain declares the field.
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>A one-sheet .xlsx with these rows, the first of them headers.</summary>
        private static string Workbook(params string[][] rows)
        {
            // A unique folder holds the package parts before they are zipped.
            string dir = Path.Combine(Path.GetTempPath(), "xlsx_" + Guid.NewGuid().ToString("N"));
            string sheet = "";
            foreach (string[] row in rows)
            {
                sheet += "<row>";
                foreach (string cell in row)
                {
                    // Every cell is an inline string, so numbers such as "5" and "2800" are
                    // written as text.
                    sheet += "<c t=\"inlineStr\"><is><t>" + cell + "</t></is></c>";
                }
                sheet += "</row>";
            }
            Dictionary<string, string> parts = new Dictionary<string, string>
            {
                { "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>" },
                { "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>" },
                { "xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>" },
                { "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>" },
                { "xl/worksheets/sheet1.xml", "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + sheet + "</sheetData></worksheet>" },
            };
            foreach (KeyValuePair<string, string> part in parts)
            {
                // Part names use "/", so they are turned into folder paths to lay the parts out on
                // disk.
                string path = Path.Combine(dir, part.Key.Replace('/', Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, part.Value);
            }
            string file = dir + ".xlsx";
            // Zipping from the folder stores each part under its path relative to the folder, as
            // the package names them.
            ZipFile.CreateFromDirectory(dir, file);
            return file;
        }
    }
}
