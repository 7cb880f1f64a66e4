//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_zh_Products_UserInfo
{
    protected global::System.Web.UI.WebControls.TextBox Answer_Input;
    protected global::System.Web.UI.WebControls.TextBox CompanyName_Input;
    protected global::System.Web.UI.WebControls.TextBox Email_Input;
    protected global::System.Web.UI.WebControls.TextBox Fax_Input;
    protected global::System.Web.UI.WebControls.TextBox HomePage_Input;
    protected global::System.Web.UI.WebControls.TextBox Mobile_Input;
    protected global::System.Web.UI.WebControls.TextBox Phone_Input;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
    protected global::System.Web.UI.WebControls.TextBox PostCode_Input;
    protected global::System.Web.UI.WebControls.TextBox Question_Input;
    protected global::System.Web.UI.WebControls.TextBox Receiver_Input;
    protected global::System.Web.UI.WebControls.TextBox UAdd_Input;
    protected global::System.Web.UI.WebControls.TextBox UserName_Input;
    protected global::System.Web.UI.WebControls.DropDownList ddlsex;
}
