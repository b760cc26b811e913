using System.Windows.Forms;

namespace PosCommons.UI
{
    /// <summary>
    /// An error message that offers to look at the log: the message box with OK as "查看日志" and
    /// Cancel as "关闭".
    /// </summary>
    public static class LookMessageDialogs
    {
        public enum LookMessageDialogsStyle
        {
            WRONG
        }

        public static DialogResult showDialog(string title, LookMessageDialogsStyle style, string msg)
        {
            using (NewMessageDialog dialog = new NewMessageDialog())
            {
                dialog.Text = title;
                dialog.labelMessage.Text = msg;
                dialog.okButton.Text = "查看日志";
                dialog.cancelButton.Text = "关闭";
                return dialog.ShowDialog();
            }
        }
    }
}
