/*
 * Dialog that takes one mobile-payment code for an order handed over by the cashier screen through
 * the long constructor, charges the amount in label3 through PaymentDll and records the outcome.
 * The constructor copies the order's amounts, promotion and member values into fields, creates a
 * fresh orderId, takes partyId from the SalePanel call into Sale.dll and removes a leftover
 * goodsRequest.txt. Two on-screen keypads type into either the pay-code box or the cash box. The
 * form rescales its controls from the geometry saved at construction whenever it is resized.
 * simpleButtonOK_Click posts the charge and runs a follow-up query when the charge is pending;
 * only on success does it add to payList and miyaPayItems and call confirmBtn, using
 * queryMobilePayment for the platform name.
 */
using DevExpress.XtraEditors;
using NLog;
using PaymentDll;
using PosCommons.Database;
using PosCommons.Database.BLL;
using PosCommons.Module;
using PosCommons.Moudule;
using PosCommons.Moudule.DLL;
using PosCommons.Model;
using PosCommons.Model.PrivilegeModel;
using PosCommons.Model.ProductModel;
using PosCommons.Model.SaleModel;
using PosCommons.Model.UserModel;
using PosCommons.OperateFile;
using PosCommons.OperateIniFile;
using PosCommons.UI;
using PosCommons.Util.FTP;
using PosCommons.UUID;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using HslCommunication.ModBus;
namespace Sale
{
    /// <summary>
    /// 快捷支付选择界面
    /// </summary>
    public partial class FastPayChoose : Form
    {
        /// <summary>
        /// Receives the output of the DllInvoke call in the constructor, which is then cast to
        /// OutRes to read partyId.
        /// </summary>
        private object res;
        public string promoAmount;
        public string discountAmount;
        public string orderPromoIntegral;
        public string isAllowIntegral;
        public object obj;
        public string orderOriginalAmount;
        public string orderPromoId;
        public string orderPromoName;
        public string amountStr;
        /// <summary>
        /// x and y hold the form's width and height right after InitializeComponent; the resize
        /// handler divides the current size by them to get the scale ratios.
        /// </summary>
        private float x;
        private float y;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        public System.Windows.Forms.TextBox textBox_MemberPayCode;
        public DevExpress.XtraGrid.GridControl gridControl1;
        public DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        public System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button2;
        public System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button button1;
        public DevExpress.XtraEditors.TextEdit textEdit1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.SimpleButton simpleButton24;
        private DevExpress.XtraEditors.SimpleButton simpleButton25;
        private DevExpress.XtraEditors.SimpleButton simpleButton11;
        private DevExpress.XtraEditors.SimpleButton simpleButton23;
        private DevExpress.XtraEditors.SimpleButton simpleButton12;
        private DevExpress.XtraEditors.SimpleButton simpleButton22;
        private DevExpress.XtraEditors.SimpleButton simpleButton13;
        private DevExpress.XtraEditors.SimpleButton simpleButton21;
        private DevExpress.XtraEditors.SimpleButton simpleButton14;
        private DevExpress.XtraEditors.SimpleButton simpleButton20;
        private DevExpress.XtraEditors.SimpleButton simpleButton15;
        private DevExpress.XtraEditors.SimpleButton simpleButton19;
        private DevExpress.XtraEditors.SimpleButton simpleButton16;
        private DevExpress.XtraEditors.SimpleButton simpleButton18;
        private DevExpress.XtraEditors.SimpleButton simpleButton17;
        private DevExpress.XtraEditors.SimpleButton simpleButton45;
        private DevExpress.XtraEditors.SimpleButton simpleButton44;
        private DevExpress.XtraEditors.SimpleButton simpleButton42;
        private System.Windows.Forms.Label label_payAmount;
        private System.Windows.Forms.Label label_payMethod;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.SimpleButton simpleButton26;
        public System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel4;
        private DevExpress.XtraEditors.SimpleButton simpleButton7;
        private DevExpress.XtraEditors.SimpleButton simpleButton9;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButton8;
        private DevExpress.XtraEditors.SimpleButton simpleButtonPoint;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBackSpace;
        private DevExpress.XtraEditors.SimpleButton simpleButton00;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraEditors.SimpleButton simpleButton0;
        private DevExpress.XtraEditors.SimpleButton simpleButton5;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.SimpleButton simpleButton6;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label_paid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.SimpleButton simpleButton10;
        private DevExpress.XtraEditors.SimpleButton simpleButton27;
        private DevExpress.XtraEditors.SimpleButton simpleButton_return;

