public partial class Admin_zh_Brand_AdminBrandClass
{
    protected DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected System.Web.UI.WebControls.GridView GridView1;
    protected DataLayer.WebControls.AspNetPager AspNetPager1;
    protected System.Web.UI.WebControls.Button Button2;
    protected DataLayer.WebControls.TabOptionItem TabOptionItem1;
    protected DataLayer.WebControls.TabOptionWebControls TabOptionWebControls1;
}
