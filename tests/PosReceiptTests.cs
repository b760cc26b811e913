/*
 * Exercises the pickup-number window and the reprint button of the sale screen. A 50 ms Windows
 * Forms timer answers their windows while the button's click runs. The pickup test types a range
 * on the window's keypad, makes a cash sale and checks the new order's SERIAL_NO. The reprint test
 * makes two cash sales, waits for receipt files in the print folder, reprints, and checks the file
 * count and the PRINT_NUM of every order. Both tests dispose any change window left from paying
 * before closing the panel.
 */
namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using PosCommons.Database;
    using PosCommons.UI;
    using Sale;
    using Xunit;

    /// <summary>The receipt jobs of the sale screen: the pickup-number range and reprinting the last receipt.</summary>
    [Collection("ui")]
    public class PosReceiptTests
    {
        [Fact]
        public void PickupRangeSavedInItsWindowGivesTheNextOrderTheFirstNumberOfIt()
        {
            SalePanel panel = PosTests.Open();
            try
            {
                bool confirmed = false;
                using (Timer timer = new Timer())
                {
                    timer.Interval = 50;
                    timer.Tick += delegate
                    {
                        PickupNumberWin window = Application.OpenForms.OfType<PickupNumberWin>().FirstOrDefault(f => f.Visible);
                        // confirmed keeps the window from being filled again on later ticks.
                        if (window != null && !confirmed)
                        {
                            confirmed = true;
                            // Typed on the keypad into the box last clicked; the boxes take three digits.
                            DigitalKeyboard_small_ keypad = Ui.Field<DigitalKeyboard_small_>(window, "digitalKeyboard_small_1");
                            // txtStart_Click makes the start box the keypad's target.
                            Ui.Call(window, "txtStart_Click", window, EventArgs.Empty);
                            // Trace: 清空, 3, 00 gives "300", backspace gives "30", then 1 gives
                            // "301".
                            foreach (SoundButton key in new[] { keypad.Empty, keypad.Num3, keypad.Num00, keypad.Backspace, keypad.Num1 })
                            {
                                key.PerformClick();
                            }
                            Ui.Call(window, "txtEnd_Click", window, EventArgs.Empty);
                            // 3 then three 9s; with the three-digit limit the end box holds 399.
                            foreach (SoundButton key in new[] { keypad.Empty, keypad.Num3, keypad.Num9, keypad.Num9, keypad.Num9 })
                            {
                                key.PerformClick();
                            }
                            keypad.Confirm.PerformClick();
                            // The window is closed after 确定 so that the click below returns.
                            window.Close();
                        }
                    };
                    timer.Start();
                    Ui.Field<SoundButton>(panel, "pickupNumber").PerformClick();
                }
                Assert.True(confirmed);
                Assert.Null(PosTests.Tip());
                PosTests.Tap(panel, "20002", "1");
                DataBase db = new DataBase();
                // Order ids before the sale are kept so the new order can be found as the one not
                // in this list.
                List<string> before = db.GetDataTable("SELECT ORDER_ID FROM ORDER_HEADER").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();

                Assert.Empty(PosPayTests.PayCash(panel, "3.50"));

                DataRow order = Assert.Single(db.GetDataTable("SELECT ORDER_ID, SERIAL_NO FROM ORDER_HEADER").Rows.Cast<DataRow>().Where(r => !before.Contains(r["ORDER_ID"].ToString())));
                // The serial is today's date as yyyyMMdd followed by the range's first number,
                // 301.
                Assert.Equal(DateTime.Now.ToString("yyyyMMdd") + "301", order["SERIAL_NO"]);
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

        [Fact]
        public void ReprintPrintsTheLastOrderAgainAndCountsThePrint()
        {
            SalePanel panel = PosTests.Open();
            try
            {
                // Two sales: the reprint must count only the last one.
                PosTests.Tap(panel, "10002", "1");
                Assert.Empty(PosPayTests.PayCash(panel, "9.00"));
                PosTests.Tap(panel, "20002", "1");
                Assert.Empty(PosPayTests.PayCash(panel, "3.50"));
                DataBase db = new DataBase();
                // The newest order by LAST_UPDATED_STAMP is the second sale.
                DataRow order = db.GetDataRow("SELECT TOP 1 ORDER_ID, PRINT_NUM FROM ORDER_HEADER ORDER BY LAST_UPDATED_STAMP DESC");
                Dictionary<string, object> orderId = new Dictionary<string, object> { { "orderId", order["ORDER_ID"] } };
                string print = PosPrintTemplate.Run.PrintFolder;
                // Counts receipt files in the print folder whose text contains this order's id.
                Func<int> receipts = () => Directory.GetFiles(print, "*-receipt.txt").Count(f => File.ReadAllText(f).Contains(order["ORDER_ID"].ToString()));
                // The receipt may appear after PayCash returns, so this waits up to 100 × 100 ms
                // for it.
                for (int i = 0; i < 100 && receipts() == 0; i++)
                {
                    System.Threading.Thread.Sleep(100);
                }
                Assert.Equal(1, receipts());

                List<string> dialogs = new List<string>();
                using (Timer timer = new Timer())
                {
                    timer.Interval = 50;
                    timer.Tick += delegate
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                        {
                            dialogs.Add(form.Text);
                            form.DialogResult = DialogResult.OK;
                        }
                    };
                    timer.Start();
                    // soundButton9 reprints; every modal window it opens is answered OK and
                    // counted.
                    Ui.Field<SoundButton>(panel, "soundButton9").PerformClick();
                }

                Assert.Single(dialogs);
                Assert.Null(PosTests.Tip());
                // Waits again, up to about 10 s, for the second receipt file of the same order.
                for (int i = 0; i < 100 && receipts() == 1; i++)
                {
                    System.Threading.Thread.Sleep(100);
                }
                Assert.Equal(2, receipts());
                // The reprinted order's PRINT_NUM went from 1 to 2.
                Assert.Equal("2", db.GetDataRow("SELECT PRINT_NUM FROM ORDER_HEADER WHERE ORDER_ID = @orderId", orderId)["PRINT_NUM"].ToString());
                // Every other order, the first sale included, still has PRINT_NUM 1.
                Assert.Equal(0, Convert.ToInt32(db.ExecuteScalar("SELECT COUNT(*) FROM ORDER_HEADER WHERE ORDER_ID <> @orderId AND PRINT_NUM <> '1'", orderId)));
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
    }
}
