//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_zh_Brand_AdminBrandManager
{
    protected global::System.Web.UI.WebControls.TextBox AddDate_Input;
    protected global::System.Web.UI.WebControls.TextBox BExpirationDate_Input;
    protected global::System.Web.UI.WebControls.TextBox BName_Input;
    protected global::System.Web.UI.WebControls.TextBox BNo_Input;
    protected global::System.Web.UI.WebControls.TextBox BPrice_Input;
    protected global::System.Web.UI.WebControls.TextBox BrandBigPic_Value;
    protected global::System.Web.UI.WebControls.TextBox BrandClassId_Input;
    protected global::System.Web.UI.WebControls.TextBox BrandDescp_Input;
    protected global::System.Web.UI.WebControls.TextBox BrandKey_Input;
    protected global::FredCK.FCKeditorV2.FCKeditor FCKBServices;
    protected global::FredCK.FCKeditorV2.FCKeditor FCKBrandContent;
    protected global::System.Web.UI.WebControls.HiddenField HFBrandClassId;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
}
