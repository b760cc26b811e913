/*
 * Builds a free gift line from the product row chosen in comboBox1 and the quantity in giftNum,
 * appends it to salePan's items, then refreshes the grid and calls refreshCusSrc. The caller must
 * set salePan and mainProductId and fill comboBox1 with data rows before confirm.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PosCommons.Model.ProductModel;

namespace Sale
{
    /// <summary>
    /// 赠品: the gift of a buy-and-get promotion, chosen from comboBox1 (rows of PRODUCT); confirm
    /// adds giftNum of it to the sale as a free line of mainProductId.
    /// </summary>
    public partial class ProductGiftWin : Form
    {
        public string mainProductId;
        public SalePanel salePan;

        public ProductGiftWin()
        {
            InitializeComponent();
        }

        private void confirmBtn_Click(object sender, EventArgs e)
        {
            DataRowView row = comboBox1.SelectedItem as DataRowView;
            decimal num;
            // With no selected row or a non-numeric quantity the click returns and the dialog
            // stays open.
            if (row == null || !decimal.TryParse(giftNum.Text, out num))
            {
                return;
            }
            SaleItem gift = new SaleItem();
            // One past the current count, e.g. 3 lines gives "4".
            gift.saleItemIndex = (salePan.saleItems.Count + 1).ToString();
            gift.productId = row["PRODUCT_ID"].ToString();
            gift.productName = row["PRODUCT_NAME"].ToString();
            gift.saleUnit = row["SALE_UNIT"].ToString();
            gift.saleUnitName = salePan.getProductUnitName(gift.saleUnit);
            gift.productTypeId = row["PRODUCT_TYPE_ID"].ToString();
            // Null MALING_WAY becomes "40", null MALING_DIGITS 2, null SALE_PRICE 0.
            gift.malingWay = row["MALING_WAY"] == DBNull.Value ? "40" : row["MALING_WAY"].ToString();
            gift.malingDigits = row["MALING_DIGITS"] == DBNull.Value ? 2 : Convert.ToInt32(row["MALING_DIGITS"]);
            gift.unitPrice = row["SALE_PRICE"] == DBNull.Value ? 0 : Convert.ToDecimal(row["SALE_PRICE"]);
            gift.saleNum = num;
            gift.shouldPay = gift.unitPrice * num;
            // Discount equals the line amount, so the gift is free: price 5 × 2 gives shouldPay 10
            // and discount 10.
            gift.discountAmount = gift.shouldPay;
            gift.isGift = "Y";
            gift.isOrderGift = "N";
            gift.isMain = "N";
            gift.mainProductId = mainProductId;
            gift.saleType = "";
            gift.promoPlanId = "";
            gift.promoPlan = "";
            gift.oprId = Guid.NewGuid().ToString();
            salePan.saleItems.Add(gift);
            salePan.gridView1.RefreshData();
            salePan.gridView1_RowCountChanged(null, null);
            salePan.refreshCusSrc(salePan.saleItems);
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
