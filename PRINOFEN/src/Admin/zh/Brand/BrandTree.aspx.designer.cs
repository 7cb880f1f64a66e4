//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_zh_Brand_BrandTree
{
    protected global::System.Web.UI.WebControls.Literal ShowScript;
}
