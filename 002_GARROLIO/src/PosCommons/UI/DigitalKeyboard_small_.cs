using System.Windows.Forms;

namespace PosCommons.UI
{
    /// <summary>
    /// A small numeric keypad; the owner wires the buttons' clicks.
    /// </summary>
    public class DigitalKeyboard_small_ : UserControl
    {
        public SoundButton Num0, Num1, Num2, Num3, Num4, Num5, Num6, Num7, Num8, Num9, Num00, Point;

        public SoundButton Empty, Backspace, Confirm, cancelBtn;

        public DigitalKeyboard_small_()
        {
            SuspendLayout();
            Num7 = Key("7"); Num8 = Key("8"); Num9 = Key("9"); Backspace = Key("退格");
            Num4 = Key("4"); Num5 = Key("5"); Num6 = Key("6"); Empty = Key("清空");
            Num1 = Key("1"); Num2 = Key("2"); Num3 = Key("3"); cancelBtn = Key("取消");
            Num0 = Key("0"); Num00 = Key("00"); Point = Key("."); Confirm = Key("确定");
            ResumeLayout(false);
        }

        /// <summary>
        /// The size of the key area, which the designers give as the keypad's size.
        /// </summary>
        public int BtnPanWidth { get; set; }

        public int BtnPanHeight { get; set; }

        private SoundButton Key(string text)
        {
            SoundButton key = new SoundButton();
            key.Text = text;
            Controls.Add(key);
            return key;
        }

        /// <summary>
        /// The keys fill the keypad in four columns and rows, after any scaling of the window.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            SoundButton[] keys = { Num7, Num8, Num9, Backspace, Num4, Num5, Num6, Empty, Num1, Num2, Num3, cancelBtn, Num0, Num00, Point, Confirm };
            int width = ClientSize.Width / 4;
            int height = ClientSize.Height / 4;
            for (int i = 0; i < keys.Length; i++)
            {
                keys[i].SetBounds(i % 4 * width, i / 4 * height, width, height);
            }
        }
    }
}
