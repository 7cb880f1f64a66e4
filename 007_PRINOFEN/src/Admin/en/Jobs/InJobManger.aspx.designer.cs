//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_en_Jobs_InJobManger
{
    protected global::System.Web.UI.WebControls.TextBox Ability_Input;
    protected global::System.Web.UI.WebControls.TextBox Add_date_Input;
    protected global::System.Web.UI.WebControls.TextBox Address_Input;
    protected global::System.Web.UI.WebControls.TextBox Birthday_Input;
    protected global::System.Web.UI.WebControls.TextBox Email_Input;
    protected global::System.Web.UI.WebControls.TextBox Gradyear_Input;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.WebControls.TextBox Marry_Input;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
    protected global::System.Web.UI.WebControls.TextBox Post_Input;
    protected global::System.Web.UI.WebControls.TextBox Resumes_Input;
    protected global::System.Web.UI.WebControls.TextBox School_Input;
    protected global::System.Web.UI.WebControls.TextBox Sex_Input;
    protected global::System.Web.UI.WebControls.TextBox Specialty_Input;
    protected global::System.Web.UI.WebControls.TextBox Studydegree_Input;
    protected global::System.Web.UI.WebControls.TextBox Telephone_Input;
    protected global::System.Web.UI.WebControls.TextBox UserName_Input;
}
