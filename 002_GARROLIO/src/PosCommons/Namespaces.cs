// The sale module imports these namespaces of the common library, but uses no type of them;
// each is kept in being by an internal placeholder, as in stubs/DevExpress.

namespace PosCommons.ABCPInf
{
    /// <summary>
    /// In C# a namespace exists only through a type declared in it. This empty class is what lets a
    /// using directive for PosCommons.ABCPInf resolve. Deleting it, or any of the classes below,
    /// turns that directive into a compile error in the importing module. Being internal, the class
    /// adds nothing to the library's public types.
    /// </summary>
    internal class Placeholder
    {
    }
}

namespace PosCommons.ActivityTalk
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.BLL
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Code
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Common
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Config
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Configer
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.CustomPayment
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.DAO
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.DAOSql
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.DB
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Dao
{
    /// <summary>
    /// C# names are case-sensitive, so PosCommons.Dao and PosCommons.DAO are separate namespaces,
    /// and each needs its own class. Merging them would break whichever directive spells the lost
    /// one.
    /// </summary>
    internal class Placeholder
    {
    }
}

namespace PosCommons.Database.DAO.SALEDAO
{
    /// <summary>
    /// A nested namespace is not created by its parent. PosCommons.Database.DAO.SALEDAO needs this
    /// class even though other PosCommons.Database namespaces have types.
    /// </summary>
    internal class Placeholder
    {
    }
}

namespace PosCommons.Database.Entity
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Database.Temp
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Database.Util
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Entity
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.FrmVip
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Gd
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.GlobalShare
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Guide
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.HardWare
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Hardware.AIHua
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Instance
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.KeyPan
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Lib.DorvovikRemote
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.LocalSystem
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Log
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.MaLing
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Memory
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.ABCPModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.CaiGou
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.CrmModule
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.CustomerScaleModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.DiverSalesModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.DorvovikInvoke
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.FuncModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.HangstockModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.HolidaysModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.InventoryModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.MemberModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.MultipleLanguagesModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.ParkModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.PaymentModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.PosModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.Print
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.PrivilegeModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.ReceiptModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.ReportModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.ResponseModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.SaleModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.TransferModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.UnifyPayment
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.ValidateVipModel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.ZK
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Model.diverSales
{
    /// <summary>
    /// PosCommons.Model.diverSales and PosCommons.Model.DiverSalesModel are distinct names. Both
    /// are kept because each is imported as written.
    /// </summary>
    internal class Placeholder
    {
    }
}

namespace PosCommons.Moudule.Service
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.MsgQueueBig
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.OperateExcel
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.PCUtil
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Payment
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.PosParameterUtils
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.PrintClass
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Printer
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Proto
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.PublicHelper
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.PublicVariable
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.ScalesThread
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Serial
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.SerialPortLib
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Service
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.TKeyboard
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.TQRCodeEncode
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Timer
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.TlinkedList
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Tools
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.UI.UIView
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.User.BLL
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Util.FTP
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Util.PrintTool
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.Utils
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.XcConfig
{
    internal class Placeholder
    {
    }
}

namespace PosCommons.zanzh.Out
{
    internal class Placeholder
    {
    }
}
