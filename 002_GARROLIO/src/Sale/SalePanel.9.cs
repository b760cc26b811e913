/*
 * Handles single-item and combination promotions for the ticket grid of the sale panel and for the
 * promotion dropdown in its rows. When a main item gains focus, gridView1_FocusedRowChanged asks
 * pw for the item's single promotions and lists them through addTimerList. If the item already has
 * a plan, it then runs getCpPromo, which sends the item with the rest of the ticket to the
 * combination query and writes the rebate, reduction, gift or integral result into the item's
 * amounts. Picking a dropdown entry stores its id in promoTemp, sets the item's plan, prices it
 * again and refreshes the total labels. The methods share saleItems, repositoryItemComboBox1,
 * promoTemp, resultDataTemp, retSale, productGiftsIds and giftNum, and showGiftInfo later reads
 * the gift ids that getCpPromo stores; a timer handler also makes the take-out button blink.
 */
using Sale.resLogic;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using System.Drawing;
using DevExpress.XtraEditors;
using System.IO.Ports;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Linq;
using DevExpress.XtraGrid.Events;
using System.Data;
using PosCommons.Code;
using HslCommunication;
using System.Timers;
using Sale.Model;
using PosCommons.Model;
using PosCommons.UI;
using PosCommons.Database;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using Sale.module;
using NLog;
using PosCommons.Config;
using Sale.UI.resUI;
using Sale.workNation;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using PosCommons.Moudule;
using Sale.module.Model;
using Sale.UI;
using PosCommons.Utils;
using Sale.UI.TouchKeyboardForce;

