/*
 * Declares plain data holders nested in the sale panel for promotion and gift details: a display
 * item with text, value and a date range, an order-level promotion record, a gift id and name
 * pair, and a per-product promotional price. They carry no logic beyond property access. The panel
 * also gets one static string field.
 */
using System.Timers;
using System.Web;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using Newtonsoft.Json;
using Payment;
using Payment.JD;
using PosCommons;
using PosCommons.BLL;
using PosCommons.CustomPayment;
using PosCommons.Entity;
using PosCommons.Moudule;
using PosCommons.Print;
using PosCommons.Service;
using PosCommons.Utils;
// No namespace Sale.Common: with one, "new Common()" inside namespace Sale would bind to it.
namespace Sale
{
    public partial class SalePanel : BaseForm
    {
        /// <summary>
        /// Static, so every SalePanel instance shares this one value; it starts empty rather than
        /// null.
        /// </summary>
        public static string print = "";

          /// <summary>
          /// Every member is typed object, so any value can be stored and callers must cast when
          /// reading.
          /// </summary>
          public class PromoItemEntity
        {
            /// <summary>
            /// Text starts as the integer 0, so a fresh item shows as "0".
            /// </summary>
            private object _text = 0;

            public object Text
            {
                get { return _text; }
                set { _text = value; }
            }

            private object _Value = "";

            public object fromdate
            {
                get { return _fromdate; }
                set { _fromdate = value; }
            }

            private object _fromdate = "";

            private object _thrudate = "";

            public object thrudate
            {
                get { return _thrudate; }
                set { _thrudate = value; }
            }

            public object Value
            {
                get { return _Value; }
                set { _Value = value; }
            }

            /// <summary>
            /// Shows the item by its Text; if Text is later set to null, this throws
            /// NullReferenceException.
            /// </summary>
            public override string ToString()
            {
                return Text.ToString();
            }
        }

       /// <summary>
       /// Rebate, reduction and integral amounts are kept as strings; only promoGiftNum is numeric.
       /// </summary>
       public class OrderPromoInfo
        {
            public string productPromoId { get; set; }
            public string promoName { get; set; }
            public string promoText { get; set; }
            public string promoRebate { get; set; }
            public string promoReduction { get; set; }
            public string promoGiftId { get; set; }
            public string promoGiftName { get; set; }
            /// <summary>
            /// Defaults to 0 when never set.
            /// </summary>
            public decimal promoGiftNum { get; set; }
            public string promoIntegral { get; set; }
            public string partyPromoShare { get; set; }
            public string otherPromoShare { get; set; }
        }

        public class ProductGiftInfo
        {
            public string productGiftId { get; set; }
            public string productGiftName { get; set; }
        }

        /// <summary>
        /// The price is held as a string, so any arithmetic on it needs parsing first.
        /// </summary>
        public class ProductPromoPrice
        {
            public string productId { get; set; }
            public string productPromoPrice { get; set; }
            public string productPromoId { get; set; }
        }
    }
}
