/*
 * Outputs the English join application page rendered from en/JoinApply.html; a postback skips
 * rendering.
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
    public partial class En_JoinApply : BasicPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string tempContent = string.Empty;
            if (!Page.IsPostBack)
            {
                Common.GALVATRA_PageContent(ref tempContent, "en/JoinApply.html");
                Response.Write(tempContent);
                // After the rendered template is written, the response ends so the page lifecycle
                // adds nothing more.
                Response.End();
            }
        }
    }
}
