/*
 * Loads one voucher through a stored procedure, then either sends it straight to the printer or
 * draws a scrolling preview of its pages. Preview and printing both go through drawPage, which
 * picks up from the field dong, so each pass resets dong first: xemTruoc for the preview and
 * BeginPrint for the printer. Page one carries the header, every page repeats the table heading,
 * and only the last page gets the total and the signature block. Load has to succeed before
 * printing, because drawPage reads the loaded data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GARROLIO
{
    /// <summary>
    /// Shows and prints one voucher. The procedure pro_garrolio_inphieu_&lt;type&gt; (@id_phieu,
    /// @id_thuchi: ID_PHIEU_HANG and ID_PHIEU_THUCHI, numbers or codes) gives the voucher: a header row (TIEUDE, SOPHIEU, NGAY, DOITAC, DIENGIAI,
    /// TONGTIEN) and its lines (TENHANG, DVT, SOLUONG, DONGIA, THANHTIEN). The unit's name or logo,
    /// the place and the signers come from globalPrint.
    /// </summary>
    public partial class frmPrintPhieu : frmGlobal
    {
        /// <summary>
        /// Set by the caller before showing the form: type picks the procedure name suffix, size 1
        /// means A5 and anything else A4, and is2lien prints two copies.
        /// </summary>
        public int type;
        public int size;
        public bool is2lien;
        public object ID_PHIEU_HANG;
        public object ID_PHIEU_THUCHI;

        /// <summary>
        /// Table 0 is the header row and table 1 holds the lines. It is filled in Load, and
        /// drawPage relies on it.
        /// </summary>
        DataSet data;
        // The next line to draw, so that a long voucher goes on over several pages.
        int dong;

        public frmPrintPhieu()
        {
            InitializeComponent();
        }

        /// <summary>The voucher's key as SQL: a number, or a code as a text literal with its quotes doubled.</summary>
        private static string sqlId(object id)
        {
            // Null, DBNull and empty text all become SQL NULL.
            if ((id + "") == "")
                return "NULL";
            if (id is string)
                return "N'" + ((string)id).Replace("'", "''") + "'";
            // Any value that is not a string is sent as a whole number: 42 gives "42", while the
            // text PN'01 gives N'PN''01'.
            return Convert.ToInt64(id, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        private void frmPrintPhieu_Load(object sender, EventArgs e)
        {
            btnIn.Enabled = false;
            try
            {
                // For example, type 3 with ids 15 and null runs "exec pro_garrolio_inphieu_3 15,
                // NULL".
                data = db.getDataSet("exec pro_garrolio_inphieu_" + type + " " + sqlId(ID_PHIEU_HANG) + ", " + sqlId(ID_PHIEU_THUCHI));
                // With fewer than two tables or no header row, the print button stays disabled and
                // no preview is drawn.
                if (data == null || data.Tables.Count < 2 || data.Tables[0].Rows.Count == 0)
                    return;
                DataRow h = data.Tables[0].Rows[0];
                Text = h["TIEUDE"] + " " + h["SOPHIEU"];
                // A5 is 5.83 x 8.27 inches, A4 8.27 x 11.69; the page is drawn in hundredths of an inch.
                if (size == 1)
                    printDocument1.DefaultPageSettings.PaperSize = new PaperSize("A5", 583, 827);
                // PrinterSettings.Copies is a short, which is why the cast is needed.
                printDocument1.PrinterSettings.Copies = (short)(is2lien ? 2 : 1);
                btnIn.Enabled = true;
                if (globalPrint.printDirect)
                {
                    // Direct printing reuses the button handler and returns, so no preview pages
                    // are built.
                    btnIn_Click(sender, e);
                    return;
                }
                xemTruoc();
            }
            catch (Exception ex)
            {
                // If the failure happens before the button is enabled, printing stays unavailable.
                logger.Error(ex);
            }
        }

        /// <summary>Draws every page into a picture, one under the other.</summary>
        private void xemTruoc()
        {
            // The preview bitmap uses the paper size in hundredths of an inch as its pixel size,
            // with a 40-unit margin on every side.
            Size giay = size == 1 ? new Size(583, 827) : new Size(827, 1169);
            int top = 0;
            dong = 0;
            bool tiep = true;
            while (tiep)
            {
                // Each page gets its own picture box, placed 10 pixels below the one before. The
                // panel's AutoScroll lets the user scroll through them.
                Bitmap trang = new Bitmap(giay.Width, giay.Height);
                using (Graphics g = Graphics.FromImage(trang))
                {
                    g.Clear(Color.White);
                    // The loop runs until drawPage reports that no lines are left.
                    tiep = drawPage(g, new Rectangle(40, 40, giay.Width - 80, giay.Height - 80));
                }
                PictureBox pic = new PictureBox();
                pic.Image = trang;
                pic.Size = giay;
                pic.Location = new Point(10, top + 10);
                panelTrang.Controls.Add(pic);
                top += giay.Height + 10;
            }
        }

        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            // Resetting here makes a print after the preview start again from the first line.
            dong = 0;
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The printer's margin rectangle, taken from the page settings, is the area drawPage
            // fills.
            e.HasMorePages = drawPage(e.Graphics, e.MarginBounds);
        }

        /// <summary>Draws one page from line dong on; true when lines are left for another page.</summary>
        private bool drawPage(Graphics g, Rectangle r)
        {
            DataRow h = data.Tables[0].Rows[0];
            DataTable lines = data.Tables[1];
            // When no decimal format is set, amounts and quantities use "n0", which has no
            // decimals.
            string formatST = globalSetting.sothapphanST ?? "n0";
            string formatSL = globalSetting.sothapphanSL ?? "n0";
            float y = r.Top;
            StringFormat giua = new StringFormat { Alignment = StringAlignment.Center };
            StringFormat phai = new StringFormat { Alignment = StringAlignment.Far };
            using (Font f = new Font("Tahoma", 9))
            using (Font fb = new Font("Tahoma", 9, FontStyle.Bold))
            using (Font ft = new Font("Tahoma", 14, FontStyle.Bold))
            {
                // dong is 0 only on the first page, so the unit's name, title, number, date,
                // partner and description appear there once.
                if (dong == 0)
                {
                    if (globalPrint.logoHeader != null)
                    {
                        // The configured logo size is used when its height is above zero;
                        // otherwise the image's own size is used.
                        Size s = globalPrint.sizelogoHeader.Height > 0 ? globalPrint.sizelogoHeader : globalPrint.logoHeader.Size;
                        g.DrawImage(globalPrint.logoHeader, r.Left, y, s.Width, s.Height);
                        y += s.Height + 10;
                    }
                    else
                    {
                        string tenDonVi = globalPrint.tenDonVi + "";
                        g.DrawString(tenDonVi, fb, Brushes.Black, r.Left, y);
                        y += g.MeasureString(tenDonVi, fb, r.Width).Height + 10;
                    }
                    g.DrawString(h["TIEUDE"] + "", ft, Brushes.Black, new RectangleF(r.Left, y, r.Width, 30), giua);
                    y += 30;
                    // An empty date prints as blank instead of failing the conversion.
                    string ngay = (h["NGAY"] + "") == "" ? "" : Convert.ToDateTime(h["NGAY"]).ToString("dd/MM/yyyy");
                    g.DrawString("Số: " + h["SOPHIEU"] + "     Ngày: " + ngay, f, Brushes.Black, new RectangleF(r.Left, y, r.Width, 20), giua);
                    y += 30;
                    g.DrawString("Đối tác: " + h["DOITAC"], f, Brushes.Black, r.Left, y);
                    y += 20;
                    g.DrawString("Diễn giải: " + h["DIENGIAI"], f, Brushes.Black, r.Left, y);
                    y += 30;
                }
                // Columns: STT, Tên hàng, ĐVT, Số lượng, Đơn giá, Thành tiền, in shares of the width.
                float[] rong = { 0.06f, 0.40f, 0.10f, 0.12f, 0.15f, 0.17f };
                string[] tieude = { "STT", "Tên hàng", "ĐVT", "Số lượng", "Đơn giá", "Thành tiền" };
                const float cao = 20;
                y = drawRow(g, fb, r, y, rong, tieude, cao);
                // Room is kept at the foot of the last page for the total and the signatures.
                while (dong < lines.Rows.Count && y + cao <= r.Bottom - (dong == lines.Rows.Count - 1 ? 120 : 0))
                {
                    DataRow l = lines.Rows[dong];
                    y = drawRow(g, f, r, y, rong, new string[] {
                        (dong + 1).ToString(), l["TENHANG"] + "", l["DVT"] + "",
                        so(l["SOLUONG"], formatSL), so(l["DONGIA"], formatST), so(l["THANHTIEN"], formatST) }, cao);
                    dong++;
                }
                // When lines are left over, the page ends here without a footer, and the caller
                // asks for another page.
                if (dong < lines.Rows.Count)
                    return true;
                g.DrawString("Tổng cộng: " + so(h["TONGTIEN"], formatST), fb, Brushes.Black, new RectangleF(r.Left, y + 5, r.Width, 20), phai);
                y += 35;
                DateTime now = DateTime.Now;
                // The signing date is today, not the voucher's date.
                g.DrawString(globalPrint.noiKy + ", Ngày " + now.ToString("dd") + " tháng " + now.ToString("MM") + " năm " + now.ToString("yyyy"), f, Brushes.Black, new RectangleF(r.Left, y, r.Width, 20), phai);
                y += 20;
                float nua = r.Width / 2f;
                g.DrawString(globalPrint.nhanNguoinhan + "", fb, Brushes.Black, new RectangleF(r.Left, y, nua, 20), giua);
                g.DrawString(globalPrint.nhanNguoilap + "", fb, Brushes.Black, new RectangleF(r.Left + nua, y, nua, 20), giua);
                // The 60-unit gap leaves room to sign between each role and the signer's name.
                y += 60;
                g.DrawString(globalPrint.tenNguoinhan + "", f, Brushes.Black, new RectangleF(r.Left, y, nua, 20), giua);
                g.DrawString(globalPrint.tenNguoilap + "", f, Brushes.Black, new RectangleF(r.Left + nua, y, nua, 20), giua);
                // The footer logo is drawn at its own size, resting on the bottom margin at the
                // left.
                if (globalPrint.logoFooter != null)
                    g.DrawImage(globalPrint.logoFooter, r.Left, r.Bottom - globalPrint.logoFooter.Height);
            }
            return false;
        }

        /// <summary>
        /// Draws one boxed row whose cell widths are shares of r.Width; the shares add up to 1.
        /// Columns 3 and up hold numbers, so they are right-aligned. Text is not wrapped. Returns
        /// the y where the next row starts.
        /// </summary>
        private static float drawRow(Graphics g, Font f, Rectangle r, float y, float[] rong, string[] text, float cao)
        {
            float x = r.Left;
            for (int i = 0; i < rong.Length; i++)
            {
                RectangleF o = new RectangleF(x, y, r.Width * rong[i], cao);
                g.DrawRectangle(Pens.Black, o.X, o.Y, o.Width, o.Height);
                g.DrawString(text[i], f, Brushes.Black, new RectangleF(o.X + 2, o.Y + 3, o.Width - 4, o.Height - 3),
                    new StringFormat { Alignment = i >= 3 ? StringAlignment.Far : StringAlignment.Near, FormatFlags = StringFormatFlags.NoWrap });
                x += o.Width;
            }
            return y + cao;
        }

        private static string so(object value, string format)
        {
            // Null or empty values print as blank; otherwise the value is formatted as a decimal
            // in the current culture, so 1500 with "n0" gives 1,500 under an English culture.
            return (value + "") == "" ? "" : Convert.ToDecimal(value).ToString(format);
        }

        private void btnIn_Click(object sender, EventArgs e)
        {
            try
            {
                // Print raises BeginPrint and then PrintPage for each page. Only the
                // invalid-printer error is caught here.
                printDocument1.Print();
            }
            catch (InvalidPrinterException ex)
            {
                XtraMessageBox.Show(ex.Message, "Không in được", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnThoat_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
