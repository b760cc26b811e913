// Stand-in for payment.LogForm, the payment log viewer of the mobile payment client.
using System.Drawing;
using System.Windows.Forms;

namespace payment
{
    public class LogForm : Form
    {
        public LogForm() : this("")
        {
        }

        public LogForm(string log)
        {
            Text = "支付日志";
            ClientSize = new Size(600, 400);
            StartPosition = FormStartPosition.CenterScreen;
            TextBox text = new TextBox();
            text.Multiline = true;
            text.ReadOnly = true;
            text.ScrollBars = ScrollBars.Both;
            text.Dock = DockStyle.Fill;
            text.Text = log;
            Controls.Add(text);
        }
    }
}
