using System.Windows.Forms;

namespace PosCommons.Moudule
{
    /// <summary>
    /// Base of the POS screens and dialogs.
    /// </summary>
    public class BaseForm : Form
    {
        protected static PrintParameter isPrintParameter
        {
            get { return UserModel.isPrintParameter; }
        }
    }
}
