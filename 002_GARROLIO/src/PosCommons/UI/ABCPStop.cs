namespace PosCommons.UI
{
    /// <summary>
    /// Stops the services that AbcpInvoke.AbcpStartService started on the "蜻蜓" device, each
    /// named by its service code, executor (dragonfly: face, nfc: NFC/scan head) and page.
    /// </summary>
    public static class ABCPStop
    {
        /// <summary>
        /// The running promotion (SKU) page on the device.
        /// </summary>
        public static void stopSKU()
        {
            AbcpInvoke.AbcpStopService("BPaaSCashier", "dragonfly", "sku", null);
        }

        public static void stopMember()
        {
            AbcpInvoke.AbcpStopService("BPaaSTemplatePosV1", "dragonfly", "opencard", null);
        }

        public static void stopNFCMember()
        {
            AbcpInvoke.AbcpStopService("BPaaSCashier", "nfc", "opencard", null);
        }

        public static void stopMobilePayment()
        {
            AbcpInvoke.AbcpStopService("BPaaSCashier", "dragonfly", "pay", null);
        }

        public static void stopNFCMobilePayment()
        {
            AbcpInvoke.AbcpStopService("BPaaSCashier", "nfc", "pay", null);
        }

        public static void stopMemberStored()
        {
            AbcpInvoke.AbcpStopService("BPaaSCashier", "dragonfly", "rechargeCard", null);
        }
    }
}
