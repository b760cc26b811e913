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
            // Left out under Mono, whose player never returns on a machine without a sound device and keeps a
            // pool thread spinning.
            if (Type.GetType("Mono.Runtime") == null)
            {
                SystemSounds.Beep.Play();
            }
            base.OnClick(e);
        }
    }
}
