// Stands in for DataLayer.WebControls.TabOptionWebControls/TabOptionItem of the DataLayer assembly
// (not available): a row of tabs, each showing the server controls of its <Content> template.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;

namespace DataLayer.WebControls
{
    /// <summary>
    /// One tab. Its Content template is built once into the item, which is no naming container,
    /// so the controls inside keep their ids and fill the page's fields.
    /// </summary>
    [ParseChildren(true), PersistChildren(false)]
    public class TabOptionItem : Control
    {
        public string ContentName { get; set; }
        public string HeadText { get; set; }
        public bool Selected { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateInstance(TemplateInstance.Single)]
        public ITemplate Content { get; set; }

        protected override void OnInit(EventArgs e)
        {
            if (Content != null)
            {
                Content.InstantiateIn(this);
            }
            base.OnInit(e);
        }
    }

    /// <summary>
    /// Renders a tab head per TabOptionItem and the items below it, showing the one of SelectIndex.
    /// Clicking a head switches tabs in the browser; the shown tab is posted back in a hidden field.
    /// </summary>
    [ParseChildren(false), PersistChildren(true)]
    public class TabOptionWebControls : Control, IPostBackDataHandler
    {
        /// <summary>
        /// Index of the shown tab; when never set, the item marked Selected (or the first).
        /// </summary>
        public int SelectIndex
        {
            get
            {
                object o = ViewState["SelectIndex"];
                if (o != null)
                {
                    return (int)o;
                }
                List<TabOptionItem> items = Items;
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].Selected)
                    {
                        return i;
                    }
                }
                return 0;
            }
            set { ViewState["SelectIndex"] = value; }
        }

        private List<TabOptionItem> Items
        {
            get
            {
                List<TabOptionItem> items = new List<TabOptionItem>();
                foreach (Control c in Controls)
                {
                    if (c is TabOptionItem)
                    {
                        items.Add((TabOptionItem)c);
                    }
                }
                return items;
            }
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            int index;
            if (int.TryParse(postCollection[postDataKey], out index))
            {
                SelectIndex = index;
            }
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            List<TabOptionItem> items = Items;
            int selected = SelectIndex;
            string show = "var d=document,n=" + items.Count + ",i;for(i=0;i<n;i++){d.getElementById('" + ClientID + "_'+i).style.display=i==%I?'':'none';"
                + "d.getElementById('" + ClientID + "_h'+i).className=i==%I?'tabselected':'tab';}d.getElementById('" + ClientID + "_v').value=%I;return false;";
            writer.Write("<div id=\"" + ClientID + "\" class=\"taboption\"><input type=\"hidden\" id=\"" + ClientID + "_v\" name=\"" + UniqueID + "\" value=\"" + selected + "\" /><div class=\"tabheads\">");
            for (int i = 0; i < items.Count; i++)
            {
                writer.Write("<a href=\"#\" id=\"" + ClientID + "_h" + i + "\" class=\"" + (i == selected ? "tabselected" : "tab") + "\" onclick=\""
                    + HttpUtility.HtmlAttributeEncode(show.Replace("%I", i.ToString())) + "\">" + HttpUtility.HtmlEncode(items[i].HeadText) + "</a> ");
            }
            writer.Write("</div>");
            for (int i = 0; i < items.Count; i++)
            {
                writer.Write("<div id=\"" + ClientID + "_" + i + "\"" + (i == selected ? "" : " style=\"display:none\"") + ">");
                items[i].RenderControl(writer);
                writer.Write("</div>");
            }
            writer.Write("</div>");
        }
    }
}
