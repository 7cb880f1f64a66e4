//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

namespace PRINOFEN.Web
{
    public partial class Admin_Msg
    {
        protected global::System.Web.UI.WebControls.Label lbMsg;
    }
}
