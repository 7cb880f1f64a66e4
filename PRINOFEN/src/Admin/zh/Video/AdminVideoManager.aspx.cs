/*
 * Adds, edits, shows or deletes one video record; the CMD query value chooses the mode and the
 * videoid query value names the record. On the first load Page_Load deletes at once for "Delete",
 * fills defaults for "New", and loads the record into the form for "Edit" and "List". "List" hides
 * the post button and offers a link to edit instead. On postback Button1_Click rebuilds a model
 * from every form field and saves it as a new row for "New" or onto the existing ID for "Edit".
 * The hidden HFClassID carries the chosen class ID, while VClassID_Input only shows the class
 * name.
 */
using System;

public class Admin_zh_Video_AdminVideoManager : PRINOFEN.Web.AdminPage {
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

    protected void Page_Load(object sender, EventArgs e) {
        base.Admin_CSSOrJS();
        // A CMD outside the four cases adds no buttons and leaves the form unfilled.
        if (!this.Page.IsPostBack) {
            switch (CMD) { 
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0041", FunctionPublicVariable.Delete);

                    // The ID is passed as a string, and a result above zero counts as deleted.
                    if (bllVideos.Delete(videoid.ToString()) > 0) {
                        PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功！@zh/Video/Video.aspx|返回视频列表",1);
                    } else {
                        PRINOFEN.Web.BasicPage.AdminMsg(0,"删除失败！");
                    }
                    break;
                case "New":
                    bllAdmin.CheckIsLogin("LJ0041", FunctionPublicVariable.Add);
                    // New records start with zero hits, play time and file size, and the current
                    // date formatted by DTime.FormatDate.
                    Hits_Input.Text="0";
                    AddDate_Input.Text = GALVATRA.Common.DTime.FormatDate(GALVATRA.Pager.GALVATRAPage.Now(),0);
                    PlayTime_Input.Text="0";
                    FileSize_Input.Text = "0";
                    break;
                case "Edit":
                    bllAdmin.CheckIsLogin("LJ0041", FunctionPublicVariable.Modif);

                    header1.ButtonPopedom = DataLayer.Components.PopedomType.Delete;
                    // The delete button runs DelData with this page's Delete URL for the same
                    // video; the back button returns to the List view of it.
                    header1.ButtonUrl = "DelData('?CMD=Delete&videoid="+videoid+"')";
                    header1.ButtonUrlType = DataLayer.Components.UrlType.RunScript;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "视频";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    header2.ButtonUrl = "?CMD=List&videoid=" + videoid;
                    header2.ButtonUrlType = DataLayer.Components.UrlType.Custom;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    // Edit and List fill the same fields the same way; if the ID matches no record
                    // the form stays blank. The class box shows the name from ReturnClassName,
                    // while HFClassID keeps the numeric ID that Button1_Click reads back.
                    modelVideos = bllVideos.GetModel(videoid);
                    if (modelVideos!=null) {
                        HFClassID.Value = modelVideos.VClassID.ToString();
                        VName_Input.Text = modelVideos.VName;
                        VClassID_Input.Text = bllVideoClass.ReturnClassName(modelVideos.VClassID.Value);
                        Hits_Input.Text = modelVideos.Hits.ToString();
                        VTemplate_Input.Text = modelVideos.VTemplate;
                        AddDate_Input.Text = GALVATRA.Common.DTime.FormatDate(modelVideos.AddDate.Value,0);
                        VContent_Input.Value = modelVideos.VContent;
                        PhotoUrl_Input.Text = modelVideos.PhotoUrl;
                        VideoPlayUrl_Input.Text = modelVideos.VideoPlayUrl;
                        FileSize_Input.Text = modelVideos.Filesize;
                        VKey_Input.Text = modelVideos.VKey;
                        VDescp_Input.Text = modelVideos.VDescp;
                        OtherPlayUrl_Input.Text = modelVideos.VotherPlayUrl;
                        PlayTime_Input.Text = modelVideos.PlayTime;
                    }
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("LJ0041", FunctionPublicVariable.View);

                    // With the post button hidden, nothing can be saved from this view; the only
                    // header button, tagged with the Modif permission type, leads to Edit for the
                    // same ID.
                    PostButton.Visible = false;
                    header2.ButtonPopedom = DataLayer.Components.PopedomType.Modif;
                    header2.ButtonUrl = "?CMD=Edit&videoid=" + videoid;
                    header2.ButtonUrlType = DataLayer.Components.UrlType.Custom;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "视频";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    modelVideos = bllVideos.GetModel(videoid);
                    if (modelVideos!=null) {
                        HFClassID.Value = modelVideos.VClassID.ToString();
                        VName_Input.Text = modelVideos.VName;
                        VClassID_Input.Text = bllVideoClass.ReturnClassName(modelVideos.VClassID.Value);
                        Hits_Input.Text = modelVideos.Hits.ToString();
                        VTemplate_Input.Text = modelVideos.VTemplate;
                        AddDate_Input.Text = GALVATRA.Common.DTime.FormatDate(modelVideos.AddDate.Value, 0);
                        VContent_Input.Value = modelVideos.VContent;
                        PhotoUrl_Input.Text = modelVideos.PhotoUrl;
                        VideoPlayUrl_Input.Text = modelVideos.VideoPlayUrl;
                        FileSize_Input.Text = modelVideos.Filesize;
                        VKey_Input.Text = modelVideos.VKey;
                        VDescp_Input.Text = modelVideos.VDescp;
                        OtherPlayUrl_Input.Text = modelVideos.VotherPlayUrl;
                        PlayTime_Input.Text = modelVideos.PlayTime;
                    }
                    break;
            }
        }
    }
    
