public partial class Admin_SysSetting_AdminUser_AdminPremissionManger
{
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.WebControls.Label RoleName_Txt;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow ButtonTr_End;
    protected global::DataLayer.WebControls.TabOptionItem TabOptionItem1;
    protected global::DataLayer.WebControls.TabOptionWebControls TabOptionWebControls1;
}
