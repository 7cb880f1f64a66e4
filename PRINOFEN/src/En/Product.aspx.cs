/*
 * Renders the English product page from the template named en/Pruduct.html and writes it as the
 * full response on a first request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using MySoft.Data;
using GALVATRA.TemplateAction;
namespace PRINOFEN.Web
{
    public partial class En_Product : BasicPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string tempContent = string.Empty;
            if (!Page.IsPostBack)
            {
                Common.GALVATRA_PageContent(ref tempContent, "en/Pruduct.html");
                Response.Write(tempContent);
                // Response.End keeps later page events from writing anything more.
                Response.End();
            }
        }
    }

}
