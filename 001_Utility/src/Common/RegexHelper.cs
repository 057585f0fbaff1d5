/*
 * Static regex helpers: a case-insensitive match collector, a decoder for literal backslash-u
 * escapes that is built on that collector, and two stand-alone checks for phone numbers and email
 * addresses that build their Regex objects on every call.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;

namespace Utility.Common
{
    public class RegexHelper
    {
        /// <summary>
        /// IgnoreCase is always applied, so an escape with an uppercase U or uppercase hex letters
        /// also matches.
        /// </summary>
        public static MatchCollection GetCollection(string input, string pattern)
        {
           MatchCollection collections = Regex.Matches(input, pattern,
                RegexOptions.IgnoreCase);

           return collections;
        }

        /// <summary>
        /// 将Unicode值转换为字符!且固定为GBK！
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
		public static string UnicodeToGBK(string text)
        {
			// This matches a backslash, a u and exactly four word characters. If there is no match
			// at all, the method returns an empty string rather than the input.
			MatchCollection match = GetCollection(text, "\\\\u([\\w]{4})");
            if (match == null||match.Count==0)
                return string.Empty;
            if (match != null && match.Count > 0)
            {
                System.Collections.IEnumerator itor = match.GetEnumerator();
                while (itor.MoveNext())
                {
					Match m = itor.Current as Match;
					if (m == null)
						continue;
                    string value= m.Value;
                    string hex = value.Substring(2);//去掉 \u    3v8a
                    byte[] output = new byte[2];
					int high = Convert.ToInt32(hex.Substring(0, 2), 16);
					int low = Convert.ToInt32(hex.Substring(2), 16);
					// The low byte goes first because Encoding.Unicode is little-endian UTF-16.
					// For example, 4e2d gives high 0x4e and low 0x2d, so the bytes are {0x2d,
					// 0x4e}, which decode to one char.
					output[0] = (byte)low;//低字节
					output[1] = (byte)high;//高字节
                    text = text.Replace(value, Encoding.Unicode.GetString(output));
                }
            }
            return text;
        }

        /// <summary>
        /// 验证手机号码的正则表达式
        ///移动的号段：134(0-8)、135、136、137、138、139、147（预计用于TD上网卡）、150、151、152、157（TD专用）、158、159、187（未启用）、188（TD专用）、182（3G）、183（3G）184、178
        ///联通的号段：130、131、132、155、156（世界风专用）、176（4G号段）、185（3G）、186（3G）178、145
        ///电信的号段：133、153、177（4G号段）、180（3G号段）、181（3G）、189（3G）
        ///虚拟运营商：170
        /// </summary>
        /// <param name="phoneNo"></param>
        /// <returns></returns>
        public static bool IsPhoneNo(string phoneNo)
        {
            string yd = @"^1[3578][01379]\d{8}$";
            Regex regexYD = new Regex(yd);//移动

            string lt = @"^1[34578][01256]\d{8}$";
            Regex regexLT = new Regex(lt);//联通

            string dx = @"^(134[012345678]\d{7}|1[34578][012356789]\d{8})$";
            Regex regexDX = new Regex(dx);//电信

            // Each pattern is anchored to 11 digits starting with 1. For example, 13812345678
            // fails the first two patterns on its third digit, 8, but passes the third.
            return regexYD.IsMatch(phoneNo) || regexLT.IsMatch(phoneNo)
                || regexDX.IsMatch(phoneNo);
        }

        /// <summary>
        /// 验证邮箱的正则表达式
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public static bool IsEmail(string email)
        {
            // The pattern has no anchors, so any substring with this shape returns true.
            string regexPattern = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
            return Regex.IsMatch(email, regexPattern);
        }
    }
}
