/*
 * Base class whose static common instance and log4net logger are shared by every instance and
 * subclass, while each instance starts with its WaitDialogForm field set to null.
 */
using System.Data.SqlClient;
using System.Reflection;
using DataAccess;
namespace GARROLIO
{
    class clsGlobal
    {
        #region db connection
      
        protected static common db = new common();
        
        #endregion db connection

        #region logger
        /// <summary>
        /// DeclaringType resolves to clsGlobal here, so subclasses log under this class's name
        /// rather than their own.
        /// </summary>
        protected static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
        public clsGlobal()
        {
            wd = null;
        }
        protected DevExpress.Utils.WaitDialogForm wd;
    }
}
