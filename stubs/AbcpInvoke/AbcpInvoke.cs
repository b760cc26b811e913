// Stand-in for the ABCP SDK of the "蜻蜓" (dragonfly) face / NFC device, which starts a BPaaS service
// (member card, payment, recharge) on the device and calls back with what the customer did there.
// There is no device here: every request is answered at once through the first callback and the
// return value with NoDevice; the result callback is never called, as by a device nobody uses.
using System;

namespace PosCommons.UI
{
    public static class AbcpInvoke
    {
        public const int NoDevice = -1;

        /// <summary>
        /// Starts a service (serviceParams: bpaasExecutor, page, operateType, params as JSON).
        /// onInvoke gets (code, subCode, subMsg, result) of the request, onResult the service's
        /// result JSON.
        /// </summary>
        public static int AbcpStartService(string appId, string serviceCode, string serviceParams,
            Action<int, string, string, string> onInvoke, Action<int, string, string, string> onResult)
        {
            return Answer(onInvoke);
        }

        /// <summary>
        /// Stops the service started on the executor's page.
        /// </summary>
        public static int AbcpStopService(string serviceCode, string bpaasExecutor, string page,
            Action<int, string, string, string> onInvoke)
        {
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
    }
}
