/*
 * Tests drive the sale screen's quick-pay path from start to finish. Products go into the basket
 * through PosTests.Tap. PayCash then clicks FastPayment, and a WinForms timer acts on each modal
 * window that opens. Afterwards the tests read ORDER_HEADER, ORDER_ITEM and PAYMENT through
 * DataBase to check what was saved. The new order is found by recording the existing ORDER_IDs
 * before paying and taking the single row not in that list. Each test disposes the change dialog
 * and closes the panel in finally, so a failed test does not leave windows open for the next test
 * in the "ui" collection.
 */
namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using PosCommons.Database;
    using PosCommons.UI;
    using Sale;
    using Xunit;

    /// <summary>Quick pay (快捷支付) of the basket on the sale screen as Pos.exe opens it.</summary>
    [Collection("ui")]
    public class PosPayTests
    {
        /// <summary>
        /// Worked totals: two 可乐 at 3.50 come to 7.00, plus one 10002 at 9.00, giving 16.00. Paying
        /// 20.00 should leave 4.00 change, matching GRAND_TOTAL, MAX_AMOUNT and CHANGE_AMOUNT.
        /// </summary>
        [Fact]
        public void QuickPayWithCashSavesTheOrderShowsTheChangePrintsTheReceiptAndEmptiesTheBasket()
        {
            SalePanel panel = PosTests.Open();
            try
            {
                PosTests.Tap(panel, "20002", "2");
                PosTests.Tap(panel, "10002", "1");
                DataBase db = new DataBase();
                // Orders already in the shared database are recorded here, so that the row this
                // payment adds can be singled out afterwards.
                List<string> before = db.GetDataTable("SELECT ORDER_ID FROM ORDER_HEADER").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
                string print = PosPrintTemplate.Run.PrintFolder;
                // Receipts printed before this payment are counted; the count is 0 when the print
                // folder does not exist yet.
                int receipts = Directory.Exists(print) ? Directory.GetFiles(print, "*-receipt.txt").Length : 0;

                // Empty means no dialog other than the pay and promotion windows opened during the
                // payment.
                Assert.Empty(PayCash(panel, "20.00"));

                Assert.Null(PosTests.Tip());
                // Assert.Single fails if the payment saved no order or more than one.
                DataRow order = Assert.Single(db.GetDataTable("SELECT * FROM ORDER_HEADER").Rows.Cast<DataRow>().Where(r => !before.Contains(r["ORDER_ID"].ToString())));
                Dictionary<string, object> orderId = new Dictionary<string, object> { { "orderId", order["ORDER_ID"] } };
                Assert.Equal(16.00m, (decimal)order["GRAND_TOTAL"]);
                DataTable items = db.GetDataTable("SELECT PRODUCT_ID, QUANTITY FROM ORDER_ITEM WHERE ORDER_ID = @orderId ORDER BY ORDER_ITEM_SEQ_ID", orderId);
                // Quantities are parsed and formatted as whole numbers, so a stored 2.000 compares
                // as "2". The ORDER_ITEM_SEQ_ID ordering keeps the tap order.
                Assert.Equal(new[] { "20002:2", "10002:1" }, items.Rows.Cast<DataRow>().Select(r => r[0] + ":" + decimal.Parse(r[1].ToString()).ToString("0")));
                DataRow payment = Assert.Single(db.GetDataTable("SELECT * FROM PAYMENT WHERE ORDER_ID = @orderId", orderId).Rows.Cast<DataRow>());
                Assert.Equal("CASH", payment["PAYMENT_METHOD_TYPE_ID"]);
                Assert.Equal(20.00m, (decimal)payment["MAX_AMOUNT"]);
                Assert.Equal(4.00m, (decimal)payment["CHANGE_AMOUNT"]);
                Assert.Equal("找零:4.00", ChangeDialog.dialog.message.Text);
                // The receipt is printed on a pool thread.
                for (int i = 0; i < 100 && (!Directory.Exists(print) || Directory.GetFiles(print, "*-receipt.txt").Length == receipts); i++)
                {
                    // This polls up to 100 times at 100 ms, about 10 seconds, until a new receipt
                    // file appears.
                    System.Threading.Thread.Sleep(100);
                }
                // Exactly one more receipt is expected than was counted before the payment.
                Assert.Equal(receipts + 1, Directory.GetFiles(print, "*-receipt.txt").Length);
                // The basket must be emptied once the sale is complete.
                Assert.Empty(panel.saleItems);
            }
            finally
            {
                // The dialog exists only if the payment got far enough to show the change.
                if (ChangeDialog.dialog != null)
                {
                    ChangeDialog.dialog.Dispose();
                }
                // Close disposes the panel and then its parent main window.
                PosTests.Close(panel);
            }
        }

        /// <summary>卤鸡腿 for 15.00 or more, with no end date, gives a 可乐 (3.50): the gift is taken into the order's
        /// saving once.</summary>
        [Fact]
        public void OrderGiftIsCountedOnceInTheOrdersSaving()
        {
            SalePanel panel = PosTests.Open();
            try
            {
                // One parameter set is shared by all four inserts. FROM_DATE is a day ago, so the
                // promotion is already active.
                Dictionary<string, object> promo = new Dictionary<string, object> { { "id", "P-LJT-GIFT" }, { "productId", "10002" }, { "giftId", "20002" }, { "from", DateTime.Now.AddDays(-1) } };
                DataBase db = new DataBase();
                // update takes the statements and a parallel list of parameter sets, one per
                // statement, and its result must be true.
                Assert.True(db.update(
                    new List<string>
                    {
                        "INSERT INTO PRODUCT_PROMO (PRODUCT_PROMO_ID, PROMO_NAME, PROMO_TEXT, PROMO_TYPE, PRODUCT_PROMO_TEAM_TYPE, PROMO_SHARING, PARTY_PROMO_SHARE, OTHER_PROMO_SHARE, ORDER_PROMO_SHARE, PROMO_INTEGRAL, GIFT_NUMBER, FROM_DATE, THRU_DATE, UPDATED_STAMP) VALUES (@id, N'鸡腿满15送可乐', N'满15送可乐', N'S', N'03', N'Y', N'N', N'N', N'N', 1, 1, @from, NULL, @from)",
                        "INSERT INTO PRODUCT_PROMO_CONDITIONS (PRODUCT_PROMO_ID, START_VALUE, END_VALUE, PROMO_REBATE, PROMO_REDUCTION) VALUES (@id, 15, 1000, 1, 0)",
                        "INSERT INTO PRODUCT_PROMO_PRODUCT_DETAIL (PRODUCT_PROMO_ID, PRODUCT_ID) VALUES (@id, @productId)",
                        "INSERT INTO PRODUCT_PROMO_GIFT_DETAIL (PRODUCT_PROMO_ID, PRODUCT_ID) VALUES (@id, @giftId)"
                    },
                    new List<Dictionary<string, object>> { promo, promo, promo, promo }));
                List<string> before = db.GetDataTable("SELECT ORDER_ID FROM ORDER_HEADER", null).Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
                // Two at 9.00 come to 18.00, which lies within the condition's 15 to 1000 range.
                PosTests.Tap(panel, "10002", "2");

                Assert.Empty(PayCash(panel, "20.00"));

                DataRow order = Assert.Single(db.GetDataTable("SELECT * FROM ORDER_HEADER", null).Rows.Cast<DataRow>().Where(r => !before.Contains(r["ORDER_ID"].ToString())));
                // GRAND_TOTAL stays at 18.00, so the free 可乐 is not charged.
                Assert.Equal(18.00m, (decimal)order["GRAND_TOTAL"]);
                // SALE_AMOUNT is the gift's 3.50 exactly once; counting it twice would give 7.00.
                Assert.Equal(3.50m, (decimal)order["SALE_AMOUNT"]);
                DataTable items = db.GetDataTable("SELECT PRODUCT_ID FROM ORDER_ITEM WHERE ORDER_ID = @orderId ORDER BY ORDER_ITEM_SEQ_ID", new Dictionary<string, object> { { "orderId", order["ORDER_ID"] } });
                // The gift is saved as its own order item after the bought product.
                Assert.Equal(new[] { "10002", "20002" }, items.Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            }
            finally
            {
                if (ChangeDialog.dialog != null)
                {
                    ChangeDialog.dialog.Dispose();
                }
                PosTests.Close(panel);
            }
        }

        /// <summary>Taps 快捷支付, takes the order promotion when one is offered (享受促销), takes the cash tab, types the cash handed over and confirms it, as a cashier does;
        /// returns the captions of the other dialogs that opened (each answered OK). onCashTab runs on the cash tab before the cash is typed.</summary>
        internal static List<string> PayCash(SalePanel panel, string cash, Action<FastPayChoose> onCashTab = null)
        {
            // These flags live across timer ticks: paid marks the cash as entered, enjoyed marks
            // the promotion as taken, and waited counts ticks after paying.
            List<string> dialogs = new List<string>();
            bool paid = false;
            bool enjoyed = false;
            int waited = 0;
            // A WinForms Timer ticks on the UI thread. The modal loops opened by the click keep
            // pumping messages, so this handler runs while PerformClick has not yet returned.
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    // The list is copied first because answering a form can close it and change
                    // OpenForms during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        FastPayChoose window = form as FastPayChoose;
                        if (form is FastPayPromotionWin)
                        {
                            if (enjoyed)
                            {
                                continue;
                            }
                            // The flag keeps the promotion button from being clicked again on
                            // later ticks while the window is still closing.
                            enjoyed = true;
                            // Clicked after this tick: the button opens the pay window as a dialog of its own.
                            form.BeginInvoke(new System.Action(Ui.Field<SoundButton>(form, "enjoyBtn").PerformClick));
                        }
                        else if (window == null)
                        {
                            dialogs.Add(form.Text);
                            // Setting DialogResult closes the dialog; its caption is kept so the
                            // caller can assert that none appeared.
                            form.DialogResult = DialogResult.OK;
                        }
                        else if (paid)
                        {
                            // Still open a while after the confirm: the sale did not finish.
                            if (++waited == 200)
                            {
                                // After 200 ticks, about 10 seconds at 50 ms, the pay window is
                                // cancelled so the test ends instead of hanging, and the assertion
                                // below then fails.
                                window.DialogResult = DialogResult.Cancel;
                            }
                        }
                        else
                        {
                            paid = true;
                            // Tab index 1 is the cash tab.
                            Ui.Field<TabControl>(window, "tabControl1").SelectedIndex = 1;
                            if (onCashTab != null)
                            {
                                onCashTab(window);
                            }
                            Ui.Field<TextEdit>(window, "textEdit1").Text = cash;
                            // Only the first sighting of the pay window types the cash and
                            // confirms it.
                            Ui.Field<SimpleButton>(window, "simpleButton11").PerformClick();
                        }
                    }
                };
                timer.Start();
                // This call returns only after every modal window it opened has closed; the using
                // block then disposes the timer.
                Ui.Field<SimpleButton>(panel, "FastPayment").PerformClick();
            }
            // The test fails if the pay window never opened.
            Assert.True(paid);
            Assert.True(waited < 200);
            return dialogs;
        }
    }
}
