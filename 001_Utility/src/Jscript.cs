/*
 * Returns the MD5 of the UTF-8 bytes of s as 32 lowercase hex characters; "x2" pads each byte, so
 * 10 becomes "0a".
 */
using System.Security.Cryptography;
using System.Text;

namespace Utility
{
    public static class Jscript
    {
        /// <summary>
        /// 小写十六进制MD5
        /// </summary>
        public static string hex_md5(string s)
        {
            using (var md5 = MD5.Create())
            {
                var build = new StringBuilder();
                foreach (var b in md5.ComputeHash(Encoding.UTF8.GetBytes(s))) build.Append(b.ToString("x2"));
                return build.ToString();
            }
        }
    }
}
