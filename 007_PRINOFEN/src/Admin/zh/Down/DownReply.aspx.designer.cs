//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_zh_Down_DownReply
{
    protected global::System.Web.UI.WebControls.TextBox DAddDate_Input;
    protected global::System.Web.UI.WebControls.TextBox DContent_Input;
    protected global::System.Web.UI.WebControls.TextBox DEmail_Input;
    protected global::System.Web.UI.WebControls.TextBox DId_Input;
    protected global::System.Web.UI.WebControls.TextBox DReContent_Input;
    protected global::System.Web.UI.WebControls.TextBox DTitle_Input;
    protected global::System.Web.UI.WebControls.TextBox DUserName_Input;
    protected global::System.Web.UI.WebControls.TextBox DUsserIp_Input;
    protected global::System.Web.UI.WebControls.HiddenField HFDId;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
}
