/*
 * Keeps a single tip window at a time: show closes any live dialog before opening a new one. The
 * countdown lives in the static second, which each tick of timer1 decrements. The window closes at
 * zero or when OK is pressed.
 */
using System;
using System.Windows.Forms;

namespace PosCommons.UI
{
    /// <summary>
    /// A tip that closes itself: show it, set second, then enable dialog.timer1.
    /// </summary>
    public partial class TipsDialog : Form
    {
        public static TipsDialog dialog;

        public static int second;

        public TipsDialog()
        {
            InitializeComponent();
        }

        public static void show(string title, string msg)
        {
            if (dialog != null && !dialog.IsDisposed)
            {
                dialog.Close();
            }
            dialog = new TipsDialog();
            dialog.Text = title;
            dialog.labelMessage.Text = msg;
            dialog.Show();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // With second set to 3, the third tick brings it to 0 and closes the window. A value
            // of 0 or less closes it on the first tick.
            second--;
            if (second <= 0)
            {
                // The timer is stopped first so no further tick runs after the close.
                timer1.Enabled = false;
                Close();
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Close();
        }
    }
}
