/*
 * Clears the admin login cookies through ClearCookie and sends the browser back to the login page.
 */
using System;
using System.Web.UI;
using PRINOFEN.Web;

public partial class Login_checkout : AdminPage
{
	private GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
	protected void Page_Load(object sender, EventArgs e)
	{
		bllAdmin.ClearCookie();
		Response.Redirect("~/Login/Login.aspx");
	}
}
