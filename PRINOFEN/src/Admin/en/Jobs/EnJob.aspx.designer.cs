//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_en_Jobs_EnJob
{
    protected global::DataLayer.WebControls.AspNetPager AspNetPager1;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::DataLayer.WebControls.TabOptionWebControls TabOptionWebControls1;
    protected global::System.Web.UI.WebControls.TextBox query_input;
}
