// Stand-in for DevExpress.Utils (DevExpress WinForms): appearance property bags, written on System.Windows.Forms.
namespace DevExpress.Utils
{
    using System.Drawing;

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class AppearanceObject
    {
        private readonly AppearanceOptions options = new AppearanceOptions();
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public AppearanceOptions Options { get { return this.options; } }
    }
}
