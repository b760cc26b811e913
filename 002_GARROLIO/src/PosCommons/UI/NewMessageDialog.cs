using System.Windows.Forms;

namespace PosCommons.UI
{
    /// <summary>
    /// The POS message box. Styles that ask (NO, Question, OKCancel, YesNo, OkAndCancel, Cancel_OK)
    /// show OK and Cancel; the others only OK.
    /// </summary>
    public partial class NewMessageDialog : Form
    {
        public enum MessageDialogStyle
        {
            yellowstyle,
            bluestyle,
            NO,
            OK,
            YES,
            Question,
            Alert,
            OKCancel,
            Sure,
            Error,
            CLOSE,
            OkOnly,
            INFORMATION,
            Information,
            Warning,
            YesNo,
            OkAndCancel,
            Cancel_OK
        }

        public NewMessageDialog()
        {
            InitializeComponent();
        }

        public static DialogResult showDialog(string title, string msg)
        {
            return showDialog(title, MessageDialogStyle.OK, msg);
        }

        public static DialogResult showDialog(string title, MessageDialogStyle style, string msg)
        {
            // Disposed after ShowDialog returns. The result comes from the buttons' DialogResult,
            // so OK or Cancel, and closing the window also gives Cancel.
            using (NewMessageDialog dialog = new NewMessageDialog())
            {
                dialog.Text = title;
                dialog.labelMessage.Text = msg;
                dialog.cancelButton.Visible = Asks(style);
                return dialog.ShowDialog();
            }
        }

        /// <summary>
        /// The same dialog with the result dropped, so it still blocks until closed.
        /// </summary>
        public static void show(string title, MessageDialogStyle style, string msg)
        {
            showDialog(title, style, msg);
        }

        /// <summary>
        /// Every style not listed, including YES, Sure and any undefined value, shows only OK.
        /// </summary>
        private static bool Asks(MessageDialogStyle style)
        {
            switch (style)
            {
                case MessageDialogStyle.NO:
                case MessageDialogStyle.Question:
                case MessageDialogStyle.OKCancel:
                case MessageDialogStyle.YesNo:
                case MessageDialogStyle.OkAndCancel:
                case MessageDialogStyle.Cancel_OK:
                    return true;
                default:
                    return false;
            }
        }
    }
}
