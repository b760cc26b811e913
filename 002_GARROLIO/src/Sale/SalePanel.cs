/*
 * Runs the point-of-sale selling screen: it loads the products on sale with their latest effective
 * prices, shows them on a button panel, and fills six category buttons that reload that panel when
 * clicked. The constructor does the setup in a fixed order: it reads the store's whole-order
 * discount flag, loads and reprices products, merges the sorted "hot" categories with the normal
 * product-type categories, binds the sale grid and its summary labels, and sets up the reprint
 * button, loyalty settings and paused-order counts. It then records the form size and every
 * control's geometry. On Resize, each control is scaled from those recorded values. The shared
 * parmDictionary and db objects carry parameters and queries for each lookup, so every query
 * clears the dictionary before filling it.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using NLog;
using PosCommons.CommonMethod;
using PosCommons.Database;
using PosCommons.Database.BLL;
using PosCommons.Model.ProductModel;
using PosCommons.Model.Temp;
using PosCommons.Model.UserModel;
using PosCommons.Moudule;
using PosCommons.UI;

#endregion

namespace Sale
{
    public partial class SalePanel : BaseForm
    {
        public string[] selectedGoods;
        private static SalePanel salePanel;
        private static BaseMainForm FormBase;
        public string isPeeling;
        public decimal enjoyCxAmount;
        public string storePromoIntegral;
        public string integralConsumePercent;
        public string pasueInDate;
        public List<object> listPromoMoney;
        private List<DisChargeHeaderModel> disChargeHeaderList;
        public DateTime waimaiCreatedStamp;
        public decimal dwnpayAmount;
        public string dwnorderPromoId;
        public string dwnorderPromoName;
        /// <summary>
        /// Form width and height captured at the end of the constructor; SalePanel_Resize divides
        /// the current size by these to get the scale ratios.
        /// </summary>
        private float x;
        private float y;
        private Label label1;
        public Label label3;
        private SoundButton returnDashboard;
        private SoundButton itemUp;
        private SoundButton itemDown;
        private TableLayoutPanel tableLayoutPanel4;
        private SoundButton quickTypeInBtn;
        private SimpleButton posterOrder;
        private SoundButton soundButton7;
        private SoundButton soundButton8;
        private SoundButton soundButton9;
        private TableLayoutPanel tableLayoutPanel5;
        private SoundButton takeOrder;
        private SoundButton soundButton13;
        private SoundButton soundButton12;
        public Panel panel2;
        private Panel panel3;
        private TimeLable timeLable1;
        private Label label12;
        private Label label11;
        private Label label10;
        private Button button1;
        public Label label6;
        private Button button2;
        private UpDownButton upDownButton1;
        public GridControl gridControl1;
        public GridColumn gridColumn1;
        public GridColumn gridColumn2;
        public GridColumn gridColumn3;
        public GridColumn gridColumn5;
        public GridColumn gridColumn6;
        public GridColumn gridColumn8;
        private Label totalCount;
        private Label shouldPay;
        private Label discountPay;
        private Label realPay;
        private GridColumn gridColumn9;
        public GridView gridView1;
        public GridColumn gridColumn4;
        private GridColumn gridColumn10;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEdit1;
        private RepositoryItemComboBox repositoryItemComboBox2;
        private GridColumn gridColumn12;
        private Panel panel5;
        private Label label2;
        private Label lb_date;
        private SoundButton soundButton10;
        private System.Windows.Forms.Timer timer2;
        private SoundButton soundButton14;
        private SoundButton soundButton11;
        public GridColumn gridColumn7;
        private SoundButton categoryBtn3;
        private SoundButton categoryBtn5;
        private SoundButton categoryBtn4;
        private SoundButton categoryBtn2;
        private SoundButton categoryBtn1;
        private SoundButton categoryBtn6;
        private TableLayoutPanel tableLayoutPanel2;
        private UpDownButton upDownButton2;
        private SoundButton promotionBtn;
        private SoundButton takeOutOrder;
        private SoundButton allProducts;
        private SoundButton soundButton3;
        private TableLayoutPanel tableLayoutPanel3;
        private ProBtnPan proBtnPan1;
        private SoundButton soundButton6;
        private SoundButton soundButton5;
        private SoundButton stopConn;
        private SoundButton productSort;
        private SoundButton citySort;
        private SoundButton pickupNumber;
        private SoundButton connReader;
        private SoundButton updateGoods;
        private Panel panel4;
        private SoundButton btnClean;
        private SoundButton soundButton1;
        private SimpleButton numBtn7;
        private SimpleButton numBtn8;
        private SimpleButton numBtn9;
        private SimpleButton backspaceBtn;
        private SimpleButton numBtn4;
        private SimpleButton numBtn5;
        private SimpleButton numBtn6;
        private SimpleButton clearBtn;
        private SimpleButton numBtn1;
        private SimpleButton numBtn2;
        private SimpleButton numBtn3;
        private SimpleButton okBtn;
        private SimpleButton numBtn0;
        private SimpleButton numBtn00;
        private SimpleButton numPointBtn;
        private Label label4;
        private TextBox goodsId;
        private Label alertInfo;
        private Panel panel1;
        private SoundButton storeSale;
        private SoundButton wakeSale;
        private Label label5;
        private Label label8;
        public GridColumn gridColumn11;
        private SoundButton FastPayment;
        private GridView gridView2;
        public SoundButton memberStorage;

        /// <summary>
        /// Entry point in the native pos_ad_dll library; the int result is returned to the caller
        /// unchanged.
        /// </summary>
        [DllImport("pos_ad_dll.dll", EntryPoint = "OpenCashDrawerEx", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int OpenCashDrawerEx();

        [DllImport("pos_ad_dll.dll", EntryPoint = "clear_tare", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int clear_tare(byte[] str);

        /// <summary>
        /// Win32 INI reader: copies the value of key in section of filePath into retVal (at most
        /// size characters), or defVal when the key is missing, and returns the number of
        /// characters copied.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string defVal, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Win32 INI writer: stores val under key in section of filePath.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        public BaseMainForm m_frm { get; set; }

        /// <summary>
        /// Field initializers like this run before the constructor body, so the INI values are
        /// already loaded when the constructor starts.
        /// </summary>
        private string scaleId = PosCommons.Module.UtilCommons.iniReadValue("System", "scaleId");
        private string sortNum = PosCommons.OperateIniFile.OperateIniFile.ReadIniData("sequence", "Sort", "", ".\\pos.ini");
        private Logger logger = LogManager.GetCurrentClassLogger();
        public string pauseOrderId = null;
        public string partyId = "";
        public string ftoken = "";
        public string barCode = "";
        public string NFCBarCode = "";
        public string assetId = "";
        public string lblmemberLeftMoney = string.Empty;
        public string customerId = "";
        public string isHy = string.Empty;
        public string isShare = string.Empty;
        public string memberLeftMoney = string.Empty;
        /// <summary>
        /// Products behind the product buttons; the constructor fills it from all products, and
        /// each category click replaces it with that category's products.
        /// </summary>
        private List<Product> proList = null;
        /// <summary>
        /// Taken from proBtnPan1.btnList after the panel has built its buttons, so it is only valid
        /// once InitLayout has run.
        /// </summary>
        private List<ProductBtn> buttons = null;
        private List<ProductCategory> categoryList = null;
        private List<ProductCategory> NomalcategoryList = null;
        /// <summary>
        /// Categories from PRODUCT_CAT_SORT; sb_Click looks a clicked name up here to decide which
        /// product query to use.
        /// </summary>
        private List<ProductCategory> hotCategoryList = null;
        /// <summary>
        /// The six category buttons in on-screen order; index i shows categoryList[i].
        /// </summary>
        private List<SoundButton> cbuttons = new List<SoundButton>();
        public List<SaleItem> saleItems = new List<SaleItem>();
        private DataBase db = new DataBase();
        /// <summary>
        /// One parameter dictionary shared by every query in the form, which is why each query
        /// clears it before adding its own values.
        /// </summary>
        private Dictionary<string, object> parmDictionary = new Dictionary<string, object>();
        /// <summary>
        /// Reset to 1 whenever a category is clicked, so a new category always opens on its first
        /// page.
        /// </summary>
        private int currentGoodsPage = 1;
        private int currentItemPage = 1;
        private int currentCategoryPage = 1;
        private GetWeightWin getWeightWin = null;
        private SaleNumWin getNumWin = null;
        private GetQrcodeInfoWin getQrcodeInfoWin = null;
        private GetNumWin packingGetNum = null;
        public string amount = string.Empty;
        public List<string> packIdList = new List<string>();
        private int focusRow = 0;
        private string PortName = PosCommons.OperateIniFile.OperateIniFile.ReadIniData("Config", "PortName", "", ".\\pos.ini");
        public string language = "";
        private string storeId = UserLoginModel.PRODUCT_STORE_ID;
        /// <summary>
        /// The grid is bound to this after BindDataSource runs, replacing the earlier direct
        /// binding to saleItems.
        /// </summary>
        private BindingSource bindingSource1 = new BindingSource();
        private PromoWorker pw = new PromoWorker();
        public string orderPromoId = null;
        private List<string> productGiftsIds = new List<string>();
        public decimal giftNum = default(decimal);
        public string operateType = "";
        public List<MenuModel> menuList = new List<MenuModel>();
        public string retSale = "";
        public Dictionary<string, string> proPromoPriceMap = new Dictionary<string, string>();
        public Dictionary<string, string> proPromoIdMap = new Dictionary<string, string>();
        public Dictionary<string, string> tasteDic = new Dictionary<string, string>();
        public Dictionary<string, object> resultDataTemp = new Dictionary<string, object>();
        public string promoTemp = "";
        public string partyIntegral = "0";
        public bool isChooseTaste = true;
        private List<TasteButton> tasteBtnList = new List<TasteButton>();
        private List<DisChargeHeaderModel> instructionList = null;
        private DateTime dtimer = DateTime.Now.AddMinutes(-3d);
        private List<SalePosLog> salePosLog = new List<SalePosLog>();
        public string memberLevel = string.Empty;
        public string VipLevel = string.Empty;
        public string partyPromoShare = string.Empty;
        private string currentCpTxt = string.Empty;
        private string currentCpId = string.Empty;
        public string saleOrderIdJK = string.Empty;
        public string cancelJK = string.Empty;
        public decimal sumMoney = default(decimal);
        private MeterailHelper hellpe = new MeterailHelper();
        private bool takeOutBtnIsVisble = true;
        public string serialNo = "";
        public Dictionary<string, string> perOrderDic = null;
        public bool fal = false;
        public string waimaiStatus = "";
        private List<SaleItem> itemListExternal = new List<SaleItem>();
        public string orderStr = "";
        public string orderStrtw = "";
        private List<Product> proListSet = null;
        public int sumCount = 0;
        public string couponDi = "";
        private DiscountWinNum discountWinNum = null;
        public int delTime = 0;
        public string saleStatus = "1";
        public string otherPromoShare = "";
        public string lbDateNow = "";
        public string proCategoryNameStr = "";
        /// <summary>
        /// Connection settings read once from pos.ini at construction; a change to the file needs a
        /// new form to take effect.
        /// </summary>
        private string blankingIp = PosCommons.OperateIniFile.OperateIniFile.ReadIniData("System", "blankingIp", "", ".\\pos.ini");
        private string blankingPort = PosCommons.OperateIniFile.OperateIniFile.ReadIniData("System", "blankingPort", "", ".\\pos.ini");
        private string ZkPrice = "";
        public string currency = "";
        private List<ZyStoreTaste> storeTastes = new List<ZyStoreTaste>();
        private IContainer components = null;

        /// <summary>
        /// Builds the sale screen; the steps depend on each other, because category labels need
        /// both category queries and handlers need the buttons that InitLayout creates.
        /// </summary>
        public SalePanel()
        {
            InitializeComponent();
            // Must run before the check below because it is what sets couponDi.
            getStoreDiscount();
            // Any flag value containing "Y" relabels this button as a whole-order discount.
            if (couponDi.Contains("Y"))
            {
                soundButton11.Text = "整单折扣";
            }

            queryAllPro();
            foreach (Product p in proList)
            {
                // This takes the latest price change dated after the product's last update and
                // no later than now, because of descending FROM_DATE. Changes dated in the future
                // are left for a later load.
                string sql = "SELECT * FROM PRODUCT_SALE_PRICE_CHANGE WHERE PRODUCT_ID = @productId and FROM_DATE > @startDate and FROM_DATE <= GETDATE() ORDER BY FROM_DATE DESC,CREATED_STAMP DESC";
                parmDictionary.Clear();
                parmDictionary.Add("productId", p.productId);
                parmDictionary.Add("startDate", p.updatedStamp);
                List<ProductSalePriceChange> changeList = db.getModelList<ProductSalePriceChange>(sql, parmDictionary);
                // A zero price in the newest change is ignored and the current salePrice is kept.
                // Example: with updatedStamp two weeks ago and changes dated last week (10.00) and
                // yesterday (12.00), both rows match, the descending order puts yesterday first,
                // and salePrice becomes 12.00.
                if (changeList.Count != 0 && changeList[0].price != 0.0M)
                {
                    p.salePrice = changeList[0].price;
                }
            }

            // The panel builds its product buttons from the repriced proList, so repricing has to
            // finish first; buttons is read from it further down.
            proBtnPan1.InitLayout(proList, 23);
            // Columns are aliased to the names ProductCategory maps, so the hot rows and the
            // normal rows have the same shape.
            string hotSql = @"select PRODUCT_CAT_ID AS SML_PRODUCT_TYPE_ID, PRODUCT_CAT_NAME AS categoryName from PRODUCT_CAT_SORT order BY PRODUCT_CAT_SEQ ASC";
            hotCategoryList = db.getModelList<ProductCategory>(hotSql);
            // One row per product type that has an enabled, on-sale product with a nonzero price;
            // the type name comes from the parameter rows whose FL_CODE is 1002, ordered by code.
            string sql1 = @"SELECT B.SML_PRODUCT_TYPE_ID,C.FX_NAME AS categoryName,C.FX_CODE FROM PRODUCT_STORE_IS_ENABLE A 
                                     LEFT JOIN PRODUCT B ON A.PRODUCT_ID=B.PRODUCT_ID
                                     LEFT JOIN ZDEV_PARAM_CONTENT C ON B.SML_PRODUCT_TYPE_ID=C.FX_CODE
                                     AND C.FL_CODE='1002'
                                      WHERE A.IS_SALE='Y' AND B.SALE_PRICE != 0 
                                     GROUP BY B.SML_PRODUCT_TYPE_ID,C.FX_NAME,
                                     C.FX_CODE ORDER BY C.FX_CODE  ASC";
            NomalcategoryList = db.getModelList<ProductCategory>(sql1);
            // Hot categories come first and normal ones after; Union drops items that compare
            // equal under ProductCategory's equality.
            categoryList = hotCategoryList.ToList().Union(NomalcategoryList.ToList()).ToList();
            buttons = proBtnPan1.btnList;
            cbuttons.Add(categoryBtn1);
            cbuttons.Add(categoryBtn2);
            cbuttons.Add(categoryBtn3);
            cbuttons.Add(categoryBtn4);
            cbuttons.Add(categoryBtn5);
            cbuttons.Add(categoryBtn6);
            // With fewer categories than buttons, only the first Count buttons are labelled. For
            // example, 4 categories label buttons 1 to 4, and the other two keep their designer
            // text. With six or more, only the first six categories are shown.
            if (categoryList.Count < cbuttons.Count)
            {
                for (int i = 0; i < categoryList.Count; i++)
                {
                    cbuttons[i].Text = categoryList[i].categoryName;
                }
            }
            else
            {
                for (int i = 0; i < cbuttons.Count; i++)
                {
                    cbuttons[i].Text = categoryList[i].categoryName;
                }
            }

            // All product buttons share pb_Click and all category buttons share sb_Click; the
            // handler uses sender to tell which button was pressed.
            foreach (ProductBtn pbu in buttons)
            {
                pbu.Click += new EventHandler(pb_Click);
            }

            foreach (SoundButton sbu in cbuttons)
            {
                sbu.Click += new EventHandler(sb_Click);
            }

            // Bound to the raw list first so that the column summaries exist when they are copied
            // into the labels below.
            gridControl1.DataSource = saleItems;
            totalCount.Text = gridColumn4.SummaryText;
            shouldPay.Text = gridColumn6.SummaryText;
            // The discount label adds the gridColumn11 and gridColumn7 summary values together.
            discountPay.Text = "总优惠：" + Convert.ToDecimal(Convert.ToDecimal(gridColumn11.SummaryText) + Convert.ToDecimal(gridColumn7.SummaryText));
            realPay.Text = gridColumn8.SummaryText;
            string tsql = "SELECT IS_REPRINT FROM PRODUCT_STORE WHERE PRODUCT_STORE_ID = '" + UserLoginModel.PRODUCT_STORE_ID + "'";
            DataRow dr = db.GetDataRow(tsql);
            // Reprint is enabled only when the store row exists and IS_REPRINT is exactly "Y"; a
            // missing row, NULL or any other value disables it.
            if (dr != null && dr["IS_REPRINT"] != null && dr["IS_REPRINT"].ToString() == "Y")
            {
                soundButton9.Enabled = true;
            }
            else
            {
                soundButton9.Enabled = false;
            }
            BindDataSource();
            gridControl1.DataSource = bindingSource1;

            // Fills storePromoIntegral and integralConsumePercent through ref for this store.
            PosCommons.Database.BLL.DbBLL.queryPromoIntegral(UserLoginModel.PRODUCT_STORE_ID, ref storePromoIntegral, ref integralConsumePercent);
            getSaleSatusWin();
            // The baseline is taken after all setup, at the same moment setTag records each
            // control, so both use one reference size.
            x = this.Width;//将窗体的宽度赋值给x
            y = this.Height;//将窗体的高度赋值给y
            setTag(this);//调用方法
        }
        /// <summary>
        /// 获取后台设置暂存销售以及外卖销售是否存在暂存数据
        /// </summary>
        public void getSaleSatusWin()
        {
            // Each query reads whole rows only to count them; the count appears in brackets, so
            // three paused store orders show as 门店销售【3】. With no rows the plain label is shown.
            try
            {
                //门店销售
                string storeSql = string.Format(@"SELECT * FROM PAUSE_ORDER  WHERE SALE_TYPE='1' ORDER BY CREATED_STAMP DESC;");
                List<Dictionary<string, object>> storeSaleList = db.getDictionaryList(storeSql);
                storeSale.Text = storeSaleList.Count > 0 ? "门店销售【" + storeSaleList.Count.ToString() + "】" : "门店销售";
                //外卖销售
                string takeOutSql = string.Format(@"SELECT * FROM PAUSE_ORDER  WHERE SALE_TYPE='2' ORDER BY CREATED_STAMP DESC;");
                List<Dictionary<string, object>> takeOutSaleList = db.getDictionaryList(takeOutSql);
                wakeSale.Text = takeOutSaleList.Count > 0 ? "外卖销售【" + takeOutSaleList.Count.ToString() + "】" : "外卖销售";
            }
            catch (Exception ex)
            {
                // On failure both labels keep their previous text; the error is only logged.
                logger.Error("SalePanel getSaleSatusWin:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
            }
        }
        /// <summary>
        /// 给控件打标签
        /// </summary>
        /// <param name="cons"></param>
        private void setTag(Control cons)
        {

            // Each Tag becomes "width;height;left;top;fontSize", for example "120;40;10;5;12",
            // replacing any earlier Tag, and the walk recurses through every nested container.
            foreach (Control con in cons.Controls)
            {
                con.Tag = con.Width + ";" + con.Height + ";" + con.Left + ";" + con.Top + ";" + con.Font.Size;
                if (con.Controls.Count > 0)
                {

                    setTag(con);
                }
            }

        }

        /// <summary>
        /// 调整控件大小
        /// </summary>
        /// <param name="newx">宽度</param>
        /// <param name="newy">高度</param>
        /// <param name="cons"></param>
        private void setControls(float newx, float newy, Control cons)
        {
            try
            {
                // Scales from the values stored in Tag, not from the current size, so repeated
                // resizes do not compound rounding.
                foreach (Control con in cons.Controls)
                {
                    // Controls with no Tag are skipped together with their children, because
                    // recursion happens only inside this branch.
                    if (con.Tag != null)
                    {
                        string[] mytag = con.Tag.ToString().Split(new char[] { ';' });//获取控件的Tag属性值，并分割后存储字符串数组
                        // Example: the form grows from 800x600 to 1200x900, so newx = newy = 1.5;
                        // a control tagged "100;30;10;20;9" becomes 150x45 at (15,30) with a font
                        // size of 13.5.
                        con.Width = Convert.ToInt32(Convert.ToSingle(mytag[0]) * newx);//根据放大后的宽设置控件新的宽度
                        con.Height = Convert.ToInt32(Convert.ToSingle(mytag[1]) * newy);
                        con.Left = Convert.ToInt32(Convert.ToSingle(mytag[2]) * newx);
                        con.Top = Convert.ToInt32(Convert.ToSingle(mytag[3]) * newy);
                        // Font size follows the height ratio only, so widening the form alone
                        // leaves text the same size.
                        Single currentSize = Convert.ToSingle(mytag[4]) * newy;
                        con.Font = new System.Drawing.Font(con.Font.Name, currentSize, con.Font.Style, con.Font.Unit);//重新设置控件字体
                        if (con.Controls.Count > 0)
                        {
                            setControls(newx, newy, con);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A Tag that is not in the five-part form makes the parse throw; the rest of the
                // pass is abandoned and only the error is logged.
                logger.Error("setControls:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());

            }
        }
        /// <summary>
        /// 调整足控件大小
        /// </summary>
        private void SalePanel_Resize(object sender, EventArgs e)
        {
            // Ratios are relative to the size recorded in the constructor, not the previous size.
            float newx = this.Width / x;//获取新窗体宽度和原窗体宽度之比
            float newy = this.Height / y;//获取新窗体高度和局窗体高度之比
            setControls(newx, newy, this);//递归调用，改变每个控件的位置和大小
        }
        /// <summary>
        /// 加载门店是否跟后台启用整单折扣功能
        /// </summary>
        private void getStoreDiscount()
        {
            try
            {
                DataBase _DataBase = new DataBase();
                StringBuilder _StringBuilder = new StringBuilder();
                _StringBuilder.Append(" SELECT  * FROM PRODUCT_STORE  WHERE PRODUCT_STORE_ID=  @storeId");
                // A null store id is sent as DBNull; "= NULL" matches no rows in SQL, so couponDi
                // keeps its current value.
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@storeId", (object)UserLoginModel.PRODUCT_STORE_ID ?? DBNull.Value) };
                List<ProductStore> ProductStoreList = _DataBase.GetDataSql<ProductStore>(_StringBuilder.ToString(), parameters);
                if (ProductStoreList != null && ProductStoreList.Count > 0)
                {
                    // Only a non-empty flag is copied, so a NULL or empty column leaves couponDi
                    // as it was.
                    if (!string.IsNullOrEmpty(ProductStoreList[0].IS_CX_ZDZK))
                    {
                        couponDi = ProductStoreList[0].IS_CX_ZDZK;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel getStoreDiscount exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
                // The tip dialog is shown with its second count set to 3 and its timer enabled.
                TipsDialog.show("提示信息", "失败原因：是否启用整单打折数据加载异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }
        /// <summary>
        /// 分类显示商品信息
        /// </summary>
        private void sb_Click(object sender, EventArgs e)
        {
            try
            {
                //重置当前的页数为第一页
                currentGoodsPage = 1;

                SoundButton _SoundButton = (SoundButton)sender;
                string proCategoryName = _SoundButton.Text;
                // Category buttons that the constructor left unlabelled have empty text, so
                // clicking them does nothing.
                if (proCategoryName == "")
                {
                    return;
                }
                // Remembers the last category shown.
                proCategoryNameStr = proCategoryName;

                parmDictionary.Clear();
                string sql = "";
                // A name found among the hot categories takes the PRODUCT_CAT_SORT query, even if
                // a normal category has the same name; products there are ordered by PRODUCT_SEQ,
                // or by product id when there is none.
                if (hotCategoryList.Where(s => s.categoryName == proCategoryName).FirstOrDefault() != null)
                {
                    parmDictionary.Add("proCategoryName", proCategoryName);
                    sql = @"SELECT 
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
                                            Z.PRODUCT_CAT_ID AS PRODUCT_CAT_ID,
                                            Z.PRODUCT_CAT_NAME,
                                            (CASE WHEN B.PRODUCT_SEQ IS NULL THEN B.PRODUCT_ID ELSE B.PRODUCT_SEQ END) AS PRODUCT_SEQ
                                            FROM PRODUCT_STORE_IS_ENABLE A
                                            LEFT JOIN PRODUCT_SORT B ON A.PRODUCT_ID = B.PRODUCT_ID
                                            LEFT JOIN PRODUCT P ON P.PRODUCT_ID = A.PRODUCT_ID
                                            LEFT JOIN PRODUCT_CAT_SORT Z ON B.PRODUCT_CAT_ID = Z.PRODUCT_CAT_ID
                                            WHERE 1 = 1
                                            AND A.IS_SALE = 'Y' 
                                            AND P.SALE_PRICE != 0   AND Z.PRODUCT_CAT_NAME = @proCategoryName 
                                            ORDER BY
                                            PRODUCT_SEQ,
                                            P.PRODUCT_ID";
                }
                else
                {
                    // Normal categories match on the type name with FL_CODE 1002; when sort is 1,
                    // the store's sequence numbers set the order, otherwise the product id is
                    // used.
                    parmDictionary.Add("proCategoryName", proCategoryName);
                    parmDictionary.Add("sort", sortNum);
                    sql = @"SELECT 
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
                }
                //加载分类商品
                proList = db.getModelList<Product>(sql, parmDictionary);
                // Cleared right after use so the next query starts with an empty dictionary.
                parmDictionary.Clear();
                //展示当前页的商品信息
                for (int i = 0; i < buttons.Count; i++)
                {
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
                        buttons[i].otherName = proList[i].otherName;
                        buttons[i].abbreviation = proList[i].abbreviation;
                    }
                    else
                    {
                        buttons[i].Text = "";
                    }
                }
                currentGoodsPage = 1;
            }
            catch (Exception ex)
            {
                logger.Error("SalePanel sb_Click exception:" + ex.Message + "获取导致当前异常的示例：" + ex.InnerException?.ToString());
                TipsDialog.show("提示信息", "失败原因：商品分类数据加载异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// 取号
        /// </summary>
        public void pickupNumber_Click(object sender, EventArgs e)
        {

            //调用取号方法
            PickupNumberWin pickupNumberWin = new PickupNumberWin();
            // ShowDialog is modal, so the sale screen waits until the pickup window is closed.
            pickupNumberWin.ShowDialog();
        }
        /// <summary>
        /// 产品排序
        /// </summary>
        public void productSort_Click(object sender, EventArgs e)
        {
            // Sorts with mode "0".
            getSort("0");
        }
        /// <summary>
        /// 城市排序
        /// </summary>
        public void citySort_Click(object sender, EventArgs e)
        {
            // Sorts with mode "1".
            getSort("1");
        }

    }
}
