// Stand-in for PosPrintTemplate.dll (PosPrintTemplate.Run), the receipt and label templates that
// go to the receipt and label printers. There is no printer: each receipt or label is written as
// text to its own file in the print folder beside the program.
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace PosPrintTemplate
{
    public class Run
    {
        private static int count;

        public static string PrintFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "print"); }
        }

        public void SaleOrderPrint(string print)
        {
            Write("receipt", print);
        }

        public void NewSaleOrderPrint(string print, string pickNum)
        {
            Write("receipt", "取餐号: " + pickNum + Environment.NewLine + print);
        }

        /// <summary>
        /// Label of one line: index of total, name, time, quantity, unit price, pickup number,
        /// then two attribute texts (second name, taste).
        /// </summary>
        public void SaleOrderLabelingTypePrint(string index, string total, string name, string time, string quantity, string unitPrice, string pickNum, string attrName4, string attrName3)
        {
            Write("label", Label(index, total, name, time, quantity, unitPrice, pickNum, attrName4 + " " + attrName3));
        }

        public void SaleOrderLabelingPrint(string index, string total, string name, string time, string quantity, string unitPrice, string pickNum, string attrName4, string attrName3)
        {
            Write("label", Label(index, total, name, time, quantity, unitPrice, pickNum, attrName4 + " " + attrName3));
        }

        public void SaleOrderExternalPrint(string index, string total, string name, string time, string quantity, string unitPrice, string orderNo, string attrName4)
        {
            Write("external", Label(index, total, name, time, quantity, unitPrice, orderNo, attrName4));
        }

        public void SaleOrderExternalTypePrint(string index, string total, string name, string time, string quantity, string unitPrice, string orderNo, string attrName4)
        {
            Write("external", Label(index, total, name, time, quantity, unitPrice, orderNo, attrName4));
        }

        private static string Label(string index, string total, string name, string time, string quantity, string unitPrice, string number, string remark)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(number + "  " + index + "/" + total);
            sb.AppendLine(name);
            sb.AppendLine(quantity + " x " + unitPrice);
            sb.AppendLine(remark.Trim());
            sb.AppendLine(time);
            return sb.ToString();
        }

        private static void Write(string kind, string text)
        {
            Directory.CreateDirectory(PrintFolder);
            string name = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Interlocked.Increment(ref count) + "-" + kind + ".txt";
            File.WriteAllText(Path.Combine(PrintFolder, name), text, Encoding.UTF8);
        }
    }
}
