/*
 * Handles the work that follows a quick payment, plus several of the form's UI handlers. Paid
 * items are logged as captured, and their seasoning rows are cached in ZY_STORE_TASTE_TEMP.
 * insertBlank then queues sendingSeasoning on the thread pool, which reads the dispensing
 * machine's Modbus coils and register, moves rows through statuses "0" to "3" with updateTemp, and
 * pushes the next queued row with readDdata. getTemp refills the shared storeTastes list, and
 * readDdata and the status update after it act on that list's first entry, so getTemp must run
 * before them. Other methods fetch a customer rating over HTTP, send a serial-port message, build
 * pick-up numbers, and keep payList, the paid label and the due and change labels in step when a
 * rounding discount is applied.
 */
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using HslCommunication;
using HslCommunication.ModBus;
using Modbus.Device;
using Newtonsoft.Json.Linq;
using PosCommons;
using PosCommons.Configer;
using PosCommons.Database;
using PosCommons.Database.BLL;
using PosCommons.Model;
using PosCommons.Model.ProductModel;
using PosCommons.Model.ProductStoreEvaluator;
using PosCommons.Model.Temp;
using PosCommons.Model.UserModel;
using PosCommons.NetWork;
using PosCommons.UI;
using PosCommons.UUID;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Sale
{
    public partial class FastPayChoose : Form
    {
        /// <summary>
        /// Runs a separate UPDATE on STORE_SALE_OPR_LOG for each item, found by oprId. It sets
        /// OPR_TYPE to 4, the current time, IS_SYNC to 0, CAPTURE_ID from the saleOrderId field and
        /// ORDER_ID from the orderId argument. There is no transaction, so an exception stops the
        /// loop at that item while the rows before it stay updated.
        /// </summary>
        private void operationProduct(List<SaleItem> itemList, string orderId)
        {
            try
            {
                for (int i = 0; i < itemList.Count; i++)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(" update STORE_SALE_OPR_LOG set OPR_TYPE=4 , ");
                    // The time is written as yyyy-MM-dd HH:mm:ss text, and each quoted value
                    // passes through escapeSql, so an embedded single quote is doubled rather than
                    // closing the literal.
                    sb.Append("  OPR_TIME ='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', IS_SYNC=0,CAPTURE_ID='" + escapeSql(saleOrderId) + "',");
                    sb.Append(" ORDER_ID ='" + escapeSql(orderId) + "' ");
                    sb.Append(" where OPR_ID='" + escapeSql(Convert.ToString(itemList[i].oprId)) + "' ");
                    DataBase dataBase = new DataBase();
                    dataBase.update(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                // The error is logged with its message and inner exception, then the tips dialog
                // is shown and its timer1 started with second set to 3; insertBlank repeats the
                // same sequence.
                logger.Error("SalePanel operationProduct click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：更改商品完成写入失败，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Caches one seasoning row per sold item, then starts the dispensing machine in the
        /// background. The posting date is read first; if that fails a warning is shown and nothing
        /// is inserted. Each row starts at STATUS "0", which getTemp shows as queued, and carries
        /// the item's productId, productName, attrName4 as TASTE, and formulaType. CORNET is not
        /// set here; sendingSeasoning reads it back from the table through getTemp.
        /// </summary>
        public void insertBlank(List<SaleItem> itemList, string orderId)
        {
            try
            {
                // Placeholder only; getPostingData fills it through ref.
                DateTime postingDate = new DateTime();
                PosCommons.Model.ReturnBaseModel m = PosCommons.Database.BLL.DbBLL.getPostingData(storeId, ref postingDate);
                if (m == null || m.flag == "F")
                {
                    NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Warning, "获取门店过账日期失败！");
                    return;
                }

                List<ZyStoreTasteTempModel> tastes = new List<ZyStoreTasteTempModel>();
                for (int i = 0; i < itemList.Count; i++)
                {
                    ZyStoreTasteTempModel model = new ZyStoreTasteTempModel();
                    model.PRODUCT_ID = itemList[i].productId.ToString();
                    model.PRODUCT_NAME = itemList[i].productName.ToString();
                    // Calling ToString on these fields means a null among them throws into the
                    // catch below before anything is inserted.
                    model.TASTE = itemList[i].attrName4.ToString();
                    model.STATUS = "0";
                    model.FORMULA_TYPE = itemList[i].formulaType.ToString();
                    model.ORDER_ID = orderId;
                    model.POSTING_DATE = postingDate;
                    tastes.Add(model);
                }

                // On a null result or flag "F" the user is warned and the machine is not
                // contacted. Otherwise sendingSeasoning runs on a pool thread with an empty string
                // as its state, so the payment form does not wait on Modbus traffic.
                var resultInsert = PosCommons.Database.BLL.DbBLL.insertBlanking(tastes);
                if (resultInsert == null || resultInsert.flag == "F")
                {
                    NewMessageDialog.showDialog("错误消息", NewMessageDialog.MessageDialogStyle.Warning, "下料数据缓存失败！");
                    return;
                }
                else
                {
                    //调用下料机
                    System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(sendingSeasoning), "");
                }

            }
            catch (Exception ex)
            {
                logger.Error("FastPayChoose insertBlank exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                TipsDialog.show("提示信息", "失败原因：下料数据缓存失败,请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// 获取下料记录
        /// </summary>
        public void getTemp()
        {
            try
            {
                // Reloads storeTastes with every row still queued ("0") or being dispensed ("1").
                // The list is cleared first, so a failing query leaves it empty or partly filled.
                // The query has no ORDER BY, so storeTastes[0] is the first row the database
                // returns.
                storeTastes.Clear();
                DataBase dataBase = new DataBase();
                string sql = @"SELECT  PRODUCT_ID,PRODUCT_NAME,TASTE,STATUS,FORMULA_TYPE,ORDER_ID ,CORNET  from ZY_STORE_TASTE_TEMP  WHERE STATUS IN ('0','1') ";
                List<Dictionary<string, object>> resultList = dataBase.getDictionaryList(sql);
                if (Enumerable.Count(resultList) > 0)
                {
                    foreach (Dictionary<string, object> d in resultList)
                    {
                        ZyStoreTasteTempModel model = new ZyStoreTasteTempModel();
                        if (d["PRODUCT_ID"] == null)
                        {
                            model.PRODUCT_ID = "";
                        }
                        else
                        {
                            model.PRODUCT_ID = d["PRODUCT_ID"].ToString();
                        }
                        if (d["PRODUCT_NAME"] == null)
                        {
                            model.PRODUCT_NAME = "";
                        }
                        else
                        {
                            model.PRODUCT_NAME = d["PRODUCT_NAME"].ToString();
                        }
                        if (d["TASTE"] == null)
                        {
                            model.TASTE = "";
                        }
                        else
                        {
                            model.TASTE = d["TASTE"].ToString();
                        }
                        //状态
                        if (d["STATUS"] == null)
                        {
                            model.STATUS = "";
                        }
                        else
                        {
                            // STATUS is replaced by display text: "0" becomes 排队中 and "1" becomes
                            // 正在下料, so after getTemp the model no longer holds the code. Any other
                            // value would leave STATUS unset, though the WHERE clause returns only
                            // those two.
                            if (d["STATUS"].ToString() == "0")
                            {
                                model.STATUS = "排队中";
                            }
                            else if (d["STATUS"].ToString() == "1")
                            {
                                model.STATUS = "正在下料";
                            }
                        }

                        if (d["ORDER_ID"] == null)
                        {
                            model.ORDER_ID = "";
                        }
                        else
                        {
                            model.ORDER_ID = d["ORDER_ID"].ToString();
                        }
                        if (d["FORMULA_TYPE"] == null)
                        {
                            model.FORMULA_TYPE = "";
                        }
                        else
                        {
                            model.FORMULA_TYPE = d["FORMULA_TYPE"].ToString();
                        }
                        if (d["CORNET"] == null)
                        {
                            model.CORNET = "";
                        }
                        else
                        {
                            model.CORNET = d["CORNET"].ToString();
                        }
                        storeTastes.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("FastPayChoose getTemp exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, queued in this class only by insertBlank, and ignores obj.
        /// It does nothing when no row is queued or dispensing, and only logs when the machine's IP
        /// and port refuse a TCP connection. Rows left queued wait for a later run, since nothing
        /// here retries.
        /// </summary>
        private void sendingSeasoning(object obj)
        {
            try
            {
                getTemp();
                // getTemp runs first, so the decision rests on the table's current rows rather
                // than on an earlier list.
                if (storeTastes != null && storeTastes.Count > 0)
                {
                    // port is converted to int, turned to text and parsed back, giving the same
                    // int. IsPortOpen opens and closes a probe connection before any Modbus
                    // traffic.
                    bool isConnect = IsPortOpen(ipAddress.ToString(), int.Parse(Convert.ToInt32(port).ToString()));
                    logger.Debug("快捷支付界面IP和端口及验证：" + ipAddress + "," + port + "," + isConnect.ToString());
                    if (isConnect)
                    {
                        // A new HslCommunication client is created for each run and stored in
                        // busTcpClient. Coil 23, register 11 and coil 24 are read over it before
                        // it is closed.
                        busTcpClient = new ModbusTcpNet(ipAddress, Convert.ToInt32(port));
                        OperateResult connect = busTcpClient.ConnectServer();

                        //得到气压值
                        bool gas = busTcpClient.ReadCoil("23").Content;
                        // readDdata writes the low 16 bits of the last pushed CORNET to register
                        // 11, and this value is used below as that row's key. Example: CORNET
                        // "131077" was sent as 5 and 2, so register 11 reads 5 and updateTemp
                        // looks for cornet "5". The text match therefore finds the row only while
                        // its CORNET is below 65536.
                        ushort floatRes1 = busTcpClient.ReadUInt16("11").Content;
                        //得到是否请求下料状态
                        bool isSend = busTcpClient.ReadCoil("24").Content;
                        // The reads are done: the connection is closed, as each run opens its own.
                        busTcpClient.ConnectClose();
                        logger.Debug("快捷支付界面请求下料机状态：" + gas.ToString() + "," + floatRes1.ToString() + "," + isSend.ToString());

                        //下料机制可以下料
                        if (gas == false && isSend == false)
                        {
                            // Moves the row last pushed to status "2", reads the queue again, then
                            // pushes the first row still in it and marks it "1".
                            updateTemp(floatRes1.ToString(), "2");
                            // updateTemp has just changed the table, so the list is reloaded so
                            // that storeTastes[0] is a row still at "0" or "1".
                            getTemp();
                            if (storeTastes != null && Enumerable.Count(storeTastes) > 0)
                            {
                                // readDdata logs and swallows its own failures, so the row is
                                // marked "1" below even when the push did not reach the machine.
                                readDdata();
                                // Marking the pushed row "1" lets a later run move it on, using
                                // the value read back from register 11.
                                updateTemp(storeTastes[0].CORNET.ToString(), "1");
                            }
                            // Reloads the list so that storeTastes shows the new statuses.
                            getTemp();
                        }
                        //下料机空闲并请求下料
                        else if (gas == false && isSend == true)
                        {
                            // This branch opens its own NModbus connection for the coil write.
                            // readDdata, called inside this using block, opens a second connection
                            // of its own.
                            using (TcpClient tcpClient = new TcpClient(ipAddress, Convert.ToInt32(port)))
                            {
                                ModbusIpMaster ipMaster = ModbusIpMaster.CreateIp(tcpClient);
                                ushort startAddress24 = 1;
                                bool value24 = false;
                                ushort cornetNumer24 = 0x0018;
                                // Clears coil 24 (0x0018) on unit 1 before the row in register 11
                                // is moved to status "3" and the next queued row is pushed.
                                ipMaster.WriteSingleCoil((byte)startAddress24, cornetNumer24, value24);
                                // Here the row in register 11 ends at "3" rather than "2" as in
                                // the other branch; either way it drops out of getTemp's results.
                                updateTemp(floatRes1.ToString(), "3");
                                getTemp();
                                if (storeTastes != null && Enumerable.Count(storeTastes) > 0)
                                {
                                    readDdata();
                                    updateTemp(storeTastes[0].CORNET.ToString(), "1");
                                }
                                getTemp();
                            }
                        }
                    }
                    else
                    {
                        logger.Error("FastPayChoose sendingSeasoning:门店" + storeId + "下料机IP和端口不通，无法推送到下料机！");
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("FastPayChoose sendingSeasoning:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }

        }

        //判断指定IP的端口是否可以连接
        public static bool IsPortOpen(string ip, int port)

        {

            // Returns true only when a TCP connection to ip and port succeeds; the using block
            // closes that connection at once. Any exception, including IPAddress.Parse failing on
            // a host name, gives false.
            try
            {

                using (TcpClient client = new TcpClient())
                {

                    // These timeouts govern later sends and receives; Connect itself waits on the
                    // system's connect timeout.
                    client.ReceiveTimeout = 3000;

                    client.SendTimeout = 3000;

                    client.Connect(IPAddress.Parse(ip), port);

                    return client.Connected;

                }

            }

            catch (System.Exception)
            {

                return false;

            }

        }


        /// <summary>
        /// Pushes storeTastes[0] to the machine on unit 1. Its FORMULA_TYPE goes to register 10,
        /// its CORNET, split into low and high 16-bit words, goes to registers 11 and 12, and coil
        /// 20 is set last, after both registers are written. Callers must run getTemp first and
        /// make sure the list is not empty.
        /// </summary>
        private void readDdata()
        {
            try
            {
                using (TcpClient tcpClient = new TcpClient(ipAddress, Convert.ToInt32(port)))
                {
                    ModbusIpMaster ipMaster = ModbusIpMaster.CreateIp(tcpClient);
                    ushort startAddress10 = 1;
                    string dischargeId = storeTastes[0].CORNET;
                    // FORMULA_TYPE and CORNET are both parsed before the first write, so a
                    // non-numeric or out-of-range value throws into the catch and nothing is sent.
                    ushort formulaType = ushort.Parse(storeTastes[0].FORMULA_TYPE.ToString());
                    ushort makeTime = 0x000a;

                    uint i = uint.Parse(dischargeId);
                    // Example: CORNET "131077" (0x20005) gives ct 5 and cornetNumer 2; "70000"
                    // gives 4464 and 1.
                    ushort ct = (ushort)(i & 0xffff);
                    ushort cornetNumer = (ushort)((i >> 16) & 0xffff);
                    ushort startAddress11 = 0x000b;

                    bool value20 = true;
                    ushort startAddress20 = 0x0014;

                    //写单个寄存器
                    ipMaster.WriteSingleRegister((byte)startAddress10, makeTime, formulaType);
                    //写多个寄存器
                    ipMaster.WriteMultipleRegisters((byte)startAddress10, startAddress11, new ushort[] { ct, cornetNumer });
                    //下料
                    ipMaster.WriteSingleCoil((byte)startAddress10, startAddress20, value20);
                    logger.Debug("快捷支付界面推送成功！");
                }
            }
            catch (Exception ex)
            {
                logger.Error("FastPayChoose readDdata:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }
        /// <summary>
        /// Sets STATUS on every row whose cornet equals dischargeId as text. If no row matches,
        /// nothing changes. Failures are only logged, so callers carry on either way.
        /// </summary>
        private void updateTemp(string dischargeId, string status)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" update ZY_STORE_TASTE_TEMP set STATUS='" + escapeSql(status) + "'   ");
                sb.Append(" where cornet='" + escapeSql(dischargeId) + "' ");
                DataBase dataBase = new DataBase();
                dataBase.update(sb.ToString());
            }
            catch (Exception ex)
            {
                logger.Error("FastPayChoose updateTemp:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// a'b becomes a''b. Null stays null, which string concatenation then writes as nothing,
        /// giving an empty literal.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 用于取餐单排序的单号
        /// </summary>
        /// <param name="postingDate"></param>
        /// <returns></returns>
        public string getNumber(string postingDate)
        {
            // Starts from the largest ATTR_NAME7 among this store's orders for postingDate, or
            // from 10001 when there is none or it is empty, then adds a random 1 to 5 (Next's
            // upper bound is exclusive). Example: a maximum of "10020" gives 10021 to 10025, and
            // no orders gives 10002 to 10006. A non-numeric ATTR_NAME7 makes Convert.ToInt32
            // throw, and with no try here the exception reaches the caller.
            int number = 10001;
            DataBase dataBase = new DataBase();
            string str = " SELECT  MAX(ATTR_NAME7) AS ATTR_NAME7  FROM  ORDER_HEADER oh  WHERE oh.PRODUCT_STORE_ID =@storeId AND  POSTING_DATE =@postingDate";
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@storeId", (object)PosCommons.Model.UserModel.UserLoginModel.PRODUCT_STORE_ID ?? ""),
                new SqlParameter("@postingDate", (object)postingDate ?? "")
            };
            List<OrderHeaderModel> list = dataBase.GetDataSql<OrderHeaderModel>(str.ToString(), parameters);
            if (list != null && list.Count > 0)
            {
                if (!string.IsNullOrEmpty(list[0].ATTR_NAME7))
                {
                    number = Convert.ToInt32(list[0].ATTR_NAME7);
                }
                else
                {
                    number = 10001;
                }
            }
            Random rd = new Random();
            int j = rd.Next(1, 6);
            number += j;
            return number.ToString();
        }

        /// <summary>
        /// Sends one message over a serial port described by obj, a string of two parts joined by
        /// "-". The second part is the port name and the first goes into the message. Example:
        /// "12-COM3" opens COM3 at 9600 baud, 8 data bits, no parity and one stop bit, and sends
        /// MSG "0802012".
        /// </summary>
        public void getComBaiHu(object obj)
        {
            string baseInfo = (string)obj;

            string messageStr = "";
            string com = "";
            // 将输入按照"-"分割
            string[] parts = baseInfo.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);

            // 遍历分割后的部分
            foreach (string part in parts)
            {
                // Each pass sets the same two values, so the loop acts as a single assignment.
                // Fewer than two parts makes parts[1] throw, and because this runs before the try,
                // the exception leaves the method.
                com = parts[0];
                messageStr = parts[1];

            }


            SerialPort serialPort = new SerialPort(messageStr, 9600);
            serialPort.Parity = Parity.None;
            serialPort.DataBits = 8;
            serialPort.StopBits = StopBits.One;
            try
            {
                // 打开串口
                serialPort.Open();

                // 构建 JSON 数据
                string baseInfo2 = "08020" + com;
                string jsonData = "{\"SUM\":\"0002\",\"CMD\":\"SEND\",\"MSG\":'" + baseInfo2 + "'}";

                // 发送 JSON 数据
                byte[] dataBytes = Encoding.UTF8.GetBytes(jsonData);
                serialPort.Write(dataBytes, 0, dataBytes.Length);
                logger.Debug("JSON数据已发送成功！" + jsonData);

                // 接收返回的 JSON 数据
                if (serialPort.BytesToRead > 0)
                {
                    byte[] receivedBytes = new byte[serialPort.BytesToRead];
                    serialPort.Read(receivedBytes, 0, receivedBytes.Length);
                    string receivedData = Encoding.UTF8.GetString(receivedBytes);
                    logger.Debug("接收到JSON数据: " + receivedData);
                }
            }
            catch (Exception ex)
            {
                logger.Error("发送数据时发生错误：" + ex.Message);
            }
            finally
            {
                // 关闭串口
                serialPort.Close();
            }
        }

        public void getEvaluator(object obj)
        {
            // The semaphore is taken before the request and returned after the try/catch, which
            // catches any exception from the request, the parsing or the insert. The call
            // therefore holds the semaphore for the whole round trip.
            semaphore.Wait();
            string orderId = (string)obj;
            try
            {
                // Posts an empty body to the evaluator device at strEvaluatorIP on port 10791. A
                // reply text containing 网络异常 is treated as a network failure and is only logged.
                string url = "http://" + strEvaluatorIP + ":10791/inf/ES";
                string json = RestClient.MMIPost(url, "");
                if (json.Contains("网络异常"))
                {
                    logger.Error("快捷支付接收评价信息网络异常单号：" + orderId + "，访问IP：" + url);
                }
                else if (!json.Contains("网络异常"))
                {
                    JObject msg1 = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(json);
                    string rst = msg1["rst"].ToString();
                    string code = msg1["code"].ToString();
                    logger.Info("快捷支付接收评价信息返回结果：" + orderId + "，" + json + "，访问IP：" + url);
                    // Both tests are substring checks: rst must contain OK and code must contain
                    // 0, so a code of "0" or "10" both pass. The rating in data is stored with
                    // this orderId as DOC_ID.
                    if (rst.Contains("OK") &&  code.Contains("0"))
                    {
                        List<PosCommons.Model.ProductStoreEvaluator.ProductStoreEvaluator> evaluatorList = new List<PosCommons.Model.ProductStoreEvaluator.ProductStoreEvaluator>();
                        PosCommons.Model.ProductStoreEvaluator.ProductStoreEvaluator productStoreEvaluator = new PosCommons.Model.ProductStoreEvaluator.ProductStoreEvaluator();
                        productStoreEvaluator.DOC_ID = orderId;
                        productStoreEvaluator.PRODUCT_STORE_ID = UserLoginModel.PRODUCT_STORE_ID;
                        productStoreEvaluator.PRODUCT_STORE_NAME = UserLoginModel.STORE_NAME;
                        productStoreEvaluator.EVALUATOR_ID = msg1["data"].ToString();
                        // Ratings 1 to 5 map to names from 非常满意 down to 非常不满意; any other data
                        // value is stored with EVALUATOR_NAME unset.
                        if (productStoreEvaluator.EVALUATOR_ID == "1")
                        {
                            productStoreEvaluator.EVALUATOR_NAME = "非常满意";
                        }
                        if (productStoreEvaluator.EVALUATOR_ID == "2")
                        {
                            productStoreEvaluator.EVALUATOR_NAME = "满意";
                        }
                        if (productStoreEvaluator.EVALUATOR_ID == "3")
                        {
                            productStoreEvaluator.EVALUATOR_NAME = "基本满意";
                        }
                        if (productStoreEvaluator.EVALUATOR_ID == "4")
                        {
                            productStoreEvaluator.EVALUATOR_NAME = "不满意";
                        }
                        if (productStoreEvaluator.EVALUATOR_ID == "5")
                        {
                            productStoreEvaluator.EVALUATOR_NAME = "非常不满意";
                        }
                        // Formatting the time and parsing it back drops the fraction of a second
                        // from both timestamps.
                        productStoreEvaluator.CREATED_TIME = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        productStoreEvaluator.UPDATED_TIME = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        productStoreEvaluator.IS_SYNC = "0";
                        evaluatorList.Add(productStoreEvaluator);
                        var resultEvaluator = PosCommons.Database.BLL.DbBLL.InsertEvaluator(evaluatorList);
                    }
                    else
                    {
                        logger.Error("快捷支付等待顾客评价不满足：" + msg1);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("快捷支付 getEvaluator:" + ex.Message + "支付界面获取导致当前异常的示例：" + ex.InnerException);
            }
            semaphore.Release();

        }

        /// <summary>
        /// 删除取单
        /// </summary>
        /// <param name="pauseOrderId"></param>
        public void deleteTakeOrder(string pauseOrderId)
        {
            try
            {
                // A null id is not equal to "" and passes this check; the parameter then sends ""
                // through the ?? fallback.
                if (pauseOrderId != "")
                {
                    StringBuilder sb = new StringBuilder();
                    // Both deletes run as one batch that shares @pauseOrderId, inside one
                    // transaction. The commit happens only when updateData returns a count above
                    // zero. Otherwise the transaction is disposed uncommitted, which rolls it
                    // back, and dataBase.Close is not reached.
                    sb.Append(" DELETE FROM PAUSE_ORDER WHERE PAUSE_ORDER_ID =@pauseOrderId ");
                    sb.Append(" DELETE FROM PAUSE_ORDER_ITEM WHERE PAUSE_ORDER_ID =@pauseOrderId ");
                    SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@pauseOrderId", (object)pauseOrderId ?? "") };
                    DataBase dataBase = new DataBase();
                    SqlConnection conn = dataBase.GetSqlConnection();
                    using (SqlTransaction trans = conn.BeginTransaction())
                    {
                        int count = dataBase.updateData(sb.ToString(), parameters, conn, trans);
                        if (count > 0)
                        {
                            trans.Commit();
                            dataBase.Close();
                        }
                    }
                }
                else
                {
                    NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.Warning, "提单单号为空!");
                }
            }
            catch (Exception ex)
            {
                logger.Error("FastPayChoose deleteTakeOrder exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        /// <summary>
        /// 获取是否开启评价模式
        /// </summary>
        /// <returns></returns>
        public string getPosIsOrderEvaluate()
        {
            try
            {
                // Returns IS_ORDER_EVALUATE from the first PRODUCT_STORE row for the logged-in
                // store. It returns "" when there is no row, when the value is empty, or when the
                // query throws.
                string a = "";

                DataBase dataBase = new DataBase();
                StringBuilder strOrderHeader = new StringBuilder();
                strOrderHeader.Append(" SELECT * FROM PRODUCT_STORE where PRODUCT_STORE_ID=@storeId ");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@storeId", (object)UserLoginModel.PRODUCT_STORE_ID ?? "") };
                List<ProductStore> productStoreList = dataBase.GetDataSql<ProductStore>(strOrderHeader.ToString(), parameters);
                if (productStoreList != null && productStoreList.Count > 0)
                {
                    if (!string.IsNullOrEmpty(productStoreList[0].IS_ORDER_EVALUATE))
                    {
                        a = productStoreList[0].IS_ORDER_EVALUATE;
                    }
                    else
                    {
                        a = "";
                    }
                }
                else
                {
                    a = "";
                }
                return a;
            }
            catch (Exception ex)
            {
                logger.Error("FastPayChoose getPosIsOrderEvaluate exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                return "";
            }
        }

        /// <summary>
        /// 优惠券读取数量
        /// </summary>
        public void changeList()
        {
            try
            {
                // Adds to the lisert field the Count of every non-empty collection held in
                // listPromoMoney. lisert is not reset here, so each call adds to what it already
                // holds: lists of 2 and 3 items add 5 on every call.
                int num = 0;
                if (listPromoMoney != null && Enumerable.Count(listPromoMoney) > 0)
                {
                    for (int i = 0; i < Enumerable.Count(listPromoMoney); i++)
                    {
                        // An element that is not of a generic type throws, which ends the loop in
                        // the catch with the earlier counts already added. A generic element that
                        // is not an ICollection is skipped.
                        if (!(listPromoMoney[i].GetType().IsGenericType)) throw new Exception("非集合类型");
                        if (listPromoMoney[i] is ICollection)
                        {
                            ICollection Collection = (ICollection)listPromoMoney[i];
                            if (Collection.Count > 0)
                            {
                                num = Collection.Count;
                                lisert += num;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("FastPayChoose changeList exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        //选项卡背景设置
        private void tabControl1_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Owner-draws each tab header. The selected tab gets a light blue fill, blue text and
            // an underlined page font. The others get a flat control-coloured fill (the gradient
            // runs between the same colour), grey text and a regular font. The page Font is
            // reassigned on every draw.
            try
            {
                Font f;
                Brush backBrush;
                Brush foreBrush;
                if (e.Index == this.tabControl1.SelectedIndex)
                {
                    f = e.Font;
                    backBrush = new SolidBrush(Color.FromArgb(218, 227, 243));
                    foreBrush = new SolidBrush(Color.FromArgb(0, 0, 255));
                    this.tabControl1.TabPages[e.Index].Font = new Font(this.tabControl1.TabPages[e.Index].Font, System.Drawing.FontStyle.Underline);// 字体下划线显示 
                }
                else
                {
                    f = new Font(e.Font, System.Drawing.FontStyle.Regular);
                    backBrush = new LinearGradientBrush(e.Bounds, SystemColors.Control, SystemColors.Control, LinearGradientMode.BackwardDiagonal);
                    foreBrush = new SolidBrush(Color.FromArgb(127, 127, 127));
                    this.tabControl1.TabPages[e.Index].Font = new System.Drawing.Font(this.tabControl1.TabPages[e.Index].Font, System.Drawing.FontStyle.Regular);// 字体细体显示 
                }

                string tabName = this.tabControl1.TabPages[e.Index].Text;
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                e.Graphics.FillRectangle(backBrush, e.Bounds);
                Rectangle r = e.Bounds;
                // The text box is widened by 10 px on each side, moved 4 px down, and the text is
                // centred in it. Example: bounds (100, 0, 80, 24) become (90, 4, 100, 20).
                r = new Rectangle(r.X - 10, r.Y + 4, r.Width + 20, r.Height - 4);
                e.Graphics.DrawString(tabName, f, foreBrush, r, sf);
                sf.Dispose();
            }
            catch (Exception ex)
            {
                logger.Error("FastPayChoose tabControl1_DrawItem exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        private void textEdit1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Change is the tendered amount in textEdit1 minus the amount due in label4, shown
                // with two decimals, or 0.00 when less is tendered. Example: 50 tendered against
                // 37.60 gives 12.40. Text that is not a number throws and is only logged, leaving
                // label15 as it was.
                if (Convert.ToDouble(this.textEdit1.Text) >= Convert.ToDouble(label4.Text))
                {
                    this.label15.Text = (Convert.ToDouble(this.textEdit1.Text) - Convert.ToDouble(label4.Text)).ToString("F2");
                }
                else
                {
                    this.label15.Text = "0.00";
                }
            }
            catch (Exception ex)
            {
                logger.Error("FastPayChoose textEdit1_TextChanged exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Takes the cents digit of the total in label23 off as a discount. Example:
                // "37.65" gives a = 0.65 and b = 0.05, so the amount due becomes 37.60 and
                // simpleButton42 shows its ceiling, 38.00. A total without a decimal point makes
                // strs[1] throw, which is only logged.
                string str = this.label23.Text;
                decimal @decimal;
                if (decimal.TryParse(str, out @decimal))
                {
                    string[] strs = label23.Text.ToString().Split('.');
                    decimal a = Convert.ToDecimal("0." + strs[1]);
                    // Only a fraction written "00" stops here. "37.0" gives "0.0", passes this
                    // check and yields b = 0, which takes the else branch and removes any earlier
                    // discount.
                    if (a.ToString() == "0.00")
                    {
                        PosCommons.UI.NewMessageDialog.showDialog("提示信息", "不满足优惠条件！");
                        return;
                    }
                    // The last character of a's text is the cents digit, so b is that digit in
                    // hundredths.
                    decimal b = Convert.ToDecimal("0.0" + a.ToString().Substring(a.ToString().Length - 1, 1));
                    label8.Text = b.ToString();

                    if (Convert.ToDecimal(label8.Text) != 0)
                    {
                        // Any earlier discount item is removed first, and taken off the paid amount,
                        // so this handler never adds a second PREFERENT_PAY entry.
                        var removePayItem = payList.Where(w => w.payMethodTypeId == "PREFERENT_PAY").FirstOrDefault();
                        payList.Remove(removePayItem);
                        if (removePayItem != null) label_paid.Text = (Convert.ToDouble(label_paid.Text) - Convert.ToDouble(removePayItem.maxAmount)).ToString("F2");
                        double paidTotal = Convert.ToDouble(label_paid.Text);
                        double money = Convert.ToDouble(this.label23.Text);

                        // The discount entry records the full total as shouldAmount and the
                        // discount as maxAmount. Its amount is added to label_paid, so the paid
                        // label includes it.
                        var PayItems = new PayItem();
                        PayItems.payItemIndex = payList.Count + 1;
                        PayItems.paymentId = SetUpUUID.getPaymentUUID();
                        PayItems.payMethod = "优惠";
                        PayItems.shouldAmount = Convert.ToDecimal(money);
                        PayItems.maxAmount = Convert.ToDecimal(label8.Text);
                        PayItems.payMethodTypeId = "PREFERENT_PAY";
                        PayItems.statusId = "PMNT_RECEIVED";
                        paidTotal = paidTotal + Convert.ToDouble(label8.Text);
                        label_paid.Text = paidTotal.ToString("F2");
                        payList.Add(PayItems);
                    }
                    else
                    {
                        var removePayItem = payList.Where(w => w.payMethodTypeId == "PREFERENT_PAY").FirstOrDefault();
                        payList.Remove(removePayItem);
                        if (removePayItem != null) label_paid.Text = (Convert.ToDouble(label_paid.Text) - Convert.ToDouble(removePayItem.maxAmount)).ToString("F2");
                    }

                    // In both branches the due amount, the tendered field and the rounded-up
                    // button are recomputed from label23. The change label is then refreshed by
                    // calling the TextChanged handler directly.
                    label4.Text = (Convert.ToDouble(label23.Text) - Convert.ToDouble(label8.Text)).ToString("F2");
                    this.textEdit1.Text = label4.Text;
                    simpleButton42.Text = Math.Ceiling(Convert.ToDouble(textEdit1.Text)).ToString("F2");
                    textEdit1_TextChanged(null, null);
                    this.textEdit1.Focus();
                }
            }
            catch (Exception ex)
            {
                logger.Error("FastPayChoose button1_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                // Works out a discount from the fraction a of the total in label23, where b is its
                // cents digit and c = a - b its tenths. Fractions under 0.30 are dropped whole, so
                // 20.25 becomes 20.00. Fractions of 0.30, 0.40, 0.50, 0.80 and 0.90 give no
                // discount. Fractions from 0.60 to 0.79 come down to .50. Any other fraction loses
                // only its cents digit, so 20.47 becomes 20.40.
                string str = this.label23.Text;
                decimal @decimal;
                if (decimal.TryParse(str, out @decimal))
                {
                    string[] strs = label23.Text.ToString().Split('.');
                    decimal a = Convert.ToDecimal("0." + strs[1]);
                    if (a.ToString() == "0.00")
                    {
                        PosCommons.UI.NewMessageDialog.showDialog("提示信息", "不满足优惠条件！");
                        return;
                    }
                    decimal b = Convert.ToDecimal("0.0" + a.ToString().Substring(a.ToString().Length - 1, 1));
                    decimal c = a - b;
                    // decimal compares by value, so a = 0.30 taken from "x.30" is not below 0.3M
                    // and equals 0.3M in the next test.
                    if (a < 0.3M)
                    {
                        label8.Text = a.ToString();
                    }
                    else if (a == 0.3M || a == 0.4M || a == 0.5M || a == 0.8M || a == 0.9M)
                    {
                        label8.Text = "0.00";
                    }
                    else if (a > 0.3M)
                    {
                        if (a >= 0.6M && a <= 0.79M)
                        {
                            decimal d = 0.0M;
                            if (c == 0.6M)
                            {
                                // Both formulas reduce to 0.1 + b or 0.2 + b. Example: "20.65"
                                // gives b 0.05, c 0.60 and d 0.15, so the amount due is 20.50;
                                // "20.72" gives d 0.22 and the same 20.50.
                                d = c - (c - 0.1M) + b;
                            }
                            else if (c == 0.7M)
                            {
                                d = c - (c - 0.2M) + b;
                            }
                            label8.Text = d.ToString();
                        }
                        else
                        {
                            label8.Text = b.ToString();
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

                // The pay list and paid label are updated the same way as in button1_Click.
                if (Convert.ToDecimal(label8.Text) != 0)
                {

                    var removePayItem = payList.Where(w => w.payMethodTypeId == "PREFERENT_PAY").FirstOrDefault();
                    payList.Remove(removePayItem);
                    if (removePayItem != null) label_paid.Text = (Convert.ToDouble(label_paid.Text) - Convert.ToDouble(removePayItem.maxAmount)).ToString("F2");
                    double paidTotal = Convert.ToDouble(label_paid.Text);
                    double money = Convert.ToDouble(this.label23.Text);

                    var PayItems = new PayItem();
                    PayItems.payItemIndex = payList.Count + 1;
                    PayItems.paymentId = SetUpUUID.getPaymentUUID();
                    PayItems.payMethod = "优惠";
                    PayItems.shouldAmount = Convert.ToDecimal(money);
                    PayItems.maxAmount = Convert.ToDecimal(label8.Text);
                    PayItems.payMethodTypeId = "PREFERENT_PAY";
                    PayItems.statusId = "PMNT_RECEIVED";
                    paidTotal = paidTotal + Convert.ToDouble(label8.Text);
                    label_paid.Text = paidTotal.ToString("F2");
                    payList.Add(PayItems);
                }
                else
                {
                    // No discount now: an earlier one goes, as with 抹分.
                    var removePayItem = payList.Where(w => w.payMethodTypeId == "PREFERENT_PAY").FirstOrDefault();
                    payList.Remove(removePayItem);
                    if (removePayItem != null) label_paid.Text = (Convert.ToDouble(label_paid.Text) - Convert.ToDouble(removePayItem.maxAmount)).ToString("F2");
                }
                label4.Text = (Convert.ToDouble(label23.Text) - Convert.ToDouble(label8.Text)).ToString("F2");
                this.textEdit1.Text = label4.Text;
                simpleButton42.Text = Math.Ceiling(Convert.ToDouble(textEdit1.Text)).ToString("F2");
                textEdit1_TextChanged(null, null);
                this.textEdit1.Focus();
            }
            catch (Exception ex)
            {
                logger.Error("FastPayChoose button2_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }

        private void simpleButton10_Click(object sender, EventArgs e)
        {
            try
            {
                // Pages gridView1 up by 10 rows while the grid has focus, keeping gridPage1 as the
                // page number. At the top it resets to page 1 and row 0. Example: top row 30 on
                // page 4 becomes top row 20 on page 3, with row 20 focused.
                if (gridControl1.Focused)
                {
                    if (gridView1.TopRowIndex == 0)
                    {
                        gridPage1 = 1;
                        gridView1.FocusedRowHandle = 0;
                        return;
                    }
                    else
                    {
                        gridPage1--;

                        // Reaching page 1 snaps to row 0 instead of subtracting 10, so a top row
                        // that is not a multiple of 10 still ends on the first row.
                        if (gridPage1 == 1)
                        {
                            gridView1.TopRowIndex = 0;
                            gridView1.FocusedRowHandle = 0;

                        }
                        else
                        {
                            gridView1.TopRowIndex -= 10;
                            gridView1.FocusedRowHandle = gridView1.TopRowIndex;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("FastPayChoose simpleButton10_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }
    }
}
