/*
 * Prints or exports to Excel whichever grid, tree list or chart control a caller assigns, framed
 * by a page header and footer built from globalPrint settings. Print wraps one
 * PrintableComponentLink in a CompositeLink and fills the page header with either a logo
 * placeholder or the unit name. It sizes the top and bottom margins to fit, then hooks two
 * report-area handlers that draw the titles and a dated signature block while the document is
 * built. Callers set the control and title fields before calling Print.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraCharts;
using DevExpress.XtraPrintingLinks;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraPrinting;
using System.Drawing.Printing;
using System.Diagnostics;


namespace GARROLIO
{
    class clsPrint : clsGlobal
    {
        /// <summary>
        /// Only one control is printed: each non-null one overwrites the link's Component in turn,
        /// so with both gridControl and chartControl set the chart wins.
        /// </summary>
        public GridControl gridControl;
        public TreeList treeList;
        public ChartControl chartControl;

        /// <summary>
        /// Titles drawn by the report-header handler; null or empty ones are skipped and take no
        /// vertical space.
        /// </summary>
        public string title1 = "";
        public string title2 = "";
        public string title3 = "";

        public int loainguoiky = 1;
        ImageResize im = new ImageResize();

         

        /// <summary>
        /// isXls chooses export to an .xlsx file over the ribbon preview, and isLandscape sets
        /// orientation for both. Errors are logged rather than thrown, so a caller cannot tell a
        /// failure from a cancel.
        /// </summary>
        public void Print(bool isXls = false, bool isLandscape = false)
        {

            try
            {
                //Create a link that will print a control  
                CompositeLink link = new CompositeLink(new DevExpress.XtraPrinting.PrintingSystem());

                PrintableComponentLink printableComponentLink = new PrintableComponentLink();
                if (gridControl != null) printableComponentLink.Component = gridControl;
                if (treeList != null) printableComponentLink.Component = treeList;
                if (chartControl != null) printableComponentLink.Component = chartControl;
           
                link.Links.Add(printableComponentLink);
                //khai bao do cao logo header va footer
                int logoheaderHeight = 80, logofooterHeight = 30;
                PageHeaderFooter phf = link.PageHeaderFooter as PageHeaderFooter;
                phf.Header.Content.Clear();
                string tendonvi = globalPrint.tenDonVi;
                // Default top margin allows 27 units per line of the unit name: a name containing
                // one \n gives 2 lines and 54. The logo branch below may replace this value.
                logoheaderHeight = tendonvi.Split('\n').Length * 27;
                // Appending an empty string turns a null setting into "", so null and empty both
                // fall through to the text header.
                if (globalPrint.logoHeader + "" != "")
                {
                    link.Images.Add(globalPrint.logoHeader);
                    phf.Header.Content.AddRange(new string[] { "%logoheader%" });

                    // When a logo size is set, the top margin becomes the logo height plus 30, so
                    // a 60-high logo gives 90, whatever the name's line count.
                    if(globalPrint.sizelogoHeader + "" != "") logoheaderHeight = globalPrint.sizelogoHeader.Height + 30;
                }
                else
                {
                    phf.Header.Content.AddRange(new string[] { tendonvi });
                }
                phf.Header.LineAlignment = DevExpress.XtraPrinting.BrickAlignment.Near;
                phf.Header.Font = new System.Drawing.Font("Tahoma", 9, System.Drawing.FontStyle.Bold);

                if (globalPrint.logoFooter + "" != "")
                {
                    link.Images.Add(globalPrint.logoFooter);
                    
                    // The footer placeholder embeds the footer image's index in link.Images: 1
                    // when a header logo was added first, 0 otherwise.
                    phf.Footer.Content.AddRange(new string[] { "%logofooter" + (link.Images.Count - 1) + "%" });
                    if(globalPrint.sizelogoFooter + "" != "") logofooterHeight = globalPrint.sizelogoFooter.Height + 30;
                }
              
                phf.Footer.LineAlignment = DevExpress.XtraPrinting.BrickAlignment.Near;
                phf.Footer.Font = new System.Drawing.Font("Tahoma", 9, System.Drawing.FontStyle.Bold);

                link.Landscape = isLandscape;
                link.PaperKind = PaperKind.A4;
                // Left and right margins are fixed at 30. Top and bottom come from the heights
                // worked out above, and the bottom stays 30 when no footer logo size is set.
                link.Margins = new System.Drawing.Printing.Margins(30, 30, logoheaderHeight, logofooterHeight);

                // Titles and the signature block are drawn in the report header and footer areas
                // by these handlers, apart from the page header and footer set on phf.
                link.CreateReportHeaderArea += printableComponentLink_CreateReportHeaderArea;
                link.CreateReportFooterArea += printableComponentLink_CreateReportFooterArea;

                if (isXls)
                {
                    SaveFileDialog sf = new SaveFileDialog();
                    sf.Title = "Lưu báo cáo";
                    sf.Filter = "Excel 2007 files(*.xlsx)|*.xlsx";
                    // Cancelling the dialog exports nothing and shows no preview.
                    if (sf.ShowDialog() == DialogResult.OK)
                    {
                        string flsName = sf.FileName;
                        link.ExportToXlsx(flsName);

                        try
                        {
                            // Opens the saved file with its associated program; a failure to
                            // launch is ignored because the export has already been written.
                            System.Diagnostics.Process.Start(flsName);
                        }
                        catch { }
                    }
                }
                else link.ShowRibbonPreviewDialog(null);

            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                if (wd != null) wd.Dispose();
            }
        }

        /// <summary>
        /// Draws each non-empty title in a centered, full-width band 30 high, advancing top only
        /// for titles actually drawn. With title1 empty and title2 and title3 set, title2 lands at
        /// 0 and title3 at 30. title1 uses 16pt bold and the others 11pt.
        /// </summary>
        void printableComponentLink_CreateReportHeaderArea(object sender, CreateAreaEventArgs e)
        {
            int top = 0;
            float width = e.Graph.ClientPageSize.Width;
            //chèn tiêu đề

            if ((title1 ?? "") != "")
            {
                TextBrick textBrick = e.Graph.DrawString(title1, Color.Black, new System.Drawing.RectangleF(0, top,
                   width, 30), DevExpress.XtraPrinting.BorderSide.None);
                textBrick.Font = new Font("Tahoma", 16, FontStyle.Bold);
                textBrick.BackColor = Color.Transparent;
                //căn giữa
                textBrick.StringFormat = new BrickStringFormat(System.Drawing.StringAlignment.Center);
                top += 30;
            }

            if ((title2 ?? "") != "")
            {
                TextBrick textBrick;
                textBrick = e.Graph.DrawString(title2, Color.Black, new System.Drawing.RectangleF(0, top,
                    width, 30), DevExpress.XtraPrinting.BorderSide.None);
                textBrick.Font = new Font("Tahoma", 11);
                textBrick.BackColor = Color.Transparent;
                //căn giữa
                textBrick.StringFormat = new BrickStringFormat(System.Drawing.StringAlignment.Center);
                top += 30;
            }

            if ((title3 ?? "") != "")
            {
                TextBrick textBrick;
                textBrick = e.Graph.DrawString(title3, Color.Black, new System.Drawing.RectangleF(0, top,
                    width, 30), DevExpress.XtraPrinting.BorderSide.None);
                textBrick.Font = new Font("Tahoma", 11);
                textBrick.BackColor = Color.Transparent;
                //căn giữa
                textBrick.StringFormat = new BrickStringFormat(System.Drawing.StringAlignment.Center);
                top += 30;
            }
        }

        /// <summary>
        /// Writes the place and today's date right-aligned in a band starting 10 down. 30 lower, it
        /// centers a fixed caption in a 200-wide, 120-high box flush with the right edge, so on a
        /// 750-wide page the box starts at 550.
        /// </summary>
        void printableComponentLink_CreateReportFooterArea(object sender, CreateAreaEventArgs e)
        {

            //footer
            int top = 10;
            int left = 0;

            float width = e.Graph.ClientPageSize.Width;
            //chèn ngày tháng năm
            string sNgaythangnam = globalPrint.noiKy + ", Ngày " + DateTime.Now.ToString("dd") + 
                " tháng " + DateTime.Now.ToString("MM") + " năm " + DateTime.Now.ToString("yyyy") +
                Environment.NewLine;
            TextBrick textBrick;
            textBrick = e.Graph.DrawString(sNgaythangnam, Color.Black, new System.Drawing.RectangleF(0, top,
                width, 30), DevExpress.XtraPrinting.BorderSide.None);
            textBrick.Font = new Font("Tahoma", 10);
            textBrick.BackColor = Color.Transparent;
            textBrick.StringFormat = new BrickStringFormat(System.Drawing.StringAlignment.Far);
            top += 30;

            //chèn giám đốc
            string giamdoc = "Trưởng phòng";

            textBrick = e.Graph.DrawString(giamdoc,Color.Black, new System.Drawing.RectangleF(width - (left) - 200,
                top, 200, 120), DevExpress.XtraPrinting.BorderSide.None);
            textBrick.Font = new Font("Tahoma", 10);
            textBrick.BackColor = Color.Transparent;
            //căn giữa
            textBrick.StringFormat = new BrickStringFormat(System.Drawing.StringAlignment.Center);

        }
    }
}
