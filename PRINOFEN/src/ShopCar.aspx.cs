/*
 * Renders the zh/ShopCar.html template and writes it out as the whole page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.TemplateAction;
using PRINOFEN.Web;
using GALVATRA.Model;

public partial class ShopCar: BasicPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string viewHTML = string.Empty;
        if (!Page.IsPostBack)
        {
            Common.GALVATRA_PageContent(ref viewHTML, "zh/ShopCar.html");
            Response.Write(viewHTML);
            // Response.End stops the request here, so a first load never reaches the page's own
            // rendering.
            Response.End();
        }        
    }
}
