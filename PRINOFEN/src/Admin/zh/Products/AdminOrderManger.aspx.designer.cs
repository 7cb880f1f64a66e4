//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_zh_Products_AdminOrderManger
{
    protected global::DataLayer.WebControls.AspNetPager AspNetPager1;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.WebControls.RadioButton rd1;
    protected global::System.Web.UI.WebControls.RadioButton rd2;
    protected global::System.Web.UI.WebControls.RadioButton rd3;
}