    /// <summary>
    /// Permission is checked inside each case, so a CMD other than "New" or "Edit" saves nothing.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e) {
        modelVideos = new GALVATRA.Model.Videos();
        switch (CMD) {
            case "New":
                bllAdmin.CheckIsLogin("LJ0041", FunctionPublicVariable.Add);
                // An empty HFClassID raises the "choose a class" message through AdminMsg before
                // the ID is parsed.
                if (GALVATRA.Common.Utils.StrIsNullOrEmpty(HFClassID.Value)) PRINOFEN.Web.BasicPage.AdminMsg(0,"请选择分类！");
                modelVideos.VClassID = GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value);
                // The class record is fetched by ID so the video stores a copy of that class's
                // ClassPath in VClasspath.
                modelVideos.VClasspath = bllVideoClass.GetModel(GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value)).ClassPath;
                modelVideos.VTemplate = VTemplate_Input.Text;
                modelVideos.VName = VName_Input.Text;
                // Hits and AddDate are converted from text by TypeCon.StrToInt and TypeCon.CDate;
                // play time and file size stay as strings.
                modelVideos.Hits = GALVATRA.Common.TypeCon.StrToInt(Hits_Input.Text);
                modelVideos.AddDate = GALVATRA.Common.TypeCon.CDate(AddDate_Input.Text);
                modelVideos.VContent = VContent_Input.Value;
                modelVideos.PhotoUrl = PhotoUrl_Input.Text;
                // The thumbnail URL inserts "s/s_" between what GetFileUP and GetFilename return
                // for the photo URL; if those were "up/" and "a.jpg", the result is
                // "up/s/s_a.jpg".
                modelVideos.PhotoSmallUrl = GALVATRA.Common.Utils.GetFileUP(PhotoUrl_Input.Text) + "s/s_" + GALVATRA.Common.Utils.GetFilename(PhotoUrl_Input.Text);
                modelVideos.VideoPlayUrl = VideoPlayUrl_Input.Text;
                modelVideos.Filesize = FileSize_Input.Text;
                modelVideos.VKey = VKey_Input.Text;
                modelVideos.VDescp = VDescp_Input.Text;
                modelVideos.VotherPlayUrl = OtherPlayUrl_Input.Text;
                modelVideos.PlayTime = PlayTime_Input.Text;
                // No Attach and no ID here, so Save receives a fresh model; a result above zero
                // counts as added.
                if (MySoft.Data.DbSession.Default.Save(modelVideos)>0) {
                    PRINOFEN.Web.BasicPage.AdminMsg(1, "添加成功！@zh/Video/Video.aspx|返回视频列表页",1);
                } else {
                    PRINOFEN.Web.BasicPage.AdminMsg(0,"添加失败");
                }
                break;
            // Edit fills the model exactly as "New" does, then marks it with Attach and sets ID to
            // videoid so Save targets that existing record.
            case "Edit":
                bllAdmin.CheckIsLogin("LJ0041", FunctionPublicVariable.Modif);
                if (GALVATRA.Common.Utils.StrIsNullOrEmpty(HFClassID.Value)) PRINOFEN.Web.BasicPage.AdminMsg(0,"请选择分类！");
                modelVideos.VClassID = GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value);
                modelVideos.VClasspath = bllVideoClass.GetModel(GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value)).ClassPath;
                modelVideos.VTemplate = VTemplate_Input.Text;
                modelVideos.VName = VName_Input.Text;
                modelVideos.Hits = GALVATRA.Common.TypeCon.StrToInt(Hits_Input.Text);
                modelVideos.AddDate = GALVATRA.Common.TypeCon.CDate(AddDate_Input.Text);
                modelVideos.VContent = VContent_Input.Value;
                modelVideos.PhotoUrl = PhotoUrl_Input.Text;
                modelVideos.PhotoSmallUrl = GALVATRA.Common.Utils.GetFileUP(PhotoUrl_Input.Text) + "s/s_" + GALVATRA.Common.Utils.GetFilename(PhotoUrl_Input.Text);
                modelVideos.VideoPlayUrl = VideoPlayUrl_Input.Text;
                modelVideos.Filesize = FileSize_Input.Text;
                modelVideos.VKey = VKey_Input.Text;
                modelVideos.VDescp = VDescp_Input.Text;
                modelVideos.VotherPlayUrl = OtherPlayUrl_Input.Text;
                modelVideos.PlayTime = PlayTime_Input.Text;
                modelVideos.Attach();
                modelVideos.ID = videoid;
                if (MySoft.Data.DbSession.Default.Save(modelVideos)>0) {
                    PRINOFEN.Web.BasicPage.AdminMsg(1, "更新成功！@zh/Video/Video.aspx|返回视频列表页",1);
                } else {
                    PRINOFEN.Web.BasicPage.AdminMsg(0,"更新失败");
                }
                break;
        }
    }
    /// <summary>
    /// Both values are read from the request when the page object is built; videoid falls back to
    /// 0.
    /// </summary>
    protected string CMD = GALVATRA.Pager.GALVATRAPage.GetString("CMD");
    protected int videoid = GALVATRA.Common.UrlOper.GetInt("videoid", 0);
    /// <summary>
    /// Both header buttons are configured per mode in Page_Load and only then added to
    /// HeadMenuWebControls1.
    /// </summary>
    protected DataLayer.WebControls.HeadMenuButtonItem header1 = new DataLayer.WebControls.HeadMenuButtonItem();
    protected DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();


    protected PRINOFEN.Web.GALVATRA_VideoClass bllVideoClass = new PRINOFEN.Web.GALVATRA_VideoClass();
    protected GALVATRA.Model.VideoClass modelVideoClass = new GALVATRA.Model.VideoClass();

    protected PRINOFEN.Web.GALVATRA_Videos bllVideos = new PRINOFEN.Web.GALVATRA_Videos();
    protected GALVATRA.Model.Videos modelVideos = new GALVATRA.Model.Videos();
}
