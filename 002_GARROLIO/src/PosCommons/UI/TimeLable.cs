/*
 * Shows the current date and time as yyyy-MM-dd HH:mm:ss. The text is set once in the constructor
 * so it is never empty, and a Windows Forms timer then rewrites it every second.
 */
using System;
using System.Windows.Forms;

namespace PosCommons.UI
{
    /// <summary>
    /// A label showing the current date and time, updated every second.
    /// </summary>
    public class TimeLable : Label
    {
        private System.Windows.Forms.Timer timer;

        public TimeLable()
        {
            Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 1000;
            timer.Tick += (sender, e) => Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is released together with the label.
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
