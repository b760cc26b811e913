/*
 * Runs a member top-up (储值) flow in a borderless status dialog, starting as soon as the form is
 * constructed. QMMemberStorage builds nested JSON service parameters and passes them to
 * AbcpInvoke.AbcpStartService. Its second callback unwraps the layered JSON reply and, when every
 * level reports code "1000", stores alipayUid, ftoken and assetId in static fields and calls
 * startQMCZ. startQMCZ signs a request with HMAC-SHA1, posts it with RestClient.postForCrm and, on
 * code "0", sets DialogResult to OK. Every failure path calls ABCPStop.stopMemberStored, turns
 * okBtn into a close button and shows a red message. okBtn_Click uses the button's text as the
 * dialog's state.
 */
using PosCommons.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PosCommons.CommonMethod;
using PosCommons.Model.ProductModel;
using PosCommons;
using PosCommons.DAOSql;
using PosCommons.Model.PosModel;
using PosCommons.Model.UserModel;
using System.Xml;
using NLog;
using Sale.cx;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PosCommons.Model.CaiGou;
using System.Web;
using PosCommons.NetWork;
using PosCommons.Model;
using System.Globalization;


namespace sale
{
    public class merberStorageWin : Form
    {
        #region 属性
        private Logger logger = LogManager.GetCurrentClassLogger();

        #endregion

        private System.Windows.Forms.Timer timer_query;
        /// <summary>
        /// Is still "" when the constructor passes it to QMMemberStorage, because field
        /// initializers run before the constructor body. The member node is therefore left out of
        /// that request.
        /// </summary>
        public string partyId = "";
        private Label label1;
        private SoundButton okBtn;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// These two values are the first two arguments to AbcpStartService and are also written to
        /// the debug log.
        /// </summary>
        private static string appId = "YOUR_ALIPAY_APP_ID";
        private static string serviceCode = "BPaaSCashier";
        //支付宝
        public static string customerId = "";
        public static string alipayUid = "";
        public static string ftoken = "";
        public static string assetId = "";
        public static string barCode = "";

        /// <summary>
        /// QMMemberStorage runs before InitializeComponent, so the request is issued before label1
        /// and okBtn exist. Its callback later writes to both.
        /// </summary>
        public merberStorageWin()
        {
            QMMemberStorage(this.partyId);
            InitializeComponent();
        }

