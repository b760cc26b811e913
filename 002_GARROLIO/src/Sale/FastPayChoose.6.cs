using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PosCommons.CommonMethod;
using PosCommons.Moudule;
using PosCommons.UI;

namespace Sale
{
    /// <summary>
    /// The members of the quick-pay window that no other piece holds: the pay-code scanners of the
    /// face/NFC device, the payment log, the pay-code Enter key and the buttons without handlers.
    /// </summary>
    public partial class FastPayChoose : Form
    {
        /// <summary>
        /// Face-pay on the "蜻蜓" device: the pay code it reads is paid as a scanned one.
        /// </summary>
        private void ABCPStart()
        {
            startPayCodeService("dragonfly");
        }

        /// <summary>
        /// The device's NFC/scan head: the code it reads is paid as a scanned one.
        /// </summary>
        private void ABCPNFCStart()
        {
            startPayCodeService("nfc");
        }

        private void startPayCodeService(string executor)
        {
            JObject jParams = new JObject();
            jParams.Add("providerId", SystemCommon.getStringSystemParam("QT_PROVIDER_ID"));
            jParams.Add("appId", SystemCommon.getStringSystemParam("QT_APP_ID"));
            jParams.Add("templateId", SystemCommon.getStringSystemParam("QT_TEMPLATE_ID"));
            jParams.Add("amount", label3.Text);
            JObject ablJson = new JObject();
            ablJson.Add("bpaasExecutor", executor);
            ablJson.Add("page", "pay");
            ablJson.Add("operateType", "show");
            ablJson.Add("params", jParams.ToString(Formatting.None));
            AbcpInvoke.AbcpStartService(appId, "BPaaSCashier", ablJson.ToString(Formatting.None),
                (int code, string subCode, string subMsg, string result) =>
                {
                },
                (int code, string subCode, string subMsg, string result) =>
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        return;
                    }
                    JObject json = (JObject)JsonConvert.DeserializeObject(result);
                    if (json == null || json["result"] == null || json["result"]["code"] == null || json["result"]["code"].ToString() != "1000" || json["result"]["extInfo"] == null)
                    {
                        return;
                    }
                    JObject extInfo = (JObject)JsonConvert.DeserializeObject(json["result"]["extInfo"].ToString());
                    JToken payCode = extInfo["barCode"] ?? extInfo["cardCode"];
                    if (payCode != null && payCode.ToString() != "")
                    {
                        BeginInvoke((MethodInvoker)delegate
                        {
                            textBox_MemberPayCode.Text = payCode.ToString();
                            simpleButtonOK_Click(textBox_MemberPayCode, EventArgs.Empty);
                        });
                    }
                });
        }

        /// <summary>
        /// The payment client's log (DLLS\payment.log beside the program): today's lines go to
        /// temporaryList, and the message of the last answer to tempTxt3.
        /// </summary>
        private void getLog()
        {
            temporaryList.Clear();
            tempTxt3 = "移动支付失败";
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DLLS", "payment.log");
            if (!File.Exists(path))
            {
                return;
            }
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            temporaryList.AddRange(File.ReadAllLines(path).Where(l => l.StartsWith(today)));
            if (temporaryList.Count > 0)
            {
                string last = temporaryList[temporaryList.Count - 1];
                tempTxt3 = last.Substring(last.LastIndexOf(':') + 1);
            }
        }

        /// <summary>
        /// A scanner ends the pay code with Enter.
        /// </summary>
        private void textBox_MemberPayCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                simpleButtonOK_Click(sender, e);
            }
        }

        /// <summary>
        /// Page-down for the promotion grid, ten rows at a time (simpleButton10 pages up).
        /// </summary>
        private void simpleButton27_Click(object sender, EventArgs e)
        {
            if (gridView1.TopRowIndex + 10 < gridView1.RowCount)
            {
                gridPage1++;
                gridView1.TopRowIndex += 10;
                gridView1.FocusedRowHandle = gridView1.TopRowIndex;
            }
        }

        /// <summary>
        /// 返回: back to the sale without paying; the device scanners are stopped.
        /// </summary>
        private void simpleButton_return_Click(object sender, EventArgs e)
        {
            if (UserModel.isPrintParameter.qtEquipment.Contains("Y"))
            {
                ABCPStop.stopMobilePayment();
                ABCPStop.stopNFCMobilePayment();
            }
            Close();
        }
    }
}
