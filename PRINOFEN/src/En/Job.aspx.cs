/*
 * Sends the English jobs page, built from en/Job.html by Common.GALVATRA_PageContent, as the whole
 * response.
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
    public partial class En_Job : BasicPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string tempContent = string.Empty;
            if (!Page.IsPostBack)
            {
                Common.GALVATRA_PageContent(ref tempContent, "en/Job.html");
                Response.Write(tempContent);
                // Ends the response so nothing from the page's own markup follows the template.
                Response.End();
            }
        }
    }
}
