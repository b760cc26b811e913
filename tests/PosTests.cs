namespace Tests
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using PosCommons.Model.ProductModel;
    using PosCommons.Moudule;
    using PosCommons.UI;
    using Sale;
    using Xunit;

    /// <summary>The sale screen as Pos.exe opens it, on a database of its own loaded with pos.sql.</summary>
    [Collection("ui")]
    public class PosTests
    {
        private static string database;

        /// <summary>Writes pos.ini beside the tests (PosCommons reads it there, the sale module as .\pos.ini), pointing
        /// at a database loaded with pos.sql, then opens the sale screen in a main window as Pos.exe does.</summary>
        internal static SalePanel Open()
        {
            if (database == null)
            {
                database = Db.Fresh("pos");
                Db.Load(database, "002_GARROLIO/src/Sale/Database/pos.sql");
                string ini = File.ReadAllText(Path.Combine(Db.Root, "002_GARROLIO/src/Pos/pos.ini"));
                File.WriteAllText(Path.Combine(Application.StartupPath, "pos.ini"), ini.Replace("Database=pos", "Database=" + database));
            }
            Directory.SetCurrentDirectory(Application.StartupPath);
            BaseMainForm main = new BaseMainForm();
            new Run().showSale(main);
            main.Show();
            Application.DoEvents();
            return SalePanel.getInstance();
        }

        internal static void Close(SalePanel panel)
        {
            Form main = panel.ParentForm;
            panel.Dispose();
            main.Dispose();
        }

        /// <summary>Taps the product's button and confirms the count window with the quantity, as a cashier does; any other
        /// dialog that opens is answered and fails the test.</summary>
        internal static void Tap(SalePanel panel, string productId, string quantity)
        {
            ProductBtn button = Ui.Field<ProBtnPan>(panel, "proBtnPan1").btnList.First(b => b.proId == productId);
            Counting(button.PerformClick, quantity);
        }

        /// <summary>Runs action, which opens the count window, and confirms it with the quantity; any other dialog that
        /// opens is answered and fails the test.</summary>
        internal static void Counting(System.Action action, string quantity)
        {
            List<string> dialogs = new List<string>();
            bool confirmed = false;
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        SaleNumWin window = form as SaleNumWin;
                        if (window == null)
                        {
                            dialogs.Add(form.Text);
                            form.DialogResult = DialogResult.OK;
                        }
                        else if (!confirmed)
                        {
                            confirmed = true;
                            window.NumText.Text = quantity;
                            window.Ensure.PerformClick();
                        }
                    }
                };
                timer.Start();
                action();
            }
            Assert.True(confirmed);
            Assert.Empty(dialogs);
            Assert.Null(Tip());
        }

        /// <summary>The text of the self-closing tip that the screen shows when a job fails, or null.</summary>
        internal static string Tip()
        {
            return TipsDialog.dialog != null && !TipsDialog.dialog.IsDisposed && TipsDialog.dialog.Visible ? Ui.Field<Label>(TipsDialog.dialog, "labelMessage").Text : null;
        }

        [Fact]
        public void ProductTappedGoesIntoTheBasketWithItsPriceAndTheTotals()
        {
            SalePanel panel = Open();
            try
            {
                Assert.Null(Tip());
                string[] categories = new[] { "categoryBtn1", "categoryBtn2", "categoryBtn3", "categoryBtn4" }.Select(n => Ui.Field<SoundButton>(panel, n).Text).ToArray();
                Assert.Equal(new[] { "热销", "卤味", "饮料", "零食" }, categories);
                Assert.Equal(new[] { "10001", "10002", "10003", "20001", "20002", "30001" }, Ui.Field<ProBtnPan>(panel, "proBtnPan1").btnList.Where(b => !string.IsNullOrEmpty(b.proId)).Select(b => b.proId));

                Tap(panel, "20002", "1");

                SaleItem item = Assert.Single(panel.saleItems);
                Assert.Equal("20002", item.productId);
                Assert.Equal("可乐", item.productName);
                Assert.Equal(3.50m, item.unitPrice);
                Assert.Equal(1m, item.saleNum);
                Assert.Equal(3.50m, item.realPay);
                Assert.Equal("1", Ui.Field<Label>(panel, "totalCount").Text);
                Assert.Equal("3.50", Ui.Field<Label>(panel, "shouldPay").Text);
                Assert.Equal("3.50", Ui.Field<Label>(panel, "realPay").Text);
            }
            finally
            {
                Close(panel);
            }
        }

        [Fact]
        public void TwoProductsAddUpAndATappedProductTakesItsNewPrice()
        {
            SalePanel panel = Open();
            try
            {
                Tap(panel, "20002", "2");
                Tap(panel, "10002", "1");

                Assert.Equal(new[] { "20002", "10002" }, panel.saleItems.Select(i => i.productId));
                Assert.Equal(9.00m, panel.saleItems[1].unitPrice);
                Assert.Equal(new[] { 7.00m, 9.00m }, panel.saleItems.Select(i => i.realPay));
                Assert.Equal("3", Ui.Field<Label>(panel, "totalCount").Text);
                Assert.Equal("16.00", Ui.Field<Label>(panel, "realPay").Text);
            }
            finally
            {
                Close(panel);
            }
        }
    }
}
