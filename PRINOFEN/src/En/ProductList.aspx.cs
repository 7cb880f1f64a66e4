/*
 * Serves the English product list by rendering en/ProductList.html into tempContent and sending it
 * directly.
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
    public partial class En_ProductList : BasicPage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            string tempContent = string.Empty;
            if (!Page.IsPostBack)
            {
                Common.GALVATRA_PageContent(ref tempContent, "en/ProductList.html");
                Response.Write(tempContent);
                // The response ends here, so only the rendered template reaches the browser.
                Response.End();
            }
        }
    }
}
