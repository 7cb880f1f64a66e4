//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_zh_Down_AdminDownComment
{
    protected global::DataLayer.WebControls.AspNetPager AspNetPager1;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.GridView GridView1;
}
