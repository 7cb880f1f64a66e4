/*
 * Renders the English feedback list from the en/FeedBackList.html template and writes the result
 * straight to the response on a non-postback request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using GALVATRA.Common;
using GALVATRA.TemplateAction;
namespace PRINOFEN.Web
{
    public partial class En_FeedBackList : BasicPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string tempContent = string.Empty;
            if (!Page.IsPostBack)
            {
                Common.GALVATRA_PageContent(ref tempContent, "en/FeedBackList.html");
                Response.Write(tempContent);
                // Response.End stops the page here, so only the template output is sent.
                Response.End();
            }
        }
    }
}
