/*
 * Drives the sale screen's member lookup, phone verification, device reads and top-up end to end.
 * It taps buttons and answers the modal windows they open. Driving is the core: while a tap sits
 * in modal loops, a 50 ms Windows Forms timer polls Application.OpenForms. It hands each new modal
 * window once to the step registered for its type, and answers any other with OK while keeping its
 * caption. Member, Lookup, Shown and Code build on Driving and Press. OnTheDevice turns
 * qtEquipment to Y, opens the screen, sets the pos.ini page through Device, and restores the flag
 * in its finally block.
 */
namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using PosCommons.Moudule;
    using PosCommons.UI;
    using Sale;
    using sale;
    using sale.BLL;
    using Xunit;

    /// <summary>Members (会员) and their top-up (会员储值) on the sale screen as Pos.exe opens it, against the member
    /// service stand-in that tests/run.sh starts (stubs/MemberService, the URLs of pos.sql).</summary>
    [Collection("ui")]
    public class PosMemberTests
    {
        [Fact]
        public void MemberFoundByPhoneIsShownWithCouponsAndAttachedToTheSale()
        {
            SalePanel panel = PosTests.Open();
            try
            {
                List<string> coupons = null;
                // The coupon callback reads the grid's DataSource as a List<CouponInfo> and
                // formats each coupon as title, reduceCost with at most two decimals, a slash and
                // useThreshold, so a cost of 8 with threshold 40 gives "8/40".
                string[] shown = Member(panel, "phoneNum", "13900000002", coupon => coupons = ((List<CouponInfo>)Ui.Field<GridControl>(coupon, "gridControl1").DataSource).Select(c => c.title + " " + c.reduceCost.ToString("0.##") + "/" + c.useThreshold).ToList());

                // The phone comes back masked, keeping the first three and last three digits; the
                // level text was trimmed by Shown.
                Assert.Equal(new[] { "139*****002", "金卡会员", "58.50", "1200" }, shown);
                Assert.Equal(new[] { "满40减8 8/40" }, coupons);
                // After 确定 the panel carries the member: the phone as partyId, the 18-digit code
                // as customerId, and the level.
                Assert.Equal("13900000002", panel.partyId);
                Assert.Equal("100000000000000002", panel.customerId);
                Assert.Equal("3", panel.memberLevel);
                Assert.Null(PosTests.Tip());
            }
            finally
            {
                PosTests.Close(panel);
            }
        }

        [Fact]
        public void MemberFoundByPhysicalCardIsShownAndAttachedToTheSale()
        {
            SalePanel panel = PosTests.Open();
            try
            {
                string name = null;
                // Same 会员 button as in Member, but the simpleButton1 tab leads to PartyInfoWin
                // rather than PartyInfoWinNew, so the steps are given here.
                List<string> others = Driving(() => Press(Ui.Field<SoundButton>(panel, "soundButton13")), new Dictionary<Type, Action<Form>>
                {
                    { typeof(PartyWindowNew), window => Lookup((PartyWindowNew)window, "simpleButton1", "8800000000001") },
                    { typeof(PartyInfoWin), window => { name = ((PartyInfoWin)window).partyName.Text; Press(Ui.Field<SoundButton>(window, "confirmBtn")); } }
                });

                Assert.Empty(others);
                Assert.Equal("张小明", name);
                // On this path partyId holds the member code rather than a phone number.
                Assert.Equal("100000000000000001", panel.partyId);
            }
            finally
            {
                PosTests.Close(panel);
            }
        }

        [Fact]
        public void MemberFoundByPhoneIsVerifiedWithTheCodeSentToThePhone()
        {
            SalePanel panel = PosTests.Open();
            try
            {
                string sent = null;
                List<string> messages = new List<string>();
                List<string> others = Driving(() => Press(Ui.Field<SoundButton>(panel, "soundButton13")), new Dictionary<Type, Action<Form>>
                {
                    { typeof(PartyWindowNew), window => Lookup((PartyWindowNew)window, "phoneNum", "13800000001") },
                    { typeof(PartyInfoWinNew), window => Press(((PartyInfoWinNew)window).button1) },
                    {
                        typeof(RandCode), window =>
                        {
                            // The last line of sms.log beside the tests is taken as the message
                            // just sent to the member's phone.
                            sent = File.ReadAllLines(Path.Combine(Application.StartupPath, "sms.log")).Last();
                            // A wrong code goes in first so that exactly one error dialog is
                            // expected; Code clears the keypad before the real code follows.
                            Code(window, "0000");
                            // The real code is the four digits that follow 验证码为 in the logged
                            // message.
                            Code(window, Regex.Match(sent, "验证码为([0-9]{4})").Groups[1].Value);
                        }
                    },
                    { typeof(NewMessageDialog), dialog => { messages.Add(Ui.Field<Label>(dialog, "labelMessage").Text); dialog.DialogResult = DialogResult.OK; } }
                });

                Assert.Empty(others);
                Assert.Contains(" 13800000001 ", sent);
                // Only the wrong code produced a message dialog; the right one closed verification
                // silently.
                Assert.Equal(new[] { "验证码不正确，请重新输入！" }, messages);
                Assert.Equal("Y", panel.isHy);
                Assert.Equal("13800000001", panel.partyId);
            }
            finally
            {
                PosTests.Close(panel);
            }
        }

        [Fact]
        public void MemberReadByTheFaceOrNfcDeviceIsShownAndAttachedToTheSale()
        {
            OnTheDevice("dragonfly/opencard", panel =>
            {
                // The customer's face: pos.ini's user id, that of 13800000001.
                Device("cardCode=");
                // A null tab makes the lookup window's step do nothing, so the member comes from
                // the device.
                Assert.Equal("138*****001", Member(panel, null, null, null)[0]);
                Assert.Equal("13800000001", panel.partyId);
                // A member card on the NFC head: its member code.
                Device("page=nfc/opencard", "cardCode=100000000000000002");
                Assert.Equal("139*****002", Member(panel, null, null, null)[0]);
                Assert.Equal("13900000002", panel.partyId);
            });
        }

        [Fact]
        public void PayCodeReadByTheDeviceGoesThroughThePayCodePath()
        {
            OnTheDevice("dragonfly/pay", panel =>
            {
                PosTests.Tap(panel, "20002", "1");
                string code = null;
                string message = null;
                // Answers the windows by hand rather than through Driving, because FastPayChoose
                // must stay open until the message has been read.
                using (Timer timer = new Timer())
                {
                    timer.Interval = 50;
                    timer.Tick += delegate
                    {
                        FastPayChoose window = Application.OpenForms.OfType<FastPayChoose>().FirstOrDefault(f => f.Visible);
                        // Only a dialog whose DialogResult is still None is read, so one already
                        // cancelled but still visible is not read twice.
                        NewMessageDialog dialog = Application.OpenForms.OfType<NewMessageDialog>().FirstOrDefault(f => f.Visible && f.DialogResult == DialogResult.None);
                        if (dialog != null)
                        {
                            // The pay code the device typed is read from FastPayChoose at the
                            // moment its error dialog shows.
                            code = Ui.Field<TextBox>(window, "textBox_MemberPayCode").Text;
                            message = Ui.Field<Label>(dialog, "labelMessage").Text;
                            dialog.DialogResult = DialogResult.Cancel;
                        }
                        else if (window != null && message != null)
                        {
                            // Once the message is captured and its dialog is gone, 返回 closes the
                            // pay window so that the Press below can return.
                            Press(Ui.Field<SimpleButton>(window, "simpleButton_return"));
                        }
                    };
                    timer.Start();
                    Press(Ui.Field<SimpleButton>(panel, "FastPayment"));
                }

                Assert.Equal("281234567890123456", code);
                Assert.Equal("移动支付未接入，未收款！", message);
                // The one line stays in the basket because nothing was collected.
                Assert.Single(panel.saleItems);
            });
        }

        [Fact]
        public void TopUpOnTheFaceDeviceRaisesTheMembersBalanceAndShowsTheMember()
        {
            OnTheDevice("dragonfly/rechargeCard", panel =>
            {
                // The balance is read first by card-code lookup so the top-up can be checked as a
                // difference.
                decimal before = decimal.Parse(Member(panel, "cardId", "100000000000000001", null)[2]);
                string[] shown = null;
                string waiting = null;
                // memberStorage shows merberStorageWin while waiting. The lookup window gets an
                // empty step because the device supplies the member; the member window then shows
                // the result.
                List<string> others = Driving(() => Press(Ui.Field<SoundButton>(panel, "memberStorage")), new Dictionary<Type, Action<Form>>
                {
                    { typeof(merberStorageWin), window => waiting = Ui.Field<Label>(window, "label1").Text },
                    { typeof(PartyWindowNew), window => { } },
                    { typeof(PartyInfoWinNew), window => shown = Shown((PartyInfoWinNew)window) }
            });

            Assert.Empty(others);
            Assert.Equal("用户正在储值中，请稍等...", waiting);
            // Top-up 9001 of the members file: 100 and 10 given.
            Assert.Equal(new[] { "138*****001", "银卡会员", (before + 110).ToString("F2"), "350" }, shown);
            Assert.Equal("13800000001", panel.partyId);
            Assert.Equal("100000000000000001", panel.customerId);
            });
        }

        /// <summary>Taps 会员 and looks the code up on the tab as a cashier does (or, with no tab, waits for the device); in the member window
        /// that opens, taps 优惠券 when coupons is given (and hands it the coupon window), then 确定. Returns what the
        /// member window showed: phone, level, balance, points.</summary>
        private static string[] Member(SalePanel panel, string tab, string code, Action<Form> coupons)
        {
            string[] shown = null;
            List<string> others = Driving(() => Press(Ui.Field<SoundButton>(panel, "soundButton13")), new Dictionary<Type, Action<Form>>
            {
                { typeof(PartyWindowNew), window => { if (tab != null) { Lookup((PartyWindowNew)window, tab, code); } } },
                {
                    typeof(PartyInfoWinNew), window =>
                    {
                        shown = Shown((PartyInfoWinNew)window);
                        if (coupons != null)
                        {
                            Press(Ui.Field<SoundButton>(window, "couponBtn"));
                        }
                    }
                },
                { typeof(PartyCoupon), window => { coupons(window); Press(((PartyCoupon)window).simpleButton1); } }
            });
            // Any window without a step here was answered OK and fails the test.
            Assert.Empty(others);
            return shown;
        }

        /// <summary>Opens the sale screen with the face / NFC device on (qtEquipment Y) and the page in use, and runs job
        /// on it.</summary>
        private static void OnTheDevice(string page, Action<SalePanel> job)
        {
            // UserModel.isPrintParameter is shared static state, so the old qtEquipment is kept
            // and restored in finally even when job throws.
            PrintParameter print = UserModel.isPrintParameter;
            string equipment = print.qtEquipment;
            print.qtEquipment = "Y";
            SalePanel panel = PosTests.Open();
            try
            {
                // The page is written after the screen is open and before job runs.
                Device("page=" + page);
                job(panel);
            }
            finally
            {
                print.qtEquipment = equipment;
                PosTests.Close(panel);
            }
        }

        /// <summary>Sets keys of the tests' pos.ini that the face / NFC device stand-in reads when a page starts.</summary>
        private static void Device(params string[] settings)
        {
            string ini = Path.Combine(Application.StartupPath, "pos.ini");
            string text = File.ReadAllText(ini);
            foreach (string setting in settings)
            {
                // (?m) lets ^ and $ match at each line's edges, so only the line that starts with
                // the key and "=" is replaced. For example "cardCode=" turns "cardCode=123" into
                // "cardCode=". A key with no such line is not added.
                text = Regex.Replace(text, "(?m)^" + setting.Split('=')[0] + "=.*$", setting);
            }
            File.WriteAllText(ini, text);
        }

        /// <summary>Types the code on the verification window's keypad (after 清空) and taps 确定.</summary>
        private static void Code(Form window, string code)
        {
            // 清空 comes first so a second call does not append to the digits of the first.
            DigitalKeyboard_small_ keypad = Ui.Field<DigitalKeyboard_small_>(window, "digitalKeyboard_small_1");
            Press(keypad.Empty);
            foreach (char digit in code)
            {
                // Each key is found by the field name Num plus the digit, so code may hold only 0
                // to 9.
                Press(Ui.Field<SoundButton>(keypad, "Num" + digit));
            }
            Press(keypad.Confirm);
        }

        /// <summary>In the lookup window, takes the tab, types the code on its keypad and taps 确定.</summary>
        private static void Lookup(PartyWindowNew lookup, string tab, string code)
        {
            // The tab is found by its field name; pressing it chooses what the typed code is
            // looked up as. Unlike Code, the keypad is not cleared first.
            Press(Ui.Field<Control>(lookup, tab));
            DigitalKeyboard_small_ keypad = Ui.Field<DigitalKeyboard_small_>(lookup, "digitalKeyboard_small_1");
            foreach (char digit in code)
            {
                Press(Ui.Field<SoundButton>(keypad, "Num" + digit));
            }
            Press(keypad.Confirm);
        }

        /// <summary>Reads the member window and taps its 确定.</summary>
        private static string[] Shown(PartyInfoWinNew window)
        {
            // The labels are read before confirmBtn is pressed.
            string[] shown = new[] { window.lblphone.Text, window.lbllevel.Text.Trim(), window.lblmemberLeftMoney.Text, window.lblpoints.Text };
            Press(Ui.Field<SoundButton>(window, "confirmBtn"));
            return shown;
        }

        /// <summary>Runs tap; each modal window that opens gets the step of its type once, after the tick (so that
        /// the windows the step opens get their turn); any other window is answered OK. Returns their captions.</summary>
        private static List<string> Driving(Action tap, Dictionary<Type, Action<Form>> steps)
        {
            List<string> others = new List<string>();
            // seen.Add returns false for a form already handled, so a window that stays open
            // across ticks gets its step only once.
            HashSet<Form> seen = new HashSet<Form>();
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && seen.Add(f)).ToList())
                    {
                        Action<Form> step;
                        if (steps.TryGetValue(form.GetType(), out step))
                        {
                            // BeginInvoke queues the step instead of running it inside the tick,
                            // so the tick returns and the timer keeps firing while windows the
                            // step opens run their own modal loops.
                            form.BeginInvoke(step, form);
                        }
                        else
                        {
                            others.Add(form.Text);
                            // Setting DialogResult on a modal form ends its ShowDialog.
                            form.DialogResult = DialogResult.OK;
                        }
                    }
                };
                timer.Start();
                // tap blocks in the windows' modal loops; the timer's ticks run inside those loops
                // on the UI thread. The timer is disposed once tap returns.
                tap();
            }
            return others;
        }

        /// <summary>A tap on a button, also on one that takes no focus (whose PerformClick Mono ignores).</summary>
        private static void Press(Control button)
        {
            // OnClick is Control's protected click raiser, reached through Ui.Call.
            Ui.Call(button, "OnClick", EventArgs.Empty);
        }
    }
}
