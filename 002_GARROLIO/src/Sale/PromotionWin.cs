/*
 * Shows the whole-order promotions in promoList for the sale held by salePan, lets the cashier
 * pick one, and turns that choice into amounts, sharing flags and an optional gift line before
 * handing everything to the payment module through DllInvoke. The caller must set salePan,
 * promoList and the amount strings (itemPromoAmount, enjoyCxAmount, isShareAll,
 * lblmemberLeftMoney) before the form loads. A row click computes shouldPayAmount, promoAmount and
 * isShareStatus and sets stay; the confirm button reads them, checks the promotion's conditions
 * against salePan.saleItems, and then calls payment. The other two buttons either pay without the
 * promotion or drop it and return to the sale; every path pushes totals to both customer screens
 * through refreshCusSrc.
 */
using DevExpress.XtraEditors;
using NLog;
using PosCommons.CustomerScreen;
using PosCommons.Database;
using PosCommons.Model;
using PosCommons.Model.ProductModel;
using PosCommons.Moudule;
using PosCommons.Moudule.DLL;
using PosCommons.Tools;
using PosCommons.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace Sale
{
    public partial class PromotionWin : BaseForm
    {
        private Logger logger = LogManager.GetCurrentClassLogger();

        private DataBase db = new DataBase();

        /// <summary>
        /// Sale panel whose saleItems, grid, member fields and column-8 summary this form reads and
        /// changes in place; it must be set before Load runs.
        /// </summary>
        public SalePanel salePan;

        /// <summary>
        /// Bound to the grid; a row click indexes it by row handle, while the confirm path decides
        /// its branch from element 0 only.
        /// </summary>
        public List<SalePanel.OrderPromoInfo> promoList;

        //优惠后的应收金额
        public string payAmount;

        /// <summary>
        /// Unrounded result of the row-click formula as an "F2" string; shouldPayAmount is derived
        /// from it.
        /// </summary>
        public string shouldPayAmountOne;

        //应收（优惠后实际金额）
        public string shouldPayAmount;

        //未优惠前实际金额（原应收金额）
        public string originalPayAmount;

        //全单优惠活动ID
        public string orderPromoId;

        //全单优惠活动名称
        public string orderPromoName;

        //优惠前商品优惠合计（商品优惠金额）
        public string itemPromoAmount;

        //优惠合计（订单优惠金额）
        public string promoAmount;

        public string promoName;

        //二维码扣减积分备注
        public string orderPromoIntegral;

        //本次金额
        public string moZero;

        //整单促销作用商品时，判断是否有享受订单赠品

        public bool enjoyOrderPromoGift = false;

        /// <summary>
        /// Not changed here; forwarded to the payment call as its fourth argument.
        /// </summary>
        public string pasueInDate = "";

        //整单促销是否参与促销
        public string isShareStatus = string.Empty;

        //是否享受全场赠品活动默认yes 不享受no
        public string isShare = string.Empty;

        //是否参与促销默认yes
        public string isShareAll = string.Empty;

        public string saleStatus = string.Empty;

        /// <summary>
        /// Copied from the clicked row; the value "K" makes confirm require a member balance that
        /// covers payAmount.
        /// </summary>
        public string otherPromoShare = string.Empty;

        /// <summary>
        /// Balance text compared with payAmount when otherPromoShare is "K"; an empty string counts
        /// as no balance and blocks that promotion.
        /// </summary>
        public string lblmemberLeftMoney = string.Empty;

        /// <summary>
        /// Cleared at the start of confirm and set to "Yes" only when the balance check passes; it
        /// is the last payment argument.
        /// </summary>
        public string lblmemberLeftMoneyStr = string.Empty;

        /// <summary>
        /// Added and subtracted in the row-click formula, so it cancels out of shouldPayAmountOne.
        /// </summary>
        public decimal enjoyCxAmount;

        /// <summary>
        /// Design-time width captured by the two-argument constructor; Resize divides the current
        /// width by it.
        /// </summary>
        private float x;//定义当前窗体的宽度
        private float y;//定义当前窗体的高度

        /// <summary>
        /// Passed unchanged to every payment call.
        /// </summary>
        public Dictionary<string, string> perOrderDic = null;
        private string saleId = string.Empty;

        /// <summary>
        /// With this constructor x, y and the control tags are never recorded, so Resize produces
        /// infinite ratios but setControls changes nothing because every Tag is still null.
        /// </summary>
        public PromotionWin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run first so the controls exist and have their designer sizes
        /// when x, y and the tags are captured.
        /// </summary>
        public PromotionWin(Dictionary<string, string> preOrder, string saleOrderId)
        {
            InitializeComponent();
            this.perOrderDic = preOrder;
            this.saleId = saleOrderId;
            x = this.Width;
            y = this.Height;
            setTag(this);
        }

        /// <summary>
        /// Stores each control's width, height, left, top and font size in its Tag as a semicolon
        /// string, recursing into children; a 160x94 button at (481,505) with a 15pt font gets
        /// "160;94;481;505;15".
        /// </summary>
        private void setTag(Control cons)
        {
            foreach (Control con in cons.Controls)
            {
                con.Tag = con.Width + ";" + con.Height + ";" + con.Left + ";" + con.Top + ";" + con.Font.Size;
                if (con.Controls.Count > 0)
                {
                    setTag(con);
                }
            }
        }

        /// <summary>
        /// Rebuilds every tagged control from its stored design values times the ratios; with the
        /// form at 1600 wide against an 800 design width, newx is 2 and that button becomes 320
        /// wide at left 962.
        /// </summary>
        private void setControls(float newx, float newy, Control cons)
        {
            try
            {
                foreach (Control con in cons.Controls)
                {
                    // Untagged controls are skipped together with their children, because the
                    // recursion sits inside this check.
                    if (con.Tag != null)
                    {
                        string[] mytag = con.Tag.ToString().Split(';');
                        con.Width = Convert.ToInt32(Convert.ToSingle(mytag[0]) * newx);//根据设计时记录的比率和最新的窗体宽、高进行重新计算
                        con.Height = Convert.ToInt32(Convert.ToSingle(mytag[1]) * newy);
                        con.Left = Convert.ToInt32(Convert.ToSingle(mytag[2]) * newx);
                        con.Top = Convert.ToInt32(Convert.ToSingle(mytag[3]) * newy);
                        // Font size scales with the vertical ratio only, so widening the form
                        // alone does not enlarge text.
                        Single currentSize = Convert.ToSingle(mytag[4]) * newy;
                        con.Font = new System.Drawing.Font(con.Font.Name, currentSize, con.Font.Style, con.Font.Unit);
                        if (con.Controls.Count > 0)
                        {
                            setControls(newx, newy, con);
                        }
                    }
                }
            }
            catch (Exception ex)
            { 
                // A bad tag stops the loop, so controls after it keep their previous size.
                logger.Error("setControls:" + ex.Message+ "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        /// <summary>
        /// Ratios are taken against the constructor's size rather than the previous size, so
        /// repeated resizes do not compound.
        /// </summary>
        private void PromotionWin_Resize(object sender, EventArgs e)
        {
            float newx = (this.Width) / x;
            float newy = (this.Height) / y;
            setControls(newx, newy, this);
        }

        /// <summary>
        /// Binds the promotions, takes the pre-promotion total from the sale panel's column-8
        /// summary, and shows the current items on the customer screens.
        /// </summary>
        private void PromotionWin_Load(object sender, EventArgs e)
        {
            try
            {
                this.gridControl1.DataSource = promoList;
                originalPayAmount = this.salePan.gridColumn8.SummaryItem.SummaryValue.ToString();
                refreshCusSrc(salePan.saleItems);
            }
            catch (Exception ex) {
                logger.Error("PromotionWin PromotionWin_Load exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }
        /// <summary>
        /// Discount rate of the chosen promotion; set on row click and read again from the focused
        /// row on confirm.
        /// </summary>
        public string promoRebateStr = "";
        public string noshow = "";
        /// <summary>
        /// Computes the amounts for the clicked promotion and swaps the order gift line in
        /// salePan.saleItems; sorting and grouping are disabled in the grid, so the row handle
        /// equals the list index.
        /// </summary>
        private void gridView1_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            try
            {
                noshow = "1";
                //首先判断是否享受训单优惠，享受训单优惠之前，要判断是否包含赠品，如果包含赠品，那么删掉赠品就行
                SalePanel.OrderPromoInfo info = promoList[e.RowHandle];
                promoRebateStr = info.promoRebate;
                // Items whose promoSharing contains "Y" are the ones the promotion's rate is
                // applied to.
                var otherPromoList = salePan.saleItems.Where(w => w.promoSharing != null && w.promoSharing.ToString() != "" && w.promoSharing.ToString().Contains("Y")).ToList();

                var sum = "0";
                var sumdiscountAmount = "0";
                var sumpayment = "0";
                // The rate is applied only when such items exist and the row has a rate; otherwise
                // sumpayment stays "0".
                if (otherPromoList != null && otherPromoList.Count() > 0 && !string.IsNullOrEmpty(info.promoRebate))//今日已选促销商品信息
                {
                    sum = otherPromoList.Sum(w => Convert.ToDecimal(w.realPay)).ToString();
                    // With those items' realPay summing to 100 and a rate of 0.9,
                    // sumdiscountAmount is 90.00 and sumpayment is 10.00.
                    sumdiscountAmount = (Convert.ToDouble(sum) * Convert.ToDouble(info.promoRebate)).ToString("F2");
                    sumpayment = (Convert.ToDouble(sum) - Convert.ToDouble(sumdiscountAmount)).ToString("F2");
                }

                // Reduces to originalPayAmount minus sumpayment minus the row's reduction;
                // original 150, sumpayment 10 and reduction 0 give 140.00. An empty reduction
                // string makes Convert throw, which is only logged, leaving every field set below
                // at its previous value.
                shouldPayAmountOne = ((Convert.ToDouble(enjoyCxAmount)) - (Convert.ToDouble(sumpayment)) - (Convert.ToDouble(info.promoReduction))
                    + (Convert.ToDouble(originalPayAmount)) - (Convert.ToDouble(enjoyCxAmount))).ToString("F2");

                shouldPayAmount = (Math.Round(Convert.ToDouble(shouldPayAmountOne), 2)).ToString("F2");
                payAmount = shouldPayAmount;

                orderPromoId = info.productPromoId;
                orderPromoName = info.promoName;
                otherPromoShare = info.otherPromoShare;
                // A row with partyPromoShare "Y" always sets "yes"; otherwise the caller's
                // isShareAll decides.
                if (info.partyPromoShare == "Y")
                {
                    isShareStatus = "yes";
                }
                else
                {
                    if (isShareAll == "yes")
                    {
                        isShareStatus = "yes";
                    }
                    else {
                        isShareStatus = "no";
                    }
                }
                // Item promotions plus this order discount; itemPromoAmount 5, original 150 and
                // should-pay 140 give 15.
                promoAmount = (Convert.ToDecimal(itemPromoAmount) + (Convert.ToDecimal(originalPayAmount) - Convert.ToDecimal(shouldPayAmount))).ToString();

                //享受过赠品之后，不管是在store还是其他地方，不管哪边都可以再salePan表中删除数据
                if (enjoyOrderPromoGift)
                {
                    // FindIndex takes the first line flagged isOrderGift "Y", which is the one
                    // added below.
                    int index = salePan.saleItems.FindIndex(a => a.isOrderGift == "Y");
                    if (index >= 0)
                    {
                        salePan.saleItems.RemoveAt(index);
                        salePan.gridView1.RefreshData();
                    }
                    enjoyOrderPromoGift = false;
                }

                // Only rows with a gift id add a gift line.
                if (!string.IsNullOrEmpty(promoList[e.RowHandle].promoGiftId) && !enjoyOrderPromoGift)
                {
                    enjoyOrderPromoGift = true;

                    SaleItem item = new SaleItem();
                    // One past the current count, so the gift numbers after the last existing
                    // line.
                    item.saleItemIndex = (salePan.saleItems.Count + 1).ToString();
                    item.productId = promoList[e.RowHandle].promoGiftId;
                    // When no product row is found, the gift keeps SaleItem defaults for name,
                    // unit and price.
                    DataRow dr = salePan.queryGiftInfo(item.productId);
                    if (dr != null)
                    {
                        item.productName = dr["PRODUCT_NAME"].ToString();
                        item.saleUnit = dr["SALE_UNIT"].ToString();
                        item.saleUnitName = dr["DESCRIPTION"].ToString();
                        item.productTypeId = dr["PRODUCT_TYPE_ID"].ToString();
                        // Null database values fall back to way "40", 2 digits and a price of 0.
                        item.malingWay = dr["MALING_WAY"] == DBNull.Value ? "40" : dr["MALING_WAY"].ToString();
                        item.malingDigits = dr["MALING_DIGITS"] == DBNull.Value ? 2 : Convert.ToInt16(dr["MALING_DIGITS"]);
                        item.unitPrice = dr["SALE_PRICE"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["SALE_PRICE"]);
                    }

                    item.isOrderGift = "Y";
                    item.isGift = "Y";
                    item.isMain = "N";
                    item.saleType = "";

                    item.promoPlanId = "";
                    item.promoPlan = "";

                    item.saleNum = promoList[e.RowHandle].promoGiftNum;
                    // The gift is charged nothing: its whole value goes into discountAmount; a
                    // price of 12.5 with quantity 2 gives shouldPay 25.
                    item.shouldPay = item.unitPrice * item.saleNum;
                    item.saleAmount = 0;
                    item.discountAmount = item.shouldPay;

                    // Continuing the example, promoAmount 15 grows to 40.00 to include the gift's
                    // value.
                    promoAmount = (Convert.ToDecimal(promoAmount) + item.shouldPay).ToString("F2");
                    salePan.saleItems.Add(item);
                    salePan.gridView1.RefreshData();
                }
                orderPromoIntegral = info.promoIntegral; 
                // Tells confirm that a row was chosen, so it uses isShareStatus instead of
                // recomputing from the first row.
                stay = true;
                refreshCusSrc(salePan.saleItems);
            }
            catch (Exception ex)
            {
                logger.Error("PromotionWin gridView1_RowClick exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);

            }
        }
        /// <summary>
        /// Stays false until a row click; confirm and the three payment branches test it.
        /// </summary>
        public bool stay = false;
        /// <summary>
        /// Copied to salePan.retSale when returning removes a gift line.
        /// </summary>
        public string retSale = "noP";
        /// <summary>
        /// Validates the focused promotion against the sale, rewrites sharing flags on
        /// salePan.saleItems and hands the order to the payment module; any return before DllInvoke
        /// keeps the form open.
        /// </summary>
        private void soundButton1_Click(object sender, EventArgs e)
        {

            try
            {
                lblmemberLeftMoneyStr = string.Empty;
                // Reads by column object from the focused row; a null cell makes ToString throw,
                // which ends in the catch with a tip.
                promoRebateStr = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridColumn6).ToString();
                string infoProName = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridColumn1).ToString();
                List<object> listobjs = new List<object>();
                decimal dProSum = 0;

                #region 不满足促销条件时提示 
                shouldPayAmount = (Math.Round(Convert.ToDouble(shouldPayAmount), 2)).ToString("F2");
                decimal discoutAmount = Convert.ToDecimal(originalPayAmount) - Convert.ToDecimal(shouldPayAmount);
                // Recomputed here from itemPromoAmount and the price difference alone, replacing
                // the value left by the row click.
                promoAmount = (Convert.ToDecimal(itemPromoAmount) + (Convert.ToDecimal(originalPayAmount) - Convert.ToDecimal(shouldPayAmount))).ToString();
                payAmount = shouldPayAmount;

                // Promotion type "K" needs salePan.isHy "Y" and a balance at least equal to
                // payAmount; a balance of 100 against 140 is refused.
                if (otherPromoShare == "K") {

                    if (lblmemberLeftMoney!="" && salePan.isHy=="Y")
                    {
                        if (Convert.ToDecimal(lblmemberLeftMoney) >= Convert.ToDecimal(payAmount))
                        {
                            lblmemberLeftMoneyStr = "Yes";
                        }
                        else {
                            NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Information, "会员余额不足，不能参与整单余额支付享折扣活动！");
                            return;
                        }
                    }
                    else {
                        NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Information, "请使用会员码或短信验证会员身份后，才可参与此促销！");
                        return;
                    }

                    
                }

                // The condition-product check and flag rewrite run for every promotion except the
                // custom whole-order discount named in this test.
                if (!infoProName.Contains("自定义整单折扣"))
                {
                    #region 满减促销的情况下 客显会出现1.32
                    // getProductPromoCPDetail appends, so the list is cleared first to hold only
                    // this promotion's condition products.
                    productPromoCPDetailsList.Clear();
                    getProductPromoCPDetail(orderPromoId);
                    if (productPromoCPDetailsList.Count() > 0)
                    {

                        // For each condition product, gathers the matching sale lines, adds their
                        // realPay to dProSum and keeps the list in listobjs for the payment call.
                        for (int dw = 0; dw < productPromoCPDetailsList.Count(); dw++)
                        {var lMondsModel = salePan.saleItems.Where(p => p.productId == productPromoCPDetailsList[dw].PRODUCT_ID).ToList();
                            if (lMondsModel.Count() > 0)
                            {
                                decimal dRealToal = lMondsModel.Sum(p => p.realPay);
                                dProSum += dRealToal;
                                listobjs.Add(lMondsModel);
                            }
                        }
                        // The order discount must be covered by the condition products; a discount
                        // of 20 against condition lines worth 15 is rejected.
                        if ((Convert.ToDecimal(originalPayAmount) - Convert.ToDecimal(shouldPayAmount)) > dProSum)
                        {
                            NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Information, "满减优惠承担商品数或金额条件不足，请修改订单或选择其他活动！");
                            return;
                        }
                        else { 
                            // Clears every marker so that "YHCD" afterwards means a line matched a
                            // condition product in this pass.
                            for (var h = 0; h < salePan.saleItems.Count(); h++)
                            {
                                salePan.saleItems[h].singerRemarks = "";
                            }
                            // Each entry is one product's list of sale lines; its lines are read
                            // through reflection for productId.
                            for (var k = 0; k < listobjs.Count(); k++)
                            {
                                if (!listobjs[k].GetType().IsGenericType)
                                    throw new Exception("非集合类型");
                                if (listobjs[k] as System.Collections.ICollection != null)
                                {
                                    int count = (listobjs[k] as System.Collections.ICollection).Count;
                                    if (count > 0)
                                    {
                                        foreach (var mod in (listobjs[k] as System.Collections.ICollection))
                                        {
                                            string productId = mod.GetType().GetProperty("productId").GetValue(mod, null).ToString();

                                            // Net effect per line: a non-empty plan already
                                            // sharing "Y" stays "Y"; a plan other than noPromo
                                            // whose flag holds "N" stays "N"; any other line
                                            // becomes "Y" only when it is the current condition
                                            // product, was already "Y" as a noPromo line, or
                                            // (outside the noPromo case) was marked "YHCD"
                                            // earlier, else "N". Null promoPlanId or promoSharing
                                            // throws.
                                            for (var q = 0; q < salePan.saleItems.Count(); q++)
                                            {
                                                if (
                                                    salePan.saleItems[q].promoPlanId.ToString() != ""
                                                    && salePan.saleItems[q].promoPlanId.ToString().Contains("noPromo")
                                                    )
                                                {    //原来无促销，现在有促销判断 
                                                    if (productId == salePan.saleItems[q].productId)
                                                    {
                                                        salePan.saleItems[q].promoSharing = "Y";
                                                    }
                                                    else
                                                    {
                                                        if (
                                                           //有其他满减类一定要进行判断;有其他促销商品条件不包括自身,进行满减可能会导致现在互斥的满减情况发生变化
                                                           salePan.saleItems[q].promoPlanId.ToString() != ""
                                                           && salePan.saleItems[q].promoPlanId.ToString().Contains("noPromo")
                                                           && salePan.saleItems[q].promoSharing.ToString().Contains("Y")
                                                           )
                                                        {
                                                            salePan.saleItems[q].promoSharing = "Y";
                                                        }
                                                        else
                                                        {
                                                            salePan.saleItems[q].promoSharing = "N";
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (
                                                       //判断了该商品参与促销，可能会导致原来参与促销的商品受影响
                                                       salePan.saleItems[q].promoPlanId.ToString() != ""
                                                       && salePan.saleItems[q].promoSharing.ToString().Contains("Y")
                                                       )
                                                    {
                                                        if (productId == salePan.saleItems[q].productId)
                                                        {
                                                            salePan.saleItems[q].promoSharing = "Y";
                                                        }
                                                        else
                                                        {
                                                            if (
                                                            //有其他满减类一定要进行判断;有其他促销商品条件不包括自身,进行满减可能会导致现在互斥的满减情况发生变化
                                                            salePan.saleItems[q].promoPlanId.ToString() != ""
                                                            && salePan.saleItems[q].promoSharing.ToString().Contains("Y")
                                                            )
                                                            {
                                                                salePan.saleItems[q].promoSharing = "Y";
                                                            }
                                                            else
                                                            {
                                                                salePan.saleItems[q].promoSharing = "N";
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (
                                                        //该商品没有参与促销
                                                        salePan.saleItems[q].promoPlanId.ToString() != ""
                                                        && salePan.saleItems[q].promoSharing.ToString().Contains("N")
                                                        )
                                                        {
                                                            salePan.saleItems[q].promoSharing = "N";
                                                        }
                                                        else
                                                        {
                                                            if (
                                                                   //有其他满减类一定要进行判断;有其他促销商品条件不包括自身,进行满减可能会导致现在互斥的满减情况发生变化
                                                                   salePan.saleItems[q].promoPlanId.ToString() != ""
                                                                   && salePan.saleItems[q].promoSharing.ToString().Contains("Y")
                                                                   )
                                                            {
                                                                salePan.saleItems[q].promoSharing = "Y";
                                                            }
                                                            else
                                                            {
                                                                if (salePan.saleItems[q].singerRemarks == "YHCD")
                                                                {//如果是享受咋排除类又享受了满减的情况下进行处理
                                                                    if (salePan.saleItems[q].promoPlanId.ToString() != ""
                                                                        && salePan.saleItems[q].promoSharing.ToString().Contains("N"))
                                                                    {
                                                                        salePan.saleItems[q].promoSharing = "N";

                                                                    }
                                                                    else
                                                                    {
                                                                        salePan.saleItems[q].promoSharing = "Y";
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    //有其他满减类一定要进行判断;有其他促销商品条件不包括自身,进行满减可能会导致现在互斥的满减情况发生变化
                                                                    if (productId == salePan.saleItems[q].productId)
                                                                    {
                                                                        salePan.saleItems[q].promoSharing = "Y";
                                                                    }
                                                                    else
                                                                    {
                                                                        salePan.saleItems[q].promoSharing = "N";
                                                                    }
                                                                }

                                                            }

                                                        }
                                                    }
                                                }
                                                // Lines matching the condition product are marked
                                                // "YHCD"; the marks add up across all condition
                                                // products.
                                                if (salePan.saleItems[q].singerRemarks != "YHCD")//原来的不参与则进行标识
                                                {

                                                    if (productId == salePan.saleItems[q].productId)
                                                    {
                                                        salePan.saleItems[q].singerRemarks = "YHCD";
                                                    }
                                                    else
                                                    {
                                                        if (salePan.saleItems[q].singerRemarks != "YHCD")
                                                        {
                                                            salePan.saleItems[q].singerRemarks = "";
                                                        }
                                                    }
                                                }



                                            }
                                            decimal amout = Convert.ToDecimal(mod.GetType().GetProperty("realPay").GetValue(mod, null).ToString());
                                        }
                                    }
                                }
                            }
                            // Checks whether the pass left every line at something other than "Y".
                            List<SaleItem> listOtherPro = salePan.saleItems.Where(w => w.productId.ToString() != "" && w.promoSharing.ToString().Contains("Y")).ToList();

                            if (listOtherPro.Count() == 0)
                            {//判断全部的促销是否不参与，如果是全不参与则进行表示参与,导致类互斥情况
                                // When no line is "Y" but some are "N", every line except a
                                // planned line whose flag holds "N" is set back to "Y".
                                List<SaleItem> listOtherProN = salePan.saleItems.Where(w => w.productId.ToString() != "" && w.promoSharing.ToString().Contains("N")).ToList();
                                if (listOtherProN != null)
                                {
                                    if (listOtherProN.Count() > 0)
                                    {
                                        for (int l = 0; l < salePan.saleItems.Count(); l++)
                                        {
                                            if (salePan.saleItems[l].promoPlanId.ToString() != ""
                                                && salePan.saleItems[l].promoSharing.Contains("N"))
                                            {
                                                salePan.saleItems[l].promoSharing = "N";
                                            }
                                            else
                                            {
                                                salePan.saleItems[l].promoSharing = "Y";
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                    // Gift lines, including an order gift added by a row click, are always set to
                    // share after the condition logic.
                    List<SaleItem> listGif = salePan.saleItems.Where(w => w.isGift != null && w.isGift.ToString() != "" && w.isGift.ToString().Contains("Y")).ToList();
                    if (listGif.Count() > 0)
                    {
                        for (int g = 0; g < salePan.saleItems.Count(); g++)
                        {
                            if (salePan.saleItems[g].isGift != null
                                && salePan.saleItems[g].isGift.ToString() != ""
                                && salePan.saleItems[g].isGift.Contains("Y"))
                            {
                                salePan.saleItems[g].promoSharing = "Y";
                            }
                        }
                    }


                    #endregion 

                }

                // The branch depends on the first promotion in the list, not on the selected one;
                // each branch sets isShare the same way before paying.
                if (promoList[0].promoGiftName != "" && promoList[0].promoGiftName != null)
                {
                    // Without a row click, a line holding isHy "Y" recomputes isShare from the
                    // first row and isShareAll; if isHy is not "Y", isShare keeps its current
                    // value.
                    if (!stay)
                    {
                        if (salePan.isHy == "Y")
                        {
                            if (promoList[0].partyPromoShare == "Y" || isShareAll.Contains("yes"))
                            {
                                isShare = "yes";
                            }
                            else
                            {
                                isShare = "no";
                            }
                        }
                    }
                    else {
                        if (salePan.isHy == "Y") isShare = isShareStatus;
                    }
                    // The argument array is positional, and all three payment calls here pass the
                    // same list, so any change to the order must be made in each of them.
                    DllInvoke.Invoke("Payment.dll", "Payment.Run", "Paymentcrm", new object[] { payAmount, "0.00", "0.00", pasueInDate, shouldPayAmount, originalPayAmount, orderPromoId, orderPromoName, promoAmount, discoutAmount.ToString(), this.salePan, orderPromoIntegral, this.salePan.saleItems, salePan.partyId, salePan.ftoken, salePan.barCode, salePan.NFCBarCode, salePan.assetId, salePan.isHy, salePan.memberLeftMoney, isShare, this.perOrderDic, saleId, listobjs, dProSum, promoRebateStr, salePan.customerId, saleStatus, otherPromoShare, lblmemberLeftMoneyStr }, out _);
                    this.Close();
                }
                else
                {
                    // A first row with reduction "0", no gift and no rate asks for confirmation;
                    // Cancel leaves the form open without paying.
                    if (promoList[0].promoReduction == "0" && promoList[0].promoGiftName == "" && promoList[0].promoRebate == "")
                    {
                        if (NewMessageDialog.showDialog("提示", NewMessageDialog.MessageDialogStyle.Cancel_OK, "未配置赠品信息，应尽快联系总部门店管理部！") == DialogResult.OK)
                        {
                            if (!stay)
                            {
                                if (salePan.isHy == "Y")
                                {
                                    if (promoList[0].partyPromoShare == "Y" || isShareAll.Contains("yes"))
                                    {
                                        isShare = "yes";
                                    }
                                    else
                                    {
                                        isShare = "no";
                                    }
                                }
                            }
                            else {
                                if (salePan.isHy == "Y") isShare = isShareStatus;
                            }
                            DllInvoke.Invoke("Payment.dll", "Payment.Run", "Paymentcrm", new object[] { payAmount, "0.00", "0.00", pasueInDate, shouldPayAmount, originalPayAmount, orderPromoId, orderPromoName, promoAmount, discoutAmount.ToString(), this.salePan, orderPromoIntegral, this.salePan.saleItems, salePan.partyId, salePan.ftoken, salePan.barCode, salePan.NFCBarCode, salePan.assetId, salePan.isHy, salePan.memberLeftMoney, isShare, this.perOrderDic, saleId, listobjs, dProSum, promoRebateStr, salePan.customerId, saleStatus, otherPromoShare, lblmemberLeftMoneyStr }, out _);

                            this.Close();
                        }
                    }
                    else
                    {
                        //优惠后实际金额 本次 本单优惠 全单优惠 ID 全单优惠名称 优惠合计 优惠金额 POS 饿单列湖库 备注

                        if (!stay)
                        {
                            if (salePan.isHy == "Y")
                            {
                                if (promoList[0].partyPromoShare == "Y" || isShareAll.Contains("yes"))
                                {
                                    isShare = "yes";
                                }
                                else
                                {
                                    isShare = "no";
                                }
                            }
                        }
                        else {
                            if (salePan.isHy == "Y") isShare = isShareStatus;
                        }
                        DllInvoke.Invoke("Payment.dll", "Payment.Run", "Paymentcrm", new object[] { payAmount, "0.00", "0.00", pasueInDate, shouldPayAmount, originalPayAmount, orderPromoId, orderPromoName, promoAmount, discoutAmount.ToString(), this.salePan, orderPromoIntegral, this.salePan.saleItems, salePan.partyId, salePan.ftoken, salePan.barCode, salePan.NFCBarCode, salePan.assetId, salePan.isHy, salePan.memberLeftMoney, isShare, this.perOrderDic, saleId, listobjs, dProSum, promoRebateStr, salePan.customerId, saleStatus, otherPromoShare, lblmemberLeftMoneyStr }, out _);
                        this.Close();
                    }


                }

                #endregion

            }
            catch (Exception ex)
            {
                // Changes already made to salePan.saleItems before the failure stay in place.
                logger.Error("PromotionWin soundButton1_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：确定加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }           


        }

        /// <summary>
        /// Pays the full original amount without the order promotion: it removes any order gift,
        /// recomputes isShare from the sale lines and calls payment with empty promotion fields.
        /// </summary>
        private void doNotPromo_Click(object sender, EventArgs e)
        {

            try
            {
                
                // Normalises the original amount to two decimals, so "150" becomes "150.00".
                string fullamout = Convert.ToDouble(originalPayAmount).ToString("F2");
                payAmount = fullamout.ToString();
                promoAmount = (Convert.ToDecimal(Convert.ToDecimal(itemPromoAmount))).ToString();
                // Passed to the payment call as a literal "1" as well.
                orderPromoIntegral = "1";

                if (enjoyOrderPromoGift)
                {
                    int index = salePan.saleItems.FindIndex(a => a.isOrderGift == "Y");
                    if (index >= 0)
                    {
                        salePan.saleItems.RemoveAt(index);
                    }
                    enjoyOrderPromoGift = false;
                }

                // isShare is "yes" when any line with a real plan has partyPromoShare "Y",
                // otherwise "no" when any line has partyPromoShare "N", otherwise "yes" when some
                // line has no plan or noPromo; with none of these it keeps its current value.
                int ws = salePan.saleItems.Where(w => w.promoPlanId != "" && w.promoPlanId != "noPromo" && w.partyPromoShare == "Y").Count();
                if (ws > 0)
                {
                    isShare = "yes";
                }
                else
                {
                    int sd = salePan.saleItems.Where(w => w.partyPromoShare == "N").Count();
                    if (sd > 0)
                    {
                        isShare = "no";
                    }
                    else
                    {
                        int sr = salePan.saleItems.Where(w => w.promoPlanId == "" || w.promoPlanId == "noPromo").Count();
                        if (sr > 0)
                        {
                            isShare = "yes";
                        }

                    }
                }
                lblmemberLeftMoneyStr = string.Empty;
                refreshCusSrc(salePan.saleItems);
                // Same positional layout as the confirm calls, with originalPayAmount in the
                // should-pay slot, null promotion id, name and condition lists, and zero discount
                // and rate.
                DllInvoke.Invoke("Payment.dll", "Payment.Run", "Paymentcrm", new object[] { payAmount, "0.00", "0.00",
                pasueInDate, originalPayAmount, originalPayAmount, null, null, promoAmount, "0.00", salePan, "1", salePan.saleItems,
                    salePan.partyId,salePan.ftoken,salePan.barCode,salePan.NFCBarCode,salePan.assetId,salePan.isHy,salePan.memberLeftMoney,
                    isShare,perOrderDic,saleId,null,0.00M,"0.00",salePan.customerId, saleStatus, otherPromoShare , lblmemberLeftMoneyStr }, out _);
                this.Close();
            }
            catch (Exception ex)
            {
                logger.Error("PromotionWin doNotPromo_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：不享受促销加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Abandons the promotion and returns to the sale: it deletes the goods-request file,
        /// removes any order gift, restores the full amount and resets most sharing flags to "Y"
        /// without calling payment.
        /// </summary>
        private void returnSale_Click(object sender, EventArgs e)
        {
            try
            {
                //清空商品请求参与促销文件
                string goodsRequestDLL = @"D:\BridaVik\DLLS\goodsRequest.txt";
                // fileFullPath logs its own failures, so a locked or missing file does not stop
                // the rest of this handler.
                fileFullPath(goodsRequestDLL);
                if (enjoyOrderPromoGift)
                {
                    int index = salePan.saleItems.FindIndex(a => a.isOrderGift == "Y");
                    if (index >= 0)
                    {
                        salePan.saleItems.RemoveAt(index);
                        // retSale reaches the sale panel only when a gift line was actually
                        // removed.
                        salePan.retSale = retSale;
                        salePan.gridView1.RefreshData();
                    }
                    enjoyOrderPromoGift = false;
                }

                string fullamout = Convert.ToDouble(originalPayAmount).ToString("F2");
                payAmount = fullamout.ToString();
                promoAmount = ("0.00");
                promoAmount = (Convert.ToDecimal(Convert.ToDecimal(itemPromoAmount))).ToString();
                // Clears the amount the sale panel holds for enjoyCxAmount.
                salePan.enjoyCxAmount = 0;
                for (int g = 0; g < salePan.saleItems.Count(); g++)
                {
                    // Planned lines whose flag contains "N" keep their value; every other line is
                    // set back to "Y".
                    if (salePan.saleItems[g].promoPlanId.ToString() != ""
                        && salePan.saleItems[g].promoSharing.ToString().Contains("N"))
                    {
                        salePan.saleItems[g].promoSharing = salePan.saleItems[g].promoSharing.ToString();
                    }
                    else
                    {
                        salePan.saleItems[g].promoSharing = "Y";
                    }
                }
                refreshCusSrc(salePan.saleItems);
                this.Close();
            }
            catch (Exception ex) {
                logger.Error("PromotionWin returnSale_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);

            }
        }
        /// <summary>
        /// Deletes the given path if File.Exists reports it; errors such as access failures are
        /// logged and swallowed.
        /// </summary>
        public void fileFullPath(string fileFullPath)
        {
            try
            {
                if (System.IO.File.Exists(fileFullPath))
                {
                    System.IO.FileAttributes attr = System.IO.File.GetAttributes(fileFullPath);
                    //判断返回的是不是一个文件夹
                    if (attr == System.IO.FileAttributes.Directory)
                    {
                        System.IO.Directory.Delete(fileFullPath, true); //删除文件夹
                    }
                    else
                    {
                        System.IO.File.Delete(fileFullPath); //删除文件
                    }
                    System.IO.File.Delete(fileFullPath);
                }
            }
            catch (Exception ex)
            {
                logger.Error("PromotionWin fileFullPath exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        /// <summary>
        /// Copies the sale lines into a new list so the customer-screen grids are bound to a
        /// separate list object, though the SaleItem objects themselves are shared.
        /// </summary>
        public void refreshCusSrc(List<SaleItem> list)
        {
            try
            {
                List<SaleItem> localList = new List<SaleItem>();
                foreach (SaleItem item in list)
                {
                    localList.Add(item);
                }
                //本地客显
                CustomerScreen.getInstance().gridControl1.DataSource = localList;
                CustomerScreen.getInstance().gridControl1.RefreshDataSource();
                // Total is payAmount plus promoAmount, i.e. the amount before discounts; payAmount
                // 140 and promoAmount 15 show 155.00, 15.00 and 140.00.
                CustomerScreen.getInstance().label_totalAmount.Text = (Convert.ToDouble(payAmount) + Convert.ToDouble(promoAmount)).ToString("F2");
                CustomerScreen.getInstance().label_discountAmount.Text = Convert.ToDouble(promoAmount).ToString("F2");
                CustomerScreen.getInstance().label_shouldPayAmount.Text = Convert.ToDouble(payAmount).ToString("F2");

                //外部客显
                EnglishCustomerScreen.getInstance().gridControl1.DataSource = localList;
                EnglishCustomerScreen.getInstance().gridControl1.RefreshDataSource();
                EnglishCustomerScreen.getInstance().label_totalAmount.Text = (Convert.ToDouble(payAmount) + Convert.ToDouble(promoAmount)).ToString("F2");
                EnglishCustomerScreen.getInstance().label_discountAmount.Text = Convert.ToDouble(promoAmount).ToString("F2");
                EnglishCustomerScreen.getInstance().label_shouldPayAmount.Text = Convert.ToDouble(payAmount).ToString("F2");

            }
            catch (Exception ex) {
                // A failure part way through leaves the screens partly updated.
                logger.Error("PromotionWin refreshCusSrc exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：刷新客显数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }

        }

        /**说明：根据促销id获取条件和优惠表
       ** 参数：id
       ** 返回值：
       **/
        private List<ProductPromoCPDetail> productPromoCPDetailsList = new List<ProductPromoCPDetail>();

        /// <summary>
        /// Appends the condition products of one promotion to productPromoCPDetailsList, copying
        /// only the promotion id and product id; callers must clear the list first.
        /// </summary>
        public void getProductPromoCPDetail(string productPromoId)
        {
            try
            {
                DataBase db = new DataBase();

                string _queryString = " SELECT  * FROM PRODUCT_PROMO_C_P_DETAIL " +
                    " WHERE PRODUCT_PROMO_ID=  @productPromoId; ";
                // A null id is sent as DBNull, and the value always goes in as a parameter rather
                // than being joined into the SQL text.
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@productPromoId", (object)productPromoId ?? DBNull.Value) };
                List<ProductPromoCPDetail> lst = db.GetDataSql<ProductPromoCPDetail>(_queryString, parameters);
                if (lst != null && lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {

                        ProductPromoCPDetail ppcDetail = new ProductPromoCPDetail();
                        ppcDetail.PRODUCT_PROMO_ID = lst[i].PRODUCT_PROMO_ID;
                        ppcDetail.PRODUCT_ID = lst[i].PRODUCT_ID;
                        productPromoCPDetailsList.Add(ppcDetail);

                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the list keeps whatever was appended; if it stays empty, confirm
                // skips the condition check.
                logger.Error("PromotionWin getProductPromoCPDetail exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }
    }
}
