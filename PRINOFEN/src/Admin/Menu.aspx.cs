/*
 * Admin menu page whose load handler does nothing, so only the inherited AdminPage behaviour runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class Admin_Menu : PRINOFEN.Web.AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
