/*
 * Admin page for viewing, answering and deleting one news comment, chosen by the CMD and CommId
 * query values. On first load, Page_Load branches on CMD: Delete removes the comment, and Edit
 * shows it with delete and back buttons and an editable reply. List shows it read-only with a
 * reply button that leads to Edit. Each branch first checks a different ROLEType under code
 * LJ0005, and any other CMD value renders no data. Button1_Click saves the reply text back to the
 * comment named by CommId.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Text;
using System.Data.SqlClient;

using MySoft.Data;
using GALVATRA.Model;
using GALVATRA.Common;
using GALVATRA.Pager;
using PRINOFEN.Web;
using DataLayer.WebControls;
using DataLayer.Components;
public partial class Admin_zh_New_NewReply : AdminPage
{
    protected GALVATRA_NewComment bllNewComment = new GALVATRA_NewComment();
    protected NewComment modelNewComment = new NewComment();
    protected GALVATRA_News bllNews = new GALVATRA_News();
    protected GALVATRA_EnNews bllEnNews = new GALVATRA_EnNews();
    protected News modelNews = new News();
    protected EnNews modelEnNews = new EnNews();

    /// <summary>
    /// Empty when the query string has no CMD, in which case no case of the switch matches.
    /// </summary>
    protected string CMD = GALVATRAPage.GetString("CMD");
    protected int CommId = UrlOper.GetInt("CommId", 0);
    private HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    private HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();

        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                case "Delete"://删除
                    bllAdmin.CheckIsLogin("LJ0005", (int)ROLEType.删除); 
                    // Success is judged by Delete returning a positive count for the given CommId.
                    if (bllNewComment.Delete(CommId.ToString()) > 0)
                    {
                        BasicPage.AdminMsg(MsgType.Succeed, "删除成功！@zh/New/AdminNewComment.aspx|返回新闻留言列表", 1);
                    }
                    else
                    {
                        BasicPage.AdminMsg(MsgType.Error, "删除失败！");
                    }
                    break;
                case "Edit":
                    bllAdmin.CheckIsLogin("LJ0005", (int)ROLEType.修改); 

                    // The delete button runs the DelData script with this page's Delete URL, while
                    // the back button returns to the read-only List view of the same comment.
                    header1.ButtonUrl = "DelData('?CMD=Delete&CommId=" + CommId + "')";
                    header1.ButtonUrlType = UrlType.Javascript;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "删除";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    header2.ButtonUrl = "?CMD=List&CommId=" + CommId;
                    header2.ButtonUrlType = UrlType.ParentDir;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    modelNewComment = bllNewComment.GetModel(CommId);
                    if (modelNewComment != null)
                    {
                        // The news title is looked up through the comment's NNewId and left blank
                        // when no news row matches; the hidden HFNewId keeps the ID itself.
                        modelNews = bllNews.GetModel((int)modelNewComment.NNewId);
                        if (modelNews != null)
                        {
                             NNewId_Input.Text = modelNews.Title;
                        }
                        HFNewId.Value = modelNewComment.NNewId.ToString();
                        NUserName_Input.Text = modelNewComment.NUserName;
                        NUsserIp_Input.Text = modelNewComment.NUsserIp;
                        NEmail_Input.Text = modelNewComment.NEmail;
                        NAddDate_Input.Text = modelNewComment.NAddDate.ToString();
                        NTitle_Input.Text = modelNewComment.NTitle;
                        NContent_Input.Text = modelNewComment.NContent;
                        // This reply box is the only field Button1_Click reads back.
                        NReContent_Input.Text = modelNewComment.NReContent;

                    }
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("LJ0005", (int)ROLEType.浏览);
                    // List is read-only: the post button is hidden and the header offers a reply
                    // link to the Edit view, gated by PopedomType.判断编辑.
                    PostButton.Visible = false;
                    header2.ButtonPopedom = PopedomType.判断编辑;
                    header2.ButtonUrl = "?CMD=Edit&CommId=" + CommId;
                    header2.ButtonUrlType = UrlType.ParentDir;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "回复";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    modelNewComment = bllNewComment.GetModel(CommId);
                    if (modelNewComment != null)
                    {
                        modelNews = bllNews.GetModel((int)modelNewComment.NNewId);
                        if (modelNews != null)
                        {
                            NNewId_Input.Text = modelNews.Title;
                        }
                        HFNewId.Value = modelNewComment.NNewId.ToString();
                        NUserName_Input.Text = modelNewComment.NUserName;
                        NUsserIp_Input.Text = modelNewComment.NUsserIp;
                        NEmail_Input.Text = modelNewComment.NEmail;
                        NAddDate_Input.Text = modelNewComment.NAddDate.ToString();
                        NTitle_Input.Text = modelNewComment.NTitle;
                        NContent_Input.Text = modelNewComment.NContent;
                        NReContent_Input.Text = modelNewComment.NReContent;

                    }
                    break;
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Repeats the edit permission check on postback, because the checks in Page_Load only run
        // on first load.
        bllAdmin.CheckIsLogin("LJ0005", (int)ROLEType.修改);
        // Only the reply text is copied from the form into a fresh entity; the other displayed
        // fields are not read back before Attach, the ID assignment and Save.
        modelNewComment = new NewComment();
        modelNewComment.NReContent = NReContent_Input.Text;
        modelNewComment.Attach();
        modelNewComment.ID = CommId;
        if (DbSession.Default.Save(modelNewComment) > 0)
        {
            BasicPage.AdminMsg(MsgType.Succeed, "更新成功！@zh/New/AdminNewComment.aspx|返回新闻留言列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(MsgType.Error, "更新失败！");
        }
    }
}
