//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_en_Abouts_EnAdminEditAbouts
{
    protected global::FredCK.FCKeditorV2.FCKeditor AContent_Iput;
    protected global::System.Web.UI.WebControls.TextBox AboutBigPic_Value;
    protected global::System.Web.UI.WebControls.TextBox AddDate_Input;
    protected global::System.Web.UI.WebControls.TextBox FileName_Input;
    protected global::System.Web.UI.WebControls.TextBox Group_Input;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
    protected global::System.Web.UI.WebControls.TextBox TemPlate_Input;
    protected global::System.Web.UI.WebControls.TextBox Title_Input;
}
