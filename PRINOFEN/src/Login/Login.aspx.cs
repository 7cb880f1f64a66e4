/*
 * Handles admin sign-in. Loading the page fresh expires any existing admin cookie. Submitting
 * checks the session captcha and looks up the admin by encoded name and encrypted password. On a
 * match it stores the login state, records the IP and time, and redirects to the admin home.
 */
using System;
using System.Web.UI;
using PRINOFEN.Web;
using Resources;
using GALVATRA.Model;
using GALVATRA.Caches;
using GALVATRA.Common;
using MySoft.Data;


public partial class Login_Login : BasicPage
{
	protected System.Web.UI.WebControls.TextBox AdminName;
	protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
	protected System.Web.UI.WebControls.TextBox Password;
	protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
	protected System.Web.UI.WebControls.TextBox CheckCode;
	protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
	protected System.Web.UI.WebControls.Button btSub;
	protected System.Web.UI.HtmlControls.HtmlForm form1;

	private GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
	Admin modelAdmin = new Admin();
	protected void Page_Load(object sender, EventArgs e)
	{
		// Turns off client caching with a no-cache header and an absolute expiry one second in the
		// past.
		Response.Buffer = true;
		Response.Expires = -1;
		Response.ExpiresAbsolute = DateTime.Now.AddSeconds(-1);
		Response.Expires = 0;
		Response.CacheControl = "no-cache";
		if (!Page.IsPostBack)
		{
			// If the Admin cookie exists and any admin marker is present in cookie or session, the
			// cookie is expired by dating it one day back.
			if (CookieHelper.GetCookies("Admin") != null &&
				(CookieHelper.GetCookie("Admin", "Admin") != null || CookieHelper.GetCookie("Admin", "AdminFlag") != null ||
				SessionHelper.GetS("Admin") != null || SessionHelper.GetS("AdminFlag") != null))
			{
				CookieHelper.SetCookie1("Admin", DateTime.Now.AddDays(-1));
			}
		}
	}
	protected void btSub_Click(object sender, EventArgs e)
	{
		string ip = IPHelp.GetIPAddress();
		string vcode = DataSecurity.HtmlEncode(CheckCode.Text.Trim());
		if (SessionHelper.GetS("validate_code") == null)
		{
			BasicPage.AdminMsg(0, Lang.Login_CS_Error_1);
		}
		if (CheckValidateCode(vcode) == false)
		{
			CheckCode.Text = "";
			BasicPage.AdminMsg(0, Lang.Login_VerCode_Error);
		}
		string AdminName_Vaule = DataSecurity.HtmlEncode(AdminName.Text);
		// GetModel receives the DESEncrypt output, not the typed password, so stored passwords
		// must be in that same encrypted form.
		string Password_Value = DESEncrypt.Encrypt(Password.Text, 1);
		modelAdmin = bllAdmin.GetModel(AdminName_Vaule, Password_Value);
		if (modelAdmin == null)
		{
			BasicPage.AdminMsg(0, Lang.Login_UserName_PassWord_Error);
		}
		else
		{
			int adminId = 0;
			adminId = modelAdmin.ID;
			bllAdmin.SetLoginState(modelAdmin);
			// A fresh entity holding only the ID, IP and time is attached and saved, in place of
			// the full record returned by GetModel.
			modelAdmin = new Admin();
			modelAdmin.LastLoginIp = ip;
			modelAdmin.LastLoginTime = GALVATRA.Pager.GALVATRAPage.Now();
			modelAdmin.ID = adminId;
			modelAdmin.Attach();
			DbSession.Default.Save(modelAdmin);
			Response.Redirect("/Admin/Default.aspx");
			Response.End();
		}
	}
}
