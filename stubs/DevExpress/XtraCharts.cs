// Stand-in for DevExpress.XtraCharts (DevExpress WinForms): the code only declares a ChartControl and hands it to
// printing, which tells it apart by its class name.
namespace DevExpress.XtraCharts
{
    using System.Windows.Forms;

    public class ChartControl : Control
    {
    }
}
