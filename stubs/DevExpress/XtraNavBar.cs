// Stand-in for DevExpress.XtraNavBar (DevExpress WinForms): the code only imports the namespace.
namespace DevExpress.XtraNavBar
{
    internal class Placeholder
    {
    }
}
