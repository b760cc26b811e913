using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PosCommons.Database;
using PosCommons.CommonMethod;
using PosCommons.Model.ProductModel;
using PosCommons.Model.ReportModel;
using PosCommons.Model.UserModel;
using PosCommons.MsgQueueBig;
using PosCommons.Moudule;
using PosCommons.Printer;
using PosCommons.Serial;
using PosCommons.UI;
using PosCommons.UUID;
using PosCommons.CustomerScreen;
using PosCommons.Database.BLL;
using PosCommons.Moudule.DLL;
using static PosCommons.CommonMethod.LocalFileUtil;
using System.Threading;
using ThoughtWorks.QRCode.Codec;
using System.Net.Sockets;
using System.Web;
using NLog;
using PosCommons.CommonMethod;
using PosCommons.NetWork;
using Newtonsoft.Json;
using System.Data.OleDb;
using PosCommons.Model.MemberModel;
using PosCommons.Model;
using PosCommons.Model.QrcodeModel;
using PosCommons.User.BLL;
using Newtonsoft.Json.Linq;
using PosCommons.Model.DiverSalesModel;
using PosCommons.MaLing;
using DevExpress.XtraEditors;
using PosCommons.Model.diverSales;
using System.Management;
using HslCommunication;
using HslCommunication.ModBus;

namespace Sale
{
    public partial class FastPayChoose : Form
    {

        /// <summary>
        /// 确认按钮
        /// </summary>
        public void confirmBtn()
        {
            // The field res is declared object (it is an out argument of DllInvoke); this piece
            // reads it as the OutRes it holds.
            OutRes res = (OutRes)this.res;
            // The catch at the end of the method covers every step below, including the steps
            // after the database write. Any exception is logged and shown in a three-second tips
            // dialog, and the form is left open because Close and Dispose are only reached on the
            // success path.
            try
            {
                // 订单头
                OrderHeaderModel orderHeaderModel = new OrderHeaderModel();

                //订单头（门店预订单） 
                ReserveOrderHeaderModel reserveOrderHeaderModel = null;

                //为充入到数据库中的itemList
                List<OrderItemModel> itemListDatabase = new List<OrderItemModel>();
                // 出货单或者换活动
                DeliveryHeaderModel deliveryHeaderModel = new DeliveryHeaderModel();
                // 出货单详情
                List<DeliveryItemModel> deliveryItemList = new List<DeliveryItemModel>();
                // 库存列表
                List<InventoryTransferModel> inventoryTransferListForNoInsertSaleData = new List<InventoryTransferModel>();

                // Collects the discount rows for the whole order. A single sale item can add up to
                // three rows: one when its ATTR_NAME1 share is nonzero, one when it is a gift, and
                // one for its own item discount.
                List<OrderDiscout> orderDiscoutList = new List<OrderDiscout>();

                // 获取时间
                DateTime temp = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // The operator id is written as CREATED_BY and as the user ids on the delivery and
                // inventory rows. The time in temp above is the current time passed through a
                // seconds-precision string, so its milliseconds are dropped. That single stamp is
                // shared by every header, item, discount, payment and inventory row built below.
                string empID = UserLoginModel.PARTY_ID;

                #region 获取门店过账日期

                DateTime post;
                post = new DateTime();
                // getPostingData fills post by ref. The posting date is copied onto the order,
                // reserve order, order items, discount rows and payments, and its text is passed
                // to getNumber for ATTR_NAME7.
                ReturnBaseModel returnBaseModel = DbBLL.getPostingData(storeId, ref post);
                // A null result or flag "F" stops the checkout before any payment flag, member
                // call or customer-screen change has happened.
                if (returnBaseModel == null || returnBaseModel.flag == "F")
                {
                    NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Warning, "获取门店过账日期失败！");
                    return;
                }
                #endregion

                // 获取订单详情
                itemList = res.saleItemsOut;

                // 插入data的itemList 不包括没有扫到单据时候自己添加的商品预期
                List<SaleItem> itemVoucher = new List<SaleItem>();


                #region 付款方式优先级
                // Moves each payment whose type is in this list to index 0. Removing at i and
                // inserting at 0 leaves the items after i at their old indexes, so each item is
                // still visited once. The moved items end up in reverse order of their original
                // positions. Example: [CASH, CRMYYQ, MEITUAN_PAY] becomes [CRMYYQ, CASH,
                // MEITUAN_PAY] at i=1, and then [MEITUAN_PAY, CRMYYQ, CASH] at i=2.
                for (int i = 0; i < payList.Count; i++)
                {
                    if (payList[i].payMethodTypeId == "CRMQUAN_PAY" || payList[i].payMethodTypeId == "CRMQUAN_PAY_YY" || payList[i].payMethodTypeId == "MOBILEPAYMENTS" || payList[i].payMethodTypeId == "MEITUAN_PAY" ||
                        payList[i].payMethodTypeId == "INTEGRAL_PAY" || payList[i].payMethodTypeId == "CRM_PAYCODE" || payList[i].payMethodTypeId == "CRM_SMALL_CARD" || payList[i].payMethodTypeId == "CRMMEMBERPAYMENTS" || payList[i].payMethodTypeId == "CRMYYQ")
                    {
                        PayItem pay = payList[i];
                        payList.Remove(pay);
                        payList.Insert(0, pay);
                    }
                }

                // now refers to the same List object as payList, not to a copy, so this second
                // pass reorders payList itself. It moves every MOBILEPAYMENTS entry to the front,
                // ahead of the types moved by the first pass. The first successful entry, which
                // decides the order source further down, is therefore a mobile payment whenever
                // one exists.
                List<PayItem> now = payList;
                for (int i = 0; i < payList.Count; i++)
                {
                    if (payList[i].payMethodTypeId == "MOBILEPAYMENTS")
                    {
                        PayItem pay = payList[i];
                        now.Remove(pay);
                        now.Insert(0, pay);
                    }
                }
                payList = now;
                #endregion
                //获取需要找零的会员支付方式
                List<PayItem> isChangeList = payList.Where(p => (p.isChange == "V" || p.payMethodTypeId.Contains("VIP")) && p.isSuccess == false).ToList();

                //获取CRM会员支付
                PayItem vipMemberPay = payList.Where(p => p.payMethodTypeId.Equals("VIP_MEMBER") && p.isSuccess == false).FirstOrDefault();
                // Marks every payment that has not finished as successful. This must run after
                // isChangeList and vipMemberPay are captured, because both select only entries
                // with isSuccess false. From here on, the order source check, the payment rows and
                // isSuccessData all treat these payments as completed.
                foreach (PayItem temp3 in payList.Where(w => !w.isSuccess))
                {
                    temp3.isSuccess = true;
                }

                // The member payment call runs only when at least one pending member or change
                // payment was found and memberData holds member details. Without member data the
                // checkout continues with no member settlement.
                if (isChangeList != null && isChangeList.Count > 0 && memberData != null && memberData.Count > 0)
                {

                    // Builds the request for DbBLL.useMemberPayMethod from the member record, the
                    // current order and store, and the discount details held in
                    // memberDiscountData.
                    Dictionary<string, string> vipData = new Dictionary<string, string>();
                    vipData.Add("memberId", memberData["memberId"].ToString().Trim());
                    vipData.Add("orderId", orderId);
                    vipData.Add("valueCardId", memberData["valueCardId"].ToString());
                    vipData.Add("storeId", storeId);
                    if (vipMemberPay != null)
                    {
                        // cashAmount is the maxAmount of the pending VIP_MEMBER payment, or "0"
                        // when there is none.
                        vipData.Add("cashAmount", vipMemberPay.maxAmount.ToString());
                    }
                    else
                    {
                        vipData.Add("cashAmount", "0");
                    }


                    // The rebate, card, equity and score values are copied as strings from
                    // memberDiscountData. A missing key throws, and the outer catch handles it.
                    vipData.Add("rebateAmount", memberDiscountData["totalDiscountAmount"].ToString());
                    vipData.Add("cType", "S");
                    vipData.Add("cardId", memberDiscountData["cardId"].ToString());
                    vipData.Add("cardType", memberDiscountData["cardType"].ToString());
                    vipData.Add("equityId", memberDiscountData["equityId"].ToString());
                    vipData.Add("equityType", memberDiscountData["equityType"].ToString());
                    vipData.Add("score", memberDiscountData["score"].ToString());
                    // flag is "1" when the score parses to a value above zero, and "0" otherwise.
                    // Example: a score of "12" gives "1"; a score of "0" gives "0". A score that
                    // is not numeric throws in Convert.ToDecimal.
                    vipData.Add("flag", Convert.ToDecimal(vipData["score"].ToString()) > 0 ? "1" : "0");


                    Dictionary<string, object> returnUseMemberPayMethodData = new Dictionary<string, object>();
                    // On flag "F" the service message is shown and the method returns. The
                    // isSuccess flags set above stay true on payList after this return.
                    ReturnBaseModel result = BLL.DbBLL.useMemberPayMethod(vipData, ref returnUseMemberPayMethodData);
                    if (result.flag == "F")
                    {
                        NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Warning, result.msg);
                        return;
                    }
                }


                //需要找零的将客显的现价隐藏掉
                CustomerScreen.getInstance().gridControl1.Visible = false;
                // The customer-screen changes are made before the order is built, so they stay on
                // screen even if a later step returns or throws. label7 shows the text of label23
                // as the total and label9 shows label15 as the change.
                CustomerScreen.getInstance().label3.Visible = false;
                CustomerScreen.getInstance().label_totalAmount.Visible = false;
                CustomerScreen.getInstance().label7.Text = "合计:" + label23.Text;
                CustomerScreen.getInstance().label9.Text = "找零:" + label15.Text;
                CustomerScreen.getInstance().label7.Visible = true;
                CustomerScreen.getInstance().label9.Visible = true;

                //订单积分
                decimal orderItemIntegral = 0.00m;

