/*
 * Checks that line promotions written into the local PRODUCT_PROMO tables are applied when a
 * product is tapped on the sale screen. Each test inserts one promotion with DataBase.update,
 * giving one parameter dictionary per statement. It then taps the product through PosTests.Tap and
 * reads the sale line and the total labels.
 */
namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using PosCommons.Database;
    using PosCommons.Model.ProductModel;
    using Sale;
    using Xunit;

    /// <summary>Line promotions (单品促销) of the store, as PromoWorker reads them from the local database.</summary>
    [Collection("ui")]
    public class PosPromotionTests
    {
        /// <summary>花生米 (12.00) at 八折 (rebate 0.8) for 1 to 99 pieces, for everyone, from yesterday to tomorrow.</summary>
        [Fact]
        public void TappedProductOnPromotionTakesItsDiscountIntoTheLineAndTheTotals()
        {
            SalePanel panel = PosTests.Open();
            try
            {
                // Dates are set around now so the promotion is current on any day the test runs.
                Dictionary<string, object> promo = new Dictionary<string, object> { { "id", "P-HSM-80" }, { "productId", "30001" }, { "from", DateTime.Now.AddDays(-1) }, { "thru", DateTime.Now.AddDays(1) } };
                // update takes the statements with a parallel list of parameter sets; the same
                // dictionary serves all three statements, and the assert expects true.
                Assert.True(new DataBase().update(
                    new List<string>
                    {
                        "INSERT INTO PRODUCT_PROMO (PRODUCT_PROMO_ID, PROMO_NAME, PROMO_TEXT, PROMO_TYPE, PRODUCT_PROMO_TEAM_TYPE, PROMO_SHARING, PARTY_PROMO_SHARE, OTHER_PROMO_SHARE, PROMO_INTEGRAL, FROM_DATE, THRU_DATE, UPDATED_STAMP) VALUES (@id, N'花生米八折', N'八折', N'S', N'01', N'Y', N'N', N'N', 1, @from, @thru, @from)",
                        "INSERT INTO PRODUCT_PROMO_CONDITIONS (PRODUCT_PROMO_ID, START_VALUE, END_VALUE, PROMO_REBATE, PROMO_REDUCTION) VALUES (@id, 1, 100, 0.8, 0)",
                        "INSERT INTO PRODUCT_PROMO_PRODUCT_DETAIL (PRODUCT_PROMO_ID, PRODUCT_ID) VALUES (@id, @productId)"
                    },
                    new List<Dictionary<string, object>> { promo, promo, promo }));

                // Two pieces fall inside the condition's 1 to 100 range.
                PosTests.Tap(panel, "30001", "2");

                SaleItem item = Assert.Single(panel.saleItems);
                Assert.Equal("MR", item.saleType);
                Assert.Equal("八折", item.promoPlan);
                Assert.Equal("P-HSM-80", item.promoPlanId);
                // Worked: 2 × 12.00 = 24.00 due; 24.00 × (1 − 0.8) = 4.80 off, asserted both as
                // saleAmount and discountAmount; 24.00 − 4.80 = 19.20 to pay.
                Assert.Equal(24.00m, item.shouldPay);
                Assert.Equal(4.80m, item.saleAmount);
                Assert.Equal(4.80m, item.discountAmount);
                Assert.Equal(19.20m, item.realPay);
                Assert.Equal("24.00", Ui.Field<Label>(panel, "shouldPay").Text);
                Assert.Equal("总优惠：4.80", Ui.Field<Label>(panel, "discountPay").Text);
                Assert.Equal("19.20", Ui.Field<Label>(panel, "realPay").Text);
            }
            finally
            {
                PosTests.Close(panel);
            }
        }

        /// <summary>矿泉水 (2.00) at 半价 from yesterday with no end date (THRU_DATE empty): it runs on, and the basket is paid.</summary>
        [Fact]
        public void PromotionWithoutEndDateRunsOnAndTheBasketIsPaid()
        {
            SalePanel panel = PosTests.Open();
            try
            {
                // The dictionary has no "thru" key because THRU_DATE is written as a NULL literal.
                Dictionary<string, object> promo = new Dictionary<string, object> { { "id", "P-KQS-50" }, { "productId", "20001" }, { "from", DateTime.Now.AddDays(-1) } };
                Assert.True(new DataBase().update(
                    new List<string>
                    {
                        "INSERT INTO PRODUCT_PROMO (PRODUCT_PROMO_ID, PROMO_NAME, PROMO_TEXT, PROMO_TYPE, PRODUCT_PROMO_TEAM_TYPE, PROMO_SHARING, PARTY_PROMO_SHARE, OTHER_PROMO_SHARE, PROMO_INTEGRAL, FROM_DATE, THRU_DATE, UPDATED_STAMP) VALUES (@id, N'矿泉水半价', N'半价', N'S', N'01', N'Y', N'N', N'N', 1, @from, NULL, @from)",
                        "INSERT INTO PRODUCT_PROMO_CONDITIONS (PRODUCT_PROMO_ID, START_VALUE, END_VALUE, PROMO_REBATE, PROMO_REDUCTION) VALUES (@id, 1, 100, 0.5, 0)",
                        "INSERT INTO PRODUCT_PROMO_PRODUCT_DETAIL (PRODUCT_PROMO_ID, PRODUCT_ID) VALUES (@id, @productId)"
                    },
                    new List<Dictionary<string, object>> { promo, promo, promo }));

                // Three pieces at 2.00 with rebate 0.5: 3 × 2.00 × 0.5 = 3.00.
                PosTests.Tap(panel, "20001", "3");

                SaleItem item = Assert.Single(panel.saleItems);
                Assert.Equal("P-KQS-50", item.promoPlanId);
                Assert.Equal(3.00m, item.realPay);
                Assert.Equal("3.00", Ui.Field<Label>(panel, "realPay").Text);
                // 5.00 in cash against 3.00 leaves change; no unexpected dialog arises, and the
                // emptied basket shows the sale was closed.
                Assert.Empty(PosPayTests.PayCash(panel, "5.00"));
                Assert.Empty(panel.saleItems);
            }
            finally
            {
                // Paying over the total can leave the change window in the static
                // ChangeDialog.dialog; it is disposed before the panel closes.
                if (ChangeDialog.dialog != null)
                {
                    ChangeDialog.dialog.Dispose();
                }
                PosTests.Close(panel);
            }
        }
    }
}
