using System.Windows.Forms;

namespace Sale
{
    /// <summary>
    /// Packing count window; the sale screen only keeps a field of this type.
    /// </summary>
    public partial class GetNumWin : Form
    {
        public GetNumWin()
        {
            InitializeComponent();
        }
    }
}
