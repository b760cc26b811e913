using System;
using System.Windows.Forms;

namespace Sale
{
    /// <summary>
    /// 数量: the count of a product sold by the piece. The sale screen wires Ensure to its own
    /// handler, which reads NumText and closes the window.
    /// </summary>
    public partial class SaleNumWin : Form
    {
        public string proId;
        public string proName;
        public string saleUnit;
        public string unitPrice;
        public string productTypeId;
        public string malingWay;
        public int? malingDigits;
        public string otherName;
        public string abbreviation;

        public SaleNumWin(string proId, string proName, string unitName, string unitPrice, string productTypeId)
        {
            InitializeComponent();
            this.proId = proId;
            this.proName = proName;
            this.saleUnit = unitName;
            this.unitPrice = unitPrice;
            this.productTypeId = productTypeId;
        }

        /// <summary>
        /// Keeps the amount (count × price) shown while the count is typed.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            decimal num;
            decimal price;
            label6.Text = decimal.TryParse(NumText.Text, out num) && decimal.TryParse(unitPrice, out price) ? "金额：" + (num * price).ToString("F2") : "";
        }

        private void NumText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Ensure.PerformClick();
            }
        }

        private void SaleNumWin_Shown(object sender, EventArgs e)
        {
            NumText.Focus();
            NumText.SelectAll();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Close();
        }
    }
}
