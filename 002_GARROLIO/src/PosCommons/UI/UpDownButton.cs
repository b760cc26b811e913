using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace PosCommons.UI
{
    /// <summary>
    /// A pair of page-up / page-down buttons, one above the other; the owner handles their clicks.
    /// </summary>
    public class UpDownButton : UserControl
    {
        public SimpleButton up;

        public SimpleButton down;

        public UpDownButton()
        {
            up = new SoundButton();
            up.Text = "上翻";
            up.Dock = DockStyle.Top;
            down = new SoundButton();
            down.Text = "下翻";
            down.Dock = DockStyle.Bottom;
            Controls.Add(up);
            Controls.Add(down);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            up.Height = Height / 2;
            down.Height = Height - up.Height;
            base.OnLayout(e);
        }
    }
}
