//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_SysSetting_FlashIndex_FlashManger
{
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.WebControls.TextBox PicHref_Input;
    protected global::System.Web.UI.WebControls.TextBox PicTitle_Input;
    protected global::System.Web.UI.WebControls.TextBox PicUrl_Input;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
}
