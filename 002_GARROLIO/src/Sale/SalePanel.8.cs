/*
 * Looks up promotions for the sale panel by building request maps from the current customer,
 * member and cart state and sending them to the `pw` promotion queries. `getPromoUnit` either
 * fills the line's promotion picker or applies the chosen promotion's price fields to one
 * `SaleItem`. `getPromoPrice` works out a single product's promotional unit price. `getOrderPromo`
 * collects whole-order promotions for a list of cart lines. Each method acts only on a reply whose
 * flag is "S" and reads its data as a string-keyed dictionary. They share panel fields:
 * `getPromoUnit` writes `ZkPrice`, `fal`, `giftNum` and `productGiftsIds`, and `getOrderPromo`
 * writes `enjoyCxAmount`. On any exception each method logs, shows a timed tip dialog and stops.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using PosCommons;
using PosCommons.Common;
using PosCommons.Model;
using PosCommons.Model.ProductModel;
using PosCommons.Moudule;
using PosCommons.UI;
using Sale.AboutPrintF;
using Sale.saleOperation;
using Sale.ServerNet;
using Sale.Util;
using NLog;

namespace Sale
{
    public partial class SalePanel : BaseForm
    {
        /// <summary>
        /// 根据需要调用服务端接口，获取修改单品优惠信息
        /// </summary>
        /// <param name="saleItem">销售商品</param>
        public void getPromoUnit(SaleItem saleItem)
        {
            // Any exception inside, such as a failed cast of the reply data, a missing dictionary
            // key or an unparsable number, is handled by the catch block, so the grid refresh
            // below is skipped in that case.
            try
            {
                // The request carries the line's `shouldPay` and `saleNum` as strings, and the
                // line's current `promoPlanId`. An empty plan id asks the server for the list of
                // available promotions, and a set one asks for that promotion's terms.
                Dictionary<String, Object> itemMap = new Dictionary<String, Object>();
                itemMap.Add("productId", saleItem.productId);
                itemMap.Add("amount", saleItem.shouldPay.ToString());
                itemMap.Add("quantity", saleItem.saleNum.ToString());
                itemMap.Add("partyId", this.partyId);
                itemMap.Add("memberLevel", this.memberLevel);
                itemMap.Add("VipLevel", this.VipLevel);
                itemMap.Add("productPromoId", saleItem.promoPlanId);
                itemMap.Add("partyPromoShare", this.partyPromoShare);

                itemMap.Add("customerId", this.customerId);
                itemMap.Add("memberLeftMoney", this.memberLeftMoney);
                itemMap.Add("saleStatus", this.saleStatus);
                // This request sends `promoSharing` as "N", while `getPromoPrice` sends "Y" for
                // the same query.
                itemMap.Add("promoSharing", "N");
                // Only a reply flagged "S" with non-null data changes the line. For any other
                // reply, nothing is changed and control goes straight to the grid refresh.
                BasePosObject obj = pw.getPromoUnitByCond(itemMap);
               if (obj.flag == "S")
               {
                    if (obj.data != null)
                    {
                        Dictionary<string, Object> data = (Dictionary<string, object>)obj.data;
                        if (data != null)
                        {
                            // This branch runs when the cashier has not yet picked a promotion for
                            // the line. It only offers choices and resets the price fields. It
                            // does not apply any discount.
                            if (String.IsNullOrEmpty(saleItem.promoPlanId))//可选活动值为空时加载促销活动
                            {
                                if (data.ContainsKey("productPromoIds"))
                                {
                                    List<ProductPromo> arr = (List<ProductPromo>)data["productPromoIds"];
                                    if ((null != arr)&&(arr.Count>0))
                                    {
                                        // Each returned promotion becomes one combo entry that
                                        // holds its text, its id and its from/thru dates. The
                                        // "noPromo" entry is appended after them, and only when at
                                        // least one promotion came back.
                                        foreach (ProductPromo dr in arr)
                                        {
                                            PromoItemEntity pitem = new PromoItemEntity();
                                            pitem.Text = dr.promoText;
                                            pitem.Value = dr.productPromoId;
                                            pitem.fromdate = dr.fromDate;
                                            pitem.thrudate = dr.thruDate;
                                            this.repositoryItemComboBox1.Items.Add(pitem);
                                        }
                                        PromoItemEntity item = new PromoItemEntity();
                                        item.Text = "不享受促销";
                                        item.Value = "noPromo";
                                        item.fromdate = "";
                                        item.thrudate = "";
                                        this.repositoryItemComboBox1.Items.Add(item);
                                    }
                                }
                                // `promoSharing` falls back to "Y" when the reply is an empty
                                // dictionary, or when its value is null or an empty string. The
                                // same rule is repeated in each branch below.
                                if (data.Count == 0 || data["promoSharing"] == null)
                                {
                                    saleItem.promoSharing = "Y";
                                }
                                else
                                {
                                    if (data["promoSharing"].ToString() == "")
                                    {
                                        saleItem.promoSharing = "Y";
                                    }
                                    else
                                    {
                                        saleItem.promoSharing = data["promoSharing"].ToString();
                                    }
                                }
                                // Since no promotion is chosen yet, the line is charged its full
                                // `shouldPay` and `malingAmount` is cleared.
                                saleItem.realPay = saleItem.shouldPay;
                                saleItem.malingAmount = 0.00M;
                            }
                            else//可选活动值不为空时切换当前值再掉接口项目清空，替换价格。
                            {
                                if (null != saleItem)
                                {
                                    // "noPromo" is the sentinel added to the combo above. Choosing
                                    // it resets the line to a plain sale: type "NP", integral
                                    // factor "1", full price and zero discount and sale amounts.
                                    if (saleItem.promoPlanId.Equals("noPromo"))
                                    {
                                        saleItem.partyPromoShare = "Y";
                                        saleItem.saleType = "NP";
                                        saleItem.proPromoIntegral = "1";
                                        saleItem.realPay = saleItem.shouldPay;
                                        saleItem.discountAmount = 0.00M;
                                        saleItem.saleAmount = 0.00M;
                                        saleItem.promoSharing = "Y";
                                    }
                                    else
                                    {
                                        // A rebate factor takes precedence over a fixed price. A
                                        // factor of exactly 1 means no rebate, so control falls
                                        // through to the fixed-price check. The line type becomes
                                        // "MR".
                                        if (data.ContainsKey("promoRebate") && (Convert.ToDecimal(data["promoRebate"]) != 1))
                                        {
                                            saleItem.partyPromoShare = data["partyPromoShare"].ToString();
                                            saleItem.saleType = "MR";
                                            decimal promoRebate = Convert.ToDecimal(data["promoRebate"]);
                                            ZkPrice = "";
                                            // The discounted unit price is cut to two decimals by
                                            // string surgery, not rounded. For example, a unit
                                            // price of 12.35 with a rebate of 0.8 gives "9.880",
                                            // which becomes 9.88.
                                            string zj = Convert.ToDecimal(saleItem.unitPrice * promoRebate).ToString();
                                            if (!zj.Contains("."))
                                            {
                                                // A whole number such as "10" gets ".00" appended,
                                                // so the split below always has a fraction part.
                                                zj += ".00";
                                            }
                                            string zszs = "";
                                            string zsxs = "";
                                            string zjzszs = "";
                                            string zjzsxs = "";
                                            // The text is split at '.' into integer and fraction
                                            // parts. A one-digit fraction is padded, so "9.5"
                                            // becomes 9.50, and a longer one is truncated to two
                                            // digits.
                                            zszs = zj.ToString().Split(new char[] { '.' })[0];
                                            zsxs = zj.ToString().Split(new char[] { '.' })[1];
                                            if (zsxs.Length < 2)
                                            {
                                                zsxs += "0";
                                                zj = decimal.Parse(zszs + "." + zsxs).ToString();
                                            }
                                            else
                                            {
                                                zj = decimal.Parse(zszs + "." + zsxs.Substring(0, 2)).ToString();
                                            }
                                            // `ZkPrice` keeps the truncated unit price as text for
                                            // use elsewhere on the panel.
                                            ZkPrice = zj;
                                            // The line total is the truncated unit price times
                                            // `saleNum`, truncated again to two decimals. With
                                            // 9.88 and a quantity of 3, this gives "29.64", which
                                            // stays 29.64.
                                            string sum = (Convert.ToDecimal(zj) * saleItem.saleNum).ToString();
                                            if (!sum.Contains("."))
                                            {
                                                sum += ".00";
                                            }
                                            zjzszs = sum.ToString().Split(new char[] { '.' })[0];
                                            zjzsxs = sum.ToString().Split(new char[] { '.' })[1];
                                            if (zjzsxs.Length < 2)
                                            {
                                                zjzsxs += "0";
                                                sum = decimal.Parse(zjzszs + "." + zjzsxs).ToString();
                                            }
                                            else
                                            {
                                                sum = decimal.Parse(zjzszs + "." + zjzsxs.Substring(0, 2)).ToString();
                                            }
                                            // `saleAmount` is the amount taken off the line and
                                            // `realPay` is what remains. With `shouldPay` 37.05
                                            // and a total of 29.64, `saleAmount` is 7.41 and
                                            // `realPay` is 29.64.
                                            saleItem.saleAmount = saleItem.shouldPay - Convert.ToDecimal(sum);
                                            saleItem.realPay = saleItem.shouldPay - saleItem.saleAmount;
                                            if (data.Count == 0 || data["promoSharing"] == null)
                                            {
                                                saleItem.promoSharing = "Y";
                                            }
                                            else
                                            {
                                                if (data["promoSharing"].ToString() == "")
                                                {
                                                    saleItem.promoSharing = "Y";
                                                }
                                                else
                                                {
                                                    saleItem.promoSharing = data["promoSharing"].ToString();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The fixed-price branch runs only when no effective
                                            // rebate came back and the server price is non-zero.
                                            // It marks the line "MT" and applies the same
                                            // two-decimal truncation to the server's unit price
                                            // and line total.
                                            if (data.ContainsKey("price") && (Convert.ToDecimal(data["price"]) != 0))
                                            {
                                                ZkPrice = "";
                                                saleItem.partyPromoShare = data["partyPromoShare"].ToString();
                                                saleItem.saleType = "MT";
                                                string zj = data["price"].ToString();
                                                if (!zj.Contains("."))
                                                {
                                                    zj += ".00";
                                                }
                                                string zszs = "";
                                                string zsxs = "";
                                                string zjzszs = "";
                                                string zjzsxs = "";
                                                zszs = zj.ToString().Split(new char[] { '.' })[0];
                                                zsxs = zj.ToString().Split(new char[] { '.' })[1];
                                                if (zsxs.Length < 2)
                                                {
                                                    zsxs += "0";
                                                    zj = decimal.Parse(zszs + "." + zsxs).ToString();
                                                }
                                                else
                                                {
                                                    zj = decimal.Parse(zszs + "." + zsxs.Substring(0, 2)).ToString();
                                                }
                                                // As in the rebate branch, `ZkPrice` is set to the
                                                // truncated unit price before the line total is
                                                // computed.
                                                ZkPrice = zj;
                                                string sum = (Convert.ToDecimal(zj) * saleItem.saleNum).ToString();
                                                if (!sum.Contains("."))
                                                {
                                                    sum += ".00";
                                                }
                                                zjzszs = sum.ToString().Split(new char[] { '.' })[0];
                                                zjzsxs = sum.ToString().Split(new char[] { '.' })[1];
                                                if (zjzsxs.Length < 2)
                                                {
                                                    zjzsxs += "0";
                                                    sum = decimal.Parse(zjzszs + "." + zjzsxs).ToString();
                                                }
                                                else
                                                {
                                                    sum = decimal.Parse(zjzszs + "." + zjzsxs.Substring(0, 2)).ToString();
                                                }
                                                // The discount is the gap between the original line
                                                // amount and the fixed-price total. For example,
                                                // `shouldPay` 40.00 against a total of 33.00 gives a
                                                // `saleAmount` of 7.00 and a `realPay` of 33.00.
                                                saleItem.saleAmount = saleItem.shouldPay - Convert.ToDecimal(sum);
                                                saleItem.realPay = saleItem.shouldPay - saleItem.saleAmount;
                                                if (data.Count == 0 || data["promoSharing"] == null)
                                                {
                                                    saleItem.promoSharing = "Y";
                                                }
                                                else
                                                {
                                                    if (data["promoSharing"].ToString() == "")
                                                    {
                                                        saleItem.promoSharing = "Y";
                                                    }
                                                    else
                                                    {
                                                        saleItem.promoSharing = data["promoSharing"].ToString();
                                                    }
                                                }
                                            }
                                        }
                                        // This runs after the rebate or fixed-price branch and
                                        // overwrites saleType and saleAmount when a non-zero
                                        // reduction is present. realPay is then derived from the
                                        // reduction.
                                        if (data.ContainsKey("promoReduction"))
                                        {
                                            if (Convert.ToDecimal(data["promoReduction"]) != 0)
                                            {
                                                saleItem.partyPromoShare = data["partyPromoShare"].ToString();
                                                saleItem.saleType = "MJ";
                                                decimal promoReduction = Convert.ToDecimal(data["promoReduction"]);
                                                // Here saleAmount is set to the reduction, that is
                                                // the amount taken off, in the same sense as the
                                                // rebate and fixed-price branches. Later this
                                                // value is copied into discountAmount.
                                                saleItem.saleAmount = promoReduction;//折扣金额
                                                // A whole-number reduction such as 5 is turned into
                                                // 5.00. The split below then truncates any fraction
                                                // beyond two digits, so 2.345 becomes 2.34, and
                                                // `realPay` becomes `shouldPay` minus that value.
                                                if (!saleItem.saleAmount.ToString().Contains("."))
                                                {
                                                    saleItem.saleAmount = Convert.ToDecimal((saleItem.saleAmount.ToString() + ".00").ToString());
                                                }
                                                string zszs = "";
                                                string zsxs = "";
                                                zszs = saleItem.saleAmount.ToString().Split(new char[] { '.' })[0];
                                                zsxs = saleItem.saleAmount.ToString().Split(new char[] { '.' })[1];
                                                if (zsxs.Length < 2)
                                                {
                                                    zsxs += "0";
                                                    saleItem.saleAmount = decimal.Parse(zszs + "." + zsxs);
                                                }
                                                else
                                                {
                                                    saleItem.saleAmount = decimal.Parse(zszs + "." + zsxs.Substring(0, 2));
                                                }
                                                saleItem.realPay = saleItem.shouldPay - saleItem.saleAmount;
                                            }
                                        }
                                        // A gift promotion replaces the panel's `productGiftsIds`
                                        // with the reply's list. Only a non-empty list changes the
                                        // line.
                                        if (data.ContainsKey("productGiftIds"))
                                        {
                                            productGiftsIds.Clear();
                                            productGiftsIds = (List<string>)data["productGiftIds"];
                                            if (productGiftsIds.Count > 0)
                                            {
                                                saleItem.partyPromoShare = data["partyPromoShare"].ToString();
                                                saleItem.saleType = "MZ";
                                                // For a gift promotion, the whole line amount is
                                                // recorded as `saleAmount`, and the type becomes
                                                // "MZ". `realPay` is not recomputed here, so it
                                                // keeps whatever the earlier steps or the line's
                                                // previous state left in it.
                                                saleItem.saleAmount = saleItem.shouldPay;
                                                if (data.ContainsKey("giftNumber"))
                                                {
                                                    // `giftNum` is a panel field and is only updated
                                                    // when the reply carries `giftNumber`. Otherwise the
                                                    // previous value stays.
                                                    giftNum = Convert.ToDecimal(data["giftNumber"]);
                                                }
                                            }
                                        }
                                        // 促销积分
                                        if (data.ContainsKey("promoIntegral"))
                                        {
                                            // When present, the promotion's integral factor
                                            // replaces the default set elsewhere, for example "1"
                                            // in the "noPromo" reset.
                                            saleItem.partyPromoShare = data["partyPromoShare"].ToString();
                                            saleItem.proPromoIntegral = data["promoIntegral"].ToString();
                                        }
                                    }
                                    // This final step runs for any chosen promotion other than
                                    // "noPromo" when the reply has at least one entry. It copies
                                    // `saleAmount` into `discountAmount`, settles `promoSharing`,
                                    // and records in `fal` whether a promotion was applied.
                                    if (!saleItem.promoPlanId.Equals("noPromo") && data.Count() > 0)
                                    {
                                        saleItem.partyPromoShare = data["partyPromoShare"].ToString();
                                        decimal dis = saleItem.realPay;
                                        saleItem.realPay = saleItem.realPay;
                                        saleItem.discountAmount = 0.00M;
                                        // `discountAmount` ends up equal to whichever reduction
                                        // the last matching branch wrote into `saleAmount`:
                                        // rebate, fixed price, reduction or gift.
                                        saleItem.discountAmount = saleItem.saleAmount;
                                        saleItem.saleAmount = saleItem.saleAmount;
                                        if (data.Count == 0 || data["promoSharing"] == null)
                                        {
                                            saleItem.promoSharing = "Y";
                                        }
                                        else
                                        {
                                            if (data["promoSharing"].ToString() == "")
                                            {
                                                saleItem.promoSharing = "Y";
                                            }
                                            else
                                            {
                                                saleItem.promoSharing = data["promoSharing"].ToString();
                                            }
                                        }
                                        // `fal` is a panel field. It is true after a promotion has
                                        // been applied to this line and false after "noPromo" or
                                        // an empty reply.
                                        fal = true;
                                    }
                                    else
                                    {
                                        fal = false;
                                    }
                                }
                            }
                        }
                    }
                }
                // The grid is redrawn on every normal exit, whether or not the reply was "S", so
                // edits to the `SaleItem` and the combo list become visible.
                this.gridView1.RefreshData();

            }
            catch (Exception ex)
            {
                // The error is logged with the message and inner exception. The tip dialog is then
                // shown, and after `show` its `second` is set to 3 and its `timer1` is enabled.
                logger.Error("SalePanel getPromoUnit exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：单品促销活动查询异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }

        }
        /// <summary>
        /// 根据商品ID和商品价格请求接口，获取促销后的商品价格
        /// 用于删除购物车商品后重新计算整个订单的交易总金额
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="salePrice"></param>
        public ProductPromoPrice getPromoPrice(string productId, decimal salePrice)
        {

            // On success, this method always returns a result object. It returns null only when an
            // exception is caught.
            try
            {

                // The request asks for all promotions for the product: quantity "0", no promotion
                // id and `promoSharing` "Y". `amount` is passed as a decimal here rather than a
                // string.
                Dictionary<String, Object> itemMap = new Dictionary<String, Object>();
                itemMap.Add("productId", productId);
                itemMap.Add("amount", salePrice);
                itemMap.Add("quantity", "0");
                itemMap.Add("partyId", this.partyId);
                itemMap.Add("memberLevel", this.memberLevel);
                itemMap.Add("VipLevel", this.VipLevel);
             
                itemMap.Add("customerId", this.customerId);
                itemMap.Add("memberLeftMoney", this.memberLeftMoney);
                itemMap.Add("productPromoId", null);

                itemMap.Add("saleStatus",saleStatus);
                itemMap.Add("promoSharing", "Y");
                // The result starts as the undiscounted price with no promotion id. It is returned
                // unchanged when the reply is not "S" or lists no promotions.
                ProductPromoPrice pPrice = new ProductPromoPrice();
                pPrice.productId = productId;
                pPrice.productPromoId = null;
                pPrice.productPromoPrice = salePrice.ToString();
                BasePosObject obj = pw.getPromoUnitByCond(itemMap);
                if (obj.flag == "S")
                {
                    if (obj.data != null)
                    {
                        Dictionary<string, Object> data = (Dictionary<string, object>)obj.data;
                        if (data != null)
                        {
                            if (data.ContainsKey("productPromoIds"))
                            {
                                List<ProductPromo> arr = (List<ProductPromo>)data["productPromoIds"];
                                if ((null != arr) && (arr.Count > 0))
                                {
                                    // Each listed promotion is queried again with its own id on
                                    // the same request map. A later match overwrites an earlier
                                    // one, so the last qualifying promotion in the list decides
                                    // the price.
                                    foreach (ProductPromo dr in arr)
                                    {
                                        itemMap["productPromoId"] = dr.productPromoId;
                                        BasePosObject ppobj = pw.getPromoUnitByCond(itemMap);
                                        // The flag of these follow-up replies is not checked. Any
                                        // non-null data is read.
                                        if (ppobj.data != null)
                                        {
                                            Dictionary<string, Object> ppdata = (Dictionary<string, object>)ppobj.data;
                                            if (ppdata != null)
                                            {
                                                if (ppdata.ContainsKey("promoRebate") && (Convert.ToDecimal(ppdata["promoRebate"]) != 1))
                                                {
                                                    pPrice.productPromoId = dr.productPromoId;
                                                    // Unlike `getPromoUnit`, the rebate price here is
                                                    // not truncated. A `salePrice` of 20 with a rebate
                                                    // of 0.9 gives "18.0".
                                                    pPrice.productPromoPrice = (salePrice * Convert.ToDecimal(ppdata["promoRebate"])).ToString();
                                                }
                                                else
                                                {
                                                    // A fixed price applies only when the rebate is
                                                    // missing or equal to 1 and the price is non-zero.
                                                    // It is stored through
                                                    // `Convert.ToDecimal(...).ToString()`.
                                                    if (ppdata.ContainsKey("price") && (Convert.ToDecimal(ppdata["price"]) != 0))
                                                    {
                                                        pPrice.productPromoId = dr.productPromoId;
                                                        pPrice.productPromoPrice = Convert.ToDecimal(ppdata["price"]).ToString();
                                                    }
                                                }
                                            }

                                        }

                                    }

                               } 
                            }
                        }
                    }
                }
                return pPrice;
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel getPromoPrice exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：单品促销单价查询异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
                return null;
            }


        }

        /// <summary>
        /// 通过服务接口获取整单促销活动信息，优惠金额及赠品
        /// </summary>
        /// <param name="partyId">客户ID</param>
        /// <param name="list">商品列表</param>
        /// <returns></returns>
        public List<OrderPromoInfo> getOrderPromo(string partyId, List<SaleItem> list)
        {
            try
            {
                // This local running total of line amounts covered by the order promotion is
                // copied to the panel field once the reply is read.
                decimal enjoyCxAmount=0;
                Dictionary<String, Object> itemMap = new Dictionary<String, Object>();
                // The request starts from the panel's current `orderPromoId`. Each promotion
                // lookup below replaces it, together with `promoType`.
                itemMap.Add("productPromoId", orderPromoId);
                itemMap.Add("memberLevel", memberLevel);
                itemMap.Add("VipLevel", VipLevel);

                itemMap.Add("isNo", "N");
                itemMap.Add("partyPromoShare", this.partyPromoShare);
                itemMap.Add("partyId", partyId);

                JArray detalsArr = new JArray();
                // Each cart line becomes one JSON detail. Its `rebateAmount` is the line's
                // `realPay`, so single-item promotions already applied are reflected in what the
                // order promotion sees.
                foreach (SaleItem s in list)
                {

                    JObject objDetal = new JObject();
                    objDetal.Add("productId", s.productId);
                    objDetal.Add("quantity", s.saleNum);
                    objDetal.Add("rebateAmount", s.realPay);
                    // Both branches send "N", so `isSingle` is "N" for every line whatever its
                    // promotion plan.
                    if (String.IsNullOrEmpty(s.promoPlanId))
                    {
                        objDetal.Add("isSingle", "N");
                    }
                    else
                    {
                        objDetal.Add("isSingle", "N");
                    }
                    // Both branches send "N", so `isMember` is "N" even when a `partyId` is given.
                    if (String.IsNullOrEmpty(partyId))
                    {
                        objDetal.Add("isMember", "N");
                    }
                    else
                    {
                        objDetal.Add("isMember", "N");
                    }
                    // `promoSharing` is sent as the line's own value, or "Y" when it is null or
                    // blank.
                    if (s.promoSharing != null)
                    {
                        if (s.promoSharing.ToString().Trim() == "")
                        {
                            objDetal.Add("promoSharing", "Y");
                        }
                        else
                        {
                            objDetal.Add("promoSharing", s.promoSharing.ToString());
                        }
                    }
                    else
                    {
                        objDetal.Add("promoSharing", "Y");
                    }
                    // Any non-empty plan id, including "noPromo", is sent as it is. A null or
                    // empty plan id is sent as an empty string.
                    if ((object)s.promoPlanId != null&&s.promoPlanId.ToString( )!="")
                    {
                        objDetal.Add("promoPlanId", s.promoPlanId);
                    }
                    else if (s.promoPlanId != null && s.promoPlanId.ToString().Contains("noPromo"))
                    {
                        objDetal.Add("promoPlanId", "noPromo");
                    }
                    else
                    {
                        objDetal.Add("promoPlanId", "");
                    }
                    detalsArr.Add(objDetal);
                }
                itemMap.Add("productDetals", detalsArr);
                itemMap.Add("customerId", this.customerId);
                itemMap.Add("memberLeftMoney", this.memberLeftMoney);
                itemMap.Add("saleStatus", this.saleStatus);
                BasePosObject obj = pw.getPromoMoreByCond(itemMap);


                // Only a reply flagged "S" with a non-null dictionary is read. Every other outcome
                // returns null below.
                if (obj.flag == "S")
                {
                    Dictionary<string, Object> data = (Dictionary<string, object>)obj.data;

                    if (data != null)
                    {
                        List<OrderPromoInfo> pLst = new List<OrderPromoInfo>();
                        // The line amounts of products named in the reply's `productIds` are
                        // summed. For example, lines A with 30 and B with 20, where only A is
                        // listed, give 30. A product on two lines is counted once per line.
                        if (data.ContainsKey("productIds"))
                        {
                            foreach (JObject _objDetal in detalsArr)
                            {
                                if(((List<string>)data["productIds"]).Contains(_objDetal.GetValue("productId").ToString()))
                                {
                                    enjoyCxAmount += Convert.ToDecimal(_objDetal.GetValue("rebateAmount").ToString());
                                }
                            }
                        }
                        // The panel's `enjoyCxAmount` is set here even if the method then returns
                        // null because the reply has no `productPromoIds`.
                        this.enjoyCxAmount = enjoyCxAmount;
                        if (data.ContainsKey("productPromoIds"))
                        {
                            List<ProductPromo> arr = (List<ProductPromo>)data["productPromoIds"];
                            foreach (ProductPromo dr in arr)
                            {
                                // The shared request map is modified in place for each promotion,
                                // so each lookup carries that promotion's id and type together
                                // with the original details.
                                itemMap["productPromoId"] = dr.productPromoId;
                                itemMap["promoType"] = dr.promoType;
                                BasePosObject ppobj = pw.getPromoMoreByCond(itemMap);
                                if (ppobj.flag == "S")
                                {
                                    Dictionary<string, Object> ppdata = (Dictionary<string, object>)ppobj.data;
                                    if (ppdata != null)
                                    {
                                        // The integral factor defaults to "1" unless the follow-up
                                        // reply supplies `promoIntegral`.
                                        string strPromoIntegral = "1";
                                        if (ppdata.ContainsKey("promoIntegral"))
                                        {
                                            strPromoIntegral = ppdata["promoIntegral"].ToString();
                                        }
                                        // A type "04" promotion with a rebate below 1 is recorded
                                        // as a discount with zero reduction. This test runs before
                                        // the cash-reduction one, so such a promotion never
                                        // reaches the next branch.
                                        if ((null != dr.productPromoId) && dr.promoType == "04" && Convert.ToDecimal(dr.promoRebate) < 1)//满计数打折
                                        {
                                            OrderPromoInfo pInfo = new OrderPromoInfo();
                                            pInfo.productPromoId = dr.productPromoId;
                                            pInfo.promoText = dr.promoText;
                                            pInfo.promoName = dr.promoName;
                                            pInfo.promoRebate = dr.promoRebate;
                                            pInfo.promoReduction = "0";
                                            pInfo.promoGiftId = "";
                                            pInfo.promoGiftName = "";
                                            pInfo.promoIntegral = strPromoIntegral;
                                            pInfo.partyPromoShare = dr.partyPromoShare;
                                            pInfo.otherPromoShare = dr.otherPromoShare;
                                            pLst.Add(pInfo);
                                        }
                                        else if ((null != dr.productPromoId) && (null != dr.promoReduction) && dr.promoType == "04")//满计数减现金
                                        {
                                            OrderPromoInfo pInfo = new OrderPromoInfo();
                                            pInfo.productPromoId = dr.productPromoId;
                                            pInfo.promoText = dr.promoText;
                                            pInfo.promoName = dr.promoName;
                                            pInfo.promoRebate = "1";
                                            pInfo.promoReduction = dr.promoReduction;
                                            pInfo.promoGiftId = "";
                                            pInfo.promoGiftName = "";
                                            pInfo.promoIntegral = strPromoIntegral;
                                            pInfo.partyPromoShare = dr.partyPromoShare;
                                            pInfo.otherPromoShare = dr.otherPromoShare;
                                            pLst.Add(pInfo);
                                        }


                                        else if (ppdata.ContainsKey("productGiftIds") && dr.promoType == "03")//满计数送赠品
                                        {
                                            List<string> arrGift = (List<string>)ppdata["productGiftIds"];
                                            foreach (string gift in arrGift)
                                            {
                                                OrderPromoInfo pInfo = new OrderPromoInfo();
                                                pInfo.productPromoId = dr.productPromoId;
                                                pInfo.promoText = dr.promoText;
                                                pInfo.promoName = dr.promoName;
                                                pInfo.promoRebate = "1";
                                                pInfo.promoReduction = "0";
                                                pInfo.promoGiftId = gift;
                                                // The gift name comes from the `PRODUCT_NAME` column
                                                // of the row that `queryGiftInfo` returns. It stays
                                                // unset when no row is found.
                                                DataRow giftInfo = queryGiftInfo(pInfo.promoGiftId);
                                                if (null != giftInfo)
                                                {
                                                    pInfo.promoGiftName = giftInfo["PRODUCT_NAME"].ToString();
                                                }
                                                if (ppdata.ContainsKey("giftNumber"))
                                                {
                                                    // Every gift entry from the same reply gets the same
                                                    // `giftNumber`.
                                                    pInfo.promoGiftNum = Convert.ToDecimal(ppdata["giftNumber"]);
                                                }
                                                pInfo.promoIntegral = strPromoIntegral;
                                                pInfo.partyPromoShare = dr.partyPromoShare;
                                                pLst.Add(pInfo);
                                            }
                                        }
                                    }
                                }
                            }
                            // A list is returned, possibly empty, only when the reply contains
                            // `productPromoIds`.
                            return pLst;
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                // Same failure handling as in `getPromoUnit`, and the caller receives null, just
                // as when no promotions were found.
                logger.Error("SalePanel getOrderPromo exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：整单促销活动查询异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
                return null;
            }
        }
    }
}
