/*
 * Reprints the latest sale from the local database. It reads the most recent ORDER_HEADER row with
 * its ORDER_ITEM and PAYMENT rows, turns them into SaleItem and PayItem lists and adds one to the
 * order's PRINT_NUM. It then hands the data to PrintTicket and queues DoPrint on the thread pool,
 * which prints the ticket, labels or both according to the configured printers. The label methods
 * share their state with DoPrint through fields: print, itemListExternal, orderStr, serialNo and
 * sumCount. These fields must be filled before DoPrint runs. Other handlers open the cash drawer,
 * clear the scale's tare, toggle the tool panel and fill the product buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PosCommons.UI;
using PosCommons.Database;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Drawing.Drawing2D;
using Payment;
using System.Runtime.InteropServices;
using System.Web;
using NLog;
using PosCommons.UI.UIView;
using PosCommons.Log;
using PosCommons.Moudule;
using PosCommons.Model.UserModel;
using PosCommons.Model.ProductModel;
using PosCommons.GlobalShare;
using PosCommons.OperateIniFile;
using PosCommons.Print;
using Newtonsoft.Json;
using AxWMPLib;
using PosCommons.CommonMethod;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Util;
using PosCommons.Model.QrcodeModel;
using PosCommons.zanzh.Out;
using PosCommons.Model;
using PosCommons.Moudule.Service; 
using PosCommons.Moudule.DLL;
using DevExpress.XtraGrid.Views.Grid;

namespace Sale
{
    public partial class SalePanel : BaseForm
    {
        #region 变量
        /// <summary>
        /// Writes one SalePosLog row, with OPERAT_TYPE "5", for each item of the most recently
        /// updated order. It uses the same "latest order" query as printConfirmBtn_Click, and the
        /// error text ties it to reprinting. If no order exists, or the order has no items, it
        /// inserts nothing.
        /// </summary>
        private void getSimpleButton4()
        {
            try
            {
                //定义临时变量用来存放 前台数据 
                DateTime posting = new DateTime();
                // The posting date comes back through the ref argument and is stamped on every log
                // row as POSTING_DATE.
                var result1 = PosCommons.Database.BLL.DbBLL.getPostingData(storeId, ref posting);
                List<SalePosLog> salePosLog = new List<SalePosLog>();
                //定义前台变量-小票号
                string orderId = "";
                List<SaleItem> itemsve = new List<SaleItem>();
                //查询前台数据显示在结算中
                Dictionary<string, object> para1 = new Dictionary<string, object>();

                //定义sql语句查询出最上一个orderid
                string sql1 = "SELECT top 1 ORDER_ID,GRAND_TOTAL,DISPLAY_PRICE,IS_PEELING,PRINT_NUM,SALE_AMOUNT,MALING_AMOUNT FROM ORDER_HEADER ORDER BY LAST_UPDATED_STAMP DESC";
                DataBase db = new DataBase();
                // The latest order is the one with the newest LAST_UPDATED_STAMP. A null row means
                // the table is empty and nothing else runs.
                DataRow row1 = db.GetDataRow(sql1);
                if (row1 != null)
                {
                    orderId = row1["ORDER_ID"].ToString();
                    para1.Add("orderId", orderId);
                    // ORDER_ITEM_SEQ_ID is converted to INT for sorting, so sequence "10" comes
                    // after "9" instead of after "1".
                    string sql2 = "SELECT * FROM ORDER_ITEM  WHERE ORDER_ID = @orderId ORDER BY CONVERT(INT,ORDER_ITEM_SEQ_ID)";
                    DataTable dt3 = db.GetDataTable(sql2, para1);
                    if (dt3 != null && dt3.Rows.Count > 0)
                    {
                        foreach (DataRow drow1 in dt3.Rows)
                        {
                            // Each log row gets a new GUID as SERIALNO and IS_SYNC "0". REMARK
                            // holds the order id, so the rows can be traced back to the reprinted
                            // order.
                            SalePosLog log = new SalePosLog();
                            log.STORE_ID = UserLoginModel.PRODUCT_STORE_ID;
                            log.SERIALNO = Guid.NewGuid().ToString();
                            // Formatting the time and parsing it back cuts it to whole seconds.
                            // For example, 12:30:05.734 is stored as 12:30:05.
                            log.OPERAT_DATE = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            log.POSTING_DATE = posting;
                            log.POS_NO = scaleId;
                            log.USER_ID = UserLoginModel.USER_LOGIN_ID;
                            log.OPERAT_TYPE = "5";
                            string pcount = "0.00";
                            // The amount logged is UNIT_PRICE when it is present. When UNIT_PRICE
                            // is empty, DISPLAY_PRICE is used if it is zero or more, and otherwise
                            // "0.00". For example, an empty UNIT_PRICE with a DISPLAY_PRICE of
                            // 12.50 logs 12.50, and a DISPLAY_PRICE of -3 logs 0.00.
                            if (drow1["UNIT_PRICE"].ToString() == "")
                            {
                                if (drow1["DISPLAY_PRICE"].ToString() != null && Convert.ToDecimal(drow1["DISPLAY_PRICE"].ToString()) >= 0)
                                {
                                    pcount = drow1["DISPLAY_PRICE"].ToString();
                                }
                                else
                                {
                                    pcount = "0.00";
                                }
                            }
                            else
                            {
                                pcount = drow1["UNIT_PRICE"].ToString();
                            }
                            log.OPERAT_TOTAL = Convert.ToDecimal(pcount);
                            // The product id is stored in OPERAT, so each log row stands for one
                            // product line of the order.
                            log.OPERAT = drow1["PRODUCT_ID"].ToString();
                            log.REMARK = orderId;
                            log.IS_SYNC = "0";
                            log.CREATED_STAMP = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            salePosLog.Add(log);
                        }
                        // All rows of the order are passed to InsertAllItemData in one call, after
                        // the loop has built the whole list.
                        ReturnBaseModel recoedd = PosCommons.Database.BLL.DbBLL.InsertAllItemData(salePosLog);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a price that is not a decimal, is logged with its inner
                // exception and shown in a tip dialog that closes after three seconds.
                logger.Error("SalePanel getSimpleButton4 exception:" + ex.Message + "获取导致当前异常的示例：" + (ex.InnerException == null ? "" : ex.InnerException.ToString()));
                TipsDialog.show("提示信息", "失败原因：重打小票商品数据插入日志失败，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }
        #endregion

        #region  操作订单
        /// <summary>
        /// Reprint handler. It loads the newest order, builds the item and payment lists the ticket
        /// needs, adds one to PRINT_NUM and starts printing in the background. The same
        /// latest-order rule as getSimpleButton4 decides which sale is reprinted.
        /// </summary>
        private void printConfirmBtn_Click(object sender, EventArgs e)
        {
            try
            {
                
                string orderId = "";
                string sum_pay = "";
                string should_pay = "";
                string is_peeling = "";
                string change = "";
                string malingAmount = "";
                string displayPrice = "";
                string makeup = "";
                string storeCode = string.Empty;
                string storeName = string.Empty;
                // serialNo is a field, reset here and refilled from SERIAL_NO.
                // SaleOrderLabelingPrint later reads its last three characters on the print
                // thread.
                serialNo = "";
                List<SaleItem> itemList = new List<SaleItem>();
                List<PayItem> payList = new List<PayItem>();
                Dictionary<string, object> para = new Dictionary<string, object>();

                string sql = "SELECT top 1 ORDER_ID,GRAND_TOTAL,DISPLAY_PRICE,IS_PEELING,PRINT_NUM,SALE_AMOUNT,MALING_AMOUNT,ATTR_NAME7,SERIAL_NO FROM ORDER_HEADER ORDER BY LAST_UPDATED_STAMP DESC";
                DataBase db = new DataBase();
                DataRow row = db.GetDataRow(sql);
                if (row != null && sql.Length > 0)
                {
                    string printNum = row["PRINT_NUM"].ToString();
                    orderId = row["ORDER_ID"].ToString();
                    sum_pay = row["GRAND_TOTAL"].ToString();
                    // The names are crossed over: malingAmount holds SALE_AMOUNT and makeup holds
                    // MALING_AMOUNT. The code below uses them under these names.
                    malingAmount = row["SALE_AMOUNT"].ToString();
                    makeup = row["MALING_AMOUNT"].ToString();
                    displayPrice = row["DISPLAY_PRICE"].ToString();
                    serialNo = row["SERIAL_NO"].ToString();
                    // change is DISPLAY_PRICE minus MALING_AMOUNT. For example, 50.00 and 0.50
                    // give 49.50. An empty or non-numeric value throws and ends in the catch.
                    change = (Convert.ToDecimal(displayPrice) - Convert.ToDecimal(makeup)).ToString();
                    is_peeling = row["IS_PEELING"].ToString();
                    para.Add("orderId", orderId);
                    // Each item row is joined to its product, the product's sale UOM and its store
                    // enable row. This is how PRODUCT_NAME, DESCRIPTION (the unit name),
                    // OTHER_NAME and ABBREVIATION become available on the item.
                    string sqlTrait = "SELECT * FROM ORDER_ITEM  o LEFT JOIN PRODUCT p on p.PRODUCT_ID=o.PRODUCT_ID LEFT JOIN UOM u ON u.UOM_ID=p.SALE_UNIT LEFT JOIN PRODUCT_STORE_IS_ENABLE PSIE ON PSIE.PRODUCT_ID = o.PRODUCT_ID  WHERE o.ORDER_ID = @orderId ORDER BY CONVERT(INT,o.ORDER_ITEM_SEQ_ID)";
                    string sql2 = "SELECT * FROM PAYMENT WHERE ORDER_ID = @orderId ";
                    List<PaymentModel> m = new List<PaymentModel>();
                    // The payments query runs twice, once into a DataTable and once into the
                    // PaymentModel list m. Only the DataTable is read below.
                    DataTable dt_trait = db.GetDataTable(sqlTrait, para);
                    DataTable dt_dishcishcount = db.GetDataTable(sql2, para);
                    m = db.getModelList<PaymentModel>(sql2,para);
                    if (dt_trait != null && dt_trait.Rows.Count > 0)
                    {
                        foreach (DataRow row1 in dt_trait.Rows)
                        {
                            SaleItem item = new SaleItem();
                            item.saleItemIndex = row1["ORDER_ITEM_SEQ_ID"].ToString();
                            item.productId = row1["PRODUCT_ID"].ToString();
                            item.productTypeId = queryProType(item.productId);
                            item.proTare = Convert.ToDecimal(0.0);
                            item.saleUnitName = row1["DESCRIPTION"].ToString();
                            // Tare is only filled when the order was peeled (IS_PEELING "Y"). It
                            // is taken from MINOR_QUANTITY, and an empty value counts as 0.
                            if (is_peeling.Equals("Y"))
                            {
                                // For the three listed product ids, when ATTR_NAME6 is "半只", the
                                // tare stays 0 even on a peeled order.
                                if (row1["ATTR_NAME6"].ToString() == "半只" &&
                                    (row1["PRODUCT_ID"].ToString() == "10276" || row1["PRODUCT_ID"].ToString() == "10004" || row1["PRODUCT_ID"].ToString() == "16304"))
                                {

                                }
                                else
                                {
                                    string value = row1["MINOR_QUANTITY"].ToString();
                                    item.proTare = string.IsNullOrEmpty(value) ? Convert.ToDecimal(0.0) : Convert.ToDecimal(value);
                                }
                            }
                            // unitPrice is the product's list price, shouldPay is the line's
                            // DISPLAY_PRICE, malingAmount is BASE_PRICE and realPay (below) is
                            // UNIT_PRICE.
                            item.unitPrice = Convert.ToDecimal(row1["PRODUCT_UNIT_PRICE"].ToString());
                            item.productName = row1["PRODUCT_NAME"].ToString();
                            item.shouldPay = Convert.ToDecimal(row1["DISPLAY_PRICE"].ToString());
                            item.malingAmount = Convert.ToDecimal(row1["BASE_PRICE"].ToString());
                            // A gift line's whole DISPLAY_PRICE counts as discount. Otherwise
                            // DISCOUNT_AMOUNT and ATTR_NAME1 are added when both are positive. For
                            // example, 2.00 and 1.50 give 3.50.
                            if (row1["IS_GIFT"].ToString() == "Y")
                            {
                                item.discountAmount = Convert.ToDecimal(row1["DISPLAY_PRICE"].ToString());
                            }
                            else
                            {
                                if (Convert.ToDecimal(row1["DISCOUNT_AMOUNT"]) > 0 && Convert.ToDecimal(row1["ATTR_NAME1"]) > 0)
                                {
                                    item.discountAmount = Convert.ToDecimal(row1["DISCOUNT_AMOUNT"].ToString()) + Convert.ToDecimal(row1["ATTR_NAME1"].ToString());
                                }
                                else if (Convert.ToDecimal(row1["DISCOUNT_AMOUNT"]) > 0)
                                {
                                    item.discountAmount = Convert.ToDecimal(row1["DISCOUNT_AMOUNT"].ToString());
                                }
                                else
                                {
                                    item.discountAmount = Convert.ToDecimal(row1["ATTR_NAME1"].ToString());
                                }
                            }
                            item.realPay = Convert.ToDecimal(row1["UNIT_PRICE"].ToString());
                            item.saleNum = Convert.ToDecimal(row1["QUANTITY"].ToString());
                            item.attrName6 = row1["ATTR_NAME6"].ToString();
                            item.attrName4 = row1["ATTR_NAME4"].ToString();
                            item.attrName3 = row1["ATTR_NAME3"].ToString();
                            item.otherName = row1["OTHER_NAME"].ToString();
                            item.abbreviation = row1["ABBREVIATION"].ToString();

                            itemList.Add(item);
                        }
                    }
                    // One PayItem is built for each PAYMENT row of the order, in the order the
                    // query returns them.
                    if (dt_dishcishcount != null && dt_dishcishcount.Rows.Count > 0)
                    {
                        foreach (DataRow row2 in dt_dishcishcount.Rows)
                        {
                            PayItem payItem = new PayItem();
                            payItem.paymentId = row2["PAYMENT_ID"].ToString();
                            payItem.extPaymentId = row2["EXT_PAYMENT_ID"].ToString();
                            payItem.maxAmount = Convert.ToDecimal(row2["MAX_AMOUNT"].ToString());
                            payItem.changeAmount = Convert.ToDecimal(row2["CHANGE_AMOUNT"].ToString());
                            // otherName and payMethodTypeId both hold the raw
                            // PAYMENT_METHOD_TYPE_ID. A null PAY_NOTE becomes an empty string.
                            payItem.otherName = row2["PAYMENT_METHOD_TYPE_ID"].ToString();
                            payItem.payMethodTypeId = row2["PAYMENT_METHOD_TYPE_ID"].ToString();
                            payItem.payNote = row2["PAY_NOTE"] == DBNull.Value ? "" : row2["PAY_NOTE"].ToString();
                           
                            // CASH gets a fixed display name. Every other method type is looked up
                            // through queryPayDes.
                            if (payItem.payMethodTypeId == "CASH")
                            {
                                    payItem.payMethod = "现金";
                                
                            }
                            else
                            {
                                payItem.payMethod = queryPayDes(payItem.payMethodTypeId);
                            }
                            
                            payItem.shouldAmount = Convert.ToDecimal(row2["SHOULD_AMOUNT"].ToString());
                            payItem.statusId = row2["STATUS_ID"].ToString();
                            payList.Add(payItem);
                        }
                    }
                    // should_pay is what all payment rows took (MAX_AMOUNT), as the sale's own
                    // receipt shows it, and give_change that minus GRAND_TOTAL. Cash 40 with a
                    // rounding line of 0.08 against a total of 37.48 gives 40.08 - 37.48 = 2.60.
                    should_pay = payList.Sum(p => p.maxAmount).ToString();
                    string give_change = (Convert.ToDecimal(should_pay) - Convert.ToDecimal(sum_pay)).ToString();
                    // The stored count goes up by one, so "3" becomes "4". An empty PRINT_NUM
                    // throws and ends in the catch before anything is printed.
                    printNum = (Convert.ToInt16(printNum) + 1).ToString();
                    // Only the reprinted order is counted.
                    string sqlord = "UPDATE ORDER_HEADER SET PRINT_NUM = '" + printNum + "' WHERE ORDER_ID = @orderId";
                    db.update(new List<string> { sqlord }, new List<Dictionary<string, object>> { para });
                    // A fixed storeCode "no" and an empty store name are what this reprint passes
                    // to getData.
                    storeCode="no";
                    storeName ="";
                    // These fields are read later by SaleOrderLabelingPrint and
                    // SaleOrderExternalPrint on the print thread. They must be set before DoPrint
                    // is queued.
                    itemListExternal = itemList;
                    orderStr = orderId;
                    // The last argument is the last three characters of SERIAL_NO. For example,
                    // "...A0123" gives "123". A serial shorter than three characters throws here
                    // and nothing is printed.
                    PrintTicket.getData(itemList, sum_pay, "0.00", should_pay, give_change, malingAmount, change, payList, orderId,null, storeCode, storeName, null,null, serialNo.ToString().Substring(serialNo.Length - 3));

                    // When no paper type is configured, "1" is used. DoPrint receives this value
                    // as its state object.
                    String printPaperType = string.IsNullOrEmpty(isPrintParameter.printPaperType) ? "1" : isPrintParameter.printPaperType;
                    // Printing runs on a thread-pool thread, so the click handler returns without
                    // waiting for the printer.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(DoPrint), printPaperType);
                }
                else
                {
                    // Shown when ORDER_HEADER has no rows, so there is no sale to reprint.
                    NewMessageDialog.showDialog("提示信息", "未查到销售流水，无法打印！");
                    return;
                }
                
            }
             
            catch (Exception ex)
            {
                logger.Error("SalePanel printConfirmBtn_Click exception:" + ex.Message + "获取导致当前异常的示例：" + (ex.InnerException == null ? "" : ex.InnerException.ToString()));
                TipsDialog.show("提示信息", "失败原因：重打小票数据查询异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Chooses what to print from the paper type passed in ("1" or "2") and from the configured
        /// printers. Any other paper type prints nothing. Errors are only logged, because this runs
        /// on a worker thread.
        /// </summary>
        private void DoPrint(object obj)
        {
            try
            {
                // "不打印" is used as the marker for a printer that is not configured. The branches
                // below compare against it.
                String scPrintName = string.IsNullOrEmpty(isPrintParameter.scPrintName) ? "不打印" : isPrintParameter.scPrintName;
                String scPrintId = string.IsNullOrEmpty(isPrintParameter.scPrintId) ? "不打印" : isPrintParameter.scPrintId;
                String tbPrintName = string.IsNullOrEmpty(isPrintParameter.tbPrintName) ? "不打印" : isPrintParameter.tbPrintName;
                String printPaperType = (String)obj;
                // printLimit is read from the System section of pos.ini. Only its value "0"
                // changes the branch taken for paper type "1".
                String printLimit = OperateIniFile.ReadIniData("System", "printLimit", "", ".\\pos.ini");
                // Paper type "2" with a label printer configured prints the ticket through
                // SaleOrderPrint and then one label for each item. print is set first in each
                // case, because both methods read that field.
                if (printPaperType.Equals("2"))//打印小票和标签
                {
                    if (tbPrintName != "不打印")
                    {
                        //外带
                        print = PrintTicket.SaleOrderPrint();
                        SaleOrderPrint();
                        //打印标签
                        print = PrintTicket.SaleOrderLabelingPrint();
                        SaleOrderLabelingPrint();
                    }
                    else
                    {
                        // Without a label printer, a printer whose name contains "58mm Series
                        // Printer" and that has a printer id uses SaleOrderPrintColor. Every other
                        // case prints the plain ticket.
                        if (scPrintName.Contains("58mm Series Printer"))
                        {
                            if (!scPrintId.ToString().Contains("不打印"))
                            {
                                PrintTicket.SaleOrderPrintColor();
                            }
                            else
                            {
                                print = PrintTicket.SaleOrderPrint();
                                SaleOrderPrint();
                            }
                        }
                        else
                        {
                            print = PrintTicket.SaleOrderPrint();
                            SaleOrderPrint();
                        }

                    }

                }

                else if (printPaperType.Equals("1"))//打印小票
                {
                    // Paper type "1" prints labels first when a label printer is configured, and
                    // then the ticket.
                    if (tbPrintName != "不打印")
                    {
                        print = PrintTicket.SaleOrderLabelingPrint();
                        SaleOrderLabelingPrint();
                    }
                    // With printLimit "0", the template ticket is printed through SaleOrderPrint
                    // and PrintTicket.printTicket is also called. Otherwise the same 58mm rule as
                    // above chooses between SaleOrderPrintColor and printTicket.
                    if (printLimit == "0")
                    {
                        print = PrintTicket.SaleOrderPrint();
                        SaleOrderPrint();
                        PrintTicket.printTicket();
                    }
                    else
                    {
                        if (scPrintName.Contains("58mm Series Printer"))
                        {
                            if (!scPrintId.ToString().Contains("不打印"))
                            {
                                PrintTicket.SaleOrderPrintColor();
                            }
                            else
                            {
                                PrintTicket.printTicket();
                            }
                        }
                        else
                        {
                            PrintTicket.printTicket();
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel DoPrint exception:" + ex.Message + "获取导致当前异常的示例：" + (ex.InnerException == null ? "" : ex.InnerException.ToString()));
            }
        }

        /// <summary>
        /// Prints one label for every entry in itemListExternal. Each label shows its position, the
        /// item count, the name, the time, the quantity and the unit price, plus the serial suffix
        /// and two attributes. The labels go to a template method in PosPrintTemplate.dll.
        /// </summary>
        public void SaleOrderLabelingPrint()
        {
            try
            {
                // Nothing is printed unless DoPrint has already stored a non-empty string in
                // print.
                if (!string.IsNullOrEmpty(print))
                {
                        // Labels are numbered against the full item count. With three items the
                        // labels read 1 of 3, 2 of 3 and 3 of 3.
                        int totalSum = itemListExternal.Count();
                        int indexCount = 0;
                        for (int i = 0; i < itemListExternal.Count(); i++)
                        {
                            object outParameter;
                            DataBase db = new DataBase();
                            indexCount++;
                            string givenNumber = indexCount.ToString();//商品排序标号
                            string givenMerchandiseCount = totalSum.ToString();  //商品总数
                            string givenCommodityName = itemListExternal[i].productName.ToString();//商品名称
                            string givenTimeOfDay = DateTime.Now.ToLongTimeString().ToString(); //小票打印时间
                            string givenCommoditysNumber = itemListExternal[i].saleNum.ToString(); //商品数量
                            string givenMerchandiseUnitPrice = itemListExternal[i].unitPrice.ToString();  //商品单价
                            string payOrderString = ""; //订单号                          
                            // attrName4 goes on the label as its order string and attrName3 as its
                            // double name. A null or empty value becomes an empty string.
                            if (itemListExternal[i].attrName4 != null && itemListExternal[i].attrName4.ToString() != "")
                            {
                                payOrderString = itemListExternal[i].attrName4.ToString();
                            }
                            else
                            {
                                payOrderString = "";
                            }
                            string bothName = ""; //双名称
                            if (itemListExternal[i].attrName3 != null && itemListExternal[i].attrName3.ToString() != "")
                            {
                            bothName = itemListExternal[i].attrName3.ToString();
                            }
                            else
                            {
                            bothName = "";  
                            }
                            // The label's order number is the last three characters of the
                            // serialNo set by printConfirmBtn_Click.
                            orderStrtw = serialNo.ToString().Substring(serialNo.Length - 3);

                            // tbPrintTypeName "1" (or unset) calls the SaleOrderLabelingTypePrint
                            // template, and "2" calls SaleOrderLabelingPrint. Any other value
                            // prints no labels.
                            string printTypeName = string.IsNullOrEmpty(isPrintParameter.tbPrintTypeName) ? "1" : isPrintParameter.tbPrintTypeName;
                            if (printTypeName.Equals("1"))//1打印明细
                            {
                                DllInvoke.Invoke("PosPrintTemplate.dll", "PosPrintTemplate.Run", "SaleOrderLabelingTypePrint", new object[]{givenNumber,givenMerchandiseCount,givenCommodityName,
                                            givenTimeOfDay,givenCommoditysNumber,givenMerchandiseUnitPrice,orderStrtw,payOrderString,bothName },out outParameter);
                            }
                            else if (printTypeName.Equals("2"))//2打印汇总
                            {
                                DllInvoke.Invoke("PosPrintTemplate.dll", "PosPrintTemplate.Run", "SaleOrderLabelingPrint", new object[]{givenNumber,givenMerchandiseCount,givenCommodityName,
                                            givenTimeOfDay,givenCommoditysNumber,givenMerchandiseUnitPrice,orderStrtw,payOrderString,bothName },out outParameter);
                            }
                        }
                    
                }
            }
            catch (Exception ex)
            {
                // The logged method name is SaleOrderExternalPrint, although the failure happened
                // in SaleOrderLabelingPrint.
                logger.Error("SalePanel SaleOrderExternalPrint exception:" + ex.Message + "获取导致当前异常的示例：" + (ex.InnerException == null ? "" : ex.InnerException.ToString()));
                TipsDialog.show("提示信息", "失败原因：订单打印数据加载异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }

        }
        /// <summary>
        /// Like SaleOrderLabelingPrint, but it only prints items whose product has
        /// SML_PRODUCT_TYPE_ID '112'. Both the numbering and the total count only those products.
        /// </summary>
        public void SaleOrderExternalPrint()
        {
            try
            {
                if (!string.IsNullOrEmpty(print))
                {
                    int totalSum = itemListExternal.Count();
                    int indexCount = 0;
                    // getSumCount adds the number of matching items to the sumCount field, which
                    // is then printed as the total on each label.
                    getSumCount();
                    for (int i = 0; i < itemListExternal.Count(); i++)
                    {
                        object outParameter;
                        DataBase db = new DataBase();
                        // This is the same per-item query as in getSumCount, so an item printed
                        // here is also counted there.
                        string sql = "SELECT  *  from  PRODUCT  WHERE SML_PRODUCT_TYPE_ID='112'  and PRODUCT_ID = @productId";
                        Dictionary<string, object> para = new Dictionary<string, object>();
                        para.Add("productId", itemListExternal[i].productId.ToString());
                        proListSet = db.getModelList<Product>(sql, para);
                        if (proListSet != null && proListSet.Count > 0)
                        {
                            // indexCount only advances for matching items. With five items, of
                            // which two match, the labels read 1 and 2.
                            indexCount++;
                            string givenNumber = indexCount.ToString();//商品排序标号
                            string givenMerchandiseCount = sumCount.ToString();  //商品总数
                            string givenCommodityName = itemListExternal[i].productName.ToString();//商品名称
                            string givenTimeOfDay = DateTime.Now.ToLongTimeString().ToString(); //小票打印时间
                            string givenCommoditysNumber = itemListExternal[i].saleNum.ToString(); //商品数量
                            string givenMerchandiseUnitPrice = itemListExternal[i].unitPrice.ToString();  //商品单价
                            string bothName = itemListExternal[i].attrName4.ToString(); //双名称
                            int count2 = 22;
                            // The start index is 22 - 13 = 9, so a 22-character orderStr keeps its
                            // last 13 characters. A string shorter than 9 characters throws and
                            // ends in the catch.
                            orderStrtw = orderStr.Substring(count2 - 13);

                            string printTypeName = string.IsNullOrEmpty(isPrintParameter.tbPrintTypeName) ? "1" : isPrintParameter.tbPrintTypeName;
                            if (printTypeName.Equals("1"))//1打印明细
                            {
                                DllInvoke.Invoke("PosPrintTemplate.dll", "PosPrintTemplate.Run", "SaleOrderExternalTypePrint", new object[]{givenNumber,givenMerchandiseCount,givenCommodityName,
                                            givenTimeOfDay,givenCommoditysNumber,givenMerchandiseUnitPrice,orderStrtw,bothName},out outParameter);
                            }
                            else if (printTypeName.Equals("2"))//2打印汇总
                            {
                                DllInvoke.Invoke("PosPrintTemplate.dll", "PosPrintTemplate.Run", "SaleOrderExternalPrint", new object[]{givenNumber,givenMerchandiseCount,givenCommodityName,
                                            givenTimeOfDay,givenCommoditysNumber,givenMerchandiseUnitPrice,orderStrtw,bothName},out outParameter);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel SaleOrderExternalPrint exception:" + ex.Message + "获取导致当前异常的示例：" + (ex.InnerException == null ? "" : ex.InnerException.ToString()));
                TipsDialog.show("提示信息", "失败原因：订单打印数据加载异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }

        }
        /// <summary>
        /// Queries PRODUCT once for each item in itemListExternal. It adds one to the shared
        /// sumCount for each item whose product has SML_PRODUCT_TYPE_ID '112'. Errors are only
        /// logged.
        /// </summary>
        public void getSumCount()
        {
            try
            {
           

            for (int i = 0; i < itemListExternal.Count(); i++)
            {
                DataBase db = new DataBase();
                string sql = "SELECT  *  from  PRODUCT  WHERE SML_PRODUCT_TYPE_ID='112'  and PRODUCT_ID = @productId";
                Dictionary<string, object> para = new Dictionary<string, object>();
                para.Add("productId", itemListExternal[i].productId.ToString());
                proListSet = db.getModelList<Product>(sql, para);
                if (proListSet != null && proListSet.Count > 0)
                {
                    sumCount++;
                }
             }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel getSumCount exception:" + ex.Message + "获取导致当前异常的示例：" + (ex.InnerException == null ? "" : ex.InnerException.ToString()));
            }
        }



        /// <summary>
        /// Sends the whole print string to the SaleOrderPrint template of PosPrintTemplate.dll.
        /// Because the method is static, print must be a static field, and the caller must assign
        /// it first.
        /// </summary>
        public static void SaleOrderPrint()
        {
            try
            {
                if (!string.IsNullOrEmpty(print))
                {
                    object outParameter;
                            DllInvoke.Invoke("PosPrintTemplate.dll", "PosPrintTemplate.Run", "SaleOrderPrint", new object[]{print },out outParameter);
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// The query only matches a PRINT_PAPER_LIMIT row whose CONSTANT_VALUE is already '0'. So
        /// the method returns "0" when such a row exists and an empty string otherwise.
        /// </summary>
        private string getConValue()
        {
            string ConValue = "";
            DataBase db = new DataBase();
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT  *  FROM DLL_CONSTANT WHERE CONSTANT_VALUE='0' AND CONSTANT_NAME='PRINT_PAPER_LIMIT' ");

            List<DllConstant> dllConstant = db.GetDataSql<DllConstant>(strSql.ToString(), null);
            if (dllConstant != null && dllConstant.Count > 0)
            {
                if (!string.IsNullOrEmpty(dllConstant[0].CONSTANT_VALUE))
                {
                    ConValue = dllConstant[0].CONSTANT_VALUE;
                }
            }
            return ConValue;

        }
        /// <summary>
        /// Runs the product lookup on the trimmed goodsId text. Blank input does nothing.
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(goodsId.Text.Trim()))
                {
                    productQuery(goodsId.Text.Trim());
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel okBtn_Click exception:" + ex.Message + "获取导致当前异常的示例：" + (ex.InnerException == null ? "" : ex.InnerException.ToString()));
                TipsDialog.show("提示信息", "失败原因：快速输入确定按钮加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Opens a modal window showing the product and the weight and price read from a QR code.
        /// products must hold at least one entry, because only products[0] is shown.
        /// </summary>
        private void getQrcodeInfoView(List<Product> products, QrcodeInfo qrcodeInfo, string proSalePrice)
        {
            // The label's window shows what was scanned; its confirm button sells the label.
            getQrcodeInfoWin = new GetQrcodeInfoWin();
            getQrcodeInfoWin.label1.Text = products[0].productName;
            // The weight gets three decimals and the price two. For example, 0.5 and 12.5 display
            // as "0.500    12.50".
            getQrcodeInfoWin.label2.Text = qrcodeInfo.productWeight.ToString("0.000") + "    " + qrcodeInfo.productTotalPrice.ToString("F2");
            // The handler captures the three arguments, so the confirm button passes this scan's
            // data to getQrcodeInfo_Click.
            getQrcodeInfoWin.confirmBtn.Click += delegate { getQrcodeInfo_Click(products, qrcodeInfo, proSalePrice); };
            getQrcodeInfoWin.ShowDialog();
        }
        #endregion

        #region 按钮事件
        /// <summary>
        /// Toggles panel4 on each click.
        /// </summary>
        private void soundButton8_Click(object sender, EventArgs e)
        {
            try
            {
                if (!panel4.Visible)
                    panel4.Visible = true;
                else panel4.Visible = false;
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel soundButton8_Click exception:" + ex.Message + "获取导致当前异常的示例：" + (ex.InnerException == null ? "" : ex.InnerException.ToString()));
                TipsDialog.show("提示信息", "失败原因：快速输入确定按钮加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Hides panel4 before opening the cash drawer, so the panel is gone even if the drawer
        /// call fails.
        /// </summary>
        private void soundButton1_Click(object sender, EventArgs e)
        {
            try
            {
                panel4.Visible = false;
                OpenCashDrawerEx();
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel soundButton1_Click exception:" + ex.Message + "获取导致当前异常的示例：" + (ex.InnerException == null ? "" : ex.InnerException.ToString()));
                TipsDialog.show("提示信息", "失败原因：开钱箱加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Clears the tare. The scale brand is read from pos.ini: "JY" goes through JYScaleHelper,
        /// and any other brand calls clear_tare and turns its result code into a message.
        /// </summary>
        private void soundButton5_Click(object sender, EventArgs e)
        {
            try
            {
                String printBrand = OperateIniFile.ReadIniData("Config", "ScaleBrand", "", ".\\pos.ini");
                if (!string.IsNullOrEmpty(printBrand) && printBrand.Equals("JY"))
                {
                    JYScaleHelper helper = new JYScaleHelper();
                    helper.InitSerialPort();
                    helper.Open();
                    String error = "";
                    // The helper's port is set up and opened before the clear and closed after it.
                    // The error text it returns is not shown.
                    helper.ClearScale(ref error);
                    helper.Close();
                }
                else
                {
                    panel4.Visible = false;
                    int result = 0;
                    // clear_tare receives a 32-byte buffer and returns the status code handled by
                    // the switch below.
                    Byte[] str = new Byte[32];
                    try
                    {
                        result = clear_tare(str);
                        // Negative codes are shown as communication failures. The positive codes
                        // listed are refusals from the scale, 0xf0 is the only code reported as
                        // success, and any other value gets the general failure message.
                        switch (result)
                        {
                            case -1:
                                NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Sure, "IDNET_Service与串口通讯异常");
                                break;
                            case -2:
                                NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Sure, "IDNET_Service与数传通讯异常");
                                break;
                            case -3:
                                NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Sure, "与数传语法、逻辑/无法执行、内部函数错误");
                                break;
                            case -8:
                                NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Sure, "与IDNET_Service连接失败");
                                break;
                            case -9:
                                NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Sure, "与IDNET_Service数据通讯错误");
                                break;
                            case 1:
                                NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Sure, "不合法规禁止操作");
                                break;
                            case 2:
                                NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Sure, "欠载");
                                break;
                            case 3:
                                NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Sure, "过载超出去皮范围");
                                break;
                            case 5:
                                NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Sure, "数据处理异常");
                                break;
                            case 0xf0:
                                NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Sure, "清皮成功");
                                break;
                            default:
                                NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Sure, "清皮失败");
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Error("SalePanel soundButton5_Click exception:" + ex.Message);
                        NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Error, "系统异常,请稍后再试!");
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel soundButton5_Click exception:" + ex.Message + "获取导致当前异常的示例：" + (ex.InnerException == null ? "" : ex.InnerException.ToString()));
            }
        }

        /// <summary>
        /// Fills the product buttons with the result of queryAllPro, in list order. Buttons past
        /// the end of proList are left without a caption.
        /// </summary>
        private void allProducts_Click(object sender, EventArgs e)
        {
            try
            {
                queryAllPro();
                for (int i = 0; i < buttons.Count; i++)
                {
                    // Each filled button shows the name and id on two lines and carries the
                    // product's unit, type, price and rounding settings. For buttons past the
                    // list, only Text is cleared and their other properties keep their earlier
                    // values.
                    if (i < proList.Count)
                    {
                        buttons[i].Text = proList[i].productName + "\r\n" + proList[i].productId;
                        buttons[i].proId = proList[i].productId;
                        buttons[i].proName = proList[i].productName;
                        buttons[i].unitName = proList[i].saleUnit;
                        buttons[i].productTypeId = proList[i].productTypeId;
                        buttons[i].unitPrice = proList[i].salePrice.ToString();
                        buttons[i].malingWay = proList[i].malingWay;
                        buttons[i].malingDigits = proList[i].malingDigits;
                    }
                    else buttons[i].Text = "";
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel allProducts_Click exception:" + ex.Message + "获取导致当前异常的示例：" + (ex.InnerException == null ? "" : ex.InnerException.ToString()));
                TipsDialog.show("提示信息", "失败原因：全部商品加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }
        #endregion
    }
}
