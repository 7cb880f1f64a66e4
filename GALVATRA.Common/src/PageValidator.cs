using System;
using System.Text.RegularExpressions;

namespace GALVATRA.Common
{
    /// <summary>
    /// 页面数据校验类
    /// </summary>
    public class PageValidator
    {
        /// <summary>
        /// 字符串是否为空：null、空串或只有空白
        /// </summary>
        public static bool IsNull(string str)
        {
            return str == null || str.Trim().Length == 0;
        }

        /// <summary>
        /// 对象是否为空：null、DBNull，或其字符串为空
        /// </summary>
        public static bool IsNull(object obj)
        {
            return obj == null || obj is DBNull || IsNull(obj.ToString());
        }

        /// <summary>
        /// 是否为Email地址
        /// </summary>
        public static bool IsEmail(string str)
        {
            return Regex.IsMatch(str, @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$");
        }
    }
}
