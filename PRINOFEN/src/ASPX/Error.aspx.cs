/*
 * Code-behind for the error page; its empty load handler adds no server-side logic of its own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Caching;

public partial class ASPX_Error : System.Web.UI.Page
{
   
    protected void Page_Load(object sender, EventArgs e)
    {
    }

}
