using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NLog;
using PosCommons.Database;
using PosCommons.Model.UserModel;

namespace Sale
{
    /// <summary>
    /// 称重: weighs a product sold by the kilogram. timer1 polls the scale on the serial port of
    /// pos.ini [Config] PortName (9600 8N1, the weight in kg as text in each line it sends), or on
    /// the network when PortName is host:port (the same lines); the
    /// reading less the product's fixed tare is the net weight in label4 ("欠载"/"过载" outside the
    /// scale's range), and a reading repeated on three polls lights stableStatus red (stable).
    /// The taste chosen in tasteControl is Taste. The sale screen wires confirmBtn to its own handler.
    /// </summary>
    public partial class GetWeightWin : Form
    {
        private const decimal MaxKg = 30M;
        private static GetWeightWin instance;
        private Logger logger = LogManager.GetCurrentClassLogger();
        private SerialPort port;
        private TcpClient scale;
        private string buffer = "";
        private decimal? lastGross;
        private int sameCount;

        public string isPeeling = "N";
        public string productId;
        public string labDate;
        public string saleUnit;
        public string productTypeId;
        public string originSalePrice = "0";
        public string malingWay;
        public int? malingDigits;
        public string otherName;
        public string abbreviation;
        public string saleStatus;
        public string fixTare = "0";
        public string beforeMaling = "0";
        public string actualAmount = "0";
        public string smType = "";
        public string Taste = "";
        public string TasteEng = "";
        public string fznum = "";
        public string NoMetail = "";
        public string NoMetailStr = "";
        public int pznum;

        public GetWeightWin(string productId, string saleStatus)
        {
            InitializeComponent();
            this.productId = productId;
            this.saleStatus = saleStatus;
            if (!string.IsNullOrEmpty(productId))
            {
                fixTare = queryTare(productId);
                isPeeling = Convert.ToDecimal(fixTare) > 0 ? "Y" : "N";
            }
            label6.Text = Convert.ToDecimal(fixTare).ToString("F3");
            instance = this;
        }

        /// <summary>
        /// The latest weighing window (a blank one when there is none), so that a new one can stop
        /// its polling.
        /// </summary>
        public static GetWeightWin getInstance()
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new GetWeightWin("", "1");
            }
            return instance;
        }

        /// <summary>
        /// The product's fixed tare (kg) for this store, else for every store ("*"): the takeaway
        /// table in sale status "2", the in-store table otherwise.
        /// </summary>
        private string queryTare(string proId)
        {
            try
            {
                string table = saleStatus == "2" ? "PRODUCT_TAKE_TARE" : "PRODUCT_STORE_TARE";
                string sql = "SELECT QUANTITY FROM " + table + " WHERE PRODUCT_ID = @proId AND PRODUCT_STORE_ID IN (@storeId, '*') ORDER BY CASE WHEN PRODUCT_STORE_ID = '*' THEN 1 ELSE 0 END";
                Dictionary<string, object> parm = new Dictionary<string, object>();
                parm.Add("proId", proId);
                parm.Add("storeId", UserLoginModel.PRODUCT_STORE_ID ?? "");
                DataRow row = new DataBase().GetDataRow(sql, parm);
                if (row != null && row["QUANTITY"] != DBNull.Value)
                {
                    return Convert.ToDecimal(row["QUANTITY"]).ToString();
                }
            }
            catch (Exception ex)
            {
                logger.Error("GetWeightWin queryTare:" + ex.Message);
            }
            return "0";
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            decimal? gross = readScale();
            if (gross == null)
            {
                stableStatus.bColor = Color.Gray;
                return;
            }
            sameCount = gross == lastGross ? sameCount + 1 : 0;
            lastGross = gross;
            decimal net = gross.Value - Convert.ToDecimal(fixTare);
            if (net < 0)
            {
                label4.Text = "欠载";
            }
            else if (gross.Value > MaxKg)
            {
                label4.Text = "过载";
            }
            else
            {
                label4.Text = net.ToString("F3");
                decimal price = Convert.ToDecimal(originSalePrice);
                beforeMaling = (net * price).ToString("F2");
                actualAmount = beforeMaling;
            }
            stableStatus.bColor = sameCount >= 2 ? Color.Red : Color.Green;
        }

        /// <summary>
        /// The last weight the scale sent, or null when no scale answers.
        /// </summary>
        private decimal? readScale()
        {
            string portName = PosCommons.OperateIniFile.OperateIniFile.ReadIniData("Config", "PortName", "", ".\\pos.ini");
            if (portName == "")
            {
                return null;
            }
            try
            {
                if (portName.Contains(":"))
                {
                    scale = scale ?? new TcpClient(portName.Split(':')[0], int.Parse(portName.Split(':')[1]));
                    byte[] data = new byte[scale.Available];
                    buffer += Encoding.ASCII.GetString(data, 0, data.Length > 0 ? scale.GetStream().Read(data, 0, data.Length) : 0);
                }
                else if (port == null)
                {
                    port = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One);
                    port.ReadTimeout = 100;
                    port.Open();
                }
                buffer += port == null ? "" : port.ReadExisting();
                string[] lines = buffer.Split('\n');
                buffer = lines[lines.Length - 1];
                for (int i = lines.Length - 2; i >= 0; i--)
                {
                    Match m = Regex.Match(lines[i], @"[-+]?\d+(\.\d+)?");
                    if (m.Success)
                    {
                        return decimal.Parse(m.Value, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                return lastGross;
            }
            catch (Exception ex)
            {
                logger.Error("GetWeightWin readScale " + portName + ":" + ex.Message);
                closePort();
                return null;
            }
        }

        private void closePort()
        {
            if (port != null)
            {
                port.Dispose();
                port = null;
            }
            if (scale != null)
            {
                scale.Close();
                scale = null;
            }
        }

        private void tasteControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            Taste = tasteControl.comboBox1.Text;
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GetWeightWin_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Enabled = false;
            closePort();
        }
    }

    /// <summary>
    /// The round stable light of the weighing window, in the colour bColor.
    /// </summary>
    public class StatusLight : Control
    {
        private Color color = Color.Gray;

        public StatusLight()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Color bColor
        {
            get { return color; }
            set
            {
                color = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(color))
            {
                e.Graphics.FillEllipse(brush, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