        //企迈会员储值
        public void QMMemberStorage(string partyId) {
            string xappId = "";
            string openId = "";
            
            if (SystemCommon.flCode == "08" || SystemCommon.flCode == "11")
            {
                openId = SystemCommon.getStringSystemParam("QM_OPEN_ID");
            }
            else {
                openId = SystemCommon.getStringSystemParam("QM_OPEN_ID");
            }

            JObject getPaas = new JObject();
            // phoneNo, and with it the member node, is added only for a non-empty partyId.
            if (!string.IsNullOrEmpty(partyId))
            {
                getPaas.Add("phoneNo", partyId);
            }
            // bizParams is a list of paramKey/paramData pairs: templateId, openId and multiMark,
            // where multiMark is the store id from UserLoginModel.PRODUCT_STORE_ID.
            JArray bizParams = new JArray();
            JObject obj1 = new JObject();
            obj1.Add("paramKey", "templateId");
            obj1.Add("paramData", SystemCommon.getStringSystemParam("QT_TEMPLATE_ID"));
            bizParams.Add(obj1);
            JObject obj2 = new JObject();
            obj2.Add("paramKey", "openId");
            obj2.Add("paramData", openId);
            bizParams.Add(obj2);
            JObject obj3 = new JObject();
            obj3.Add("paramKey", "multiMark");
            obj3.Add("paramData", UserLoginModel.PRODUCT_STORE_ID);
            bizParams.Add(obj3);
            JObject contentParams = new JObject();
            contentParams.Add("bizParams", bizParams);
            JObject openCardParams = new JObject();
            openCardParams.Add("cardProviderId", SystemCommon.getStringSystemParam("QT_PROVIDER_ID"));
            openCardParams.Add("cardAppId", SystemCommon.getStringSystemParam("QT_APP_ID"));
            openCardParams.Add("templateId", SystemCommon.getStringSystemParam("QT_TEMPLATE_ID"));
            openCardParams.Add("callbackType", SystemCommon.getStringSystemParam("QT_CALLBACK_TYPE"));
            openCardParams.Add("sceneCode", "zcard");
            JObject pamas = new JObject();
            if (!string.IsNullOrEmpty(partyId))
            {
                pamas.Add("member", getPaas);
            }
            pamas.Add("contentParams", contentParams);
            pamas.Add("openCardParams", openCardParams);
            JObject serviceParams = new JObject();
            serviceParams.Add("bpaasExecutor", "dragonfly");
            serviceParams.Add("bpaasDisableEvent", false);
            serviceParams.Add("bpaasSign", "YOUR_BPAAS_SIGN");
            serviceParams.Add("page", "rechargeCard");
            serviceParams.Add("operateType", "show");
            // The payload is embedded as a compact JSON string rather than a nested object, so the
            // receiver gets an escaped string such as "{\"contentParams\":...}".
            serviceParams.Add("params", pamas.ToString(Newtonsoft.Json.Formatting.None));
            // xappId receives the whole serialized serviceParams. That text is both logged and
            // passed as the third argument to AbcpStartService.
            xappId = serviceParams.ToString(Newtonsoft.Json.Formatting.None);
            this.logger.Debug("会员储值请求参数：appId：" + appId + "\nserviceCode：" + serviceCode + "\nserviceParams：" + xappId);
            // The first callback is empty, so all handling is in the second. An empty result does
            // nothing, which leaves the dialog showing its waiting text.
            AbcpInvoke.AbcpStartService(appId, serviceCode, xappId, (code, subCode, subMsg, result) =>
            {
            }, (code, subCode, subMsg, result) =>
            {
                if (result != "")
                {
                    // The reply is layered: result.code must be "1000", and result.extInfo is a
                    // JSON string that is parsed again and must carry its own code "1000". A
                    // missing level or any other code leads to the same stop-and-show-failure
                    // block.
                    JObject objresult = (JObject)JsonConvert.DeserializeObject(result);
                    this.logger.Debug("会员储值请求储值返回结果：" + objresult.ToString());
                    if (objresult != null)
                    {
                        if (objresult["result"] != null)
                        {
                            if (objresult["result"]["code"] != null)
                            {
                                if (objresult["result"]["code"].ToString() == "1000")
                                {
                                    if (objresult["result"]["extInfo"] != null)
                                    {
                                        string extInfo = objresult["result"]["extInfo"].ToString();
                                        JObject eninfo = (JObject)JsonConvert.DeserializeObject(extInfo);
                                        if (eninfo["code"] != null && eninfo["code"].ToString() == "1000")
                                        {
                                            if (eninfo["barCode"] != null)
                                            {
                                                // Requires barCode. rechargeSelected is another JSON
                                                // string, and its "key" becomes the itemSkuId sent
                                                // to startQMCZ.
                                                string barCode = eninfo["barCode"].ToString();
                                                string rechargeSelected = eninfo["rechargeSelected"].ToString();
                                                JObject objrecharge = (JObject)JsonConvert.DeserializeObject(rechargeSelected);
                                                string itemSkuId = objrecharge["key"].ToString();
                                                // When alipayUid is absent, the static alipayUid,
                                                // ftoken and assetId are cleared, and startQMCZ
                                                // runs with an empty alipayUid.
                                                alipayUid = "";
                                                ftoken = "";
                                                assetId = "";
                                                if (eninfo["alipayUid"] != null)
                                                {
                                                    alipayUid = eninfo["alipayUid"].ToString();
                                                    if (eninfo["barCode"] == null)
                                                    {
                                                        barCode = "";
                                                    }
                                                    else
                                                    {
                                                        barCode = eninfo["barCode"].ToString();
                                                    }
                                                    if (eninfo["ftoken"] == null)
                                                    {
                                                        ftoken = "";
                                                    }
                                                    else
                                                    {
                                                        ftoken = eninfo["ftoken"].ToString();
                                                    }
                                                    // cardExtInfo, crmMemberInfo and zcardBindResult are
                                                    // each JSON strings parsed in turn to reach assetId.
                                                    // assetId falls back to "" when crmMemberInfo parses
                                                    // to null or when zcardBindResult or assetId is
                                                    // absent. Example: a zcardBindResult of
                                                    // {"assetId":"A1"} gives assetId "A1".
                                                    string cardExtInfo = eninfo["cardExtInfo"].ToString();
                                                    JObject objcardExt = (JObject)JsonConvert.DeserializeObject(cardExtInfo);
                                                    string crmMemberInfo = objcardExt["crmMemberInfo"].ToString();
                                                    JObject objName = (JObject)JsonConvert.DeserializeObject(crmMemberInfo);
                                                    if (objName == null)
                                                    {
                                                        assetId = "";
                                                    }
                                                    else
                                                    {
                                                        if (objName["zcardBindResult"] == null)
                                                        {
                                                            assetId = "";
                                                        }
                                                        else
                                                        {
                                                            string zcardBindResult = objName["zcardBindResult"].ToString();
                                                            if (zcardBindResult == null)
                                                            {
                                                                assetId = "";
                                                            }
                                                            else
                                                            {
                                                                JObject objzcard = (JObject)JsonConvert.DeserializeObject(zcardBindResult);
                                                                if (objzcard["assetId"] == null)
                                                                {
                                                                    assetId = "";
                                                                }
                                                                else
                                                                {
                                                                    assetId = objzcard["assetId"].ToString();
                                                                }
                                                            }
                                                        }
                                                    }

                                                }


                                                // Only barCode, itemSkuId and alipayUid are passed
                                                // on. ftoken and assetId stay in the static fields.
                                                startQMCZ(barCode, itemSkuId, alipayUid);
                                            }
                                            else
                                            {
                                                // The failure pattern: stop the service, and change
                                                // okBtn to "关闭" so the next click closes without
                                                // asking. label1 then shows the red failure text.
                                                ABCPStop.stopMemberStored();
                                                this.okBtn.Text = "关闭";
                                                this.label1.Text = "会员储值失败,请再试一下!";
                                                this.label1.ForeColor = Color.Red;
                                            }
                                        }
                                        else
                                        {
                                            ABCPStop.stopMemberStored();
                                            this.okBtn.Text = "关闭";
                                            this.label1.Text = "会员储值失败,请再试一下!";
                                            this.label1.ForeColor = Color.Red;
                                        }
                                    }
                                    else
                                    {
                                        ABCPStop.stopMemberStored();
                                        this.okBtn.Text = "关闭";
                                        this.label1.Text = "会员储值失败,请再试一下!";
                                        this.label1.ForeColor = Color.Red;
                                    }
                                }
                                else
                                {
                                    ABCPStop.stopMemberStored();
                                    this.okBtn.Text = "关闭";
                                    this.label1.Text = "会员储值失败,请再试一下!";
                                    this.label1.ForeColor = Color.Red;
                                }
                            }
                            else
                            {
                                ABCPStop.stopMemberStored();
                                this.okBtn.Text = "关闭";
                                this.label1.Text = "会员储值失败,请再试一下!";
                                this.label1.ForeColor = Color.Red;
                            }
                        }
                        else
                        {
                            ABCPStop.stopMemberStored();
                            this.okBtn.Text = "关闭";
                            this.label1.Text = "会员储值失败,请再试一下!";
                            this.label1.ForeColor = Color.Red;
                        }

                    }
                }
            });
        }
        
