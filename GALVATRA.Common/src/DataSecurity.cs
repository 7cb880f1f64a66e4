namespace GALVATRA.Common
{
    /// <summary>
    /// 输入数据安全处理类
    /// </summary>
    public class DataSecurity
    {
        /// <summary>
        /// HTML 编码
        /// </summary>
        public static string HtmlEncode(string str)
        {
            return StringUtil.HtmlEncode(str);
        }

        /// <summary>
        /// URL 编码
        /// </summary>
        public static string UrlEncodes(string str)
        {
            return StringUtil.UrlEncode(str);
        }

        /// <summary>
        /// URL 解码
        /// </summary>
        public static string UrlDecodes(string str)
        {
            return StringUtil.UrlDecode(str);
        }

        /// <summary>
        /// 处理用户输入的文字：去掉 HTML 标记和首尾空白，再做 HTML 编码；结果可能为空串
        /// </summary>
        public static string InputTexts(string str)
        {
            return HtmlEncode(StringHelper.DelHtml(str).Trim());
        }
    }
}
