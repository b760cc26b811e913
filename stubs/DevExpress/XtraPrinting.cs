// Stand-in for DevExpress.XtraPrinting and DevExpress.XtraPrintingLinks (DevExpress WinForms): a report of a page
// header and footer, report header and footer texts and a printable control (a grid's visible columns and rows, or a
// picture of any other control), shown in a print preview or saved as an .xlsx workbook. Written on
// System.Drawing.Printing and System.IO.Compression; units are hundredths of an inch.
namespace DevExpress.XtraPrinting
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;

    public enum BorderSide
    {
        None = 0
    }

    public enum BrickAlignment
    {
        None,
        Near,
        Center,
        Far
    }

    public class PrintingSystem : Component
    {
    }

    public class BrickStringFormat
    {
        public BrickStringFormat(StringAlignment alignment)
        {
            this.Alignment = alignment;
        }

        internal StringAlignment Alignment { get; private set; }
    }

    /// <summary>A text placed in a report area.</summary>
    public class TextBrick
    {
        internal TextBrick(string text, Color foreColor, RectangleF bounds)
        {
            this.Text = text;
            this.ForeColor = foreColor;
            this.Bounds = bounds;
        }

        public Font Font { get; set; }

        public Color BackColor { get; set; }

        public BrickStringFormat StringFormat { get; set; }

        internal string Text { get; private set; }

        internal Color ForeColor { get; private set; }

        internal RectangleF Bounds { get; private set; }

        internal void Draw(Graphics graphics, float left, float top)
        {
            RectangleF bounds = new RectangleF(this.Bounds.X + left, this.Bounds.Y + top, this.Bounds.Width, this.Bounds.Height);
            if (this.BackColor.A > 0)
            {
                using (Brush back = new SolidBrush(this.BackColor))
                {
                    graphics.FillRectangle(back, bounds);
                }
            }
            using (Brush fore = new SolidBrush(this.ForeColor))
            using (StringFormat format = new StringFormat { Alignment = this.StringFormat == null ? StringAlignment.Near : this.StringFormat.Alignment })
            {
                graphics.DrawString(this.Text, this.Font ?? SystemFonts.DefaultFont, fore, bounds, format);
            }
        }
    }

    /// <summary>Collects the texts that a report area's handler draws.</summary>
    public class BrickGraphics
    {
        internal BrickGraphics(SizeF clientPageSize)
        {
            this.ClientPageSize = clientPageSize;
            this.Bricks = new List<TextBrick>();
        }

        public SizeF ClientPageSize { get; private set; }

        internal List<TextBrick> Bricks { get; private set; }

        internal float Height
        {
            get { return this.Bricks.Count == 0 ? 0 : this.Bricks.Max(b => b.Bounds.Bottom); }
        }

        /// <summary>
        /// The sides argument is ignored, so no border is drawn around the text, unlike the
        /// library, which outlines the brick on the sides given.
        /// </summary>
        public TextBrick DrawString(string text, Color foreColor, RectangleF rect, BorderSide sides)
        {
            TextBrick brick = new TextBrick(text, foreColor, rect);
            this.Bricks.Add(brick);
            return brick;
        }
    }

    public class CreateAreaEventArgs : EventArgs
    {
        public CreateAreaEventArgs(BrickGraphics graph)
        {
            this.Graph = graph;
        }

        public BrickGraphics Graph { get; private set; }
    }

    public delegate void CreateAreaEventHandler(object sender, CreateAreaEventArgs e);

    /// <summary>The page header or footer: Content holds the left, centre and right texts; "%logo…N%" stands for
    /// the link's image N (no number: image 0).</summary>
    public class PageArea
    {
        private readonly StringCollection content = new StringCollection();

        public StringCollection Content { get { return this.content; } }

        public Font Font { get; set; }

        public BrickAlignment LineAlignment { get; set; }
    }

    public class PageHeaderFooter
    {
        private readonly PageArea header = new PageArea();
        private readonly PageArea footer = new PageArea();

        public PageArea Header { get { return this.header; } }

        public PageArea Footer { get { return this.footer; } }
    }
}

