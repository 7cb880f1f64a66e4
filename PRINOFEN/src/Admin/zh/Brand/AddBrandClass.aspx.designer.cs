public partial class Admin_zh_Brand_AddBrandClass
{
    protected DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected System.Web.UI.WebControls.Label CatListTitle;
    protected System.Web.UI.HtmlControls.HtmlTableRow Tr1;
    protected System.Web.UI.WebControls.HiddenField HFClassID;
    protected System.Web.UI.WebControls.TextBox ClassParentName;
    protected System.Web.UI.HtmlControls.HtmlTableRow TopTr;
    protected System.Web.UI.WebControls.TextBox ClassName_Input;
    protected System.Web.UI.HtmlControls.HtmlTableRow Tr2;
    protected System.Web.UI.WebControls.TextBox ClassKey_Input;
    protected System.Web.UI.HtmlControls.HtmlTableRow Tr4;
    protected System.Web.UI.WebControls.TextBox ClassDescp_Input;
    protected System.Web.UI.HtmlControls.HtmlTableRow Tr5;
    protected DataLayer.WebControls.TabOptionItem TabOptionItem1;
    protected System.Web.UI.WebControls.TextBox BrandClassBigPic_Value;
    protected System.Web.UI.HtmlControls.HtmlInputButton Buttonb;
    protected DataLayer.WebControls.TabOptionItem TabOptionItem2;
    protected DataLayer.WebControls.TabOptionWebControls TabOptionWebControls1;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.HtmlControls.HtmlTable PostButton;
}
