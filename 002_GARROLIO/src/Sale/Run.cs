/*
 * Run closes out a sale and prints it. SalePanel copies the panel's totals into an OutRes. confirm
 * then resets the singleton sale panel and both customer screens and shows the change. It also
 * stores the sale lines and serial number in fields, fills PrintTicket through getData, and queues
 * DoPrint on a thread-pool thread. DoPrint chooses receipts and labels from the printer settings;
 * each PrintTicket build call stores text in the static print field, which the matching Run method
 * then sends to PosPrintTemplate.dll, so that pair must stay in that order. The remaining methods
 * show the sale panel, adjust promo sharing for refunds and open the promotion dialog.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using NLog;
using PosCommons.Guide;
using PosCommons.Model.ProductModel;
using PosCommons.Model.UserModel;
using PosCommons.Moudule;
using PosCommons.Moudule.DLL;
using PosCommons.Print;
using System;
using System.Text;
using System.Windows.Forms;
using PosCommons.OperateIniFile;
using PosCommons.Database;
using System.Threading;
using Newtonsoft.Json.Linq;
using PosCommons.UI;
using PosCommons.PosParameterUtils;
using PosCommons.KeyPan;
using PosCommons.XcConfig;
using PosCommons.CustomerScreen;

namespace Sale
{
	public class Run
	{
	    /// <summary>
	    /// Text from the most recent PrintTicket build call. Each call overwrites it, and
	    /// SaleOrderPrint, NewSaleOrderPrint and both label printers do nothing while it is null or
	    /// empty. It is static, so every Run instance and the print worker thread share it.
	    /// </summary>
	    public static string print = "";
	    /// <summary>
	    /// Last three characters of the serial number, set in confirm and passed to the
	    /// NewSaleOrderPrint template; e.g. "A12345" gives "345".
	    /// </summary>
	    public static string pickNum = "";
        private NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #region 销售界面初始化
        /// <summary>
        /// 销售界面初始化
        /// </summary>

        List<SaleItem> list1 = null;
	    /// <summary>
	    /// Set from s4 in confirm; SaleOrderExternalPrint keeps everything from index 9 onward, so
	    /// it must be at least 9 characters long there.
	    /// </summary>
	    public string orderStr = "";
        /// <summary>
        /// Serial number saved by confirm; the label printer prints only its last three characters.
        /// </summary>
        public string serialNoStr = "";
	    /// <summary>
	    /// Shortened order number; each label print overwrites it before passing it to the
	    /// template.
	    /// </summary>
	    public string orderStrtw = "";
	    /// <summary>
	    /// Result of the latest PRODUCT lookup, overwritten for every sale line checked.
	    /// </summary>
	    private List<Product> proListSet = null;
        /// <summary>
        /// Running count of lines whose product type is '112', added to by getSumCount and printed
        /// as the label total by SaleOrderExternalPrint.
        /// </summary>
        public int sumCount = 0;
	    public string language = "";
        /// <summary>
        /// Reads the panel without changing it. realPay is the grid column's summary value and
        /// shouldPay and malingAmount are sums over saleItems, e.g. two lines with shouldPay 3 and
        /// 7 give "10". The OutRes shares the panel's saleItems list rather than a copy of it.
        /// </summary>
        public OutRes SalePanel(SalePanel salePan)
        {
            OutRes outRes = new OutRes();
            outRes.saleItemsOut = salePan.saleItems;
            // Concatenating with "" turns the summary object into a string, and a null summary
            // gives an empty string instead of throwing.
            outRes.realPay = salePan.gridColumn8.SummaryItem.SummaryValue + "";
            outRes.shouldPay = (from w in salePan.saleItems select w.shouldPay).Sum() + "";
            outRes.pauseOrderId = salePan.pauseOrderId;//暂停单编号
            outRes.partyId = salePan.partyId;
            outRes.isPeeling = salePan.isPeeling;
            outRes.malingAmount = (from w in salePan.saleItems select w.malingAmount).Sum() + "";//抹零金额
            outRes.partyIntegral = salePan.partyIntegral; //会员积分
           
            outRes.integralConsumePercent = salePan.integralConsumePercent; // 积分兑换比例
            return outRes;
        }
        #endregion

        #region 小票信息保存
        /// <param name="shouldPayAmount">应收取金额（实际应该支付的金额）</param>
        public bool confirm(List<SaleItem> list0, string s1, string s2, string s3, string changeAmount, string totalDisount, string shouldPayAmount, List<PayItem> list, string s4, string isYd, string qhrq, string saleStatusWin, string otherPromoShareWin, Dictionary<string, object> items,string memberLeftMoney,string printStr,string strPrint,string serialNo)
        {
            // Everything below, including the print hand-off, sits in this try: any exception
            // logs, shows a 3-second tip and returns false; reaching the end returns true.
            try
            {
                #region 优化逻辑，清空界面显示的商品信息；
                PosCommons.UI.ABCPStop.stopSKU();
                // Clears the singleton panel so the next order starts empty; perOrderDic is set to
                // null rather than emptied.
                SalePanel salePanel = Sale.SalePanel.getInstance();
                salePanel.pasueInDate = "";
                salePanel.packIdList.Clear(); //包装ID集合
                salePanel.saleItems.Clear(); //每笔订单显示列表
                // Refresh after clearing saleItems so the grid drops the old rows.
                salePanel.gridView1.RefreshData();
                salePanel.perOrderDic = null; //计算过的单品字典
                salePanel.isHy = ""; //是否是会员
                salePanel.memberLeftMoney = ""; //会员余额
                salePanel.partyId = "";  //会员id
                salePanel.customerId = "";  //客户id
                // Status and non-promo amount come from the caller's status window and replace the
                // panel's values.
                salePanel.saleStatus = saleStatusWin;  //状态窗口的状态数据
                salePanel.otherPromoShare = otherPromoShareWin; //非促销商品金额
                if (salePanel.label6.Visible)
                {
                    salePanel.label6.Visible = false;
                }
                salePanel.getSaleSatusWin(); //刷新transparentPanel状态
                salePanel.getSaleColor();
                salePanel.Show();
                #endregion 

                // The paused-order id is cleared so the SalePanel method does not copy it into the
                // next order's OutRes.
                salePanel.pauseOrderId = null;
                //清掉可乐提示金额
                salePanel.enjoyCxAmount = 0;
                //清掉挂失信息
                salePanel.dwnorderPromoId = "";
                salePanel.dwnorderPromoName = "";
                salePanel.dwnpayAmount = 0;
                //清空英文客显
                PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().proName.Text = "";
                PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().tareCount.Text = "0.000";
                PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().unitPrice.Text = "0.00";
                PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().proWeight.Text = "0.000";
                PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().amount.Text = "0.00";

                PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().gridControl1.DataSource = null;
                PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().label_totalAmount.Text = "0.00";
                PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().label_discountAmount.Text = "0.00";
                PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().label_shouldPayAmount.Text = "0.00";

                //清空中文客显
                PosCommons.CustomerScreen.CustomerScreen.getInstance().proName.Text = "";
                PosCommons.CustomerScreen.CustomerScreen.getInstance().tareCount.Text = "0.000";
                PosCommons.CustomerScreen.CustomerScreen.getInstance().unitPrice.Text = "0.00";
                PosCommons.CustomerScreen.CustomerScreen.getInstance().proWeight.Text = "0.000";
                PosCommons.CustomerScreen.CustomerScreen.getInstance().amount.Text = "0.00";

                PosCommons.CustomerScreen.CustomerScreen.getInstance().gridControl1.DataSource = null;
                PosCommons.CustomerScreen.CustomerScreen.getInstance().label_totalAmount.Text = "0.00";
                PosCommons.CustomerScreen.CustomerScreen.getInstance().label_discountAmount.Text = "0.00";
                PosCommons.CustomerScreen.CustomerScreen.getInstance().label_shouldPayAmount.Text = "0.00";

                // changeAmount must parse as a decimal; non-numeric text throws and ends in the
                // catch before any printing. The dialog shows only for a positive change.
                if (Convert.ToDecimal(changeAmount) > 0)
                {
                    ChangeDialog.show("提示信息", "找零:" + changeAmount);
                    //重设时间
                    ChangeDialog.second = 15;
                    ChangeDialog.dialog.timer1.Enabled = true;
                }
                // Saved for the label printers, which read these fields later on the pool thread.
                list1 = list0;
                serialNoStr = "";
                serialNoStr = serialNo;
                orderStr = s4;
                // When strPrint contains "1", printing happens only if printStr is "打印". E.g. "01"
                // with "打印" prints, "1" with any other printStr skips, and "0" always prints.
                if (strPrint.Contains("1"))
                    {
                    if ( printStr == "打印") {
                        // Takes the last three characters; a serialNo shorter than three throws
                        // ArgumentOutOfRangeException and null throws NullReferenceException, both
                        // ending in the catch.
                        pickNum = serialNo.ToString().Substring((serialNo.Length - 3));
                        PrintTicket.getData(list0, s1, s2, s3, changeAmount, totalDisount, shouldPayAmount, list, s4, null, isYd, qhrq, items, memberLeftMoney, serialNo.ToString().Substring((serialNo.Length - 3)));
                        // Paper type defaults to "1". DoPrint treats "1" and "2" differently and
                        // prints nothing for any other value.
                        string isPrintPaperType = string.IsNullOrEmpty(UserModel.isPrintParameter.printPaperType) ? "1" : UserModel.isPrintParameter.printPaperType; //默认选中新的小票模板
                        // Printing runs on a pool thread, so confirm returns without waiting, and
                        // print failures are only logged in DoPrint and never change this return
                        // value.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(DoPrint),isPrintPaperType);
                    }
                }
                else {
                    pickNum = serialNo.ToString().Substring((serialNo.Length - 3));
                    PrintTicket.getData(list0, s1, s2, s3, changeAmount, totalDisount, shouldPayAmount, list, s4, null, isYd, qhrq, items, memberLeftMoney, serialNo.ToString().Substring((serialNo.Length - 3)));
                    string isPrintPaperType= string.IsNullOrEmpty(UserModel.isPrintParameter.printPaperType) ? "1" : UserModel.isPrintParameter.printPaperType;//默认选中新的小票模板
                    ThreadPool.QueueUserWorkItem(new WaitCallback(DoPrint), isPrintPaperType);
                }
                return true;
            }
            catch (Exception e)
            {
                logger.Error("SalePanel confirm exception:" + e.Message + "===" + e.Source + "===" + e.HelpLink + "===" + e.InnerException + "===" + e.StackTrace);
                PosCommons.UI.TipsDialog.show("提示信息", "失败原因：确认完成单据数据异常，请稍后再试！");
                PosCommons.UI.TipsDialog.second = 3;
                PosCommons.UI.TipsDialog.dialog.timer1.Enabled = true;
                return false;
            }

        }


        #endregion


   

        #region 小票打印
        /// <summary>
        /// Print dispatcher run on a pool thread with the paper type as obj. Any printer setting
        /// that is null or empty becomes "不打印", which the branches below read as "no printer set".
        /// </summary>
        private void DoPrint(object obj)
        {
            try
            {
                string scPrintName = string.IsNullOrEmpty(UserModel.isPrintParameter.scPrintName) ? "不打印" : UserModel.isPrintParameter.scPrintName;
                string scPrintId = string.IsNullOrEmpty(UserModel.isPrintParameter.scPrintId) ? "不打印" : UserModel.isPrintParameter.scPrintId;
                string tbPrintName = string.IsNullOrEmpty(UserModel.isPrintParameter.tbPrintName) ? "不打印" : UserModel.isPrintParameter.tbPrintName;
                // A non-string obj throws InvalidCastException, which is only logged.
                string saleFlag = (string)obj;
                //获取ini文件中打款箱打印边界值，为0代表0-4000，为1代表4000-7000
                string printLimit = OperateIniFile.ReadIniData("System", "printLimit", "", ".\\pos.ini");

                //外带
                if (saleFlag.Equals("2"))
                {
                    // Paper type "2" with a ticket printer set: a receipt, then labels. A
                    // tbPrintName of "1" selects the older SaleOrderPrint layout and any other
                    // name selects the newer one.
                    if (tbPrintName != "不打印") //第一打印机
                    {
                        if (tbPrintName != "不打印" && tbPrintName != "1")
                        {
                            // Build first, then send: NewSaleOrderPrint reads the print field this
                            // line just set.
                            Run.print = PrintTicket.NewSaleOrderPrint();
                            NewSaleOrderPrint();
                        }
                        else
                        {
                            Run.print = PrintTicket.SaleOrderPrint();
                            SaleOrderPrint();
                        }
                        // Labels come after the receipt, and this call overwrites print again.
                        Run.print = PrintTicket.SaleOrderLabelingPrint();
                        SaleOrderLabelingPrint();
                    }
                    else
                    {
                        // With no ticket printer set, a "58mm Series Printer" second printer with
                        // no id set prints the plain receipt; if it has an id, only the colour
                        // receipt is printed.
                        if (scPrintName.Contains("58mm Series Printer")) //第二打印机
                        {
                            if (scPrintId.ToString().Contains("不打印"))
                            {
                                // Here tbPrintName is already "不打印", so this test is false and the
                                // older SaleOrderPrint layout is used.
                                if (tbPrintName != "不打印" && tbPrintName != "1")
                                    {
                                    Run.print = PrintTicket.NewSaleOrderPrint();
                                    NewSaleOrderPrint();
                                }
                                else
                                {
                                    Run.print = PrintTicket.SaleOrderPrint();
                                    SaleOrderPrint();
                                }
                            }
                            else
                            {
                                // The colour receipt is printed by PrintTicket itself and does not
                                // touch print.
                                PrintTicket.SaleOrderPrintColor();
                            }

                        }
                        else
                        {
                            // tbPrintName is "不打印" here too, so the older layout is always chosen.
                            if (tbPrintName != "不打印" && tbPrintName != "1")
                                {
                                Run.print = PrintTicket.NewSaleOrderPrint();
                                NewSaleOrderPrint();
                            }
                            else
                            {
                                Run.print = PrintTicket.SaleOrderPrint();
                                SaleOrderPrint();
                            }

                        }
                    }
                }
                else if (saleFlag.Equals("1"))
                {
                    // Paper type "1": labels first when a ticket printer is set, then the receipt.
                    if (tbPrintName != "不打印")
                    {
                        Run.print = PrintTicket.SaleOrderLabelingPrint();
                        SaleOrderLabelingPrint();
                    }
                    // With limit "0", the template receipt is printed and then
                    // PrintTicket.printTicket runs as well.
                    if (printLimit == "0")//0-4000纸张
                    {
                        if (tbPrintName != "不打印" && tbPrintName != "1")
                        {
                            Run.print = PrintTicket.NewSaleOrderPrint();
                            NewSaleOrderPrint();
                        }
                        else
                        {
                            Run.print = PrintTicket.SaleOrderPrint();
                            SaleOrderPrint();
                        }
                        PrintTicket.printTicket();
                    }
                    else
                    {
                        // Otherwise the same 58mm check chooses between printTicket and the colour
                        // receipt.
                        if (scPrintName.Contains("58mm Series Printer")) //第二打印机
                        {
                            if (scPrintId.ToString().Contains("不打印"))
                            {
                                PrintTicket.printTicket();
                            }
                            else
                            {
                                PrintTicket.SaleOrderPrintColor();
                            }

                        }
                        else
                        {
                            PrintTicket.printTicket();
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                logger.Error("SalePanel DoPrint exception:" + e1.Message + "获取导致当前异常的示例：" + e1.InnerException);
            }
        }
        
        #endregion
            
        #region 售代蜂蜜打印
        /// <summary>
        /// Prints one label per sale line, numbered "i of n": three lines give countNum 1, 2, 3
        /// with sumCount 3. It needs print to be non-empty and list1 to be set by confirm; a null
        /// list1 throws and shows a tip.
        /// </summary>
        public void SaleOrderLabelingPrint()
        {
            try
            {
                if (!string.IsNullOrEmpty(Run.print))
                {
                    int sumCountTem = list1.Count();
                    int countNum1 = 0;
                    for (int i = 0; i < list1.Count(); i++)
                    {
                        DataBase dataBase = new DataBase();
                        countNum1++;
                        string countNum = countNum1.ToString();
                        string sumCount = sumCountTem.ToString();
                        string proName = list1[i].productName.ToString();
                        // Each label gets the current time as it is printed, so labels for one
                        // order can show different seconds.
                        string endTime = DateTime.Now.ToLongTimeString().ToString();
                        string saleNum = list1[i].saleNum.ToString();
                        string unitPrice = list1[i].unitPrice.ToString();
                        string attrName4 = "";
                        // A null or empty attribute becomes ""; otherwise its text is used.
                        if (list1[i].attrName4 != null && list1[i].attrName4.ToString() != "")
                        {
                            attrName4 = list1[i].attrName4.ToString();
                        }
                        else {
                            attrName4 = "";
                        }

                        string attrName3 = "";
                        if (list1[i].attrName3 != null && list1[i].attrName3.ToString() != "")
                        {
                            attrName3 = list1[i].attrName3.ToString();  
                        }
                        else
                        {
                            attrName3 = "";
                        }
                        //开始处理单号，使之变短一些 
                        orderStrtw = serialNoStr.ToString().Substring(serialNoStr.Length - 3);
                        // Label type defaults to "1" (SaleOrderLabelingTypePrint); "2" uses
                        // SaleOrderLabelingPrint; any other value prints no label for any line.
                        string tbPrintTypeName = string.IsNullOrEmpty(UserModel.isPrintParameter.tbPrintTypeName) ? "1" : UserModel.isPrintParameter.tbPrintTypeName;
                        if (tbPrintTypeName.Equals("1"))
                        {
                            // The DLL method is called by name with a positional argument array,
                            // so the order of these nine values is what the template receives.
                            DllInvoke.Invoke("PosPrintTemplate.dll", "PosPrintTemplate.Run", "SaleOrderLabelingTypePrint", new object[]
                            {
                            countNum, sumCount,proName , endTime, saleNum, unitPrice,orderStrtw,attrName4,attrName3
                            }, out object obj);
                        }
                        else if (tbPrintTypeName.Equals("2"))
                        {
                            DllInvoke.Invoke("PosPrintTemplate.dll", "PosPrintTemplate.Run", "SaleOrderLabelingPrint", new object[]
                            {
                            countNum, sumCount,proName , endTime, saleNum, unitPrice,orderStrtw,attrName4,attrName3
                            }, out object obj);
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                logger.Error("SalePanel.Run SaleOrderExternalPrint exception:" + e1.Message + "获取导致当前异常的示例：" + e1.InnerException);
                PosCommons.UI.TipsDialog.show("提示信息", "失败原因：打印加载数据异常，请稍后再试！");
                PosCommons.UI.TipsDialog.second = 3;
                PosCommons.UI.TipsDialog.dialog.timer1.Enabled = true;
            }
        }


        #endregion


        #region 外带打印
        /// <summary>
        /// Prints labels only for lines whose PRODUCT row has SML_PRODUCT_TYPE_ID '112', numbered
        /// among the matches. E.g. lines A(112), B(other), C(112) with sumCount 0 give labels "1 of
        /// 2" and "2 of 2".
        /// </summary>
        public void SaleOrderExternalPrint()
	    {
	        try
	        {
	            if (!string.IsNullOrEmpty(Run.print))
	            {
	                int sumCountTem = list1.Count();
	                int countNum1 = 0;
	                // Adds the match count to sumCount before the loop, so the total is known for
	                // the first label.
	                getSumCount();
	                for (int i = 0; i < list1.Count(); i++)
	                {
	                    DataBase dataBase = new DataBase();
	                    string productRelationsProvidersSonStr =
	                        "SELECT  *  from  PRODUCT  WHERE SML_PRODUCT_TYPE_ID='112'  and PRODUCT_ID = '" +
	                        list1[i].productId.ToString().Replace("'", "''") + "'";
	                    proListSet =
	                        dataBase.getModelList<PosCommons.Model.ProductModel.Product>(productRelationsProvidersSonStr);
	                    if (proListSet != null && proListSet.Count > 0)
	                    {
	                        countNum1++;
	                        string countNum = countNum1.ToString();
	                        // Uses the field total from getSumCount, not the line count held in
	                        // sumCountTem.
	                        string sumCount = this.sumCount.ToString();
                            string proName = list1[i].productName.ToString();
	                        string endTime = DateTime.Now.ToLongTimeString().ToString();
	                        string saleNum = list1[i].saleNum.ToString();
	                        string unitPrice = list1[i].unitPrice.ToString();
	                        // A null attrName4 throws here, which stops the remaining labels and
	                        // shows the tip.
	                        string attrNameTime = list1[i].attrName4.ToString();
	                        int konghua = 22;
	                        // 22 - 13 = 9, so the first nine characters are dropped; e.g. a
	                        // 22-character order number keeps its last 13 characters.
	                        orderStrtw = orderStr.Substring((konghua - 13));
                            
                            DllInvoke.Invoke("PosPrintTemplate.dll", "PosPrintTemplate.Run", "SaleOrderExternalPrint",
                                new object[] { countNum, sumCount, proName, endTime, saleNum, unitPrice, orderStrtw, attrNameTime } , out object obj);

	                    }
	                }
	            }
	        }
	        catch (Exception e1)
	        {
	            logger.Error("SalePanel SaleOrderExternalPrint exception:" + e1.Message + "获取导致当前异常的示例：" + e1.InnerException);
	            PosCommons.UI.TipsDialog.show("提示信息", "失败原因：打印小票加载数据异常，请稍后再试！");
	            PosCommons.UI.TipsDialog.second = 3;
	            PosCommons.UI.TipsDialog.dialog.timer1.Enabled = true;
	        }
	    }
	    #endregion

        #region 查找售代蜂产品的总数
	    /// <summary>
	    /// Runs one PRODUCT query per line and adds 1 to sumCount for each type-'112' match. It
	    /// does not zero sumCount first, so calls on the same Run add up. On an exception it logs
	    /// and keeps the count reached so far.
	    /// </summary>
	    public void getSumCount()
	    {
	        try
	        {
	            for (int i = 0; i < list1.Count(); i++)
	            {
	                DataBase dataBase = new DataBase();
	                string productRelationsProvidersSonStr =
	                    "SELECT  *  from  PRODUCT  WHERE SML_PRODUCT_TYPE_ID='112'  and PRODUCT_ID = '" +
	                    list1[i].productId.ToString().Replace("'", "''") + "'";
	                proListSet =
	                    dataBase.getModelList<PosCommons.Model.ProductModel.Product>(productRelationsProvidersSonStr);
	                if (proListSet != null && proListSet.Count > 0)
	                {
	                    sumCount = sumCount + 1;
	                }
	            }
	        }
	        catch (Exception e1)
	        {
	            logger.Error("SalePanel.Run getSumCount exception:" + e1.Message + "获取导致当前异常的示例：" + e1.InnerException);
	        }
	    }
	    #endregion

        #region 获取打印纸张边界常量
        /// <summary>
        /// Returns CONSTANT_VALUE from the first DLL_CONSTANT row named PRINT_PAPER_LIMIT whose
        /// value is '0', which is therefore "0" when such a row exists; otherwise it returns the
        /// initial value.
        /// </summary>
        private string getConValue()
        {
            string conValue = "";
            DataBase dataBase = new DataBase();
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT  *  FROM DLL_CONSTANT WHERE CONSTANT_VALUE='0' AND CONSTANT_NAME='PRINT_PAPER_LIMIT' ");
            List<DllConstant> constants = dataBase.GetDataSql<DllConstant>(sql.ToString(), null);
            if (constants != null && constants.Count > 0)
            {
                if (!string.IsNullOrEmpty(constants[0].CONSTANT_VALUE))
                {
                    conValue = constants[0].CONSTANT_VALUE;
                }
            }
            return conValue;
        }
        #endregion


	    #region 获取销售界面
        /// <summary>
        /// Gets the singleton panel bound to frm and loads it into frm's content panel.
        /// </summary>
        public void showSale(BaseMainForm frm)
        {            
            SalePanel salePanel = Sale.SalePanel.getInstance(frm);
            frm.LoadFormToPanel(salePanel);
        }
        #endregion

        #region 订单键触发销售界面生成相应模式的订单
        /// <summary>
        /// Shows the singleton panel obtained for frm.
        /// </summary>
        public void showSaleByOperateType(BaseMainForm frm, string operateType)
        {
            SalePanel salePanel = Sale.SalePanel.getInstance(frm);
            salePanel.Show();
        }
        #endregion

        #region 退款销售界面，改变退款商品的商品状态为退款状态
        /// <summary>
        /// 退款销售界面，改变退款商品的商品状态为退款状态
        /// </summary>
        public void returnSale(SalePanel salePan)
        {
            // Errors are only logged, so a failure partway leaves the lines processed so far
            // changed.
            try
            {
                List<SaleItem> listGift = (from w in salePan.saleItems
                                           where w.isGift != null && w.isGift.ToString() != ""
                                           && w.isGift.ToString().Contains("Y")
                                           select w).ToList();
                // Removes only the first line flagged isOrderGift "Y" and marks the panel with
                // retSale "noP".
                int index = salePan.saleItems.FindIndex((SaleItem a) => a.isOrderGift == "Y");
                if (index >= 0)
                {
                    salePan.saleItems.RemoveAt(index);
                    salePan.retSale = "noP"; // 如果有单子赠送，最后剔除，可以不剔除
                    salePan.gridView1.RefreshData();
                }
                // A line with a promo plan whose promoSharing contains "N" keeps its value; every
                // other line gets "Y". E.g. plan "P1" with "N" stays "N", while an empty plan
                // becomes "Y". A null promoPlanId or promoSharing throws and stops the loop.
                for (int i = 0; i < salePan.saleItems.Count; i++)
                {
                    if (salePan.saleItems[i].promoPlanId.ToString() != "" && salePan.saleItems[i].promoSharing.ToString().Contains("N"))
                    {
                        salePan.saleItems[i].promoSharing = salePan.saleItems[i].promoSharing;
                    }
                    else
                    {
                        salePan.saleItems[i].promoSharing = "Y";
                    }
                }
                // Clears the promotion hint amount shown during the sale.
                salePan.enjoyCxAmount = 0;
                // Both customer screens get the grid's discount and payable totals formatted to
                // two places, e.g. 12.5 shows as "12.50"; summary text that is not a number
                // throws.
                PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().label_discountAmount.Text = Convert.ToDecimal(salePan.gridColumn11.SummaryText).ToString("F2"); //打折金额
                PosCommons.CustomerScreen.EnglishCustomerScreen.getInstance().label_shouldPayAmount.Text = Convert.ToDecimal(salePan.gridColumn8.SummaryItem.SummaryValue).ToString("F2"); //应付

                PosCommons.CustomerScreen.CustomerScreen.getInstance().label_discountAmount.Text = Convert.ToDecimal(salePan.gridColumn11.SummaryText).ToString("F2"); //打折金额
                PosCommons.CustomerScreen.CustomerScreen.getInstance().label_shouldPayAmount.Text = Convert.ToDecimal(salePan.gridColumn8.SummaryItem.SummaryValue).ToString("F2"); //应付

                salePan.gridView1.RefreshData();
                salePan.Show();
            }
            catch (Exception e1)
            {
                logger.Error("SalePanel.Run returnSale exception:" + e1.Message + "获取导致当前异常的示例：" + e1.InnerException);
            }
        }
        #endregion


        #region 销售小票打印方法
        /// <summary>
        /// Sends print to the template DLL; any exception is swallowed with no log, so a failed
        /// receipt leaves no trace.
        /// </summary>
        public static void SaleOrderPrint()
        {
            try
            {
                if (!string.IsNullOrEmpty(Run.print))
                {
                    DllInvoke.Invoke("PosPrintTemplate.dll", "PosPrintTemplate.Run", "SaleOrderPrint",
                        new object[] { print }, out object obj);
                }
            }
            catch (Exception ignored)
            {
            }
        }

        /// <summary>
        /// Same as SaleOrderPrint but also passes pickNum, which confirm sets before queueing the
        /// print.
        /// </summary>
        public static void NewSaleOrderPrint()
        {
            try
            {
                if (!string.IsNullOrEmpty(Run.print))
                {
                    DllInvoke.Invoke("PosPrintTemplate.dll", "PosPrintTemplate.Run", "NewSaleOrderPrint",
                        new object[] { print, pickNum }, out object obj);
                }
            }
            catch (Exception ignored)
            {
            }
        }

        #endregion

        #region 促销金额计算值查看

        /// <summary>
        /// Opens the promotion dialog centred and modal, blocking until it closes; saleEntry runs
        /// first only when the flag is true.
        /// </summary>
        public void PromotionInfoForm(BaseMainForm frm, bool salePanel)
        {
            try
            {
                PromotionInfo pro = new PromotionInfo(frm);
                if (salePanel)
                {
                    pro.saleEntry();
                }
                pro.StartPosition = FormStartPosition.CenterScreen;
                pro.ShowDialog();
            }
            catch (Exception e1)
            {
                logger.Error("SalePanel.Run PromotionInfoForm exception:" + e1.Message + "获取导致当前异常的示例：" + e1.InnerException);

            }
        }

        #endregion
    }

}
