using System.Windows.Forms;

namespace Sale
{
    /// <summary>
    /// Window of a scanned QR price label; the sale screen only restarts its timer.
    /// </summary>
    public partial class GetQrcodeInfoWin : Form
    {
        public GetQrcodeInfoWin()
        {
            InitializeComponent();
        }
    }
}
