/*
 * Adds to the FastPayChoose form a class-wide semaphore, an app id string and a nested PromoShow
 * type that pairs a promotion's name with the amount it deducts.
 */
using DevExpress.XtraEditors;
using PosCommons.Model;
using PosCommons.PublicHelper;
using PosCommons.PublicVariable;
using Sale.DorvovikOrderPrint;
using System.Threading;
using System.Windows.Forms;
using PosCommons.Lib.DorvovikRemote;
using PosCommons.Model.DorvovikInvoke;
using Newtonsoft.Json;
using System.Security.Cryptography;
using PosCommons.Entity;
using Payment.Lib.HttpApi;

namespace Sale
{
    public partial class FastPayChoose : Form
    {
        /// <summary>
        /// Static, so every FastPayChoose instance shares this one semaphore; its initial count of
        /// 1 lets only one caller hold it at a time.
        /// </summary>
        private static SemaphoreSlim semaphore = new SemaphoreSlim(1);
        /// <summary>
        /// Static, so every FastPayChoose instance sees the same app id value.
        /// </summary>
        private static string appId = "YOUR_APP_ID";

        /// <summary>
        /// 活动扣减金额
        /// </summary>
        public class PromoShow
        {
            /// <summary>
            /// 活动扣减金额
            /// </summary>
            public decimal disCountAmount { get; set; }
            /// <summary>
            /// Promotion name shown alongside disCountAmount; it has no default, so it stays null
            /// until assigned.
            /// </summary>
            public string orderPromoName { get; set; }
        }
    }
}
