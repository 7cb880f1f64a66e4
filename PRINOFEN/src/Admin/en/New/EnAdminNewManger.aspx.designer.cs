//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_en_New_EnAdminNewManger
{
    protected global::System.Web.UI.WebControls.TextBox AddDate_Input;
    protected global::System.Web.UI.WebControls.TextBox ClassId_Input;
    protected global::System.Web.UI.WebControls.HiddenField HFClassId;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.WebControls.CheckBox IsFirst_Input;
    protected global::System.Web.UI.WebControls.CheckBox IsPic_Input;
    protected global::System.Web.UI.WebControls.CheckBox IsShowFont_Input;
    protected global::System.Web.UI.WebControls.Literal LiNewRole;
    protected global::FredCK.FCKeditorV2.FCKeditor NewContent_Input;
    protected global::System.Web.UI.WebControls.TextBox NewDesp_Input;
    protected global::System.Web.UI.WebControls.TextBox NewIndexPic_Value;
    protected global::System.Web.UI.WebControls.TextBox NewKey_Input;
    protected global::System.Web.UI.WebControls.TextBox NewSource_Input;
    protected global::System.Web.UI.WebControls.TextBox PhotoUrl_Input;
    protected global::System.Web.UI.WebControls.TextBox Plusher_Input;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
    protected global::System.Web.UI.WebControls.TextBox Title_Input;
}
