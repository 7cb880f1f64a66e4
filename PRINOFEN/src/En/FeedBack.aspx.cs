/*
 * Serves the English feedback page by rendering the en/FeedBack.html template through
 * Common.GALVATRA_PageContent on the first request.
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
    public partial class En_FeedBack : BasicPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string tempContent = string.Empty;
            if (!Page.IsPostBack)
            {
                Common.GALVATRA_PageContent(ref tempContent, "en/FeedBack.html");
                Response.Write(tempContent);
                // Ending the response here keeps the .aspx markup and later page events from
                // adding to the written output.
                Response.End();
            }
        }
    }
}
