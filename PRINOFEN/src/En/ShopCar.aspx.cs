/*
 * Produces the English ShopCar page from the en/ShopCar.html template via
 * Common.GALVATRA_PageContent and writes it out.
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
    public partial class En_ShopCar : BasicPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string tempContent = string.Empty;
            if (!Page.IsPostBack)
            {
                Common.GALVATRA_PageContent(ref tempContent, "en/ShopCar.html");
                Response.Write(tempContent);
                // Once the template is written the response is ended, so no further page output
                // follows; postbacks skip this block.
                Response.End();
            }

        }
    }
}
