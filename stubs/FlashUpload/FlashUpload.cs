// Stands in for the Flash multi-file upload control (FlashUpload.FlashUpload, not available; Flash
// does not run in today's browsers): a plain file form that posts one file at a time to UploadPage.
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace FlashUpload
{
    /// <summary>
    /// Renders a multipart form posting the chosen file (field Filedata) to UploadPage, with the
    /// "name=value;name=value" Args as its query string. Being a form of its own, it must stand
    /// outside the page's &lt;form runat="server"&gt;.
    /// </summary>
    public class FlashUpload : Control
    {
        public string UploadPage { get; set; }
        public string Args { get; set; }
        /// <summary>
        /// Largest file in bytes, checked in the browser before posting.
        /// </summary>
        public int UploadFileSizeLimit { get; set; }
        /// <summary>
        /// Allowed file patterns, e.g. "*.jpg;*.png;".
        /// </summary>
        public string FileTypeDescription { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            List<string> query = new List<string>();
            foreach (string arg in (Args ?? "").Split(';'))
            {
                int eq = arg.IndexOf('=');
                if (eq > 0)
                {
                    query.Add(HttpUtility.UrlEncode(arg.Substring(0, eq)) + "=" + HttpUtility.UrlEncode(arg.Substring(eq + 1)));
                }
            }
            string action = UploadPage + (query.Count > 0 ? "?" + string.Join("&", query.ToArray()) : "");
            string accept = (FileTypeDescription ?? "").Replace("*", "").Trim(';').Replace(";", ",");
            string check = UploadFileSizeLimit > 0
                ? "var f=this.Filedata.files;if(f&&f.length&&f[0].size>" + UploadFileSizeLimit + "){alert('File too large');return false;}"
                : "";
            writer.Write("<form id=\"" + ClientID + "\" method=\"post\" enctype=\"multipart/form-data\" action=\"" + HttpUtility.HtmlAttributeEncode(action)
                + "\" onsubmit=\"" + HttpUtility.HtmlAttributeEncode(check) + "\"><input type=\"file\" name=\"Filedata\" accept=\"" + HttpUtility.HtmlAttributeEncode(accept)
                + "\" /> <input type=\"submit\" value=\"Upload\" /></form>");
        }
    }
}
