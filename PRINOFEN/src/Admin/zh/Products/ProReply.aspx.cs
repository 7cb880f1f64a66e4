using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using GALVATRA.Model;
using PRINOFEN.Web;
using GALVATRA.Common;
using GALVATRA.Pager;
using DataLayer;
using DataLayer.WebControls;
using MySoft.Data;

public partial class Admin_zh_Products_ProReply : PRINOFEN.Web.AdminPage
{
    #region  变量定义
    protected PRINOFEN.Web.GALVATRA_ProComment bllProComment = new PRINOFEN.Web.GALVATRA_ProComment();
    protected GALVATRA.Model.ProComment modelProComment = new GALVATRA.Model.ProComment();
    protected PRINOFEN.Web.GALVATRA_Products bllProducts = new PRINOFEN.Web.GALVATRA_Products();
    protected GALVATRA.Model.Products modelProducts = new GALVATRA.Model.Products();
    protected PRINOFEN.Web.GALVATRA_EnProducts bllEnProducts = new PRINOFEN.Web.GALVATRA_EnProducts();
    protected GALVATRA.Model.EnProducts modelEnProducts = new GALVATRA.Model.EnProducts();

    protected string CMD = GALVATRAPage.GetString("CMD");
    protected int CommId = UrlOper.GetInt("CommId", 0);


    private HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    private HeadMenuButtonItem header2 = new HeadMenuButtonItem();

    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    #endregion

    #region 页面加载
    /// <summary>
    /// CMD picks the action and each case checks its own permission level before acting.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                // Deleting happens on a GET with CMD=Delete, DelData's token and the CommId from the
                // query string.
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0015", 16);
                    if (bllProComment.Delete(CommId.ToString()) > 0)
                    {
                        BasicPage.AdminMsg(1, "删除成功！@zh/Products/AdminProComment.aspx|返回新闻留言列表", 1);
                    }
                    else
                    {
                        BasicPage.AdminMsg(0, "删除失败！");
                    }
                    break;
                case "Edit":
                    bllAdmin.CheckIsLogin("LJ0015", 8);

                    header1.ButtonPopedom = DataLayer.Components.PopedomType.Delete;
                    // This button runs the delete script on this comment.
                    header1.ButtonUrl = "DelData('?CMD=Delete&CommId=" + CommId + "')";
                    header1.ButtonUrlType = DataLayer.Components.UrlType.JsFunction;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "回复";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    header2.ButtonUrl = "?CMD=List&CommId=" + CommId;
                    header2.ButtonUrlType = DataLayer.Components.UrlType.HrefAttrib;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);


                    // The Edit and List cases fill the same fields; only the buttons and
                    // permission level differ.
                    modelProComment = bllProComment.GetModel(CommId);
                    if (modelProComment != null)
                    {
                        // ProId.Value throws if the comment has no product id stored.
                        modelProducts = bllProducts.GetModel(modelProComment.ProId.Value);
                        if (modelProducts != null) ProId_Input.Text = modelProducts.ProShortName;
                        HFProId.Value = modelProComment.ProId.ToString();
                        PUserName_Input.Text = modelProComment.PUserName;
                        PUsserIp_Input.Text = modelProComment.PUsserIp;
                        PEmail_Input.Text = modelProComment.PEmail;
                        PAddDate_Input.Text = modelProComment.PAddDate.ToString();
                        NTitle_Input.Text = modelProComment.PTitle;
                        PContent_Input.Text = modelProComment.PContent;
                        PReContent_Input.Text = modelProComment.PReContent;
                    }
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("LJ0015", 2);
                    PostButton.Visible = false;
                    header2.ButtonPopedom = DataLayer.Components.PopedomType.Select;
                    header2.ButtonUrl = "?CMD=Edit&CommId=" + CommId;
                    header2.ButtonUrlType = DataLayer.Components.UrlType.HrefAttrib;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "回复";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    modelProComment = bllProComment.GetModel(CommId);
                    if (modelProComment != null)
                    {
                        modelProducts = bllProducts.GetModel(modelProComment.ProId.Value);
                        if (modelProducts != null) ProId_Input.Text = modelProducts.ProShortName;
                        HFProId.Value = modelProComment.ProId.ToString();
                        PUserName_Input.Text = modelProComment.PUserName;
                        PUsserIp_Input.Text = modelProComment.PUsserIp;
                        PEmail_Input.Text = modelProComment.PEmail;
                        PAddDate_Input.Text = modelProComment.PAddDate.ToString();
                        NTitle_Input.Text = modelProComment.PTitle;
                        PContent_Input.Text = modelProComment.PContent;
                        PReContent_Input.Text = modelProComment.PReContent;
                    }
                    break;
            }
        }
    }
    #endregion

    protected void Button1_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0015", 8);
        // A fresh attached entity with only PReContent set and the ID assigned makes Save update
        // just the reply text of that comment.
        modelProComment = new ProComment();
        modelProComment.PReContent = PReContent_Input.Text;
        modelProComment.Attach();
        modelProComment.ID = CommId;
        if (DbSession.Default.Save<ProComment>(modelProComment) > 0)
        {
            BasicPage.AdminMsg(1, "更新成功！@zh/Products/AdminProComment.aspx|返回新闻留言列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "更新失败！");
        }
    }
}
