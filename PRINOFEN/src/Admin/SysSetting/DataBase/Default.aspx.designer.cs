//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_SysSetting_DataBase_Default
{
    protected global::DataLayer.WebControls.TabOptionWebControls TabOptionWebControls1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblDate;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblmes;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblmessage;
}
