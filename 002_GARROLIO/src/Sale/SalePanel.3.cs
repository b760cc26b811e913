/*
 * Handles the sale screen's cancel, paging and order-retrieval buttons, and writes the operation
 * logs behind them. A single-item or whole-order cancel first asks for confirmation. It then marks
 * the matching STORE_SALE_OPR_LOG rows as cancelled through operationProduct, which also queues a
 * background capture request tagged with a fresh cancel id. Only after that does it remove the
 * rows from the grid and from saleItems. That order matters because the log update reads the
 * focused row's id, or every item's oprId, before they are gone. The paging handlers move the item
 * grid by seven rows and the product buttons by 23 products, and the down button wraps to the
 * first page.
 */
using NLog;
using PosCommons.CommonMethod;
using PosCommons.CustomerScreen;
using PosCommons.Database;
using PosCommons.Database.BLL;
using PosCommons.Model;
using PosCommons.Model.ProductModel;
using PosCommons.Model.UserModel;
using PosCommons.Moudule;
using PosCommons.NetWork;
using PosCommons.UI;
using PosCommons.UUID;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Sale
{
    public partial class SalePanel : BaseForm
    { 
        /**
         * 单明细取消
         */
        private void soundButton7_Click(object sender, EventArgs e)
        {
            // Any exception in the cancel sequence is logged and shown as a tip that closes itself
            // after three seconds.
            try
            {
                if (gridView1.DataRowCount < 1) return;
                // Remembers the first item that came from a paused order, so that cancelling the
                // last remaining row can delete that paused order through delePause.
                foreach (var order in saleItems)
                {
                    if (order.pauseOrderId != null)
                    {
                        this.pauseOrderId = order.pauseOrderId;
                        break;
                    }
                }
                // The prompt names the focused row by its gridColumn2 and gridColumn3 values, so
                // the cashier sees which line is about to be cancelled.
                DialogResult result = NewMessageDialog.showDialog("提示消息", NewMessageDialog.MessageDialogStyle.NO,
                    "确认取消[" + gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridColumn2) + " " +
                    gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridColumn3) + "]?");
                if (result == DialogResult.Cancel)
                {
                    return;
                }

                // Language "2" selects the English customer display; any other value resets the
                // default display. Both get the same blank name and zeroed price, tare, weight and
                // amount fields.
                if (language == "2")
                {
                    EnglishCustomerScreen.getInstance().proName.Text = "";
                    EnglishCustomerScreen.getInstance().unitPrice.Text = "0.00";
                    EnglishCustomerScreen.getInstance().tareCount.Text = "0.000";
                    EnglishCustomerScreen.getInstance().proWeight.Text = "0.000";
                    EnglishCustomerScreen.getInstance().label10.Text = "0.00";
                    EnglishCustomerScreen.getInstance().amount.Text = "0.00";
                }
                else
                {
                    CustomerScreen.getInstance().proName.Text = "";
                    CustomerScreen.getInstance().unitPrice.Text = "0.00";
                    CustomerScreen.getInstance().tareCount.Text = "0.000";
                    CustomerScreen.getInstance().proWeight.Text = "0.000";
                    CustomerScreen.getInstance().label10.Text = "0.00";
                    CustomerScreen.getInstance().amount.Text = "0.00";
                }
                // Status "2" means single-item cancel in operationProduct. It must run before
                // cancelOneBtn_Click, because it reads the focused row's operation id, which the
                // delete then removes.
                String ms = Convert.ToString(2);
                operationProduct(ms);
                cancelOneBtn_Click(null, null);
                // After a line is removed, every remaining item of salePanel has its promotion
                // plan cleared and is pushed back through UpGv, so the promotions are worked out
                // again for the smaller cart.
                if (saleItems!=null&&saleItems.Count>0)
                {
                    foreach (SaleItem item in salePanel.saleItems)
                    {
                        item.promoPlanId = "";
                        item.promoPlan = "";
                        salePanel.UpGv(item,"");
                    }
                }
                salePanel.gridView1_RowCountChanged(null, null);
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel soundButton7_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：单品取消加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }

        }

        /// <summary>
        /// Marks logged product operations as cancelled. For status "2" it updates the focused
        /// row's log entry to OPR_TYPE 2; for status "3" it updates every item in saleItems to
        /// OPR_TYPE 3. Any other status, or an empty grid, does nothing.
        /// </summary>
        private void operationProduct(string status)
        {
            try
            {
                if (this.gridView1.DataRowCount < 1)
                {
                    return;
                }
                if (status == "2")
                {//单品取消
                    // The operation id sits in gridColumn12; a row without one has no log entry to
                    // update, so the method stops there.
                    if (gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridColumn12) == null)
                    {
                        return;
                    }
                    String oprid = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridColumn12).ToString();
                    // Doubles any single quote so the id stays inside the quoted SQL literal; for
                    // example, ab'c becomes ab''c.
                    string safeOprId = oprid.Replace("'", "''");
                    string sql = "select  *  from STORE_SALE_OPR_LOG where OPR_ID='" + safeOprId + "'   ";
                    DataBase db = new DataBase();
                    List<Dictionary<String, object>> list = db.getDictionaryList(sql);
                    // The update and the capture request happen only if a log row with this OPR_ID
                    // exists; a line that was never logged leaves nothing to mark.
                    if (list != null && list.Count > 0)
                    {
                        // The cancel id goes into the shared cancelJK field and is also handed to
                        // monitor on a thread-pool thread. The HTTP capture request therefore runs
                        // without blocking the UI, while the row is stamped with the same id as
                        // CAPTURE_ID.
                        cancelJK = SetUpUUID.getSingleCancelJK();
                        ThreadPool.QueueUserWorkItem(new WaitCallback(monitor), cancelJK);
                        StringBuilder sb = new StringBuilder();
                        // Both WEIGH_TIME and OPR_TIME get the current time to the second, and
                        // IS_SYNC is reset to 0 so the changed row is picked up for syncing again.
                        sb.Append(" update STORE_SALE_OPR_LOG set OPR_TYPE=2 , WEIGH_TIME='" + Convert.ToDateTime(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss") + "',OPR_TIME='" + Convert.ToDateTime(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss") + "', IS_SYNC=0 ,CAPTURE_ID='" + cancelJK + "'");
                        sb.Append(" where OPR_ID='" + safeOprId + "' ");
                        DataBase db1 = new DataBase();
                        db1.update(sb.ToString());
                    }
                }
                else if (status == "3")
                {//整单取消
                    // A whole-order cancel uses one cancel id and one capture request for the
                    // entire order, not one per item.
                    cancelJK = SetUpUUID.getWholeCancelJK();
                    ThreadPool.QueueUserWorkItem(new WaitCallback(monitor), cancelJK);
                    for (int i = 0; i < saleItems.Count; i++)
                    {
                        // A null oprId becomes an empty string, so that item's update matches only
                        // rows whose OPR_ID is empty. No existence check is made here, unlike the
                        // single-item branch.
                        string safeOprId = (Convert.ToString(saleItems[i].oprId) ?? "").Replace("'", "''");
                        StringBuilder sb = new StringBuilder();
                        sb.Append(" update STORE_SALE_OPR_LOG set OPR_TYPE=3 ,WEIGH_TIME='" + Convert.ToDateTime(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss") + "', OPR_TIME='" + Convert.ToDateTime(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss") + "', IS_SYNC=0 ,CAPTURE_ID='" + cancelJK + "'");
                        sb.Append(" where OPR_ID='" + safeOprId + "' ");
                        DataBase db1 = new DataBase();
                        db1.update(sb.ToString());
                    }
                }

            }
            catch (Exception e1)
            {
                logger.Error("SalePanel operationProduct click exception:" + e1.Message + "获取导致当前异常的示例：" + e1.InnerException);
                TipsDialog.show("提示信息", "失败原因：更改数据异常常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread and asks the capture service to take a picture for a
        /// cancellation. The order id comes from the argument, while the order type is read from
        /// the cancelJK field.
        /// </summary>
        private void monitor(object obj)
        {
            string orderid = (string)obj;
            //获取设备号
            string deviceSerial = getMonitEquipment();
            //获取单据类型
            string orderType = "";
            // A cancel id containing "YD" is sent as type "D", and one containing "YZ" as type
            // "Z". Any other id sends an empty type.
            if (cancelJK.Contains("YD"))
            {
                orderType = "D";
            }
            else if (cancelJK.Contains("YZ"))
            {
                orderType = "Z";
            }
            // The request is sent only when a monitoring device serial is configured for the
            // store; otherwise the missing device is just logged.
            if (!string.IsNullOrEmpty(deviceSerial))
            {
                // The fields are joined as a form-style key=value string: store, order id, device
                // serial and order type.
                string data = "storeId=" + UserLoginModel.PRODUCT_STORE_ID + "&orderId=" + orderid + "&deviceSerial=" + deviceSerial + "&orderType=" + orderType;
                String pic_url = SystemCommon.getStringSystemParam("STORE_CAPTURE");

                logger.Info(orderType + "商品监控图片抓拍URL：" + pic_url +"  参数："+data);
                // The STORE_CAPTURE system parameter supplies the base URL, and "capture" is
                // appended to it. The response is only logged and never checked.
                String pic_result = RestClient.post(pic_url + "capture", data);
                logger.Info(orderType + "抓拍返回结果：" + pic_result);
            }
            else
            {
                logger.Info("门店号为：" + UserLoginModel.PRODUCT_STORE_ID + "，设备号未维护：" + deviceSerial);
            }
        }

   
        /**
         * 单品取消按钮本地化
         */
        private void getSoundButton7()
        {
            // Writes one SALE_POS_LOG row, with operation type "1", for the focused grid line. The
            // row holds that line's gridColumn8 value as the total and its gridColumn2 value as
            // the operation text.
            try
            {

                List<string> sqlList = new List<string>();
                List<Dictionary<string, object>> paraList = new List<Dictionary<string, object>>();

                // getPostingData fills postingDate by ref; its returned status is not checked, so
                // on failure the default DateTime is stored.
                DateTime postingDate = new DateTime();//营业日，出售时间一个参数
                ReturnBaseModel postingDateStatsu = DbBLL.getPostingData(storeId, ref postingDate);
                double sum = Convert.ToDouble(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridColumn8));
                // Formatting the current time and parsing it back drops the fractions of a second,
                // so the stored timestamps are whole seconds.
                DateTime operatDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                DateTime createdStamp = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                var para = new Dictionary<string, object>();
                para.Add("storeId", UserLoginModel.PRODUCT_STORE_ID);
                // Each log row gets a new GUID as its serial number, so repeated cancels of the
                // same product never collide.
                para.Add("serialno", Guid.NewGuid().ToString());
                para.Add("operatDate", operatDate);
                para.Add("postingDate", postingDate);
                para.Add("posNo", scaleId);
                para.Add("userId", UserLoginModel.USER_LOGIN_ID);
                para.Add("operatType", "1");
                para.Add("operatTotal", sum);
                para.Add("operat", gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridColumn2));
                para.Add("remark", "");
                para.Add("isSync", "0");
                para.Add("createdStamp", createdStamp);
                // Unlike the OPR_LOG updates, this insert passes its values as named parameters
                // through the list overload of db.update.
                string sql = "INSERT INTO SALE_POS_LOG(STORE_ID,SERIALNO,OPERAT_DATE,POSTING_DATE,POS_NO,USER_ID,OPERAT_TYPE,OPERAT_TOTAL,OPERAT,REMARK,IS_SYNC,CREATED_STAMP) "
                            + "VALUES(@storeId,@serialno,@operatDate,@postingDate,@posNo,@userId,@operatType,@operatTotal,@operat,@remark,@isSync,@createdStamp);";
                sqlList.Add(sql);
                paraList.Add(para);
                // A false result shows an error dialog; an exception is only logged, with no
                // dialog.
                var result = db.update(sqlList, paraList);
                if (!result)
                {
                    NewMessageDialog.showDialog("错误消息", NewMessageDialog.MessageDialogStyle.OK,
                        "单品取消按钮存入数据库失败！");
                }

            }
            catch (Exception e)
            {
                logger.Error("SalePanel getSoundButton7 exception:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
            }

        }

        /**
         * 单品取消按钮
         */
        private void cancelOneBtn_Click(object sender, EventArgs e)
        {
            // Removes the focused line. If it is the only line, the whole cart is cleared instead,
            // together with any paused order it came from.
            try
            {
                //有一条数据的话全部取消
                if (gridView1.DataRowCount == 1)
                {
                    // delePause clears saleItems, packIdList and the grid, and also deletes the
                    // paused order if pauseOrderId is set. getSaleSatusWin then runs even if that
                    // deletion failed.
                    delePause(pauseOrderId);
                    getSaleSatusWin();
                }
                else
                {
                    // Only items of saleType "MZ" are removed from saleItems directly by
                    // focused-row index. Every line is then removed from the grid by
                    // DeleteSelectedRows, so focus and selection must be on the same row.
                    if (saleItems[gridView1.FocusedRowHandle].saleType == "MZ")
                    {
                        saleItems.RemoveAt(gridView1.FocusedRowHandle);
                    }
                    gridView1.DeleteSelectedRows();
                    //更新saleItems的顺序
                    foreach (SaleItem item in this.saleItems)
                    {
                        item.saleItemIndex = (this.saleItems.IndexOf(item) + 1).ToString();
                    }
                    refreshCusSrc(saleItems);

                    ((BaseView)gridView1).RefreshData();
                }

            }
            catch (Exception ex)
            {
                logger.Error("SalePanel cancelOneBtn_Click click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：单品删除加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }

        }


        /// <summary>
        /// Whole-order cancel: after confirmation it stops the SKU and NFC member readers and
        /// clears the member, token, barcode and balance state. Clearing this state keeps the next
        /// sale from inheriting the previous customer.
        /// </summary>
        private void soundButton12_Click(object sender, EventArgs e)
        {
            try
            {
                
                if (gridView1.DataRowCount < 1)
                {
                    return;
                }
                DialogResult result = NewMessageDialog.showDialog("提示消息", NewMessageDialog.MessageDialogStyle.NO, "确认取消?");
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                ABCPStop.stopSKU();
                ABCPStop.stopNFCMember();
                partyId = "";
                ftoken = "";
                barCode = "";
                NFCBarCode = "";
                assetId = "";
                this.isHy = "";
                lblmemberLeftMoney = "";
                perOrderDic = null;
                this.label6.Visible = false;
                // Status "3" logs every item as cancelled. It has to run before
                // cancelAllBtn_Click, which empties saleItems and with it the oprIds the update
                // needs.
                String ms2 = Convert.ToString(3);
               
                operationProduct(ms2);
                cancelAllBtn_Click(null, null);
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel soundButton12_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：整笔取消加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }
        
        /**
         * 保存操作记录
         */
        private void getStoreSaleOprLog(string productId, string productName, string saleNum, string shouldPay, string oprId)
        {
            try
            {
                // As in getSoundButton7, the posting date comes back by ref and the status of the
                // lookup is ignored.
                DateTime postingDate = new DateTime();//营业日，出售时间一个参数
                ReturnBaseModel postingDateStatsu = DbBLL.getPostingData(storeId, ref postingDate);

                List<StoreSaleOprLog> list = new List<StoreSaleOprLog>();
                StoreSaleOprLog model = new StoreSaleOprLog();
                model.OPR_ID = oprId;
                model.POSTING_DATE = postingDate;
                model.STORE_ID = UserLoginModel.PRODUCT_STORE_ID;
                model.PRODUCT_ID = productId;
                model.PRODUCT_NAME = productName;
                model.BEGIN_TIME = DateTime.Now;
                model.QUANTITY = saleNum;
                // The shouldPay argument is stored as UNIT_PRICE.
                model.UNIT_PRICE = shouldPay;
                model.IS_SYNC = "0";
                model.WEIGH_TIME = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                model.OPR_TYPE = 1;
                // OPR_TIME is copied from WEIGH_TIME, so both hold the same second-truncated time
                // on insert.
                model.OPR_TIME = model.WEIGH_TIME;
                model.CREATED_STAMP = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                list.Add(model);

                // The insert result is not checked; only an exception produces the tip dialog.
                ReturnBaseModel result = DbBLL.InsertStoreSaleOprLog(list);
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel  getStoreSaleOprLog exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：商品日志记录写入失败,请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }


        /// <summary>
        /// Builds SALE_POS_LOG entries. Operation type "6" logs the single product passed in, with
        /// realPay as the total; any other type logs one entry per item in saleItems, using each
        /// item's own realPay and productId.
        /// </summary>
        private void getSalePosLog(string operatType, string productId, string realPay)
        {
            try
            {
                DateTime postingDate = new DateTime();//营业日，出售时间一个参数
                ReturnBaseModel postingDateStatsu = DbBLL.getPostingData(storeId, ref postingDate);
                List<SalePosLog> posLogList = new List<SalePosLog>();
                ReturnBaseModel r;
                if (operatType == "6")
                {
                    SalePosLog posLog = new SalePosLog();
                    posLog.STORE_ID = UserLoginModel.PRODUCT_STORE_ID;
                    posLog.SERIALNO = Guid.NewGuid().ToString();
                    posLog.OPERAT_DATE = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    posLog.POSTING_DATE = postingDate;
                    posLog.POS_NO = scaleId;
                    posLog.USER_ID = UserLoginModel.USER_LOGIN_ID;
                    posLog.OPERAT_TYPE = operatType;
                    // Convert.ToDecimal throws on a non-numeric realPay string; the catch below
                    // then logs it and shows a tip, and nothing is inserted.
                    posLog.OPERAT_TOTAL = Convert.ToDecimal(realPay);
                    posLog.OPERAT = productId;
                    posLog.REMARK = "";
                    posLog.IS_SYNC = "0";
                    posLog.CREATED_STAMP = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    posLogList.Add(posLog);
                }
                else
                {
                    // With an empty saleItems this loop adds nothing, and an empty list is passed
                    // to InsertAllItemData.
                    for (int i = 0; i < saleItems.Count; i++)
                    {
                        SalePosLog posLog = new SalePosLog();
                        posLog.STORE_ID = UserLoginModel.PRODUCT_STORE_ID;
                        posLog.SERIALNO = Guid.NewGuid().ToString();
                        posLog.OPERAT_DATE = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        posLog.POSTING_DATE = postingDate;
                        posLog.POS_NO = scaleId;
                        posLog.USER_ID = UserLoginModel.USER_LOGIN_ID;
                        posLog.OPERAT_TYPE = operatType;
                        posLog.OPERAT_TOTAL = saleItems[i].realPay;
                        posLog.OPERAT = saleItems[i].productId;
                        posLog.REMARK = "";
                        posLog.IS_SYNC = "0";
                        posLog.CREATED_STAMP = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        posLogList.Add(posLog);
                    }
                }




                // Every entry of the call is handed to InsertAllItemData in a single call, and its
                // result is not inspected.
                r = DbBLL.InsertAllItemData(posLogList);

            }
            catch (Exception ex)
            {
                logger.Error("SalePanel  getSalePosLog exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：整笔商品、挂单商品数据操作日志失败,请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /**
        * 取消整笔
        */
        private void cancelAllBtn_Click(object sender, EventArgs e)
        {
            // Clears the whole cart. The down-payment amount is reset first, so it does not carry
            // over to the next sale.
            try
            {
                dwnpayAmount = 0;
                string pauseOrderId = null;
                // The paused order to delete comes from the pauseOrderId field if it is set,
                // otherwise from the first item that carries one. If neither exists, null is
                // passed and only the local cart is cleared.
                if (this.pauseOrderId != null)
                {
                    pauseOrderId = this.pauseOrderId;
                }
                else
                {
                    foreach (var order in saleItems)
                    {
                        if (order.pauseOrderId != null)
                        {
                            pauseOrderId = order.pauseOrderId;
                            break;
                        }
                    }
                }
                delePause(pauseOrderId);
                getSaleSatusWin();
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel cancelAllBtn_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：确定取消整笔订单异常,请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Clears the local cart, and first deletes the paused order from the database when an id
        /// is given. The cart is cleared only if that deletion returns flag "S".
        /// </summary>
        private void delePause(string pauseOrderId)
        {
            try
            {
                //如果是挂单计时，需要删除指定的销售订单
                if (pauseOrderId != null && pauseOrderId != "")
                {
                    ReturnBaseModel deleteStatus = DbBLL.DeletePauseOrder(pauseOrderId);
                    // On success the field is reset so that a later cancel does not try to delete
                    // the same order again.
                    if (deleteStatus != null && deleteStatus.flag == "S")
                    {
                        this.pauseOrderId = null;
                        packIdList.Clear();
                        saleItems.Clear();
                        ((BaseView)gridView1).RefreshData();
                        refreshCusSrc(saleItems);
                    }
                    else
                        NewMessageDialog.showDialog("错误消息", NewMessageDialog.MessageDialogStyle.OK, deleteStatus.msg);

                }
                else
                {
                    packIdList.Clear();
                    saleItems.Clear();
                    ((BaseView)gridView1).RefreshData();
                    refreshCusSrc(saleItems);
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel delePauseOrder exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：删除挂单异常,请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// 商品明细，上翻
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemUp_Click(object sender, EventArgs e)
        {
            // Moves the item grid up one page of seven rows and focuses the new top row.
            try
            {
                // Already at the top: the page counter is forced back to 1 so that it matches the
                // view, and nothing scrolls.
                if (gridView1.TopRowIndex == 0)
                {
                    currentItemPage = 1;
                    return;
                }

                //当前明细的页数
                currentItemPage--;

                // Returning to page 1 snaps the top to row 0 instead of subtracting 7. That
                // matters because the last page may have been placed at RowCount - 7, which need
                // not be a multiple of 7.
                if (currentItemPage == 1)
                    gridView1.TopRowIndex = 0;
                else
                    gridView1.TopRowIndex -= 7;

                this.gridView1.FocusedRowHandle = gridView1.TopRowIndex;
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel itemUp_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：明细上翻加载数据异常,请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        //商品明细，下翻
        private void itemDown_Click(object sender, EventArgs e)
        {
            try
            {

                //明细的页数
                int pages = (int)Math.Ceiling(Convert.ToDouble(gridView1.RowCount) / Convert.ToDouble(6));
                // On the last page the button does nothing; there is no wrap-around for the item
                // grid.
                if (currentItemPage == pages)
                {
                    return;
                }

                if (currentItemPage < pages)
                {
                    currentItemPage++;

                    // The last page is aligned so its final row sits at the bottom. For 14 rows,
                    // page 3 gets TopRowIndex 14 - 7 = 7 and focus on row 13; a middle page adds 7
                    // to the top and focuses that row.
                    if (currentItemPage == pages)
                    {
                        gridView1.TopRowIndex = gridView1.RowCount - 7;
                        this.gridView1.FocusedRowHandle = gridView1.RowCount - 1;
                    }
                    else
                    {
                        gridView1.TopRowIndex += 7;
                        this.gridView1.FocusedRowHandle = gridView1.TopRowIndex;
                    }

                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel itemDown_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：明细下翻加载数据异常,请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        //提单
        private void takeOrder_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridView1.RowCount > 0)
                    NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.YES,
                        "正在进行销售，不允许提单！");
                else
                {
                    // Opening the order-retrieval window is allowed only while the grid is empty.
                    // The window receives this panel, which is then hidden while it is shown.
                    TakeOrderWindow takeOrderWindow = new TakeOrderWindow(this);
                    FormBase.LoadFormToPanel(takeOrderWindow);
                    base.Hide();
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel takeOrder_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：提单加载数据异常,请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        #region 商品按钮 翻页效果
        /// <summary>
        /// Shows the previous page of product buttons. Page n starts at proList index (n - 1) * 23;
        /// for example, going from page 3 to page 2 fills button i from proList[i + 23].
        /// </summary>
        private void upDownButton1_up_Click(object sender, EventArgs e)
        {
            try
            {
                int pages = (int)Math.Ceiling(Convert.ToDouble(proList.Count) / Convert.ToDouble(buttons.Count));
                // On page 1 the up button does nothing, unlike the down button, which wraps.
                if (currentGoodsPage > 1)
                {
                    currentGoodsPage--;
                    for (int i = 0; i < buttons.Count; i++)
                    {
                        // Each button carries the product's name and id as its two-line caption,
                        // plus the id, name, unit, type and rounding settings used when it is
                        // tapped.
                        buttons[i].Text = proList[i + (currentGoodsPage - 1) * 23].productName + "\r\n" + proList[i + (currentGoodsPage - 1) * 23].productId;
                        buttons[i].proId = proList[i + (currentGoodsPage - 1) * 23].productId;
                        buttons[i].proName = proList[i + (currentGoodsPage - 1) * 23].productName;
                        buttons[i].unitName = proList[i + (currentGoodsPage - 1) * 23].saleUnit;
                        buttons[i].productTypeId = proList[i + (currentGoodsPage - 1) * 23].productTypeId;
                        // A null salePrice leaves the button's price empty; otherwise it is
                        // formatted with two decimals, so 3.5 becomes "3.50".
                        buttons[i].unitPrice = (proList[i + (currentGoodsPage - 1) * 23].salePrice) == null ? "" : Convert.ToDecimal(proList[i + (currentGoodsPage - 1) * 23].salePrice).ToString("F2");
                        buttons[i].malingWay = proList[i + (currentGoodsPage - 1) * 23].malingWay;
                        buttons[i].malingDigits = proList[i + (currentGoodsPage - 1) * 23].malingDigits;
                    }

                }
                else
                    return;
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel upDownButton1_up_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：商品上翻加载数据异常,请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Shows the next page of product buttons. The page count is proList.Count divided by
        /// buttons.Count, rounded up, while pages are offset in steps of 23 products.
        /// </summary>
        private void upDownButton1_down_Click(object sender, EventArgs e)
        {
            try
            {
                int pages = (int)Math.Ceiling(Convert.ToDouble(proList.Count) / Convert.ToDouble(buttons.Count));
                if ((currentGoodsPage < pages))
                {
                    currentGoodsPage++;
                    // Pages before the last are full, so every button is filled without a bounds
                    // check.
                    if (currentGoodsPage < pages)
                    {
                        for (int i = 0; i < buttons.Count; i++)
                        {
                            buttons[i].Text = proList[i + (currentGoodsPage - 1) * 23].productName + "\r\n" + proList[i + (currentGoodsPage - 1) * 23].productId;
                            buttons[i].proId = proList[i + (currentGoodsPage - 1) * 23].productId;
                            buttons[i].proName = proList[i + (currentGoodsPage - 1) * 23].productName;
                            buttons[i].unitName = proList[i + (currentGoodsPage - 1) * 23].saleUnit;
                            buttons[i].productTypeId = proList[i + (currentGoodsPage - 1) * 23].productTypeId;
                            buttons[i].unitPrice = (proList[i + (currentGoodsPage - 1) * 23].salePrice) == null ? "" : Convert.ToDecimal(proList[i + (currentGoodsPage - 1) * 23].salePrice).ToString("F2");
                            buttons[i].malingWay = proList[i + (currentGoodsPage - 1) * 23].malingWay;
                            buttons[i].malingDigits = proList[i + (currentGoodsPage - 1) * 23].malingDigits;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < buttons.Count; i++)
                        {
                            // On the last page only the remaining products are shown and the other
                            // buttons are blanked. For example, with 50 products and 23 buttons
                            // there are 3 pages: page 3 fills buttons 0 to 3 from proList[46] to
                            // proList[49] and clears buttons 4 to 22.
                            if (i < proList.Count - 23 * (currentGoodsPage - 1))
                            {
                                buttons[i].Text = proList[i + (currentGoodsPage - 1) * 23].productName + "\r\n" + proList[i + (currentGoodsPage - 1) * 23].productId;
                                buttons[i].proId = proList[i + (currentGoodsPage - 1) * 23].productId;
                                buttons[i].proName = proList[i + (currentGoodsPage - 1) * 23].productName;
                                buttons[i].unitName = proList[i + (currentGoodsPage - 1) * 23].saleUnit;
                                buttons[i].productTypeId = proList[i + (currentGoodsPage - 1) * 23].productTypeId;
                                buttons[i].unitPrice = (proList[i + (currentGoodsPage - 1) * 23].salePrice) == null ? "" : Convert.ToDecimal(proList[i + (currentGoodsPage - 1) * 23].salePrice).ToString("F2");
                                buttons[i].malingWay = proList[i + (currentGoodsPage - 1) * 23].malingWay;
                                buttons[i].malingDigits = proList[i + (currentGoodsPage - 1) * 23].malingDigits;
                            }
                            else
                            {
                                // Blanked buttons get empty strings and zero rounding digits,
                                // which leaves no product on that button.
                                buttons[i].Text = "";
                                buttons[i].proId = "";
                                buttons[i].proName = "";
                                buttons[i].unitName = "";
                                buttons[i].unitPrice = "";
                                buttons[i].productTypeId = "";
                                buttons[i].malingWay = "";
                                buttons[i].malingDigits = 0;
                            }
                        }
                    }
                }
                else if (currentGoodsPage == pages)
                {
                    currentGoodsPage = 1;
                    for (int i = 0; i < buttons.Count; i++)
                    {
                        if (i < proList.Count - 23 * (currentGoodsPage - 1))
                        {
                            buttons[i].Text = proList[i + (currentGoodsPage - 1) * 23].productName + "\r\n" + proList[i + (currentGoodsPage - 1) * 23].productId;
                            buttons[i].proId = proList[i + (currentGoodsPage - 1) * 23].productId;
                            buttons[i].proName = proList[i + (currentGoodsPage - 1) * 23].productName;
                            buttons[i].unitName = proList[i + (currentGoodsPage - 1) * 23].saleUnit;
                            buttons[i].productTypeId = proList[i + (currentGoodsPage - 1) * 23].productTypeId;
                            buttons[i].unitPrice = (proList[i + (currentGoodsPage - 1) * 23].salePrice) == null ? "" : Convert.ToDecimal(proList[i + (currentGoodsPage - 1) * 23].salePrice).ToString("F2");
                            buttons[i].malingWay = proList[i + (currentGoodsPage - 1) * 23].malingWay;
                            buttons[i].malingDigits = proList[i + (currentGoodsPage - 1) * 23].malingDigits;
                        }
                        else
                        {
                            buttons[i].Text = "";
                            buttons[i].proId = "";
                            buttons[i].proName = "";
                            buttons[i].unitName = "";
                            buttons[i].unitPrice = "";
                            buttons[i].productTypeId = "";
                            buttons[i].malingWay = "";
                            buttons[i].malingDigits = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel upDownButton1_down_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：商品下翻加载数据异常,请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }
        #endregion

        
    }
}
