/*
 * Shows, adds, edits and deletes one video record, with the mode taken from the CMD query value
 * and the record from videoid. On first load, Page_Load checks the permission that matches the
 * mode, then deletes the record, fills defaults for a new one, or loads it into the form. In Edit
 * and List modes it also adds header buttons that switch between the read-only view and the edit
 * form. On submit, Button1_Click builds a fresh model from the form for New or Edit and saves it,
 * taking the video's class path from the class chosen in HFClassID. Each outcome is reported
 * through an admin message that links back to the video list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataLayer.Components;
using System.Collections.Generic;
using GALVATRA.Common;
using PRINOFEN.Web;

public partial class Admin_en_Video_EnAdminVideoManager : AdminPage
{
    
    /// <summary>
    /// CMD picks the branch in both handlers, and a value outside the handled cases matches
    /// nothing, so the page does no work for it; videoid is 0 when absent.
    /// </summary>
    protected string CMD = GALVATRA.Pager.GALVATRAPage.GetString("CMD");
    protected int videoid = UrlOper.GetInt("videoid", 0);
    /// <summary>
    /// header1 serves only as the delete button in Edit mode, while header2 is the back button in
    /// Edit mode and the edit button in List mode.
    /// </summary>
    protected DataLayer.WebControls.HeadMenuButtonItem header1 = new DataLayer.WebControls.HeadMenuButtonItem();
    protected DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    protected PRINOFEN.Web.GALVATRA_EnVideoClass bllEnVideoClass = new PRINOFEN.Web.GALVATRA_EnVideoClass();
    protected GALVATRA.Model.EnVideoClass modelEnVideoClass = new GALVATRA.Model.EnVideoClass();
    protected PRINOFEN.Web.GALVATRA_EnVideos bllEnVideos = new PRINOFEN.Web.GALVATRA_EnVideos();
    protected GALVATRA.Model.EnVideos modelEnVideos = new GALVATRA.Model.EnVideos();
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Admin_CSSOrJS();
        if (!Page.IsPostBack)
        {
           switch ((CMD))
            {
                case "Delete":
                    // Deletion runs on the first load with Delete permission checked first; the id
                    // is passed as a string, and a result above 0 counts as success.
                    bllAdmin.CheckIsLogin("LJ0042", (int)DataLayer.Components.PopedomType.Delete);
                    if (bllEnVideos.Delete(Convert.ToString(videoid))> 0)
                    {
                        PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功！@en/Video/EnVideo.aspx|返回视频列表", 1);
                    }
                    else
                    {
                        PRINOFEN.Web.BasicPage.AdminMsg(0, "删除失败！");
                    }
                    break;
                case "New":
                    bllAdmin.CheckIsLogin("LJ0042", (int)DataLayer.Components.PopedomType.Add);
                    // A new record starts with zero hits, play time and file size, and with the
                    // current date formatted the same way as a loaded record's date.
                    Hits_Input.Text = "0";
                    AddDate_Input.Text = DTime.FormatDate(GALVATRA.Pager.GALVATRAPage.Now(), 0);
                    PlayTime_Input.Text = "0";
                    FileSize_Input.Text = "0";
                    break;
                case "Edit":
                    bllAdmin.CheckIsLogin("LJ0042", (int)DataLayer.Components.PopedomType.Modify);
                    // The delete button needs Delete permission and runs the DelData script with a
                    // URL that reopens this page with CMD=Delete for the same id.
                    header1.ButtonPopedom = DataLayer.Components.PopedomType.Delete;
                    header1.ButtonUrl = "DelData('?CMD=Delete&videoid=" + (videoid) + "')";
                    header1.ButtonUrlType = UrlType.Javascript;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "视频";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    // The back button returns to the read-only List view of the same video rather
                    // than to the video list.
                    header2.ButtonUrl = "?CMD=List&videoid=" + (videoid);
                    header2.ButtonUrlType = DataLayer.Components.UrlType.CommonRedirect;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    // The record's class ID goes into HFClassID, which Button1_Click reads, while
                    // VClassID_Input shows that class's name; a missing record leaves the form at
                    // its defaults.
                    modelEnVideos = bllEnVideos.GetModel(Convert.ToInt32(videoid));
                    if (modelEnVideos != null)
                    {
                        HFClassID.Value = modelEnVideos.VClassID.ToString();                   
                        VName_Input.Text = modelEnVideos.VName;
                        VClassID_Input.Text = bllEnVideoClass.ReturnClassName(modelEnVideos.VClassID.Value);
                        Hits_Input.Text = modelEnVideos.Hits.ToString();
                        VTemplate_Input.Text = modelEnVideos.VTemplate;
                        AddDate_Input.Text = GALVATRA.Common.DTime.FormatDate(modelEnVideos.AddDate.Value, 0);
                        VContent_Input.Value = modelEnVideos.VContent;
                        PhotoUrl_Input.Text = modelEnVideos.PhotoUrl;
                        VideoPlayUrl_Input.Text = modelEnVideos.VideoPlayUrl;
                        FileSize_Input.Text = modelEnVideos.Filesize;
                        VKey_Input.Text = modelEnVideos.VKey;
                        VDescp_Input.Text = modelEnVideos.VDescp;
                        OtherPlayUrl_Input.Text = modelEnVideos.VotherPlayUrl;
                        PlayTime_Input.Text = modelEnVideos.PlayTime;
                    }                      
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("LJ0042", (int)DataLayer.Components.PopedomType.View);
                    // List is read-only: the submit button table is hidden, and the only header
                    // button leads to Edit, shown with Modify permission.
                    PostButton.Visible = false;
                    header2.ButtonPopedom = DataLayer.Components.PopedomType.Modify;
                    header2.ButtonUrl = "?CMD=Edit&videoid=" + (videoid);
                    header2.ButtonUrlType = DataLayer.Components.UrlType.CommonRedirect;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "视频";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    modelEnVideos = bllEnVideos.GetModel(Convert.ToInt32(videoid));
                    if (modelEnVideos != null)
                    {
                        HFClassID.Value = modelEnVideos.VClassID.ToString();
                        VName_Input.Text = modelEnVideos.VName;
                        VClassID_Input.Text = bllEnVideoClass.ReturnClassName(modelEnVideos.VClassID.Value);
                        Hits_Input.Text = modelEnVideos.Hits.ToString();
                        VTemplate_Input.Text = modelEnVideos.VTemplate;
                        AddDate_Input.Text = GALVATRA.Common.DTime.FormatDate(modelEnVideos.AddDate.Value, 0);
                        VContent_Input.Value = modelEnVideos.VContent;
                        PhotoUrl_Input.Text = modelEnVideos.PhotoUrl;
                        VideoPlayUrl_Input.Text = modelEnVideos.VideoPlayUrl;
                        FileSize_Input.Text = modelEnVideos.Filesize;
                        VKey_Input.Text = modelEnVideos.VKey;
                        VDescp_Input.Text = modelEnVideos.VDescp;
                        OtherPlayUrl_Input.Text = modelEnVideos.VotherPlayUrl;
                        PlayTime_Input.Text = modelEnVideos.PlayTime;
                    }
                    break;
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Every submit starts from an empty model, so each field saved comes from the form and not
        // from the record loaded in Page_Load.
        modelEnVideos = new GALVATRA.Model.EnVideos();
        switch ((CMD))
        {
            case "New":
                bllAdmin.CheckIsLogin("LJ0042", (int)DataLayer.Components.PopedomType.Add);
                // An empty class selection shows a message asking the user to choose a class.
                if (GALVATRA.Common.Utils.StrIsNullOrEmpty(HFClassID.Value)) PRINOFEN.Web.BasicPage.AdminMsg(0, "请选择分类！");
                modelEnVideos.VClassID = GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value);
                // The video stores its class's ClassPath, the comma-separated ancestry built when
                // the class was added, alongside the class ID.
                modelEnVideos.VClasspath = bllEnVideoClass.GetModel(GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value)).ClassPath;
                modelEnVideos.VTemplate = VTemplate_Input.Text;
                modelEnVideos.VName = VName_Input.Text;
                // Hits and AddDate are converted from text with TypeCon.StrToInt and
                // TypeCon.CDate, while file size and play time are saved as the entered text.
                modelEnVideos.Hits = GALVATRA.Common.TypeCon.StrToInt(Hits_Input.Text);
                modelEnVideos.AddDate = GALVATRA.Common.TypeCon.CDate(AddDate_Input.Text);                   
                modelEnVideos.VContent = VContent_Input.Value;
                modelEnVideos.PhotoUrl = PhotoUrl_Input.Text;
                // The small image path is derived rather than entered: the folder part of
                // PhotoUrl, then s/s_, then its file name. A photo in folder /up/ named a.jpg
                // gives /up/s/s_a.jpg.
                modelEnVideos.PhotoSmallUrl = Utils.GetFileUP(PhotoUrl_Input.Text) + "s/s_" + Utils.GetFilename(PhotoUrl_Input.Text);
                modelEnVideos.VideoPlayUrl = VideoPlayUrl_Input.Text;
                modelEnVideos.Filesize = FileSize_Input.Text;
                modelEnVideos.VKey = VKey_Input.Text;
                modelEnVideos.VDescp = VDescp_Input.Text;
                modelEnVideos.VotherPlayUrl = OtherPlayUrl_Input.Text;
                modelEnVideos.PlayTime = PlayTime_Input.Text;

                // The New case saves the model with no ID set and reports success when Save
                // returns more than 0.
                string flag = MySoft.Data.DbSession.Default.Save<GALVATRA.Model.EnVideos>(modelEnVideos) > 0 ? "True" : "False";
                if (flag == "True")
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(1, "添加成功！@en/Video/EnVideo.aspx|返回视频列表页", 1);
                }
                else
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(0, "添加失败");
                }
                break;
            case "Edit":                    
                // Edit fills the same fields as New, but requires Modify permission.
                bllAdmin.CheckIsLogin("LJ0042", (int)DataLayer.Components.PopedomType.Modify);
              if (GALVATRA.Common.Utils.StrIsNullOrEmpty(HFClassID.Value)) PRINOFEN.Web.BasicPage.AdminMsg(0, "请选择分类！");
                modelEnVideos.VClassID = GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value);
                modelEnVideos.VClasspath = bllEnVideoClass.GetModel(GALVATRA.Common.TypeCon.StrToInt(HFClassID.Value)).ClassPath;
                modelEnVideos.VTemplate = VTemplate_Input.Text;
                modelEnVideos.VName = VName_Input.Text;
                modelEnVideos.Hits = GALVATRA.Common.TypeCon.StrToInt(Hits_Input.Text);
                modelEnVideos.AddDate = GALVATRA.Common.TypeCon.CDate(AddDate_Input.Text);
                modelEnVideos.VContent = VContent_Input.Value;
                modelEnVideos.PhotoUrl = PhotoUrl_Input.Text;
                modelEnVideos.PhotoSmallUrl = Utils.GetFileUP(PhotoUrl_Input.Text) + "s/s_" + Utils.GetFilename(PhotoUrl_Input.Text);
                modelEnVideos.VideoPlayUrl = VideoPlayUrl_Input.Text;
                modelEnVideos.Filesize = FileSize_Input.Text;
                modelEnVideos.VKey = VKey_Input.Text;
                modelEnVideos.VDescp = VDescp_Input.Text;
                modelEnVideos.VotherPlayUrl = OtherPlayUrl_Input.Text;
                modelEnVideos.PlayTime = PlayTime_Input.Text;

                // Unlike New, the model is attached and given the videoid from the query string
                // before Save, and the result is reported as an update; the id comes from the URL,
                // not from the form.
                modelEnVideos.Attach();
              modelEnVideos.ID = videoid;
                string flag1 = MySoft.Data.DbSession.Default.Save<GALVATRA.Model.EnVideos>(modelEnVideos) > 0 ? "True" : "False";
                if (flag1 == "True")
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(1, "更新成功！@en/Video/EnVideo.aspx|返回视频列表页", 1);
                }
                else
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(0, "更新失败");
                }
                break;
        }

    }

}
