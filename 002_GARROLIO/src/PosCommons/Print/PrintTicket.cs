using Newtonsoft.Json;
using PosCommons.Model.ProductModel;
using PosCommons.Model.UserModel;
using PosCommons.Moudule;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;

namespace PosCommons.Print
{
    /// <summary>
    /// The receipt of the last sale. getData keeps it; the *Print methods give it as JSON for the
    /// print templates (PosPrintTemplate.dll), printTicket and SaleOrderPrintColor print it as text
    /// on the receipt printer and on the second printer.
    /// </summary>
    public class PrintTicket
    {
        /// <summary>
        /// Holds only the last sale passed to getData. The JSON methods called before any getData
        /// return just the "kind" field.
        /// </summary>
        private static Dictionary<string, object> ticket = new Dictionary<string, object>();

        /// <summary>
        /// The text form of the same sale, rebuilt together with ticket on every getData.
        /// </summary>
        private static List<string> lines = new List<string>();

        /// <summary>
        /// unused is ignored. The printed header comes from UserLoginModel.STORE_NAME; the
        /// storeName argument is sent only as "remark" in the JSON.
        /// </summary>
        public static void getData(List<SaleItem> items, string totalAmount, string couponAmount, string paidAmount, string changeAmount,
            string discountAmount, string shouldPayAmount, List<PayItem> payItems, string orderId, object unused, string storeCode,
            string storeName, Dictionary<string, object> extra, string memberLeftMoney, string pickNum)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("orderId", orderId);
            data.Add("storeId", UserLoginModel.PRODUCT_STORE_ID);
            data.Add("storeName", UserLoginModel.STORE_NAME);
            data.Add("storeCode", storeCode);
            data.Add("remark", storeName);
            data.Add("pickNum", pickNum);
            // 24-hour, zero-padded time taken when the data is set, not when it is printed.
            data.Add("printTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            data.Add("totalAmount", totalAmount);
            data.Add("couponAmount", couponAmount);
            data.Add("paidAmount", paidAmount);
            data.Add("changeAmount", changeAmount);
            data.Add("discountAmount", discountAmount);
            data.Add("shouldPayAmount", shouldPayAmount);
            data.Add("memberLeftMoney", memberLeftMoney);
            // Null lists become empty lists, so templates always get [] rather than null. extra is
            // passed as given and may serialize as null.
            data.Add("items", items ?? new List<SaleItem>());
            data.Add("payments", payItems ?? new List<PayItem>());
            data.Add("extra", extra);
            // ticket gets a new dictionary rather than being changed in place, so JSON already
            // built from the previous sale stays consistent.
            ticket = data;
            lines = TextLines(data, items, payItems);
        }

        /// <summary>
        /// The receipt for the new template.
        /// </summary>
        public static string NewSaleOrderPrint()
        {
            return Json("newReceipt");
        }

        /// <summary>
        /// The receipt for the old template.
        /// </summary>
        public static string SaleOrderPrint()
        {
            return Json("receipt");
        }

        /// <summary>
        /// The receipt's lines for the label template.
        /// </summary>
        public static string SaleOrderLabelingPrint()
        {
            return Json("labels");
        }

        /// <summary>
        /// Prints the receipt on the receipt printer (the system's default printer).
        /// </summary>
        public static void printTicket()
        {
            PrintLines(null);
        }

        /// <summary>
        /// Prints the receipt on the second printer ([Print] scPrintName).
        /// </summary>
        public static void SaleOrderPrintColor()
        {
            PrintLines(UserModel.isPrintParameter.scPrintName);
        }

        private static string Json(string kind)
        {
            // Copies ticket so that adding "kind" does not alter the stored receipt. The three
            // *Print methods differ only in this field.
            Dictionary<string, object> data = new Dictionary<string, object>(ticket);
            data["kind"] = kind;
            return JsonConvert.SerializeObject(data);
        }

        private static List<string> TextLines(Dictionary<string, object> data, List<SaleItem> items, List<PayItem> payItems)
        {
            List<string> text = new List<string>();
            text.Add(Convert.ToString(data["storeName"]));
            text.Add("取餐号: " + data["pickNum"]);
            text.Add("单号: " + data["orderId"]);
            text.Add("时间: " + data["printTime"]);
            text.Add("--------------------------------");
            foreach (SaleItem item in items ?? new List<SaleItem>())
            {
                text.Add(item.productName);
                // Prices use two decimals and saleNum its default format. For example, 2 at 3.5
                // with realPay 7 prints "  2 x 3.50 = 7.00".
                text.Add(string.Format("  {0} x {1:F2} = {2:F2}", item.saleNum, item.unitPrice, item.realPay));
            }
            text.Add("--------------------------------");
            // The amount strings are printed as given, with no reformatting.
            text.Add("合计: " + data["totalAmount"]);
            text.Add("优惠: " + data["discountAmount"]);
            text.Add("应收: " + data["shouldPayAmount"]);
            foreach (PayItem pay in payItems ?? new List<PayItem>())
            {
                text.Add(string.Format("{0}: {1:F2}", pay.payMethod, pay.maxAmount));
            }
            text.Add("实收: " + data["paidAmount"]);
            text.Add("找零: " + data["changeAmount"]);
            // The balance line appears only for a non-empty memberLeftMoney.
            if (!string.IsNullOrEmpty(Convert.ToString(data["memberLeftMoney"])))
            {
                text.Add("会员余额: " + data["memberLeftMoney"]);
            }
            return text;
        }

        private static void PrintLines(string printerName)
        {
            // Takes the list now, so a getData during printing replaces lines without changing
            // this page.
            List<string> toPrint = lines;
            using (PrintDocument document = new PrintDocument())
            using (Font font = new Font("宋体", 9f))
            {
                // A null or empty name leaves the system's default printer.
                if (!string.IsNullOrEmpty(printerName))
                {
                    document.PrinterSettings.PrinterName = printerName;
                }
                // Everything is drawn on one page. HasMorePages is never set, so lines past the
                // bottom margin are not printed.
                document.PrintPage += (sender, e) =>
                {
                    StringBuilder text = new StringBuilder();
                    foreach (string line in toPrint)
                    {
                        text.AppendLine(line);
                    }
                    e.Graphics.DrawString(text.ToString(), font, Brushes.Black, e.MarginBounds.Left, e.MarginBounds.Top);
                };
                document.Print();
            }
        }
    }
}