        //企迈会员储值提交
        public void startQMCZ(string barCode ,string itemSkuId,string alipayUid)
        {
            try
            {
                string url = SystemCommon.getStringSystemParam("QM_STORED_VALUE_URL");
                string openId = "";
                string grantCode = "";
                string openKey = "";
                if (SystemCommon.flCode == "08" || SystemCommon.flCode == "11")
                {
                    openId = SystemCommon.getStringSystemParam("QM_OPEN_ID");
                    grantCode = SystemCommon.getStringSystemParam("QM_GRANTRCODE");
                    openKey = SystemCommon.getStringSystemParam("QM_OPEN_KEY");
                    
                }
                else {
                    openId = SystemCommon.getStringSystemParam("QM_OPEN_ID");
                    grantCode = SystemCommon.getStringSystemParam("QM_GRANTRCODE");
                    openKey = SystemCommon.getStringSystemParam("QM_OPEN_KEY");
                }
                
                string discountAmountCalculation = SystemCommon.getStringSystemParam("QM_DISCOUNT_AMOUNT_CALCULATION");
                // The nonce is a multiple of 1000, from 1000 to 998000, since Next's upper bound
                // is exclusive. Example: Next returns 42, giving "42000".
                string timestamp = StringUtil.CreateTimeStamp();
                Random rn = new Random();
                string nonce = (rn.Next(1, 999) * 1000).ToString();
                // The four pairs are ordered by StringUtil.SortStr, signed with HMAC-SHA1 using
                // openKey as the key, then URL-encoded into token. The body carries the same four
                // values, so they must not change after signing.
                var pairs = new System.Collections.Generic.Dictionary<string, string>()
                  {
                    { "openId", openId },
                    { "grantCode", grantCode},
                    { "timestamp", timestamp },
                    { "nonce", nonce }
                  };
                string sortstr = StringUtil.SortStr(pairs);
                string pUrl = StringUtil.HMACSHA1Text(sortstr, openKey);
                string token = StringUtil.HttpUrlEncode(pUrl);

                // customerId chooses the branch. If it is non-empty, the request sends multiMark,
                // items and a numeric userId. If it is empty, it sends aliUserId (or "") followed
                // by multiMark and items.
                string wxPayId = customerId;
                string aliPayId = alipayUid;
                string sData = null;
                JObject reqParams = new JObject();
                reqParams.Add("sourceCode", 14);
                // A null barCode is sent as an empty authCode. sourceCode and sellerId are fixed
                // numbers.
                reqParams.Add("authCode", barCode ?? "");
                reqParams.Add("sellerId", 11202);
                JArray items = new JArray();
                JObject item = new JObject();
                // itemSkuId becomes a JSON number when it parses as a long, and a string
                // otherwise.
                item.Add("itemSkuId", ToJsonNumber(itemSkuId));
                item.Add("num", 1);
                items.Add(item);
                if (!string.IsNullOrEmpty(customerId))
                {
                    wxPayId = customerId;
                    reqParams.Add("multiMark", ToJsonNumber(Convert.ToString(UserLoginModel.PRODUCT_STORE_ID)));
                    reqParams.Add("items", items);
                    reqParams.Add("userId", ToJsonNumber(wxPayId));
                }
                else {
                    aliPayId = alipayUid;
                    
                    reqParams.Add("aliUserId", aliPayId ?? "");
                    reqParams.Add("multiMark", ToJsonNumber(Convert.ToString(UserLoginModel.PRODUCT_STORE_ID)));
                    reqParams.Add("items", items);
                }
                JObject reqBody = new JObject();
                reqBody.Add("openId", openId ?? "");
                reqBody.Add("grantCode", grantCode ?? "");
                reqBody.Add("params", reqParams);
                // nonce and timestamp were signed as strings but are sent as JSON numbers when
                // numeric.
                reqBody.Add("nonce", ToJsonNumber(nonce));
                reqBody.Add("timestamp", ToJsonNumber(timestamp));
                reqBody.Add("token", token ?? "");
                sData = reqBody.ToString(Newtonsoft.Json.Formatting.None);

                // Every occurrence of the grantCode and token text is replaced with "***" in the
                // logged copy only; sData is sent unchanged. openKey is not part of the body.
                string logData = sData;
                if (!string.IsNullOrEmpty(grantCode)) logData = logData.Replace(grantCode, "***");
                if (!string.IsNullOrEmpty(token)) logData = logData.Replace(token, "***");
                logger.Debug("企迈储值支付请求数据：" + logData);
                string result = RestClient.postForCrm(url, sData);
                logger.Debug("企迈储值支付返回数据：" + result);
                if (result != "")
                {
                    JObject jarr = (JObject)JsonConvert.DeserializeObject(result);
                    string krerrcode = "";
                    string krerrmsg = "";
                    string pystatus = "";
                    string orderNo = "";
                    // Success needs both a message and a code of "0". status and data.orderNo are
                    // read into locals. When the form is shown with ShowDialog, setting
                    // DialogResult closes it and returns OK to the caller.
                    if (jarr["message"] != null && jarr["code"] != null && jarr["code"].ToString() == "0")
                    {
                        krerrcode = jarr["code"].ToString();
                        krerrmsg = jarr["message"].ToString();
                        pystatus = Convert.ToString(jarr["status"]);
                        orderNo = Convert.ToString(jarr.SelectToken("data.orderNo"));
                        this.DialogResult = DialogResult.OK;
                    }
                    else {
                        // Shows the server's message when there is one, otherwise the default
                        // failure text.
                        string MESSAGE = jarr["message"] != null ? jarr["message"].ToString() : "会员储值失败,请再试一下!";
                        ABCPStop.stopMemberStored();
                        this.okBtn.Text = "关闭";
                        this.label1.Text = MESSAGE;
                        this.label1.ForeColor = Color.Red;
                        return;
                    }
                }
                else
                {
                    // An empty response is treated the same as a rejected one.
                    ABCPStop.stopMemberStored();
                    this.okBtn.Text = "关闭";
                    this.label1.Text = "会员储值失败,请再试一下!";
                    this.label1.ForeColor = Color.Red;
                    return;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged, the service is stopped and the dialog shows the failure.
                logger.Error("merberStorageWin startQMCZ:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                ABCPStop.stopMemberStored();
                this.okBtn.Text = "关闭";
                this.label1.Text = "会员储值失败,请再试一下!";
                this.label1.ForeColor = Color.Red;
            }
        }


        /// <summary>
        /// Parses with only a leading sign allowed, under the invariant culture. So "123" gives 123
        /// and "-5" gives -5. " 12", "12.0", a value beyond long's range and an empty string stay
        /// strings, and null becomes "".
        /// </summary>
        private static JToken ToJsonNumber(string value)
        {
            long number;
            if (long.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out number))
            {
                return new JValue(number);
            }
            return new JValue(value ?? "");
        }

        /// <summary>
        /// 取消会员储值
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            // The button text is the state. "取消会员储值" (set on Load) means the top-up is still
            // pending: confirming stops the service and closes, while cancelling leaves the dialog
            // open. Any other text, such as "关闭" after a failure, closes at once.
            if(this.okBtn.Text == "取消会员储值")
            {
                if (NewMessageDialog.showDialog("提示消息", NewMessageDialog.MessageDialogStyle.OkAndCancel, "确认取消会员储值？") == DialogResult.OK)
                {
                    ABCPStop.stopMemberStored();
                    this.Close();
                }
                return;
            }
            else
            {
                this.Close();
            }
            
        }

