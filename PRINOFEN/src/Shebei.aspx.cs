/*
 * Sends the rendered zh/Shebei.html template as the response to a first request.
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
public partial class Shebei: BasicPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string viewHTML = string.Empty;
        if (!Page.IsPostBack)
        {
            Common.GALVATRA_PageContent(ref viewHTML, "zh/Shebei.html");
            Response.Write(viewHTML);
            // Response.End keeps anything else from being written after the template HTML.
            Response.End();
        }        
    }
}
