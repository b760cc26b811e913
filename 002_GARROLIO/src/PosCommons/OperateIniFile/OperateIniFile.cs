using System;
using System.IO;
using System.Text;

namespace PosCommons.OperateIniFile
{
    /// <summary>
    /// INI files read in managed code ([section] lines, key=value lines, ';' comments),
    /// so that they work the same on Windows and under Mono.
    /// </summary>
    public class OperateIniFile
    {
        /// <summary>
        /// Returns noText when the file is missing or the key is not found. Section and key are
        /// matched trimmed and case-insensitively. The first matching line wins, and the value is
        /// trimmed but otherwise kept whole.
        /// </summary>
        public static string ReadIniData(string section, string key, string noText, string iniFilePath)
        {
            string path = FullPath(iniFilePath);
            if (!File.Exists(path))
            {
                return noText;
            }
            // Stays null until the first [section] line, so keys above any header never match a
            // named section.
            string current = null;
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                // The key ends at the first '=', so "a=b=c" yields "b=c". eq <= 0 skips lines with
                // no '=' and lines with an empty key.
                int eq = line.IndexOf('=');
                if (eq <= 0 || line.StartsWith(";") || !string.Equals(current, section, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(eq + 1).Trim();
                }
            }
            return noText;
        }

        private static string FullPath(string iniFilePath)
        {
            // Backslashes become the platform separator so Windows-style paths also work under
            // Mono. A relative path resolves against the current directory.
            return Path.GetFullPath(iniFilePath.Replace('\\', Path.DirectorySeparatorChar));
        }
    }
}
