// Stands in for DataLayer.WebControls.AspNetPager of the DataLayer assembly (not available): the
// list pages' pager, which posts back the chosen page and raises PageChanged.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DataLayer.WebControls
{
    /// <summary>
    /// Renders first/previous/numbered/next/last page links for RecordCount records in pages of
    /// PageSize. A click posts back; the pager then sets CurrentPageIndex (1-based) and raises PageChanged.
    /// </summary>
    public class AspNetPager : WebControl, IPostBackEventHandler
    {
        public event EventHandler PageChanged;

        public AspNetPager() : base(HtmlTextWriterTag.Div)
        {
        }

        public int RecordCount
        {
            get { object o = ViewState["RecordCount"]; return o == null ? 0 : (int)o; }
            set { ViewState["RecordCount"] = value; }
        }

        public int PageSize
        {
            get { object o = ViewState["PageSize"]; return o == null ? 10 : (int)o; }
            set { ViewState["PageSize"] = value; }
        }

        public int CurrentPageIndex
        {
            get { object o = ViewState["CurrentPageIndex"]; return o == null ? 1 : (int)o; }
            set { ViewState["CurrentPageIndex"] = value; }
        }

        public string FirstPageText { get; set; } = "&lt;&lt;";
        public string PrevPageText { get; set; } = "&lt;";
        public string NextPageText { get; set; } = "&gt;";
        public string LastPageText { get; set; } = "&gt;&gt;";
        public string CurrentPageButtonClass { get; set; }
        public HorizontalAlign HorizontalAlign { get; set; }

        /// <summary>
        /// Number of pages, at least 1.
        /// </summary>
        private int PageCount
        {
            get { return PageSize <= 0 || RecordCount <= 0 ? 1 : (RecordCount + PageSize - 1) / PageSize; }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            Page.ClientScript.ValidateEvent(UniqueID, eventArgument);
            int index;
            if (int.TryParse(eventArgument, out index))
            {
                CurrentPageIndex = Math.Max(1, Math.Min(index, PageCount));
                if (PageChanged != null)
                {
                    PageChanged(this, EventArgs.Empty);
                }
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (HorizontalAlign != HorizontalAlign.NotSet)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, HorizontalAlign.ToString().ToLower());
            }
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int count = PageCount;
            int current = Math.Max(1, Math.Min(CurrentPageIndex, count));
            RenderLink(writer, 1, FirstPageText, current > 1);
            RenderLink(writer, current - 1, PrevPageText, current > 1);
            int first = Math.Max(1, Math.Min(current - 5, count - 9));
            for (int i = first; i <= count && i < first + 10; i++)
            {
                if (i == current)
                {
                    writer.Write("<span class=\"" + CurrentPageButtonClass + "\">" + i + "</span> ");
                }
                else
                {
                    RenderLink(writer, i, i.ToString(), true);
                }
            }
            RenderLink(writer, current + 1, NextPageText, current < count);
            RenderLink(writer, count, LastPageText, current < count);
        }

        private void RenderLink(HtmlTextWriter writer, int index, string text, bool enabled)
        {
            if (enabled)
            {
                writer.Write("<a href=\"" + Page.ClientScript.GetPostBackClientHyperlink(this, index.ToString(), true) + "\">" + text + "</a> ");
            }
            else
            {
                writer.Write("<span>" + text + "</span> ");
            }
        }
    }
}
