/*
 * Drives the sale screen through holding (posterOrder), resuming (takeOrder) and deleting lines
 * (soundButton7). It checks the basket, the realPay and totalCount labels, the storeSale caption
 * and the PAUSE_ORDER row count. Each test closes its panel in finally, so a failed assertion
 * doesn't leave it open for the next ui-collection test.
 */
namespace Tests
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using PosCommons.Database;
    using PosCommons.Model.ProductModel;
    using PosCommons.UI;
    using Sale;
    using Xunit;

    /// <summary>The cashier's jobs on the basket: hold (挂单), resume (提单) and delete a line.</summary>
    [Collection("ui")]
    public class PosBasketTests
    {
        private static int Held()
        {
            // Counts held orders straight from PAUSE_ORDER rather than from the screen.
            return Convert.ToInt32(new DataBase().ExecuteScalar("SELECT COUNT(*) FROM PAUSE_ORDER", null));
        }

        /// <summary>Clicks the screen's button and confirms the question it asks.</summary>
        private static void Click(SalePanel panel, string button)
        {
            Ui.Answering(() => Ui.Field<Button>(panel, button).PerformClick());
            // After each confirmed click, PosTests.Tip() must report nothing.
            Assert.Null(PosTests.Tip());
        }

        /// <summary>提单, then 提单 in the held-order list on its first row.</summary>
        private static void Resume(SalePanel panel)
        {
            Click(panel, "takeOrder");
            // Single fails if the held-order window did not open or opened twice. Its one grid row
            // is the order held just before.
            TakeOrderWindow window = Application.OpenForms.OfType<TakeOrderWindow>().Single();
            Assert.Equal(1, Ui.Field<DataGridView>(window, "dataGridView1").Rows.Count);
            Ui.Field<SoundButton>(window, "takeBtn").PerformClick();
            Assert.Null(PosTests.Tip());
            Assert.True(panel.Visible);
        }

        [Fact]
        public void HeldOrderEmptiesTheBasketAndComesBackWithItsLinesAndPrices()
        {
            SalePanel panel = PosTests.Open();
            try
            {
                // Two of 20002 at 3.50 and one of 10002 at 9.00 give 7.00 + 9.00 = 16.00 over 3
                // items, the figures checked after resuming.
                PosTests.Tap(panel, "20002", "2");
                PosTests.Tap(panel, "10002", "1");

                Click(panel, "posterOrder");

                Assert.Empty(panel.saleItems);
                Assert.Equal("0.00", Ui.Field<Label>(panel, "realPay").Text);
                // While an order is held, the storeSale caption carries the held count in
                // brackets. It returns to the plain caption once the hold is dropped.
                Assert.Equal("门店销售【1】", Ui.Field<SoundButton>(panel, "storeSale").Text);
                Assert.Equal(1, Held());

                Resume(panel);

                Assert.Equal(new[] { "20002", "10002" }, panel.saleItems.Select(i => i.productId));
                Assert.Equal(new[] { 3.50m, 9.00m }, panel.saleItems.Select(i => i.unitPrice));
                Assert.Equal(new[] { 7.00m, 9.00m }, panel.saleItems.Select(i => i.realPay));
                Assert.Equal("3", Ui.Field<Label>(panel, "totalCount").Text);
                Assert.Equal("16.00", Ui.Field<Label>(panel, "realPay").Text);

                // The hold stays until the resumed order is paid or cancelled.
                Click(panel, "soundButton12");

                // After soundButton12 the basket is empty and the PAUSE_ORDER row is gone.
                Assert.Empty(panel.saleItems);
                Assert.Equal(0, Held());
                Assert.Equal("门店销售", Ui.Field<SoundButton>(panel, "storeSale").Text);
            }
            finally
            {
                PosTests.Close(panel);
            }
        }

        [Fact]
        public void DeletingTheLinesOfAResumedOrderDropsItsHold()
        {
            SalePanel panel = PosTests.Open();
            try
            {
                PosTests.Tap(panel, "20002", "2");
                PosTests.Tap(panel, "10002", "1");
                Click(panel, "posterOrder");
                Resume(panel);

                // The first delete removes the 20002 line. The remaining 10002 line is renumbered
                // to index 1, and the hold stays while any line remains.
                Click(panel, "soundButton7");

                SaleItem item = Assert.Single(panel.saleItems);
                Assert.Equal("10002", item.productId);
                Assert.Equal("1", item.saleItemIndex);
                Assert.Equal("9.00", Ui.Field<Label>(panel, "realPay").Text);
                Assert.Equal(1, Held());

                Click(panel, "soundButton7");

                Assert.Empty(panel.saleItems);
                // Deleting the last line drops the hold, just as soundButton12 does.
                Assert.Equal(0, Held());
                Assert.Equal("门店销售", Ui.Field<SoundButton>(panel, "storeSale").Text);
            }
            finally
            {
                PosTests.Close(panel);
            }
        }
    }
}
