/*
 * Tests product entry on the sale screen: codes typed on the quick-entry keypad, codes and QR
 * label links scanned into the goodsId box, and cash typed on the quick-pay keypad. Results are
 * checked on the basket, the labels and the PAYMENT and QRCODE_INFO tables. Steps that can raise
 * modal windows start a 50 ms WinForms Timer first. Its Tick runs on the UI thread inside the
 * modal loop, where it finds the windows through Application.OpenForms, presses their buttons and
 * closes them.
 */
namespace Tests
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using PosCommons.Database;
    using PosCommons.Model.ProductModel;
    using PosCommons.UI;
    using Sale;
    using Xunit;

    /// <summary>Entering products by code on the sale screen: the quick-entry keypad (快速输入) and the scanner's
    /// code box, and the cash keypad of quick pay.</summary>
    [Collection("ui")]
    public class PosEntryTests
    {
        private static void Press(Control owner, string button)
        {
            Ui.Field<SimpleButton>(owner, button).PerformClick();
        }

        /// <summary>Scans a code into the code box and presses Enter, as the scanner does.</summary>
        internal static void Scan(SalePanel panel, string code)
        {
            // Writes the code into the box and calls the KeyDown handler directly with Enter, as a
            // scanner ends a code.
            TextBox box = Ui.Field<TextBox>(panel, "goodsId");
            box.Text = code;
            Ui.Call(panel, "goodsId_KeyDown", box, new KeyEventArgs(Keys.Enter));
        }

        [Fact]
        public void ProductCodeAndCashAreTypedOnTheKeypads()
        {
            SalePanel panel = PosTests.Open();
            try
            {
                Ui.Field<SoundButton>(panel, "quickTypeInBtn").PerformClick();
                // The keys 2, 0, 0, 0, 3, backspace, 2 leave 20002, because the backspace removes
                // the 3.
                foreach (string key in new[] { "numBtn2", "numBtn0", "numBtn0", "numBtn0", "numBtn3", "backspaceBtn", "numBtn2" })
                {
                    Press(panel, key);
                }
                Assert.Equal("20002", Ui.Field<TextBox>(panel, "goodsId").Text);
                PosTests.Counting(() => Press(panel, "okBtn"), "2");

                SaleItem item = Assert.Single(panel.saleItems);
                Assert.Equal("20002", item.productId);
                // 7.00 is two units at 3.50. The code box is emptied after entry, ready for the
                // next code.
                Assert.Equal(7.00m, item.realPay);
                Assert.Equal("", Ui.Field<TextBox>(panel, "goodsId").Text);

                // 清空 leaves "0.00" in the cash box: the keys type over it.
                DataBase db = new DataBase();
                // Lists the payment ids that already exist, so the one payment this sale adds can
                // be picked out afterwards.
                List<string> before = db.GetDataTable("SELECT PAYMENT_ID FROM PAYMENT", null).Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
                string typed = null;
                string change = null;
                bool paid = false;
                using (Timer timer = new Timer())
                {
                    timer.Interval = 50;
                    timer.Tick += delegate
                    {
                        FastPayChoose window = Application.OpenForms.OfType<FastPayChoose>().FirstOrDefault(f => f.Visible);
                        // Tick keeps firing every 50 ms while windows stay open, and the paid flag
                        // makes the keypad presses happen only once.
                        if (window != null && !paid)
                        {
                            paid = true;
                            Ui.Field<TabControl>(window, "tabControl1").SelectedIndex = 1;
                            foreach (string key in new[] { "simpleButton19", "simpleButton21", "simpleButton24", "simpleButton17", "simpleButton15" })
                            {
                                Press(window, key);
                            }
                            typed = Ui.Field<TextEdit>(window, "textEdit1").Text;
                            // With 20 typed against the 7.00 basket, the change label should read
                            // 13.00. It is read before simpleButton11 is pressed.
                            change = Ui.Field<Label>(window, "label15").Text;
                            Press(window, "simpleButton11");
                        }
                        // Setting DialogResult on each other visible modal window ends its modal
                        // loop and closes it.
                        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !(f is FastPayChoose)).ToList())
                        {
                            form.DialogResult = DialogResult.OK;
                        }
                    };
                    timer.Start();
                    // The timer runs before this click so that its ticks can answer the windows
                    // the click opens.
                    Ui.Field<SimpleButton>(panel, "FastPayment").PerformClick();
                }
                Assert.True(paid);
                Assert.Equal("20", typed);
                Assert.Equal("13.00", change);
                DataRow payment = Assert.Single(db.GetDataTable("SELECT * FROM PAYMENT", null).Rows.Cast<DataRow>().Where(r => !before.Contains(r["PAYMENT_ID"].ToString())));
                Assert.Equal(20.00m, (decimal)payment["MAX_AMOUNT"]);
                Assert.Equal(13.00m, (decimal)payment["CHANGE_AMOUNT"]);
                Assert.Empty(panel.saleItems);
            }
            finally
            {
                // ChangeDialog.dialog is static and can outlive the test, so it is disposed before
                // the panel closes.
                if (ChangeDialog.dialog != null)
                {
                    ChangeDialog.dialog.Dispose();
                }
                PosTests.Close(panel);
            }
        }

        [Fact]
        public void ScannedProductsGoIntoTheBasketOneAfterTheOther()
        {
            SalePanel panel = PosTests.Open();
            try
            {
                Panel overlay = Ui.Field<Panel>(panel, "panel5");
                PosTests.Counting(() => Scan(panel, "20002"), "1");

                Assert.False(overlay.Visible);
                // Focus goes back to the code box so the next scan lands there.
                Assert.True(Ui.Field<TextBox>(panel, "goodsId").Focused);
                // The barcode 6900000000059 is expected to add another 20002 line, as the
                // three-line check below shows.
                PosTests.Counting(() => Scan(panel, "6900000000059"), "2");
                PosTests.Tap(panel, "20002", "1");

                Assert.False(overlay.Visible);
                Assert.Equal(new[] { "20002", "20002", "20002" }, panel.saleItems.Select(i => i.productId));
                Assert.Equal("14.00", Ui.Field<Label>(panel, "realPay").Text);
            }
            finally
            {
                PosTests.Close(panel);
            }
        }

        /// <summary>QR price labels of 卤牛肉 (0.512 kg, 34.82), one with a serial code of 23 characters or fewer, scanned, confirmed in their window and paid: each label is sold.</summary>
        [Fact]
        public void ScannedQrLabelIsConfirmedSoldAndPaid()
        {
            SalePanel panel = PosTests.Open();
            try
            {
                // A millisecond timestamp keeps the label codes unique across runs, so the
                // QRCODE_INFO insert never reuses an earlier code.
                string time = System.DateTime.Now.ToString("yyyyMMddHHmmssfff");
                // The second label's serial code is no longer than 23 characters, though the scanned text is.
                foreach (string code in new[] { "QR" + time + "0000001", "S" + time })
                {
                    Dictionary<string, object> label = new Dictionary<string, object> { { "code", code } };
                    DataBase db = new DataBase();
                    // Stores the label for product 10001 at 0.512 kg and 34.82 with STATUS 1. The
                    // same dictionary later serves the STATUS query.
                    Assert.True(db.update(new List<string> { "INSERT INTO QRCODE_INFO (QRCODE_CODE, PRODUCT_ID, PRODUCT_WEIGHT, PRODUCT_TOTAL_PRICE, STATUS, IS_SYNC) VALUES (@code, N'10001', 0.512, 34.82, N'1', N'1')" }, new List<Dictionary<string, object>> { label }));
                    List<string> shown = new List<string>();
                    using (Timer timer = new Timer())
                    {
                        timer.Interval = 50;
                        timer.Tick += delegate
                        {
                            GetQrcodeInfoWin window = Application.OpenForms.OfType<GetQrcodeInfoWin>().FirstOrDefault(f => f.Visible);
                            // The confirm window is answered once. Any weighing window is recorded
                            // and closed, which then fails the single-entry check below.
                            if (window != null && shown.Count == 0)
                            {
                                shown.Add(window.label1.Text + " " + window.label2.Text);
                                window.confirmBtn.PerformClick();
                            }
                            foreach (GetWeightWin weighing in Application.OpenForms.OfType<GetWeightWin>().Where(f => f.Visible).ToList())
                            {
                                shown.Add("weighing");
                                weighing.Close();
                            }
                        };
                        timer.Start();
                        // The code follows the ? of a link. The first code is 2 + 17 + 7 = 26
                        // characters and the second is 1 + 17 = 18, so both sides of the
                        // 23-character mark are covered.
                        Scan(panel, "https://q.example/l?" + code);
                    }

                    Assert.Equal(new[] { "卤牛肉 0.512    34.82" }, shown);
                    SaleItem item = Assert.Single(panel.saleItems);
                    Assert.Equal(code, item.qrcodeCode);
                    Assert.Equal(34.82m, item.realPay);
                    Assert.Empty(PosPayTests.PayCash(panel, "34.82"));
                    // After cash payment, the label's STATUS must have moved from 1 to 2.
                    Assert.Equal("2", db.ExecuteScalar("SELECT STATUS FROM QRCODE_INFO WHERE QRCODE_CODE = @code", label));
                }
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
