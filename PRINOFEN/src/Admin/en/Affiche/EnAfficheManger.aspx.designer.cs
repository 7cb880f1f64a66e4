//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_en_Affiche_EnAfficheManger
{
    protected global::System.Web.UI.WebControls.TextBox AContent_Input;
    protected global::FredCK.FCKeditorV2.FCKeditor AboutUs_Input;
    protected global::System.Web.UI.WebControls.TextBox AddDate_Input;
    protected global::System.Web.UI.WebControls.TextBox Title_Input;
}
