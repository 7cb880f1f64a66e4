/*
 * Handles one type-1 "other" record, with the mode chosen by the CMD query value and the record by
 * OtherId. On the first GET, Page_Load checks the power needed for that mode. Delete removes the
 * record. New pre-fills today's date. Edit and List load the record into the form and add header
 * buttons, and List also hides the submit button. On postback, Button1_Click rebuilds an
 * EnOtherInfo from the form and saves it through DbSession.Default. It inserts for New, and for
 * Edit it first calls Attach and sets ID to OtherId. Success messages point back to
 * EnOtherList.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PRINOFEN.Web;
using DataLayer.WebControls;
using DataLayer.Components;
using GALVATRA.Common;
using GALVATRA.Pager;
using GALVATRA.Model;
using MySoft.Data;
using System.Collections.Generic;

public partial class Admin_en_Others_EnOtherManger : AdminPage
{
    /// <summary>
    /// Read when the page instance is created, so the same mode applies to the first GET and to the
    /// postback that Button1_Click handles.
    /// </summary>
    protected string CMD = GALVATRAPage.GetString("CMD");
    /// <summary>
    /// Defaults to 0 when the query has no usable OtherId.
    /// </summary>
    protected int OtherId = UrlOper.GetInt("OtherId", 0);

    protected HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    protected HeadMenuButtonItem header2 = new HeadMenuButtonItem();

    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();

    protected PRINOFEN.Web.GALVATRA_EnOtherClass bllEnOtherClass = new PRINOFEN.Web.GALVATRA_EnOtherClass();
    protected GALVATRA.Model.EnOtherClass modelEnOtherClass = new GALVATRA.Model.EnOtherClass();

    protected GALVATRA.Model.EnOtherInfo modelEnOtherInfo = new GALVATRA.Model.EnOtherInfo();
    protected PRINOFEN.Web.GALVATRA_EnOtherInfo bllEnOtherInfo = new PRINOFEN.Web.GALVATRA_EnOtherInfo();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();

        // Runs only on the first GET. A postback skips this switch and leaves the form holding
        // what was posted. A CMD outside the four cases does nothing here.
        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0019", GALVATRA_Power.PowerDelete);
                    // Delete takes the id as a string, the same form the list page passes for its
                    // checked rows.
                    if (bllEnOtherInfo.Delete(OtherId.ToString()) > 0)
                    {
                        BasicPage.AdminMsg(AdminMsgType.Success, "删除成功！@en/Others/EnOtherList.aspx|返回其他信息列表", EventLog.OperId);
                    }
                    else
                    {
                        BasicPage.AdminMsg(AdminMsgType.Error, "删除失败！");
                    }
                    break;
                case "New":
                    bllAdmin.CheckIsLogin("LJ0019", ActionPower.AddAction);
                    // The date box starts at the current time, formatted by DTime.FormatDate with
                    // format 0.
                    EnAddDate_Input.Text = DTime.FormatDate(GALVATRAPage.Now(), 0);
                    break;
                case "Edit":
                    //检查权限
                    bllAdmin.CheckIsLogin("LJ0019", GALVATRA_Power.PowerEdit);
                    //次标题修改，DEL为删除，Update为修改
                    header1.ButtonPopedom = DataLayer.Components.PopedomType.Delete;
                    // The delete button runs the DelData script with a URL that re-enters this
                    // page in Delete mode for the same record.
                    header1.ButtonUrl = "DelData('?CMD=Delete&OtherId=" + OtherId + "')";
                    header1.ButtonUrlType = DataLayer.Components.UrlType.JavaScript;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "其他信息";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    // The back button reopens this record in read-only List mode, not the list
                    // page.
                    header2.ButtonUrl = "?CMD=List&OtherId=" + OtherId;
                    header2.ButtonUrlType = DataLayer.Components.UrlType.Html;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    //实体化数据
                    modelEnOtherInfo = bllEnOtherInfo.GetModel(OtherId);
                    if (modelEnOtherInfo != null)
                    {
                        // The class id goes into the hidden field, which Button1_Click reads back.
                        // The visible box only shows the class name.
                        HFOtherClassId.Value = modelEnOtherInfo.EnOtherClassId.ToString();
                        // EnOtherClassId and EnAddDate are nullable here. Their .Value calls throw
                        // InvalidOperationException if the stored record lacks either.
                        EnOtherClassId_Input.Text = bllEnOtherClass.ReturnClassName(modelEnOtherInfo.EnOtherClassId.Value);
                        EnOtherTitle_Input.Text = modelEnOtherInfo.EnOtherTitle;
                        EnAddDate_Input.Text = DTime.FormatDate(modelEnOtherInfo.EnAddDate.Value, 0);
                        FCKOtherContent.Value = modelEnOtherInfo.EnOtherContent;
                        EnOtherKey_Input.Text = modelEnOtherInfo.EnOtherKey;
                        EnOtherDescp_Input.Text = modelEnOtherInfo.EnOtherDescp;
                        OtherSource_Input.Text = modelEnOtherInfo.OtherSource;
                        OtherBigPic_Value.Text = modelEnOtherInfo.EnOtherPicBUrl;
                    }
                    break;
                case "List":
                    //当只有查看权限的时候,用于其他管理员
                    bllAdmin.CheckIsLogin("LJ0019", GALVATRA_Power.PowerLook);
                    // Without PostButton the form cannot be submitted, so List mode is view-only.
                    // Its header button leads to Edit mode for the same id.
                    PostButton.Visible = false;

                    header2.ButtonPopedom = DataLayer.Components.PopedomType.Update;
                    header2.ButtonUrl = "?CMD=Edit&OtherId=" + OtherId;
                    header2.ButtonUrlType = DataLayer.Components.UrlType.Html;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "其他信息";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    //实体化数据
                    modelEnOtherInfo = bllEnOtherInfo.GetModel(OtherId);
                    if (modelEnOtherInfo != null)
                    {
                        HFOtherClassId.Value = modelEnOtherInfo.EnOtherClassId.ToString();
                        EnOtherClassId_Input.Text = bllEnOtherClass.ReturnClassName(modelEnOtherInfo.EnOtherClassId.Value);
                        EnOtherTitle_Input.Text = modelEnOtherInfo.EnOtherTitle;
                        EnAddDate_Input.Text = DTime.FormatDate(modelEnOtherInfo.EnAddDate.Value, 0);
                        FCKOtherContent.Value = modelEnOtherInfo.EnOtherContent;
                        EnOtherKey_Input.Text = modelEnOtherInfo.EnOtherKey;
                        EnOtherDescp_Input.Text = modelEnOtherInfo.EnOtherDescp;
                        OtherSource_Input.Text = modelEnOtherInfo.OtherSource;
                        OtherBigPic_Value.Text = modelEnOtherInfo.EnOtherPicBUrl;
                    }
                    break;
            }
        }

    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        //实体化数据
        modelEnOtherInfo = new GALVATRA.Model.EnOtherInfo();

        switch (CMD)
        {
            case "New":
                bllAdmin.CheckIsLogin("LJ0019", ActionPower.AddAction);
                // An empty hidden class id produces an error message. The lines that follow still
                // look up that class id.
                if (Utils.StrIsNullOrEmpty(HFOtherClassId.Value))
                    BasicPage.AdminMsg(AdminMsgType.Error, "请选择分类！");
                modelEnOtherInfo.EnOtherClassId = TypeCon.StrToInt(HFOtherClassId.Value);
                // The class path is copied from the chosen class, and the result of GetModel is
                // used directly, so the class must exist.
                modelEnOtherInfo.EnOtherClassPath = bllEnOtherClass.GetModel(TypeCon.StrToInt(HFOtherClassId.Value)).EnClassPath;
                modelEnOtherInfo.EnOtherTitle = EnOtherTitle_Input.Text;
                modelEnOtherInfo.EnAddDate = TypeCon.CDate(EnAddDate_Input.Text);
                modelEnOtherInfo.EnOtherContent = FCKOtherContent.Value;
                modelEnOtherInfo.EnOtherKey = EnOtherKey_Input.Text;
                modelEnOtherInfo.EnOtherDescp = EnOtherDescp_Input.Text;
                modelEnOtherInfo.EnOtherPicBUrl = OtherBigPic_Value.Text;
                // The thumbnail path is derived from the big picture path: GetFileUP's part, then
                // "s/s_", then GetFilename's part.
                modelEnOtherInfo.EnOtherSmallUrl = Utils.GetFileUP(OtherBigPic_Value.Text) + "s/s_" + Utils.GetFilename(OtherBigPic_Value.Text);
                // Type 1 marks the record as one that EnOtherList shows. EnOtherPicManger writes
                // type 2.
                modelEnOtherInfo.EnOtherType = 1;
                // Only a new record has its hit counter set, starting at zero.
                modelEnOtherInfo.EnHits = 0;
                modelEnOtherInfo.OtherSource = OtherSource_Input.Text;
                // A positive return from Save counts as success, and zero shows the add-failed
                // message.
                if (DbSession.Default.Save<EnOtherInfo>(modelEnOtherInfo) > 0)
                {
                    BasicPage.AdminMsg(AdminMsgType.Success, "添加成功！@en/Others/EnOtherList.aspx|返回其他信息列表", EventLog.OperId);
                }
                else
                {
                    BasicPage.AdminMsg(AdminMsgType.Error, "添加失败！");
                }
                break;
            case "Edit":
                bllAdmin.CheckIsLogin("LJ0019", GALVATRA_Power.PowerEdit);
                if (Utils.StrIsNullOrEmpty(HFOtherClassId.Value))
                    BasicPage.AdminMsg(AdminMsgType.Error, "请选择分类！");
                modelEnOtherInfo.EnOtherClassId = TypeCon.StrToInt(HFOtherClassId.Value);
                modelEnOtherInfo.EnOtherClassPath = bllEnOtherClass.GetModel(TypeCon.StrToInt(HFOtherClassId.Value)).EnClassPath;
                modelEnOtherInfo.EnOtherTitle = EnOtherTitle_Input.Text;
                modelEnOtherInfo.EnAddDate = TypeCon.CDate(EnAddDate_Input.Text);
                modelEnOtherInfo.EnOtherContent = FCKOtherContent.Value;
                modelEnOtherInfo.EnOtherKey = EnOtherKey_Input.Text;
                modelEnOtherInfo.EnOtherDescp = EnOtherDescp_Input.Text;
                modelEnOtherInfo.EnOtherType = 1;
                modelEnOtherInfo.OtherSource = OtherSource_Input.Text;
                modelEnOtherInfo.EnOtherPicBUrl = OtherBigPic_Value.Text;
                modelEnOtherInfo.EnOtherSmallUrl = Utils.GetFileUP(OtherBigPic_Value.Text) + "s/s_" + Utils.GetFilename(OtherBigPic_Value.Text);
                // Unlike New, Edit calls Attach and then sets ID to OtherId before the same Save
                // call. EnHits is not assigned, and the result is reported as an update.
                modelEnOtherInfo.Attach();
                modelEnOtherInfo.ID = OtherId;
                if (DbSession.Default.Save<EnOtherInfo>(modelEnOtherInfo) > 0)
                {
                    BasicPage.AdminMsg(AdminMsgType.Success, "更新成功！@en/Others/EnOtherList.aspx|返回其他信息列表", EventLog.OperId);
                }
                else
                {
                    BasicPage.AdminMsg(AdminMsgType.Error, "更新失败！");
                }
                break;
        }
    }
}
