//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_SysSetting_Menu_MenuManger
{
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.WebControls.TextBox HtmlUrl_Input;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
    protected global::System.Web.UI.WebControls.TextBox Title_Input;
    protected global::System.Web.UI.WebControls.TextBox Url_Input;
    protected global::System.Web.UI.WebControls.CheckBox rdMState;
    protected global::System.Web.UI.WebControls.CheckBox rdlanguage;
}
