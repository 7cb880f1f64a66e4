//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_zh_Down_DownReply
{
    protected global::System.Web.UI.WebControls.Label DAddDate_Input;
    protected global::System.Web.UI.WebControls.Label DContent_Input;
    protected global::System.Web.UI.WebControls.Label DEmail_Input;
    protected global::System.Web.UI.WebControls.Label DId_Input;
    protected global::System.Web.UI.WebControls.TextBox DReContent_Input;
    protected global::System.Web.UI.WebControls.Label DTitle_Input;
    protected global::System.Web.UI.WebControls.Label DUserName_Input;
    protected global::System.Web.UI.WebControls.Label DUsserIp_Input;
    protected global::System.Web.UI.WebControls.HiddenField HFDId;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
}
