/*
 * Shows one visitor comment in an admin form and lets staff reply to it, delete it or set its
 * state, all keyed by the CommId query value. On the first request Page_Load picks a mode from the
 * CMD query value, checks the matching permission, adds header buttons and fills the fields from
 * the stored comment. Button1_Click saves the reply text with a reply time, and Button2_Click sets
 * the comment's State to 0. Both handlers check update permission again on postback and report
 * through BasicPage.AdminMsg.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using DataLayer.WebControls;
using DataLayer.Components;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using PRINOFEN.Web;
using MySoft.Data;
using GALVATRA.Model;
using GALVATRA.Pager;

public partial class Admin_SysSetting_Comm_Reply : AdminPage
{
    protected GALVATRA_Comment bllComment = new GALVATRA_Comment();
    protected Comment modelComment = new Comment();

    /// <summary>
    /// Read once when the page object is built. A value that matches no case falls to default,
    /// which leaves the fields empty and adds no header buttons.
    /// </summary>
    protected string CMD = GALVATRAPage.GetString("CMD");
    /// <summary>
    /// Falls back to 0, so without this value every mode below targets ID 0.
    /// </summary>
    protected int CommId = UrlOper.GetInt("CommId", 0);

    HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    HeadMenuButtonItem header2 = new HeadMenuButtonItem();

    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // The mode switch runs only on the first request. On postbacks only the button handlers
        // act.
        if (!this.Page.IsPostBack)
        {
            switch (CMD)
            {
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0022", (int)PopedomType.DEL);
                    // Delete receives the ID as a string and returns a count, and any count above
                    // 0 is treated as success. The text after @ in the message names the list page
                    // and a link caption, separated by |.
                    if (bllComment.Delete(CommId.ToString()) > 0)
                    {
                        BasicPage.AdminMsg(BasicPage.MsgIcon_Succeed, "删除成功！@SysSetting/Comm/WebComment.aspx|返回留言管理", MsgTarget.Self);
                    }
                    else
                    {
                        BasicPage.AdminMsg(BasicPage.MsgIcon_Error, "删除失败！");
                    }
                    break;

                // New only checks add permission and fills nothing, so the form starts blank.
                case "New":
                    bllAdmin.CheckIsLogin("LJ0022", (int)PopedomType.ADD);
                    break;

                case "Edit":
                    bllAdmin.CheckIsLogin("LJ0022", (int)PopedomType.UPD);
                    // This button carries delete permission and calls the page script DelData with
                    // a Delete URL for the same comment, so it leads back into the Delete case
                    // above.
                    header1.ButtonPopedom = PopedomType.DEL;
                    header1.ButtonUrl = "DelData('?CMD=Delete&CommId=" + CommId + "')";
                    header1.ButtonUrlType = UrlType.Java;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "回复";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    header2.ButtonUrl = "WebComment.aspx";
                    header2.ButtonUrlType = UrlType.NoJava;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    
                    // Edit and List fill the same fields. If no comment has this ID the model is
                    // null and the fields stay empty.
                    modelComment = bllComment.GetModel(CommId);
                    if (modelComment != null)
                    {
                        UserName_Input.Text = modelComment.UserName;
                        UsserIp_Input.Text = modelComment.UsserIp;
                        Email_Input.Text = modelComment.Email;
                        AddDate_Input.Text = modelComment.AddDate.ToString();
                        Title_Input.Text = modelComment.Title;
                        Content_Input.Text = modelComment.CContent;
                        ReContent_Input.Text = modelComment.ReContent;
                        CType_Input.Text = modelComment.CType;
                        Address_Input.Text = modelComment.Address;
                        Tel_Input.Text = modelComment.Tel;
                    }
                    break;

                case "List":
                    bllAdmin.CheckIsLogin("LJ0022", (int)PopedomType.SEE);

                    // List mode hides the post button, and its only header button links to Edit
                    // mode for the same CommId.
                    PostButton.Visible = false;

                    header2.ButtonPopedom = PopedomType.UPD;
                    header2.ButtonUrl = "?CMD=Edit&CommId=" + CommId;
                    header2.ButtonUrlType = UrlType.NoJava;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "回复";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    modelComment = bllComment.GetModel(CommId);
                    if (modelComment != null)
                    {
                        UserName_Input.Text = modelComment.UserName;
                        UsserIp_Input.Text = modelComment.UsserIp;
                        Email_Input.Text = modelComment.Email;
                        AddDate_Input.Text = modelComment.AddDate.ToString();
                        Title_Input.Text = modelComment.Title;
                        Content_Input.Text = modelComment.CContent;
                        ReContent_Input.Text = modelComment.ReContent;
                        CType_Input.Text = modelComment.CType;
                        Address_Input.Text = modelComment.Address;
                        Tel_Input.Text = modelComment.Tel;
                    }
                    break;

                default:
                    break;
            }
        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0022", (int)PopedomType.UPD);
        // A fresh entity is used, so only ReContent, ID and ReAddDate are set here; no other
        // column is taken from the form.
        modelComment = new Comment();
        modelComment.ReContent = ReContent_Input.Text;

        modelComment.Attach();
        modelComment.ID = CommId;
        modelComment.ReAddDate = GALVATRAPage.Now();
        if (DbSession.Default.Save<Comment>(modelComment) > 0)
        {
            BasicPage.AdminMsg(BasicPage.MsgIcon_Succeed, "更新成功！@SysSetting/Comm/WebComment.aspx|返回留言管理", MsgTarget.Self);
        }
        else
        {
            BasicPage.AdminMsg(BasicPage.MsgIcon_Error, "更新失败！");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0022", (int)PopedomType.UPD);
        // State 0 is the value that WebComment.ReturnState shows as the plain link rather than the
        // red one.
        int state = 0;
        // Updates only the State column of the row whose ID equals CommId. With no such row the
        // count is 0 and the failure message shows.
        if (DbSession.Default.Update<Comment>(Comment._.State, state, Comment._.ID == CommId) > 0)
        {
            BasicPage.AdminMsg(BasicPage.MsgIcon_Succeed, "审核成功！@SysSetting/Comm/WebComment.aspx|返回留言管理", MsgTarget.Self);
        }
        else
        {
            BasicPage.AdminMsg(BasicPage.MsgIcon_Error, "审核失败！");
        }
    }
}
