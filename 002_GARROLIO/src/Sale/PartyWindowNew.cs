/*
 * Looks up a loyalty member for the sale screen and writes the member's id, level, balance, points
 * and device tokens into the owning SalePanel. The input can be a phone number, a member code
 * (typed, keyed on the keypad, or pushed by the ABCP device callbacks), or a physical card read
 * through the USB RF reader. The current mode lives only in label2's text and the three buttons'
 * colours, and later steps test both. Confirm_Click validates the input and sends phone and code
 * lookups to getQMInfo or getCrmInfo, whose parsers fill a PartyInfoWinNew; physical cards go to
 * Confirm_Click1, which fills and shows a PartyInfoWin itself. Fields such as result, isHyStr,
 * nostr, resultCoupon and dialog carry state between these calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NLog;
using sale.BLL;
using System.Drawing;
using System.Timers;
using PosCommons.UI;
using PosCommons.LocalSystem;
using PosCommons.CommonMethod;
using PosCommons.Database;
using PosCommons.Model.Party;
using PosCommons;
using Newtonsoft.Json.Linq;
using HslCommunication;
using PosCommons.Card;
using PosCommons.Gd;
using PosCommons.Model;
using PosCommons.Moudule;
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Web;
using PosCommons.NetWork;
using PosCommons.Model.ZK;
using pos;

namespace Sale
{
    public partial class PartyWindowNew : BaseForm
    {
        /// <summary>
        /// Application id passed as the first argument of both AbcpStartService calls, in ABCPStart
        /// and ABCPNFCStart; being static, every instance of the window shares it.
        /// </summary>
        private static String appId = "<ALIPAY_APP_ID>";

        /// <summary>
        /// NLog logger for this class; the lookup methods log request bodies, raw responses and
        /// exception messages through it, including the inner exception text.
        /// </summary>
        Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// 连接射频的句柄
        /// </summary>
        public int icdev = 0;
        /// <summary>
        /// 营业界面
        /// </summary>
        public SalePanel salePanel;

        /// <summary>
        /// 会员界面
        /// </summary>
        public PartyInfoWinNew partyInfoWinNew;


        /// <summary>
        /// 地区ID
        /// </summary>
        private string geo_Id = UserModel.UserLoginModel.GEO_ID;
        /// <summary>
        /// Five-byte buffer handed to CardHelper.rf_card on each poll in timer_query_Tick; it is
        /// reused from tick to tick and nothing else in this class reads it.
        /// </summary>
        byte[] snr = new byte[5];
        /// <summary>
        /// 判断读卡
        /// </summary>

        private bool rs = false;

        /// <summary>
        /// Wait dialog shared by Confirm_Click and the request and parse methods; getQMInfo,
        /// queryQMInterface and a successful queryInterface close and dispose it, and Confirm_Click
        /// tests IsDisposed to decide whether to show it.
        /// </summary>
        private ChangeDialog dialog = null;
        /// <summary>
        /// Error marker read by Confirm_Click after a CRM lookup: getCrmInfo sets "neterror" when
        /// both URLs report a network error, and the two parse methods set "othererror" when
        /// parsing throws; nothing in this class clears it, so a value from an earlier lookup in
        /// the same window still applies.
        /// </summary>
        private string resultCoupon = string.Empty;

        /// <summary>
        /// Copy of the isHy argument ("Y" for member-code lookups, "N" for phone lookups), stored
        /// by getQMInfo and getCrmInfo before the request so that the parse methods can pass it to
        /// SalePanel.isHy and choose whether button1 and label1 are shown.
        /// </summary>
        public string isHyStr = "";
        /// <summary>
        /// Raw response text of the last lookup request; queryInterface parses this field rather
        /// than taking an argument, so getCrmInfo must assign it first.
        /// </summary>
        public string result = "";
        /// <summary>
        /// Set to "no" by queryInterface after the CRM service rejects a lookup and the error has
        /// already been shown; Confirm_Click then skips the wait dialog. It is never reset here, so
        /// it stays set for the rest of this window's life.
        /// </summary>
        public string nostr = "";
        public string phone1 = "";

        /// <summary>
        /// Opens the window in member-code mode with an empty input and, when the device flag is
        /// on, restarts both ABCP listeners so a code from a device can drive the lookup.
        /// </summary>
        public PartyWindowNew(SalePanel parentForm)
        {
            InitializeComponent();
            // The keypad panel becomes 400 by 360; the sixteen keys sized below at 100 by 90 fill
            // that space exactly as a 4 by 4 grid.
            digitalKeyboard_small_1.BtnPanWidth = 400;
            digitalKeyboard_small_1.BtnPanHeight = 360;

            // Chained assignment: every listed key, from cancelBtn through Point, gets width 100,
            // and the next statement gives them all height 90.
            digitalKeyboard_small_1.cancelBtn.Width = digitalKeyboard_small_1.Num0.Width = digitalKeyboard_small_1.Num00.Width = digitalKeyboard_small_1.Num1.Width = digitalKeyboard_small_1.Num2.Width = digitalKeyboard_small_1.Num3.Width = digitalKeyboard_small_1.Num4.Width = digitalKeyboard_small_1.Num5.Width = digitalKeyboard_small_1.Num6.Width = digitalKeyboard_small_1.Num7.Width = digitalKeyboard_small_1.Num8.Width = digitalKeyboard_small_1.Num9.Width = digitalKeyboard_small_1.Confirm.Width = digitalKeyboard_small_1.Empty.Width = digitalKeyboard_small_1.Backspace.Width = digitalKeyboard_small_1.Point.Width = 100;

            digitalKeyboard_small_1.cancelBtn.Height = digitalKeyboard_small_1.Num0.Height = digitalKeyboard_small_1.Num00.Height = digitalKeyboard_small_1.Num1.Height = digitalKeyboard_small_1.Num2.Height = digitalKeyboard_small_1.Num3.Height = digitalKeyboard_small_1.Num4.Height = digitalKeyboard_small_1.Num5.Height = digitalKeyboard_small_1.Num6.Height = digitalKeyboard_small_1.Num7.Height = digitalKeyboard_small_1.Num8.Height = digitalKeyboard_small_1.Num9.Height = digitalKeyboard_small_1.Confirm.Height = digitalKeyboard_small_1.Empty.Height = digitalKeyboard_small_1.Backspace.Height = digitalKeyboard_small_1.Point.Height = 90;

            this.salePanel = parentForm;
            textBox1.Text = "";
            textBox1.Select();
            label2.Text = "会员码:";
            // Both listeners are stopped before they are started again, so reopening the window
            // does not leave an earlier listener session running alongside the new one.
            if (UserModel.isPrintParameter.qtEquipment.Contains("Y"))
            {
                ABCPStop.stopMember();
                ABCPStop.stopNFCMember();
                openStr = "1";
                ABCPStart();//蜻蜓开启监会员
                ABCPNFCStart();//NFC开启监会员
            }
            // The blue button marks the active mode; timer_query_Tick reads simpleButton1's colour
            // to decide whether card polling is allowed, so the colours must stay in step with
            // label2.
            this.cardId.Appearance.BackColor = Color.Blue;
            this.phoneNum.Appearance.BackColor = Color.Gray;
            this.simpleButton1.Appearance.BackColor = Color.Gray;
        }
        /// <summary>
        /// Code handed in through the second constructor; a non-empty value makes
        /// PartyWindowNew_Load run the lookup at once.
        /// </summary>
        public string czStr = "";
        /// <summary>
        /// Same keypad setup and member-code mode as the first constructor, but the text box is
        /// pre-filled with cz and the ABCP listeners are not started.
        /// </summary>
        public PartyWindowNew(SalePanel parentForm, string cz)
        {
            InitializeComponent();
            digitalKeyboard_small_1.BtnPanWidth = 400;
            digitalKeyboard_small_1.BtnPanHeight = 360;

            digitalKeyboard_small_1.cancelBtn.Width = digitalKeyboard_small_1.Num0.Width = digitalKeyboard_small_1.Num00.Width = digitalKeyboard_small_1.Num1.Width = digitalKeyboard_small_1.Num2.Width = digitalKeyboard_small_1.Num3.Width = digitalKeyboard_small_1.Num4.Width = digitalKeyboard_small_1.Num5.Width = digitalKeyboard_small_1.Num6.Width = digitalKeyboard_small_1.Num7.Width = digitalKeyboard_small_1.Num8.Width = digitalKeyboard_small_1.Num9.Width = digitalKeyboard_small_1.Confirm.Width = digitalKeyboard_small_1.Empty.Width = digitalKeyboard_small_1.Backspace.Width = digitalKeyboard_small_1.Point.Width = 100;

            digitalKeyboard_small_1.cancelBtn.Height = digitalKeyboard_small_1.Num0.Height = digitalKeyboard_small_1.Num00.Height = digitalKeyboard_small_1.Num1.Height = digitalKeyboard_small_1.Num2.Height = digitalKeyboard_small_1.Num3.Height = digitalKeyboard_small_1.Num4.Height = digitalKeyboard_small_1.Num5.Height = digitalKeyboard_small_1.Num6.Height = digitalKeyboard_small_1.Num7.Height = digitalKeyboard_small_1.Num8.Height = digitalKeyboard_small_1.Num9.Height = digitalKeyboard_small_1.Confirm.Height = digitalKeyboard_small_1.Empty.Height = digitalKeyboard_small_1.Backspace.Height = digitalKeyboard_small_1.Point.Height = 90;

            this.salePanel = parentForm;
            this.czStr = cz;
            // Setting Text here does not start the lookup; it runs from PartyWindowNew_Load once
            // the form loads, after the handle and keypad exist.
            textBox1.Text = czStr;
            textBox1.Select();
            textBox1.Focus();//获取焦点
            label2.Text = "会员码:";
            this.cardId.Appearance.BackColor = Color.Blue;
            this.phoneNum.Appearance.BackColor = Color.Gray;
            this.simpleButton1.Appearance.BackColor = Color.Gray;

        }

        /// <summary>
        /// Creates the form without calling InitializeComponent, so none of the designer controls
        /// exist on an instance built this way and salePanel stays null.
        /// </summary>
        public PartyWindowNew()
        {
        }

        /// <summary>
        /// Switches to phone mode: clears the input, sets label2 to "手机号:", which Confirm_Click
        /// tests for the 11-character rule, and turns phoneNum blue.
        /// </summary>
        private void phoneNum_Click(object sender, EventArgs e)
        {
            // The device tokens on SalePanel are cleared only when the device flag is on; in
            // member-code mode cardId_Click clears them unconditionally.
            if (UserModel.isPrintParameter.qtEquipment.Contains("Y"))
            {
                openStr = "0";
                salePanel.ftoken = "";

                salePanel.assetId = "";
                salePanel.barCode = "";
                salePanel.NFCBarCode = "";
                ABCPStop.stopMember();
                ABCPStop.stopNFCMember();
            }
            // The reader handle stays open; rs false only stops timer_query_Tick from reading
            // cards while another mode is active.
            if (icdev > 0)
            {
                rs = false;

            }
            this.textBox1.Text = "";
            this.textBox1.Select();
            this.label2.Text = "手机号:";
            this.phoneNum.Appearance.BackColor = Color.Blue;
            this.cardId.Appearance.BackColor = Color.Gray;
            this.simpleButton1.Appearance.BackColor = Color.Gray;
        }

        /// <summary>
        /// Wires the keypad's keys to this window when the keyboard control loads; digits, "00" and
        /// "." all insert their button text through NumberInput_Click, while Empty, Backspace,
        /// Confirm and cancel have their own handlers.
        /// </summary>
        private void digitalKeyboard_small_1_Load(object sender, EventArgs e)
        {

            this.digitalKeyboard_small_1.Num1.Click += NumberInput_Click;
            this.digitalKeyboard_small_1.Num2.Click += NumberInput_Click;
            this.digitalKeyboard_small_1.Num3.Click += NumberInput_Click;
            this.digitalKeyboard_small_1.Num4.Click += NumberInput_Click;
            this.digitalKeyboard_small_1.Num5.Click += NumberInput_Click;
            this.digitalKeyboard_small_1.Num6.Click += NumberInput_Click;
            this.digitalKeyboard_small_1.Num7.Click += NumberInput_Click;
            this.digitalKeyboard_small_1.Num8.Click += NumberInput_Click;
            this.digitalKeyboard_small_1.Num9.Click += NumberInput_Click;
            this.digitalKeyboard_small_1.Num0.Click += NumberInput_Click;
            this.digitalKeyboard_small_1.Num00.Click += NumberInput_Click;
            this.digitalKeyboard_small_1.Empty.Click += new System.EventHandler(this.Empty_Click);
            this.digitalKeyboard_small_1.Backspace.Click += new System.EventHandler(this.Backspace_Click);
            this.digitalKeyboard_small_1.Point.Click += NumberInput_Click;
            this.digitalKeyboard_small_1.Confirm.Click += new System.EventHandler(this.Confirm_Click);
            this.digitalKeyboard_small_1.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
        }

        /// <summary>
        /// Cancel key: clears the device tokens and stops the listeners when the device flag is on,
        /// closes the window, then releases the RF reader if one was opened. Any exception is
        /// swallowed.
        /// </summary>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (UserModel.isPrintParameter.qtEquipment.Contains("Y"))
                {
                    salePanel.ftoken = "";

                    salePanel.assetId = "";
                    salePanel.barCode = "";
                    salePanel.NFCBarCode = "";
                    ABCPStop.stopMember();
                    ABCPStop.stopNFCMember();
                }
                // The window is closed before the reader is released; the handle value in icdev
                // stays set afterwards.
                this.Close();
                if (icdev > 0)
                {
                    CardHelper.rf_usbclose(icdev);
                }
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// 数字点击的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumberInput_Click(object sender, EventArgs e)
        {
            // Keypad digits are typed into textBox1 at its caret.
            this.textBox1.SelectedText = ((PosCommons.UI.SoundButton)sender).Text;
        }

        /// <summary>
        /// 点击退格键  删除一位数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Backspace_Click(object sender, EventArgs e)
        {
            // Without a selection, the character left of the caret is selected first and then
            // replaced by an empty string; for example "1234" with the caret at 4 becomes "123".
            // With the caret at 0 and no selection, nothing changes.
            if (this.textBox1.SelectionLength == 0 && this.textBox1.SelectionStart > 0)
            {
                this.textBox1.Select(this.textBox1.SelectionStart - 1, 1);
            }
            this.textBox1.SelectedText = "";
        }

        /// <summary>
        /// 点击清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Empty_Click(object sender, EventArgs e)
        {
            // Clears the whole input regardless of caret or selection.
            this.textBox1.Text = "";
        }

        /// <summary>
        /// 卡
        /// 确认按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Confirm_Click(object sender, EventArgs e)
        {
            // Input rules by mode: a phone number must be exactly 11 characters after trimming, a
            // member code 16, 18 or 20 characters on the QM route or 22 on the CRM route, and a
            // physical card number only non-empty. textBox1_KeyDown repeats the phone and
            // member-code checks before calling this method.
            if (this.label2.Text.Equals("手机号:"))
            {
                if (this.textBox1.Text.Trim().Length != 11)
                {
                    NewMessageDialog.showDialog("提示消息", "请输入正确的手机号");
                    return;
                }
            }
            else if (this.label2.Text.Equals("会员码:"))
            {
                // The QM route is taken when flCode is "08" or "11", or when QM_TEST_AREA is "*"
                // or contains the login GEO_ID as a substring (for example "3301,3302" with GEO_ID
                // "3302"); everything else goes to CRM. The same test appears again when the
                // request is built and dispatched.
                if (SystemCommon.flCode == "08" || SystemCommon.flCode == "11")
                {
                    if (this.textBox1.Text.Trim().Length != 18 && this.textBox1.Text.Trim().Length != 20 && this.textBox1.Text.Trim().Length != 16)
                    {
                        NewMessageDialog.showDialog("提示消息", "请输入正确的会员码");
                        return;
                    }
                }
                else if (SystemCommon.getStringSystemParam("QM_TEST_AREA") == "*" || SystemCommon.getStringSystemParam("QM_TEST_AREA").Contains(geo_Id.ToString()))
                {
                    if (this.textBox1.Text.Trim().Length != 18 && this.textBox1.Text.Trim().Length != 20 && this.textBox1.Text.Trim().Length != 16)
                    {
                        NewMessageDialog.showDialog("提示消息", "请输入正确的会员码");
                        return;
                    }
                }
                else
                {
                    // A CRM member code must be 22 characters, because the request further down
                    // splits off its last 8 characters as barCode.
                    if (this.textBox1.Text.Trim().Length != 22)
                    {
                        NewMessageDialog.showDialog("提示消息", "请输入正确的会员码");
                        return;
                    }
                }
            }
            else if (this.label2.Text.Equals("实体卡号:"))
            {
                // Physical card numbers get no length rule; timer_query_Tick produces at most 13
                // hex characters, but typed input of any non-empty length passes.
                if (string.IsNullOrEmpty(this.textBox1.Text.Trim()))
                {
                    NewMessageDialog.showDialog("提示消息", "请输入实体卡号");
                    return;
                }
            }
            string isHy = "N";
            string openId = "";
            string userId = "";
            string phone = "";
            if (string.IsNullOrEmpty(textBox1.Text))
            {
                PosCommons.UI.NewMessageDialog.showDialog("提示信息", "请输入卡号!");
                this.textBox1.Select();
                return;

            }
            else
            {
                if (label2.Text.Equals("会员码:"))
                {
                    // On the member-code path, a 16-character code goes out as userId (QM type
                    // "3") and any other accepted length as openId (sent as customerId or as
                    // cardNo plus barCode). Both set isHy to "Y".
                    if (textBox1.Text.Trim().Length == 16)
                    {
                        userId = textBox1.Text;

                        logger.Debug("faceSwiping：" + userId);

                        isHy = "Y";
                    }
                    else
                    {
                        openId = textBox1.Text;
                        isHy = "Y";
                    }


                }
                else if (label2.Text.Equals("手机号:"))
                {
                    isHy = "N";
                    phone = textBox1.Text;

                }

                else if (label2.Text.Equals("实体卡号:"))
                {
                    // Physical cards leave this method here for Confirm_Click1, so neither the
                    // wait dialog nor the QM/CRM routing below applies to them.
                    isHy = "N";
                    Confirm_Click1(null, null);
                    return;
                }
                try
                {
                    string param = string.Empty;
                    if (SystemCommon.flCode == "08" || SystemCommon.flCode == "11")
                    {
                        if (!string.IsNullOrEmpty(openId))
                        {
                            // QM request bodies differ only by key: customerId for a member code,
                            // type "1" with phone, or type "3" with userId. All three carry
                            // useStatus, pageNum and pageSize from the QM_MEMBER_QUERY_* system
                            // parameters.
                            param = "{\"customerId\":\"" + openId + "\",\"useStatus\":\"" + SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_STATUS") + "\",\"pageNum\":\"" + SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_PAGENUM") + "\",\"pageSize\":\"" + SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_PAGESIZE") + "\"}";
                        }
                        else if (!string.IsNullOrEmpty(phone))
                        {
                            param = "{\"type\":\"1\",\"phone\":\"" + phone + "\",\"useStatus\":\"" + SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_STATUS") + "\",\"pageNum\":\"" + SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_PAGENUM") + "\",\"pageSize\":\"" + SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_PAGESIZE") + "\"}";
                        }
                        else if (!string.IsNullOrEmpty(userId))
                        {
                            param = "{\"type\":\"3\",\"userId\":\"" + userId + "\",\"useStatus\":\"" + SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_STATUS") + "\",\"pageNum\":\"" + SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_PAGENUM") + "\",\"pageSize\":\"" + SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_PAGESIZE") + "\"}";
                            logger.Debug("传支付宝userId：" + param.ToString());
                        }
                        // A wait dialog left from an earlier lookup is closed before a new one is
                        // fetched from ChangeDialog.GetChangeDialog.
                        if (dialog != null)
                        {
                            if (!dialog.IsDisposed)
                            {
                                dialog.Close();
                            }
                        }
                    }
                    else
                    {
                        if (SystemCommon.getStringSystemParam("QM_TEST_AREA") == "*" || SystemCommon.getStringSystemParam("QM_TEST_AREA").Contains(geo_Id.ToString()))
                        {

                            if (!string.IsNullOrEmpty(openId))
                            {
                                param = "{\"customerId\":\"" + openId + "\",\"useStatus\":\"" + SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_STATUS") + "\",\"pageNum\":\"" + SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_PAGENUM") + "\",\"pageSize\":\"" + SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_PAGESIZE") + "\"}";
                            }
                            else if (!string.IsNullOrEmpty(phone))
                            {
                                param = "{\"type\":\"1\",\"phone\":\"" + phone + "\",\"useStatus\":\"" + SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_STATUS") + "\",\"pageNum\":\"" + SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_PAGENUM") + "\",\"pageSize\":\"" + SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_PAGESIZE") + "\"}";
                            }
                            else if (!string.IsNullOrEmpty(userId))
                            {
                                param = "{\"type\":\"3\",\"userId\":\"" + userId + "\",\"useStatus\":\"" + SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_STATUS") + "\",\"pageNum\":\"" + SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_PAGENUM") + "\",\"pageSize\":\"" + SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_PAGESIZE") + "\"}";
                            }
                            if (dialog != null)
                            {
                                if (!dialog.IsDisposed)
                                {
                                    dialog.Close();
                                }
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(openId))
                            {
                                // For a 22-character code, barCode takes characters 15 to 22, and
                                // cardNo is the code with that substring removed by Replace.
                                string barCode = openId.Substring(openId.Length - 8, 8);//取出最后8位
                                param = "{\"cardNo\":\"" + openId.Replace(barCode, "") + "\",\"barCode\":\"" + barCode + "\"}";
                            }
                            else if (!string.IsNullOrEmpty(phone))
                            {
                                // CRM bodies carry just one key: phone for phone lookups or userId
                                // for 16-character codes. userId cannot reach here through
                                // Confirm_Click, since the CRM route only accepts 22-character
                                // codes.
                                param = "{\"phone\":\"" + phone + "\"}";
                            }
                            else if (!string.IsNullOrEmpty(userId))
                            {
                                param = "{\"userId\":\"" + userId + "\"}";
                            }
                            if (dialog != null)
                            {
                                if (!dialog.IsDisposed)
                                {
                                    dialog.Close();
                                }
                            }
                        }
                    }
                    // The wait dialog is prepared before the request, but Confirm_Click shows it
                    // only after the lookup call below has returned.
                    dialog = ChangeDialog.GetChangeDialog();

                    dialog.title.Text = "提示信息";
                    dialog.message.Text = "正在查询会员信息";
                    dialog.dialogImg.Image = System.Drawing.SystemIcons.Information.ToBitmap();
                    // second and timer1 are static members reached through the ChangeDialog type,
                    // so they affect the shared dialog instance rather than only the local
                    // reference.
                    ChangeDialog.second = 10;
                    ChangeDialog.dialog.timer1.Enabled = true;
                    dialog.confirmBtn.Enabled = false;
                    dialog.StartPosition = FormStartPosition.CenterParent;
                    // Dispatch uses the same route test as validation; getQMInfo and getCrmInfo
                    // fill result and isHyStr, and their parsers update salePanel and
                    // partyInfoWinNew.
                    if (SystemCommon.flCode == "08" || SystemCommon.flCode == "11")
                    {
                        getQMInfo(param, isHy);

                    }
                    else
                    {
                        if (SystemCommon.getStringSystemParam("QM_TEST_AREA") == "*" || SystemCommon.getStringSystemParam("QM_TEST_AREA").Contains(geo_Id.ToString()))
                        {
                            getQMInfo(param, isHy);
                        }
                        else
                        {
                            getCrmInfo(param, isHy);
                        }
                    }

                    try
                    {
                        // When the lookup went through getQMInfo, dialog has already been disposed
                        // by the time control reaches here, so the wait dialog appears only after
                        // CRM lookups that left it open: a network failure, or an exception in
                        // getCrmInfo or queryInterface.
                        if (dialog != null && !dialog.IsDisposed)
                        {
                            if (nostr == "")
                            {
                                // nostr is checked both before and after the modal wait so that a
                                // CRM rejection, which already showed its own message, produces no
                                // second message.
                                if (dialog.ShowDialog() == DialogResult.Cancel && nostr == "")
                                {
                                    // After the wait dialog returns Cancel, resultCoupon chooses
                                    // the follow-up text: "neterror" from getCrmInfo gives the
                                    // network message, "404" gives not found, and any other
                                    // non-empty value gives the generic message. An empty marker
                                    // shows nothing more.
                                    if (!string.IsNullOrEmpty(resultCoupon))
                                    {
                                        if (resultCoupon == "neterror")
                                        {
                                            dialog.title.Text = "提示信息";
                                            dialog.message.Text = "连接失败，请检查网络或重启路由器！";
                                            this.textBox1.Text = "";
                                            this.textBox1.Select();
                                        }
                                        else if (resultCoupon == "404")
                                        {
                                            dialog.title.Text = "提示信息";
                                            dialog.message.Text = "未查询到会员信息！";
                                            this.textBox1.Text = "";
                                            this.textBox1.Select();
                                        }
                                        else
                                        {
                                            dialog.title.Text = "提示信息";
                                            dialog.message.Text = "未知错误 请联系管理员查看日志信息！";
                                            this.textBox1.Text = "";
                                            this.textBox1.Select();
                                        }
                                        // The input is cleared once more after the branch, so the
                                        // operator starts the next lookup from an empty box
                                        // whichever message was chosen.
                                        this.textBox1.Text = "";
                                        this.textBox1.Select();
                                        dialog.dialogImg.Image = System.Drawing.SystemIcons.Information.ToBitmap();
                                        dialog.confirmBtn.Enabled = true;
                                        // The follow-up message is re-shown on the same dialog
                                        // with the confirm button enabled and second set to 3,
                                        // against 10 for the wait.
                                        ChangeDialog.second = 3;
                                        ChangeDialog.dialog.timer1.Enabled = true;
                                        dialog.StartPosition = FormStartPosition.CenterParent;
                                        dialog.ShowDialog();
                                    }
                                }
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Error("dialog" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures while building or sending the lookup, logs them, shows a
                    // timed network-error tip for 3 seconds and clears the input for a retry.
                    logger.Error("PartyWindowNew Confirm_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                    PosCommons.UI.TipsDialog.show("提示信息", "失败原因：网络异常，请稍后再试！");
                    PosCommons.UI.TipsDialog.second = 3;
                    PosCommons.UI.TipsDialog.dialog.timer1.Enabled = true;
                    this.textBox1.Text = "";
                    this.textBox1.Select();
                }
            }
        }

        /// <summary>
        /// 企迈会员
        /// </summary>
        /// <param name="param"></param>
        /// <param name="isHy"></param>
        public void getQMInfo(string param, string isHy)
        {
            // getQMInfo closes and disposes the wait dialog before sending, so on the QM route the
            // caller never shows it.
            if (dialog != null)
            {
                if (!dialog.IsDisposed)
                {
                    dialog.Close();
                    dialog.Dispose();
                }
            }
            // Endpoint, credentials and action name all come from system parameters;
            // QM_MEMBER_QUERY_URL is used here, while Confirm_Click1 posts to QM_URL.
            string Url = SystemCommon.getStringSystemParam("QM_MEMBER_QUERY_URL");
            string OpenId = SystemCommon.getStringSystemParam("QM_OPEN_ID");
            string GrantCode = SystemCommon.getStringSystemParam("QM_GRANTRCODE");
            string OpenKey = SystemCommon.getStringSystemParam("QM_OPEN_KEY");
            string Action = SystemCommon.getStringSystemParam("QM_MEMBER_QUERY");
            string Timestamp = StringUtil.CreateTimeStamp();
            Random rd = new Random();
            // Nonce is a multiple of 1000 between 1000 and 998000, because Next(1, 999) returns 1
            // to 998; for example 42 gives "42000".
            string Nonce = (rd.Next(1, 999) * 1000).ToString();
            //待签名参数
            Dictionary<string, string> dic = new Dictionary<string, string>() { { "OpenId", OpenId }, { "GrantCode", GrantCode }, { "Timestamp", Timestamp }, { "Nonce", Nonce } };
            // The four signing fields are sorted by StringUtil.SortStr, signed with OpenKey by
            // HMACSHA1Text, and the URL-encoded signature is sent as Token together with the same
            // four values, so the server can rebuild the string it verifies.
            var sortData = StringUtil.SortStr(dic);
            //签名

            var token = StringUtil.HMACSHA1Text(sortData, OpenKey);
            var encodeToek = StringUtil.HttpUrlEncode(token);
            // Stored before the request so that queryQMInterface, which takes no isHy argument,
            // can read it.
            isHyStr = isHy;
            // param is spliced in unquoted as the value of Params, so it must already be a JSON
            // object text like those built by Confirm_Click.
            string request = "{\"OpenId\":\"" + OpenId + "\",\"GrantCode\":\"" + GrantCode + "\",\"Timestamp\":\"" + Timestamp + "\",\"Nonce\":\"" + Nonce + "\",\"Token\":\"" + encodeToek + "\",\"Action\": \"" + Action + "\",\"Params\":" + param + "}";
            // Only param is logged, not the signed envelope holding Token.
            logger.Info("企迈会员信息查询接口请求地址：" + Url + ", 请求数据：" + param);
            try
            {
                // The response text is kept in the result field; this method parses it into
                // jResult and passes that to queryQMInterface.
                result = RestClient.postForCrm(Url, request);
                logger.Info("企迈会员信息查询接口  返回数据：" + result);
                JObject jResult = (JObject)JsonConvert.DeserializeObject(result);
                var status = (bool)jResult["status"];
                // Success needs both a true status and the success text "请求成功" somewhere in the
                // raw response; anything else is reported as a failure.
                if (status && result.Contains("请求成功"))
                {
                    queryQMInterface(jResult);

                }
                else
                {
                    // The failure text is read from msg when status is true and from message when
                    // it is false.
                    if (status)
                    {

                        logger.Error("企迈会员信息查询接口 失败消息 " + jResult["msg"]);
                        PosCommons.UI.NewMessageDialog.showDialog("提示消息", "查询会员信息失败！" + jResult["msg"]);
                    }
                    else
                    {
                        logger.Error("企迈会员信息查询接口 失败消息 " + jResult["message"]);
                        PosCommons.UI.NewMessageDialog.showDialog("提示消息", "查询会员信息失败！" + jResult["message"]);
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged: the wait dialog is already disposed and resultCoupon
                // is untouched, so the caller shows no message for a failure caught here.
                logger.Error("获取企迈会员信息  " + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        /// <summary>
        /// 企迈会员接口信息
        /// </summary>
        public void queryQMInterface(JObject jo)
        {
            try
            {
                // Safe to reach with an already disposed dialog, since the IsDisposed test skips
                // the second Close and Dispose.
                if (dialog != null)
                {
                    if (!dialog.IsDisposed)
                    {
                        dialog.Close();
                        dialog.Dispose();
                    }
                }

                // data and detailInfo are turned back into text and parsed again, so each must be
                // a JSON object; member fields come from detailInfo, while balances, points and
                // coupons come from data.
                JObject data = (JObject)JsonConvert.DeserializeObject(jo["data"].ToString());

                JObject jiObject = (JObject)JsonConvert.DeserializeObject(data["detailInfo"].ToString());
                // A new result window is built for every successful lookup and kept in the public
                // partyInfoWinNew field, where a caller can reach it after this window closes.
                partyInfoWinNew = new PartyInfoWinNew();
                // The member's phone becomes the party id on both windows, and customerId is
                // copied to SalePanel only on this QM path; queryInterface does not set it.
                partyInfoWinNew.partyId = jiObject["mobilePhone"].ToString();
                salePanel.partyId = jiObject["mobilePhone"].ToString();
                salePanel.customerId = jiObject["customerId"].ToString();
                salePanel.isHy = isHyStr;
                // A non-empty phone is masked as its first 3 and characters 9 to 11 around five
                // stars, e.g. "13812345678" gives "138*****678"; Substring(8, 3) needs at least 11
                // characters.
                partyInfoWinNew.lblphone.Text = string.IsNullOrEmpty(jiObject["mobilePhone"].ToString()) ? "" : jiObject["mobilePhone"].ToString().Substring(0, 3) + "*****" + jiObject["mobilePhone"].ToString().Substring(8, 3);
                // A non-empty user name shows only its first character followed by "**".
                partyInfoWinNew.lblnickname.Text = string.IsNullOrEmpty(jiObject["username"].ToString()) ? "" : jiObject["username"].ToString().Substring(0, 1) + "**";
                // lblsex is filled with the card opening date from openingCardDate.
                partyInfoWinNew.lblsex.Text = jiObject["openingCardDate"].ToString();
                // Substring(5, 5) keeps the month and day of a birthday such as "1990-05-17",
                // giving "05-17".
                partyInfoWinNew.lblbirthday.Text = string.IsNullOrEmpty(jiObject["birthday"].ToString()) ? "" : jiObject["birthday"].ToString().Substring(5, 5);
                // This local result hides the result field; the field still holds the raw response
                // text.
                var result = string.IsNullOrEmpty(jiObject["memberLevel"].ToString()) ? "" : jiObject["memberLevel"].ToString();
                result = result.Trim();
                // Level codes "1" to "4" map to display texts, and any other code shows an empty
                // level.
                if (result == "1")
                {
                    partyInfoWinNew.lbllevel.Text = "普卡会员";
                }
                else if (result == "2")
                {
                    partyInfoWinNew.lbllevel.Text = " 银卡会员";
                }
                else if (result == "3")
                {
                    partyInfoWinNew.lbllevel.Text = " 金卡会员 ";
                }
                else if (result == "4")
                {
                    partyInfoWinNew.lbllevel.Text = "亲友卡";
                }
                else
                {
                    partyInfoWinNew.lbllevel.Text = "";
                }
                // SalePanel receives the trimmed level code, not the display text; Confirm_Click1
                // stores the display text instead.
                salePanel.memberLevel = result;

                // Gift and recharge balances are added, with empty values counted as 0; for
                // example giftBalance "12.50" and rechargeBalance "30" show "42.50".
                Decimal decimal1 = Decimal.Parse(string.IsNullOrEmpty(data["giftBalance"].ToString()) ? "0" : data["giftBalance"].ToString());
                Decimal decimal2 = Decimal.Parse(string.IsNullOrEmpty(data["rechargeBalance"].ToString()) ? "0" : data["rechargeBalance"].ToString());
                partyInfoWinNew.lblmemberLeftMoney.Text = (decimal1 + decimal2).ToString();
                partyInfoWinNew.YinPhone.Text = jiObject["mobilePhone"].ToString();
                salePanel.memberLeftMoney = partyInfoWinNew.lblmemberLeftMoney.Text;
                // lblmemberLeftMoney on SalePanel is updated only in member-code mode;
                // memberLeftMoney is updated in every mode.
                if (label2.Text.Equals("会员码:"))
                {
                    salePanel.lblmemberLeftMoney = partyInfoWinNew.lblmemberLeftMoney.Text;
                }
                // Chained assignment: the same totalPoints text, or "" when empty, goes to the
                // points label and to SalePanel.partyIntegral.
                salePanel.partyIntegral = partyInfoWinNew.lblpoints.Text = string.IsNullOrEmpty(data["totalPoints"].ToString()) ? "" : data["totalPoints"].ToString();

                // Phone lookups ("N") show button1 and label1 on the result window; member-code
                // lookups ("Y") hide them.
                if (isHyStr == "N")
                {
                    partyInfoWinNew.button1.Visible = true;
                    partyInfoWinNew.label1.Visible = true;

                }
                else
                {
                    partyInfoWinNew.button1.Visible = false;
                    partyInfoWinNew.label1.Visible = false;

                }

                // Each coupon maps useThreshold, discountAmount to reduceCost, beginAt, endAt to
                // stopTime, and title. Empty dates and thresholds keep the CouponInfo defaults,
                // and an empty discount becomes 0.0.
                if (data["CouponsLists"] != null)
                {
                    List<JObject> coupons = (List<JObject>)JsonConvert.DeserializeObject<List<JObject>>(data["CouponsLists"].ToString());
                    if (coupons != null && coupons.Count > 0)
                    {
                        List<sale.BLL.CouponInfo> listit = new List<sale.BLL.CouponInfo>();
                        foreach (var item in coupons)
                        {
                            sale.BLL.CouponInfo y = new sale.BLL.CouponInfo();
                            if (!string.IsNullOrEmpty(item["useThreshold"].ToString()))
                            {
                                y.useThreshold = item["useThreshold"].ToString();
                            }
                            y.reduceCost = Convert.ToDecimal(string.IsNullOrEmpty(item["discountAmount"].ToString()) ? "0.0" : item["discountAmount"].ToString());
                            if (!string.IsNullOrEmpty(item["beginAt"].ToString()))
                            {
                                y.beginAt = Convert.ToDateTime(item["beginAt"].ToString());
                            }
                            if (!string.IsNullOrEmpty(item["endAt"].ToString()))
                            {
                                y.stopTime = Convert.ToDateTime(item["endAt"].ToString());
                            }
                            y.title = item["title"].ToString();
                            listit.Add(y);
                        }
                        partyInfoWinNew.couponinfoList = listit;
                    }
                }

                // dddd and the nickname label are made visible only for member-code lookups.
                if (label2.Text.Equals("会员码:"))
                {
                    partyInfoWinNew.dddd.Visible = true;
                    partyInfoWinNew.lblnickname.Visible = true;
                }

                // This lookup window closes with the result window in partyInfoWinNew, which the
                // caller shows once this window's ShowDialog has returned.
                this.Close();
                // partyInfoWinNew is configured as an ordinary top-level window but not shown
                // here.
                partyInfoWinNew.TopLevel = true;
                partyInfoWinNew.TopMost = false;
            }


            catch (Exception ex)
            {
                // A parse failure leaves resultCoupon "othererror" for Confirm_Click's follow-up
                // message.
                logger.Error("PartyWindowNew queryQMInterface  " + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                resultCoupon = "othererror";
            }
        }

        /// <summary>
        /// Crm会员
        /// </summary>
        /// <param name="param"></param>
        /// <param name="isHy"></param>
        public void getCrmInfo(string param, string isHy)
        {
            // In a QM test area the request is rebuilt as a QM type "1" phone query and handed to
            // getQMInfo, so param must then carry a phone key.
            if (SystemCommon.getStringSystemParam("QM_TEST_AREA") == "*" || SystemCommon.getStringSystemParam("QM_TEST_AREA").Contains(geo_Id.ToString()))
            {
                JObject jo = (JObject)JsonConvert.DeserializeObject(param);
                string sRequestData = "{\"type\":\"1\",\"phone\":\"" + jo["phone"].ToString() + "\"}";
                getQMInfo(sRequestData, isHy);
            }
            else
            {
                try
                {
                    logger.Info("CRM会员信息查询接口  请求数据：" + param);
                    // CRM endpoint, app id and secret come from CRMPAY_* system parameters.
                    string sUrl = SystemCommon.getStringSystemParam("CRMPAY_URL");
                    logger.Info("CRM会员信息查询接口 请求地址" + sUrl);
                    string sAppId = SystemCommon.getStringSystemParam("CRMPAY_APPID");
                    string sAppSecret = SystemCommon.getStringSystemParam("CRMPAY_APPSECERET");
                    string sTimestamp = StringUtil.CreateTimeStamp();
                    // Set before the request because queryInterface reads isHyStr rather than an
                    // argument.
                    isHyStr = isHy;
                    // The signature is the SHA-1, over UTF-8, of app id, secret and timestamp
                    // concatenated after StringUtil.OrderAscii orders them; only the app id,
                    // timestamp and signature go on the query string.
                    string[] strArray = StringUtil.OrderAscii(new string[] { sAppId, sAppSecret, sTimestamp });
                    string sSignature = StringUtil.Sha1(strArray[0] + strArray[1] + strArray[2], Encoding.UTF8);
                    // The member query path is appended to the base URL, so CRMPAY_URL must end
                    // with the separator the path needs.
                    result = RestClient.postForCrm(sUrl + "eis/v1/api/member/get?appId=" + sAppId + "&timestamp=" + sTimestamp + "&signature=" + sSignature, param);
                    // A response containing the network-error text "网络异常" is retried once against
                    // the URL prefix from getNetwork, reusing the same timestamp and signature.
                    if (result.Contains("网络异常"))
                    {
                        String fl = "CRMPAY_URL";
                        // getNetwork returns "" when no row or value exists, in which case the
                        // retry URL begins directly with the path.
                        string sUrl_qj = getNetwork(fl);
                        result = RestClient.postForCrm(sUrl_qj + "eis/v1/api/member/get?appId=" + sAppId + "&timestamp=" + sTimestamp + "&signature=" + sSignature, param);
                        if (result.Contains("网络异常"))
                        {
                            // Two network errors in a row set only the marker; the wait dialog
                            // stays open for Confirm_Click to show with the network message.
                            resultCoupon = "neterror";
                        }
                        else
                        {
                            queryInterface();
                        }
                    }
                    else
                    {
                        queryInterface();
                    }

                }
                catch (Exception ex)
                {
                    logger.Error("PartyWindowNew getCrmInfo  " + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                }
            }
        }

        /// <summary>
        /// CRM会员接口信息
        /// </summary>
        public void queryInterface()
        {
            try
            {
                logger.Info("CRM会员信息查询接口  返回数据：" + result);
                // Parses the result field filled by getCrmInfo; a missing httpcode counts as
                // failure.
                JObject jo = (JObject)JsonConvert.DeserializeObject(result);
                // Success requires httpcode "200" compared as text.
                if (jo["httpcode"] != null && "200".Equals(jo["httpcode"].ToString()))
                {
                    if (dialog != null)
                    {
                        if (!dialog.IsDisposed)
                        {
                            dialog.Close();
                            dialog.Dispose();
                        }
                    }

                    // httpmsg holds JSON text with a member object, plus memberLeftMoney,
                    // memberPoints and couponsListMsg beside it.
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(jo["httpmsg"].ToString());
                    JObject jiObject = (JObject)JsonConvert.DeserializeObject(jObject["member"].ToString());
                    partyInfoWinNew = new PartyInfoWinNew();
                    partyInfoWinNew.partyId = jiObject["phone"].ToString();
                    salePanel.partyId = partyInfoWinNew.partyId;
                    salePanel.isHy = isHyStr;
                    // Same masking as queryQMInterface: "13812345678" gives "138*****678", and
                    // nickName keeps its first character followed by "**".
                    partyInfoWinNew.lblphone.Text = string.IsNullOrEmpty(jiObject["phone"].ToString()) ? "" : jiObject["phone"].ToString().Substring(0, 3) + "*****" + jiObject["phone"].ToString().Substring(8, 3);
                    partyInfoWinNew.lblnickname.Text = string.IsNullOrEmpty(jiObject["nickName"].ToString()) ? "" : jiObject["nickName"].ToString().Substring(0, 1) + "**";
                    partyInfoWinNew.lblsex.Text = jiObject["createTime"].ToString();
                    partyInfoWinNew.lblbirthday.Text = string.IsNullOrEmpty(jiObject["birthday"].ToString()) ? "" : jiObject["birthday"].ToString().Substring(5, 5);
                    // The CRM level text is shown and stored on SalePanel as received, without the
                    // numeric mapping used on the QM path.
                    partyInfoWinNew.lbllevel.Text = string.IsNullOrEmpty(jiObject["level"].ToString()) ? "" : jiObject["level"].ToString();
                    salePanel.memberLevel = partyInfoWinNew.lbllevel.Text;
                    // isVip is copied raw to SalePanel.VipLevel; the black-card label shows "是"
                    // for "1" and "否" for any other non-empty value.
                    if (jiObject["isVip"] != null)
                    {
                        salePanel.VipLevel = jiObject["isVip"].ToString();
                        if (!string.IsNullOrEmpty(jiObject["isVip"].ToString())) partyInfoWinNew.lblisBlackCard.Text = jiObject["isVip"].ToString() == "1" ? "是" : "否";
                    }
                    // Balance and points are read from the outer httpmsg object, not from member.
                    partyInfoWinNew.lblmemberLeftMoney.Text = string.IsNullOrEmpty(jObject["memberLeftMoney"].ToString()) ? "" : jObject["memberLeftMoney"].ToString();
                    salePanel.memberLeftMoney = partyInfoWinNew.lblmemberLeftMoney.Text;
                    if (label2.Text.Equals("会员码:"))
                    {
                        salePanel.lblmemberLeftMoney = partyInfoWinNew.lblmemberLeftMoney.Text;
                    }
                    partyInfoWinNew.lblpoints.Text = string.IsNullOrEmpty(jObject["memberPoints"].ToString()) ? "" : jObject["memberPoints"].ToString();
                    partyInfoWinNew.YinPhone.Text = jiObject["phone"].ToString();
                    if (isHyStr == "N")
                    {
                        partyInfoWinNew.button1.Visible = true;
                        partyInfoWinNew.label1.Visible = true;

                    }
                    else
                    {
                        partyInfoWinNew.button1.Visible = false;
                        partyInfoWinNew.label1.Visible = false;

                    }

                    // CRM coupons are deserialized straight into CouponInfo, so their JSON keys
                    // must match that class's property names.
                    if (jObject["couponsListMsg"] != null)
                        partyInfoWinNew.couponinfoList = (List<sale.BLL.CouponInfo>)JsonConvert.DeserializeObject<List<sale.BLL.CouponInfo>>(jObject["couponsListMsg"].ToString());
                    if (label2.Text.Equals("会员码:"))
                    {
                        partyInfoWinNew.dddd.Visible = true;
                        partyInfoWinNew.lblnickname.Visible = true;
                    }

                    // Closing this window on success mirrors queryQMInterface.
                    this.Close();
                    partyInfoWinNew.TopLevel = true;
                    partyInfoWinNew.TopMost = false;
                }
                else
                {
                    // An error mentioning "签名过期" gets a message asking the operator to sync the
                    // system time, because the signature carries a timestamp; other errors show
                    // httpmsg as received.
                    if (jo["httpmsg"].ToString().Contains("签名过期"))
                    {
                        PosCommons.UI.NewMessageDialog.showDialog("提示消息", "系统时间异常，请在“运维工具”中同步时间后重新验证会员！");
                    }
                    else
                    {
                        PosCommons.UI.NewMessageDialog.showDialog("提示消息", jo["httpmsg"].ToString());
                    }
                    this.textBox1.Text = "";
                    this.textBox1.Select();
                    // Marks the error as already reported so Confirm_Click skips its wait dialog.
                    nostr = "no";
                }
            }
            catch (Exception ex)
            {
                logger.Error("PartyWindowNew queryInterface  " + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                // A parse failure leaves the wait dialog open and resultCoupon "othererror".
                resultCoupon = "othererror";
            }
        }

        //url前缀
        public String getNetwork(String network)
        {
            // Reads the REGEXP_STR column of the SYSTEM_PARAM row named by network, here the
            // fallback base URL for CRMPAY_URL.
            try
            {

                String network_url = "";
                DataBase db = new DataBase();
                StringBuilder sb = new StringBuilder();
                // The name is bound as the @paramName parameter, with DBNull for a null name,
                // instead of being spliced into the SQL text.
                sb.Append(" select  REGEXP_STR  from SYSTEM_PARAM where PARAM_NAME=  @paramName ");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@paramName", (object)network ?? DBNull.Value) };
                List<SystemParam> list = db.GetDataSql<SystemParam>(sb.ToString(), parameters);
                if (list != null && list.Count > 0)
                {
                    if (!string.IsNullOrEmpty(list[0].REGEXP_STR))
                    {
                        network_url = list[0].REGEXP_STR;

                    }
                }
                // Returns the first row's REGEXP_STR, or "" when there is no row, the value is
                // empty, or the query throws.
                return network_url;
            }
            catch (Exception ex)
            {
                logger.Error("PartyWindowNew getNetwork  " + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                return "";
            }
        }


        /// <summary>
        /// Looks up a physical card: checks the card's status and balance, then queries the member
        /// by card number on the QM route or through the RESTFUL_URL service, and shows a
        /// PartyInfoWin modally. On success and on a reported failure alike it closes this window
        /// and releases the reader.
        /// </summary>
        public void Confirm_Click1(object sender, EventArgs e)
        {
            try
            {


                // balance stays "" when the card-status call does not return status "0"; it
                // becomes "0" when no usable card data comes back.
                string balance = "";
                PosCommons.Model.Party.PartyInfoParams partyInfoParams = new PartyInfoParams();
                if (string.IsNullOrEmpty(this.textBox1.Text))
                {
                    NewMessageDialog.showDialog("提示信息", "请输入卡号!");
                    this.textBox1.Select();
                }
                else
                {
                    if (label2.Text.Equals("实体卡号:"))
                    {
                        partyInfoParams.valueCardId = this.textBox1.Text;
                        CardsParam cardsParam = new CardsParam();
                        cardsParam.cardId = this.textBox1.Text;
                        // Only the first data entry is read; its statusId must be "Y" for the
                        // balance to count.
                        ResponseModel responseModel = GetCardData.queryCardStatus(cardsParam);
                        if (responseModel.status == "0")
                        {
                            if (responseModel.jsonOut.data != null)
                            {
                                if (responseModel.jsonOut.data.Count() > 0)
                                {
                                    if (responseModel.jsonOut.data[0].statusId == "Y")
                                    {
                                        // Cash and rebate amounts are added and formatted with two
                                        // decimals, e.g. "100" and "8.5" give "108.50". The QM
                                        // branches below show their own balance instead.
                                        balance = (Convert.ToDecimal(responseModel.jsonOut.data[0].cashAmount) + Convert.ToDecimal(responseModel.jsonOut.data[0].rebateAmount)).ToString("F2");
                                    }
                                    else
                                    {
                                        balance = "0";
                                    }
                                }
                                else
                                {
                                    balance = "0";
                                }

                            }
                            else
                            {
                                balance = "0";
                            }
                        }
                    }
                    else if (label2.Text.Equals("会员号:"))
                    {
                        partyInfoParams.openId = this.textBox1.Text;
                    }
                    else
                    {
                        // Any label text other than the two tested here is treated as a phone
                        // number.
                        partyInfoParams.phoneNumber = this.textBox1.Text;
                    }
                    // QM card query: the same signed envelope as getQMInfo, posted to QM_URL with
                    // type "2" and cardNo set to valueCardId.
                    if (SystemCommon.flCode == "08" || SystemCommon.flCode=="11")
                    {
                        string param = "{\"type\":\"2\",\"cardNo\":\"" + partyInfoParams.valueCardId + "\"}";
                        string Url = SystemCommon.getStringSystemParam("QM_URL");
                        string OpenId = SystemCommon.getStringSystemParam("QM_OPEN_ID");
                        string GrantCode = SystemCommon.getStringSystemParam("QM_GRANTRCODE");
                        string OpenKey = SystemCommon.getStringSystemParam("QM_OPEN_KEY");
                        string Action = SystemCommon.getStringSystemParam("QM_MEMBER_QUERY");
                        string Timestamp = StringUtil.CreateTimeStamp();
                        Random rd = new Random();
                        // Nonce works as in getQMInfo: a multiple of 1000 from 1000 to 998000.
                        string Nonce = (rd.Next(1, 999) * 1000).ToString();
                        //待签名参数
                        Dictionary<string, string> dic = new Dictionary<string, string>() { { "OpenId", OpenId }, { "GrantCode", GrantCode }, { "Timestamp", Timestamp }, { "Nonce", Nonce } };
                        var sortData = StringUtil.SortStr(dic);
                        //签名

                        var token = StringUtil.HMACSHA1Text(sortData, OpenKey);
                        var encodeToek = StringUtil.HttpUrlEncode(token);
                        string requestdata = "{\"OpenId\":\"" + OpenId + "\",\"GrantCode\":\"" + GrantCode + "\",\"Timestamp\":\"" + Timestamp + "\",\"Nonce\":\"" + Nonce + "\",\"Token\":\"" + encodeToek + "\",\"Action\": \"" + Action + "\",\"Params\":" + param + "}";
                        logger.Info("企迈会员信息查询接口  请求数据：" + param);
                        result = RestClient.postForCrm(Url, requestdata);

                        logger.Info("企迈会员信息查询接口  返回数据：" + result);

                        JObject jResult = (JObject)JsonConvert.DeserializeObject(result);
                        // status is compared with the text "true" ignoring case, since Json.NET
                        // writes a JSON boolean true as "True".
                        if ("true".Equals(jResult["status"].ToString(), StringComparison.OrdinalIgnoreCase) && result.Contains("请求成功"))
                        {

                            JObject data = (JObject)JsonConvert.DeserializeObject(jResult["data"].ToString());

                            JObject jiObject = (JObject)JsonConvert.DeserializeObject(data["detailInfo"].ToString());
                            // PartyInfoWin, not PartyInfoWinNew, shows card lookups; its party id
                            // is customerId, while the phone and code paths use the phone number.
                            PartyInfoWin partyInfoWin = new PartyInfoWin();
                            partyInfoWin.partyId = jiObject["customerId"].ToString();
                            partyInfoWin.partyName.Text = jiObject["username"].ToString();
                            partyInfoWin.partyLevel.Text = jiObject["memberLevel"].ToString();
                            // Here SalePanel.memberLevel receives the display text for codes "1"
                            // to "4", while queryQMInterface stores the raw code.
                            var level = jiObject["memberLevel"].ToString().Trim();
                            if (level == "1")
                            {
                                salePanel.memberLevel = "普卡会员";
                            }
                            else if (level == "2")
                            {
                                salePanel.memberLevel = " 银卡会员";
                            }
                            else if (level == "3")
                            {
                                salePanel.memberLevel = " 金卡会员 ";
                            }
                            else if (level == "4")
                            {
                                salePanel.memberLevel = "亲友卡";
                            }
                            else
                            {
                                salePanel.memberLevel = "";
                            }
                            // Card points come from detailInfo.totalPoints, with "0" shown when
                            // empty; queryQMInterface reads totalPoints from data.
                            if (string.IsNullOrEmpty(jiObject["totalPoints"].ToString()))
                            {
                                partyInfoWin.partyIntegral.Text = "0";
                            }
                            else
                            {
                                partyInfoWin.partyIntegral.Text = jiObject["totalPoints"].ToString();
                            }
                            // Same sum as queryQMInterface: gift plus recharge balance, with empty
                            // values counted as 0.
                            Decimal decimal1 = Decimal.Parse(string.IsNullOrEmpty(data["giftBalance"].ToString()) ? "0" : data["giftBalance"].ToString());
                            Decimal decimal2 = Decimal.Parse(string.IsNullOrEmpty(data["rechargeBalance"].ToString()) ? "0" : data["rechargeBalance"].ToString());
                            partyInfoWin.cardAmount.Text = (decimal1 + decimal2).ToString();
                            if (label2.Text.Equals("实体卡号:"))
                            {
                                partyInfoWin.label3.Visible = true;
                                partyInfoWin.cardAmount.Visible = true;
                            }

                            // Reader shutdown order: close the USB handle, stop polling, clear rs;
                            // the handle value in icdev stays set.
                            this.Close();
                            if (icdev > 0)
                            {
                                CardHelper.rf_usbclose(icdev);
                                timer_query.Stop();
                                rs = false;
                            }
                            partyInfoWin.TopLevel = true;
                            partyInfoWin.TopMost = false;
                            // ShowDialog blocks this handler until the result window closes, even
                            // though this window was closed just before.
                            partyInfoWin.ShowDialog();
                        }
                        else
                        {
                            // The failure text comes from msg when status is true and from message
                            // otherwise, as in getQMInfo.
                            if ("true".Equals(jResult["status"].ToString(), StringComparison.OrdinalIgnoreCase))
                            {
                                logger.Error("企迈会员信息查询接口 失败消息 " + jResult["msg"]);
                                PosCommons.UI.NewMessageDialog.showDialog("提示消息", "查询会员信息失败！" + jResult["msg"]);
                            }
                            else
                            {
                                logger.Error("企迈会员信息查询接口 失败消息 " + jResult["message"]);
                                PosCommons.UI.NewMessageDialog.showDialog("提示消息", "查询会员信息失败！" + jResult["message"]);
                            }
                            // Unlike phone and code failures, a rejected card closes this lookup
                            // window and releases the reader.
                            this.Close();
                            if (icdev > 0)
                            {
                                CardHelper.rf_usbclose(icdev);
                                timer_query.Stop();
                                rs = false;
                            }
                            return;
                        }

                    }
                    else
                    {
                        // In a QM test area the card query is the same signed QM request as the
                        // flCode branch above.
                        if (SystemCommon.getStringSystemParam("QM_TEST_AREA") == "*" || SystemCommon.getStringSystemParam("QM_TEST_AREA").Contains(geo_Id.ToString()))
                        {
                            string param = "{\"type\":\"2\",\"cardNo\":\"" + partyInfoParams.valueCardId + "\"}";
                            string Url = SystemCommon.getStringSystemParam("QM_URL");
                            string OpenId = SystemCommon.getStringSystemParam("QM_OPEN_ID");
                            string GrantCode = SystemCommon.getStringSystemParam("QM_GRANTRCODE");
                            string OpenKey = SystemCommon.getStringSystemParam("QM_OPEN_KEY");
                            string Action = SystemCommon.getStringSystemParam("QM_MEMBER_QUERY");
                            string Timestamp = StringUtil.CreateTimeStamp();
                            Random rd = new Random();
                            string Nonce = (rd.Next(1, 999) * 1000).ToString();
                            //待签名参数
                            Dictionary<string, string> dic = new Dictionary<string, string>() { { "OpenId", OpenId }, { "GrantCode", GrantCode }, { "Timestamp", Timestamp }, { "Nonce", Nonce } };
                            var sortData = StringUtil.SortStr(dic);
                            //签名

                            var token = StringUtil.HMACSHA1Text(sortData, OpenKey);
                            var encodeToek = StringUtil.HttpUrlEncode(token);
                            string requestdata = "{\"OpenId\":\"" + OpenId + "\",\"GrantCode\":\"" + GrantCode + "\",\"Timestamp\":\"" + Timestamp + "\",\"Nonce\":\"" + Nonce + "\",\"Token\":\"" + encodeToek + "\",\"Action\": \"" + Action + "\",\"Params\":" + param + "}";
                            logger.Info("企迈会员信息查询接口  请求数据：" + param);
                            result = RestClient.postForCrm(Url, requestdata);
                            logger.Info("企迈会员信息查询接口  返回数据：" + result);
                            JObject jResult = (JObject)JsonConvert.DeserializeObject(result);
                            if ("true".Equals(jResult["status"].ToString(), StringComparison.OrdinalIgnoreCase) && result.Contains("请求成功"))
                            {

                                JObject data = (JObject)JsonConvert.DeserializeObject(jResult["data"].ToString());

                                JObject jiObject = (JObject)JsonConvert.DeserializeObject(data["detailInfo"].ToString());
                                PartyInfoWin partyInfoWin = new PartyInfoWin();
                                partyInfoWin.partyId = jiObject["customerId"].ToString();
                                partyInfoWin.partyName.Text = jiObject["username"].ToString();
                                partyInfoWin.partyLevel.Text = jiObject["memberLevel"].ToString();
                                var level = jiObject["memberLevel"].ToString().Trim();
                                if (level == "1")
                                {
                                    salePanel.memberLevel = "普卡会员";
                                }
                                else if (level == "2")
                                {
                                    salePanel.memberLevel = " 银卡会员";
                                }
                                else if (level == "3")
                                {
                                    salePanel.memberLevel = " 金卡会员 ";
                                }
                                else if (level == "4")
                                {
                                    salePanel.memberLevel = "亲友卡";
                                }
                                else
                                {
                                    salePanel.memberLevel = "";
                                }
                                if (string.IsNullOrEmpty(jiObject["totalPoints"].ToString()))
                                {
                                    partyInfoWin.partyIntegral.Text = "0";
                                }
                                else
                                {
                                    partyInfoWin.partyIntegral.Text = jiObject["totalPoints"].ToString();
                                }
                                Decimal decimal1 = Decimal.Parse(string.IsNullOrEmpty(data["giftBalance"].ToString()) ? "0" : data["giftBalance"].ToString());
                                Decimal decimal2 = Decimal.Parse(string.IsNullOrEmpty(data["rechargeBalance"].ToString()) ? "0" : data["rechargeBalance"].ToString());
                                partyInfoWin.cardAmount.Text = (decimal1 + decimal2).ToString();
                                if (label2.Text.Equals("实体卡号:"))
                                {
                                    partyInfoWin.label3.Visible = true;
                                    partyInfoWin.cardAmount.Visible = true;
                                }

                                this.Close();
                                if (icdev > 0)
                                {
                                    CardHelper.rf_usbclose(icdev);
                                    timer_query.Stop();
                                    rs = false;
                                }
                                partyInfoWin.TopLevel = true;
                                partyInfoWin.TopMost = false;
                                partyInfoWin.ShowDialog();

                            }
                            else
                            {
                                if ("true".Equals(jResult["status"].ToString(), StringComparison.OrdinalIgnoreCase))
                                {
                                    logger.Error("企迈会员信息查询接口 失败消息 " + jResult["msg"]);
                                    PosCommons.UI.NewMessageDialog.showDialog("提示消息", "查询会员信息失败！" + jResult["msg"]);
                                }
                                else
                                {
                                    logger.Error("企迈会员信息查询接口 失败消息 " + jResult["message"]);
                                    PosCommons.UI.NewMessageDialog.showDialog("提示消息", "查询会员信息失败！" + jResult["message"]);
                                }
                                this.Close();
                                if (icdev > 0)
                                {
                                    CardHelper.rf_usbclose(icdev);
                                    timer_query.Stop();
                                    rs = false;
                                }
                                return;
                            }

                        }
                        else
                        {
                            // Form-encoded body with all three identifiers; those not set stay
                            // null in partyInfoParams and are concatenated as empty text.
                            string param = "phoneNumber=" + partyInfoParams.phoneNumber + "&openId=" + partyInfoParams.openId + "&valueCardId=" + partyInfoParams.valueCardId;
                            string para = SystemCommon.getStringSystemParam("RESTFUL_URL");
                            // Posts to the consumer/integralpos path under RESTFUL_URL and maps
                            // the reply onto PartyResponseModel.
                            string resultData = RestClient.post(para + "consumer/integralpos", param);
                            var results = JsonConvert.DeserializeObject<PartyResponseModel>(resultData);
                            // status "0" is success; the integral object supplies party id, name,
                            // level and points, with empty points shown as "0".
                            if (results.status == "0")
                            {

                                PartyInfoWin partyInfoWin = new PartyInfoWin();
                                partyInfoWin.partyId = results.integral.partyId;
                                partyInfoWin.partyName.Text = results.integral.partyName;
                                partyInfoWin.partyLevel.Text = results.integral.levelId;
                                salePanel.memberLevel = results.integral.levelId;
                                if (string.IsNullOrEmpty(results.integral.totalIntegral))
                                    partyInfoWin.partyIntegral.Text = "0";
                                else
                                    partyInfoWin.partyIntegral.Text = results.integral.totalIntegral;
                                // The balance shown here is the one computed from the card-status
                                // query at the start of this method.
                                partyInfoWin.cardAmount.Text = balance;
                                if (label2.Text.Equals("实体卡号:"))
                                {
                                    partyInfoWin.label3.Visible = true;
                                    partyInfoWin.cardAmount.Visible = true;
                                }
                                this.Close();
                                if (icdev > 0)
                                {
                                    CardHelper.rf_usbclose(icdev);
                                    timer_query.Stop();
                                    rs = false;
                                }
                                partyInfoWin.TopLevel = true;
                                partyInfoWin.TopMost = false;
                                partyInfoWin.ShowDialog();
                            }
                            else
                            {
                                // Failure shows the service message, then closes this window and
                                // the reader as on the QM branches.
                                NewMessageDialog.showDialog("提示消息", "查询会员信息失败！" + results.message);
                                this.Close();
                                if (icdev > 0)
                                {
                                    CardHelper.rf_usbclose(icdev);
                                    timer_query.Stop();
                                    rs = false;
                                }
                            }
                        }
                    }
                    }
                
            }
            catch (Exception ex)
            {
                // Any exception, including a null from parsing, is logged and reported as a card
                // data failure in a tip that closes after 3 seconds.
                logger.Error("PartyWindow Confirm_Click1 exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                PosCommons.UI.TipsDialog.show("提示信息", "失败原因：实体卡加载数据异常，请稍后再试！");
                PosCommons.UI.TipsDialog.second = 3;
                PosCommons.UI.TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// 卡号点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cardId_Click(object sender, EventArgs e)
        {
            // Switches to member-code mode and always clears the device tokens on SalePanel first,
            // so a new code cannot be sold against an earlier member's device tokens.
            try
            {
                salePanel.ftoken = "";

                salePanel.assetId = "";
                salePanel.barCode = "";
                salePanel.NFCBarCode = "";
                this.textBox1.Text = "";
                this.textBox1.Select();
                this.label2.Text = "会员码:";
                this.cardId.Appearance.BackColor = Color.Blue;
                this.phoneNum.Appearance.BackColor = Color.Gray;
                this.simpleButton1.Appearance.BackColor = Color.Gray;
                // rs false stops card polling while the reader handle stays open for a later
                // switch back to card mode.
                if (icdev > 0)
                {
                    rs = false;

                }
                // Listeners are stopped before they are started again, as in the first
                // constructor, and openStr marks them as started.
                if (UserModel.isPrintParameter.qtEquipment.Contains("Y"))
                {
                    openStr = "1";
                    ABCPStop.stopMember();
                    ABCPStop.stopNFCMember();
                    ABCPStart();//蜻蜓开启监会员
                    ABCPNFCStart();//NFC开启监会员

                }
            }
            catch (Exception ex)
            {
                logger.Error("PartyWindow cardId_Click:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        public void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Keys.Return and Keys.Enter are the same value, so the synthetic Enter sent by
                // the ABCP callbacks is handled here too.
                if (e.KeyCode == Keys.Return)
                {
                    if (this.label2.Text.Equals("手机号:"))
                    {
                        if (this.textBox1.Text.Trim().Length != 11)
                        {
                            NewMessageDialog.showDialog("提示消息", "请输入正确的手机号");
                            return;
                        }
                    }
                    else if (this.label2.Text.Equals("会员码:"))
                    {
                        if (SystemCommon.flCode == "08" || SystemCommon.flCode == "11")
                        {
                            if (this.textBox1.Text.Trim().Length != 18 && this.textBox1.Text.Trim().Length != 20 && this.textBox1.Text.Trim().Length != 16)
                            {
                                NewMessageDialog.showDialog("提示消息", "请输入正确的会员码");
                                return;
                            }
                        }
                        else if (SystemCommon.getStringSystemParam("QM_TEST_AREA") == "*" || SystemCommon.getStringSystemParam("QM_TEST_AREA").Contains(geo_Id.ToString()))
                        {
                            if (this.textBox1.Text.Trim().Length != 18 && this.textBox1.Text.Trim().Length != 20 && this.textBox1.Text.Trim().Length != 16)
                            {
                                NewMessageDialog.showDialog("提示消息", "请输入正确的会员码");
                                return;
                            }
                        }
                        else
                        {
                            if (this.textBox1.Text.Trim().Length != 22)
                            {
                                NewMessageDialog.showDialog("提示消息", "请输入正确的会员码");
                                return;
                            }
                        }
                    }
                    // Confirm_Click repeats these checks and also handles phone lookups and card
                    // numbers; invalid input was already rejected here.
                    Confirm_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                logger.Error("PartyWindow textBox1_KeyDown:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        /// <summary>
        /// 连接读卡射频
        /// </summary>
        private void conn()
        {
            try
            {
                // rf_usbopen returns the device handle, and a positive value means the reader
                // opened; on success the reader beeps, rs arms polling and timer_query starts.
                icdev = CardHelper.rf_usbopen();
                if (icdev > 0)
                {
                    rs = true;
                    CardHelper.rf_beep(icdev, 50);
                    // timer_query has no Interval set in the designer, so it ticks at the WinForms
                    // default of 100 ms.
                    timer_query.Start();
                }
            }
            catch (Exception ex)
            {
                logger.Error("连接射频出错" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        private void timer_query_Tick(object sender, EventArgs e)
        {
            try
            {
                // Polling needs an open reader, rs armed and simpleButton1 blue, which is
                // physical-card mode; the colour stands in for the mode here.
                if (icdev > 0 && rs && this.simpleButton1.Appearance.BackColor == Color.Blue)
                {
                    // rs is cleared before any reader call; WinForms timer ticks keep arriving
                    // while the modal dialogs opened by Confirm_Click run, and this stops a second
                    // read from starting meanwhile.
                    rs = false;
                    int controlByte = 0;

                    //寻卡函数
                    int st = CardHelper.rf_card(icdev, 1, snr);
                    // A non-zero status means no card is in the field; rs is re-armed so the next
                    // tick tries again.
                    if (st != 0)
                    {
                        rs = true;
                        return;
                    }
                    // Authentication or read failures return with rs still false, so polling stays
                    // off until simpleButton1_Click arms it again.
                    st = CardHelper.rf_authentication(icdev, 1, controlByte);
                    if (st != 0)
                    {
                        NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.OkOnly, "验证密码失败！");
                        return;
                    }

                    byte[] cardDesData = new byte[16];

                    //读卡函数，1块
                    st = CardHelper.rf_read(icdev, 1, cardDesData);
                    if (st != 0)
                    {
                        return;
                    }
                    String s1 = "";
                    String cardId;
                    if (cardDesData != null)
                    {
                        for (int i = 0; i < cardDesData.Length; i++)
                        {
                            // Each of the 16 block bytes becomes two uppercase hex digits, giving
                            // 32 characters.
                            s1 += cardDesData[i].ToString("X2");
                        }
                    }
                    cardId = null;
                    if (string.IsNullOrEmpty(s1))
                    {
                        return;
                    }
                    // The card number is the first 13 hex digits; for example bytes 12 34 56 78 9A
                    // BC 0D ... give "123456789ABC0".
                    if (s1.Length >= 13)
                    {
                        cardId = s1.Substring(0, 13);
                    }
                    else
                    {
                        cardId = s1.Substring(0, s1.Length);
                    }
                    textBox1.Text = cardId;
                    // With label2 showing "实体卡号:", Confirm_Click passes the number straight to
                    // Confirm_Click1.
                    Confirm_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                logger.Error("PartyWindowNew timer_query_Tick" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                // Any failure while reading shuts the reader down and closes the lookup window.
                if (icdev > 0)
                {
                    CardHelper.rf_usbclose(icdev);
                    timer_query.Stop();
                    rs = false;
                }
                this.Close();
            }
        }
        /// <summary>
        /// 实体卡号点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Switches to physical-card mode: stops the device listeners, clears the input, turns
            // simpleButton1 blue for timer_query_Tick, and opens the reader on first use.
            try
            {
                if (UserModel.isPrintParameter.qtEquipment.Contains("Y"))
                {
                    openStr = "0";
                    salePanel.ftoken = "";

                    salePanel.assetId = "";
                    salePanel.barCode = "";
                    salePanel.NFCBarCode = "";
                    ABCPStop.stopMember();
                    ABCPStop.stopNFCMember();
                }
                this.textBox1.Text = "";
                this.textBox1.Select();
                this.label2.Text = "实体卡号:";
                this.simpleButton1.Appearance.BackColor = Color.Blue;
                this.cardId.Appearance.BackColor = Color.Gray;
                this.phoneNum.Appearance.BackColor = Color.Gray;
                if (icdev == 0 || icdev < 0)
                {
                    conn();
                }
                // Re-arms polling even when the reader was already open, undoing the rs false left
                // by other modes or by a failed read.
                if (icdev > 0)
                {
                    rs = true;
                }
            }
            catch (Exception ex)
            {
                logger.Error("PartyWindowNew simpleButton1_Click" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }
        /// <summary>
        /// Set to "1" wherever the ABCP listeners are started and "0" where they are stopped on
        /// leaving member-code mode.
        /// </summary>
        public string openStr = "0";
        /// <summary>
        /// Starts the ABCP listener with executor "dragonfly" on the opencard page. When the
        /// callback reports a successful opening, it copies barCode, ftoken and assetId to
        /// SalePanel and feeds the returned alipayUid into the member-code path via a synthetic
        /// Enter.
        /// </summary>
        public void ABCPStart()
        {
            string serviceParams = "";
            JObject extInfo = new JObject();
            // extInfo and params are serialized to compact strings and stored as string values in
            // ablJson, so serviceParams carries JSON nested inside JSON text.
            extInfo.Add("captureUIMode", 7);
            extInfo.Add("speedyMode", "speedyMember");
            extInfo.Add("speedy_enter_sound", "rocket_scanface_member");
            JObject jParams = new JObject();

            jParams.Add("providerId", SystemCommon.getStringSystemParam("QT_PROVIDER_ID"));
            jParams.Add("appId", SystemCommon.getStringSystemParam("QT_APP_ID"));
            jParams.Add("templateId", SystemCommon.getStringSystemParam("QT_TEMPLATE_ID"));
            jParams.Add("callbackType", SystemCommon.getStringSystemParam("QT_CALLBACK_TYPE"));
            jParams.Add("sceneCode", "zcard");

            JObject ablJson = new JObject();
            ablJson.Add("bpaasExecutor", "dragonfly");
            ablJson.Add("bpaasSign", "<BPAAS_SIGN>");
            ablJson.Add("page", "opencard");
            ablJson.Add("operateType", "show");
            ablJson.Add("params", jParams.ToString(Newtonsoft.Json.Formatting.None));
            ablJson.Add("extInfo", extInfo.ToString(Newtonsoft.Json.Formatting.None));
            serviceParams = ablJson.ToString(Newtonsoft.Json.Formatting.None);
            logger.Debug("蜻蜓验证会员请求参数：appId：" + appId + "\nserviceCode：BPaaSTemplatePosV1\nserviceParams：" + serviceParams);
            // The first callback is left empty; all handling is in the second one, which parses
            // result.
            AbcpInvoke.AbcpStartService(appId, "BPaaSTemplatePosV1", serviceParams,
                (int code, string subCode, string subMsg, string result) =>
                {
                },
                (int code, string subCode, string subMsg, string result) =>
                {
                    // 展示回调结果
                    if (result != "")
                    {
                        JObject json = (JObject)JsonConvert.DeserializeObject(result);
                        logger.Debug("蜻蜓刷脸会员返回值：" + json.ToString());
                        if (json != null)
                        {
                            if (json["result"] == null) { return; }
                            if (json["result"]["extInfo"] == null) { return; }
                            if (json["result"]["code"] == null) { return; }
                            // Only a result code of "1000" continues; a missing result, extInfo or
                            // code ends the callback silently.
                            if (json["result"]["code"].ToString() != "1000") { return; }
                            string extInfoText = json["result"]["extInfo"].ToString();
                            JObject extInfoJson = (JObject)JsonConvert.DeserializeObject(extInfoText);
                            // extInfo is JSON text parsed again; it must carry both code and
                            // subCode before openResult is examined.
                            if (extInfoJson["code"] != null && extInfoJson["subCode"] != null)
                            {
                                if (extInfoJson["code"] != null)
                                {
                                    if (extInfoJson["openResult"] == null)
                                    {
                                        return;
                                    }
                                    else
                                    {
                                        // openResult "1" is a successful opening; "0" and "2" only
                                        // show a message, and other values do nothing.
                                        if (extInfoJson["openResult"].ToString() == "1")
                                        {
                                            // 1 开通成功
                                            string alipayUid = extInfoJson["alipayUid"].ToString();//支付宝账号
                                            if (extInfoJson["barCode"] == null)
                                            {
                                                salePanel.barCode = "";
                                            }
                                            else
                                            {
                                                // A missing barCode or ftoken sets the SalePanel
                                                // value to "", so an earlier member's value is not
                                                // kept.
                                                salePanel.barCode = extInfoJson["barCode"].ToString();//支付宝二维码
                                            }
                                            if (extInfoJson["ftoken"] == null)
                                            {
                                                salePanel.ftoken = "";
                                            }
                                            else
                                            {
                                                salePanel.ftoken = extInfoJson["ftoken"].ToString();//支付token
                                            }
                                            // cardExtInfo, crmMemberInfo and zcardBindResult are
                                            // each JSON text parsed in turn to reach assetId; a
                                            // missing zcardBindResult or assetId leaves assetId
                                            // "".
                                            string cardExtInfo = extInfoJson["cardExtInfo"].ToString();//蜻蜓会员卡对象
                                            JObject cardExtInfojson = (JObject)JsonConvert.DeserializeObject(cardExtInfo);
                                            string crmMemberInfo = cardExtInfojson["crmMemberInfo"].ToString();//卡实体
                                            JObject crmMemberInfojson = (JObject)JsonConvert.DeserializeObject(crmMemberInfo);
                                            if (crmMemberInfo == null || crmMemberInfojson["zcardBindResult"] == null)
                                            {
                                                salePanel.assetId = "";
                                            }
                                            else
                                            {
                                                string zcardBindResult = crmMemberInfojson["zcardBindResult"].ToString();//卡实体
                                                if (zcardBindResult == null)
                                                {
                                                    salePanel.assetId = "";
                                                }
                                                else
                                                {
                                                    JObject zcardBindResultjson = (JObject)JsonConvert.DeserializeObject(zcardBindResult);
                                                    if (zcardBindResultjson["assetId"] == null)
                                                    {
                                                        salePanel.assetId = "";
                                                    }
                                                    else
                                                    {
                                                        salePanel.assetId = zcardBindResultjson["assetId"].ToString();
                                                    }
                                                }

                                            }
                                            // The identifier then goes through textBox1_KeyDown,
                                            // so its length must fit the member-code rule; 16
                                            // characters are sent as userId and 18 or 20 as
                                            // customerId.
                                            this.textBox1.Text = alipayUid;
                                            // Enter reaches textBox1_KeyDown with the device-supplied
                                            // code, so the code goes through the same length check
                                            // as typed input.
                                            textBox1_KeyDown(this.textBox1, new KeyEventArgs(Keys.Enter));
                                        }
                                        else if (extInfoJson["openResult"].ToString() == "0")
                                        {
                                            NewMessageDialog.showDialog("提示消息", "蜻蜓设备会员开卡结果为0未知！");
                                        }
                                        else if (extInfoJson["openResult"].ToString() == "2")
                                        {
                                            NewMessageDialog.showDialog("提示消息", "蜻蜓设备会员开卡结果为2开通失败！");

                                        }
                                    }
                                }
                            }
                        }
                    }
                });
        }

        /// <summary>
        /// Starts the ABCP listener with executor "nfc" under service code "BPaaSCashier". Scanned
        /// card codes and successful openings are both fed into the member-code path with a
        /// synthetic Enter.
        /// </summary>
        public void ABCPNFCStart()
        {
            string serviceParams = "";
            JObject jParams = new JObject();
            jParams.Add("providerId", SystemCommon.getStringSystemParam("QT_PROVIDER_ID"));
            jParams.Add("appId", SystemCommon.getStringSystemParam("QT_APP_ID"));
            jParams.Add("templateId", SystemCommon.getStringSystemParam("QT_TEMPLATE_ID"));
            JObject ablJson = new JObject();
            // Unlike ABCPStart, no extInfo or callback type is sent, only the provider, app and
            // template ids.
            ablJson.Add("bpaasExecutor", "nfc");
            ablJson.Add("page", "opencard");
            ablJson.Add("operateType", "show");
            ablJson.Add("params", jParams.ToString(Newtonsoft.Json.Formatting.None));
            serviceParams = ablJson.ToString(Newtonsoft.Json.Formatting.None);
            logger.Debug("NFC验证会员请求参数：appId：" + appId + "\nserviceCode：BPaaSCashier\nserviceParams：" + serviceParams);
            // Same callback pattern as ABCPStart: the first callback is empty and the second
            // parses result.
            AbcpInvoke.AbcpStartService(appId, "BPaaSCashier", serviceParams,
            (int code, string subCode, string subMsg, string result) =>
            {
                },
                (int code, string subCode, string subMsg, string result) =>
                {
                    // 展示回调结果
                    if (result != "")
                    {
                        JObject json = (JObject)JsonConvert.DeserializeObject(result);
                        logger.Debug("NFC会员返回值：" + json.ToString());
                        if (json != null)
                        {
                            if (json["result"] == null) { return; }
                            if (json["result"]["extInfo"] == null) { return; }
                            if (json["result"]["code"] == null) { return; }
                            if (json["result"]["code"].ToString() != "1000") { return; }

                            string extInfo = json["result"]["extInfo"].ToString();
                            JObject extInfoJson = (JObject)JsonConvert.DeserializeObject(extInfo);
                            if (extInfoJson["code"] != null && extInfoJson["subCode"] != null)
                            {
                                if (extInfoJson["code"] != null)
                                {
                                    // Without openResult the event is treated as a scan: a
                                    // non-empty cardCode is written to the input and looked up as
                                    // a member code.
                                    if (extInfoJson["openResult"] == null)
                                    {

                                        if (extInfoJson["cardCode"].ToString() != "")
                                        {
                                            if (extInfoJson["cardCode"] != null)
                                            {

                                                string alipayUid = extInfoJson["cardCode"].ToString();//NFC扫码枪条码识别
                                                logger.Debug("NFC设备扫码头识别" + alipayUid);
                                                this.textBox1.Text = alipayUid;
                                                textBox1_KeyDown(this.textBox1, new KeyEventArgs(Keys.Enter));
                                            }
                                        }


                                    }
                                    else
                                    {
                                        // On openResult "1", alipayUid goes to
                                        // SalePanel.NFCBarCode and also becomes the looked-up
                                        // code; ftoken falls back to "" when missing.
                                        if (extInfoJson["openResult"].ToString() == "1")
                                        {
                                            // 1 开通成功
                                            if (extInfoJson["alipayUid"] == null)
                                            {
                                                salePanel.NFCBarCode = "";
                                            }
                                            else
                                            {
                                                salePanel.NFCBarCode = extInfoJson["alipayUid"].ToString();//NFC支付宝二维码
                                            }
                                            if (extInfoJson["ftoken"] == null)
                                            {
                                                salePanel.ftoken = "";
                                            }
                                            else
                                            {
                                                salePanel.ftoken = extInfoJson["ftoken"].ToString();//NFC支付token
                                            }
                                            this.textBox1.Text = extInfoJson["alipayUid"].ToString();
                                            textBox1_KeyDown(this.textBox1, new KeyEventArgs(Keys.Enter));
                                        }
                                        else if (extInfoJson["openResult"].ToString() == "0")
                                        {
                                            NewMessageDialog.showDialog("提示消息", "NFC设备会员开卡结果为0未知！");
                                        }
                                        else if (extInfoJson["openResult"].ToString() == "2")
                                        {
                                            NewMessageDialog.showDialog("提示消息", "NFC设备会员开卡结果为2开通失败！");
                                        }
                                    }
                                }
                            }
                        }
                    }
                });
        }

        /// <summary>
        /// Runs the lookup as soon as the window loads when the second constructor supplied a code,
        /// so no key press is needed.
        /// </summary>
        private void PartyWindowNew_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(czStr))
            {
                Confirm_Click(null, null);
            }
        }
    }
}
