using System.Windows.Forms;

namespace PosCommons.UI
{
    /// <summary>
    /// An error message that offers to look at the log: OK means "查看日志", Cancel closes.
    /// </summary>
    public partial class LookMessageDialogs : Form
    {
        public enum LookMessageDialogsStyle
        {
            WRONG
        }

        public LookMessageDialogs()
        {
            InitializeComponent();
        }

        public static DialogResult showDialog(string title, LookMessageDialogsStyle style, string msg)
        {
            using (LookMessageDialogs dialog = new LookMessageDialogs())
            {
                dialog.Text = title;
                dialog.labelMessage.Text = msg;
                return dialog.ShowDialog();
            }
        }
    }
}
