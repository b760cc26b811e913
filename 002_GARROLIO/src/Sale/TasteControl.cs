using System.Windows.Forms;

namespace Sale
{
    /// <summary>
    /// One feature of a product: its name (label1) and its choices (comboBox1).
    /// </summary>
    public partial class TasteControl : UserControl
    {
        public TasteControl()
        {
            InitializeComponent();
        }
    }
}
