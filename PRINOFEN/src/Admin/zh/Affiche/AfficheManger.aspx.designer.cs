//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

namespace PRINOFEN.Web
{
    public partial class Admin_zh_Affiche_AfficheManger
    {
        protected global::System.Web.UI.WebControls.TextBox AContent_Input;
        protected global::FredCK.FCKeditorV2.FCKeditor AboutUs_Input;
        protected global::System.Web.UI.WebControls.TextBox AddDate_Input;
        protected global::System.Web.UI.WebControls.TextBox Title_Input;
    }
}
