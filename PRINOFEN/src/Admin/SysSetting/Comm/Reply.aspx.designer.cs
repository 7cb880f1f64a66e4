//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_SysSetting_Comm_Reply
{
    protected global::System.Web.UI.WebControls.Label AddDate_Input;
    protected global::System.Web.UI.WebControls.Label Address_Input;
    protected global::System.Web.UI.WebControls.Label CType_Input;
    protected global::System.Web.UI.WebControls.Label Content_Input;
    protected global::System.Web.UI.WebControls.Label Email_Input;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
    protected global::System.Web.UI.WebControls.TextBox ReContent_Input;
    protected global::System.Web.UI.WebControls.Label Tel_Input;
    protected global::System.Web.UI.WebControls.Label Title_Input;
    protected global::System.Web.UI.WebControls.Label UserName_Input;
    protected global::System.Web.UI.WebControls.Label UsserIp_Input;
}
