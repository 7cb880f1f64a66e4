/*
 * Delivers the English product information page from en/ProInfo.html, replacing normal page
 * rendering with the template output.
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
    public partial class En_ProInfo : BasicPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string tempContent = string.Empty;
            if (!Page.IsPostBack)
            {
                Common.GALVATRA_PageContent(ref tempContent, "en/ProInfo.html");
                Response.Write(tempContent);
                // Stops processing once the template is written; a postback produces no output
                // from this handler.
                Response.End();
            }
        }
    }
}
