//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_en_Others_EnOtherManger
{
    protected global::System.Web.UI.WebControls.TextBox EnAddDate_Input;
    protected global::System.Web.UI.WebControls.TextBox EnOtherClassId_Input;
    protected global::System.Web.UI.WebControls.TextBox EnOtherDescp_Input;
    protected global::System.Web.UI.WebControls.TextBox EnOtherKey_Input;
    protected global::System.Web.UI.WebControls.TextBox EnOtherTitle_Input;
    protected global::FredCK.FCKeditorV2.FCKeditor FCKOtherContent;
    protected global::System.Web.UI.WebControls.HiddenField HFOtherClassId;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.WebControls.TextBox OtherBigPic_Value;
    protected global::System.Web.UI.WebControls.TextBox OtherSource_Input;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
}
