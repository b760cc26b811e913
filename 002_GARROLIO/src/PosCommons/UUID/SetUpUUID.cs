using PosCommons.Database;
using PosCommons.Model.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;

namespace PosCommons.UUID
{
    /// <summary>
    /// Document ids: a kind prefix, the store, the POS, the time to the millisecond and a running
    /// number, so ids of one POS never repeat.
    /// </summary>
    public class SetUpUUID
    {
        private static int sequence;

        private static readonly Random random = new Random();

        public static string getSaleOrderUUID()
        {
            return NewId("SO");
        }

        public static string getPaymentUUID()
        {
            return NewId("PM");
        }

        public static string getSaleDeliveryUUID()
        {
            return NewId("DL");
        }

        public static string getTransferUUID()
        {
            return NewId("IT");
        }

        /// <summary>
        /// The id of a sale under the camera (monitoring).
        /// </summary>
        public static string getSaleOrderJK()
        {
            return NewId("JK");
        }

        /// <summary>
        /// The id of a cancelled line.
        /// </summary>
        public static string getSingleCancelJK()
        {
            return NewId("YD");
        }

        /// <summary>
        /// The id of a cancelled order.
        /// </summary>
        public static string getWholeCancelJK()
        {
            return NewId("YZ");
        }

        /// <summary>
        /// A six-digit pickup code.
        /// </summary>
        public static string getRandomUUID()
        {
            lock (random)
            {
                return random.Next(0, 1000000).ToString("000000");
            }
        }

        /// <summary>
        /// Today's next pickup number (date and three digits, e.g. 20240105201): TAKE_NO (type SX)
        /// holds today's next number, ORDER_SORT the range, 201-999 when not set; after the end of
        /// the range it starts again.
        /// </summary>
        public static string getTakeNoUUID()
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            DataBase dataBase = new DataBase();
            int start = 201;
            int end = 999;
            DataRow range = dataBase.GetDataRow("SELECT SERIAL_START, SERIAL_END FROM ORDER_SORT WHERE TYPE_ID = 'SX'");
            if (range != null)
            {
                start = Convert.ToInt32(range["SERIAL_START"]);
                end = Convert.ToInt32(range["SERIAL_END"]);
            }
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("today", today);
            object current = dataBase.ExecuteScalar("SELECT SERIAL_NO FROM TAKE_NO WHERE TYPE_ID = 'SX' AND CREATE_TIME = @today", param);
            int number = current == null || current == DBNull.Value ? start : Convert.ToInt32(current);
            if (number < start || number > end)
            {
                number = start;
            }
            param.Add("next", (number >= end ? start : number + 1).ToString());
            string sql = current == null
                ? "INSERT INTO TAKE_NO (TYPE_ID, SERIAL_NO, CREATE_TIME) VALUES ('SX', @next, @today)"
                : "UPDATE TAKE_NO SET SERIAL_NO = @next WHERE TYPE_ID = 'SX' AND CREATE_TIME = @today";
            dataBase.update(new List<string> { sql }, new List<Dictionary<string, object>> { param });
            return DateTime.Now.ToString("yyyyMMdd") + number.ToString("000");
        }

        private static string NewId(string prefix)
        {
            int n = Interlocked.Increment(ref sequence) % 100;
            return prefix + UserLoginModel.PRODUCT_STORE_ID + UserLoginModel.SCALE_ID + DateTime.Now.ToString("yyyyMMddHHmmssfff") + n.ToString("00");
        }
    }
}
