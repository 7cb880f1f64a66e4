/*
 * Page with an empty load handler; it derives from Page rather than AdminPage and runs no login
 * check here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Pager;
using GALVATRA.Common;

public partial class Admin_zh_Products_ProSize : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
