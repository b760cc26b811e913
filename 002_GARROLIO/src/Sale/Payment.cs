using System;
using System.Windows.Forms;

namespace sale
{
    /// <summary>
    /// Member pay-code entry: the code is scanned or typed into textBox_MemberPayCode and taken
    /// with Enter or the confirm button (DialogResult OK).
    /// </summary>
    public partial class Payment : Form
    {
        public Payment()
        {
            InitializeComponent();
        }

        private void confirmBtn_Click(object sender, EventArgs e)
        {
            DialogResult = textBox_MemberPayCode.Text.Trim() == "" ? DialogResult.None : DialogResult.OK;
        }

        private void textBox_MemberPayCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                confirmBtn_Click(sender, e);
            }
        }
    }
}
