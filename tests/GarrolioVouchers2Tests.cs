namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data;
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
        private const string Folder = "002_GARROLIO/src/GARROLIO/Database/";

        /// <summary>A database with the schema, two products (one sold by the box or by the piece, 10 a box), an employee, a warehouse,
        /// customers, suppliers and a cash account; signed in as an admin.</summary>
        private static common Database(string prefix, params string[] settings)
        {
            string name = Db.Fresh(prefix);
            Db.Load(name, Folder + "garrolio.sql", Folder + "garrolio.vouchers1.sql", Folder + "garrolio.vouchers2.sql");
            Db.Connect(name);
            common db = new common();
            foreach (string sql in new[]
            {
                "INSERT INTO DMDONVITINH (ID, TENDONVITINH, HESO) VALUES (1, N'Hộp', 1)",
                "INSERT INTO DMDONVITINH (ID, TENDONVITINH, HESO) VALUES (2, N'Cái', 1)",
                "INSERT INTO GARROLIO_SANPHAM (MASANPHAM, TENSANPHAM, MAVACH, DONVITINH, DONVITINH2, HESO, GIANHAP, GIABAN, GIABANBUON, GIABANLE) VALUES ('SP01', N'Bút', '8930001', 1, 2, 10, 3000, 5000, 4500, 6000)",
                "INSERT INTO GARROLIO_SANPHAM (MASANPHAM, TENSANPHAM, MAVACH, DONVITINH, HESO, GIANHAP, GIABAN, GIABANBUON, GIABANLE) VALUES ('SP02', N'Vở', '8930002', 1, 1, 6000, 10000, 9000, 12000)",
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
                Assert.NotEqual(-1, db.executeNonQuery(sql, false));
            }
            foreach (string setting in settings)
            {
                string[] pair = setting.Split('=');
                db.executeNonQuery("DELETE FROM sys_setting WHERE sys_setting_id = " + pair[0], false);
                Assert.NotEqual(-1, db.executeNonQuery("INSERT INTO sys_setting (sys_setting_id, setting_value) VALUES (" + pair[0] + ", N'" + pair[1] + "')", false));
            }
            globalSetting.loadglobalSetting();
            globalUser.isAdmin = true;
            globalUser.userID = "1";
            globalUser.nhanvienID = "1";
            globalVariables.UserName = "admin";
            return db;
        }

        private static T Open<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static DataTable Lines(Form form)
        {
            return (DataTable)Ui.Field<GridControl>(form, "gridControl_dm").DataSource;
        }

        private static void Scan(Form form, string barcode, decimal quantity)
        {
            Ui.Field<TextEdit>(form, "textEdit_mv_mavach").Text = barcode;
            Ui.Field<SpinEdit>(form, "spinEdit_mv_soluong").EditValue = quantity;
            Ui.Call(form, "addSPmavach");
        }

        [Fact]
        public void GoodsIssueToACustomerWithTwoLinesWarnsSavesReopensPrintsAndDeletes()
        {
            common db = Database("px", "146=Cảnh báo");
            object id;
            using (frm_garrolio_PHIEUXUAT form = Open(new frm_garrolio_PHIEUXUAT()))
            {
                Ui.Field<GridLookUpEdit>(form, "gridLookUpEdit_khachhang").EditValue = 3m;
                Scan(form, "8930001", 2);
                Scan(form, "8930002", 3);
                Assert.Equal(2, Lines(form).Rows.Count);
                Assert.Equal(40000m, Ui.Field<SpinEdit>(form, "spinEdit_tienhang").Value);

                List<string> captions = Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnLuu").PerformClick(), DialogResult.Yes);
                Assert.Equal(new[] { clsMain.SQLString, clsMain.SQLString }, captions);
                id = form.ID;
                Assert.Equal(form.ID + "", Ui.Field<TextEdit>(form, "textEdit_sophieu").Tag + "");
            }
            Assert.Equal(40000m, db.getObject("SELECT tienthanhtoan FROM phieuxuat WHERE id = " + id));
            Assert.Equal(3m, db.getObject("SELECT iddoitacthanhtoan FROM phieuxuat WHERE id = " + id));
            Assert.Equal(2L, Convert.ToInt64(db.getObject("SELECT COUNT(*) FROM phieuxuatdetails WHERE idphieuxuat = " + id)));

            using (frm_garrolio_PHIEUXUAT form = new frm_garrolio_PHIEUXUAT())
            {
                form.ID = id;
                Open(form);
                Assert.Equal(2, Lines(form).Rows.Count);
                Assert.Equal(40000m, Convert.ToDecimal(Ui.Field<SpinEdit>(form, "spinEdit_tienthanhtoan").EditValue));

                Assert.NotEmpty(Ui.Answering(() => Assert.True(form.buttonPrint_Click())));

                // A closed voucher: an admin is asked to make it inactive, which deletes it.
                db.executeNonQuery("UPDATE phieuxuat SET tinhtrang = 1 WHERE id = " + id, false);
                List<string> captions = Ui.Answering(() => Assert.False(form.queryDelete()), DialogResult.Yes);
                Assert.Equal(new[] { "Warning", "Xác nhận", "Thông báo" }, captions);
                Assert.True(form.changed);
            }
            Assert.Null(db.getObject("SELECT id FROM phieuxuat WHERE id = " + id));
        }

        [Fact]
        public void NewCustomerFromTheIssueScreen()
        {
            common db = Database("khachhang");
            using (frm_garrolio_PHIEUXUAT form = Open(new frm_garrolio_PHIEUXUAT()))
            {
                GridLookUpEdit customer = Ui.Field<GridLookUpEdit>(form, "gridLookUpEdit_khachhang");
                DevExpress.XtraEditors.Controls.EditorButton add = null;
                foreach (DevExpress.XtraEditors.Controls.EditorButton button in customer.Properties.Buttons)
                {
                    if (button.Tag + "" == "ADD__NEW") add = button;
                }
                Timer typist = new Timer { Interval = 50 };
                typist.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open is frm_garrolio_KHACHHANG)
                        {
                            typist.Stop();
                            Ui.Field<TextEdit>(open, "textEdit_ma").Text = "KH04";
                            Ui.Field<TextEdit>(open, "textEdit_ten").Text = "Cửa hàng Mai";
                            Ui.Field<SimpleButton>(open, "btnLuu").PerformClick();
                            return;
                        }
                    }
                };
                typist.Start();
                Ui.Call(form, "gridLookUpEdit_khachhang_ButtonClick", customer, new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(add));
                typist.Dispose();
                DataTable customers = (DataTable)customer.Properties.DataSource;
                Assert.Equal(4, customers.Rows.Count);
                Assert.Equal("Cửa hàng Mai", customers.Select("ma = 'KH04'")[0]["ten"]);
            }
            Assert.Equal(1L, Convert.ToInt64(db.getObject("SELECT COUNT(*) FROM DM12 WHERE ma = 'KH04'")));
        }

        [Fact]
        public void PurchaseReturnWithPickedAndScannedLinesSavesAndPrints()
        {
            common db = Database("trahangmua");
            object id;
            using (frm_garrolio_TRAHANGMUA form = Open(new frm_garrolio_TRAHANGMUA()))
            {
                Ui.Field<GridLookUpEdit>(form, "gridLookUpEdit_nhacc").EditValue = 1m;
                Ui.Field<LookUpEdit>(form, "lookUpEdit_tt").EditValue = 131;

                // A line picked in the grid: the product, then its second unit at a tenth of the price.
                DataTable lines = Lines(form);
                DataRow picked = lines.NewRow();
                lines.Rows.Add(picked);
                DevExpress.XtraGrid.Views.Grid.GridView view = Ui.Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView_dm");
                view.FocusedRowHandle = 0;
                view.SetRowCellValue(0, "SANPHAM_ID", 1);
                Assert.Equal(3000m, Convert.ToDecimal(picked["GIANHAP"]));
                picked["DONVITINH_ID"] = 2;
                view.SetRowCellValue(0, "TEN_", "Cái");
                Assert.Equal(300m, Convert.ToDecimal(picked["THANHTIEN"]));
                Scan(form, "8930002", 2);
                Assert.Equal(2, lines.Rows.Count);
                Assert.Equal(12000m, Convert.ToDecimal(lines.Rows[1]["THANHTIEN"]));

                Assert.Empty(Ui.Answering(() => Ui.Field<SimpleButton>(form, "btnLuu").PerformClick()));
                id = form.ID;
                Assert.NotEqual("", Ui.Field<TextEdit>(form, "textEdit_sophieu").Tag + "");
                Assert.NotEmpty(Ui.Answering(() => Ui.Call(form, "barButtonItem3_ItemClick", null, null)));
                Assert.NotEmpty(Ui.Answering(() => Ui.Call(form, "barButtonItem5_ItemClick", null, null)));
            }
            Assert.Equal(2L, Convert.ToInt64(db.getObject("SELECT COUNT(*) FROM garrolio_PNK_ct WHERE master_id = " + id)));
            Assert.Equal(1L, Convert.ToInt64(db.getObject("SELECT COUNT(*) FROM A_PHIEU_THU WHERE PHIEUTHU_NO_ID = " + id)));
        }

        [Fact]
        public void SalesReturnLoadsAndWorksItsLines()
        {
            common db = Database("trahangban", "141=1");
            db.executeNonQuery("INSERT INTO garrolio_hoaDonKhachTra (sophieu, ngayphieu, nhanvien_id, khachhang_id, kho_id, hinhthucthanhtoan, tienhang, tienthanhtoan) VALUES ('TH2401_00001', GETDATE(), 1, 3, 1, 282, 10000, 10000)", false);
            object id = db.getObject("SELECT MAX(ID) FROM garrolio_hoaDonKhachTra");
            db.executeNonQuery("INSERT INTO garrolio_hoaDonKhach_CT (parent_id, sanpham_id, soluong, dvt, dongia, thanhtien, vat, chietkhau) VALUES (" + id + ", 2, 1, 1, 10000, 10000, 0, 0)", false);
            using (frm_garrolio_TRAHANGBAN form = new frm_garrolio_TRAHANGBAN())
            {
                form.ID = id;
                Open(form);
                Assert.Equal("TH2401_00001", Ui.Field<TextEdit>(form, "textEdit_sophieu").Text);
                DataTable lines = Lines(form);
                Assert.Single(lines.Rows);

                // VAT after a 10 % line discount (setting 141): 1,000,000 - 100,000 + 90,000.
                lines.Rows[0]["soluong"] = 100;
                lines.Rows[0]["thanhtien"] = 1000000;
                lines.Rows[0]["vat"] = 10;
                lines.Rows[0]["chietkhau"] = 10;
                Ui.Call(form, "TinhThue");
                Assert.Equal(990000m, Convert.ToDecimal(Ui.Field<SpinEdit>(form, "spinEdit_tienthanhtoan").EditValue));
                globalSetting.VATsauCK = false;
                Ui.Call(form, "TinhThue");
                Assert.Equal(1000000m, Convert.ToDecimal(Ui.Field<SpinEdit>(form, "spinEdit_tienthanhtoan").EditValue));

                Scan(form, "8930001", 2);
                Assert.Equal(2, lines.Rows.Count);
                Assert.Equal(12000m, Convert.ToDecimal(lines.Rows[1]["thanhtien"]));

                Assert.NotEmpty(Ui.Answering(() => Ui.Call(form, "barButtonItem1_ItemClick", null, null)));
            }
        }
    }
}
