using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Web;

namespace GALVATRA.Common
{
    /// <summary>
    /// 字符串操作类（模板替换、截取、分割、HTML 处理）
    /// </summary>
    public class StringHelper
    {
        /// <summary>
        /// 替换字符串（普通文本替换，区分大小写，不是正则）
        /// </summary>
        /// <param name="aStr">原字符串，为 null 时返回空串</param>
        /// <param name="aLabel">要替换的标签</param>
        /// <param name="aResult">替换成的内容，为 null 时按空串处理</param>
        public static string GetReplace(string aStr, string aLabel, string aResult)
        {
            // string.Replace throws on an empty label, so an empty label returns the source
            // unchanged, and a null source becomes "".
            if (string.IsNullOrEmpty(aStr) || string.IsNullOrEmpty(aLabel))
                return aStr ?? "";
            return aStr.Replace(aLabel, aResult ?? "");
        }

        /// <summary>
        /// 按分隔符分割字符串，空项保留，null 按空串处理
        /// </summary>
        public static string[] SplitString(string strContent, string strSplit)
        {
            // StringSplitOptions.None keeps empty items: "a,,b" split on "," gives three items,
            // and "" gives one empty item.
            return (strContent ?? "").Split(new string[] { strSplit }, StringSplitOptions.None);
        }

        /// <summary>
        /// 按分隔符分割字符串（同 SplitString）
        /// </summary>
        public static string[] GetStrings(string strContent, string strSplit)
        {
            return SplitString(strContent, strSplit);
        }

        /// <summary>
        /// 按字符分割字符串，返回列表
        /// </summary>
        public static IList GetSubStringList(string strContent, char speater)
        {
            // Empty or null input yields a list holding one empty string.
            return new ArrayList((strContent ?? "").Split(speater));
        }

        /// <summary>
        /// 返回数组中指定下标的元素，越界或为 null 时返回空串
        /// </summary>
        public static string SubString(string[] arr, int index)
        {
            if (arr == null || index < 0 || index >= arr.Length || arr[index] == null)
                return "";
            return arr[index];
        }

