/*
 * Part of the sale screen that turns product buttons into sale lines. getSort fills the buttons
 * with one category's products in a chosen order. pb_Click looks up a product's current and
 * promotional price, then opens a weighing dialog for "WT_kg" units or a quantity dialog for other
 * units. Ensure_Click builds a SaleItem from the quantity dialog, collects taste features if the
 * product has any, and appends the item to saleItems. When the order is empty, it also starts a
 * camera capture request on a pool thread. The getInstance accessors rebuild the panel once it is
 * disposed, which the two return handlers cause.
 */
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraLayout.Utils;
using HslCommunication.Profinet.Omron;
using Newtonsoft.Json.Linq;
using NLog;
using PosCommons.CommonMethod;
using PosCommons.CustomerScreen;
using PosCommons.Database;
using PosCommons.Database.BLL;
using PosCommons.Database.DAO;
using PosCommons.Database.DAO.SALEDAO;
using PosCommons.Database.Temp;
using PosCommons.Hardware.AIHua;
using PosCommons.HardWare;
using PosCommons.Log;
using PosCommons.Memory;
using PosCommons.Model;
using PosCommons.Model.CustomerScaleModel;
using PosCommons.Model.HangstockModel;
using PosCommons.Model.HolidaysModel;
using PosCommons.Model.InventoryModel;
using PosCommons.Model.MultipleLanguagesModel;
using PosCommons.Model.ParkModel;
using PosCommons.Model.PaymentModel;
using PosCommons.Model.ProductModel;
using PosCommons.Model.ReceiptModel;
using PosCommons.Model.ResponseModel;
using PosCommons.Model.Temp;
using PosCommons.Model.TransferModel;
using PosCommons.Model.UserModel;
using PosCommons.Model.ValidateVipModel;
using PosCommons.Moudule;
using PosCommons.OperateExcel;
using PosCommons.OperateIniFile;
using PosCommons.PrintClass;
using PosCommons.ScalesThread;
using PosCommons.SerialPortLib;
using PosCommons.Timer;
using PosCommons.UI;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using dashboard;
using PosCommons.Model.ABCPModel;
using PosCommons.UUID;
using PosCommons.TlinkedList;
using PosCommons.TQRCodeEncode;
using PosCommons.Payment;
using System.Security.Cryptography;
using message;
using member;
using PosCommons.FrmVip;
using Sale;
using system.setting.PromoPayment;
using System.Web;
using DevExpress.XtraGrid.Views.Base;
using PosCommons.TKeyboard;

