/*
 * Serves a verification-code image. The headers forbid caching so every request gets a fresh
 * image, and on the first request VerifyCode.DrawImage renders it.
 */
using System;
using System.Data.Odbc;

public partial class Common_VerifyCode : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Expires = 0;
        Response.Buffer = true;
        Response.ExpiresAbsolute = System.DateTime.Now.AddSeconds(-1);
        Response.AddHeader("pragma", "no-cache");
        Response.CacheControl = "no-cache";
        if (!this.Page.IsPostBack)
        {
            GALVATRA.VerifyCode.VerifyCode VerifyCode = new GALVATRA.VerifyCode.VerifyCode();
            VerifyCode.DrawImage(2, 4, 0);
        }
    }
}
