//------------------------------------------------------------------------------
// Controls of the page, declared as the markup holds them.
//------------------------------------------------------------------------------

public partial class Admin_en_Products_EnAdminProManager
{
    protected global::System.Web.UI.WebControls.HiddenField HFProClassId;
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected global::System.Web.UI.WebControls.Literal LiProRole;
    protected global::System.Web.UI.WebControls.Literal LiUR;
    protected global::System.Web.UI.WebControls.TextBox Num;
    protected global::System.Web.UI.HtmlControls.HtmlTable PostButton;
    protected global::System.Web.UI.WebControls.TextBox ProAddDate_Input;
    protected global::System.Web.UI.WebControls.TextBox ProBigPic_Value;
    protected global::System.Web.UI.WebControls.TextBox ProClassId_Input;
    protected global::FredCK.FCKeditorV2.FCKeditor ProContent_Input;
    protected global::System.Web.UI.WebControls.TextBox ProDescp_Input;
    protected global::FredCK.FCKeditorV2.FCKeditor ProFeatures_Input;
    protected global::System.Web.UI.WebControls.TextBox ProGuChun_Input;
    protected global::System.Web.UI.WebControls.TextBox ProIndexPic_Value;
    protected global::System.Web.UI.WebControls.CheckBox ProIsNew_Input;
    protected global::System.Web.UI.WebControls.CheckBox ProIsRec_Input;
    protected global::System.Web.UI.WebControls.CheckBox ProIsUp_Input;
    protected global::FredCK.FCKeditorV2.FCKeditor ProJianJie_Input;
    protected global::System.Web.UI.WebControls.TextBox ProKey_Input;
    protected global::System.Web.UI.WebControls.TextBox ProLookCount_Input;
    protected global::System.Web.UI.WebControls.TextBox ProNum_Input;
    protected global::System.Web.UI.WebControls.TextBox ProPPice_Input;
    protected global::System.Web.UI.WebControls.TextBox ProPrice_Input;
    protected global::System.Web.UI.WebControls.TextBox ProShortName_Input;
    protected global::System.Web.UI.WebControls.TextBox ProSortOrder_Input;
    protected global::FredCK.FCKeditorV2.FCKeditor ProTechnicalparameters_Input;
    protected global::System.Web.UI.WebControls.Literal aspLit;
    protected global::System.Web.UI.WebControls.TextBox txtProAllOtherPhotoUrl;
}
