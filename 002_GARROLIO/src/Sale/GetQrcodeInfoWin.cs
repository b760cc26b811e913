using System.Windows.Forms;

namespace Sale
{
    /// <summary>
    /// Window of a scanned QR price label: the product, the label's weight and total price. The sale screen
    /// hooks confirmBtn, which sells the label and closes the window; cancelBtn closes it.
    /// </summary>
    public partial class GetQrcodeInfoWin : Form
    {
        public GetQrcodeInfoWin()
        {
            InitializeComponent();
        }
    }
}