namespace DevExpress.XtraPrinting.Native
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.XtraPrinting.Preview
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.XtraPrintingLinks
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Security;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using DevExpress.LookAndFeel;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraPrinting;

    public class PrintableComponentLink
    {
        public IComponent Component { get; set; }
    }

    public class CompositeLink : Component
    {
        private readonly List<PrintableComponentLink> links = new List<PrintableComponentLink>();
        private readonly List<Image> images = new List<Image>();
        private readonly PageHeaderFooter pageHeaderFooter = new PageHeaderFooter();

        /// <summary>
        /// The printingSystem argument is ignored and the link keeps its own page settings, unlike
        /// the library, where the link is bound to that printing system.
        /// </summary>
        public CompositeLink(PrintingSystem printingSystem)
        {
            this.PaperKind = PaperKind.A4;
            this.Margins = new Margins(100, 100, 100, 100);
        }

        public event CreateAreaEventHandler CreateReportHeaderArea;

        public event CreateAreaEventHandler CreateReportFooterArea;

        public List<PrintableComponentLink> Links { get { return this.links; } }

        public List<Image> Images { get { return this.images; } }

        public object PageHeaderFooter { get { return this.pageHeaderFooter; } }

        public bool Landscape { get; set; }

        public PaperKind PaperKind { get; set; }

        public Margins Margins { get; set; }

        /// <summary>Shows the report's pages in a preview window, from which they can be printed.</summary>
        public void ShowRibbonPreviewDialog(UserLookAndFeel lookAndFeel)
        {
            // The lookAndFeel argument is ignored. The preview is a plain maximized form with one
            // picture per page and a single Print button, not the library's ribbon preview with
            // its skin and tools. All pages are rendered before the form opens, at most 1000 of
            // them.
            Report report = new Report(this);
            Rectangle page = new Rectangle(Point.Empty, report.PageSize);
            Rectangle margins = Rectangle.FromLTRB(this.Margins.Left, this.Margins.Top, page.Width - this.Margins.Right, page.Height - this.Margins.Bottom);
            FlowLayoutPanel pages = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.Gray };
            report.Start();
            for (bool more = true; more && pages.Controls.Count < 1000;)
            {
                // A bitmap at 100 dpi has one pixel per hundredth of an inch, the unit of printing.
                Bitmap image = new Bitmap(page.Width, page.Height);
                image.SetResolution(100, 100);
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    graphics.Clear(Color.White);
                    more = report.PrintPage(graphics, page, margins);
                }
                pages.Controls.Add(new PictureBox { Image = image, Size = image.Size, Margin = new Padding(12) });
            }
            Button print = new Button { Text = "Print...", Dock = DockStyle.Top };
            print.Click += delegate { this.Print(report); };
            using (Form preview = new Form { Text = "Print Preview", WindowState = FormWindowState.Maximized, ShowInTaskbar = false })
            {
                preview.Controls.Add(pages);
                preview.Controls.Add(print);
                preview.ShowDialog();
                foreach (PictureBox picture in pages.Controls)
                {
                    picture.Image.Dispose();
                }
            }
        }

        /// <summary>Saves the report header texts, the grid's column captions, rows and footer totals and the report
        /// footer texts as one worksheet; numbers stay numbers.</summary>
        public void ExportToXlsx(string path)
        {
            // Only cell values are written, to one sheet. Header and footer texts each go in
            // column A of their own row, with a blank row between the parts. No fonts, widths,
            // borders or page header and footer are written, unlike the library's export, which
            // keeps the document's layout and formatting.
            Report report = new Report(this);
            List<object[]> rows = report.Header.Bricks.OrderBy(b => b.Bounds.Y).Select(b => new object[] { b.Text.Trim() }).ToList();
            if (rows.Count > 0)
            {
                rows.Add(new object[0]);
            }
            if (report.Captions.Length > 0)
            {
                rows.Add(report.Captions);
                rows.AddRange(report.Values);
                if (report.Totals != null)
                {
                    rows.Add(report.Totals);
                }
            }
            if (report.Footer.Bricks.Count > 0)
            {
                rows.Add(new object[0]);
                rows.AddRange(report.Footer.Bricks.OrderBy(b => b.Bounds.Y).Select(b => new object[] { b.Text.Trim() }));
            }
            WriteXlsx(path, rows);
        }

        private static void WriteXlsx(string path, List<object[]> rows)
        {
            const string Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
            const string Rels = "http://schemas.openxmlformats.org/package/2006/relationships";
            const string DocRels = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            StringBuilder sheet = new StringBuilder("<worksheet xmlns=\"" + Main + "\"><sheetData>");
            for (int r = 0; r < rows.Count; r++)
            {
                sheet.Append("<row r=\"" + (r + 1) + "\">");
                for (int c = 0; c < rows[r].Length; c++)
                {
                    object value = rows[r][c];
                    string cell = ColumnName(c) + (r + 1);
                    if (IsNumber(value))
                    {
                        sheet.Append("<c r=\"" + cell + "\"><v>" + Convert.ToString(value, CultureInfo.InvariantCulture) + "</v></c>");
                    }
                    else if (Convert.ToString(value) != "")
                    {
                        sheet.Append("<c r=\"" + cell + "\" t=\"inlineStr\"><is><t xml:space=\"preserve\">" + SecurityElement.Escape(value.ToString()) + "</t></is></c>");
                    }
                }
                sheet.Append("</row>");
            }
            sheet.Append("</sheetData></worksheet>");
            using (ZipArchive zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            {
                WritePart(zip, "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
                    "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>" +
                    "<Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
                    "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" +
                    "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                WritePart(zip, "_rels/.rels", "<Relationships xmlns=\"" + Rels + "\"><Relationship Id=\"rId1\" Type=\"" + DocRels +
                    "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                WritePart(zip, "xl/workbook.xml", "<workbook xmlns=\"" + Main + "\" xmlns:r=\"" + DocRels +
                    "\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                WritePart(zip, "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"" + Rels + "\"><Relationship Id=\"rId1\" Type=\"" + DocRels +
                    "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                WritePart(zip, "xl/worksheets/sheet1.xml", sheet.ToString());
            }
        }

        private void Print(Report report)
        {
            using (PrintDocument document = new PrintDocument())
            using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
            {
                document.DefaultPageSettings.PaperSize = report.PaperSize;
                document.DefaultPageSettings.Landscape = this.Landscape;
                document.DefaultPageSettings.Margins = this.Margins;
                document.BeginPrint += delegate { report.Start(); };
                document.PrintPage += delegate(object sender, PrintPageEventArgs e) { e.HasMorePages = report.PrintPage(e.Graphics, e.PageBounds, e.MarginBounds); };
                try
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        document.Print();
                    }
                }
                catch (InvalidPrinterException ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private static bool IsNumber(object value)
        {
            return value is decimal || value is double || value is float || value is int || value is long || value is short || value is byte;
        }

        private static void WritePart(ZipArchive zip, string name, string xml)
        {
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
            {
                writer.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + xml);
            }
        }

        private static string ColumnName(int index)
        {
            return (index < 26 ? "" : ColumnName(index / 26 - 1)) + (char)('A' + index % 26);
        }

        /// <summary>The report laid out once: its areas, the grid's table (or a picture of the control), and the
        /// paging state of a print run.</summary>
        private class Report
        {
            private readonly CompositeLink link;
            private readonly float[] widths;
            private readonly bool[] numeric;
            private readonly string[][] texts;
            private readonly Font font;
            private readonly Image picture;
            private int page;
            private int nextRow;

            internal Report(CompositeLink link)
            {
                this.link = link;
                // Any PaperKind other than Letter is laid out as A4, unlike the library, which
                // uses the size of the kind chosen.
                this.PaperSize = link.PaperKind == PaperKind.Letter ? new PaperSize("Letter", 850, 1100) : new PaperSize("A4", 827, 1169);
                this.PageSize = link.Landscape ? new Size(this.PaperSize.Height, this.PaperSize.Width) : new Size(this.PaperSize.Width, this.PaperSize.Height);
                float width = this.PageSize.Width - link.Margins.Left - link.Margins.Right;
                float height = this.PageSize.Height - link.Margins.Top - link.Margins.Bottom;
                this.Header = this.CreateArea(link.CreateReportHeaderArea, width, height);
                this.Footer = this.CreateArea(link.CreateReportFooterArea, width, height);
                // Only the last link that has a component is printed, unlike the library's
                // CompositeLink, which prints every link in turn.
                IComponent component = link.links.Select(l => l.Component).LastOrDefault(c => c != null);
                GridControl grid = component as GridControl;
                GridView view = grid == null ? null : grid.MainView as GridView;
                List<GridColumn> columns = view == null ? new List<GridColumn>() : view.VisibleColumns;
                int rowCount = view == null ? 0 : view.RowCount;
                this.Captions = columns.Select(c => (object)c.Caption).ToArray();
                float total = Math.Max(1, columns.Sum(c => c.Width));
                this.widths = columns.Select(c => c.Width * width / total).ToArray();
                this.Values = new List<object[]>();
                this.texts = new string[rowCount][];
                for (int i = 0; i < rowCount; i++)
                {
                    this.texts[i] = columns.Select(c => view.GetRowCellDisplayText(i, c)).ToArray();
                    this.Values.Add(columns.Select((c, n) =>
                    {
                        object value = view.GetRowCellValue(i, c.FieldName);
                        return IsNumber(value) && !(c.ColumnEdit is RepositoryItemLookUpEditBase) ? value : this.texts[i][n];
                    }).ToArray());
                }
                this.numeric = columns.Select((c, n) => this.Values.Count > 0 && IsNumber(this.Values[0][n])).ToArray();
                if (view != null && view.OptionsView.ShowFooter && columns.Any(c => c.SummaryText != ""))
                {
                    this.Totals = columns.Select(c => c.SummaryItem.SummaryValue ?? (object)"").ToArray();
                    this.TotalTexts = columns.Select(c => c.SummaryText).ToArray();
                }
                this.font = grid != null ? grid.Font : SystemFonts.DefaultFont;
                Control control = component as Control;
                // A control that is not a grid is printed as a bitmap of how it looks on screen,
                // scaled to fit the first page. The library instead prints a component through its
                // IPrintable interface.
                if (grid == null && control != null && control.Width > 0 && control.Height > 0)
                {
                    Bitmap bitmap = new Bitmap(control.Width, control.Height);
                    control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
                    this.picture = bitmap;
                }
            }

            internal PaperSize PaperSize { get; private set; }

            /// <summary>The page's size as it is turned.</summary>
            internal Size PageSize { get; private set; }

            internal BrickGraphics Header { get; private set; }

            internal BrickGraphics Footer { get; private set; }

            internal object[] Captions { get; private set; }

            internal List<object[]> Values { get; private set; }

            internal object[] Totals { get; private set; }

            private string[] TotalTexts { get; set; }

            internal void Start()
            {
                this.page = 0;
                this.nextRow = 0;
            }

            /// <summary>Draws one page; true while more pages follow.</summary>
            internal bool PrintPage(Graphics graphics, Rectangle page, Rectangle margins)
            {
                PageHeaderFooter headerFooter = this.link.pageHeaderFooter;
                this.DrawPageArea(graphics, headerFooter.Header, new RectangleF(margins.Left, page.Top + 10, margins.Width, margins.Top - page.Top - 10));
                this.DrawPageArea(graphics, headerFooter.Footer, new RectangleF(margins.Left, margins.Bottom, margins.Width, page.Bottom - margins.Bottom - 10));
                float y = margins.Top;
                if (this.page++ == 0)
                {
                    this.Header.Bricks.ForEach(b => b.Draw(graphics, margins.Left, y));
                    y += this.Header.Height;
                    if (this.picture != null)
                    {
                        float scale = Math.Min(margins.Width / (float)this.picture.Width, (margins.Bottom - y) / this.picture.Height);
                        graphics.DrawImage(this.picture, margins.Left, y, this.picture.Width * scale, this.picture.Height * scale);
                        y += this.picture.Height * scale;
                    }
                }
                // The grid is drawn as a flat table of display texts, with the caption row
                // repeated on each page. The view's grouping and appearance settings are not
                // printed, unlike the library, which prints the view as it is styled.
                float rowHeight = this.font.GetHeight(graphics) + 8;
                if (this.widths.Length > 0 && this.nextRow <= this.texts.Length && y + 2 * rowHeight <= margins.Bottom)
                {
                    using (Font bold = new Font(this.font, FontStyle.Bold))
                    {
                        this.DrawRow(graphics, this.Captions.Select(c => (string)c).ToArray(), bold, margins.Left, y, rowHeight, true);
                        y += rowHeight;
                        for (; this.nextRow < this.texts.Length && y + rowHeight <= margins.Bottom; this.nextRow++, y += rowHeight)
                        {
                            this.DrawRow(graphics, this.texts[this.nextRow], this.font, margins.Left, y, rowHeight, false);
                        }
                        if (this.nextRow == this.texts.Length && y + rowHeight <= margins.Bottom)
                        {
                            if (this.TotalTexts != null)
                            {
                                this.DrawRow(graphics, this.TotalTexts, bold, margins.Left, y, rowHeight, false);
                                y += rowHeight;
                            }
                            this.nextRow++;
                        }
                    }
                }
                if (this.nextRow <= this.texts.Length && this.widths.Length > 0)
                {
                    return true;
                }
                if (y + this.Footer.Height > margins.Bottom && y > margins.Top)
                {
                    return true;
                }
                this.Footer.Bricks.ForEach(b => b.Draw(graphics, margins.Left, y));
                return false;
            }

            private BrickGraphics CreateArea(CreateAreaEventHandler handler, float width, float height)
            {
                BrickGraphics graph = new BrickGraphics(new SizeF(width, height));
                if (handler != null)
                {
                    handler(this.link, new CreateAreaEventArgs(graph));
                }
                return graph;
            }

            private void DrawRow(Graphics graphics, string[] cells, Font font, float x, float y, float height, bool header)
            {
                for (int i = 0; i < cells.Length; i++)
                {
                    RectangleF bounds = new RectangleF(x, y, this.widths[i], height);
                    if (header)
                    {
                        graphics.FillRectangle(Brushes.Gainsboro, bounds);
                    }
                    graphics.DrawRectangle(Pens.Gray, bounds.X, bounds.Y, bounds.Width, bounds.Height);
                    using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
                    {
                        format.Alignment = this.numeric[i] && !header ? StringAlignment.Far : StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Center;
                        format.Trimming = StringTrimming.EllipsisCharacter;
                        bounds.Inflate(-3, 0);
                        graphics.DrawString(cells[i], font, Brushes.Black, bounds, format);
                    }
                    x += this.widths[i];
                }
            }

            private void DrawPageArea(Graphics graphics, PageArea area, RectangleF bounds)
            {
                for (int i = 0; i < Math.Min(3, area.Content.Count); i++)
                {
                    StringAlignment align = i == 0 ? StringAlignment.Near : i == 1 ? StringAlignment.Center : StringAlignment.Far;
                    StringAlignment line = area.LineAlignment == BrickAlignment.Far ? StringAlignment.Far :
                        area.LineAlignment == BrickAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
                    // An entry becomes an image only when the whole entry matches the logo
                    // pattern. Any other text, including page-number or date fields, is drawn
                    // literally, whereas the library fills those fields in. Entries after the
                    // third are ignored.
                    Match logo = Regex.Match(area.Content[i] ?? "", @"^%logo\D*(\d*)%$");
                    if (!logo.Success)
                    {
                        using (StringFormat format = new StringFormat { Alignment = align, LineAlignment = line })
                        {
                            graphics.DrawString(area.Content[i], area.Font ?? this.font, Brushes.Black, bounds, format);
                        }
                        continue;
                    }
                    int index = logo.Groups[1].Value == "" ? 0 : int.Parse(logo.Groups[1].Value);
                    Image image = index < this.link.images.Count ? this.link.images[index] : null;
                    if (image != null)
                    {
                        // Mono gives a new Bitmap 0 dpi; such an image is taken at 96 dpi.
                        float dpi = image.HorizontalResolution > 0 ? image.HorizontalResolution : 96;
                        SizeF size = new SizeF(image.Width * 100f / dpi, image.Height * 100f / dpi);
                        float scale = Math.Min(1, Math.Min(bounds.Width / size.Width, bounds.Height / size.Height));
                        size = new SizeF(size.Width * scale, size.Height * scale);
                        float x = align == StringAlignment.Near ? bounds.X : align == StringAlignment.Center ? bounds.X + (bounds.Width - size.Width) / 2 : bounds.Right - size.Width;
                        float y = line == StringAlignment.Near ? bounds.Y : line == StringAlignment.Center ? bounds.Y + (bounds.Height - size.Height) / 2 : bounds.Bottom - size.Height;
                        graphics.DrawImage(image, x, y, size.Width, size.Height);
                    }
                }
            }
        }
    }
}
