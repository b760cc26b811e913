using System.Linq;
using System.Net.NetworkInformation;

namespace PosCommons.CommonMethod
{
    public class NetworkAdapterHelper
    {
        /// <summary>
        /// The MAC address (AA-BB-CC-DD-EE-FF) of the first working adapter that is not loopback, or "".
        /// </summary>
        public static string getLocalMacAddr()
        {
            NetworkInterface adapter = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.OperationalStatus == OperationalStatus.Up
                && n.GetPhysicalAddress().GetAddressBytes().Length == 6);
            if (adapter == null)
            {
                return "";
            }
            return string.Join("-", adapter.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
        }
    }
}