                // changeList is called before label4 is read, so any form values it updates are
                // already in place for the check that follows.
                changeList();
                if (Convert.ToDouble(label4.Text) == 0.0)
                {
                    // 处理零头
                    decimal handleSmallChange = (Convert.ToDecimal((shouldPayAmount))) - (Convert.ToDecimal(label23.Text));

                    // The order header takes its ids from form fields. orderId also becomes the
                    // BASE_ENTRY of the delivery rows and the ORDER_ID of every item and payment
                    // row.
                    orderHeaderModel.ORDER_ID = orderId;
                    orderHeaderModel.ATTR_NAME5 = saleOrderId;
                    // The serial number is also passed as the last argument to Sale.Run.confirm.
                    // Its last three characters label the serial-device job started after the
                    // store.
                    orderHeaderModel.SERIAL_NO = SetUpUUID.getTakeNoUUID();
                    orderHeaderModel.POS_NO = scaleId;
                    orderHeaderModel.EXTERNAL_ID = takeOutId;
                    orderHeaderModel.TAKEAWAY_DATE = takeawayDate;
                    orderHeaderModel.PRINT_NUM = "1";
                    orderHeaderModel.PRODUCT_STORE_ID = storeId;
                    orderHeaderModel.CREATED_BY = empID;
                    orderHeaderModel.IS_PEELING = res.isPeeling;
                    orderHeaderModel.STATUS_ID = "ORDER_COMPLETED";

                    // POS_SALES_CHANNEL ：门店订单, POS_ORDER:总部订单
                    orderHeaderModel.SALES_CHANNEL_ENUM_ID = "POS_SALES_CHANNEL";

                    // GRAND_TOTAL is the text of label23. It is the amount that the per-item unit
                    // prices below are made to add up to.
                    orderHeaderModel.GRAND_TOTAL = Convert.ToDecimal(label23.Text);
                    // DISPLAY_PRICE minus MALING_AMOUNT is later passed to Sale.Run.confirm as a
                    // string.
                    orderHeaderModel.DISPLAY_PRICE = Convert.ToDecimal(res.shouldPay);
                    // Adds the difference between shouldPayAmount and label23 to res.malingAmount.
                    // Example: shouldPayAmount 50.00, label23 49.80 and res.malingAmount 0.20 give
                    // handleSmallChange 0.20 and MALING_AMOUNT 0.40.
                    orderHeaderModel.MALING_AMOUNT = Convert.ToDecimal(res.malingAmount) + handleSmallChange;
                    orderHeaderModel.PARTY_ID = partyId;
                    orderHeaderModel.ATTR_NAME6 = promoRebateStr;
                    // ATTR_NAME9 stores the value returned by
                    // NetworkAdapterHelper.getLocalMacAddr.
                    orderHeaderModel.ATTR_NAME9 = NetworkAdapterHelper.getLocalMacAddr();
                    // PAUSE_IN_DATE is set only when pasueInDate holds text; otherwise the header
                    // keeps its default value.
                    if (!string.IsNullOrEmpty(pasueInDate))
                    {

                        orderHeaderModel.PAUSE_IN_DATE = pasueInDate;
                    }

                    //订单来源：1 平台订单，3 预订单，0 门店订单
                    pingJiaStatua = "";
                    // The order source depends on the first successful payment after the
                    // reordering above. A type containing "PLATFORM" gives "1". Because every
                    // entry was marked successful earlier, this is payList[0]. An empty payList
                    // throws here.
                    if (payList.Where(w => w.isSuccess).ToList()[0].payMethodTypeId.Contains("PLATFORM"))
                    {

                        orderHeaderModel.ATTR_NAME1 = "1";

                    }
                    else
                    {
                        //同时给订单加上预订单标识
                        if (preOrderDic != null && preOrderDic.Count > 0)
                        {

                            // An order with preorder data gets source "3". ATTR_NAME2 "0" is then
                            // copied into the reserve header as YD_TYPE.
                            orderHeaderModel.ATTR_NAME1 = "3";

                            orderHeaderModel.ATTR_NAME2 = "0";
                        }
                        else
                        {
                            // Only this branch sets pingJiaStatua to "0". That value is what
                            // allows the serial-device scan after a successful store.
                            orderHeaderModel.ATTR_NAME1 = "0";
                            pingJiaStatua = "0";

                        }
                    }
                    // ORDER_INTEGRAL is left empty here and filled in after all items are
                    // processed, once orderItemIntegral has been summed.
                    orderHeaderModel.ORDER_INTEGRAL = "";
                    orderHeaderModel.RETURN_STATUS = "2";
                    orderHeaderModel.WAREHOUSE_STATUS = "2";
                    orderHeaderModel.RETURN_APPLY_STATUS = "0";

                    // PRODUCT_PROMO_ID decides which discount rows get their fields filled. It
                    // also selects the ATTR_NAME1 rules for items that do not share promotion.
                    orderHeaderModel.PRODUCT_PROMO_ID = orderPromoId;
                    // "SZ" is also used as the movement type on the delivery header and on every
                    // inventory row.
                    orderHeaderModel.MOVEMENT_TYPE_ID = "SZ";
                    orderHeaderModel.SALE_AMOUNT = Convert.ToDecimal(promoAmount);
                    orderHeaderModel.CREATED_STAMP = temp;
                    orderHeaderModel.LAST_UPDATED_STAMP = orderHeaderModel.CREATED_STAMP;
                    orderHeaderModel.POSTING_DATE = post;
                    // ATTR_NAME7 holds what getNumber returns for the posting date's default
                    // string form.
                    orderHeaderModel.ATTR_NAME7 = getNumber(post.ToString());


                    #region 预订单
                    //预订单
                    if (preOrderDic != null && preOrderDic.Count > 0)
                    {
                        // The reserve header copies values from the order header, so it must be
                        // built after those fields are set. It reads the preorder keys qhr, lxdh
                        // and qhrq; qhrq must parse as a date. The pickup code is a new value from
                        // getRandomUUID.
                        reserveOrderHeaderModel = new ReserveOrderHeaderModel
                        {
                            DOC_ID = orderHeaderModel.ORDER_ID,
                            YD_TYPE = orderHeaderModel.ATTR_NAME2,
                            STORE_ID = orderHeaderModel.PRODUCT_STORE_ID,
                            POSTING_DATE = orderHeaderModel.POSTING_DATE,
                            DOC_DATE = orderHeaderModel.CREATED_STAMP,
                            PICKUP_NAME = preOrderDic["qhr"].ToString(),
                            PICKUP_PHONE = preOrderDic["lxdh"].ToString(),
                            PICKUP_CODE = PosCommons.UUID.SetUpUUID.getRandomUUID(),//取货码
                            PLAN_PICKUP_DATE = Convert.ToDateTime(preOrderDic["qhrq"]),
                            DOC_STATUS = 1,
                            STATUS = 0,
                            IS_SYNC = 0
                        };
                    }
                    #endregion


                    //出货单

                    deliveryHeaderModel.DOC_ID = SetUpUUID.getSaleDeliveryUUID();
                    // The delivery header takes res.realPay as its amount and links to the order
                    // through BASE_ENTRY. Its new DOC_ID becomes the DOC_ID of every delivery item
                    // and the BASE_ENTRY of every inventory row.
                    deliveryHeaderModel.AMOUNT = Convert.ToDecimal(res.realPay);
                    deliveryHeaderModel.BASE_ENTRY = orderId;
                    deliveryHeaderModel.MOVEMENT_TYPE_ID = "SZ";
                    deliveryHeaderModel.DOC_STATUS = "1";
                    deliveryHeaderModel.STATUS = "0";
                    deliveryHeaderModel.PARTY_ID = "";
                    deliveryHeaderModel.PARTY_ID_TO = "";
                    deliveryHeaderModel.PRODUCT_STORE_ID = storeId;
                    deliveryHeaderModel.PRODUCT_STORE_ID_TO = "";
                    // The delivery header takes SCALE_ID from UserLoginModel, while the order
                    // header's POS_NO comes from the scaleId field.
                    deliveryHeaderModel.SCALE_ID = UserLoginModel.SCALE_ID;
                    deliveryHeaderModel.UPDATE_USER_ID = empID;
                    deliveryHeaderModel.USER_ID = empID;
                    deliveryHeaderModel.CREATED_STAMP = temp;
                    deliveryHeaderModel.UPDATED_STAMP = deliveryHeaderModel.CREATED_STAMP;

                    decimal discountAmounts = Convert.ToDecimal(discountAmount);
                    // realPayTotal is the sum of realPay over all items, and realPayItemCount
                    // counts only the items whose realPay is above zero. These two figures drive
                    // how the gap between the item payments and GRAND_TOTAL is spread over the
                    // items.
                    decimal realPayTotal = itemList.Sum(p => p.realPay);
                    int realPayItemCount = itemList.Count(p => p.realPay > 0);

                    //计数器保证是最后一条正常商品
                    int count = 1;
                    // promoshare and attrShare count, starting at 1, the promotion-sharing items
                    // already handled in the UNIT_PRICE and ATTR_NAME1 steps. count does the same
                    // for positive-realPay items in the plain small-change paths. They identify
                    // which item is the last one and must take the remainder.
                    int promoshare = 1;
                    int attrShare = 1;
                    bool isSmallChange = false;
                    decimal realPayTotal2;
                    realPayTotal2 = 0;
                    // A gap exists only when the items' realPay adds up to more than GRAND_TOTAL.
                    // Example: items of 30.00 and 20.05 give realPayTotal 50.05; with GRAND_TOTAL
                    // 50.00 the gap realPayTotal2 is 0.05 and isSmallChange is true. When
                    // GRAND_TOTAL is equal or higher, the gap stays 0.
                    if (orderHeaderModel.GRAND_TOTAL < realPayTotal)
                    {
                        realPayTotal2 = realPayTotal - orderHeaderModel.GRAND_TOTAL;
                        isSmallChange = true;
                    }

                    if (itemList != null && itemList.Count > 0)
                    {

                        decimal max = 0;

                        int key = 0;

                        // lineNo numbers the discount rows from 1 across the whole order. It is
                        // increased once for each OrderDiscout added.
                        int lineNo = 0;

                        // Builds one order row per sale item, in list order. Remainder items
                        // subtract sums over itemListDatabase, so the rows already added must hold
                        // their final UNIT_PRICE and ATTR_NAME1 values.
                        for (int j = 0; j < itemList.Count; j++)
                        {
                            SaleItem temp2 = itemList[j];
                            if (temp2.realPay > max)
                            {
                                max = temp2.realPay;
                                key = itemList.IndexOf(temp2);
                            }

                            // Every item goes into itemVoucher, which becomes the first argument
                            // to Sale.Run.confirm. It holds the same SaleItem objects whose
                            // attrName1 is rewritten below.
                            itemVoucher.Add(temp2);
                            // itemPromoIntegral is summed as a decimal for ORDER_INTEGRAL. A value
                            // that is not numeric throws.
                            orderItemIntegral += Convert.ToDecimal(temp2.itemPromoIntegral);

                            #region 数据中添加orderItem
                            OrderItemModel orderItemModel = new OrderItemModel();
                            int takeURNum = itemList.FindAll(a => a.productId == "10034").Count;
                            orderItemModel.ORDER_ID = orderId;
                            // saleItemIndex is the order row sequence. It is also converted with
                            // Convert.ToInt32 for the delivery rows, so it must be an integer
                            // string.
                            orderItemModel.ORDER_ITEM_SEQ_ID = temp2.saleItemIndex;
                            orderItemModel.PRODUCT_ID = temp2.productId;
                            orderItemModel.PRODUCT_NAME = temp2.productName;
                            // DISPLAY_PRICE takes the item's shouldPay and BASE_PRICE takes its
                            // malingAmount. UNIT_PRICE, chosen below, is the amount the item is
                            // charged after its share of the gap.
                            orderItemModel.DISPLAY_PRICE = temp2.shouldPay;
                            orderItemModel.BASE_PRICE = temp2.malingAmount;
                            orderItemModel.PRODUCT_STORE_ID = storeId;
                            orderItemModel.POSTING_DATE = post;

                            #endregion

                            // Three paths set UNIT_PRICE. A null listPromoMoney spreads the gap
                            // over all positive-realPay items. A non-empty list uses the YHCD
                            // rules or the gift and sharing rules. An empty list uses the gift and
                            // sharing rules plus a plain small-change spread.
                            if (listPromoMoney != null)
                            {

                                if (listPromoMoney.Count > 0)
                                {
                                    // Items whose singerRemarks contain "YHCD", when lisert is
                                    // above zero, spread the gap only over items whose
                                    // promoSharing contains "Y".
                                    if (temp2.singerRemarks != null && temp2.singerRemarks.Contains("YHCD") && lisert > 0)
                                    {
                                        if (temp2.promoSharing != null && temp2.promoSharing.Contains("Y"))
                                        {
                                            //这个按照单品实际支付分摊
                                            List<SaleItem> meiyooen = itemList.Where(p => p.promoSharing != null && p.promoSharing.Contains("Y")).ToList();
                                            // countss is the number of items in the whole order
                                            // whose promoSharing contains "Y". It decides between
                                            // the single-item case and the multi-item case.
                                            int countss = 0;
                                            if (meiyooen != null && meiyooen.Count() > 0)
                                            {
                                                countss = meiyooen.Count();
                                            }
                                            if (temp2.promoSharing != null && temp2.promoSharing.Contains("Y") && countss > 0)
                                            {
                                                switch (countss)
                                                {
                                                    case 0:
                                                        break;
                                                    case 1:
                                                        // With one sharing item the ratio realPay / sum is
                                                        // 1, so that item absorbs the whole gap. Example:
                                                        // realPay 50.05 with a gap of 0.05 gives 50.00.
                                                        orderItemModel.UNIT_PRICE = temp2.realPay - realPayTotal2 * temp2.realPay / meiyooen.Sum(w => w.realPay);

                                                        // Cuts UNIT_PRICE to two decimals by text rather
                                                        // than rounding it. A value with no point gets
                                                        // ".00". The text is split at '.'; one fractional
                                                        // digit gets a "0" added, and longer fractions are
                                                        // cut to two digits. Example: 29.97003 becomes
                                                        // 29.97, 12.5 becomes 12.50 and 20 becomes 20.00.
                                                        // The split expects decimal.ToString to use '.' as
                                                        // the separator.
                                                        if (!orderItemModel.UNIT_PRICE.ToString().Contains("."))
                                                        {
                                                            orderItemModel.UNIT_PRICE = Convert.ToDecimal(orderItemModel.UNIT_PRICE.ToString() + ".00");
                                                        }
                                                        string ceshi = "";
                                                        string ceshi2 = "";
                                                        ceshi = orderItemModel.UNIT_PRICE.ToString().Split('.')[0];
                                                        ceshi2 = orderItemModel.UNIT_PRICE.ToString().Split('.')[1];
                                                        if (ceshi2.Length < 2)
                                                        {
                                                            ceshi2 = ceshi2 + "0";
                                                            orderItemModel.UNIT_PRICE = decimal.Parse(ceshi + "." + ceshi2);
                                                        }
                                                        else
                                                        {
                                                            orderItemModel.UNIT_PRICE = decimal.Parse(ceshi + "." + ceshi2.Substring(0, 2));
                                                        }
                                                        break;
                                                    default:
                                                        //如果不满足进行以下运算，最后一个扣除前面的不然的话，每个都进行分摊会出现异常情况
                                                        if (countss > 1 && countss - promoshare > 0)
                                                        {
                                                            // Each sharing item before the last takes a share of
                                                            // the gap in proportion to its realPay. Example:
                                                            // sharing items 30.00 and 20.05 with a gap of 0.05
                                                            // give 30 − 0.05 × 30 / 50.05 = 29.97003, which is
                                                            // cut to 29.97.
                                                            orderItemModel.UNIT_PRICE = temp2.realPay - realPayTotal2 * temp2.realPay / meiyooen.Sum(w => w.realPay);

                                                            if (!orderItemModel.UNIT_PRICE.ToString().Contains("."))
                                                            {
                                                                orderItemModel.UNIT_PRICE = Convert.ToDecimal(orderItemModel.UNIT_PRICE.ToString() + ".00");
                                                            }
                                                            string ceshi3 = "";
                                                            string ceshi4 = "";
                                                            ceshi3 = orderItemModel.UNIT_PRICE.ToString().Split('.')[0];
                                                            ceshi4 = orderItemModel.UNIT_PRICE.ToString().Split('.')[1];
                                                            if (ceshi4.Length < 2)
                                                            {
                                                                ceshi4 = ceshi4 + "0";
                                                                orderItemModel.UNIT_PRICE = decimal.Parse(ceshi3 + "." + ceshi4);
                                                            }
                                                            else
                                                            {
                                                                orderItemModel.UNIT_PRICE = decimal.Parse(ceshi3 + "." + ceshi4.Substring(0, 2));
                                                            }

                                                        }
                                                        else if (countss > 1 && countss - promoshare == 0)
                                                        {
                                                            // The last sharing item (promoshare equal to
                                                            // countss) takes the remainder. If it is also the
                                                            // last item in the list, its price is GRAND_TOTAL
                                                            // minus every UNIT_PRICE stored so far, so the rows
                                                            // add up exactly. Continuing the example: 50.00 −
                                                            // 29.97 = 20.03.
                                                            if (j == itemList.Count - 1)
                                                            {
                                                                orderItemModel.UNIT_PRICE = orderHeaderModel.GRAND_TOTAL - itemListDatabase.Sum(p => p.UNIT_PRICE);
                                                            }
                                                            else
                                                            {
                                                                // When other items follow, the remainder is
                                                                // GRAND_TOTAL minus the realPay of items whose
                                                                // promoSharing is "N" or empty, minus the UNIT_PRICE
                                                                // of stored rows whose ATTR_NAME1 is above zero.
                                                                orderItemModel.UNIT_PRICE = orderHeaderModel.GRAND_TOTAL - itemList.Where(s => s.promoSharing == "N" || s.promoSharing == "").Sum(s => s.realPay) - itemListDatabase.Where(p => p.ATTR_NAME1 > 0).Sum(p => p.UNIT_PRICE);

                                                            }
                                                            if (!orderItemModel.UNIT_PRICE.ToString().Contains("."))
                                                            {
                                                                orderItemModel.UNIT_PRICE = Convert.ToDecimal(orderItemModel.UNIT_PRICE.ToString() + ".00");
                                                            }
                                                            string ceshi5 = "";
                                                            string ceshi6 = "";
                                                            ceshi5 = orderItemModel.UNIT_PRICE.ToString().Split('.')[0];
                                                            ceshi6 = orderItemModel.UNIT_PRICE.ToString().Split('.')[1];
                                                            if (ceshi6.Length < 2)
                                                            {
                                                                ceshi6 = ceshi6 + "0";
                                                                orderItemModel.UNIT_PRICE = decimal.Parse(ceshi5 + "." + ceshi6);
                                                            }
                                                            else
                                                            {
                                                                orderItemModel.UNIT_PRICE = decimal.Parse(ceshi5 + "." + ceshi6.Substring(0, 2));
                                                            }

                                                        }
                                                        break;
                                                }
                                                // promoshare moves only when a sharing item is
                                                // handled, so it records this item's position among
                                                // the sharing items.
                                                promoshare++;
                                            }
                                            else
                                            {
                                                // An item that does not share promotion keeps its
                                                // full realPay as UNIT_PRICE.
                                                orderItemModel.UNIT_PRICE = temp2.realPay;
                                            }
                                        }
                                        else
                                        {
                                            orderItemModel.UNIT_PRICE = temp2.realPay;
                                        }

                                    }
                                    else
                                    {
                                        // For items without the YHCD remark, gifts (isGift
                                        // containing "Y") keep their realPay. Only sharing items
                                        // marked "N" for isGift take part in the spread.
                                        if (temp2.isGift != null && temp2.isGift.ToString() != "" && temp2.isGift.ToString().Contains("Y"))
                                        {
                                            orderItemModel.UNIT_PRICE = temp2.realPay;
                                        }
                                        else if (temp2.promoSharing != null && temp2.promoSharing.Contains("Y") && temp2.isGift != null && temp2.isGift.ToString().Contains("N"))
                                        {
                                            List<SaleItem> meiyooen = itemList.Where(p => p.promoSharing != null && p.promoSharing.Contains("Y")).ToList();
                                            int countss = 0;
                                            if (meiyooen != null && meiyooen.Count() > 0)
                                            {
                                                countss = meiyooen.Count();
                                            }
                                            if (temp2.promoSharing != null && temp2.promoSharing.Contains("Y") && countss > 0)
                                            {
                                                switch (countss)
                                                {
                                                    case 0:
                                                        break;
                                                    case 1:
                                                        // Same single-sharing-item rule as in the YHCD path:
                                                        // the one sharing item absorbs the whole gap, and
                                                        // the result is cut to two decimals by text.
                                                        orderItemModel.UNIT_PRICE = temp2.realPay - realPayTotal2 * temp2.realPay / meiyooen.Sum(w => w.realPay);
                                                        if (!orderItemModel.UNIT_PRICE.ToString().Contains("."))
                                                        {
                                                            orderItemModel.UNIT_PRICE = Convert.ToDecimal(orderItemModel.UNIT_PRICE.ToString() + ".00");
                                                        }
                                                        string ceshi = "";
                                                        string ceshi2 = "";
                                                        ceshi = orderItemModel.UNIT_PRICE.ToString().Split('.')[0];
                                                        ceshi2 = orderItemModel.UNIT_PRICE.ToString().Split('.')[1];
                                                        if (ceshi2.Length < 2)
                                                        {
                                                            ceshi2 = ceshi2 + "0";
                                                            orderItemModel.UNIT_PRICE = decimal.Parse(ceshi + "." + ceshi2);
                                                        }
                                                        else
                                                        {
                                                            orderItemModel.UNIT_PRICE = decimal.Parse(ceshi + "." + ceshi2.Substring(0, 2));
                                                        }
                                                        break;
                                                    default:
                                                        //如果不满足进行以下运算，最后一个扣除前面的不然的话，每个都进行分摊会出现异常情况
                                                        if (countss > 1 && countss - promoshare > 0)
                                                        {
                                                            // Same proportional share for sharing items before
                                                            // the last, cut to two decimals by text.
                                                            orderItemModel.UNIT_PRICE = temp2.realPay - realPayTotal2 * temp2.realPay / meiyooen.Sum(w => w.realPay);
                                                            if (!orderItemModel.UNIT_PRICE.ToString().Contains("."))
                                                            {
                                                                orderItemModel.UNIT_PRICE = Convert.ToDecimal(orderItemModel.UNIT_PRICE.ToString() + ".00");
                                                            }
                                                            string ceshi3 = "";
                                                            string ceshi4 = "";
                                                            ceshi3 = orderItemModel.UNIT_PRICE.ToString().Split('.')[0];
                                                            ceshi4 = orderItemModel.UNIT_PRICE.ToString().Split('.')[1];
                                                            if (ceshi4.Length < 2)
                                                            {
                                                                ceshi4 = ceshi4 + "0";
                                                                orderItemModel.UNIT_PRICE = decimal.Parse(ceshi3 + "." + ceshi4);
                                                            }
                                                            else
                                                            {
                                                                orderItemModel.UNIT_PRICE = decimal.Parse(ceshi3 + "." + ceshi4.Substring(0, 2));
                                                            }

                                                        }
                                                        else if (countss > 1 && countss - promoshare == 0)
                                                        {
                                                            // The last sharing item takes the remainder using
                                                            // the same two formulas as in the YHCD path,
                                                            // depending on whether it ends the list.
                                                            if (j == itemList.Count - 1)
                                                            {
                                                                orderItemModel.UNIT_PRICE = orderHeaderModel.GRAND_TOTAL - itemListDatabase.Sum(p => p.UNIT_PRICE);
                                                            }
                                                            else
                                                            {
                                                                orderItemModel.UNIT_PRICE = orderHeaderModel.GRAND_TOTAL - itemList.Where(s => s.promoSharing == "N" || s.promoSharing == "").Sum(s => s.realPay) - itemListDatabase.Where(p => p.ATTR_NAME1 > 0).Sum(p => p.UNIT_PRICE);

                                                            }
                                                            if (!orderItemModel.UNIT_PRICE.ToString().Contains("."))
                                                            {
                                                                orderItemModel.UNIT_PRICE = Convert.ToDecimal(orderItemModel.UNIT_PRICE.ToString() + ".00");
                                                            }
                                                            string ceshi5 = "";
                                                            string ceshi6 = "";
                                                            ceshi5 = orderItemModel.UNIT_PRICE.ToString().Split('.')[0];
                                                            ceshi6 = orderItemModel.UNIT_PRICE.ToString().Split('.')[1];
                                                            if (ceshi6.Length < 2)
                                                            {
                                                                ceshi6 = ceshi6 + "0";
                                                                orderItemModel.UNIT_PRICE = decimal.Parse(ceshi5 + "." + ceshi6);
                                                            }
                                                            else
                                                            {
                                                                orderItemModel.UNIT_PRICE = decimal.Parse(ceshi5 + "." + ceshi6.Substring(0, 2));
                                                            }

                                                        }
                                                        break;
                                                }
                                                promoshare++;
                                            }
                                            else
                                            {
                                                orderItemModel.UNIT_PRICE = temp2.realPay;
                                            }
                                        }
                                        else
                                        {
                                            orderItemModel.UNIT_PRICE = temp2.realPay;
                                        }
                                    }
                                }
                                else
                                {
                                    // With listPromoMoney present but empty, gifts keep their
                                    // realPay and sharing non-gift items take part in the same
                                    // proportional spread as above.
                                    if (temp2.isGift != null && temp2.isGift.ToString() != "" && temp2.isGift.ToString().Contains("Y"))
                                    {
                                        orderItemModel.UNIT_PRICE = temp2.realPay;
                                    }
                                    else if (temp2.promoSharing != null && temp2.promoSharing.Contains("Y") && temp2.isGift != null && temp2.isGift.ToString().Contains("N"))
                                    {
                                        List<SaleItem> meiyooen = itemList.Where(p => p.promoSharing != null && p.promoSharing.Contains("Y")).ToList();
                                        int countss = 0;
                                        if (meiyooen != null && meiyooen.Count() > 0)
                                        {
                                            countss = meiyooen.Count();
                                        }
                                        if (temp2.promoSharing != null && temp2.promoSharing.Contains("Y") && countss > 0)
                                        {
                                            switch (countss)
                                            {
                                                case 0:
                                                    break;
                                                case 1:
                                                    // One sharing item absorbs the whole gap. Example:
                                                    // 50.05 with a gap of 0.05 gives 50.00.
                                                    orderItemModel.UNIT_PRICE = temp2.realPay - realPayTotal2 * temp2.realPay / meiyooen.Sum(w => w.realPay);
                                                    if (!orderItemModel.UNIT_PRICE.ToString().Contains("."))
                                                    {
                                                        orderItemModel.UNIT_PRICE = Convert.ToDecimal(orderItemModel.UNIT_PRICE.ToString() + ".00");
                                                    }
                                                    string ceshi = "";
                                                    string ceshi2 = "";
                                                    ceshi = orderItemModel.UNIT_PRICE.ToString().Split('.')[0];
                                                    ceshi2 = orderItemModel.UNIT_PRICE.ToString().Split('.')[1];
                                                    if (ceshi2.Length < 2)
                                                    {
                                                        ceshi2 = ceshi2 + "0";
                                                        orderItemModel.UNIT_PRICE = decimal.Parse(ceshi + "." + ceshi2);
                                                    }
                                                    else
                                                    {
                                                        orderItemModel.UNIT_PRICE = decimal.Parse(ceshi + "." + ceshi2.Substring(0, 2));
                                                    }
                                                    break;
                                                default:
                                                    //如果不满足进行以下运算，最后一个扣除前面的不然的话，每个都进行分摊会出现异常情况
                                                    if (countss > 1 && countss - promoshare > 0)
                                                    {
                                                        // Sharing items before the last take a share in
                                                        // proportion to their realPay, cut to two decimals
                                                        // by text.
                                                        orderItemModel.UNIT_PRICE = temp2.realPay - realPayTotal2 * temp2.realPay / meiyooen.Sum(w => w.realPay);
                                                        if (!orderItemModel.UNIT_PRICE.ToString().Contains("."))
                                                        {
                                                            orderItemModel.UNIT_PRICE = Convert.ToDecimal(orderItemModel.UNIT_PRICE.ToString() + ".00");
                                                        }
                                                        string ceshi3 = "";
                                                        string ceshi4 = "";
                                                        ceshi3 = orderItemModel.UNIT_PRICE.ToString().Split('.')[0];
                                                        ceshi4 = orderItemModel.UNIT_PRICE.ToString().Split('.')[1];
                                                        if (ceshi4.Length < 2)
                                                        {
                                                            ceshi4 = ceshi4 + "0";
                                                            orderItemModel.UNIT_PRICE = decimal.Parse(ceshi3 + "." + ceshi4);
                                                        }
                                                        else
                                                        {
                                                            orderItemModel.UNIT_PRICE = decimal.Parse(ceshi3 + "." + ceshi4.Substring(0, 2));
                                                        }

                                                    }
                                                    else if (countss > 1 && countss - promoshare == 0)
                                                    {
                                                        // The last sharing item takes GRAND_TOTAL minus the
                                                        // stored unit prices, or the remainder formula that
                                                        // leaves out non-sharing and ATTR_NAME1-bearing
                                                        // amounts when more items follow.
                                                        if (j == itemList.Count - 1)
                                                        {
                                                            orderItemModel.UNIT_PRICE = orderHeaderModel.GRAND_TOTAL - itemListDatabase.Sum(p => p.UNIT_PRICE);
                                                        }
                                                        else
                                                        {
                                                            orderItemModel.UNIT_PRICE = orderHeaderModel.GRAND_TOTAL - itemList.Where(s => s.promoSharing == "N" || s.promoSharing == "").Sum(s => s.realPay) - itemListDatabase.Where(p => p.ATTR_NAME1 > 0).Sum(p => p.UNIT_PRICE);

                                                        }
                                                        if (!orderItemModel.UNIT_PRICE.ToString().Contains("."))
                                                        {
                                                            orderItemModel.UNIT_PRICE = Convert.ToDecimal(orderItemModel.UNIT_PRICE.ToString() + ".00");
                                                        }
                                                        string ceshi5 = "";
                                                        string ceshi6 = "";
                                                        ceshi5 = orderItemModel.UNIT_PRICE.ToString().Split('.')[0];
                                                        ceshi6 = orderItemModel.UNIT_PRICE.ToString().Split('.')[1];
                                                        if (ceshi6.Length < 2)
                                                        {
                                                            ceshi6 = ceshi6 + "0";
                                                            orderItemModel.UNIT_PRICE = decimal.Parse(ceshi5 + "." + ceshi6);
                                                        }
                                                        else
                                                        {
                                                            orderItemModel.UNIT_PRICE = decimal.Parse(ceshi5 + "." + ceshi6.Substring(0, 2));
                                                        }

                                                    }
                                                    break;
                                            }
                                            promoshare++;
                                        }
                                        else
                                        {
                                            orderItemModel.UNIT_PRICE = temp2.realPay;
                                        }
                                    }
                                    else if (temp2.promoPlanId != null && temp2.promoSharing.ToString().Contains("N") && temp2.isGift != null && temp2.isGift.ToString().Contains("N"))
                                    {
                                        // A non-gift item with a promotion plan and promoSharing
                                        // containing "N" is charged its full realPay.
                                        orderItemModel.UNIT_PRICE = temp2.realPay;
                                    }
                                    else if (temp2.isGift == null)
                                    {
                                        // An item with no gift marker is charged its full realPay.
                                        orderItemModel.UNIT_PRICE = temp2.realPay;
                                    }
                                    else
                                    {
                                        // All other items spread the gap over every
                                        // positive-realPay item, weighted by realPayTotal. Items
                                        // with realPay of zero or below are skipped and do not
                                        // move count.
                                        if (isSmallChange)
                                        {
                                            if (temp2.realPay > 0)
                                            {
                                                if (realPayItemCount == 1)
                                                {
                                                    // With a single positive item, that item absorbs the
                                                    // whole gap. Example: 50.05 − 0.05 = 50.00.
                                                    orderItemModel.UNIT_PRICE = temp2.realPay - realPayTotal2;
                                                }
                                                else if (realPayItemCount > 1 && realPayItemCount - count > 0)
                                                {
                                                    // Positive items before the last one take a share in
                                                    // proportion to their realPay, cut to two decimals
                                                    // by text. Example: 30.00 of 50.05 with a gap of
                                                    // 0.05 gives 29.97.
                                                    orderItemModel.UNIT_PRICE = temp2.realPay - realPayTotal2 * temp2.realPay / realPayTotal;
                                                    if (!orderItemModel.UNIT_PRICE.ToString().Contains("."))
                                                    {
                                                        orderItemModel.UNIT_PRICE = Convert.ToDecimal(orderItemModel.UNIT_PRICE.ToString() + ".00");
                                                    }
                                                    string ceshi3 = "";
                                                    string ceshi4 = "";
                                                    ceshi3 = orderItemModel.UNIT_PRICE.ToString().Split('.')[0];
                                                    ceshi4 = orderItemModel.UNIT_PRICE.ToString().Split('.')[1];
                                                    if (ceshi4.Length < 2)
                                                    {
                                                        ceshi4 = ceshi4 + "0";
                                                        orderItemModel.UNIT_PRICE = decimal.Parse(ceshi3 + "." + ceshi4);
                                                    }
                                                    else
                                                    {
                                                        orderItemModel.UNIT_PRICE = decimal.Parse(ceshi3 + "." + ceshi4.Substring(0, 2));
                                                    }
                                                }
                                                else if (realPayItemCount > 1 && realPayItemCount - count == 0)
                                                {

                                                    // The last positive item takes GRAND_TOTAL minus all
                                                    // unit prices stored so far, so the rows add up to
                                                    // the order total. Example: 50.00 − 29.97 = 20.03.
                                                    orderItemModel.UNIT_PRICE = orderHeaderModel.GRAND_TOTAL - itemListDatabase.Sum(p => p.UNIT_PRICE);
                                                    if (!orderItemModel.UNIT_PRICE.ToString().Contains("."))
                                                    {
                                                        orderItemModel.UNIT_PRICE = Convert.ToDecimal(orderItemModel.UNIT_PRICE.ToString() + ".00");
                                                    }
                                                    string ceshi5 = "";
                                                    string ceshi6 = "";
                                                    ceshi5 = orderItemModel.UNIT_PRICE.ToString().Split('.')[0];
                                                    ceshi6 = orderItemModel.UNIT_PRICE.ToString().Split('.')[1];
                                                    if (ceshi6.Length < 2)
                                                    {
                                                        ceshi6 = ceshi6 + "0";
                                                        orderItemModel.UNIT_PRICE = decimal.Parse(ceshi5 + "." + ceshi6);
                                                    }
                                                    else
                                                    {
                                                        orderItemModel.UNIT_PRICE = decimal.Parse(ceshi5 + "." + ceshi6.Substring(0, 2));
                                                    }
                                                }
                                                // count moves only for positive-realPay items, so it
                                                // marks how many of them have been priced.
                                                count++;
                                            }
                                        }
                                        else
                                        {
                                            // With no gap, the item is charged its realPay.
                                            orderItemModel.UNIT_PRICE = temp2.realPay;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With listPromoMoney null, the gap is spread over all
                                // positive-realPay items regardless of promotion sharing.
                                if (isSmallChange)
                                {
                                    if (temp2.realPay > 0)
                                    {
                                        if (realPayItemCount == 1)
                                        {
                                            orderItemModel.UNIT_PRICE = temp2.realPay - realPayTotal2;
                                        }
                                        else if (realPayItemCount > 1 && realPayItemCount - count > 0)
                                        {
                                            // This path rounds the share with Math.Round to two
                                            // places instead of cutting it by text. Math.Round on
                                            // a decimal rounds midpoints to the even digit by
                                            // default. Example: 20.05 of 50.05 with a gap of 0.05
                                            // gives a share of 0.020029, which rounds to 0.02, so
                                            // the price is 20.03.
                                            orderItemModel.UNIT_PRICE = temp2.realPay - Math.Round(realPayTotal2 * temp2.realPay / realPayTotal, 2);
                                        }
                                        else if (realPayItemCount > 1 && realPayItemCount - count == 0)
                                        {
                                            // The last positive item takes GRAND_TOTAL minus the
                                            // unit prices already stored.
                                            orderItemModel.UNIT_PRICE = orderHeaderModel.GRAND_TOTAL - itemListDatabase.Sum(p => p.UNIT_PRICE);
                                        }
                                        count++;
                                    }
                                }
                                else
                                {
                                    // With no gap, each item keeps its realPay.
                                    orderItemModel.UNIT_PRICE = temp2.realPay;
                                }
                            }
                            orderItemModel.EXTERNAL_ID = "";
                            orderItemModel.ITEM_INTEGRAL = temp2.itemPromoIntegral;
                            // Quantity and tare are stored as text. The facility id is queried
                            // again for each item through DbBLL.queryFacilityId.
                            orderItemModel.QUANTITY = temp2.saleNum.ToString();
                            orderItemModel.MINOR_QUANTITY = temp2.proTare.ToString();
                            orderItemModel.FACILITY_ID = DbBLL.queryFacilityId(storeId);
                            orderItemModel.BATCH_ID = "";
                            orderItemModel.IS_GIFT = temp2.isGift;
                            orderItemModel.IS_MAIN = temp2.isMain;
                            //排除无促销计划
                            if (temp2.promoPlanId.Contains("noPromo"))
                            {
                                // A plan id containing "noPromo" is stored as an empty PROMO_ID.
                                // In the item-discount step, such rows take the order header's
                                // promo id.
                                orderItemModel.PROMO_ID = "";
                            }
                            else
                            {
                                orderItemModel.PROMO_ID = temp2.promoPlanId;
                            }


                            orderItemModel.PRODUCT_UNIT_PRICE = temp2.unitPrice;
                            orderItemModel.SALE_AMOUNT = temp2.saleAmount;
                            // ORIGINAL_AMOUNT is actualAmount converted to decimal, and
                            // SALE_AMOUNT keeps saleAmount. For non-gift items, saleAmount is also
                            // the amount of the item-discount row.
                            orderItemModel.ORIGINAL_AMOUNT = Convert.ToDecimal(temp2.actualAmount);
                            // ATTR_NAME1 holds this item's share of the gap, usually realPay minus
                            // UNIT_PRICE. It is mirrored as text into the SaleItem's attrName1,
                            // which then reaches Sale.Run.confirm through itemVoucher. Gifts
                            // always get 0.00.
                            if (orderItemModel.IS_GIFT == "Y")
                            {
                                orderItemModel.ATTR_NAME1 = Convert.ToDecimal("0.00");
                                temp2.attrName1 = "0.00";
                            }
                            else
                            {
                                if (listPromoMoney != null)
                                {
                                    if (listPromoMoney.Count > 0)
                                    {
                                        if (temp2.singerRemarks != null && temp2.singerRemarks.Contains("YHCD"))
                                        {
                                            if (temp2.promoSharing != null && temp2.promoSharing.Contains("Y"))
                                            {
                                                // When count − 1 equals realPayItemCount, the item
                                                // takes the gap minus the ATTR_NAME1 already stored.
                                                // count only moves in the plain small-change paths
                                                // above.
                                                if (realPayItemCount == count - 1)
                                                {
                                                    orderItemModel.ATTR_NAME1 = realPayTotal2 - Convert.ToDecimal(itemListDatabase.Sum(s => s.ATTR_NAME1).ToString());
                                                    temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                                }
                                                else
                                                {
                                                    List<SaleItem> meiyooen = itemList.Where(p => p.promoSharing != null && p.promoSharing.Contains("Y")).ToList();
                                                    int countss = 0;
                                                    if (meiyooen != null && meiyooen.Count() > 0)
                                                    {
                                                        countss = meiyooen.Count();
                                                    }
                                                    if (temp2.promoSharing != null && temp2.promoSharing.Contains("Y") && countss > 0)
                                                    {
                                                        switch (countss)
                                                        {
                                                            case 0:
                                                                break;
                                                            case 1:
                                                                // With one sharing item, the share is what was taken
                                                                // off its price. Example: 50.05 − 50.00 = 0.05.
                                                                orderItemModel.ATTR_NAME1 = temp2.realPay - orderItemModel.UNIT_PRICE;
                                                                temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                                                break;
                                                            default:
                                                                //如果不满足进行以下运算，最后一个扣除前面的不然的话，每个都进行分摊会出现异常情况
                                                                if (countss > 1 && countss - attrShare > 0)
                                                                {
                                                                    // Sharing items before the last record realPay minus
                                                                    // their UNIT_PRICE. Example: 30.00 − 29.97 = 0.03.
                                                                    orderItemModel.ATTR_NAME1 = temp2.realPay - orderItemModel.UNIT_PRICE;
                                                                    temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                                                }
                                                                else if (countss > 1 && countss - attrShare == 0)
                                                                {
                                                                    // The last sharing item records the gap minus the
                                                                    // shares already stored, so the ATTR_NAME1 values
                                                                    // add up to realPayTotal2. Example: 0.05 − 0.03 =
                                                                    // 0.02.
                                                                    orderItemModel.ATTR_NAME1 = realPayTotal2 - itemListDatabase.Sum(p => p.ATTR_NAME1);
                                                                    temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                                                }
                                                                break;
                                                        }
                                                        // attrShare moves once per sharing item, in step
                                                        // with promoshare in the UNIT_PRICE step.
                                                        attrShare++;
                                                    }
                                                    else
                                                    {
                                                        orderItemModel.ATTR_NAME1 = temp2.realPay - orderItemModel.UNIT_PRICE;
                                                        temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                // YHCD items that do not share promotion record no
                                                // share.
                                                orderItemModel.ATTR_NAME1 = Convert.ToDecimal("0.00");
                                                temp2.attrName1 = "0.00";
                                            }
                                        }
                                        else
                                        {
                                            if (temp2.promoSharing != null && temp2.promoSharing.Contains("Y"))
                                            {
                                                if (realPayItemCount == count - 1)
                                                {
                                                    // Same remainder rule for items without the YHCD
                                                    // remark: the gap minus the shares already stored.
                                                    orderItemModel.ATTR_NAME1 = realPayTotal2 - Convert.ToDecimal(itemListDatabase.Sum(s => s.ATTR_NAME1).ToString());
                                                    temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                                }
                                                else
                                                {
                                                    List<SaleItem> meiyooen = itemList.Where(p => p.promoSharing != null && p.promoSharing.Contains("Y")).ToList();
                                                    int countss = 0;
                                                    if (meiyooen != null && meiyooen.Count() > 0)
                                                    {
                                                        countss = meiyooen.Count();
                                                    }
                                                    if (temp2.promoSharing != null && temp2.promoSharing.Contains("Y") && countss > 0)
                                                    {
                                                        switch (countss)
                                                        {
                                                            case 0:
                                                                break;
                                                            case 1:
                                                                orderItemModel.ATTR_NAME1 = temp2.realPay - orderItemModel.UNIT_PRICE;
                                                                temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                                                break;
                                                            default:
                                                                //如果不满足进行以下运算，最后一个扣除前面的不然的话，每个都进行分摊会出现异常情况
                                                                if (countss > 1 && countss - attrShare > 0)
                                                                {
                                                                    // Same difference rule as the YHCD path: realPay
                                                                    // minus UNIT_PRICE for sharing items before the
                                                                    // last.
                                                                    orderItemModel.ATTR_NAME1 = temp2.realPay - orderItemModel.UNIT_PRICE;
                                                                    temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                                                }
                                                                else if (countss > 1 && countss - attrShare == 0)
                                                                {
                                                                    // The last sharing item takes the gap minus the
                                                                    // shares already stored.
                                                                    orderItemModel.ATTR_NAME1 = realPayTotal2 - itemListDatabase.Sum(p => p.ATTR_NAME1);
                                                                    temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                                                }
                                                                break;
                                                        }
                                                        attrShare++;
                                                    }
                                                    else
                                                    {
                                                        orderItemModel.ATTR_NAME1 = temp2.realPay - orderItemModel.UNIT_PRICE;
                                                        temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Non-sharing items here record no share.
                                                orderItemModel.ATTR_NAME1 = Convert.ToDecimal("0.00");
                                                temp2.attrName1 = "0.00";
                                            }
                                        }
                                    }
                                    else if (!string.IsNullOrEmpty(orderHeaderModel.PRODUCT_PROMO_ID) && orderHeaderModel.PRODUCT_PROMO_ID == "CX202199990000000001")
                                    {
                                        //ERP特价运算方式
                                        if (realPayItemCount == count - 1)
                                        {
                                            // Only the exact promo id in the condition uses this
                                            // rule: either the remainder of the gap, or realPay
                                            // minus UNIT_PRICE.
                                            orderItemModel.ATTR_NAME1 = realPayTotal2 - Convert.ToDecimal(itemListDatabase.Sum(s => s.ATTR_NAME1).ToString());
                                            temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                        }
                                        else
                                        {
                                            orderItemModel.ATTR_NAME1 = temp2.realPay - orderItemModel.UNIT_PRICE;
                                            temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                        }
                                    }
                                    else if (temp2.promoSharing != null && temp2.promoSharing.Contains("Y"))
                                    {
                                        if (realPayItemCount == count - 1)
                                        {
                                            // Sharing items follow the same difference and
                                            // remainder rules as the YHCD path.
                                            orderItemModel.ATTR_NAME1 = realPayTotal2 - Convert.ToDecimal(itemListDatabase.Sum(s => s.ATTR_NAME1).ToString());
                                            temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                        }
                                        else
                                        {
                                            List<SaleItem> meiyooen = itemList.Where(p => p.promoSharing != null && p.promoSharing.Contains("Y")).ToList();
                                            int countss = 0;
                                            if (meiyooen != null && meiyooen.Count() > 0)
                                            {
                                                countss = meiyooen.Count();
                                            }
                                            if (temp2.promoSharing != null && temp2.promoSharing.Contains("Y") && countss > 0)
                                            {
                                                switch (countss)
                                                {
                                                    case 0:
                                                        break;
                                                    case 1:
                                                        orderItemModel.ATTR_NAME1 = temp2.realPay - orderItemModel.UNIT_PRICE;
                                                        temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                                        break;
                                                    default:
                                                        //如果不满足进行以下运算，最后一个扣除前面的不然的话，每个都进行分摊会出现异常情况
                                                        if (countss > 1 && countss - attrShare > 0)
                                                        {
                                                            // Sharing items before the last record realPay minus
                                                            // their UNIT_PRICE.
                                                            orderItemModel.ATTR_NAME1 = temp2.realPay - orderItemModel.UNIT_PRICE;
                                                            temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                                        }
                                                        else if (countss > 1 && countss - attrShare == 0)
                                                        {
                                                            // The last sharing item takes the gap minus the
                                                            // stored shares.
                                                            orderItemModel.ATTR_NAME1 = realPayTotal2 - itemListDatabase.Sum(p => p.ATTR_NAME1);
                                                            temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                                        }
                                                        break;
                                                }
                                                attrShare++;
                                            }
                                            else
                                            {
                                                orderItemModel.ATTR_NAME1 = temp2.realPay - orderItemModel.UNIT_PRICE;
                                                temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //这里先存在ERP特价活动和提供推广商品
                                        if (!string.IsNullOrEmpty(orderHeaderModel.PRODUCT_PROMO_ID) && orderItemModel.IS_GIFT != "Y")
                                        {

                                            // A non-gift item on an order with a header promotion
                                            // records either the remainder of the gap or realPay
                                            // minus UNIT_PRICE.
                                            if (realPayItemCount == count - 1)
                                            {
                                                orderItemModel.ATTR_NAME1 = realPayTotal2 - Convert.ToDecimal(itemListDatabase.Sum(s => s.ATTR_NAME1).ToString());
                                                temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                            }
                                            else
                                            {
                                                orderItemModel.ATTR_NAME1 = temp2.realPay - orderItemModel.UNIT_PRICE;
                                                temp2.attrName1 = orderItemModel.ATTR_NAME1.ToString();
                                            }
                                        }
                                        else
                                        {
                                            // Without a header promotion the share is 0.00, so
                                            // this item adds no ATTR_NAME1 discount row.
                                            orderItemModel.ATTR_NAME1 = Convert.ToDecimal("0.00");
                                            temp2.attrName1 = "0.00";
                                        }
                                    }
                                }
                                else
                                {
                                    // When listPromoMoney is null, ATTR_NAME1 is always 0.00, even
                                    // when UNIT_PRICE was reduced by the small-change spread.
                                    orderItemModel.ATTR_NAME1 = Convert.ToDecimal("0.00");
                                    temp2.attrName1 = "0.00";
                                }
                            }

                            // ATTR_NAME2 to ATTR_NAME7 are copied unchanged from the sale item.
                            orderItemModel.ATTR_NAME2 = temp2.attrName2;
                            orderItemModel.ATTR_NAME3 = temp2.attrName3;
                            orderItemModel.ATTR_NAME4 = temp2.attrName4;
                            orderItemModel.ATTR_NAME5 = temp2.attrName5;
                            orderItemModel.ATTR_NAME6 = temp2.attrName6;
                            orderItemModel.ATTR_NAME7 = temp2.attrName7;
                            // For gifts, DISCOUNT_AMOUNT is the gift's shouldPay; for other items
                            // it is saleAmount. A nonzero value on a non-gift item triggers the
                            // item-discount row below.
                            if (orderItemModel.IS_GIFT == "Y")
                            {
                                orderItemModel.DISCOUNT_AMOUNT = temp2.shouldPay;
                            }
                            else
                            {
                                orderItemModel.DISCOUNT_AMOUNT = temp2.saleAmount;
                            }


                            // The row is added only after UNIT_PRICE and ATTR_NAME1 are final. The
                            // remainder formulas for later items sum over this list, so adding it
                            // earlier would count the item twice or with wrong values.
                            itemListDatabase.Add(orderItemModel);

                            //ERP提供的特价活动or推广活动
                            #region 数据中插入 orderDiscout
                            if (orderItemModel.ATTR_NAME1 != 0)
                            {

                                // A nonzero ATTR_NAME1 adds a type "02" discount row whose amount
                                // is that share. It is filled from the order's promotion id and
                                // name when the header has one.
                                lineNo++;
                                OrderDiscout orderDiscout = new OrderDiscout();
                                if (!string.IsNullOrEmpty(orderHeaderModel.PRODUCT_PROMO_ID))
                                {
                                    orderDiscout.DOC_ID = orderId;
                                    orderDiscout.STORE_ID = storeId;
                                    orderDiscout.PRODUCT_ID = temp2.productId;
                                    orderDiscout.PRODUCT_NAME = temp2.productName;
                                    orderDiscout.IS_SYNC = "0";
                                    orderDiscout.LAST_UPDATED_STAMP = orderHeaderModel.CREATED_STAMP;
                                    orderDiscout.LAST_UPDATED_TX_STAMP = orderHeaderModel.CREATED_STAMP;
                                    orderDiscout.CREATED_STAMP = temp;
                                    orderDiscout.CREATED_TX_STAMP = temp;
                                    orderDiscout.LINE_NO = lineNo.ToString();
                                    orderDiscout.PROMO_TYPE = "02";
                                    orderDiscout.PROMO_AMOUNT = orderItemModel.ATTR_NAME1;
                                    orderDiscout.PRODUCT_PROMO_ID = orderPromoId;
                                    orderDiscout.UDP1 = "S";
                                    orderDiscout.UDP2 = orderPromoName;
                                    orderDiscout.POSTING_DATE = post;
                                }
                                orderDiscoutList.Add(orderDiscout);
                            }
                            //赠送产品的优惠信息
                            if (orderItemModel.IS_GIFT == "Y")
                            {
                                // Each gift adds a discount row whose amount is giftAmout, with
                                // the same value for every gift on the order, tied to the order's
                                // promotion.
                                lineNo++;
                                OrderDiscout orderDiscoutGift = new OrderDiscout();
                                if (!string.IsNullOrEmpty(orderHeaderModel.PRODUCT_PROMO_ID))
                                {
                                    orderDiscoutGift.DOC_ID = orderId;
                                    orderDiscoutGift.STORE_ID = storeId;
                                    orderDiscoutGift.PRODUCT_ID = temp2.productId;
                                    orderDiscoutGift.PRODUCT_NAME = temp2.productName;
                                    orderDiscoutGift.IS_SYNC = "0";
                                    orderDiscoutGift.LAST_UPDATED_STAMP = orderHeaderModel.CREATED_STAMP;
                                    orderDiscoutGift.LAST_UPDATED_TX_STAMP = orderHeaderModel.CREATED_STAMP;
                                    orderDiscoutGift.CREATED_STAMP = temp;
                                    orderDiscoutGift.CREATED_TX_STAMP = temp;
                                    orderDiscoutGift.LINE_NO = lineNo.ToString();
                                    orderDiscoutGift.PROMO_TYPE = "02";//默认设置为02
                                    orderDiscoutGift.PROMO_AMOUNT = giftAmout;
                                    orderDiscoutGift.PRODUCT_PROMO_ID = orderPromoId;
                                    orderDiscoutGift.UDP1 = "S";
                                    orderDiscoutGift.UDP2 = orderPromoName;
                                    orderDiscoutGift.POSTING_DATE = post;
                                }
                                orderDiscoutList.Add(orderDiscoutGift);
                            }
                            #endregion

                            //商品单品折扣
                            if (!orderItemModel.PROMO_ID.Contains("noPromo"))
                            {
                                // Non-gift items with a nonzero DISCOUNT_AMOUNT add a row for
                                // their own discount, with saleAmount as the amount.
                                if (orderItemModel.DISCOUNT_AMOUNT != 0 && orderItemModel.IS_GIFT != "Y")
                                {
                                    lineNo++;
                                    OrderDiscout orderDiscout1 = new OrderDiscout();
                                    // An empty PROMO_ID, which includes items whose plan id
                                    // contained "noPromo", uses the header's PRODUCT_PROMO_ID.
                                    // Otherwise the item's own promoPlanId is used. Both cases
                                    // take promoPlan as the name in UDP2.
                                    if (string.IsNullOrEmpty(orderItemModel.PROMO_ID))
                                    {
                                        orderDiscout1.DOC_ID = orderId;
                                        orderDiscout1.STORE_ID = storeId;
                                        orderDiscout1.PRODUCT_ID = temp2.productId;
                                        orderDiscout1.PRODUCT_NAME = temp2.productName;
                                        orderDiscout1.IS_SYNC = "0";
                                        orderDiscout1.LAST_UPDATED_STAMP = orderHeaderModel.CREATED_STAMP;
                                        orderDiscout1.LAST_UPDATED_TX_STAMP = orderHeaderModel.CREATED_STAMP;
                                        orderDiscout1.CREATED_STAMP = temp;
                                        orderDiscout1.CREATED_TX_STAMP = temp;
                                        orderDiscout1.LINE_NO = lineNo.ToString();
                                        orderDiscout1.PROMO_TYPE = "02";
                                        orderDiscout1.PROMO_AMOUNT = temp2.saleAmount;
                                        orderDiscout1.PRODUCT_PROMO_ID = orderHeaderModel.PRODUCT_PROMO_ID;
                                        orderDiscout1.UDP1 = "S";
                                        if (orderItemModel.IS_GIFT == "Y")
                                        {
                                            orderDiscout1.UDP2 = orderPromoName;
                                        }
                                        else
                                        {
                                            orderDiscout1.UDP2 = temp2.promoPlan;
                                        }
                                        orderDiscout1.POSTING_DATE = post;
                                    }
                                    else
                                    {
                                        orderDiscout1.DOC_ID = orderId;
                                        orderDiscout1.STORE_ID = storeId;
                                        orderDiscout1.PRODUCT_ID = temp2.productId;
                                        orderDiscout1.PRODUCT_NAME = temp2.productName;
                                        orderDiscout1.IS_SYNC = "0";
                                        orderDiscout1.LAST_UPDATED_STAMP = orderHeaderModel.CREATED_STAMP;
                                        orderDiscout1.LAST_UPDATED_TX_STAMP = orderHeaderModel.CREATED_STAMP;
                                        orderDiscout1.CREATED_STAMP = temp;
                                        orderDiscout1.CREATED_TX_STAMP = temp;
                                        orderDiscout1.LINE_NO = lineNo.ToString();
                                        orderDiscout1.PROMO_TYPE = "02";
                                        orderDiscout1.PROMO_AMOUNT = temp2.saleAmount;
                                        orderDiscout1.PRODUCT_PROMO_ID = temp2.promoPlanId;
                                        orderDiscout1.UDP1 = "S";
                                        orderDiscout1.UDP2 = temp2.promoPlan;
                                        orderDiscout1.POSTING_DATE = post;
                                    }
                                    orderDiscoutList.Add(orderDiscout1);
                                }
                            }
                            #region 区分商品 bom商品需要拆分处理

                            // A finished good is looked up in PRODUCT_ASSOC for component rows.
                            // When it has any, the delivery and inventory rows are made for the
                            // components instead of the item itself.
                            if (temp2.productTypeId == "FINISHED_GOOD")
                            {
                                DataBase connPos = new DataBase();
                                Dictionary<string, object> parameters = new Dictionary<string, object> { { "productId", temp2.productId } };
                                string bom = "SELECT PRODUCT_ID_TO,QUANTITY FROM PRODUCT_ASSOC WHERE PRODUCT_ID = @productId AND PRODUCT_ASSOC_TYPE_ID = 'PRODUCT_COMPONENT';";
                                // The product id is passed as a query parameter rather than joined
                                // into the SQL text.
                                DataTable dt = connPos.GetDataTable(bom, parameters);

                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    for (int i = 0; i < dt.Rows.Count; i++)
                                    {
                                        DeliveryItemModel deliveryItemModel = new DeliveryItemModel();
                                        deliveryItemModel.DOC_ID = deliveryHeaderModel.DOC_ID;
                                        deliveryItemModel.BASE_ENTRY = orderId;
                                        // BASE_LINE_NO links each delivery row to its order row.
                                        // LINE_NO numbers the delivery rows from 1 across all
                                        // items and components, in the order they are added.
                                        deliveryItemModel.BASE_LINE_NO = Convert.ToInt32(temp2.saleItemIndex);
                                        deliveryItemModel.LINE_NO = deliveryItemList.Count + 1;
                                        deliveryItemModel.PRODUCT_ID = dt.Rows[i]["PRODUCT_ID_TO"].ToString();
                                        decimal qua = Convert.ToDecimal(dt.Rows[i]["QUANTITY"]);

                                        string sqlForSalePriceAndSaleUnit = "SELECT SALE_PRICE,SALE_UNIT FROM PRODUCT WHERE PRODUCT_ID = @productId;";
                                        // The same parameter dictionary is cleared and reused to
                                        // look up each component's sale unit in PRODUCT.
                                        parameters.Clear();
                                        parameters.Add("productId", deliveryItemModel.PRODUCT_ID);
                                        DataRow salePriceUnit = connPos.GetDataRow(sqlForSalePriceAndSaleUnit, parameters);

                                        // Each component row takes the parent item's unitPrice as
                                        // its price. Its quantity is the sold quantity times the
                                        // component quantity. Example: saleNum 2 and a component
                                        // QUANTITY of 3 give 6.
                                        decimal price = temp2.unitPrice;
                                        decimal qt = Convert.ToDecimal(temp2.saleNum) * qua;
                                        deliveryItemModel.MINOR_QUANTITY = 0;
                                        deliveryItemModel.MINOR_UNIT = "";
                                        deliveryItemModel.PRICE = price;
                                        deliveryItemModel.PRIMARY_UNIT = salePriceUnit["SALE_UNIT"].ToString();
                                        deliveryItemModel.QUANTITY = qt;
                                        deliveryItemModel.RETURN_QUANTITY = 0;
                                        deliveryItemModel.RETURN_STATUS_ID = "";
                                        deliveryItemModel.CREATED_STAMP = temp;
                                        deliveryItemModel.UPDATED_STAMP = deliveryItemModel.CREATED_STAMP;
                                        deliveryItemList.Add(deliveryItemModel);

                                        #region  库存表，货币表

                                        // Each delivery row gets a matching inventory row with its
                                        // own transfer id. ONHAND is the negative of the delivered
                                        // quantity, so stock is reduced. BASE_ENTRY points to the
                                        // delivery document.
                                        InventoryTransferModel inventoryTransferModel = new InventoryTransferModel();
                                        inventoryTransferModel.INVENTORY_TRANSFER_ID = SetUpUUID.getTransferUUID();
                                        inventoryTransferModel.BASE_ENTRY = deliveryItemModel.DOC_ID;
                                        inventoryTransferModel.BATCH_ID = "";
                                        inventoryTransferModel.CORPORATION_ID = "";
                                        inventoryTransferModel.INVENTORY_TRANSFER_TYPE_ID = "";
                                        inventoryTransferModel.MOVEMENT_TYPE_ID = "SZ";
                                        inventoryTransferModel.ONHAND = -qt;
                                        inventoryTransferModel.PRODUCT_ID = deliveryItemModel.PRODUCT_ID;
                                        inventoryTransferModel.PRODUCT_STORE_ID = storeId;
                                        inventoryTransferModel.PROMISE = 0;
                                        inventoryTransferModel.UPDATE_USER_ID = empID;
                                        inventoryTransferModel.FACILITY_ID = DbBLL.queryFacilityId(storeId);
                                        inventoryTransferModel.CREATED_STAMP = temp;
                                        inventoryTransferModel.UPDATED_STAMP = inventoryTransferModel.CREATED_STAMP;
                                        inventoryTransferListForNoInsertSaleData.Add(inventoryTransferModel);
                                        #endregion
                                    }
                                }
                                else
                                {

                                    // A finished good with no components is delivered as sold,
                                    // with its own unit and quantity.
                                    DeliveryItemModel deliveryItemModel = new DeliveryItemModel();
                                    deliveryItemModel.DOC_ID = deliveryHeaderModel.DOC_ID;
                                    deliveryItemModel.BASE_ENTRY = orderId;
                                    deliveryItemModel.BASE_LINE_NO = Convert.ToInt32(temp2.saleItemIndex);
                                    deliveryItemModel.LINE_NO = deliveryItemList.Count + 1;
                                    deliveryItemModel.PRODUCT_ID = temp2.productId;
                                    deliveryItemModel.MINOR_QUANTITY = 0;
                                    deliveryItemModel.MINOR_UNIT = "";
                                    deliveryItemModel.PRICE = temp2.unitPrice;
                                    deliveryItemModel.PRIMARY_UNIT = temp2.saleUnit;
                                    deliveryItemModel.QUANTITY = temp2.saleNum;
                                    deliveryItemModel.RETURN_QUANTITY = 0;
                                    deliveryItemModel.RETURN_STATUS_ID = "";
                                    deliveryItemModel.CREATED_STAMP = temp;
                                    deliveryItemModel.UPDATED_STAMP = deliveryItemModel.CREATED_STAMP;
                                    deliveryItemList.Add(deliveryItemModel);

                                    #region  库存表，货币表 

                                    InventoryTransferModel inventoryTransferModel = new InventoryTransferModel();
                                    inventoryTransferModel.INVENTORY_TRANSFER_ID = SetUpUUID.getTransferUUID();
                                    inventoryTransferModel.BASE_ENTRY = deliveryItemModel.DOC_ID;
                                    inventoryTransferModel.BATCH_ID = "";
                                    inventoryTransferModel.CORPORATION_ID = "";
                                    inventoryTransferModel.INVENTORY_TRANSFER_TYPE_ID = "";
                                    inventoryTransferModel.MOVEMENT_TYPE_ID = "SZ";
                                    // The stock reduction equals the item's sold quantity.
                                    inventoryTransferModel.ONHAND = -temp2.saleNum;
                                    inventoryTransferModel.PRODUCT_ID = deliveryItemModel.PRODUCT_ID;
                                    inventoryTransferModel.PRODUCT_STORE_ID = storeId;
                                    inventoryTransferModel.PROMISE = 0;
                                    inventoryTransferModel.UPDATE_USER_ID = empID;
                                    inventoryTransferModel.FACILITY_ID = DbBLL.queryFacilityId(storeId);
                                    inventoryTransferModel.CREATED_STAMP = temp;
                                    inventoryTransferModel.UPDATED_STAMP = inventoryTransferModel.CREATED_STAMP;
                                    inventoryTransferListForNoInsertSaleData.Add(inventoryTransferModel);
                                    #endregion
                                }
                            }
                            else
                            {
                                // Items that are not finished goods are delivered as sold, with
                                // one inventory row each.
                                DeliveryItemModel deliveryItemModel = new DeliveryItemModel();
                                deliveryItemModel.DOC_ID = deliveryHeaderModel.DOC_ID;
                                deliveryItemModel.BASE_ENTRY = orderId;
                                deliveryItemModel.BASE_LINE_NO = Convert.ToInt32(temp2.saleItemIndex);
                                deliveryItemModel.LINE_NO = deliveryItemList.Count + 1;
                                deliveryItemModel.PRODUCT_ID = temp2.productId;
                                deliveryItemModel.MINOR_QUANTITY = 0;
                                deliveryItemModel.MINOR_UNIT = "";
                                deliveryItemModel.PRICE = temp2.unitPrice;
                                deliveryItemModel.PRIMARY_UNIT = temp2.saleUnit;
                                deliveryItemModel.QUANTITY = temp2.saleNum;
                                deliveryItemModel.RETURN_QUANTITY = 0;
                                deliveryItemModel.RETURN_STATUS_ID = "";
                                deliveryItemModel.CREATED_STAMP = temp;
                                deliveryItemModel.UPDATED_STAMP = deliveryItemModel.CREATED_STAMP;
                                deliveryItemList.Add(deliveryItemModel);

                                #region  库存表，货币表

                                InventoryTransferModel inventoryTransferModel = new InventoryTransferModel();
                                inventoryTransferModel.INVENTORY_TRANSFER_ID = SetUpUUID.getTransferUUID();
                                inventoryTransferModel.BASE_ENTRY = deliveryItemModel.DOC_ID;
                                inventoryTransferModel.BATCH_ID = "";
                                inventoryTransferModel.CORPORATION_ID = "";
                                inventoryTransferModel.INVENTORY_TRANSFER_TYPE_ID = "";
                                inventoryTransferModel.MOVEMENT_TYPE_ID = "SZ";
                                // ONHAND is the negative of saleNum for the sold product itself.
                                inventoryTransferModel.ONHAND = -temp2.saleNum;
                                inventoryTransferModel.PRODUCT_ID = deliveryItemModel.PRODUCT_ID;
                                inventoryTransferModel.PRODUCT_STORE_ID = storeId;
                                inventoryTransferModel.PROMISE = 0;
                                inventoryTransferModel.UPDATE_USER_ID = empID;
                                inventoryTransferModel.FACILITY_ID = DbBLL.queryFacilityId(storeId);
                                inventoryTransferModel.CREATED_STAMP = temp;
                                inventoryTransferModel.UPDATED_STAMP = inventoryTransferModel.CREATED_STAMP;
                                inventoryTransferListForNoInsertSaleData.Add(inventoryTransferModel);
                                #endregion
                            }

                            #endregion
                        }
                    }

                    //支付明细

                    if (payList != null && payList.Count > 0)
                    {
                        // sum is a running total of maxAmount over the successful payments. The
                        // list is first sorted by payItemIndex, which replaces the priority order
                        // set earlier for the steps that follow.
                        decimal sum = 0;
                        // 根据 payItmIndex 进行排序
                        payList = payList.OrderBy(payItmIndex => payItmIndex.payItemIndex).ToList();

                        foreach (PayItem item in payList)
                        {
                            // Entries whose isSuccess is false get no payment row.
                            if (!item.isSuccess)
                            { continue; }

                            sum += item.maxAmount;

                            PaymentModel paymentModel = new PaymentModel();
                            // Each successful payment becomes a PaymentModel row that carries the
                            // order id, store and posting date of this order.
                            paymentModel.PAYMENT_ID = item.paymentId;
                            paymentModel.EXT_PAYMENT_ID = item.extPaymentId;
                            paymentModel.MAX_AMOUNT = item.maxAmount;
                            paymentModel.ORDER_ID = orderId;
                            paymentModel.PAY_NOTE = "";
                            paymentModel.PAYMENT_METHOD_TYPE_ID = item.payMethodTypeId;
                            paymentModel.SHOULD_AMOUNT = item.shouldAmount;
                            paymentModel.SYS_TRANSACTION_ID = item.sysTransactionId;
                            paymentModel.PLATFORM_TYPE = item.platform_type;

                            if (paymentModel.PAYMENT_METHOD_TYPE_ID == "CASH")
                            {
                                // A cash payment's change is the text of label15, written back to
                                // the PayItem as well.
                                paymentModel.CHANGE_AMOUNT = item.changeAmount = Convert.ToDecimal(label15.Text);
                            }
                            else
                            {
                                // For other methods, a change amount already on the item is kept.
                                // Otherwise change is the running sum above that item's
                                // shouldAmount. Example: a 30 payment then a 25 payment, each with
                                // shouldAmount 50, give sums of 30 and then 55, so the second row
                                // records 5 change.
                                if (item.changeAmount > 0)
                                {
                                    paymentModel.CHANGE_AMOUNT = item.changeAmount;
                                }
                                else if (sum > item.shouldAmount)
                                {
                                    paymentModel.CHANGE_AMOUNT = item.changeAmount = sum - item.shouldAmount;
                                }
                            }

                            // Coupon amount and count are stored only for isChange "A" or
                            // COUPONS_PAY entries; every other payment stores 0 for both.
                            if (item.isChange == "A" || item.payMethodTypeId == "COUPONS_PAY")
                            {

                                paymentModel.COUPON_AMOUNT = Convert.ToDecimal(item.couponAmount);
                                paymentModel.COUPON_NUM = Convert.ToDecimal(item.couponNum);
                            }
                            else
                            {
                                paymentModel.COUPON_AMOUNT = 0;
                                paymentModel.COUPON_NUM = 0;
                            }

                            paymentModel.STATUS_ID = item.statusId;
                            paymentModel.PAY_NOTE = item.payNote;

                            paymentModel.CREATED_STAMP = temp;
                            paymentModel.LAST_UPDATED_STAMP = paymentModel.CREATED_STAMP;
                            paymentModel.PRODUCT_STORE_ID = storeId;
                            paymentModel.POSTING_DATE = post;


                            // Mobile payments also store userLoginId, and take PLATFORM_TYPE from
                            // platformType instead of platform_type.
                            if (item.payMethodTypeId == "MOBILEPAYMENTS")
                            {


                                if (item.platformType == "3")
                                {
                                    paymentModel.USER_LOGIN_ID = item.userLoginId;
                                }
                                else
                                {
                                    paymentModel.USER_LOGIN_ID = item.userLoginId;
                                }

                                paymentModel.PLATFORM_TYPE = item.platformType;
                                paymentModel.SYS_TRANSACTION_ID = item.sysTransactionId;



                            }

                            // payItems is a form field, not a new list, so these rows are added to
                            // whatever it already holds. The whole list goes to SaleDataInsert2.
                            payItems.Add(paymentModel);

                        }
                    }

                    // The successful payments are passed to Sale.Run.confirm after the store.
                    List<PayItem> isSuccessData = payList.Where(w => w.isSuccess).ToList();

                    if (isAllowIntegral == "Y")
                    {
                        // With isAllowIntegral "Y", the order integral is the summed item integral
                        // times orderPromoIntegral, rounded to a whole number by Math.Round, which
                        // rounds midpoints to the even number. Example: 10.5 × 1 gives "10".
                        orderHeaderModel.ORDER_INTEGRAL = (Math.Round(orderItemIntegral * Convert.ToDecimal(orderPromoIntegral))).ToString();
                    }
                    else
                    {
                        if (saleStatusWin == "2")
                        {
                            // When saleStatusWin is "2", no integral is given.
                            orderHeaderModel.ORDER_INTEGRAL = "0";
                        }
                        else
                        {
                            // Otherwise the integral is reduced by the part of GRAND_TOTAL paid
                            // with integral. Example: 100 points, factor 1, integralPayAmount 20
                            // and GRAND_TOTAL 80 give 100 × 0.75 = 75. A GRAND_TOTAL of zero
                            // throws a divide-by-zero exception.
                            orderHeaderModel.ORDER_INTEGRAL = (Math.Round(orderItemIntegral * Convert.ToDecimal(orderPromoIntegral) * (1 - (Convert.ToDecimal(integralPayAmount) / orderHeaderModel.GRAND_TOTAL)))).ToString();
                        }
                    }


                    // The sum covers every payment in payList, not only the successful ones. It
                    // must equal the text of label_paid; any difference is shown, logged and stops
                    // the checkout before anything is stored.
                    decimal maxPayAmount = payList.Sum(p => p.maxAmount);
                    string maxPayAmountStr = maxPayAmount.ToString();
                    if (Convert.ToDecimal(maxPayAmountStr) != Convert.ToDecimal(label_paid.Text))
                    {
                        NewMessageDialog.showDialog("提示消息", NewMessageDialog.MessageDialogStyle.Warning, "金额不相等，请联系管理员！");
                        logger.Error("maxPayAmount：" + maxPayAmountStr + "      label_paid" + label_paid.Text);
                        return;
                    }

                    for (int i = 0; i < payList.Count; i++)
                    {
                        string t1 = payList[i].paymentId;

                        string t2 = payList[i].payMethodTypeId;

                        decimal t3 = payList[i].maxAmount;

                        decimal t4 = payList[i].shouldAmount;

                        decimal t5 = payList[i].changeAmount;

                        string t6 = payList[i].payMethod;
                    }

                    // One call passes every prepared part to the database layer: order header,
                    // reserve header (null for non-preorders), order rows, discount rows, delivery
                    // header and rows, payment rows, miyaPayItems, inventory rows and saleOrderId.
                    ReturnBaseModel returnBaseModel2 = DbBLL.SaleDataInsert2(orderHeaderModel, reserveOrderHeaderModel, itemListDatabase, orderDiscoutList, deliveryHeaderModel, deliveryItemList, payItems, miyaPayItems, inventoryTransferListForNoInsertSaleData, saleOrderId);
                    // Only flag "S" counts as stored. Every follow-up below, including closing the
                    // form, depends on it.
                    if (returnBaseModel2 != null && returnBaseModel2.flag == "S")
                    {
                        //扫码枪扫描的成功后修改小票信息状态 2
                        foreach (SaleItem item in itemList)
                        {
                            // Each item scanned from a QR code has its code status set to "2",
                            // with one update call per item. The result flag is only logged.
                            if (item.qrcodeCode != null && !"".Equals(item.qrcodeCode))
                            {
                                QrcodeInfo qrcodeInfo = new QrcodeInfo();
                                qrcodeInfo.status = "2";
                                qrcodeInfo.qrcodeCode = item.qrcodeCode;
                                ReturnBaseModel returnBaseModel3 = BLL.DbBLL.updateQrcodeInfo(qrcodeInfo);
                                logger.Info("收银成功，修改商品二维码信息状态，修改的结果为：" + returnBaseModel3.flag);
                            }
                        }


                        CustomerScreen.getInstance().timer1.Enabled = true;


                        //生成订单评价二维码
                        if (getPosIsOrderEvaluate().Contains("Y"))
                        {
                            //客显显示评价二维码
                            CustomerScreen.getInstance().timer2.Enabled = true;
                            // The evaluation QR code uses byte mode, scale 4, version 0 and error
                            // correction M.
                            QRCodeEncoder qrCodeEncoder1 = new QRCodeEncoder();
                            qrCodeEncoder1.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                            qrCodeEncoder1.QRCodeScale = 4;
                            qrCodeEncoder1.QRCodeVersion = 0;

                            string url = "";
                            try
                            {
                                qrCodeEncoder1.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
                                string orderEvaluateUrl = SystemCommon.getStringSystemParam("EVALUATE");
                                // When the EVALUATE parameter is empty or null, no QR code is made;
                                // the drawer, lottery, printing and form close below still run.
                                if (!string.IsNullOrEmpty(orderEvaluateUrl))
                                {
                                    // The URL carries the store id, the UTF-8 URL-encoded store
                                    // name and the order id. The encoder receives it with GB2312
                                    // text encoding.
                                    url = orderEvaluateUrl + "?storeId=" + UserLoginModel.PRODUCT_STORE_ID + "&storeName=" + HttpUtility.UrlEncode(UserLoginModel.STORE_NAME, Encoding.GetEncoding("UTF-8")) + "&orderNum=" + orderId;
                                    System.Drawing.Bitmap bit = qrCodeEncoder1.Encode(url.ToString(), Encoding.GetEncoding("GB2312"));
                                    CustomerScreen.getInstance().pictureBox1.Image = bit;
                                }
                            }
                            catch
                            {
                                // A failure to build the QR code is logged with the URL and shown
                                // in a message box. The rest of the success path still runs.
                                logger.Error("url:" + url);
                                MessageBox.Show("生成失败，请稍后再试！");
                            }
                        }
                        #region 判断订单付款方式，如果是现金支付，那么打印小票之前弹出钱箱
                        // The cash drawer opens when any payment, successful or not, has type
                        // CASH.
                        List<PayItem> cashOrCard = payList.Where(w => w.payMethodTypeId == "CASH").ToList();
                        if (cashOrCard != null && cashOrCard.Count > 0)
                        {
                            OpenCashDrawerEx();
                        }
                        #endregion

                        string yesno = "";
                        string tempStoreData = "";

                        // deleteTakeOrder is called with saleOrderId only after the sale has been
                        // stored.
                        deleteTakeOrder(saleOrderId);

                        Dictionary<string, object> returnData = new Dictionary<string, object>();

                        List<SweepstakesAwardsNameDto> returSweepstakesAwardsNameList = null;
                        // The lottery request is made only when wmbs is an empty string. It reuses
                        // returnBaseModel for the getSWEEPSTAKES result and posts to the lottery
                        // endpoint only when that result's flag is "S".
                        if (wmbs == "")
                        {
                            //小票抽奖请求
                            returnBaseModel = BLL.DbBLL.getSWEEPSTAKES(Convert.ToDecimal((label23.Text).Trim()), ref returSweepstakesAwardsNameList);

                            #region 小票抽奖返回结果处理
                            // Any error from the lottery call, including JSON that cannot be
                            // parsed, is only logged. The checkout carries on without awards.
                            try
                            {
                                //获取抽奖结果
                                if (returnBaseModel != null && returnBaseModel.flag == "S")
                                {

                                    //接着调用轮盘接口

                                    string lunParam = "{\"storeId\":\"" + UserLoginModel.PRODUCT_STORE_ID + "\",\"orderNo\":\"" + orderHeaderModel.ORDER_ID + "\",\"postingDate\":\"" + orderHeaderModel.CREATED_STAMP.ToString("yyyy-MM-dd") + " 00:00:00\"}";

                                    logger.Info("调用小票抽奖接口  请求数据：" + lunParam);
                                    // The request JSON is built by string concatenation from the
                                    // store id, the order id and the creation date at midnight. It
                                    // is posted to the ZTCRMPAY_URL parameter with
                                    // "sweepstakesApi/sweepstakes" appended.
                                    string url = SystemCommon.getStringSystemParam("ZTCRMPAY_URL");
                                    string resultLun = RestClient.postForPromo(url + "sweepstakesApi/sweepstakes", lunParam);

                                    logger.Info("调用小票抽奖接口:" + url + "         返回数据：" + resultLun);

                                    //判断是否网络异常
                                    if (resultLun.Contains("网络异常"))
                                    {
                                        logger.Error("小票抽奖失败--网络异常");
                                    }
                                    else
                                    {
                                        JObject jsonLun = (JObject)JsonConvert.DeserializeObject(resultLun);

                                        // On code "200", the nested result is parsed again. Its
                                        // awardsName and exchangeDeadline go into returnData,
                                        // which is passed to Sale.Run.confirm.
                                        if (jsonLun["code"] != null && "200".Equals(jsonLun["code"].ToString()))
                                        {
                                            JObject jsonLun2 = (JObject)JsonConvert.DeserializeObject(jsonLun["result"].ToString());

                                            returnData.Add("awardsName", jsonLun2["awardsName"]);
                                            returnData.Add("exchangeDeadline", jsonLun2["exchangeDeadline"]);
                                        }
                                        else
                                        {
                                            logger.Error("小票抽奖失败--" + jsonLun["msg"].ToString());
                                        }


                                    }

                                }
                            }
                            catch (Exception ex) { logger.Error("小票抽奖错误--" + ex.Message); }
                            #endregion
                        }

                        if (preOrderDic != null && preOrderDic.Count > 0)
                        {
                            // Preorders pass "yes" and the pickup date text to Sale.Run.confirm;
                            // other orders pass two empty strings.
                            yesno = "yes";
                            tempStoreData = preOrderDic["qhrq"];
                        }

                        // Both fields are reset before the confirm arguments are built, so
                        // Sale.Run.confirm always receives "1" and an empty string for them. The
                        // integral above has already used the old saleStatusWin.
                        saleStatusWin = "1";
                        otherPromoShareWin = "";

                        // operationProduct receives the full item list and the order id after the
                        // store.
                        operationProduct(itemList, orderId);

                        // Ingredient data is pushed only when both ipAddress and port have text.
                        if (ipAddress.ToString() != "" && port.ToString() != "")
                        {

                            // Only items whose formulaType is neither null nor empty go to
                            // insertBlank. Each of the two empty cases is logged instead.
                            List<SaleItem> itemList2 = itemList.Where(s => s.formulaType != null).ToList();

                            //一个订单，一个档位只需要有一个数据即可
                            if (itemList2 != null && itemList2.Count() > 0)
                            {
                                List<SaleItem> itemList3 = itemList2.Where(s => s.formulaType.ToString() != "").ToList();

                                if (itemList3 != null && itemList3.Count() > 0)
                                {
                                    logger.Debug("快捷支付界面含有档位的条数：" + itemList3.Count().ToString() + "快捷支付界面订单：" + orderId);
                                    insertBlank(itemList3, orderId);
                                }
                                else
                                {
                                    logger.Debug("FastPayChoose:"+ UserLoginModel.PRODUCT_STORE_ID + "配料字段为空字符串，无法进行下料推送！");
                                }
                            }
                            else
                            {
                                logger.Debug("FastPayChoose:" + UserLoginModel.PRODUCT_STORE_ID + "配料字段为MULL，无法进行下料推送！");
                            }

                        }

                        string dlls = "Sale.dll";

                        string classes = "Sale.Run";

                        string methodName = "confirm";

                        // Arguments for Sale.Run.confirm, in order: itemVoucher, total, "0.00",
                        // paid, change, promoAmount, DISPLAY_PRICE minus MALING_AMOUNT,
                        // isSuccessData, orderId, yesno, tempStoreData, saleStatusWin,
                        // otherPromoShareWin, returnData, three empty strings and SERIAL_NO.
                        // Example: DISPLAY_PRICE 50.05 and MALING_AMOUNT 0.05 pass "50.00".
                        object[] obj = new object[18] { itemVoucher, label23.Text, "0.00", label_paid.Text, label15.Text, promoAmount, (orderHeaderModel.DISPLAY_PRICE - orderHeaderModel.MALING_AMOUNT).ToString(), isSuccessData, orderId, yesno, tempStoreData, saleStatusWin, otherPromoShareWin, returnData, "", "", "", orderHeaderModel.SERIAL_NO };

                        // DllInvoke calls the confirm method of Sale.Run in Sale.dll by name, so
                        // the argument count and order must match that method.
                        DllInvoke.Invoke(dlls, classes, methodName, obj, out object userQueue);
                        // Only store orders (ATTR_NAME1 "0") set pingJiaStatua to "0". Those scan
                        // the Plug and Play devices through WMI, and any name containing "(COM" is
                        // treated as a serial port. Mono has no WMI (its searcher throws
                        // NotImplementedException), so there no device is found.
                        if (pingJiaStatua == "0" && Type.GetType("Mono.Runtime") == null)
                        {
                            ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_PnPEntity");
                            ManagementObjectCollection managementObjectCollection = searcher.Get();
                            foreach (ManagementObject managementObject in managementObjectCollection)
                            {
                                if (managementObject.Properties["Name"].Value != null && managementObject.Properties["Name"].Value.ToString().Contains("(COM"))
                                {
                                    string name = managementObject.Properties["Name"].Value.ToString();
                                    // For the first adapter name checked, getEvaluator is queued
                                    // on the thread pool with the order id, but only when
                                    // strEvaluatorIP has text.
                                    if (name.ToString().Contains("USB-SERIAL CH340"))
                                    {

                                        //启动线程去加载目录调用方法
                                        if (strEvaluatorIP != "")
                                        {
                                            ThreadPool.QueueUserWorkItem(new WaitCallback(getEvaluator), orderId);
                                        }
                                    }
                                    if (name.ToString().Contains("Prolific PL2303"))
                                    {
                                        //取到串口号传递到打印机上
                                        logger.Debug("设备：" + name);
                                        String text = "";
                                        // The port is taken from the device name. Example: "Device
                                        // (COM3)" splits at "(" into "Device " and "COM3)", and
                                        // removing ")" leaves "COM3".
                                        String[] arr = name.Split(new string[] { "(" }, StringSplitOptions.RemoveEmptyEntries);
                                        foreach (String str in arr)
                                        {
                                            text = arr[1].Replace(")", "");
                                        }
                                        // The queued argument is the last three characters of
                                        // SERIAL_NO, a dash and the port. Example: a serial ending
                                        // in "042" on COM3 gives "042-COM3". A serial shorter than
                                        // three characters throws.
                                        ThreadPool.QueueUserWorkItem(new WaitCallback(getComBaiHu), orderHeaderModel.SERIAL_NO.ToString().Substring(orderHeaderModel.SERIAL_NO.Length-3) + "-" + text);
                                    }
                                }

                            }
                        }

                        // Closing and disposing the form happens only on the success path; every
                        // other exit leaves the form open.
                        this.Close();
                        this.Dispose();

                    }
                    else
                    {
                        // A failed store is logged with the service message and shown as a
                        // warning. The payments stay marked successful and the form stays open.
                        logger.Error("FastPayChoose confirmBtn_Click exception:" + returnBaseModel2.msg);
                        PosCommons.UI.NewMessageDialog.showDialog("提示消息", PosCommons.UI.NewMessageDialog.MessageDialogStyle.Warning, "数据库存储失败！");

                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception message and any inner exception. The tips dialog is then
                // given a three-second timer.
                logger.Error("FastPayChoose confirmBtn exception:" + ex.Message+ "获取导致当前异常的示例：" + ex.InnerException?.ToString());
                TipsDialog.show("提示信息", "失败原因：数据提交存储异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }

        }

       
    }
}
