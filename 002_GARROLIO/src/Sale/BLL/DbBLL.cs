/*
 * Static data helpers for the sale screen. They look up a row in QRCODE_INFO by its code and write
 * back its status. They post a member-card consumption or refund to the remote member service.
 * They also list the sweepstakes a receipt amount qualifies for. Each method builds its own
 * DataBase or HTTP call, so they share no state. Every method except the lookup reports through a
 * ReturnBaseModel whose flag is "S" or "F".
 */
using Newtonsoft.Json;
using NLog;
using PosCommons.CommonMethod;
using PosCommons.Database;
using PosCommons.Model;
using PosCommons.Model.ProductModel;
using PosCommons.Model.QrcodeModel;
using PosCommons.Model.UserModel;
using PosCommons.NetWork;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

namespace Sale.BLL
{
    public class DbBLL
    {

        private Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Runs a parameterized query and returns the first matching row, so only one row is
        /// returned if several share the code. It returns null when nothing matches or when
        /// getModelList gives back null.
        /// </summary>
        public static QrcodeInfo queryQrcodeInfo(string qrcodeCode)
        {
            DataBase dataBase = new DataBase();
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            string sql = "SELECT * FROM QRCODE_INFO WHERE QRCODE_CODE = @qrcodeCode";
            dictionary.Add("qrcodeCode", qrcodeCode);
            List<QrcodeInfo> modelList = dataBase.getModelList<QrcodeInfo>(sql, dictionary);
            if (modelList != null && modelList.Count > 0)
            {
                return modelList[0];
            }
            return null;
        }

        /// <summary>
        /// Sends one form-encoded POST to the member service's member/updateCard endpoint, built on
        /// the VIP_MEMBER_URL system parameter. It maps the reply to "S" or "F". Exceptions are
        /// caught and their message returned in msg, so callers never see a throw.
        /// </summary>
        public static ReturnBaseModel useMemberPayMethod(Dictionary<string, string> param, ref Dictionary<string, object> returnData)
        {
            ReturnBaseModel returnBase = new ReturnBaseModel();
            try
            {
                string url = SystemCommon.getStringSystemParam("VIP_MEMBER_URL") + "member/updateCard";
                // Any key that is absent, null or empty is sent as the literal text null rather
                // than omitted. The storeId entry is sent under the name productStoreId. For
                // example, a dictionary holding only memberId "5" yields
                // "memberId=5&orderId=null&valueCardId=null..." with null for every later field.
                string text = string.Concat(new string[]
				{
					"memberId=",
					(!param.ContainsKey("memberId") || param["memberId"] == null || param["memberId"].ToString().Length <= 0) ? "null" : param["memberId"],
					"&orderId=",
					(!param.ContainsKey("orderId") || param["orderId"] == null || param["orderId"].ToString().Length <= 0) ? "null" : param["orderId"],
					"&valueCardId=",
					(!param.ContainsKey("valueCardId") || param["valueCardId"] == null || param["valueCardId"].ToString().Length <= 0) ? "null" : param["valueCardId"],
					"&productStoreId=",
					(!param.ContainsKey("storeId") || param["storeId"] == null || param["storeId"].ToString().Length <= 0) ? "null" : param["storeId"],
					"&cashAmount=",
					(!param.ContainsKey("cashAmount") || param["cashAmount"] == null || param["cashAmount"].ToString().Length <= 0) ? "null" : param["cashAmount"],
					"&rebateAmount=",
					(!param.ContainsKey("rebateAmount") || param["rebateAmount"] == null || param["rebateAmount"].ToString().Length <= 0) ? "null" : param["rebateAmount"],
					"&cType=",
					(!param.ContainsKey("cType") || param["cType"] == null || param["cType"].ToString().Length <= 0) ? "null" : param["cType"],
					"&cardId=",
					(!param.ContainsKey("cardId") || param["cardId"] == null || param["cardId"].ToString().Length <= 0) ? "null" : param["cardId"],
					"&cardType=",
					(!param.ContainsKey("cardType") || param["cardType"] == null || param["cardType"].ToString().Length <= 0) ? "null" : param["cardType"],
					"&equityId=",
					(!param.ContainsKey("equityId") || param["equityId"] == null || param["equityId"].ToString().Length <= 0) ? "null" : param["equityId"],
					"&equityType=",
					(!param.ContainsKey("equityType") || param["equityType"] == null || param["equityType"].ToString().Length <= 0) ? "null" : param["equityType"],
					"&flag=",
					(!param.ContainsKey("flag") || param["flag"] == null || param["flag"].ToString().Length <= 0) ? "null" : param["flag"],
					"&score=",
					(!param.ContainsKey("score") || param["score"] == null || param["score"].ToString().Length <= 0) ? "null" : param["score"]
				});
                string text2 = RestClient.post(url, text);
                Newtonsoft.Json.Linq.JObject jObject = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(text2, typeof(Newtonsoft.Json.Linq.JObject));
                // A status of 0 only means the service answered. Success also requires the data
                // field to contain the text 成功, so a status of 0 with any other data still yields
                // "F". A reply without a status field throws here and is reported through the
                // catch block.
                long num = (long)JsonConvert.DeserializeObject(jObject["status"].ToString());
                if (num == 0L)
                {
                    string text3 = jObject["data"].ToString();
                    if (text3.Contains("成功"))
                    {
                        returnBase.flag = "S";
                        return returnBase;
                    }
                    returnBase.flag = "F";
                    returnBase.msg = "系统异常，会员消费或退款失败,请稍后再试!";
                    return returnBase;
                }
                else
                {
                    // Any nonzero status gets this generic message, and the service's own data is
                    // not passed on.
                    string text4 = "系统异常,请稍后再试!";
                    returnBase.flag = "F";
                    returnBase.msg = text4;
                    return returnBase;
                }
            }
            catch (Exception ex)
            {
                // Network errors, unparsable JSON and missing fields all end here, with the
                // exception text as the message.
                returnBase.flag = "F";
                returnBase.msg = ex.Message;
                return returnBase;
            }
        }

