// Stand-in for Stocktaking.dll (Stocktaking.Run), the stock module whose scan window books goods
// out of the store. The stock module is not part of this code base, so nothing is booked.
using System.Windows.Forms;

namespace Stocktaking
{
    public class Run
    {
        public void ScanCodeWinShowStock(string title, object owner)
        {
            MessageBox.Show("库存模块未接入，未出库。", title);
        }
    }
}