        [DllImport("pos_ad_dll.dll", EntryPoint = "OpenCashDrawerEx", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int OpenCashDrawerEx();
        /// <summary>
        /// charIn is marshalled as an ANSI string and the reply is written into charOut; with a
        /// StringBuilder the marshaller hands the native side a buffer of the builder's Capacity,
        /// so a caller must size it before the call.
        /// </summary>
        [DllImport("APay.dll", EntryPoint = "PayTrans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PayTrans(string charIn, StringBuilder charOut);
        /// <summary>
        /// The user32 call that synthesizes a key press or release for the virtual-key code bVk;
        /// dwFlags selects key-up versus key-down.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "keybd_event")]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);

        // 日志
        Logger logger = LogManager.GetCurrentClassLogger();
        //支付方式标识
        public string payMethodTypeId = null;
        //支付方式
        public string payMethod = null;
        //应付款
        string PayAmount = "";
        // 实付款
        string paidAmount = "";
        // 找零
        string changeAmount = "";
        //开单时间
        string pasueInDate = "";
        //实付款
        string shouldPayAmount = "";
        //原价金额
        string originalAmount = "";

        /// <summary>
        /// Captured once when the form is created, so a later change to
        /// UserLoginModel.PRODUCT_STORE_ID does not reach this field; the OK handler and the
        /// constructor read the static directly instead.
        /// </summary>
        string storeId = UserLoginModel.PRODUCT_STORE_ID;
        // 会员PARTYID
        public string partyId = null;
        // 销售记录
        public List<SaleItem> itemList = new List<SaleItem>();
        // 支付记录
        public List<PayItem> payList = new List<PayItem>();
        //非微信支付宝支付方式
        public List<PaymentModel> payItems = new List<PaymentModel>();
        //支付宝微信支付方式
        public List<MiyaPaymentModel> miyaPayItems = new List<MiyaPaymentModel>();
        // 订单Id
        public string orderId = null;
        // 赠送优惠券
        public Dictionary<string, object> memberData = new Dictionary<string, object>();
        // 赠送优惠
        public Dictionary<string, object> memberDiscountData = new Dictionary<string, object>();
        // 暂存单订单id信息对象
        public Dictionary<string, string> preOrderDic = null;
        // 称重设备
        string scaleId = UtilCommons.iniReadValue("System", "scaleId");
        //销售订单id
        public string saleOrderId = null;
        //外卖单号
        public string takeOutId = "";
        //外卖单日期
        public DateTime takeawayDate = DateTime.Now.Date;
        //多重优惠金额
        public List<object> listPromoMoney = new List<object>();
        #region 文件流日志挂账记录
        public string pingJiaStatua = "";//挂账文件流日志记录
        public decimal sumMoney = 0; //订单的总金额
        #endregion
        #region 加油圈子挂账方式
        //评价系统IP
        string strEvaluatorIP = OperateIniFile.ReadIniData("Evaluator", "evaluatorIP", string.Empty, ".\\pos.ini");
        //是否记录本地订单
        string IsCase = OperateIniFile.ReadIniData("Enablecase", "Iscase", string.Empty, ".\\pos.ini");
        //助农景区码单独获取优惠前的金额
        public string promoRebateStr = "0";
        public decimal giftAmout = 0;
        #endregion
        //过账记录的使用
        public string saleStatusWin = "";//过账记录的销售状态
        public string otherPromoShareWin = "";//过账记录的其他优惠信息
        //特权卡的信息
        public int lisert = 0;
        public string wmbs = "";//判断是否为外卖代金
        public string lblmemberLeftMoneyWin = "";//会员储值金额
        //是否是会员
        public string customerId = "";//会员id
        public string isHy = string.Empty;
        public string isShare = string.Empty;
        public string memberLeftMoney = string.Empty;
        //优惠名称
        public List<string> promoList = new List<string>();
        //积分核销金额
        public string integralPayAmount = "0";
        private int gridPage1 = 1;//第一个账户列表当前页码
       //地磅称的
        HslCommunication.ModBus.ModbusTcpNet busTcpClient = null;
        List<ZyStoreTasteTempModel> storeTastes = new List<ZyStoreTasteTempModel>();//缓存口味要求数据
        /// <summary>
        /// blankingIp and blankingPort are read from the System section of pos.ini when the form is
        /// constructed; the path .\pos.ini is relative, so it resolves against the process's
        /// current directory rather than the executable's folder.
        /// </summary>
        private string ipAddress = OperateIniFile.ReadIniData("System", "blankingIp", string.Empty, ".\\pos.ini");
        private string port = OperateIniFile.ReadIniData("System", "blankingPort", string.Empty, ".\\pos.ini");
        #region 微信支付宝支付结果的判断
        public string tempTxt1 = "|233|TAG[12]";//微信支付未完成
        public string tempTxt2 = "|228|TAG[3C]";//微信支付密码无效

        /// <summary>
        /// tempTxt3 is the message of the failure dialog in simpleButtonOK_Click. When
        /// temporaryList has entries, they are joined one per line into the LogForm that the dialog
        /// opens.
        /// </summary>
        public string tempTxt3 = ""; //支付宝 微信支付返回的结果
        public List<string> temporaryList = new List<string>(); //支付宝微信的返回结果集合
        private List<SaleItem> winSaleItem = new List<SaleItem>(); //支付宝微信库存书
        #endregion 
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Builds the layout and records the design-time size and control geometry for scaling,
        /// without any order data; orderId stays null and the other fields keep their initial
        /// values.
        /// </summary>
        public FastPayChoose()
        {
            InitializeComponent();

            // Must follow InitializeComponent so that the saved size is the designed one; setTag
            // likewise needs the controls to exist already.
            x = this.Width;
            y = this.Height;
            setTag(this);
        }
        /// <summary>
        /// The cashier screen's order state arrives here and is copied into fields. payAmount is
        /// shown in label23 and changeAmount in label15, and shouldPayAmountWin is stored as the
        /// amount to be paid.
        /// </summary>
        public FastPayChoose(string payAmount, string paidAmount, string changeAmount, string pasueInDateWin, string shouldPayAmountWin, string originalAmount,
                             string orderPromoIdWin, string orderPromoNameWin, string promoAmountWin, string discountAmountWin, object o, string orderPromoIntegralWin, List<SaleItem> saleItems, string partyIdWin, string isHyWin, string memberLeftMoneyWin, string isShareWin, Dictionary<string, string> perOrderDic, string saleOrderIdJK, List<object> listPromoMoneyWin, decimal sumMoneyWin, string promoRebateStrWin, string customerIdWin, string saleStatus, string otherPromoShare, string lblmemberLeftMoney)
        {
            InitializeComponent();

            x = this.Width;
            y = this.Height;
            setTag(this);
            saleStatusWin = saleStatus;
            otherPromoShareWin = otherPromoShare;
            lblmemberLeftMoneyWin = lblmemberLeftMoney;
            obj = o;
            //货号记录的SaleOrderId
            saleOrderId = saleOrderIdJK;
            //生成订单
            orderId = SetUpUUID.getSaleOrderUUID();
            //收银界面传递到该快捷支付界面
            label23.Text = payAmount;
            label15.Text = changeAmount;
            //实付款传过来作为应付款
            shouldPayAmount = shouldPayAmountWin;
            orderOriginalAmount = originalAmount;
            orderPromoId = orderPromoIdWin;
            orderPromoName = orderPromoNameWin;
            pasueInDate = pasueInDateWin;
            promoAmount = promoAmountWin;
            discountAmount = discountAmountWin;
            orderPromoIntegral = orderPromoIntegralWin;
            this.partyId = partyIdWin;
            this.customerId = customerIdWin;
            this.isHy = isHyWin;
            this.isShare = isShareWin;
            this.memberLeftMoney = memberLeftMoneyWin;
            preOrderDic = perOrderDic;
            this.listPromoMoney = listPromoMoneyWin;
            this.sumMoney = sumMoneyWin;
            promoRebateStr = promoRebateStrWin;
            // Calls SalePanel of Sale.Run in Sale.dll by name, with obj as its only argument, so
            // obj must be set first. The result must be an OutRes: otherwise the cast on the next
            // line throws and construction fails. The partyId it carries replaces the partyIdWin
            // value stored above.
            DllInvoke.Invoke("Sale.dll", "Sale.Run", "SalePanel", new Object[] {obj}, out res);
            this.partyId = ((OutRes)res).partyId;
            //会员批发价
            List<DllConstantModel> list = new List<DllConstantModel>();
            // Reads the store's IS_ALLOW_INTEGRAL constant into list. Only the first entry's
            // CONSTANT_VALUE is kept, and when none is found isAllowIntegral stays null.
            DbBLL.DllControl(UserLoginModel.PRODUCT_STORE_ID, "IS_ALLOW_INTEGRAL", ref list);
            if (list != null && list.Count > 0)
            {
                this.isAllowIntegral = list[0].CONSTANT_VALUE;
            }
            //判断是否存在goodsRequest的文件,存在就删除文件
            string goodsRequestPath = "D:\\ZyPos\\DLLS\\goodsRequest.txt";
            // Removes any goodsRequest.txt left at this fixed path; fileFullPath catches and logs
            // its own errors, so construction continues even if the delete fails.
            fileFullPath(goodsRequestPath);
        }
        /// <summary>
        /// Deletes the path only if File.Exists reports it. A path whose attributes equal Directory
        /// exactly is removed recursively, and anything else goes through File.Delete. Every
        /// exception is caught and logged, so callers never see a failure.
        /// </summary>
        public void fileFullPath(string fileFullPath)
        {
            try
            {
                //判断是否存在——文件
                if (File.Exists(fileFullPath))
                {

                    FileAttributes attr = File.GetAttributes(fileFullPath);
                    //判断是文件还是文件夹
                    if (attr == FileAttributes.Directory)
                    {
                        //删除文件夹
                        Directory.Delete(fileFullPath, true);
                    }
                    else
                    {
                        File.Delete(fileFullPath);
                    }

                    File.Delete(fileFullPath);

                }
            }
            catch (Exception ri)
            {
                logger.Error("FastPayChoose fileFullPath:" + ri.Message +
                     "获取导致当前异常的示例：" + ri.InnerException?.ToString()
                    );
            }
        }

        //将控件的宽，高，坐标，字体大小都存储在control的Tag属性中;调用方法：setTag(this);  
        private void setTag(Control cons)
        {
            // Stores each control's geometry as "width;height;left;top;fontSize", e.g.
            // 120;40;10;200;12. It recurses so that controls inside panels and tab pages are
            // tagged too; setControls parses the fields in this exact order.
            foreach (Control con in cons.Controls)
            {
                con.Tag = con.Width.ToString() + ";" + con.Height.ToString() + ";" + con.Left.ToString() + ";" + con.Top.ToString() + ";" + con.Font.Size.ToString();
                if (con.Controls.Count > 0)
                    setTag(con);
            }
        }
        /// <summary>
        /// Scales each tagged control from its design-time values rather than its current ones, so
        /// repeated resizes do not compound rounding. Example: with newx 1.5 and newy 1.25, a tag
        /// of 100;40;10;20;9 gives width 150, height 50, left 15, top 25 and font size 11.25.
        /// Controls without a tag are left alone, and so are their children, since the recursion
        /// only happens inside the tag check.
        /// </summary>
        private void setControls(float newx, float newy, Control cons)
        {

            try
            {
                //遍历窗体中的控件，重新设置控件的值  
                foreach (Control con in cons.Controls)
                {
                    //获取控件的Tag属性值，并分割后存储字符串数组  
                    if (con.Tag != null)
                    {
                        // A Tag that is not five ';'-separated numbers throws here; the catch
                        // below logs it and ends the whole pass, leaving the remaining controls
                        // unscaled.
                        string[] mytag = con.Tag.ToString().Split(new char[] {';'});
                        //根据窗体缩放的比例确定控件的值  
                        con.Width = Convert.ToInt32(Convert.ToSingle(mytag[0]) * newx);//宽度  
                        con.Height = Convert.ToInt32(Convert.ToSingle(mytag[1]) * newy);//高度  
                        con.Left = Convert.ToInt32(Convert.ToSingle(mytag[2]) * newx);//左边距  
                        con.Top = Convert.ToInt32(Convert.ToSingle(mytag[3]) * newy);//顶边距  
                        // The font size follows only the vertical ratio, so a window made wider
                        // but not taller keeps the original text size.
                        float currentSize = Convert.ToSingle(mytag[4]) * newy;//字体大小  
                        con.Font = new Font(con.Font.Name, currentSize, con.Font.Style, con.Font.Unit);
                        if (con.Controls.Count > 0)
                        {
                            setControls(newx, newy, con);
                        }
                    }
                }
            } catch (Exception ex)
            {
                logger.Error("setControls:" + ex.Message +
                     "获取导致当前异常的示例：" + ex.InnerException?.ToString()
                    );
            }
    }

    private void FastPayChoose_Resize(object sender, EventArgs e)
        {
            // Ratios are taken against the size saved in the constructor; e.g. a form designed
            // 1024 wide and now 1280 wide gives newx 1.25.
            float newx = (this.Width) / x;
            float newy = (this.Height) / y;
            setControls(newx, newy, this);
        }
        #region 付款界面的键盘数字点击事件
        private void keyboardNumClick(object sender, EventArgs e)
        {
            // Types the button's caption ("0"–"9", "00", ".") at the caret of its keypad's box: the
            // pay code on the mobile tab, the cash on the cash tab.
            TextBox box = ((Control)sender).Parent == panel4 ? textBox_MemberPayCode : textEdit1.MaskBox;
            // Assigning SelectedText replaces any selection. After Clear selects all of the cash
            // box, the first key press therefore overwrites "0.00" instead of appending to it.
            box.SelectedText = ((SimpleButton)sender).Text;
        }
        #endregion


        /// <summary>
        /// Deletes the selection if there is one, otherwise the character left of the caret. With
        /// the caret at position 0 and nothing selected, the empty replacement changes nothing.
        /// Both keypads share this handler, and the box is chosen by the button's parent.
        /// </summary>
        private void simpleButtonBackSpace_Click(object sender, EventArgs e)
        {
            TextBox box = ((Control)sender).Parent == panel4 ? textBox_MemberPayCode : textEdit1.MaskBox;
            if (box.SelectionLength == 0 && box.SelectionStart > 0)
            {
                box.Select(box.SelectionStart - 1, 1);
            }
            box.SelectedText = "";
        }

        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            //清空
            this.textEdit1.Text = "0.00";
            // Selected, so the keys type over it.
            this.textEdit1.SelectAll();
            //找零金额应该是已付款减去现付款
            label15.Text = "0.00";
            //清空后应该将会员代付码也置成初始值
            textBox_MemberPayCode.Text = "";
        }
       
        /// <summary>
        /// Charges the amount in label3 against the code in textBox_MemberPayCode. In order, it
        /// checks the amount, reads the posting date, stops any running mobile payment, builds the
        /// PayItem, writes itemList to goodsRequest.txt, works out the discountable maximum and
        /// calls PaymentDll. Only a success, direct or after the follow-up query, reaches payList,
        /// miyaPayItems and confirmBtn. Any exception is logged and shown to the cashier.
        /// </summary>
        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                DataBase db = new DataBase();
                //如果实收为空,提示不能结算
                if (label3.Text == "" || Convert.ToDouble(label3.Text) == 0)
                {
                    NewMessageDialog.showDialog("提示消息", "付款金额不能为空！");
                    return;
                }
                else
                {
                    #region 获取开单日期
                    DateTime postingDate = new DateTime();
                    // The posting date goes into the MiyaPaymentModel record. If it cannot be
                    // read, the handler returns before any payment is started.
                    ReturnBaseModel result = DbBLL.getPostingData(UserLoginModel.PRODUCT_STORE_ID, ref postingDate);
                    if (result == null || result.flag == "F")
                    {
                        NewMessageDialog.showDialog("提示信息", NewMessageDialog.MessageDialogStyle.INFORMATION, "获取门店过账日期失败！");
                        return;
                    }
                    #endregion
                    //成功则获取文本框里的字符串  
                    ABCPStop.stopMobilePayment();
                    // amountStr keeps the raw label text; it becomes the PayItem's maxAmount and
                    // also the amount sent to PaymentDll.
                    amountStr = label3.Text;
                    //获取选择的代付码
                    string extPaymentId = textBox_MemberPayCode.Text;
                    //获取当前页面的实付金额
                    double paidAmount = Convert.ToDouble("0.00");
                    double pay =  Convert.ToDouble(label3.Text);
                    //把当前的支付方式记录存入list
                    PayItem payItem = new PayItem();
                    // Always index 1, since each confirmation here records a single pay item.
                    payItem.payItemIndex = 1;
                    payItem.payMethod = payMethod;
                    payItem.maxAmount = Convert.ToDecimal(amountStr);
                    payItem.extPaymentId = extPaymentId;
                    payItem.shouldAmount = Convert.ToDecimal(pay);
                    // A new payment UUID for each attempt; it is also copied into
                    // MiyaPaymentModel.PAYMENT_ID, which links the two records.
                    payItem.paymentId = SetUpUUID.getPaymentUUID();
                    payItem.payMethodTypeId = payMethodTypeId;
                    #region 给支付宝微信挂账字段赋值
                    #region 将当前订单商品写入支付宝记录
                
                        //将当前订单商品写入支付宝记录不能进行count++操作 在商品套餐的时候会造成累加
                        OperateTxtFile.WriteTxtData(itemList, Application.StartupPath + "\\DLLS\\goodsRequest.txt");
               
                    #endregion

                    // Filled and added to miyaPayItems only in the success branches; on failure it
                    // is discarded.
                    MiyaPaymentModel miya = new MiyaPaymentModel();
                    miya.PAYMENT_ID = payItem.paymentId;
                    string res = null;
                    //以下是支付宝微信处理逻辑
                    PaymentDll.paymentDll payment = new PaymentDll.paymentDll();
                    //支付宝微信记录最大金额
                    decimal payMaxAmounts = 0M;
                    //促销活动标识
                    string promoResultStr = "ziyanNoPromotion";
                    // Looks for an earlier coupon payment (CRMQUAN_PAY_YY or CRMQUAN_PAY) in
                    // payList. If one exists, the whole amount counts as the maximum and the
                    // promotion marker is cleared.
                    List<PayItem> listResult = payList.Where(w => ((w.payMethodTypeId == "CRMQUAN_PAY_YY") || (w.payMethodTypeId == "CRMQUAN_PAY"))).ToList();
                    #region 修复支付宝哑支付为0元时没有参与促销(自研会员券核销)
                    if (listResult != null && listResult.Count > 0)
                    {
                        payMaxAmounts = payItem.maxAmount;
                        promoResultStr = "";
                    }
                    else
                    {
                        //支付宝微信记录最大金额(优惠后的金额加上抹零)
                        for (int i = 0; i < itemList.Count; i++)
                        {
                            // Only lines whose promoPlanId is set and does not contain "noPromo"
                            // add their realPay. Example: lines of 30 (plan P1) and 20 (plan
                            // noPromo) give 30. With amountStr 25 the cap below lowers this to 25,
                            // and because it is above 0, promoResultStr becomes empty.
                            if (!string.IsNullOrEmpty(itemList[i].promoPlanId) && !itemList[i].promoPlanId.Contains("noPromo"))
                            {
                                payMaxAmounts += itemList[i].realPay;
                            }
                         
                        }
                        //如果使用优惠券,把实际支付金额作为支付宝微信最大实收金额
                        if (!string.IsNullOrEmpty(orderPromoId))
                        {
                            // An order-level promotion replaces the per-line sum with the full
                            // amount.
                            payMaxAmounts = payItem.maxAmount;
                        }
                        //最大支付额不能大于实收金额
                        if (payMaxAmounts > payItem.maxAmount)
                        {
                            payMaxAmounts = payItem.maxAmount;
                        }
                        //如果大于0则为真 有折扣走以下逻辑
                        if (payMaxAmounts > 0M)
                        {
                            // promoResultStr keeps "ziyanNoPromotion" only when the capped maximum
                            // is 0 or less.
                            promoResultStr = "";
                        }
                    }
                    #endregion
                    //将核销结果给res的第二个参数是前台产生的单号 第三个参数是不是支付宝使用券支付 传第四个参数是促销活动结果说明是不是使用了促销
                    res = payment.payment(amountStr.ToString(), payItem.paymentId, orderId, payMaxAmounts.ToString(), promoResultStr.ToString(), extPaymentId, false, false, "11");
                    logger.Info("移动支付在线核销---" + res);
                    if (res.Contains("000000PAYSUCCESS"))
                    {
                        payItem.statusId = "PMNT_RECEIVED";
                        string desc = "";
                        // The returned model is not checked. If the lookup fails, desc stays
                        // empty, so mobilePayMethodTypeId becomes "".
                        ReturnBaseModel resMobile = queryMobilePayment(payment.myPayRep.payPlatformType.Trim(), ref desc);
                        payItem.mobilePayMethodTypeId = desc;
                        payItem.sysTransactionId = payment.myPayRep.sysTransactionId.Trim();
                        payItem.platformType = payment.myPayRep.payPlatformType.Trim();
                        // For platform type "3" the pay item stores the reply's partyId as its
                        // user login, and other platforms use userLoginId. The Miya record below
                        // stores userLoginId in both cases.
                        if (payItem.platformType == "3")
                        {
                            payItem.userLoginId = payment.myPayRep.partyId.Trim();
                        }
                        else
                        {
                            payItem.userLoginId = payment.myPayRep.userLoginId.Trim();
                        }
                        // actualAmount is divided by 100, e.g. 1250 becomes 12.50, while the two
                        // discount amounts are stored as received.
                        miya.ACTUAL_AMOUNT = Convert.ToDecimal(payment.myPayRep.actualAmount) / 100;
                        miya.ALIPY_OR_OTHER_DISCOUNT_AMOUNT = Convert.ToDecimal(payment.myPayRep.otherDiscountAmount);
                        miya.DESCRIPTION = payment.myPayRep.reqDescribe.Trim();
                        miya.DISCOUNT_AMOUNT = Convert.ToDecimal(payment.myPayRep.storeDiscountAmount);
                        // Passing Now through a string and back drops the fractions of a second.
                        miya.PAYMENT_TIME = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        miya.PAYTY_ID = payment.myPayRep.partyId.Trim();
                        miya.PLATFORM_TYPE = payment.myPayRep.payPlatformType.Trim();
                        miya.QR_CODE_CONTENT = payment.myPayRep.qrCodeContent.Trim();
                        miya.QR_CODE_IMAGE_URL = payment.myPayRep.qrCodeimgUrl.Trim();
                        miya.QR_CODE_SIMALL_IMAGE_URL = payment.myPayRep.qrCodeSmallImgUrl;
                        miya.REFUND_AMOUNT = 0;
                        miya.STATUS = payment.myPayRep.orderStatus.Trim();
                        miya.SYS_TRANSACTION_ID = payment.myPayRep.sysTransactionId.Trim();
                        miya.USER_LOGIN_ID = payment.myPayRep.userLoginId.Trim();
                        miya.ORIGINAL_AMOUNT = 0;
                        miya.PRODUCT_STORE_ID = UserLoginModel.PRODUCT_STORE_ID;
                        miya.POSTING_DATE = postingDate;
                        // miyaPayItems therefore holds only successful charges, and each shares
                        // its PAYMENT_ID with a PayItem.
                        miyaPayItems.Add(miya);
                        payItem.isSuccess = true;
                    }
                    else if (res.Contains("0000B3"))
                    {
                        //等待未支付三个字。去本地库查询	
                        payItem.statusId = "PMNT_CANCELLED";
                        string resNfc1 = payment.payment("", payItem.paymentId, orderId, payMaxAmounts.ToString(), promoResultStr.ToString(), extPaymentId, false, false, "12");
                        if (resNfc1.Contains("000000PAYSUCCESS"))
                        {
                            // Same field mapping as the direct success branch.
                            payItem.statusId = "PMNT_RECEIVED";
                            string desc = "";
                            ReturnBaseModel resMobile = queryMobilePayment(payment.myPayRep.payPlatformType.Trim(), ref desc);
                            payItem.mobilePayMethodTypeId = desc;
                            payItem.sysTransactionId = payment.myPayRep.sysTransactionId.Trim();
                            payItem.platformType = payment.myPayRep.payPlatformType.Trim();
                            if (payItem.platformType == "3")
                            {
                                payItem.userLoginId = payment.myPayRep.partyId.Trim();
                            }
                            else
                            {
                                payItem.userLoginId = payment.myPayRep.userLoginId.Trim();
                            }
                            miya.ACTUAL_AMOUNT = Convert.ToDecimal(payment.myPayRep.actualAmount) / 100;
                            miya.ALIPY_OR_OTHER_DISCOUNT_AMOUNT = Convert.ToDecimal(payment.myPayRep.otherDiscountAmount);
                            miya.DESCRIPTION = payment.myPayRep.reqDescribe.Trim();
                            miya.DISCOUNT_AMOUNT = Convert.ToDecimal(payment.myPayRep.storeDiscountAmount);
                            miya.PAYMENT_TIME = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            miya.PAYTY_ID = payment.myPayRep.partyId.Trim();
                            miya.PLATFORM_TYPE = payment.myPayRep.payPlatformType.Trim();
                            miya.QR_CODE_CONTENT = payment.myPayRep.qrCodeContent.Trim();
                            miya.QR_CODE_IMAGE_URL = payment.myPayRep.qrCodeimgUrl.Trim();
                            miya.QR_CODE_SIMALL_IMAGE_URL = payment.myPayRep.qrCodeSmallImgUrl;
                            miya.REFUND_AMOUNT = 0;
                            miya.STATUS = payment.myPayRep.orderStatus.Trim();
                            miya.SYS_TRANSACTION_ID = payment.myPayRep.sysTransactionId.Trim();
                            miya.USER_LOGIN_ID = payment.myPayRep.userLoginId.Trim();
                            miya.ORIGINAL_AMOUNT = 0;
                            miya.PRODUCT_STORE_ID = UserLoginModel.PRODUCT_STORE_ID;
                            miya.POSTING_DATE = postingDate;
                            miyaPayItems.Add(miya);
                            payItem.isSuccess = true;
                        }
                        else
                        {
                            // getLog runs before the dialog, whose message is tempTxt3. Confirming
                            // with OK opens a LogForm, filled with temporaryList one entry per
                            // line when it has any.
                            getLog();
                            if (LookMessageDialogs.showDialog("提示消息", LookMessageDialogs.LookMessageDialogsStyle.WRONG, tempTxt3 + "！") == DialogResult.OK)
                            {
                                if (temporaryList.Count > 0)
                                {
                                    string str = string.Join(Environment.NewLine, temporaryList);
                                    global::payment.LogForm frmLog = new global::payment.LogForm(str);
                                    frmLog.ShowDialog();
                                }
                                else
                                {
                                    global::payment.LogForm frmLog = new global::payment.LogForm();
                                    frmLog.ShowDialog();

                                }
                            }
                            // On failure the pay item is dropped. The code box is cleared and
                            // focused for a new scan, NFC payment is stopped, and the handler
                            // returns without touching payList or confirmBtn.
                            payItem.isSuccess = false;
                            textBox_MemberPayCode.Focus();
                            textBox_MemberPayCode.Text = "";
                            ABCPStop.stopNFCMobilePayment();
                            return;
                        }
                    }
                    else
                    {
                        // A reply other than success or "0000B3" takes the same failure path as a
                        // failed follow-up.
                        getLog();
                        if (LookMessageDialogs.showDialog("提示消息", LookMessageDialogs.LookMessageDialogsStyle.WRONG, tempTxt3 + "！") == DialogResult.OK)
                        {
                            if (temporaryList.Count > 0)
                            {
                                string str = string.Join(Environment.NewLine, temporaryList);
                                global::payment.LogForm frmLog = new global::payment.LogForm(str);
                                frmLog.ShowDialog();
                            }
                            else
                            {
                                global::payment.LogForm frmLog = new global::payment.LogForm();
                                frmLog.ShowDialog();
                            }
                        }
                        payItem.isSuccess = false;
                        textBox_MemberPayCode.Focus();
                        textBox_MemberPayCode.Text = "";
                        ABCPStop.stopNFCMobilePayment();
                        return;
                    }
                    #endregion

                    //加入list用于记录当前的支付方式 然后可以存入数据库记录下来 
                    this.payList.Add(payItem);
                    //付款金额累加  实际支付的金额
                    paidAmount += Convert.ToDouble(amountStr);
                    // Shown with two decimals; e.g. "25" is displayed as 25.00.
                    label_paid.Text = paidAmount.ToString("F2");
                    //找零显示
                    label15.Text = "0.00";
                    label4.Text = "0.00";
                    ABCPStop.stopNFCMobilePayment();
                    // confirmBtn runs last, after payList, miyaPayItems and the labels hold the
                    // completed payment.
                    confirmBtn();
                }
            }
            catch (Exception ex)
            {
                logger.Error("FastPayChoose simpleButtonOK_Click exception:" + ex.Message +
                    "获取导致当前异常的示例：" + ex.InnerException?.ToString()
                    );
                // The message asks the cashier to check the payment result, because the exception
                // may come after PaymentDll has already charged.
                NewMessageDialog.showDialog("提示消息", "支付处理异常，请核对支付结果！" + ex.Message);
            }
        }
        /// <summary>
        /// 通过支付类型获取当前支付名称
        /// </summary>
        /// <param name="paymentTypeId"></param>
        /// <returns></returns>
        public ReturnBaseModel queryMobilePayment(string paymentTypeId, ref string description)
        {
            DataBase db = new DataBase();
            DataRow ds = null;
            ReturnBaseModel returnBaseModel = new ReturnBaseModel();
            try
            {
                //如果不是支付宝或者微信标识则返回,单位不是零或者移动支付
                if (string.IsNullOrEmpty(paymentTypeId))
                {
                    returnBaseModel.flag = "F";
                    returnBaseModel.msg = "单位标识为空！";
                    return returnBaseModel;
                }
                //通过单位标识获取当前的是支付宝或者微信
                string query = "SELECT PAYMENT_TYPE_NAME FROM MIYA_PAYMENT_TYPE WHERE PAYMENT_TYPE_ID = '" + paymentTypeId.Replace("'", "''") + "'";
                ds = db.GetDataRow(query);
                if (ds["PAYMENT_TYPE_NAME"] == null)
                {
                    returnBaseModel.flag = "F";
                    return returnBaseModel;
                }
                description = ds["PAYMENT_TYPE_NAME"].ToString();//支付宝或者微信标识名称
                returnBaseModel.flag = "S";
                return returnBaseModel;
            }
            catch (Exception ex)
            {
                logger.Error("FastPayChoose queryMobilePayment exception:" + ex.Message +
                     "获取导致当前异常的示例：" + ex.InnerException?.ToString()
                    );
                returnBaseModel.flag = "F";
                returnBaseModel.msg = ex.Message;
                return returnBaseModel;
            }
        }
    }
}