namespace Sale
{
    public partial class SalePanel : BaseForm
    {
        /// <summary>
        /// 获取商品排序
        /// </summary>
        /// <param name="sort"></param>
        public void getSort(string sort)
        {
            // Reloads the product buttons for proCategoryNameStr, sorted according to sort. An
            // empty category name is replaced by a fixed default, which is then kept in the field
            // for later calls.
            try
            {
                currentGoodsPage = 1;
                // parmDictionary is a shared field, so it is cleared before use and again after
                // the query to keep parameters from one query out of the next.
                parmDictionary.Clear();
                if (proCategoryNameStr == "")
                {
                    proCategoryNameStr = "散装食品";
                }
                parmDictionary.Add("proCategoryName", proCategoryNameStr);
                parmDictionary.Add("sort", sort);
                // The sequence table is joined only when @sort equals 1. For any other value,
                // B.SEQUENCE_NUM is null and SEQUENCE_NUM falls back to PRODUCT_ID. For example,
                // sort "1" orders products by the stored store sequence, while sort "0" orders
                // them by product id. Only products that are on sale, have a non-zero price and
                // belong to the named category in parameter group 1002 are returned.
                string sql = @"SELECT 
                                            A.*,
                                            P.PRODUCT_BARCODE,
                                            P.PRODUCT_TYPE_ID,
                                            P.SALE_UNIT,
                                            P.SALE_PRICE,
                                            P.IS_OVER_SALE,
                                            P.REQUIRE_INVENTORY,
                                            P.CREATED_STAMP,
                                            P.UPDATED_STAMP,
                                            P.STATUS_ID,
                                            P.MNEMONIC_CODE,
                                            P.MALING_WAY,
                                            P.MALING_DIGITS,
                                            P.SML_PRODUCT_TYPE_ID AS PRODUCT_CATEGORY_ID,
                                            Z.FX_NAME,
                                            (CASE WHEN B.SEQUENCE_NUM IS NULL THEN A.PRODUCT_ID ELSE B.SEQUENCE_NUM END) AS SEQUENCE_NUM 
                                            FROM PRODUCT_STORE_IS_ENABLE A
                                            LEFT JOIN PRODUCT P ON P.PRODUCT_ID=A.PRODUCT_ID
                                            LEFT JOIN ZDEV_PARAM_CONTENT Z ON Z.FX_CODE =P.SML_PRODUCT_TYPE_ID
                                            LEFT JOIN PRODUCT_STORE_SEQUENCE B ON B.PRODUCT_ID=A.PRODUCT_ID AND 1=@sort

                                            WHERE 1=1
                                            AND Z.FL_CODE='1002'
                                            AND A.IS_SALE = 'Y' 
                                            AND P.SALE_PRICE != 0   AND Z.FX_NAME=  @proCategoryName 
                                            ORDER BY 
                                            SEQUENCE_NUM,
                                            P.PRODUCT_ID ;";
                proList = db.getModelList<Product>(sql, parmDictionary);
                parmDictionary.Clear();

                // Button i shows product i. Buttons past the end of proList get blank text but
                // keep the product fields they had before. pb_Click opens a dialog only for
                // buttons whose Text is non-empty.
                for (int i = 0; i < buttons.Count; i++)
                {
                    if (i < proList.Count)
                    {
                        // The button caption is the product name, a line break, then the product
                        // id.
                        buttons[i].Text = proList[i].productName + "\r\n" + proList[i].productId;
                        buttons[i].proId = proList[i].productId;
                        buttons[i].proName = proList[i].productName;
                        buttons[i].unitName = proList[i].saleUnit;
                        buttons[i].productTypeId = proList[i].productTypeId;
                        buttons[i].unitPrice = proList[i].salePrice.ToString();
                        buttons[i].malingWay = proList[i].malingWay;
                        buttons[i].malingDigits = proList[i].malingDigits;
                        buttons[i].otherName = proList[i].otherName;
                        buttons[i].abbreviation = proList[i].abbreviation;
                    }
                    else
                        buttons[i].Text = "";
                }
                currentGoodsPage = 1;
                // Persists the chosen sort through IniWrite, then reads sortNum back from the
                // "sequence"/"Sort" key of pos.ini in the working directory, using "" when the key
                // is absent.
                IniWrite("sequence", "Sort", sort, "D:\\BridaVik\\pos.ini");
                sortNum = OperateIniFile.ReadIniData("sequence", "Sort", "", ".\\pos.ini");
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported in a tip dialog whose countdown is set to 3
                // and whose timer is started.
                logger.Error("SalePanel getSort exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：商品排序数据加载异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }


        /// <summary>
        /// Wraps the Win32 WritePrivateProfileString call, which writes value under key in
        /// [section] of the INI file at path. Its return value is ignored, so a failed write goes
        /// unnoticed here.
        /// </summary>
        public void IniWrite(string section, string key, string value, string path)
        {
            WritePrivateProfileString(section, key, value, path);
        }

        /// <summary>
        /// 点击商品按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pb_Click(object sender, EventArgs e)
        {
            try
            {
                // A sender that is not a ProductBtn leaves btn null; the dereference below then
                // throws and the catch block handles it.
                ProductBtn btn = sender as ProductBtn;
                // An empty proId marks a button with no product, so the click does nothing.
                if (btn.proId == "")
                {
                    return;
                }

                // Takes the newest price change (by CREATED_STAMP, descending) that became
                // effective after the product's last update and no later than now. Because of the
                // left join, the first row still exists when there is no such change, but its
                // PRICE is empty.
                StringBuilder sb = new StringBuilder();
                sb.Append("select P.SALE_PRICE,PSPC.PRICE from PRODUCT P left join PRODUCT_SALE_PRICE_CHANGE PSPC ");
                sb.Append("on P.PRODUCT_ID = PSPC.PRODUCT_ID AND PSPC.FROM_DATE > P.UPDATED_STAMP and PSPC.FROM_DATE <= GETDATE() ");
                sb.Append("WHERE P.PRODUCT_ID = @productId ORDER BY PSPC.CREATED_STAMP DESC");
                Dictionary<string, object> priceParams = new Dictionary<string, object>();
                priceParams.Add("productId", btn.proId);
                List<Dictionary<string, string>> priceDir = db.getModelList<Dictionary<string, string>>(sb.ToString(), priceParams);
                Dictionary<string, string> dir = priceDir[0];
                // The changed price wins when present; otherwise the product's own sale price is
                // used. Either way, the result overwrites btn.unitPrice.
                if (!String.IsNullOrEmpty(dir["PRICE"]))
                {
                    btn.unitPrice = dir["PRICE"];
                }
                else
                {
                    btn.unitPrice = dir["SALEPRICE"];
                }

                string proPrice = "";
                // proId is already known to be non-empty here, so exactly one branch runs and
                // proPrice always gets a value. Without a partyId, the cached promo price in
                // proPromoPriceMap is preferred. With a partyId, getPromoPrice is always called
                // and the cache is bypassed.
                if (!string.IsNullOrEmpty(btn.proId) && string.IsNullOrEmpty(partyId))
                {
                    if (!proPromoPriceMap.Keys.Contains(btn.proId))
                    {
                        ProductPromoPrice promoPriceModel = getPromoPrice(btn.proId, Convert.ToDecimal(btn.unitPrice));
                        proPrice = promoPriceModel.productPromoPrice;
                    }
                    else
                    {
                        proPrice = proPromoPriceMap[btn.proId];
                    }
                }
                else if (!string.IsNullOrEmpty(btn.proId) && !string.IsNullOrEmpty(partyId))//活体商品价格
                {
                    ProductPromoPrice promoPriceModel = getPromoPrice(btn.proId, Convert.ToDecimal(btn.unitPrice));
                    proPrice = promoPriceModel.productPromoPrice;
                }

                // A product without a unit cannot be priced by weight or by count, so the click
                // stops with a warning.
                if (btn.unitName == null || btn.unitName == "")
                {
                    NewMessageDialog.showDialog("提示", NewMessageDialog.MessageDialogStyle.yellowstyle, "请设置商品计量单位！");
                    return;
                }
                // Only the "WT_kg" unit goes to the weighing dialog; every other unit goes to the
                // quantity dialog below.
                if (btn.Text != null && btn.Text != "" && btn.unitName.Equals("WT_kg"))
                {
                    panel5.Visible = true;
                    lb_date.Text = System.DateTime.Now.ToString("yyyy年MM月dd日 HH:mm:ss");
                    lbDateNow = System.DateTime.Now.ToString();


                    //因为有按鈕快速選擇商品，所以只需要保留對重要秤重界面的定時時間計算同時，秤重模塊的timer一起調用callcentertoCsharp方法會導致重量獲取在亂跳
                    GetWeightWin.getInstance().timer1.Enabled = false;
                    // A new weighing dialog is created per click. isPeeling is copied from it
                    // before the dialog is shown.
                    GetWeightWin getWeight = new GetWeightWin(btn.proId, saleStatus);
                    isPeeling = getWeight.isPeeling;
                    getWeight.timer1.Enabled = true;
                    getWeight.productId = btn.proId;
                    getWeight.labDate = lbDateNow;
                    getWeight.saleUnit = btn.unitName;
                    getWeight.productTypeId = btn.productTypeId;
                    if (language == "2")
                    {
                        getWeight.label2.Text = btn.proName;
                        EnglishCustomerScreen.getInstance().proName.Text = btn.otherName;
                    }
                    else
                    {
                        getWeight.label2.Text = CustomerScreen.getInstance().proName.Text = btn.proName;
                    }

                    // When the list price equals the promo price there is no discount, so the
                    // "before discount" label is blanked. Otherwise it shows the list price with
                    // two decimals.
                    if (Convert.ToDecimal(btn.unitPrice) == Convert.ToDecimal(proPrice))
                    {
                        getWeight.label20.Text = "";
                    }
                    else
                    {
                        getWeight.label20.Text = "折前：" + Convert.ToDecimal(btn.unitPrice).ToString("F2");
                    }
                    getWeight.originSalePrice = btn.unitPrice;

                    string salePrice = "";
                    string decimalDigit = "";
                    // Normalises proPrice to two decimal places. For example, 12.3 formats as
                    // "12.30", splits into "12" and "30", and parses back to 12.30. The split
                    // needs the current culture to print '.' as the decimal separator.
                    salePrice = Convert.ToDecimal(proPrice).ToString("F2").Split('.')[0];
                    decimalDigit = Convert.ToDecimal(proPrice).ToString("F2").Split('.')[1];
                    proPrice = Decimal.Parse(salePrice + "." + decimalDigit.Substring(0, 2)).ToString();
                    getWeight.label8.Text = proPrice.ToString();

                    string unitCost111 = "";
                    string decimalDigit111 = "";
                    unitCost111 = Convert.ToDecimal(btn.unitPrice).ToString("F2").Split('.')[0];
                    decimalDigit111 = Convert.ToDecimal(btn.unitPrice).ToString("F2").Split('.')[1];
                    // The normalised string is written back to btn.unitPrice, so later clicks on
                    // this button start from the two-decimal value until getSort refills it.
                    btn.unitPrice = Decimal.Parse(unitCost111 + "." + decimalDigit111.Substring(0, 2)).ToString();

                    if (language == "2")
                    {
                        EnglishCustomerScreen.getInstance().unitPrice.Text = btn.unitPrice;
                        EnglishCustomerScreen.getInstance().amount.Text = "0.00";
                    }
                    else
                    {
                        CustomerScreen.getInstance().unitPrice.Text = btn.unitPrice;
                        CustomerScreen.getInstance().amount.Text = "0.00";
                    }

                    getWeight.malingWay = btn.malingWay;
                    getWeight.malingDigits = btn.malingDigits;
                    getWeight.otherName = btn.otherName;
                    getWeight.abbreviation = btn.abbreviation;
                    getWeight.saleStatus = saleStatus;

                    // getWeightWin keeps the open dialog so getWeight_Click can read its values.
                    // The handler is attached to each new dialog instance.
                    getWeightWin = getWeight;
                    getWeight.confirmBtn.Click += new System.EventHandler(this.getWeight_Click);
                    getWeight.TopLevel = true;
                    getWeight.TopMost = false;
                    // ShowDialog blocks until the weighing dialog closes. panel5 stays visible as
                    // an overlay for that whole time and is hidden afterwards.
                    getWeight.ShowDialog();
                    panel5.Visible = false;
                }
                else if (btn.Text != null && btn.Text != "") //按照数量计算
                {
                    // productUnit is the display name of the unit, used after "元/" in the price
                    // labels.
                    string productUnit = getProductUnitName(btn.unitName);
                    panel5.Visible = true;
                    lb_date.Text = System.DateTime.Now.ToString("yyyy年MM月dd日 HH:mm:ss");
                    // The quantity dialog receives btn.unitPrice as it stands before the
                    // two-decimal normalisation below. Its quantity defaults to "1".
                    SaleNumWin getNum = new SaleNumWin(btn.proId, btn.proName, btn.unitName, btn.unitPrice, btn.productTypeId);
                    getNum.NumText.Text = "1";
                    getNum.label1.Text = btn.proName;
                    getNum.malingWay = btn.malingWay;
                    getNum.malingDigits = btn.malingDigits;
                    getNum.otherName = btn.otherName;
                    getNum.abbreviation = btn.abbreviation;
                    getNum.timer1.Enabled = true;
                    if (language == "2")
                    {
                        EnglishCustomerScreen.getInstance().proName.Text = btn.otherName;
                    }
                    else
                    {
                        CustomerScreen.getInstance().proName.Text = btn.proName;
                    }

                    //判断改商品是否存在特价方案
                    if (Convert.ToDecimal(btn.unitPrice) == Convert.ToDecimal(proPrice))
                    {
                        getNum.label5.Text = "";
                    }
                    else
                    {
                        getNum.label5.Text = Convert.ToDecimal(btn.unitPrice).ToString("F2") + "元/" + productUnit;
                    }

                    string salePrice = "";
                    string decimalDigit = "";
                    salePrice = Convert.ToDecimal(proPrice).ToString("F2").Split('.')[0];
                    decimalDigit = Convert.ToDecimal(proPrice).ToString("F2").Split('.')[1];
                    proPrice = Decimal.Parse(salePrice + "." + decimalDigit.Substring(0, 2)).ToString();
                    getNum.label4.Text = proPrice.ToString() + "元/" + productUnit;

                    string unitCost111 = "";
                    string decimalDigit111 = "";
                    unitCost111 = Convert.ToDecimal(btn.unitPrice).ToString("F2").Split('.')[0];
                    decimalDigit111 = Convert.ToDecimal(btn.unitPrice).ToString("F2").Split('.')[1];
                    btn.unitPrice = Decimal.Parse(unitCost111 + "." + decimalDigit111.Substring(0, 2)).ToString();

                    if (language == "2")
                    {
                        EnglishCustomerScreen.getInstance().unitPrice.Text = btn.unitPrice;
                        EnglishCustomerScreen.getInstance().amount.Text = "0.00";
                    }
                    else
                    {
                        CustomerScreen.getInstance().unitPrice.Text = btn.unitPrice;
                        CustomerScreen.getInstance().amount.Text = "0.00";
                    }

                    // getNumWin keeps the dialog so Ensure_Click can read the quantity and product
                    // fields when Ensure is pressed.
                    getNumWin = getNum;
                    getNum.Ensure.Click += new System.EventHandler(this.Ensure_Click);
                    getNum.TopLevel = true;
                    getNum.TopMost = false;
                    getNum.ShowDialog();
                    // After the quantity dialog closes, the customer screen's tare reading is
                    // reset to zero.
                    if (language == "2")
                    {
                        EnglishCustomerScreen.getInstance().tareCount.Text = "0.000";
                    }
                    else
                    {
                        CustomerScreen.getInstance().tareCount.Text = "0.000";
                    }
                    panel5.Visible = false;
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel product_btn click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：点击商品数据加载异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }


        //按数量选购商品界面确定按钮
        private void Ensure_Click(object sender, EventArgs e)
        {
            try
            {
                // tasteBtnList is shared, so it is emptied before the taste buttons for this
                // product are built.
                tasteBtnList.Clear();
                isChooseTaste = true;
                if (getNumWin.NumText.Text == "" || Convert.ToDouble(getNumWin.NumText.Text) == Convert.ToDouble(0))
                {
                    NewMessageDialog.showDialog("提示", "请输入商品数量!");
                    return;
                }

                // The limit is checked on text length, not value. "999" and "1.5" pass, while
                // "1000" and "12.5" are rejected because they have four characters.
                if (getNumWin.NumText.Text.Length > 3)
                {
                    NewMessageDialog.showDialog("提示", NewMessageDialog.MessageDialogStyle.bluestyle, "最大数量不能超过999！");
                    return;
                }

                // The first line of an order gets a new monitoring number. The capture request is
                // queued on a pool thread, so the UI does not wait for its HTTP post.
                if (saleItems.Count == 0)
                {
                    saleOrderIdJK = SetUpUUID.getSaleOrderJK();
                    logger.Info("袋装食品生成监控号：" + saleOrderIdJK);
                    //调用抓拍请求
                    ThreadPool.QueueUserWorkItem(new WaitCallback(capture), saleOrderIdJK);
                }


                string isMain = "6";//第一期散装食品流水单主子商品区分 去除原先的Y N 区分 全采用数字代表
                getSalePosLog(isMain, getNumWin.proId, getNumWin.unitPrice);

                // Each sale line gets its own GUID as oprId.
                string oprid = Guid.NewGuid().ToString();
                SaleItem saleItem = new SaleItem();
                // The index is 1-based and taken before the add, so an empty list gives "1".
                saleItem.saleItemIndex = (saleItems.Count + 1).ToString();
                saleItem.productId = getNumWin.proId;
                if (language == "2")
                {
                    saleItem.productName = getNumWin.proName;
                    EnglishCustomerScreen.getInstance().proName.Text = getNumWin.otherName;
                }
                else
                {
                    saleItem.productName = CustomerScreen.getInstance().proName.Text = getNumWin.proName;
                }
                saleItem.saleUnit = getNumWin.saleUnit;
                saleItem.saleUnitName = queryUomDes(getNumWin.saleUnit);
                saleItem.productTypeId = getNumWin.productTypeId;
                saleItem.unitPrice = Convert.ToDecimal(getNumWin.unitPrice);
                saleItem.saleNum = Convert.ToDecimal(getNumWin.NumText.Text);
                saleItem.proTare = decimal.Zero;
                saleItem.malingWay = getNumWin.malingWay;
                // A product without rounding digits defaults to 2.
                saleItem.malingDigits = getNumWin.malingDigits ?? 2;
                saleItem.isMain = "Y";
                saleItem.isGift = "N";
                saleItem.saleType = "";
                saleItem.discountAmount = decimal.Zero;
                saleItem.promoPlanId = "";
                saleItem.promoPlan = "";
                saleItem.oprId = oprid;
                saleItem.otherName = getNumWin.otherName;
                saleItem.abbreviation = getNumWin.abbreviation;
                //------------------------------------------口味确定--------------------------------------------------------
                List<ProductFeatureCategory> pfcList = new List<ProductFeatureCategory>();
                // Each feature category yields one group of TasteButtons, and every button in a
                // group is named "tBtn" plus the category index.
                DbBLL.getProuctFeature(getNumWin.proId, ref pfcList);
                if (pfcList.Count > 0)
                {
                    TasteChooseWin tasteChooseWin = new TasteChooseWin(tasteDic, this);
                    for (int kw = 0; kw < pfcList.Count; kw++)
                    {
                        List<ProductFeature> pfList = new List<ProductFeature>();
                        DbBLL.getProuctFeatureData(getNumWin.proId, pfcList[kw].productFeatureCategoryId, ref pfList);

                        foreach (ProductFeature pf in pfList)
                        {
                            TasteButton tb = new TasteButton();
                            tb.Text = pf.description;
                            tb.productFeatureId = pf.productFeatureId;
                            tb.Name = "tBtn" + kw;
                            
                            // The button height splits the panel height by the feature count plus
                            // one. For example, a 400-pixel panel with 3 features gives buttons
                            // 100 pixels high.
                            tb.Height = tasteChooseWin.flowLayoutPanel1.Height / (pfList.Count + 1);                      
                            tasteChooseWin.flowLayoutPanel1.Controls.Add(tb);
                            tasteBtnList.Add(tb);
                        }
                    }
                    tasteChooseWin.tasteBtnList = tasteBtnList;
                    if (tasteChooseWin.tasteBtnList.Count > 0)
                    {
                        // The first button is selected before the dialog opens, so a choice exists
                        // even if the user confirms straight away.
                        tasteChooseWin.tb_Click(tasteChooseWin.tasteBtnList[0], null);
                    }
                    tasteChooseWin.TopLevel = true;
                    tasteChooseWin.TopMost = false;
                    tasteChooseWin.ShowDialog();
                    StringBuilder sb = new StringBuilder();
                    // tasteDic was handed to TasteChooseWin and is read after the dialog closes.
                    // Every value is concatenated into attrName6. Each key goes into the first
                    // empty slot of attrName1 to attrName4, so a fifth or later key appears only
                    // in attrName6.
                    for(int i = 0; i < tasteDic.Count; i++)
                    {
                        sb.Append(tasteDic.Values.ElementAt(i));
                        if (string.IsNullOrEmpty(saleItem.attrName1))
                            saleItem.attrName1 = tasteDic.Keys.ElementAt(i);
                        else if (string.IsNullOrEmpty(saleItem.attrName2))
                            saleItem.attrName2 = tasteDic.Keys.ElementAt(i);
                        else if (string.IsNullOrEmpty(saleItem.attrName3))
                            saleItem.attrName3 = tasteDic.Keys.ElementAt(i);
                        else if (string.IsNullOrEmpty(saleItem.attrName4))
                            saleItem.attrName4 = tasteDic.Keys.ElementAt(i);
                    }
                    saleItem.attrName6 = sb.ToString();
                }
                saleItem.storePromoIntegral = storePromoIntegral;
                // The product integral rate is fixed at "1", so itemPromoIntegral depends only on
                // realPay and the store rate.
                saleItem.proPromoIntegral = "1";

                // shouldPay is computed as quantity times unit price in double arithmetic, then
                // converted to decimal. For example, 3 × 2.50 gives 7.5.
                double dnum = Convert.ToDouble(getNumWin.NumText.Text);
                double dprice = Convert.ToDouble(saleItem.unitPrice);
                saleItem.shouldPay = Convert.ToDecimal(dnum * dprice);

                UpGv(saleItem, "");

                // actualAmount is the string form of shouldPay. itemPromoIntegral rounds realPay,
                // as it stands after UpGv, times both integral rates.
                saleItem.actualAmount = saleItem.shouldPay.ToString();
                saleItem.itemPromoIntegral = Math.Round(saleItem.realPay * Convert.ToDecimal(saleItem.storePromoIntegral)
                                                    * Convert.ToDecimal(saleItem.proPromoIntegral)).ToString();

                if (language == "2")
                {
                    EnglishCustomerScreen.getInstance().amount.Text = "0.00";
                    // The count is shown in the weight field with ".000" appended, so a quantity
                    // of "3" displays as "3.000".
                    EnglishCustomerScreen.getInstance().proWeight.Text = getNumWin.NumText.Text.ToString() + ".000";
                    EnglishCustomerScreen.getInstance().label10.Text = saleItem.saleAmount.ToString();
                }
                else
                {
                    CustomerScreen.getInstance().amount.Text = "0.00";
                    CustomerScreen.getInstance().proWeight.Text = getNumWin.NumText.Text.ToString() + ".000";
                    logger.Error("确定按钮非千克商品显示副屏产品信息：" + saleItem.productId + saleItem.productName + "重量：" + CustomerScreen.getInstance().proWeight.Text);
                    CustomerScreen.getInstance().label10.Text = saleItem.saleAmount.ToString();
                }
                // After the append, UpGv is run again on every line and the row-count handler is
                // invoked, so all lines are recalculated with the new one included.
                if (isChooseTaste)
                {
                    saleItems.Add(saleItem);
                    if (saleItems != null && saleItems.Count > 0)
                    {
                        foreach (SaleItem pro in saleItems)
                        {
                            salePanel.UpGv(pro, "");
                        }
                    }
                    salePanel.gridView1_RowCountChanged(null, null);
                }

                refreshCusSrc(saleItems);
                // The count window is closed before it is disposed: a modal window disposed first
                // never raises FormClosed under Mono, which leaves the sale screen disabled. The grid
                // then moves to the new last row.
                getNumWin.Close();
                getNumWin.Dispose();
                // updateRowIndex renumbers the lines, and the grid then selects the line just
                // added.
                updateRowIndex(saleItems);
                gridView1.MoveLast();
                //获取是否是加赠或者特价
                showGiftInfo(saleItem.saleType, saleItem.productId);
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel product_num_ensure click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：快速输入确定加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on a pool thread and receives the order's monitoring number. When the store has no
        /// monitoring device, no request is sent and only a log line is written.
        /// </summary>
        private void capture(object obj)
        {
            //抓拍操作  门店号 订单id 设备序列号 订单类型
            string orderId = (string)obj;
            string deviceSerial = getMonitEquipment();
            string orderType = "S";
            if (!string.IsNullOrEmpty(deviceSerial))
            {
                // The store id, order id, device serial and order type "S" are posted as form
                // parameters to the STORE_CAPTURE base address with "capture" appended.
                string captureParam = "storeId=" + UserLoginModel.PRODUCT_STORE_ID + "&orderId=" + orderId + "&deviceSerial=" + deviceSerial + "&orderType=" + orderType;
                string api = SystemCommon.getStringSystemParam("STORE_CAPTURE");
                logger.Info("购买商品监控图片抓拍URL：" + api + "  参数：" + captureParam);
                string result = PosCommons.NetWork.RestClient.post(api + "capture", captureParam);
                logger.Info("抓拍返回结果：" + result);
            }
            else
            {
                logger.Info("门店号为：" + UserLoginModel.PRODUCT_STORE_ID + "，设备号未维护：" + deviceSerial);
            }
        }

        /// <summary>
        /// 获取监控设备
        /// </summary>
        /// <returns></returns>
        private string getMonitEquipment()
        {
            // Returns the MONIT_EQUIPMENT of the logged-in store's first PRODUCT_STORE row. It
            // returns "" when there is no row, the field is empty, or the query throws. It uses
            // its own DataBase instance rather than the panel's db field.
            try
            {
                string deviceSerial = "";
                DataBase db = new DataBase();
                String sql = " SELECT * FROM PRODUCT_STORE WHERE PRODUCT_STORE_ID=@storeId";
                // A null store id is sent as "", which matches no store and therefore yields "".
                SqlParameter[] sqlParams = new SqlParameter[] { new SqlParameter("@storeId", (object)UserLoginModel.PRODUCT_STORE_ID ?? "") };
                List<ProductStore> storeList = db.GetDataSql<ProductStore>(sql.ToString(), sqlParams);

                //有数据 并且数据没有被清除 回显
                if (storeList != null && storeList.Count > 0)
                {
                    if (!string.IsNullOrEmpty(storeList[0].MONIT_EQUIPMENT))
                    {
                        deviceSerial = storeList[0].MONIT_EQUIPMENT;
                    }
                }
                return deviceSerial;
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel getMonitEquipment exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                return "";
            }
        }

        /// <summary>
        /// Every call stores formb in the static FormBase, even when the existing panel is reused.
        /// A new panel is created when none exists or the previous one was disposed.
        /// </summary>
        public static SalePanel getInstance(BaseMainForm formb)
        {
            FormBase = formb;
            if (salePanel == null)
            {
                salePanel = new SalePanel();
            }
            else
            {
                if (salePanel.IsDisposed)
                    salePanel = new SalePanel();
            }

            return salePanel;
        }

        /// <summary>
        /// Same reuse rule as the overload above, but FormBase is left unchanged.
        /// </summary>
        public static SalePanel getInstance()
        {
            if (salePanel == null)
            {
                salePanel = new SalePanel();
            }
            else
            {
                if (salePanel.IsDisposed)
                    salePanel = new SalePanel();
            }

            return salePanel;
        }

        /// <summary>
        /// Resets the customer screen, whichever language it is in, to empty values and shows
        /// FormBase. Unlike returnDashboard_Click, it leaves even when saleItems still holds lines.
        /// Disposing the panel makes the next getInstance call build a fresh one.
        /// </summary>
        private void BackHome_Click(object sender, EventArgs e)
        {
            try
            {
                //清除副屏所有显示的信息
                if (language == "2")
                {
                    EnglishCustomerScreen.getInstance().gridControl1.DataSource = null;
                    EnglishCustomerScreen.getInstance().label_totalAmount.Text = "0.00";
                    EnglishCustomerScreen.getInstance().proName.Text = "";
                    EnglishCustomerScreen.getInstance().label_discountAmount.Text = "0.00";
                    EnglishCustomerScreen.getInstance().label_shouldPayAmount.Text = "0.00";
                    EnglishCustomerScreen.getInstance().unitPrice.Text = "0.00";
                    EnglishCustomerScreen.getInstance().proWeight.Text = "0.000";
                    EnglishCustomerScreen.getInstance().amount.Text = "0.00";
                    EnglishCustomerScreen.getInstance().label10.Text = "0.00";
                }
                else
                {
                    CustomerScreen.getInstance().gridControl1.DataSource = null;
                    CustomerScreen.getInstance().label_totalAmount.Text = "0.00";
                    CustomerScreen.getInstance().proName.Text = "";
                    CustomerScreen.getInstance().label_discountAmount.Text = "0.00";
                    CustomerScreen.getInstance().label_shouldPayAmount.Text = "0.00";
                    CustomerScreen.getInstance().unitPrice.Text = "0.00";
                    CustomerScreen.getInstance().proWeight.Text = "0.000";
                    CustomerScreen.getInstance().amount.Text = "0.00";
                    CustomerScreen.getInstance().label10.Text = "0.00";
                }
                FormBase.Show();
                this.Dispose();
                this.Close();
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel back_home_btn click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：返回控制台加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        private void returnDashboard_Click(object sender, EventArgs e)
        {
            try
            {
                // Leaving is refused while any sale line remains, so lines must be cancelled
                // first.
                if (saleItems.Count > 0)
                {
                    NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.yellowstyle, "存在未取消的商品，无法返回!");
                    return;
                }
                //清除副屏所有显示的信息
                if (language == "2")
                {
                    EnglishCustomerScreen.getInstance().gridControl1.DataSource = null;
                    EnglishCustomerScreen.getInstance().label_totalAmount.Text = "0.00";
                    EnglishCustomerScreen.getInstance().proName.Text = "";
                    EnglishCustomerScreen.getInstance().label_discountAmount.Text = "0.00";
                    EnglishCustomerScreen.getInstance().label_shouldPayAmount.Text = "0.00";
                    EnglishCustomerScreen.getInstance().unitPrice.Text = "0.00";
                    EnglishCustomerScreen.getInstance().proWeight.Text = "0.000";
                    EnglishCustomerScreen.getInstance().amount.Text = "0.00";
                    EnglishCustomerScreen.getInstance().label10.Text = "0.00";
                }
                else
                {
                    CustomerScreen.getInstance().gridControl1.DataSource = null;
                    CustomerScreen.getInstance().label_totalAmount.Text = "0.00";
                    CustomerScreen.getInstance().proName.Text = "";
                    CustomerScreen.getInstance().label_discountAmount.Text = "0.00";
                    CustomerScreen.getInstance().label_shouldPayAmount.Text = "0.00";
                    CustomerScreen.getInstance().unitPrice.Text = "0.00";
                    CustomerScreen.getInstance().proWeight.Text = "0.000";
                    CustomerScreen.getInstance().amount.Text = "0.00";
                    CustomerScreen.getInstance().label10.Text = "0.00";
                }

                // For the "REPAIR_TAKEOUT_ORDER" operation, the main form is disposed and a new
                // Dashboard is opened in its place. Otherwise the existing FormBase is shown
                // again. Both paths stop the running SKU and NFC member promotions first.
                if ("REPAIR_TAKEOUT_ORDER".Equals(operateType))
                {
                    ABCPStop.stopSKU();//结束正在运行促销活动
                    ABCPStop.stopNFCMember();
                    FormBase.Dispose();
                    FormBase.Close();
                    Dashboard dashboard = new Dashboard();
                    dashboard.Show();
                    this.Dispose();
                    this.Close();
                }
                else
                {
                    ABCPStop.stopSKU();//结束正在运行促销活动
                    ABCPStop.stopNFCMember();

                    FormBase.Show();
                    this.Dispose();
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel returnDashboard_btn click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：返回控制台加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }
    }

}
