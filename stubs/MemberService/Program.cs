// Stand-in for the member service that the POS calls over HTTP (SYSTEM_PARAM QM_MEMBER_QUERY_URL, QM_URL,
// VIP_MEMBER_URL, QM_STORED_VALUE_URL): the member query by member code, phone, card number or user id, the card
// status and the stored-value top-up, on the members file (members.json) that it reads and, for a top-up, writes.
//   mono MemberService.exe [--port 18080] [--key OPEN_KEY] [--file members.json]
// The key is the POS's QM_OPEN_KEY: every QM request must carry the Token that the POS signs with it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MemberService
{
    public static class Program
    {
        private static string key = "standin-open-key";
        private static string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "members.json");

        public static void Main(string[] args)
        {
            int port = 18080;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--key") key = args[i + 1];
                else if (args[i] == "--file") file = Path.GetFullPath(args[i + 1]);
            }
            Load();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("member service on 127.0.0.1:" + port + ", members in " + file);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                string path = context.Request.Url.AbsolutePath;
                string reply;
                try
                {
                    reply = Answer(path, body);
                }
                catch (Exception ex)
                {
                    reply = new JObject { { "status", "false" }, { "code", 1 }, { "message", "请求格式错误：" + ex.Message } }.ToString(Formatting.None);
                }
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + path + " " + body + "\n  -> " + reply);
                byte[] data = Encoding.UTF8.GetBytes(reply ?? "");
                context.Response.StatusCode = reply == null ? 404 : 200;
                context.Response.ContentType = "application/json;charset=utf-8";
                context.Response.ContentLength64 = data.Length;
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
        }

        private static string Answer(string path, string body)
        {
            if (path == "/qm/member" || path == "/qm/card") return Query(JObject.Parse(body)).ToString(Formatting.None);
            if (path == "/qm/storedvalue") return Store(JObject.Parse(body)).ToString(Formatting.None);
            if (path == "/vip/member/queryCardStatus") return CardStatus(HttpUtility.ParseQueryString(body)["cardId"]).ToString(Formatting.None);
            return null;
        }

        /// <summary>The QM member query: Params {customerId}, {type 1, phone}, {type 2, cardNo} or {type 3, userId}.</summary>
        private static JObject Query(JObject request)
        {
            if (!Signed((string)request["Token"], "OpenId", (string)request["OpenId"], "GrantCode", (string)request["GrantCode"], "Timestamp", (string)request["Timestamp"], "Nonce", (string)request["Nonce"]))
            {
                return new JObject { { "status", "false" }, { "message", "Token校验失败" } };
            }
            JObject p = (JObject)request["Params"];
            string type = (string)p["type"];
            JObject member = p["customerId"] != null ? Find("customerId", (string)p["customerId"])
                : type == "1" ? Find("mobilePhone", (string)p["phone"])
                : type == "2" ? Members().FirstOrDefault(m => m["cards"].Any(c => (string)c["cardNo"] == (string)p["cardNo"]))
                : type == "3" ? Find("userId", (string)p["userId"]) : null;
            if (member == null)
            {
                return new JObject { { "status", "false" }, { "message", "会员不存在" } };
            }
            IEnumerable<JToken> coupons = member["coupons"].Where(c => string.IsNullOrEmpty((string)p["useStatus"]) || (string)c["useStatus"] == (string)p["useStatus"]);
            int page, size;
            if (int.TryParse((string)p["pageNum"], out page) && int.TryParse((string)p["pageSize"], out size) && page > 0 && size > 0)
            {
                coupons = coupons.Skip((page - 1) * size).Take(size);
            }
            JObject detail = new JObject();
            foreach (string name in new[] { "mobilePhone", "customerId", "username", "openingCardDate", "birthday", "memberLevel", "totalPoints" })
            {
                detail.Add(name, (string)member[name]);
            }
            JObject data = new JObject
            {
                { "detailInfo", detail },
                { "giftBalance", Money(member["giftBalance"]) },
                { "rechargeBalance", Money(member["rechargeBalance"]) },
                { "totalPoints", (string)member["totalPoints"] },
                { "CouponsLists", new JArray(coupons.Select(c => new JObject { { "useThreshold", c["useThreshold"] }, { "discountAmount", c["discountAmount"] }, { "beginAt", c["beginAt"] }, { "endAt", c["endAt"] }, { "title", c["title"] } })) }
            };
            return new JObject { { "status", "true" }, { "msg", "请求成功" }, { "data", data } };
        }

        /// <summary>The card status of a physical card: its state and its member's cash and gift balances.</summary>
        private static JObject CardStatus(string cardId)
        {
            foreach (JObject member in Members())
            {
                JToken card = member["cards"].FirstOrDefault(c => (string)c["cardNo"] == cardId);
                if (card != null)
                {
                    JObject row = new JObject { { "statusId", card["statusId"] }, { "cashAmount", Money(member["rechargeBalance"]) }, { "rebateAmount", Money(member["giftBalance"]) } };
                    return new JObject { { "status", "0" }, { "message", "成功" }, { "jsonOut", new JObject { { "data", new JArray(row) } } } };
                }
            }
            return new JObject { { "status", "1" }, { "message", "卡不存在" }, { "jsonOut", new JObject { { "data", new JArray() } } } };
        }

        /// <summary>The stored-value top-up: each item's amount goes to the member's recharge balance and its gift to
        /// the gift balance, paid with the customer's pay code (authCode); the order is kept in the members file.</summary>
        private static JObject Store(JObject request)
        {
            if (!Signed((string)request["token"], "openId", (string)request["openId"], "grantCode", (string)request["grantCode"], "timestamp", (string)request["timestamp"], "nonce", (string)request["nonce"]))
            {
                return Failed("Token校验失败");
            }
            JObject p = (JObject)request["params"];
            if (string.IsNullOrEmpty((string)p["authCode"]))
            {
                return Failed("缺少付款码");
            }
            JObject member = p["userId"] != null ? Find("customerId", (string)p["userId"]) : Find("userId", (string)p["aliUserId"]);
            if (member == null)
            {
                return Failed("会员不存在");
            }
            decimal amount = 0, gift = 0;
            foreach (JToken item in p["items"])
            {
                JToken recharge = db["rechargeItems"].FirstOrDefault(r => (string)r["itemSkuId"] == (string)item["itemSkuId"]);
                if (recharge == null)
                {
                    return Failed("储值项目不存在：" + item["itemSkuId"]);
                }
                amount += (decimal)recharge["amount"] * (int)item["num"];
                gift += (decimal)recharge["gift"] * (int)item["num"];
            }
            member["rechargeBalance"] = (decimal)member["rechargeBalance"] + amount;
            member["giftBalance"] = (decimal)member["giftBalance"] + gift;
            string orderNo = "CZ" + DateTime.Now.ToString("yyyyMMddHHmmss") + (db["orders"].Count() + 1).ToString("D4");
            ((JArray)db["orders"]).Add(new JObject { { "orderNo", orderNo }, { "customerId", member["customerId"] }, { "authCode", p["authCode"] }, { "multiMark", p["multiMark"] }, { "amount", amount }, { "gift", gift }, { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") } });
            Save();
            return new JObject { { "code", 0 }, { "message", "储值成功" }, { "status", "SUCCESS" }, { "data", new JObject { { "orderNo", orderNo } } } };
        }

        private static JObject Failed(string message)
        {
            return new JObject { { "code", 1 }, { "message", message }, { "status", "FAIL" } };
        }

        /// <summary>The Token as the POS makes it: HMAC-SHA1 under the key of the four fields in ordinal key order
        /// (k=v&amp;...), in Base64, URL-encoded.</summary>
        private static bool Signed(string token, params string[] pairs)
        {
            List<string> fields = new List<string>();
            for (int i = 0; i < pairs.Length; i += 2)
            {
                fields.Add(pairs[i] + "=" + pairs[i + 1]);
            }
            fields.Sort(StringComparer.Ordinal);
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(key)))
            {
                string expected = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(string.Join("&", fields))));
                return token != null && HttpUtility.UrlDecode(token) == expected;
            }
        }

        private static JObject db;
        private static string header = "";

        private static void Load()
        {
            string text = File.ReadAllText(file, Encoding.UTF8);
            header = string.Concat(text.Split('\n').TakeWhile(l => l.StartsWith("//")).Select(l => l + "\n"));
            db = JsonConvert.DeserializeObject<JObject>(text, new JsonSerializerSettings { FloatParseHandling = FloatParseHandling.Decimal });
        }

        private static void Save()
        {
            File.WriteAllText(file, header + db.ToString(Formatting.Indented) + "\n", new UTF8Encoding(false));
        }

        private static IEnumerable<JObject> Members()
        {
            return db["members"].Cast<JObject>();
        }

        private static JObject Find(string field, string value)
        {
            return Members().FirstOrDefault(m => !string.IsNullOrEmpty(value) && (string)m[field] == value);
        }

        private static string Money(JToken value)
        {
            return ((decimal)value).ToString("F2", CultureInfo.InvariantCulture);
        }
    }
}
