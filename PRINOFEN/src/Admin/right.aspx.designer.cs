//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

namespace PRINOFEN.Web
{
    public partial class Admin_right
    {
        protected global::System.Web.UI.WebControls.Literal liInfo;
    }
}
