using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using PRINOFEN.Web;
using GALVATRA.Model;
using System.Data.SqlClient;
using GALVATRA.Pager;
using DataLayer.WebControls;
using DataLayer.Components;

public partial class Admin_en_Products_AdminProColorManager : PRINOFEN.Web.AdminPage
{
    #region 定义变量并初始化

    /// <summary>
    /// CMD picks the mode: New, Edit, List or Delete; any other value renders the form with no
    /// buttons and no permission check.
    /// </summary>
    private string CMD = GALVATRAPage.GetString("CMD");
    private int ColId = UrlOper.GetInt("ColId", 0);
    protected int EnProId = UrlOper.GetInt("EnProId", 0);
    private PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    private HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    private HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    protected PRINOFEN.Web.GALVATRA_EnProColor bllEnProColor = new PRINOFEN.Web.GALVATRA_EnProColor();
    protected GALVATRA.Model.EnProColor modelEnProColor = new GALVATRA.Model.EnProColor();
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        // Unlike the other pages, the permission check sits inside each CMD branch, so postbacks
        // reach Button1_Click, which runs its own check.
        Admin_CSSOrJS();
        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                case "New":
                    bllAdmin.CheckIsLogin("lj0014", 4);
                    header2.ButtonPopedom = PopedomType.New;
                    header2.ButtonUrl = "EnAdminProColor.aspx?EnProId=" + EnProId;
                    header2.ButtonUrlType = UrlType.Address;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "产品颜色";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    break;
                case "Delete":
                    bllAdmin.CheckIsLogin("lj0014", 16);
                    // Delete runs from a GET with CMD=Delete and DelData's token, on first load only.
                    if (bllEnProColor.Delete(Convert.ToString(ColId)) > 0)
                    {
                        BasicPage.AdminMsg(1, "删除成功！@en/Products/EnAdminProColor.aspx?EnProId=" + EnProId + "|返回产品颜色列表", 1);
                    }
                    else
                    {
                        BasicPage.AdminMsg(0, "删除失败！");
                    }
                    break;
                case "Edit":
                    bllAdmin.CheckIsLogin("lj0014", 8);
                    header1.ButtonPopedom = PopedomType.Delete;
                    // The delete button calls a client-side DelData script with the delete URL
                    // rather than linking straight to it.
                    header1.ButtonUrl = "DelData('?CMD=Delete&ColId=" + ColId + "&EnProId=" + EnProId + "')";
                    header1.ButtonUrlType = UrlType.Script;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "产品颜色";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    header2.ButtonUrl = "EnAdminProColor.aspx?EnProId=" + EnProId;
                    header2.ButtonUrlType = UrlType.Address;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    modelEnProColor = bllEnProColor.GetModel(ColId);
                    if (modelEnProColor != null)
                    {
                        ColorName_Input.Text = modelEnProColor.ColorName;
                        txtColorPhotoUrl.Text = modelEnProColor.ColorPhotoUrl;
                        txtProAllOtherPhotoUrl.Text = modelEnProColor.ColorProPhotoUrl;
                        txtProAllOtherBPhotoUrl.Text = modelEnProColor.ColorProBPhotoUrl;
                    }
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("lj0014", 2);
                    // List is read-only: the save button is hidden and the fields are only filled
                    // for display.
                    PostButton.Visible = false;
                    header2.ButtonPopedom = PopedomType.Edit;
                    header2.ButtonUrl = "?CMD=Edit&ColId=" + ColId + "&EnProId=" + EnProId;
                    header2.ButtonUrlType = UrlType.Address;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "产品颜色";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    modelEnProColor = bllEnProColor.GetModel(ColId);
                    if (modelEnProColor != null)
                    {
                        ColorName_Input.Text = modelEnProColor.ColorName;
                        txtColorPhotoUrl.Text = modelEnProColor.ColorPhotoUrl;
                        txtProAllOtherPhotoUrl.Text = modelEnProColor.ColorProPhotoUrl;
                        txtProAllOtherBPhotoUrl.Text = modelEnProColor.ColorProBPhotoUrl;
                    }
                    break;
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        modelEnProColor = new EnProColor();
        //判断产品小图数量是否对应
        if (txtProAllOtherPhotoUrl.Text.Length > 0)
        {
            string[] s1 = StringHelper.SplitString(txtProAllOtherPhotoUrl.Text, "\r\n");
            string[] s2 = StringHelper.SplitString(txtProAllOtherBPhotoUrl.Text, "\r\n");
            if (s1.Length != s2.Length)
            {
                // Only shows a message; nothing here stops the save below from running.
                BasicPage.AdminMsg(0, "产品小图片与产品大图片数量不对应！");
            }
        }
        // A postback with CMD other than New or Edit saves nothing.
        switch (CMD)
        {
            case "New":
                bllAdmin.CheckIsLogin("lj0014", 4);
                modelEnProColor.ProId = EnProId;
                modelEnProColor.ColorName = ColorName_Input.Text;
                modelEnProColor.ColorPhotoUrl = txtColorPhotoUrl.Text;
                modelEnProColor.ColorProPhotoUrl = txtProAllOtherPhotoUrl.Text;
                modelEnProColor.ColorProBPhotoUrl = txtProAllOtherBPhotoUrl.Text;
                if (MySoft.Data.DbSession.Default.Save(modelEnProColor) > 0)
                {
                    BasicPage.AdminMsg(1, "添加成功！@en/Products/EnAdminProColor.aspx?EnProId=" + EnProId + "|返回产品颜色列表", 1);
                }
                else
                {
                    BasicPage.AdminMsg(0, "添加失败！");
                }
                break;
            case "Edit":
                bllAdmin.CheckIsLogin("lj0014", 8);
                modelEnProColor.ProId = EnProId;
                modelEnProColor.ColorName = ColorName_Input.Text;
                modelEnProColor.ColorPhotoUrl = txtColorPhotoUrl.Text;
                modelEnProColor.ColorProPhotoUrl = txtProAllOtherPhotoUrl.Text;
                modelEnProColor.ColorProBPhotoUrl = txtProAllOtherBPhotoUrl.Text;
                // Attach marks the model as an existing row so Save updates instead of inserting;
                // ID is set after Attach so the update targets ColId.
                modelEnProColor.Attach();
                modelEnProColor.ID = ColId;
                if (MySoft.Data.DbSession.Default.Save(modelEnProColor) > 0)
                {
                    BasicPage.AdminMsg(1, "修改成功！@en/Products/EnAdminProColor.aspx?EnProId=" + EnProId + "|返回产品颜色列表", 1);
                }
                else
                {
                    BasicPage.AdminMsg(0, "修改失败！");
                }
                break;
        }
    }
}
