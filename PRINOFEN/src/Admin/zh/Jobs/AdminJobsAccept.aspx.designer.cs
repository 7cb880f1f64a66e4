//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_zh_Jobs_InJobManger
{
    protected global::System.Web.UI.WebControls.Label Ability_Input;
    protected global::System.Web.UI.WebControls.Label Add_date_Input;
    protected global::System.Web.UI.WebControls.Label Address_Input;
    protected global::System.Web.UI.WebControls.Label Birthday_Input;
    protected global::System.Web.UI.WebControls.Label Email_Input;
    protected global::System.Web.UI.WebControls.Label Gradyear_Input;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.WebControls.Label Marry_Input;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
    protected global::System.Web.UI.WebControls.Label Post_Input;
    protected global::System.Web.UI.WebControls.Label Resumes_Input;
    protected global::System.Web.UI.WebControls.Label School_Input;
    protected global::System.Web.UI.WebControls.Label Sex_Input;
    protected global::System.Web.UI.WebControls.Label Specialty_Input;
    protected global::System.Web.UI.WebControls.Label Studydegree_Input;
    protected global::System.Web.UI.WebControls.Label Telephone_Input;
    protected global::System.Web.UI.WebControls.Label UserName_Input;
}
