using System;

namespace GALVATRA.Common
{
    /// <summary>
    /// 类型转换类：转换失败时返回默认值，不抛出异常
    /// </summary>
    public class TypeCon
    {
        /// <summary>
        /// 转为字符串，null 或 DBNull 返回空串
        /// </summary>
        public static string ToString(object obj)
        {
            // DBNull covers database field values.
            return (obj == null || obj is DBNull) ? "" : obj.ToString();
        }

        /// <summary>
        /// 转为字符串，为空时返回默认值
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="defValue">为空时返回的默认值</param>
        /// <param name="trim">是否先去掉首尾空白（只含空白的串也算空）</param>
        public static string ToString(string str, string defValue, bool trim)
        {
            // With trim, "  " counts as empty and gives defValue. Without trim, it is returned as
            // is.
            if (trim && str != null)
                str = str.Trim();
            return string.IsNullOrEmpty(str) ? defValue : str;
        }

        /// <summary>
        /// 字符串转整数，失败返回 0
        /// </summary>
        public static int StrToInt(string str)
        {
            return StrToInt(str, 0);
        }

        /// <summary>
        /// 字符串转整数，失败返回默认值
        /// </summary>
        public static int StrToInt(string str, int defValue)
        {
            int result;
            // Only whole numbers in int range parse: "3.5" or "99999999999" give defValue.
            return int.TryParse((str ?? "").Trim(), out result) ? result : defValue;
        }

        /// <summary>
        /// 对象（如数据绑定的 Eval 值）转整数，失败返回 0
        /// </summary>
        public static int StrToInt(object obj)
        {
            return StrToInt(ToString(obj), 0);
        }

        /// <summary>
        /// 字符串转布尔值："true"（不区分大小写）或 "1" 为 true，其余为 false
        /// </summary>
        public static bool StrToBool(string str)
        {
            str = (str ?? "").Trim();
            // Only "1" and "true" are true. "yes" and "on" are false.
            return str == "1" || string.Compare(str, "true", true) == 0;
        }

        /// <summary>
        /// 对象转布尔值（同 StrToBool(string)）
        /// </summary>
        public static bool StrToBool(object obj)
        {
            // A boxed bool is returned directly. Anything else goes through its string, so int 1
            // gives "1" and is true.
            return obj is bool ? (bool)obj : StrToBool(ToString(obj));
        }

        /// <summary>
        /// 对象转整数，失败返回 0
        /// </summary>
        public static int ToInt(object obj)
        {
            try
            {
                // Null converts to 0 without throwing. Overflow and unparsable strings such as
                // "2.5" are caught and give 0.
                return Convert.ToInt32(obj);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 对象转长整数，失败返回 0
        /// </summary>
        public static long ToLong(object obj)
        {
            try
            {
                return Convert.ToInt64(obj);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 对象转双精度数，失败返回 0
        /// </summary>
        public static double CDouble(object obj)
        {
            return StringUtil.ToDouble(ToString(obj));
        }

        /// <summary>
        /// 可空小数转小数，null 为 0
        /// </summary>
        public static decimal CDecimal(decimal? d)
        {
            return d ?? 0;
        }

        /// <summary>
        /// 字符串转小数，失败返回 0
        /// </summary>
        public static decimal CDecimal(string str)
        {
            decimal result;
            return decimal.TryParse((str ?? "").Trim(), out result) ? result : 0;
        }

        /// <summary>
        /// 字符串转日期，失败返回当前时间（规则见 StringUtil.ToDateTime）
        /// </summary>
        public static DateTime CDate(string str)
        {
            return StringUtil.ToDateTime((str ?? "").Trim());
        }

        /// <summary>
        /// 对象转日期，失败返回当前时间
        /// </summary>
        public static DateTime CDate(object obj)
        {
            return obj is DateTime ? (DateTime)obj : CDate(ToString(obj));
        }

        /// <summary>
        /// 字符串转日期，失败返回默认值
        /// </summary>
        public static DateTime? CDate(string str, DateTime defValue)
        {
            DateTime result;
            // Both branches return a value, so the result is never null. A null str fails to parse
            // and gives defValue.
            return DateTime.TryParse(str, out result) ? result : defValue;
        }
    }
}
