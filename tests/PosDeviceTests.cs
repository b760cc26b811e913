/*
 * Drives the sale panel with a scale and a seasoning dispenser reached over TCP at addresses read
 * from pos.ini. Scale sets what the scale reports, Weigh taps a product and confirms its weighing
 * window, and Messages collects message box texts; each runs its action while a 50 ms timer
 * answers the modal windows it opens. The dispenser test resets and reads the device's Modbus
 * registers directly and polls ZY_STORE_TASTE_TEMP until the background push marks a row. Each
 * test opens the panel with PosTests.Open and closes it in finally, while device registers and
 * database rows outlast the test.
 */
namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using HslCommunication.ModBus;
    using PosCommons.Database;
    using PosCommons.Model.ProductModel;
    using PosCommons.Moudule;
    using PosCommons.OperateIniFile;
    using PosCommons.UI;
    using Sale;
    using Xunit;
    using Timer = System.Windows.Forms.Timer;

    /// <summary>The scale and the seasoning dispenser of the sale screen as Pos.exe opens it, on the stand-ins that
    /// pos.ini names (tests/run.sh starts them).</summary>
    [Collection("ui")]
    public class PosDeviceTests
    {
        [Fact]
        public void TareThenAWeighedProductGoesIntoTheBasketAtItsNetWeightTimesItsPrice()
        {
            SalePanel panel = PosTests.Open();
            try
            {
                // The empty container on the plate, tared with 更多功能 → 去皮.
                Scale("W 0", "T", "W 0.100");
                Ui.Field<SoundButton>(panel, "soundButton8").PerformClick();
                Assert.Equal(new[] { "清皮成功" }, Messages(() => Ui.Field<SoundButton>(panel, "soundButton5").PerformClick()));
                // With 0.100 tared, 0.750 on the plate shows as 0.750 − 0.100 = 0.650, the weight
                // Weigh waits for.
                Scale("W 0.750");
                // 卤牛肉 has a feature to choose (辣度: 微辣), which the line keeps.
                Assert.True(new DataBase().update(new List<string>
                {
                    "INSERT INTO PRODUCT_FEATURE_CATEGORY (PRODUCT_FEATURE_CATEGORY_ID, DESCRIPTION) VALUES ('LD', N'辣度')",
                    "INSERT INTO PRODUCT_FEATURE (PRODUCT_FEATURE_ID, PRODUCT_FEATURE_CATEGORY_ID, DESCRIPTION) VALUES ('LD1', 'LD', N'微辣')",
                    "INSERT INTO PRODUCT_FEATURE_APPL (PRODUCT_ID, PRODUCT_FEATURE_ID) VALUES ('10001', 'LD1')"
                }, null));

                // No taste is chosen; the taste box is set to null.
                Weigh(panel, "10001", "0.650", null);

                SaleItem item = Assert.Single(panel.saleItems);
                Assert.Equal("卤牛肉", item.productName);
                Assert.Equal(0.650m, item.saleNum);
                Assert.Equal(68.00m, item.unitPrice);
                // 0.650 × 68.00 = 44.20, also shown as the panel's amount due.
                Assert.Equal(44.20m, item.realPay);
                Assert.Equal("44.20", Ui.Field<Label>(panel, "realPay").Text);
                // attrName1 keeps the feature id and attrName6 its description.
                Assert.Equal("LD1", item.attrName1);
                Assert.Equal("微辣", item.attrName6);
            }
            finally
            {
                // All rows of the three feature tables are deleted, not only the ones inserted, so
                // 10001 has no feature to choose afterwards.
                new DataBase().update(new List<string> { "DELETE FROM PRODUCT_FEATURE_APPL", "DELETE FROM PRODUCT_FEATURE", "DELETE FROM PRODUCT_FEATURE_CATEGORY" }, null);
                PosTests.Close(panel);
            }
        }

        [Fact]
        public void DuckNeckWeighedWithATasteIsPushedToTheDispenserAfterQuickPayAndShownInTheQueue()
        {
            SalePanel panel = PosTests.Open();
            try
            {
                // The dispenser as at power-on: no cup pushed yet (register 11, the cup last pushed, is 0).
                string ip = OperateIniFile.ReadIniData("System", "blankingIp", "", ".\\pos.ini");
                int port = int.Parse(OperateIniFile.ReadIniData("System", "blankingPort", "", ".\\pos.ini"));
                using (TcpClient client = new TcpClient(ip, port))
                {
                    // ModbusIpMaster writes unit 1's register 11 over a connection of its own,
                    // closed by the using right after.
                    Modbus.Device.ModbusIpMaster.CreateIp(client).WriteSingleRegister(1, 11, 0);
                }
                // 0.300 on the plate after the scale's own tare.
                Scale("W 0", "T", "W 0.300");
                Weigh(panel, "10003", "0.300", "微辣");
                SaleItem item = Assert.Single(panel.saleItems);
                Assert.Equal("微辣", item.attrName4);
                // pos.sql's formula for 微辣 (2) up to 500 g.
                Assert.Equal("21", item.formulaType);

                // PayCash must report nothing for the payment to count as finished.
                Assert.Empty(PosPayTests.PayCash(panel, "20.00"));

                // The push runs on a pool thread and marks the queued row 1 (dispensing) when sent.
                DataBase db = new DataBase();
                DataRow row = null;
                // Up to 100 polls 100 ms apart, about 10 s.
                for (int i = 0; i < 100 && row == null; i++)
                {
                    Thread.Sleep(100);
                    row = db.GetDataRow("SELECT PRODUCT_NAME, TASTE, FORMULA_TYPE, CORNET FROM ZY_STORE_TASTE_TEMP WHERE STATUS = '1'", null);
                }
                Assert.NotNull(row);
                Assert.Equal("鸭脖", row["PRODUCT_NAME"]);
                Assert.Equal("微辣", row["TASTE"]);
                ModbusTcpNet device = new ModbusTcpNet(ip, port);
                // Register 10 carries the formula type 21, register 11 the queued row's CORNET,
                // and coil 20 is set.
                Assert.Equal(21, device.ReadUInt16("10").Content);
                Assert.Equal(Convert.ToInt32(row["CORNET"]), device.ReadUInt16("11").Content);
                Assert.True(device.ReadCoil("20").Content);

                // The next sale: the cup pushed first is done (2) and the next cup is pushed, not the first again.
                // 11.97 in cash: the tab's rounding line (0.07) is paid; 抹分 takes its place, not counted again.
                Weigh(panel, "10003", "0.300", "重辣");
                string paidShown = null;
                // The callback runs in the payment window: button1_Click first, then the paid
                // amount it shows is read.
                Assert.Empty(PosPayTests.PayCash(panel, "20.00", window =>
                {
                    Ui.Call(window, "button1_Click", null, null);
                    paidShown = Ui.Field<Label>(window, "label_paid").Text;
                }));
                Assert.Equal("0.07", paidShown);
                DataRow next = null;
                // Waits, again for about 10 s at most, for a row in status 1 whose CORNET differs
                // from the first cup's.
                for (int i = 0; i < 100 && (next == null || next["CORNET"].Equals(row["CORNET"])); i++)
                {
                    Thread.Sleep(100);
                    next = db.GetDataRow("SELECT TASTE, CORNET FROM ZY_STORE_TASTE_TEMP WHERE STATUS = '1'", null);
                }
                Assert.Equal("重辣", next["TASTE"]);
                // The first cup's row is now status 2; its CORNET is passed as a parameter.
                Assert.Equal("2", db.ExecuteScalar("SELECT STATUS FROM ZY_STORE_TASTE_TEMP WHERE CORNET = @cornet", new Dictionary<string, object> { { "cornet", row["CORNET"] } }));
                Assert.Equal(Convert.ToInt32(next["CORNET"]), device.ReadUInt16("11").Content);
                // row now stands for the second cup, which the queue check below expects.
                row = next;

                // 更多功能 → 下料队列 lists it.
                List<string> queue = new List<string>();
                // The timer reads each row of the queue window's grid, leaving out the first cell,
                // then closes the window so the button clicks return.
                using (Timer timer = new Timer())
                {
                    timer.Interval = 50;
                    timer.Tick += delegate
                    {
                        foreach (sale.BlankingQueue window in Application.OpenForms.OfType<sale.BlankingQueue>().Where(f => f.Visible).ToList())
                        {
                            foreach (DataGridViewRow line in Ui.Field<DataGridView>(window, "dataGridView1").Rows)
                            {
                                queue.Add(string.Join(" ", line.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value)));
                            }
                            window.Close();
                        }
                    };
                    timer.Start();
                    Ui.Field<SoundButton>(panel, "soundButton8").PerformClick();
                    Ui.Field<SoundButton>(panel, "stopConn").PerformClick();
                }
                // One entry only: the second cup as name, taste, CORNET and status 1; the first,
                // at status 2, is not listed.
                Assert.Equal(new[] { "鸭脖 重辣 " + row["CORNET"] + " 1" }, queue);

                // Each push closed its connection to the dispenser.
                device.ConnectClose();
                Assert.DoesNotContain(System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections(),
                    c => c.RemoteEndPoint.Port == port && c.State == System.Net.NetworkInformation.TcpState.Established);
            }
            finally
            {
                // ChangeDialog holds a static dialog; it is disposed here before the panel closes.
                if (ChangeDialog.dialog != null)
                {
                    ChangeDialog.dialog.Dispose();
                }
                PosTests.Close(panel);
            }
        }

        /// <summary>Sends lines to the scale stand-in at pos.ini's [Config] PortName (goods put on its plate, its own tare
        /// key) and waits for each answer.</summary>
        private static void Scale(params string[] lines)
        {
            // PortName holds host:port.
            string[] address = OperateIniFile.ReadIniData("Config", "PortName", "", ".\\pos.ini").Split(':');
            using (TcpClient client = new TcpClient(address[0], int.Parse(address[1])))
            using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            {
                foreach (string line in lines)
                {
                    byte[] data = Encoding.ASCII.GetBytes(line + "\n");
                    client.GetStream().Write(data, 0, data.Length);
                    // Lines are read until one starts with the sent line's first letter and a
                    // space: "W 0.750" waits for a line beginning "W ", "T" for one beginning "T
                    // "; other lines are skipped.
                    while (!reader.ReadLine().StartsWith(line.Substring(0, 1) + " "))
                    {
                    }
                }
            }
        }

        /// <summary>Taps the product's button and, once the weighing window shows the weight stable (red), chooses the
        /// taste and confirms, as a cashier does; any other dialog that opens is answered and fails the test.</summary>
        private static void Weigh(SalePanel panel, string productId, string weight, string taste)
        {
            // The first button on the product panel with that product id; First throws when none
            // matches.
            ProductBtn button = Ui.Field<ProBtnPan>(panel, "proBtnPan1").btnList.First(b => b.proId == productId);
            List<string> dialogs = new List<string>();
            bool confirmed = false;
            int waited = 0;
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    // The modal, visible forms are copied with ToList, since closing one changes
                    // Application.OpenForms during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        GetWeightWin window = form as GetWeightWin;
                        // A feature choice window is confirmed with what it offers.
                        if (form is TasteChooseWin)
                        {
                            Ui.Call(form, "confirmBtn_Click", null, null);
                        }
                        else if (window == null)
                        {
                            // Any other dialog is recorded and closed with OK; the record fails
                            // the test below.
                            dialogs.Add(form.Text);
                            form.DialogResult = DialogResult.OK;
                        }
                        else if (!confirmed && window.label4.Text == weight && window.stableStatus.bColor == Color.Red)
                        {
                            confirmed = true;
                            window.tasteControl.comboBox1.SelectedItem = taste;
                            // Clicked after this tick: a feature choice opens a dialog of its own.
                            window.BeginInvoke(new Action(window.confirmBtn.PerformClick));
                        }
                        else if (++waited == 200)
                        {
                            window.Close();
                        }
                    }
                };
                timer.Start();
                button.PerformClick();
            }
            Assert.True(confirmed);
            Assert.Empty(dialogs);
            // PosTests.Tip must return null once the weighing is done.
            Assert.Null(PosTests.Tip());
        }

        /// <summary>Runs action and answers each message box that it opens; returns their messages.</summary>
        private static List<string> Messages(Action action)
        {
            List<string> messages = new List<string>();
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    // Only dialogs still at DialogResult None are read, so one already answered
                    // but not yet closed is not counted again on the next tick.
                    foreach (NewMessageDialog dialog in Application.OpenForms.OfType<NewMessageDialog>().Where(f => f.Modal && f.Visible && f.DialogResult == DialogResult.None).ToList())
                    {
                        messages.Add(Ui.Field<Label>(dialog, "labelMessage").Text);
                        dialog.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                action();
            }
            return messages;
        }
    }
}
