//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

namespace PRINOFEN.Web
{
    public partial class Admin_en_Products_EnAdminOrderManger
    {
        protected global::DataLayer.WebControls.AspNetPager AspNetPager1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.RadioButton rd1;
        protected global::System.Web.UI.WebControls.RadioButton rd2;
        protected global::System.Web.UI.WebControls.RadioButton rd3;
    }
}
