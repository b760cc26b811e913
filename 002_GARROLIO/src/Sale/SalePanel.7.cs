/*
 * Loads and looks up sale data for the sale panel, and handles several of its buttons. The lookup
 * helpers query product, unit, tare, payment-method and taste tables and return a string or null.
 * On an exception most of them log through NLog, show a TipsDialog and return a fallback, so
 * callers must expect null or the input handed back. refreshCusSrc and gridView1_RowCountChanged
 * both read totals from the summary items of the main grid's columns, so those summaries must
 * already match the current sale items. The other handlers open the takeout module or the blanking
 * queue dialog, connect the card reader, restart product sync on a background thread, and send a
 * cleaning frame over the serial port.
 */
using DevExpress.XtraGrid.Columns;
using NLog;
using PosCommons.Card;
using PosCommons.CommonMethod;
using PosCommons.Controller;
using PosCommons.CustomerScreen;
using PosCommons.Database;
using PosCommons.Model.FuncModel;
using PosCommons.Model.ProductModel;
using PosCommons.Model.SerialModel;
using PosCommons.Moudule;
using PosCommons.Moudule.DLL;
using PosCommons.NetWork;
using PosCommons.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;


namespace Sale
{
    public partial class SalePanel : BaseForm
    {
        /// <summary>
        /// Fills proList with every product enabled for sale in the store, joined with its product
        /// row and category name, in display order. On failure proList keeps its previous contents
        /// and only a tip is shown.
        /// </summary>
        private void queryAllPro()
        {
            try
            {
                // parmDictionary is a shared field, so it is cleared before use and again
                // afterwards; otherwise parameters would leak into the next query that reuses it.
                parmDictionary.Clear();
                parmDictionary.Add("sort", sortNum);

                // The sequence table is joined only when sortNum equals 1. Otherwise every B
                // column is null and SEQUENCE_NUM falls back to PRODUCT_ID, so items sort by
                // product id. Products with a zero sale price, or not marked IS_SALE = 'Y', are
                // excluded.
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
                                            AND P.SALE_PRICE != 0  
                                            ORDER BY 
                                            SEQUENCE_NUM,
                                            P.PRODUCT_ID ;";


                proList = db.getModelList<Product>(sql, parmDictionary);

                parmDictionary.Clear();
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel queryAllPro exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：全部商品加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Returns the unit description for a unit id. When no row matches or the query throws, it
        /// returns the id itself, so the caller still has something to display.
        /// </summary>
        private string queryUomDes(string uomId)
        {
            try
            {

                string sql = "SELECT DESCRIPTION FROM UOM WHERE UOM_ID = @uomId";
                Dictionary<string, object> parm = new Dictionary<string, object>();
                parm.Add("uomId", uomId);
                DataRow dataRow = db.GetDataRow(sql, parm);
                if (dataRow != null)
                {
                    return dataRow["DESCRIPTION"].ToString();
                }
                return uomId;
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel queryUomDes exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：查询商品单位数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
                return uomId;
            }
           

        }

        /// <summary>
        /// Returns PRODUCT_TYPE_ID for a product, or null when the product is missing or the query
        /// fails. SALE_PRICE is selected but not used here.
        /// </summary>
        private string queryProType(string proId)
        {
            try
            {
                string sql = "SELECT PRODUCT_TYPE_ID,SALE_PRICE FROM PRODUCT WHERE PRODUCT_ID = @proId";
                Dictionary<string, object> parm = new Dictionary<string, object>();
                parm.Add("proId", proId);
                DataRow dataRow = db.GetDataRow(sql, parm);
                if (dataRow != null)
                {
                    return dataRow["PRODUCT_TYPE_ID"].ToString();
                }
                return null;
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel queryProType exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：查询商品类型数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
                return null;
            }

        }

        /// <summary>
        /// Returns the sale price in its string form. Callers must parse it and handle null, which
        /// comes back for an unknown product or a failed query.
        /// </summary>
        private string queryUnitPrice(string proId)
        {
            try
            {
                string sql = "SELECT SALE_PRICE FROM PRODUCT WHERE PRODUCT_ID = @proId";
                Dictionary<string, object> parm = new Dictionary<string, object>();
                parm.Add("proId", proId);
                DataRow dataRow = db.GetDataRow(sql, parm);
                if (dataRow != null)
                {
                    return dataRow["SALE_PRICE"].ToString();
                }
                return null;
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel queryUnitPrice exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：查询商品价格数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
                return null;
            }
        }

        /// <summary>
        /// Shows the current sale lines on the customer-facing screen. It uses the English screen
        /// when language is "2" and the default screen otherwise; both are singletons reached
        /// through getInstance.
        /// </summary>
        public void refreshCusSrc(List<SaleItem> list)
        {
            try
            {
                // A new list holding the same SaleItem objects, so the screen grid is bound to its
                // own list instance rather than the caller's. A null list makes the loop throw,
                // which lands in the catch.
                List<SaleItem> formattedList = new List<SaleItem>();

                //格式化打印小票单价数量
                foreach (SaleItem item in list)
                {
                    formattedList.Add(item);
                }

                if (language == "2")
                {
                    EnglishCustomerScreen.getInstance().gridControl1.DataSource = formattedList;
                    EnglishCustomerScreen.getInstance().gridControl1.RefreshDataSource();

                    // With no lines, the grid is unbound and every label is reset to zero text:
                    // weight with three decimals, money with two.
                    if (formattedList == null || !(formattedList.Count > 0))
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
                        // Totals come from this panel's grid summaries, not from the list passed
                        // in. A summary text that is not a number makes Convert.ToDecimal throw,
                        // leaving the grid updated but the labels not.
                        EnglishCustomerScreen.getInstance().label_totalAmount.Text = Convert.ToDecimal(gridColumn6.SummaryItem.SummaryValue).ToString("F2");
                        EnglishCustomerScreen.getInstance().label_discountAmount.Text = Convert.ToDecimal(this.gridColumn11.SummaryText).ToString("F2");
                        EnglishCustomerScreen.getInstance().label_shouldPayAmount.Text = Convert.ToDecimal(this.gridColumn8.SummaryItem.SummaryValue).ToString("F2");
                    }
                }
                else
                {
                    PosCommons.CustomerScreen.CustomerScreen.getInstance().gridControl1.DataSource = formattedList;
                    PosCommons.CustomerScreen.CustomerScreen.getInstance().gridControl1.RefreshDataSource();

                    if (formattedList == null || !(formattedList.Count > 0))
                    {
                        PosCommons.CustomerScreen.CustomerScreen.getInstance().gridControl1.DataSource = null;

                        PosCommons.CustomerScreen.CustomerScreen.getInstance().label_totalAmount.Text = "0.00";
                        PosCommons.CustomerScreen.CustomerScreen.getInstance().proName.Text = "";
                        PosCommons.CustomerScreen.CustomerScreen.getInstance().label_discountAmount.Text = "0.00";
                        PosCommons.CustomerScreen.CustomerScreen.getInstance().label_shouldPayAmount.Text = "0.00";
                        PosCommons.CustomerScreen.CustomerScreen.getInstance().unitPrice.Text = "0.00";
                        PosCommons.CustomerScreen.CustomerScreen.getInstance().proWeight.Text = "0.000";
                        PosCommons.CustomerScreen.CustomerScreen.getInstance().amount.Text = "0.00";
                        PosCommons.CustomerScreen.CustomerScreen.getInstance().label10.Text = "0.00";
                    }
                    else
                    {
                        PosCommons.CustomerScreen.CustomerScreen.getInstance().label_totalAmount.Text = Convert.ToDecimal(gridColumn6.SummaryItem.SummaryValue).ToString("F2");
                        PosCommons.CustomerScreen.CustomerScreen.getInstance().label_discountAmount.Text = Convert.ToDecimal(this.gridColumn11.SummaryText).ToString("F2");
                        PosCommons.CustomerScreen.CustomerScreen.getInstance().label_shouldPayAmount.Text = Convert.ToDecimal(this.gridColumn8.SummaryItem.SummaryValue).ToString("F2");
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel refreshCusSrc exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：刷新客显数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Copies the grid footer summaries into the panel's count, payable, discount and paid
        /// labels whenever the row count changes.
        /// </summary>
        public void gridView1_RowCountChanged(object sender, EventArgs e)
        {
            try
            {
                totalCount.Text = gridColumn4.SummaryText;
                shouldPay.Text = gridColumn6.SummaryText;
                // Total discount is the sum of two column summaries; for example, 1.50 and 2.00
                // give "总优惠：3.50". Non-numeric summary text throws and is handled below.
                discountPay.Text = "总优惠：" + (Convert.ToDecimal(this.gridColumn11.SummaryText) + Convert.ToDecimal(this.gridColumn7.SummaryText));
                realPay.Text = this.gridColumn8.SummaryText.ToString();
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel gridView1_RowCountChanged exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：销售条目改变加载异常！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Returns a three-character string of digits drawn from cryptographic random bytes.
        /// </summary>
        private string GetUniqueKey()
        {
            char[] constant = new char[62];
            string numbersString = "1234567890";
            constant = numbersString.ToCharArray();

            int keyLength = 3;
            byte[] uint32Buffer = new byte[1];
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

            rng.GetNonZeroBytes(uint32Buffer);
            uint32Buffer = new byte[keyLength];

            // GetNonZeroBytes yields values from 1 to 255. Each is reduced modulo 9 (the digit
            // table length minus one), so only indices 0 to 8 are used; for example, byte 200
            // gives 200 % 9 = 2 and appends '3'.
            rng.GetNonZeroBytes(uint32Buffer);
            System.Text.StringBuilder newRandom = new System.Text.StringBuilder(keyLength);
            foreach (byte b in uint32Buffer)
            {
                newRandom.Append(constant[b % (constant.Length - 1)]);
            }

            return newRandom.ToString();
        }

        /// <summary>
        /// Opens the takeout order screen through TakeOut.dll, but only after confirming that a
        /// takeout store code is configured.
        /// </summary>
        private void takeOutOrder_Click(object sender, EventArgs e)
        {
            try
            {
                //判断门店外卖编码是否存在
                if (!wmExist())
                {
                    NewMessageDialog.showDialog("提示", NewMessageDialog.MessageDialogStyle.OK, "未配置外卖门店编码，请联系管理员！");
                    return;
                }

                object obj;
                // The entry point is invoked by name through DllInvoke, passing this form's
                // FormBase and true. Its return value in obj is not used.
                DllInvoke.Invoke("TakeOut.dll", "TakeOut.Run", "salePanelInTakeOutOrderForm", new object[] { FormBase, true }, out obj);
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel takeOutOrder_Click exception:" + ex.Message + "原始异常" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：跳转外卖界面加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// True when TAKEAWAY_STORE has at least one row. It uses a new DataBase instance and has
        /// no error handling of its own, so a failed query or a null scalar throws to the caller,
        /// here the takeout button's catch.
        /// </summary>
        private bool wmExist()
        {
            bool result = false;
            string sql = "select count(1) from TAKEAWAY_STORE";
            DataBase defaultDataBase = new DataBase();
            object obj = null;
            obj = defaultDataBase.ExecuteScalar(sql, null);
            if (int.Parse(obj.ToString()) > 0)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Rebinds the main grid to the saleItems field and renumbers its lines from 1. The
        /// argument only decides whether the grid is rebound; numbering always runs over the field.
        /// </summary>
        private void updateRowIndex(List<SaleItem> saleItems)
        {
            try
            {
                if (saleItems != null && saleItems.Count > 0)
                {
                    gridControl1.DataSource = this.saleItems;
                    gridControl1.RefreshDataSource();
                    gridView1.RefreshData();
                }
                // Numbers are 1-based positions from IndexOf, so the third line gets "3". IndexOf
                // returns the first match, so one object listed twice gets the same number both
                // times.
                foreach (SaleItem saleItem in this.saleItems)
                {
                    saleItem.saleItemIndex = (this.saleItems.IndexOf(saleItem) + 1).ToString();
                    // Gift lines have their promotion plan id and name cleared, so no promotion
                    // stays attached to them.
                    if (saleItem.isGift == "Y")
                        saleItem.promoPlanId = saleItem.promoPlan = "";
                }
                
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel updateRowIndex exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：更新行号异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Returns the fixed tare quantity for a product as a string. It looks first for a row for
        /// the given store, then for a row whose store id is "*", which serves as the default for
        /// all stores. It returns null when neither exists.
        /// </summary>
        private string queryProTare(string proId, string storeId)
        {
            try
            {
                string sql = "";
                // saleStatus "2" reads from the takeout tare table; every other status reads the
                // store tare table.
                if (saleStatus == "2")
                {
                     sql = "SELECT QUANTITY FROM PRODUCT_TAKE_TARE WHERE PRODUCT_ID = @proId AND PRODUCT_STORE_ID = @storeId  ";
                }
                else
                {
                     sql = "SELECT QUANTITY FROM PRODUCT_STORE_TARE WHERE PRODUCT_ID = @proId AND PRODUCT_STORE_ID = @storeId";
                }
               
                Dictionary<string, object> parm = new Dictionary<string, object>();
                parm.Add("proId", proId);
                parm.Add("storeId", storeId);
                DataRow dataRow = db.GetDataRow(sql, parm);
                if (dataRow != null)
                {
                    return dataRow["QUANTITY"].ToString();
                }
                // The same SQL is rerun with storeId "*". For example, product P1 with no row for
                // store S1 but a row for "*" gets the "*" quantity.
                Dictionary<string, object> parm1 = new Dictionary<string, object>();
                parm1.Add("proId", proId);
                parm1.Add("storeId", "*");
                DataRow dataRow1 = db.GetDataRow(sql, parm1);
                if (dataRow1 != null)
                {
                    return dataRow1["QUANTITY"].ToString();
                }
                return null;
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel queryProTare exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：查询商品固定皮重异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
                return null;
            }

        }

        /// <summary>
        /// Returns the payment method description, or null when the id is unknown or the query
        /// fails.
        /// </summary>
        private string queryPayDes(string payMethodTypeId)
        {
            try
            {
                string sql = "SELECT DESCRIPTION FROM PAYMENT_METHOD_TYPE WHERE PAYMENT_METHOD_TYPE_ID = @payMethodTypeId";
                Dictionary<string, object> parm = new Dictionary<string, object>();
                parm.Add("payMethodTypeId", payMethodTypeId);
                DataRow dataRow = db.GetDataRow(sql, parm);
                if (dataRow != null)
                {
                    return dataRow["DESCRIPTION"].ToString();
                }
                return null;
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel queryPayDes exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：查询支付方式名称异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
                return null;
            }
        }


        /// <summary>
        /// Finds formulaType in ZY_STORE_TASTE for a product, given its spice level and a quantity
        /// limit. It returns "" when no row matches or the query fails; failures are only logged
        /// and no tip is shown.
        /// </summary>
        private string getTaste(string productId, string tasteType, string pperLinit)
        {
            string result = "";
            try
            {
               // 辣度
                if (tasteType == "不辣")
                {
                    tasteType = "1";
                }
                else if (tasteType == "微辣")
                {
                    tasteType = "2";
                }
                else if (tasteType == "中辣")
                {
                    tasteType = "3";
                }
                else if (tasteType == "重辣")
                {
                    tasteType = "4";
                }
                // This local DataBase hides the db field inside this method.
                DataBase db = new DataBase();//辣味(1:不辣,2:微辣,3:中辣,4:重辣))


                // The limit is parsed as a double and rounded to an int. Convert.ToInt32 rounds
                // halves to even, so 2.5 becomes 2 and 3.5 becomes 4. A non-numeric pperLinit
                // throws and yields "".
                double limit = Convert.ToDouble(pperLinit);
                int limitInt = Convert.ToInt32(limit);
                // Picks the rows with the smallest PPER_LIMIT still at or above the limit, that
                // is, the first tier covering the quantity. With tiers 100, 200 and 300, a limit
                // of 150 selects the 200 tier.
                string sql = "  SELECT * FROM ZY_STORE_TASTE a WHERE a.PPER_LIMIT = (select min(b.PPER_LIMIT) " +
                    "from ZY_STORE_TASTE b  where b.PRODUCT_ID=@productId" +
                    "   and b.PPER_LIMIT>=@limit   and b.TASTE_TYPE=@tasteType)  and " +
                    "a.PRODUCT_ID=@productId   and a.PPER_LIMIT>=@limit  and a.TASTE_TYPE=@tasteType ";
                Dictionary<string, object> parm = new Dictionary<string, object>();
                parm.Add("productId", productId);
                parm.Add("limit", limitInt);
                parm.Add("tasteType", tasteType);


                logger.Debug("查询下料SQL语句：" + sql);
                // storeTastes is a field, so the matched rows stay available to other code after
                // this call.
                storeTastes = db.getModelList<ZyStoreTaste>(sql, parm);
                if (storeTastes != null && storeTastes.Count > 0)
                {
                    result = storeTastes[0].formulaType;
                }
                else
                {
                    result = "";
                }
                logger.Debug("产品：" + productId + "口味：" + tasteType + "重量：" + limitInt.ToString() + "档位：" + result);
                return result;
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel getTaste exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
            return result;
        }

        /// <summary>
        /// Opens the blanking queue as a modal dialog only when both the blanking IP and port are
        /// set; otherwise a tip says they are missing.
        /// </summary>
        private void stopConn_Click(object sender, EventArgs e)
        {
            if (blankingIp.ToString() != "" && blankingPort.ToString() != "")
            {
                sale.BlankingQueue blankingQueue = new sale.BlankingQueue();
                blankingQueue.TopLevel = true;
                blankingQueue.TopMost = false;
                blankingQueue.ShowDialog();
            }
            else
            {
                TipsDialog.show("提示信息", "失败原因：未维护下料机IP和端口！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Connects the card reader. CardOperation.ConnReader returns a positive value on success;
        /// any other value is reported as a failure or an existing connection.
        /// </summary>
        private void connReader_Click(object sender, EventArgs e)
        {
            try
            {
                int connRet = CardOperation.ConnReader();
                if (connRet > 0)
                {
                    NewMessageDialog.showDialog("提示消息", "读卡器连接成功!");
                }
                else
                {
                    NewMessageDialog.showDialog("提示消息", "读卡器连接失败或读卡器已连接，请先断开连接再进行连接!");
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel connReader_Click exception:"+ex.Message);
                NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.CLOSE, "系统异常,请稍后再试!");
            }
        }

        /// <summary>
        /// Forces a resync of product and payment-method data at most once per three minutes. It
        /// deletes their SYNC_SCHEDULE entries, then calls the sync routine.
        /// </summary>
        private void updateGoods_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime dt = System.DateTime.Now;
                // Uses the Minutes component of the elapsed time: 2 min 40 s gives 2 and is
                // refused, while 3 min 5 s gives 3 and goes ahead.
                if ((dt - dtimer).Minutes < 3)
                {
                    NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.OK, "已进行通讯，如需进行再次通讯，请三分钟后再试！");
                    return;
                }
                // The timestamp is updated before the database work, so a failing attempt still
                // starts a new wait.
                dtimer = System.DateTime.Now;
                DataBase db = new DataBase();
                SqlConnection sc = db.GetSqlConnection();                
                SqlTransaction Trans = sc.BeginTransaction();
                string sql = "DELETE FROM SYNC_SCHEDULE  WHERE ENTITY_NAME LIKE 'Product%' or ENTITY_NAME = 'PaymentMethodType'";
                // Entities whose name starts with Product, plus PaymentMethodType, lose their
                // schedule rows. The delete is committed before syncing starts.
                int i = db.updateData(sql, null, sc, Trans);
                Trans.Commit();
                // Sync only runs when rows were deleted. It runs on a separate thread so the panel
                // stays responsive; exceptions inside that thread are not caught by this handler.
                if (i > 0)
                {
                    Common common = new Common();
                    Thread t = new Thread(() => {
                        common.callSync(1);
                    });
                    t.Start();
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel updateGoods_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        /// <summary>
        /// Sends a cleaning command over the serial port when a port name is configured; errors are
        /// only logged.
        /// </summary>
        private void btnClean_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(SerialModel.PortName))
                {

                    // The six-byte payload is the input to the checksum. The ten-byte frame
                    // repeats it, then adds the CRC and two trailing bytes.
                    byte[] data = new byte[6] { 0x5a, 0xa5, (byte)0x02, (byte)0x02, (byte)0x01, (byte)0x00 };
                    byte[] recData = new byte[10] { 0x5a, 0xa5, (byte)0x02, (byte)0x02, (byte)0x01, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x55, (byte)0xaa };


                    recData[0] = 0x5a;
                    recData[1] = 0xa5;
                    recData[2] = (byte)0x02;
                    recData[3] = (byte)0x02;
                    recData[4] = (byte)0x01;
                    recData[5] = (byte)0x00;
                    byte crcLow = 0x00;
                    byte crcHeight = 0x00;
                    // The CRC-16 of the payload is stored high byte first: a CRC of 0x1234 puts
                    // 0x12 at index 6 and 0x34 at index 7.
                    ushort crc = MeterailHelper.GetCrc16(data);
                    crcLow = (byte)(crc & 0x00FF);
                    crcHeight = (byte)(crc >> 8 & 0x00FF);
                    recData[6] = crcHeight;
                    recData[7] = crcLow;
                    recData[8] = (byte)0x55;
                    recData[9] = (byte)0xaa;

                    SerialModel.InitOpenService(recData);

                    // The success message appears once InitOpenService returns without throwing;
                    // it does not confirm that the device finished cleaning.
                    NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.OK, "发送成功，请关注清洗状态!");
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel btnClean_Click exception:"+ex.Message+"获取导致当前异常的示例："+ex.InnerException);

            }
        }
    }
}
