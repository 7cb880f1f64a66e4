// Stands in for FredCK.FCKeditorV2.FCKeditor (the FCKeditor.Net rich-text editor, not available):
// a plain textarea whose text is the editor's Value (HTML as typed).
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FredCK.FCKeditorV2
{
    /// <summary>
    /// Renders Value in a textarea and reads it back from the posted form.
    /// </summary>
    public class FCKeditor : WebControl, IPostBackDataHandler
    {
        public FCKeditor() : base(HtmlTextWriterTag.Textarea)
        {
        }

        public string Value
        {
            get { return (string)ViewState["Value"] ?? ""; }
            set { ViewState["Value"] = value; }
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted != null)
            {
                Value = posted;
            }
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write(HttpUtility.HtmlEncode(Value));
        }
    }
}
