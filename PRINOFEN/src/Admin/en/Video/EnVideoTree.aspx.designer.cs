//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_en_Video_EnVideoTree
{
    protected global::System.Web.UI.WebControls.Literal ShowScript;
}
