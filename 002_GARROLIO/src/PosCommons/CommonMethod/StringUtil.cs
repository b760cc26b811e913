using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace PosCommons.CommonMethod
{
    public class StringUtil
    {
        /// <summary>
        /// Seconds since 1970-01-01 UTC.
        /// </summary>
        public static string CreateTimeStamp()
        {
            return ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();
        }

        /// <summary>
        /// key=value pairs in ordinal key order joined with '&amp;', the text that is signed.
        /// </summary>
        public static string SortStr(Dictionary<string, string> dic)
        {
            return string.Join("&", dic.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value));
        }

        /// <summary>
        /// HMAC-SHA1 of data under key (UTF-8), in Base64.
        /// </summary>
        public static string HMACSHA1Text(string data, string key)
        {
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(key ?? "")))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(data)));
            }
        }

        public static string HttpUrlEncode(string text)
        {
            return HttpUtility.UrlEncode(text, Encoding.UTF8);
        }

        public static string[] OrderAscii(string[] values)
        {
            return values.OrderBy(v => v, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// SHA1 of text in the given encoding, as lower-case hex.
        /// </summary>
        public static string Sha1(string text, Encoding encoding)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                return string.Concat(sha1.ComputeHash(encoding.GetBytes(text)).Select(b => b.ToString("x2")));
            }
        }
    }
}
