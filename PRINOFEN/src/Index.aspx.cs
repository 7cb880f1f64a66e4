/*
 * Renders the home page from a zh template whose file name comes from bllSystemData.Tem_Index, so
 * the template used is a setting, not fixed here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PRINOFEN.Web;
using GALVATRA.TemplateAction;
using GALVATRA.Model;

public partial class Index: BasicPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string viewHTML = string.Empty;
        if (!Page.IsPostBack)
        {
            Common.GALVATRA_PageContent(ref viewHTML, "zh/" + bllSystemData.Tem_Index);
            Response.Write(viewHTML);
            // Stops normal page rendering after the template output.
            Response.End();
        }        
    }
}
