using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace GALVATRA.Common
{
    /// <summary> 
    /// 字符串处理类 
    /// </summary> 
    public class StringUtil {

        #region HTML相关
        /// <summary>
        /// HTML解码
        /// </summary>
        /// <param name="raw">待解码字符串</param>
        /// <returns>解码后字符串</returns>
        public static string HtmlDecode(string raw)
        {
            return HttpUtility.HtmlDecode(raw);
        }
        /// <summary>
        /// HTML编码
        /// </summary>
        /// <param name="raw">待编码字符串</param>
        /// <returns>编码后字符串</returns>
        public static string HtmlEncode(string raw)
        {
            return HttpUtility.HtmlEncode(raw);
        }
        #endregion

        #region URL相关
        /// <summary>
        /// URL解码，自动判断使用可用的编码类型
        /// </summary>
        /// <param name="raw">待解码字符串</param>
        /// <returns>解码后字符串</returns>
        public static string UrlDecode(string raw)
        {
            return HttpUtility.UrlDecode(raw);
        }
        /// <summary>
        /// URL解码，并指定解码格式
        /// </summary>
        /// <param name="raw">待解码字符串</param>
        /// <param name="encode">解码格式</param>
        /// <returns>解码后字符串</returns>
        public static string UrlDecode(string raw, Encoding encode)
        {
            return HttpUtility.UrlDecode(raw, encode);
        }
        /// <summary>
        /// URL编码，自动判断使用可用的编码类型
        /// </summary>
        /// <param name="raw">待编码字符串</param>
        /// <returns>编码后字符串</returns>
        public static string UrlEncode(string raw)
        {
            return HttpUtility.UrlEncode(raw);
        }
        /// <summary>
        /// URL编码，并指定编码格式
        /// </summary>
        /// <param name="raw">待编码字符串</param>
        /// <param name="encode">编码格式</param>
        /// <returns>编码后字符串</returns>
        public static string UrlEncode(string raw, Encoding encode)
        {
            return HttpUtility.UrlEncode(raw, encode);
        }
        #endregion

        #region 使用正则表达式替换字串
        /// <summary>
        /// 使用正则表达式替换字串
        /// </summary>
        /// <param name="raw">原始字符串</param>
        /// <param name="oldStr">查找正则表达式</param>
        /// <param name="newStr">替换字符串</param>
        /// <returns>替换后的字符</returns>
        /// <remarks>
        /// Replace("字符串", "字", "符")返回"符符串"
        /// Replace("字符串", "字(串)", "$1符")返回"符串符"
        /// $1、$2、$3……正则表达式中的子表达式(表达式在灰色小括号内)
        /// </remarks>
        /// <example>
        /// Replace("hello world", "hello", "hi")
        /// Replace("hello world", @"([\w]+)\s([\w]+)","$2 $1")
        /// </example>
        public static string Replace(string raw, string oldStr, string newStr)
        {
            // oldStr is a regex pattern, so "." or "(" are metacharacters. In newStr, $1 and
            // similar are substitutions, and "$$" gives a literal "$". A null raw makes
            // Regex.Replace throw.
            return Regex.Replace(raw, oldStr, newStr);
        }

        /// <summary>
        /// 使用正则表达式替换字符串
        /// </summary>
        /// <param name="raw">原始字符串</param>
        /// <param name="oldStr">查找的正则表达式</param>
        /// <param name="newStr">替换字符串</param>
        /// <param name="index">要替换的匹配项序号(从0开始)</param>
        /// <returns>替换后的字符串</returns>
        /// <example>
        /// Replace("hello 123 world 123", "123", "," ,1)
        /// </example>
        public static string Replace(string raw, string oldStr, string newStr, int index)
        {
            string ret;
            int i = 0;
            // The captured counter increases once per match, and only the match at that 0-based
            // index is replaced. The example in the summary gives "hello 123 world ,". An index
            // past the last match leaves raw unchanged. newStr is inserted literally here, so $1
            // is not expanded.
            ret = Regex.Replace(raw, oldStr, delegate(Match m)
            {
                return i++ == index ? newStr : m.Value;
            });
            return ret;
        }
        #endregion

        #region 使用正则表达式删除脚本相关块、HTML标记块
        /// <summary>
        /// 使用正则表达式删除脚本、iframe的开始与结束标记
        /// </summary>
        /// <param name="raw">原始字符串</param>
        /// <returns>删除后的字符串</returns>
        public static string RemoveScriptIframe(string raw)
        {
            // Only the tags themselves are removed. The text between them stays:
            // "<script>x</script>" becomes "x".
            return Regex.Replace(raw, @"<(/?)(script|iframe)([^>]*)>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// 使用正则表达式删除所有HTML标记, &lt;开始到&gt;结束的块
        /// </summary>
        /// <param name="raw">原始字符串</param>
        /// <returns>删除后的字符串</returns>
        public static string RemoveHtml(string raw)
        {
            // Without Singleline, "." does not match a newline, so a tag split across lines is
            // kept. The lazy "+?" stops each match at the first ">".
            return Regex.Replace(raw, @"<.+?>", "");
        }
        #endregion

        #region 返回字符串左右多少位
        /// <summary>
        /// 返回字符串左边一定长度的子字符串
        /// </summary>
        /// <param name="str">待截取的字符串</param>
        /// <param name="length">截取的长度</param>
        /// <returns>截取后的字符串</returns>
        public static string Left(string str, int length)
        {
            // length must not be negative, or Substring throws.
            return str.Length > length ? str.Substring(0, length) : str;
        }

        /// <summary>
        /// 返回字符串右边一定长度的子字符串
        /// </summary>
        /// <param name="str">待截取的字符串</param>
        /// <param name="length">截取的长度</param>
        /// <returns>截取后的字符串</returns>
        public static string Right(string str, int length)
        {
            return str.Length > length ? str.Substring(str.Length - length) : str;
        }
        #endregion

        #region 字符串转化成整型、长整型、浮点型、日期型、逻辑型
        /// <summary>
        /// 字符串转换成整型
        /// </summary>
        /// <param name="str">待转换的字符串</param>
        /// <returns>转换后的整型，字符串为非法整型数字时返回0，不会异常</returns>
        public static int ToInt(string str)
        {
            int result = 0;
            // TryParse leaves 0 on failure or null, so invalid input returns 0 instead of
            // throwing.
            int.TryParse(str, out result);
            return result;
        }

        /// <summary>
        /// 字符串转换成浮点型
        /// </summary>
        /// <param name="str">待转换的字符串</param>
        /// <returns>转换后的浮点型，字符串为非法浮点型数字时返回0，不会异常</returns>
        public static double ToDouble(string str)
        {
            double result = 0;
            // Parsing uses the current culture, so whether "1,5" or "1.5" is accepted depends on
            // the server.
            double.TryParse(str, out result);
            return result;
        }
        /// <summary>
        /// 字符串转换成日期型
        /// </summary>
        /// <param name="str">待转换的字符串</param>
        /// <returns>转换后的日期型，转换失败时返回当前时间，不会出现类型异常</returns>
        /// <remarks>
        /// 长度小于8位时返回当前时间
        /// 8位字符串(如20040101)解析成年月日
        /// 其他会尝试调用 DateTime.TryParse(str)进行转换，转换失败则返回当前时间
        /// </remarks>
        public static DateTime ToDateTime(string str)
        {
            DateTime result = DateTime.Now;
            int len = str.Length;
            if (len < 8)
            {
                return result;
            }
            else
            {
                if (len == 8)
                {
                    //如果字符串格式是20040101，则解析成年月日
                    string Y = str.Substring(0, 4);
                    // \D* strips non-digits from month and day. "20040101" becomes "2004-01-01",
                    // and "2004/1/1" becomes "2004-1-1". The year part is not cleaned.
                    string M = Regex.Replace(str.Substring(4, 2), @"\D*", "");
                    string d = Regex.Replace(str.Substring(6, 2), @"\D*", "");

                    str = Y + "-" + M + "-" + d;
                }

                // Strings longer than 8 characters go straight to TryParse; any failure falls back
                // to DateTime.Now.
                if (DateTime.TryParse(str, out result))
                    return result;
                else
                    return DateTime.Now;
            }
        }

        /// <summary>
        /// 字符串转换成Unicode字符串
        /// </summary>
        public static string ToUnicode(string str)
        {
            byte[] bts = Encoding.BigEndianUnicode.GetBytes(str);
            int i = 0;
            StringBuilder unicode = new StringBuilder();
            foreach (byte bt in bts)
            {
                if ((i++) % 2 == 0)
                    unicode.Append(@"\u");
                unicode.AppendFormat("{0:X2}", bt);
            }
            return unicode.ToString();
        }

        /// <summary>
        /// Builds a code of exactly length characters from a set without "0" and "O". A length of 0
        /// or less returns "".
        /// </summary>
        public static string RandomCode(int length)
        {
            string chars = "123456789ABCDEFGHIJKLMNPQRSTUVWXYZ";
            Random r = new Random();
            string code = "";
            while (code.Length < length)
            {
                code += chars[r.Next(0, 33)];
            }
            return code;
        }
        #endregion
    }
}
