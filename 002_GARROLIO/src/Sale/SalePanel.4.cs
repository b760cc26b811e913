/*
 * Handles the sale screen's controls: paging category names onto the category buttons, opening the
 * member window, the on-screen keypad that types a product code, pausing the current order into
 * the local database, and checkout. Checkout first checks the order total and that earlier
 * business days are closed. It then either opens a promotion window for whole-order offers or
 * hands the cart straight to the payment module. Pausing saves the cart through
 * DbBLL.UpdatePauseData and clears the cart, member state and customer screen only if that save
 * succeeds. The handlers share form-level state with the rest of SalePanel, such as saleItems,
 * partyId, isHy, saleStatus and the grid column summaries. Most of them catch exceptions, log them
 * and show a short tip dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using NLog;

using Newtonsoft.Json;
using Payment;
using PosCommons.CustomerScreen;

using PosCommons.Database.BLL;
using PosCommons.Model;
using PosCommons.Model.ProductModel;
using PosCommons.Moudule;
using PosCommons.Moudule.DLL;
using PosCommons.UI;
using PosCommons.Util;
using ThoughtWorks.QRCode.Codec;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System.Management;
using System.Drawing;
using System.Drawing.Imaging;

namespace Sale
{
    public partial class SalePanel : BaseForm
    {
        #region 初始化事件

        


        /// <summary>
        /// Shows the previous page of category names on the cbuttons. Pages start at 1, and page p
        /// begins at categoryList index (p-1)*6. Going from page 3 to page 2, button i shows
        /// categoryList[i+6]. On page 1 the click changes nothing.
        /// </summary>
        private void upDownButton2_up_Click(object sender, EventArgs e)
        {
            try
            {
                int totalPage = (int)Math.Ceiling((((Convert.ToDouble(categoryList.Count)) / (Convert.ToDouble(cbuttons.Count)))));
                if (currentCategoryPage > 1)
                {
                    currentCategoryPage = currentCategoryPage - 1;
                    for (int i = 0; i < cbuttons.Count; i++)
                    {
                        this.cbuttons[i].Text = this.categoryList[i + ((currentCategoryPage - 1) * 6)].categoryName;
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                // A failure, such as an index past the end of categoryList, is logged with its
                // inner exception. A tip dialog is then shown with its countdown set to 3 and its
                // timer started.
                logger.Error("SalePanel upDownButton2_up_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
                TipsDialog.show("提示信息", "失败原因：商品分类上翻加载数据异常,请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Shows the next page of category names. totalPage is categoryList.Count divided by the
        /// button count, rounded up: 14 categories on 6 buttons give 3 pages. Moving to a page
        /// before the last fills every button. Moving onto the last page fills only the names that
        /// remain and blanks the other buttons.
        /// </summary>
        private void upDownButton2_down_Click(object sender, EventArgs e)
        {
            try
            {
                int totalPage = (int)Math.Ceiling((((Convert.ToDouble(categoryList.Count)) / (Convert.ToDouble(cbuttons.Count)))));
                // Already on the last page, the click does nothing.
                if (currentCategoryPage < totalPage)
                {
                    currentCategoryPage = currentCategoryPage + 1;
                    if (currentCategoryPage < totalPage)
                    {
                        for (int i = 0; i < cbuttons.Count; i++)
                        {
                            this.cbuttons[i].Text = this.categoryList[i + ((currentCategoryPage - 1) * 6)].categoryName;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < cbuttons.Count; i++)
                        {
                            // The names left for the last page are the list count minus six for
                            // each earlier page. With 14 categories on page 3 that is 14 - 12 = 2,
                            // so buttons 0 and 1 show categoryList[12] and [13], and the rest are
                            // set to "".
                            if (i < categoryList.Count - 6 * (currentCategoryPage - 1))
                            {
                                this.cbuttons[i].Text = this.categoryList[i + ((currentCategoryPage - 1) * 6)].categoryName;
                            }
                            else
                            {
                                this.cbuttons[i].Text = "";
                            }
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel upDownButton2_down_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
                TipsDialog.show("提示信息", "失败原因：商品分类下翻加载数据异常,请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Gives both buttons of the first up/down control a bold 10.5-point font and subscribes
        /// them to the upDownButton1 page handlers.
        /// </summary>
        private void upDownButton1_Load(object sender, EventArgs e)
        {
            upDownButton1.up.Appearance.Font = new Font("微软雅黑", 10.5f, FontStyle.Bold);
            upDownButton1.down.Appearance.Font = new Font("微软雅黑", 10.5f, FontStyle.Bold);

            upDownButton1.up.Click += upDownButton1_up_Click;
            upDownButton1.down.Click += upDownButton1_down_Click;


        }

        /// <summary>
        /// Styles both buttons of the category pager with a grey background, a simple border and a
        /// bold font, and wires them to the category page handlers above. With DevExpress
        /// appearances, a BackColor takes effect only once UseBackColor is set, so each colour is
        /// paired with that option.
        /// </summary>
        private void upDownButton2_Load(object sender, EventArgs e)
        {
            this.upDownButton2.up.Appearance.BackColor = Color.FromArgb(191, 193, 205);
            this.upDownButton2.up.Appearance.Options.UseBackColor = true;
            this.upDownButton2.up.Appearance.Font = new Font("微软雅黑", 10.5f, FontStyle.Bold);
            this.upDownButton2.down.Appearance.Font = new Font("微软雅黑", 10.5f, FontStyle.Bold);

            this.upDownButton2.up.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;

            this.upDownButton2.down.Appearance.BackColor = Color.FromArgb(191, 193, 205);
            this.upDownButton2.down.Appearance.Options.UseBackColor = true;
            this.upDownButton2.down.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.upDownButton2.up.Click += upDownButton2_up_Click;
            this.upDownButton2.down.Click += upDownButton2_down_Click;


        }
        /// <summary>
        /// Opens the member window modally with its text box selected. After it closes, if it left
        /// a window in partyInfoWinNew, that window is shown as a second modal dialog.
        /// </summary>
        private void soundButton13_Click(object sender, EventArgs e)
        {
            PartyWindowNew win = new PartyWindowNew(this);
            win.textBox1.Select();
            win.ShowDialog();
            if (win.partyInfoWinNew != null)
            {
                win.partyInfoWinNew.ShowDialog();
            }

        }



        /// <summary>
        /// Pauses the current order after the cashier confirms. It does nothing when the grid is
        /// empty or the question is cancelled.
        /// </summary>
        private void posterOrder_Click(object sender, EventArgs e)
        {
            try
            {
                string pauseStatus = "3";//挂单
                if (gridView1.RowCount == 0)
                {
                    return;
                }
                if (NewMessageDialog.showDialog("提示", NewMessageDialog.MessageDialogStyle.Question, "确认挂单？") == DialogResult.Cancel)
                {
                    return;
                }
                // getSalePosLog runs first, while the cart and member fields still hold this
                // order. confirmBtn_Click then saves the order and clears that state, and
                // getSaleSatusWin runs afterwards.
                getSalePosLog(pauseStatus, "", "");
                confirmBtn_Click(null, null);
                getSaleSatusWin();
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel posterOrder_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
                TipsDialog.show("提示信息", "失败原因：挂单加载数据异常,请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        //本单挂单-确认按钮事件
        private void confirmBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Saves the cart as a paused order under saleOrderIdJK: one header plus one item
                // for each saleItems entry. The header takes its total from the gridColumn8
                // summary and its product count from the grid's row count.
                packIdList.Clear();
                #region 本地数据库操作
                List<string> sqlList = new List<string>();
                List<Dictionary<string, object>> dicList = new List<Dictionary<string, object>>();

                DateTime dateTime = System.DateTime.Now;

                string orderName = null;
                string zdAmount = null;
                orderName = saleOrderIdJK;
                zdAmount = dwnpayAmount.ToString();
                int spurlNum = gridView1.RowCount;
                double totalMoney = Convert.ToDouble(gridColumn8.SummaryItem.SummaryValue);
                string party_id = partyId == null ? "" : partyId;
                string balance = lblmemberLeftMoney == null ? "" : lblmemberLeftMoney;//
                string saleType = saleStatus;
                // createTime is the current time cut to whole seconds by formatting it and parsing
                // it back. The updated stamp gets the same value.
                DateTime createTime = System.Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                DateTime updateTime = createTime;
                PosCommons.Model.ProductModel.PauseOrderHeader pauseOrderHeader = new PosCommons.Model.ProductModel.PauseOrderHeader();

                pauseOrderHeader.PAUSE_ORDER_ID = orderName;
                pauseOrderHeader.PRODUCT_NUM = spurlNum;
                pauseOrderHeader.AMOUNT_SUM = Convert.ToDecimal(totalMoney);
                pauseOrderHeader.PARTY_ID = party_id;
                pauseOrderHeader.CREATED_STAMP = createTime;
                pauseOrderHeader.UPDATED_STAMP = updateTime;
                pauseOrderHeader.PARTY_INTEGRAL = partyIntegral;//本单积分
                pauseOrderHeader.ZD_AMOUNT = zdAmount;
                pauseOrderHeader.SALE_TYPE = saleType;
                pauseOrderHeader.MEMBER_BALANCE = balance;
                List<PosCommons.Model.ProductModel.PauseOrderItemModel> pauseOrderItemList = new List<PauseOrderItemModel>();

                string itemId = null;
                // Item ids append the index with at least two digits: for order id X, item 3
                // becomes X03 and item 12 becomes X12.
                for (int k = 0; k < saleItems.Count; k++)
                {
                    PauseOrderItemModel pauseOrderItem = new PauseOrderItemModel();
                    if (k < 10)
                        itemId = orderName + "0" + k.ToString();
                    else
                        itemId = orderName + k.ToString();
                    pauseOrderItem.PAUSE_ORDER_ITEM_ID = itemId;
                    pauseOrderItem.PAUSE_ORDER_ID = orderName;
                    pauseOrderItem.PRODUCT_ID = saleItems[k].productId;
                    pauseOrderItem.PRODUCT_NAME = saleItems[k].productName;
                    pauseOrderItem.PRODUCT_UNIT = queryUomDes(saleItems.ElementAt(k).saleUnit);
                    pauseOrderItem.PRODUCT_NUM = Convert.ToDecimal(saleItems[k].saleNum);
                    pauseOrderItem.SALE_AMOUNT = saleItems.ElementAt(k).unitPrice;
                    pauseOrderItem.AR_AMOUNT = saleItems.ElementAt(k).shouldPay;
                    pauseOrderItem.PR_AMOUNT = saleItems.ElementAt(k).malingAmount;
                    pauseOrderItem.AP_AMOUNT = saleItems.ElementAt(k).realPay;
                    pauseOrderItem.PRODUCT_TYPE_ID = saleItems.ElementAt(k).productTypeId;
                    pauseOrderItem.PRODUCT_PROMO_ID = saleItems.ElementAt(k).promoPlanId;
                    pauseOrderItem.PROMO_TEXT = saleItems.ElementAt(k).promoPlan;
                    // Missing values are stored as defaults. An empty maling way becomes "30" and
                    // a malingDigits of 0 becomes 1. Null attribute names, other name, promo
                    // sharing and gift flag become "".
                    pauseOrderItem.MALING_WAY = string.IsNullOrEmpty(saleItems.ElementAt(k).malingWay) ? "30" : saleItems.ElementAt(k).malingWay;
                    pauseOrderItem.MALING_DIGITS = saleItems.ElementAt(k).malingDigits == 0 ? 1 : saleItems.ElementAt(k).malingDigits; ;
                    pauseOrderItem.DISCOUNT_AMOUNT = saleItems.ElementAt(k).saleAmount;
                    pauseOrderItem.CX_DISOUNT_AMOUNT = saleItems.ElementAt(k).discountAmount;
                    pauseOrderItem.ORIGINAL_AMOUNT = Convert.ToDecimal(saleItems.ElementAt(k).actualAmount);
                    pauseOrderItem.ITEM_INTEGRAL = saleItems.ElementAt(k).itemPromoIntegral;//本商品积分
                    pauseOrderItem.GUID = saleItems.ElementAt(k).oprId;
                    pauseOrderItem.IS_MAIN = saleItems.ElementAt(k).isMain;
                    pauseOrderItem.SALE_TYPE = saleItems.ElementAt(k).saleType;
                    pauseOrderItem.ATTR_NAME1 = saleItems.ElementAt(k).attrName1 == null ? "" : saleItems.ElementAt(k).attrName1;
                    pauseOrderItem.ATTR_NAME2 = saleItems.ElementAt(k).attrName2 == null ? "" : saleItems.ElementAt(k).attrName2;
                    pauseOrderItem.ATTR_NAME3 = saleItems.ElementAt(k).attrName3 == null ? "" : saleItems.ElementAt(k).attrName3;
                    pauseOrderItem.ATTR_NAME4 = saleItems.ElementAt(k).attrName4 == null ? "" : saleItems.ElementAt(k).attrName4;
                    pauseOrderItem.ATTR_NAME5 = saleItems.ElementAt(k).attrName5 == null ? "" : saleItems.ElementAt(k).attrName5;
                    pauseOrderItem.ATTR_NAME6 = saleItems.ElementAt(k).attrName6 == null ? "" : saleItems.ElementAt(k).attrName6;
                    pauseOrderItem.ATTR_NAME7 = saleItems.ElementAt(k).attrName7 == null ? "" : saleItems.ElementAt(k).attrName7;
                    pauseOrderItem.ZD_AMOUNT = zdAmount;
                    pauseOrderItem.OTHER_NAME = saleItems.ElementAt(k).otherName == null ? "" : saleItems.ElementAt(k).otherName;
                    pauseOrderItem.PROMO_SHARING = saleItems.ElementAt(k).promoSharing == null ? "" : saleItems.ElementAt(k).promoSharing;

                    pauseOrderItem.IS_GIFT = saleItems.ElementAt(k).isGift == null ? "" : saleItems.ElementAt(k).isGift;//加入 满送商品属性
                    pauseOrderItemList.Add(pauseOrderItem);
                }

                // If the result is null or its flag is "F", an alert is shown and the method
                // returns. The cart and member state are left untouched, so the order stays on
                // screen.
                ReturnBaseModel ph = DbBLL.UpdatePauseData(orderName, pauseOrderHeader, pauseOrderItemList);
                if (ph == null || ph.flag == "F")
                {
                    NewMessageDialog.showDialog("错误消息", NewMessageDialog.MessageDialogStyle.Alert, "挂单失败！");
                    return;
                }
                #endregion

                // Only after a successful save does the code stop the scanning and NFC member
                // readers and clear the order id, member, token, codes, balance and member flag.
                ABCPStop.stopSKU();

                ABCPStop.stopNFCMember();
                pauseOrderId = null;
                partyId = null;
                ftoken = "";
                barCode = "";
                NFCBarCode = "";
                assetId = "";
                lblmemberLeftMoney =null;
                isHy = null;

                perOrderDic = null;

                label6.Visible = false;

                // The cart is emptied, and the grid and customer screen are redrawn from the empty
                // list. Language "2" selects the English customer screen as the one whose product
                // name is cleared.
                saleItems.Clear();
                gridView1.RefreshData();

                refreshCusSrc(saleItems);
                if (language == "2")
                {
                    EnglishCustomerScreen.getInstance().proName.Text = "";

                }
                else
                {
                    CustomerScreen.getInstance().proName.Text = "";

                }
            }
            catch (Exception ex)
            {
                // A failure while building or saving the order is logged, and the tip dialog is
                // shown with a 3-second countdown.
                logger.Error("SalePanel confirmBtn_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
                TipsDialog.show("提示信息", "失败原因：确认挂单加载数据异常,请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }
        /// <summary>
        /// Toggles the quick-entry keypad panel after bringing panel4 to the front. Opening the
        /// keypad clears the alert text and the code box and focuses the box. A second click hides
        /// it.
        /// </summary>
        private void quickTypeInBtn_Click(object sender, EventArgs e)
        {
            try
            {
                this.panel4.BringToFront();
                if (!this.panel1.Visible)
                {
                    this.panel1.Visible = true;
                    this.alertInfo.Text = "";
                    this.goodsId.Text = "";
                    this.goodsId.Focus();
                }
                else
                {
                    this.panel1.Visible = false;
                }

            }
            catch (Exception ex)
            {
                logger.Error("SalePanel quickTypeInBtn_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
                TipsDialog.show("提示信息", "失败原因：快速输入加载数据异常,请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }
        private void keyboardNumClick(object sender, EventArgs e)
        {
            try
            {
                // A code that is already 20 characters long takes no more digits: the alert is
                // shown and the key is ignored. The sender must be a SimpleButton; any other
                // sender throws and ends in the catch.
                if (this.goodsId.Text.Length > 19)
                {
                    NewMessageDialog.showDialog("提示", "商品编码不能超过20位!");
                    return;
                }
                // The digit is typed into the code box at its caret.
                this.goodsId.SelectedText = ((DevExpress.XtraEditors.SimpleButton)sender).Text;
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel keyboardNumClick exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
                TipsDialog.show("提示信息", "失败原因：快速输入键盘点击加载数据异常,请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }
        private void clearBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Empties the product code box.
                this.goodsId.Clear();
            }
            catch (Exception ex)
            {
                // Failures here are only logged; no tip dialog is shown.
                logger.Error("SalePanel clearBtn_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
            }
        }

        private void backspaceBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Backspace deletes in the code box: the selection, else the character before the caret.
                if (this.goodsId.SelectionLength == 0 && this.goodsId.SelectionStart > 0)
                {
                    this.goodsId.Select(this.goodsId.SelectionStart - 1, 1);
                }
                // With no selection and the caret at position 0, nothing is selected, so this
                // assignment removes nothing.
                this.goodsId.SelectedText = "";
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel backspaceBtn_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
            }
        }

        #endregion






        /// <summary>
        /// Checkout. The checks run in this order: a total above 10000 is refused, a zero total
        /// returns quietly, and the store's posting date must be current. An empty grid then
        /// returns. After that the order goes either to the promotion window or straight to
        /// payment.
        /// </summary>
        private void soundButton14_Click(object sender, EventArgs e)
        {
            try
            {
                //判断当前日期是否过账

                if (Convert.ToDecimal((gridColumn8.SummaryItem.SummaryValue).ToString()) > 10000)
                {
                    NewMessageDialog.show("提示信息",
                            NewMessageDialog.MessageDialogStyle.Alert,
                            "单笔交易销售最大金额\n不能超过  10000  ！");
                    return;
                }
                if (Convert.ToDecimal((gridColumn8.SummaryItem.SummaryValue).ToString()) == 0)
                {
                    return;
                }
                // delTime is a number of hours moved back from now when working out which business
                // day it is.
                delTime = Convert.ToInt32(getPosDelayTime());

                // For a member order, isShare is "yes" when any line with a real promotion has
                // partyPromoShare "Y". It is "no" when real promotions exist but none of them
                // shares. It is "yes" when there is no promotion. A promoPlanId of "" or "noPromo"
                // counts as no promotion.
                if (isHy == "Y")
                {
                    int promoShareOrg = saleItems.Where(w => (w.promoPlanId != "" && w.promoPlanId!="noPromo") && w.partyPromoShare == "Y").Count();
                    if (promoShareOrg > 0)
                        isShare = "yes";
                    else
                    {
                        int isNotShareOrg = saleItems.Where(w =>(w.promoPlanId !="" && w.promoPlanId != "noPromo")).Count();
                        if (isNotShareOrg > 0)
                            isShare = "no";
                        else
                            isShare = "yes";
                    }
                }
                    DateTime accountsTime = new DateTime();
                // The store's last posted date is returned through the ref argument. A null result
                // or flag "F" stops checkout.
                ReturnBaseModel rr = DbBLL.getPostingData(storeId, ref accountsTime);
                if (rr == null || rr.flag == "F")
                {
                    NewMessageDialog.show("提示信息",
                            NewMessageDialog.MessageDialogStyle.Alert,
                            "获取门店过账日期失败！");
                    return;
                }
                // dt is the business day with the time removed. With delTime 6 at 03:00 on the
                // 10th, dt is the 9th. If the last posted day is the 8th, ts.Days is 1, so
                // checkout is blocked until the 8th is closed. If it is the 9th, checkout goes on.
                DateTime dt = Convert.ToDateTime(DateTime.Now.AddHours(-delTime).ToString("yyyy-MM-dd"));
                TimeSpan ts = dt.Subtract(accountsTime);
                if (ts.Days > 0)
                {
                    NewMessageDialog.show("提示信息",
                            NewMessageDialog.MessageDialogStyle.Alert,
                            "[" + accountsTime.ToShortDateString() + "]日尚未结账！请先进行结账！");
                    return;
                }


                if (gridView1.DataRowCount == 0)
                {
                    return;
                }



                // realPay is summed separately for lines of product 10209 and product 10034.
                // isRepeate is set when the first sum is at least 30 and the second at least 8,
                // and it feeds the promotion test below.
                decimal productId10209Amount = 0;
                decimal productId10034Amount = 0;
                foreach (SaleItem item in saleItems)
                {
                    if (item.productId == "10209")
                        productId10209Amount += item.realPay;
                    if (item.productId == "10034")
                        productId10034Amount += item.realPay;

                }
                bool isRepeate = false;
                if (productId10209Amount >= 30 && productId10034Amount >= 8)
                {
                    isRepeate = true;
                }
                // When saleStatus is "2", the promotion window is skipped and the cart goes
                // straight to payment.
                if (saleStatus != "2")//方便挂单展示
                {
                    List<SalePanel.OrderPromoInfo> orderPromoList = getOrderPromo(partyId, saleItems);
                    // The window opens when dwnpayAmount > 0, or when three things hold: the
                    // operate type is not REPAIR_TAKEOUT_ORDER, at least one promotion was
                    // fetched, and the first promotion is not P61000003 unless isRepeate is set.
                    // The null and empty checks come earlier in the || chain, so orderPromoList[0]
                    // is read only when it exists. Otherwise the cart goes to payment without the
                    // window.
                    if (!("REPAIR_TAKEOUT_ORDER".Equals(operateType) ||
                        orderPromoList == null || orderPromoList.Count <= 0 || !(!orderPromoList[0].productPromoId.Equals("P61000003") | isRepeate)) ||
                        dwnpayAmount > 0)
                    {
                        // A gift line left by an earlier promotion window is taken out first.
                        saleItems.RemoveAll(i => i.isOrderGift == "Y");
                        gridView1.RefreshData();
                        // isShare is worked out again after the gift lines are removed. Here a
                        // member order with no sharing promotion gets "no" even when it has no
                        // promotion at all.
                        if (isHy == "Y")
                        {
                            int promoShareOrg = saleItems.Where(w => (w.promoPlanId !="" && w.promoPlanId != "noPromo") && w.partyPromoShare == "Y").Count();
                            if (promoShareOrg > 0)
                                isShare = "yes";
                            else
                                isShare = "no";
                        }
                        PromotionWin win = new PromotionWin(perOrderDic, saleOrderIdJK);

                        #region 订单层下单门店自定义优惠（首选）用到的
                        // A store-defined whole-order discount is appended after the fetched
                        // promotions. The calculations below always read element [0], so this
                        // entry drives them only when no promotion was fetched.
                        if (dwnpayAmount > 0)//有自定义下单门店折扣
                        {
                            if (orderPromoList == null)
                                orderPromoList = new List<SalePanel.OrderPromoInfo>();
                            SalePanel.OrderPromoInfo dwnpayOrderPromoInfo = new SalePanel.OrderPromoInfo();
                            dwnpayOrderPromoInfo.productPromoId = "CX202199990000000001";
                            dwnpayOrderPromoInfo.promoName = "自定义整单折扣";
                            dwnpayOrderPromoInfo.promoRebate = dwnpayAmount.ToString();
                            orderPromoList.Add(dwnpayOrderPromoInfo);
                        }
                        #endregion
                        // The window gets the promotion list, this panel and the grid summaries:
                        // gridColumn7 as the rounding amount and gridColumn8 as the original
                        // payable amount, which is also the amount the promotions apply to.
                        win.promoList = orderPromoList;
                        win.salePan = this;
                        win.moZero = gridColumn7.SummaryItem.SummaryValue.ToString();
                        win.originalPayAmount = gridColumn8.SummaryItem.SummaryValue.ToString();
                        win.enjoyCxAmount = Convert.ToDecimal(win.originalPayAmount);
                        // Only lines whose promoSharing contains "Y" are discounted by the first
                        // promotion's rebate rate. When there are none, promoyAfterAmount stays
                        // "0" and only promoReduction applies.
                        List<SaleItem> orderPromoInfos = saleItems.Where(w => w.promoSharing!=null && w.promoSharing.ToString()!= "" && w.promoSharing.ToString().Contains("Y")).ToList();
                     
                        string promoyBeforAmount = "0";

                        string promoShareAmount = "0";
                        string promoyAfterAmount = "0";
                        if (orderPromoInfos != null && orderPromoInfos.Count() > 0)
                        {
                            promoyBeforAmount = orderPromoInfos.Sum(w => Convert.ToDecimal(w.realPay)).ToString();
                            // With sharing lines worth 40 and a rebate of 0.9, promoShareAmount is
                            // 36.00 and promoyAfterAmount is 4.00, which is the part taken off.
                            promoShareAmount = (Convert.ToDouble(promoyBeforAmount) * Convert.ToDouble(orderPromoList[0].promoRebate)).ToString("F2");
                            promoyAfterAmount = (Convert.ToDouble(promoyBeforAmount) - Convert.ToDouble(promoShareAmount)).ToString("F2");
                        }
                        // Payable amount = original amount - rebate discount - the first
                        // promotion's fixed reduction. With an original of 100, a discount of 4.00
                        // and a reduction of 5, it is 91.00.
                        win.shouldPayAmount = (Convert.ToDouble(win.originalPayAmount) -
                                               Convert.ToDouble(promoyAfterAmount) -
                                                Convert.ToDouble(orderPromoList[0].promoReduction)).ToString("F2");

                        win.payAmount = win.shouldPayAmount;
                        win.orderPromoId = orderPromoList[0].productPromoId;
                        win.orderPromoName = orderPromoList[0].promoName;
                        win.itemPromoAmount = Convert.ToDecimal(gridColumn11.SummaryItem.SummaryValue).ToString();
                        // The total promotion shown covers both order and item savings. With 100
                        // original, 91.00 payable and 3 of item promotions (gridColumn11), it is
                        // 12.
                        win.promoAmount = (Convert.ToDecimal(win.originalPayAmount) - Convert.ToDecimal(win.shouldPayAmount) + Convert.ToDecimal(win.itemPromoAmount)).ToString();

                        win.promoName = orderPromoList[0].promoName;
                        win.orderPromoIntegral = orderPromoList[0].promoIntegral;
                        win.pasueInDate = pasueInDate;
                        win.isShareAll = isShare;
                        win.saleStatus = saleStatus;
                        win.otherPromoShare = orderPromoList[0].otherPromoShare;
                        win.lblmemberLeftMoney = lblmemberLeftMoney;
                        // When the first promotion gives a gift, a gift line is built and added to
                        // the cart.
                        if (!String.IsNullOrEmpty(orderPromoList[0].promoGiftId))//订单优惠赠送（满送）
                        {
                            win.enjoyOrderPromoGift = true;
                            SaleItem si = new SaleItem();
                            si.saleItemIndex = (saleItems.Count + 1).ToString();
                            si.productId = orderPromoList[0].promoGiftId;
                            // Gift details come from queryGiftInfo. If the row is null, the name,
                            // unit and type stay unset and the price keeps its default. A missing
                            // maling way becomes "40", missing digits become 2 and a missing price
                            // becomes 0.
                            DataRow dr = queryGiftInfo(si.productId);

                            if (dr != null)
                            {
                                si.productName = dr["PRODUCT_NAME"].ToString();
                                si.saleUnit = dr["SALE_UNIT"].ToString();
                                si.saleUnitName = dr["DESCRIPTION"].ToString();
                                si.productTypeId = dr["PRODUCT_TYPE_ID"].ToString();
                                si.malingWay = dr["MALING_WAY"] == DBNull.Value ? "40" : dr["MALING_WAY"].ToString();
                                si.malingDigits = dr["MALING_DIGITS"] != DBNull.Value ? Convert.ToInt16(dr["MALING_DIGITS"]) : 2;
                                si.unitPrice = dr["SALE_PRICE"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["SALE_PRICE"]);
                            }

                            si.isOrderGift = "Y";
                            si.isGift = "Y";
                            si.isMain = "N";
                            si.saleType = "";
                            si.promoPlanId = "";
                            si.promoPlan = "";
                            si.saleNum = orderPromoList[0].promoGiftNum;
                            // The gift is fully discounted: its discount equals price × quantity,
                            // and that value is added to the promotion total. A price of 5 with a
                            // quantity of 2 adds 10, so 12 becomes 22.00.
                            si.shouldPay = si.unitPrice * si.saleNum;
                            si.saleAmount = 0;
                            si.discountAmount = si.shouldPay;
                            win.promoAmount =
                                (Convert.ToDecimal(win.promoAmount) + si.shouldPay).ToString("F2");
                            // The gift line is added after the payable amount was set, so it does
                            // not change that amount. Its isOrderGift "Y" flag lets the next
                            // checkout remove it before recalculating.
                            saleItems.Add(si);
                            gridView1.RefreshData();
                        }
                        win.TopLevel = true;
                        win.TopMost = false;
                        // The promotion window is shown modally, and this handler returns once it
                        // closes.
                        win.ShowDialog();
                    }
                    else
                    {
                        object outObj;
                        // Without the promotion window, the payable total is forced to exactly two
                        // decimals as a string. "12" becomes "12.00", "12.5" becomes "12.50", and
                        // "12.345" is truncated, not rounded, to "12.34".
                        string shouldPay = (gridColumn8.SummaryItem.SummaryValue).ToString();
                        if (!shouldPay.ToString().Contains("."))
                        {
                            shouldPay = shouldPay.ToString() + ".00";
                        }
                        String shouldPayWhole = "";
                        String shouldPayMinor = "";
                        String shouldPayWholeText = "";
                        String shouldPayMinorText = "";
                        String promoMoney = "";
                        String promoMoneyText = "";
                        shouldPayWhole = shouldPay.ToString().Split('.')[0];
                        shouldPayMinor = shouldPay.ToString().Split('.')[1];
                        if (shouldPayMinor.Length < 2)
                        {
                            shouldPayMinor += "0";
                            shouldPay = decimal.Parse(shouldPayWhole + "." + shouldPayMinor).ToString();
                        }
                        else
                        {
                            shouldPay = decimal.Parse(shouldPayWhole + "." + shouldPayMinor.Substring(0, 2)).ToString();
                        }
                        String promoShareMoney = "0.00";
                        String discountMoney = "0.00";
                        // The amount before promotions comes from the same gridColumn8 summary and
                        // is formatted the same way. It is later passed in two positions of the
                        // payment call.
                        string promoBeforeShare = (gridColumn8.SummaryItem.SummaryValue).ToString();
                        if (!promoBeforeShare.ToString().Contains("."))
                        {
                            promoBeforeShare = promoBeforeShare.ToString() + ".00";
                        }
                        promoShareMoney = promoBeforeShare.ToString().Split('.')[0];
                        promoMoney = promoBeforeShare.ToString().Split('.')[1];
                        if (promoMoney.Length < 2)
                        {
                            promoMoney += "0";
                            promoBeforeShare = decimal.Parse(promoShareMoney + "." + promoMoney).ToString();
                        }
                        else
                        {
                            promoBeforeShare = decimal.Parse(promoShareMoney + "." + promoMoney.Substring(0, 2)).ToString();
                        }

                        // The promotion amount is taken from gridColumn11's displayed summary text
                        // rather than its value, then trimmed to two decimals the same way.
                        string promoAmount = gridColumn11.SummaryText;
                        if (!promoAmount.ToString().Contains("."))
                        {
                            promoAmount = promoAmount.ToString() + ".00";
                        }
                        promoMoney = promoAmount.ToString().Split('.')[0];
                        promoMoneyText = promoAmount.ToString().Split('.')[1];
                        if (promoMoneyText.Length < 2)
                        {
                            promoMoneyText += "0";
                            promoAmount = decimal.Parse(promoMoney + "." + promoMoneyText).ToString();
                        }
                        else
                        {
                            promoAmount = decimal.Parse(promoMoney + "." + promoMoneyText.Substring(0, 2)).ToString();
                        }
                        // Payment.dll's Payment.Run.Paymentcrm receives its inputs as one
                        // positional array: amounts, pause date, this panel, the cart, member
                        // fields, the share flag, the points data, the order id and the sale
                        // status. Reordering or inserting an entry changes what every later
                        // position carries. Discount and change are passed as "0.00".
                        DllInvoke.Invoke("Payment.dll", "Payment.Run", "Paymentcrm", new Object[]{shouldPay,//0应付金额
                            "0.00",//2012-9-8 清除找零外部传递的值
                            "0.00",//1折扣金额   
                            pasueInDate,//2挂单日期   挂单
                            promoBeforeShare,//4促销前应付金额    
                            promoBeforeShare,//5应付金额
                            null,                  
                            null,//10微信支付宝参数串
                            promoAmount,//3促销金额
                            "0.00",//11折扣服务费                           
                            this,
                            "1", //7小键盘可用 
                            saleItems,//加入到POS支付界面                            
                            partyId,//会员手机号                           
                            ftoken,
                            barCode,
                            NFCBarCode,
                            assetId,
                            isHy,
                            memberLeftMoney,//会员剩余金额
                            isShare,                         
                            perOrderDic,//本单消费积分数据
                            saleOrderIdJK,
                            listPromoMoney,
                            sumMoney,//账户本次实际消费
                            "0.00",//散户手机号
                            customerId,
                            saleStatus,
                            otherPromoShare,
                            lblmemberLeftMoney }, out outObj);
                    }
                }
                else//挂单展示 
                {
                    // For saleStatus "2", the payable amount, the amount before promotions and the
                    // promotion amount are formatted to two decimals exactly as in the
                    // direct-payment path.
                    object outObj;
                    string shouldPay = (gridColumn8.SummaryItem.SummaryValue).ToString();
                    if (!shouldPay.ToString().Contains("."))
                    {
                        shouldPay = shouldPay.ToString() + ".00";
                    }
                    String shouldPayWhole = "";
                    String shouldPayMinor = "";
                    String shouldPayWholeText = "";
                    String shouldPayMinorText = "";
                    String promoMoney = "";
                    String promoMoneyText = "";
                    shouldPayWhole = shouldPay.ToString().Split('.')[0];
                    shouldPayMinor = shouldPay.ToString().Split('.')[1];
                    if (shouldPayMinor.Length < 2)
                    {
                        shouldPayMinor += "0";
                        shouldPay = decimal.Parse(shouldPayWhole + "." + shouldPayMinor).ToString();
                    }
                    else
                    {
                        shouldPay = decimal.Parse(shouldPayWhole + "." + shouldPayMinor.Substring(0, 2)).ToString();
                    }
                    String promoShareMoney = "0.00";
                    String discountMoney = "0.00";
                    string promoBeforeShare = (gridColumn8.SummaryItem.SummaryValue).ToString();
                    if (!promoBeforeShare.ToString().Contains("."))
                    {
                        promoBeforeShare = promoBeforeShare.ToString() + ".00";
                    }
                    promoShareMoney = promoBeforeShare.ToString().Split('.')[0];
                    promoMoney = promoBeforeShare.ToString().Split('.')[1];
                    if (promoMoney.Length < 2)
                    {
                        promoMoney += "0";
                        promoBeforeShare = decimal.Parse(promoShareMoney + "." + promoMoney).ToString();
                    }
                    else
                    {
                        promoBeforeShare = decimal.Parse(promoShareMoney + "." + promoMoney.Substring(0, 2)).ToString();
                    }

                    string promoAmount = gridColumn11.SummaryText;
                    if (!promoAmount.ToString().Contains("."))
                    {
                        promoAmount = promoAmount.ToString() + ".00";
                    }
                    promoMoney = promoAmount.ToString().Split('.')[0];
                    promoMoneyText = promoAmount.ToString().Split('.')[1];
                    if (promoMoneyText.Length < 2)
                    {
                        promoMoneyText += "0";
                        promoAmount = decimal.Parse(promoMoney + "." + promoMoneyText).ToString();
                    }
                    else
                    {
                        promoAmount = decimal.Parse(promoMoney + "." + promoMoneyText.Substring(0, 2)).ToString();
                    }
                    // The same positional argument array as the direct-payment call is passed to
                    // the payment module, with no promotion window first.
                    DllInvoke.Invoke("Payment.dll", "Payment.Run", "Paymentcrm", new Object[]{shouldPay,//0应付金额
                            "0.00",//2012-9-8 清除找零外部传递的值
                            "0.00",//1折扣金额   
                            pasueInDate,//2挂单日期   挂单
                            promoBeforeShare,//4促销前应付金额    
                            promoBeforeShare,//5应付金额
                            null,                  
                            null,//10微信支付宝参数串
                            promoAmount,//3促销金额
                            "0.00",//11折扣服务费                           
                            this,
                            "1", //7小键盘可用 
                            saleItems,//加入到POS支付界面                            
                            partyId,//会员手机号                           
                            ftoken,
                            barCode,
                            NFCBarCode,
                            assetId,
                            isHy,
                            memberLeftMoney,//会员剩余金额
                            isShare,                         
                            perOrderDic,//本单消费积分数据
                            saleOrderIdJK,
                            listPromoMoney,
                            sumMoney,//账户本次实际消费
                            "0.00",//散户手机号
                            customerId,
                            saleStatus,
                            otherPromoShare,
                            lblmemberLeftMoney }, out outObj);
                }
            }
            catch (Exception ex)
            {
                // Any failure during checks, promotion setup or the payment call is logged, and
                // the tip dialog is shown with a 3-second countdown.
                logger.Error("SalePanel soundButton14_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
                TipsDialog.show("提示信息", "失败原因：确认收银加载数据异常,请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }
    }
}
