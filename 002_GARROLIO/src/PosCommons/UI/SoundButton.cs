using DevExpress.XtraEditors;
using System;
using System.Media;

namespace PosCommons.UI
{
    /// <summary>
    /// A touch-screen button that gives a click sound.
    /// </summary>
    public class SoundButton : SimpleButton
    {
        protected override void OnClick(EventArgs e)
        {
            SystemSounds.Beep.Play();
            base.OnClick(e);
        }
    }
}
