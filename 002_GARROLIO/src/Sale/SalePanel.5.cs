/*
 * Adds weighed and label-scanned goods to the current sale and drives a queue of discharge orders
 * sent to a serial device. getWeight_Click and getQrcodeInfo_Click each validate their input,
 * build a SaleItem, let the user pick product features in TasteChooseWin, apply promotions through
 * getPromoUnit and getCpPromo, then append the item to saleItems and refresh the grid and the
 * customer screen. Seasoning creates a DisChargeHeaderModel keyed by SerialModel.orderNum. It
 * either stores the model at once or queues it in the static taskList/waitList. OrderToBatch sends
 * the running order, and Com_DataReceived collects the device's replies in meterialbyte. When a
 * finish frame arrives, Com_DataReceived stores the result and starts the next waiting order, so
 * only one order is on the port at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

using System.Threading;
using System.Net.Sockets;
using PosCommons.Util;
using PosCommons.Proto;
using PosCommons.Model;
using PosCommons.UI;
using PosCommons.Model.UserModel;
using PosCommons.Database.Util;
using PosCommons.Database.Entity;
using PosCommons.Database.BLL;
using PosCommons.CustomerScreen;
using PosCommons.Moudule;
using PosCommons.UUID;
using DevExpress.XtraEditors.Repository;
using PosCommons.CommonMethod;
using Payment.Model;
using PosCommons.Util.PrintTool;
using System.IO.Ports;
using System.Net.NetworkInformation;
using NLog;
using Newtonsoft.Json;
using static PosCommons.Model.VarietiesModel;
using System.Management;
using SerialModel = PosCommons.Model.SerialModel;

namespace Sale
{
    /// <summary>
    /// 农贸销售主界面
    /// </summary>
    public partial class SalePanel : BaseForm
    {
        /// <summary>
        /// 方法功能:称重确定按钮
        /// </summary>
        /// <param name="sender">对象实例</param>
        /// <param name="e">事件处理程序</param>
        private void getWeight_Click(object sender, EventArgs e)
        {
            // Any exception here, including Convert.ToDecimal on non-numeric label text, goes to
            // the catch. The catch logs it and shows a tips dialog that closes after 3 seconds.
            try
            {
                // Set to true on every confirm. The add step near the end appends the item only
                // while this shared field is still true.
                isChooseTaste = true;
                // label4 holds either a weight or one of these two status words. The words cannot
                // be parsed as a decimal, so they are handled first: the weighing window's timer
                // is re-enabled and nothing is added.
                if (getWeightWin.label4.Text == "欠载" || getWeightWin.label4.Text == "过载")
                {
                    getWeightWin.timer1.Enabled = true;
                    return;
                }
                else
                {
                    // A Red stableStatus colour counts as stable. Any other colour goes to the
                    // else branch below, which shows the "must be greater than zero and stable"
                    // message.
                    if (getWeightWin.stableStatus.bColor == Color.Red)
                    {
                        // label4 is read as kilograms; later steps multiply it by 1000 to get
                        // grams. A zero or negative weight gets the same message as an unstable
                        // scale.
                        if (Convert.ToDecimal(getWeightWin.label4.Text) > 0)
                        {
                            // Only in saleStatus "2" with pznum 1 and smType "半只" is fixTare
                            // forced to "0", so proTare below becomes zero.
                            if (saleStatus == "2")
                            {
                                if (getWeightWin.pznum == 1)
                                {
                                    if (getWeightWin.smType == "半只")
                                    {
                                        getWeightWin.fixTare = "0";
                                    }
                                }
                            }

                            // For this group of products a taste is mandatory before any other
                            // check.
                            if (getWeightWin.productId == "10003" || getWeightWin.productId == "1010254" || getWeightWin.productId == "10445" || getWeightWin.productId == "10491" || getWeightWin.productId == "10488")
                            {
                                if (string.IsNullOrEmpty(getWeightWin.Taste))
                                {
                                    NewMessageDialog.showDialog("提示消息", NewMessageDialog.MessageDialogStyle.OK, "必须选择口味");
                                    return;
                                }
                                // Limit check in grams, applied only when a serial port name is
                                // set. Example: label4 "0.45" gives 450, and with maxNum 200 the
                                // limit is 400, so the dialog rejects it and names 400.
                                if (Convert.ToDecimal(getWeightWin.label4.Text) * 1000 > PosCommons.Model.SerialModel.SerialModel.maxNum * 2 && !string.IsNullOrEmpty(PosCommons.Model.SerialModel.SerialModel.PortName))
                                {
                                    NewMessageDialog.showDialog("提示消息", NewMessageDialog.MessageDialogStyle.OK, "夫妻肺片重量不能超过本地区配方最大值2倍值" + PosCommons.Model.SerialModel.SerialModel.maxNum * 2 + "克");
                                    getWeightWin.timer1.Enabled = true;
                                    return;
                                }
                            }
                            else if (getWeightWin.productId == "10004" || getWeightWin.productId == "10276" || getWeightWin.productId == "1010328")
                            {
                                // For these products smType, Taste and fznum must all be set. The
                                // empty branch means the check passed.
                                if (!string.IsNullOrEmpty(getWeightWin.smType) && !string.IsNullOrEmpty(getWeightWin.Taste) && !string.IsNullOrEmpty(getWeightWin.fznum))
                                {
                                }
                                else
                                {
                                    NewMessageDialog.showDialog("提示消息", NewMessageDialog.MessageDialogStyle.OK, "必须选择口味,售卖方式,分装碗数");
                                    return;
                                }
                            }
                            else if (getWeightWin.productId == "10083" || getWeightWin.productId == "10082")
                            {
                                // For these two products only fznum is required.
                                if (!string.IsNullOrEmpty(getWeightWin.fznum))
                                {
                                }
                                else
                                {
                                    NewMessageDialog.showDialog("提示消息", NewMessageDialog.MessageDialogStyle.OK, "必须选择分装碗数");
                                    return;
                                }
                            }
                            // A separate if rather than else-if, so this product is checked on its
                            // own and must have smType.
                            if (getWeightWin.productId == "16304")
                            {
                                if (!string.IsNullOrEmpty(getWeightWin.smType))
                                { }
                                else
                                {
                                    NewMessageDialog.showDialog("提示消息", NewMessageDialog.MessageDialogStyle.OK, "必须选择售卖方式");
                                    return;
                                }
                            }
                           
                            // The first item of an empty sale opens a new order id and queues
                            // capture on the thread pool with that id.
                            if (saleItems.Count == 0)
                            {
                                saleOrderIdJK = SetUpUUID.getSaleOrderJK();

                                ThreadPool.QueueUserWorkItem(new WaitCallback(capture), saleOrderIdJK);
                            }
                            string formulaType = "";
                            // formulaType stays "" unless both blanking settings are non-empty and
                            // the product is in this list.
                            if (blankingIp.ToString() != "" && blankingPort.ToString() != "")
                            {
                                if (getWeightWin.productId == "10003" || getWeightWin.productId == "16352" || getWeightWin.productId == "16353" || getWeightWin.productId == "16413")
                                {
                                    // The weight reaches getTaste in grams as text, and decimal
                                    // multiplication keeps the scale. Example: "0.30" × 1000 is
                                    // passed as "300.00".
                                    formulaType = getTaste(getWeightWin.productId, getWeightWin.Taste, (Convert.ToDecimal(getWeightWin.label4.Text) * 1000).ToString());
                                }
                            }
                            // A fresh Guid becomes oprId, which ties this item to the operation
                            // log entry written by getStoreSaleOprLog.
                            string s = Guid.NewGuid().ToString();
                            PosCommons.Model.ProductModel.SaleItem saleAddItem = new PosCommons.Model.ProductModel.SaleItem(); ;
                            // 1-based position at the end of the list; updateRowIndex renumbers
                            // all rows later anyway.
                            saleAddItem.saleItemIndex = (saleItems.Count + 1).ToString();
                            saleAddItem.productId = getWeightWin.productId;
                            saleAddItem.productName = getWeightWin.label2.Text;
                            // fixTare must be numeric text; anything else throws and lands in the
                            // catch.
                            saleAddItem.proTare = Convert.ToDecimal(getWeightWin.fixTare);
                            saleAddItem.isMain = "Y";
                            saleAddItem.isGift = "N";
                            saleAddItem.saleUnit = getWeightWin.saleUnit;               
                            saleAddItem.saleUnitName = queryUomDes(saleAddItem.saleUnit);
                            saleAddItem.productTypeId = getWeightWin.productTypeId;                                 
                            saleAddItem.unitPrice = Convert.ToDecimal(getWeightWin.originSalePrice);
                            saleAddItem.discountAmount = 0;
                            // saleNum is the scale weight itself, so for weighed goods the
                            // quantity is in kilograms.
                            saleAddItem.saleNum = Convert.ToDecimal(getWeightWin.label4.Text);
                            saleAddItem.shouldPay = Convert.ToDecimal(getWeightWin.beforeMaling);
                            saleAddItem.saleType = "";
                            saleAddItem.promoPlan = "";
                            saleAddItem.promoPlanId = "";
                            saleAddItem.oprId = s;//销售商品日志ID
                            saleAddItem.formulaType = formulaType;//养生仓口味
                            saleAddItem.mark = "0";
                            saleAddItem.otherName = getWeightWin.otherName;
                            saleAddItem.abbreviation = getWeightWin.abbreviation;

                            // The log is written before features and promotions are applied, so it
                            // records the weight and shouldPay exactly as the weighing window
                            // computed them.
                            getStoreSaleOprLog(getWeightWin.productId, saleAddItem.productName, saleAddItem.saleNum.ToString(), saleAddItem.shouldPay.ToString(), saleAddItem.oprId);//调用销售商品日志

                            //判断是否有属性
                            List<PosCommons.Model.ProductFeatureCategory> pro = new List<PosCommons.Model.ProductFeatureCategory>();
                            // getProuctFeature fills pro through ref. Each category becomes one
                            // TasteControl whose combo box is bound to that category's features,
                            // with productFeatureId as value and description as text.
                            PosCommons.Database.BLL.DbBLL.getProuctFeature(getWeightWin.productId, ref pro);
                            if (pro.Count > 0)
                            {
                                TasteChooseWin tasteChooseWin = new TasteChooseWin(tasteDic, this);

                                for (int k = 0; k < pro.Count; k++)
                                {
                                    TasteControl tasteCt = new TasteControl();
                                    tasteCt.label1.Text = pro[k].description + ":";
                                    tasteCt.Name = "tc" + k.ToString();
                                    List<PosCommons.Model.ProductFeature> FeatureList = new List<PosCommons.Model.ProductFeature>();
                                    PosCommons.Database.BLL.DbBLL.getProuctFeatureData(getWeightWin.productId, pro[k].productFeatureCategoryId, ref FeatureList);
                                    tasteCt.comboBox1.DataSource = FeatureList;
                                    tasteCt.comboBox1.ValueMember = "productFeatureId";
                                    tasteCt.comboBox1.DisplayMember = "description";
                                    tasteChooseWin.flowLayoutPanel1.Controls.Add(tasteCt);
                                }

                                tasteChooseWin.TopLevel = true;
                                tasteChooseWin.TopMost = false;
                                // ShowDialog blocks until the dialog closes. After that, tasteDic,
                                // the shared dictionary passed to the dialog, is read as it
                                // stands; this method does not clear it.
                                tasteChooseWin.ShowDialog();

                                StringBuilder taste = new StringBuilder();

                                // Feature choices fill attrName1 to attrName4 in order, and their
                                // text attrName6. Further down, a value of the weighing window
                                // takes attrName2, 3, 4 or 6 only when it has one.
                                for (int i = 0; i < tasteDic.Count; i++)
                                {
                                    // Example: entries {k1:"Mild", k2:"Large"} give attrName1 =
                                    // k1, attrName2 = k2 and attrName6 = "MildLarge"; values are
                                    // joined without a separator.
                                    taste.Append(tasteDic.Values.ElementAt(i));
                                    if (string.IsNullOrEmpty(saleAddItem.attrName1)) saleAddItem.attrName1 = tasteDic.Keys.ElementAt(i);
                                    else if (string.IsNullOrEmpty(saleAddItem.attrName2)) saleAddItem.attrName2 = tasteDic.Keys.ElementAt(i);
                                    else if (string.IsNullOrEmpty(saleAddItem.attrName3)) saleAddItem.attrName3 = tasteDic.Keys.ElementAt(i);
                                    else if (string.IsNullOrEmpty(saleAddItem.attrName4)) saleAddItem.attrName4 = tasteDic.Keys.ElementAt(i);
                                }
                                saleAddItem.attrName6 = taste.ToString();
                            }

                            // A non-empty Taste from the weighing window replaces any feature key
                            // in attrName4. Otherwise attrName4 keeps its value, or "" if it was
                            // null.
                            saleAddItem.attrName4 = string.IsNullOrEmpty(getWeightWin.Taste) ? saleAddItem.attrName4 ?? "" : getWeightWin.Taste;//口味
                            // The ?? only checks for null, so a non-null orderNum, even an empty
                            // one, always overwrites attrName2. Seasoning sets orderNum to a
                            // timestamp.
                            saleAddItem.attrName2 = PosCommons.Model.SerialModel.SerialModel.orderNum ?? saleAddItem.attrName2;//订单号
                            saleAddItem.attrName3 = string.IsNullOrEmpty(getWeightWin.NoMetailStr) ? saleAddItem.attrName3 ?? "" : getWeightWin.NoMetailStr;
                            saleAddItem.attrName5 = "";
                            // A non-empty smType replaces the joined feature text in attrName6.
                            saleAddItem.attrName6 = string.IsNullOrEmpty(getWeightWin.smType) ? saleAddItem.attrName6 ?? "" : getWeightWin.smType;//售卖方式
                            saleAddItem.attrName7 = getWeightWin.fznum;//碗分装数量
                            saleAddItem.malingWay = getWeightWin.malingWay;
                            // If the window gives no malingDigits, the default is 2.
                            saleAddItem.malingDigits = getWeightWin.malingDigits == null ? 2 : (int)getWeightWin.malingDigits;
                            saleAddItem.storePromoIntegral = storePromoIntegral;
                            saleAddItem.proPromoIntegral = "1";
                            // 更新当前item的相关促销
                            UpGv(saleAddItem, "");
                            // Set after the promotion update, and taken from the weighing window
                            // rather than from shouldPay.
                            saleAddItem.actualAmount = getWeightWin.actualAmount.ToString();
                            // Points are realPay × store rate × product rate, and the product rate
                            // is always "1" here. Math.Round on decimal rounds half to even, so
                            // realPay 12.5 at rate 1 gives 12.
                            saleAddItem.itemPromoIntegral = Math.Round(saleAddItem.realPay * Convert.ToDecimal(saleAddItem.storePromoIntegral) * Convert.ToDecimal(saleAddItem.proPromoIntegral)).ToString();

                            // Language "2" selects the English customer screen, otherwise the
                            // Chinese one. Both zero the amount and show the weight and the item's
                            // saleAmount.
                            if (language == "2")
                            {
                                EnglishCustomerScreen.getInstance().amount.Text = "0.00";
                                EnglishCustomerScreen.getInstance().proWeight.Text = Convert.ToDecimal(getWeightWin.label4.Text).ToString();
                                EnglishCustomerScreen.getInstance().label10.Text = saleAddItem.saleAmount.ToString();
                            }
                            else
                            {
                                CustomerScreen.getInstance().amount.Text = "0.00";
                                CustomerScreen.getInstance().proWeight.Text = Convert.ToDecimal(getWeightWin.label4.Text).ToString();
                                logger.Error("确定按钮千克商品显示副屏产品信息：" + saleAddItem.productId + saleAddItem.productName + "重量：" + CustomerScreen.getInstance().proWeight.Text);
                                CustomerScreen.getInstance().label10.Text = saleAddItem.saleAmount.ToString();
                            }

                            // After the append, UpGv runs again on every row with "". This passes
                            // saleItems itself as the context, so promotion counts see the whole
                            // sale including the new row.
                            if (isChooseTaste)
                            {
                                saleItems.Add(saleAddItem);

                                if (saleItems != null && saleItems.Count > 0)
                                {
                                    foreach (PosCommons.Model.ProductModel.SaleItem saleItem in saleItems)
                                    {

                                        salePanel.UpGv(saleItem, "");
                                    }
                                }
                                // Called directly with nulls, so the row-count handler must not
                                // depend on its arguments.
                                salePanel.gridView1_RowCountChanged(null, null);
                            }
                            // Rows are renumbered and the customer screen refreshed before the
                            // weighing window's timer is stopped and the window closed.
                            updateRowIndex(saleItems);
                            refreshCusSrc(saleItems);
                            gridView1.MoveLast();
                            getWeightWin.timer1.Stop();
                            getWeightWin.timer1.Enabled = false;
                            getWeightWin.Visible = false;
                            getWeightWin.Close();
                            // saleType was set to "" above, so any other value here comes from the
                            // promotion steps.
                            showGiftInfo(saleAddItem.saleType, saleAddItem.productId);
                        }
                        else
                        {
                            // Both failure branches show the same message and re-enable the
                            // window's timer so weighing can continue.
                            NewMessageDialog.showDialog("提示消息", NewMessageDialog.MessageDialogStyle.OK, "商品数量必须大于零且必须处于稳定状态");
                            getWeightWin.timer1.Enabled = true;
                            return;
                        }
                    }
                    else
                    {
                        NewMessageDialog.showDialog("提示消息", NewMessageDialog.MessageDialogStyle.OK, "商品数量必须大于零且必须处于稳定状态");
                        getWeightWin.timer1.Enabled = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged, and the user sees a tips dialog that closes after 3
                // seconds.
                logger.Error("SalePanel getWeight_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：称重确定按钮加载数据异常,请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// 方法功能:下投料单
        /// </summary>
        private void Seasoning()
        {
            try
            {
                DateTime now = DateTime.Now;
                // The order id is the current time to the second. getWeight_Click later copies
                // this same static value into attrName2.
                SerialModel.SerialModel.orderNum = now.ToString("yyyyMMddHHmmss");
                PosCommons.Model.Temp.DisChargeHeaderModel dischargeModel = new PosCommons.Model.Temp.DisChargeHeaderModel
                {
                    DISCHARGE_ID = SerialModel.SerialModel.orderNum,
                    PRODUCT_STORE_ID = PosCommons.Model.UserModel.UserLoginModel.PRODUCT_STORE_ID,
                    PRODUCT_ID = getWeightWin.productId,
                    PRODUCT_NAME = getWeightWin.label2.Text.Trim(),
                    QUANTITY = Convert.ToDecimal(getWeightWin.label4.Text) * 1000,
                    TASTE = getWeightWin.Taste,
                    TASTEENG = getWeightWin.TasteEng,
                    NOMETAIL = getWeightWin.NoMetail,
                    NOMETAILSTR = getWeightWin.NoMetailStr,
                    REMARK = "等待中",
                    CREATED_STAMP = now,
                    IS_SYNC = "0"
                };

                // chk is true only when NoMetail splits on '^' into exactly 11 parts, which means
                // 10 separators.
                bool chk = false;//是否有配料
                if (!string.IsNullOrEmpty(getWeightWin.NoMetail))
                {
                    string[] nos = getWeightWin.NoMetail.Split('^');
                    if (nos.Length == 11)
                    {
                        chk = true;
                    }
                }
                if (chk)//配料投放
                {

                    // GetRequestByte fills dischargeModel through ref. On this ingredient path the
                    // model is stored directly when bytes are produced, and the serial queue is
                    // not used.
                    byte[] orderbyte = hellpe.GetRequestByte(dischargeModel, dischargeModel.TASTEENG, dischargeModel.NOMETAIL, ref dischargeModel);
                    if (orderbyte != null)
                    {
                        SerialModel.SerialModel.InsertToDb(dischargeModel);
                    }
                }
                else//正常投放
                {
                    // With no running task, this order becomes the only entry of a fresh taskList
                    // and is sent on a pool thread. Otherwise it waits in waitList, which
                    // Com_DataReceived drains one order at a time.
                    if (SerialModel.SerialModel.taskList == null || SerialModel.SerialModel.taskList.Count == 0)
                    {
                        SerialModel.SerialModel.taskList = new List<PosCommons.Model.Temp.DisChargeHeaderModel>();
                        SerialModel.SerialModel.taskList.Add(dischargeModel);
                        ThreadPool.QueueUserWorkItem(new WaitCallback(OrderToBatch), dischargeModel);
                    }
                    else if (SerialModel.SerialModel.taskList != null && SerialModel.SerialModel.taskList.Count > 0)
                    {
                        if (SerialModel.SerialModel.waitList == null || SerialModel.SerialModel.waitList.Count == 0)
                        {
                            SerialModel.SerialModel.waitList = new List<PosCommons.Model.Temp.DisChargeHeaderModel>();
                        }
                        SerialModel.SerialModel.waitList.Add(dischargeModel);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel Seasoning exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        /// <summary>
        /// 方法功能:投料流程
        /// </summary>
        /// <param name="obj">实体对象</param>
        private void OrderToBatch(object obj)
        {
            try
            {
                // Runs on a pool thread. It waits one second before building and sending the
                // request.
                Thread.Sleep(1000);
                PosCommons.Model.Temp.DisChargeHeaderModel dischargeModel = (PosCommons.Model.Temp.DisChargeHeaderModel)obj;
                // If no bytes are produced, nothing is sent or subscribed, and the order stays as
                // the entry in taskList.
                byte[] orderbyte = hellpe.GetRequestByte(dischargeModel, dischargeModel.TASTEENG, dischargeModel.NOMETAIL, ref dischargeModel);
                if (orderbyte != null)
                {
                    // disChargeHeaderList keeps every sent model so that Com_DataReceived can find
                    // the running one by DISCHARGE_ID.
                    if (disChargeHeaderList == null)
                    {
                        disChargeHeaderList = new List<PosCommons.Model.Temp.DisChargeHeaderModel>();
                    }
                    disChargeHeaderList.Add(dischargeModel);
                    // The request is sent first, then the reply handler is attached.
                    // Com_DataReceived detaches it before releasing the port, so each send
                    // attaches exactly one handler.
                    SerialModel.SerialModel.InitOpenService(orderbyte);
                    logger.Info("发送数据" + BitConverter.ToString(orderbyte));
                    SerialModel.SerialModel.ComDevice.DataReceived += new SerialDataReceivedEventHandler(Com_DataReceived);
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel OrderToBatch exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }

        }

        /// <summary>
        /// 方法功能:接收投料proto消息
        /// </summary>
        /// <param name="sender">对象实例</param>
        /// <param name="e">事件处理程序</param>
        private void Com_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // SerialPort raises DataReceived on a secondary thread. The one-second pause lets more
            // of a reply arrive before reading.
            Thread.Sleep(1000);
            try
            {
                // Only the bytes available now are read. They are appended to meterialbyte, so a
                // frame split across several events builds up there.
                int n = SerialModel.SerialModel.ComDevice.BytesToRead;
                if (n > 0)
                {
                    byte[] buffer = new byte[n];
                    SerialModel.SerialModel.ComDevice.Read(buffer, 0, n);
                    SerialModel.SerialModel.meterialbyte.AddRange(buffer);
                    logger.Info("收到消息" + BitConverter.ToString(SerialModel.SerialModel.meterialbyte.ToArray()));
                    // Once at least 10 bytes are buffered, MakingCheck decides whether the device
                    // has started. If so, isMaking is set, the running task is marked "投料中" and
                    // both buffers are emptied.
                    if (SerialModel.SerialModel.meterialbyte.ToArray().Length >= 10)
                    {
                        if (hellpe.MakingCheck(SerialModel.SerialModel.meterialbyte.ToArray()))
                        {
                            //投料完成标志
                            SerialModel.SerialModel.isMaking = true;
                            SerialModel.SerialModel.taskList.FirstOrDefault().REMARK = "投料中";
                            SerialModel.SerialModel.meterialbyte.Clear();
                            SerialModel.SerialModel.ComDevice.DiscardInBuffer();

                        }
                    }
                    // Byte [3] of the frame is its payload length, and the frame is complete at
                    // len + 4 bytes. Example: [3] = 0x08 means nothing happens until 12 bytes are
                    // buffered.
                    if (SerialModel.SerialModel.meterialbyte.ToArray().Length > 4)
                    {
                        if (SerialModel.SerialModel.isMaking)
                        {
                            int len = Convert.ToInt32(SerialModel.SerialModel.meterialbyte.ToArray()[3]);
                            var model = disChargeHeaderList.FirstOrDefault(w => w.DISCHARGE_ID == SerialModel.SerialModel.taskList.FirstOrDefault().DISCHARGE_ID);
                            if (SerialModel.SerialModel.meterialbyte.ToArray().Length >= len + 4)
                            {
                                // FinishedCheck reads the completion frame into the running
                                // order's model through ref. Only a true result stores the model
                                // and moves the queue on.
                                if (hellpe.FinishedCheck(SerialModel.SerialModel.meterialbyte.ToArray(), model, ref model))
                                {
                                    //插入数据库
                                    SerialModel.SerialModel.InsertToDb(model);

                                    //释放并清除串口缓冲区
                                    SerialModel.SerialModel.isMaking = false;
                                    SerialModel.SerialModel.meterialbyte.Clear();
                                    SerialModel.SerialModel.taskList.Clear();
                                    SerialModel.SerialModel.ComDevice.DiscardInBuffer();
                                    if (SerialModel.SerialModel.waitList != null && SerialModel.SerialModel.waitList.Count > 0)
                                    {
                                        // The oldest waiting order (first in waitList) becomes the
                                        // running task. The port handler is detached and released
                                        // before OrderToBatch reopens the port for that order.
                                        var busysingle = SerialModel.SerialModel.waitList.FirstOrDefault();
                                        SerialModel.SerialModel.taskList.Add(busysingle);
                                        SerialModel.SerialModel.waitList.Remove(SerialModel.SerialModel.waitList.First(x => x.DISCHARGE_ID == busysingle.DISCHARGE_ID));
                                        SerialModel.SerialModel.ComDevice.DataReceived -= new SerialDataReceivedEventHandler(Com_DataReceived);
                                        SerialModel.SerialModel.ReleaseResourse();
                                        ThreadPool.QueueUserWorkItem(new WaitCallback(OrderToBatch), busysingle);
                                    }
                                    else
                                    {
                                        // With nothing waiting, the sent-model list is cleared and
                                        // the port is released.
                                        disChargeHeaderList.Clear();
                                        SerialModel.SerialModel.ComDevice.DataReceived -= new SerialDataReceivedEventHandler(Com_DataReceived);
                                        SerialModel.SerialModel.ReleaseResourse();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On any error the handler is detached and the port released. taskList and
                // waitList are left as they are.
                logger.Error("子线程等待消息线程" + ex.Message);
                SerialModel.SerialModel.ComDevice.DataReceived -= new SerialDataReceivedEventHandler(Com_DataReceived);
                SerialModel.SerialModel.ReleaseResourse();
            }
        }

        /// <summary>
        /// 方法功能:更新明细列表,因为一件商品一行
        /// </summary>
        /// <param name="saleItem">销售商品实体对象</param>
        public void UpGv(PosCommons.Model.ProductModel.SaleItem saleItem, string fromPartyInfo)
        {
            // Errors are only logged, so a failing promotion lookup leaves the item with whatever
            // values it already had.
            try
            {
                //边界判断清单中可用促销数量
                List<PosCommons.Model.ProductModel.SaleItem> tempList = new List<PosCommons.Model.ProductModel.SaleItem>();
                // With "yes" the context is a copy of saleItems without this item. Otherwise it is
                // the saleItems list itself, which includes the item when it has already been
                // added.
                if (fromPartyInfo == "yes")
                {
                    saleItems.ForEach(i => tempList.Add(i));
                    tempList.Remove(saleItem);
                }
                else
                {
                    tempList = saleItems;
                }

                // The combo box is shared and refilled per item by getPromoUnit, so it must be
                // cleared first.
                this.repositoryItemComboBox1.Items.Clear();
                // 促销类型

                this.getPromoUnit(saleItem);

                // If any promotion is offered, the first entry becomes the item's plan and
                // getPromoUnit runs again with that plan set. getCpPromo then runs twice against
                // the context list.
                if (this.repositoryItemComboBox1.Items.Count > 0)
                {
                    PromoItemEntity promoItemEntity = (PromoItemEntity)this.repositoryItemComboBox1.Items[0];
                    saleItem.promoPlan = promoItemEntity.Text.ToString();
                    saleItem.promoPlanId = promoItemEntity.Value.ToString();
                    // 第二次执行，将可用促销类型添加到行项目
                    this.getPromoUnit(saleItem);
                }

                // 获取当前item的促销信息
                this.getCpPromo(this.partyId, tempList, saleItem);
                // 第二次执行，更新促销价格，计算可用数量

                this.getCpPromo(this.partyId, tempList, saleItem);


            }
            catch (Exception ex)
            {
                logger.Error("SalePanel UpGv exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        /// <summary>
        /// 方法功能:计价称重确定按钮
        /// </summary>
        /// <param name="products">商品集合</param>
        /// <param name="qrcodeInfo">二维码实体对象</param>
        /// <param name="proSalePrice">商品价格</param>
        private void getQrcodeInfo_Click(List<PosCommons.Model.ProductModel.Product> products, PosCommons.Model.QrcodeModel.QrcodeInfo qrcodeInfo, string proSalePrice)
        {
            try
            {
                isChooseTaste = true;
                // A label with zero or negative weight is rejected with the same message the scale
                // uses, and the label window's timer is restarted.
                if (Convert.ToDecimal(qrcodeInfo.productWeight.ToString()) > 0)
                {
                    // A label that starts the sale opens a new order id, as the other first lines do.
                    if (saleItems.Count == 0)
                    {
                        saleOrderIdJK = SetUpUUID.getSaleOrderJK();
                        ThreadPool.QueueUserWorkItem(new WaitCallback(capture), saleOrderIdJK);
                    }

                    PosCommons.Model.ProductModel.SaleItem saleAddItem = new PosCommons.Model.ProductModel.SaleItem();

                    // The scanned code is taken from the goodsId text box and stored on the item.
                    saleAddItem.qrcodeCode = goodsId.Text.Trim();
                    saleAddItem.saleItemIndex = (saleItems.Count + 1).ToString();
                    // Only the first matching product is used. An empty list throws, which lands
                    // in the catch.
                    saleAddItem.productId = products[0].productId;
                    // The English screen shows otherName. The Chinese screen's proName and the
                    // item's name are both set to productName by the chained assignment.
                    if (language == "2")
                    {
                        saleAddItem.productName = products[0].productName;
                        EnglishCustomerScreen.getInstance().proName.Text = products[0].otherName;

                    }
                    else
                    {
                        saleAddItem.productName = CustomerScreen.getInstance().proName.Text = products[0].productName;

                    }
                    // A label line has no tare and a quantity of 1. Its charge is the label's
                    // total price, not unit price × weight.
                    saleAddItem.proTare = Convert.ToDecimal(0);
                    saleAddItem.isMain = "Y";
                    saleAddItem.isGift = "N";
                    saleAddItem.saleUnit = products[0].saleUnit;
                    saleAddItem.saleUnitName = queryUomDes(products[0].saleUnit);
                    saleAddItem.productTypeId = products[0].productTypeId;
                    // A null salePrice becomes a unit price of 0.
                    saleAddItem.unitPrice = Convert.ToDecimal(products[0].salePrice == null ? "0" : products[0].salePrice.ToString());
                    saleAddItem.discountAmount = 0;
                    saleAddItem.saleNum = 1;
                    saleAddItem.shouldPay = Convert.ToDecimal(qrcodeInfo.productTotalPrice.ToString());
                    saleAddItem.saleType = "";
                    saleAddItem.promoPlan = "";
                    saleAddItem.promoPlanId = "";

                    //判断是否有属性
                    List<PosCommons.Model.ProductFeatureCategory> pro = new List<PosCommons.Model.ProductFeatureCategory>();
                    // Same feature dialog and attribute filling as for weighed goods. No
                    // weighing-window values override the attributes here.
                    PosCommons.Database.BLL.DbBLL.getProuctFeature(products[0].productId, ref pro);
                    if (pro.Count > 0)
                    {
                        TasteChooseWin tasteChooseWin = new TasteChooseWin(tasteDic, this);

                        for (int k = 0; k < pro.Count; k++)
                        {
                            TasteControl tasteCt = new TasteControl();
                            tasteCt.label1.Text = pro[k].description + ":";
                            tasteCt.Name = "tc" + k.ToString();
                            List<PosCommons.Model.ProductFeature> FeatureList = new List<PosCommons.Model.ProductFeature>();
                            PosCommons.Database.BLL.DbBLL.getProuctFeatureData(products[0].productId, pro[k].productFeatureCategoryId, ref FeatureList);
                            tasteCt.comboBox1.DataSource = FeatureList;
                            tasteCt.comboBox1.ValueMember = "productFeatureId";
                            tasteCt.comboBox1.DisplayMember = "description";
                            tasteChooseWin.flowLayoutPanel1.Controls.Add(tasteCt);
                        }
                        tasteChooseWin.TopLevel = true;
                        tasteChooseWin.TopMost = false;
                        tasteChooseWin.ShowDialog();

                        StringBuilder taste = new StringBuilder();

                        for (int i = 0; i < tasteDic.Count; i++)
                        {
                            taste.Append(tasteDic.Values.ElementAt(i));
                            if (string.IsNullOrEmpty(saleAddItem.attrName1)) saleAddItem.attrName1 = tasteDic.Keys.ElementAt(i);
                            else if (string.IsNullOrEmpty(saleAddItem.attrName2)) saleAddItem.attrName2 = tasteDic.Keys.ElementAt(i);
                            else if (string.IsNullOrEmpty(saleAddItem.attrName3)) saleAddItem.attrName3 = tasteDic.Keys.ElementAt(i);
                            else if (string.IsNullOrEmpty(saleAddItem.attrName4)) saleAddItem.attrName4 = tasteDic.Keys.ElementAt(i);
                        }
                        saleAddItem.attrName6 = taste.ToString();
                    }

                    saleAddItem.malingWay = products[0].malingWay;
                    saleAddItem.malingDigits = products[0].malingDigits == null ? 2 : (int)products[0].malingDigits;
                    saleAddItem.storePromoIntegral = storePromoIntegral;
                    saleAddItem.proPromoIntegral = "1";

                    // 更新当前item的相关促销
                    this.repositoryItemComboBox1.Items.Clear();
                    // 促销类型

                    this.getPromoUnit(saleAddItem);

                    // Same promotion steps as UpGv. The context is saleItems before this item is
                    // added, so the item is not counted in it.
                    if (this.repositoryItemComboBox1.Items.Count > 0)
                    {
                        PromoItemEntity promoItemEntity = (PromoItemEntity)this.repositoryItemComboBox1.Items[0];
                        saleAddItem.promoPlan = promoItemEntity.Text.ToString();
                        saleAddItem.promoPlanId = promoItemEntity.Value.ToString();
                        // 第二次执行，将可用促销类型添加到行项目
                        this.getPromoUnit(saleAddItem);
                    }

                    // 获取当前item的促销信息
                    this.getCpPromo(this.partyId, this.saleItems, saleAddItem);
                    // 第二次执行，更新促销价格，计算可用数量

                    this.getCpPromo(this.partyId, this.saleItems, saleAddItem);
                    // Unlike the weighing path, actualAmount is the label price itself.
                    saleAddItem.actualAmount = saleAddItem.shouldPay.ToString();
                    saleAddItem.itemPromoIntegral = Math.Round(saleAddItem.realPay * Convert.ToDecimal(saleAddItem.storePromoIntegral) * Convert.ToDecimal(saleAddItem.proPromoIntegral)).ToString();
                    // No weight is shown on the customer screen for label items; only the amount
                    // is zeroed and saleAmount is shown.
                    if (language == "2")
                    {
                        EnglishCustomerScreen.getInstance().amount.Text = "0.00";
                        EnglishCustomerScreen.getInstance().label10.Text = saleAddItem.saleAmount.ToString();
                    }
                    else
                    {
                        CustomerScreen.getInstance().amount.Text = "0.00";
                        CustomerScreen.getInstance().label10.Text = saleAddItem.saleAmount.ToString();
                    }

                    if (isChooseTaste)
                    {
                        saleItems.Add(saleAddItem);

                        if (saleItems != null && saleItems.Count > 0)
                        {
                            foreach (PosCommons.Model.ProductModel.SaleItem saleItem in saleItems)
                            {

                                salePanel.UpGv(saleItem, "");
                            }
                        }
                        salePanel.gridView1_RowCountChanged(null, null);
                    }
                    updateRowIndex(saleItems);
                    refreshCusSrc(saleItems);
                    gridView1.MoveLast();
                    showGiftInfo(saleAddItem.saleType, saleAddItem.productId);
                    // The scan window is closed only after the row is added and gift info is
                    // shown.
                    getQrcodeInfoWin.Close();
                }
                else
                {
                    NewMessageDialog.showDialog("提示消息", NewMessageDialog.MessageDialogStyle.OK, "商品数量必须大于零且必须处于稳定状态");
                    getQrcodeInfoWin.timer1.Enabled = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                // This handler logs the stack trace instead of the message.
                logger.Error("SalePanel getQrcodeInfo_Click exception:" + ex.StackTrace + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：商品二维码扫描加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// 方法功能:画日期时间底部分割线
        /// </summary>
        /// <param name="sender">对象实例</param>
        /// <param name="e">画笔</param>
        private void timeLable1_Paint(object sender, PaintEventArgs e)
        {
            // Draws the divider across the label's full width at a y equal to the label's height.
            e.Graphics.DrawLine(Pens.Gainsboro, new Point(0, timeLable1.Height), new Point(timeLable1.Width, timeLable1.Height));
        }

        /// <summary>
        /// 方法功能:重打小票事件
        /// </summary>
        /// <param name="sender">对象实例</param>
        /// <param name="e">事件处理程序</param>
        private void soundButton9_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel leaves without doing anything. OK runs getSimpleButton4 first and then
                // the print confirm handler with null arguments.
                if (NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.OKCancel, "确认要重打小票吗?") == DialogResult.Cancel)
                {
                    return;
                }
                getSimpleButton4();
                printConfirmBtn_Click(null, null);
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel soundButton9_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：重打小票加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }
    }
}
