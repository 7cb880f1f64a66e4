/*
 * Writes the English Shebei page, rendered from the en/Shebei.html template, as the entire
 * response on a non-postback request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using GALVATRA.TemplateAction;
namespace PRINOFEN.Web
{
    public partial class En_Shebei : BasicPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string tempContent = string.Empty;
            if (!Page.IsPostBack)
            {
                Common.GALVATRA_PageContent(ref tempContent, "en/Shebei.html");
                Response.Write(tempContent);
                // Ending the response stops the page's own markup from being appended.
                Response.End();
            }
        }
    }
}