        /// <summary>
        /// Replaces the designer's "确定" with the cancel text, so the first click asks before
        /// stopping the pending top-up.
        /// </summary>
        private void merberStorageWin_Load(object sender, EventArgs e)
        {
            okBtn.Text = "取消会员储值";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container that Dispose releases, holding timer_query. The form
        /// opens centred on screen, which overrides the Location set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer_query = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.okBtn = new PosCommons.UI.SoundButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(92, 146);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(299, 31);
            this.label1.TabIndex = 0;
            this.label1.Text = "用户正在储值中，请稍等...";
            // 
            // okBtn
            // 
            this.okBtn.AllowFocus = false;
            this.okBtn.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(131)))), ((int)(((byte)(244)))));
            this.okBtn.Appearance.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.okBtn.Appearance.ForeColor = System.Drawing.Color.White;
            this.okBtn.Appearance.Options.UseBackColor = true;
            this.okBtn.Appearance.Options.UseFont = true;
            this.okBtn.Appearance.Options.UseForeColor = true;
            this.okBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.okBtn.Location = new System.Drawing.Point(140, 252);
            this.okBtn.Margin = new System.Windows.Forms.Padding(0);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(176, 67);
            this.okBtn.TabIndex = 4;
            this.okBtn.TabStop = false;
            this.okBtn.Text = "确定";
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // merberStorageWin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(472, 378);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(190, 50);
            this.Name = "merberStorageWin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RandCode";
            this.Load += new System.EventHandler(this.merberStorageWin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
