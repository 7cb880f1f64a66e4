/*
 * Serves the English news list by filling tempContent from the en/NewsList.html template and
 * writing it out on the first request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using GALVATRA.TemplateAction;
namespace PRINOFEN.Web
{
    public partial class En_NewsList : BasicPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string tempContent = string.Empty;
            if (!Page.IsPostBack)
            {
                Common.GALVATRA_PageContent(ref tempContent, "en/NewsList.html");
                Response.Write(tempContent);
                // Ending here keeps the .aspx markup out of the output.
                Response.End();
            }
        }
    }
}
