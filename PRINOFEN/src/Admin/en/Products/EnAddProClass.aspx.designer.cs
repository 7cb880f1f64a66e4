//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

namespace PRINOFEN.Web
{
    public partial class Admin_en_Products_EnAddProClass
    {
        protected global::System.Web.UI.WebControls.Label CatListTitle;
        protected global::System.Web.UI.WebControls.TextBox ClassDescp_Input;
        protected global::System.Web.UI.WebControls.TextBox ClassKey_Input;
        protected global::System.Web.UI.WebControls.TextBox ClassName_Input;
        protected global::System.Web.UI.WebControls.Label ClassParentName;
        protected global::System.Web.UI.WebControls.HiddenField HFClassID;
        protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
        protected global::System.Web.UI.WebControls.TextBox ProClassBigPic_Value;
    }
}
