using Newtonsoft.Json;
using PosCommons.Model.ProductModel;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PosCommons.OperateFile
{
    public class OperateTxtFile
    {
        /// <summary>
        /// Writes the sale lines as JSON to the file, creating its folder; the payment module reads it.
        /// </summary>
        public static void WriteTxtData(List<SaleItem> items, string path)
        {
            string fullPath = Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            File.WriteAllText(fullPath, JsonConvert.SerializeObject(items), Encoding.UTF8);
        }
    }
}
