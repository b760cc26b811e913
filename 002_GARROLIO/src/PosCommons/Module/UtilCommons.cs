using System;
using System.IO;

namespace PosCommons.Module
{
    public class UtilCommons
    {
        /// <summary>
        /// The POS settings file, pos.ini beside the program.
        /// </summary>
        public static readonly string IniPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pos.ini");

        public static string iniReadValue(string section, string key)
        {
            return PosCommons.OperateIniFile.OperateIniFile.ReadIniData(section, key, string.Empty, IniPath);
        }
    }
}
