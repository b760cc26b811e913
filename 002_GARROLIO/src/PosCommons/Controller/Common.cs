// Stand-in for the head-office data sync (master data: products, payment methods, ...), whose
// service and protocol are not known here: callSync fetches nothing and logs that it did not run.
using NLog;

namespace PosCommons.Controller
{
    public class Common
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Pulls the data whose SYNC_SCHEDULE rows are missing from head office.
        /// </summary>
        public void callSync(int type)
        {
            logger.Warn("callSync(" + type + "): no head-office sync service, nothing synced");
        }
    }
}
