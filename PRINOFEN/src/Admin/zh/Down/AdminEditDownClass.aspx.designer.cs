//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_zh_Down_AdminEditDownClass
{
    protected global::System.Web.UI.WebControls.Label CatListTitle;
    protected global::System.Web.UI.WebControls.TextBox ClassDescp_Input;
    protected global::System.Web.UI.WebControls.TextBox ClassKey_Input;
    protected global::System.Web.UI.WebControls.TextBox ClassName_Input;
    protected global::System.Web.UI.WebControls.Label ClassParentName;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
}
