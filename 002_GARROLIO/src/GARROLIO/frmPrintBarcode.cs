/*
 * Builds a sheet of barcode labels for a voucher and prints it. When the form loads, and only when
 * kind is 1, the rows for ID_PHIEU are fetched and drawn onto one bitmap as a grid of four
 * columns. The bitmap is shown in the picture box. Printing draws that same bitmap on a single
 * page, and the print button is enabled only when a sheet exists.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ZXing;
using ZXing.Common;

namespace GARROLIO
{
    /// <summary>
    /// Barcode labels (Code 128) of the lines of a saved voucher, one label per unit: kind 1 is a goods
    /// receipt, ID_PHIEU its id. The sheet is shown, and "In" sends it to a printer.
    /// </summary>
    public partial class frmPrintBarcode : frmGlobal
    {
        public int kind;
        public object ID_PHIEU;
        /// <summary>
        /// Sizes are in pixels, so a full row of four labels is 800 pixels wide.
        /// </summary>
        private const int LabelWidth = 200, LabelHeight = 100, PerRow = 4;

        public frmPrintBarcode()
        {
            InitializeComponent();
        }

        private void frmPrintBarcode_Load(object sender, EventArgs e)
        {
            DataTable dt = null;
            if (kind == 1)
                dt = db.getDataTable("exec usp_inmavach_phieunhap " + Convert.ToInt64(ID_PHIEU));
            pictureEdit_nhan.Image = dt == null ? null : drawLabels(dt);
            btnIn.Enabled = pictureEdit_nhan.Image != null;
        }

        private Bitmap drawLabels(DataTable dt)
        {
            int count = 0;
            // Each quantity is rounded up, so 2.5 units give 3 labels, the same number the drawing
            // loop makes.
            foreach (DataRow row in dt.Rows)
                count += (int)Math.Ceiling(Convert.ToDecimal(row["SOLUONG"]));
            // With no labels there is no image, and Load then disables printing.
            if (count == 0) return null;
            // The height is the row count rounded up: 9 labels give (9+3)/4 = 3 rows, 300 pixels
            // high.
            Bitmap sheet = new Bitmap(LabelWidth * PerRow, LabelHeight * ((count + PerRow - 1) / PerRow));
            // The barcode is 180 by 50 pixels with no quiet-zone margin, which leaves 10 pixels
            // free on each side of the label.
            BarcodeWriter writer = new BarcodeWriter { Format = BarcodeFormat.CODE_128, Options = new EncodingOptions { Width = LabelWidth - 20, Height = 50, Margin = 0 } };
            using (Graphics g = Graphics.FromImage(sheet))
            using (Font font = new Font("Tahoma", 8f))
            {
                g.Clear(Color.White);
                int n = 0;
                foreach (DataRow row in dt.Rows)
                {
                    // One barcode image is made per row, reused for all of that row's copies, and
                    // disposed afterwards.
                    using (Bitmap code = writer.Write(row["MAVACH"] + ""))
                    {
                        for (int i = 0; i < Math.Ceiling(Convert.ToDecimal(row["SOLUONG"])); i++, n++)
                        {
                            // n runs on across rows, so the labels fill the grid left to right: n
                            // = 5 gives x = 200, y = 100.
                            int x = (n % PerRow) * LabelWidth, y = (n / PerRow) * LabelHeight;
                            g.DrawRectangle(Pens.LightGray, x, y, LabelWidth - 1, LabelHeight - 1);
                            // Layout inside a label: the name is clipped to a 14-pixel strip at
                            // the top, the barcode takes y+18 to y+68, and the price sits at y+82
                            // with thousands separators and no decimals.
                            g.DrawString(row["TENSANPHAM"] + "", font, Brushes.Black, new RectangleF(x + 5, y + 3, LabelWidth - 10, 14));
                            g.DrawImage(code, x + 10, y + 18);
                            g.DrawString(Convert.ToDecimal(row["GIABAN"]).ToString("#,##0"), font, Brushes.Black, x + 5, y + 82);
                        }
                    }
                }
            }
            return sheet;
        }

        private void btnIn_Click(object sender, EventArgs e)
        {
            using (PrintDocument document = new PrintDocument())
            using (PrintDialog dialog = new PrintDialog())
            {
                // The image is drawn at the top-left of the margins at its own size, and
                // HasMorePages is left false, so a single page is printed.
                document.PrintPage += delegate (object s, PrintPageEventArgs a) { a.Graphics.DrawImage(pictureEdit_nhan.Image, a.MarginBounds.Location); };
                dialog.Document = document;
                // Printing happens only if the user confirms the printer dialog.
                if (dialog.ShowDialog() == DialogResult.OK)
                    document.Print();
            }
        }

        private void btnThoat_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