        /// <summary>
        /// Only qrcodeInfo.status and qrcodeInfo.qrcodeCode are read. SALE_STAMP is set to the
        /// local clock and IS_SYNC is reset to '0' in the same statement. Failure sets flag "F"
        /// with no message, whether the update reports false or throws.
        /// </summary>
        public static ReturnBaseModel updateQrcodeInfo(QrcodeInfo qrcodeInfo)
        {
            ReturnBaseModel returnBaseModel = new ReturnBaseModel();
            StringBuilder stringBuilder = new StringBuilder();
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("status", qrcodeInfo.status);
            dictionary.Add("saleStamp", DateTime.Now);
            dictionary.Add("qrcodeCode", qrcodeInfo.qrcodeCode);
            DataBase dataBase = new DataBase();
            stringBuilder.Append("UPDATE QRCODE_INFO SET STATUS = @status , IS_SYNC = '0', SALE_STAMP = @saleStamp WHERE QRCODE_CODE = @qrcodeCode ");
            try
            {
                // dataBase.update takes parallel lists, so the statement at index i runs with the
                // parameter dictionary at index i. Here each list holds exactly one entry.
                List<string> list = new List<string>();
                List<Dictionary<string, object>> list2 = new List<Dictionary<string, object>>();
                list.Add(stringBuilder.ToString());
                list2.Add(dictionary);
                bool flag = dataBase.update(list, list2);
                if (flag)
                {
                    returnBaseModel.flag = "S";
                    return returnBaseModel;
                }
                returnBaseModel.flag = "F";
            }
            catch (Exception)
            {
                returnBaseModel.flag = "F";
            }
            return returnBaseModel;
        }

        /// <summary>
        /// Lists sweepstakes that are in date range, have ACTIVITY_STATES 0, are tied to the
        /// logged-in user's GEO_ID city, and have a threshold at or below the amount. For amount
        /// 100, entries with AMOUNT 50 or 100 qualify and one with 150 does not. Because the WHERE
        /// clause tests SC.CITY, a sweepstake with no city row is excluded despite the LEFT JOIN.
        /// </summary>
        public static ReturnBaseModel getSWEEPSTAKES(decimal? amount, ref List<SweepstakesAwardsNameDto> sweepList)
        {
            ReturnBaseModel returnBaseModel = new ReturnBaseModel();
            try
            {
                string string_ = "SELECT SD.SWEEPSTAKES_ID,SD.SWEEPSTAKES_NAME \r\n                                    FROM SWEEPSTAKES_DOC SD LEFT JOIN SWEEPSTAKES_CITY SC ON SC.SWEEPSTAKES_ID=SD.SWEEPSTAKES_ID\r\n                                    WHERE GETDATE() BETWEEN SD.START_DATE AND SD.END_DATE AND SD.ACTIVITY_STATES=0 AND SC.CITY=@city AND SD.AMOUNT<= @amount";
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary.Add("city", UserLoginModel.GEO_ID);
                dictionary.Add("amount", amount);
                DataBase dataBase = new DataBase();
                // sweepList is overwritten with whatever the query returns, even when the result
                // is empty. An empty result is reported as "F" with a message.
                sweepList = dataBase.getModelList<SweepstakesAwardsNameDto>(string_, dictionary);
                if (sweepList != null && sweepList.Count > 0)
                {
                    returnBaseModel.flag = "S";
                    return returnBaseModel;
                }
                returnBaseModel.flag = "F";
                returnBaseModel.msg = "获取小票抽奖信息失败！";
                return returnBaseModel;
            }
            catch (Exception ex)
            {
                returnBaseModel.flag = "F";
                returnBaseModel.msg = ex.Message;
                return returnBaseModel;
            }
        }
    }
}
