//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_zh_Down_AdminDownManger
{
    protected global::System.Web.UI.WebControls.TextBox AddDate_Input;
    protected global::System.Web.UI.WebControls.TextBox DClassID_Input;
    protected global::FredCK.FCKeditorV2.FCKeditor DContent_Input;
    protected global::System.Web.UI.WebControls.TextBox DDescp_Input;
    protected global::System.Web.UI.WebControls.TextBox DKey_Input;
    protected global::System.Web.UI.WebControls.TextBox DName_Input;
    protected global::System.Web.UI.WebControls.TextBox DSystem_Input;
    protected global::System.Web.UI.WebControls.TextBox DownloadUrl_Input;
    protected global::System.Web.UI.WebControls.TextBox FileSize_Input;
    protected global::System.Web.UI.WebControls.HiddenField HFClassID;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.WebControls.TextBox Hits_Input;
    protected global::System.Web.UI.WebControls.TextBox Language_Input;
    protected global::System.Web.UI.WebControls.TextBox PhotoUrl_Input;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
    protected global::System.Web.UI.WebControls.TextBox Softclass_Input;
}
