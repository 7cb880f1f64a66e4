/*
 * Shows one download comment and lets an admin reply to it or delete it, chosen by CommId and the
 * CMD value from the request. "Delete" removes the comment. "Edit" fills the form with the comment
 * and its download's name and adds delete and back buttons. "List" fills the same fields, hides
 * PostButton and offers a reply button leading to Edit. Button1_Click writes only the reply text
 * to the comment with CommId.
 */
using System;
using GALVATRA.Pager;
using GALVATRA.Common;
using System.Data;
using PRINOFEN.Web;
using GALVATRA.Model;
using System.Collections.Generic;
using System.Data.Common;
using DataLayer.Components;
using System.Text;
using MySoft.Data;

public partial class Admin_zh_Down_DownReply : AdminPage
{
    protected GALVATRA_DownComment bllDownComment = new GALVATRA_DownComment();
    protected GALVATRA.Model.DownComment modelDownComment = new GALVATRA.Model.DownComment();
    protected GALVATRA_Downs bllDowns = new GALVATRA_Downs();
    protected GALVATRA_EnDowns bllEnDowns = new GALVATRA_EnDowns();
    protected GALVATRA.Model.Downs modelDowns = new GALVATRA.Model.Downs();
    protected GALVATRA.Model.EnDowns modelEnDowns = new GALVATRA.Model.EnDowns();

    /// <summary>
    /// CMD selects the mode in Page_Load. CommId is the comment key for every mode and for the
    /// reply save, and defaults to 0.
    /// </summary>
    protected string CMD = GALVATRAPage.GetString("CMD");
    protected int CommId = UrlOper.GetInt("CommId", 0);
    DataLayer.WebControls.HeadMenuButtonItem header1 = new DataLayer.WebControls.HeadMenuButtonItem();
    DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Admin_CSSOrJS();
        if (!this.Page.IsPostBack)
        {
            switch (CMD)
            {
                #region 删除留言
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0010", (int)PopedomType.Delete); //操作权限验证
                    // Delete takes the ID as a string; a count above 0 counts as success.
                    if (bllDownComment.Delete(CommId.ToString()) > 0)
                    {
                        BasicPage.AdminMsg(1, "删除成功！@zh/Down/AdminDownComment.aspx|返回下载留言列表", 1);
                    }
                    else
                    {
                        BasicPage.AdminMsg(0, "删除失败！");
                    }
                    break;
                #endregion

                case "Edit":
                    bllAdmin.CheckIsLogin("LJ0010", (int)PopedomType.Modify); //操作权限验证

                    // The delete button runs the DelData script on this page with CMD=Delete for
                    // the same comment.
                    header1.ButtonUrl = "DelData('?CMD=Delete&CommId=" + CommId + "')";
                    header1.ButtonUrlType = UrlType.Javascript;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "删除";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    // Back returns to the read-only List mode of the same comment.
                    header2.ButtonUrl = "?CMD=List&CommId=" + CommId;
                    header2.ButtonUrlType = UrlType.Address;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    modelDownComment = bllDownComment.GetModel(CommId);
                    if (modelDownComment != null)
                    {
                        // DId is cast to int for the download lookup. If no download is found, the
                        // name box stays empty while HFDId still holds the DId.
                        modelDowns = bllDowns.GetModel((int)modelDownComment.DId);
                        if (modelDowns != null)
                        {
                            DId_Input.Text = modelDowns.DName;
                        }
                        HFDId.Value=modelDownComment.DId.ToString();
                        DUserName_Input.Text = modelDownComment.DUserName;
                        DUsserIp_Input.Text = modelDownComment.DUserIp;
                        DEmail_Input.Text = modelDownComment.DEmail;
                        DAddDate_Input.Text = modelDownComment.DAddDate.ToString();
                        DTitle_Input.Text = modelDownComment.DTitle;
                        DContent_Input.Text = modelDownComment.DContent;
                        DReContent_Input.Text = modelDownComment.DReContent;
                    }
                    break;

                case "List":
                    bllAdmin.CheckIsLogin("LJ0010", (int)PopedomType.View); //操作权限验证

                    // Hiding PostButton makes List view-only. The reply button, tagged with Modify
                    // permission, leads to Edit mode for this comment.
                    PostButton.Visible = false;
                    header2.ButtonPopedom = PopedomType.Modify;
                    header2.ButtonUrl = "?CMD=Edit&CommId=" + CommId;
                    header2.ButtonUrlType = UrlType.Address;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "回复";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    // Fills exactly the same fields as Edit mode.
                    modelDownComment = bllDownComment.GetModel(CommId);
                    if (modelDownComment != null)
                    {
                        modelDowns = bllDowns.GetModel((int)modelDownComment.DId);
                        if (modelDowns != null)
                        {
                            DId_Input.Text = modelDowns.DName;
                        }
                        HFDId.Value=modelDownComment.DId.ToString();
                        DUserName_Input.Text = modelDownComment.DUserName;
                        DUsserIp_Input.Text = modelDownComment.DUserIp;
                        DEmail_Input.Text = modelDownComment.DEmail;
                        DAddDate_Input.Text = modelDownComment.DAddDate.ToString();
                        DTitle_Input.Text = modelDownComment.DTitle;
                        DContent_Input.Text = modelDownComment.DContent;
                        DReContent_Input.Text = modelDownComment.DReContent;
                    }
                    break;

                // Any other CMD, including none, leaves the form unfilled and adds no header
                // buttons.
                default:
                    break;
            }
        }
    }

    #region 回复
    protected void Button1_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0010", (int)PopedomType.Modify); //操作权限验证
        // Only DReContent is assigned. The model is then attached and keyed by CommId before Save,
        // and a result above 0 counts as success.
        modelDownComment = new GALVATRA.Model.DownComment();
        modelDownComment.DReContent = DReContent_Input.Text;

        modelDownComment.Attach();
        modelDownComment.ID = CommId; 
        if (DbSession.Default.Save(modelDownComment) > 0)
        {
            BasicPage.AdminMsg(1, "更新成功！@zh/Down/AdminDownComment.aspx|返回下载留言列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "更新失败！");
        }
    }
    #endregion
}
