/*
 * Shows the mixing queue in a grid and runs a serial-port batching exchange for the selected
 * order. Clicking a row stores the matching DisChargeHeaderModel in model. The start button moves
 * that order from SerialModel.waitList into SerialModel.taskList as needed and queues OrderToBatch
 * on the thread pool, which sends the request bytes and subscribes Com_DataReceived.
 * Com_DataReceived gathers reply bytes in SerialModel.meterialbyte, marks the task as in progress,
 * and on completion saves it and chains to the next waiting order. Each send path first detaches
 * the handler and releases the port; the delete button removes an order from every list.
 */
using DevExpress.XtraEditors;
using NLog;
using PosCommons;
using PosCommons.CommonMethod;
using PosCommons.DAO;
using PosCommons.Model.SerialModel;
using PosCommons.Model.Temp;
using PosCommons.UI;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace sale
{
    public partial class Instruction : Form
    {
        /// <summary>
        /// Must be assigned before the form is shown: Instruction_Shown binds it only at that
        /// point, and ShowDetail and the delete button search it by DISCHARGE_ID.
        /// </summary>
        public List<DisChargeHeaderModel> instructionList = null;
        public Instruction()
        {
            InitializeComponent();
        }
        public void Instruction_Shown(object sender, EventArgs e)//显示
        {
            // A null or empty list unbinds the grid, so it shows no rows rather than an empty data
            // source.
            if (instructionList != null && instructionList.Count > 0)
                gridControl1.DataSource = instructionList;
            else
                gridControl1.DataSource = null;

        }
        Logger logger = LogManager.GetCurrentClassLogger();

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private string Taste = string.Empty;
        private string TasteEng = string.Empty;
        private string NoMetail = string.Empty;
        private string NoMetailCha = string.Empty;
        private string Remark = string.Empty;
        public string disOrderId = string.Empty;
        /// <summary>
        /// Builds the request frame for an order and checks reply frames for the "making" and
        /// "finished" states.
        /// </summary>
        MeterailHelper hellpe = new MeterailHelper();
        /// <summary>
        /// Created lazily by OrderToBatch and holds each order as returned from GetRequestByte.
        /// Com_DataReceived looks up the finished order here by DISCHARGE_ID, not in taskList, so
        /// it gets the prepared copy.
        /// </summary>
        private List<DisChargeHeaderModel> disChargeHeaderList;
        /// <summary>
        /// The selected row's model, null until a row is clicked. Both buttons refuse to act while
        /// it is null.
        /// </summary>
        private DisChargeHeaderModel model = null;
        private void ShowDetail(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            // Reads the focused row rather than the clicked cell's row handle; the id is then used
            // to find the same object in instructionList.
            disOrderId = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "DISCHARGE_ID").ToString();
            Remark = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "REMARK").ToString();
            model = instructionList.FirstOrDefault(x => x.DISCHARGE_ID == disOrderId);
        }

        private void soundButton1_Click(object sender, EventArgs e)
        {
            try
            {
                if (model == null)
                {
                    MessageBox.Show("请至少选中一行进行下料操作");
                    return;

                }
                else if (model.REMARK == "投料中")
                {
                    // An order already marked "投料中" is resent only after the user confirms. Its
                    // place in taskList or waitList is left unchanged.
                    if (MessageBox.Show("该条记录有可能已经完成请确认是否重新下发", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // Delegate equality compares target and method, so this removes the
                        // handler attached in OrderToBatch. If none is attached, it does nothing.
                        // Detaching before OrderToBatch attaches again keeps a single subscription
                        // from this form.
                        SerialModel.ComDevice.DataReceived -= new SerialDataReceivedEventHandler(Com_DataReceived);
                        SerialModel.ReleaseResourse();
                        System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(OrderToBatch), model);
                    }
                    return;
                }

                // True when taskList is null or empty. In that case the order must come from
                // waitList; if waitList is null or empty, the click does nothing.
                if (!(SerialModel.taskList != null && SerialModel.taskList.Count > 0))//任务集合中没有任务
                {

                    if (SerialModel.waitList != null && SerialModel.waitList.Count > 0)//任务集合中没有任务，但是等待列表中有任务
                    {
                        var waitModel = SerialModel.waitList.FirstOrDefault(x => x.DISCHARGE_ID == model.DISCHARGE_ID);
                        if (waitModel != null)
                        {
                            SerialModel.taskList.Add(model);
                            // Moves the order rather than copying it, so it is never in both lists
                            // at once.
                            SerialModel.waitList.Remove(SerialModel.waitList.FirstOrDefault(x => x.DISCHARGE_ID == model.DISCHARGE_ID));
                            SerialModel.ComDevice.DataReceived -= new SerialDataReceivedEventHandler(Com_DataReceived);
                            SerialModel.ReleaseResourse();
                            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(OrderToBatch), model);
                        }
                        else
                        {
                            MessageBox.Show("不存在该元素");
                            return;
                        }
                    }
                }
                else//任务列表中已经有任务
                {
                    // Only one task is expected at a time. If the selected order is that task, it
                    // is simply resent.
                    DisChargeHeaderModel model1 = SerialModel.taskList.FirstOrDefault(x => x.DISCHARGE_ID == model.DISCHARGE_ID);
                    if (model1 != null)
                    {
                        SerialModel.ComDevice.DataReceived -= new SerialDataReceivedEventHandler(Com_DataReceived);
                        SerialModel.ReleaseResourse();
                        System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(OrderToBatch), model);
                    }
                    else
                    {
                        // Another order occupies taskList, so the user is offered that pending
                        // order, shown by its weight. On OK the pending task is sent instead of
                        // the selected row.
                        if (MessageBox.Show("任务列表中存在未完成任务,重量为" + SerialModel.taskList.FirstOrDefault().QUANTITY.ToString() + ",是否将该任务下发？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            SerialModel.ComDevice.DataReceived -= new SerialDataReceivedEventHandler(Com_DataReceived);
                            SerialModel.ReleaseResourse();
                            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(OrderToBatch), SerialModel.taskList.FirstOrDefault());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("Instruction soundButton1_Click 下料失败" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }

        }


        private void OrderToBatch(Object obj)
        {
            try
            {
                // Runs on a pool thread and waits one second after the caller released the port
                // before building and sending.
                Thread.Sleep(1000);
                DisChargeHeaderModel tmp = (DisChargeHeaderModel)obj;
                // tmp is passed by ref, so the helper may replace it. The replaced value is what
                // gets stored below and later matched by DISCHARGE_ID.
                byte[] bytes = hellpe.GetRequestByte(tmp, tmp.TASTEENG, tmp.NOMETAIL, ref tmp);
                if (disChargeHeaderList == null)
                {
                    disChargeHeaderList = new List<DisChargeHeaderModel>();

                }
                disChargeHeaderList.Add(tmp);

                SerialModel.InitOpenService(bytes);
                logger.Info("Instrucation发送数据" + BitConverter.ToString(bytes));
                // Subscribes only after InitOpenService, so replies are handled on whichever
                // ComDevice that call leaves in SerialModel.
                SerialModel.ComDevice.DataReceived += new SerialDataReceivedEventHandler(Com_DataReceived);


            }
            catch (Exception ex)
            {
                logger.Error("Instruction OrderToBatch 下料失败" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
            }
        }
        private void Com_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Waits one second before reading, so bytes that arrive in that time are read together
            // in this call.
            Thread.Sleep(1000);
          
            try
            {

                int n = SerialModel.ComDevice.BytesToRead;
                if (n > 0)
                {
                    byte[] result = new byte[n];
                    SerialModel.ComDevice.Read(result, 0, n);//读取缓冲数据
                    // Bytes accumulate across events in the shared buffer until a check consumes
                    // them. Partial frames therefore survive between calls.
                    SerialModel.meterialbyte.AddRange(result);
                    logger.Info("收到消息" + BitConverter.ToString(SerialModel.meterialbyte.ToArray()));
                    // The making check runs only once at least 10 bytes are buffered. When it
                    // passes, the buffer is cleared, so the finish check below sees nothing until
                    // more bytes arrive.
                    if (SerialModel.meterialbyte.ToArray().Length >= 10)
                    {
                        if (hellpe.MakingCheck(SerialModel.meterialbyte.ToArray()))
                        {
                            SerialModel.isMaking = true;
                            DisChargeHeaderModel temp = SerialModel.taskList.FirstOrDefault();
                            temp.REMARK = "投料中";
                            SerialModel.meterialbyte.Clear();
                            SerialModel.ComDevice.DiscardInBuffer();
                        }

                    }

                    // The byte at index 3 is taken as a count. For example, a value of 6 makes the
                    // finish check wait until at least 6 + 4 = 10 bytes are buffered.
                    if (SerialModel.meterialbyte.ToArray().Length > 4 && SerialModel.isMaking)
                    {
                        int a = Convert.ToInt32(SerialModel.meterialbyte.ToArray()[3]);
                        DisChargeHeaderModel model = disChargeHeaderList.FirstOrDefault(w => w.DISCHARGE_ID == SerialModel.taskList.FirstOrDefault().DISCHARGE_ID);
                        if (SerialModel.meterialbyte.ToArray().Length >= a + 4)
                        {
                            if (hellpe.FinishedCheck(SerialModel.meterialbyte.ToArray(), model, ref model))
                            {
                                // On finish the order is saved, and all shared state is reset so
                                // the next order starts from an empty buffer and an empty
                                // taskList.
                                SerialModel.InsertToDb(model);
                                SerialModel.isMaking = false;
                                SerialModel.meterialbyte.Clear();
                                SerialModel.taskList.Clear();
                                SerialModel.ComDevice.DiscardInBuffer();
                                if (SerialModel.waitList != null && SerialModel.waitList.Count > 0)
                                {
                                    // Chains to the oldest waiting order: it goes into taskList
                                    // and is sent through the same release-then-queue sequence as
                                    // the start button.
                                    DisChargeHeaderModel modell = SerialModel.waitList.FirstOrDefault();
                                    SerialModel.taskList.Add(modell);
                                    SerialModel.waitList.Remove(SerialModel.waitList.First(x => x.DISCHARGE_ID == modell.DISCHARGE_ID));
                                    SerialModel.ComDevice.DataReceived -= new SerialDataReceivedEventHandler(Com_DataReceived);
                                    SerialModel.ReleaseResourse();
                                    System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(OrderToBatch), modell);
                                }
                                else
                                {
                                    // No orders are waiting, so the prepared copies are dropped
                                    // and the port is released, ending the exchange.
                                    disChargeHeaderList.Clear();
                                    SerialModel.ComDevice.DataReceived -= new SerialDataReceivedEventHandler(Com_DataReceived);
                                    SerialModel.ReleaseResourse();

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("Instrucation子线程等待消息线程" + ex.Message);

                // Any failure while reading or checking detaches the handler and releases the
                // port, which stops the exchange until a button sends again.
                SerialModel.ComDevice.DataReceived -= new SerialDataReceivedEventHandler(Com_DataReceived);
                SerialModel.ReleaseResourse();

            }
            finally
            {

            }
        }

        private void soundButton2_Click(object sender, EventArgs e)
        {
            if (model == null)
            {
                MessageBox.Show("请至少选中一行进行删除");
                return;

            }
            if (MessageBox.Show("确定删除,如果正在投料中请确认投料完成再删除", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                try
                {
                    // The count is taken before removal. A value of 1 means the queue held only
                    // this order, so the port is released below.
                    int count = instructionList.Count();
                    try
                    {
                        if (instructionList.FirstOrDefault(x => x.DISCHARGE_ID == model.DISCHARGE_ID) != null)
                            instructionList.Remove(instructionList.First(x => x.DISCHARGE_ID == model.DISCHARGE_ID));


                        // An order is removed from taskList if it is there; otherwise it is
                        // removed from waitList. Each removal is guarded by a lookup, so a missing
                        // id is skipped.
                        if (SerialModel.taskList.FirstOrDefault(x => x.DISCHARGE_ID == model.DISCHARGE_ID) != null)
                            SerialModel.taskList.Remove(SerialModel.taskList.First(x => x.DISCHARGE_ID == model.DISCHARGE_ID));
                        else
                        {
                            if (SerialModel.waitList.FirstOrDefault(x => x.DISCHARGE_ID == model.DISCHARGE_ID) != null)
                                SerialModel.waitList.Remove(SerialModel.waitList.First(x => x.DISCHARGE_ID == model.DISCHARGE_ID));
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Error("删除集合错误" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                    }
                    // This is a separate try block, so the port release is still attempted when
                    // removing from the lists throws.
                    try
                    {
                        if (count == 1)
                        {
                            if (SerialModel.ComDevice != null)
                            {
                                SerialModel.ComDevice.DataReceived -= new SerialDataReceivedEventHandler(Com_DataReceived);
                                SerialModel.ReleaseResourse(); 
                                 
                               

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Error("删除释放资源错误" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                    }
                    // Rebinds the list and refreshes the view so the removed row disappears. An
                    // empty list unbinds the grid, as in Instruction_Shown.
                    if (instructionList != null && instructionList.Count > 0)
                        gridControl1.DataSource = instructionList;
                    else
                        gridControl1.DataSource = null;
                    gridView1.RefreshData();
                }
                catch (Exception ex)
                {
                    logger.Error("instruction删除失败" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException);
                }
            }
        }
    }
}
