namespace PosCommons.Card
{
    /// <summary>
    /// The sale screen's connection to the RF card reader.
    /// </summary>
    public class CardOperation
    {
        private static int icdev;

        /// <summary>
        /// Opens the reader and beeps: the handle (> 0) when it connected, 0 when it was already
        /// connected, a negative code when it could not be opened.
        /// </summary>
        public static int ConnReader()
        {
            if (icdev > 0)
            {
                return 0;
            }
            icdev = CardHelper.rf_usbopen();
            if (icdev > 0)
            {
                CardHelper.rf_beep(icdev, 10);
            }
            return icdev;
        }
    }
}
