/*
 * Handles adding, editing, viewing read-only and deleting one picture-type other-information
 * record, chosen by OtherId, with the mode taken from the CMD query value. Page_Load checks the
 * permission that fits the mode and sets up the header buttons. For Edit and List it fills the
 * form from the stored record, keeping the class ID in HFOtherClassId and showing the class name.
 * Button1_Click acts only for New or Edit. It builds a record from the form, copies the chosen
 * class's path into it, derives the small-picture URL from the big one, and inserts or updates it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Collections.Generic;
using DataLayer.Components;
using DataLayer.WebControls;
using PRINOFEN.Web;
using GALVATRA.Model;
using GALVATRA.Common;
using GALVATRA.Pager;
using MySoft.Data;

public partial class Admin_zh_Others_OtherPicManger : AdminPage
{
    protected string CMD = GALVATRAPage.GetString("CMD");
    /// <summary>
    /// From the query string, 0 when absent; used as the record ID for delete, load and update.
    /// </summary>
    protected int OtherId = UrlOper.GetInt("OtherId", 0);
    protected HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    protected HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected GALVATRA_OtherClass bllOtherClass = new GALVATRA_OtherClass();
    protected OtherClass modelOtherClass = new OtherClass();
    protected OtherInfo modelOtherInfo = new OtherInfo();
    protected GALVATRA_OtherInfo bllOtherInfo = new GALVATRA_OtherInfo();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0018", (int)PopedomType.Del);
                    // Delete receives the ID as a string, and a positive return counts as success.
                    if (bllOtherInfo.Delete(OtherId.ToString()) > 0)
                    {
                        AdminMsg(1, "删除成功！@zh/Others/OtherPicList.aspx|返回其他信息列表", 1);
                    }
                    else
                    {
                        AdminMsg(0, "删除失败！");
                    }
                    break;

                case "New":
                    bllAdmin.CheckIsLogin("LJ0018", (int)PopedomType.Add);
                    // A new record starts with the current date prefilled.
                    AddDate_Input.Text = DTime.FormatDate(GALVATRAPage.Now(), 0);
                    break;
                case "Edit":

                    bllAdmin.CheckIsLogin("LJ0018", (int)PopedomType.Browse);
                    // The delete button is tied to the delete permission and passes DelData a
                    // query string that selects the Delete case above for this record.
                    header1.ButtonPopedom = PopedomType.Del;
                    header1.ButtonUrl = "DelData('?CMD=Delete&OtherId=" + OtherId + "')";
                    header1.ButtonUrlType = UrlType.JS;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "其他信息";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    header2.ButtonUrl = "OtherPicList.aspx";
                    header2.ButtonUrlType = UrlType.Href;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    modelOtherInfo = bllOtherInfo.GetModel(OtherId);
                    if (modelOtherInfo != null)
                    {
                        // The hidden field keeps the class ID for Button1_Click, while the visible
                        // box shows only the name returned by ReturnClassName.
                        HFOtherClassId.Value = modelOtherInfo.OtherClassId;
                        OtherClassId_Input.Text = bllOtherClass.ReturnClassName(TypeCon.StrToInt(modelOtherInfo.OtherClassId));
                        OtherTitle_Input.Text = modelOtherInfo.OtherTitle;
                        // AddDate is read through .Value, which throws if the stored date is null.
                        AddDate_Input.Text = DTime.FormatDate(modelOtherInfo.AddDate.Value, 0);
                        OtherBigPic_Value.Text = modelOtherInfo.OtherPicBUrl;
                        OtherKey_Input.Text = modelOtherInfo.OtherKey;
                        OtherDescp_Input.Text = modelOtherInfo.OtherDescp;
                    }
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("LJ0018", (int)PopedomType.List);
                    // The read-only view hides the submit button and offers an Edit link instead,
                    // tied to the edit permission.
                    PostButton.Visible = false;
                    header2.ButtonPopedom = PopedomType.Edit;
                    header2.ButtonUrl = "?CMD=Edit&OtherId=" + OtherId;
                    header2.ButtonUrlType = UrlType.Href;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "其他信息";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    modelOtherInfo = bllOtherInfo.GetModel(OtherId);
                    if (modelOtherInfo != null)
                    {
                        HFOtherClassId.Value = modelOtherInfo.OtherClassId;
                        OtherClassId_Input.Text = bllOtherClass.ReturnClassName(TypeCon.StrToInt(modelOtherInfo.OtherClassId));
                        OtherTitle_Input.Text = modelOtherInfo.OtherTitle;
                        AddDate_Input.Text = DTime.FormatDate(modelOtherInfo.AddDate.Value, 0);
                        OtherBigPic_Value.Text = modelOtherInfo.OtherPicBUrl;
                        OtherKey_Input.Text = modelOtherInfo.OtherKey;
                        OtherDescp_Input.Text = modelOtherInfo.OtherDescp;
                    }
                    break;
                default:
                    break;
            }
        }
    }


    protected void Button1_Click(object sender, EventArgs e)
    {
        // A fresh object is built from the form on every submit; for any CMD other than New or
        // Edit nothing is saved.
        modelOtherInfo = new OtherInfo();

        switch (CMD)
        {
            case "New":
                bllAdmin.CheckIsLogin("LJ0018", (int)PopedomType.Add);
                // An empty hidden field means no class was picked in the form.
                if (Utils.StrIsNullOrEmpty(HFOtherClassId.Value)) AdminMsg(0, "请选择分类！");
                modelOtherInfo.OtherClassId = HFOtherClassId.Value;
                // The record stores a copy of its class's ClassPath next to the class ID, read
                // from the chosen class at save time.
                modelOtherInfo.OtherClassPath = bllOtherClass.GetModel(TypeCon.StrToInt(HFOtherClassId.Value)).ClassPath;
                modelOtherInfo.OtherTitle = OtherTitle_Input.Text;
                modelOtherInfo.AddDate = TypeCon.CDate(AddDate_Input.Text);
                modelOtherInfo.OtherPicBUrl = OtherBigPic_Value.Text;
                // The small-picture URL is GetFileUP's result, then "s/s_", then GetFilename's
                // result, all taken from the big-picture URL; if those return "/up/" and "a.jpg",
                // the result is "/up/s/s_a.jpg".
                modelOtherInfo.OtherSmallUrl = Utils.GetFileUP(OtherBigPic_Value.Text) + "s/s_" + Utils.GetFilename(OtherBigPic_Value.Text);
                modelOtherInfo.OtherKey = OtherKey_Input.Text;
                modelOtherInfo.OtherDescp = OtherDescp_Input.Text;
                // OtherType is set to 2 both when adding and when updating from this page.
                modelOtherInfo.OtherType = 2;
                if (DbSession.Default.Save(modelOtherInfo) > 0)
                {
                    AdminMsg(1, "添加成功！@zh/Others/OtherPicList.aspx|返回其他信息列表", 1);
                }
                else
                {
                    AdminMsg(0, "添加失败！");
                }
                break;
            case "Edit":
                bllAdmin.CheckIsLogin("LJ0018", (int)PopedomType.Edit);
                // The edit path repeats the add steps field for field, so a change to one case
                // normally belongs in both.
                if (Utils.StrIsNullOrEmpty(HFOtherClassId.Value)) AdminMsg(0, "请选择分类！");
                modelOtherInfo.OtherClassId = HFOtherClassId.Value;
                modelOtherInfo.OtherClassPath = bllOtherClass.GetModel(TypeCon.StrToInt(HFOtherClassId.Value)).ClassPath;
                modelOtherInfo.OtherTitle = OtherTitle_Input.Text;
                modelOtherInfo.AddDate = TypeCon.CDate(AddDate_Input.Text);
                modelOtherInfo.OtherPicBUrl = OtherBigPic_Value.Text;
                modelOtherInfo.OtherSmallUrl = Utils.GetFileUP(OtherBigPic_Value.Text) + "s/s_" + Utils.GetFilename(OtherBigPic_Value.Text);
                modelOtherInfo.OtherKey = OtherKey_Input.Text;
                modelOtherInfo.OtherDescp = OtherDescp_Input.Text;
                modelOtherInfo.OtherType = 2;
                // Attaching and setting OtherId make the save an update of the existing record;
                // every field, the class path included, is reassigned from the form and the chosen
                // class.
                modelOtherInfo.Attach();
                modelOtherInfo.ID = OtherId;
                if (DbSession.Default.Save(modelOtherInfo) > 0)
                {
                    AdminMsg(1, "更新成功！@zh/Others/OtherPicList.aspx|返回其他信息列表", 1);
                }
                else
                {
                    AdminMsg(0, "更新失败！");
                }

                break;
            default:
                break;
        }
    }
}
