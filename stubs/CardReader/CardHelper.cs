// Stand-in for CardHelper, the P/Invoke class of the native USB RF (Mifare) card-reader library:
// rf_usbopen gives a handle (> 0) to the reader, the other calls return 0 on success. There is no
// reader here: rf_usbopen answers NoReader, and every call on a handle fails with NoReader.
namespace PosCommons.Card
{
    public static class CardHelper
    {
        public const int NoReader = -1;

        public static int rf_usbopen()
        {
            return NoReader;
        }

        public static int rf_beep(int icdev, int msec)
        {
            return NoReader;
        }

        /// <summary>
        /// Finds a card (mode 0: idle cards, 1: all) and writes its serial number into snr.
        /// </summary>
        public static int rf_card(int icdev, int mode, byte[] snr)
        {
            return NoReader;
        }

        public static int rf_authentication(int icdev, int mode, int secnr)
        {
            return NoReader;
        }

        /// <summary>
        /// Reads the 16 bytes of a block into data.
        /// </summary>
        public static int rf_read(int icdev, int adr, byte[] data)
        {
            return NoReader;
        }

        public static int rf_usbclose(int icdev)
        {
            return NoReader;
        }
    }
}
