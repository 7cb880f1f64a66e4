// Stands in for DataLayer.WebControls.HeadMenuWebControls/HeadMenuButtonItem of the DataLayer
// assembly (not available): the admin pages' row of header buttons (back, edit, delete...).
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using DataLayer.Components;

namespace DataLayer.WebControls
{
    /// <summary>
    /// One header button.
    /// </summary>
    public class HeadMenuButtonItem
    {
        public string ButtonUrl { get; set; }
        public UrlType ButtonUrlType { get; set; }
        public string ButtonName { get; set; }
        public string ButtonIcon { get; set; }
        public bool ButtonVisible { get; set; }
        /// <summary>
        /// The right the button stands for: its action (查看, 添加, 修改, 删除) is shown before ButtonName.
        /// </summary>
        public PopedomType ButtonPopedom { get; set; }
    }

    /// <summary>
    /// Renders its ButtonList as a row of links. A ButtonUrl that is a script call, such as
    /// DelData('?CMD=Delete&amp;Id=1'), becomes a javascript: link. The pages add the buttons on the
    /// first load only, so the list is kept in view state (with what Render uses).
    /// </summary>
    public class HeadMenuWebControls : Control
    {
        private static readonly Regex ScriptCall = new Regex(@"^\s*[A-Za-z_$][\w$.]*\s*\(.*\)\s*;?\s*$", RegexOptions.Singleline);
        private List<HeadMenuButtonItem> buttonList = new List<HeadMenuButtonItem>();

        public List<HeadMenuButtonItem> ButtonList
        {
            get { return buttonList; }
        }

        protected override object SaveViewState()
        {
            object[] items = new object[buttonList.Count];
            for (int i = 0; i < buttonList.Count; i++)
            {
                HeadMenuButtonItem b = buttonList[i];
                items[i] = new object[] { b.ButtonUrl, b.ButtonName, b.ButtonIcon, b.ButtonVisible, (int)b.ButtonPopedom };
            }
            return new Pair(base.SaveViewState(), items);
        }

        protected override void LoadViewState(object savedState)
        {
            Pair state = (Pair)savedState;
            base.LoadViewState(state.First);
            buttonList.Clear();
            foreach (object[] v in (object[])state.Second)
            {
                HeadMenuButtonItem b = new HeadMenuButtonItem();
                b.ButtonUrl = (string)v[0];
                b.ButtonName = (string)v[1];
                b.ButtonIcon = (string)v[2];
                b.ButtonVisible = (bool)v[3];
                b.ButtonPopedom = (PopedomType)(int)v[4];
                buttonList.Add(b);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div id=\"" + ClientID + "\" class=\"headmenu\">");
            foreach (HeadMenuButtonItem b in buttonList)
            {
                if (!b.ButtonVisible)
                {
                    continue;
                }
                string url = b.ButtonUrl ?? "";
                if (ScriptCall.IsMatch(url))
                {
                    url = "javascript:" + url;
                }
                writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(url) + "\">");
                if (!string.IsNullOrEmpty(b.ButtonIcon))
                {
                    writer.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(b.ButtonIcon) + "\" border=\"0\" align=\"absmiddle\" alt=\"\" />");
                }
                writer.Write(HttpUtility.HtmlEncode(ActionName(b.ButtonPopedom) + b.ButtonName) + "</a> ");
            }
            writer.Write("</div>");
        }

        private static string ActionName(PopedomType right)
        {
            switch (right)
            {
                case PopedomType.View: return "查看";
                case PopedomType.Add: return "添加";
                case PopedomType.Edit: return "修改";
                case PopedomType.Delete: return "删除";
                default: return "";
            }
        }
    }
}
