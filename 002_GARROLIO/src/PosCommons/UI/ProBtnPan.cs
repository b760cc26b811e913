/*
 * Lays out product buttons in a six-column table with enough rows for pageSize buttons. The first
 * buttons take their text and product fields from the list, and the rest stay blank. Each call to
 * InitLayout throws away the previous table and clears btnList, so btnList holds only the buttons
 * of the current table, in grid order.
 */
using PosCommons.Model.ProductModel;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PosCommons.UI
{
    /// <summary>
    /// The grid of product buttons of the sale screen.
    /// </summary>
    public class ProBtnPan : UserControl
    {
        private const int Columns = 6;

        public List<ProductBtn> btnList = new List<ProductBtn>();

        private TableLayoutPanel table;

        /// <summary>
        /// Builds pageSize buttons and shows the first page of the products on them.
        /// </summary>
        public void InitLayout(List<Product> list, int pageSize)
        {
            // A repeated call replaces the grid: the old table is taken off the control and
            // disposed before the new one is built.
            if (table != null)
            {
                Controls.Remove(table);
                table.Dispose();
            }
            btnList.Clear();
            // Rounds up, so a partly filled last row still gets space: pageSize 14 gives (14 + 5)
            // / 6 = 3 rows.
            int rows = (pageSize + Columns - 1) / Columns;
            table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = Columns;
            table.RowCount = rows;
            for (int i = 0; i < Columns; i++)
            {
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / Columns));
            }
            for (int i = 0; i < rows; i++)
            {
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / rows));
            }
            for (int i = 0; i < pageSize; i++)
            {
                ProductBtn btn = new ProductBtn();
                btn.Dock = DockStyle.Fill;
                btn.Text = "";
                // Buttons past the end of the list keep empty text and unset product fields: 4
                // products on 12 buttons leave 8 blank.
                if (i < list.Count)
                {
                    Product product = list[i];
                    btn.Text = product.productName + "\r\n" + product.productId;
                    btn.proId = product.productId;
                    btn.proName = product.productName;
                    btn.unitName = product.saleUnit;
                    btn.productTypeId = product.productTypeId;
                    // The price is kept as text.
                    btn.unitPrice = product.salePrice.ToString();
                    btn.malingWay = product.malingWay;
                    btn.malingDigits = product.malingDigits;
                    btn.otherName = product.otherName;
                    btn.abbreviation = product.abbreviation;
                }
                btnList.Add(btn);
                // Button i goes to column i % 6 and row i / 6, so button 7 sits in column 1 of row
                // 1.
                table.Controls.Add(btn, i % Columns, i / Columns);
            }
            Controls.Add(table);
        }
    }
}
