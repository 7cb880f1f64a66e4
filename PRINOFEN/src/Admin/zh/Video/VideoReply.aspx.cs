/*
 * Shows one visitor comment on a video and lets an admin store a reply to it; CMD chooses Delete,
 * Edit or List, and CommId names the comment. Edit and List both load the comment fields and its
 * video's name into labels and put any existing reply into the reply box. Edit offers delete and
 * back buttons, while List hides the post button and links to Edit. Button1_Click writes only the
 * reply text onto the comment with that ID.
 */
using System;

public class Admin_zh_Video_VideoReply : PRINOFEN.Web.AdminPage {
    protected DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected System.Web.UI.WebControls.HiddenField HFNewId;
    protected System.Web.UI.WebControls.Label NNewId_Input;
    protected System.Web.UI.WebControls.Label NUserName_Input;
    protected System.Web.UI.WebControls.Label NUsserIp_Input;
    protected System.Web.UI.WebControls.Label NEmail_Input;
    protected System.Web.UI.WebControls.Label NAddDate_Input;
    protected System.Web.UI.WebControls.Label NTitle_Input;
    protected System.Web.UI.WebControls.Label NContent_Input;
    protected System.Web.UI.WebControls.TextBox NReContent_Input;
    protected DataLayer.WebControls.TabOptionItem TabOptionItem1;
    protected DataLayer.WebControls.TabOptionWebControls TabOptionWebControls1;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.HtmlControls.HtmlTable PostButton;

    protected void Page_Load(object sender, EventArgs e) {
        base.Admin_CSSOrJS();
        if (!this.Page.IsPostBack) {
            switch (CMD) { 
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0043", FunctionPublicVariable.Delete);
                    // The comment ID is passed as a string, and a result above zero counts as
                    // deleted.
                    if (bllVideoComment.Delete(CommId.ToString())>0) {
                        PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功！@zh/Video/AdminVideoComment.aspx|返回视频留言列表",1);
                    } else {
                        PRINOFEN.Web.BasicPage.AdminMsg(0,"删除失败！");
                    }
                    break;
                case "Edit":
                    bllAdmin.CheckIsLogin("LJ0043", FunctionPublicVariable.Modif);
                    // The delete button runs DelData with this page's Delete URL; the back button
                    // goes to the List view of the same comment.
                    header1.ButtonUrl = "DelData('?CMD=Delete&CommId="+CommId+"')";
                    header1.ButtonUrlType = DataLayer.Components.UrlType.RunScript;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "删除";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    header2.ButtonUrl = "?CMD=List&CommId=" + CommId;
                    header2.ButtonUrlType = DataLayer.Components.UrlType.Custom;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    modelVideoComment=bllVideoComment.GetModel(CommId);
                    if (modelVideoComment!=null) {
                        // The video name is looked up through the comment's VID; if no video is
                        // found the name label stays empty but the other fields still show.
                        modelVideos=bllVideos.GetModel(modelVideoComment.VID.Value);
                        if (modelVideos!=null) {
                            NNewId_Input.Text = modelVideos.VName;
                        }
                        // HFNewId keeps the video ID alongside the displayed name.
                        HFNewId.Value=modelVideoComment.VID.ToString();
                        NUserName_Input.Text=modelVideoComment.VUserName;
                        NUsserIp_Input.Text=modelVideoComment.VUserIp;
                        NEmail_Input.Text=modelVideoComment.VEmail;
                        NAddDate_Input.Text=modelVideoComment.VAddDate.ToString();
                        NTitle_Input.Text=modelVideoComment.VTittle;
                        NContent_Input.Text=modelVideoComment.VContent;
                        // The existing reply, if any, is put in the text box so it can be changed.
                        NReContent_Input.Text = modelVideoComment.VReContent;
                    }
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("LJ0043", FunctionPublicVariable.View);
                    // With the post button hidden, List cannot save; its one header button, tagged
                    // with the Modif permission type, leads to Edit.
                    PostButton.Visible=false;
                    header2.ButtonPopedom = DataLayer.Components.PopedomType.Modif;
                    header2.ButtonUrl = "?CMD=Edit&CommId=" + CommId;
                    header2.ButtonUrlType = DataLayer.Components.UrlType.Custom;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "回复";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    modelVideoComment=bllVideoComment.GetModel(CommId);
                    if (modelVideoComment!=null) {
                        modelVideos=bllVideos.GetModel(modelVideoComment.VID.Value);
                        if (modelVideos!=null) {
                            NNewId_Input.Text = modelVideos.VName;
                        }
                        HFNewId.Value=modelVideoComment.VID.ToString();
                        NUserName_Input.Text=modelVideoComment.VUserName;
                        NUsserIp_Input.Text=modelVideoComment.VUserIp;
                        NEmail_Input.Text=modelVideoComment.VEmail;
                        NAddDate_Input.Text=modelVideoComment.VAddDate.ToString();
                        NTitle_Input.Text=modelVideoComment.VTittle;
                        NContent_Input.Text=modelVideoComment.VContent;
                        NReContent_Input.Text = modelVideoComment.VReContent;
                    }
                    break;
            }
        }
    }
    
    /// <summary>
    /// The new model gets only the reply text, then Attach and the URL's CommId, so Save targets
    /// that existing comment and nothing is read back from the labels.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e) {
        bllAdmin.CheckIsLogin("LJ0043", FunctionPublicVariable.Modif);
        modelVideoComment = new GALVATRA.Model.VideoComment();
        modelVideoComment.VReContent = NReContent_Input.Text;
        modelVideoComment.Attach();
        modelVideoComment.ID = CommId;
        if (MySoft.Data.DbSession.Default.Save(modelVideoComment)>0) {
            PRINOFEN.Web.BasicPage.AdminMsg(1,"更新成功！@zh/Video/AdminVideoComment.aspx|返回视频留言列表",1);
        } else {
            PRINOFEN.Web.BasicPage.AdminMsg(0,"更新失败！");
        }
    }
    protected PRINOFEN.Web.GALVATRA_VideoComment bllVideoComment = new PRINOFEN.Web.GALVATRA_VideoComment();
    protected GALVATRA.Model.VideoComment modelVideoComment = new GALVATRA.Model.VideoComment();
    protected PRINOFEN.Web.GALVATRA_Videos bllVideos = new PRINOFEN.Web.GALVATRA_Videos();
    protected PRINOFEN.Web.GALVATRA_EnVideos bllEnVideos = new PRINOFEN.Web.GALVATRA_EnVideos();
    protected GALVATRA.Model.Videos modelVideos = new GALVATRA.Model.Videos();
    protected GALVATRA.Model.EnVideos modelEnVideos = new GALVATRA.Model.EnVideos();
    protected string CMD = GALVATRA.Pager.GALVATRAPage.GetString("CMD");
    /// <summary>
    /// Read from the request when the page object is built; CommId falls back to 0.
    /// </summary>
    protected int CommId = GALVATRA.Common.UrlOper.GetInt("CommId", 0);
    DataLayer.WebControls.HeadMenuButtonItem header1 = new DataLayer.WebControls.HeadMenuButtonItem();
    DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
}
