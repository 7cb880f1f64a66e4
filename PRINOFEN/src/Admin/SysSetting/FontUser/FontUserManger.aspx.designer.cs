//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_SysSetting_FontUser_FontUserManger
{
    protected global::System.Web.UI.WebControls.TextBox Answer_Input;
    protected global::System.Web.UI.WebControls.TextBox CompanyName_Input;
    protected global::System.Web.UI.WebControls.TextBox Email_Input;
    protected global::System.Web.UI.WebControls.TextBox Fax_Input;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.WebControls.TextBox HomePage_Input;
    protected global::System.Web.UI.WebControls.TextBox Mobile_Input;
    protected global::System.Web.UI.WebControls.TextBox Phone_Input;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
    protected global::System.Web.UI.WebControls.TextBox PostCode_Input;
    protected global::System.Web.UI.WebControls.TextBox Question_Input;
    protected global::System.Web.UI.WebControls.TextBox Receiver_Input;
    protected global::System.Web.UI.HtmlControls.HtmlTable Table1;
    protected global::System.Web.UI.WebControls.TextBox UAdd_Input;
    protected global::System.Web.UI.WebControls.TextBox UserName_Input;
    protected global::System.Web.UI.WebControls.DropDownList ddlsex;
    protected global::System.Web.UI.WebControls.DropDownList druserroles;
    protected global::System.Web.UI.WebControls.TextBox tbuserpwd;
}
