/*
 * Admin page for static HTML generation: every request, postbacks included, loads the admin CSS/JS
 * through Admin_CSSOrJS and then runs the login check.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace PRINOFEN.Web
{
    public partial class Admin_SysSetting_Html_MakHtml : AdminPage
    {
        GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
        protected void Page_Load(object sender, EventArgs e)
        {
            Admin_CSSOrJS();

            bllAdmin.CheckIsLogin();
        }
    }
}
