// Stand-in for the ABCP SDK of the "蜻蜓" (dragonfly) face / NFC device, which starts a BPaaS service
// (member card, payment, recharge) on the device and calls back with what the customer did there.
// There is no device here. One page is in use at a time, as one customer uses the device: the one that pos.ini's
// [Abcp] page names beside the program, as executor/page (dragonfly/opencard: face member, nfc/opencard: NFC member,
// dragonfly/pay or nfc/pay: pay, dragonfly/rechargeCard: top-up). That page is answered as a customer at the device
// answers it: a second later, through the result callback on the caller's thread, with what [Abcp] says that the
// device read: the customer's user id (userId), the pay code (payCode), the top-up chosen (rechargeKey, an item of
// the member service) and, on the NFC member page, the member code read from a card (cardCode; when empty, the
// customer opens the card with the user id). Every other page is answered at once through the first callback and
// the return value with NoDevice, and its result callback is never called, as by a device nobody uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PosCommons.UI
{
    public static class AbcpInvoke
    {
        public const int NoDevice = -1;

        /// <summary>
        /// The answers still to come, by executor and page.
        /// </summary>
        private static readonly Dictionary<string, Timer> pending = new Dictionary<string, Timer>();

        /// <summary>
        /// Starts a service (serviceParams: bpaasExecutor, page, operateType, params as JSON).
        /// onInvoke gets (code, subCode, subMsg, result) of the request, onResult the service's
        /// result JSON.
        /// </summary>
        public static int AbcpStartService(string appId, string serviceCode, string serviceParams,
            Action<int, string, string, string> onInvoke, Action<int, string, string, string> onResult)
        {
            JObject service = JObject.Parse(serviceParams);
            string page = (string)service["bpaasExecutor"] + "/" + (string)service["page"];
            if (page != Setting("page"))
            {
                return Answer(onInvoke);
            }
            JObject read = new JObject
            {
                { "code", "1000" },
                { "subCode", "SUCCESS" },
                { "alipayUid", Setting("userId") },
                { "barCode", Setting("payCode") },
                { "ftoken", "" },
                { "rechargeSelected", new JObject { { "key", Setting("rechargeKey") } }.ToString(Formatting.None) },
                { "cardExtInfo", new JObject { { "crmMemberInfo", "{}" } }.ToString(Formatting.None) }
            };
            if (page == "nfc/opencard" && Setting("cardCode") != "")
            {
                read.Add("cardCode", Setting("cardCode"));
            }
            else if (page.EndsWith("/opencard"))
            {
                read.Add("openResult", "1");
            }
            string result = new JObject { { "result", new JObject { { "code", "1000" }, { "extInfo", read.ToString(Formatting.None) } } } }.ToString(Formatting.None);
            Cancel(page);
            Timer timer = new Timer();
            timer.Interval = 1000;
            timer.Tick += delegate
            {
                Cancel(page);
                onResult(0, "SUCCESS", "", result);
            };
            pending[page] = timer;
            timer.Start();
            if (onInvoke != null)
            {
                onInvoke(0, "SUCCESS", "", "");
            }
            return 0;
        }

        /// <summary>
        /// Stops the service started on the executor's page.
        /// </summary>
        public static int AbcpStopService(string serviceCode, string bpaasExecutor, string page,
            Action<int, string, string, string> onInvoke)
        {
            Cancel(bpaasExecutor + "/" + page);
            return Answer(onInvoke);
        }

        private static int Answer(Action<int, string, string, string> onInvoke)
        {
            if (onInvoke != null)
            {
                onInvoke(NoDevice, "NO_DEVICE", "no ABCP device", "");
            }
            return NoDevice;
        }

        private static void Cancel(string page)
        {
            Timer timer;
            if (pending.TryGetValue(page, out timer))
            {
                timer.Dispose();
                pending.Remove(page);
            }
        }

        /// <summary>
        /// A key of pos.ini's [Abcp] section beside the program, or "".
        /// </summary>
        private static string Setting(string key)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pos.ini");
            string section = null;
            foreach (string raw in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.StartsWith("["))
                {
                    section = line.Trim('[', ']');
                }
                else if (section == "Abcp" && eq > 0 && line.Substring(0, eq).Trim() == key)
                {
                    return line.Substring(eq + 1).Trim();
                }
            }
            return "";
        }
    }
}
