using System;
using System.Windows.Forms;

namespace Sale
{
    /// <summary>
    /// 会员信息 of a member found by a physical card: name, level, points and card balance. Confirm attaches
    /// the member (partyId) to the sale.
    /// </summary>
    public partial class PartyInfoWin : Form
    {
        public string partyId;

        public PartyInfoWin()
        {
            InitializeComponent();
        }

        private void confirmBtn_Click(object sender, EventArgs e)
        {
            SalePanel.getInstance().partyId = partyId;
            Close();
        }
    }
}
