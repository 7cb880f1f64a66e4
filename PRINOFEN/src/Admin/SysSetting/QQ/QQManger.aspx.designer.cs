//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_SysSetting_QQ_QQManger
{
    protected global::System.Web.UI.WebControls.TextBox AsName_Input;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.WebControls.TextBox Num_Input;
    protected global::System.Web.UI.WebControls.TextBox OnLine_Input;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
    protected global::System.Web.UI.WebControls.RadioButton State1;
    protected global::System.Web.UI.WebControls.RadioButton State2;
    protected global::System.Web.UI.WebControls.TextBox UnLine_Input;
}
