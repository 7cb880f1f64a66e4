//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_zh_Video_VideoTree
{
    protected global::System.Web.UI.WebControls.Literal ShowScript;
}
