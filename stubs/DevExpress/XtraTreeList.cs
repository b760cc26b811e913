// Stand-in for DevExpress.XtraTreeList (DevExpress WinForms): the code only declares a TreeList and hands it to
// printing, which tells it apart by its class name.
namespace DevExpress.XtraTreeList
{
    using System.Windows.Forms;

    public class TreeList : Control
    {
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    internal class Placeholder
    {
    }
}
