namespace GALVATRA.Common
{
    /// <summary>
    /// 文字分页条：“共 N 条 第 x/y 页 首页 上一页 下一页 尾页”，分页计算和链接地址同 PageInfo
    /// </summary>
    public class PageInfo1 : PageInfo
    {
        private string _unit = "";

        /// <summary>
        /// 初始化分页信息（参数同 PageInfo）
        /// </summary>
        public PageInfo1(int recordCount, int pageNow, string linkUrl, int pageSize, string linkUrls)
            : base(recordCount, pageNow, linkUrl, pageSize, linkUrls)
        {
        }

        /// <summary>
        /// 初始化分页信息，unit 为记录数后的单位，如 "篇新闻"
        /// </summary>
        public PageInfo1(int recordCount, int pageNow, string linkUrl, int pageSize, string linkUrls, string unit)
            : base(recordCount, pageNow, linkUrl, pageSize, linkUrls)
        {
            _unit = unit;
        }

        /// <summary>
        /// 返回分页条 HTML，没有记录时返回空串；Language 为 0 时中文，否则英文
        /// </summary>
        public new string ToHtml()
        {
            // This hides PageInfo.ToHtml, so a call through a PageInfo reference gets the base
            // bar. PageMax and PageNow are read only after MathPageInfo has run.
            MathPageInfo();
            if (PageMax == 0)
                return string.Empty;
            bool zh = Language == 0;
            string text = zh ? "共" + RecordCount + _unit + " 第" + PageNow + "/" + PageMax + "页 "
                             : RecordCount + " " + _unit + " Page " + PageNow + "/" + PageMax + " ";
            // Out-of-range links become plain labels. E.g. on page 1 of 5, First and Previous are
            // text, Next links to 2 and Last to 5.
            return text + Link(1, zh ? "首页" : "First", PageNow > 1)
                        + Link(PageNow - 1, zh ? "上一页" : "Previous", PageNow > 1)
                        + Link(PageNow + 1, zh ? "下一页" : "Next", PageNow < PageMax)
                        + Link(PageMax, zh ? "尾页" : "Last", PageNow < PageMax);
        }

        private string Link(int page, string label, bool enabled)
        {
            // The page number is appended straight to LinkUrl, so LinkUrl must end where the
            // number goes, e.g. "list.aspx?page=".
            return enabled ? "<a href=\"" + LinkUrl + page + "\">" + label + "</a> " : label + " ";
        }
    }
}
