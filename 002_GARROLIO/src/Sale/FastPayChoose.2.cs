/*
 * Drives a sale's payment-choice form. On load it sums per-promotion discounts, rounding (maling),
 * gift and whole-order discounts from the sale result into a grid, then sets the form up for
 * mobile payment and starts the scanner and NFC readers when qtEquipment contains "Y". Switching
 * to the cash tab stops the readers and works out a rounding discount from the cents of the amount
 * due in label23. It records that discount as a PREFERENT_PAY item in payList, adds it to
 * label_paid and fills suggested banknote buttons. The suggestion buttons copy their caption into
 * the tendered box and show change in label15, and confirming cash appends a PayItem built from
 * payMethod and payMethodTypeId before calling confirmBtn. Shared state lives in the labels
 * (label23 total due, label8 discount, label4 still to pay, label_paid paid so far) and the fields
 * payList, payMethod and payMethodTypeId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views;
using Newtonsoft.Json;
using PosCommons.Model.ProductModel;
using PosCommons.Model;
using PosCommons.ABCPInf;
using Payment;
using PosCommons.PCUtil;
using SalesDBHelper;
using PosCommons.DB;
using PosCommons.UI;
using NLog;
using SalesHelper;
using PosCommons.Model.MemberModel;
using PosCommons.UUID;
using Message;
using PosCommons.Instance;
using PosCommons.Moudule;
using NPos;
using PosCommons.Dao;
using QueryBrand;
using WxPayAPI;


namespace Sale
{
    public partial class FastPayChoose : Form
    {
        /// <summary>
        /// Tab 0 is mobile payment and tab 1 is cash; any other index does nothing. Both branches
        /// reset payMethod and payMethodTypeId, which simpleButton11_Click later copies into the
        /// PayItem it records.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any exception, such as an amount label that doesn't parse, is logged and the labels
            // keep whatever was written before the failing step.
            try
            {
                if (tabControl1.SelectedIndex == 0)
                {
                    //如果有配置扫码枪或者机具的话（status改为Y），那么扫码开关在进入到对应tab的时候自动开启
                    if (UserModel.isPrintParameter.qtEquipment.Contains("Y"))
                    {
                        //run扫码线程
                        ABCPStart();
                        // The readers started here are stopped by the cash branch below, so they
                        // run only while the mobile tab is selected.
                        ABCPNFCStart();
                    }

                    // 把扫码框隐藏
                    panel4.Visible = false;
                    // 押焦点  
                    this.textBox_MemberPayCode.Focus();
                    //判断是否拉出需支付的金额
                    label3.Text = label23.Text.ToString();
                    payMethodTypeId = "MOBILEPAYMENTS";
                    payMethod = "移动支付";
                    // Leaving the cash tab discards its PREFERENT_PAY rounding line and takes it
                    // off the paid amount, so the rounding discount only ever goes with cash
                    // payment.
                    var preferItem = payList.Where(w => w.payMethodTypeId == "PREFERENT_PAY").FirstOrDefault();
                    if (preferItem != null) label_paid.Text = (Convert.ToDouble(label_paid.Text) - Convert.ToDouble(preferItem.maxAmount)).ToString("F2");
                    // Clear removes every pay item, not just the rounding line, so the mobile tab
                    // starts from an empty pay list.
                    payList.Clear();

                }
                else if (tabControl1.SelectedIndex == 1)
                {
                    // Same equipment check as the mobile branch, so readers are stopped only where
                    // they could have been started.
                    if (UserModel.isPrintParameter.qtEquipment.Contains("Y"))
                    {
                        //切换到别的tab时，关闭扫码开关，取消扫码线程
                        ABCPStop.stopMobilePayment();
                        ABCPStop.stopNFCMobilePayment();
                    }
                    payMethodTypeId = "CASH";
                    payMethod = "现金";
                    string amt = label23.Text;
                    decimal val;
                    // If label23 doesn't parse, label8 keeps its earlier value and the steps after
                    // this block use that value.
                    if (decimal.TryParse(amt, out val))
                    {
                        // label23 must contain a '.', because without one val1[1] throws and the
                        // catch below logs it. The digits after the point become val2, the
                        // fraction of the amount due.
                        string[] val1 = label23.Text.ToString().Split('.');
                        decimal val2 = Convert.ToDecimal("0." + val1[1]);
                        if (val2.ToString() != "0.00")
                        {
                            // val3 is the last cents digit as hundredths and val4 is the fraction
                            // with that digit removed. For "12.34": val2 0.34, val3 0.04, val4
                            // 0.30.
                            decimal val3 = Convert.ToDecimal("0.0" + val2.ToString().Substring(val2.ToString().Length - 1, 1));
                            decimal val4 = val2 - val3;
                            // A fraction below 0.30 is discounted whole: "12.25" gives label8
                            // 0.25, leaving 12.00 to pay.
                            if (val2 < 0.3m)
                            {
                                label8.Text = val2.ToString();
                            }
                            else if (val2 == (0.3m) || val2 == (0.4m) || val2 == (0.5m) || val2 == (0.8m) || val2 == (0.9m))
                            {
                                // Fractions of exactly .30, .40, .50, .80 or .90 get no discount.
                                // Decimal equality ignores trailing zeros, so 0.50 parsed from
                                // "12.50" matches 0.5m.
                                label8.Text = "0.00";
                            }
                            else if (val2 > (0.3m))
                            {
                                // Fractions from .60 to .79 are rounded down to .50. For "12.67":
                                // val4 0.6, dec = 0.6 - 0.5 + 0.07 = 0.17, leaving 12.50. For
                                // "12.75": 0.7 - 0.5 + 0.05 = 0.25.
                                if (val2 >= (0.6m) && val2 <= (0.79m))
                                {
                                    decimal dec = 0.0m;
                                    if (val4 == (0.6m))
                                    {
                                        dec = val4 - (val4 - 0.1m) + val3;
                                    }
                                    else if (val4 == (0.7m))
                                    {
                                        dec = val4 - (val4 - 0.2m) + val3;
                                    }

                                    label8.Text = dec.ToString();
                                }
                                else
                                {
                                    // Remaining fractions lose just the cents digit: "12.34" gives
                                    // 0.04 (12.30 due) and "12.85" gives 0.05 (12.80 due).
                                    label8.Text = val3.ToString();
                                }
                            }
                            else
                            {
                                label8.Text = "0.00";
                            }
                        }
                        else
                        {
                            label8.Text = "0.00";
                        }
                    }
                    // Any earlier PREFERENT_PAY item is removed before a fresh one is added, so
                    // payList holds at most one rounding line. Remove with null, when none exists,
                    // just returns false.
                    if (Convert.ToDecimal(label8.Text) != 0.00m)
                    {
                        var existPrefer = payList.Where(w => w.payMethodTypeId == "PREFERENT_PAY").FirstOrDefault();
                        payList.Remove(existPrefer);

                        double label_pay = Convert.ToDouble(label_paid.Text);

                        double shouldPay = Convert.ToDouble(label23.Text);
                        PayItem item6 = new PayItem();
                        // The index follows on from the current list size, after the old discount
                        // line has been taken out.
                        item6.payItemIndex = payList.Count + 1;
                        item6.paymentId = SetUpUUID.getPaymentUUID();
                        item6.payMethod = "优惠";
                        // shouldAmount is the full unrounded due from label23 and maxAmount is the
                        // discount. label_paid then counts the discount as already paid.
                        item6.shouldAmount = Convert.ToDecimal(shouldPay);
                        item6.maxAmount = Convert.ToDecimal(label8.Text);
                        item6.payMethodTypeId = "PREFERENT_PAY";
                        item6.statusId = "PMNT_RECEIVED";
                        label_pay += Convert.ToDouble(label8.Text);
                        label_paid.Text = label_pay.ToString("F2");
                        payList.Add(item6);
                    }


                    //多余需支付的金额
                    label4.Text = (Convert.ToDouble(label23.Text) - Convert.ToDouble(label8.Text)).ToString("F2");
                    //填写收到的现金
                    this.textEdit1.Text = label4.Text;
                    //押焦点  全选
                    textEdit1.Focus();
                    // textEdit1 is preset to label4, the amount left after the discount, and its
                    // text-changed handler is then invoked directly with null arguments.
                    textEdit1.SelectAll();
                    textEdit1_TextChanged(null, null);
                    //改变现金提示按钮,根据传入的金额的整数部分的位数来显示  
                    simpleButton42.Text = Math.Ceiling(Convert.ToDouble(textEdit1.Text)).ToString("F2");
                    // The integer part of the tendered text, with commas stripped, has its digit
                    // count decide the two banknote suggestions. With five or more digits,
                    // simpleButton45 and simpleButton44 keep their previous captions.
                    string str = this.textEdit1.Text.Substring(0, textEdit1.Text.IndexOf("."));
                    str = str.Replace(",", "");
                    int len = str.Length;
                    // One digit: amounts from 9.01 to 9.99 suggest 20 and 50, and anything lower
                    // suggests 10 and 20.
                    if (len == 1)
                    {
                        if (Convert.ToDouble(textEdit1.Text) > 9)
                        {
                            simpleButton45.Text = (20).ToString("F2");
                            simpleButton44.Text = (50).ToString("F2");
                        }
                        else
                        {
                            simpleButton45.Text = (10).ToString("F2");
                            simpleButton44.Text = (20).ToString("F2");
                        }
                    }
                    else if (len == 2)
                    {
                        //>=40 45--- 50  100  
                        if (Convert.ToDouble(textEdit1.Text) >= 40)
                        {
                            // Two digits: simpleButton45 is the ten above the tens digit, and
                            // simpleButton44 is 100 from 40 upward or 50 below. So 45.30 gives
                            // 50/100 and 23.10 gives 30/50.
                            string firstStr = str.Substring(0, 1);
                            int int4sanci = (Convert.ToInt32(firstStr) + 1) * 10;
                            simpleButton45.Text = Convert.ToDecimal(int4sanci).ToString("F2");
                            simpleButton44.Text = (100).ToString("F2");
                        }
                        else
                        {
                            string firstStr = str.Substring(0, 1);
                            int int4sanci = (Convert.ToInt32(firstStr) + 1) * 10;
                            simpleButton45.Text = Convert.ToDecimal(int4sanci).ToString("F2");
                            simpleButton44.Text = (50).ToString("F2");
                        }
                    }
                    else if (len == 3)
                    {
                        // Three digits: simpleButton45 is the ten above the tens digit.
                        // simpleButton44 is the next hundred when the tens digit is 4 or more,
                        // otherwise the hundred plus 50. So 256.00 gives 260/300 and 231.00 gives
                        // 240/250.
                        string firstStr = str.Substring(0, 1);
                        string secondStr = str.Substring(1, 1);
                        if (Convert.ToDouble(secondStr) >= 4)
                        {
                            int int3asan = Convert.ToInt32(firstStr) * 100 + (Convert.ToInt32(secondStr) + 1) * 10;
                            simpleButton45.Text = Convert.ToDecimal(int3asan).ToString("F2");
                            simpleButton44.Text = Convert.ToDecimal((Convert.ToInt32(firstStr) + 1) * 100).ToString("F2");
                        }
                        else
                        {
                            int int3asan = Convert.ToInt32(firstStr) * 100 + (Convert.ToInt32(secondStr) + 1) * 10;
                            simpleButton45.Text = Convert.ToDecimal(int3asan).ToString("F2");
                            simpleButton44.Text = (Convert.ToDecimal(Convert.ToInt32(firstStr) * 100) + 50).ToString("F2");
                        }

                    }
                    else if (len == 4)
                    {
                        // Four digits follow the same rule one place higher, keyed on the third
                        // digit: 1256.00 gives 1260/1300 and 1234.00 gives 1240/1250.
                        string firstStr = str.Substring(0, 1);
                        string secondStr = str.Substring(1, 1);
                        string thirdStr = str.Substring(2, 1);

                        if (Convert.ToDouble(thirdStr) >= 4)
                        {
                            int tempInt = Convert.ToInt32(firstStr) * 1000 + Convert.ToInt32(secondStr) * 100 + (Convert.ToInt32(thirdStr) + 1) * 10;
                            simpleButton45.Text = Convert.ToDecimal(tempInt).ToString("F2");
                            simpleButton44.Text = (Convert.ToInt32(firstStr) * 1000 + Convert.ToDecimal((Convert.ToInt32(secondStr) + 1) * 100)).ToString("F2");
                        }
                        else
                        {
                            int tempInt = Convert.ToInt32(firstStr) * 1000 + Convert.ToInt32(secondStr) * 100 + (Convert.ToInt32(thirdStr) + 1) * 10;
                            simpleButton45.Text = Convert.ToDecimal(tempInt).ToString("F2");
                            simpleButton44.Text = (Convert.ToInt32(firstStr) * 1000 + Convert.ToDecimal(Convert.ToInt32(secondStr) * 100) + 50).ToString("F2");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // The message and inner exception are logged; nothing is shown to the cashier.
                logger.Error("FastPayChoose tabControl1_SelectedIndexChanged exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
            }
        }

       
        /// <summary>
        /// Builds the discount grid from the sale result, then puts the form into the
        /// mobile-payment state that tab 0 also sets.
        /// </summary>
        private void FastPayChoose_Load(object sender, EventArgs e)
        {       
            try
            {
                gridControl1.DataSource = null;
                // giftAmout is reset first so that a repeated load doesn't add gift totals twice.
                giftAmout = 0.00m;

                // res must be an OutRes, otherwise the cast throws and the catch below logs it,
                // skipping the rest of the setup.
                List<SaleItem> itemList2 = ((OutRes)res).saleItemsOut;
                List<PromoShow> promoList = new List<PromoShow>();
                List<Dictionary<string, string>> promoListData = new List<Dictionary<string, string>>();
                Dictionary<string, Dictionary<string, string>> promoDic = new Dictionary<string, Dictionary<string, string>>();
                // Groups lines by promoPlanId and sums their discountAmount, taking the plan name
                // from the first line seen. Lines with an empty id or one containing "noPromo" are
                // left out. Two lines of one plan with 2.00 and 3.50 give a single 5.50 entry.
                for (int index = 0; index < itemList2.Count; index++)
                {
                    if (!string.IsNullOrEmpty(itemList2[index].promoPlanId) && !itemList2[index].promoPlanId.Contains("noPromo"))
                    {
                        string promoPlanId = itemList2[index].promoPlanId;
                        if (promoDic.ContainsKey(promoPlanId))
                        {
                            Dictionary<string, string> promo = promoDic[promoPlanId];
                            decimal discount = Convert.ToDecimal(promo["discountAmount"]);
                            // The running sum is stored as a string and parsed again for each
                            // further line of that plan.
                            promo["discountAmount"] = (discount + itemList2[index].discountAmount).ToString();
                            promoDic[promoPlanId] = promo;
                        }
                        else
                        {
                            Dictionary<string, string> promo = new Dictionary<string, string>();
                            promo.Add("promoPlan", itemList2[index].promoPlan);
                            promo.Add("discountAmount", itemList2[index].discountAmount.ToString());
                            promoDic.Add(promoPlanId, promo);
                        }
                    }
                    // Gift lines add their shouldPay to giftAmout, which is used below for the
                    // whole-order gift row.
                    if (itemList2[index].isGift == "Y" && !string.IsNullOrEmpty(itemList2[index].isGift))
                    {
                        giftAmout += itemList2[index].shouldPay;
                    }
                }
                
                // Each grouped promotion yields a padded text line in the promoList field and a
                // row dictionary for the grid. The field this.promoList is a different list from
                // the local PromoShow promoList.
                foreach (string promoKey in promoDic.Keys)
                {
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    Dictionary<string, string> promo = promoDic[promoKey];
                    // The padding is 12 spaces when the raw amount string is shorter than five
                    // characters (e.g. "5.5") and 10 otherwise (e.g. "12.50"), so longer amounts
                    // get fewer spaces.
                    if (promo["discountAmount"].Length < 5)
                    {
                        this.promoList.Add(Convert.ToDecimal(promo["discountAmount"]).ToString("F2") + "            " + promo["promoPlan"]);
                        data.Add("disCountAmount", Convert.ToDecimal(promo["discountAmount"]).ToString("F2"));
                        data.Add("orderPromoName", promo["promoPlan"]);
                    }
                    else
                    {
                        this.promoList.Add(Convert.ToDecimal(promo["discountAmount"]).ToString("F2") + "          " + promo["promoPlan"]);
                        data.Add("disCountAmount", Convert.ToDecimal(promo["discountAmount"]).ToString("F2"));
                        data.Add("orderPromoName", promo["promoPlan"]);
                    }
                    promoListData.Add(data);
                }
                
                // The maling total from all lines always gets a "其它优惠合计" row, even when it is
                // zero, so promoListData has at least one row by the grid step.
                decimal malingAmount = itemList2.Sum(w => w.malingAmount);
                Dictionary<string, string> dic2 = new Dictionary<string, string>();
                if (malingAmount.ToString().Length < 5)
                {
                    this.promoList.Add(malingAmount.ToString() + "            其它优惠合计");
                    dic2.Add("disCountAmount", malingAmount.ToString("F2"));
                    dic2.Add("orderPromoName", "其它优惠合计");
                }
                else
                {
                    this.promoList.Add(malingAmount.ToString() + "          其它优惠合计");
                    dic2.Add("disCountAmount", malingAmount.ToString("F2"));
                    dic2.Add("orderPromoName", "其它优惠合计");
                }
                promoListData.Add(dic2);
                
                // Whole-order rows are added only when orderPromoName is set: the gift total when
                // positive, then the discountAmount field when positive. Both rows use
                // orderPromoName as their name.
                if (!string.IsNullOrEmpty(orderPromoName))
                {
                    if (giftAmout > 0.00m) //整单赠送
                    {
                        Dictionary<string, string> data = new Dictionary<string, string>();
                        if (giftAmout.ToString().Length < 5)
                        {
                            data.Add("disCountAmount", Convert.ToDecimal(giftAmout).ToString("F2"));
                            data.Add("orderPromoName", orderPromoName);
                            this.promoList.Add(Convert.ToDecimal(giftAmout).ToString("F2") + "            " + orderPromoName);
                        }
                        else
                        {
                            data.Add("disCountAmount", Convert.ToDecimal(giftAmout).ToString("F2"));
                            data.Add("orderPromoName", orderPromoName);
                            this.promoList.Add(Convert.ToDecimal(giftAmout).ToString("F2") + "          " + orderPromoName);
                        }
                        promoListData.Add(data);
                    }

                    // discountAmount is a string field. If it can't be parsed, this throws and the
                    // catch logs it before the grid is bound.
                    if (Convert.ToDecimal(discountAmount) > 0.00m) // 编辑金额优惠整单
                    {
                        Dictionary<string, string> data = new Dictionary<string, string>();
                        if (discountAmount.Length < 5)
                        {
                            data.Add("disCountAmount", Convert.ToDecimal(discountAmount).ToString("F2"));
                            data.Add("orderPromoName", orderPromoName);
                            this.promoList.Add(Convert.ToDecimal(discountAmount).ToString("F2") + "            " + orderPromoName);
                        }
                        else
                        {
                            data.Add("disCountAmount", Convert.ToDecimal(discountAmount).ToString("F2"));
                            data.Add("orderPromoName", orderPromoName);
                            this.promoList.Add(Convert.ToDecimal(discountAmount).ToString("F2") + "          " + orderPromoName);
                        }
                        promoListData.Add(data);
                    }
                }
                // Each row dictionary becomes a PromoShow, with a blank amount read as 0 and a
                // blank name as "".
                if (promoListData.Count() > 0)
                {
                    foreach (Dictionary<string, string> row in promoListData)
                    {
                        var test = new PromoShow();
                        if (row["disCountAmount"] == null || row["disCountAmount"].ToString() == "")
                        {
                            test.disCountAmount = 0.00M;
                        }
                        else
                        {
                            test.disCountAmount = Convert.ToDecimal(row["disCountAmount"]);
                        }
                        if (row["orderPromoName"] == null || row["orderPromoName"].ToString() == "")
                        {
                            test.orderPromoName = "";
                        }
                        else
                        {
                            test.orderPromoName = row["orderPromoName"];
                        }
                        promoList.Add(test);
                    }
                }
                // The grid binds to the local PromoShow list, and label17 copies gridColumn2's
                // summary text right after binding.
                gridControl1.DataSource = promoList;
                this.label17.Text = this.gridColumn2.SummaryText;
                //扫码框获取到焦点
                this.textBox_MemberPayCode.Focus();
                //隐藏扫码框 因为第一个界面区域是移动支付
                this.panel4.Visible = false;
                //判断是否拉出需支付的金额
                this.label3.Text = this.label23.Text.ToString();
                this.payMethodTypeId = "MOBILEPAYMENTS";
                this.payMethod = "移动支付";
                // itemList keeps the sale lines for the other handlers of the form.
                this.itemList = ((OutRes)this.res).saleItemsOut;
                // Setting Parent to null detaches tabPage2 from tabControl1 when IsCase is "N".
                if (this.IsCase == "N")
                {
                    tabPage2.Parent = null;
                }

                //如果有配置扫码枪或者机具的话（status改为Y），那么扫码开关在进入到对应tab的时候自动开启
                if (UserModel.isPrintParameter.qtEquipment.Contains("Y"))
                {
                    //移动支付，扫码枪开启
                    ABCPStart();
                    //NFC-run
                    ABCPNFCStart();
                }


            }
            catch (Exception ex)
            {
                // The load error is logged and the form stays open in whatever state it had
                // reached.
                logger.Error("FastPayChoose FastPayChoose_Load" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
            }
        }


        /// <summary>
        /// Shows panel4, the scan box that load and the mobile tab hide.
        /// </summary>
        private void simpleButton26_Click(object sender, EventArgs e)
        {
            // 把扫码框显示在界面上
            panel4.Visible = true;
        }

        //现金提示按钮点击触发找零计算
        private void jineNum_Click(object sender, EventArgs e)
        {
            // The tendered box takes simpleButton42's caption, and label15 shows change as
            // tendered minus label4. For example, 13.00 - 12.30 = 0.70.
            textEdit1.Text = this.simpleButton42.Text;
            label15.Text = (Convert.ToDouble(textEdit1.Text) - Convert.ToDouble(label4.Text)).ToString("F2");
        }

        /// <summary>
        /// Same change calculation as jineNum_Click, using simpleButton45's suggestion.
        /// </summary>
        private void simpleButton45_Click(object sender, EventArgs e)
        {
            textEdit1.Text = this.simpleButton45.Text;
            label15.Text = (Convert.ToDouble(textEdit1.Text) - Convert.ToDouble(label4.Text)).ToString("F2");
        }

        /// <summary>
        /// Same change calculation as jineNum_Click, using simpleButton44's suggestion.
        /// </summary>
        private void simpleButton44_Click(object sender, EventArgs e)
        {
            textEdit1.Text = this.simpleButton44.Text;
            label15.Text = (Convert.ToDouble(textEdit1.Text) - Convert.ToDouble(label4.Text)).ToString("F2");

        }
       
        #region 确定收款

        /// <summary>
        /// Records a cash payment. It rejects a tendered amount below label4 and asks for a YesNo
        /// confirmation at 1000 or more before adding the PayItem, then calls confirmBtn.
        /// </summary>
        private void simpleButton11_Click(object sender, EventArgs e)
        {
            try
            {
                if (Convert.ToDouble(textEdit1.Text) < Convert.ToDouble(label4.Text))
                {
                    NewMessageDialog.showDialog("提示信息", "付款金额小于还需支付金额！");
                    return;
                }
                else if (Convert.ToDecimal(textEdit1.Text) >= 1000.00m)
                {
                    // The PayItem is added and the labels change only when the dialog returns OK.
                    if (NewMessageDialog.showDialog("提示消息", NewMessageDialog.MessageDialogStyle.YesNo, "请确认是否现金收款“" + textEdit1.Text + "”元！") == DialogResult.OK)
                    {
                        // label_paid becomes label8 (the rounding discount) plus the tendered
                        // amount, not the previous label_paid plus tendered. A 0.04 discount with
                        // 20.00 tendered shows 20.04. maxAmount keeps the full tendered amount,
                        // change included.
                        double label8_pay = Convert.ToDouble(label8.Text);
                        double shouldPay = Convert.ToDouble(label23.Text);
                        PayItem item1 = new PayItem();
                        item1.payItemIndex = payList.Count + 1;
                        item1.paymentId = SetUpUUID.getPaymentUUID(); //支付Id
                        item1.payMethod = payMethod;
                        item1.shouldAmount = Convert.ToDecimal(shouldPay);//应收金额
                        item1.maxAmount = Convert.ToDecimal(textEdit1.Text);//实付金额
                        item1.payMethodTypeId = payMethodTypeId;
                        item1.statusId = "PMNT_RECEIVED";
                        label8_pay += Convert.ToDouble(textEdit1.Text);
                        this.label4.Text = "0.00";
                        this.label_paid.Text = label8_pay.ToString("F2");
                        payList.Add(item1);
                    }
                }
                else
                {
                    // Same recording as the confirmed branch, for amounts under 1000 that need no
                    // confirmation.
                    double label8_pay = Convert.ToDouble(label8.Text);
                    double shouldPay = Convert.ToDouble(label23.Text);
                    PayItem item1 = new PayItem();
                    item1.payItemIndex = payList.Count + 1;
                    item1.paymentId = SetUpUUID.getPaymentUUID(); //支付Id
                    item1.payMethod = payMethod;
                    item1.shouldAmount = Convert.ToDecimal(shouldPay);//应收金额
                    item1.maxAmount = Convert.ToDecimal(textEdit1.Text);//实付金额
                    item1.payMethodTypeId = payMethodTypeId;
                    item1.statusId = "PMNT_RECEIVED";
                    label8_pay += Convert.ToDouble(textEdit1.Text);
                    this.label4.Text = "0.00";
                    this.label_paid.Text = label8_pay.ToString("F2");
                    payList.Add(item1);
                }
                // confirmBtn is reached after either branch, including when the large-amount
                // dialog did not return OK.
                confirmBtn();
            }
            catch (Exception ex)
            {
                // Errors from parsing the amounts or from confirmBtn end up here and are logged.
                logger.Error("FastPayChoose simpleButton11_Click" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
            }
        }

        #endregion
    }
}
