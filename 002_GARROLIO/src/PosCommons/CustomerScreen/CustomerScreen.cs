using System;
using System.Windows.Forms;

namespace PosCommons.CustomerScreen
{
    /// <summary>
    /// The customer display (Chinese): the basket, the product being weighed and the totals; after a
    /// sale it shows total and change for a while (timer1), and the rating QR code (timer2).
    /// The POS start shows it on the second screen.
    /// </summary>
    public partial class CustomerScreen : Form
    {
        private static CustomerScreen screen;

        public CustomerScreen()
        {
            InitializeComponent();
        }

        public static CustomerScreen getInstance()
        {
            if (screen == null || screen.IsDisposed)
            {
                screen = new CustomerScreen();
            }
            return screen;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            gridControl1.Visible = true;
            label3.Visible = true;
            label_totalAmount.Visible = true;
            label7.Visible = false;
            label9.Visible = false;
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            pictureBox1.Image = null;
        }
    }
}