        /// <summary>
        /// 查找字符串在数组中的位置，找不到返回 -1
        /// </summary>
        public static int IndexOf(string[] arr, string str, bool ignoreCase)
        {
            // arr must not be null. A null element compares equal only to a null str.
            for (int i = 0; i < arr.Length; i++)
            {
                if (string.Compare(arr[i], str, ignoreCase) == 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// 从 startIndex（从 0 开始）起截取 length 个字符，超出部分自动截断
        /// </summary>
        public static string CutString(string str, int startIndex, int length)
        {
            // A negative start is clamped to 0, and a negative or too long length runs to the end:
            // CutString("abcdef", 2, 10) is "cdef".
            if (str == null || startIndex >= str.Length)
                return "";
            if (startIndex < 0)
                startIndex = 0;
            if (length < 0 || startIndex + length > str.Length)
                length = str.Length - startIndex;
            return str.Substring(startIndex, length);
        }

        /// <summary>
        /// 截取字符串中间若干字符（起始位置从 0 开始，同 CutString）
        /// </summary>
        public static string Mid(string str, int startIndex, int length)
        {
            return CutString(str, startIndex, length);
        }

        /// <summary>
        /// 以最后一个分隔符为界取字符串：index 为 0 取前半部分，为 1 取后半部分
        /// </summary>
        /// <example>LastSubString("a.b.jpg", ".", 0) 为 "a.b"，LastSubString("a.b.jpg", ".", 1) 为 "jpg"</example>
        public static string LastSubString(string str, string split, int index)
        {
            // str must not be null. With no separator, index 0 returns the whole string and any
            // other index returns "". Any index other than 0 acts as 1.
            int pos = str.LastIndexOf(split);
            if (pos < 0)
                return index == 0 ? str : "";
            return index == 0 ? str.Substring(0, pos) : str.Substring(pos + split.Length);
        }

        /// <summary>
        /// 判断 strChar 是否是 strArr 按 split 分割后的某一项（不区分大小写）
        /// </summary>
        public static bool FoundCharInArr(string strArr, string strChar, string split)
        {
            // A trailing separator leaves an empty item, so an empty strChar is found in "a,b,".
            return IndexOf(SplitString(strArr, split), strChar, true) >= 0;
        }

        /// <summary>
        /// 按字节宽度截取字符串（汉字等非 ASCII 字符算 2），长度小于等于 0 时不截取
        /// </summary>
        public static string FixLengthB(int length, string str)
        {
            if (str == null)
                return "";
            if (length <= 0)
                return str;
            int width = 0;
            for (int i = 0; i < str.Length; i++)
            {
                // Only chars above 255 count 2, so Latin-1 letters count 1. FixLengthB(3, "a汉字")
                // gives widths 1, 3, 5 and returns "a汉", never splitting a character.
                width += str[i] > 255 ? 2 : 1;
                if (width > length)
                    return str.Substring(0, i);
            }
            return str;
        }

        /// <summary>
        /// 删除 HTML 标记（保留标记之间的文字，标记可跨行）
        /// </summary>
        public static string DelHtml(string str)
        {
            // [^>] also matches line breaks, so tags spanning lines are removed. A '<' with no
            // later '>' stays.
            return str == null ? "" : Regex.Replace(str, "<[^>]*>", "");
        }

        /// <summary>
        /// 取纯文本：去掉脚本、样式块和所有 HTML 标记，解码实体并合并空白
        /// </summary>
        public static string NoHTML(string str)
        {
            if (str == null)
                return "";
            // Script and style blocks go first because DelHtml would keep their contents as text.
            // \1 requires the closing tag of the same name, and the lazy match stops at the first
            // one.
            str = Regex.Replace(str, @"<(script|style)[^>]*>[\s\S]*?</\1>", "", RegexOptions.IgnoreCase);
            // Decoding after stripping keeps encoded "&lt;b&gt;" in the text as literal text
            // instead of removing it as a tag.
            str = HttpUtility.HtmlDecode(DelHtml(str));
            // Line breaks are collapsed too, so the result is one line.
            return Regex.Replace(str, @"\s+", " ").Trim();
        }

        /// <summary>
        /// 截取 HTML 内容的文字部分：去掉标记后超过 length 个字符时截断并加上 tail
        /// </summary>
        public static string subStringHTML(string html, int length, string tail)
        {
            string text = NoHTML(html);
            // length counts characters, not byte width. The tail is added only when text is cut.
            if (length <= 0 || text.Length <= length)
                return text;
            return text.Substring(0, length) + tail;
        }

        /// <summary>
        /// 文本转 HTML：编码特殊字符，换行转为 &lt;br /&gt;
        /// </summary>
        public static string ToHTML(string str)
        {
            // \r\n is turned into \n first so it gives one <br /> rather than two. Encoding runs
            // before the tags are added so they stay markup.
            return HttpUtility.HtmlEncode(str ?? "").Replace("\r\n", "\n").Replace("\n", "<br />");
        }

        /// <summary>
        /// HTML 转文本：&lt;br&gt; 转为换行，去掉其余标记并解码实体（ToHTML 的逆操作）
        /// </summary>
        public static string ToText(string str)
        {
            if (str == null)
                return "";
            // <br> is converted before DelHtml, which would otherwise remove it with the other
            // tags.
            str = Regex.Replace(str, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            return HttpUtility.HtmlDecode(DelHtml(str));
        }

        /// <summary>
        /// 压缩 HTML：去掉每行首尾空白和空行（不合并行，行内脚本注释不受影响）
        /// </summary>
        public static string HtmlZip(string html)
        {
            // Removes spaces and tabs before each line break, plus the break's following
            // whitespace and blank lines: "a  \n\n   b" becomes "a\nb".
            return Regex.Replace(html ?? "", @"[ \t]*(\r?\n\s*)+", "\n").Trim();
        }

        /// <summary>
        /// 取标签属性值，如 AttributeValue("file=\"a.htm\" x=1", "file") 为 "a.htm"；没有该属性时返回空串
        /// </summary>
        public static string AttributeValue(string tag, string name)
        {
            // \b keeps "file" from matching inside "myfile=". The value may be double-quoted,
            // single-quoted or bare, and the first occurrence wins. tag must not be null.
            Match m = Regex.Match(tag, @"\b" + Regex.Escape(name) + @"\s*=\s*(?:""(?<v>[^""]*)""|'(?<v>[^']*)'|(?<v>[^\s""'>]+))", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups["v"].Value : "";
        }

        /// <summary>
        /// 返回正则表达式所有匹配中指定命名组的值
        /// </summary>
        /// <param name="str">原字符串</param>
        /// <param name="pattern">正则表达式</param>
        /// <param name="groupName">组名</param>
        /// <param name="ignoreCase">是否忽略大小写</param>
        public static string[] GetRegValue(string str, string pattern, string groupName, bool ignoreCase)
        {
            // A group name missing from the pattern yields "" for every match.
            MatchCollection mc = Regex.Matches(str ?? "", pattern, ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
            string[] values = new string[mc.Count];
            for (int i = 0; i < mc.Count; i++)
                values[i] = mc[i].Groups[groupName].Value;
            return values;
        }

        /// <summary>
        /// 取出所有位于 startStr 和 endStr 之间的内容（文本查找，不是正则）
        /// </summary>
        /// <param name="str">原字符串</param>
        /// <param name="startStr">开始标记</param>
        /// <param name="endStr">结束标记</param>
        /// <param name="includeStart">结果是否包含开始标记</param>
        /// <param name="includeEnd">结果是否包含结束标记</param>
        public static ArrayList GetHtmls(string str, string startStr, string endStr, bool includeStart, bool includeEnd)
        {
            ArrayList list = new ArrayList();
            int start = (str ?? "").IndexOf(startStr);
            // Search resumes after each end marker, so results never overlap. A start marker with
            // no later end marker ends the loop.
            while (start >= 0)
            {
                // The end marker is searched only after the start marker, so equal markers such as
                // quotes work.
                int end = str.IndexOf(endStr, start + startStr.Length);
                if (end < 0)
                    break;
                int from = includeStart ? start : start + startStr.Length;
                int to = includeEnd ? end + endStr.Length : end;
                list.Add(str.Substring(from, to - from));
                start = str.IndexOf(startStr, end + endStr.Length);
            }
            return list;
        }

        /// <summary>
        /// 按开始、结束正则标记取字符串的一段（不区分大小写，跨行）
        /// </summary>
        /// <param name="mode">1：开始标记之前的内容；2：两个标记之间的内容；3：结束标记之后的内容</param>
        /// <param name="str">原字符串</param>
        /// <param name="begin">开始标记（正则）</param>
        /// <param name="end">结束标记（正则）</param>
        /// <returns>找不到标记时返回空串</returns>
        public static string HCode(int mode, string str, string begin, string end)
        {
            // begin and end are regex fragments inserted as given. The non-capturing groups keep
            // an alternation inside them from spreading, and the lazy body stops at the nearest
            // end. Any mode other than 1 or 3 returns the body.
            Match m = Regex.Match(str ?? "", "(?:" + begin + ")(?<body>[\\s\\S]*?)(?:" + end + ")", RegexOptions.IgnoreCase);
            if (!m.Success)
                return "";
            if (mode == 1)
                return str.Substring(0, m.Index);
            if (mode == 3)
                return str.Substring(m.Index + m.Length);
            return m.Groups["body"].Value;
        }
    }
}
