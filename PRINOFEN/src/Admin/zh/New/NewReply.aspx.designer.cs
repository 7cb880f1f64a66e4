//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_zh_New_NewReply
{
    protected global::System.Web.UI.WebControls.HiddenField HFNewId;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.WebControls.Label NAddDate_Input;
    protected global::System.Web.UI.WebControls.Label NContent_Input;
    protected global::System.Web.UI.WebControls.Label NEmail_Input;
    protected global::System.Web.UI.WebControls.Label NNewId_Input;
    protected global::System.Web.UI.WebControls.TextBox NReContent_Input;
    protected global::System.Web.UI.WebControls.Label NTitle_Input;
    protected global::System.Web.UI.WebControls.Label NUserName_Input;
    protected global::System.Web.UI.WebControls.Label NUsserIp_Input;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
}
