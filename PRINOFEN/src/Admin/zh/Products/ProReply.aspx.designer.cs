//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_zh_Products_ProReply
{
    protected global::System.Web.UI.WebControls.HiddenField HFProId;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.WebControls.Label NTitle_Input;
    protected global::System.Web.UI.WebControls.TextBox PAddDate_Input;
    protected global::System.Web.UI.WebControls.TextBox PContent_Input;
    protected global::System.Web.UI.WebControls.TextBox PEmail_Input;
    protected global::System.Web.UI.WebControls.TextBox PReContent_Input;
    protected global::System.Web.UI.WebControls.TextBox PUserName_Input;
    protected global::System.Web.UI.WebControls.TextBox PUsserIp_Input;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
    protected global::System.Web.UI.WebControls.TextBox ProId_Input;
}
