//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

namespace PRINOFEN.Web
{
    public partial class Admin_en_Products_EnAdminOderByProClass
    {
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.Label CatListTitle;
        protected global::System.Web.UI.WebControls.ListBox OrderByListItems;
    }
}
