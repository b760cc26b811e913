// Stand-in for TakeOut.dll (TakeOut.Run), the takeaway-order screens fed by the delivery
// platforms. No platform is reached, so there are no takeaway orders to show.
using System.Windows.Forms;

namespace TakeOut
{
    public class Run
    {
        /// <summary>
        /// Opens the takeaway orders from the sale screen inside the main window mainForm.
        /// </summary>
        public void salePanelInTakeOutOrderForm(Form mainForm, bool fromSalePanel)
        {
            MessageBox.Show(mainForm, "外卖平台未接入，没有外卖订单。", "外卖订单");
        }
    }
}
