/*
 * Handles the sale screen's fast-payment button, its member top-up button, and small lookups of
 * store settings. The fast-payment handler gates on the order total, the posting date and any
 * whole-order promotions. It then opens either FastPayPromotionWin, loaded with promotion figures,
 * or FastPayChoose, loaded with the plain totals. Both receive this panel and its saleItems list,
 * so changes they make land on this form. The lookup helpers build SQL text through EscapeSql.
 * getPosLanguage and getPoscCrrency write the panel's language and currency fields instead of
 * returning values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PosCommons.Model.ProductModel;
using PosCommons.CommonMethod;
using PosCommons.UI;
using PosCommons.Database.DAO;
using PosCommons.Controller;
using PosCommons.Database.BLL;
using PosCommons.ActivityTalk;
using PosCommons.Model;
using PosCommons.Model.UnifyPayment;
using PosCommons.Model.CrmModule;
using PosCommons.Model.UserModel;
using PosCommons.Moudule;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Newtonsoft.Json.Linq;
using PosCommons.Model.Print;
// merberStorageWin lives in namespace sale, not Sale.sale.
using sale;
using PosCommons.Database;

namespace Sale
{
    /// <summary>
    /// 销售模块主界面
    /// </summary>
    public partial class SalePanel : BaseForm
    {
        private void FastPayment_Click(object sender, EventArgs e)
        {
            // Any exception in the steps below is caught at the end, logged, and shown as a
            // generic fast-payment failure tip.
            try
            {
                #region 判断单笔交易最大金额小于10000
                // The total comes from the gridColumn8 footer summary converted to decimal, so the
                // grid summary must already be up to date when the button is pressed.
                if (Convert.ToDecimal(gridColumn8.SummaryItem.SummaryValue.ToString()) > 10000)
                {
                    NewMessageDialog.show("提示信息", NewMessageDialog.MessageDialogStyle.OkOnly, "单笔交易销售最大金额不能超过10000！");
                    return;
                }
                //金额为0，不做处理
                if (Convert.ToDecimal(gridColumn8.SummaryItem.SummaryValue.ToString()) == 0)
                {
                    return;
                }
                // delTime is a number of hours; the posting-date check below shifts the current
                // time back by this much before comparing dates.
                delTime = Convert.ToInt32(getPosDelayTime());
                #endregion
                #region 判断是否为会员并isShare赋值
                // For members, isShare becomes "no" only when some line has a real promotion plan
                // and no such line has partyPromoShare "Y"; orders with no promoted lines count as
                // "yes". The whole-order branch below recomputes this with a stricter rule.
                if (isHy == "Y")
                {
                    int count = saleItems.Where(w => w.promoPlanId != "" && w.promoPlanId != "noPromo" && w.partyPromoShare == "Y").Count();
                    if (count > 0)
                    {
                        isShare = "yes";
                    }
                    else
                    {
                        int count1 = saleItems.Where(w => w.promoPlanId != "" && w.promoPlanId != "noPromo").Count();
                        if (count1 > 0)
                            isShare = "no";
                        else
                            isShare = "yes";
                    }
                }

                #endregion
                #region 获取门店过账日期，判断是否延迟日期小于过账日期
                // getPostingData fills storeDate through the ref argument; a null result or flag
                // "F" means it could not be read.
                DateTime storeDate = new DateTime();
                ReturnBaseModel result = DbBLL.getPostingData(storeId, ref storeDate);
                if (result == null || result.flag == "F")
                {
                    NewMessageDialog.show("提示信息", NewMessageDialog.MessageDialogStyle.OkOnly, "获取门店过账日期失败！");
                    return;
                }

                // Shifting back by delTime hours lets sales just after midnight still belong to
                // the previous business day. With delTime 4 and a click at 02:00 on day D+1, the
                // shifted date is D. If storeDate is D, ts.Days is 0 and the sale continues; if
                // storeDate is D-1, ts.Days is 1 and the sale is blocked.
                DateTime dNowTime = DateTime.Now;
                dNowTime = dNowTime.AddHours(-delTime);
                // Formatting to yyyy-MM-dd and parsing back drops the time of day, so only whole
                // days are compared.
                DateTime dNow1 = Convert.ToDateTime(dNowTime.ToString("yyyy-MM-dd"));
                TimeSpan ts = dNow1.Subtract(storeDate);
                if (ts.Days > 0)
                {
                    NewMessageDialog.show("提示信息", NewMessageDialog.MessageDialogStyle.OkOnly, "[" + storeDate.ToShortDateString() + "]日尚未结账！请先进行结账！");
                    return;
                }
                #endregion

                // An empty grid stops here silently, after the posting-date check has already run.
                if (gridView1.DataRowCount == 0)
                {
                    return;
                }

                // These two sums feed isGiftFit, which is consulted only when the first
                // whole-order promotion is P61000003.
                decimal canPromoAmount = 0;
                decimal giftcardAmount = 0;
                foreach (SaleItem dr in saleItems)
                {
                    if (dr.productId == "10209")
                        canPromoAmount += dr.realPay; //代售礼品卡     
                    if (dr.productId == "10034")
                        giftcardAmount += dr.realPay;  // 现场销售礼品卡
                }
                bool isGiftFit = false;
                // Both gift-card sums must reach their thresholds, for example 30 and 10 qualify,
                // but 30 and 5 do not.
                if (canPromoAmount >= 30
                    && giftcardAmount >= 8)
                {
                    isGiftFit = true;
                }

                // saleStatus "2" skips fast payment completely and shows the message in the final
                // else branch.
                if (saleStatus != "2")
                {
                    //查询可用整单促销列表
                    List<OrderPromoInfo> listPromo = getOrderPromo(partyId, saleItems);
                    //过滤掉不使用的整单促销列表
                    listPromo.RemoveAll(s => s.otherPromoShare == "K");
                    //排除外卖
                    if (!"REPAIR_TAKEOUT_ORDER".Equals(this.operateType) &&
                        listPromo != null && (listPromo.Count > 0 || dwnpayAmount>0)
                        && (listPromo.Count == 0 || !listPromo[0].productPromoId.Equals("P61000003")|| isGiftFit))
                    {
                        #region 判断是否为会员并isShare赋值
                        // Unlike the earlier check, a member order with no shareable promoted line
                        // gets "no" here even when no line carries a promotion.
                        if (isHy == "Y")
                        {
                            int count = saleItems.Where(w => w.promoPlanId != "" && w.promoPlanId != "noPromo" && w.partyPromoShare == "Y").Count();
                            if (count > 0)
                            {
                                isShare = "yes";
                            }
                            else
                            {
                                isShare = "no";
                            }
                        }
                        #endregion
                   
                        FastPayPromotionWin fn = new FastPayPromotionWin(perOrderDic, saleOrderIdJK);
                        // Appending the custom discount keeps listPromo[0] valid when dwnpayAmount
                        // is the only reason this branch was entered; if real promotions exist,
                        // the custom entry sits after them and [0] stays the first real one.
                        if (dwnpayAmount > 0)
                        {
                            OrderPromoInfo opi = new OrderPromoInfo();
                            opi.productPromoId = "CX202199990000000001";
                            opi.promoName = "自定义整单折扣";
                            opi.promoRebate = dwnpayAmount.ToString();
                            listPromo.Add(opi);
                        }
                        fn.promoList = listPromo;
                        fn.salePan = this;
                        fn.moZero = gridColumn7.SummaryItem.SummaryValue.ToString();
                        fn.originalPayAmount = gridColumn8.SummaryItem.SummaryValue.ToString(); //应收总金额		
                        fn.enjoyCxAmount = Convert.ToDecimal(fn.originalPayAmount);
                        // Only lines whose promoSharing text contains "Y" take part in the
                        // whole-order rebate; all other lines are charged at their realPay.
                        List<SaleItem> sl1 = saleItems.Where(w => w.promoSharing != null && w.promoSharing.ToString() != "" && w.promoSharing.ToString().Contains("Y")).ToList();
                        string moneySl1 = "0";
                        string moneySl2 = "0";
                        string moneHui = "0";
                        if (sl1 != null && sl1.Count() > 0)
                        {
                            // Worked example: shareable lines of 80 with promoRebate 0.9 give
                            // moneySl2 72.00 and moneHui 8.00, the amount the rebate takes off.
                            moneySl1 = sl1.Sum(w => Convert.ToDecimal(w.realPay)).ToString(); //可折扣商品的总金额
                            moneySl2 = (Convert.ToDouble(moneySl1) * Convert.ToDouble(listPromo[0].promoRebate)).ToString("F2");  //折扣回来的钱
                            moneHui = (Convert.ToDouble(moneySl1) - Convert.ToDouble(moneySl2)).ToString("F2");  //除折扣外的商品的总金额
                        }
                        // Continuing the example with an original total of 100 and promoReduction
                        // 5 gives 100 - 8 - 5 = 87.00 payable. Both rebate and reduction come from
                        // the first promotion only.
                        fn.shouldPayAmount = (Convert.ToDouble(fn.originalPayAmount) - Convert.ToDouble(moneHui) - Convert.ToDouble(listPromo[0].promoReduction)).ToString("F2");   //应收金额
                        fn.payAmount = fn.shouldPayAmount;
                        fn.orderPromoId = listPromo[0].productPromoId;
                        fn.orderPromoName = listPromo[0].promoName;
                        fn.itemPromoAmount = Convert.ToDecimal(gridColumn11.SummaryItem.SummaryValue).ToString();//商品促销金额
                        // promoAmount adds the whole-order saving to the item-level promotion
                        // total; with 100, 87.00 and item promotions of 3, it is 16.00.
                        fn.promoAmount = (Convert.ToDecimal(fn.originalPayAmount) - Convert.ToDecimal(fn.shouldPayAmount)+Convert.ToDecimal(fn.itemPromoAmount)).ToString();//促销金额
                        fn.promoName = listPromo[0].promoName;
                        fn.orderPromoIntegral = listPromo[0].promoIntegral;
                        fn.pasueInDate = pasueInDate;
                        fn.isShareAll = isShare;
                        fn.saleStatus = saleStatus;
                        fn.otherPromoShare = listPromo[0].otherPromoShare;
                        fn.lblmemberLeftMoney = lblmemberLeftMoney;//会员余额

                        //判断赠品
                        if (!string.IsNullOrEmpty(listPromo[0].promoGiftId))
                        {
                            fn.enjoyOrderPromoGift = true;
                            SaleItem giftItemData;
                            {
                                giftItemData = new SaleItem();
                                // The index is one past the current line count, so the gift takes
                                // the next position in the grid.
                                giftItemData.saleItemIndex = (saleItems.Count + 1).ToString();
                                giftItemData.productId = listPromo[0].promoGiftId;
                                // When no product row is found, the name, unit and type stay
                                // unset, and unitPrice keeps the SaleItem default.
                                DataRow drGift = queryGiftInfo(giftItemData.productId); //插入商品基本信息 composite
                                                                                        //赠品特殊处理
                                if (drGift != null)
                                {
                                    giftItemData.productName = drGift["PRODUCT_NAME"].ToString(); //商品名称
                                    giftItemData.saleUnit = drGift["SALE_UNIT"].ToString(); //销售单位
                                    giftItemData.saleUnitName = drGift["DESCRIPTION"].ToString();//销售单位名称
                                    giftItemData.productTypeId = drGift["PRODUCT_TYPE_ID"].ToString(); //商品类型
                                    // Null database values fall back to maling way "40", two
                                    // maling digits and a unit price of 0.
                                    giftItemData.malingWay = drGift["MALING_WAY"] == DBNull.Value ? "40" : drGift["MALING_WAY"].ToString(); //计量方式
                                    giftItemData.malingDigits = drGift["MALING_DIGITS"] == DBNull.Value ? 2 : Convert.ToInt16(drGift["MALING_DIGITS"]);//计量位数
                                    giftItemData.unitPrice = drGift["SALE_PRICE"] == DBNull.Value ? 0 : Convert.ToDecimal(drGift["SALE_PRICE"]); // 单价
                                }
                                giftItemData.isOrderGift = "Y";  //是否整单促销赠品
                                giftItemData.isGift = "Y";  //是否赠品
                                giftItemData.isMain = "N";  //是否基础销售
                                giftItemData.saleType = "";   //销售类型 
                                giftItemData.promoPlanId = "";   //商品促销id
                                giftItemData.promoPlan = "";   //促销计划名称
                                giftItemData.saleNum = listPromo[0].promoGiftNum;  //数量
                                // With unitPrice 5 and promoGiftNum 2, shouldPay is 10.
                                // discountAmount also becomes 10, and promoAmount grows by 10.
                                giftItemData.shouldPay = giftItemData.unitPrice * giftItemData.saleNum; //赠品应收金额
                                giftItemData.saleAmount = 0;//赠品折扣   
                                giftItemData.discountAmount = giftItemData.shouldPay; // 折扣后金额			
                                fn.promoAmount = (Convert.ToDecimal(fn.promoAmount) + giftItemData.shouldPay).ToString("F2"); //促销金额		
                                // The gift is added to the shared saleItems list, and the grid is
                                // refreshed so it shows; nothing here removes it after the dialog
                                // closes.
                                saleItems.Add(giftItemData);
                                gridView1.RefreshData();
                            }
                        }
                        fn.TopLevel = true;
                        fn.TopMost = false;
                        // ShowDialog blocks until the promotion window closes; this handler does
                        // not read its result.
                        fn.ShowDialog();
                    }
                    else
                    {
                        //原价
                        string shouldMoney = gridColumn8.SummaryItem.SummaryValue.ToString(); //应收总金额		
                        // The next three blocks turn a summary into text with exactly two decimals
                        // by cutting, not rounding. "123" becomes "123.00", "123.4" becomes
                        // "123.40", and "123.456" becomes "123.45".
                        if (!shouldMoney.ToString().Contains("."))
                        {
                            shouldMoney = shouldMoney.ToString() + ".00";
                        }
                        string money1 = "";
                        string money2 = "";
                        string money3 = "";
                        string money4 = "";
                        string money5 = "";
                        string money6 = "";
                        // Splitting on '.' assumes the summary text uses a dot as the decimal
                        // separator.
                        money1 = shouldMoney.ToString().Split('.')[0];
                        money2 = shouldMoney.ToString().Split('.')[1];
                        if (money2.Length < 2)
                        {
                            money2 = money2 + "0";
                            shouldMoney = decimal.Parse(money1 + "." + money2).ToString();
                        }
                        else
                        {
                            shouldMoney = decimal.Parse(money1 + "." + money2.Substring(0, 2)).ToString();
                        }
                        //折扣金额
                        string discountAmount = "0.00"; //折扣金额
                        string payAmount = "0.00"; //实收金额
                        // original is cut to two decimals the same way and is passed twice to
                        // FastPayChoose.
                        string original = gridColumn8.SummaryItem.SummaryValue.ToString();
                        if (!original.ToString().Contains("."))
                        {
                            original = original.ToString() + ".00";
                        }
                        money3 = original.ToString().Split('.')[0];
                        money4 = original.ToString().Split('.')[1];
                        if (money4.Length < 2)
                        {
                            money4 = money4 + "0";
                            original = decimal.Parse(money3 + "." + money4).ToString();
                        }
                        else
                        {
                            original = decimal.Parse(money3 + "." + money4.Substring(0, 2)).ToString();
                        }
                        //促销金额
                        string promoAmount = gridColumn11.SummaryText;
                        if (!promoAmount.ToString().Contains("."))
                        {
                            promoAmount = promoAmount.ToString() + ".00";
                        }
                        money5 = promoAmount.ToString().Split('.')[0];
                        money6 = promoAmount.ToString().Split('.')[1];
                        if (money6.Length < 2)
                        {
                            money6 = money6 + "0";
                            promoAmount = decimal.Parse(money5 + "." + money6).ToString();
                        }
                        else
                        {
                            promoAmount = decimal.Parse(money5 + "." + money6.Substring(0, 2)).ToString();
                        }
                        // Without a whole-order promotion, the discount and paid amounts start at
                        // "0.00". The dialog also receives this panel, saleItems and the member
                        // fields, so it can act on the current sale.
                        FastPayChoose cs = new FastPayChoose(shouldMoney, discountAmount, payAmount, pasueInDate, original, original, null, null, promoAmount, "0.00", this, "1", saleItems, partyId, isHy, memberLeftMoney, isShare, perOrderDic, saleOrderIdJK, listPromoMoney, sumMoney, "0.00", customerId, saleStatus, otherPromoShare, lblmemberLeftMoney);
                        cs.TopLevel = true;
                        cs.TopMost = false;
                        cs.ShowDialog();
                    }
                }
                else {
                    NewMessageDialog.showDialog("提示信息", default(NewMessageDialog.MessageDialogStyle), "外卖销售不支持快捷支付!");
                }
            }
            catch (Exception ex)
            {
                // The log entry holds the exception message and its inner exception.
                logger.Error("SalePanel FastPayment_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：快捷支付加载数据异常，请稍后再试！");
                // The tip dialog's countdown is set to 3 and its timer is started after it is
                // shown.
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }  
        }
         /// <summary>
        /// 会员储值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void memberStorage_Click(object sender, EventArgs e) {
            try {
                // merberStorageWin exposes its results through static members, which are read only
                // after the dialog returns OK.
                merberStorageWin me = new merberStorageWin();
                me.ShowIcon = false;
                me.ShowInTaskbar = false;
                if (DialogResult.OK == me.ShowDialog()) {
                     string id = "";
                    // The member customer ID takes priority over the Alipay UID. If both are empty
                    // strings, the top-up is reported as failed and no member window opens.
                    if (merberStorageWin.customerId !="") {
                        id=merberStorageWin.customerId;
                    } else if (merberStorageWin.alipayUid!="") {
                        id=merberStorageWin.alipayUid;
                    } else {
                        NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.OkOnly, "会员储值失败，请稍后再试！");
                        return;
                    }

                    // The token, bar code and asset ID are copied onto this panel's fields before
                    // the member window opens.
                    ftoken = merberStorageWin.ftoken;
                    barCode = merberStorageWin.barCode;
                    assetId = merberStorageWin.assetId;
                    
                    logger.Debug("会员储值成功后返回会员顾客ID："+merberStorageWin.customerId+"\n支付宝Uid："+merberStorageWin.alipayUid+"\n传到会员信息查询ID："+id);
                    // The member lookup window is opened with the resolved ID, and its first text
                    // box gets focus.
                    PartyWindowNew partyForm = new PartyWindowNew(this, id);
                    partyForm.textBox1.Select();
                    partyForm.ShowDialog();
                    // After the lookup window closes, its detail window is shown only if the
                    // lookup window created one.
                    if (partyForm.partyInfoWinNew != null)
                    {
                        partyForm.partyInfoWinNew.ShowDialog();
                    }
                }
            } catch (Exception ex) {
                // Errors here are only logged; the cashier sees no message.
                logger.Error("SalePanel memberStorage_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                
            }
        }

        /// <summary>
        /// 查询POS语言
        /// </summary>
        public void getPosLanguage()
        {
            try
            {
                // Reads the store's row from SYSTEM_INFO_CSALE; only the first row is used.
                DataBase db = new DataBase();
                String sql = "SELECT * from SYSTEM_INFO_CSALE where PRODUCT_STORE_ID= '" + EscapeSql(UserLoginModel.PRODUCT_STORE_ID) + "' ";
                List<Dictionary<string, object>> list = db.getDictionaryList(sql);
                if (list.Count > 0)
                {
                    // An empty LANGUAGE value or a missing row both set language to "1"; on an
                    // exception, language keeps its previous value.
                    language = UtilValidate.isNotEmpty(list[0]["LANGUAGE"]) ? list[0]["LANGUAGE"].ToString() : "1";
                }
                else
                {
                    language = "1";
                }


            }
            catch (Exception ex)
            {
                logger.Error("SalePanel getPosLanguage exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        /*查询销售单位名称*/
        public string getProductUnitName(string unit)
        {
            try
            {
                DataBase db = new DataBase();
                // Returns the unit's DESCRIPTION; a missing row, an empty description or any
                // exception all return "".
                String sql = "SELECT * from UOM where UOM_ID= '" + EscapeSql(unit) + "' ";
                List<Dictionary<string, object>> list = db.getDictionaryList(sql);
                if (list.Count > 0)
                {
                    return UtilValidate.isNotEmpty(list[0]["DESCRIPTION"]) ? list[0]["DESCRIPTION"].ToString() : "";
                }
                else
                {
                    return "";
                }

            }
            catch (Exception ex)
            {
                logger.Error("SalePanel getProductUnitName exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                return "";
            }
        }

        /// <summary>
        /// 获取POS币种
        /// </summary>
        public void getPoscCrrency()
        {
            try
            {
                DataBase db = new DataBase();
                String sql = "SELECT * from PRODUCT_STORE where PRODUCT_STORE_ID= '" + EscapeSql(UserLoginModel.PRODUCT_STORE_ID) + "' ";
                List<Dictionary<string, object>> list = db.getDictionaryList(sql);
                if (list.Count > 0)
                {
                    // An empty CURRENCY value defaults to "CNY", but a missing store row sets
                    // currency to "". On an exception, the field keeps its previous value.
                    currency = UtilValidate.isNotEmpty(list[0]["CURRENCY"]) ? list[0]["CURRENCY"].ToString() : "CNY";
                }
                else
                {
                    currency = "";
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel getPoscCrrency exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Doubles each single quote so the value stays inside the quoted SQL literal, for
            // example a'b becomes a''b. Convert.ToString turns a null object into an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only when called from Dispose(), not from a
            // finalizer, and then lets BaseForm release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
