//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_SysSetting_SysData_SystemDataSet
{
    protected global::System.Web.UI.WebControls.TextBox CallFax_Input;
    protected global::System.Web.UI.WebControls.TextBox CallPhone_Input;
    protected global::System.Web.UI.WebControls.TextBox CallRen_Input;
    protected global::System.Web.UI.WebControls.TextBox CopyRight_Input;
    protected global::System.Web.UI.WebControls.TextBox Dir_Input;
    protected global::System.Web.UI.WebControls.TextBox DomainName_Input;
    protected global::System.Web.UI.WebControls.TextBox EnCallFax_Input;
    protected global::System.Web.UI.WebControls.TextBox EnCallPhone_Input;
    protected global::System.Web.UI.WebControls.TextBox EnCallRen_Input;
    protected global::System.Web.UI.WebControls.TextBox EnGcAdd_Input;
    protected global::System.Web.UI.WebControls.TextBox EnGcDescp_Input;
    protected global::System.Web.UI.WebControls.TextBox EnGcKey_Input;
    protected global::System.Web.UI.WebControls.TextBox EnGcName_Input;
    protected global::System.Web.UI.WebControls.TextBox EnPhone_Input;
    protected global::System.Web.UI.WebControls.TextBox EnWSTitle_Input;
    protected global::System.Web.UI.WebControls.TextBox GcAdd_Input;
    protected global::System.Web.UI.WebControls.TextBox GcDescp_Input;
    protected global::System.Web.UI.WebControls.TextBox GcEmail_Input;
    protected global::System.Web.UI.WebControls.TextBox GcICP_Input;
    protected global::System.Web.UI.WebControls.TextBox GcKey_Input;
    protected global::System.Web.UI.WebControls.TextBox GcName_Input;
    protected global::System.Web.UI.WebControls.TextBox GcPost_Input;
    protected global::System.Web.UI.WebControls.TextBox Phone_Input;
    protected global::System.Web.UI.WebControls.TextBox Tem_CIndex;
    protected global::System.Web.UI.WebControls.TextBox Tem_EnCIndex;
    protected global::System.Web.UI.WebControls.TextBox Tem_EnIndex;
    protected global::System.Web.UI.WebControls.TextBox Tem_Index;
    protected global::System.Web.UI.WebControls.TextBox ThumbSize_Other;
    protected global::System.Web.UI.WebControls.TextBox ThumbSize_Pro;
    protected global::System.Web.UI.WebControls.TextBox WSTitle_Input;
    protected global::System.Web.UI.WebControls.CheckBox cbrss;
    protected global::System.Web.UI.WebControls.CheckBox chishtml;
    protected global::System.Web.UI.WebControls.TextBox tbmap;
}
