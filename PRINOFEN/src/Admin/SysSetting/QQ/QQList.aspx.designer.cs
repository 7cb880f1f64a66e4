//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_SysSetting_QQ_QQList
{
    protected global::System.Web.UI.WebControls.TextBox AsName_Input;
    protected global::DataLayer.WebControls.AspNetPager AspNetPager1;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.WebControls.TextBox Num_Input;
    protected global::System.Web.UI.WebControls.TextBox OnLine_Input;
    protected global::System.Web.UI.WebControls.TextBox UnLine_Input;
    protected global::System.Web.UI.WebControls.TextBox WWAsName_Input;
    protected global::System.Web.UI.WebControls.TextBox WWNum_Input;
    protected global::System.Web.UI.WebControls.TextBox WWOnLine_Input;
    protected global::System.Web.UI.WebControls.TextBox WWUnLine_Input;
}
