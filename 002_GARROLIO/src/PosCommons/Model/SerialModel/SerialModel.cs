/*
 * Drives the mixer's serial link and records dosing tasks. PortName and maxNum are read from
 * pos.ini once, when the class is first touched. InitOpenService opens the port on first use and
 * writes a frame, ReleaseResourse closes it, and InsertToDb stores one task. All fields are
 * static, so every caller in the process shares one port and one set of lists.
 */
using PosCommons.Database;
using PosCommons.Model.Temp;
using PosCommons.Module;
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace PosCommons.Model.SerialModel
{
    /// <summary>
    /// The seasoning mixer on its serial port ([Serial] PortName, BaudRate and MaxNum in pos.ini)
    /// and its queue of dosing tasks.
    /// </summary>
    public static class SerialModel
    {
        /// <summary>
        /// Read once at type initialization, so later edits need a restart. BaudRate, by contrast,
        /// is read again on each open.
        /// </summary>
        public static string PortName = UtilCommons.iniReadValue("Serial", "PortName");

        /// <summary>
        /// The region's largest formula weight in grams.
        /// </summary>
        public static decimal maxNum = ToDecimal(UtilCommons.iniReadValue("Serial", "MaxNum"));

        public static string orderNum;

        public static SerialPort ComDevice = new SerialPort();

        public static List<DisChargeHeaderModel> taskList = new List<DisChargeHeaderModel>();

        public static List<DisChargeHeaderModel> waitList = new List<DisChargeHeaderModel>();

        public static List<byte> meterialbyte = new List<byte>();

        public static bool isMaking;

        /// <summary>
        /// Opens the port and sends the frame.
        /// </summary>
        public static void InitOpenService(byte[] frame)
        {
            // Port settings apply only while the port is closed. Once it is open, calls just
            // write, so a changed BaudRate needs ReleaseResourse first.
            if (!ComDevice.IsOpen)
            {
                string baudRate = UtilCommons.iniReadValue("Serial", "BaudRate");
                ComDevice.PortName = PortName;
                // An empty setting falls back to 9600. A non-numeric value makes Convert.ToInt32
                // throw before the port opens.
                ComDevice.BaudRate = string.IsNullOrEmpty(baudRate) ? 9600 : Convert.ToInt32(baudRate);
                ComDevice.DataBits = 8;
                ComDevice.Parity = Parity.None;
                ComDevice.StopBits = StopBits.One;
                ComDevice.Open();
            }
            ComDevice.Write(frame, 0, frame.Length);
        }

        public static void ReleaseResourse()
        {
            if (ComDevice.IsOpen)
            {
                // Unread input is discarded before closing. When the port is already closed, the
                // method does nothing.
                ComDevice.DiscardInBuffer();
                ComDevice.Close();
            }
        }

        /// <summary>
        /// Saves the dosing task to DISCHARGE_HEADER.
        /// </summary>
        public static void InsertToDb(DisChargeHeaderModel model)
        {
            string sql = "INSERT INTO DISCHARGE_HEADER (DISCHARGE_ID, PRODUCT_STORE_ID, PRODUCT_ID, PRODUCT_NAME, QUANTITY, TASTE, TASTEENG, NOMETAIL, NOMETAILSTR, REMARK, IS_SYNC, CREATED_STAMP) "
                + "VALUES (@dischargeId, @storeId, @productId, @productName, @quantity, @taste, @tasteEng, @noMetail, @noMetailStr, @remark, @isSync, @createdStamp)";
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("dischargeId", model.DISCHARGE_ID);
            param.Add("storeId", model.PRODUCT_STORE_ID);
            param.Add("productId", model.PRODUCT_ID);
            param.Add("productName", model.PRODUCT_NAME);
            param.Add("quantity", model.QUANTITY);
            param.Add("taste", model.TASTE);
            param.Add("tasteEng", model.TASTEENG);
            param.Add("noMetail", model.NOMETAIL);
            param.Add("noMetailStr", model.NOMETAILSTR);
            param.Add("remark", model.REMARK);
            param.Add("isSync", model.IS_SYNC);
            param.Add("createdStamp", model.CREATED_STAMP);
            // Each list holds one entry, the statement and its parameters, whose keys match the
            // @-placeholders one to one.
            new DataBase().update(new List<string> { sql }, new List<Dictionary<string, object>> { param });
        }

        private static decimal ToDecimal(string text)
        {
            decimal value;
            // Empty or unparsable text gives 0, so a missing MaxNum leaves maxNum at 0 instead of
            // failing type initialization.
            return decimal.TryParse(text, out value) ? value : 0m;
        }
    }
}
