/*
 * Handles product input and mode switching on the sales panel. Pressing Enter in the goods box
 * sends the trimmed text to productQuery. For scans longer than 23 characters, productQuery first
 * turns the text into a serial code and checks it against the sale list and the serial-code
 * records. It then loads one saleable product and gets its promotion price, cached per product
 * only when no member is set. It either hands off to the serial-code view or opens a modal weight
 * or quantity dialog whose confirm buttons are wired to handlers kept elsewhere. Other handlers
 * set whole-order discount, store or takeaway mode, day-end delay, welcome sound and per-row
 * promotion choice, all sharing fields such as saleItems, saleStatus, partyId and language.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using NLog;
using PosCommons.CustomerScreen;
using PosCommons.Database;
using PosCommons.Database.BLL;
using PosCommons.Model;
using PosCommons.Model.ProductModel;
using PosCommons.Model.QrcodeModel;
using PosCommons.Model.Temp;
using PosCommons.Model.UserModel;
using PosCommons.Moudule;
using PosCommons.Moudule.DLL;
using PosCommons.UI;
using Sale.BLL;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Sale
{
    public partial class SalePanel : BaseForm
    {
        /// <summary>
        ///对于关键字或者二维码的操作
        /// </summary>
        /// <param name="con"></param>
        private void productQuery(String con)
        {
            // Any exception below is only logged. The goods box then keeps its text and
            // parmDictionary is not cleared, because the clearing at the end of the block is
            // skipped.
            try
            {
                // Filled from the promotion lookup below, and later read with Convert.ToDecimal.
                // By the time the dialogs use it, it must hold a numeric string.
                string promoPrice = "";

                // The guard reads the goods box, not con. When called from goodsId_KeyDown, both
                // hold the same trimmed text.
                if (String.IsNullOrEmpty(goodsId.Text.Trim())) return;
                // Starts as the raw scan. On the long-scan path it becomes the serial code and
                // then the product id from the serial record.
                String productId = con;
                // An empty record stays in place for short scans. It is passed on only in the
                // long-scan branch.
                QrcodeInfo qrcodeInfo = new QrcodeInfo();

                //如果二维码长度大于23 为了收银员扫描顾客的第二张小票上的二维码，但是只能确认生鲜类食品称重
                if (productId.Length > 23)
                {
                    // Keeps the text after the first '?', for example "xxxx?SN001" gives "SN001".
                    // With no '?', IndexOf returns -1 and Substring(0) keeps the whole text.
                    productId = con.Substring(con.IndexOf("?") + 1).Trim();
                    // This is empty when '?' is the last character or only whitespace follows it.
                    if (String.IsNullOrEmpty(productId))
                    {
                        goodsId.Text = "";
                        alertInfo.Text = "无效的二维码流水编码!";
                        return;
                    }
                    // The input box now holds only the extracted serial code. The length test
                    // further down reads the scanned text, not this shortened value.
                    goodsId.Text = productId;

                    // A serial code may appear in the sale list only once, so a second scan of the
                    // same code is refused.
                    foreach (SaleItem item in saleItems)
                    {
                        // Items without a serial code (null or empty) never match, so ordinary
                        // items do not block a scan.
                        if (item.qrcodeCode != null && !"".Equals(item.qrcodeCode) && item.qrcodeCode.Equals(productId))
                        {
                            goodsId.Text = "";
                            alertInfo.Text = "该商品已在销售列表!";
                            return;
                        }
                    }

                    // A null result means there is no record for this serial code, which is
                    // refused below.
                    qrcodeInfo = Sale.BLL.DbBLL.queryQrcodeInfo(productId);

                    if (qrcodeInfo == null)
                    {
                        goodsId.Text = "";
                        alertInfo.Text = "该商品没有扫码收货同步！";
                        return;
                    }

                    // Status "2" is treated as already sold, and the scan is rejected.
                    if ("2".Equals(qrcodeInfo.status))
                    {
                        goodsId.Text = "";
                        alertInfo.Text = "该商品已经卖出！";
                        return;
                    }

                    // From here the product query searches by the product id the serial record
                    // points to, not by the serial code itself.
                    productId = qrcodeInfo.productId;
                }
                StringBuilder sb = new StringBuilder();
                // The join keeps only products enabled for sale in the store, with a non-zero sale
                // price and a type other than WIP. The unit description is added as UNIT_NAME.
                sb.Append(" SELECT PRODUCT.*,UOM.DESCRIPTION AS UNIT_NAME FROM PRODUCT,PRODUCT_STORE_IS_ENABLE,UOM ");
                sb.Append(" WHERE PRODUCT.PRODUCT_ID = PRODUCT_STORE_IS_ENABLE.PRODUCT_ID AND PRODUCT_STORE_IS_ENABLE.IS_SALE = 'Y' ");
                sb.Append(" AND PRODUCT.SALE_UNIT=UOM.UOM_ID ");
                sb.Append(" AND (PRODUCT.PRODUCT_ID = @PRODUCT_ID OR PRODUCT.PRODUCT_BARCODE=@BARCODE) AND SALE_PRICE != 0 AND PRODUCT_TYPE_ID!='WIP' ");
                // parmDictionary is a shared field. It is cleared before filling so that entries
                // left from earlier queries do not reach this query.
                parmDictionary.Clear();
                // The same value is bound to both parameters, so the text can match either a
                // product id or a barcode.
                parmDictionary.Add("PRODUCT_ID", productId);
                parmDictionary.Add("BARCODE", productId);

                // Only the first row is used below. If the value matches one product's id and
                // another's barcode, whichever row the database returns first wins.
                List<Product> products = db.getModelList<Product>(sb.ToString(), parmDictionary);
                if (products == null || !(products.Count > 0))
                {
                    goodsId.Text = "";
                    alertInfo.Text = "未查找到该商品!";
                    return;
                }

                // An empty partyId means no member is attached to the sale, so the cached price
                // path is used.
                if (String.IsNullOrEmpty(partyId))
                {
                    //每个商品获取一次促销价
                    if (!proPromoPriceMap.Keys.Contains(products[0].productId))
                    {
                        ProductPromoPrice p = getPromoPrice(products[0].productId, Convert.ToDecimal(products[0].salePrice));
                        promoPrice = p.productPromoPrice;
                        proPromoPriceMap.Add(products[0].productId, promoPrice);
                    }
                    else
                    {
                        promoPrice = proPromoPriceMap[products[0].productId];
                    }
                }
                else
                {
                    //会员折扣
                    ProductPromoPrice p = getPromoPrice(products[0].productId, Convert.ToDecimal(products[0].salePrice));
                    promoPrice = p.productPromoPrice;
                }

                // This takes the serial-code path when the scanned text is longer than 23
                // characters. Otherwise the weight or quantity dialog below opens.
                if (con.Length > 23)
                {
                    // The serial-code path opens no weight or quantity dialog here. It passes the
                    // products, the serial record and the promotion price to getQrcodeInfoView.
                    getQrcodeInfoView(products, qrcodeInfo, promoPrice);
                }
                else
                {
                    // Sale unit "WT_kg" selects the weighing dialog. Every other unit goes to the
                    // quantity dialog.
                    if (products[0].saleUnit.Equals("WT_kg"))
                    {
                        // The timer on the shared GetWeightWin instance is stopped before a fresh
                        // window is built. The new window's own timer is started a few lines
                        // later.
                        GetWeightWin.getInstance().timer1.Enabled = false;

                        GetWeightWin win = new GetWeightWin(products[0].productId, saleStatus);
                        //判断鱼是不是去皮鱼判断属于什么类型
                        isPeeling = win.isPeeling;
                        // The same timestamp is kept in lbDateNow and shown in the weight window.
                        lbDateNow = DateTime.Now.ToString();
                        win.labDate = lbDateNow;
                        win.timer1.Enabled = true;
                        win.productId = products[0].productId;
                        win.saleUnit = products[0].unitName;
                        win.productTypeId = products[0].productTypeId;
                        //多语
                        if (language == "2")
                        {
                            win.label2.Text = products[0].productName;
                            EnglishCustomerScreen.getInstance().proName.Text = products[0].otherName;
                            // The chained assignment sets both the customer screen's unit price
                            // and the window's original price. A missing sale price shows "0.00",
                            // and 12.5 shows "12.50".
                            win.originSalePrice = EnglishCustomerScreen.getInstance().unitPrice.Text = !products[0].salePrice.HasValue ? "0.00" : Convert.ToDecimal(products[0].salePrice).ToString("F2");
                        }
                        else
                        {
                            win.label2.Text = PosCommons.CustomerScreen.CustomerScreen.getInstance().proName.Text = products[0].productName;
                            win.originSalePrice = PosCommons.CustomerScreen.CustomerScreen.getInstance().unitPrice.Text = !products[0].salePrice.HasValue ? "0.00" : Convert.ToDecimal(products[0].salePrice).ToString("F2");
                        }

                        // The prices are compared as decimals, so "12.50" and "12.5" count as
                        // equal and the before-discount label stays blank.
                        if (Convert.ToDecimal(win.originSalePrice) == Convert.ToDecimal(promoPrice))
                        {
                            win.label20.Text = "";
                        }
                        else
                        {
                            win.label20.Text = "折前：" + win.originSalePrice;                          
                        }
                        // The rounding settings of the product are passed to the window along with
                        // the prices.
                        win.malingWay = products[0].malingWay;
                        win.malingDigits = products[0].malingDigits;

                        String discountAmountInt = "";
                        String discountAmountDigit = "";
                        // The price is formatted with two decimals, split at '.', and joined back
                        // together. For example, 9.999 becomes "10.00", giving "10" and "00", and
                        // then promoPrice is "10.00".
                        discountAmountInt = Convert.ToDecimal(promoPrice).ToString("F2").Split('.')[0];
                        discountAmountDigit = Convert.ToDecimal(promoPrice).ToString("F2").Split('.')[1];
                        //商品品的折后价格处理
                        //解决卖海鱼扫码二维码无法获取二个小数
                        promoPrice = Decimal.Parse(discountAmountInt + "." + discountAmountDigit.Substring(0, 2)).ToString();
                        win.label8.Text = promoPrice;
                        //售价
                        if (language == "2")
                        {
                            // The amount is reset to 0.00 until a weight is confirmed.
                            EnglishCustomerScreen.getInstance().amount.Text = "0.00";
                        }
                        else
                        {
                            PosCommons.CustomerScreen.CustomerScreen.getInstance().amount.Text = "0.00";
                        }
                        // The window is kept in getWeightWin so that getWeight_Click can read it
                        // when confirm is pressed.
                        getWeightWin = win;
                        // Each scan builds a new window, so the confirm handler is attached once
                        // per window.
                        win.confirmBtn.Click += new EventHandler(getWeight_Click);
                        //置顶
                        win.TopLevel = true;
                        win.TopMost = false;
                        // ShowDialog blocks until the window closes. Everything after this line
                        // runs only once the cashier has finished weighing.
                        win.ShowDialog();
                        //皮重
                        if (language == "2")
                        {
                            // After the dialog closes, the tare shown in the window's label6 is
                            // copied to the customer screen.
                            EnglishCustomerScreen.getInstance().tareCount.Text = win.label6.Text;
                        }
                        else
                        {
                            PosCommons.CustomerScreen.CustomerScreen.getInstance().tareCount.Text = win.label6.Text;
                        }
                    }
                    else
                    {
                        // panel5 is shown only while the quantity dialog is open and is hidden
                        // again after it closes.
                        panel5.Visible = true;
                        lb_date.Text = DateTime.Now.ToString("yyyy年MM月dd日 HH:mm:ss");
                        // The constructor receives the promotion price before the two-decimal step
                        // below. The rounded value is set into unitPrice afterwards.
                        SaleNumWin win = new SaleNumWin(products[0].productId, products[0].productName, products[0].unitName, promoPrice.ToString(), products[0].productTypeId);
                        // The quantity starts at 1.
                        win.NumText.Text = "1";
                        win.label1.Text = products[0].productName;
                        win.malingWay = products[0].malingWay;
                        win.malingDigits = products[0].malingDigits;
                        
                        if (language == "2")
                        {
                            EnglishCustomerScreen.getInstance().proName.Text = products[0].otherName;
                        }
                        else
                        {
                            PosCommons.CustomerScreen.CustomerScreen.getInstance().proName.Text = products[0].productName;
                        }
                        // Same two-decimal rounding as the weighing branch, for example 7.456
                        // becomes "7.46".
                        String discountAmountInt = "";
                        String discountAmountDigit = "";
                        discountAmountInt = Convert.ToDecimal(promoPrice).ToString("F2").Split('.')[0];
                        discountAmountDigit = Convert.ToDecimal(promoPrice).ToString("F2").Split('.')[1];
                        //商品品的折后价格处理
                        //解决卖海鱼扫码二维码无法获取二个小数
                        promoPrice = Decimal.Parse(discountAmountInt + "." + discountAmountDigit.Substring(0, 2)).ToString();
                        //折后价      
                        if (language == "2")
                        {
                            // The customer screen shows the rounded promotion price as the unit
                            // price, with the amount at 0.00 until confirmation.
                            EnglishCustomerScreen.getInstance().unitPrice.Text = promoPrice.ToString();
                            EnglishCustomerScreen.getInstance().amount.Text = "0.00";
                        }
                        else
                        {
                            PosCommons.CustomerScreen.CustomerScreen.getInstance().unitPrice.Text = promoPrice.ToString();
                            PosCommons.CustomerScreen.CustomerScreen.getInstance().amount.Text = "0.00";
                        }
                        win.unitPrice = promoPrice.ToString();
                        // The window is kept in getNumWin so that Ensure_Click can read it.
                        getNumWin = win;
                        win.Ensure.Click += new EventHandler(Ensure_Click);
                        //置顶
                        win.TopLevel = true;
                        win.TopMost = false;
                        // This is a modal wait, so the tare reset and hiding panel5 below happen
                        // only after the window closes.
                        win.ShowDialog();
                        //皮重
                        if (language == "2")
                        {
                            // Count items have no tare, so the screen shows 0.000.
                            EnglishCustomerScreen.getInstance().tareCount.Text = "0.000";
                        }
                        else
                        {
                            PosCommons.CustomerScreen.CustomerScreen.getInstance().tareCount.Text = "0.000";
                        }
                        panel5.Visible = false;
                    }
                }
                // The input box and the shared parameter dictionary are cleared only on success.
                // Early returns above clear the box themselves. The box takes the keyboard again
                // for the next scan once the window has closed.
                goodsId.Text = "";
                goodsId.Focus();
                parmDictionary.Clear();
            }
            catch (Exception e)
            {
                // Only a log entry is written. Unlike goodsId_KeyDown, no message is shown to the
                // cashier.
                logger.Error("SalePanel productQuery exception:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
            }
        }

        private void goodsId_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key clears the previous alert, so a message from the last scan goes away as soon
            // as typing starts.
            alertInfo.Text = "";
            try
            {
                // Only Enter with non-blank text starts a lookup, and the trimmed text is passed
                // as the scan.
                if (e.KeyCode == Keys.Enter)
                {
                    if (!String.IsNullOrEmpty(goodsId.Text.Trim()))
                    {
                        // Errors raised inside productQuery's try block are logged there and do
                        // not reach this catch.
                        productQuery(goodsId.Text.Trim());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel goodsId_KeyDown exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                // The tips dialog is shown first. Its second count is set to 3 and its timer
                // started afterwards.
                TipsDialog.show("提示信息", "失败原因：" + "快速输入商品编码回车加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        private void soundButton4_Click(object sender, EventArgs e)
        {
            // The discount window opens only when couponDi contains "Y". Otherwise the click does
            // nothing.
            if (couponDi.Contains("Y"))//如果有b卷优惠则禁用掉整单折扣再去打开整单折扣的页面
            {
                // A new window is created on each click and kept in discountWinNum so that
                // DiscountWinNum_Click can read its keyboard.
                discountWinNum = new DiscountWinNum();
                discountWinNum.digitalKeyboard1.Ensure.Click += new EventHandler(DiscountWinNum_Click);
                //置顶
                discountWinNum.TopLevel = true;
                discountWinNum.TopMost = false;
                discountWinNum.ShowDialog();
            }
        }

        private void DiscountWinNum_Click(object sender, EventArgs e)
        {
            try
            {
                // These two fields change before the input is checked, so they are reset even when
                // the entry is then refused.
                tasteBtnList.Clear();
                isChooseTaste = true;
                // With empty input the cashier is prompted and the window stays open.
                if (discountWinNum.digitalKeyboard1.NumberDisplay.Text == "")
                {
                    NewMessageDialog.showDialog("提示", "请输入折扣比例!");
                }
                else
                {
                    // At most four characters are accepted. "0.85" and ".855" pass, while "0.855"
                    // is refused.
                    if (discountWinNum.digitalKeyboard1.NumberDisplay.Text.Length > 4)
                    {
                        NewMessageDialog.showDialog("提示", NewMessageDialog.MessageDialogStyle.OK, "最大整单折扣不能超过4位！");
                        return;
                    }
                    // The ratio must be strictly between 0 and 1, so "0" and "1" are both refused.
                    if (Convert.ToDecimal(discountWinNum.digitalKeyboard1.NumberDisplay.Text) <= 0 || Convert.ToDecimal(discountWinNum.digitalKeyboard1.NumberDisplay.Text) >= 1)
                    {
                        NewMessageDialog.showDialog("提示", NewMessageDialog.MessageDialogStyle.OK, "请输入大于“0”，小于“1”的折扣！");
                        return;
                    }
                    // The fixed id and name mark the custom whole-order discount. dwnpayAmount
                    // keeps the entered ratio, for example 0.85.
                    dwnorderPromoId = "CX202199990000000001";
                    dwnorderPromoName = "自定义整单折扣";
                    dwnpayAmount = Convert.ToDecimal(discountWinNum.digitalKeyboard1.NumberDisplay.Text);
                    // The window is closed and disposed only after valid input.
                    discountWinNum.Close();
                    discountWinNum.Dispose();
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel DiscountWinNum_Click click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：" + "自定义整单折扣异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// 盘点
        /// </summary>
        private void soundButton10_Click(object sender, EventArgs e)
        {
            object objOut;
            const string title = "产品出库";
            // Calls ScanCodeWinShowStock in Stocktaking.Run inside Stocktaking.dll by name. The
            // title is the first argument and null the second. objOut is not read afterwards.
            DllInvoke.Invoke("Stocktaking.dll", "Stocktaking.Run", "ScanCodeWinShowStock", new object[] { title, null }, out objOut);
        }

        private void SalePanel_Shown(object sender, EventArgs e)
        {

            // delTime changes only when getPosDelayTime returns an integer string. When it returns
            // "" after a missing store row or a failed query, the earlier delTime is kept.
            int parsedDelay;
            if (int.TryParse(getPosDelayTime(), out parsedDelay))
            {
                delTime = parsedDelay;
            }
        }

        private void SalePanel_Load(object sender, EventArgs e)
        {
            try
            {
                // Language and currency are loaded first, because the currency value is tested
                // right after.
                getPosLanguage();
                getPoscCrrency();
                // Fast payment is enabled only when the currency is CNY.
                if (currency == "CNY")
                {
                    FastPayment.Enabled = true;
                }
                else
                {
                    FastPayment.Enabled = false;
                }
                // memberStorage is only ever enabled here, never disabled.
                if (isPrintParameter.qtEquipment.Contains("Y"))
                {
                    memberStorage.Enabled = true;
                }
                // The sale status is loaded before the test. Any value other than "2" is
                // normalised to store sale "1", with the same colours and buttons as getSaleColor.
                getSaleSatusWin();
                if (saleStatus != "2")
                {
                    storeSale.Appearance.ForeColor = Color.Red;
                    wakeSale.Appearance.ForeColor = Color.White;
                    saleStatus = "1";
                    soundButton13.Enabled = true;
                    soundButton11.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel SalePanel_Load click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        /// <summary>
        /// Puts the panel into store-sale mode: store button red, takeaway white, status "1", and
        /// both mode-dependent buttons enabled. It does not clear the sale list.
        /// </summary>
        public void getSaleColor()
        {
            storeSale.Appearance.ForeColor = Color.Red;
            wakeSale.Appearance.ForeColor = Color.White;
            saleStatus = "1";
            soundButton13.Enabled = true;
            soundButton11.Enabled = true;
        }

        /// <summary>
        /// Opens the payment window modally with the member pay-code box visible, enabled and
        /// focused.
        /// </summary>
        private void kbBtn_Click(object sender, EventArgs e)
        {
            sale.Payment pay = new sale.Payment();
            pay.textBox_MemberPayCode.Visible = true;
            pay.textBox_MemberPayCode.Enabled = true;
            pay.textBox_MemberPayCode.Focus();
            pay.ShowDialog();
        }

        /// <summary>
        /// Same steps as kbBtn_Click: the payment window opens with the member pay-code box ready
        /// for input.
        /// </summary>
        private void miyaBtn_Click(object sender, EventArgs e)
        {
            sale.Payment pay = new sale.Payment();
            pay.textBox_MemberPayCode.Visible = true;
            pay.textBox_MemberPayCode.Enabled = true;
            pay.textBox_MemberPayCode.Focus();
            pay.ShowDialog();
        }
        /// <summary>
        /// 获取日结时长限制
        /// </summary>
        /// <returns></returns>
        public string getPosDelayTime()
        {
            // Returns "" when no store row is found or an exception occurs. It returns "0" when
            // the hours are empty or not positive, and otherwise the stored text, for example "-2"
            // gives "0" and "3" gives "3".
            string delayTime = "";
            try
            {
                DataBase db = new DataBase();
                StringBuilder sb = new StringBuilder();
                sb.Append(" SELECT * FROM PRODUCT_STORE where PRODUCT_STORE_ID=@PRODUCT_STORE_ID ");
                // The store id comes from the login model and is bound as a string parameter.
                SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@PRODUCT_STORE_ID", Convert.ToString(UserLoginModel.PRODUCT_STORE_ID)) };
                List<ProductStore> huoQuRJLR = db.GetDataSql<ProductStore>(sb.ToString(), parms);
                if (huoQuRJLR != null && huoQuRJLR.Count > 0)
                {
                    if (!string.IsNullOrEmpty(huoQuRJLR[0].JZ_LATE_HOURS))
                    {
                        // Text that is not a whole number makes Convert.ToInt32 throw. The catch
                        // then logs it and "" is returned.
                        if (Convert.ToInt32(huoQuRJLR[0].JZ_LATE_HOURS) > 0)
                        {
                            delayTime = huoQuRJLR[0].JZ_LATE_HOURS;
                        }
                        else
                        {
                            delayTime = "0";
                        }
                    }
                    else
                    {
                        delayTime = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel getPosDelayTime exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
            return delayTime;
        }

        private void promotionBtn_Click(object sender, EventArgs e)
        {
            // The promotion view gets a reference to this panel and is loaded through FormBase.
            // This panel is hidden, not closed.
            PromotionInfo p = new PromotionInfo(this);
            FormBase.LoadFormToPanel(p);
            this.Hide();
        }

        private void storeSale_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens when the panel is already in store sale. A switch needs the
                // cashier's OK.
                if (saleStatus != "1")
                {
                    if (NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.OKCancel, "是否切换至门店销售") == DialogResult.OK)
                    {
                        storeSale.Appearance.ForeColor = Color.Red;
                        wakeSale.Appearance.ForeColor = Color.White;
                        saleStatus = "1";
                        soundButton13.Enabled = true;
                        soundButton11.Enabled = true;

                        // Switching discards the current sale list and refreshes the grid and
                        // customer screen. Member fields are left as they are.
                        saleItems.Clear();
                        gridView1.RefreshData();
                        refreshCusSrc(saleItems);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel storeSale_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        private void wakeSale_Click(object sender, EventArgs e)
        {
            try
            {
                // A switch to takeaway needs confirmation. It stops the SKU and NFC member
                // features and sets status "2".
                if (saleStatus != "2")
                {
                    if (NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.OKCancel, "是否切换至“【外卖销售】”\r\n注意：该模式下促销活动，\r\n会员功能均不可使用\r\n且仅支持外卖类支付！") == DialogResult.OK)
                    {
                        ABCPStop.stopSKU();
                        ABCPStop.stopNFCMember();
                        wakeSale.Appearance.ForeColor = Color.Red;
                        storeSale.Appearance.ForeColor = Color.White;
                        saleStatus = "2";
                        soundButton13.Enabled = false;
                        // The sale list and all member fields are cleared. With partyId empty,
                        // later scans take the cached non-member promotion price.
                        saleItems.Clear();
                        gridView1.RefreshData();
                        partyId = "";
                        ftoken = "";
                        barCode = "";
                        NFCBarCode = "";
                        assetId = "";
                        lblmemberLeftMoney = "";
                        isHy = "";
                        perOrderDic = null;
                        label6.Visible = false;
                        soundButton11.Enabled = false;
                        refreshCusSrc(saleItems);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel wakeSale_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        private void soundButton3_Click(object sender, EventArgs e)
        {
            try
            {
                // The button stays disabled while the welcome sound plays.
                // axWindowsMediaPlayer1_PlayStateChange enables it again.
                soundButton3.Enabled = false;
                WMPLib.WindowsMediaPlayer player = new WMPLib.WindowsMediaPlayer();
                player.settings.volume = 100;
                player.settings.playCount = 1;
                string brand = "";//获取门店的标识
                //根据 storeId 获取BRAND_NAME   
                ReturnBaseModel storeModel = PosCommons.Database.BLL.DbBLL.getStoreBrand(storeId, ref brand);
                if (!string.IsNullOrEmpty(brand))
                {
                    // A brand-specific file is played only if it exists. Otherwise, or when no
                    // brand is found, the default welcomeReding.mp3 plays.
                    if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\mp3\\" + brand + "_welcomeReding.mp3"))
                    {
                        axWindowsMediaPlayer1.URL = AppDomain.CurrentDomain.BaseDirectory + "\\mp3\\" + brand + "_welcomeReding.mp3";
                        axWindowsMediaPlayer1.Ctlcontrols.play();
                    }
                    else
                    {
                        axWindowsMediaPlayer1.URL = AppDomain.CurrentDomain.BaseDirectory + "\\mp3\\welcomeReding.mp3";
                        axWindowsMediaPlayer1.Ctlcontrols.play();
                    }
                }
                else
                {
                    axWindowsMediaPlayer1.URL = AppDomain.CurrentDomain.BaseDirectory + "\\mp3\\welcomeReding.mp3";
                    axWindowsMediaPlayer1.Ctlcontrols.play();
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel soundButton3_Click：" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        private void axWindowsMediaPlayer1_PlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
        {
            // Play state 8 is the Windows Media Player media-ended state, so the button comes back
            // once playback finishes.
            if (e.newState == 8)
            {
                soundButton3.Enabled = true;
            }
        }

        private void gridView1_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            try
            {
                String promoPlan = gridView1.GetRowCellValue(e.RowHandle, "promoPlan").ToString();
                // Only clicks in the promoPlan column open the promotion chooser.
                String fieldName = gridView1.FocusedColumn.FieldName;
                if (fieldName == "promoPlan")
                {
                    // The combo box items are the candidate promotions. Each is cast to
                    // PromoItemEntity and copied into a ProductPromo for the chooser.
                    if (repositoryItemComboBox1.Items.Count > 0)
                    {
                        List<ProductPromo> list = new List<ProductPromo>();
                        for (int i = 0; i < repositoryItemComboBox1.Items.Count; i++)
                        {
                            ProductPromo temp = new ProductPromo();
                            PromoItemEntity ed = (PromoItemEntity)repositoryItemComboBox1.Items[i];
                            temp.productPromoId = ed.Value.ToString();
                            temp.promoName = ed.Text.ToString();
                            temp.fromDate = ed.fromdate.ToString();
                            temp.thruDate = ed.thrudate.ToString();
                            list.Add(temp);
                        }
                        SalesPromotion sp = new SalesPromotion(list);
                        sp.ShowDialog();
                        // Only an OK result applies the chosen promotion. Cancelling leaves the
                        // row unchanged.
                        if (sp.DialogResult == DialogResult.OK)
                        {
                            try
                            {

                                string promoName = sp.promoinfo.promoName;
                                string productPromoId = sp.promoinfo.productPromoId;
                                // The chosen id is also kept in promoTemp.
                                promoTemp = productPromoId;
                                GridView gv = gridControl1.MainView as GridView;
                                // The focused grid row is mapped to its index in the data source,
                                // so saleItems is addressed correctly even when the view is
                                // sorted.
                                int dataIndex = gv.GetDataSourceRowIndex(gv.FocusedRowHandle);

                                saleItems[dataIndex].promoPlan = promoName;
                                saleItems[dataIndex].promoPlanId = productPromoId;

                                //获取促销的售价、活动方式等信息
                                getPromoUnit(saleItems[dataIndex]);
                                //重新选择的活动为买赠，则弹出赠品窗口
                                if (saleItems[dataIndex].saleType == "MZ")
                                    showGiftInfo("MZ", saleItems[dataIndex].productId);//买赠的赠品
                                else
                                {
                                    //删掉赠品
                                    int giftIndex = saleItems.FindIndex(a => a.mainProductId == saleItems[dataIndex].productId);
                                    if (giftIndex == dataIndex + 1)
                                    {
                                        saleItems.RemoveAt(giftIndex);
                                        updateRowIndex(saleItems);
                                    }
                                }
                                // The customer screen shows the updated row. The English screen
                                // uses otherName and the default screen productName.
                                if (language == "2")
                                {
                                    EnglishCustomerScreen.getInstance().unitPrice.Text = saleItems[dataIndex].unitPrice.ToString("F2");
                                    EnglishCustomerScreen.getInstance().amount.Text = "0.00";
                                    EnglishCustomerScreen.getInstance().tareCount.Text = saleItems[dataIndex].proTare.ToString("F3");
                                    EnglishCustomerScreen.getInstance().proWeight.Text = saleItems[dataIndex].saleNum.ToString("F3");
                                    EnglishCustomerScreen.getInstance().proName.Text = saleItems[dataIndex].otherName.ToString();
                                    EnglishCustomerScreen.getInstance().label10.Text = saleItems[dataIndex].saleAmount.ToString("F2");
                                }
                                else
                                {
                                    PosCommons.CustomerScreen.CustomerScreen.getInstance().unitPrice.Text = saleItems[dataIndex].unitPrice.ToString("F2");
                                    PosCommons.CustomerScreen.CustomerScreen.getInstance().amount.Text = "0.00";
                                    PosCommons.CustomerScreen.CustomerScreen.getInstance().tareCount.Text = saleItems[dataIndex].proTare.ToString("F3");
                                    PosCommons.CustomerScreen.CustomerScreen.getInstance().proWeight.Text = saleItems[dataIndex].saleNum.ToString("F3");
                                    PosCommons.CustomerScreen.CustomerScreen.getInstance().proName.Text = saleItems[dataIndex].productName.ToString();
                                    PosCommons.CustomerScreen.CustomerScreen.getInstance().label10.Text = saleItems[dataIndex].saleAmount.ToString("F2");
                                    logger.Error("销售页面gridView1_RowCellClick选择获取产品信息：" + saleItems[dataIndex].productId + saleItems[dataIndex].productName + "重量：" + saleItems[dataIndex].saleNum.ToString("F3"));
                                }
                                // 刷新买合
                                if (!string.IsNullOrEmpty(saleItems[dataIndex].promoPlanId) && saleItems[dataIndex].promoPlanId != "noPromo")
                                {
                                    List<SaleItem> tempList = new List<SaleItem>();
                                    saleItems.ForEach(i => tempList.Add(i));
                                    tempList.Remove(saleItems[dataIndex]);
                                    getCpPromo(partyId, tempList, saleItems[dataIndex]);//刷新买合
                                    getCpPromo(partyId, tempList, saleItems[dataIndex]);//刷新买合
                                    //刷新之后的数量重新显示
                                    if (language == "2")
                                    {
                                        EnglishCustomerScreen.getInstance().unitPrice.Text = saleItems[dataIndex].unitPrice.ToString("F2");
                                        EnglishCustomerScreen.getInstance().amount.Text = "0.00";
                                        EnglishCustomerScreen.getInstance().tareCount.Text = saleItems[dataIndex].proTare.ToString("F3");
                                        EnglishCustomerScreen.getInstance().proWeight.Text = saleItems[dataIndex].saleNum.ToString("F3");
                                        EnglishCustomerScreen.getInstance().proName.Text = saleItems[dataIndex].otherName.ToString();
                                        EnglishCustomerScreen.getInstance().label10.Text = saleItems[dataIndex].saleAmount.ToString("F2");
                                    }
                                    else
                                    {
                                        PosCommons.CustomerScreen.CustomerScreen.getInstance().unitPrice.Text = saleItems[dataIndex].unitPrice.ToString("F2");
                                        PosCommons.CustomerScreen.CustomerScreen.getInstance().amount.Text = "0.00";
                                        PosCommons.CustomerScreen.CustomerScreen.getInstance().tareCount.Text = saleItems[dataIndex].proTare.ToString("F3");
                                        PosCommons.CustomerScreen.CustomerScreen.getInstance().proWeight.Text = saleItems[dataIndex].saleNum.ToString("F3");
                                        PosCommons.CustomerScreen.CustomerScreen.getInstance().proName.Text = saleItems[dataIndex].productName.ToString();
                                        PosCommons.CustomerScreen.CustomerScreen.getInstance().label10.Text = saleItems[dataIndex].saleAmount.ToString("F2");
                                        logger.Error("销售页面gridView1_RowCellClick促销 选择获取产品信息：" + saleItems[dataIndex].productId + saleItems[dataIndex].productName + "重量：" + saleItems[dataIndex].saleNum.ToString("F3"));
                                    }
                                }
                                // The grid is refreshed before the summary texts are read, so the
                                // totals reflect the new prices. Total discount is the sum of the
                                // gridColumn11 and gridColumn7 summaries, for example 3.00 + 1.50
                                // shows "总优惠：4.50".
                                gridView1.RefreshData();
                                totalCount.Text = gridColumn4.SummaryText;
                                shouldPay.Text = gridColumn6.SummaryText;
                                discountPay.Text = "总优惠：" + Convert.ToDecimal((Convert.ToDecimal(gridColumn11.SummaryText) + Convert.ToDecimal(gridColumn7.SummaryText))).ToString();
                                realPay.Text = gridColumn8.SummaryText;
                                // 滚动到最低层
                                gridView1.MoveLast();
                                refreshCusSrc(saleItems);
                            }
                            catch (Exception ex)
                            {
                                // Errors while applying the choice are shown to the cashier in a
                                // message box. Errors in the outer block are only logged.
                                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "提示");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel gridView1_RowCellClick：" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }

        }
    }
}
