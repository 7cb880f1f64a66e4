//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_SysSetting_Comm_Reply
{
    protected global::System.Web.UI.WebControls.TextBox AddDate_Input;
    protected global::System.Web.UI.WebControls.TextBox Address_Input;
    protected global::System.Web.UI.WebControls.TextBox CType_Input;
    protected global::System.Web.UI.WebControls.TextBox Content_Input;
    protected global::System.Web.UI.WebControls.TextBox Email_Input;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
    protected global::System.Web.UI.WebControls.TextBox ReContent_Input;
    protected global::System.Web.UI.WebControls.TextBox Tel_Input;
    protected global::System.Web.UI.WebControls.TextBox Title_Input;
    protected global::System.Web.UI.WebControls.TextBox UserName_Input;
    protected global::System.Web.UI.WebControls.TextBox UsserIp_Input;
}
