using System.Windows.Forms;

namespace PosCommons.CustomerScreen
{
    /// <summary>
    /// The customer display in English (store language "2"): the basket, the product being weighed
    /// and the totals. The POS start shows it on the second screen.
    /// </summary>
    public partial class EnglishCustomerScreen : Form
    {
        private static EnglishCustomerScreen screen;

        public EnglishCustomerScreen()
        {
            InitializeComponent();
        }

        public static EnglishCustomerScreen getInstance()
        {
            if (screen == null || screen.IsDisposed)
            {
                screen = new EnglishCustomerScreen();
            }
            return screen;
        }
    }
}
