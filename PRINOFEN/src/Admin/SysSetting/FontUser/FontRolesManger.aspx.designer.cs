//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_SysSetting_FontUser_FontRolesManger
{
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
    protected global::System.Web.UI.WebControls.TextBox RoleDiscp_Input;
    protected global::System.Web.UI.WebControls.TextBox RoleName_Input;
    protected global::System.Web.UI.WebControls.CheckBox isdef;
}
