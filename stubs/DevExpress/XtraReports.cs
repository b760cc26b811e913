// Stand-in for DevExpress.XtraReports (DevExpress WinForms): the code only imports these namespaces.
namespace DevExpress.XtraReports.UI
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.XtraReports.UserDesigner
{
    internal class Placeholder
    {
    }
}
