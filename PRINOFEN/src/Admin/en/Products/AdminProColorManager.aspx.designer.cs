//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_en_Products_AdminProColorManager
{
    protected global::System.Web.UI.WebControls.TextBox ColorName_Input;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
    protected global::System.Web.UI.WebControls.TextBox txtColorPhotoUrl;
    protected global::System.Web.UI.WebControls.TextBox txtProAllOtherBPhotoUrl;
    protected global::System.Web.UI.WebControls.TextBox txtProAllOtherPhotoUrl;
}