namespace Sale
{
    public partial class SalePanel : BaseForm
    {
        #region 促销逻辑
        /// <summary>
        /// 组合促销通过已选择的订单单品条件
        /// </summary>
        /// <param name="partyId">会员Id</param>
        /// <param name="list">所选商品列表</param>
        public void getCpPromo(string partyId, List<PosCommons.Model.ProductModel.SaleItem> list, PosCommons.Model.ProductModel.SaleItem currentProduct)
        {
            // An error in the request, or in a cast of the reply, drops into the catch below,
            // which logs it and shows a short tip. The grid refresh at the end of the try is then
            // skipped.
            try
            {
                // Request body for the combination query: orderPromoId, the member and customer
                // fields of the panel, the current item as currProduct, and every other item of
                // the ticket under the key productDetals.
                Dictionary<string, object> purDic = new Dictionary<string, object>();
                purDic.Add("productPromoId", orderPromoId);
                purDic.Add("partyId", partyId);
                // Only the product id and the sale quantity of the current item are sent; its
                // amounts are not part of currProduct.
                JObject currProduct = new JObject();
                currProduct.Add("productId", currentProduct.productId);
                currProduct.Add("quantity", currentProduct.saleNum);
                purDic.Add("currProduct", currProduct);
                purDic.Add("memberLevel", memberLevel);
                purDic.Add("VipLevel", VipLevel);
                purDic.Add("partyPromoShare", partyPromoShare);
                purDic.Add("customerId", customerId);
                purDic.Add("memberLeftMoney", memberLeftMoney);
                purDic.Add("saleStatus", saleStatus);
                JArray jaz = new JArray();

                // One JSON object per other item. rebateAmount carries the item's realPay, so an
                // item that is already discounted is sent at its reduced amount.
                foreach (PosCommons.Model.ProductModel.SaleItem item in list)
                {
                    JObject jo = new JObject();
                    jo.Add("productId", item.productId);
                    jo.Add("quantity", item.saleNum);
                    jo.Add("rebateAmount", item.realPay);

                    //是否单品促销
                    if (String.IsNullOrEmpty(item.promoPlanId))
                    {
                        // isSingle is Y exactly when the item already carries a single-item plan
                        // id, and N when that id is null or empty.
                        jo.Add("isSingle", "N");
                    }
                    else
                    {
                        jo.Add("isSingle", "Y");
                    }
                    //是否会员登记
                    if (String.IsNullOrEmpty(partyId))
                    {
                        // isMember depends only on the partyId argument, so it has the same value
                        // for every item in the array.
                        jo.Add("isMember", "N");
                    }
                    else
                    {
                        jo.Add("isMember", "Y");
                    }
                    // promoSharing defaults to Y when it is null or only whitespace; otherwise its
                    // string form is sent unchanged.
                    if (item.promoSharing != null)
                    {
                        if (item.promoSharing.ToString().Trim() == "")
                        {
                            jo.Add("promoSharing", "Y");
                        }
                        else
                        {
                            jo.Add("promoSharing", item.promoSharing.ToString());
                        }
                    }
                    else
                    {
                        jo.Add("promoSharing", "Y");
                    }
                    
                    jaz.Add(jo);
                }

                purDic.Add("productDetals", jaz);
                // The reply is used only when flag is S and data is non-null. data must be a
                // Dictionary<String, Object>, or the cast throws and the catch runs.
                BasePosObject pObject = pw.getPromoCombitionByCond(purDic);
                if (pObject.flag == "S")
                {
                    if (pObject.data != null)
                    {
                        var dirObjectsCp = (Dictionary<String, Object>)pObject.data;
                        // The reply is also kept in resultDataTemp. gridView1_FocusedRowChanged
                        // reads it right after its getCpPromo calls to rebuild the dropdown.
                        resultDataTemp = (Dictionary<String, Object>)pObject.data;
                                                
                        if (dirObjectsCp != null)
                        {
                            // An item with no plan yet only receives the offered plans. The first
                            // plan becomes its plan, and its discount fields are reset instead of
                            // computed.
                            if (String.IsNullOrEmpty(currentProduct.promoPlanId))
                            {
                                if (dirObjectsCp.ContainsKey("productPromoIds"))
                                {
                                    var productPromoIds = (List<ProductPromo>)dirObjectsCp["productPromoIds"];
                                    var noPromo = new PromoItemEntity();
                                    // With a null or empty plan list the dropdown is left alone
                                    // and the item's plan stays empty, but the amounts below are
                                    // still reset.
                                    if (productPromoIds != null && productPromoIds.Count > 0)
                                    {
                                        currentProduct.promoPlanId = productPromoIds[0].productPromoId;
                                        currentProduct.promoPlan = productPromoIds[0].promoText;
                                        currentProduct.promoSharing = productPromoIds[0].promoSharing;
                                        repositoryItemComboBox1.Items.Clear();
                                        foreach (var item in productPromoIds)
                                        {
                                            PromoItemEntity entry = new PromoItemEntity();
                                            entry.Text = item.promoText;
                                            entry.Value = item.productPromoId;
                                            entry.fromdate = item.fromDate;
                                            entry.thrudate = item.thruDate;
                                            repositoryItemComboBox1.Items.Add(entry);
                                        }
                                        // The no-promotion choice is appended last with the value
                                        // noPromo. ComboBoxEdit_SelectedIndexChanged skips
                                        // combination pricing when that value is picked.
                                        noPromo.Text = "不享受促销";
                                        noPromo.Value = "noPromo";
                                        noPromo.fromdate = "";
                                        noPromo.thrudate = "";
                                        repositoryItemComboBox1.Items.Add(noPromo);
                                    }

                                    // realPay keeps its value, saleAmount and malingAmount go to
                                    // zero, and discountAmount copies the zero saleAmount.
                                    currentProduct.realPay = currentProduct.realPay;
                                    currentProduct.saleAmount = 0.00M;
                                    currentProduct.malingAmount = 0.00M;
                                    currentProduct.discountAmount = currentProduct.saleAmount;
                                }
                            }
                            else
                            {
                                //打折
                                if (dirObjectsCp.ContainsKey("promoRebate"))
                                {
                                    // The rebate branch runs when promoRebate is present, not
                                    // empty and not 1. A rebate of 1 would multiply the unit price
                                    // by one, so nothing is applied.
                                    if (dirObjectsCp["promoRebate"] != null && !String.IsNullOrEmpty(dirObjectsCp["promoRebate"].ToString()) && !(Convert.ToDecimal(dirObjectsCp["promoRebate"]) == 1))
                                    {
                                        var productPromoIds = (List<ProductPromo>)dirObjectsCp["productPromoIds"];
                                        // promoTemp holds the plan id last picked in the dropdown.
                                        // When it matches an offered plan, that plan's own rebate
                                        // and partyPromoShare are used; otherwise the top-level
                                        // promoRebate and partyPromoShare of the reply are used.
                                        var product = productPromoIds.Where(w => w.productPromoId == promoTemp).ToList();
                                        decimal promoRebate = 0;
                                        var noPromo = new PromoItemEntity();
                                        if (product != null && product.Count > 0)
                                        {
                                            // On a match the dropdown shows only the matching
                                            // plan, followed by the no-promotion choice.
                                            repositoryItemComboBox1.Items.Clear();
                                            string productPromoId = product[0].productPromoId;
                                            string promoText = product[0].promoText;
                                            string promoRebateCp = product[0].promoRebate;
                                            string partyPromoShareDis = product[0].partyPromoShare;
                                            promoRebate = Convert.ToDecimal(promoRebateCp);
                                            currentProduct.partyPromoShare = partyPromoShareDis;
                                            currentProduct.promoSharing = product[0].promoSharing;
                                            foreach (var item in product)
                                            {
                                                PromoItemEntity entry = new PromoItemEntity();
                                                entry.Text = item.promoText;
                                                entry.Value = item.productPromoId;
                                                entry.fromdate = item.fromDate;
                                                entry.thrudate = item.thruDate;
                                                repositoryItemComboBox1.Items.Add(entry);
                                            }
                                            noPromo.Text = "不享受促销";
                                            noPromo.Value = "noPromo";
                                            noPromo.fromdate = "";
                                            noPromo.thrudate = "";
                                            repositoryItemComboBox1.Items.Add(noPromo);
                                        }
                                        else
                                        {
                                            promoRebate = Convert.ToDecimal(dirObjectsCp["promoRebate"]);
                                            currentProduct.partyPromoShare = dirObjectsCp["partyPromoShare"].ToString();
                                        }
                                        // A zero or negative rebate leaves every amount of the
                                        // item unchanged.
                                        if (promoRebate > 0)
                                        {
                                            // ZkPrice is cleared first and set to the discounted
                                            // unit price once that price is computed.
                                            ZkPrice = "";

                                            //=====计算折扣后的金额=====

                                            string p = Convert.ToDecimal(currentProduct.unitPrice * promoRebate).ToString();
                                            // The discounted unit price is unitPrice ×
                                            // promoRebate, cut (not rounded) to two decimals by
                                            // splitting its string at the dot. For example, 9.99 ×
                                            // 0.85 = 8.4915 splits into 8 and 4915 and gives 8.49.
                                            // A result of 6.0 is padded to 6.00, and a result with
                                            // no dot gets .00 appended.
                                            if (!p.Contains("."))
                                            {
                                                p = p + ".00";
                                            }
                                            string str = "";
                                            string str1 = "";
                                            string temp = "";
                                            string str2 = "";
                                            str = p.ToString().Split('.')[0];
                                            str1 = p.ToString().Split('.')[1];
                                            if (str1.Length < 2)
                                            {
                                                str1 = str1 + "0";
                                                p = Decimal.Parse(str + "." + str1).ToString();
                                            }
                                            else
                                            {
                                                p = Decimal.Parse(str + "." + str1.Substring(0, 2)).ToString();
                                            }
                                            ZkPrice = p;
                                            // The line total is the cut unit price times saleNum,
                                            // then cut to two decimals the same way. For example,
                                            // 8.49 × 3 = 25.47.
                                            string priceMal = (Convert.ToDecimal(p) * currentProduct.saleNum).ToString();

                                            if (!priceMal.Contains("."))
                                            {
                                                priceMal = priceMal + ".00";
                                            }
                                            temp = priceMal.ToString().Split('.')[0];
                                            str2 = priceMal.ToString().Split('.')[1];
                                            if (str2.Length < 2)
                                            {
                                                str2 = str2 + "0";
                                                priceMal = Decimal.Parse(temp + "." + str2).ToString();
                                            }
                                            else
                                            {
                                                priceMal = Decimal.Parse(temp + "." + str2.Substring(0, 2)).ToString();
                                            }
                                            // saleAmount becomes the discount, shouldPay minus the
                                            // line total, and realPay then equals the line total.
                                            // For example, shouldPay 29.97 with a line total of
                                            // 25.47 gives saleAmount 4.50 and realPay 25.47.
                                            currentProduct.saleAmount = currentProduct.shouldPay - Convert.ToDecimal(priceMal);
                                            currentProduct.realPay = Convert.ToDecimal(currentProduct.shouldPay - currentProduct.saleAmount);
                                            //促销组合选择
                                            if (product != null && product.Count > 0)
                                            {
                                                // When a plan matched promoTemp, the dropdown is
                                                // rebuilt with only that plan and the plan is
                                                // written back to the item. Otherwise every offered
                                                // plan is listed and the first one becomes the
                                                // item's plan.
                                                repositoryItemComboBox1.Items.Clear();
                                                currentProduct.promoPlanId = product[0].productPromoId;
                                                currentProduct.promoPlan = product[0].promoText;
                                                currentProduct.promoSharing = product[0].promoSharing;
                                                foreach (var item in product)
                                                {
                                                    PromoItemEntity entry = new PromoItemEntity();
                                                    entry.Text = item.promoText;
                                                    entry.Value = item.productPromoId;
                                                    entry.fromdate = item.fromDate;
                                                    entry.thrudate = item.thruDate;
                                                    repositoryItemComboBox1.Items.Add(entry);
                                                }
                                                noPromo.Text = "不享受促销";
                                                noPromo.Value = "noPromo";
                                                noPromo.fromdate = "";
                                                noPromo.thrudate = "";
                                                repositoryItemComboBox1.Items.Add(noPromo);
                                            }
                                            else
                                            {
                                                var productPromoIds1 = (List<ProductPromo>)dirObjectsCp["productPromoIds"];
                                                if (productPromoIds1 != null && productPromoIds1.Count > 0)
                                                {
                                                    currentProduct.promoPlanId = productPromoIds1[0].productPromoId;
                                                    currentProduct.promoPlan = productPromoIds1[0].promoText;
                                                    currentProduct.promoSharing = productPromoIds1[0].promoSharing;
                                                    repositoryItemComboBox1.Items.Clear();
                                                    foreach (var item in productPromoIds1)
                                                    {
                                                        PromoItemEntity entry = new PromoItemEntity();
                                                        entry.Text = item.promoText;
                                                        entry.Value = item.productPromoId;
                                                        entry.fromdate = item.fromDate;
                                                        entry.thrudate = item.thruDate;
                                                        repositoryItemComboBox1.Items.Add(entry);
                                                    }
                                                    noPromo.Text = "不享受促销";
                                                    noPromo.Value = "noPromo";
                                                    noPromo.fromdate = "";
                                                    noPromo.thrudate = "";
                                                    repositoryItemComboBox1.Items.Add(noPromo);
                                                }
                                            }
                                            decimal realPayVar = currentProduct.realPay;
                                            currentProduct.realPay = currentProduct.realPay;
                                            // malingAmount is reset, and discountAmount takes the
                                            // discount computed above.
                                            currentProduct.malingAmount = 0.00M;
                                            currentProduct.discountAmount = currentProduct.saleAmount;
                                            currentProduct.saleAmount = currentProduct.saleAmount;
                                        }
                                    }
                                }

                                //减钱
                                if (dirObjectsCp.ContainsKey("promoReduction"))
                                {
                                    // The reduction branch runs when promoReduction is present,
                                    // not empty and not zero. It is checked after the rebate
                                    // branch, so when both keys are present its values overwrite
                                    // the saleAmount, realPay and discountAmount set there.
                                    if (dirObjectsCp["promoReduction"] != null && !String.IsNullOrEmpty(dirObjectsCp["promoReduction"].ToString()) && Convert.ToDecimal(dirObjectsCp["promoReduction"]) != 0)
                                    {
                                        //促销金额有可能是小于零的
                                        decimal productAmont = currentProduct.shouldPay;
                                        // The reduction applies only if the item's shouldPay is at
                                        // least the top-level promoReduction of the reply. That
                                        // check uses the reply value even when a plan matching
                                        // promoTemp supplies its own amount below.
                                        decimal productP = productAmont;
                                        if (productP >= Convert.ToDecimal(dirObjectsCp["promoReduction"]))
                                        {
                                            var productPromoIds = (List<ProductPromo>)dirObjectsCp["productPromoIds"];
                                            var product = productPromoIds.Where(w => w.productPromoId == promoTemp).ToList();
                                            decimal promoReductionPrice = 0;
                                            var noPromo = new PromoItemEntity();
                                            if (product != null && product.Count > 0)
                                            {
                                                string productPromoId = product[0].productPromoId;
                                                string promoText = product[0].promoText;
                                                string promoReductionCp = product[0].promoReduction;
                                                string partyPromoShareDis = product[0].partyPromoShare;
                                                promoReductionPrice = Convert.ToDecimal(promoReductionCp);
                                                currentProduct.partyPromoShare = partyPromoShareDis;
                                                currentProduct.promoSharing = product[0].promoSharing;
                                                repositoryItemComboBox1.Items.Clear();
                                                foreach (var item in product)
                                                {
                                                    PromoItemEntity entry = new PromoItemEntity();
                                                    entry.Text = item.promoText;
                                                    entry.Value = item.productPromoId;
                                                    entry.fromdate = item.fromDate;
                                                    entry.thrudate = item.thruDate;
                                                    repositoryItemComboBox1.Items.Add(entry);
                                                }
                                                noPromo.Text = "不享受促销";
                                                noPromo.Value = "noPromo";
                                                noPromo.fromdate = "";
                                                noPromo.thrudate = "";
                                                repositoryItemComboBox1.Items.Add(noPromo);
                                            }
                                            else
                                            {
                                                promoReductionPrice = Convert.ToDecimal(dirObjectsCp["promoReduction"]);
                                                currentProduct.partyPromoShare = dirObjectsCp["partyPromoShare"].ToString();
                                            }
                                            // Only a positive amount becomes saleAmount; a zero or
                                            // negative amount leaves the previous saleAmount in
                                            // place.
                                            if (promoReductionPrice > 0)
                                            {
                                                currentProduct.saleAmount = promoReductionPrice;
                                            }
                                            currentProduct.realPay = currentProduct.realPay;
                                            // realPay is recomputed as shouldPay minus saleAmount
                                            // only when it is not zero. For example, shouldPay 50
                                            // with a reduction of 10 gives saleAmount 10 and
                                            // realPay 40.
                                            if (currentProduct.realPay != 0)
                                            {
                                                currentProduct.malingAmount = 0.00M;
                                                currentProduct.realPay = productP - currentProduct.saleAmount;
                                            }
                                            // discountAmount mirrors saleAmount, whichever way
                                            // saleAmount was set.
                                            currentProduct.discountAmount = currentProduct.saleAmount;
                                            currentProduct.saleAmount = currentProduct.saleAmount;

                                        }
                                        else
                                        {
                                            // When shouldPay is below the reduction, the plan id
                                            // and name are cleared, so the item leaves the
                                            // promotion. Its amounts keep their earlier values,
                                            // except malingAmount, which goes to zero.
                                            currentProduct.realPay = currentProduct.realPay;
                                            currentProduct.malingAmount = 0.00M;
                                            currentProduct.discountAmount = currentProduct.saleAmount;
                                            currentProduct.saleAmount = currentProduct.saleAmount;
                                            currentProduct.promoPlanId = "";
                                            currentProduct.promoPlan = "";
                                        }
                                    }
                                }

                                //送赠品
                                if (dirObjectsCp.ContainsKey("productGiftIds"))
                                {
                                    // Gift branch: the panel-wide productGiftsIds list is emptied
                                    // and then replaced by the reply's list. showGiftInfo reads
                                    // that list later to offer the gifts.
                                    productGiftsIds.Clear();
                                    currentProduct.partyPromoShare = (dirObjectsCp["partyPromoShare"].ToString());
                                    productGiftsIds = (List<String>)dirObjectsCp["productGiftIds"];
                                    if (productGiftsIds.Count > 0)
                                    {
                                        // With at least one gift, the whole shouldPay becomes
                                        // saleAmount and discountAmount, while realPay is left as
                                        // it is.
                                        currentProduct.saleAmount = currentProduct.shouldPay;

                                        // giftNum keeps its previous value when the reply has no
                                        // giftNumber. showGiftInfo shows giftNum as the gift
                                        // count.
                                        if (dirObjectsCp.ContainsKey("giftNumber"))
                                        {
                                            giftNum = Convert.ToDecimal(dirObjectsCp["giftNumber"]);
                                        }
                                        //这里应该是全额
                                        decimal priceProMal = currentProduct.realPay;
                                        currentProduct.realPay = currentProduct.realPay;
                                        currentProduct.malingAmount = 0.00M;
                                        currentProduct.discountAmount = currentProduct.saleAmount;
                                        currentProduct.saleAmount = currentProduct.saleAmount;
                                    }
                                }

                                // The integral from the reply is stored on the item as a string.
                                if (dirObjectsCp.ContainsKey("promoIntegral"))
                                {
                                    currentProduct.proPromoIntegral = dirObjectsCp["promoIntegral"].ToString();
                                }
                            }
                        }
                    }
                }
                // The row-count handler on salePanel and a grid refresh run after every call that
                // does not throw, even when the flag is not S. This way the totals follow any
                // change made to the item above.
                salePanel.gridView1_RowCountChanged(null, null);
                gridView1.RefreshData();
            }
            catch (Exception e)
            {
                // A failure is logged with its message and inner exception. Then a tip box is
                // shown, its second counter is set to 3 and its timer is started.
                logger.Error("SalePanel getPromoUnit exception:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
                TipsDialog.show("提示信息", "失败原因：单品促销活动查询异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }




        /// <summary>
        /// Looks up a gift's name, type, maling fields, sale unit, price and unit description by
        /// product id, joining PRODUCT to UOM on the sale unit.
        /// </summary>
        public DataRow queryGiftInfo(String productId)
        {
            try
            {
                // Single quotes are doubled and a null id becomes empty before the id is placed
                // inside the SQL literal. For example, A'1 becomes A''1.
                string safeProductId = (productId ?? "").Replace("'", "''");
                string sqlQueryGiftString = "SELECT PRODUCT.PRODUCT_NAME,PRODUCT.PRODUCT_TYPE_ID,PRODUCT.MALING_WAY,PRODUCT.MALING_DIGITS,PRODUCT.SALE_UNIT,PRODUCT.SALE_PRICE,UOM.DESCRIPTION FROM PRODUCT,UOM WHERE PRODUCT_ID = '" + safeProductId + "' AND PRODUCT.SALE_UNIT = UOM.UOM_ID";
                // The row from GetDataRow is returned as is. On any exception the method returns
                // null after logging and showing a tip, so callers must handle null.
                DataRow detailRow = db.GetDataRow(sqlQueryGiftString);
                return detailRow;
            }
            catch (Exception e)
            {
                logger.Error("SalePanel queryGiftInfo exception:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
                TipsDialog.show("提示信息", "失败原因：查询商品明细异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
                return null;
            }
        }
        #endregion







        #region UI界面显示
        /// <summary>
        /// 小票行选择事件 光标focus 时 查询单品促销
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {

            try
            {
                // The focused row handle is used directly as an index into saleItems. The dropdown
                // is emptied on each focus change, so a row that is not a main item, or has no
                // listed plans, shows no choices.
                int curIndex = gridView1.FocusedRowHandle;
                //所有单品商品 参与促销的 为了相关性 选择的行是哪个 那行就参与促销
                repositoryItemComboBox1.Items.Clear();
                bool isCount = false;
                // Only main items (isMain Y) are queried. An empty saleItems skips the query, and
                // a handle that is not a valid index throws into the catch.
                if (saleItems.Count > 0 && saleItems[curIndex].isMain == "Y")
                {
                    // Single-item query: the item's id, shouldPay as amount, quantity, the member
                    // and customer fields, and a null productPromoId.
                    Dictionary<String, Object> purDic = new Dictionary<String, Object>();
                    purDic.Add("productId", saleItems[curIndex].productId);

                    purDic.Add("amount", saleItems[curIndex].shouldPay.ToString());
                    purDic.Add("quantity", saleItems[curIndex].saleNum.ToString());
                    purDic.Add("partyId", partyId);
                    purDic.Add("memberLevel", memberLevel);
                    purDic.Add("VipLevel", VipLevel);
                    purDic.Add("productPromoId", null);
                    //添加原子接口的传入参数
                    purDic.Add("customerId", customerId);
                    purDic.Add("memberLeftMoney", memberLeftMoney);
                    purDic.Add("saleStatus", saleStatus);
                    BasePosObject pObject = pw.getPromoUnitByCond(purDic);
                    // addTimerList fills the dropdown from this reply when the reply lists plans.
                    addTimerList(pObject);
                    // The combination query runs only when the item already carries a plan id;
                    // isCount stays false in this method.
                    if (saleItems.Count > 0&& !String.IsNullOrEmpty(saleItems[curIndex].promoPlanId) && !isCount)
                    {

                        // The copy holds every other item of the ticket. The current item is
                        // passed separately and is changed in place by getCpPromo.
                        var tempList = new List<PosCommons.Model.ProductModel.SaleItem>(saleItems);
                        tempList.Remove(saleItems[curIndex]);

                        //获取已选择的单品促销商品折扣后的价格
                        getCpPromo(partyId, tempList, saleItems[curIndex]);
                        // getCpPromo is called twice with the same arguments. The second call
                        // starts from the plan, promoSharing and amounts that the first call wrote
                        // onto the item.
                        getCpPromo(partyId, tempList, saleItems[curIndex]);


                        //resultDataTemp 已经请求的促销数据
                        if (resultDataTemp != null)
                        {
                            // resultDataTemp holds the reply of the latest getCpPromo call that
                            // received data. If these calls got no data, it holds an earlier
                            // reply.
                            if (resultDataTemp.ContainsKey("productPromoIds"))
                            {
                                var productPromoIds = (List<ProductPromo>)resultDataTemp["productPromoIds"];
                                //去掉相同的促销组合
                                for (var i = 0; i < productPromoIds.Count; i++)
                                {
                                    // Duplicates by productPromoId are removed in place, keeping
                                    // the first occurrence. j runs backwards so removals do not
                                    // shift entries not yet visited. For example, ids P1, P2, P1
                                    // become P1, P2, and the list inside resultDataTemp is changed
                                    // too.
                                    for (var j = productPromoIds.Count - 1; j > i; j--)
                                    {
                                        if (productPromoIds[i].productPromoId == productPromoIds[j].productPromoId)
                                        {
                                            productPromoIds.RemoveAt(j);
                                        }
                                    }
                                }

                                // When plans remain, the dropdown is rebuilt from them without the
                                // no-promotion entry; that entry is added back below if it is
                                // missing.
                                if (productPromoIds != null && productPromoIds.Count > 0)
                                {
                                    repositoryItemComboBox1.Items.Clear();
                                    foreach (var item in productPromoIds)
                                    {
                                        PromoItemEntity entry = new PromoItemEntity();
                                        entry.Text = item.promoText;
                                        entry.Value = item.productPromoId;
                                        entry.fromdate = item.fromDate;
                                        entry.thrudate = item.thruDate;
                                        repositoryItemComboBox1.Items.Add(entry);
                                    }
                                }
                            }
                        }
                        // When retSale is anything other than noP, both the no-promotion entry and
                        // the item's own plan must be listed, matched by display text, and retSale
                        // is then reset to empty. When retSale is noP, only the no-promotion entry
                        // is ensured.
                        if (retSale != "noP")
                        {
                            PromoItemEntity item1 = new PromoItemEntity();
                            item1.Text = saleItems[curIndex].promoPlan;
                            item1.Value = saleItems[curIndex].promoPlanId;

                            // count1 and count2 act as found flags for the no-promotion text and
                            // for the item's plan text.
                            int count1 = 0;
                            int count2 = 0;
                            for (int i = 0; i < repositoryItemComboBox1.Items.Count; i++)
                            {
                                PromoItemEntity entry = (PromoItemEntity)repositoryItemComboBox1.Items[i];
                                if ("不享受促销".Equals(entry.Text))
                                {
                                    count1 = 1;
                                }
                                if (item1.Text.Equals(entry.Text))
                                {
                                    count2 = 1;
                                }
                            }
                            if (count1 == 0)
                            {
                                PromoItemEntity noPromo = new PromoItemEntity();
                                noPromo.Text = "不享受促销";
                                noPromo.Value = "noPromo";
                                noPromo.fromdate = "";
                                noPromo.thrudate = "";
                                repositoryItemComboBox1.Items.Add(noPromo);
                            }

                            if (count2 == 0)
                            {
                                // The item's own plan goes after the no-promotion entry when it is
                                // not yet listed.
                                repositoryItemComboBox1.Items.Add(item1);
                            }
                            retSale = "";
                        }
                        else
                        {
                            //为空的默认不享受促销
                            int count1 = 0;
                            for (int i = 0; i < repositoryItemComboBox1.Items.Count; i++)
                            {
                                PromoItemEntity entry = (PromoItemEntity)repositoryItemComboBox1.Items[i];
                                if ("不享受促销".Equals(entry.Text))
                                {
                                    count1 = 1;
                                }
                            }
                            if (count1 == 0)
                            {
                                PromoItemEntity noPromo = new PromoItemEntity();
                                noPromo.Text = "不享受促销";
                                noPromo.Value = "noPromo";
                                noPromo.fromdate = "";
                                noPromo.thrudate = "";
                                repositoryItemComboBox1.Items.Add(noPromo);
                            }
                        }

                    }
                }
            }
            catch (Exception ed)
            {
                // Errors here are only logged; no dialog is shown while moving between rows.
                logger.Error("SalePanel gridView1_FocusedRowChanged exception:" + ed.Message + "获取导致当前异常的示例：" + ed.InnerException);
            }
        }
        /// <summary>
        /// 绑定商品分类信息
        /// </summary>
        private void BindDataSource()
        {
            //菜单绑定源
            bindingSource1.DataSource = saleItems;
            // Binds the ticket list to the grid's binding source and hooks the promotion dropdown.
            // The handlers are added with +=, so each call to this method adds one more
            // subscription.
            repositoryItemComboBox1.SelectedIndexChanged += (new EventHandler(ComboBoxEdit_SelectedIndexChanged));
            //赋值给row
            repositoryItemComboBox1.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemComboBox1_ParseEditValue);
        }

        /// <summary>
        /// Runs when a plan is picked in a row's dropdown. It records the plan on the focused item,
        /// prices the item again, handles the linked gift row and refreshes the ticket totals.
        /// </summary>
        private void ComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            PromoItemEntity pItem = new PromoItemEntity();
            try
            {
                // The selected item must be a PromoItemEntity with a string Value. Its id is kept
                // in promoTemp, which getCpPromo uses to pick the matching plan from its reply.
                pItem = (PromoItemEntity)((DevExpress.XtraEditors.ComboBoxEdit)sender).SelectedItem;
                string text1 = pItem.Text.ToString();
                string id = (string)pItem.Value;
                promoTemp = id;
                var view = gridControl1.MainView as GridView;
                // Unlike the focus handler, this maps the view's row handle to its data source
                // index before indexing saleItems.
                int curIndex = view.GetDataSourceRowIndex(view.FocusedRowHandle);
                saleItems[curIndex].promoPlan = text1;
                saleItems[curIndex].promoPlanId = id;
                // getPromoUnit runs with the new plan already set on the item, before the gift and
                // combination steps.
                getPromoUnit(saleItems[curIndex]);
                // For saleType MZ the gift picker opens. For other types, the first row whose
                // mainProductId equals this productId is removed and the rows are renumbered, but
                // only if it sits directly below the current row.
                if (saleItems[curIndex].saleType == "MZ")
                    showGiftInfo("MZ", saleItems[curIndex].productId);
                else
                {
                    int index = saleItems.FindIndex(a => a.mainProductId == saleItems[curIndex].productId);
                    if (index == (curIndex + 1))
                    {
                        saleItems.RemoveAt(index);
                        updateRowIndex(saleItems);
                    }
                }

                // Combination pricing is redone only for a real plan; an empty plan or noPromo
                // skips it.
                if (!String.IsNullOrEmpty(saleItems[curIndex].promoPlanId) && saleItems[curIndex].promoPlanId != "noPromo")
                {
                    var tempList = new List<PosCommons.Model.ProductModel.SaleItem>();
                    saleItems.ForEach(i => tempList.Add(i));
                    tempList.Remove(saleItems[curIndex]);

                    //获取已选择的单品促销商品折扣后的价格
                    getCpPromo(partyId, tempList, saleItems[curIndex]);
                    // As in the focus handler, the second call starts from the values the first
                    // call wrote onto the item.
                    getCpPromo(partyId, tempList, saleItems[curIndex]);
                }

                gridView1.RefreshData();

                // The labels are read from the grid column summaries after the refresh, so they
                // show the recomputed totals.
                totalCount.Text = gridColumn4.SummaryText;
                // The total discount shown is the sum of the gridColumn11 and gridColumn7
                // summaries parsed as decimals; a summary text that does not parse throws into the
                // catch.
                shouldPay.Text = gridColumn6.SummaryText;
                //使用共享促销等产生的总优惠
                discountPay.Text = "总优惠：" + Convert.ToDecimal(Convert.ToDecimal(gridColumn11.SummaryText) + Convert.ToDecimal(gridColumn7.SummaryText));
                //使用共享促销等产生的实收
                realPay.Text = gridColumn8.SummaryText;
                //默认定位到 列表最后一行

                gridView1.MoveLast();
                // After the view moves to the last row, refreshCusSrc receives the updated list.
                refreshCusSrc(saleItems);

            }
            catch (Exception eq)
            {
                // The raw exception message is shown in a message box and also logged.
                logger.Error("SalePanel ComboBoxEdit_SelectedIndexChanged exception:" + eq.Message + "获取导致当前异常的示例：" + eq.InnerException);
                XtraMessageBox.Show(eq.Message, "提示");
            }

        }

        //赋值给row
        private void repositoryItemComboBox1_ParseEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            // A non-null edit value is replaced by its ToString text and marked handled, so the
            // editor keeps that string instead of running its default conversion.
            if (e.Value != null)
            {
                e.Value = e.Value.ToString();
                e.Handled = true;
            }
        }

        /// <summary>
        /// 循环添加下拉列表值
        /// </summary>
        /// <param name="pObject"></param>
        public void addTimerList(BasePosObject pObject)
        {

            // Refills the dropdown from a single-promotion reply: every listed plan in order, then
            // the no-promotion entry. If the flag is not S, or the list is missing or empty, the
            // dropdown is left as the caller had it.
            try
            {
                if (pObject.flag == "S")
                {

                    // If data is not a Dictionary<String, Object>, the cast throws and the error
                    // is only logged.
                    var dirObjectsCp = (Dictionary<String, Object>)pObject.data;

                    if (dirObjectsCp != null)
                    {
                        if (dirObjectsCp.ContainsKey("productPromoIds"))
                        {
                            var productPromoIds = (List<ProductPromo>)dirObjectsCp["productPromoIds"];
                            if (productPromoIds != null && productPromoIds.Count > 0)
                            {
                                repositoryItemComboBox1.Items.Clear();

                                foreach (var item in productPromoIds)
                                {
                                    PromoItemEntity entry = new PromoItemEntity();
                                    entry.Text = item.promoText;
                                    entry.Value = item.productPromoId;
                                    entry.fromdate = item.fromDate;
                                    entry.thrudate = item.thruDate;
                                    repositoryItemComboBox1.Items.Add(entry);
                                }
                                PromoItemEntity item1 = new PromoItemEntity();
                                item1.Text = "不享受促销";
                                item1.Value = "noPromo";
                                item1.fromdate = "";
                                item1.thrudate = "";
                                repositoryItemComboBox1.Items.Add(item1);

                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("SalePanel addTimerList exception:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
            }

        }

        /// <summary>
        /// 显示赠品信息
        /// </summary>
        public  void showGiftInfo(String saleType, String mainProductId)
        {
            try
            {
                // Only saleType MZ opens the picker; any other type does nothing.
                if (saleType == "MZ")
                {
                    string strSqlIds = "";
                    // Builds a quoted, comma-separated id list from productGiftsIds, with single
                    // quotes doubled and null ids turned into empty strings. For example, A1 and
                    // B'2 give 'A1','B''2'. With no ids the list is empty and the query reads IN
                    // ().
                    for (int i = 0; i < productGiftsIds.Count; i++)
                    {
                        string safeGiftId = (productGiftsIds[i] ?? "").Replace("'", "''");
                        if (i == productGiftsIds.Count - 1)
                            strSqlIds += "'" + safeGiftId + "'";
                        else
                            strSqlIds += "'" + safeGiftId + "'" + ",";
                    }
                    string sql = "SELECT * FROM PRODUCT WHERE PRODUCT_ID IN (" + strSqlIds + ")";
                    // Full PRODUCT rows are read. The picker shows PRODUCT_NAME and uses
                    // PRODUCT_ID as the value.
                    DataTable productTable = db.GetDataTable(sql);

                    if (productTable != null)
                    {
                        // No window opens when the table is null or has no rows.
                        if (productTable.Rows.Count > 0)
                        {
                            // The picker receives the main product id, the gift count from giftNum
                            // and a reference back to this panel. It is shown modally, so this
                            // method returns only after the picker closes.
                            ProductGiftWin didan = new ProductGiftWin();
                            didan.comboBox1.DataSource = productTable;
                            didan.comboBox1.DisplayMember = "PRODUCT_NAME";
                            didan.comboBox1.ValueMember = "PRODUCT_ID";
                            didan.mainProductId = mainProductId;
                            didan.giftNum.Text = giftNum.ToString();
                            didan.salePan = this;
                            didan.TopLevel = true;
                            didan.TopMost = false;
                            didan.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("SalePanel showGiftInfo exception:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
                TipsDialog.show("提示信息", "失败原因：单品促销礼品信息显示异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// 定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer2_Tick(object sender, EventArgs e)
        {


            // Each tick switches the take-out button between red and the grey 191, 193, 205, so it
            // blinks while the timer runs. A background in any colour other than that grey is
            // switched to the grey.
            if (this.takeOutOrder.Appearance.BackColor == Color.FromArgb(191, 193, 205))
            {
                this.takeOutOrder.Appearance.BackColor = Color.Red;
            }
            else
            {
                this.takeOutOrder.Appearance.BackColor = Color.FromArgb(191, 193, 205);
            }
        }

        #endregion
    }
}
