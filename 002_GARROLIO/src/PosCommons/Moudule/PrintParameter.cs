using PosCommons.Module;

namespace PosCommons.Moudule
{
    /// <summary>
    /// The printer and device settings of this POS, from the [Print] section of pos.ini.
    /// </summary>
    public class PrintParameter
    {
        /// <summary>
        /// "1" receipt, "2" receipt and labels.
        /// </summary>
        public string printPaperType { get; set; }

        public string scPrintName { get; set; }

        public string scPrintId { get; set; }

        /// <summary>
        /// The label printer; "1" selects the old label template, empty means none.
        /// </summary>
        public string tbPrintName { get; set; }

        /// <summary>
        /// "1" a label per line, "2" summary labels.
        /// </summary>
        public string tbPrintTypeName { get; set; }

        /// <summary>
        /// Contains "Y" when the member device (scanner, NFC, top-up) is fitted.
        /// </summary>
        public string qtEquipment { get; set; }

        public static PrintParameter Load()
        {
            PrintParameter parameter = new PrintParameter();
            parameter.printPaperType = UtilCommons.iniReadValue("Print", "printPaperType");
            parameter.scPrintName = UtilCommons.iniReadValue("Print", "scPrintName");
            parameter.scPrintId = UtilCommons.iniReadValue("Print", "scPrintId");
            parameter.tbPrintName = UtilCommons.iniReadValue("Print", "tbPrintName");
            parameter.tbPrintTypeName = UtilCommons.iniReadValue("Print", "tbPrintTypeName");
            parameter.qtEquipment = UtilCommons.iniReadValue("Print", "qtEquipment");
            return parameter;
        }
    }
}
