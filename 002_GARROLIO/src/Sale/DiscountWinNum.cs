/*
 * The discount window holds a DigitalKeyboard whose keys edit its read-only display directly.
 * Cancel only closes the window, and the keypad's Ensure button has no handler here.
 */
using System;
using System.Windows.Forms;

namespace Sale
{
    /// <summary>
    /// 整单折扣: the whole-order discount rate (0 to 1) typed on the keypad; the sale screen wires
    /// the keypad's Ensure to its own handler.
    /// </summary>
    public partial class DiscountWinNum : Form
    {
        public DiscountWinNum()
        {
            InitializeComponent();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }

    /// <summary>
    /// Number keypad that types into its own display, NumberDisplay.
    /// </summary>
    public class DigitalKeyboard : UserControl
    {
        public TextBox NumberDisplay = new TextBox();
        public PosCommons.UI.SoundButton Ensure = new PosCommons.UI.SoundButton();

        public DigitalKeyboard()
        {
            NumberDisplay.Font = new System.Drawing.Font("微软雅黑", 20F);
            // Read-only, so only the on-screen keys change the text.
            NumberDisplay.ReadOnly = true;
            NumberDisplay.SetBounds(0, 0, 300, 42);
            Controls.Add(NumberDisplay);
            // Keys are listed row by row in keypad order, three per row.
            string[] keys = { "7", "8", "9", "4", "5", "6", "1", "2", "3", "0", ".", "←" };
            for (int i = 0; i < keys.Length; i++)
            {
                PosCommons.UI.SoundButton key = new PosCommons.UI.SoundButton();
                key.Text = keys[i];
                key.Font = new System.Drawing.Font("微软雅黑", 16F);
                // Key i goes to column i % 3 and row i / 3, with rows 60 pixels apart below a
                // 50-pixel band for the display. "0" (index 9) lands at (0, 230) and "←" (index
                // 11) at (200, 230).
                key.SetBounds(i % 3 * 100, 50 + i / 3 * 60, 95, 55);
                key.Click += key_Click;
                Controls.Add(key);
            }
            Ensure.Text = "确定";
            Ensure.Font = new System.Drawing.Font("微软雅黑", 16F);
            // Ensure sits below the last key row, which ends at 285.
            Ensure.SetBounds(0, 290, 300, 55);
            Controls.Add(Ensure);
            Size = new System.Drawing.Size(300, 345);
        }

        private void key_Click(object sender, EventArgs e)
        {
            string key = ((Control)sender).Text;
            string text = NumberDisplay.Text;
            // "←" drops the last character and leaves empty text empty. Any other key is appended
            // as typed, so pressing "0", ".", "9" gives "0.9".
            NumberDisplay.Text = key == "←" ? (text.Length > 0 ? text.Substring(0, text.Length - 1) : "") : text + key;
        }
    }
}
