//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_SysSetting_Vote_VoteManger
{
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.WebControls.TextBox Num;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
    protected global::System.Web.UI.WebControls.RadioButton VLanguage1;
    protected global::System.Web.UI.WebControls.RadioButton VLanguage2;
    protected global::System.Web.UI.WebControls.CheckBox VState1;
    protected global::System.Web.UI.WebControls.TextBox VoteTitle_Input;
    protected global::System.Web.UI.WebControls.RadioButton VoteType_1;
    protected global::System.Web.UI.WebControls.RadioButton VoteType_2;
    protected global::System.Web.UI.WebControls.Literal aspLit;
}
