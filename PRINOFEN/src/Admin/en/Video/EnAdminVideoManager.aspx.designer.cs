public partial class Admin_en_Video_EnAdminVideoManager
{
    protected DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected System.Web.UI.WebControls.HiddenField HFClassID;
    protected System.Web.UI.WebControls.TextBox VClassID_Input;
    protected System.Web.UI.WebControls.TextBox VName_Input;
    protected System.Web.UI.WebControls.TextBox Videoclass_Input;
    protected System.Web.UI.WebControls.TextBox Hits_Input;
    protected System.Web.UI.WebControls.TextBox VTemplate_Input;
    protected System.Web.UI.WebControls.TextBox AddDate_Input;
    protected FredCK.FCKeditorV2.FCKeditor VContent_Input;
    protected DataLayer.WebControls.TabOptionItem TabOptionItem1;
    protected System.Web.UI.WebControls.TextBox PhotoUrl_Input;
    protected System.Web.UI.HtmlControls.HtmlInputButton Buttonb;
    protected System.Web.UI.WebControls.TextBox VideoPlayUrl_Input;
    protected System.Web.UI.WebControls.TextBox OtherPlayUrl_Input;
    protected System.Web.UI.WebControls.TextBox PlayTime_Input;
    protected System.Web.UI.WebControls.TextBox FileSize_Input;
    protected DataLayer.WebControls.TabOptionItem TabOptionItem2;
    protected System.Web.UI.WebControls.TextBox VKey_Input;
    protected System.Web.UI.WebControls.TextBox VDescp_Input;
    protected DataLayer.WebControls.TabOptionItem TabOptionItem3;
    protected DataLayer.WebControls.TabOptionWebControls TabOptionWebControls1;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.HtmlControls.HtmlTable PostButton;
}
