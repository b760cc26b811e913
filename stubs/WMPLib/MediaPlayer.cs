// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer) and its
// automation object (WMPLib.WindowsMediaPlayer): a plain control with the members the POS uses.
// There is no audio output: play() reports playing and then media ended (state 8) at once.
using System;
using System.Windows.Forms;

namespace WMPLib
{
    public class Settings
    {
        public int volume { get; set; } = 50;
        public int playCount { get; set; } = 1;
    }

    public class WindowsMediaPlayer
    {
        public Settings settings { get; } = new Settings();
    }
}

namespace AxWMPLib
{
    public class _WMPOCXEvents_PlayStateChangeEvent
    {
        public int newState;

        public _WMPOCXEvents_PlayStateChangeEvent(int newState)
        {
            this.newState = newState;
        }
    }

    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);

    public class AxWindowsMediaPlayer : Control
    {
        public AxWindowsMediaPlayer()
        {
            Ctlcontrols = new Controls(this);
        }

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;

        public string URL { get; set; }

        public Controls Ctlcontrols { get; }

        public class Controls
        {
            private readonly AxWindowsMediaPlayer player;

            internal Controls(AxWindowsMediaPlayer player)
            {
                this.player = player;
            }

            public void play()
            {
                // 3 = playing, 8 = media ended (the WMP play states).
                player.PlayStateChange?.Invoke(player, new _WMPOCXEvents_PlayStateChangeEvent(3));
                player.PlayStateChange?.Invoke(player, new _WMPOCXEvents_PlayStateChangeEvent(8));
            }
        }
    }
}
