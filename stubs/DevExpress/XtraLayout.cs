// Stand-in for DevExpress.XtraLayout (DevExpress WinForms): layout items that only position their control.
namespace DevExpress.XtraLayout
{
    using System.ComponentModel;
    using System.Drawing;

    public class LayoutControlItem : Component, ISupportInitialize
    {
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public string Name { get; set; }
        public Size Size { get; set; }
        public string Text { get; set; }
        public Size TextSize { get; set; }
        public int TextToControlDistance { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
