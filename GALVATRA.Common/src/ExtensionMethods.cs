/*
 * Adds extension-method syntax over static helpers: each method passes its receiver as the first
 * argument to one StringHelper, Utils, TypeCon or DTime call and returns that result unchanged.
 * Behaviour on null or bad input is therefore whatever the helper does.
 */
using System;

namespace GALVATRA.Common
{
    /// <summary>
    /// string 和 DateTime 的扩展方法（与 StringHelper、TypeCon、Utils、DTime 的同名方法相同）
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>替换字符串（见 StringHelper.GetReplace）</summary>
        public static string GetReplace(this string str, string label, string result)
        {
            return StringHelper.GetReplace(str, label, result);
        }

        /// <summary>分割字符串（见 StringHelper.SplitString）</summary>
        public static string[] SplitString(this string str, string split)
        {
            return StringHelper.SplitString(str, split);
        }

        /// <summary>删除 HTML 标记（见 StringHelper.DelHtml）</summary>
        public static string DelHtml(this string str)
        {
            return StringHelper.DelHtml(str);
        }

        /// <summary>取纯文本（见 StringHelper.NoHTML）</summary>
        public static string NoHTML(this string str)
        {
            return StringHelper.NoHTML(str);
        }

        /// <summary>是否为 null 或空串（见 Utils.StrIsNullOrEmpty）</summary>
        public static bool StrIsNullOrEmpty(this string str)
        {
            // Calling this on a null string still runs, because an extension method is a static
            // call; the null goes on to Utils.StrIsNullOrEmpty.
            return Utils.StrIsNullOrEmpty(str);
        }

        /// <summary>转整数，失败返回 0（见 TypeCon.StrToInt）</summary>
        public static int StrToInt(this string str)
        {
            return TypeCon.StrToInt(str);
        }

        /// <summary>转整数，失败返回默认值（见 TypeCon.StrToInt）</summary>
        public static int StrToInt(this string str, int defValue)
        {
            // defValue goes to TypeCon.StrToInt as the value to return when conversion fails.
            return TypeCon.StrToInt(str, defValue);
        }

        /// <summary>格式化日期（见 DTime.FormatDate）</summary>
        public static string FormatDate(this DateTime date, int format)
        {
            return DTime.FormatDate(date, format);
        }
    }
}
