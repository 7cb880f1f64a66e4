//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_en_Jobs_EnAdminJobManager
{
    protected global::System.Web.UI.WebControls.TextBox AddDate_Input;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.WebControls.TextBox JobAddress_Input;
    protected global::FredCK.FCKeditorV2.FCKeditor JobContent_Input;
    protected global::System.Web.UI.WebControls.TextBox JobExpirationDate_Input;
    protected global::System.Web.UI.WebControls.TextBox JobNumber_Input;
    protected global::System.Web.UI.WebControls.TextBox JobPosition_Input;
    protected global::System.Web.UI.WebControls.TextBox JobSalary_Input;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
}
