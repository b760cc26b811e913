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

        private int btnPanWidth = 300;

        private int btnPanHeight = 300;

        public DigitalKeyboard_small_()
        {
            Num7 = Key("7"); Num8 = Key("8"); Num9 = Key("9"); Backspace = Key("退格");
            Num4 = Key("4"); Num5 = Key("5"); Num6 = Key("6"); Empty = Key("清空");
            Num1 = Key("1"); Num2 = Key("2"); Num3 = Key("3"); cancelBtn = Key("取消");
            Num0 = Key("0"); Num00 = Key("00"); Point = Key("."); Confirm = Key("确定");
            Arrange();
        }

        /// <summary>
        /// The width of the key area; the keys are laid out again in four columns.
        /// </summary>
        public int BtnPanWidth
        {
            get { return btnPanWidth; }
            set { btnPanWidth = value; Arrange(); }
        }

        public int BtnPanHeight
        {
            get { return btnPanHeight; }
            set { btnPanHeight = value; Arrange(); }
        }

        private SoundButton Key(string text)
        {
            SoundButton key = new SoundButton();
            key.Text = text;
            Controls.Add(key);
            return key;
        }

        private void Arrange()
        {
            SoundButton[] keys = { Num7, Num8, Num9, Backspace, Num4, Num5, Num6, Empty, Num1, Num2, Num3, cancelBtn, Num0, Num00, Point, Confirm };
            int width = btnPanWidth / 4;
            int height = btnPanHeight / 4;
            for (int i = 0; i < keys.Length; i++)
            {
                keys[i].SetBounds(i % 4 * width, i / 4 * height, width, height);
            }
        }
    }
}
