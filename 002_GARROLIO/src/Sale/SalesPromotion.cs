/*
 * Shows the given promotions in a read-only grid and, on confirm, hands the selected one back
 * through promoinfo with DialogResult OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sale
{
    /// <summary>
    /// 选择促销: the promotions a line can take; the one chosen is promoinfo (DialogResult OK).
    /// </summary>
    public partial class SalesPromotion : Form
    {
        public ProductPromo promoinfo;

        public SalesPromotion(List<ProductPromo> list)
        {
            InitializeComponent();
            foreach (ProductPromo promo in list)
            {
                dataGridView1.Rows.Add(promo.promoName, promo.fromDate, promo.thruDate);
                // The row's Tag holds its ProductPromo, so the click handler recovers the object
                // itself rather than the shown text.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Tag = promo;
            }
        }

        private void confirmBtn_Click(object sender, EventArgs e)
        {
            // With no current row, for example an empty list, the click does nothing and the
            // dialog stays open.
            if (dataGridView1.CurrentRow == null)
            {
                return;
            }
            promoinfo = (ProductPromo)dataGridView1.CurrentRow.Tag;
            DialogResult = DialogResult.OK;
        }
    }
}
